/*
 * Appends timestamped error entries, each holding a stack trace and a message, to a text log file
 * in the application's folder; a failure while writing is printed to the console instead of being
 * thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace MelbeMex
{
    public static class Logger
    {
        public static string LogFilePath
        {
            get; set;
        }

        static Logger()
        {
            // Path.Combine with a single argument returns it unchanged, so the file name is joined
            // to AppPath by plain concatenation and AppPath must already end with a separator.
            LogFilePath = Path.Combine(Global.Params.AppPath + "MegaTISCHLER.error.log.txt");            
        }

        public static void Error(string StackTrace, string Message)
        {
            WriteEntry(StackTrace, Message);
        }

        private static void WriteEntry(string StackTrace, string Message)
        {
            try
            {
                DateTime date = DateTime.Now;
                string nowAsString = date.ToString("yyyy-MM-dd HH:mm:ss");
                string Text = String.Format("{0} {1}: {2} {3} {4} {5} {6}", Environment.NewLine, nowAsString, "Error Stack: ", StackTrace, Environment.NewLine, "Error description: ", Message);
                // The writer opens in append mode, creating the file if it is absent, and a new
                // writer is opened and closed for every entry.
                StreamWriter Tex = new StreamWriter(LogFilePath, true);
                Tex.WriteLine(Text);
                Tex.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }      
        }
    }
}
