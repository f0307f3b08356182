/*
 * Appends to Material.dat every material from the MATERIALS table whose key is not already in that
 * file. Each one is written as a "[key]" header line followed by a data line from
 * ExportMaterials.DataLine, and a dated backup of the file is made first. Sinhronization resolves
 * the data folder into the static filePath, checks that the file exists, calls Sinhro, then lists
 * the keys that Sinhro collected in ExportMat. Sinhro reads filePath, so it relies on
 * Sinhronization having set it first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using System.IO;
using VelraLin.LanguageSupport;
using System.Windows.Forms;
using MelbeMex.MatConvert;

namespace MelbeMex
{
    public static class SinhronizationMaterials
    {
        /// <summary>
        /// Set by Sinhronization from settings, then read by Sinhro.
        /// </summary>
        static string filePath = string.Empty;
        /// <summary>
        /// Incremented once per appended material.
        /// </summary>
        static int lineNo = 0;
        /// <summary>
        /// Keys appended by Sinhro, later shown to the user by Sinhronization.
        /// </summary>
        static List<string> ExportMat = new List<string>();

        /// <summary>
        /// Created at the start of each Sinhro call and disposed in its finally block.
        /// </summary>
        static FormProgress formProgress;

        public static void Sinhronization()
        {
            try
            {
                // The wait cursor is restored in the finally block even if an exception occurs.
                Cursor.Current = Cursors.WaitCursor;

                // If the settings file yields null, the data path falls back to
                // Global.Params.DataPath.
                SettingsFormImportData xmlSettings = (SettingsFormImportData)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsFormImportData.xml"), typeof(SettingsFormImportData));
                if (xmlSettings != null)
                {
                    filePath = xmlSettings.DataPath;
                }
                else
                {
                    filePath = Global.Params.DataPath;
                }

                // A missing file ends the run with a message before any backup or write happens.
                if (!File.Exists(Path.Combine(filePath, "Material.dat")))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.FileMaterialDatNotExist", "Datoteka Material.dat ne obstaja."));
                    return;
                }

                Sinhro();

                string msg = LangSupp.Data.LoadString("Msg.EndExportMaterials", "Izvoženi materiali: {0}");
                // Starting with a newline puts the key list below the message text, one key per
                // line; keys A and B give "\nA\nB\n".
                string mats =  Environment.NewLine;
                foreach (string s in ExportMat)
                {
                    mats = mats + s + Environment.NewLine;
                }
               
                MessageBoxes.ShowInfo(string.Format(msg, mats));
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        static void Sinhro()
        {
            formProgress = new FormProgress();
            formProgress.HideButton = true;

            formProgress.progressBar1.Value = 0;

            formProgress.Show();
            // DoEvents lets the progress form paint, because the work runs on the calling UI
            // thread.
            Application.DoEvents();

            string pathSourseFile = Path.Combine(filePath, "Material.dat");
            // The backup name holds day, month and two-digit year, and overwrite is true, so later
            // runs on the same day replace that day's backup.
            string backupFile = Path.Combine(filePath, "Material_" + DateTime.Now.ToString("dd_MM_yy") + ".dat");
            File.Copy(pathSourseFile, backupFile, true);

            formProgress.label.Text = LangSupp.Data.LoadString("Msg.SinhroMaterial", "Izračun materialov.");
            Application.DoEvents();

            // Existing materials are loaded before the writer opens the file for appending.
            LookupMaterial materiali = new LookupMaterial(filePath);

            formProgress.label.Text = LangSupp.Data.LoadString("Msg.ExportMaterials", "Izvoz materialov.");
            Application.DoEvents();

            FbConnection connect = new FbConnection(Global.DB.ConnectionString);
            FbCommand command = null;
            FbDataReader reader = null;

            // The writer is opened in append mode with the system default encoding, so new entries
            // go after the existing content.
            StreamWriter writer = new StreamWriter(pathSourseFile, true, System.Text.Encoding.Default);

            try
            {
                connect.Open();

                int count = 0;

                // This query uses the same join as the row query, so the count matches the rows
                // that will be read.
                string cmd = " SELECT COUNT(*) AS COU"
                            + " FROM MATERIALS "
                            + " LEFT OUTER JOIN MATART ON(MATERIALS.MAT_ART1 = MATART.MA_ID)";

                command = new FbCommand(cmd, connect);

                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    count = MtConvert.StrToInt(reader["COU"].ToString());
                }
                // The first reader is closed before the command and reader variables are reused.
                reader.Close();

                formProgress.progressBar1.Maximum = count;

                cmd = " SELECT *"
                        + " FROM MATERIALS "
                        + " LEFT OUTER JOIN MATART ON(MATERIALS.MAT_ART1 = MATART.MA_ID)";

                command = new FbCommand(cmd, connect);

                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // A row is skipped if its MAT_KEY string already matches a key loaded from the
                    // file.
                    if (!materiali.Exists(mat => mat.MatKey == reader["MAT_KEY"].ToString()))
                    {
                        string MatLine = string.Empty;
                        // A key K is written as the header line "[K]".
                        MatLine = "[" + reader["MAT_KEY"].ToString() + "]";
                        writer.WriteLine(MatLine);

                        string line = string.Empty;
                        line = ExportMaterials.DataLine(reader, connect);
                        writer.WriteLine(line);

                        // Progress advances only for exported rows, so skipped materials leave the
                        // bar short of its maximum.
                        formProgress.progressBar1.Value = formProgress.progressBar1.Value + 1;
                        lineNo++;

                        ExportMat.Add(reader["MAT_KEY"].ToString());
                    }
                }

                writer.Flush();
                writer.Close();
            }
            catch (SystemException error)
            {
                MessageBoxes.ShowErrorException(error);
                // After the error message, control returns to Sinhronization, which still shows
                // the list of keys collected so far.
                return;
            }
            finally
            {
                // The finally block releases the reader, command, writer, connection and progress
                // form on both success and error.
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
                writer.Dispose();
                connect.Dispose();
                formProgress.Dispose();
            }
        }
    }
}
