/*
 * Shows a download dialog that fetches one package into memory and closes itself once the download
 * ends. The caller reads downloadedFileImage afterwards, where null means canceled. The
 * constructor wires the progress and done events, but the download only starts when the form is
 * shown. Cancel stops any running download and clears the image before closing.
 */
using System;
using System.Windows.Forms;

namespace TALLEVIO
{
    /// <summary>
    /// Downloads one package of the update server into memory while showing its progress.
    /// </summary>
    public partial class FormFirmwareFromWeb : Form
    {
        private VersionManagerClass.StInstallationPackageInfo packageInfo;
        private DownLoad downLoad;

        /// <summary>The downloaded package; null when it was canceled or failed.</summary>
        public byte[] downloadedFileImage = null;

        public FormFirmwareFromWeb(VersionManagerClass.StInstallationPackageInfo ip, string msg)
        {
            InitializeComponent();
            packageInfo = ip;

            lblMessage.Text = msg;
            lblDownloading.Text = Settings.Msg.downloadingTheData;
            btnCancel.Text = Settings.Msg.cancel;

            downLoad = new DownLoad();
            downLoad.DownloadProgress += downLoad_DownloadProgress;
            downLoad.DownloadDone += downLoad_DownloadDone;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // Starting on Shown rather than in the constructor lets the window appear before the
            // download begins.
            this.Shown += FormFirmwareFromWeb_Shown;
        }

        private void FormFirmwareFromWeb_Shown(object sender, EventArgs e)
        {
            // A true result closes the dialog straight away without waiting for DownloadDone, so
            // downloadedFileImage keeps its current value.
            if (downLoad.StartDownloadingData_ToMemory(packageInfo.GetCompleteFileLocation()))
                Close();
        }

        private void downLoad_DownloadProgress(int percent)
        {
            // percent must stay within the bar's range (0 to 100 by default), or setting Value
            // throws.
            progressBar.Value = percent;
        }

        private void downLoad_DownloadDone(byte[] data)
        {
            downloadedFileImage = data;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            downLoad.StopIfBusy();
            downloadedFileImage = null;
            Close();
        }
    }
}
