using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows;

namespace TorleTec.Controls.MenuTabControl
{
    /// <summary>
    /// Provides UI Automation support for objects of type <see cref="MenuTabControl"/>.
    /// </summary>
    public class MenuTabControlAutomationPeer : TabControlAutomationPeer
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="owner">Owner instance of <see cref="MenuTabControl"/>.</param>
        public MenuTabControlAutomationPeer(System.Windows.Controls.TabControl owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Gets class name for each object of type <see cref="MenuTabControl"/>.
        /// </summary>
        /// <returns>Returns "MenuTabControl".</returns>
        protected override string GetClassNameCore()
        {
            // UI Automation clients see this class name. Anything that finds the control by class
            // name depends on this exact string.
            return "MenuTabControl";
        }

        /// <summary>
        /// Gets collection of children.
        /// This needed, if automation peer is enumerating a collection of child 
        /// elements with complex composition, as with tables, forms, or hub-like pages.
        /// </summary>
        /// <returns>List of element peers.</returns>
        protected override System.Collections.Generic.List<AutomationPeer> GetChildrenCore()
        {
            // A null base list is passed through as null, and nothing is appended.
            List<AutomationPeer> list = base.GetChildrenCore();

            if (list == null)
                return null;

            // Get "automation peer" for our custom content control "RightContent".
            MenuTabControl owner = this.Owner as MenuTabControl;

            if (owner != null)
            {
                // Only a UIElement gets a peer. Plain data such as a string in RightContent adds
                // no child.
                UIElement rightContent = owner.RightContent as UIElement;

                if (rightContent != null)
                {
                    // Get "automation peer" using static method.
                    AutomationPeer peer = UIElementAutomationPeer.CreatePeerForElement(rightContent);

                    // CreatePeerForElement returns null for elements that have no automation peer.
                    if (peer != null)
                        list.Add(peer);
                }
            }

            return list;
        }
    }
}
