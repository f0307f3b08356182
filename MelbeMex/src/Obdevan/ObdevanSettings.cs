/*
 * Holds six export folder paths and persists them as XML in ObdevanSettings.xml in the application
 * folder.
 */
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using System.IO;

namespace Obdevan
{
    /// <summary>
    /// Export folder paths, kept in ObdevanSettings.xml in the application folder.
    /// </summary>
    public class ObdevanSettings
    {
        public string PathRoboteh { get; set; }
        public string PathCnc { get; set; }
        public string PathSaopFak { get; set; }
        public string ObdevanZNPathPDF { get; set; }
        public string PathCncPodboji { get; set; }
        public string PathRoboTiskalnik { get; set; }

        /// <summary>
        /// Every path defaults to C:\Temp, and Create writes these values out when no settings
        /// could be read.
        /// </summary>
        public ObdevanSettings()
        {
            PathRoboteh = @"C:\Temp";
            PathCnc = @"C:\Temp";
            PathSaopFak = @"C:\Temp";
            ObdevanZNPathPDF = @"C:\Temp";
            PathCncPodboji = @"C:\Temp";
            PathRoboTiskalnik = @"C:\Temp";
        }

        /// <summary>
        /// Create reads the file. When the read gives null it builds the defaults and saves them at
        /// once, so the file exists for the next start.
        /// </summary>
        public static ObdevanSettings Create()
        {
            string fileName = Path.Combine(Global.Params.AppPath, "ObdevanSettings.xml");
            var settings = (ObdevanSettings)VelraLin.XmlSettings.ReadFromXmlFile(fileName, typeof(ObdevanSettings));
            if (settings == null)
            {
                settings = new ObdevanSettings();
                settings.Save();
            }
            return settings;
        }

        /// <summary>
        /// Save overwrites the same file that Create reads.
        /// </summary>
        public void Save()
        {
            string fileName = Path.Combine(Global.Params.AppPath, "ObdevanSettings.xml");
            VelraLin.XmlSettings.WriteToXmlFile(fileName, this);
        }
    }
}
