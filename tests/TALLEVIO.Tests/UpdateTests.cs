/*
 * Checks the update flow against one UpdateServer that xUnit creates for the whole class. The app
 * is installed with ENG and the stub's RootUrl, then driven to answer Yes to the update prompt.
 * The test then checks the output, the update note file and a second start of the app.
 */
using System;
using System.IO;
using Xunit;

namespace TALLEVIO.Tests
{
    public class UpdateTests : IClassFixture<UpdateServer>
    {
        private readonly UpdateServer server;

        public UpdateTests(UpdateServer server)
        {
            this.server = server;
        }

        [Fact]
        public void NewerVersionOnTheServerIsPutInPlaceAndStartedAgain()
        {
            using (var run = new RunFolder())
            {
                run.Install("ENG", server.RootUrl);
                string output = run.Drive("MessageBoxForm|A new version|button=Yes");

                Assert.Contains("message=A new version of this software is available.\r\nDo you want to update it now?", output);
                // Newlines on both sides make the status match a whole output line.
                Assert.Contains("\nstatus=Connected to the update server.\n", output);
                Assert.True(File.Exists(run.In("Uty/UpdateNote.txt")));
                // The first run ends after Yes; Restarter starts it again, and it opens its main window.
                Assert.Equal(3, output.Split(new[] { "[FormFirmwareUpdate] Splicer Utility Software [Ver.1.0.0.0]" }, StringSplitOptions.None).Length);
            }
        }
    }
}
