using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TALLEVIO
{
    public static class Function
    {
        private static readonly string[] uninstallKeyNames =
        {
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
            @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
        };

        #region String
        /// <summary>The text before the first '\0', all of it when there is none.</summary>
        public static string TextBeforeNull(string s)
        {
            int p = s.IndexOf('\0');
            return (p >= 0) ? s.Substring(0, p) : s;
        }

        /// <summary>The text with every '\0' removed.</summary>
        public static string RemoveNulls(string s)
        {
            return s.Replace("\0", "");
        }
        #endregion

        #region Form
        /// <summary>The control and everything in it get Settings.fontName at their own size and style.</summary>
        public static void SetDefaultFont(Control control)
        {
            control.Font = new Font(Settings.fontName, control.Font.Size, control.Font.Style);
            foreach (Control child in control.Controls)
            {
                SetDefaultFont(child);
            }
        }

        /// <summary>Creates "&lt;desktop&gt;\name.lnk" pointing at target through Windows Script Host.</summary>
        public static void CreateShortCutOnDesktop(string target, string name)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + name + ".lnk";
            object shell = Microsoft.VisualBasic.Interaction.CreateObject("WScript.Shell");
            var shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.GetType().InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { path });
            shortcut.TargetPath = target;
            shortcut.IconLocation = target;
            shortcut.Save();
        }
        #endregion

        #region Process
        /// <summary>
        /// Starts file (a name without extension means its .exe; a .msi runs through msiexec.exe /i)
        /// and waits for its end when asked.
        /// </summary>
        /// <returns>true when it failed: not started, or ended with an error code.</returns>
        public static bool RunProcess(string file, string workingDirectory, string arguments, bool wait)
        {
            var startInfo = new ProcessStartInfo();
            string extension = Path.GetExtension(file).ToLower();
            if (extension == ".msi")
            {
                startInfo.FileName = "msiexec.exe";
                startInfo.Arguments = "/i \"" + file + "\" " + arguments;
            }
            else
            {
                startInfo.FileName = (extension == "") ? file + ".exe" : file;
                startInfo.Arguments = arguments;
            }
            startInfo.WorkingDirectory = workingDirectory;
            startInfo.UseShellExecute = false;
            try
            {
                Process process = Process.Start(startInfo);
                if (wait)
                {
                    process.WaitForExit();
                    return process.ExitCode != 0;
                }
            }
            catch (Exception)
            {
                return true;
            }
            return false;
        }

        /// <summary>Extracts every entry of zipFile into folder.</summary>
        public static void Unzip(string zipFile, string folder)
        {
            ZipFile.ExtractToDirectory(zipFile, folder);
        }
        #endregion

        #region Installed applications
        /// <summary>
        /// The first Uninstall key whose DisplayName equals name, or contains it when exactMatch is
        /// false; null when there is none.
        /// </summary>
        public static RegistryKey GetUninstallAppKey(string name, bool exactMatch)
        {
            return FindUninstallAppKey(displayName => exactMatch ? displayName == name : displayName.Contains(name));
        }

        /// <summary>The first Uninstall key whose DisplayName contains all three texts.</summary>
        public static RegistryKey GetUninstallAppKey(string name1, string name2, string version)
        {
            return FindUninstallAppKey(displayName => displayName.Contains(name1) && displayName.Contains(name2) && displayName.Contains(version));
        }

        private static RegistryKey FindUninstallAppKey(Predicate<string> match)
        {
            // The keys looked at are not closed: on Mono, closing a RegistryKey also closes every
            // other RegistryKey open on the same key, such as those VersionManagerClass keeps.
            foreach (string uninstallKeyName in uninstallKeyNames)
            {
                RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(uninstallKeyName);
                if (uninstallKey == null)
                    continue;
                foreach (string appKeyName in uninstallKey.GetSubKeyNames())
                {
                    RegistryKey appKey = uninstallKey.OpenSubKey(appKeyName);
                    string displayName = appKey.GetValue("DisplayName") as string;
                    if (displayName != null && match(displayName))
                        return appKey;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the UninstallString of key and waits for its end: "MsiExec.exe /I{code}" becomes
        /// "msiexec.exe /X{code} /qb"; any other is run as it stands. Nothing happens for null.
        /// </summary>
        public static void Uninstall(RegistryKey key)
        {
            if (key == null)
                return;
            string uninstallString = ((string)key.GetValue("UninstallString")).Trim();
            string file;
            string arguments;
            if (uninstallString.ToLower().StartsWith("msiexec.exe /i"))
            {
                file = "msiexec.exe";
                arguments = "/X" + uninstallString.Substring(uninstallString.IndexOf("{")) + " /qb";
            }
            else
            {
                int end = uninstallString.StartsWith("\"") ? uninstallString.IndexOf('"', 1) + 1 : uninstallString.IndexOf(' ');
                if (end <= 0)
                    end = uninstallString.Length;
                file = uninstallString.Substring(0, end).Trim('"');
                arguments = uninstallString.Substring(end).Trim();
            }
            RunProcess(file, "", arguments, true);
        }
        #endregion
    }
}
