/*
 * Holds the Aspan options that the Aspan writer reads: meja_AD sets the piece length at which the
 * field letter gets a second letter, AutoOffsetZ lets the writer reset the Z shift, and Convert,
 * PathDod and Parameters control the run of ascasp.exe after the file is written.
 */
using System;
using AdvProperyGridControl;
using VelraLin.LanguageSupport;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Cnc3D
{
    public class CncSettingsAspan : CncSettingsBase
    {
        // MEJA
        [Category( "Aspan" )]
        public double meja_AD { get; set; }

        [UseCheckBox]
        [Category( "Aspan" )]
        public bool AutoOffsetZ { get; set; }
        [UseCheckBox]
        [Category( "Aspan" )]
        public bool Convert { get; set; }
        /// <summary>
        /// ascasp.exe is appended straight to this path with no separator, so the path must end
        /// with a backslash.
        /// </summary>
        [Category( "Aspan" )]
        public string PathDod { get; set; }
        [Category( "Aspan" )]
        public string Parameters { get; set; }



        public CncSettingsAspan()
        {

        }

        public override string ToString()
        {
            string ret = "Aspan";
            if( !string.IsNullOrEmpty( Description ) )
            {
                ret += " - ";
                ret += Description;
            }
            return ret;
        }

        internal override void SetDefaultSettings()
        {
            base.SetDefaultSettings();

            // With 1400, a piece 1400 or longer has field A written as AD, or D as DA.
            this.meja_AD = 1400;
        }

        internal override void AddDefaultTools()
        {
        }
    }
}
