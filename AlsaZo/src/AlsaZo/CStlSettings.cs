using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace AlsaZo
{
    // Container for tesselation output,
    // used also to initialize STL Tesselate Options from Preferences
    public class CStlSettings
    {
        // permissible surface (planarity) deviation in working display units
        public double surfTolerance;

        // permissible deviation of surface normals in radians 0 ... m_Pi
        public double normTolerance;

        // maximum length of edges
        public double maxEdgLength;

        // maximum number of longitudinal and (at the same time) latitudinal grid lines
        public int maxGridLines;

        // limit of decimal digits for ASCII output
        public int decim;

        // true for indexed formats
        public bool fNum;

        // true for normal interpolation
        public bool fSmooth;

        public StlGridAspect gridRatio;

        public StlGridModes gridMode;

        public CStlSettings()
        {
            // 0.05 is stored in working units; the inline note treats it as 5 mm.
            surfTolerance = 0.05; // 0.05=5mm 
            // 0.2618 radians is about pi/12, or 15 degrees.
            normTolerance = 0.26179916666666664; // approx. pi / 12
            // maxEdgLength starts at zero, so no edge limit is set by default.
            maxEdgLength = 0.0;
            maxGridLines = 300; // max.line count
            // Eight decimal digits are written by default for ASCII output.
            decim = 8;
            fNum = true;  // true for indexed formats
            fSmooth = false; // default: don't smooth
            gridRatio = StlGridAspect.StlGratAny;
            gridMode = StlGridModes.StlGridToEdges;
        }
    };
}
