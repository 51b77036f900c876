/*
 * Finds which update packages apply to this machine by downloading a version XML file and matching
 * its Update entries against the configured model, language and OS bitness. GetUpdateInformation
 * refreshes installed-app registry keys, checks for a network, and starts the asynchronous
 * download. DownloadXml_DownloadDone then parses the result, replaces the utility, data-connection
 * and USB-driver records, and reports each outcome through InformationReceived. The three records
 * are swapped whole under LockObj, and each record's isChecked flag marks whether a matching entry
 * has been found in the current pass.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using System.Net.NetworkInformation;

namespace TALLEVIO
{
    public class VersionManagerClass
    {
        /// <summary>
        /// Guards the swaps of the three package records and the read of model and language from
        /// settings.
        /// </summary>
        object                                                 LockObj;
 

        //EventHandler
        public event Action<StInstallationPackageInfo, string> InformationReceived;

        /// <summary>
        /// No separator is inserted between directory and file name here, unlike
        /// GetCompleteFileLocation; the record used is whatever dcInstaller_ holds at the time of
        /// the call.
        /// </summary>
        public string             UrlDCInstaller                { get { return Settings.Item.GetRootUrl() + dcInstaller_.directory + dcInstaller_.fileName; } }
        public string             UrlUsbDriverInstaller         { get { return Settings.Item.GetRootUrl() + usbInstaller_.directory + usbInstaller_.fileName; } }


        /// <summary>
        /// One update package: fields filled by ParseXML from an Update element, plus the local
        /// uninstall registry key and a flag marking a match in the current pass.
        /// </summary>
        public class StInstallationPackageInfo
        {
            public bool                     isChecked;                       //values is valid or invalid.
            public byte[]                   rawFileImage;
            public RegistryKey              uninstallAppKey;      // install or not.

            public string                   date;                  // yyyy-mm-dd  =>  new DateTime(year,month,day).ToString();)
            public string                   version;               //"25.5.1"

            public string                   fileSize;              //server file MB

            public string                   directory;             // relative directory
            public string                   directory2;            //relative directory 2
            public string                   fileName;              //PS45_2.20.1.000.zip
            public string                   filenameMsg;           //2.20.1
            public string                   dotNetMinVer;          // dotnet version
            public string                   dotNetInstaller;       // dotnet version installer
            public string                   vcredistVer;           // vcredist version
            public string                   vcredistInstaller;     // vcredist version installer

            public string                   notice;

            /// <summary>
            /// Reads DisplayVersion from the uninstall key. Returns null when no key is set or the
            /// value is absent, because ToString on a missing value throws and is caught.
            /// </summary>
            public string                   installedVersion
            {
                get 
                {
                    try
                    {
                        if (             null != uninstallAppKey)
                            return       uninstallAppKey.GetValue("DisplayVersion").ToString(); 
                    }catch (Exception)
                    {
                        
                    }
                    return null;
                }
            }

            public string                       GetCompleteFileLocation()
            {
                // Unlike the Url properties, this inserts a slash between directory and fileName.
                return                               Settings.Item.GetRootUrl() + directory + "/" + fileName;
            }

            /// <summary>
            /// Fills fields from one Update element's date attribute and mk-prefixed children, with
            /// a missing optional child becoming an empty string. Returns true and stops early when
            /// the date attribute or mk:version is missing, leaving later fields untouched.
            /// Otherwise it returns false.
            /// </summary>
            public bool                         ParseXML(XmlNode node, XmlNamespaceManager nameSpaceManager)
            {
                var                    nodeDate                              = node.SelectSingleNode("@date", nameSpaceManager);
                if (null != nodeDate)
                {
                    string                              dateStr              = nodeDate.InnerText;
                    // Takes characters 0–3 as year, 5–6 as month and 8–9 as day, so any
                    // one-character separator works. A shorter or non-numeric value throws out of
                    // ParseXML. The stored text is the DateTime's culture-dependent default
                    // ToString, which includes a time part.
                    DateTime                            realDate             = new DateTime(int.Parse(dateStr.Substring(0, 4)), int.Parse(dateStr.Substring(5, 2)), int.Parse(dateStr.Substring(8, 2)));
                    this.date                            = realDate.ToString();
                }
                else
                {
                    return true;
                }

                var                     nodeFileName     = node.SelectSingleNode("mk:file-name", nameSpaceManager);
                if (null != nodeFileName)
                {
                    this.fileName                        = nodeFileName.InnerText;
                }
                else
                {
                    this.fileName                        = "";
                }

                var                     nodeFileNameUi   = node.SelectSingleNode("mk:file-name-fjm", nameSpaceManager);
                if (null != nodeFileNameUi)
                {
                    this.filenameMsg                      = nodeFileNameUi.InnerText;
                }
                else
                {
                    this.filenameMsg                      = "";
                }

                var                     nodeDirectory    = node.SelectSingleNode("mk:directory", nameSpaceManager);
                if (null != nodeDirectory)
                {
                    this.directory                       = nodeDirectory.InnerText;
                }
                else
                {
                    this.directory                       = "";
                }

                var                     nodeDirectory2   = node.SelectSingleNode("mk:directory2", nameSpaceManager);
                if (null != nodeDirectory2)
                {
                    this.directory2                      = nodeDirectory2.InnerText;
                }
                else
                {
                    this.directory2                      = "";
                }

                
                // Version is required: without it the method returns true before file size,
                // runtime prerequisites and notice are read.
                var                     nodeVersion     = node.SelectSingleNode("mk:version", nameSpaceManager);
                if (null != nodeVersion)
                {
                    this.version                         = nodeVersion.InnerText;
                }else
                {
                    return                               true;
                }

                var                     nodeSize         = node.SelectSingleNode("mk:file-size", nameSpaceManager);
                if (null != nodeSize)
                {
                    this.fileSize                        = nodeSize.InnerText;
                }
                else
                {
                    this.fileSize                        = "";
                }


                var                     nodeDotnetVer     = node.SelectSingleNode("mk:dotnet-ver", nameSpaceManager);
                if (null != nodeDotnetVer)
                {
                    this.dotNetMinVer                     = nodeDotnetVer.InnerText;
                }
                else
                {
                    this.dotNetMinVer                     = "";
                }

                var                     nodeDotnetInst   = node.SelectSingleNode("mk:dotnet-inst", nameSpaceManager);
                if (null != nodeDotnetInst)
                {
                    this.dotNetInstaller                 = nodeDotnetInst.InnerText;
                }
                else
                {
                    this.dotNetInstaller                 = "";
                }

                var                     nodeVrdVer       = node.SelectSingleNode("mk:vcredist-ver", nameSpaceManager);
                if (null != nodeVrdVer)
                {
                    this.vcredistVer                     = nodeVrdVer.InnerText;
                }
                else
                {
                    this.vcredistVer                     = "";
                }

                var                     nodeVrdInst      = node.SelectSingleNode("mk:vcredist-inst", nameSpaceManager);
                if (null != nodeVrdInst)
                {
                    this.vcredistInstaller               = nodeVrdInst.InnerText;
                }
                else
                {
                    this.vcredistInstaller               = "";
                }

                // < added on 2021.03.25 >
                var                      noticeInfo      = node.SelectSingleNode("mk:information", nameSpaceManager);
                if (null != noticeInfo)
                {
                    this.notice                          = noticeInfo.InnerText;
                }
                else
                {
                    this.notice                          = "";
                }
                // </ added on 2021.03.25 >


                return                                    false;
            }

        }

       /// <summary>
       /// These public fields give unlocked access to the same records that the locked properties
       /// below return.
       /// </summary>
       public       StInstallationPackageInfo           utility_;
       public       StInstallationPackageInfo           dcInstaller_;
       public       StInstallationPackageInfo           usbInstaller_;
        /// <summary>
        /// Returns the current reference under LockObj. DownloadXml_DownloadDone replaces records
        /// whole, so a caller gets the record as it stood at one swap.
        /// </summary>
        public StInstallationPackageInfo utility
        {
            get
            {
                StInstallationPackageInfo              retInfo;
                lock (LockObj)
                {
                    retInfo                            = utility_;
                }
                return                                 retInfo;
            }
        }
        public StInstallationPackageInfo dcInstaller
        {
            get
            {
                StInstallationPackageInfo              retInfo;
                lock (LockObj)
                {
                    retInfo                            = dcInstaller_;
                }
                return                                 retInfo;
            }
        }
        public StInstallationPackageInfo usbInstaller
        {
            get
            {
                StInstallationPackageInfo              retInfo;
                lock (LockObj)
                {
                    retInfo                            = usbInstaller_;
                }
                return                                 retInfo;
            }
        }

        DownLoad                                    DownloadXml;

        public VersionManagerClass()
        {
            // Settings must be loaded before the root URL, model and language lookups this class
            // makes.
            Settings.Item.LoadIfNotLoaded();

            LockObj = new object();

            DownloadXml                               = new DownLoad();
            DownloadXml.DownloadDone                 += DownloadXml_DownloadDone;
            utility_ = new StInstallationPackageInfo();
            dcInstaller_ = new StInstallationPackageInfo();
            // Empty records ensure the fields and properties are never null before the first check
            // completes.
            usbInstaller_ = new StInstallationPackageInfo();

            utility_.isChecked = false;
            dcInstaller_.isChecked = false;
            usbInstaller_.isChecked = false;
        }

        /// <summary>
        /// Writes into the current utility_ record in place, outside LockObj, and leaves isChecked
        /// unchanged.
        /// </summary>
        public void SetFirmwareInfo(String fileName, String versionName, String fileSize, String dateStr)
        {
            utility_.fileName = fileName;
            utility_.version = versionName;
            utility_.fileSize = fileSize;
            utility_.date = dateStr;
        }

        void VersionManager_InformationReceived(StInstallationPackageInfo ui, String msg)
        {

        }
        /// <summary>
        /// Cancelling an in-flight XML download makes DownLoad report null, which
        /// DownloadXml_DownloadDone turns into the cannot-download message.
        /// </summary>
        public void StopIfBusy()
        {
            if(null != DownloadXml)
                DownloadXml.StopIfBusy();
        }
        /// <summary>
        /// Refreshes the registry keys on the current USB and data-connection records. Run it
        /// before a download so DownloadXml_DownloadDone can carry those keys into the new records.
        /// </summary>
        public void UpdateInformationOfInstalledApps()
        {
            //< For USB driver >
            usbInstaller_.uninstallAppKey                                          = Function.GetUninstallAppKey("SelnodorUsbDv", false);
            

            //< For Data Connection and Dot NET >
            {
                // Tries each name in Constant.FORCE_UNINSTALL_DC in order and keeps the first key
                // found.
                foreach (var                     dcApp in Constant.FORCE_UNINSTALL_DC)
                {
                    dcInstaller_.uninstallAppKey                            = Function.GetUninstallAppKey(dcApp, true);
                    if (null != dcInstaller_.uninstallAppKey)
                        break;
                }
                // Only when no listed name matched does it fall back to the install name in
                // settings, first storing a fixed default name there if that setting is null or
                // empty.
                if (null == dcInstaller_.uninstallAppKey)
                {
                    if ((null == Settings.Item.dataConnectionInstallName) || (Settings.Item.dataConnectionInstallName == ""))
                        Settings.Item.dataConnectionInstallName = "Data Connection For 45 Series";

                    dcInstaller_.uninstallAppKey                                    = Function.GetUninstallAppKey(Settings.Item.dataConnectionInstallName, true);
                }
            }
            //< For Data Connection and Dot NET >
        }
        /// <summary>
        /// Starts one check: clears isChecked on the current records, refreshes installed-app keys,
        /// and then either reports no connection at once or starts the XML download whose
        /// completion arrives in DownloadXml_DownloadDone.
        /// </summary>
        public void GetUpdateInformation()
        {
            
            utility_.isChecked                   = false;
            dcInstaller_.isChecked               = false;
            usbInstaller_.isChecked               = false;

           
            UpdateInformationOfInstalledApps();     //< Update installed Applications


            // With no network, InformationReceived is raised directly, so a subscriber must
            // already be attached.
            bool network_status = NetworkInterface.GetIsNetworkAvailable();
            if (network_status == false)
            {
                InformationReceived(utility_, Settings.Msg.noInternetConnection);
                return;
            }

            
            
            // If the download cannot be started, StartDownloadingData_ToMemory returns true and no
            // DownloadDone follows, so no InformationReceived is raised for this check.
            DownloadXml.StartDownloadingData_ToMemory(Settings.Item.UrlVersionInfo());
        }


        /// <summary>
        /// Parses the downloaded version XML and picks, for each package kind, the first Update
        /// entry whose model attribute fits this machine. Each match becomes a new record that
        /// replaces the old one under LockObj and is reported through InformationReceived. Null
        /// data, a malformed document or an entry without a model attribute ends with a single
        /// failure message.
        /// </summary>
        void DownloadXml_DownloadDone(byte[] obj)
        {
            XmlDocument XmlDoc = new XmlDocument();
            // Flags are cleared again so only matches from this document count.
            utility_.isChecked   = false;
            dcInstaller_.isChecked   = false;
            usbInstaller_.isChecked   = false;
            if (null == obj)
            {
                InformationReceived(utility_, Settings.Msg.cannotDownloadTheData);
                return;
            }

            try
            {
                XmlNamespaceManager NameSpace = new XmlNamespaceManager(XmlDoc.NameTable);
                XmlDoc.Load(new System.IO.MemoryStream(obj));
                // Registers the mk prefix used by every XPath query here and in ParseXML; elements
                // are found only if they are in that namespace URI.
                NameSpace.AddNamespace("mk", "elnozo");

                XmlNodeList XmlNodes = XmlDoc.SelectNodes("/mk:UpdateInformation/mk:Update", NameSpace);



                //< make a condition to select.>
                String osVer = InstallationManager.Is64BitOS() ? "64" : "32";
                //< make a condition to select.>

                string                      reqModel;
                string                      reqLanguage;

                // Model and language are read once per document, so every entry is compared
                // against the same values.
                lock (LockObj)
                {
                    reqModel = Settings.Item.targetModelName;
                    reqLanguage = Settings.Item.language;
                }

                foreach (XmlNode Node in XmlNodes)
                {
                    XmlNode CheckDesc = Node.SelectSingleNode("@model", NameSpace);
                    if (null == CheckDesc)
                    {
                        InformationReceived(utility_, "Failed to receive information from the site");
                        return;
                    }
                    // The model attribute is an underscore-separated key: the package kind, then
                    // selectors, where XX matches anything. For example, DCINST_XX_64_XX matches
                    // any model and language on a 64-bit OS. An attribute with too few parts
                    // throws, and the catch reports failure.
                    string[]                    nodeValues  = CheckDesc.InnerText.Split('_');

                    //Select Unique Program.<Utility>
                    if (nodeValues[0] == "UTILITY" && (utility_.isChecked == false))
                    {
                        // Only reached while utility_.isChecked is false, so the first matching
                        // UTILITY entry wins and later ones are skipped.
                        if ((nodeValues[1] == reqModel || nodeValues[1] == "XX") &&
                            (nodeValues[2] == osVer || nodeValues[2] == "XX") &&
                            (nodeValues[3] == reqLanguage || nodeValues[3] == "XX"))
                        {
                            StInstallationPackageInfo               newUtilityInfo  = new StInstallationPackageInfo();
                            newUtilityInfo.ParseXML(Node, NameSpace);

                            newUtilityInfo.rawFileImage                            = null;
                            newUtilityInfo.isChecked                                       = true;
                            // The utility's directory gets a subfolder chosen by the installed
                            // .NET runtime, so its download path differs by runtime.
                            newUtilityInfo.directory                                         += (InstallationManager.IsDotNetVersion4x()) ? "DotNet4x/" : "DotNet35/";
                            lock (LockObj)
                            {
                                utility_                                     = newUtilityInfo;
                            }
                            InformationReceived(newUtilityInfo, Settings.Msg.internetConnectionConfirmed);

                        }
                    }
                    //Select Data connection.
                    else if (nodeValues[0] == "DCINST" && (dcInstaller_.isChecked == false))
                    {
                        if ((nodeValues[1] == reqModel || nodeValues[1] == "XX") &&
                            (nodeValues[2] == osVer || nodeValues[2] == "XX") &&
                            (nodeValues[3] == reqLanguage || nodeValues[3] == "XX"))
                        {
                            StInstallationPackageInfo               newDataconnInfo                 = new StInstallationPackageInfo();
                            
                            newDataconnInfo.ParseXML(Node, NameSpace);

                            newDataconnInfo.rawFileImage            = null;
                            newDataconnInfo.isChecked               = true;
                            // The installed-app key found by UpdateInformationOfInstalledApps is
                            // carried over, because the new record replaces the one that held it.
                            newDataconnInfo.uninstallAppKey         = dcInstaller_.uninstallAppKey;

                            lock(LockObj)
                            {
                                dcInstaller_ = newDataconnInfo;
                            }

                            InformationReceived(newDataconnInfo, Settings.Msg.internetConnectionConfirmed);

                        }
                    }
                    //Select USB Driver
                    else if (nodeValues[0] == "FJKUSBDV" && (usbInstaller_.isChecked == false))
                    {
                        // USB driver keys order the selectors differently: OS bitness, then model,
                        // with no language part. FJKUSBDV_32_XX matches any model on a 32-bit OS.
                        if ((nodeValues[1] == osVer   || nodeValues[1] == "XX") &&
                            (nodeValues[2] == reqModel   || nodeValues[2] == "XX")    
                            )
                        {
                            StInstallationPackageInfo               newUsbdriverInfo                = new StInstallationPackageInfo();
                            newUsbdriverInfo.ParseXML(Node, NameSpace);
                            newUsbdriverInfo.rawFileImage           = null;
                            newUsbdriverInfo.isChecked              = true;
                            newUsbdriverInfo.uninstallAppKey        = usbInstaller_.uninstallAppKey;   //< save
                            lock (LockObj)
                            {
                                usbInstaller_                       = newUsbdriverInfo;
                            }

                            InformationReceived(newUsbdriverInfo, Settings.Msg.internetConnectionConfirmed);

                        }
                    }

                }
            }catch(Exception)
            {
                    // Any exception, including one thrown by an InformationReceived handler inside
                    // the loop, ends here. Records already swapped in stay in place.
                    InformationReceived(utility_, "Failed to receive information from the site");
                    return;
            }

            //< notify NotSupported
            if (utility_.isChecked == false && dcInstaller_.isChecked == false)
            {
                // A missing USB driver alone is not reported; this message goes out only when
                // neither the utility nor the data connection matched.
                InformationReceived(utility_, "Information not available");        
            }
            //< ~notify NotSupported
        }


        //* Model name 과 맞는 ver 정보가 없을때, Utility Program 이 version 값을 가지고 있지 않은 경우 invalid 하다고 처리하기 위하여 사용된다.
        public Boolean IsVersionDataBroken(String version)
        {
            // Returns true for null, for empty, or when the first character is not a digit.
            if (null == version)
                return true;
            if (version.Length == 0)
                return true;
            // Only the first character is checked: 25.5.1 passes, while v2.1 counts as broken.
            if ("0123456789".IndexOf(version[0]) < 0)
                return true;

            return false;
        }



    }
}
