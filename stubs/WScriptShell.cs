// Stand-in for the WScript.Shell object of Windows Script Host, which TALLEVIO makes through
// Microsoft.VisualBasic's CreateObject("WScript.Shell") to put a shortcut on the desktop:
// CreateShortcut(path) returns a shortcut whose Save() writes the shortcut file at path, a text
// file naming its target and icon here. Built against TALLEVIO.exe for its IWshShortcut.
using System.IO;
using System.Runtime.InteropServices;

namespace WScriptStandIn
{
    [ProgId("WScript.Shell")]
    public class WshShell
    {
        public IWshRuntimeLibrary.IWshShortcut CreateShortcut(string path)
        {
            return new WshShortcut(path);
        }
    }

    public class WshShortcut : IWshRuntimeLibrary.IWshShortcut
    {
        private readonly string path;

        public WshShortcut(string path)
        {
            this.path = path;
        }

        public string IconLocation { get; set; }

        public string TargetPath { get; set; }

        public void Save()
        {
            File.WriteAllText(path, "TargetPath=" + TargetPath + "\r\nIconLocation=" + IconLocation + "\r\n");
        }
    }
}
