/*
 * Starts the updater. With a DEPLOYPROG argument it shows the upload form as a modal dialog;
 * otherwise it runs the download form as the main window. Any SystemException that escapes either
 * form is shown in a message box, and the program then ends.
 */
using System;
using System.Windows.Forms;
using VelraLin;

using IxreMex;
using IxreMex.Properties;


namespace WebUpdate
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                bool menuDeploy = false;
                if (args.Length > 0)
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        // Matching ignores case and looks for a substring, so "/deployprog" and
                        // "x-DeployProg-1" both select the upload form.
                        if (args[i].ToUpper().Contains("DEPLOYPROG"))
                            menuDeploy = true;
                    }
                }
                if (menuDeploy)
                {
                    using (FormUpload fRelease = new FormUpload())
                    {
                        fRelease.ShowDialog();
                    }
                }
                else
                {
                    Application.Run(new FormDownload());
                }
            }
            catch (SystemException ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
    }
}
