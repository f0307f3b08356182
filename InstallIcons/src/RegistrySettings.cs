/*
 * Picks the program's language ID from the LanguageID value under the current user's registry key,
 * keeping a Slo default when the key is absent, and otherwise mapping the installed Windows UI
 * language when reading fails or the stored value is 0.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq.Expressions;
using Microsoft.Win32;

namespace InstallIcons
{
    public static class RegistrySettings
    {
        public static int ReadRegistry()
        {
            RegistryKey key;
            // OpenSubKey returns null when the key does not exist, which leaves the Slo default in
            // place.
            key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Melnonor");
            int language_id = (int)SystemLanguages.Slo;
            try
            { 

                if (key != null)
                {
                    // A missing LanguageID makes GetValue return null, so ToString throws and
                    // control goes to the catch block.
                    if (!string.IsNullOrEmpty(key.GetValue("LanguageID").ToString()))
                    {
                        language_id = Convert.ToInt32(key.GetValue("LanguageID").ToString());
                    }
                    key.Close();
                }
            }
            catch
            {
                language_id = 0;
                MessageBox.Show("Windows language used.");
            }
            // For example, a German Windows UI gives "deu" here and so Deu.
            if (language_id == 0)
            {
                   CultureInfo culture_info = System.Globalization.CultureInfo.InstalledUICulture;

                  switch (culture_info.ThreeLetterISOLanguageName)
                  {
                      case "slv":
                          language_id = (int)SystemLanguages.Slo;
                          break;

                      case "deu":
                          language_id = (int)SystemLanguages.Deu;
                          break;

                      case "eng":
                          language_id = (int)SystemLanguages.Slo;
                          break;

                      case "hrv":
                          language_id = (int)SystemLanguages.Hrv;
                          break;

                      // Any language not listed above gets Deu.
                      default:
                          language_id = (int)SystemLanguages.Deu;
                          break;

                  }
            }
            return language_id;
        }
        
    }


}
