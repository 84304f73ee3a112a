/*
 * Shows a data item, rendered through a DataTemplate at a fixed opacity, as an adorner over an
 * element and moves it by offsets given from outside. The constructor wraps the data in a
 * ContentPresenter and, when a layer is supplied, joins that layer at once. Layout is handed to
 * the presenter, and GetDesiredTransform adds the stored offset to the layer's own transform.
 * UpdatePosition stores a new offset and asks the layer to refresh, so the adorner moves without
 * being re-measured.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;

namespace TorleTec.Adorners
{
    public class DragTreeViewAdorner : Adorner
    {
        public DragTreeViewAdorner(DataTemplate dataTemplate, UIElement adornedElement, AdornerLayer adornerLayer,
                                   object data, double opacity) : base(adornedElement)
        {
            m_contentPresenter = new ContentPresenter {Content = data, ContentTemplate = dataTemplate, Opacity = opacity};
            if (adornerLayer != null)
            {
                m_adornerLayer = adornerLayer;
                m_adornerLayer.Add(this);
            }
        }

        #region Private Methods

        /// <summary>
        /// Size comes from the presenter, so the adorner is exactly as large as the templated
        /// content wants within the constraint.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            m_contentPresenter.Measure(constraint);
            return m_contentPresenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            m_contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }

        /// <summary>
        /// The only visual child is the presenter, so the index is not checked.
        /// </summary>
        protected override Visual GetVisualChild(Int32 index)
        {
            return m_contentPresenter;
        }

        protected override Int32 VisualChildrenCount
        {
            get { return 1; }
        }

        /// <summary>
        /// The base transform comes first and then the translation, so the offset is applied on top
        /// of the layer's positioning.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            return new GeneralTransformGroup
                       {
                           Children =
                               {
                                   base.GetDesiredTransform(transform),
                                   new TranslateTransform(m_positionLeft, m_positionTop)
                               }
                       };
        }

        /// <summary>
        /// If no layer was given, the offset is still stored but no refresh is requested.
        /// </summary>
        public void UpdatePosition(double left, double top)
        {
            m_positionLeft = left;
            m_positionTop = top;

            if (m_adornerLayer != null)
            {
                m_adornerLayer.Update(AdornedElement);
            }
        }

        /// <summary>
        /// Removes the adorner from the layer that was passed to the constructor.
        /// </summary>
        public void Remove()
        {
            m_adornerLayer.Remove(this);
        }

        #endregion // Private Methods

        private ContentPresenter m_contentPresenter;
        private AdornerLayer m_adornerLayer;
        private double m_positionLeft;
        private double m_positionTop;
    }
}
