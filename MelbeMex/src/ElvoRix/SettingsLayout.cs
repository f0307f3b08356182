/*
 * Holds page layout settings for printouts, serialized with XmlSerializer, which skips LayoutName
 * and the Landscape and Portrait views. The constructor fills in defaults, and deserialized values
 * then replace them. GetSize turns a custom size string into two integers when SizeIdx selects one
 * of the five custom slots, and returns null otherwise.
 */
using MelbeMex;
using VelraLin;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix
{
    /// <summary>
    /// Sets for printouts
    /// </summary>
    public class SettingsLayout
    {
        /// <summary>
        /// Name while serializing
        /// </summary>
        [XmlIgnore]
        public string LayoutName { set; get; }
        /// <summary>
        /// Index from0 A4
        /// </summary>
        public int SizeIdx { set; get; }
        /// <summary>
        /// false portrait, true landscape
        /// </summary>
        public OrientationType Orientation { set; get; }
        /// <summary>
        /// Only Orientation is stored; the Landscape and Portrait bool properties below read and
        /// write it.
        /// </summary>
        public enum OrientationType { Portrait, Landscape }
        /// <summary>
        /// With header
        /// </summary>
        public bool WithHeader { set; get; }
        /// <summary>
        /// fill in header
        /// </summary>
        public bool FillHeader { set; get; }
        /// <summary>
        /// Mac directory
        /// </summary>
        public string MacPath { set; get; }
        /// <summary>
        /// 0 glv,1 constr,2usr,3mkr
        /// </summary>
        public int MacListIndex { set; get; }

        /// <summary>
        /// Page margins, each 6 by default.
        /// </summary>
        public double EdgeLeft { set; get; }
        public double EdgeRight { set; get; }
        public double EdgeTop { set; get; }
        public double EdgeBottom { set; get; }


        /// <summary>
        /// Custom size strings; GetSize reads Custom1 to Custom5 for SizeIdx 5 to 9.
        /// </summary>
        public string Custom1 { set; get; }
        public string Custom2 { set; get; }
        public string Custom3 { set; get; }
        public string Custom4 { set; get; }
        public string Custom5 { set; get; }
        /// <summary>
        /// XmlSerializer also runs this parameterless constructor, so Global.Params must already be
        /// set whenever a layout is created or loaded.
        /// </summary>
        public SettingsLayout()
        {
            SizeIdx = 4;
            Orientation = OrientationType.Landscape;
            WithHeader = true;
            MacPath = System.IO.Path.Combine(Global.Params.MacPath, "Glave");
            MacListIndex = 0;
            EdgeLeft = 6;
            EdgeRight = 6;
            EdgeTop = 6;
            EdgeBottom = 6;
        }

        [XmlIgnore]
        public bool Landscape
        {
            // Because the enum has only two values, setting Landscape to false selects Portrait,
            // and the reverse holds for Portrait below.
            set { Orientation = value ? OrientationType.Landscape:OrientationType.Portrait; }
            get { return Orientation == OrientationType.Landscape; }
        }
        [XmlIgnore]
        public bool Portrait
        {
            set { Orientation = value ? OrientationType.Portrait: OrientationType.Landscape; }
            get { return Orientation == OrientationType.Portrait; }
        }
        internal int[] GetSize()
        {
            // res stays null when SizeIdx is outside 5 to 9 or the chosen custom string is empty;
            // the default SizeIdx 4 matches no case and returns null.
            int[] res = null;
            string s = null;
            switch (SizeIdx)
            {
                case 5: s = Custom1;break;
                case 6: s = Custom2;break;
                case 7: s = Custom3;break;
                case 8: s = Custom4;break;
                case 9: s = Custom5;break;
            }
            if (string.IsNullOrEmpty(s)) return res;
            res = new int[2];
            // Parse with 'x' supplies field 0 and field 1, which MtConvert.StrToInt turns into
            // res[0] and res[1].
            res[0] = MtConvert.StrToInt(s.Parse('x', 0));
            res[1] = MtConvert.StrToInt(s.Parse('x', 1));
            return res;
        }
    }
}
