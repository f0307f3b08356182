/*
 * Converts the macros of the open drawing, then its element infos. ConvertMacros runs an external
 * command and then loops over the macro references, building a ConvertMTproMacro for each through
 * cb_convert. That constructor reads the info lines, hands them with the embedded file path to
 * ConvertMts, copies fixed info positions into BasicInfo, stores them through XmlSettings and
 * calls ExChangeMacroInfo. ConvertEInfo then walks the element info list, shifting each EidM and
 * re-decoding each description before writing the item back.
 */
namespace ElvoRix.MTpro
{
    using System.IO;
    using AlsaZo;
    using Microsoft.VisualBasic;
    using VelraLin;
    using System.Windows.Forms;
    using System.Text;

    public class ConvertMTproMacro : Macro3D
    {
        public MTproBasicInfo BasicInfo { get; set; }

        public ConvertMTproMacro()
        {
            this.BasicInfo = new MTproBasicInfo();
        }
        
        /// <summary>
        /// BasicInfo is created from the macro name before anything else. If LoadMacInfo returns
        /// null, the constructor stops there, so BasicInfo holds only what that name constructor
        /// sets.
        /// </summary>
        public ConvertMTproMacro(CMegaMacro mac)
            : base(mac, false)
        {
            this.BasicInfo = new MTproBasicInfo(mac.name);
            this.FillItems();

            string[] minf = this.LoadMacInfo();
            if (minf == null)
            {
                return;
            }

            CMegaEmbeddedFile file = this.Items[0] as CMegaEmbeddedFile;
            string mTsPath = "";
            if (file != null)
            {
                mTsPath = file.fname;
            }

            new ConvertMts(minf, mTsPath, this.BasicInfo);

            this.ExtractInfo();
            this.ExChangeMacroInfo();
        }

        /// <summary>
        /// Loads the info lines from the info data file embedded in the macro
        /// </summary>
        public string[] LoadMacInfo()
        {
            if (string.IsNullOrEmpty(this.InfoFirstLine))
            {
                return null;
            }
            
            string[] minf = null;
            // Here the info lines come from the first item, which must be an embedded file. The
            // first 22 lines of that file replace Info, so the file must hold at least 22 lines or
            // the loop's indexing throws.
            if (InfoFirstLine.Contains("minfo file link") || InfoFirstLine.StartsWith("Ver=56"))
            {
                if (Items[0] is CMegaEmbeddedFile)
                {
                    minf = File.ReadAllLines(((CMegaEmbeddedFile)Items[0]).fname, System.Text.Encoding.Default);
                    Info.Clear();
                    for (int i = 0; i < 22; i++)
                    {
                        Info.Add(minf[i]);
                    }
                }
                else
                {
                    return null;
                }
            }

            // A non-null result is returned only for a first line starting with "Ver=57". Even
            // then it is null unless the embedded file was read above.
            if (!this.InfoFirstLine.StartsWith("Ver=57"))
            {
                return null;
            }
            return minf;
        }

        private void ExtractInfo()
        {
            // Info[19] is the highest index read below, so fewer than 20 entries skips the
            // extraction and the XML save.
            if (this.Info.Count < 20)
            {
                return;
            }

            this.BasicInfo.PosName = Path.GetFileNameWithoutExtension(name);
            this.BasicInfo.Description = this.Info[1];
            this.BasicInfo.PriceMaterial = this.Info[2].StrToFloatMoneyDef(0);
            this.BasicInfo.PriceWork = this.Info[3].StrToFloatMoneyDef(0);
            this.BasicInfo.Picture = this.Info[4];
            this.BasicInfo.Discount = this.Info[5].StrToFloatDef(0);
            this.BasicInfo.PriceWorkP = this.Info[6].StrToFloatDef(0);
            this.BasicInfo.PositionArt = this.Info[7];
            this.BasicInfo.Artikel = this.Info[8];
            this.BasicInfo.Room = this.Info[9];
            // 1 is passed as the default argument here, while the price and discount fields pass
            // 0.
            this.BasicInfo.QtyOrdered = this.Info[10].StrToIntDef(1);
            this.BasicInfo.Unit = this.Info[11];
            this.BasicInfo.Category1 = this.Info[12];
            this.BasicInfo.Category2 = this.Info[13];
            // The first two characters of Info[19] are read as flags, the first for IsMacro and
            // the second for IsModified. A shorter string leaves both flags unchanged.
            if (this.Info[19].Length >= 2)
            {
                this.BasicInfo.IsMacro = this.Info[19].Substring(0, 1).StrToBool(false);
                this.BasicInfo.IsModified = this.Info[19].Substring(1, 1).StrToBool(false);
            }

            this.SaveXmlBasicInfo();
        }
        
        private void SaveXmlBasicInfo()
        {
            XmlSettings.WriteToXmlList(this.Info, this.BasicInfo);
        }
        #region Convert Macros

        /// <summary>
        /// Callback for the macro loop. Returning CB_CONTINUE lets the loop go on to the next
        /// macro.
        /// </summary>
        private static CB_Return cb_convert(CMegaEntity ent, object objPara)
        {
            Megacad.Call.SetFuncText("Converting macros: Step 2 - Macro: " + ((CMegaMacro)ent).name);
            Application.DoEvents();
            new ConvertMTproMacro((CMegaMacro)ent);
            Megacad.Savecount();
            return CB_Return.CB_CONTINUE;
        }

        /// <summary>
        /// Convert Macros
        /// </summary>
        public static void ConvertMacros()
        {
            Megacad.Call.SetFuncText("Converting macros: Step 1");

            Megacad.Call.MegaCMD(@"CallDll .\Planles\Convert.dll");
            // Only entities of type TF_MACREF are visited, and each one is passed to cb_convert.
            Macro.MacroLoop(MegaTypeFlags.TF_MACREF, 0, cb_convert, null);

            Megacad.Call.SetFuncText("Converting macros finished. Now converting Einfos...");
            ConvertEInfo();
            Megacad.Call.SetFuncText("");
            MessageBox.Show("Conversion finished!");
        }
        #endregion

        #region Einfo Convert
        private static void ConvertEInfo()
        {
            EInfoList einfo = new EInfoList();
            einfo.GetElemInfoList();
            foreach (EInfo item in einfo)
            {
                // The id wraps at 9999, so 9999 becomes 0 while 41 becomes 42.
                if (item.EidM == 9999)
                {
                    item.EidM = 0;
                }
                else
                {
                    item.EidM++;
                }

                item.ProcessSubstitutes();
                
                // re-decode the description bytes of code page 852 with the default encoding
                string strTest = item.ElemDesc;
                byte[] b = Encoding.GetEncoding(852).GetBytes(strTest);
                item.ElemDesc = Encoding.Default.GetString(b);

                // The item is written back only after the id, substitutes and description have all
                // been changed.
                item.ExChangeInfo();
            }
        }
        #endregion

    }
}
