/*
 * One node of the texture tree: a folder, an up-folder entry, or a texture leaf with colour,
 * texture bytes and description. Items is null for leaves and is filled by FindAliasList. That
 * method takes its children from the owning catalog's last loaded list and points their Parent
 * back to this item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalroNo
{
    public class MPitem
    {
        public MPcatalog Catalog { get; private set; }
        public string Name { get; private set; }
        public MPitem Parent { get; set; }
        /// <summary>
        /// Joins the names of all ancestors, outermost first, each followed by a backslash, without
        /// the item's own name. A leaf under Oak under Wood gives Wood\Oak\, and an item with no
        /// parent gives root.
        /// </summary>
        public string Path
        {
            get
            {
                MPitem obj = this;
                string ret = "";
                while (obj.Parent != null)
                {
                    ret = obj.Parent.Name + @"\" + ret;
                    obj = obj.Parent;
                }
                if (ret == "")
                {
                    ret = "root";
                }
                return ret;
            }
        }
        public string TextCat1 { get; private set; }
        public bool Folder { get; set; }
        public bool UpFolder { get; set; }
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
        public byte[] Texture { get; set; }

        public int Sort { get; private set; }
        public string Desc { get; set; }

        public MPitem(MPcatalog cat)
        {
            this.Catalog = cat;
        }

        public void Parse(string data)
        {
            this.Name = data;
        }

        public void TextCat(string data)
        {
            TextCat1 = data;
        }

        public void SetSort(int sort)
        {
            this.Sort = sort;
        }

        public void FindAliasList(string data)
        {
            Items = new List<MPitem>();
            MPitem item;
            foreach (string p2 in data.Split('|'))
            {
                item = Catalog.FindContentInInc(p2);
                item.Parent = this;
                Items.Add(item);
            }
        }

        /// <summary>
        /// Null until FindAliasList runs, and MPcatalogs treats null as a leaf.
        /// </summary>
        public List<MPitem> Items;
    }
}
