/*
 * Settings type for the .mtc file writer; it adds no properties and keeps the base defaults and no
 * default tools.
 */
using System.ComponentModel;
using VelraLin;
using VelraLin.LanguageSupport;
using MelbeMex;

namespace Cnc3D
{
    public class CncSettingsFileMtc : CncSettingsBase
    {
        #region Administrator

        public CncSettingsFileMtc() : base()
        {

        }

        /// <summary>
        /// Gives FileMtc, plus " - " and the description only when one is set.
        /// </summary>
        public override string ToString()
        {
            string txt = "FileMtc";
            if (!string.IsNullOrEmpty(this.Description))
            {
                txt += " - ";
                txt += this.Description;
            }
            return txt;
        }

        internal override void SetDefaultSettings()
        {
            base.SetDefaultSettings();
        }

        internal override void AddDefaultTools()
        {
        }

        #endregion
    }
}
