// Stand-in: the Biesse BPP 120 machine profile. The machine's own settings are not in the project and
// the machine can't be had here, so the profile holds the shared settings only; it can be chosen,
// saved and read, and its writer (BiesseBpp120) tells the user that it writes no program.
using System.ComponentModel;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    public class CncSettingsBiesseBpp120 : CncSettingsBase
    {
        [DisplayNameEx("Type")]
        [Category("Biesse")]
        public BWtypes Type { get; set; }

        public override string ToString()
        {
            string rs = "Biesse BPP 120";
            if (!string.IsNullOrEmpty(Description))
                rs += " - " + Description;
            return rs;
        }
    }
}
