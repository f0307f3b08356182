/*
 * Holds the top-level texture tree built by MPcatalog and finds the leaf item named by a
 * backslash-separated material path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;

namespace TalroNo
{
    public class MPcatalogs
    {
        public List<MPitem> Items { get; private set; }
        public MPitem SelectedItem { get; set; }

        public MPcatalogs()
        {
            // Only the top-level list is copied; the child items are the same objects that
            // MPcatalog created.
            Items = new List<MPitem>();
            MPcatalog catalog = new MPcatalog();
            foreach (MPitem item in catalog.Items)
            {
                Items.Add(item);
            }
        }

        /// <summary>
        /// Walks the tree one path segment at a time: Wood\Oak\K1 descends into Wood, then Oak, and
        /// selects K1 on reaching an item with no child list. An item with an empty Name is looked
        /// through, and its children are searched for the same segment. If no item at the current
        /// level matches a segment, the next segment is tried at that same level, unless an
        /// empty-named item was looked through. Ending the path without reaching a leaf sets
        /// SelectedItem to null.
        /// </summary>
        public void ParseSelectedMaterial(string selectedMaterial)
        {
            string[] selMText = selectedMaterial.Split('\\');
            List<MPitem> items = Items;
            foreach (string mtxt in selMText)
            {
                foreach (MPitem item in items)
                {
                    if (item.Name == mtxt)
                    {
                        if (item.Items == null)
                        {
                            SelectedItem = item;
                            return;
                        }
                        else
                        {
                            items = item.Items;
                            break;
                        }
                    }
                    else if (item.Name == "")
                    {
                        // An empty-named item without children is selected at once, whatever the
                        // segment is.
                        if (item.Items == null)
                        {
                            SelectedItem = item;
                            return;
                        }
                        else
                        {
                            items = item.Items;
                            bool descended = false;
                            foreach (MPitem p6 in items)
                            {
                                if (p6.Name == mtxt)
                                {
                                    if (p6.Items == null)
                                    {
                                        SelectedItem = p6;
                                        return;
                                    }
                                    items = p6.Items;
                                    descended = true;
                                    break;
                                }
                            }
                            if (descended)
                                break;
                        }
                    }
                }
            }
            SelectedItem = null;
        }
    }
}
