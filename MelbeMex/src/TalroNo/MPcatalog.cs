/*
 * Builds a navigable tree of texture items from the TEXTURES table. The top level has one folder
 * per distinct TEX_CAT1. Each folder holds either one sub-folder per distinct TEX_CAT2 with the
 * texture keys below it, or, when the category has no TEX_CAT2 values, the texture keys directly.
 * Every child list starts with an item named with the back label. Child lists are first loaded
 * into the shared incItems field and then attached with MPitem.FindAliasList, which looks names up
 * in incItems. Each load must therefore come right before its matching FindAliasList call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace TalroNo
{
    public class MPcatalog
    {
        /// <summary>
        /// Label used as the name of up-folder items. The strings built by TexCat2Name, TexCatKey
        /// and GetTexKey start with it, so their first alias matches the up-folder item at index 0
        /// of the loaded list.
        /// </summary>
        string back = LangSupp.Data.LoadString("FormTalroNoEditor.Back", "Nazaj");
        public List<MPitem> Items;
        /// <summary>
        /// Most recently loaded child list. FindContentInInc searches it, so it must hold the list
        /// whose names are being passed to FindAliasList.
        /// </summary>
        List<MPitem> incItems;

        public MPcatalog()
        {
            using (FbConnection connect = new FbConnection(MelbeMex.Global.DB.ConnectionString))
            {
                try
                {
                    Items = new List<MPitem>();

                    connect.Open();

                    string catCat1 = string.Empty;
                    // Collects every distinct TEX_CAT1 value into one |-joined string, such as
                    // A|B|C.
                    using (FbCommand command = new FbCommand(" SELECT DISTINCT(TEX_CAT1) AS TEX_CAT1 " +
                                                             " FROM TEXTURES " +
                                                             " ORDER BY TEX_CAT1", connect))
                    {
                        using (FbDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (catCat1 == "")
                                {
                                    catCat1 = reader["TEX_CAT1"].ToString();
                                }
                                else
                                {
                                    catCat1 = catCat1 + "|" + reader["TEX_CAT1"].ToString();
                                }
                            }
                        }
                    }

                    if (catCat1 != "") // nima smisla da nadaljujemo ce je prazna tabela
                    {
                        LoadContentsFirst(catCat1);
                        bool folder;
                        foreach (MPitem item in Items)
                        {
                            folder = false;
                            // Loads this category's children into incItems and reports whether
                            // they are sub-folders (TEX_CAT2 present) or texture keys.
                            LoadContentsOther(item.TextCat1, connect, out folder, out incItems);
                            // Both branches rebuild the same |-joined names that LoadContentsOther
                            // used to fill incItems, back label first, so each name is found in
                            // that list.
                            if (folder)
                            {
                                item.FindAliasList(TexCat2Name(item.TextCat1));
                            }
                            else
                            {
                                item.FindAliasList(TexCatKey(item.TextCat1));
                            }

                            if (folder)
                            {
                                // foreach keeps enumerating the sub-folder list it started with,
                                // even though LoadContentsOther1 replaces the incItems field
                                // inside the loop. After each load, incItems holds that
                                // sub-folder's textures, and FindAliasList then attaches them to
                                // item1.
                                foreach (MPitem item1 in incItems)
                                {
                                    LoadContentsOther1(GetTexKey(item.TextCat1, item1.Name, connect), connect, out incItems);
                                    item1.FindAliasList(GetTexKey(item.TextCat1, item1.Name, connect));
                                }
                            }
                        }
                    }
                }
                catch (SystemException ex)
                {
                    // A failure shows the error, and Items keeps whatever was built up to that
                    // point.
                    MessageBoxes.ShowErrorException(ex);
                }
            }

        }

        private string TexCat2Name(string textCat1)
        {
            // ret starts as the back label, so TEX_CAT2 values A and B give back|A|B. This method
            // opens its own connection rather than using the constructor's.
            string ret = back;
            using (FbConnection connect = new FbConnection(MelbeMex.Global.DB.ConnectionString))
            {
                connect.Open();
                using (FbCommand command = new FbCommand(" SELECT DISTINCT(TEX_CAT2) AS TEX_CAT2 " +
                                                         " FROM TEXTURES " +
                                                         " WHERE TEX_CAT1 = " + textCat1.Quoted() +
                                                         " ORDER BY TEX_CAT2", connect))
                {
                    using (FbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (ret == "")
                            {
                                ret = reader["TEX_CAT2"].ToString();
                            }
                            else
                            {
                                ret = ret + "|" + reader["TEX_CAT2"].ToString();
                            }
                        }
                    }
                }
            }
            return ret;
        }

        private string TexCatKey(string textCat1)
        {
            // Same pattern over TEX_KEY: keys K1 and K2 give back|K1|K2.
            string ret = back;
            using (FbConnection connect = new FbConnection(MelbeMex.Global.DB.ConnectionString))
            {
                connect.Open();
                using (FbCommand command = new FbCommand(" SELECT DISTINCT(TEX_KEY) AS TEX_KEY " +
                                                         " FROM TEXTURES " +
                                                         " WHERE TEX_CAT1 = " + textCat1.Quoted() +
                                                         " ORDER BY TEX_KEY", connect))
                {
                    using (FbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (ret == "")
                            {
                                ret = reader["TEX_KEY"].ToString();
                            }
                            else
                            {
                                ret = ret + "|" + reader["TEX_KEY"].ToString();
                            }
                        }
                    }
                }
            }
            return ret;
        }


        private string GetTexKey(string texCat1, string texCat2, FbConnection connect)
        {
            // Keys of one sub-category, again prefixed with the back label. This method runs on
            // the caller's open connection.
            string ret = back;
            using (FbCommand command = new FbCommand(" SELECT TEX_KEY AS TEX_KEY " +
                                                     " FROM TEXTURES " +
                                                     " WHERE TEX_CAT1 = " + texCat1.Quoted() + 
                                                     " AND  TEX_CAT2 = " + texCat2.Quoted() +
                                                     " ORDER BY TEX_KEY", connect))
            {
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (ret == "")
                        {
                            ret = reader["TEX_KEY"].ToString();
                        }
                        else
                        {
                            ret = ret + "|" + reader["TEX_KEY"].ToString();
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Creates one top-level folder item per |-separated category, with sort values 0, 1, 2 in
        /// order. Name is the last path segment of the category text, while TextCat1 keeps the full
        /// text for later queries. A category Wood\Oak gets Name Oak and TextCat1 Wood\Oak.
        /// </summary>
        private void LoadContentsFirst(string data)
        {
            int sortIndex = 0;
            string[] path = data.Split('|');
            DirectoryInfo dir;
            MPitem item;
            foreach (string p in path)
            {
                dir = new DirectoryInfo(p);
                item = new MPitem(this);
                item.Parse(dir.Name);
                item.TextCat(p);
                item.Folder = true;
                item.SetSort(sortIndex++);
                Items.Add(item);
            }
        }

        /// <summary>
        /// Fills contents with the children of one top-level category and sets folder to say which
        /// kind of children they are.
        /// </summary>
        private void LoadContentsOther(string texCat1, FbConnection connect, out bool folder, out List<MPitem> contents)
        {
            contents = new List<MPitem>();
            string ret = string.Empty;
            folder = true;
            using (FbCommand command = new FbCommand(" SELECT DISTINCT(TEX_CAT2) AS TEX_CAT2" +
                                                     " FROM TEXTURES " +
                                                     " WHERE TEX_CAT1 = " + texCat1.Quoted() +
                                                     " ORDER BY TEX_CAT2", connect))
            {
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (ret == "")
                        {
                            ret = reader["TEX_CAT2"].ToString();
                        }
                        else
                        {
                            ret = ret + "|" + reader["TEX_CAT2"].ToString();
                        }
                    }
                }
            }

            // If no TEX_CAT2 value is non-empty, the category holds textures directly. Its keys
            // are loaded as leaf items with the back label as the first entry, and folder is set
            // to false.
            if (ret == string.Empty)
            {
                using (FbCommand command = new FbCommand(" SELECT TEX_KEY " +
                                                         " FROM TEXTURES " +
                                                         " WHERE TEX_CAT1 = " + texCat1.Quoted() +
                                                         " ORDER BY TEX_KEY", connect))
                {
                    using (FbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (ret == "")
                            {
                                ret = reader["TEX_KEY"].ToString();
                            }
                            else
                            {
                                ret = ret + "|" + reader["TEX_KEY"].ToString();
                            }
                        }
                    }
                }
                folder = false;
                LoadContentsOther1(back + "|" + ret, connect, out contents);
                return;
            }


            // For sub-folders, the list starts with an up-folder item named with the back label,
            // followed by one folder item per TEX_CAT2 in query order.
            MPitem item = new MPitem(this);
            item.Parse(back);
            item.UpFolder = true;
            item.SetSort(0);

            contents.Add(item);

            int sortIndex = 0;
            foreach (string p in ret.Split('|'))
            {
                item = new MPitem(this);
                item.Parse(p);
                item.Folder = true;
                item.SetSort(sortIndex++);
                contents.Add(item);
            }
        }

        /// <summary>
        /// Turns a |-separated key list into items that carry each key's colour, texture bytes and
        /// description. The first entry, which both callers make the back label, is flagged as
        /// up-folder. A key with no TEXTURES row gets 0, 0, 0, no texture and an empty description.
        /// </summary>
        private void LoadContentsOther1(string data, FbConnection connect, out List<MPitem> contents)
        {
            contents = new List<MPitem>();
            string[] path = data.Split('|');
            int sortIndex = 0;
            int R, G, B;
            byte[] texture;
            string desc;
            MPitem item;
            foreach (string p in path)
            {
                R = 0;
                G = 0;
                B = 0;
                texture = null;
                desc = string.Empty;
                RGB(out R, out G, out B, out texture, out desc, p, connect);
                item = new MPitem(this);
                item.Parse(p);
                item.R = R;
                item.G = G;
                item.B = B;
                item.Texture = texture;
                item.Desc = desc;
                if (sortIndex == 0)
                {
                    item.UpFolder = true;
                }
                item.SetSort(sortIndex++);
                contents.Add(item);
            }
        }

        /// <summary>
        /// Linear search by exact Name in the latest loaded list. The first match wins, and null is
        /// returned when none matches.
        /// </summary>
        internal MPitem FindContentInInc(string str)
        {
            foreach (MPitem item in incItems)
            {
                if (item.Name == str)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up a TEXTURES row by TEX_KEY and reads only the first one. It returns that row's
        /// colour parts, texture and description, and leaves the defaults when no row matches.
        /// </summary>
        private void RGB(out int R, out int G, out int B, out Byte[] texture, out string desc, string key,
            FbConnection connect)
        {
            R = 0;
            G = 0;
            B = 0;
            texture = null;
            desc = string.Empty;
            using (FbCommand command = new FbCommand(" SELECT *" +
                                                     " FROM TEXTURES " +
                                                     " WHERE TEX_KEY = " + key.Quoted(), connect))
            {
                using (FbDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        R = MtConvert.StrToInt(reader["TEX_COLR"].ToString());
                        G = MtConvert.StrToInt(reader["TEX_COLG"].ToString());
                        B = MtConvert.StrToInt(reader["TEX_COLB"].ToString());
                        // A NULL blob reads as an empty string, so the cast runs only when
                        // TEX_TEXTURE holds a value.
                        if (reader["TEX_TEXTURE"].ToString() != "")
                        {
                            texture = (Byte[])reader["TEX_TEXTURE"];
                        }
                        desc = reader["TEX_DESC"].ToString();
                    }
                }
            }
        }
    }
}
