/*
 * Settings for GannoMat ProTec output, adding a Version string to the shared base settings.
 * Defaults set version 1.3 and a fixed program folder, which is created right away.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq.Expressions;
using System.Xml.Serialization;
using MelbeMex;

namespace Cnc3D {
	public class CncSettingsGannoMatProtec : CncSettingsBase {
		#region user settings

		#region user settings gannomat
		[Category("GannoMat")]
		public string Version { get; set; }
		#endregion


		public CncSettingsGannoMatProtec() : base() {

		}
		#endregion

		#region funcs

		/// <summary>
		/// Shows the machine name, followed by " - Description" when a description is set.
		/// </summary>
		public override string ToString() {
			String str = "GannoMat ProTec";
			// Announce current settings for display.
			if (!String.IsNullOrEmpty(Description)) {
				str += (" - ");
				str += (Description);
			}
			return str;
		}

		/// <summary>
		/// Base defaults are applied first, so the Version and Path set here take precedence.
		/// </summary>
		internal override void SetDefaultSettings() {
			base.SetDefaultSettings();
			Version = "1.3";
			Path = "C:\\GannoMAT Programs\\";
			System.IO.Directory.CreateDirectory(Path);
		}

		internal override void AddDefaultTools() {
		}
		#endregion
	}
}
