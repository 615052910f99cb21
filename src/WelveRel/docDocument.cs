/*
 * Base class for document types. It keeps per-document save folders and shared settings in the
 * current user's registry, and it compresses or expands data files with GZip. Four document kinds
 * are addressed by index 0 to 3, each with its own subkey under one software key. SetFileName
 * stores a full file name in _FileName and writes its folder to that subkey, and GetFileName later
 * strips that folder back off. The school and password values live directly in the software key,
 * while the font name is held only in memory. The zip methods take the plain file first and the
 * compressed file second in both directions.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.IO.Compression;

namespace WelveRel
{
    /// <summary>
    /// Derived classes reach the file, school and password members through protected access.
    /// </summary>
    public class docDocument
    {
        /// <summary>
        /// Public size limits: nine classes, nine subjects, three a/b/c slots, three terms and
        /// eleven subject groups.
        /// </summary>
        public const int _MaxKumi = 9;
        public const int _MaxKamoku = 9;
        public const int _MaxAbc = 3;
        public const int _MaxGakki = 3;
        public const int _MaxKyoka = 11;

        /// <summary>
        /// ソフトのレジストリのパス
        /// </summary>
        const string _regSoftware = "Software\\Dorralia\\Dorralia6";
        /// <summary>
        /// つきみそのパスのレジストリ
        /// </summary>
        const string _regTukimiso = "Software\\Dorralia\\Dorralia6\\Tukimiso";
        /// <summary>
        /// あじさいのパスのレジストリ
        /// </summary>
        const string _regAjisai = "Software\\Dorralia\\Dorralia6\\Ajisai";
        /// <summary>
        /// ひまわりのパスのレジストリ
        /// </summary>
        const string _regHimawari = "Software\\Dorralia\\Dorralia6\\Himawari";
        /// <summary>
        /// さくらのパスのレジストリ
        /// </summary>
        const string _regSakura = "Software\\Dorralia\\Dorralia6\\Sakura";

        /// <summary>
        /// ファイルの名前
        /// </summary>
        protected string[] _FileName = { "", "", "", "" };
        /// <summary>
        /// フォントの名前
        /// </summary>
        private string _FontName = "游ゴシック";

        public docDocument()
        {
        }
        /// <summary>
        /// 保存先パスを取得する
        /// </summary>
        /// <param name="myName">0=つきみそ、1=あじさい、2=ひまわり、3=さくら</param>
        /// <returns>保存先パス</returns>
        protected string GetFilePath(int myName)
        {
            RegistryKey regkey;
            // Any index other than 0 to 3 falls back to the first subkey. CreateSubKey opens the
            // key if it exists and creates it otherwise, so the read never meets a missing key.
            switch (myName)
            {
                case 0: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regTukimiso); break;
                case 1: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regAjisai); break;
                case 2: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regHimawari); break;
                case 3: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSakura); break;
                default: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regTukimiso); break;
            }
            // When FilePath has never been written, this returns the user's Personal (Documents)
            // folder instead.
            string path = regkey.GetValue("FilePath", System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)).ToString();
            regkey.Close();
            return path;
        }
        /// <summary>
        /// 保存先パスを保存する
        /// </summary>
        /// <param name="myName">0=つきみそ、1=あじさい、2=ひまわり、3=さくら</param>
        /// <param name="newFileName">ファイルの名前</param>
        private void SetFilePath(int myName, string newFileName)
        {
            // An empty name writes nothing, so the stored folder stays as it was.
            if (newFileName != "")
            {
                RegistryKey regkey;
                switch (myName)
                {
                    case 0: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regTukimiso); break;
                    case 1: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regAjisai); break;
                    case 2: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regHimawari); break;
                    case 3: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSakura); break;
                    default: regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regTukimiso); break;
                }
                // Only the folder is stored: for C:\Data\a.bin the stored value is C:\Data.
                regkey.SetValue("FilePath", Path.GetDirectoryName(newFileName));
                regkey.Close();
            }
        }
        /// <summary>
        /// ファイルの名前を取得する
        /// </summary>
        /// <param name="myName">0=つきみそ、1=あじさい、2=ひまわり、3=さくら</param>
        /// <returns></returns>
        protected string GetFileName(int myName)
        {
            // Removes the stored folder text and any leading backslashes. With a file name of
            // C:\Data\a.bin and a stored folder of C:\Data, the result is a.bin. A file in another
            // folder comes back unchanged. Replace removes every occurrence of the folder text,
            // not only a leading one.
            return this._FileName[myName].Replace(this.GetFilePath(myName), "").TrimStart('\\');
        }
        /// <summary>
        /// ファイルの名前を保存する
        /// </summary>
        /// <param name="myName">0=つきみそ、1=あじさい、2=ひまわり、3=さくら</param>
        /// <param name="newFileName">ファイルの名前</param>
        protected void SetFileName(int myName, string newFileName)
        {
            // The field is set before the folder is written, so a following GetFileName strips the
            // folder that was just saved.
            this._FileName[myName] = newFileName;
            this.SetFilePath(myName, newFileName);
        }
        /// <summary>
        /// 学校
        /// </summary>
        protected string passSchool
        {
            // Opens or creates the software key on every access and returns a fixed fallback when
            // School is absent; nothing is cached.
            get
            {
                RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                string school = regkey.GetValue("School", "A").ToString();
                regkey.Close();
                return school;
            }
            set
            {
                RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                regkey.SetValue("School", value);
                regkey.Close();
            }
        }
        /// <summary>
        /// パスワード
        /// </summary>
        protected string passWord
        {
            // Reads Word the same way as passSchool, with its own fixed fallback when the value is
            // absent.
            get
            {
                RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                String word = regkey.GetValue("Word", "1").ToString();
                regkey.Close();
                return word;
            }
            set
            {
                RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_regSoftware);
                regkey.SetValue("Word", value);
                regkey.Close();
            }
        }
        /// <summary>
        /// フォントの名前を取得する
        /// </summary>
        /// <returns></returns>
        public string GetFontName() { return _FontName; }
        /// <summary>
        /// フォントの名前を保存する
        /// </summary>
        /// <param name="newFontName"></param>
        public void SetFontName(string newFontName) { _FontName = newFontName; }
        /// <summary>
        /// 圧縮して保存する
        /// </summary>
        /// <param name="info1">元のファイル</param>
        /// <param name="info2">圧縮ファイル</param>
        protected void OnFileZipSave(FileInfo info1, FileInfo info2)
        {
            using (FileStream stream1 = new FileStream(info1.FullName, FileMode.Open, FileAccess.Read))
            {
                // Buffers the whole source file in memory. The loop repeats because Read may
                // return fewer bytes than requested, and it stops at end of file. A zero-length
                // file gives an empty buffer and a GZip stream with no data.
                Byte[] bytes = new byte[stream1.Length];
                int offset = 0, count;
                while (offset < bytes.Length && (count = stream1.Read(bytes, offset, bytes.Length - offset)) > 0) { offset += count; }
                // A new FileStream is never Stream.Null, so the source is always closed here,
                // before the destination is opened with Create.
                if (stream1 != Stream.Null) { stream1.Close(); }
                using (FileStream stream2 = new FileStream(info2.FullName, FileMode.Create))
                {
                    // Closing the GZip stream writes the remaining compressed data and footer, and
                    // it also closes stream2 because it was not created with leaveOpen. The using
                    // blocks then dispose streams that are already closed.
                    using (GZipStream compStream = new GZipStream(stream2, CompressionMode.Compress))
                    {
                        compStream.Write(bytes, 0, bytes.Length);
#pragma warning disable IDE0029 // Null チェックを簡略化します
                        if (compStream != Stream.Null) { compStream.Close(); }
#pragma warning restore IDE0029 // Null チェックを簡略化します
                    }
                }
            }
        }
        /// <summary>
        /// ファイルを解凍して開く
        /// </summary>
        /// <param name="info1">元のファイル</param>
        /// <param name="info2">圧縮ファイル</param>
        protected void OnFileZipOpen(FileInfo info1, FileInfo info2)
        {
            // info2 is the compressed input and info1 the plain output, the same roles as in
            // OnFileZipSave; Create overwrites any existing info1.
            using (FileStream compFs = new FileStream(info2.FullName, FileMode.Open, FileAccess.Read))
            {
                using (GZipStream zipStream = new GZipStream(compFs, CompressionMode.Decompress))
                {
                    using (FileStream streamFile = new FileStream(info1.FullName, FileMode.Create, FileAccess.Write))
                    {
                        byte[] bytes = new byte[1024];
                        while (true)
                        {
                            // Reads up to 1024 decompressed bytes per pass. A return of 0 marks
                            // the end of the data, and only the bytes actually read are written.
                            int size = zipStream.Read(bytes, 0, bytes.Length);
                            if (size == 0) { break; }
                            streamFile.Write(bytes, 0, size);
                        }
#pragma warning disable IDE0029 // Null チェックを簡略化します
                        // These comparisons are always true for the streams created here, so the
                        // output file closes first, then the decompressor together with its input
                        // file.
                        if (streamFile != Stream.Null) { streamFile.Close(); }
#pragma warning restore IDE0029 // Null チェックを簡略化します
                    }
#pragma warning disable IDE0029 // Null チェックを簡略化します
                    if (zipStream != Stream.Null) { zipStream.Close(); }
#pragma warning restore IDE0029 // Null チェックを簡略化します
                }
            }
        }
    }
}
