using System;
using AlsaZo;

namespace AlsaZo.Tests.Plugin
{
    /// <summary>
    /// A plug-in as the host's loader wants one: MegaInvoke with a constructor taking the
    /// environment and a MegaMain for the commands. HELLO draws a line and names its id.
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
            }
            return 0;
        }
    }
}
