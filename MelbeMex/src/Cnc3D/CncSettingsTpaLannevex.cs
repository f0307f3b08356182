/*
 * Settings variant for Lannevex output: it adds Version and Header text, replaces the base arc
 * radii, overlaps and angles with its own defaults, and adds no default tools.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VelraLin;

namespace Cnc3D {
  public class CncSettingsTpaLannevex : CncSettingsBase {

    [Category("Lannevex")]
    public string Version { get; set; }
    [Category("Lannevex")]
    public string Header { get; set; }

    public CncSettingsTpaLannevex() {
    }

    /// <summary>
    /// The label is the fixed prefix, followed by " - " and Description only when Description is
    /// non-empty.
    /// </summary>
    public override string ToString() {
      string str = "Uniteam";

      if (!string.IsNullOrEmpty(Description)) {
        str += " - ";
        str += Description;
      }

      return str;
    }

    internal override void SetDefaultSettings() {
      base.SetDefaultSettings();

      FormattingArcRad = 150;
      FormattingOverlap = 10;
      FormattingArcAngle = 90;

      FormOpenArcRad = 150;
      FormOpenArcAngle = 90;

      CuttingArcRad = 150;
      CuttingOverlap = 10;
      CuttingArcAngle = 90;

      Version = "00.00:621";
      Header = "1;908";
    }

    internal override void AddDefaultTools() {
    }

  }
}
