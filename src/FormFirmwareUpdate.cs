/*
 * Main window of a utility, with two start modes chosen in the Shown handler. With "initialcopy"
 * as the first command-line argument it reads the single DAT_*.ver file beside the executable's
 * parent folder, copies the program into a Uty folder under the configured top folder, installs
 * manuals, saves settings, launches Restarter and closes. Otherwise it loads settings, language,
 * messages and manuals, subscribes to version notifications and fills the UI through ReInit.
 * Installations download zipped packages into random temp folders, unzip them, run the .exe or
 * .msi found, then delete the folder. ReInit reads Settings.Msg, so it must run after the messages
 * are loaded.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using TALLEVIO;

namespace TALLEVIO
{
	public partial class FormFirmwareUpdate : Form
	{
    public string meFirmVer;
    /// <summary>
    /// Once the user answers No to the self-update prompt, this stays true so later version
    /// notifications do not prompt again while this form lives.
    /// </summary>
    private bool updatingThisSoftwareCanceled = false;

    /// <summary>
    /// Holds the most recently constructed instance, assigned in the constructor.
    /// </summary>
    public static FormFirmwareUpdate FormFirmUpdate;

    public bool ConnectCancel_Flag;
    public bool DownloadDataConsecutively;

    private const string folderNameUtilityDotNet35 = "DotNet35";
    private const string folderNameUtilityDotNet4x = "DotNet4x";

    public FormFirmwareUpdate()
    {
      #region Initialize
      ConnectCancel_Flag = false;
      DownloadDataConsecutively = false;

      InitializeComponent();
      FormFirmUpdate = this;
      btnInstructionManual.Click += btnInstructionManual_Click;
      btnDcManual.Click += btnInstallManual_Click;
      btnDownloadDataFromWeb.Click += btnDownloadDataFromWeb_Click;
      this.Shown += FormFirmwareUpdate_Shown;

      // Looks up a public method named AddExtraFunctions on the runtime type and calls it with no
      // arguments only if it exists, so a derived or extended form can add behaviour without this
      // class referencing it.
      MethodInfo addExtraFunctions = this.GetType().GetMethod("AddExtraFunctions");
      if (addExtraFunctions != null)
      {
        addExtraFunctions.Invoke(this, new object[] { });
      }

      DisableAllButtons();

      // Rebuilds the fonts of three buttons with the form's system font name while keeping each
      // button's designer size and style.
      btnDcManual.Font = new System.Drawing.Font(this.Font.SystemFontName, btnDcManual.Font.Size, btnDcManual.Font.Style);
      btnDownloadDataFromWeb.Font = new System.Drawing.Font(this.Font.SystemFontName, btnDownloadDataFromWeb.Font.Size, btnDownloadDataFromWeb.Font.Style);
      btnClose.Font = new System.Drawing.Font(this.Font.SystemFontName, btnClose.Font.Size, btnClose.Font.Style);

      updatingThisSoftwareCanceled = false;

      #endregion
    }

    #region Const
    #endregion

    #region Variable
    public string mManual;
    #endregion

    #region Event
    #endregion

    #region Method
    /// <summary>
    /// Rebuilds the UI after settings load and after each install or uninstall. It re-enables the
    /// form, which undoes the Enabled = false set during installation, refreshes update
    /// information, then sets the button texts.
    /// </summary>
    private void ReInit()
    {
      this.Enabled = true;

      WebFiles.Version.GetUpdateInformation();

      lblTitle.Text = Settings.Msg.fusionSplicerUtility;


      btnInstructionManual.Text = Settings.Msg.buttonTitleA;
      btnDcManual.Text = Settings.Msg.buttonTitleB;
      // The third button toggles: a known installed version means it offers uninstall, otherwise
      // install, matching the branch taken in btnDownloadDataFromWeb_Click.
      if (WebFiles.Version.dcInstaller.installedVersion != null)
      {
        btnDownloadDataFromWeb.Text = Settings.Msg.buttonTitleC_Uninstall;
      }
      else
      {
        btnDownloadDataFromWeb.Text = Settings.Msg.buttonTitleC_Install;
      }
      btnClose.Text = Settings.Msg.buttonTitleD;
      // An empty application title blanks the label; otherwise the title is wrapped in the head
      // and tail message strings.
      lblFor.Text = Settings.Item.titleOfApplication == "" ? "" : Settings.Msg.forModelNameHead + Settings.Item.titleOfApplication + Settings.Msg.forModelNameTail;

      this.Text = Settings.Msg.titleSplicerUtilitySoftware + Assembly.GetExecutingAssembly().GetName().Version + "]"; //Since too long, removed space.


      // Switching TopMost on and straight off brings the window to the front without leaving it
      // always on top.
      TopMost = true;
      TopMost = false; //To show upper.

    }

    /// <summary>
    /// Opens the last file, in sorted path order, that shares the chosen file's name up to its
    /// final underscore. Example: "Manual_EN_v2.pdf" splits into Manual, EN, v2 and gives the
    /// pattern "Manual_EN_*.pdf"; "Guide.pdf", with no underscore, matches only itself. The order
    /// is string order, compared character by character. A null argument opens nothing.
    /// </summary>
    private void OpenHighestVersionPdf(Manual.FileInfoT finfo)
    {
      if (finfo == null)
      {
        return;
      }
      string title = Path.GetFileNameWithoutExtension(finfo.fileName);
      string[] brokenUp = title.Split('_');
      string aim = "";
      for (int i = 0; i < brokenUp.Length - 1; ++i)
      {
        aim += brokenUp[i] + "_";
      }
      aim += (brokenUp.Length > 1) ? "*.pdf" : title + ".pdf";
      string[] filesOfSameTitle = System.IO.Directory.GetFiles(finfo.folder, aim);
      if (filesOfSameTitle.Length > 0)
      {
        Array.Sort(filesOfSameTitle);
        Process.Start(filesOfSameTitle[filesOfSameTitle.Length - 1]);
      }
    }

    #endregion

    #region Web

    /// <summary>
    /// Lets the user pick from the DataConnection manual set, then opens the newest matching PDF.
    /// </summary>
    private void btnInstallManual_Click(object sender, EventArgs e)
    {
      var formListView = new FormListView();
      formListView.Text = Settings.Msg.buttonTitleB;
      OpenHighestVersionPdf(formListView.OpenDialog(Manual.dcInst));
    }

    private void btnInstructionManual_Click(object sender, EventArgs e)
    {
      var formListView = new FormListView();
      formListView.Text = Settings.Msg.buttonTitleA;
      OpenHighestVersionPdf(formListView.OpenDialog(Manual.splicer));
    }

    /// <summary>
    /// Uninstalls when a version is installed; otherwise requires a network interface and an
    /// accepted license before installing. ReInit follows either action so the button text reflects
    /// the new state.
    /// </summary>
    private void btnDownloadDataFromWeb_Click(object sender, EventArgs e)
    {
      if (WebFiles.Version.dcInstaller.installedVersion != null)
      {
        var formUninstallation = new FormUninstallation();
        formUninstallation.Run();
        ReInit();
      }
      else
      {
        if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
        {
          MessageBox.Show(Settings.Msg.noInternetConnection);
        }
        else
        {
          var formLicenseAgreement = new FormLicenseAgreement();
          formLicenseAgreement.Run();

          if (formLicenseAgreement.DialogResult == DialogResult.OK)
          {
            DownloadAndInstallDataConnection("Data Connection");
            ReInit();
          }
        }
      }
    }


    ~FormFirmwareUpdate()
    {
    }

    /// <summary>
    /// Splits into the one-time copy mode and the normal start described in the overview.
    /// </summary>
    private void FormFirmwareUpdate_Shown(object sender, EventArgs e)
    {
      var args = System.Environment.GetCommandLineArgs();
      if ((args.Length >= 2) && (args[1].ToLower() == "initialcopy"))
      {
        var currentDirectory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        var parent = Directory.GetParent(currentDirectory).FullName;
        string[] files = System.IO.Directory.GetFiles(parent, "DAT_*.ver");

        // Exactly one .ver file must exist in the parent folder; zero or several abort with an
        // exception.
        if (files.Length != 1)
        {
          throw new Exception("File not found or too many files found");
        }
        var fileVerPath = files[0];
        var lines = System.IO.File.ReadAllLines(fileVerPath, System.Text.Encoding.UTF8);
        if (lines.Length >= 7 && lines.Length <= 8)
        {
          var drive = Environment.GetEnvironmentVariable("SystemDrive");
          var verSplit = lines[0].Split(',');

          Settings.Item.appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

          // SystemDrive has the form "C:", so a folder line "\Tool" yields "C:\Tool".
          var srcFolder = drive + lines[3];
          // Loading from the source folder comes before the assignments below so the values from
          // the ver file override the loaded ones.
          Settings.Item.Load(srcFolder);
          Settings.Item.folderName = "";
          Settings.Item.targetModelName = verSplit[1];
          Settings.Item.language = verSplit[2];
          var sourceDirFile = verSplit[3].Replace("\t", "").Split('|');
          var targetDirFile = verSplit[4].Replace("\t", "").Split('|');

          Settings.Item.rootUrl = lines[1];
          Settings.Item.locationVersionInfo = lines[2];
          Settings.Item.folderTop = srcFolder;
          Settings.Item.titleOfApplication = lines[4];

          if (!Directory.Exists(Settings.Item.folderTop))
          {
            Directory.CreateDirectory(Settings.Item.folderTop);
          }

          #region Utility Directory Setting
          //File and folder name to install in the 'HelpPC' folder of USB included in Kit.
          var dstFolder = Settings.Item.folderTop + "\\Uty";
          //Since an old utility must not be leaved, if the version of CD-ROM is later, old is deleted.
          {
            var fullName = dstFolder + "\\" + Path.GetFileName(Application.ExecutablePath);
            if (File.Exists(fullName))
            {
              var fileVersionInfo = FileVersionInfo.GetVersionInfo(fullName);
              var versionInTargetDirectory = fileVersionInfo.ProductVersion;

              if (new Version(versionInTargetDirectory).CompareTo(new Version(Application.ProductVersion)) <= 0)
              {
                Directory.Delete(dstFolder, true);
              }
            }
          }
          //Copying is executed if old isn't found.
          {
            // Copies only when the Uty folder is absent, so a newer copy kept above is left
            // untouched.
            if (!Directory.Exists(dstFolder))
            {
              Directory.CreateDirectory(dstFolder);
              Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(currentDirectory, dstFolder, true);
              File.Copy(parent + "\\unzip.vbs", dstFolder + "\\unzip.vbs", true);
            }
          }
          #endregion

          // Restarter is overwritten in the top folder on every initial copy.
          File.Copy(currentDirectory + "\\Restarter.exe", Settings.Item.folderTop + "\\Restarter.exe", true);

          var fileName = Path.GetFileName(Application.ExecutablePath);
          Function.CreateShortCutOnDesktop(dstFolder + "\\" + fileName, lines[5]);

          #region Manual setting
          Manual.Install(sourceDirFile, targetDirFile);
          if (lines.Length >= 8)
          {
            Settings.Item.dataConnectionInstallName = lines[7];
          }
          else
          {
            Settings.Item.dataConnectionInstallName = "Data Connection For 45 Series";
          }
          #endregion

          Settings.Item.Save();

          var pr = Process.GetCurrentProcess();
          // Restarter receives this process's id and the quoted path of the copied executable,
          // then this form closes.
          Function.RunProcess(
              Settings.Item.folderTop + "\\Restarter",
              dstFolder,
              pr.Id + " \"" + dstFolder + "\\" + fileName + "\"",
              false
              );
        }
        else
        {
          throw new Exception("Illegal ver file format");
        }
        Close();
      }
      else
      {
        #region Application start
        // Language is applied only when the setting is non-empty, then messages load for the
        // current language caption before ReInit uses them.
        Settings.Item.Load();

        if (Settings.Item.language != "")
        {
          Settings.Language.Set(Settings.Item.language);
        }
        Settings.Msg.Load(Settings.Language.Caption);

        Function.SetDefaultFont(this);

        Manual.LoadSettings();

        WebFiles.Init();
        WebFiles.Version.InformationReceived += VersionManager_InformationReceived;
        ReInit();
        #endregion
      }
    }

    /// <summary>
    /// Only the third argument reaches the status label; null leaves the previous text.
    /// </summary>
    private void DisplayNextVersionInfo(string s, string s2, string s3)
    {
      if (s3 != null)
      {
        StatusStrip1.Items[0].Text = s3;
      }
    }

    /// <summary>
    /// Returns null when the package is not checked or the download produced no data. Otherwise the
    /// path of the downloaded zip, whose folder holds the extracted contents. Each call sets
    /// DownloadDataConsecutively.
    /// </summary>
    private string DownloadAndUnzipToTemporaryFolder(VersionManagerClass.StInstallationPackageInfo ip, string msg)
    {
      if (ip.isChecked)
      {
        DownloadDataConsecutively = true;

        var ffw = new FormFirmwareFromWeb(ip, msg);
        ffw.ShowDialog();
        if (ffw.downloadedFileImage == null)
        {
          MessageBox.Show(Settings.Msg.failedToDownloadSoftware.Replace("$0$", Settings.Item.rootUrl));
          return null;
        }
        var file = Shuffle.Decode(ffw.downloadedFileImage);

        string filePath;
        // Trimming the extension from a random file name gives a random base name for both the zip
        // and its folder.
        var fileName = Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".zip";
        var folder = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
        Directory.CreateDirectory(folder);

        filePath = Path.Combine(folder, fileName);
        using (var fs = System.IO.File.Create(filePath))
        { fs.Write(file, 0, file.Length); }
        Function.Unzip(filePath, folder);

        var filesOfZip = Directory.GetFiles(folder);
        // More than one file means the zip extracted files next to itself, so that folder is the
        // result.
        if (filesOfZip.Length > 1)
        {
          return filePath;
        }
        else
        {
          // Otherwise the extracted contents sit in a subfolder. For example, temp\abc holds
          // abc.zip and pkg\; pkg moves to a new temp folder xyz, the zip moves into xyz, and abc
          // is deleted. The first subfolder listed is the one used.
          var dirsOfZip = Directory.GetDirectories(folder);
          var newFolder = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
          Directory.Move(dirsOfZip[0], newFolder);
          var newFilePath = Path.Combine(newFolder, fileName);
          File.Move(filePath, newFilePath);
          Directory.Delete(folder, true);
          return newFilePath;
        }
      }
      else
      {
        return null;
      }
    }

    /// <param name="extension">The extension of file to run. like '.exe' or '.msi'.</param>
    private bool DownloadAndUnzipToTemporaryFolderAndRun(VersionManagerClass.StInstallationPackageInfo ip, string extension, string arguments, string msg)
    {
      // A true result tells callers to stop. It comes from a skipped or failed download, or from
      // RunProcess returning true. No file with the extension, or a false RunProcess result, gives
      // false. The extension match lowercases file names, so callers pass lowercase such as
      // ".exe"; the first match is run. The folder is deleted afterwards either way.
      var unzipPath = DownloadAndUnzipToTemporaryFolder(ip, msg);
      if (unzipPath != null)
      {
        var directory = Path.GetDirectoryName(unzipPath);
        var files = Directory.GetFiles(directory);
        var fileToLoad = Array.Find(files, n => Path.GetExtension(n).ToLower() == extension);
        var failed = false;
        if (fileToLoad != null)
        {
          if (Function.RunProcess(fileToLoad, directory, arguments, true))
          {
            failed = true; //Execute start handler
          }
        }
        Directory.Delete(directory, true);

        return failed;
      }
      else
      {
        return true;
      }
    }

    private void QueryDownloadUtility(VersionManagerClass.StInstallationPackageInfo ui, string msg)
    {
      StatusStrip1.Items[0].Text = msg;

      if (ui.isChecked)
      {
        if (new Version(WebFiles.Version.utility.version).CompareTo(Assembly.GetExecutingAssembly().GetName().Version) > 0)
        {
          if (updatingThisSoftwareCanceled == false)
          {
            if (MessageBox.Show(Settings.Msg.newVersionOfThisSoftware1 + "\r\n" + Settings.Msg.newVersionOfThisSoftware2, "Update", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              var unzipPath = DownloadAndUnzipToTemporaryFolder(WebFiles.Version.utility, "Utility Download");
              if (unzipPath == null)
              {
                return;
              }
              var directory = Path.GetDirectoryName(unzipPath);
              var dirs = Directory.GetDirectories(directory);
              var targetDirectory = Path.GetDirectoryName(Application.ExecutablePath); // 'HelpPC' directory in USB kit
              var parent = Directory.GetParent(targetDirectory).FullName; //Directory of CD-ROM in USB kit

              var process = System.Diagnostics.Process.GetCurrentProcess();
              // Restarter, run from the parent folder, gets the process id, this executable, its
              // folder and the downloaded zip path, all quoted except the id; the form then
              // closes.
              var arguments = process.Id + " \"" + Application.ExecutablePath + "\" \"" + targetDirectory + "\" \"" + unzipPath + "\"";
              Function.RunProcess(parent + "\\Restarter", Path.GetTempPath(), arguments, false);

              Close();
            }
            else
            {
              updatingThisSoftwareCanceled = true; //This flag is a kind of countermeasure for when MessageBox is displayed repeatedly.
            }
          }
        }
      }
    }

    /// <summary>
    /// Installs in order: .NET when the installed maximum is below the required minimum, the Visual
    /// C++ 2010 runtime when no matching uninstall key exists, then the DataConnection .msi with
    /// "/qb". Any step returning true calls ReInit and stops. The USB driver step follows and its
    /// result is ignored.
    /// </summary>
    private void DownloadAndInstallDataConnection(string msg)
    {
      StatusStrip1.Items[0].Text = msg;

      var uinfo = WebFiles.Version.dcInstaller;
      if (uinfo.isChecked)
      {
        #region Install frame

        {
          // Disabling the form blocks clicks during installation; each exit path below calls
          // ReInit, which re-enables it.
          Enabled = false;

          if (uinfo.dotNetMinVer != null)
          {
            if (InstallationManager.GetDotNetMaxVersion().CompareTo(uinfo.dotNetMinVer) < 0)//MAX is on the left and compared.//"VersionManagerClass.StInstallationPackageInfo.dotNetMinVer" is the minimum version recommended for dependent software.
            {
              // Builds a package descriptor from the installer's path so the shared download
              // helper can fetch it.
              var dotNet = new VersionManagerClass.StInstallationPackageInfo();
              dotNet.directory = Path.GetDirectoryName(uinfo.dotNetInstaller);
              dotNet.fileName = Path.GetFileName(uinfo.dotNetInstaller);
              dotNet.isChecked = true;

              if (DownloadAndUnzipToTemporaryFolderAndRun(dotNet, ".exe", null, "Downloading DotNet"))
              {
                //Execution start handler
                ReInit();
                return;
              }
            }
          }

          if (uinfo.vcredistVer != null)
          {
            var appKey = Function.GetUninstallAppKey("Microsoft Visual C++ 2010", "Redistributable", uinfo.vcredistVer);
            if (appKey == null)
            {
              var vcLib = new VersionManagerClass.StInstallationPackageInfo();
              vcLib.directory = Path.GetDirectoryName(uinfo.vcredistInstaller);
              vcLib.fileName = Path.GetFileName(uinfo.vcredistInstaller);
              vcLib.isChecked = true;

              if (DownloadAndUnzipToTemporaryFolderAndRun(vcLib, ".exe", null, "Downloading Components"))
              {
                //Execution start handler
                ReInit();
                return;
              }
            }
          }

          if (DownloadAndUnzipToTemporaryFolderAndRun(WebFiles.Version.dcInstaller, ".msi", "/qb", "Downloading Data Connection"))
          {
            //Execution start handler
            ReInit();
            return;
          }
        }
        {
          // An installed USB driver older than the offered one is uninstalled before reinstalling;
          // a missing driver is simply installed; an equal or newer one is left alone.
          if (WebFiles.Version.usbInstaller.installedVersion != null)
          {
            if (new Version(WebFiles.Version.usbInstaller.installedVersion).CompareTo(new Version(WebFiles.Version.usbInstaller.version)) < 0)
            {
              Function.Uninstall(WebFiles.Version.usbInstaller.uninstallAppKey);
              DownloadAndUnzipToTemporaryFolderAndRun(WebFiles.Version.usbInstaller, ".exe", null, "Downloading USB Driver");
            }
          }
          else
          {
            DownloadAndUnzipToTemporaryFolderAndRun(WebFiles.Version.usbInstaller, ".exe", null, "Downloading USB Driver");
          }

          //Installation is finished.
          MessageBox.Show(Settings.Msg.installationFinished);
          ReInit();
        }
        #endregion
      }
    }

    /// <summary>
    /// Reacts only when the notification's package is the same object as the utility package; other
    /// packages are ignored.
    /// </summary>
    private void VersionManager_InformationReceived(VersionManagerClass.StInstallationPackageInfo ui, string msg)
    {
      if (object.ReferenceEquals(ui, WebFiles.Version.utility))
      {
        // The notification can arrive off the UI thread, so the call is marshalled with Invoke
        // before touching controls or showing dialogs.
        if (this.InvokeRequired)
        {
          this.Invoke(new Action<VersionManagerClass.StInstallationPackageInfo, string>(
                           (VersionManagerClass.StInstallationPackageInfo uinfo, string message) =>
                           {
                             QueryDownloadUtility(uinfo, message);
                           }
                           ), new Object[] { ui, msg });
        }
        else
        {
          QueryDownloadUtility(ui, msg);
        }
      }
    }

    private void FormFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
    {
    }


    /// <summary>
    /// Sets the welcome text in the status strip.
    /// </summary>
    private void FormFirmwareUpdate_Load(object sender, EventArgs e)
    {
      StatusStrip1.Items[0].Text = Settings.Msg.welcome;
      base.Show();
    }
    #endregion

    #region Button
    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    #endregion

    #region MenuItems
    private void ToolStripMenuItem2_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    #endregion


    #region Button Event
    /// <summary>
    /// Enables only direct children of the form whose exact type is Button; subclasses and controls
    /// nested in containers are skipped.
    /// </summary>
    private void EnableAllButtons()
    {
      foreach (Control Ctl in this.Controls)
      {
        if (Ctl.GetType() == typeof(Button))
        {
          Ctl.Enabled = true;
        }
      }
    }
    private void DisableAllButtons()
    {
    }
    #endregion
  }
}
