using System;
using System.IO;
using System.Linq;
using VelraLin;

namespace MelbeMex {
    /// <summary>
    /// Paths stay null when CloudPath is empty or synchronization is off, and then ReadNewData
    /// imports nothing.
    /// </summary>
    public class Cloud {
        private DirectoryInfo dirMaterials;
        private DirectoryInfo dirElements;

        public Cloud() {
            if (!string.IsNullOrEmpty(Global.Params.CloudPath) && Global.SettingsMTpro.UseCloudSynchronization) {
                dirMaterials = new DirectoryInfo(Path.Combine(Global.Params.CloudPath, "Materials"));
                dirElements = new DirectoryInfo(Path.Combine(Global.Params.CloudPath, "Elements"));
            }
        }

        public void ReadNewData() {
            if (!Global.SettingsMTpro.UseCloudSynchronization)
                return;

            DateTime syncStart = DateTime.Now;
            if (dirMaterials != null) {
                // Only files modified since the last sync are imported; LastWriteTime is local
                // time, like the DateTime.Now above.
                var files = dirMaterials.GetFiles().Where(f => f.LastWriteTime > Global.SettingsMTpro.CloudLastSync).ToList();

                foreach (var file in files) {
                    Material mat = Material.FromXml(file.FullName);
                    mat.UpdateOrInsertIntoDB();
                }
            }
            
            // The time is taken before the file list, so a file written while the import runs
            // falls after the stamp and is read next time.
            Global.SettingsMTpro.CloudLastSync = syncStart;
            Global.SettingsMTpro.Save();
        }

        /// <summary>
        /// Only resets the sync time; nothing is read.
        /// </summary>
        public void ReadAllData() {
            if (!Global.SettingsMTpro.UseCloudSynchronization)
                return;

            Global.SettingsMTpro.CloudLastSync = DateTime.Now;
            Global.SettingsMTpro.Save();
        }
    }
}
