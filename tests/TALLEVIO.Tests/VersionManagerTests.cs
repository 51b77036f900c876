/*
 * Feeds update-information XML straight to the version manager's private download callback. Each
 * test then checks what was parsed into utility, dcInstaller and usbInstaller, and which messages
 * were raised through InformationReceived. Each test gets a fresh instance whose constructor loads
 * English messages and resets the static Settings to model TS45 and language ENG; the first test
 * changes the language to JPN.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

namespace TALLEVIO.Tests
{
    public class VersionManagerTests
    {
        private readonly VersionManagerClass versionManager;
        private readonly List<string> messages = new List<string>();

        public VersionManagerTests()
        {
            Settings.Msg.Load("ENG");
            versionManager = new VersionManagerClass();
            versionManager.InformationReceived += (info, message) => messages.Add(message);
            Settings.Item.targetModelName = "TS45";
            Settings.Item.language = "ENG";
        }

        /// <summary>
        /// Calls the callback by reflection with the UTF-8 bytes of the text; null passes no data
        /// at all, as a failed download would.
        /// </summary>
        private void Receive(string xml)
        {
            typeof(VersionManagerClass).GetMethod("DownloadXml_DownloadDone", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(versionManager, new object[] { xml == null ? null : Encoding.UTF8.GetBytes(xml) });
        }

        [Fact]
        public void FirstUpdateMatchingModelOsAndLanguageOrXxIsTaken()
        {
            // The same file the stub server serves.
            string xml = File.ReadAllText(Path.Combine(RunFolder.Stubs, "server/UpdateInformation.xml"));
            Receive(xml);

            Assert.Equal("1.1.0.0", versionManager.utility.version);
            Assert.Equal("/utility/DotNet4x/", versionManager.utility.directory);
            Assert.Equal(new[] { "2.1.0", "4.8.03761", "/dotnet/NDP48.zip", "10.0.40219" }, new[] { versionManager.dcInstaller.version,
                versionManager.dcInstaller.dotNetMinVer, versionManager.dcInstaller.dotNetInstaller, versionManager.dcInstaller.vcredistVer });
            Assert.Equal("1.3.0", versionManager.usbInstaller.version);
            // The set lets the connected message repeat but allows no other message.
            Assert.Equal(new[] { "Connected to the update server." }, new HashSet<string>(messages));

            // The same XML with language JPN selects a different entry.
            Settings.Item.language = "JPN";
            Receive(xml);
            Assert.Equal("8.0.0.0", versionManager.utility.version);

            // A file saved as UTF-8 with its byte-order mark, with text beyond ASCII.
            Receive("\uFEFF<UpdateInformation xmlns=\"elnozo\"><Update model=\"UTILITY_XX_XX_XX\" date=\"2026-01-01\">" +
                "<version>1.2.0.0</version><information>更新のお知らせ</information></Update></UpdateInformation>");
            Assert.Equal("更新のお知らせ", versionManager.utility.notice);
        }

        [Fact]
        public void MissingOrBrokenInformationIsReported()
        {
            const string head = "<UpdateInformation xmlns=\"elnozo\">";
            // Each call below yields one message, in order: an Update without a model, a document
            // with no closing root tag, a model other than TS45, and no data at all.
            Receive(head + "<Update date=\"2026-01-01\"/></UpdateInformation>");
            Receive(head + "<Update model=\"UTILITY_TS45_XX_XX\" date=\"2026-01-01\"><version>1.0</version></Update>");
            Receive(head + "<Update model=\"UTILITY_TS60_XX_XX\" date=\"2026-01-01\"><version>1.0</version></Update></UpdateInformation>");
            Receive(null);

            Assert.Equal(new[] { "Failed to receive information from the site", "Failed to receive information from the site",
                "Information not available", "The version information could not be downloaded." }, messages);
            // None of these inputs may mark any component as checked.
            Assert.False(versionManager.utility.isChecked || versionManager.dcInstaller.isChecked || versionManager.usbInstaller.isChecked);
        }
    }
}
