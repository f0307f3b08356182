/*
 * Holds the settings for 2D drawing. A SettingsDraw2D wraps one View2D, a list of view-set strings
 * and a selected tab index. View2D carries the view's display flags, attributes and section state.
 * Its public properties are the serializable part, while the fields marked XmlIgnore hold runtime
 * section data that Reset clears. GetMacroInfoData turns the view into an ordered string list, and
 * the position of each entry, blank slots included, defines the record layout.
 */
using AlsaZo;
using VelraLin;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class SettingsDraw2D
    {
        public View2D View { get; set; }
        public List<string> ViewSetList { get; set; }
        public int SelectedTabIndex { get; set; }
        public SettingsDraw2D()
        {
            View = new View2D();
            ViewSetList = new List<string>();
        }
    }


    public class View2D
    {
        /// <summary>
        /// ViewName, SectionPnt and SectionEcs are excluded from XML serialization, so they are not
        /// restored along with the saved settings.
        /// </summary>
        [XmlIgnore]
        public string ViewName;
        [XmlIgnore]
        public CPoint3D SectionPnt;
        [XmlIgnore]
        public CMat44 SectionEcs;
        #region properties
        public bool HiddenLines { get; set; }
        public bool Section { get; set; }
        public bool UserDefinedProj { get; set; }
        public bool WithElemID { get; set; }
        public bool WithElemNr { get; set; }
        public bool WithPosKey { get; set; }
        public string PosPrefix { get; set; }
        public bool WithPosDesc { get; set; }
        public bool WithArtikel { get; set; }
        public bool WithPosQty { get; set; }
        public bool WritePosQty1 { get; set; }
        public bool AutoChangeView { get; set; }
        public bool WithDimensions { get; set; }
        public bool WithDirLines { get; set; }
        public string SectionName { get; set; }
        public string GroupList { get; set; }
        public bool GroupEx { get; set; }
        public double Factor { get; set; }

        public uint Group { get; set; }

        public uint Layer { get; set; }
        public int Color { get; set; }
        public uint Width { get; set; }
        public uint Style { get; set; }
        public int ColorVis { get; set; }
        #endregion
        public ViewTypes ViewType { get; set; }
        public View2D()
        {
            // Layer and Group start at the value returned by Megacad.Call.InvalidAttribute, not at
            // zero.
            Layer = Megacad.Call.InvalidAttribute();
            Group = Megacad.Call.InvalidAttribute();
            GroupList = "";
            PosPrefix = "";
            Style = 2;
            Width = 1;
            Color = 0;
            ColorVis = 0;
            ViewType = ViewTypes.TopView;
            Factor = 1;
            SectionName = "A";
        }
        /// <summary>
        /// Advances SectionName by one letter using only its first character, and drops any further
        /// characters. For example, "B" becomes "C", while "Z" (code 90) wraps to "A" (code 65),
        /// and so does any character above 90, such as "a". A null or empty name is first set to
        /// "A", so the method returns "B".
        /// </summary>
        public string IncSectionName()
        {
            if (string.IsNullOrEmpty(SectionName))
            {
                SectionName = "A";
            }
            int i = SectionName[0];
            i++;
            if (i > 90)
            {
                i = 65;
            }
            SectionName = ((char) i).ToString();
            return SectionName;
        }

        /// <summary>
        /// Clears only the runtime section point and coordinate system; all properties keep their
        /// values.
        /// </summary>
        internal void Reset()
        {
            SectionPnt = null;
            SectionEcs = null;
        }

        internal List<string> GetMacroInfoData()
        {
            // Null prefix and group list are replaced with empty strings so these slots are never
            // null, though ViewName can still be null.
            if (PosPrefix == null) PosPrefix = "";
            if (GroupList == null) GroupList = "";
            // The first entry, "MinfoID=Draw2D", marks the record, and each later position is a
            // fixed field. The empty strings hold their slots so that every following value stays
            // at its index.
            return new List<string>
            {
                "MinfoID=Draw2D",
                ViewName,
                ViewType.ToString(),
                Layer.ToString(),
                Group.ToString(),
                Style.ToString(),
                HiddenLines.ToString(),
                Section.ToString(),
                WithElemID.ToString(),
                WithElemNr.ToString(),
                WithPosKey.ToString(),
                WithPosDesc.ToString(),
                WithArtikel.ToString(),
                WithPosQty.ToString(),
                AutoChangeView.ToString(),
                Factor.FormatUni(1),
                PosPrefix,
                "",
                "",
                "",
                SectionName,
                "",
                WithDimensions.ToString(),
                GroupList,
                GroupEx.ToString(),
                "",
                WithDirLines.ToString(),
                Width.ToString(),
                Color.ToString(),
                ColorVis.ToString()
            };
        }
    }
}
