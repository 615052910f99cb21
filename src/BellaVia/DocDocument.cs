/*
 * Base class for the documents, holding shared size limits, one remembered file name for each
 * document kind (slots 1 to 3 named, others sharing a fourth key) and the display font. The last
 * folder for each kind and the school name and password pair are kept under one current-user
 * registry key and read fresh on every access. Two gzip helpers convert between a plain temp file
 * and the compressed file on disk; they take their arguments in opposite roles.
 */
using System;
using System.IO;
using System.IO.Compression;
using Microsoft.Win32;

namespace BellaVia
{
    // 基本関数群(紫陽花, 向日葵他、それぞれのドキュメント)
    // [Serializable]でバイナリシリアライズします
    [Serializable()]
    public class DocDocument
    {
        //パスワード保存のパス
        private const string _regSoftware = @"Software\Dorralia\Dorralia7";

        // 初期値
        protected const int _MaxAbc = 3;
        protected const int _MaxGakki = 3;
        protected const int _MaxKamoku = 9;
        protected const int _MaxKanten = 3;
        protected const int _MaxKeito = 20;
        protected const int _MaxKetuDay = 5;
        protected const int _MaxKetuRiyu = 30;  // 30種類に拡張しました。
        protected const int _MaxKiso = 10;
        protected const int _MaxKotobaHyoka = 405;
        protected const int _MaxKotobaKamoku = 3;
        protected const int _MaxKoza = 9;
        /// <summary>
        /// Sets the number of class slots, including the length of the per-class student array in
        /// DocAjisai.
        /// </summary>
        protected const int _MaxKumi = 9;
        protected const int _MaxKumiNin = 45;
        protected const int _MaxKyoka = 19;
        protected const int _MaxRuikei = 9;
        protected const int _MaxShuketu = 6;
        protected const int _MaxShiboKeito = 20;
        protected const int _MaxTest = 15;

        // 紫陽花/向日葵/櫻 パス控え
        private string[] _FileName = new string[] { "", "", "", "" };
        /// <summary>
        /// Default display font, replaced by the font name stored in a loaded file.
        /// </summary>
        private string _FontName = "游ゴシック";


        /// <summary>
        /// Slots 1 to 3 read their own registry values and every other index reads the fourth;
        /// without a stored value it falls back to the user's Personal folder. CreateSubKey creates
        /// the key if it is missing.
        /// </summary>
        protected string GetFilePath(int myName)
        {
            RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
            string myFilePath;
            switch (myName)
            {
                case 1:
                    myFilePath = regKey.GetValue("AjisaiFilePath", System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)).ToString();
                    break;
                case 2:
                    myFilePath = regKey.GetValue("HimawariFilePath", System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)).ToString();
                    break;
                case 3:
                    myFilePath = regKey.GetValue("SakuraFilePath", System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)).ToString();
                    break;
                default:
                    myFilePath = regKey.GetValue("TukimisoFilePath", System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)).ToString();
                    break;
            }
            regKey.Close();
            return myFilePath;
        }
        private void SetFilePath(int myName, string newFileName)
        {
            // Only rooted paths are stored, and only their directory part.
            if (Path.IsPathRooted(newFileName))
            {
                RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                switch (myName)
                {
                    case 1:
                        regKey.SetValue("AjisaiFilePath", Path.GetDirectoryName(newFileName));
                        break;
                    case 2:
                        regKey.SetValue("HimawariFilePath", Path.GetDirectoryName(newFileName));
                        break;
                    case 3:
                        regKey.SetValue("SakuraFilePath", Path.GetDirectoryName(newFileName));
                        break;
                    default:
                        regKey.SetValue("TukimisoFilePath", Path.GetDirectoryName(newFileName));
                        break;

                }
                regKey.Close();
            }
        }
        protected string GetFileNameFull(int myName)
        {
            return _FileName[myName];
        }
        protected string GetFileName(int myName)
        {
            // Strips the remembered folder and a leading backslash; example: folder C:\Data and
            // file C:\Data\kokugo.ga7 give kokugo.ga7.
            return _FileName[myName].Replace(GetFilePath(myName), "").TrimStart('\\');
        }
        protected void SetFileName(int myName, string newFileName)
        {
            // Valid slots are 0 to 3, the length of _FileName; the folder is remembered in the
            // registry at the same time.
            _FileName[myName] = newFileName;
            SetFilePath(myName, newFileName);
        }

        // パスワード
        protected string PassSchool
        {
            get
            {
                RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                // Read fresh on each access, with a built-in default when the value has never been
                // set.
                string myReg = regKey.GetValue("School", "A").ToString();
                regKey.Close();
                return myReg;
            }
            set
            {
                RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                regKey.SetValue("School", value);
                regKey.Close();
            }
        }
        protected string PassWord
        {
            get
            {
                RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                // Same pattern as PassSchool, with its own registry value and default.
                string myReg = regKey.GetValue("Word", "1").ToString();
                regKey.Close();
                return myReg;
            }
            set
            {
                RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                regKey.SetValue("Word", value);
                regKey.Close();
            }
        }

        // 表示するフォント名を渡す
        public string GetFontName()
        {
            return _FontName;
        }
        public void SetFontName(string newFontName)
        {
            // Not checked here, so any string, including one read from a file, becomes the display
            // font.
            _FontName = newFontName;

        }


        // zipで保存
        protected void OnFileZipSave(FileInfo info1, FileInfo info2)
        {

            using (FileStream inFile = new FileStream(info1.FullName, FileMode.Open, FileAccess.Read))
            {
                // Reads the whole uncompressed file into memory; the loop repeats because Read may
                // return fewer bytes than asked, and it stops early if Read returns 0.
                byte[] tmpbuff = new byte[inFile.Length];
                int offset = 0, count;
                while (offset < tmpbuff.Length && (count = inFile.Read(tmpbuff, offset, tmpbuff.Length - offset)) > 0) { offset += count; }
                if (inFile != Stream.Null) { inFile.Close(); }

                // FileMode.Create truncates or creates the target, so the result holds only the
                // new compressed data.
                using (FileStream outFile = new FileStream(info2.FullName, FileMode.Create))
                {
                    using (GZipStream outZip = new GZipStream(outFile, CompressionMode.Compress))
                    {
                        outZip.Write(tmpbuff, 0, tmpbuff.Length);
                        if (outZip != Stream.Null) { outZip.Close(); }
                    }
                }
            }
        }


        //ファイル展開
        protected void OnFileZipOpen(FileInfo info1, FileInfo info2)
        {
            // info2 is the compressed source and info1 the plain output, the reverse of
            // OnFileZipSave.
            using (FileStream inFile = new FileStream(info2.FullName, FileMode.Open, FileAccess.Read))
            {
                using (GZipStream inZip = new GZipStream(inFile, CompressionMode.Decompress))
                {
                    using (FileStream outFile = new FileStream(info1.FullName, FileMode.Create, FileAccess.Write))
                    {
                        // Decompresses in 1024-byte blocks until Read returns 0 at the end of the
                        // gzip stream.
                        byte[] tmpMemories = new byte[1024];
                        while (true)
                        {
                            int i = inZip.Read(tmpMemories, 0, tmpMemories.Length);
                            if (i == 0)
                            {
                                break;
                            }

                            outFile.Write(tmpMemories, 0, i);
                        }
                        if (outFile != Stream.Null) { outFile.Close(); }
                    }
                    if (inZip != Stream.Null) { inZip.Close(); }

                }
            }
        }

    }

}
