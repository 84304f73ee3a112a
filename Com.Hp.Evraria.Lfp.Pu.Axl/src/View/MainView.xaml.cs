/*
 * Hosts the main window bound to a MainWindowVM and scrolls its printer list to the top or bottom
 * when the view model raises the matching event. MoveScroll stores the direction in isMoveToEnd.
 * It then starts a recursive walk of the visual tree for a DockPanel whose Uid is
 * "MainViewPrinterListSectionId". From that panel, FindScroll follows first children down to a
 * ScrollViewer and moves it. The direction travels through the shared field rather than a
 * parameter, so FindScroll uses whatever value was set last.
 */
namespace Com.Hp.Evraria.Lfp.Pu.Axl.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;
    using Com.Hp.Ppsg.Lfp.HpWpf.Controls;

    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : CustomWindow
    {
        /// <summary>
        /// Move list to the end
        /// </summary>
        private bool isMoveToEnd;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MainView" /> class.
        /// </summary>
        /// <param name="mainVM">MainViewModel</param>
        public MainView(MainWindowVM mainVM)
        {
            this.InitializeComponent();
            // Set before the null check, so bindings get the view model even though events are
            // only wired when it is non-null.
            this.DataContext = mainVM;

            // Initialize Events
            if (mainVM != null)
            {
                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - MainWindowVM.MoveToStartScrollPrinterListMainWindow");
                mainVM.MoveToStartScrollPrinterListMainWindow += (s, e) =>
                {
                    this.MoveScroll(false);
                };

                HPDesignjetUtilityLogger.Logger.Debug("Event Subscription - MainWindowVM.MoveToEndScrollPrinterListMainWindow");
                mainVM.MoveToEndScrollPrinterListMainWindow += (s, e) =>
                {
                    this.MoveScroll(true);
                };
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Call when the X button is clicked
        /// </summary>
        /// <param name="sender">Calling Object</param>
        /// <param name="e">RoutedEventArgs</param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Move Scroll to th end
        /// </summary>
        /// <param name="moveToEnd">Indicates if it must be moved to the end of the scroll</param>
        private void MoveScroll(bool moveToEnd)
        {
            // Must be set before the walk starts, because FindScroll reads the field and not an
            // argument.
            this.isMoveToEnd = moveToEnd;
            this.EnumVisual(this, "MainViewPrinterListSectionId");
        }

        /// <summary>
        /// Search element with uid like "key"
        /// </summary>
        /// <param name="myVisual">MainView</param>
        /// <param name="sectionKey">Identifier</param>
        public void EnumVisual(Visual myVisual, string sectionKey)
        {
            try
            {
                // A null visual or an empty key ends this branch silently, with nothing scrolled.
                if ((myVisual != null) && !string.IsNullOrEmpty(sectionKey))
                {
                    FrameworkElement frameworkElement = myVisual as FrameworkElement;
                    if (frameworkElement != null)
                    {
                        // Forces template children to be created so VisualTreeHelper can see them
                        // even if the window has not rendered yet.
                        frameworkElement.ApplyTemplate();
                    }

                    // Depth-first search. The break only stops the loop at the level where a match
                    // was found, so a matching panel in another branch is also scrolled, but a
                    // match's own descendants are not searched.
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(myVisual); i++)
                    {
                        Visual childVisual = (Visual)VisualTreeHelper.GetChild(myVisual, i);
                        var dockPanel = childVisual as DockPanel;
                        if ((dockPanel != null) && (dockPanel.Uid == sectionKey))
                        {
                            this.FindScroll(dockPanel);
                            break;
                        }
                        else
                        {
                            this.EnumVisual(childVisual, sectionKey);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the list is simply left where it was.
                HPDesignjetUtilityLogger.Logger.Error("MainView.xaml.cs - EnumVisual: Visual tree error. " + ex.Message);
            }
        }

        /// <summary>
        /// Find scroll
        /// </summary>
        /// <param name="auxiliaryObject">DockPanel</param>
        public void FindScroll(DependencyObject auxiliaryObject)
        {
            // Descends at most 10 levels, always taking child 0. For example, a ScrollViewer that
            // is the third first-child down is found at j = 2. If none is found within 10 levels,
            // nothing moves.
            for (int j = 0; j < 10; j++)
            {
                if (auxiliaryObject != null)
                {
                    auxiliaryObject = VisualTreeHelper.GetChild(auxiliaryObject, 0);
                    var scroll = auxiliaryObject as ScrollViewer;
                    if (scroll != null)
                    {
                        if (this.isMoveToEnd)
                        {
                            scroll.ScrollToEnd();
                        }
                        else
                        {
                            scroll.ScrollToTop();
                        }

                        // Stops at the first ScrollViewer, so any nested inside it are left
                        // untouched.
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
