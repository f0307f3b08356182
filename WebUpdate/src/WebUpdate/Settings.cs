/*
 * Holds the FTP address and credentials in static properties and loads the shared Global.Params
 * from Vellavik\Ini_dat\Path.xml under the current working directory. Its ReadFromXmlFile reads
 * plain XML only, with no encrypted fallback.
 */
using System;
using System.Linq;
using System.IO;
using VelraLin;
using MelbeMex;
using System.Windows.Forms;

using IxreMex;
using IxreMex.Properties;


namespace WebUpdate
{
    /// <summary>
    /// Parametri pomembni za delovanje programa
    /// </summary>
    public static class Settings
    {
        public static string FtpAddress { get; set; }
        public static string FtpUserName { get; set; }
        public static string FtpPassword { get; set; }

        /// <summary>
        /// branje iz datoteke Path.xml
        /// </summary>
        public static void ReadGlobalSettings()
        {
            // The path depends on the working directory, not the executable's folder; a missing
            // file or a failed parse leaves Global.Params null, and later reads of it then throw.
            string mtsetFn = Path.Combine(Directory.GetCurrentDirectory(), "Vellavik", "Ini_dat", "Path.xml");
            Global.Params = (MelbeMex.Global)Settings.ReadFromXmlFile(mtsetFn, typeof(MelbeMex.Global));
        }

        /// <summary>
        /// Reads an object instance from an XML file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// 
        public static object ReadFromXmlFile(string fileName, Type t)
        {
            if (!System.IO.File.Exists(fileName)) return null;

            object obj;

            var serializer = new System.Xml.Serialization.XmlSerializer(t);
            using (var sr = new System.IO.StreamReader(fileName))
            {
                try
                {
                    obj = serializer.Deserialize(sr);
                    sr.Close();
                }
                catch (SystemException ex)
                {
                    // Only SystemException is caught here; the file name and the error are shown
                    // in two message boxes, and null is returned.
                    MessageBox.Show("Error on deserialization file " + fileName);
                    MessageBox.Show(ex.Message);
                    return null;
                }
            }
            return obj;
        }
    }
}
