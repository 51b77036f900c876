/*
 * Installs and indexes PDF manuals kept in two subfolders of the configured top folder. Install
 * merges the supplied "<caption>file" keys into the settings, copies PDFs from the Instructions
 * folder under the executable's parent folder into those subfolders, and rebuilds the splicer and
 * dcInst lists with one FileInfoT per key. FileInfoT resolves a key to the newest matching file
 * and reads model, language and version from its underscore-separated name. LoadSettings rebuilds
 * the same lists from the current settings without copying anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using TALLEVIO.Properties;

namespace TALLEVIO
{
    public static class Manual
    {
        private const string topFolderName = "Data";
        /// <summary>
        /// Manuals live in folderTop\Instructions\SPLICER and folderTop\Instructions\DCINST, and
        /// only .pdf files are copied or matched.
        /// </summary>
        private const string folderNameInstruction = "Instructions";
        private const string folderNameInstructionDCInst = "DCINST";
        private const string folderNameInstructionSplicer = "SPLICER";
        private const string manualExtension = ".pdf";

        /// <summary>
        /// One FileInfoT per key, in key order; null until LoadSettings or Install runs.
        /// </summary>
        public static List<FileInfoT> splicer = null;
        public static List<FileInfoT> dcInst = null;
        public static List<FileInfoT> sourceSplicer = null;
        public static List<FileInfoT> sourceDCInst = null;

        /// <summary>インストール先フォルダ</summary>
        public static string folderInstallTo { get; private set; }

        /// <summary>
        /// キーからキャプションとファイル名を取り出す（"&lt;キャプション&gt;ファイル名"の形式）
        /// </summary>
        /// <param name="key"></param>
        /// <returns>[0]:キャプション、[1]:ファイル名</returns>
        public static string[] ExtractInstructionName(string key)
        {
            // Only the first '<' and the first '>' count: "<Guide>SP100_EN" gives caption "Guide"
            // and name "SP100_EN", "<>abc" gives an empty caption, and "a>b<c", where '>' comes
            // first, falls to the else branch.
            int start = key.IndexOf('<');
            int end = key.IndexOf('>');
            string[] name = new string[2];
            if (start >= 0 && start < end)
            {   //"<キャプション>ファイル名"の形式
                name[0] = key.Substring(start + 1, end - start - 1);
                name[1] = key.Substring(end + 1);
            }
            else
            {   //キャプション無し
                // Without a caption the whole key serves as both caption and file name.
                name[0] = key;
                name[1] = key;
            }
            return name;
        }

        /// <summary>
        /// 設定値からマニュアル情報読み込み
        /// </summary>
        public static void LoadSettings()
        {
            // Each key's name gets "*.pdf" appended, so SetFileData picks the newest match and
            // throws if a key matches no file.
            splicer = FileInfoT.SetFileDataAll(Settings.Item.folderTop + "\\" + folderNameInstruction + "\\" + folderNameInstructionSplicer, "*" + manualExtension, Settings.Item.instructionNameKeys);
            dcInst = FileInfoT.SetFileDataAll(Settings.Item.folderTop + "\\" + folderNameInstruction + "\\" + folderNameInstructionDCInst, "*" + manualExtension, Settings.Item.dcInstNameKeys);
            // The first key's file becomes the settings' manual file, so each key array needs at
            // least one entry or indexing [0] throws.
            Settings.Item.manualFileSplicer = splicer[0].fileName;
            Settings.Item.manualFileDCInst = dcInst[0].fileName;
        }

        /// <summary>
        /// フォルダ内ファイルコピー
        /// </summary>
        /// <param name="sourceFolder">コピー元フォルダ</param>
        /// <param name="destFolder">コピー先フォルダ</param>
        /// <param name="extension">拡張子（nullの場合は全ファイル）</param>
        public static void CopyFiles(string sourceFolder, string destFolder, string extension)
        {
            if (!Directory.Exists(destFolder))
                Directory.CreateDirectory(destFolder);
            // Only files directly in sourceFolder are copied; subfolders are not walked.
            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                // The file's extension is lower-cased before comparing, so "A.PDF" matches ".pdf",
                // but the extension argument itself must be lower case; existing destination files
                // are overwritten.
                if (extension == null || Path.GetExtension(file).ToLower() == extension)
                    File.Copy(file, destFolder + "\\" + Path.GetFileName(file), true);
            }
        }

        /// <summary>
        /// キー再構築（既存キーに無いファイル名のキーを追加）
        /// </summary>
        /// <param name="srcInstKeys">追加元キー</param>
        /// <param name="destInstKeys">既存キー</param>
        /// <returns></returns>
        private static string[] RebuildKeys(string[] srcInstKeys, string[] destInstKeys)
        {
            // Existing keys keep their order and captions, and a source key is appended only when
            // no existing key has the same file-name part: existing ["<A>m1"] and source ["<B>m1",
            // "<C>m2"] give ["<A>m1", "<C>m2"].
            List<string> keys = destInstKeys.ToList();
            foreach (string srcKey in srcInstKeys)
            {
                bool found = false;
                // Matching checks destInstKeys, not the growing list, so two identical new source
                // keys are both appended.
                foreach (string destKey in destInstKeys)
                {
                    if (ExtractInstructionName(destKey)[1] == ExtractInstructionName(srcKey)[1])
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    keys.Add(srcKey);
            }
            return keys.ToArray();
        }

        /// <summary>
        /// マニュアルインストール
        /// </summary>
        /// <param name="instructionNameKeys"></param>
        /// <param name="dcInstNameKeys"></param>
        public static void Install(string[] instructionNameKeys, string[] dcInstNameKeys)
        {
            // With settings already loaded, LoadSettings resolves the current keys against the
            // installed files before the new keys are merged in; otherwise the supplied keys
            // replace the settings outright.
            if (Settings.Item.IsLoaded())
            {   //設定値読み込み済み
                LoadSettings();
                Settings.Item.instructionNameKeys = RebuildKeys(instructionNameKeys, Settings.Item.instructionNameKeys);
                Settings.Item.dcInstNameKeys = RebuildKeys(dcInstNameKeys, Settings.Item.dcInstNameKeys);
            }
            else
            {
                Settings.Item.instructionNameKeys = instructionNameKeys;
                Settings.Item.dcInstNameKeys = dcInstNameKeys;
            }
            string exeFolder = Path.GetDirectoryName(Application.ExecutablePath);
            // Sources come from the parent of the executable's folder: an executable in C:\App\bin
            // reads from C:\App\Instructions\SPLICER and C:\App\Instructions\DCINST.
            string sourceTop = Directory.GetParent(exeFolder).FullName;
            string destSplicer = Settings.Item.folderTop + "\\" + folderNameInstruction + "\\" + folderNameInstructionSplicer;
            CopyFiles(sourceTop + "\\" + folderNameInstruction + "\\" + folderNameInstructionSplicer, destSplicer, manualExtension);
            string destDCInst = Settings.Item.folderTop + "\\" + folderNameInstruction + "\\" + folderNameInstructionDCInst;
            CopyFiles(sourceTop + "\\" + folderNameInstruction + "\\" + folderNameInstructionDCInst, destDCInst, manualExtension);
            // The lists are rebuilt from the destination folders after copying, using the merged
            // keys, so newly copied manuals are found.
            splicer = FileInfoT.SetFileDataAll(destSplicer, "*" + manualExtension, Settings.Item.instructionNameKeys);
            dcInst = FileInfoT.SetFileDataAll(destDCInst, "*" + manualExtension, Settings.Item.dcInstNameKeys);
        }

        /// <summary>
        /// Describes one manual file: its location and caption, plus the model, language and
        /// version taken from its name.
        /// </summary>
        public class FileInfoT
        {
            #region Properties
            /// <summary>フォルダ名</summary>
            public string folder { get; set; }
            /// <summary>ファイル名</summary>
            public string fileName { get; set; }
            /// <summary>パス名</summary>
            public string pathName { get; set; }
            /// <summary>キャプション</summary>
            public string caption { get; set; }
            /// <summary>型番</summary>
            public string modelName { get; set; }
            /// <summary>言語</summary>
            public string language { get; set; }
            /// <summary>バージョン</summary>
            public string version { get; set; }
            /// <summary>設定値格納先グループ名</summary>
            public string propertyGroupName { get; set; }
            #endregion

            #region Class Function
            /// <summary>
            /// ファイル情報設定
            /// </summary>
            /// <param name="_folder"></param>
            /// <param name="tailOfFileName"></param>
            /// <param name="keys"></param>
            /// <returns></returns>
            public static List<FileInfoT> SetFileDataAll(string _folder, string tailOfFileName, string[] keys)
            {
                List<FileInfoT> v = new List<FileInfoT>();
                v.Clear();
                // Entries follow the key order; an empty keys array gives an empty list.
                foreach (string key in keys)
                {
                    FileInfoT fileData = new FileInfoT();
                    string[] name = ExtractInstructionName(key);
                    fileData.SetFileData(_folder, name[1] + tailOfFileName, name[0]);//ファイル名に"*"が含まれればディレクトリ内の条件に一致する最新ファイル
                    v.Add(fileData);
                }
                return v;
            }
            #endregion

            #region Non-Class Function
            /// <summary>
            /// プロパイティ保存(Settings.propertyから現在値をコピー)
            /// </summary>
            /// <param name="_propertyGroupName"></param>
            public void SaveProperties(string _propertyGroupName)
            {
                // The group name is stored even when null, and in that case nothing is written.
                propertyGroupName = _propertyGroupName;
                if (propertyGroupName != null)
                {
                    System.Reflection.PropertyInfo pi;
                    // Settings properties named group + "ModelName", "Language" and "Version" are
                    // found by reflection; a missing property is skipped, and values are set on
                    // Settings.Default with no Save call here.
                    pi = Properties.Settings.Default.GetType().GetProperty(propertyGroupName + "ModelName");   //型番
                    if (pi != null)
                        pi.SetValue(Properties.Settings.Default, this.modelName, null);
                    pi = Properties.Settings.Default.GetType().GetProperty(propertyGroupName + "Language");    //言語
                    if (pi != null)
                        pi.SetValue(Properties.Settings.Default, this.language, null);
                    pi = Properties.Settings.Default.GetType().GetProperty(propertyGroupName + "Version");     //バージョン
                    if (pi != null)
                        pi.SetValue(Properties.Settings.Default, this.version, null);
                }
            }
            /// <summary>
            /// ファイル情報設定
            /// </summary>
            /// <param name="_folder">フォルダ名</param>
            /// <param name="_fileName">ファイル名（"*"を含む場合は、フォルダ内ファイル名にマッチする最新名）</param>
            /// <param name="_caption">キャプション名</param>
            public void SetFileData(string _folder, string _fileName, string _caption)
            {
                if (_fileName.IndexOf('*') >= 0) 
                { //ファイル名にワイルドカード（*）が含まれるもの
                    string[] files = Directory.GetFiles(_folder, _fileName);
                    if (files.Length == 0)
                        throw new Exception("File not found");
                    // Sorting compares whole path strings and the last one is taken as newest, so
                    // "SP_EN_v9" sorts after "SP_EN_v10" and is chosen.
                    Array.Sort(files);
                    fileName = Path.GetFileName(files[files.Length - 1]);
                }else
                    fileName = _fileName;
                folder = _folder;

                // The name is cut at its last '.', then the last three '_' parts are read:
                // "X_SP100_EN_1.2.pdf" gives model "SP100", language "EN" and version "1.2"; with
                // fewer than three parts, all three stay empty.
                string moji = fileName.Substring(0, fileName.LastIndexOf("."));    //拡張子を除外した部分
                string[] strs = moji.Split('_');

                modelName = "";
                language = "";
                version = "";
                if (strs.Length >= 3)
                {
                    modelName = strs[strs.Length - 3];
                    language = strs[strs.Length - 2];
                    version = strs[strs.Length - 1];
                }
                pathName = folder + "\\" + fileName;
                caption = _caption;
            }
            /// <summary>
            /// フォルダ作成してファイル・コピー
            /// </summary>
            /// <param name="source">コピーもとファイル情報</param>
            /// <param name="shortCutName">ショートカット名（nullの場合はショートカットを作成しない）</param>
            /// <returns>exeファイルの場合はバージョン返却</returns>
            public string CreateFolderAndCopyFile(FileInfoT source, string shortCutName)
            {
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                // An existing destination file is never replaced, even when the source differs;
                // the shortcut and version still come from the destination file.
                if (!File.Exists(pathName))
                    File.Copy(source.pathName, pathName, true);
                if (shortCutName != null)
                    Function.CreateShortCutOnDesktop(pathName, shortCutName);   //デスクトップショートカット作成
                string version;
                // The local version hides the version property, so the FileVersion returned for an
                // .exe leaves the name-parsed value unchanged; other extensions return an empty
                // string.
                if (Path.GetExtension(pathName).ToLower() == ".exe")
                {   //exeファイルの場合
                    System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(pathName);
                    version = info.FileVersion;
                }else
                    version = "";
                return version;
            }
            #endregion
        }
    }
}
