using System.Runtime.InteropServices;
using System.Text;

namespace TALLEVIO
{
    public static class WinApi
    {
        /// <summary>A property of the installed product, such as InstallLocation; 0 when found.</summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiGetProductInfo(string product, string property, StringBuilder value, ref uint size);
    }
}
