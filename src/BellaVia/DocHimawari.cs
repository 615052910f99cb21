/*
 * Reads and writes one .gh7 file and exposes its contents through pass-through getters and setters
 * on the held ClsGakunen, ClsHomeRoom, ClsSogoJikan, ClsStudent and ClsShinro objects, plus _Kumi,
 * margins, paper size and font name. Opening starts at the dialog overload and goes to the path
 * overload. That overload sets ReadOnly on the file as a lock and has OnFileZipOpen fill a temp
 * file. It then deserializes the objects in a fixed order and commits them only after the password
 * check passes. Saving clears the lock, renames the old file to a $h7 backup, serializes the same
 * objects in the same order into a temp file and passes it to OnFileZipSave. The read and write
 * orders must stay identical, because each Deserialize call takes the next object in the stream
 * and casts it to the expected type.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace BellaVia
{
    /// <summary>
    /// 向日葵７評定ファイルを操作するためのクラス
    /// </summary>
    public class DocHimawari : DocDocument
    {
        /// <summary>
        /// 向日葵７ファイルを開く
        /// </summary>
        /// <returns>true:読み込みOK：false:読み込みエラーやファイル変更無し</returns>
        public bool OnFileOpenHimawari()
        {
            // mybln stays false when the dialog is cancelled, so the caller gets the same result
            // as for a failed read.
            bool mybln = false;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "向日葵7 files (*.gh7)|*.gh7";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            // The dialog opens in the folder the base type stores for FileKind.cHimawari7.
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openFileDialog.InitialDirectory = this.GetFilePath(FileKind.cHimawari7);

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The result of the path overload is passed through unchanged.
                mybln = this.OnFileOpenHimawari(openFileDialog.FileName);
            }
            else
            {
                //キャンセルだった場合、何もしない。 
            }
            // Dispose runs on both the OK and the cancel path.
            openFileDialog.Dispose();
            return mybln;
        }

        /// <summary>
        /// 向日葵7ファイルを開く
        /// </summary>
        /// <param name="myFileName">開くファイルのフルパス、ファイル名</param>
        /// <returns>true:読み込みOK：false:読み込みエラーやファイル変更無し</returns>
        public bool OnFileOpenHimawari(string myFileName)
        {
            // This stays false for a wrong extension, a locked file, a password mismatch or an
            // unreadable file; only a complete read sets it to true.
            bool mybln = false;

            // EndsWith is case-sensitive, so a name ending in ".GH7" goes to the format error at
            // the bottom without the file being touched.
            if (myFileName.EndsWith(".gh7"))
            {
                //開こうとしているファイルが読み取り専用かどうか
                if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // A ReadOnly attribute is treated as a lock held by another user; the method
                    // returns false here and leaves the attribute as it is.
                    MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                }
                else
                {
                    // The wait cursor is reset in the finally block, whichever path the read
                    // takes.
                    Cursor.Current = Cursors.WaitCursor;
                    //ファイルを開く前にReadOnlyにしておく　＝　ファイルを開いている間は、他の人がファイルを変更できないようにする
                    this.OnFileYomitori(myFileName, true);

                    // GetTempFileName creates an empty file with a unique name; the finally block
                    // deletes it on every path that enters the try.
                    FileInfo mytmp = new FileInfo(Path.GetTempFileName());
                    try
                    {
                        //読もうとしているファイルを解凍して、一時ファイルに格納

                        this.OnFileZipOpen(mytmp, new System.IO.FileInfo(myFileName));

                        // The temp file now holds what OnFileZipOpen wrote, and it is read back as
                        // a sequence of serialized objects through DocBinder.
                        using (Stream TempFile = File.OpenRead(mytmp.FullName))
                        {
                            //フォーマッタを作る
                            System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter { Binder = new DocBinder() };
                            //ファイルから、順次読み込みます
                            int myKumi = (int)formatter.Deserialize(TempFile);
                            // Only the first two objects are read before the check, so that the
                            // FilePassSchool and FilePassWord stored in the file's ClsGakunen can
                            // be compared with the values set on this document.
                            ClsGakunen myGakunen = (ClsGakunen)formatter.Deserialize(TempFile);
                            //パスワードが一致しているかどうかを確認している
                            if (myGakunen.FilePassSchool == this.PassSchool && myGakunen.FilePassWord == this.PassWord)
                            {
                                //すべて読めてからドキュメントに入れる
                                ClsHomeRoom myHome = (ClsHomeRoom)formatter.Deserialize(TempFile);
                                ClsSogoJikan mySogo = (ClsSogoJikan)formatter.Deserialize(TempFile);
                                ClsStudent myStudent = (ClsStudent)formatter.Deserialize(TempFile);
                                ClsShinro myShinro = (ClsShinro)formatter.Deserialize(TempFile);
                                // _Margin comes back as the whole array from the file, so the four
                                // Margin properties then index into the file's array rather than
                                // the default one.
                                int[] myMargin = (int[])formatter.Deserialize(TempFile);
                                System.Drawing.Printing.PaperSize myPaperSize = (System.Drawing.Printing.PaperSize)formatter.Deserialize(TempFile);
                                string myFontName = (string)formatter.Deserialize(TempFile);
                                // No field is assigned until every Deserialize call has returned,
                                // so a read that throws partway leaves the loaded document
                                // unchanged.
                                this._Kumi = myKumi;
                                this._CGakunen = myGakunen;
                                this._CHome = myHome;
                                this._CSogo = mySogo;
                                this._CStudent = myStudent;
                                this._CShinro = myShinro;
                                this._Margin = myMargin;
                                this._PaperSize = myPaperSize;
                                this.SetFontName(myFontName);
                                // Storing the path makes the later OnFileSaveHimawari,
                                // OnFileYomitori(bool) and FileName act on this same file.
                                this.SetFileName(FileKind.cHimawari7, myFileName);
                                mybln = true;
                            }
                            else
                            {
                                MessageBox.Show("パスワードが違います\r\nオプション→パスワード設定を確認してください", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                // On a mismatch the lock taken before reading is released by
                                // setting the attribute back to Archive, and mybln stays false.
                                this.OnFileYomitori(myFileName, false);
                            }
                        }
                    }
                    catch (Exception ex) when (DocBinder.IsUnreadable(ex))
                    {
                        //壊れたファイル、形式の違うファイル
                        MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Only exceptions that DocBinder.IsUnreadable accepts are handled here,
                        // and the lock is cleared. Any other exception leaves the method after the
                        // finally block runs.
                        this.OnFileYomitori(myFileName, false);
                    }
                    finally
                    {
                        //一時ファイルの削除
                        mytmp.Delete();
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            else
            {
                // With the wrong extension nothing is read and no attribute changes.
                MessageBox.Show(myFileName + "\r\nこのファイルは、向日葵7形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return mybln;
        }

        /// <summary>
        /// 上書き保存処理
        /// </summary>
        /// <param name="myBln">読み取り専用にして閉じるかどうか</param>
        /// <returns>true:保存完了  false:保存しない</returns>
        public bool OnFileSaveHimawari(bool myBln)
        {
            // The cursor is restored only at the end, and the method has no path that returns
            // false; it returns true unless an exception leaves it.
            Cursor.Current = Cursors.WaitCursor;

            // The lock taken when the file was opened is cleared first, so the file carries
            // Archive while it is moved and rewritten. The final attribute is decided by myBln
            // afterwards.
            this.OnFileYomitori(this.GetFileNameFull(FileKind.cHimawari7), false);

            if (File.Exists(this.GetFileNameFull(FileKind.cHimawari7)))
            {
                //ファイルが存在する場合は、既存のファイルの拡張子を変えて退避する
                string backupFile = System.IO.Path.ChangeExtension(this.GetFileNameFull(FileKind.cHimawari7), @"$h7");
                // ChangeExtension replaces only the last extension, so a.gh7 becomes a.$h7. An
                // older backup is deleted first because File.Move throws if the destination
                // already exists.
                if (File.Exists(backupFile))
                {
                    File.Delete(backupFile);
                }
                // After the move, no file exists at the target path until OnFileZipSave writes it.
                File.Move(this.GetFileNameFull(FileKind.cHimawari7), backupFile);
            }
            FileInfo mytmp = new FileInfo(Path.GetTempFileName());

            // Everything is written to the temp file first and only then handed to OnFileZipSave.
            // The order of the writes is _Kumi, _CGakunen, _CHome, _CSogo, _CStudent, _CShinro,
            // _Margin, _PaperSize and the font name, and it must match the cast sequence in both
            // OnFileOpenHimawari methods.
            using (Stream strTmp = mytmp.OpenWrite())
            {
                // The current PassSchool and PassWord are copied into _CGakunen before it is
                // serialized. The saved file therefore carries the values that the next open will
                // compare.
                this._CGakunen.FilePassSchool = this.PassSchool;
                this._CGakunen.FilePassWord = this.PassWord;
                //バイナリ化（シリアライズ）のためのフォーマッタを作る
                BinaryFormatter formatter = new BinaryFormatter();
                //ファイルに、順次書き込んでいきます
                formatter.Serialize(strTmp, this._Kumi);
                formatter.Serialize(strTmp, this._CGakunen);
                formatter.Serialize(strTmp, this._CHome);
                formatter.Serialize(strTmp, this._CSogo);
                formatter.Serialize(strTmp, this._CStudent);
                formatter.Serialize(strTmp, this._CShinro);
                formatter.Serialize(strTmp, this._Margin);
                formatter.Serialize(strTmp, this._PaperSize);
                formatter.Serialize(strTmp, this.GetFontName());

                //バッファのクリア
                strTmp.Flush();
            }
            // OnFileZipSave produces the file at the stored path from the temp file. myBln then
            // leaves that file either ReadOnly (locked) or Archive.
            this.OnFileZipSave(mytmp, new System.IO.FileInfo(this.GetFileNameFull(FileKind.cHimawari7)));
            this.OnFileYomitori(this.GetFileNameFull(FileKind.cHimawari7), myBln);
            mytmp.Delete();
            Cursor.Current = Cursors.Default;

            return true;
        }

        /// <summary>
        /// true replaces the file's attributes with ReadOnly alone, and false replaces them with
        /// Archive alone, which also clears ReadOnly. A path that does not exist is ignored.
        /// </summary>
        private void OnFileYomitori(string myFileName, bool myBln)
        {
            if (File.Exists(myFileName))
            {
                if (myBln)
                {
                    //保存してファイルを閉じる場合は、他のユーザーがファイルに書き込めないように読み取りモードに変更しておく
                    File.SetAttributes(myFileName, FileAttributes.ReadOnly);
                }
                else
                {
                    File.SetAttributes(myFileName, FileAttributes.Archive);
                }
            }
        }

        /// <summary>
        /// Same rules as the private overload, but this one always acts on the stored cHimawari7
        /// path, so callers can take or release the lock without knowing the path.
        /// </summary>
        public void OnFileYomitori(bool myBln)
        {
            if (File.Exists(this.GetFileNameFull(FileKind.cHimawari7)))
            {
                if (myBln)
                {
                    //保存してファイルを閉じる場合は、他のユーザーがファイルに書き込めないように読み取りモードに変更しておく
                    File.SetAttributes(this.GetFileNameFull(FileKind.cHimawari7), FileAttributes.ReadOnly);
                }
                else
                {
                    File.SetAttributes(this.GetFileNameFull(FileKind.cHimawari7), FileAttributes.Archive);
                }
            }
        }

        /// <summary>
        /// Fixes FileKind to cHimawari7 for the base type's path storage.
        /// </summary>
        public string GetFilePath()
        {
            return GetFilePath(FileKind.cHimawari7);
        }

        /// <summary>
        /// Fixes FileKind to cHimawari7 so callers only pass the new name.
        /// </summary>
        public void SetFileName(string newFileName)
        {
            SetFileName(FileKind.cHimawari7, newFileName);
        }

        /// <summary>
        /// These objects are serialized to and from the file, and an accepted open replaces all of
        /// them together.
        /// </summary>
        private ClsGakunen _CGakunen;
        private ClsHomeRoom _CHome;
        private ClsSogoJikan _CSogo;
        private ClsStudent _CStudent;
        private ClsShinro _CShinro;
        /// <summary>
        /// Comes from the file's first object and is exposed read-only through Kumi.
        /// </summary>
        private int _Kumi = 0;
        /// <summary>
        /// Indexes 0 to 3 map to MarginTop, MarginBottom, MarginLeft and MarginRight, so a new
        /// document reports MarginLeft 20 and the other three as 10.
        /// </summary>
        private int[] _Margin = { 10, 10, 20, 10 };
        /// <summary>
        /// Kept when the constructor finds no A4 entry among the printer's paper sizes; PaperSize
        /// dimensions are in hundredths of an inch.
        /// </summary>
        private System.Drawing.Printing.PaperSize _PaperSize = new System.Drawing.Printing.PaperSize("CustomA4", 827, 1169);

        /// <summary>
        /// クラス初期化
        /// </summary>
        public DocHimawari()
        {
            this._Kumi = 0;
            // Every held object starts as a fresh instance, so the getters work before any file is
            // opened.
            this._CGakunen = new ClsGakunen();
            this._CHome = new ClsHomeRoom();
            this._CSogo = new ClsSogoJikan();
            this._CStudent = new ClsStudent();
            this._CShinro = new ClsShinro();
            // Reads the default printer's paper list. If several entries are A4, the last one
            // wins; if none is, the field initializer's size stays.
            System.Drawing.Printing.PrintDocument myDoc = new System.Drawing.Printing.PrintDocument();
            foreach (System.Drawing.Printing.PaperSize mySize in myDoc.PrinterSettings.PaperSizes)
            {
                if (mySize.Kind == System.Drawing.Printing.PaperKind.A4)
                {
                    this._PaperSize = mySize;
                }
            }
            myDoc.Dispose();
        }

        /// <summary>
        /// 生徒の名前を返す
        /// </summary>
        /// <param name="myBan">名前を返す生徒の番号</param>
        /// <returns></returns>
        public string GetStudentName(int myBan)
        {
            // The name comes from the held ClsStudent, which an open replaces.
            return this._CStudent.GetName(myBan);
        }

        public int GetHomeData(int myBan, int myGakki, int myHomeId)
        {
            // All of the home-room data below is routed to the single _CHome loaded from the file.
            return this._CHome.GetNichi(myBan, myGakki, myHomeId);
        }

        public void SetHomeData(int myBan,int myGakki, int myHomeId, int newNichi)
        {
            this._CHome.SetNichi(myBan, myGakki, myHomeId, newNichi);
        }

        public int GetSogoHyokaKiso(int myBan, int myGakki)
        {
            // The total-time values below are all routed to the single _CSogo.
            return this._CSogo.GetSogoHyokaKiso(myBan, myGakki);
        }

        public int GetSogoHyoka(int myBan, int myGakki)
        {
            return this._CSogo.GetSogoHyoka(myBan, myGakki);
        }

        public void SetSogoHyoka(int myBan, int myGakki, int newKiso, int newHyoka)
        {
            this._CSogo.SetSogoHyoka(myBan, myGakki,newHyoka, newKiso);
        }

        public int GetSogoKanten(int myBan, int myGakki, int myKanten)
        {
            return this._CSogo.GetSogoKanten(myBan, myGakki, myKanten);
        }

        public void SetSogoKanten(int myBan, int myGakki, int myKanten, int newHyoka)
        {
            this._CSogo.SetSogoKanten(myBan, myGakki, myKanten, newHyoka);
        }

        public int GetSogoKekka(int myBan, int myGakki)
        {
            return this._CSogo.GetSogoKekka(myBan, myGakki);
        }

        public void SetSogoKekka(int myBan, int myGakki, int newKekka)
        {
            this._CSogo.SetSogoKekka(myBan, myGakki, newKekka);
        }

        public int Gakunen
        {
            // Read from _CGakunen, so the value changes when an accepted file is opened; there is
            // no setter.
            get { return this._CGakunen.Gakunen; }
        }

        public int MarginTop
        {
            // MarginTop and the three properties below read and write slots of _Margin in place,
            // and the next save writes that array.
            get { return this._Margin[0]; }
            set { this._Margin[0] = value; }
        }

        public int MarginBottom
        {
            get { return this._Margin[1]; }
            set { this._Margin[1] = value; }
        }

        public int MarginLeft
        {
            get { return this._Margin[2]; }
            set { this._Margin[2] = value; }
        }

        public int MarginRight
        {
            get { return this._Margin[3]; }
            set { this._Margin[3] = value; }
        }

        public System.Drawing.Printing.PaperSize PaperSize
        {
            // The setter stores the given object, and OnFileSaveHimawari serializes whichever
            // object is held.
            get { return this._PaperSize; }
            set { this._PaperSize = value; }
        }

        public int GetSogoJikan(int myGakki)
        {
            return this._CSogo.GetSogoJikan(myGakki);
        }
        
        public void SetSogoJikan(int myGakki, int newJikan)
        {
            this._CSogo.SetSogoJikan(myGakki, newJikan);
        }

        public int GetSogoTanni()
        {
            // Reads the sogoTanni field of _CSogo directly instead of calling a method.
            return this._CSogo.sogoTanni;
        }

        public string FileName
        {
            // Returns the full path the base type stores for cHimawari7, which a successful open
            // sets.
            get { return this.GetFileNameFull(FileKind.cHimawari7); }
        }

        public string GetComment(int myBan, int myGakki, int myFlag)
        {
            return this._CHome.GetComment(myBan, myGakki, myFlag);
        }

        public void SetComment(int myBan, int myGakki, int myFlag, string newComment)
        {
            this._CHome.SetComment(myBan, myGakki, myFlag, newComment);
        }

        public int Kumi
        {
            get { return this._Kumi; }
        }

        public string GetShinroShiboName(int myKeitoId)
        {
            return this._CShinro.GetShiboName(myKeitoId);
        }

        public void SetShinroShiboName(int myKeitoId, string myNameNew)
        {
            this._CShinro.SetShiboName(myKeitoId, myNameNew);
        }

        public int GetStudentShibo(int myBan, int myShibo)
        {
            return this._CHome.GetShibo(myBan, myShibo);
        }

        public void SetStudentShibo(int myBan, int myShibo, int newKeito)
        {
            this._CHome.SetShibo(myBan, myShibo, newKeito);
        }

        public string GetKetuRiyu(int myKetuId)
        {
            return this._CGakunen.GetKetuRiyu(myKetuId);
        }

        public string GetKotobaName(int myKotobaId, bool myFlag)
        {
            return this._CGakunen.GetKotobaName(myKotobaId, myFlag);
        }

        public int GetKotobaHyokaKiso(int myKamoku, int myBan, int myGakki)
        {
            // Returns 9 whenever _CStudent gives an empty name for myBan, without consulting
            // _CSogo; otherwise it returns the value stored in _CSogo.
            if (this._CStudent.GetName(myBan) == "")
            {
                return 9;
            }
            else
            {
                return this._CSogo.GetKotobaHyokaKiso(myKamoku, myBan, myGakki);
            }
        }

        public string GetKotobaHyoka(int myKamoku, int myBan, int myGakki)
        {
            return this._CSogo.GetKotobaHyoka(myKamoku, myBan, myGakki);
        }

        public void SetKotobaHyoka(int myKamoku, int myBan, int myGakki, int newKiso, string newKotoba)
        {
            this._CSogo.SetKotobaHyoka(myKamoku, myBan, myGakki, newKiso, newKotoba);
        }

        public int GetKotobaKanten(int myKamoku, int myBan, int myGakki, int myKanten)
        {
            return this._CSogo.GetKotobaKanten(myKamoku, myBan, myGakki, myKanten);
        }

        public void SetKotobaKanten(int myKamoku, int myBan, int myGakki, int myKanten, int newHyoka)
        {
            this._CSogo.SetKotobaKanten(myKamoku, myBan, myGakki, myKanten, newHyoka);
        }

        public int GetKotobaKekka(int myKamoku, int myBan, int myGakki)
        {
            return this._CSogo.GetKotobaKekka(myKamoku, myBan, myGakki);
        }

        public void SetKotobaKekka(int myKamoku, int myBan, int myGakki, int newKekka)
        {
            this._CSogo.SetKotobaKekka(myKamoku, myBan, myGakki, newKekka);
        }

        public int GetKotobaTanni(int myKamoku)
        {
            return this._CSogo.GetKotobaTanni(myKamoku);
        }

        public int GetKotobaJikan(int myKamoku, int myGakki)
        {
            return this._CSogo.GetKotobaJikan(myKamoku, myGakki);
        }

        public void SetKotobaJikan(int myKamoku, int myGakki, int newJikan)
        {
            this._CSogo.SetKotobaJikan(myKamoku, myGakki, newJikan);
        }

        public int Nendo
        {
            // Read from the loaded _CGakunen and has no setter here.
            get { return _CGakunen.Nendo; }
        }

        public bool GetKetuStudent(int myBan, int myFlag, int myNichi)
        {
            // The absence flags, reason ids and free-text reasons below all go to the single
            // _CHome.
            return this._CHome.GetKetu(myBan, myFlag, myNichi);
        }

        public void SetKetuStudent(int myBan, int myFlag, int myNichi, bool newKetu)
        {
            this._CHome.SetKetu(myBan, myFlag, myNichi, newKetu);
        }

        public int GetKetuStudentRiyuId(int myBan, int myNichi)
        {
            return this._CHome.GetKetuRiyuId(myBan, myNichi);
        }
        public void SetKetuStudentRiyuId(int myBan, int myNichi, int newKetu)
        {
            this._CHome.SetKetuRiyuId(myBan, myNichi, newKetu);
        }

        public string GetKetuStudentAnother(int myBan, int myNichi)
        {
            return this._CHome.GetKetuAnother(myBan, myNichi);
        }

        public void SetKetuStudentAnother(int myBan, int myNichi, string newKetu)
        {
            this._CHome.SetKetuAnother(myBan, myNichi, newKetu);
        }


        public string RegPassSchool
        {
            // Exposes the base type's PassSchool. Setting it before a save changes what the file
            // is saved with, and setting it before an open changes what the file must match.
            get { return this.PassSchool; }
            set { this.PassSchool = value; }
        }

        public string RegPassWord
        {
            // Same rule as RegPassSchool, applied to PassWord.
            get { return this.PassWord; }
            set { this.PassWord = value; }
        }
    }
}
