/*
 * Represents one catalog material entry parsed from a ContentsEntry line, optionally with child
 * items taken from its alias list, and forms a tree through Parent and Items. Items stays null for
 * leaves, which is how MRcatalogs.ParseSelectedMaterial recognises a selectable material.
 */
using System;
using System.Collections.Generic;

namespace MegaRAY
{
    public class MRitem
    {
        public MRcatalog Catalog { get; private set; }
        public string Name { get; private set; }
        public string PictureName { get; private set; }
        public MRitem Parent { get; set; }
        public List<MRitem> Items;
        public string Path
        {
            get
            {
                // Joins the ancestor names from the top down, each followed by a backslash, e.g.
                // "Wood\Oak\" for an item under Oak under Wood; a top item gets "root".
                MRitem item = this;
                string path = "";

                while (item.Parent != null)
                {
                    path = item.Parent.Name + "\\" + path;
                    item = item.Parent;
                }

                if (path == "") path = "root";

                return path;
            }
        }

        /// <summary>
        /// Path and name joined: a child gives "Wood\Oak\Light", while a top item gives
        /// "root\Light".
        /// </summary>
        public string FullName
        {
            get
            {
                return this.Parent == null ? this.Path + "\\" + this.Name : this.Path + this.Name;
            }
        }


        int line;

        public MRitem(MRcatalog cat)
        {
            this.Catalog = cat;
        }
        public void Parse(string data)
        {

            // The first 17 characters are skipped; the second comma field gives the line where the
            // alias search starts (0 if unparsable), and the fourth holds the quoted name and,
            // after a second '=', the picture name minus its first 4 and last 3 characters.
            data = data.Substring(17);
            string[] propData = data.Split(',');
            string[] val = propData[1].Split('=');
            int.TryParse(val[1], out line);
            val = propData[3].Split('=');
            string[] sname = val[0].Split('"');
            Name = sname[1];
            if (val.Length >= 3)
            {
                PictureName = val[2].Substring(4, val[2].Length - 7);
                PictureName = PictureName.Replace('/', '\\');
            }

        }

        public void FindAliasList(string[] data)
        {
            // Scans from the entry's line until the next RtrSurfaceClass line; text after '>' up
            // to the next quote is split on '|', and each name is looked up in the .inc items and
            // re-parented here.
            for (int i = line; i < data.Length; i++)
            {
                if (data[i].IndexOf("RtrSurfaceClass") == 0) return;
                if (data[i].IndexOf("AliasList") == 0)
                {
                    string[] arr = data[i].Split('>');
                    string[] arr2 = arr[1].Split('"');
                    string[] arr3 = arr2[0].Split('|');
                    Items = new List<MRitem>();

                    foreach (string str in arr3)
                    {
                        MRitem item = this.Catalog.FindContentInInc(str);
                        item.Parent = this;
                        Items.Add(item);
                    }
                }

            }
        }

        public override string ToString()
        {
            return Name;
        }

        public static string GetMaterialNameFromFullName(string fullName)
        {
            string[] arr = fullName.Split('\\');

            if (arr.Length > 0)
                return arr[arr.Length - 1];

            return "";

        }
    }
}
