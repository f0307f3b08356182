/*
 * Builds a list of width ranges mapped to materials, either from the MATKTMKM3 table for one
 * material key or from an '@'-separated string. GetMatSirina then picks the material whose range
 * contains a given width. Each Create call opens and disposes its own connection.
 */
using System;
using System.Collections.Generic;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace MelbeMex
{
    public class KtmDataList : List<KtmData>
    {
        public KtmDataList()
        {
        }

        public static KtmDataList Create(string key)
        {
            KtmDataList ret = new KtmDataList();
            using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
            {
                connection.Open();
                using (FbCommand cmd = new FbCommand("SELECT * FROM MATKTMKM3 where MK3_MAT_KEY = @key", connection))
                {
                    cmd.Parameters.AddWithValue("@key", key);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            KtmData ktm = new KtmData();
                            ktm.From = MtConvert.StrToFloatCC(reader["MK3_MIN"].ToString());
                            ktm.To = MtConvert.StrToFloatCC(reader["MK3_MAX"].ToString());
                            ktm.Material = reader["MK3_MATERIAL"].ToString();
                            ret.Add(ktm);
                        }
                        reader.Close();
                    }
                }
            }
            return ret;
        }

        public static KtmDataList Parse(string data)
        {
            KtmDataList ret = new KtmDataList();
            // Only the exact text "||" counts as no entries. Any other text, even an empty string,
            // is split on '@', and each piece must parse as from|to|material.
            if (data == "||")
                return ret;
            foreach (string item in data.Split(new char[] { '@' }))
                ret.Add(KtmData.Parse(item));
            return ret;
        }

        public string GetMatSirina(double sir)
        {
            foreach (KtmData ktm in this)
            {
                // Both bounds are inclusive and the first match in list order wins. With ranges
                // 0–500 → A and 500–900 → B, a width of 500 returns A, and a width outside every
                // range returns null.
                if (sir >= ktm.From && sir <= ktm.To)
                    return ktm.Material;
            }
            return null;
        }
    }
}
