/*
 * Loads and holds a grade-record document, which is an in-memory set of year settings,
 * academic-affairs data, career data, per-subject and per-homeroom records, a 12000-entry school
 * table, student lists, page margins and a paper size. The constructor fills every array slot and
 * picks an A4 paper size, so all accessors work before any file is opened. OnFileOpenTukimiso asks
 * for a .gt5 file and passes it to OnFileOpenTukimiso5. That method marks the file read-only while
 * it reads a fixed sequence of BinaryFormatter objects, then shows a password dialog before the
 * loaded objects replace the fields. Almost every other member forwards to one of the held
 * objects, chosen by index.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using Microsoft.Win32;

namespace CalleTia
{
    //成績情報管理クラス
    public class docTukimiso
    {
        /// <summary>
        /// Paper size used for printing. It starts as an A4 from the printer, or a custom A4
        /// fallback, and is replaced by the size stored in a loaded file.
        /// </summary>
        private PaperSize _PaperSize;

        /// <summary>
        /// Holds "NewData" until a load succeeds, then holds the full path that was opened. The
        /// public OnFileYomitori(bool) overload uses this path to toggle the read-only flag.
        /// </summary>
        private string _FileFoldaName = "NewData";    //現在のファイル名(＾ｑ＾)
        /// <summary>
        /// The year and academic-affairs objects are replaced wholesale by a successful load, so
        /// anything read through the forwarding properties before a load reflects these empty
        /// defaults.
        /// </summary>
        private clsGakunen _CGakunen = new clsGakunen();
        private clsKyomu _CKyomu = new clsKyomu();
        //クラスの配列下
        private clsShinro _CShinro = new clsShinro();
        /// <summary>
        /// Indexed by the value the accessors call the class number (myKumi), 0 to 8. The loader
        /// reads it interleaved with _CSogo.
        /// </summary>
        private clsHomeRoom[] _CHome = new clsHomeRoom[9];
        /// <summary>
        /// The first index is the value the accessors call myKyokaId (0 to 10) and the second is
        /// myKamokuId (0 to 8). The loader fills it first index outer, second index inner.
        /// </summary>
        private clsKamoku[,] _CKamoku = new clsKamoku[11, 9];
        private clsSogoJikan[] _CSogo = new clsSogoJikan[9];
        /// <summary>
        /// Indexed directly by school id, 0 to 11999. The loader reads it as 12 blocks of 1000, so
        /// id 2345 is entry 345 of block 2.
        /// </summary>
        private clsSchool[] _CSchool = new clsSchool[12000];
        /// <summary>
        /// One entry per class number, 0 to 8. A load replaces the whole array with whatever array
        /// the file holds.
        /// </summary>
        private clsStudent[] _CStudent = new clsStudent[9];

        /// <summary>
        /// Margins in the order top, right, bottom, left, as the marginTop to marginLeft properties
        /// index them. Each defaults to 50.
        /// </summary>
        private int[] _Margin = new int[] { 50, 50, 50, 50 };

        /// <summary>
        /// Allocates every slot up front so that no accessor meets a null element on a new
        /// document. The nested loop writes _CKamoku[j, i], which covers all 11 by 9 cells.
        /// </summary>
        public docTukimiso()
        {
            for (int i = 0; i < 9; i++)
            {
                _CStudent[i] = new clsStudent();
                _CHome[i] = new clsHomeRoom();
                _CSogo[i] = new clsSogoJikan();
                for (int j = 0; j < 11; j++)
                {
                    _CKamoku[j, i] = new clsKamoku();
                }
            }

            // All 12000 school entries get their own object, because GetSchoolName and the other
            // school accessors index without a null check.
            for (int i = 0; i < 12000; i++)
            {
                _CSchool[i] = new clsSchool();
            }

            // Reads the paper sizes offered by the default printer settings of a new
            // PrintDocument.
            PrintDocument pd = new PrintDocument();
            foreach (PaperSize ps in pd.PrinterSettings.PaperSizes)
            {
                // Nothing breaks out of the loop, so when several A4 entries exist, the last one
                // listed is kept.
                if (ps.Kind == PaperKind.A4)
                {
                    _PaperSize = ps;
                }
            }

            // Covers a printer with no A4 entry, or no sizes at all, which leaves _PaperSize null.
            if (_PaperSize == null || _PaperSize.Kind != PaperKind.A4)
            {
                // PaperSize dimensions are in hundredths of an inch, so 827 by 1169 is 8.27 by
                // 11.69 inches, the A4 sheet.
                _PaperSize = new PaperSize("CustomA4", 827, 1169);
            }
        }

        //"開く"で月見草ファイルを開く操作(ﾟдﾟ)ｺﾞｺﾞｺﾞ
        public bool OnFileOpenTukimiso()
        {
            // Stays false when the dialog is cancelled or the load fails, so the return value
            // tells the caller whether the document now holds a file.
            bool blnFileExist = false;

            OpenFileDialog my_OpenFileDialog = new OpenFileDialog();
            // The filter has only one entry, so FilterIndex after OK is 1 in practice and the
            // default branch of the switch shows the unsupported-format message.
            my_OpenFileDialog.Filter = "月見草5 files (*.gt5)|*.gt5";
            my_OpenFileDialog.FilterIndex = 1;
            // Makes the dialog put the process's current directory back after it closes.
            my_OpenFileDialog.RestoreDirectory = true;

            if (my_OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                switch (my_OpenFileDialog.FilterIndex)
                {
                    case 1:
                        blnFileExist = OnFileOpenTukimiso5(my_OpenFileDialog.FileName);
                        break;

                    default:
                        MessageBox.Show("このファイル形式は読めません。\r\n<`～´>", "ファイル形式エラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                }
            }

            return blnFileExist;
        }

        //成績ファイルを開く操作&初期化と任務(+ｏ+)
        public Boolean OnFileOpenTukimiso5(string myFileName)
        {
            // Set true only after the file is fully read and both password fields match. Every
            // other path returns false and leaves the document unchanged.
            Boolean blnFlag = false;

            // A read-only attribute is treated as a sign that another user has the file open. This
            // works because this method sets the flag while it reads and clears it in the finally
            // block. A file that is read-only for any other reason is refused in the same way.
            if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // EndsWith is case-sensitive here, so a file named with .GT5 gets the wrong-format
                // message even though it came through the dialog.
                if (myFileName.EndsWith(".gt5"))
                {
                    // Marks the file read-only for the duration of the read, so another instance
                    // that calls this method meanwhile takes the in-use branch.
                    OnFileYomitori(myFileName, true);

                    Cursor.Current = Cursors.WaitCursor;
                    frmAnime f = new frmAnime(true, myFileName);
                    f.Show();
                    // Lets the progress form paint before the long deserialization blocks the UI
                    // thread.
                    Application.DoEvents();

                    //(・∀・)
                    Stream stream = Stream.Null;
                    try
                    {
                        // A missing file or an unready device throws here and is routed to the
                        // matching catch, which leaves the fields unchanged.
                        stream = File.OpenRead(myFileName);

                        if (stream != null)
                        {
                            //パスワードが一致するまではドキュメントに入れない
                            IFormatter formatter = new BinaryFormatter { Binder = new BellaVia.DocBinder() };
                            // The read order is fixed. It is clsGakunen, clsKyomu, clsShinro, then
                            // 99 clsKamoku, 9 HomeRoom and SogoJikan pairs, 12000 clsSchool, the
                            // student array, the margin array and the PaperSize. Anything that
                            // writes a .gt5 file must produce exactly this sequence.
                            clsGakunen myGakunen = (clsGakunen)formatter.Deserialize(stream);
                            clsKyomu myKyomu = (clsKyomu)formatter.Deserialize(stream);
                            clsShinro myShinro = (clsShinro)formatter.Deserialize(stream);
                            // Everything is read into locals first, so a bad password or a failed
                            // read never changes the current document.
                            clsKamoku[,] myKamoku = new clsKamoku[11, 9];
                            clsHomeRoom[] myHome = new clsHomeRoom[9];
                            clsSogoJikan[] mySogo = new clsSogoJikan[9];
                            clsSchool[] mySchool = new clsSchool[12000];

                            for (int i = 0; i < 11; i++) //教科分
                            {
                                // Drives the progress form. Subject block i sets position 4, 9, up
                                // to 54 for i = 10.
                                f.position = i * 5 + 4;
                                for (int j = 0; j < 9; j++) //組分
                                {
                                    myKamoku[i, j] = (clsKamoku)formatter.Deserialize(stream);
                                }
                            }

                            f.position = 59;

                            for (int i = 0; i < 9; i++)
                            {
                                // Homeroom and integrated-study objects alternate in the stream,
                                // one pair per class number.
                                myHome[i] = (clsHomeRoom)formatter.Deserialize(stream);
                                mySogo[i] = (clsSogoJikan)formatter.Deserialize(stream);
                            }

                            for (int i = 0; i < 12; i++)
                            {
                                // The school table moves the progress on from 64 in steps of 3,
                                // reaching 97 for the last block, i = 11.
                                f.position = i * 3 + 64;
                                for (int j = 0; j < 1000; j++)
                                {
                                    // Block i, item j lands at index i * 1000 + j, which covers 0
                                    // to 11999 with no gaps.
                                    mySchool[i * 1000 + j] = (clsSchool)formatter.Deserialize(stream);
                                }
                            }

                            // The student array is stored as a single object, so its length is
                            // whatever the file holds rather than the 9 the constructor allocates.
                            clsStudent[] myStudent = (clsStudent[])formatter.Deserialize(stream);
                            int[] myMargin = (int[])formatter.Deserialize(stream);
                            PaperSize myPaperSize = (PaperSize)formatter.Deserialize(stream);

                            // The progress form is hidden before the modal password dialog so the
                            // two windows do not overlap.
                            f.Hide();

                            frmPass pass = new frmPass();

                            //パスワードが正しくて学校名と
                            //パスワード両方が一致しているかどうかの判定
                            pass.ShowDialog();
                            // Both the school name and the password typed in frmPass must equal
                            // the values stored in the file's clsGakunen, compared with ordinary
                            // string equality.
                            if (myGakunen.PassSchool == pass.school && myGakunen.PassWord == pass.pass)
                            {
                                // The commit step. Every field is swapped for the loaded object,
                                // and the path is recorded, only after the password check passes.
                                _CGakunen = myGakunen;
                                _CKyomu = myKyomu;
                                _CShinro = myShinro;
                                _CKamoku = myKamoku;
                                _CHome = myHome;
                                _CSogo = mySogo;
                                _CSchool = mySchool;
                                _CStudent = myStudent;
                                _Margin = myMargin;
                                _PaperSize = myPaperSize;
                                _FileFoldaName = myFileName;
                                blnFlag = true;
                            }
                            else
                                MessageBox.Show("パスワードが違います", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            // Disposes the dialog explicitly, because a form shown with ShowDialog
                            // is not disposed when it closes.
                            pass.Dispose();
                        }
                        else f.Hide();
                    }
                    catch (FileNotFoundException ex)
                    {
                        // FileNotFoundException derives from IOException, so it must be caught
                        // first to get its own message. A corrupt or foreign stream surfaces as a
                        // SerializationException or InvalidCastException and goes to the filtered
                        // catch below. All three leave blnFlag false.
                        MessageBox.Show("例外の発生源 = " + ex.Source +
                        "\r\n例外の内容 = " + ex.Message +
                        "\r\n例外の説明 = 月見草5ファイルを読み込めませんでした",
                        "FileNotFoundException", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show("例外の発生源 = " + ex.Source +
                        "\r\n例外の内容 = " + ex.Message + "\r\n例外の説明 = デバイスの準備ができていません",
                        "IOException", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception ex) when (ex is SerializationException || ex is InvalidCastException)
                    {
                        //壊れたファイル、形式の違うファイル
                        MessageBox.Show("例外の発生源 = " + ex.Source +
                        "\r\n例外の内容 = " + ex.Message +
                        "\r\n例外の説明 = 月見草5ファイルを読み込めませんでした",
                        ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        // Runs on success and on every caught or uncaught exception. It closes the
                        // stream and then calls OnFileYomitori(false), which sets the attributes
                        // to Archive alone, replacing the whole set, so the file is writable again
                        // once reading ends.
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                        //Readonly属性を解除する
                        OnFileYomitori(myFileName, false);
                    }

                    // Reached only when no exception escaped the try. It restores the cursor and
                    // disposes the progress form.
                    Cursor.Current = Cursors.Default;
                    f.Dispose();
                }
                else
                    MessageBox.Show(myFileName + "\r\nこのファイルは、月見草5形式ではありません\r\nファイルを読み込めませんでした",
                    "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return blnFlag;
        }

        /// <summary>
        /// Follows the same steps as OnFileOpenTukimiso5, but deserializes straight into the
        /// fields. By the time the password dialog appears, the document already holds the file's
        /// data whether or not the check then passes.
        /// </summary>
        private Boolean OnFileOpenTukimiso5Select(string myFileName)
        {
            Boolean blnFlag = false;

            if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (myFileName.EndsWith(".gt5"))
                {
                    // Uses the same read-only marker as the public loader, cleared again in the
                    // finally block.
                    OnFileYomitori(myFileName, true);

                    Cursor.Current = Cursors.WaitCursor;
                    frmAnime f = new frmAnime(true, myFileName);
                    f.Show();
                    Application.DoEvents();

                    //(・∀・)
                    Stream stream = Stream.Null;
                    try
                    {
                        stream = File.OpenRead(myFileName);

                        if (stream != null)
                        {
                            IFormatter formatter = new BinaryFormatter { Binder = new BellaVia.DocBinder() };
                            // The read order matches OnFileOpenTukimiso5 object for object.
                            _CGakunen = (clsGakunen)formatter.Deserialize(stream);
                            _CKyomu = (clsKyomu)formatter.Deserialize(stream);
                            _CShinro = (clsShinro)formatter.Deserialize(stream);

                            for (int i = 0; i < 11; i++) //教科分
                            {
                                f.position = i * 5 + 4;
                                for (int j = 0; j < 9; j++) //組分
                                {
                                    _CKamoku[i, j] = (clsKamoku)formatter.Deserialize(stream);
                                }
                            }

                            f.position = 59;

                            for (int i = 0; i < 9; i++)
                            {
                                _CHome[i] = (clsHomeRoom)formatter.Deserialize(stream);
                                _CSogo[i] = (clsSogoJikan)formatter.Deserialize(stream);
                            }

                            for (int i = 0; i < 12; i++)
                            {
                                f.position = i * 3 + 64;
                                for (int j = 0; j < 1000; j++)
                                {
                                    _CSchool[i * 1000 + j] = (clsSchool)formatter.Deserialize(stream);
                                }
                            }

                            // After this line the student array, margins and paper size come from
                            // the file.
                            _CStudent = (clsStudent[])formatter.Deserialize(stream);
                            _Margin = (int[])formatter.Deserialize(stream);
                            _PaperSize = (PaperSize)formatter.Deserialize(stream);

                            f.Hide();

                            frmPass pass = new frmPass();

                            //パスワードが正しくて学校名と
                            //パスワード両方が一致しているかどうかの判定
                            pass.ShowDialog();
                            // A match only records the file name and sets the return flag, because
                            // the data is already in place.
                            if (_CGakunen.PassSchool == pass.school && _CGakunen.PassWord == pass.pass)
                            {
                                _FileFoldaName = myFileName;
                                blnFlag = true;
                            }
                            else
                                MessageBox.Show("パスワードが違います", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            pass.Dispose();
                        }
                        // Hides the progress form on the normal path, even when it was already
                        // hidden before the password dialog.
                        f.Hide();
                    }
                    catch (FileNotFoundException ex)
                    {
                        // Only FileNotFoundException and IOException are caught here. Other
                        // exceptions, such as serialization errors, leave the method after the
                        // finally block has cleared the read-only flag.
                        MessageBox.Show("例外の発生源 = " + ex.Source +
                        "\r\n例外の内容 = " + ex.Message +
                        "\r\n例外の説明 = 月見草5ファイルを読み込めませんでした",
                        "FileNotFoundException", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show("例外の発生源 = " + ex.Source +
                        "\r\n例外の内容 = " + ex.Message + "\r\n例外の説明 = デバイスの準備ができていません",
                        "IOException", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                        //Readonly属性を解除する
                        OnFileYomitori(myFileName, false);
                    }

                    Cursor.Current = Cursors.Default;
                    f.Dispose();
                }
                else
                    MessageBox.Show(myFileName + "\r\nこのファイルは、月見草5形式ではありません\r\nファイルを読み込めませんでした",
                    "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return blnFlag;
        }

        #region メソッドの色々な呼び出し方
        /// <summary>
        /// Subject accessors select _CKamoku[myKyokaId, myKamokuId] and pass the remaining
        /// arguments through. Indexes outside 0 to 10 and 0 to 8 throw IndexOutOfRangeException.
        /// </summary>
        public string GetKamokuName(int myKyokaId, int myKamokuId, int myAb)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetKamokuName(myAb);
        }

        public void SetKamokuName(int myKyokaId, int myKamokuId, int myAb, string newKamokuName)
        {
            _CKamoku[myKyokaId, myKamokuId].SetKamokuName(myAb, newKamokuName);
        }

        #endregion

        public string GetShinroName(int myKyokaId, int myKamokuId, int myAb)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetShinroName(myAb);
        }

        public void SetShinroName(int myKyokaId, int myKamokuId, int myAb, string newShinroName)
        {
            _CKamoku[myKyokaId, myKamokuId].SetShinroName(myAb, newShinroName);
        }

        /// <summary>
        /// The public order is class then myAb, but clsKamoku receives myAb first, so callers must
        /// follow this signature rather than the inner one.
        /// </summary>
        public int GetKamokuTanni(int myKyokaId, int myKamokuId, int myKumi, int myAb)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetKamokuTanni(myAb, myKumi);
        }

        public void SetKamokuTanni(int myKyokaId, int myKamokuId, int myKumi, int myAb, int newTanni)
        {
            // Uses the same argument swap as GetKamokuTanni: myAb goes before myKumi.
            _CKamoku[myKyokaId, myKamokuId].SetKamokuTanni(myAb, myKumi, newTanni);
        }

        public string GetKamokuKozaName(int myKyokaId, int myKamokuId, int myKozaId)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetKozaName(myKozaId);
        }

        public string GetKamokuKozaNameKumi(int myKyokaId, int myKamokuId, int myKumi, int myAb)
        {
            // Two-step lookup: the course id for this class and myAb is fetched first, then used
            // as the key for the course name.
            return _CKamoku[myKyokaId, myKamokuId].GetKozaName(_CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, myAb));
        }

        public string GetKamokuKozaNameKumi(int myKyokaId, int myKamokuId, int myKumi)
        {
            // Joins the course names for myAb 0, 1 and 2 with "&". If the three names are A, B and
            // C, the result is "A&B&C".
            return _CKamoku[myKyokaId, myKamokuId].GetKozaName(_CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, 0)) +
                "&" + _CKamoku[myKyokaId, myKamokuId].GetKozaName(_CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, 1)) +
                "&" + _CKamoku[myKyokaId, myKamokuId].GetKozaName(_CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, 2));
        }

        public void SetKamokuKozaName(int myKyokaId, int myKamokuId, int myKozaId, string newKozaName)
        {
            _CKamoku[myKyokaId, myKamokuId].SetKozaName(myKozaId, newKozaName);
        }

        public int GetKamokuKozaId(int myKyokaId, int myKamokuId, int myKumi, int myAb)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, myAb);
        }

        public void SetKamokuKozaId(int myKyokaId, int myKamokuId, int myKumi, int myAb, int newKozaId)
        {
            _CKamoku[myKyokaId, myKamokuId].SetKozaId(myKumi, myAb, newKozaId);
        }

        public int GetKamokuSotenKiso(int myKyokaId, int myKamokuId, int myAb, int myTestId, int myId)
        {
            // The Kiso variants and the plain variants both forward to clsKamoku with the same
            // argument order, myAb, test or term, then id.
            return _CKamoku[myKyokaId, myKamokuId].GetSotenKiso(myAb, myTestId, myId);
        }

        public int GetKamokuSoten(int myKyokaId, int myKamokuId, int myAb, int myTestId, int myId)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetSoten(myAb, myTestId, myId);
        }

        public int GetKamokuHyokaKiso(int myKyokaId, int myKamokuId, int myAb, int myGakki, int myId)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetHyokaKiso(myAb, myGakki, myId);
        }

        public int GetKamokuHyoka(int myKyokaId, int myKamokuId, int myAb, int myGakki, int myId)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetHyoka(myAb, myGakki, myId);
        }

        public int GetKamokuKekka(int myKyokaId, int myKamokuId, int myGakki, int myId, int myAb)
        {
            // The argument order changes here: term, id, then myAb, passed through unchanged.
            return _CKamoku[myKyokaId, myKamokuId].GetKekka(myGakki, myId, myAb);
        }

        public int GetKamokuJikan(int myKyokaId, int myKamokuId, int myAb, int myKumi, int myGakki)
        {
            // Passes myAb, class and term in that order.
            return _CKamoku[myKyokaId, myKamokuId].GetJikan(myAb, myKumi, myGakki);
        }

        #region 生徒

        /// <summary>
        /// Student accessors index _CStudent by class number, then pass the student number to
        /// clsStudent.
        /// </summary>
        public string GetStudentName(int myKumi, int myBan)
        {
            return _CStudent[myKumi].GetName(myBan);
        }

        public void SetStudentName(int myKumi, int myBan, string newStudentName)
        {
            _CStudent[myKumi].SetName(myBan, newStudentName);
        }

        public bool GetStudentSex(int myKumi, int myBan)
        {
            return _CStudent[myKumi].GetSex(myBan);
        }

        public void SetStudentSex(int myKumi, int myBan, bool newStudentSex)
        {
            _CStudent[myKumi].SetSex(myBan, newStudentSex);
        }

        public bool GetStudentView1(int myKumi, int myBan)
        {
            return _CStudent[myKumi].GetView1(myBan);
        }

        public void SetStudentView1(int myKumi, int myBan, bool newStudentView)
        {
            _CStudent[myKumi].SetView1(myBan, newStudentView);
        }

        public bool GetStudentView2(int myKumi, int myBan)
        {
            return _CStudent[myKumi].GetView2(myBan);
        }

        public void SetStudentView2(int myKumi, int myBan, bool newStudentView)
        {
            _CStudent[myKumi].SetView2(myBan, newStudentView);
        }

        #endregion

        #region 各科目の実行素晴らしき

        #region 学年

        /// <summary>
        /// Stored in _CGakunen, so after a successful load this reflects the value from the file.
        /// </summary>
        public int Gakunen
        {
            set { _CGakunen.Gakunen = value; }
            get { return _CGakunen.Gakunen; }
        }

        public int Nendo
        {
            set { _CGakunen.Nendo = value; }
            get { return _CGakunen.Nendo; }
        }

        public int GetHyokaDankai(int myGakki)
        {
            return _CGakunen.GetHyokaDankai(myGakki);
        }

        public void SetHyokaDankai(int myGakki, int newDankai)
        {
            _CGakunen.SetHyokaDankai(myGakki, newDankai);
        }

        /// <summary>
        /// Maps a class number to its track id, which GetRuikeiNameKumi then turns into a name.
        /// </summary>
        public int GetRuikeiId(int myKumi)
        {
            return _CGakunen.GetRuikeiId(myKumi);
        }

        public void SetRuikeiId(int myKumi, int newRuikeiId)
        {
            _CGakunen.SetRuikeiId(myKumi, newRuikeiId);
        }

        public string GetRuikeiNameId(int myRuikeiId)
        {
            return _CGakunen.GetRuikeiName(myRuikeiId);
        }

        public string GetRuikeiNameKumi(int myKumi)
        {
            // Resolves class to track id to track name, for example class 3 giving track id 1
            // giving the name stored under id 1.
            return _CGakunen.GetRuikeiName(_CGakunen.GetRuikeiId(myKumi));
        }

        public void SetRuikeiName(int myRuikeiId, string newRuikeiName)
        {
            _CGakunen.SetRuikeiName(myRuikeiId, newRuikeiName);
        }

        public string GetKyokaName(int myKyokaId, bool myFlag)
        {
            return _CGakunen.GetKyokaName(myKyokaId, myFlag);
        }

        public void SetKyokaName(int myKyokaId, bool myFlag, string myNameNew)
        {
            _CGakunen.SetKyokaName(myKyokaId, myFlag, myNameNew);
        }

        public string GetTestName(int myTestId, bool myFlag)
        {
            return _CGakunen.GetTestName(myTestId, myFlag);
        }

        public void SetTestName(int myTestId, bool myFlag, string newTestName)
        {
            _CGakunen.SetTestName(myTestId, myFlag, newTestName);
        }

        #endregion

        #region 教務

        /// <summary>
        /// Test schedule and visibility live in _CKyomu, keyed by test id.
        /// </summary>
        public int GetTestStart(int myTestId)
        {
            return _CKyomu.GetTestStart(myTestId);
        }

        public void SetTestStart(int myTestId, int newDate)
        {
            _CKyomu.SetTestStart(myTestId, newDate);
        }

        public bool GetTestView(int myTestId)
        {
            return _CKyomu.GetTestView(myTestId);
        }

        public void SetTestView(int myTestId, bool newFlag)
        {
            _CKyomu.SetTestView(myTestId, newFlag);
        }

        public int GetTestData(int myStudentId, int myTestId)
        {
            return _CKyomu.GetTestData(myStudentId, myTestId);
        }

        public void SetTestData(int myStudentId, int myTestId, int myNewData)
        {
            _CKyomu.SetTestData(myStudentId, myTestId, myNewData);
        }

        public int GetHomeNichi(int myKumi, int myBan, int myGakki, int myNichi)
        {
            return _CHome[myKumi].GetNichi(myBan, myGakki, myNichi);
        }

        /// <summary>
        /// Running total over terms 0 through myGakki inclusive. With myGakki = 2 it adds the
        /// counts for terms 0, 1 and 2. A negative myGakki skips the loop and returns 0.
        /// </summary>
        public int GetHomeNichiAll(int myKumi, int myBan, int myGakki, int myNichi)
        {
            int sum = 0;
            for (int i = 0; i <= myGakki; i++)
            {
                sum += _CHome[myKumi].GetNichi(myBan, i, myNichi);
            }
            return sum;
        }

        /// <summary>
        /// Reads the field on the class's clsSogoJikan directly rather than through a method.
        /// </summary>
        public int GetSogoTanni(int myKumi)
        {
            return _CSogo[myKumi].sogoTanni;
        }

        public void SetSogoTanni(int myKumi, int newTanni)
        {
            _CSogo[myKumi].sogoTanni = newTanni;
        }

        public int GetSogoJikan(int myKumi, int myGakki)
        {
            return _CSogo[myKumi].GetSogoJikan(myGakki);
        }

        public int GetSogoHyokaKiso(int myKumi, int myBan, int myGakki)
        {
            return _CSogo[myKumi].GetSogoHyokaKiso(myBan, myGakki);
        }

        public int GetSogoHyoka(int myKumi, int myBan, int myGakki)
        {
            return _CSogo[myKumi].GetSogoHyoka(myBan, myGakki);
        }

        public int GetSogoKekka(int myKumi, int myBan, int myGakki)
        {
            return _CSogo[myKumi].GetSogoKekka(myBan, myGakki);
        }

        #endregion

        /// <summary>
        /// Setting this changes only the remembered path, which the public OnFileYomitori overload
        /// then acts on. Nothing is read or written.
        /// </summary>
        public string FileName
        {
            set { _FileFoldaName = value; }
            get { return _FileFoldaName; }
        }

        /// <summary>
        /// Index 0 of _Margin. A load replaces the array with the file's copy, so these properties
        /// then read and write that copy.
        /// </summary>
        public int marginTop
        {
            set { _Margin[0] = value; }
            get { return _Margin[0]; }
        }

        public int marginRight
        {
            set { _Margin[1] = value; }
            get { return _Margin[1]; }
        }

        public int marginBottom
        {
            set { _Margin[2] = value; }
            get { return _Margin[2]; }
        }

        public int marginLeft
        {
            set { _Margin[3] = value; }
            get { return _Margin[3]; }
        }

        /// <summary>
        /// The setter takes the object as given, and a later load replaces it with the file's size.
        /// </summary>
        public PaperSize paperSize
        {
            set { _PaperSize = value; }
            get { return _PaperSize; }
        }

        public string GetHomeComment(int myKumi, int myBan, int myGakki, int myFlag)
        {
            return _CHome[myKumi].GetComment(myBan, myGakki, myFlag);
        }

        public bool GetKamokuSentaku(int myKyokaId, int myKamokuId, int myId)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetSentaku(myId);
        }

        public int GetStudentGroup(int myKyokaId, int myKamokuId, int myId)
        {
            return _CKamoku[myKyokaId, myKamokuId].GetStudentGroup(myId);
        }

        /// <summary>
        /// School accessors index _CSchool by id, 0 to 11999, and forward the code or rank for the
        /// given category.
        /// </summary>
        public uint GetSchoolCord(int mySchoolId, int myKeito)
        {
            return _CSchool[mySchoolId].GetCord(myKeito);
        }

        public void SetSchoolCord(int mySchoolId, int myKeito, uint newCord)
        {
            _CSchool[mySchoolId].SetCord(myKeito, newCord);
        }

        public string GetSchoolName(int mySchoolId)
        {
            // The school name is a public field of clsSchool, read and written here with no
            // further check.
            return _CSchool[mySchoolId].name;
        }

        public void SetSchoolName(int mySchoolId, string newName)
        {
            _CSchool[mySchoolId].name = newName;
        }

        public float GetSchoolRank(int mySchoolId, int myHanteiId)
        {
            return _CSchool[mySchoolId].GetRank(myHanteiId);
        }

        public void SetSchoolRank(int mySchoolId, int myHanteiId, float newRank)
        {
            _CSchool[mySchoolId].SetRank(myHanteiId, newRank);
        }

        /// <summary>
        /// Judgement comments are held once for the whole document in _CShinro, keyed by judgement
        /// id.
        /// </summary>
        public string GetHanteiComment(int myHanteiId)
        {
            return _CShinro.GetHantei(myHanteiId);
        }

        public void SetHanteiComment(int myHanteiId, string newComment)
        {
            _CShinro.SetHantei(myHanteiId, newComment);
        }

        public uint GetShinroKibo(int myKumi, int myBan, int myKiboId, int myKeito)
        {
            // A student's career preferences are stored on the homeroom object for that class,
            // keyed by student, preference slot and category.
            return _CHome[myKumi].GetKibo(myBan, myKiboId, myKeito);
        }

        public void SetShinroKibo(int myKumi, int myBan, int myKiboId, int myKeito, uint newKiboCord)
        {
            _CHome[myKumi].SetKibo(myBan, myKiboId, myKeito, newKiboCord);
        }

        public float GetMoshiGHensa(int myId)
        {
            return _CShinro.GetMoshiGHensa(myId);
        }

        public void SetMoshiGHensa(int myId, float newHensa)
        {
            _CShinro.SetMoshiGHensa(myId, newHensa);
        }

        /// <summary>
        /// Stored on _CShinro and saved with it, so a load brings back the file's value.
        /// </summary>
        public int rankKijyun
        {
            set { _CShinro.rankKijyun = value; }
            get { return _CShinro.rankKijyun; }
        }

        public float chosei
        {
            set { _CShinro.chosei = value; }
            get { return _CShinro.chosei; }
        }

        #region その他色々背景

        /// <summary>
        /// Kept in _CGakunen, apart from the four-value _Margin array. Both sets of margins are
        /// persisted in the file.
        /// </summary>
        public float MarginX
        {
            set { _CGakunen.MarginX = value; }
            get { return _CGakunen.MarginX; }
        }

        public float MarginY
        {
            set { _CGakunen.MarginY = value; }
            get { return _CGakunen.MarginY; }
        }

        #endregion

        #region ファイルリードオンリーメソッド

        //ファイルを読み取り専用にするか、
        //書込可能にするかを決定するメソッド
        private void OnFileYomitori(string myFileName, Boolean myBln)
        {
            //ファイルが存在しているかのチェック
            if (File.Exists(myFileName))
            {
                //読み取り専用で開く場合
                if (myBln)
                {
                    //指定したファイルに読み取り専用を設定する
                    File.SetAttributes(myFileName, FileAttributes.ReadOnly);
                }
                    //読み取り専用を解除する場合
                else
                {
                    //指定したファイルに書き込みの属性を設定する
                    File.SetAttributes(myFileName, FileAttributes.Archive);
                }
            }
        }

        //メソッドをオーバーロードします。
        public void OnFileYomitori(Boolean myBln)
        {
            //ファイルが存在しているかのチェック
            if (File.Exists(_FileFoldaName))
            {
                //読み取り専用で開く場合
                if (myBln)
                {
                    //指定したファイルに読み取り専用を設定する
                    File.SetAttributes(_FileFoldaName, FileAttributes.ReadOnly);
                }
                    //読み取り専用を解除する場合
                else
                {
                    //指定したファイルに書き込みの属性を設定する
                    File.SetAttributes(_FileFoldaName, FileAttributes.Archive);
                }
            }
        }

        #endregion

        #region フォルダパス取得・設定メソッド

        /// <summary>
        /// Stored per Windows user under HKEY_CURRENT_USER. CreateSubKey opens the key, creating it
        /// first if it is absent, so both getter and setter always get a writable key. GetValue
        /// returns 0 when "Drive" is missing, and the int cast expects a DWORD value.
        /// </summary>
        public int Folder
        {
            get
            {
                RegistryKey myKey = Registry.CurrentUser;
                myKey = myKey.CreateSubKey(@"Software\Dorralia\Dorralia5");

                //"Drive"を読んで、キーがなかったら
                //0を代入します
                int drive = (int)myKey.GetValue("Drive", 0);
                // Closes the key before returning so the registry handle is released on every
                // read.
                myKey.Close();

                return drive;
            }
            set
            {
                RegistryKey myKey = Registry.CurrentUser;
                myKey = myKey.CreateSubKey(@"Software\Dorralia\Dorralia5");
                // An int passed to SetValue is stored as a DWORD, which is what the getter's cast
                // reads back.
                myKey.SetValue("Drive", value);
                myKey.Close();
            }
        }

        #endregion

        #region パスワードプロパティ

        /// <summary>
        /// These two values are what OnFileOpenTukimiso5 compares with the password dialog, and
        /// they live inside _CGakunen, so they travel with the file.
        /// </summary>
        public string PassSchool
        {
            get
            {
                return _CGakunen.PassSchool;
            }
            set
            {
                _CGakunen.PassSchool = value;
            }
        }

        public string PassWord
        {
            get
            {
                return _CGakunen.PassWord;
            }
            set
            {
                _CGakunen.PassWord = value;
            }
        }

        #endregion

        /// <summary>
        /// The names of the preference categories are shared by the whole document and stored in
        /// _CShinro.
        /// </summary>
        public string GetShinroShiboName(int myKeitoId)
        {
            return _CShinro.GetShiboName(myKeitoId);
        }

        public void SetShinroShiboName(int myKeitoId, string myNameNew)
        {
            _CShinro.SetShiboName(myKeitoId, myNameNew);
        }

        public int GetStudentShibo(int myKumi, int myBan, int myShibo)
        {
            // Reads the category a student chose for preference slot myShibo, from that class's
            // homeroom record.
            return _CHome[myKumi].GetShibo(myBan, myShibo);
        }

        public void SetStudentShibo(int myKumi, int myBan, int myShibo, int myKeitoNew)
        {
            _CHome[myKumi].SetShibo(myBan, myShibo, myKeitoNew);
        }

        public string GetKetuRiyu(int myKetuId)
        {
            // Absence-reason texts are shared by the whole year and held in _CGakunen, keyed by
            // reason id.
            return _CGakunen.GetKetuRiyu(myKetuId);
        }

        public void SetKetuRiyu(int myKetuId, string newKetuRiyu)
        {
            _CGakunen.SetKetuRiyu(myKetuId, newKetuRiyu);
        }

        public string GetKotobaName(int myKotobaId, int myFlag)
        {
            // The word-evaluation labels and their grade texts are held in _CGakunen. The
            // per-student values below come from _CSogo.
            return _CGakunen.GetKotobaName(myKotobaId, myFlag);
        }

        public void SetKotobaName(int myKotobaId, int myFlag, string newKotobaName)
        {
            _CGakunen.SetKotobaName(myKotobaId, myFlag, newKotobaName);
        }

        public string GetKotobaHyoka(int myKotobaId, int myHyokaId)
        {
            return _CGakunen.GetKotobaHyoka(myKotobaId, myHyokaId);
        }

        public void SetKotobaHyoka(int myKotobaId, int myHyokaId, string newHyoka)
        {
            _CGakunen.SetKotobaHyoka(myKotobaId, myHyokaId, newHyoka);
        }

        public int GetKotobaHyokaIdKiso(int myKamoku, int myKumi, int myBan, int myGakki)
        {
            // Takes the subject first in the public signature but indexes _CSogo by class, then
            // passes subject, student and term to it.
            return _CSogo[myKumi].GetKotobaHyokaIdKiso(myKamoku, myBan, myGakki);
        }

        public int GetKotobaHyokaId(int myKamoku, int myKumi, int myBan, int myGakki)
        {
            return _CSogo[myKumi].GetKotobaHyokaId(myKamoku, myBan, myGakki);
        }

        public int GetKotobaKekka(int myKamoku, int myKumi, int myBan, int myGakki)
        {
            return _CSogo[myKumi].GetKotobaKekka(myKamoku, myBan, myGakki);
        }

        public int GetKotobaTanni(int myKamoku, int myKumi)
        {
            // The credit count is stored per class and subject on clsSogoJikan.
            return _CSogo[myKumi].GetKotobaTanni(myKamoku);
        }

        public void SetKotobaTanni(int myKamoku, int myKumi, int newTanni)
        {
            _CSogo[myKumi].SetKotobaTanni(myKamoku, newTanni);
        }

        public int GetKotobaJikan(int myKamoku, int myKumi, int myGakki)
        {
            return _CSogo[myKumi].GetKotobaJikan(myKamoku, myGakki);
        }

        //出欠
        public int GetKetuStudentRiyuId(int myKumi, int myBan, int myNichi)
        {
            // Per-day attendance lookups select the homeroom for the class and pass the student
            // number and day through.
            return _CHome[myKumi].GetKetuRiyuId(myBan, myNichi);
        }

        public bool GetKetu(int myKumi, int myBan, int myFlag, int myNichi)
        {
            // myFlag picks which attendance flag to read for the given student and day.
            return _CHome[myKumi].GetKetu(myBan, myFlag, myNichi);
        }

        public string GetKetuStudentAnother(int myKumi, int myBan, int myNichi)
        {
            return _CHome[myKumi].GetKetuAnother(myBan, myNichi);
        }

        //試験名への色々術式(*゜ロ゜)ﾉ
        public string GetTestNameKamoku(int myKyokaId, int myKamokuId, int myTestId, bool myFlag)
        {
            // Test names can also be stored per subject. This forwards to clsKamoku rather than
            // the year-wide names that GetTestName reads from _CGakunen.
            return _CKamoku[myKyokaId, myKamokuId].GetTestName(myTestId, myFlag);
        }
        #endregion
    }
}
