using System;
using System.IO;
using System.Linq;
using Xunit;

namespace TALLEVIO.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheMainWindowInTheLanguageOfProperties()
        {
            using (var run = new RunFolder())
            {
                run.Install("JPN", "http://127.0.0.1:9/_dataservice");
                string output = run.Drive("FormFirmwareUpdate|バージョン情報をダウンロードできませんでした。|click=btnClose");

                Assert.Contains("[FormFirmwareUpdate] 融着接続機ユーティリティソフトウェア [Ver.1.0.0.0]\n", output);
                Assert.Contains("\nlblTitle=融着接続機ユーティリティ\n", output);
                Assert.Contains("\nlblFor=TS-45シリーズ用\n", output);
                Assert.Contains("\nbtnInstructionManual=取扱説明書 (PDF)\n", output);
                Assert.Contains("\nbtnDcManual=データ通信ソフトウェア説明書 (PDF)\n", output);
                Assert.Contains("\nbtnDownloadDataFromWeb=データ通信ソフトウェアのインストール\n", output);
                Assert.Contains("\nbtnClose=閉じる\n", output);
                Assert.Contains("\nexit\n", output);
            }
        }

        [Fact]
        public void SettingsSavedUnderFolderTopLoadBackWithTheirKeys()
        {
            using (var run = new RunFolder())
            {
                // The ']' in rootUrl checks that the bracketed key does not cut the value.
                // appVersion "0.1" is replaced by the assembly version on the round trip.
                var saved = new Settings.SettingItemType { folderTop = run.Top, language = "CHN", rootUrl = "http://127.0.0.1/x]y", appVersion = "0.1" };
                saved.instructionNameKeys = new[] { "<Guide>A_", "B_" };
                saved.dcInstNameKeys = new string[0];
                saved.Save();

                var loaded = new Settings.SettingItemType();
                loaded.Load(run.Top);

                Assert.True(loaded.IsLoaded());
                Assert.Equal(new[] { "<Guide>A_", "B_" }, loaded.instructionNameKeys);
                // An empty key list comes back as one empty string, not as an empty array.
                Assert.Equal(new[] { "" }, loaded.dcInstNameKeys);
                Assert.Equal("CHN", loaded.language);
                Assert.Equal("http://127.0.0.1/x]y", loaded.rootUrl);
                Assert.Equal(typeof(Settings).Assembly.GetName().Version.ToString(), loaded.appVersion);
                Assert.Equal("http://127.0.0.1/x]y", loaded.GetRootUrl());
            }
        }

        [Fact]
        public void MessagesOfEveryLanguageFillEveryTextAndJoinContinuationLines()
        {
            foreach (string language in new[] { "ENG", "JPN", "CHN" })
            {
                var messages = new Settings.MessageListClass();
                messages.Load(language);
                var empty = typeof(Settings.MessageListClass).GetProperties().Where(p => p.GetValue(messages) == null).Select(p => p.Name);
                Assert.Empty(empty);
                // The licence text has seven lines joined with CRLF.
                Assert.Equal(7, messages.licenseAgreement.Split(new[] { "\r\n" }, StringSplitOptions.None).Length);
                // $0$ is the placeholder that receives the server address.
                Assert.Contains("$0$", messages.failedToDownloadSoftware);
                // The title ends with "[Ver." so the version and "]" can be appended, as in
                // "[Ver.1.0.0.0]".
                Assert.EndsWith("[Ver.", messages.titleSplicerUtilitySoftware);
                // Continuation lines in the message file are joined without a line break.
                Assert.DoesNotContain("\r\n", messages.formContinueMessage);
            }
        }

        [Fact]
        public void ManualKeysGiveCaptionAndFileNameAndTheNewestFileGivesItsParts()
        {
            Assert.Equal(new[] { "Guide", "SPLMAN" }, Manual.ExtractInstructionName("<Guide>SPLMAN"));
            Assert.Equal(new[] { "SPLMAN", "SPLMAN" }, Manual.ExtractInstructionName("SPLMAN"));
            // A key without a leading <caption> uses the whole key as both caption and file-name
            // prefix.
            Assert.Equal(new[] { "a>b<c", "a>b<c" }, Manual.ExtractInstructionName("a>b<c"));

            string folder = Path.Combine(RunFolder.Stubs, "kit/Instructions/SPLICER");
            // For each key the highest version wins, so SPLMAN gives its 1.1 file.
            var files = Manual.FileInfoT.SetFileDataAll(folder, "*.pdf", new[] { "<Guide>SPLMAN", "QUICK" });
            Assert.Equal("SPLMAN_TS45_ENG_1.1.pdf", files[0].fileName);
            Assert.Equal(new[] { "Guide", "TS45", "ENG", "1.1" }, new[] { files[0].caption, files[0].modelName, files[0].language, files[0].version });
            Assert.Equal("QUICK", files[1].caption);
            // A key with no matching file throws rather than being skipped.
            Assert.Throws<Exception>(() => Manual.FileInfoT.SetFileDataAll(folder, "*.pdf", new[] { "NONE" }));
        }

        [Fact]
        public void DataHeaderReadsBigEndianSizesAndTheVersionText()
        {
            // Bytes 0-3 hold the checksum, 4-7 the program size and 8-11 the icon size, all
            // big-endian. So 0,0,0,7 gives 7; 0,0,1,2 gives 258; and FF,0,0,0 gives 0xFF000000.
            byte[] data = new byte[48];
            data[3] = 7;
            data[6] = 1;
            data[7] = 2;
            data[8] = 0xFF;
            // The version text starts at byte 32 and ends at its NUL. The suffix at byte 40 is
            // appended for VersionFull, giving "2.20.1B".
            System.Text.Encoding.ASCII.GetBytes("2.20.1\0\0B\0").CopyTo(data, 32);
            var header = new SelnodorDataHeaderClass();

            header.GetPropertiesInData(data);

            Assert.Equal(new uint[] { 7, 258, 0xFF000000 }, new[] { header.ProvidedCheckSum, header.SizeOfProgramCode, header.SizeOfIconData });
            Assert.Equal("2.20.1", header.Version);
            Assert.Equal("2.20.1B", header.VersionFull);

            // Null input resets the header to zero and empty strings.
            header.GetPropertiesInData(null);
            Assert.Equal(new object[] { 0u, "", "" }, new object[] { header.ProvidedCheckSum, header.Version, header.VersionFull });
            // 40 bytes are too short for the header, while 48 are enough.
            Assert.Throws<ArgumentException>(() => header.GetPropertiesInData(new byte[40]));
        }
    }
}
