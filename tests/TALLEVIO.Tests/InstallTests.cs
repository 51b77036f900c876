using System;
using System.IO;
using Xunit;

namespace TALLEVIO.Tests
{
    /// <summary>
    /// One UpdateServer is shared by every test in this class. Tests that change the served files
    /// start their own server on a copy.
    /// </summary>
    public class InstallTests : IClassFixture<UpdateServer>
    {
        /// <summary>
        /// Registry keys are stored as lower-cased folders under the run folder.
        /// </summary>
        private const string dataConnection = "registry/LocalMachine/software/microsoft/windows/currentversion/uninstall/{6a3c2e1b-45d0-4f7a-9b21-0c5d8e7f4a10}";
        private const string vcredist = "registry/LocalMachine/software/microsoft/windows/currentversion/uninstall/{f0c3e5d1-1ade-321e-8167-68ef0de699a5}";
        private const string usbDriver = "registry/LocalMachine/software/microsoft/windows/currentversion/uninstall/{2b7d9a44-8e1f-4c3b-a6d5-93e0f1b2c7d8}";
        private const string dotNet = "registry/LocalMachine/software/microsoft/net framework setup/ndp/v4/full/values.xml";
        /// <summary>
        /// Each step names a form, a text it must show and what to do there. Answering No keeps the
        /// run on the main window.
        /// </summary>
        private const string notUpdating = "MessageBoxForm|A new version|button=No";
        private const string install = "FormFirmwareUpdate|Connected|click=btnDownloadDataFromWeb";
        private readonly UpdateServer server;

        public InstallTests(UpdateServer server)
        {
            this.server = server;
        }

        [Fact]
        public void AcceptedLicenceInstallsEveryPackageAndTheButtonTurnsToUninstall()
        {
            using (var run = new RunFolder())
            {
                run.Install("ENG", server.RootUrl);
                string output = run.Drive(notUpdating, install, "FormLicenseAgreement||click=btnAccept",
                    "MessageBoxForm|The installation is finished.|button=OK", "FormFirmwareUpdate|Uninstall Data Connection|click=btnClose");

                Assert.Contains("\ntxtLicenseAgreement=SOFTWARE LICENSE AGREEMENT\r\n\r\nThis software", output);
                Assert.Contains("\nbtnDownloadDataFromWeb=Uninstall Data Connection\n", output);
                foreach (string key in new[] { dataConnection, vcredist, usbDriver })
                    Assert.True(Directory.Exists(run.In(key)), key);
                // The .NET setup stub records 4.8.03761 as the installed version.
                Assert.Contains("4.8.03761", File.ReadAllText(run.In(dotNet)));
                Assert.True(File.Exists(run.In("Program Files/Data Connection For TS-45/DataConnection.exe")));
            }
        }

        [Fact]
        public void DeclinedLicenceInstallsNothing()
        {
            using (var run = new RunFolder())
            {
                run.Install("ENG", server.RootUrl);
                string output = run.Drive(notUpdating, install, "FormLicenseAgreement||click=btnDecline", "FormFirmwareUpdate||click=btnClose");

                // Only the last dump of the main window is checked. An earlier one showed the same
                // button text before the licence dialog.
                Assert.Contains("\nbtnDownloadDataFromWeb=Install Data Connection\n", output.Substring(output.LastIndexOf("[FormFirmwareUpdate]")));
                Assert.False(Directory.Exists(run.In("Program Files")));
            }
        }

        [Fact]
        public void PackageMissingOnTheServerIsReportedWithItsAddressAndNothingIsInstalled()
        {
            using (var run = new RunFolder())
            {
                RunFolder.CopyFolder(Path.Combine(RunFolder.Stubs, "server"), run.In("server"));
                // Removing one package checks that a single missing download installs nothing,
                // even though the others are present.
                Directory.Delete(run.In("server/dotnet"), true);
                using (var partialServer = new UpdateServer(run.In("server")))
                {
                    run.Install("ENG", partialServer.RootUrl);
                    string output = run.Drive(notUpdating, install, "FormLicenseAgreement||click=btnAccept",
                        "MessageBoxForm|Failed to download|button=OK", "FormFirmwareUpdate|Connected|click=btnClose");

                    // The failure message carries the root URL in place of its $0$ placeholder.
                    Assert.Contains("message=Failed to download the software from " + partialServer.RootUrl + ".\n", output);
                    Assert.Contains("\nbtnDownloadDataFromWeb=Install Data Connection\n", output);
                    Assert.False(Directory.Exists(run.In("Program Files")));
                }
            }
        }

        [Fact]
        public void InstalledUsbDriverOlderThanTheServersIsReplaced()
        {
            using (var run = new RunFolder())
            {
                RunFolder.CopyFolder(Path.Combine(RunFolder.Stubs, "server"), run.In("server"));
                string information = run.In("server/UpdateInformation.xml");
                // By text 1.3.0 sorts above 1.10.0, so the driver is replaced only when versions
                // are compared by number.
                File.WriteAllText(information, File.ReadAllText(information).Replace("<version>1.3.0</version>", "<version>1.10.0</version>"));
                using (var newerServer = new UpdateServer(run.In("server")))
                {
                    run.Install("ENG", newerServer.RootUrl);
                    // This installs the older driver first, through its own setup stub.
                    run.Mono(Path.Combine(RunFolder.Stubs, "server/usbdriver/UsbDriver/UsbDriverSetup.exe"));
                    run.Drive(notUpdating, install, "FormLicenseAgreement||click=btnAccept", "MessageBoxForm|finished|button=OK", "FormFirmwareUpdate|Uninstall|click=btnClose");

                    Assert.Contains("/usbdriver/UsbDriver.zip", newerServer.Log);
                }
            }
        }

        [Fact]
        public void DotNetAndVcRedistAlreadyInstalledAreNotDownloaded()
        {
            using (var run = new RunFolder())
            {
                run.Install("ENG", server.RootUrl);
                foreach (string setup in new[] { "dotnet/NDP48/NDP48.exe", "vcredist/vcredist_x86/vcredist_x86.exe" })
                    run.Mono(Path.Combine(RunFolder.Stubs, "server", setup));
                // The server log is shared across the class, so only requests made after this
                // point are examined.
                int logged = server.Log.Length;

                run.Drive(notUpdating, install, "FormLicenseAgreement||click=btnAccept", "MessageBoxForm|finished|button=OK", "FormFirmwareUpdate|Uninstall|click=btnClose");

                string requests = server.Log.Substring(logged);
                Assert.Contains("/dcinst/DataConnection.zip", requests);
                Assert.Contains("/usbdriver/UsbDriver.zip", requests);
                Assert.DoesNotContain("NDP48.zip", requests);
                Assert.DoesNotContain("vcredist_x86.zip", requests);
            }
        }
    }
}
