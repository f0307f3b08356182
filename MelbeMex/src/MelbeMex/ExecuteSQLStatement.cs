/*
 * Lets the user pick a .sql file, reads its whole text and runs it as one non-query command on the
 * database named by the global connection string, then reports success. Any SystemException raised
 * along the way is shown in an error box.
 */
#region

using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using SystemException = System.SystemException;

#endregion

namespace MelbeMex
{
    public static class ExecuteSQLStatement
    {
        public static void Execute()
        {
            try
            {
                using (var openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                    openFileDialog.Filter = "SQL Files (*.sql)|*.sql";
                    // Cancelling the dialog, or a missing file, ends silently with no message.
                    if (openFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(openFileDialog.FileName) && File.Exists(openFileDialog.FileName))
                    {
                        // Reads with the platform's default encoding.
                        var fileText = File.ReadAllText(openFileDialog.FileName, Encoding.Default);
                        // An empty file is skipped without opening a connection.
                        if (!string.IsNullOrEmpty(fileText))
                        {
                            using (var dbConnection = new FbConnection(Global.DB.ConnectionString))
                            {
                                dbConnection.Open();
                                using (FbCommand queryCommand = new FbCommand())
                                {
                                    queryCommand.Connection = dbConnection;
                                    // The whole file is sent as a single command text and is not
                                    // split into statements.
                                    queryCommand.CommandText = fileText;
                                    queryCommand.ExecuteNonQuery();
                                }
                                dbConnection.Dispose();
                            }
                            // Reached only when execution threw nothing.
                            MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.SqlExecute", "SQL stavek uspešno izveden!"));
                        }
                    }
                }
            }
            catch (SystemException exc)
            {
                // Exceptions such as I/O failures are shown instead of propagating.
                MessageBoxes.ShowErrorException(exc);
            }
        }
    }
}
