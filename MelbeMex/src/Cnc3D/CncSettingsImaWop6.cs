/*
 * Holds ImaWop6 settings, adding two properties grouped under the ImaWop category to those
 * inherited from CncSettingsBase.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cnc3D {
	public class CncSettingsImaWop6:CncSettingsBase {

		[CategoryAttribute("ImaWop")]
		public string Pp         { get; set; }
		[CategoryAttribute("ImaWop")]
		[AdvProperyGridControl.UseCheckBoxAttribute()]
		public bool SpecialHor8  { get; set; }
		
		//--------------------------------------------------------------
		public CncSettingsImaWop6() {
		}
		//--------------------------------------------------------------
		public override string ToString() {
			string t1 = "ImaWop6";
			// The description is appended only when it is non-empty, so the text is either
			// "ImaWop6" or, with a description of "Main", "ImaWop6 - Main".
			if(!string.IsNullOrEmpty(this.Description)) { t1 += " - " + this.Description; }
			return t1;
		}
		//--------------------------------------------------------------
		internal override void SetDefaultSettings() {
			base.SetDefaultSettings();
			// Base defaults are applied first. Only Pp is then cleared, and SpecialHor8 keeps its
			// current value.
			this.Pp = "";
		}
		//--------------------------------------------------------------
		internal override void AddDefaultTools() {
		}
		//--------------------------------------------------------------
	}
}
