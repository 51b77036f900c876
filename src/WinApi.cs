using System.Runtime.InteropServices;
using System.Text;

namespace TALLEVIO
{
    public static class WinApi
    {
        /// <summary>Product code of the product that holds the component; 0 when found.</summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiGetProductCode(string component, StringBuilder productCode);

        /// <summary>Key path of the component, a file or a folder; returns its install state (3: local).</summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiGetComponentPath(string product, string component, StringBuilder path, ref uint size);

        /// <summary>A property of the installed product, such as InstallLocation; 0 when found.</summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiGetProductInfo(string product, string property, StringBuilder value, ref uint size);
    }
}
