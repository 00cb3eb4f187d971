/*
 * Translates user interface text through the Language resources of the executing assembly.
 * GetString uses the text itself as the key in the chosen culture and falls back to it, so
 * untranslated strings pass through unchanged. InitializeControl and InitializeComponents walk a
 * form's controls, menus, tool strips, tab pages, tree nodes and context menus recursively,
 * replacing each Text with its translation. SetCulture affects only lookups made after it; without
 * it the current culture is used.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace DreamboxManagerSuite.Classes
{
    /// <summary>
    /// Language Class
    /// </summary>
    public static class clsLanguage
    {
        #region | VARIABLES |

        /// <summary>
        /// Created on first use by GetResourceManager and reused from then on.
        /// </summary>
        private static System.Resources.ResourceManager rm;
        /// <summary>
        /// Null until SetCulture or the first GetCulture call fills it.
        /// </summary>
        private static CultureInfo culture;

        #endregion

        #region | PUBLIC FUNCTIONS |

        /// <summary>
        /// Set current culture (select language)
        /// </summary>
        public static void SetCulture(string cultureName)
        {
            // CreateSpecificCulture turns a neutral name such as "de" into a specific culture; an
            // unknown name throws.
            culture = CultureInfo.CreateSpecificCulture(cultureName);
        }

        /// <summary>
        /// Get current culture
        /// </summary>
        public static CultureInfo GetCulture()
        {
            if (culture == null)
                culture = CultureInfo.CurrentCulture;
            return culture;
        }

        /// <summary>
        /// Get resource manager
        /// </summary>
        private static ResourceManager GetResourceManager()
        {
            if (rm == null)
                rm = new ResourceManager("DreamboxManagerSuite.Languages.Language", Assembly.GetExecutingAssembly());
            return rm;
        }

        /// <summary>
        /// Get translated string
        /// </summary>
        public static string GetString(string text)
        {
            // Real line breaks become a backslash followed by n so they match keys stored in
            // escaped form; for example, "A" + line break + "B" is looked up as A\nB, and the
            // escape is turned back into a line break afterward.
            string input = text.Replace("\n", "\\n");
            string translated = GetResourceManager().GetString(input, GetCulture());
            // A missing key returns null, so the text stands as its own translation.
            if (translated == null)
                translated = input;
            return translated.Replace("\\n", "\n");
        }

        /// <summary>
        /// Init components
        /// </summary>
        public static void InitializeComponents(IContainer container)
        {
            // Only ContextMenuStrip components are handled; they are not part of the control tree,
            // so they are walked here.
            if (container != null)
            {
                foreach (object component in container.Components)
                {
                    if (component.GetType() == typeof(ContextMenuStrip))
                    {
                        ContextMenuStrip cms = (ContextMenuStrip)component;
                        InitializeContextMenuStrip(cms);
                    }
                }
            }
        }

        /// <summary>
        /// Initialize control
        /// </summary>
        public static void InitializeControl(Control.ControlCollection mainControl)
        {
            foreach (Control ctr in mainControl)
            {
                // The checks compare exact types, so subclasses of these controls reach the final
                // else branch, and only their own Text is translated.
                if (ctr.GetType() == typeof(MenuStrip))
                {
                    MenuStrip mnuStrip = (MenuStrip)ctr;
                    InitializeMenuStrip(mnuStrip);
                }

                // A MenuStrip matched above is none of these types, so it also reaches the final
                // else, which translates its own Text.
                if (ctr.GetType() == typeof(SplitContainer))
                {
                    SplitContainer spltContainer = (SplitContainer)ctr;

                    InitializeControl(spltContainer.Panel1.Controls);
                    InitializeControl(spltContainer.Panel2.Controls);
                }
                else if (ctr.GetType() == typeof(ToolStrip))
                {
                    ToolStrip toolStrip = (ToolStrip)ctr;
                    InitializeToolStrip(toolStrip);
                }
                else if (ctr.GetType() == typeof(Panel))
                {
                    Panel pnl = (Panel)ctr;
                    InitializeControl(pnl.Controls);
                }
                else if (ctr.GetType() == typeof(TreeView))
                {
                    TreeView tv = (TreeView)ctr;
                    InitializeTreeView(tv.Nodes);
                }
                else if (ctr.GetType() == typeof(GroupBox))
                {
                    GroupBox gb = (GroupBox)ctr;
                    try
                    {
                        // If the caption cannot be translated, continue skips this group box's
                        // children as well.
                        gb.Text = GetString(gb.Text);
                    }
                    catch { continue; }
                    InitializeControl(gb.Controls);
                }
                else if (ctr.GetType() == typeof(TabControl))
                {
                    TabControl tb = (TabControl)ctr;
                    InitializeTabControl(tb.TabPages);
                }
                else
                {
                    try
                    {
                        ctr.Text = GetString(ctr.Text);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Initialize TabPage
        /// </summary>
        private static void InitializeTabControl(TabControl.TabPageCollection pages)
        {
            foreach (TabPage page in pages)
            {
                // The page's controls are translated before its own caption.
                InitializeControl(page.Controls);
                try
                {
                    page.Text = GetString(page.Text);
                }
                catch { }
            }
        }

        /// <summary>
        /// Initialize ToolStrip
        /// </summary>
        private static void InitializeToolStrip(ToolStrip toolstrip)
        {
            foreach (object item in toolstrip.Items)
            {
                ToolStripItem _item = (ToolStripItem)item;
                // Separators are skipped; among the other items, only split buttons have their
                // drop-down items translated.
                if (_item.GetType() != typeof(ToolStripSeparator))
                {
                    try
                    {
                        _item.Text = GetString(_item.Text);
                    }
                    catch { continue; }

                    // Reached only if the item's own text was set without an exception.
                    if (_item.GetType() == typeof(ToolStripSplitButton))
                        InitializeToolStripSplitButton((ToolStripSplitButton)_item);
                }
            }
        }

        /// <summary>
        /// Initialize ToolStripSplitButton
        /// </summary>
        private static void InitializeToolStripSplitButton(ToolStripSplitButton toolStripSplitButton)
        {
            foreach (object item in toolStripSplitButton.DropDownItems)
            {
                ToolStripItem _item = (ToolStripItem)item;
                if (_item.GetType() != typeof(ToolStripSeparator))
                {
                    try
                    {
                        _item.Text = GetString(_item.Text);
                    }
                    catch { continue; }
                }
            }
        }

        /// <summary>
        /// Initialize MenuStrip
        /// </summary>
        private static void InitializeMenuStrip(MenuStrip menustrip)
        {
            foreach (var item in menustrip.Items)
            {
                // Only items of exactly ToolStripMenuItem type are handled; other item types in
                // the menu keep their text.
                if (item.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)item;
                    if (menuItem.GetType() == typeof(ToolStripMenuItem))
                    {
                        // Sub-items are translated first, then the item's own text.
                        InitializeToolStripMenuItem(menuItem);
                        try
                        {
                            menuItem.Text = GetString(menuItem.Text);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize ToolStripMenuItem
        /// </summary>
        private static void InitializeToolStripMenuItem(ToolStripMenuItem item)
        {
            foreach (object dropDownItem in item.DropDownItems)
            {
                if (dropDownItem.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)dropDownItem;
                    if (menuItem.GetType() == typeof(ToolStripMenuItem))
                    {
                        // Recurses through every nested level of drop-down menus.
                        InitializeToolStripMenuItem(menuItem);
                        try
                        {
                            menuItem.Text = GetString(menuItem.Text);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize ContextMenuStrip
        /// </summary>
        private static void InitializeContextMenuStrip(ContextMenuStrip contextMenuStrip)
        {
            foreach (var item in contextMenuStrip.Items)
            {
                if (item.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)item;
                    if (menuItem.GetType() == typeof(ToolStripMenuItem))
                    {
                        InitializeToolStripMenuItem(menuItem);
                        try
                        {
                            menuItem.Text = GetString(menuItem.Text);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize TreeNodes
        /// </summary>
        private static void InitializeTreeView(TreeNodeCollection Nodes)
        {
            foreach (TreeNode node in Nodes)
            {
                // Recurses depth first, so nodes at every level are translated, children before
                // their parent.
                InitializeTreeView(node.Nodes);
                try
                {
                    node.Text = GetString(node.Text);
                }
                catch { }
            }
        }

        #endregion
    }
}
