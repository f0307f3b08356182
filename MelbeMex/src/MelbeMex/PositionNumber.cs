/*
 * Keeps a position counter, stored as PosNr.xml in the ini directory, and turns it into order
 * position strings. Create loads the saved counter or starts a new one with auto-increment on and
 * the count at 1. GetNextPos only reads the counter, and IncreaseNr moves it forward and saves it,
 * so read the position before increasing it.
 */
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public class PositionNumber
    {
        #region Properties.

        [DisplayNameEx("AutoInc")]
        public bool AutoInc
        {
            get;
            set;
        }

        [DisplayNameEx("NextNr")]
        public int NextNr
        {
            get;
            set;
        }


        #endregion

        #region Constructor

        public PositionNumber()
        {
            AutoInc = true;
            NextNr = 1;
        }

        #endregion

        #region Methods

        public static PositionNumber Create()
        {
            string filename = System.IO.Path.Combine(Global.Params.IniPath, "PosNr.xml");
            if (System.IO.File.Exists(filename))
            {
                // The cast assumes the file deserializes into a PositionNumber.
                return (PositionNumber)VelraLin.XmlSettings.ReadFromXmlFile(filename, typeof(PositionNumber));
            }
            else
                return new PositionNumber();
        }

        public void Save()
        {
            VelraLin.XmlSettings.WriteToXmlFile(System.IO.Path.Combine(Global.Params.IniPath, "PosNr.xml"), this);
        }

        public string GetNextPos()
        {
            string str = "";
            str += Global.SettingsData.OrdPosPrefix;
            // The "D" format pads to at least OrdPosLength digits without cutting longer numbers;
            // for example, 7 with length 4 gives "0007", and 12345 stays "12345".
            str += NextNr.ToString("D" + Global.SettingsData.OrdPosLength.ToString());
            return str;
        }

        public void IncreaseNr(bool forceInc=false)
        {
            // With AutoInc off, only forceInc moves the counter, and each increase is written to
            // disk at once.
            if (AutoInc || forceInc)
            {
                NextNr++;
                Save();
            }
        }
        #endregion
    }
}
