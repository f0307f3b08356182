/*
 * Settings variant shown as "ImaWop" plus any description; it keeps the base class defaults and
 * adds no default tools.
 */
namespace Cnc3D
{
    public class CncSettingsImaWop : CncSettingsBase
    {
        public CncSettingsImaWop() { }

        public override string ToString()
        {
            string s = "ImaWop";
            // A null or empty Description yields just "ImaWop", with no dangling separator.
            if (!string.IsNullOrEmpty(Description))
            {
                s += " - ";
                s += Description;
            }

            return s;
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
