using System.IO;
using Xunit;

namespace TALLEVIO.Tests
{
    public class UninstallTests
    {
        /// <summary>
        /// Steps for run.Drive, in the order the windows appear: form, text to match, then the
        /// action taken on it.
        /// </summary>
        private const string openDialog = "FormFirmwareUpdate|Uninstall Data Connection|click=btnDownloadDataFromWeb";
        private const string finished = "MessageBoxForm|The uninstallation is finished.|button=OK";
        private const string closeMain = "FormFirmwareUpdate|Install Data Connection|click=btnClose";

        /// <summary>Installs Data Connection and the USB driver with their packages, as the install does.</summary>
        private static RunFolder InstalledRun()
        {
            var run = new RunFolder();
            // The tests start no server on port 9, so this run gets no update information.
            run.Install("ENG", "http://127.0.0.1:9/_dataservice");
            // Installs the stub packages the way the real install does, so the dialog finds both
            // registered.
            run.Mono(Path.Combine(RunFolder.Bin, "msiexec.exe"), "/i", Path.Combine(RunFolder.Stubs, "server/dcinst/DataConnection/DataConnection.msi"), "/qb");
            run.Mono(Path.Combine(RunFolder.Stubs, "server/usbdriver/UsbDriver/UsbDriverSetup.exe"));
            return run;
        }

        [Fact]
        public void UninstallRemovesDataConnectionAndTheUsbDriver()
        {
            using (RunFolder run = InstalledRun())
            {
                string output = run.Drive(openDialog, "FormUninstallation||click=btnUninstall", finished, closeMain);

                // Newlines on both sides make each check match a whole line, so "ver.2.1.0.4"
                // cannot match inside "ver.2.1.0.45".
                foreach (string line in new[] { "lblFor=Data Connection For TS-45", "lblInstalledDC=Installed", "lblVersionDataConnection=ver.2.1.0.4",
                    "lblInstalledUsbDriver=Installed", "lblVersionUsbDriver=ver.1.3.0", "cbxUsbDriver= checked=True" })
                    Assert.Contains("\n" + line + "\n", output);
                // After the uninstall, no product folder and no Windows Installer registration may
                // remain.
                Assert.Empty(Directory.GetDirectories(run.In("Program Files")));
                Assert.Empty(Directory.GetFiles(run.In("registry/WindowsInstaller")));
            }
        }

        [Fact]
        public void DataConnectionThatWindowsInstallerDoesNotKnowShowsItsRegisteredVersion()
        {
            using (RunFolder run = InstalledRun())
            {
                // With this product's Windows Installer entry gone, the dialog falls back to the
                // three-part registered version.
                File.Delete(run.In("registry/WindowsInstaller/{6A3C2E1B-45D0-4F7A-9B21-0C5D8E7F4A10}"));
                // Exits without uninstalling, so the main window still carries the uninstall title
                // when it is closed.
                string output = run.Drive(openDialog, "FormUninstallation||click=btnExit", "FormFirmwareUpdate|Uninstall Data Connection|click=btnClose");

                Assert.Contains("\nlblVersionDataConnection=ver.2.1.0\n", output);
            }
        }

        [Fact]
        public void UntickedUsbDriverStaysInstalled()
        {
            using (RunFolder run = InstalledRun())
            {
                // The second step matches checked=False, which proves the toggle took effect
                // before Uninstall is clicked.
                run.Drive(openDialog, "FormUninstallation||toggle=cbxUsbDriver", "FormUninstallation|checked=False|click=btnUninstall", finished, closeMain);

                // Only the USB driver folder may remain.
                Assert.Equal(new[] { run.In("Program Files/SelnodorUsbDv USB Driver (TS-45)") }, Directory.GetDirectories(run.In("Program Files")));
            }
        }

        [Fact]
        public void WithNothingInstalledTheDialogShowsNotInstalledAndNoVersions()
        {
            // No install here: the isolated registry holds nothing, and messages and web files are
            // loaded before the form is created.
            RunFolder.IsolateRegistry();
            Settings.Msg.Load("ENG");
            WebFiles.Init();
            string state = null;
            // Records the labels, then closes the form so Run returns.
            Driver.WhenOpen<FormUninstallation>(form =>
            {
                state = Driver.Describe(form);
                form.Close();
            });

            new FormUninstallation().Run();

            foreach (string line in new[] { "lblInstalledDC=Not installed", "lblVersionDataConnection=", "lblInstalledUsbDriver=Not installed",
                "lblVersionUsbDriver=", "cbxUsbDriver= checked=False" })
                Assert.Contains("\n" + line + "\n", state + "\n");
        }
    }
}
