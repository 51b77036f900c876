/*
 * Holds the program's shared settings and UI messages as static state. A SettingItemType instance
 * is filled by reflection from a properties file of "[Name]value" lines and is written back in the
 * same format. MessageListClass fills its string properties from an embedded message text chosen
 * by language, and that choice also sets the shared font name. Language keeps the current language
 * code, which defaults from the current culture. Item must be loaded before its values are read,
 * and Msg.Load must run before any message or fontName is used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms; // Reference required. "FolderBrowserDialog"

using System.Management;      // Reference required. "ManagementClass"
using System.Globalization;
    
namespace TALLEVIO
{
    static public class Settings
    {
        /// <summary>
        /// Shared settings instance, filled only when Load, Load(folder) or LoadIfNotLoaded is
        /// called on it.
        /// </summary>
        public static SettingItemType Item = new SettingItemType();
        public static SettingItemType PreviousItem;
        
        const string propertyFileName = "Properties.txt";
        static string[] messageFileName = { "MessageEng.txt", "MessageJpn.txt", "MessageChn.txt" };
        
        /// <summary>
        /// Shared message set; its properties stay null until Load(language) has run.
        /// </summary>
        public static MessageListClass Msg = new MessageListClass();
        /// <summary>
        /// Set as a side effect of MessageListClass.Load, so it is null until messages have been
        /// loaded.
        /// </summary>
        public static string fontName;

        public class SettingItemBase
        {
            /// <summary>
            /// Overwrites the file with one "[Name]value" line per public property, found by
            /// reflection; a null value is written as an empty value, e.g. "[rootUrl]".
            /// </summary>
            protected void SaveSettings(string propertyFilePathName)
            {
                using (StreamWriter fileOut = new StreamWriter(propertyFilePathName, false, Encoding.UTF8))
                {
                    System.Reflection.PropertyInfo[] p = GetType().GetProperties();

                    foreach (System.Reflection.PropertyInfo pi in p)
                    {
                        string str = "[" + pi.Name + "]" + pi.GetValue(this, null);

                        fileOut.WriteLine(str);
                    }

                    fileOut.Close();
                }
            }

            /// <summary>
            /// Returns false without touching any property when the file is missing, and true
            /// otherwise, even if no line matched.
            /// </summary>
            protected bool LoadSettings(string propertyFilePathName)
            {
                if (!File.Exists(propertyFilePathName))
                    return false;

                using (StreamReader fileIn = new StreamReader(propertyFilePathName, Encoding.UTF8))
                {
                    while (!fileIn.EndOfStream)
                    {
                        string line = fileIn.ReadLine();

                        // The name is taken as the text between the first character and the first
                        // "]", so each line is expected to begin with "[".
                        int p = line.IndexOf("]");

                        if (p >= 0)
                        {
                            // The value is everything after the first "]", so a value may itself
                            // contain "]" characters.
                            var propName = line.Substring(1, p - 1);

                            var valueString = line.Substring(p + 1);

                            // Unknown names are skipped. SetValue passes a string, so this only
                            // suits string-typed properties, which is all SettingItemType
                            // declares.
                            var pi = GetType().GetProperty(propName);
                            if (pi != null)
                                pi.SetValue(this, valueString, null);
                        }
                    }

                    fileIn.Close();
                }

                return true;
            }
        }

        public class SettingItemType : SettingItemBase
        {
            // Publicly available as a Settings static member
            public string[] instructionNameKeys; // List of instructions that the splicer can perform.
            /// <summary>
            /// The arrays are not saved directly; Save joins each one into its matching ...Raw
            /// property with "|", and LoadProperty splits it back.
            /// </summary>
            public string[] dcInstNameKeys;      // List of the D.C. delivery instructions that the program can perform.

            string propertyFileFolder;
            /// <summary>
            /// Set only by LoadProperty, so it records whether the last load found the properties
            /// file.
            /// </summary>
            bool loaded = false;

            public bool IsLoaded()
            {
                return this.loaded;
            }

            // Properties
            // Property type
            public string appVersion { set; get; }
            public string folderName { get; set; }
            public string targetModelName { get; set; }
            public string language { get; set; }
            public string menuTitle { get; set; }
            public string instructionNameKeysRaw { get; set; }
            public string dcInstNameKeysRaw { get; set; }
            public string dataConnectionInstallName { get; set; }
            public string manualModelName { get; set; }
            public string manualLanguage { get; set; }
            public string manualVersion { get; set; }
            public string settingDataFile { get; set; }         // Name of the file listing set data
            public string manualFileSplicer { get; set; }       // File name. Manual file name for the correct usage of the splicer.
            public string manualFileDCInst { get; set; }        // File name. Manual file name for D.C. delivery instructions.
            public string rootUrl { get; set; }
            public string locationVersionInfo { get; set; }
            public string folderTop { get; set; }
            public string titleOfApplication { get; set; }

            //Methods
            public SettingItemType()
            {
                loaded = false;
            }

            public string GetRootUrl()
            {
                // A missing or empty rootUrl falls back to the built-in service address.
                if (rootUrl == null || rootUrl == "")
                    return "https://updates.example/_dataservice";
                else
                    return rootUrl;
            }

            public string UrlVersionInfo()
            {
                // Plain concatenation, so locationVersionInfo must carry any separator it needs
                // after the root URL.
                return GetRootUrl() + locationVersionInfo;
            }

            public void Save()
            {
                // The path is built from folderTop, a loaded property, not from the folder the
                // file was read from.
                string effPath = this.folderTop + @"\" + propertyFileName;

                
                // Both arrays must be non-null before Save; for example {"A","B","C"} becomes
                // "A|B|C", and an empty array becomes "".
                if (this.instructionNameKeys.Length > 0)
                {
                    this.instructionNameKeysRaw = this.instructionNameKeys[0];
                    for (int i = 1; i < this.instructionNameKeys.Length; i++ )
                    {
                        this.instructionNameKeysRaw += "|" + this.instructionNameKeys[i];
                    }
                }
                else
                {
                    this.instructionNameKeysRaw = "";
                }

                if (this.dcInstNameKeys.Length > 0)
                {
                    this.dcInstNameKeysRaw = this.dcInstNameKeys[0];
                    for (int i = 1; i < this.dcInstNameKeys.Length; i++)
                    {
                        this.dcInstNameKeysRaw += "|" + this.dcInstNameKeys[i];
                    }
                }
                else
                {
                    this.dcInstNameKeysRaw = "";
                }

                // Runs after the joins so the file holds the current array contents.
                SaveSettings(effPath);
            }

            void LoadProperty(string path)
            {
                // Cleared first so the file's own [language] line, if present, is the only source
                // of the value.
                language = "";

                // The file is read fully, so any value it holds, including appVersion, is set
                // before the steps below.
                loaded = LoadSettings(path);

                if (loaded)
                {
                    var appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

                    if (this.appVersion == null)
                    {
                        this.appVersion = "";
                    }

                    // The appVersion stored in the file is always replaced by the running
                    // assembly's version.
                    this.appVersion = appVersion;

                    // There is a string to set immediately after loading the settings file.
                    this.instructionNameKeys = this.instructionNameKeysRaw.Split('|');
                    // Both ...Raw entries must be present in the file, since Split is called on
                    // them; an empty raw value gives a one-element array holding "", not an empty
                    // array.
                    this.dcInstNameKeys = this.dcInstNameKeysRaw.Split('|');
                }
            }

            public void Load()
            {
                string appfpath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                // The properties file is looked for in the parent of the executable's folder, for
                // example C:\App\bin\TALLEVIO.exe reads C:\App\Properties.txt.
                string topFolder = Directory.GetParent(appfpath).FullName;

                // Let the folder with the html files be the top.
                this.propertyFileFolder = topFolder;

                LoadProperty(this.propertyFileFolder + @"\" + propertyFileName);
            }

            public void Load(string _propertyFileFolder)
            {
                this.propertyFileFolder = _propertyFileFolder;

                LoadProperty(this.propertyFileFolder + @"\" + propertyFileName);
            }

            public void LoadIfNotLoaded()
            {
                // A missing file leaves loaded false, so each later call searches the executable's
                // parent folder again.
                if (!loaded)
                    Load();
            }

            public void TestSave()
            {
                // Writes to TestResult.txt in the current working directory, in the same
                // "[Name]value" format as SaveSettings.
                using (StreamWriter w = File.CreateText("TestResult.txt"))
                {
                    System.Reflection.PropertyInfo[] p = GetType().GetProperties();

                    foreach (System.Reflection.PropertyInfo pi in p)
                    {
                        string str = "[" + pi.Name + "]" + pi.GetValue(this, null);

                        w.WriteLine(str);
                    }

                    w.Close();
                }
            }
        }

        // MessageForm message out. Language change. Manual switching.
        public class Language
        {
            static string defaultLanguage
            {
                get
                {
                    // A ja-JP culture reports this English name; any other culture, including
                    // Chinese, falls back to "ENG".
                    return (CultureInfo.CurrentCulture.EnglishName.Equals("Japanese (Japan)")) ? "JPN" : "ENG";
                }
            }

            /// <summary>
            /// Evaluated once when the type is first used, so later culture changes have no effect
            /// until Set is called.
            /// </summary>
            static string languageCaption_ = Language.defaultLanguage;

            /// <summary>
            /// The comparison is case-sensitive, while MessageListClass.Load upper-cases its
            /// language argument, so "jpn" loads Japanese messages but IsJapanese returns false for
            /// it.
            /// </summary>
            static public bool IsJapanese { get { return (Language.Caption == "JPN"); } }
            static public string Caption { get { return languageCaption_; } }
            /// <summary>
            /// No check is made; any string is stored as given.
            /// </summary>
            static public void Set(string _caption) { languageCaption_ = _caption; }
        }

        public class MessageListClass
        {
            #region Messages for selecting a device to upgrade
            public string forModelNameHead { get; set; }
            public string forModelNameTail { get; set; }
            public string buttonTitleA { get; set; }
            public string buttonTitleB { get; set; }
            public string buttonTitleC_Install { get; set; }
            public string buttonTitleC_Uninstall { get; set; }
            public string buttonTitleD { get; set; }
            #endregion

            #region In CmdInstallSH.cs
            public string titleSplicerUtilitySoftware { get; set; }
            public string doYouWantToDownloadDC { get; set; }
            public string licenseAgreement { get; set; }
            public string failedToDownloadSoftware { get; set; }
            public string newVersionOfThisSoftware1 { get; set; }
            public string newVersionOfThisSoftware2 { get; set; }
            public string installationFinished { get; set; }
            public string uninstallationFinished { get; set; }

            public string welcome { get; set; }

            public string cannotDownloadTheData { get; set; }

            #endregion

            // In Downloader.cs
            public string internetConnectionConfirmed { get; set; }
            public string noInternetConnection { get; set; }
            public string fileNotFound { get; set; }

            // In MainForm.cs
            public string installed { get; set; }
            public string notInstalled { get; set; }
            public string fusionSplicerUtility { get; set; }
            public string uninstallation { get; set; }
            public string dataConnection { get; set; }
            public string usbDriver { get; set; }
            public string btnUninstall { get; set; }
            public string btnExit { get; set; }


            // In MessageForm.cs
            public string accept { get; set; }
            public string decline { get; set; }
            public string cancel { get; set; }
            public string continueMsg { get; set; }

            // In Downloader.cs (MessageForm)
            public string downloadingTheData { get; set; }

            // Arbitrary (additional) message.
            public string formContinueMessage { get; set; }     

            public void Load(string language)
            {
                // Set the menu display language here
                string messageTextAll;

                // The match ignores case; any value other than JPN or CHN selects the English text
                // and Arial, and a null language throws here.
                if (language.ToUpper() == "JPN")
                {
                    fontName = "Meiryo UI";
                    messageTextAll = TALLEVIO.Properties.Resources.MessageJpn;
                }
                else if (language.ToUpper() == "CHN")
                {
                    fontName = "Microsoft YaHei UI";
                    messageTextAll = TALLEVIO.Properties.Resources.MessageChn;
                }
                else
                {
                    fontName = "Arial";
                    messageTextAll = TALLEVIO.Properties.Resources.MessageEng;
                }

                // Only "\r\n" is treated as a line break, so the resource text must use CRLF
                // endings.
                string[] strArray = messageTextAll.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                System.Reflection.PropertyInfo bufferProp = null;

                foreach (string str in strArray)
                {
                    int p = str.IndexOf("]");

                    if (p >= 0)
                    {
                        var propName = str.Substring(1, p - 1);
                        var valueString = str.Substring(p + 1);
                        var pi = GetType().GetProperty(propName);
                        if (pi != null)
                            pi.SetValue(this, valueString, null);

                        // Remembers the property just set so that following lines without "]"
                        // continue it; an unknown name stores null, so its continuation lines are
                        // dropped.
                        bufferProp = pi;
                    }
                    else if (bufferProp != null)
                    {
                        // Continuation lines are appended with a CRLF, e.g. "[welcome]Hello"
                        // followed by "World" gives welcome = "Hello\r\nWorld".
                        bufferProp.SetValue(this, ((string)bufferProp.GetValue(this, null)) + "\r\n" + str, null);
                    }
                }
            }
        }
    }
}
