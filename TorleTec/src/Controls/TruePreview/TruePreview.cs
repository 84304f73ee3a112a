/*
 * Shows a print preview in which millimetre measurements of the paper, margins, thumbnail and
 * printer width are scaled to WPF units and used to size and place named parts of the control
 * template. CalculateMMToWpfRatio derives the scale from the rendered width of the paper-supply
 * rectangle, and assigning MMToWpfRatio runs CalculateAllElements, which recomputes thumbnail
 * size, margins, paper size, container height, clipping geometry and the stacker layout in that
 * order. These recalculations are triggered by change callbacks on several properties, by the
 * Loaded event and by size changes of the paper grid, paper supply and thumbnail. When the hosted
 * Content is visible the preview container is hidden, and the preview scroll bar is shown only
 * while the scroll viewer has room to scroll.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace TorleTec.Controls.TruePreview
{
    /// <summary>
    /// Takes its visuals from a control template; parts that the template does not supply stay
    /// null, and most calculations check for that before touching them.
    /// </summary>
    public class TruePreview : ContentControl
    {
        /// <summary>
        /// The *Wpf properties below hold values already converted from millimetres to WPF units.
        /// CalculateAllElements writes them, and they have no change callback, so setting them from
        /// outside triggers no recalculation.
        /// </summary>
        public static readonly DependencyProperty PaperWidthWpfProperty =
            DependencyProperty.Register("PaperWidthWpf", typeof(double), typeof(TruePreview));

        public static readonly DependencyProperty PaperHeightWpfProperty =
            DependencyProperty.Register("PaperHeightWpf", typeof(double), typeof(TruePreview));

        public static readonly DependencyProperty ThumbnailWidthWpfProperty =
            DependencyProperty.Register("ThumbnailWidthWpf", typeof(double), typeof(TruePreview));
	
        public static readonly DependencyProperty ThumbnailHeightWpfProperty =
            DependencyProperty.Register("ThumbnailHeightWpf", typeof(double), typeof(TruePreview));

        /// <summary>
        /// These four margins are the ones used for paper height, clipping and cropmarks. They
        /// equal the Calculated* margins, or are zero when RemoveMarginsFromContent is set.
        /// </summary>
        public static readonly DependencyProperty PaperMarginLeftWpfProperty =
            DependencyProperty.Register("PaperMarginLeftWpf", typeof(GridLength), typeof(TruePreview));
		
        public static readonly DependencyProperty PaperMarginTopWpfProperty =
            DependencyProperty.Register("PaperMarginTopWpf", typeof(GridLength), typeof(TruePreview));
		
        public static readonly DependencyProperty PaperMarginRightWpfProperty =
            DependencyProperty.Register("PaperMarginRightWpf", typeof(GridLength), typeof(TruePreview));
		
        public static readonly DependencyProperty PaperMarginBottomWpfProperty =
            DependencyProperty.Register("PaperMarginBottomWpf", typeof(GridLength), typeof(TruePreview));

        /// <summary>
        /// A closed polygon over the part of the thumbnail that falls outside the printable area.
        /// CalculateClippingGeometry rebuilds it, leaving it empty when nothing is clipped.
        /// </summary>
        public static readonly DependencyProperty ClippingGeometryProperty =
            DependencyProperty.Register("ClippingGeometry", typeof(PathGeometry), typeof(TruePreview));

        /// <summary>
        /// Set when the thumbnail's bounding width exceeds the printable width by more than
        /// CLIPPING_ERROR millimetres; IsVerticalClipping is the same test on heights.
        /// </summary>
        public static readonly DependencyProperty IsHorizontalClippingProperty =
            DependencyProperty.Register("IsHorizontalClipping", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsVerticalClippingProperty =
            DependencyProperty.Register("IsVerticalClipping", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false));

        public double PaperHeightWpf
        {
            get { return (double)GetValue(PaperHeightWpfProperty); }
            set { SetValue(PaperHeightWpfProperty, value); }
        }

        public double PaperWidthWpf
        {
            get { return (double)GetValue(PaperWidthWpfProperty); }
            set { SetValue(PaperWidthWpfProperty, value); }
        }
		
        public double ThumbnailHeightWpf
        {
            get { return (double)GetValue(ThumbnailHeightWpfProperty); }
            set { SetValue(ThumbnailHeightWpfProperty, value); }
        }

        public double ThumbnailWidthWpf
        {
            get { return (double)GetValue(ThumbnailWidthWpfProperty); }
            set { SetValue(ThumbnailWidthWpfProperty, value); }
        }

        public GridLength PaperMarginLeftWpf
        {
            get { return (GridLength)GetValue(PaperMarginLeftWpfProperty); }
            set { SetValue(PaperMarginLeftWpfProperty, value); }
        }

        public GridLength PaperMarginTopWpf
        {
            get { return (GridLength)GetValue(PaperMarginTopWpfProperty); }
            set { SetValue(PaperMarginTopWpfProperty, value); }
        }

        public GridLength PaperMarginRightWpf
        {
            get { return (GridLength)GetValue(PaperMarginRightWpfProperty); }
            set { SetValue(PaperMarginRightWpfProperty, value); }
        }

        public GridLength PaperMarginBottomWpf
        {
            get { return (GridLength)GetValue(PaperMarginBottomWpfProperty); }
            set { SetValue(PaperMarginBottomWpfProperty, value); }
        }

        public PathGeometry ClippingGeometry
        {
            get { return (PathGeometry)GetValue(ClippingGeometryProperty); }
            set { SetValue(ClippingGeometryProperty, value); }
        }

        public bool IsHorizontalClipping
        {
            get { return (bool)GetValue(IsHorizontalClippingProperty); }
            set { SetValue(IsHorizontalClippingProperty, value); }
        }

        public bool IsVerticalClipping
        {
            get { return (bool)GetValue(IsVerticalClippingProperty); }
            set { SetValue(IsVerticalClippingProperty, value); }
        }

        /// <summary>
        /// A plain field, not a dependency property, so it raises no change notification.
        /// content_IsVisibleChanged sets it, and m_scrollPage_ScrollChanged reads it.
        /// </summary>
        private bool m_isPreviewDisabled;
        public bool IsPreviewDisabled
        {
            get { return m_isPreviewDisabled; }
            set { m_isPreviewDisabled = value; }
        }

        /// <summary>
        /// The margins converted to WPF units whether or not RemoveMarginsFromContent is set, so
        /// the unremoved values remain available when the layout margins are zeroed.
        /// </summary>
        public GridLength CalculatedPaperMarginLeftWpf
        {
            get { return (GridLength)GetValue(CalculatedPaperMarginLeftWpfProperty); }
            set { SetValue(CalculatedPaperMarginLeftWpfProperty, value); }
        }

        public static readonly DependencyProperty CalculatedPaperMarginLeftWpfProperty =
            DependencyProperty.Register("CalculatedPaperMarginLeftWpf", typeof(GridLength), typeof(TruePreview));
        
        public GridLength CalculatedPaperMarginTopWpf
        {
            get { return (GridLength)GetValue(CalculatedPaperMarginTopWpfProperty); }
            set { SetValue(CalculatedPaperMarginTopWpfProperty, value); }
        }

        public static readonly DependencyProperty CalculatedPaperMarginTopWpfProperty =
            DependencyProperty.Register("CalculatedPaperMarginTopWpf", typeof(GridLength), typeof(TruePreview));

        public GridLength CalculatedPaperMarginRightWpf
        {
            get { return (GridLength)GetValue(CalculatedPaperMarginRightWpfProperty); }
            set { SetValue(CalculatedPaperMarginRightWpfProperty, value); }
        }

        public static readonly DependencyProperty CalculatedPaperMarginRightWpfProperty =
            DependencyProperty.Register("CalculatedPaperMarginRightWpf", typeof(GridLength), typeof(TruePreview));

        public GridLength CalculatedPaperMarginBottomWpf
        {
            get { return (GridLength)GetValue(CalculatedPaperMarginBottomWpfProperty); }
            set { SetValue(CalculatedPaperMarginBottomWpfProperty, value); }
        }

        public static readonly DependencyProperty CalculatedPaperMarginBottomWpfProperty =
            DependencyProperty.Register("CalculatedPaperMarginBottomWpf", typeof(GridLength), typeof(TruePreview));

        /// <summary>
        /// A tolerance in millimetres. It is multiplied by MMToWpfRatio before being compared with
        /// WPF-unit differences, so small overhangs do not count as clipping.
        /// </summary>
        public const double CLIPPING_ERROR = 2.5;

        /// <summary>
        /// Points the default style key at this type, so the control picks up the theme style and
        /// its template, which must contain the PART_ names looked up in OnApplyTemplate.
        /// </summary>
        static TruePreview()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TruePreview), new FrameworkPropertyMetadata(typeof(TruePreview)));
        }

        /// <summary>
        /// These two handlers are attached in the constructor because they live on the control
        /// itself, unlike the part handlers, which need the template to exist first.
        /// </summary>
        public TruePreview():base()
        {
            this.SizeChanged += TruePreview_SizeChanged;
            this.Loaded += TruePreview_Loaded;
        }

        DragScrollViewer.DragScrollViewer m_scrollPage;
        Panel m_paperGrid;
        Rectangle m_paperSupply;
        Image m_thumbnail;
        Panel m_clippingLayout;
        Panel m_clippingImage;
        Panel m_clippingImageContainer;
        Panel m_paperContainer;
        Panel m_cutterLine;
        ContentPresenter m_contentPresenter;
        Panel m_previewContainer;
        FrameworkElement m_horizontalClippingLine;
        FrameworkElement m_verticalClippingLine;
        Panel m_printerImage;
        /// <summary>
        /// The WPF units per millimetre, and the factor behind every *Wpf value. It is 0 until the
        /// paper supply has a width and PrinterMaxWidth is positive.
        /// </summary>
        double m_mmToWpfRatio;
        /// <summary>
        /// The last ActualWidth read from the paper-supply rectangle. It is kept only for the ratio
        /// and the console trace.
        /// </summary>
        double m_paperSupplyWidthWpf;
        Panel m_marginsOverlayer;
        Path m_cropmarks;

        System.Windows.Controls.Primitives.ScrollBar m_previewScrollBar;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each part is fetched with "as", so a missing or wrongly typed part becomes null. The
            // paper supply uses a direct cast, which yields null when the part is missing but
            // throws when it has another type.
            m_scrollPage = this.Template.FindName("PART_Scroll", this) as DragScrollViewer.DragScrollViewer;
            m_paperGrid = this.Template.FindName("PART_Paper", this) as Panel;
            m_paperSupply = (Rectangle)this.Template.FindName("PART_PAPER_SUPPLY", this);
            m_thumbnail = this.Template.FindName("PART_Thumbnail", this) as Image;
            m_clippingLayout = this.Template.FindName("PART_ClippingLayout", this) as Panel;
            m_clippingImage = this.Template.FindName("PART_Clipping_Image", this) as Panel;
            m_clippingImageContainer = this.Template.FindName("PART_Clipping_ImageContainer", this) as Panel;
            m_paperContainer = this.Template.FindName("PART_PaperContainer", this) as Panel;
            m_cutterLine = this.Template.FindName("PART_CutterLine", this) as Panel;
            m_contentPresenter = this.Template.FindName("PART_ContentPresenter", this) as ContentPresenter;
            m_previewContainer = this.Template.FindName("PART_PreviewContainer", this) as Panel;
            m_horizontalClippingLine = this.Template.FindName("PART_HorizontalClippingLine", this) as FrameworkElement;
            m_verticalClippingLine = this.Template.FindName("PART_VerticalClippingLine", this) as FrameworkElement;
            m_printerImage = this.Template.FindName("PART_PrinterImage", this) as Panel;
            m_marginsOverlayer = this.Template.FindName("PART_MarginsOverlayer", this) as Panel;
            m_cropmarks = this.Template.FindName("PART_Cropmarks", this) as Path;
            m_previewScrollBar = this.Template.FindName("PART_PreviewScrollBar", this) as System.Windows.Controls.Primitives.ScrollBar;

            // Starts the preview scrolled to the bottom.
            if (m_scrollPage != null)
            {
                m_scrollPage.ScrollToBottom();
            }

            // Before the first layout pass the paper supply's ActualWidth is 0, which makes the
            // ratio 0. The SizeChanged handler attached just below recomputes it once real sizes
            // exist.
            CalculateMMToWpfRatio();

            if (m_paperSupply != null)
            {
                m_paperSupply.SizeChanged += m_paperSupply_SizeChanged;
            }

            if (m_thumbnail != null)
            {
                m_thumbnail.SizeChanged += m_thumbnail_SizeChanged;
            }

            if (m_paperGrid != null)
            {
                m_paperGrid.SizeChanged += m_paperGrid_SizeChanged;
            }

            if (m_scrollPage != null)
            {
                m_scrollPage.ScrollChanged += m_scrollPage_ScrollChanged;
            }

            // OnContentChanged cannot subscribe until m_previewContainer is set, so content
            // assigned before the template was applied is registered here.
            RegisterContentVisibilityEvent(Content);
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // Detaching from the old content first keeps its visibility changes from toggling this
            // preview after it has been replaced.
            UnregisterContentVisibilityEvent(oldContent);
            RegisterContentVisibilityEvent(newContent);
        }

        /// <summary>
        /// Every assignment, even of an unchanged value, reruns CalculateAllElements. As a result,
        /// CalculateMMToWpfRatio already recomputes the whole layout whenever the paper supply
        /// exists.
        /// </summary>
        public double MMToWpfRatio
        {
            get
            {
                return m_mmToWpfRatio;
            }
            set
            {
                m_mmToWpfRatio = value;

                // Recalculate dependent dependency properties.
                CalculateAllElements();
            }
        }

        public double PrinterMaxWidth
        {
            get { return (double)GetValue(PrinterMaxWidthProperty); }
            set { SetValue(PrinterMaxWidthProperty, value); }
        }
        /// <summary>
        /// PrinterMaxWidth is the millimetre width that, plus 20 mm, spans the paper-supply
        /// rectangle. Changing it recomputes the ratio and every element.
        /// </summary>
        public static readonly DependencyProperty PrinterMaxWidthProperty =
            DependencyProperty.Register("PrinterMaxWidth", typeof(double), typeof(TruePreview),
                                        new UIPropertyMetadata((double)0, PropertyChangedCallback));

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }
        /// <summary>
        /// Registered without a change callback, so a new image does not cause recalculation by
        /// itself; the thumbnail's SizeChanged does that once its size changes.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(TruePreview),
                                        new UIPropertyMetadata(null));

        public Size PaperSize
        {
            get { return (Size)GetValue(PaperSizeProperty); }
            set { SetValue(PaperSizeProperty, value); }
        }
        /// <summary>
        /// PaperSize, ThumbnailSize and PaperMargin are given in millimetres. Each change
        /// recomputes the ratio and all elements through PropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty PaperSizeProperty =
            DependencyProperty.Register("PaperSize", typeof(Size), typeof(TruePreview),
                                        new UIPropertyMetadata(new Size(),
                                            PropertyChangedCallback));
        
        public Size ThumbnailSize
        {
            get { return (Size)GetValue(ThumbnailSizeProperty); }
            set { SetValue(ThumbnailSizeProperty, value); }
        }

        public static readonly DependencyProperty ThumbnailSizeProperty =
            DependencyProperty.Register("ThumbnailSize", typeof(Size), typeof(TruePreview),
                                        new UIPropertyMetadata(new Size(), PropertyChangedCallback));

        
        public Thickness PaperMargin
        {
            get { return (Thickness)GetValue(PaperMarginProperty); }
            set { SetValue(PaperMarginProperty, value); }
        }

        public static readonly DependencyProperty PaperMarginProperty =
            DependencyProperty.Register("PaperMargin", typeof(Thickness), typeof(TruePreview),
                                        new UIPropertyMetadata(new Thickness(), PropertyChangedCallback));

        public int Rotation
        {
            get { return (int)GetValue(RotationProperty); }
            set { SetValue(RotationProperty, value); }
        }

        /// <summary>
        /// Rotation is in degrees. It rotates the bounding box in ThumbnailRectangle, and
        /// CalculateLayoutForStackerPrinter adds 180 to it for the thumbnail's LayoutTransform.
        /// </summary>
        public static readonly DependencyProperty RotationProperty =
            DependencyProperty.Register("Rotation", typeof(int), typeof(TruePreview),
                                        new UIPropertyMetadata(0, PropertyChangedCallback));
        
        public bool IsSheet
        {
            get { return (bool)GetValue(IsSheetProperty); }
            set { SetValue(IsSheetProperty, value); }
        }

        /// <summary>
        /// IsSheet selects sheet paper with a fixed height from PaperSize. When it is false, the
        /// paper height follows the thumbnail plus the top and bottom margins.
        /// </summary>
        public static readonly DependencyProperty IsSheetProperty =
            DependencyProperty.Register("IsSheet", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false, PropertyChangedCallback));
        

        public bool IsGrayScale
        {
            get { return (bool)GetValue(IsGrayScaleProperty); }
            set { SetValue(IsGrayScaleProperty, value); }
        }

        /// <summary>
        /// IsGrayScale, IsTrueBlack and DisableWheelScrolling have no change callback here, so they
        /// affect only what binds to them.
        /// </summary>
        public static readonly DependencyProperty IsGrayScaleProperty =
            DependencyProperty.Register("IsGrayScale", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false));

        public bool IsTrueBlack
        {
            get { return (bool)GetValue(IsTrueBlackProperty); }
            set { SetValue(IsTrueBlackProperty, value); }
        }

        public static readonly DependencyProperty IsTrueBlackProperty =
            DependencyProperty.Register("IsTrueBlack", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false));

        public bool DisableWheelScrolling
        {
            get { return (bool)GetValue(DisableWheelScrollingProperty); }
            set { SetValue(DisableWheelScrollingProperty, value); }
        }

        public static readonly DependencyProperty DisableWheelScrollingProperty =
            DependencyProperty.Register("DisableWheelScrolling", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false));


        public bool IsClipped
        {
            get { return (bool)GetValue(IsClippedProperty); }
            set { SetValue(IsClippedProperty, value); }
        }

        /// <summary>
        /// IsClipped is written by CalculateClippingGeometry during a recalculation. Because it has
        /// a change callback, a change of its value starts a nested full recalculation, and that
        /// nested pass sizes the margins overlay with the new value.
        /// </summary>
        public static readonly DependencyProperty IsClippedProperty =
            DependencyProperty.Register("IsClipped", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false, PropertyChangedCallback));

        public bool IsCutterEnabled
        {
            get { return (bool)GetValue(IsCutterEnabledProperty); }
            set { SetValue(IsCutterEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsCutterEnabledProperty =
            DependencyProperty.Register("IsCutterEnabled", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false, PropertyChangedCallback));


        /// <summary>
        /// Returns the axis-aligned bounds of the thumbnail after rotation, in WPF units, with its
        /// origin moved by the rotation about the centre.
        /// </summary>
        public Rect ThumbnailRectangle
        {
            get
            {
                double width = 0;
                double height = 0;

                if (m_thumbnail != null)
                {
                    // Falls back to the declared Width and Height before layout, while ActualWidth
                    // and ActualHeight are still 0.
                    width = m_thumbnail.ActualWidth > 0 ? m_thumbnail.ActualWidth : m_thumbnail.Width;
                    height = m_thumbnail.ActualHeight > 0 ? m_thumbnail.ActualHeight : m_thumbnail.Height;
                }

                Matrix m = new Matrix();

                Rect rect = new Rect(0, 0, width, height);
                // Rotating about the centre and then transforming the rect gives the bounding box.
                // For example, 100 by 50 rotated 90 degrees gives 50 wide and 100 high; 180
                // degrees keeps 100 by 50.
                m.RotateAt(Rotation, width / 2, height / 2);
                rect.Transform(m);

                // For sheets the height is capped at 40 units above the paper height, which limits
                // how far the thumbnail and its clipping area can extend.
                if (rect.Height > PaperHeightWpf + 40 && IsSheet)
                {
                    rect.Height = PaperHeightWpf + 40;
                }

                return rect;
            }
        }

        public bool IsStackerPrinter
        {
            get { return (bool)GetValue(IsStackerPrinterProperty); }
            set { SetValue(IsStackerPrinterProperty, value); }
        }

        public static readonly DependencyProperty IsStackerPrinterProperty =
            DependencyProperty.Register("IsStackerPrinter", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false, PropertyChangedCallback));

        /// <summary>
        /// When set, the layout margins are zeroed and the margins overlay may shrink to the
        /// thumbnail; the Calculated* margins still hold the converted values.
        /// </summary>
        public static DependencyProperty RemoveMarginsFromContentProperty = DependencyProperty.Register("RemoveMarginsFromContent", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false, PropertyChangedCallback));
        public bool RemoveMarginsFromContent
        {
            get { return (bool)GetValue(RemoveMarginsFromContentProperty); }
            set { SetValue(RemoveMarginsFromContentProperty, value); }
        }
        /// <summary>
        /// Cropmarks are drawn only on non-sheet paper and only when this is set.
        /// </summary>
        public static DependencyProperty IsCropmarksEnabledProperty = DependencyProperty.Register("IsCropmarksEnabled", typeof(bool), typeof(TruePreview),
                                        new UIPropertyMetadata(false, PropertyChangedCallback));
        
        public bool IsCropmarksEnabled
        {
            get { return (bool)GetValue(IsCropmarksEnabledProperty); }
            set { SetValue(IsCropmarksEnabledProperty, value); }
        }

        /// <summary>
        /// One shared callback for several properties: it rereads the scale and recomputes every
        /// element, whichever property changed.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject dependencyObject,
                                                    DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            TruePreview truePreview = dependencyObject as TruePreview;

            truePreview.CalculateMMToWpfRatio();
            truePreview.CalculateAllElements();
        }

        

        void m_paperGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CalculateMMToWpfRatio();
            CalculateAllElements();
        }

        /// <summary>
        /// Only the ratio is recomputed here; the MMToWpfRatio setter then recalculates all
        /// elements.
        /// </summary>
        void m_paperSupply_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CalculateMMToWpfRatio();
        }

        void TruePreview_Loaded(object sender, RoutedEventArgs e)
        {
            CalculateMMToWpfRatio();
            CalculateAllElements();
        }

        void m_thumbnail_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CalculateAllElements();
        }

        /// <summary>
        /// Keeps the view pinned to the bottom after a resize, but only when the scroll viewer is
        /// exactly as tall as the paper grid.
        /// </summary>
        void TruePreview_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (m_scrollPage != null && m_paperGrid != null && (m_scrollPage.ActualHeight == m_paperGrid.ActualHeight))
            {
                m_scrollPage.ScrollToBottom();
            }
        }
        /// <summary>
        /// Hides the preview container and its scroll bar while the hosted content is visible, and
        /// shows them again otherwise.
        /// </summary>
        void content_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Reads the current Content's Visibility rather than the event arguments, so the check
            // always applies to the present content.
            FrameworkElement contentObj = (Content as FrameworkElement);

            if (contentObj != null &&
                m_previewContainer != null)
            {
                if (contentObj.Visibility == Visibility.Visible)
                {
                    m_previewContainer.Visibility = Visibility.Hidden;
                    m_previewScrollBar.Visibility = Visibility.Hidden;
                    IsPreviewDisabled = true;
                }
                else
                {
                    m_previewContainer.Visibility = Visibility.Visible;
                    m_previewScrollBar.Visibility = Visibility.Visible;
                    IsPreviewDisabled = false;
                }
            }
        }

        /// <summary>
        /// Shows the preview scroll bar only when the content extends past the viewport. Nothing
        /// changes while the preview is disabled.
        /// </summary>
        void m_scrollPage_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {   
            if (m_scrollPage != null && !this.IsPreviewDisabled)
            {
                double verticalOffset = m_scrollPage.VerticalOffset;
                // A value of 0 or less means the extent fits in the viewport, so there is nothing
                // to scroll.
                var maxScrollDistance = m_scrollPage.ExtentHeight - m_scrollPage.ViewportHeight;

                if (maxScrollDistance <= 0)
                {
                    m_previewScrollBar.Visibility = Visibility.Collapsed;
                }
                else
                {
                    m_previewScrollBar.Visibility = Visibility.Visible;
                }
            }
        }


        /// <summary>
        /// Subscribes to the content's visibility changes and sets the preview container's initial
        /// state right away, since no event fires for the current state.
        /// </summary>
        void RegisterContentVisibilityEvent(object contentObj)
        {
            // Non-FrameworkElement content, or a call before the template is applied, does
            // nothing.
            if (contentObj != null && this.m_previewContainer != null)
            {
                FrameworkElement content = contentObj as FrameworkElement;

                if (content != null)
                {
                    content.IsVisibleChanged += content_IsVisibleChanged;

                    if (content.Visibility == Visibility.Visible)
                    {
                        m_previewContainer.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        m_previewContainer.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        void UnregisterContentVisibilityEvent(object contentObj)
        {
            if (contentObj != null && this.m_previewContainer != null)
            {
                FrameworkElement content = contentObj as FrameworkElement;

                if (content != null)
                {
                    content.IsVisibleChanged -= content_IsVisibleChanged;
                }
            }
        }

        /// <summary>
        /// Does nothing when the template has no paper-supply part, so the previous ratio stays in
        /// effect.
        /// </summary>
        private void CalculateMMToWpfRatio()
        {
            if (m_paperSupply != null)
            {
                m_paperSupplyWidthWpf = m_paperSupply.ActualWidth;
                // The supply width spans PrinterMaxWidth plus 20 mm. For example, a 640-unit
                // supply with a 300 mm printer gives 640 / 320 = 2 units per mm. A printer width
                // of zero or less gives a ratio of 0, which makes every derived size 0.
                MMToWpfRatio = PrinterMaxWidth > 0.000000001 ? (m_paperSupplyWidthWpf) / (PrinterMaxWidth + 20) : 0;
            }
        }

        /// <summary>
        /// Runs before CalculatePaperHeightAndWidth and CalculateClippingGeometry, so the paper
        /// size and IsClipped read here are still the values from the previous pass.
        /// </summary>
        void CalculatePaperMarginsAndCropmarks()
        {
            // Converts each millimetre margin; for example, a 5 mm left margin at ratio 2 gives 10
            // units.
            CalculatedPaperMarginLeftWpf = new GridLength(PaperMargin.Left * MMToWpfRatio, GridUnitType.Pixel);
            CalculatedPaperMarginTopWpf = new GridLength(PaperMargin.Top * MMToWpfRatio, GridUnitType.Pixel);
            CalculatedPaperMarginRightWpf = new GridLength(PaperMargin.Right * MMToWpfRatio, GridUnitType.Pixel);
            CalculatedPaperMarginBottomWpf = new GridLength(PaperMargin.Bottom * MMToWpfRatio, GridUnitType.Pixel);
            if (RemoveMarginsFromContent)
            {
                PaperMarginLeftWpf = new GridLength(0, GridUnitType.Pixel);
                PaperMarginTopWpf = new GridLength(0, GridUnitType.Pixel);
                PaperMarginRightWpf = new GridLength(0, GridUnitType.Pixel);
                PaperMarginBottomWpf = new GridLength(0, GridUnitType.Pixel);
            }
            else
            {
                PaperMarginLeftWpf = CalculatedPaperMarginLeftWpf;
                PaperMarginTopWpf = CalculatedPaperMarginTopWpf;
                PaperMarginRightWpf = CalculatedPaperMarginRightWpf;
                PaperMarginBottomWpf = CalculatedPaperMarginBottomWpf;
            }

            // With margins removed and nothing clipped, the overlay matches the thumbnail's
            // bounds; in every other case it covers the whole paper.
            if (m_marginsOverlayer != null)
            {
                if (RemoveMarginsFromContent && !IsClipped)
                {
                    m_marginsOverlayer.Width = ThumbnailRectangle.Width;
                    m_marginsOverlayer.Height = ThumbnailRectangle.Height;
                }
                else
                {
                    m_marginsOverlayer.Width = PaperWidthWpf;
                    m_marginsOverlayer.Height = PaperHeightWpf;
                }
            }

            // Cropmarks apply only to non-sheet paper with cropmarks enabled; in all other cases
            // the path is hidden.
            if (m_cropmarks != null && !IsSheet && IsCropmarksEnabled)
            {
                m_cropmarks.Visibility = Visibility.Visible;
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(Geometry));

                double offsetRight;
                double offsetBottom;

                // In this branch the layout margins were zeroed just above, so both offsets are 0.
                // Otherwise each offset is the sum of the two margins on that axis; for example, a
                // 200-unit thumbnail with 10-unit left and right margins gives a mark 220 wide.
                if (RemoveMarginsFromContent)
                {
                    offsetRight = PaperMarginLeftWpf.Value;
                    offsetBottom = PaperMarginTopWpf.Value;
                }
                else
                {
                    offsetRight = PaperMarginRightWpf.Value + PaperMarginLeftWpf.Value;
                    offsetBottom = PaperMarginBottomWpf.Value + PaperMarginTopWpf.Value;
                }
                // With the cutter enabled, only a vertical stroke is drawn, pushed left by a right
                // margin equal to the thumbnail width plus offset.
                if (IsCutterEnabled)
                {
                    m_cropmarks.Data = (Geometry) converter.ConvertFrom("M0,1 L0,0");
                    m_cropmarks.Margin = new Thickness(0, 0, ThumbnailRectangle.Width + offsetRight, 0);
                    m_cropmarks.Height = ThumbnailRectangle.Height + offsetBottom;
                }
                else
                {
                    // An L shape, made of a top edge and a left edge, sized to the thumbnail plus
                    // margins; the margin is reset because the cutter branch may have set one.
                    m_cropmarks.Data = (Geometry) converter.ConvertFrom("M1,0 L0,0 0,1");
                    m_cropmarks.Width = ThumbnailRectangle.Width + offsetRight;
                    m_cropmarks.Height = ThumbnailRectangle.Height + offsetBottom;
                    m_cropmarks.Margin = new Thickness(0);
                }
            }
            else if (m_cropmarks != null)
            {
                m_cropmarks.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Width always comes from PaperSize. Height comes from PaperSize for sheets, while
        /// non-sheet paper grows with the rotated thumbnail.
        /// </summary>
        void CalculatePaperHeightAndWidth()
        {
            PaperWidthWpf = PaperSize.Width * MMToWpfRatio;

            Console.WriteLine("PaperSupply - {0} // PaperSize - {1}", m_paperSupplyWidthWpf, PaperWidthWpf);

            if (IsSheet)
            {
                PaperHeightWpf = PaperSize.Height * MMToWpfRatio;
            }
            else
            {
                // Uses the layout margins written earlier in this pass, so with
                // RemoveMarginsFromContent set the paper height equals the thumbnail height alone.
                PaperHeightWpf = PaperMarginTopWpf.Value + PaperMarginBottomWpf.Value;

                if (m_thumbnail != null)
                {
                    Rect rect = ThumbnailRectangle;

                    PaperHeightWpf += rect.Height;
                }
            }
        }

        /// <summary>
        /// Tests both axes for overhang, then builds the polygon and positions the clipping lines
        /// and layout for the matching case. Vertical clipping is handled only for sheets, since
        /// non-sheet paper height already includes the full thumbnail.
        /// </summary>
        void CalculateClippingGeometry()
        {
            // Compares the overhang with the printable width (paper minus left and right margins).
            // For example, at ratio 2 with paper 420, margins 10 and 10 and thumbnail 430, the
            // overhang is 30, which exceeds 5, so clipping applies.
            IsHorizontalClipping = ((ThumbnailRectangle.Width - (PaperWidthWpf - PaperMarginRightWpf.Value - PaperMarginLeftWpf.Value)) > CLIPPING_ERROR * MMToWpfRatio);
            IsVerticalClipping = ((ThumbnailRectangle.Height - (PaperHeightWpf - PaperMarginBottomWpf.Value - PaperMarginTopWpf.Value)) > CLIPPING_ERROR * MMToWpfRatio);

            if (m_clippingLayout != null && m_horizontalClippingLine != null && m_verticalClippingLine != null)
            {
                Point[] points = null;

                // This case does not require IsSheet, so non-sheet paper can also be clipped
                // horizontally.
                if (IsHorizontalClipping && IsVerticalClipping == false)
                {
                    m_horizontalClippingLine.Height = ThumbnailRectangle.Height;
                    m_horizontalClippingLine.Margin = new Thickness(0, 0, 0, 0);

                    m_clippingImage.Margin = new Thickness(0, 0, m_paperGrid.ActualWidth, 0);

                    // A rectangle the full thumbnail height, as wide as the thumbnail minus the
                    // paper width plus the right margin, clamped at 0. With the numbers above, 430
                    // - 420 + 10 = 20.
                    points = new Point[]
                    {
                        new Point {X = 0, Y = 0},
                        new Point {X = (ThumbnailRectangle.Width - PaperWidthWpf + PaperMarginRightWpf.Value) <= 0 ? 0 : (ThumbnailRectangle.Width - PaperWidthWpf + PaperMarginRightWpf.Value), Y = 0},
                        new Point {X = (ThumbnailRectangle.Width - PaperWidthWpf + PaperMarginRightWpf.Value) <= 0 ? 0 : (ThumbnailRectangle.Width - PaperWidthWpf + PaperMarginRightWpf.Value), Y = ThumbnailRectangle.Height},
                        new Point {X = 0, Y = ThumbnailRectangle.Height}
                    };

                    // Moves the clipping layout in from the right by the paper width less its
                    // right margin.
                    m_clippingLayout.Margin = new Thickness(0, 0, PaperWidthWpf - PaperMarginRightWpf.Value, 0);

                    IsClipped = true;
                }
                else if (IsHorizontalClipping == false && IsVerticalClipping && IsSheet)
                {
                    // Sheet only: the strip covers the full thumbnail width and the height by
                    // which the thumbnail exceeds the paper, clamped at 0.
                    m_verticalClippingLine.Width = ThumbnailRectangle.Width;
                    m_verticalClippingLine.Margin = new Thickness(0, 0, 0, 0);

                    m_clippingImage.Margin = new Thickness(0, 0, m_paperGrid.ActualWidth, 0);

                    points = new Point[]
                    {
                        new Point {X = 0, Y = 0},
                        new Point {X = ThumbnailRectangle.Width, Y = 0},
                        new Point {X = ThumbnailRectangle.Width, Y = (ThumbnailRectangle.Height - PaperHeightWpf) <= 0 ? 0 : (ThumbnailRectangle.Height - PaperHeightWpf)},
                        new Point {X = 0, Y = (ThumbnailRectangle.Height - PaperHeightWpf) <= 0 ? 0 : (ThumbnailRectangle.Height - PaperHeightWpf)}
                    };

                    // Lifts the clipping layout by the paper height less its top margin.
                    m_clippingLayout.Margin = new Thickness(0, 0, 0, PaperHeightWpf - PaperMarginTopWpf.Value);

                    IsClipped = true;
                }
                else if (IsHorizontalClipping && IsVerticalClipping && IsSheet)
                {
                    // Both line extents are clamped at 0 so that margins larger than the paper do
                    // not give negative sizes.
                    m_horizontalClippingLine.Height = (PaperHeightWpf - PaperMarginTopWpf.Value) >= 0 ? (PaperHeightWpf - PaperMarginTopWpf.Value) : 0;
                    m_horizontalClippingLine.Margin = new Thickness(0, 0, PaperWidthWpf - PaperMarginRightWpf.Value, 0);

                    m_verticalClippingLine.Width = (PaperWidthWpf - PaperMarginRightWpf.Value) >= 0 ? (PaperWidthWpf - PaperMarginRightWpf.Value) : 0;
                    m_verticalClippingLine.Margin = new Thickness(0, 0, 0, PaperHeightWpf - PaperMarginTopWpf.Value);

                    m_clippingImage.Margin = new Thickness(0, 0, m_paperGrid.ActualWidth, 0);

                    // Six points trace an L-shaped polygon: a full-width top strip as tall as the
                    // vertical overhang, plus a left column as wide as the horizontal overhang
                    // running down to the thumbnail height minus the top margin.
                    points = new Point[]
                    {
                        new Point {X = 0, Y = 0},
                        new Point {X = ThumbnailRectangle.Width, Y = 0},
                        new Point {X = ThumbnailRectangle.Width, Y = (ThumbnailRectangle.Height - PaperHeightWpf) <= 0 ? 0 : (ThumbnailRectangle.Height - PaperHeightWpf)},
                        new Point {X = ThumbnailRectangle.Width - PaperWidthWpf + PaperMarginRightWpf.Value, Y = (ThumbnailRectangle.Height - PaperHeightWpf) <= 0 ? 0 : (ThumbnailRectangle.Height - PaperHeightWpf)},
                        new Point {X = ThumbnailRectangle.Width - PaperWidthWpf + PaperMarginRightWpf.Value, Y = (ThumbnailRectangle.Height - PaperMarginTopWpf.Value)},
                        new Point {X = 0, Y = (ThumbnailRectangle.Height - PaperMarginTopWpf.Value)}
                    };

                    m_clippingLayout.Margin = new Thickness(0, 0, 0, 0);

                    IsClipped = true;
                }
                else
                {
                    // No clipping, or vertical-only clipping on non-sheet paper: an empty point
                    // list yields an empty geometry, and IsClipped is cleared.
                    points = new Point[] {};
                    IsClipped = false;
                }

                // The first point starts the figure, each remaining point adds a stroked line
                // segment, and closing the figure joins the last point back to the first.
                if (points.Length > 0)
                {
                    Point startPoint = points[0];
                    List<LineSegment> segments = new List<LineSegment>();

                    for (int i = 1; i < points.Length; i++ )
                    {
                        segments.Add(new LineSegment(points[i], true));
                    }

                    PathFigure pf = new PathFigure(startPoint, segments, true);

                    PathGeometry geometry = new PathGeometry();
                    geometry.Figures.Add(pf);

                    ClippingGeometry = geometry;
                }
                else
                {
                    ClippingGeometry = new PathGeometry();
                }
            }

            
        }

        /// <summary>
        /// Sizes the container that holds the paper and decides whether the cutter line shows; it
        /// uses the paper height from the same pass, so it must run after
        /// CalculatePaperHeightAndWidth.
        /// </summary>
        void CalculatePaperContainerHeightAndCutterLine()
        {
            if (m_paperContainer != null && m_cutterLine != null)
            {
                if (IsCutterEnabled)
                {
                    Rect rect = ThumbnailRectangle;
                    if (IsSheet)
                    {
                        m_cutterLine.Visibility = Visibility.Hidden;
                        // On sheets the container grows to fit a thumbnail that, with the bottom
                        // margin added, is taller than the paper.
                        m_paperContainer.Height = Math.Max(rect.Height + PaperMarginBottomWpf.Value, PaperHeightWpf);
                    }
                    else
                    {
                        m_cutterLine.Visibility = Visibility.Visible;
                        // Non-sheet paper with the cutter enabled reserves room for the cutter
                        // line below the paper, using the line's declared Height.
                        m_paperContainer.Height = Math.Max(rect.Height + PaperMarginBottomWpf.Value,
                                                         PaperHeightWpf + m_cutterLine.Height);
                    }
                }
                else
                {
                    if (IsSheet)
                    {
                        Rect rect = ThumbnailRectangle;
                        m_paperContainer.Height = Math.Max(rect.Height + PaperMarginBottomWpf.Value, PaperHeightWpf);
                    }
                    else
                    {
                        // Without a cutter, non-sheet paper height already includes the thumbnail,
                        // so the paper height alone is enough.
                        m_paperContainer.Height = PaperHeightWpf;
                    }

                    m_cutterLine.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Swaps the grid rows of the printer image and the clipping image container and adjusts
        /// the preview's top margin. This step also sets the thumbnail rotation, so the rotation is
        /// applied only when the printer image and preview container parts exist.
        /// </summary>
        void CalculateLayoutForStackerPrinter()
        {
            if (m_printerImage != null && m_previewContainer != null)
            {
                if (IsStackerPrinter)
                {
                    // Stacker printers put the printer image in row 2 with the clipping image in
                    // row 0, and drop the 50-unit top margin used in the other layout.
                    m_printerImage.SetValue(Grid.RowProperty, 2);
                    m_clippingImageContainer.SetValue(Grid.RowProperty, 0);
                    m_previewContainer.Margin = new Thickness(45, 0, 45, 0);
                }
                else
                {
                    m_printerImage.SetValue(Grid.RowProperty, 0);
                    m_clippingImageContainer.SetValue(Grid.RowProperty, 2);
                    m_previewContainer.Margin = new Thickness(45, 50, 45, 0);
                }

                // Adds 180 degrees to Rotation; for example, a Rotation of 90 becomes a 270-degree
                // layout rotation. ThumbnailRectangle reads the unrotated ActualWidth and
                // ActualHeight and applies only Rotation itself.
                m_thumbnail.LayoutTransform = new RotateTransform(Rotation + 180);
            }
        }

        /// <summary>
        /// The order matters: margins come before paper height, which needs them; paper height
        /// comes before container height and clipping, which compare against it; and the stacker
        /// layout comes last.
        /// </summary>
        private void CalculateAllElements()
        {
            ThumbnailWidthWpf = ThumbnailSize.Width * MMToWpfRatio;
            ThumbnailHeightWpf = ThumbnailSize.Height * MMToWpfRatio;

            CalculatePaperMarginsAndCropmarks();
            CalculatePaperHeightAndWidth();
            CalculatePaperContainerHeightAndCutterLine();
            CalculateClippingGeometry();
            CalculateLayoutForStackerPrinter();
        }
    }
}
