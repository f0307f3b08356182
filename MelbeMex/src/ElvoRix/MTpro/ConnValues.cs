/*
 * Turns spacing strings into absolute positions along a length of lenSpoj, appended in order to
 * the shared Values list. ParseRazporeditev reads each entry: one with a colon gives a start
 * offset, a count, an optional raster and an end offset, which are stored in the fields and
 * expanded by Calculate; one without a colon is a step added to the last position. Each colon
 * entry overwrites the flags and offsets before Calculate reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    class ConnValues
    {
        public int Num;
        public double OdmikS;
        public double OdmikZ;
        public double Raster;
        public bool Sredinsko;
        public bool NoRaster;
        public double OdmDodat = 32;
        public bool DodatSpr;
        public bool DodatZad;
        private double lenSpoj;
        private string matKey;
        public List<double> Values;

        public ConnValues(double len, string mat)
        {
            Num = 999;
            lenSpoj = len;
            matKey = mat;
            Values = new List<double>();
        }

        public void ParseRazporeditev(List<string> razporeditev)
        {
            char SsSymbol = LangSupp.MTpro.LoadString("S", "S")[0];

            foreach (string r in razporeditev)
            {
                string Razporeditev = r;
                if (r.Contains(":"))
                {
                    // A plus next to a colon sets DodatSpr or DodatZad; the plus is then removed
                    // so the split yields plain numbers.
                    DodatSpr = Razporeditev.Contains(":+");
                    DodatZad = Razporeditev.Contains("+:");
                    Razporeditev = Razporeditev.Replace(":+", ":").Replace("+:", ":");
                    string[] items = Razporeditev.Split(':');
                    // With no end offset, as in 10:3x100, the text becomes 10:3x100:0 so items[2]
                    // exists.
                    if (items.Length == 2)
                    {
                        Razporeditev += ":0";
                        items = Razporeditev.Split(':');
                    }
                    string startText = items[0];
                    // -999.99 is the fallback for unparseable text; the first character is then
                    // dropped, and an empty text, where Substring(1) throws, becomes 0.
                    if (MtConvert.StrToFloatDef(startText, -999.99) == -999.99)
                    {
                        try
                        {
                            startText = items[0].Substring(1);
                        }
                        catch
                        {
                            startText = "0";
                        }
                    }
                    OdmikS = MtConvert.StrToFloat(startText);
                    string[] nr = items[1].ToUpper().Split('X');
                    if (nr[0][0] == SsSymbol)
                    {
                        Sredinsko = true;
                        nr[0] = nr[0].Remove(0, 1);
                    }
                    else
                        Sredinsko = false;
                    Num = MtConvert.StrToInt(nr[0]);
                    if (nr.Length > 1)
                        Raster = MtConvert.StrToFloat(nr[1]);
                    else
                    {
                        MessageBox.Show(LangSupp.MTpro.LoadString("Msg.NotValidRazporeditev") + " " + r + "  Material: " + matKey);
                        // Without an x part the count falls back to 2 with no raster, so Calculate
                        // puts the two positions at OdmikS and lenSpoj minus OdmikZ.
                        Num = 2;
                        Raster = 0;
                    }
                    NoRaster = (Raster == 0);
                    OdmikZ = MtConvert.StrToFloat(items[2]);
                    Calculate();
                }
                else
                {
                    double last;
                    // A step entry is relative: after [10, 110] the entry 50 adds 160; as the
                    // first entry it counts from 0.
                    if (Values.Count == 0)
                        last = 0;
                    else
                        last = Values[Values.Count - 1];
                    string stepText = r;
                    if (MtConvert.StrToFloatDef(stepText, -999.99) == -999.99)
                    {
                        try
                        {
                            stepText = r.Substring(1);
                        }
                        catch
                        {
                            stepText = "0";
                        }
                    }
                    Values.Add(last + MtConvert.StrToFloat(stepText));
                }
            }
        }

        public void Calculate()
        {
            int max = Num;
            // A single centered position zeroes both offsets and clears NoRaster so the centering
            // step below puts it at lenSpoj/2.
            if (max == 1 && Sredinsko)
            {
                OdmikS = OdmikZ = 0;
                NoRaster = false;
            }
            if (lenSpoj - OdmikS - OdmikZ < 0)
                return;
            // Example: lenSpoj 500, OdmikS 10, OdmikZ 20, Raster 100 give (int)(470/100)+1 = 5
            // positions that fit; with DodatSpr the first gap is OdmDodat, hence +2 after
            // subtracting it.
            int fitCount = (int)((lenSpoj - OdmikS - OdmikZ) / Raster) + 1;
            
            if (DodatSpr)
                fitCount = (int)((lenSpoj - OdmikS - OdmikZ - OdmDodat) / Raster) + 2;

            if (fitCount < max && !NoRaster)
                max = fitCount;
            if (Sredinsko && !NoRaster)
                OdmikS = (lenSpoj - (max - 1) * Raster) / 2;
            // Without a raster the count is kept and the gap is spread evenly: 500, 10, 20 and 3
            // give 470/2 = 235, so 10, 245, 480.
            if (Num > 1 && NoRaster)
                Raster = (lenSpoj - OdmikS - OdmikZ) / (max - 1);
            double value = 0;
            int i;
            for (i = 0; i < max; i++)
            {
                if (i == 0)
                    value += OdmikS;
                else if (i == 1 && DodatSpr)
                    value += OdmDodat;
                else
                    value += Raster;
                
                Values.Add(value);
                
                // After the last position one extra point goes as far on as whole 32-unit steps
                // allow before OdmikZ: last 210, lenSpoj 500, OdmikZ 20 give floor(270/32) = 8, so
                // 466.
                if (i == (max - 1) && DodatZad && !Sredinsko)
                {
                    double v = lenSpoj - Values.Last() - this.OdmikZ;
                    double n = Math.Floor(v / 32);

                    if (n > 0)
                    {
                        value += n * 32;
                        this.Values.Add(value);
                    }
                }

            }
        }
    }
}
