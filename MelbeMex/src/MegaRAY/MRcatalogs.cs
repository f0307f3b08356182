/*
 * Gathers the top-level items of every .cat file in the textures folder, leaving the list empty
 * when the folder does not exist, and resolves a backslash-separated material path to a leaf item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MegaRAY
{
    public class MRcatalogs
    {
        public List<MRitem> Items { get; private set; }
        public MRitem SelectedItem { get; set; }

        public MRcatalogs()
        {
            Items = new List<MRitem>();
            DirectoryInfo dirInfo = new DirectoryInfo(MelbeMex.Global.Params.MRtexturesPath);
            if (dirInfo.Exists)
            {
                FileInfo[] infos = dirInfo.GetFiles("*.cat");
                MRcatalog mrcat;
                foreach (FileInfo info in infos)
                {
                    mrcat = new MRcatalog(info.Name);
                    foreach (MRitem item in mrcat.Items)
                    {
                        Items.Add(item);
                    }
                }

            }

        }

        public void ParseSelectedMaterial(string selectedMaterial)
        {
            string[] materialNames = selectedMaterial == null ? new string[0] : selectedMaterial.Split('\\');
            List<MRitem> curList = this.Items;

            // Each segment is searched in the current list; a match with children descends into
            // them, and the first matching leaf is selected, e.g. "Wood\Oak" picks Oak if Wood has
            // children and Oak has none.
            foreach (string matName in materialNames)
            {
                foreach (MRitem item in curList)
                {

                    if (item.Name == matName)
                    {
                        if (item.Items == null)
                        {
                            SelectedItem = item;
                            return;
                        }

                        curList = item.Items;
                        break;
                    }
                }

            }
            // Reached when no leaf matched, including null input or a path ending at an item with
            // children.
            SelectedItem = null;

        }


    }
}
