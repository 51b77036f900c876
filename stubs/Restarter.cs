// Stand-in for the kit's Restarter.exe, which TALLEVIO starts to put itself in place and restart:
//   Restarter <pid> "<exe>" ["<targetDirectory>" "<unzipPath>"]
// waits until process pid has ended; with the last two, copies everything in the folder of
// unzipPath over targetDirectory; then starts exe.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

static class Restarter
{
    static void Main(string[] args)
    {
        try
        {
            while (!Process.GetProcessById(int.Parse(args[0])).HasExited)
                Thread.Sleep(200);
        }
        catch (ArgumentException)
        {
        }
        if (args.Length >= 4)
        {
            string source = Path.GetDirectoryName(args[3]);
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(args[2], file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }
        // The program passes Windows paths; mono takes the program's folder from a path of this system.
        Process.Start(new ProcessStartInfo(args[1].Replace('\\', Path.DirectorySeparatorChar)) { UseShellExecute = false });
    }
}
