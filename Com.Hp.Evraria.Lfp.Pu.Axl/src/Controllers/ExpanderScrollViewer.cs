using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Controllers
{
    public class ExpanderScrollViewer : ScrollViewer
    {

        public ExpanderScrollViewer()
        {
            //Adding the two event handlers to the scroll view
            this.AddHandler(Expander.ExpandedEvent, new RoutedEventHandler(ChildExpander_Expanded));
            this.AddHandler(ScrollViewer.PreviewMouseWheelEvent, new MouseWheelEventHandler(ScrollViewer_PreviewMouseWheel));
        }

        /// <summary>
        /// Scrolls so that a newly expanded section, header plus content, ends up inside the
        /// viewport.
        /// </summary>
        private void ChildExpander_Expanded(object sender, RoutedEventArgs e)
        {
            Expander source = e.OriginalSource as Expander;
            ScrollViewer targetScrollViewer = sender as ScrollViewer;
            if (!targetScrollViewer.HasContent) { return; }
            if (source == null) { return; }
            //Check the content.
            System.Windows.Controls.Panel expandedContent = source.Content as System.Windows.Controls.Panel;
            if (expandedContent == null) { return; }
            //Calculate offset
            Point relativePoint = source.TransformToAncestor(targetScrollViewer).Transform(new Point(0, 0));
            //Calculate the height of the ExpanderHeader
            FrameworkElement headerElement = source.Header as FrameworkElement;
            if (headerElement == null) { return; }//if the header is not FrameworkElement.
            double headerHeight = headerElement.ActualHeight;
            // A just-expanded panel may not have been laid out yet; measuring and arranging it
            // here gives a usable height for the offset sums below.
            if (expandedContent.ActualHeight == 0)
            {
                //Make the panel's sizes valid.
                expandedContent.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                expandedContent.Arrange(new Rect(new Point(0, 0), expandedContent.DesiredSize));
            }

            //Add the border height to the total height.
            Border outerBorder = source.Parent as Border;
            double borderHeight = 0;
            // The border's top and bottom thickness plus one extra unit, e.g. 1 and 1 give 3.
            if (outerBorder != null) { borderHeight = outerBorder.BorderThickness.Bottom + outerBorder.BorderThickness.Top + 1.0; }
            double extraHeight = borderHeight;
            // Bottom edge of the section relative to the viewport top, e.g. top at 100, header 20,
            // content 300, border 3 gives 423.
            double exactlyExpandedContentAndHeaderHeight = expandedContent.ActualHeight + relativePoint.Y + headerHeight + extraHeight;
            // A section taller than the viewport is aligned so its top is shown, since the whole
            // of it cannot fit.
            if (expandedContent.ActualHeight + headerHeight > targetScrollViewer.ViewportHeight)
            {
                //If the expanded panel is too big for the whole view port, just show the whole expanded panel.
                targetScrollViewer.ScrollToVerticalOffset(targetScrollViewer.VerticalOffset + relativePoint.Y);
            }
            else if (exactlyExpandedContentAndHeaderHeight > targetScrollViewer.ViewportHeight)
            {
                //If the expanded panel exceeds the view's extent, scroll down to make the expand panel visible.
                double diffHeight = exactlyExpandedContentAndHeaderHeight - targetScrollViewer.ViewportHeight;
                // Scrolls just enough to bring the bottom edge to the viewport bottom, e.g. 423
                // against a 400 viewport scrolls down by 23.
                targetScrollViewer.ScrollToVerticalOffset(targetScrollViewer.VerticalOffset + diffHeight);
            }
            // Marks the event handled so outer scroll viewers do not also react to the same
            // expansion.
            e.Handled = true;
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = (ScrollViewer)sender;
            // Scrolls by the raw wheel delta in device-independent units, a positive delta moving
            // up; handling it stops inner controls from scrolling as well.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }

    }
}
