/*
 * Appends plain text lines to a log file in the application directory, and can delete that file or
 * open it in Notepad. The static constructor builds the path by appending a fixed file name to
 * AppPath; DeleteFile and ShowFile rebuild that same path instead of reading LogFilePath.
 */
using System;
using VelraLin;

namespace MelbeMex
{
    public static class MaterialLogger
    {
        public static string LogFilePath { get; set; }

        static MaterialLogger()
        {
            LogFilePath = System.IO.Path.Combine(new string[]
                {
                    Global.Params.AppPath + "MegaTISCHLER.Material.log.txt"
                }
            );
        }

        public static void WriteEntry(string Message)
        {
            try
            {
                string timestamp = Message;
                System.IO.StreamWriter _LogWriter =
                    new System.IO.StreamWriter(LogFilePath, true);
                _LogWriter.WriteLine(timestamp);
                _LogWriter.Close();
            }
            catch (Exception e)
            {
                // Write failures go only to the console, so WriteEntry never throws to its caller.
                Console.WriteLine(e.Message);
            }
        }

        public static void DeleteFile()
        {
            System.IO.File.Delete(Global.Params.AppPath + "MegaTISCHLER.Material.log.txt");
        }

        public static void ShowFile()
        {
            if (System.IO.File.Exists(Global.Params.AppPath + "MegaTISCHLER.Material.log.txt"))
            {
                System.Diagnostics.Process.Start("notepad.exe", Global.Params.AppPath + "MegaTISCHLER.Material.log.txt");
            }
        }
    }

}
