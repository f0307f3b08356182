/*
 * Holds STL export settings as plain properties, keeping the normal tolerance in degrees. The
 * constructor copies the defaults of a fresh CStlSettings into these properties, converting that
 * tolerance from radians. MCsettings does the reverse, building a new CStlSettings from the
 * properties.
 */
using System.Windows.Forms;
using AlsaZo;
using VelraLin;


namespace MTpro
{
    public class SettingsFormExportStl
    {
        public double SurfTolerance { get; set; }
        public double NormTolerance { get; set; }
        public double MaxEdgLength { get; set; }
        public int MaxGridLines { get; set; }
        public int Decim { get; set; }
        public bool FNum { get; set; }
        public bool FSmooth { get; set; }
        public StlGridAspect GridRatio { get; set; }
        public StlGridModes GridMode { get; set; }
        public StlExportTypes ExportType { get; set; }
        /// <summary>
        /// XmlIgnore keeps this derived object out of XML serialization. Each get builds a new
        /// instance, so edits to the returned object never reach these properties.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CStlSettings MCsettings
        {
            get
            {
                CStlSettings stl = new CStlSettings();
                stl.surfTolerance = SurfTolerance;
                // Converts the stored degrees back to radians, so 90 becomes about 1.5708.
                stl.normTolerance = VelraLin.MtConvert.DegToRad(NormTolerance);//стали градусы
                stl.maxEdgLength = MaxEdgLength;
                stl.maxGridLines = MaxGridLines;
                stl.decim = Decim;
                stl.fNum = FNum;
                stl.fSmooth = FSmooth;
                stl.gridRatio = GridRatio;
                stl.gridMode = GridMode;
                return stl;
            }
        }

        public SettingsFormExportStl()
        {
            //получение настроек по умолчанию
            CStlSettings stl = new CStlSettings();
            SurfTolerance = stl.surfTolerance;
            // The default is shown in degrees, rounded to three decimals.
            NormTolerance = VelraLin.MtConvert.RadToDeg(stl.normTolerance).Round(3);
            MaxEdgLength = stl.maxEdgLength;
            MaxGridLines = stl.maxGridLines;
            Decim = stl.decim;
            FNum = stl.fNum;
            FSmooth = stl.fSmooth;
            GridRatio = stl.gridRatio;
            GridMode = stl.gridMode;
        }
    }
}
