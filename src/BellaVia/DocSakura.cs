/*
 * Gathers several .gh7 files into one in-memory set, with one slot per Kumi, for reading out
 * student names, attributes, absence data, margins and paper size. For each file,
 * OnFileOpenHimawari reads the Kumi number and the ClsGakunen. It requires that Gakunen to equal
 * the one set here and the passwords to match. It then stores the file's ClsHomeRoom, ClsSogoJikan
 * and ClsStudent in the slot whose index is that Kumi. Gakunen should therefore be set before
 * files are opened, and each file fills its own slot without disturbing earlier ones.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace BellaVia
{
    /// <summary>
    /// 桜評定ファイルを操作するためのクラス
    /// </summary>
    public class DocSakura : DocDocument
    {

        /// <summary>
        /// Starts as a new instance and is replaced by the ClsGakunen of each accepted file.
        /// </summary>
        private ClsGakunen _CGakunen =new ClsGakunen();
        /// <summary>
        /// Sized by _MaxKumi, which must be a static member of the base type to be usable in a
        /// field initializer; valid indexes are 0 to _MaxKumi - 1.
        /// </summary>
        private ClsHomeRoom[] _CHome =new ClsHomeRoom[_MaxKumi];
        private ClsSogoJikan[] _CSogo=new ClsSogoJikan[_MaxKumi];
        private ClsStudent[] _CStudent=new ClsStudent[_MaxKumi];
        /// <summary>
        /// Same index mapping as in DocHimawari (top, bottom, left, right), but held as double.
        /// </summary>
        private double[] _Margin= { 10, 10, 20, 10 };
        private System.Drawing.Printing.PaperSize _PaperSize;
        /// <summary>
        /// Returned by FileName until it is set; it is separate from the path storage in the base
        /// type.
        /// </summary>
        private string _FileFoldaName = "NewData";

        /// <summary>
        /// 桜評定記録ファイル（向日葵９用）完成版クラス初期化
        /// </summary>
        public DocSakura()
        {
            // Every slot gets fresh objects, so getters for a Kumi never loaded from a file read
            // empty data instead of hitting a null element.
            for (int i = 0; i < _MaxKumi; i++)
            {
                _CStudent[i] = new ClsStudent();
                _CHome[i] = new ClsHomeRoom();
                _CSogo[i] = new ClsSogoJikan();
            }
            System.Drawing.Printing.PrintDocument myDoc =new System.Drawing.Printing.PrintDocument();
            foreach (System.Drawing.Printing.PaperSize mySize in myDoc.PrinterSettings.PaperSizes)
            {
                if (mySize.Kind == System.Drawing.Printing.PaperKind.A4)
                {
                    this._PaperSize = mySize;
                }
            }
            // Falls back to the 827 by 1169 size when the printer list has no A4 entry or no
            // printer sizes at all.
            if (this._PaperSize == null || this._PaperSize.Kind != System.Drawing.Printing.PaperKind.A4)
            {
                this._PaperSize = new System.Drawing.Printing.PaperSize("CustomA4", 827, 1169);
            }

            myDoc.Dispose();
        }

        /// <summary>
        /// 評定記録ファイルに定義されている組数を返す
        /// </summary>
        public int MaxKumi
        {
            get
            {

                // Returns the fixed size of the slot arrays, not the number of files loaded.
                return _MaxKumi;
            }
        }

        /// <summary>
        /// 向日葵7ファイルを開き、ファイル内の組のデータを格納する
        /// </summary>
        /// <param name="myFileName">開くファイルのファイル名</param>
        public void OnFileOpenHimawari(string myFileName)
        {
            // There is no return value; the caller cannot tell success from a rejected file except
            // through the message boxes shown.
            if (myFileName.EndsWith(".gh7"))
            {
                Cursor.Current = Cursors.WaitCursor;
                // The temp file is deleted in the finally block on every path through the try.
                FileInfo mytmp = new FileInfo(Path.GetTempFileName());
                try
                {
                    //読もうとしているファイルを解凍して、一時ファイルに格納
                    this.OnFileZipOpen(mytmp, new FileInfo(myFileName));

                    using (Stream TempFile = File.OpenRead(mytmp.FullName))
                    {
                        //フォーマッタを作る
                        System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter { Binder = new DocBinder() };
                        //ファイルから、順次読み込みます
                        int myKumi = (int)formatter.Deserialize(TempFile);
                        // The Gakunen and password checks need only these first two objects, so
                        // the rest of the stream is read only after both pass.
                        ClsGakunen myGakunen = (ClsGakunen)formatter.Deserialize(TempFile);
                        //学年を確認
                        //年度は、確認しない
                        if (this._CGakunen.Gakunen == myGakunen.Gakunen)
                        {
                            // The password check is reached only when Gakunen matches, so a
                            // wrong-Gakunen file shows the Gakunen error even if its password also
                            // differs.
                            if (myGakunen.FilePassSchool == this.PassSchool && myGakunen.FilePassWord == this.PassWord)
                            {
                                //すべて読めてから格納する
                                ClsHomeRoom myHome = (ClsHomeRoom)formatter.Deserialize(TempFile);
                                ClsSogoJikan mySogo = (ClsSogoJikan)formatter.Deserialize(TempFile);
                                ClsStudent myStudent = (ClsStudent)formatter.Deserialize(TempFile);
                                // Only the first five objects are read; the remaining _CShinro,
                                // margins, paper size and font name in the stream are left unread.
                                // myKumi is the array index, so a file with Kumi 2 replaces slot 2
                                // and leaves the other slots as they were.
                                this._CGakunen = myGakunen;
                                this._CHome[myKumi] = myHome;
                                this._CSogo[myKumi] = mySogo;
                                this._CStudent[myKumi] = myStudent;
                            }
                            else
                            {
                                MessageBox.Show("パスワードが違います。\r\nオプション→パスワード設定を確認してください。", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        else
                        {
                            MessageBox.Show("指定された学年とファイル内の学年が異なります。\r\n学年を確認してください。", "学年エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                catch (Exception ex) when (DocBinder.IsUnreadable(ex))
                {
                    //壊れたファイル、形式の違うファイル
                    MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {
                    //一時ファイルの削除
                    mytmp.Delete();
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                MessageBox.Show(myFileName + "\r\nこのファイルは、向日葵7形式ではありません。\r\nファイルを読み込めませんでした。", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 指定組の生徒の名前を返す
        /// </summary>
        /// <param name="myKumi">対象クラス</param>
        /// <param name="myBan">返す生徒の番号</param>
        /// <returns></returns>
        public string GetStudentName(int myKumi, int myBan)
        {
            // myKumi indexes the slot directly; a slot not filled from a file returns what the
            // fresh ClsStudent holds.
            return this._CStudent[myKumi].GetName(myBan);
        }

        public bool GetStudentSex(int myKumi, int myBan)
        {
            return this._CStudent[myKumi].GetSex(myBan);
        }

        public bool GetStudentView1(int myKumi, int myBan)
        {
            return this._CStudent[myKumi].GetView1(myBan);
        }

        public bool GetStudentView2(int myKumi, int myBan)
        {
            return this._CStudent[myKumi].GetView2(myBan);
        }

        public int Gakunen
        {
            get { return this._CGakunen.Gakunen; }
            // Writes into the current _CGakunen; an accepted file replaces that object, but with
            // the same Gakunen, since the open rejects any other.
            set { this._CGakunen.Gakunen = value; }
        }

        public int Nendo
        {
            get { return this._CGakunen.Nendo; }
            set { this._CGakunen.Nendo = value; }
        }
        public string FileName
        {
            get
            {
                // Returns the folder-name field, not a path from the base type's file storage.
                return this._FileFoldaName;
            }
            set
            {
                this._FileFoldaName = value;
            }
        }

        public string GetKetuRiyu(int myKetuId)
        {
            return this._CGakunen.GetKetuRiyu(myKetuId);
        }

        public int GetKetuStudentRiyuId(int myKumi, int myBan, int myNichi)
        {
            // These absence getters read the ClsHomeRoom in the given Kumi slot.
            return this._CHome[myKumi].GetKetuRiyuId(myBan, myNichi);
        }
        
        public string GetKetuStudentAnother(int myKumi, int myBan, int myNichi)
        {
            return this._CHome[myKumi].GetKetuAnother(myBan, myNichi);
        }

        public bool GetKetuStudent(int myKumi, int myBan, int myFlag, int myNichi)
        {
            return this._CHome[myKumi].GetKetu(myBan, myFlag, myNichi);
        }

        public double MarginTop
        {
            get { return this._Margin[0]; }
            set { this._Margin[0] = value; }
        }

        public double MarginBottom
        {
            get { return this._Margin[1]; }
            set { this._Margin[1] = value; }
        }

        public double MarginLeft
        {
            get { return this._Margin[2]; }
            set { this._Margin[2] = value; }
        }

        public double MarginRight
        {
            get { return this._Margin[3]; }
            set { this._Margin[3] = value; }
        }

        public System.Drawing.Printing.PaperSize PaperSize
        {
            // The setter stores the given object as is, replacing the A4 choice made in the
            // constructor.
            get { return this._PaperSize; }
            set { this._PaperSize = value; }
        }

    }
}
