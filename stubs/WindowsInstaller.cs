// Stand-in for Windows Installer (msiexec.exe) and for the setup programs of the packages on the
// update server (.NET Framework, VC++ 2010 redistributable, USB driver); one program, built as
// msiexec.exe and copied into each setup package under the setup's name.
//   msiexec /i <package.msi> [/qb]   installs the product that the package (a text file) names
//   msiexec /X{code} [/qb]           removes it
//   <setup>.exe                      installs what <setup>.txt beside it names
//   <setup>.exe /X{code}             removes it (the UninstallString of what a setup installed)
// A package text is "[HKLM\<key>]" and then "name=value" lines for that key. A key under
// ...\Uninstall\{code} is a product: the other files of the package's folder are copied to
// <SystemDrive>\Program Files\<DisplayName>, and InstallLocation and UninstallString are written.
// The products installed are also listed in <MONO_REGISTRY_PATH>/WindowsInstaller/{code}, holding
// their install folder, which the msi.dll stand-in (msi.c) answers from.
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

static class WindowsInstaller
{
    const string uninstallKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

    static string Self
    {
        get { return typeof(WindowsInstaller).Assembly.Location; }
    }

    static string ProductList
    {
        get { return Path.Combine(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"), "WindowsInstaller"); }
    }

    static int Main(string[] args)
    {
        bool isMsiexec = Path.GetFileNameWithoutExtension(Self).ToLower() == "msiexec";
        if (args.Length > 0 && args[0].StartsWith("/X", StringComparison.OrdinalIgnoreCase))
            return Remove(args[0].Substring(2));
        if (isMsiexec && args.Length > 1 && args[0].ToLower() == "/i")
            return Install(args[1], true);
        if (!isMsiexec)
            return Install(Path.ChangeExtension(Self, ".txt"), false);
        Console.Error.WriteLine("usage: msiexec /i <package.msi> [/qb] | /X{code} [/qb]");
        return 1639;
    }

    static int Install(string package, bool isMsi)
    {
        string[] lines = File.ReadAllLines(package);
        string keyName = lines[0].Trim('[', ']').Substring(@"HKLM\".Length);
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyName))
        {
            foreach (string line in lines.Skip(1).Where(l => l.Contains("=")))
                key.SetValue(line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1));
            if (!keyName.StartsWith(uninstallKeyName, StringComparison.OrdinalIgnoreCase))
                return 0;
            string code = keyName.Substring(uninstallKeyName.Length);
            string folder = Path.Combine(Environment.GetEnvironmentVariable("SystemDrive"), "Program Files", (string)key.GetValue("DisplayName"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(package))).Where(f => f != Path.GetFullPath(package)))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
            key.SetValue("InstallLocation", folder);
            key.SetValue("UninstallString", isMsi ? "MsiExec.exe /I" + code : "\"" + Path.Combine(folder, Path.GetFileName(Self)) + "\" /X" + code);
            Directory.CreateDirectory(ProductList);
            File.WriteAllText(Path.Combine(ProductList, code), folder);
        }
        return 0;
    }

    static int Remove(string code)
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(uninstallKeyName + code))
        {
            if (key == null)
                return 1605;
            Directory.Delete((string)key.GetValue("InstallLocation"), true);
        }
        Registry.LocalMachine.DeleteSubKeyTree(uninstallKeyName + code);
        File.Delete(Path.Combine(ProductList, code));
        return 0;
    }
}
