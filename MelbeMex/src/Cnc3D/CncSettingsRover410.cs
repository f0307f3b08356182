using System;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// Settings profile for the Rover 410 export (Rover410 writer, "PROFILI REL4_2" files).
    /// </summary>
    public class CncSettingsRover410 : CncSettingsBase
    {
        /// <summary>
        /// File version: 2 adds the program name and the CS/OFFSETORI fields to the header.
        /// </summary>
        [CategoryEx("Rover410"), DisplayNameEx("Ver"), DescriptionEx("Ver")]
        public int Ver { get; set; }

        /// <summary>
        /// Value of the header's XS field.
        /// </summary>
        [CategoryEx("Rover410"), DisplayNameEx("Xs"), DescriptionEx("Xs")]
        public int Xs { get; set; }

        public CncSettingsRover410() : base()
        {
        }

        public override string ToString()
        {
            string s = "Rover410";
            if (!String.IsNullOrEmpty(Description))
            {
                s += " - ";
                s += Description;
            }
            return s;
        }

        internal override void SetDefaultSettings()
        {
            base.SetDefaultSettings();
            Path = "C:\\Rover\\";
            Ver = 1;
            Xs = 0;
        }

        internal override void AddDefaultTools()
        {
            Routers.Add(new Router("101", "Dia 18 mm", 18));
            Saws.Add(new Saw(SawTypes.X, "66", 4, 120));
        }
    }
}
