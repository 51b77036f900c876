using System;
using System.Windows.Forms;

namespace TALLEVIO
{
    static class Program
    {
        /// <summary>
        /// The main entry point. FormFirmwareUpdate reads the command line ("initialcopy") itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormFirmwareUpdate());
        }
    }
}
