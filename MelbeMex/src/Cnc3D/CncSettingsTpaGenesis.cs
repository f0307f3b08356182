using System;
using System.ComponentModel;
using VelraLin;

namespace Cnc3D
{
    /// <summary>
    /// Represents the settings for CNC Genesis.
    /// </summary>
    public class CncSettingsTpaGenesis : CncSettingsBase
    {
      
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [Category("Genesis")]
        public GenesisTypes Type { get; set; }

        /// <summary>
        /// Gets or sets the header add-on.
        /// </summary>
        [Category("Genesis")]
        public string HeaderAddOn { get; set; }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public CncSettingsTpaGenesis()
        {
            // intentionally empty
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string result = "Genesis";
            if (!string.IsNullOrEmpty(Description))
            {
                result += " - ";
                result += Description;
            }
            return result;
        }

        /// <summary>
        /// Sets the Genesis specific settings by default.
        /// </summary>
        internal override void SetDefaultSettings()
        {
            // The base defaults are applied first, then the header add-on is cleared so that it is
            // an empty string rather than null.
            base.SetDefaultSettings();
            HeaderAddOn = "";
        }

        /// <summary>
        /// Adds the "special" tools that are used in CNC Genesis.
        /// </summary>
        internal override void AddDefaultTools()
        {
            // no tools to add
        }
    }

   

    
}
