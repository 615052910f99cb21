/*
 * Holds one subject's grade document (subject-area and subject ids, year data, subject data, one
 * student list per class, print margins, paper size and font) and reads and writes it as a
 * gzip-compressed series of BinaryFormatter objects. Opening checks the .ga7 extension and treats
 * a ReadOnly attribute as a lock held by another user. It then sets that lock itself, decompresses
 * to a temp file and deserializes eight objects. They are accepted only if the stored school name
 * and password match the registry values. Saving clears the lock, keeps the old file as a .$a7
 * backup and writes the same eight objects in the same order. The remaining members pass through
 * to ClsKamoku and ClsGakunen.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace BellaVia // 写楽/◇Document
{
    // ドキュメントを実現したクラス(紫陽花)
    public class DocAjisai : DocDocument
    {
        /// <summary>
        /// _KyokaId selects the subject-area name in ClsGakunen; _KamokuId is only written to and
        /// read back from the file here.
        /// </summary>
        private int _KyokaId;
        private int _KamokuId;

        // 学年データ
        private ClsGakunen _CGakunen = new ClsGakunen();

        // 科目データ
        private ClsKamoku _CKamoku = new ClsKamoku();

        // 生徒データ
        private ClsStudent[] _CStudent = new ClsStudent[_MaxKumi];
        /// <summary>
        /// Index order is top, bottom, left, right, matching the MarginTop to MarginRight
        /// properties below; it is saved and loaded as a whole array.
        /// </summary>
        private int[] _Margin = new int[] { 10, 10, 20, 10 };
        /// <summary>
        /// Stays null if the default printer reports no A4 size; an opened file replaces it with
        /// its own stored value.
        /// </summary>
        private PaperSize _PaperSize;

        public DocAjisai()
        {
            // 工業規格A4用紙を探す
            PrintDocument pd = new PrintDocument();
            // No break, so if several A4 entries are listed the last one wins.
            foreach (PaperSize ps in pd.PrinterSettings.PaperSizes)
            {
                if (ps.Kind == PaperKind.A4)
                {
                    _PaperSize = ps;
                }
            }
            pd.Dispose();

            // 生徒数分 書き出し用メモリを作る
            for (int i = 0; i < _MaxKumi; i++)
            {
                // One ClsStudent per class index 0 to _MaxKumi-1, so GetStudentName and
                // GetStudentSex need myKumi in that range.
                _CStudent[i] = new ClsStudent();
            }

        }

        /// <summary>
        /// Exposes the base-class size constants to callers outside the document hierarchy.
        /// </summary>
        public int MaxKumi
        {
            get { return _MaxKumi; }
        }
        public int MaxAbc
        {
            get { return _MaxAbc; }
        }

        // ファイルオープン処理... 毎回名前を聞いてくるヤツ
        public bool OnFileOpenAjisai()
        {


            // Stays false when the dialog is cancelled.
            bool myFlag = false;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Ajisai files (*.ga7)|*.ga7";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            // Index 1 is this document's slot; the dialog starts in the folder remembered from the
            // last successful open.
            ofd.InitialDirectory = GetFilePath(1);

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The chosen path goes through the same checks as a path passed in directly.
                myFlag = OnFileOpenAjisai(ofd.FileName);

            }
            ofd.Dispose();

            return myFlag;
        }

        // ファイルオープン処理 (ファイル名は指定してあります)
        public bool OnFileOpenAjisai(string myFileName)
        {

            // True only when the file was read and the stored password matched, so the caller
            // knows the document now holds new data.
            bool myFlag = false;

            // 拡張子を確認する
            if (myFileName.EndsWith(".ga7"))
            {
                // 選択したファイルは処理中か？
                FileInfo fi = new FileInfo(myFileName);
                // Another instance marks an open file ReadOnly, so that attribute is read as "in
                // use"; a file made read-only for any other reason is refused the same way.
                if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Sets the lock before reading so a second user is refused from here on; each
                    // rejection path below clears it again, and on success it stays set until
                    // saving.
                    OnFileYomitori(myFileName, true);


                    // GetTempFileName creates an empty file; the finally block deletes it on every
                    // exit from the try.
                    FileInfo myInfo = new FileInfo(Path.GetTempFileName());
                    try
                    {
                        // The temp file is the output and the .ga7 file the input here, the
                        // reverse of the argument roles in OnFileZipSave.
                        OnFileZipOpen(myInfo, fi);


                        // おまじない
                        using (FileStream fs = File.OpenRead(myInfo.FullName))
                        {
                            // Type resolution during deserialization goes through DocBinder.
                            IFormatter formatter = new BinaryFormatter { Binder = new DocBinder() };
                            // バイナリデータを読み込む (パスワードが一致するまではドキュメントに入れない)
                            int myKyokaId = (int)formatter.Deserialize(fs);
                            int myKamokuId = (int)formatter.Deserialize(fs);
                            ClsGakunen myGakunen = (ClsGakunen)formatter.Deserialize(fs);
                            ClsKamoku myKamoku = (ClsKamoku)formatter.Deserialize(fs);
                            ClsStudent[] myStudent = (ClsStudent[])formatter.Deserialize(fs);
                            int[] myMargin = (int[])formatter.Deserialize(fs);
                            PaperSize myPaperSize = (PaperSize)formatter.Deserialize(fs);
                            string myFontName = (string)formatter.Deserialize(fs);

                            // The pair stored in the file is compared with the registry pair of
                            // this machine and user; both must match.
                            if (myGakunen.FilePassSchool == PassSchool && myGakunen.FilePassWord == PassWord)
                            {
                                _KyokaId = myKyokaId;
                                _KamokuId = myKamokuId;
                                _CGakunen = myGakunen;
                                _CKamoku = myKamoku;
                                _CStudent = myStudent;
                                _Margin = myMargin;
                                _PaperSize = myPaperSize;
                                // Only here are the loaded values copied into the document, all
                                // together.
                                SetFontName(myFontName);
                                myFlag = true;
                                // Also stores the file's folder in the registry as the next
                                // starting folder.
                                SetFileName(1, myFileName);
                            }
                            else
                            {
                                MessageBox.Show("パスワードが違います\r\nオプション→パスワード設定を確認してください", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Rejected, so the lock taken above is released.
                                OnFileYomitori(myFileName, false);
                            }
                        }
                    }
                    catch (Exception ex) when (DocBinder.IsUnreadable(ex))
                    {
                        // 壊れたファイル、形式の違うファイル
                        MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Only exceptions that DocBinder.IsUnreadable accepts end up here; others
                        // pass through the finally to the caller.
                        OnFileYomitori(myFileName, false);
                    }
                    finally
                    {
                        myInfo.Delete();
                        // Restored on every path, including exceptions.
                        Cursor.Current = Cursors.Default;
                    }

                }


            }
            else
            {
                // The extension check is case-sensitive, so ".GA7" also lands here.
                MessageBox.Show(myFileName + "\r\nこのファイルは、紫陽花7形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            return myFlag;
        }

        /// <summary>
        /// myBln chooses whether the file is left locked after writing; the method returns true on
        /// every path that reaches its end, and errors propagate as exceptions.
        /// </summary>
        public bool OnFileSaveAjisai(bool myBln)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Clears the ReadOnly lock first so the existing file can be moved to the backup and
            // the path rewritten.
            OnFileYomitori(GetFileNameFull(1), false);

            // バックアップを取る
            if (File.Exists(GetFileNameFull(1)))
            {
                // Example: C:\Data\kokugo.ga7 gets the backup C:\Data\kokugo.$a7; an older backup
                // is deleted first because File.Move fails when the target exists.
                string backupFile = Path.ChangeExtension(GetFileNameFull(1), "$a7");

                if (File.Exists(backupFile))
                {
                    File.Delete(backupFile);
                }

                File.Move(GetFileNameFull(1), backupFile);
            }


            // Serialized data goes to a temp file first and is compressed to the real path
            // afterwards.
            FileInfo myInfo = new FileInfo(Path.GetTempFileName());
            using (Stream stream = myInfo.OpenWrite())
            {

                // Stamps the current registry school name and password into the year data, so the
                // file opens only where the same pair is set.
                _CGakunen.FilePassSchool = PassSchool;
                _CGakunen.FilePassWord = PassWord;

                // おまじない
                BinaryFormatter formatter = new BinaryFormatter();
                // シリアル化してファイルストリームに保存
                formatter.Serialize(stream, _KyokaId);
                // This order is the file format; it must match the Deserialize calls in
                // OnFileOpenAjisai.
                formatter.Serialize(stream, _KamokuId);
                formatter.Serialize(stream, _CGakunen);
                formatter.Serialize(stream, _CKamoku);
                formatter.Serialize(stream, _CStudent);
                formatter.Serialize(stream, _Margin);
                formatter.Serialize(stream, _PaperSize);
                formatter.Serialize(stream, GetFontName());
                stream.Flush();

            }
            // Writes with FileMode.Create, so the target is created fresh after the move above.
            OnFileZipSave(myInfo, new FileInfo(GetFileNameFull(1)));
            // Locks the file again or releases it, as requested by the caller.
            OnFileYomitori(GetFileNameFull(1), myBln);

            myInfo.Delete();
            Cursor.Current = Cursors.Default;



            return true;
        }



        // 科目名を渡す (単科の場合)
        public string GetkamokuName()
        {
            return _CKamoku.GetKamokuName();
        }
        // 科目名を渡す (選択科目)
        public string GetkamokuName(int myAb)
        {
            return _CKamoku.GetKamokuName(myAb);
        }

        // 略称科目名
        public string GetShinroName()
        {
            return _CKamoku.GetShinroName();
        }
        public string GetShinroName(int myAb)
        {
            return _CKamoku.GetShinroName(myAb);
        }

        // 科目時間（単科）
        public int GetKamokuTanni(int myKumi)
        {
            return _CKamoku.GetKamokuTanni(myKumi);
        }
        // 科目時間（選択）
        public int GetKamokuTanni(int myKumi, int myAb)
        {
            // ClsKamoku takes the choice index before the class, so the arguments are swapped
            // here.
            return _CKamoku.GetKamokuTanni(myAb, myKumi);
        }

        // 講座名 + Id で
        public string GetKamokuKozaName(int myKozaId)
        {
            return _CKamoku.GetKozaName(myKozaId);
        }

        // 講座名 + Ab
        public string GetKamokuKozaName(int myKumi, int myAb)
        {
            // Finds the course id for this class and choice, then looks up that course's name.
            return _CKamoku.GetKozaName(_CKamoku.GetKozaId(myKumi, myAb));
        }

        // 類型ID
        public int GetRuikeiId(int myKumi)
        {
            return _CGakunen.GetRuikeiId(myKumi);
        }
        // 類型名
        public string GetRuikeiNameKumi(int myKumi)
        {
            // Resolves the class's track id first, then the name for that id.
            return _CGakunen.GetRuikeiName(_CGakunen.GetRuikeiId(myKumi));
        }

        // 科目講座Id (合成)
        public int GetKamokuKozaId(int myKumi)
        {
            // Packs the three choice course ids into base-100 digits; example: ids 3, 5 and 7 give
            // 3 + 500 + 70000 = 70503. Each id must be below 100 to stay separable.
            return _CKamoku.GetKozaId(myKumi, 0) + _CKamoku.GetKozaId(myKumi, 1) * 100 + _CKamoku.GetKozaId(myKumi, 2) * 10000;
        }
        public int GetKamokuKozaId(int myKumi, int myAb)
        {
            return _CKamoku.GetKozaId(myKumi, myAb);
        }

        // 素点
        public int GetKamokuSotenKiso(int myAb, int myTest, int myId)
        {
            return _CKamoku.GetSotenKiso(myAb, myTest, myId);
        }
        public int GetKamokuSoten(int myAb, int myTest, int myId)
        {
            return _CKamoku.GetSoten(myAb, myTest, myId);
        }
        public void SetKamokuSoten(int myAb, int myTest, int myId, int newKiso, int newSoten)
        {
            // ClsKamoku takes the score before the base value, the reverse of this method's
            // parameters.
            _CKamoku.SetSoten(myAb, myTest, myId, newSoten, newKiso);
        }


        // 選択科目
        public bool GetKamokuSentaku(int myId)
        {
            return _CKamoku.GetSentaku(myId);
        }
        public void SetKamokuSentaku(int myId, bool newSentaku)
        {
            _CKamoku.SetSentaku(myId, newSentaku);
        }

        // 評価
        public int GetKamokuHyokaKiso(int myAb, int myGakki, int myId)
        {
            return _CKamoku.GetHyokaKiso(myAb, myGakki, myId);
        }
        public int GetKamokuHyoka(int myAb, int myGakki, int myId)
        {
            return _CKamoku.GetHyoka(myAb, myGakki, myId);
        }
        public void SetKamokuHyoka(int myAb, int myGakki, int myId, int newKiso, int newHyoka)
        {
            // As with the scores, ClsKamoku takes the grade before the base value.
            _CKamoku.SetHyoka(myAb, myGakki, myId, newHyoka, newKiso);
        }
        // 観点の評価（積込専用）
        public int GetKamokuKanten(int myAb, int myGakki, int myKanten, int myKumi, int myBan)
        {
            return _CKamoku.GetKanten(myAb, myGakki, myKanten, myKumi, myBan);
        }
        public void SetKamokuKanten(int myAb, int myGakki, int myKanten, int myId, int newHyoka)
        {
            _CKamoku.SetKanten(myAb, myGakki, myKanten, myId, newHyoka);
        }

        // 欠課
        public int GetKamokuKekka(int myGakki, int myId)
        {
            return _CKamoku.GetKekka(myGakki, myId);
        }
        public int GetKamokuKekka(int myGakki, int myId, int myAb)
        {
            return _CKamoku.GetKekka(myGakki, myId, myAb);
        }
        public void SetKamokuKekka(int myGakki, int myId, int myAb, int newKekka)
        {
            // ClsKamoku takes the choice index first.
            _CKamoku.SetKekka(myAb, myGakki, myId, newKekka);
        }
        // 科目時間の累計（科目）
        public int GetKamokuJikanSogo(int myKumi, int myGakki)
        {
            // Sums terms 0 through myGakki inclusive; example: myGakki 1 adds the hours of terms 0
            // and 1.
            int myJikanSogo = 0;
            for (int j = 0; j <= myGakki; j++)
            {
                myJikanSogo += _CKamoku.GetJikan(myKumi, j);
            }
            return myJikanSogo;
        }
        // 科目時間
        public int GetKamokuJikan(int myKumi, int myGakki)
        {
            return _CKamoku.GetJikan(myKumi, myGakki);
        }
        public int GetKamokuJikanSogo(int myAb, int myKumi, int myGakki)
        {
            int myJikanSogo = 0;
            // Same running total as above, but for one choice index.
            for (int i = 0; i <= myGakki; i++)
            {
                myJikanSogo += _CKamoku.GetJikan(myAb, myKumi, i);
            }
            return myJikanSogo;
        }
        public int GetKamokuJikan(int myAb, int myKumi, int myGakki)
        {
            return _CKamoku.GetJikan(myAb, myKumi, myGakki);
        }
        public void SetKamokuJikan(int myAb, int myKumi, int myGakki, int newKamokuJikan)
        {
            _CKamoku.SetJikan(myAb, myKumi, myGakki, newKamokuJikan);
        }

        // 生徒名を渡す
        public string GetStudentName(int myKumi, int myBan)
        {
            return _CStudent[myKumi].GetName(myBan);
        }

        // 学年を渡す
        public int Gakunen
        {
            get { return _CGakunen.Gakunen; }
        }
        // 年度を渡す
        public int Nendo
        {
            get { return _CGakunen.Nendo; }
        }


        // 教科名を渡す
        public string GetKyokaName(bool myFlag)
        {
            return _CGakunen.GetKyokaName(_KyokaId, myFlag);
        }
        // 考査名
        public string GetTestName(int myTestId, bool myFlag)
        {
            // Ids below 30 belong to the year data; 30 and above are this subject's own tests,
            // offset by 30, so id 32 reads subject test 2.
            if (myTestId < 30)
            {
                return _CGakunen.GetTestName(myTestId, myFlag);
            }
            else
            {
                return _CKamoku.GetTestName(myTestId - 30, myFlag);
            }
        }
        public void SetTestName(int myTestId, bool myFlag, String newTestName)
        {
            if (myTestId < 30)
            {
                // Year-level test names are read-only in this document; the call only warns and
                // changes nothing.
                MessageBox.Show("この考査名は、紫陽花で設定することはできません", "不正な入力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _CKamoku.SetTestName(myTestId - 30, myFlag, newTestName);
            }
        }
        public String FileName
        {
            // Full path of the current file, empty until a file is opened.
            get { return GetFileNameFull(1); }
        }
        public int MarginTop
        {
            get { return _Margin[0]; }
            set { _Margin[0] = value; }
        }
        public int MarginBottom
        {
            get { return _Margin[1]; }
            set { _Margin[1] = value; }
        }
        public int MarginLeft
        {
            get { return _Margin[2]; }
            set { _Margin[2] = value; }
        }
        public int MarginRight
        {
            get { return _Margin[3]; }
            set { _Margin[3] = value; }
        }
        public PaperSize PaperSize
        {
            get { return _PaperSize; }
            set { _PaperSize = value; }
        }

        // ファイルの読み取り専用を確認する (書き出し前)
        public void OnFileYomitori(bool myBln)
        {
            // Acts on the current file and does nothing if it does not exist; setting Archive
            // replaces all attributes, which is how the ReadOnly lock is removed.
            if (File.Exists(GetFileNameFull(1)))
            {
                if (myBln == true)
                {
                    // 他からはオープンできない状態にする。
                    File.SetAttributes(GetFileNameFull(1), FileAttributes.ReadOnly);
                }
                else
                {
                    // ほかからオープンできる状態に戻す。
                    File.SetAttributes(GetFileNameFull(1), FileAttributes.Archive);
                }
            }
        }
        // ファイルの読み取り専用を確認する (書き出し前, ファイル名を渡す)
        private void OnFileYomitori(string myFileName, bool myBln)
        {
            // Same as the public overload, but for a given path, used before the document's own
            // file name is set.
            if (File.Exists(myFileName))
            {
                if (myBln == true)
                {
                    // 他からはオープンできない状態にする。
                    File.SetAttributes(myFileName, FileAttributes.ReadOnly);
                }
                else
                {
                    // ほかからオープンできる状態に戻す。
                    File.SetAttributes(myFileName, FileAttributes.Archive);
                }
            }
        }

        // 評定段階
        public int GetHyokaDankai(int myGakki)
        {
            return _CGakunen.GetHyokaDankai(myGakki);
        }
        // 性別
        public bool GetStudentSex(int myKumi, int myBan)
        {
            return _CStudent[myKumi].GetSex(myBan);
        }
        // 班
        public int GetStudentGroup(int myId)
        {
            return _CKamoku.GetStudentGroup(myId);
        }
        public void SetStudentGroup(int myId, int newGroup)
        {
            _CKamoku.SetStudentGroup(myId, newGroup);
        }
        // 観点名
        public string GetKantenName(int myKantenId, int myFlag)
        {
            return _CGakunen.GetKantenName(myKantenId, myFlag);
        }
        public void SetKantenName(int myKantenId, int myFlag, string newKantenName)
        {
            _CGakunen.SetKantenName(myKantenId, myFlag, newKantenName);
        }
        public string RegPassSchool
        {
            // Reads and writes go straight to the registry on every access.
            get { return PassSchool; }
            set { PassSchool = value; }
        }
        public string RegPassWord
        {
            get { return PassWord; }
            set { PassWord = value; }
        }
    }
}
