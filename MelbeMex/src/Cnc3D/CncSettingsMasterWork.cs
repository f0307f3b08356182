/*
 * Settings variant for the MasterWork machine: it keeps the base default settings, adds no default
 * tools, and labels itself with an optional description.
 */
using VelraLin;
using System.Windows.Forms;

namespace Cnc3D
{
  public class CncSettingsMasterWork : CncSettingsBase
  {
    public CncSettingsMasterWork() : base()
    {
    }
    public override string ToString()
    {
      string rs = "MasterWork";
      if (!string.IsNullOrEmpty(Description))
      {
        rs += " - ";
        rs += Description;
      }
      return rs;
    }
    internal override void SetDefaultSettings()
    {
      base.SetDefaultSettings();
    }
    internal override void AddDefaultTools()
    {
    }
  }
}
