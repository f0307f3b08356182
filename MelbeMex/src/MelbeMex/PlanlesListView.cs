/*
 * Provides a ListView that forces details view with full-row selection, and toggles selecting
 * every item on Ctrl+A or a double-click. It also turns the selected items' text into SQL-style
 * fragments, either an OR chain of key comparisons or a comma list, with quoted text for strings
 * and digits only for numbers.
 */
using System;
using System.Windows.Forms;

namespace MelbeMex
{
    public class PlanlesListView : ListView
    {
        private bool selectAll;
        private bool created;

        public PlanlesListView()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Set only after the base constructor has run, so OnLayout calls made during
            // construction skip the property setup below.
            created = true;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Mono's ListView lays out its own header while it is being built, before View can be set.
            if (!created)
                return;
            // These settings are reapplied on every layout pass, so changing View or FullRowSelect
            // from outside does not last past the next layout.
            this.FullRowSelect = true;
            this.UseCompatibleStateImageBehavior = false;
            this.View = System.Windows.Forms.View.Details;
            this.HideSelection = false;
            this.DoubleBuffered = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // ModifierKeys must be exactly Control, so Ctrl+Shift+A does nothing. The selectAll
            // flag records only the last toggle, not the actual selection, so after a manual
            // selection change the next toggle may deselect instead of select.
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.A)
            {
                if (!selectAll)
                {
                    SelectAll();
                    selectAll = true;
                }
                else
                {
                    DeSelectAll();
                    selectAll = false;
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Shares the flag with Ctrl+A, so a double-click right after Ctrl+A deselects
            // everything.
            if (!selectAll)
            {
                SelectAll();
                selectAll = true;
            }
            else
            {
                DeSelectAll();
                selectAll = false;
            }
        }

        void SelectAll()
        {
            foreach (ListViewItem item in Items)
            {
                item.Selected = true;
            }
        }

        void DeSelectAll()
        {
            foreach (ListViewItem item in Items)
            {
                item.Selected = false;
            }
        }

        public string GetSelectedDataStr(PlanlesListView list = null, string key = null)
        {
            // Without a list the list view itself is meant.
            list = list ?? this;
            string str = string.Empty;
            // More than 1500 selected items give the same empty string as no selection. With key
            // NAME and items O'Neil and Bob the result is NAME='O''Neil' OR NAME='Bob'; without a
            // key it is 'O''Neil','Bob'.
            if (list.SelectedItems.Count > 1500) { return ""; }
            foreach (ListViewItem item in list.SelectedItems)
            {
                string text = (item.Text ?? string.Empty).Replace("'", "''");
                if (str == "")
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        str = key + "='" + text + "'";
                    }
                    else
                    {
                        str = "'" + text + "'";
                    }

                }
                else
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        str = str + " OR " + key + "='" + text + "'";
                    }
                    else
                    {
                        str = str + "" + ",'" + text + "'";
                    }
                }
            }
            return str;
        }

        public string GetSelectedDataInt(PlanlesListView list = null, string key = null)
        {
            // Without a list the list view itself is meant.
            list = list ?? this;
            string str = string.Empty;
            // With key ID and items 7 and A12 the result is ID=7 OR ID=12. Without a key, an item
            // with no digits yields an empty string, so the next item is treated as the first and
            // no stray comma appears.
            if (list.SelectedItems.Count > 1500) { return ""; }
            foreach (ListViewItem item in list.SelectedItems)
            {
                if (str == "")
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        str = key + "=" + CleanChar(item.Text);
                    }
                    else
                    {
                        str = CleanChar(item.Text);
                    }

                }
                else
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        str = str + " OR " + key + "=" + CleanChar(item.Text);
                    }
                    else
                    {
                        str = str + "" + "," + CleanChar(item.Text);
                    }
                }
            }
            return str;
        }

        public int SelectedCount(PlanlesListView list = null)
        {
            // Without a list the list view itself is meant.
            list = list ?? this;
            return list.SelectedItems.Count;
        }

        public int Count(PlanlesListView list = null)
        {
            // Without a list the list view itself is meant.
            list = list ?? this;
            return list.Items.Count;
        }

        string CleanChar(string phone)
        {
            // Remove everything that's not a digit
            System.Text.RegularExpressions.Regex desimtys = new System.Text.RegularExpressions.Regex("[^\\d]");
            // In .NET, \d also matches non-ASCII Unicode digits, and these are kept. A new Regex
            // is built on every call.
            return desimtys.Replace(phone, "");
        }
    }
}
