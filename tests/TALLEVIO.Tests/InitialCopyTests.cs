using System;
using System.IO;
using Xunit;

namespace TALLEVIO.Tests
{
    public class InitialCopyTests
    {
        /// <summary>
        /// This URL is only copied as text into Properties.txt and checked there. These tests never
        /// serve anything on it.
        /// </summary>
        private const string rootUrl = "http://127.0.0.1:9/_dataservice";

        [Fact]
        public void InitialCopyInstallsTheKitAndStartsTheInstalledCopy()
        {
            using (var run = new RunFolder())
            {
                run.LayKit(rootUrl);
                string output = run.Mono(run.In("kit/HelpPC/TALLEVIO.Tests.exe"), "initialcopy");

                // folderTop is written with backslashes, as Windows paths, even though the files
                // are checked through the run folder.
                string top = run.Top + "\\Selnodor\\Utility";
                foreach (string file in new[] { "Uty/TALLEVIO.exe", "Uty/unzip.vbs", "Uty/WScriptShell.dll", "Restarter.exe",
                    "Instructions/SPLICER/SPLMAN_TS45_ENG_1.1.pdf", "Instructions/SPLICER/QUICK_TS45_ENG_1.0.pdf", "Instructions/DCINST/DCMAN_TS45_ENG_2.0.pdf" })
                    Assert.True(File.Exists(run.In("Selnodor/Utility/" + file)), file);
                // Properties.txt holds one "[key]value" per line. Only the presence of each line
                // is checked, not their order.
                string[] properties = File.ReadAllLines(run.In("Selnodor/Utility/Properties.txt"));
                foreach (string line in new[] { "[targetModelName]TS45", "[language]ENG", "[rootUrl]" + rootUrl, "[titleOfApplication]TS-45", "[folderTop]" + top,
                    "[instructionNameKeysRaw]<Instruction Manual>SPLMAN|<Quick Reference>QUICK", "[dcInstNameKeysRaw]<Data Connection Manual>DCMAN",
                    "[dataConnectionInstallName]Data Connection For TS-45", "[locationVersionInfo]/UpdateInformation.xml" })
                    Assert.Contains(line, properties);
                // The shortcut is checked as plain text with CRLF line ends. Both its target and
                // its icon point at the installed copy, not the kit.
                Assert.Equal("TargetPath=" + top + "\\Uty\\TALLEVIO.Tests.exe\r\nIconLocation=" + top + "\\Uty\\TALLEVIO.Tests.exe\r\n",
                    File.ReadAllText(run.In("home/Desktop/TS-45 Utility.lnk")));
                // Restarter starts the installed copy, which reads the Properties.txt just written.
                Assert.Contains("[FormFirmwareUpdate] Splicer Utility Software [Ver.1.0.0.0]\n", output);
                Assert.Contains("\nlblFor=for TS-45 Series\n", output);
            }
        }

        [Fact]
        public void SecondInstallKeepsSavedKeysAndAddsOnlyNewFileNames()
        {
            using (var run = new RunFolder())
            {
                run.LayKit(rootUrl);
                run.Mono(run.In("kit/HelpPC/TALLEVIO.Tests.exe"), "initialcopy");
                string ver = File.ReadAllText(run.In("kit/DAT_TS45.ver"));
                File.WriteAllText(run.In("kit/DAT_TS45.ver"), ver.Replace("<Instruction Manual>SPLMAN|<Quick Reference>QUICK", "<Other Caption>SPLMAN|<New Manual>NEWMAN"));
                // Without a matching PDF the new NEWMAN key would have no file. A key without a
                // file makes the manual listing throw.
                File.Copy(run.In("kit/Instructions/SPLICER/QUICK_TS45_ENG_1.0.pdf"), run.In("kit/Instructions/SPLICER/NEWMAN_TS45_ENG_1.0.pdf"));

                run.Mono(run.In("kit/HelpPC/TALLEVIO.Tests.exe"), "initialcopy");

                // The saved caption for SPLMAN wins over the changed one in the .ver file. Only
                // the new NEWMAN key is appended.
                Assert.Contains("[instructionNameKeysRaw]<Instruction Manual>SPLMAN|<Quick Reference>QUICK|<New Manual>NEWMAN",
                    File.ReadAllLines(run.In("Selnodor/Utility/Properties.txt")));
                Assert.True(File.Exists(run.In("Selnodor/Utility/Instructions/SPLICER/NEWMAN_TS45_ENG_1.0.pdf")));
            }
        }

        [Fact]
        public void VerFileWithTheWrongNumberOfLinesStopsTheInstall()
        {
            using (var run = new RunFolder())
            {
                run.LayKit(rootUrl);
                // Three lines instead of the expected count must be rejected.
                File.WriteAllText(run.In("kit/DAT_TS45.ver"), "1,TS45,ENG,A,B\n" + rootUrl + "\n/UpdateInformation.xml\n");

                string output = run.Mono(run.In("kit/HelpPC/TALLEVIO.Tests.exe"), "initialcopy");

                Assert.Contains("Illegal ver file format", output);
                // No Selnodor folder means the .ver check runs before anything is copied.
                Assert.False(Directory.Exists(run.In("Selnodor")));
            }
        }
    }
}
