/*
 * Shows a modal dialog that lists whether the data connection module and the USB driver are
 * installed, with their versions, and uninstalls them on request. Run reads both uninstall
 * registry keys from WebFiles.Version, fills the labels and check boxes, then blocks in
 * ShowDialog. The Uninstall click handler uses the same two key fields, so the form should be
 * opened through Run rather than shown directly. After the dialog closes, Run refreshes the
 * installed-application information.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Text;
using System.Diagnostics;
using TALLEVIO.Properties;

namespace TALLEVIO
{
    public partial class FormUninstallation : Form
    {

        /// <summary>
        /// Set from WebFiles.Version in Run; null means the component is not installed, which
        /// decides the check box and label state.
        /// </summary>
        private RegistryKey dataConnectionUninstallAppKey;
        private RegistryKey usbDriverUninstallAppKey;

        public FormUninstallation()
        {
            InitializeComponent();
            // Handlers are attached here instead of in the designer code, so InitializeComponent
            // must run first for the buttons to exist.
            btnUninstall.Click += new EventHandler(btnUninstall_Click);
            btnExit.Click += new EventHandler(btnExit_Click);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Uninstallボタン押下処理</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // Disabling the whole form stops a second click or Exit while the uninstall calls run
            // on the UI thread.
            Enabled = false;
            // The data connection check box is always disabled, so this step does not consult it;
            // only the USB driver step depends on the user's choice.
            Function.Uninstall(dataConnectionUninstallAppKey);                  //データ通信モジュールアンインストール処理
            if (cbxUsbDriver.Checked)
                Function.Uninstall(usbDriverUninstallAppKey);                   //USBドライバーアンインストール処理
            MessageBox.Show(Settings.Msg.uninstallationFinished);
            Enabled = true;
            // Closing ends ShowDialog in Run, which then refreshes the installed-app information.
            Close();
        }

        public void Run()
        {
            dataConnectionUninstallAppKey = WebFiles.Version.dcInstaller.uninstallAppKey;   //データ通信モジュールアンインストール登録キー
            usbDriverUninstallAppKey = WebFiles.Version.usbInstaller.uninstallAppKey;       //USBドライバーアンインストール登録キー

            Function.SetDefaultFont(this);

            lblTitle.Text = Settings.Msg.uninstallation;
            lblUsbDriver.Text = Settings.Msg.usbDriver;
            lblDataConnection.Text = Settings.Msg.dataConnection;
            btnUninstall.Text = Settings.Msg.btnUninstall;
            btnExit.Text = Settings.Msg.btnExit;

            // When installed, the box is ticked but stays disabled, so the user cannot leave the
            // module out of an uninstall.
            if (dataConnectionUninstallAppKey != null)
            {   //データ通信モジュールインストール済み
                cbxDataConnection.Checked = true;
                cbxDataConnection.Enabled = false;
                lblInstalledDC.Text = Settings.Msg.installed;
                lblVersionDataConnection.Text = "ver." + dataConnectionUninstallAppKey.GetValue("DisplayVersion").ToString();

                string uninstallString = (string)dataConnectionUninstallAppKey.GetValue("UninstallString");
                // For MSI installs the version shown comes from the installed executable's product
                // version, replacing the registry DisplayVersion set just above; the text from the
                // first '{' on is the product code, whose install folder Windows Installer reports.
                // Without that folder or executable the DisplayVersion stays.
                if (uninstallString.ToLower().IndexOf("msiexec.exe /i") >= 0)
                {   //UninstallStringが"MsiExec.exe /I{XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}"の形式
                    string productCode = uninstallString.Substring(uninstallString.IndexOf("{"));    //"{XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}"
                    uint strSize = 16384;    //Max path length
                    StringBuilder folder = new StringBuilder((int)strSize);
                    WinApi.MsiGetProductInfo(productCode, "InstallLocation", folder, ref strSize);
                    string[] files = Directory.Exists(folder.ToString()) ? Directory.GetFiles(folder.ToString(), "DataConnection*.exe") : new string[0];
                    if (files.Length > 0)
                    {
                        // When several DataConnection*.exe files exist, only the first one
                        // Directory.GetFiles returns is read.
                        FileVersionInfo info = FileVersionInfo.GetVersionInfo(files[0]);
                        lblVersionDataConnection.Text = "ver." + info.ProductVersion;
                    }
                }
            }
            else
            {   //データ通信モジュールインストール無し
                cbxDataConnection.Checked = false;
                cbxDataConnection.Enabled = false;
                lblInstalledDC.Text = Settings.Msg.notInstalled;
                lblVersionDataConnection.Text = "";
            }

            if (usbDriverUninstallAppKey != null)
            {   //USBドライバーインストール済み
                cbxUsbDriver.Checked = true;
                // Unlike the data connection box, this one stays enabled, so the user can untick
                // it to keep the driver; when absent it is unticked and disabled, so the click
                // handler skips it.
                cbxUsbDriver.Enabled = true;
                lblInstalledUsbDriver.Text = Settings.Msg.installed;
                lblVersionUsbDriver.Text = "ver." + usbDriverUninstallAppKey.GetValue("DisplayVersion").ToString();
            }
            else
            {   //USBドライバーインストール無し
                cbxUsbDriver.Checked = false;
                cbxUsbDriver.Enabled = false;
                lblInstalledUsbDriver.Text = Settings.Msg.notInstalled;
                lblVersionUsbDriver.Text = "";
            }
            lblFor.Text = Settings.Item.dataConnectionInstallName;
            
            ShowDialog();   //デーダログ表示

            // Runs after every close, whether the user uninstalled or pressed Exit.
            WebFiles.Version.UpdateInformationOfInstalledApps();   //インストール済みアプリ情報更新
        }
    }
}
