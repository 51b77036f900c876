using System;
using Xunit;

namespace TALLEVIO.Tests
{
    public class ManualTests
    {
        [Fact]
        public void ManualButtonListsTheManualsAndOpensTheChosenOnesHighestVersion()
        {
            using (var run = new RunFolder())
            {
                run.Install("ENG", "http://127.0.0.1:9/_dataservice");
                string output = run.Drive("FormFirmwareUpdate|could not be downloaded|click=btnInstructionManual", "FormListView||click=btnOK");

                Assert.Contains("[FormListView] Instruction Manual (PDF)\n", output);
                // Items are listed in key order, with caption, language and the highest version
                // found.
                Assert.Contains("\nitem=Instruction Manual,ENG,1.1\nitem=Quick Reference,ENG,1.0\n", output);
                // Mono cannot hand a document to its viewer: the request for the file found ends there.
                Assert.Contains("Access denied", output);
                Assert.Contains("at TALLEVIO.FormFirmwareUpdate.OpenHighestVersionPdf", output);
            }
        }

        private static Manual.FileInfoT Choose(Action<FormListView> choice)
        {
            // The choice runs against the dialog once it is open, before OpenDialog returns.
            Driver.WhenOpen(choice);
            return new FormListView().OpenDialog(Manual.splicer);
        }

        [Fact]
        public void ListReturnsTheChosenManualAfterOkAndNothingAfterCancel()
        {
            // Settings.Item is shared static state and must be filled before Manual.LoadSettings
            // reads it.
            Settings.Item.folderTop = RunFolder.Stubs + "/kit";
            Settings.Item.instructionNameKeys = new[] { "<Instruction Manual>SPLMAN", "<Quick Reference>QUICK" };
            Settings.Item.dcInstNameKeys = new[] { "DCMAN" };
            Manual.LoadSettings();

            // OK with nothing selected still returns the first item.
            Manual.FileInfoT first = Choose(form => form.btnOK.PerformClick());
            Manual.FileInfoT second = Choose(form => { form.listView.Items[1].Selected = true; form.btnOK.PerformClick(); });
            Manual.FileInfoT canceled = Choose(form => form.btnCancel.PerformClick());

            Assert.Equal("SPLMAN_TS45_ENG_1.1.pdf", first.fileName);
            Assert.Equal("Quick Reference", second.caption);
            // Cancel returns null, not an item.
            Assert.Null(canceled);
        }
    }
}
