// Stand-in: the Masterwood machine profile. The machine's own settings are not in the project and
// the machine can't be had here, so the profile holds the shared settings only; it can be chosen,
// saved and read, and its writer (Masterwood) tells the user that it writes no program.
namespace Cnc3D
{
    public class CncSettingsMasterwood : CncSettingsBase
    {
        public override string ToString()
        {
            string rs = "Masterwood";
            if (!string.IsNullOrEmpty(Description))
                rs += " - " + Description;
            return rs;
        }
    }
}
