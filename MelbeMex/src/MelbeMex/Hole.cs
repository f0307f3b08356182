/*
 * Carries one generic hole record with numbered double, int and string slots whose meaning is set
 * by the class that reads them. MaterialHinge reads Double1 and Double2 as hinge offsets, while
 * MaterialDowel reads them as vertical and horizontal depth.
 */
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public class Hole
    {
        public int Id { get; set; }
        public double Double1 { get; set; }
        public double Double2 { get; set; }
        public double Double3 { get; set; }
        public double Double4 { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }
        /// <summary>
        /// Int1 holds the dowel glue flag, where Convert.ToBoolean makes any nonzero value true,
        /// and it holds the depth type for KpnData rows.
        /// </summary>
        public int Int1 { get; set; }
        public int Int2 { get; set; }
        public string String1 { get; set; }
        public string String2 { get; set; }
        public string String3 { get; set; }
        public string String4 { get; set; }
        public string String5 { get; set; }
        public string String6 { get; set; }
        public string String7 { get; set; }
        public string String8 { get; set; }
    }
}
