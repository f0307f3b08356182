// Stand-in for the CAD host program's start: it hands its command line to AlsaZo's plug-in
// loader (Module1.MegaMain) as the host does when a command of a .NET plug-in is called, e.g.
//   CadHost.exe "Call MTpro.dll MTpro DATA"
// run from the folder that holds the plug-in and its settings. Options before the command:
//   --picks FILE      the scripted answers for the picks (see Module1.PicksFile)
//   --host-file NAME  also puts this program under NAME in its folder, for a plug-in that reads
//                     the host program's file version from there
// What the host was asked to do (commands, prompts, picks) is printed when the command returns;
// then the program ends at once, as the host's process would, whatever the plug-in still runs.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// The host's version, which the plug-ins check (MegaMain needs at least 20.20.07.07).
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("20.21.1.6")]

internal static class Program
{
    [STAThread]
    private static unsafe int Main(string[] args)
    {
        string command = "";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--picks" && i + 1 < args.Length) Module1.PicksFile = Path.GetFullPath(args[++i]);
            else if (args[i] == "--host-file" && i + 1 < args.Length)
            {
                string target = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), args[++i]);
                if (!string.Equals(Path.GetFullPath(target), Path.GetFullPath(Application.ExecutablePath), StringComparison.Ordinal))
                    File.Copy(Application.ExecutablePath, target, true);
            }
            else command = (command + " " + args[i]).Trim();
        }
        fixed (char* p = command)
        {
            Module1.MegaMain(p, p);
        }
        foreach (string line in Module1.sm_log) Console.WriteLine(line);
        // The plug-in's background work (its loaders reading the database) ends with the process:
        // the runtime's own shutdown would stop those threads one by one, and each would report
        // its broken connection in a message box.
        Console.Out.Flush();
        _exit(0);
        return 0;
    }

    [DllImport("libc")]
    private static extern void _exit(int status);
}
