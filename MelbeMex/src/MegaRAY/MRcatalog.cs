/*
 * Loads one material catalog: the .cat file under the textures path and the .inc file beside it,
 * both read in code page 1250. Lines starting with ContentsEntry become items, and each item then
 * reads its alias list from its own file, resolving child names against the .inc items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace MegaRAY
{
    public class MRcatalog
    {
        string fcat;
        string finc;
        string[] catData;
        string[] incData;
        public List<MRitem> Items;
        List<MRitem> incItems;

        public MRcatalog(string cat)
        {
            fcat = System.IO.Path.Combine(MelbeMex.Global.Params.MRtexturesPath, cat);
            finc = System.IO.Path.ChangeExtension(fcat, ".inc");
            catData = File.ReadAllLines(fcat, Encoding.GetEncoding(1250));
            incData = File.ReadAllLines(finc, Encoding.GetEncoding(1250));
            LoadContents(catData, out Items);
            LoadContents(incData, out incItems);

            // Both lists must be loaded before any alias list is read, because FindAliasList looks
            // up children in incItems.
            foreach (var item in Items)
            {
                item.FindAliasList(catData);
            }
            foreach (var item in incItems)
            {
                item.FindAliasList(incData);
            }
        }

        void LoadContents(string[] data, out List<MRitem> contents)
        {
            contents = new List<MRitem>();
            MRitem item;
            foreach (string str in data)
            {
                if (str.IndexOf("ContentsEntry") == 0)
                {
                    item = new MRitem(this);
                    item.Parse(str);
                    contents.Add(item);
                }

            }
        }

        /// <summary>
        /// Returns the first .inc item whose name matches exactly, or null.
        /// </summary>
        internal MRitem FindContentInInc(string str)
        {
            foreach (MRitem item in incItems)
            {
                if (item.Name == str) return item;
            }
            return null;
        }
    }
}
