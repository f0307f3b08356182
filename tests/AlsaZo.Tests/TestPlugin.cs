using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using AlsaZo;

namespace AlsaZo.Tests.Plugin
{
    /// <summary>
    /// A plug-in as the host's loader wants one: MegaInvoke with a constructor taking the
    /// environment and a MegaMain for the commands. HELLO draws a line and names its id, and leaves
    /// a loader reading in the background that reports a broken-off read in a box, as the add-on's do.
    /// </summary>
    public class MegaInvoke
    {
        private readonly CMegaInterface iMega;

        public MegaInvoke(object env)
        {
            iMega = new CMegaInterface(env);
            Console.WriteLine("plug-in: got " + env.GetType().Name);
        }

        public short MegaMain(string strName, string strArgs)
        {
            Console.WriteLine("plug-in MegaMain: " + strName + " " + strArgs);
            if (strArgs == "HELLO")
            {
                CMegaLine line = new CMegaLine(0, 0, 10, 0);
                line.CreateEntity();
                iMega.MegaCMD("HELLO " + line.id);
                // Its connection is closed when the program shuts down under it (as the database client does).
                ManualResetEvent closed = new ManualResetEvent(false), reported = new ManualResetEvent(false);
                AppDomain.CurrentDomain.ProcessExit += (s, e) => { closed.Set(); reported.WaitOne(5000); };
                BackgroundWorker loader = new BackgroundWorker();
                loader.DoWork += (s, e) =>
                {
                    try
                    {
                        closed.WaitOne();
                        throw new System.IO.IOException("Error reading data from the connection.");
                    }
                    catch (SystemException ex) { Console.WriteLine("plug-in box: " + ex.Message); reported.Set(); MessageBox.Show(ex.Message); }
                };
                loader.RunWorkerAsync();
            }
            return 0;
        }
    }
}
