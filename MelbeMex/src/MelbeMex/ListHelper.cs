using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Reads a report list's settings from the LISTS table: the name and description columns of
    /// the current language, the export settings and the print filters.
    /// </summary>
    public static class ListHelper
    {
        /// <summary>
        /// Export settings of one list.
        /// </summary>
        public class ListSettings
        {
            public string ListExtension = string.Empty;
            public string ListSeparatator = string.Empty;
            public bool ListFNameFromOrder;
            public string ListName = string.Empty;
            public string ListDesc = string.Empty;
        }

        /// <summary>
        /// Print filters of one list: which layer groups and blocks to print, and the material
        /// types per language.
        /// </summary>
        public class ReportSettings
        {
            public bool ReportBselBase;
            public bool ReportBselEdge;
            public bool ReportBselSur;
            public bool ReportBselSo;
            public bool ReportBselConti;
            public bool ReportBselBlokEl;
            public bool ReportBselBlok;
            public bool ReportBselSoh;
            public List<string> MaterialsArtSlo;
            public List<string> MaterialsArtHrv;
            public List<string> MaterialsArtDeu;
            public List<string> MaterialsArtEng;

            /// <summary>
            /// Loads the settings of list listId; an unknown id leaves everything off.
            /// </summary>
            public void ReadSetings(int listId)
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand cmd = new FbCommand("SELECT * FROM LISTS WHERE LIST_ID = @LIST_ID", conn))
                    {
                        cmd.Parameters.AddWithValue("@LIST_ID", listId);
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            if (!dr.Read())
                                return;
                            ReportBselBase = MtConvert.StrToBool(dr["LIST_BSEL_BASE"].ToString());
                            ReportBselEdge = MtConvert.StrToBool(dr["LIST_BSEL_EDGE"].ToString());
                            ReportBselSur = MtConvert.StrToBool(dr["LIST_BSEL_SUR"].ToString());
                            ReportBselSo = MtConvert.StrToBool(dr["LIST_BSEL_SO"].ToString());
                            ReportBselConti = MtConvert.StrToBool(dr["LIST_BSEL_CONTI"].ToString());
                            ReportBselBlokEl = MtConvert.StrToBool(dr["LIST_BSEL_BLOK_EL"].ToString());
                            ReportBselBlok = MtConvert.StrToBool(dr["LIST_BSEL_BLOK"].ToString());
                            ReportBselSoh = MtConvert.StrToBool(dr["LIST_BSEL_SOH"].ToString());
                            MaterialsArtSlo = ReadMatArt(dr["LIST_MATART_SLO"].ToString());
                            MaterialsArtHrv = ReadMatArt(dr["LIST_MATART_HRV"].ToString());
                            MaterialsArtDeu = ReadMatArt(dr["LIST_MATART_DEU"].ToString());
                            MaterialsArtEng = ReadMatArt(dr["LIST_MATART_ENG"].ToString());
                        }
                    }
                }
            }

            /// <summary>
            /// A material type field holds a SettingsListMatArtLine as XML; empty gives null.
            /// </summary>
            private static List<string> ReadMatArt(string xml)
            {
                if (string.IsNullOrEmpty(xml))
                    return null;
                var line = XmlSettings.ReadFromXmlString(xml, typeof(SettingsListMatArtLine)) as SettingsListMatArtLine;
                return line?.MaterialsArt;
            }
        }

        /// <summary>
        /// The LISTS name and description columns of the current language.
        /// </summary>
        public static void GetListNameDesc(out string listName, out string listDesc)
        {
            string suffix;
            switch (Global.Params.Language)
            {
                case Languages.Hrvatski: suffix = "HRV"; break;
                case Languages.Deutsch: suffix = "DEU"; break;
                case Languages.English: suffix = "ENG"; break;
                default: suffix = "SLO"; break;
            }
            listName = "LIST_NAME_" + suffix;
            listDesc = "LIST_DESC_" + suffix;
        }

        /// <summary>
        /// Export settings of list listId; the name is cleaned of characters a file name may not
        /// hold. An unknown id gives empty settings.
        /// </summary>
        public static ListSettings GetListSettings(int listId)
        {
            var ls = new ListSettings();
            string listName, listDesc;
            GetListNameDesc(out listName, out listDesc);
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand("SELECT LIST_EXTENSION, LIST_DATASEPARATOR, LIST_FNAME_FROM_ORDER, " + listName +
                    " AS LIST_NAME, " + listDesc + " AS LIST_DESC FROM LISTS WHERE LIST_ID = @LIST_ID", conn))
                {
                    cmd.Parameters.AddWithValue("@LIST_ID", listId);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            ls.ListExtension = dr["LIST_EXTENSION"].ToString();
                            ls.ListSeparatator = dr["LIST_DATASEPARATOR"].ToString();
                            ls.ListFNameFromOrder = MtConvert.StrToBool(dr["LIST_FNAME_FROM_ORDER"].ToString());
                            ls.ListName = System.Text.RegularExpressions.Regex.Replace(dr["LIST_NAME"].ToString(), @"[\\/:*?""<>|]", "");
                            ls.ListDesc = dr["LIST_DESC"].ToString();
                        }
                    }
                }
            }
            return ls;
        }
    }
}
