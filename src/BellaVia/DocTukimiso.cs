/*
 * Holds one complete data set in memory and moves it to and from disk. The data are ClsGakunen,
 * ClsKyomu and ClsShinro objects, per-kumi ClsHomeRoom, ClsSogoJikan and ClsStudent arrays, and a
 * kyoka-by-kamoku grid of ClsKamoku. A .gt7 file is a fixed sequence of BinaryFormatter records
 * written to a temporary file and packed by OnFileZipSave, then unpacked by OnFileZipOpen, so the
 * save and load orders must stay identical; .gt6 and .gt5 files are read through other document
 * classes and copied field by field into the same holders. Partial .gh7 and .ga7 files carry one
 * kumi's home-room and sogo data or one kamoku, and are merged back after an id and password
 * check. Every open path refuses a file whose read-only attribute is set, and OnFileYomitori sets
 * or clears that attribute as the mark of an open file. The remaining members are thin accessors
 * that forward indexes to the held objects.
 */
using System;
using CalleTia;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Printing;

namespace BellaVia
{
    /// <summary>
    /// 月見草クラス
    /// </summary>
    public class DocTukimiso : BellaVia.DocDocument
    {
        /// <summary>
        /// _CGakunen holds the year-wide names, ruikei data and the FilePassSchool and FilePassWord
        /// stamp. Every loader replaces it with a new object rather than editing it, so a reference
        /// kept by a caller goes stale after an open.
        /// </summary>
        private BellaVia.ClsGakunen _CGakunen = new BellaVia.ClsGakunen();
        private BellaVia.ClsKyomu _CKyomu = new BellaVia.ClsKyomu();
        private BellaVia.ClsShinro _CShinro = new BellaVia.ClsShinro();
        /// <summary>
        /// _CHome, _CSogo and _CStudent have one slot per kumi index, 0 to _MaxKumi - 1. The
        /// constructor fills them, the converters rebuild each slot, and the .gt7 loader swaps in
        /// whole arrays read from the file.
        /// </summary>
        private BellaVia.ClsHomeRoom[] _CHome = new ClsHomeRoom[_MaxKumi];
        /// <summary>
        /// _CKamoku is indexed [kyoka, kamoku]. The .gt7 save and load walk it kyoka-major, kyoka
        /// in the outer loop and kamoku in the inner, and that walk order is part of the file
        /// layout.
        /// </summary>
        private BellaVia.ClsKamoku[,] _CKamoku = new BellaVia.ClsKamoku[_MaxKyoka, _MaxKamoku];
        private BellaVia.ClsSogoJikan[] _CSogo = new BellaVia.ClsSogoJikan[_MaxKumi];
        private BellaVia.ClsStudent[] _CStudent = new ClsStudent[_MaxKumi];
        /// <summary>
        /// Margins are kept in the order top, bottom, left, right, which is how MarginTop to
        /// MarginRight index them; with these defaults top is 10, bottom 10, left 20 and right 10.
        /// The array is written into every .gt7, .gh7 and .ga7 file.
        /// </summary>
        private int[] _Margin = new Int32[] { 10, 10, 20, 10};
        /// <summary>
        /// Fallback of 827 by 1169 hundredths of an inch, the A4 size in the units PaperSize uses.
        /// The constructor replaces it with the printer's own A4 entry when the default printer
        /// lists one, and loaders replace it with the value stored in the file.
        /// </summary>
        private PaperSize _PaperSize = new PaperSize("CustomA4", 827, 1169);

        /// <summary>新規月見草生成・処理</summary>
        public DocTukimiso() : base()
        {
            // For each kumi index i this creates the student, home-room and sogo holders, and the
            // _CKamoku cells [j, i] across all kyoka rows j, so those slots are not null right
            // after construction.
            for (int i = 0; i < _MaxKumi; i++)
            {
                _CStudent[i] = new BellaVia.ClsStudent();
                _CHome[i] = new BellaVia.ClsHomeRoom();
                _CSogo[i] = new BellaVia.ClsSogoJikan();
                for (int j = 0; j < _MaxKyoka; j++)
                {
                    _CKamoku[j, i] = new BellaVia.ClsKamoku();
                }
            }
            // Scans the default printer's paper list. If several entries report PaperKind.A4 the
            // last one wins; if none does, the CustomA4 fallback stays in place.
            PrintDocument printDocument = new PrintDocument();
            foreach (PaperSize paperSize in printDocument.PrinterSettings.PaperSizes)
            {
                if (paperSize.Kind == PaperKind.A4)
                {
                    this._PaperSize = paperSize;
                }
            }
            // The PrintDocument is only needed for its printer settings and is released once the
            // scan ends.
            printDocument.Dispose();
        }
        public string FileName
        {
            get
            {
                // Full path of file slot 0, the main data file kept by the base document.
                return this.GetFileNameFull(0);
            }
        }
        /// <summary>月見草ファイルを開く</summary>
        public Boolean OnFileOpenTukimiso()
        {
            // Lets the user pick a .gt7, .gt6 or .gt5 file and dispatches on the filter entry they
            // chose, not on the file's extension. Each loader checks the extension again and
            // rejects a mismatch. Returns true only when a loader filled the document.
            Boolean bln = false;
            OpenFileDialog ofd = new OpenFileDialog();
            // Each entry is a description and a pattern separated by |, which gives three
            // selectable filters numbered 1 to 3.
            ofd.Filter = "月見草7 files (*.gt7)|*.gt7|月見草6 files (*.gt6)|*.gt6|月見草5 files (*.gt5)|*.gt5";
            ofd.FilterIndex = 1;
            // With RestoreDirectory false, browsing in the dialog may leave the process working
            // directory changed.
            ofd.RestoreDirectory = false;
            ofd.InitialDirectory = this.GetFilePath(0);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // FilterIndex is one-based and reports the filter active when the dialog closed: 1
                // is .gt7, 2 is .gt6, 3 is .gt5.
                switch (ofd.FilterIndex)
                {
                    case 1:
                        // The .gt7 loader shows its own password and unreadable-file messages, so
                        // nothing is added here.
                        bln = this.OnFileOpenTukimiso7(ofd.FileName);
                        break;
                    case 2:
                        // The older formats are converted in memory, and the document's file name
                        // already ends in .gt7, so the next save writes the new format beside the
                        // old file.
                        bln = this.OnFileOpenTukimiso6(ofd.FileName);
                        if (bln)
                        {
                            MessageBox.Show("月見草7ファイル形式(*.gt7)に変換しました。\r\n今後は新しいファイル形式で保存されます。\r\n旧ファイル形式での保存、および処理はできません。\r\nただし、旧ファイル(*.gt6)は、ディスクに残されています。", "新ファイル形式変換による注意事項", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    case 3:
                        bln = this.OnFileOpenTukimiso5(ofd.FileName);
                        if (bln)
                        {
                            MessageBox.Show("月見草7ファイル形式(*.gt7)に変換しました。\r\n今後は新しいファイル形式で保存されます。\r\n旧ファイル形式での保存、および処理はできません。\r\nただし、旧ファイル(*.gt6)は、ディスクに残されています。", "新ファイル形式変換による注意事項", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    // Any other index shows a format error and leaves bln false.
                    default:
                        MessageBox.Show("このファイル形式は読めません。\r\n<`～´>", "ファイル形式エラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                }
            }
            ofd.Dispose();
            return bln;
        }
        /// <summary>月見草5ファイルを開く</summary>
        public bool OnFileOpenTukimiso5(String myFileName)
        {
            // Reads a .gt5 file through CalleTia.docTukimiso and copies its values into fresh
            // BellaVia holders. The loop bounds are fixed: 30 tests, 3 kotoba, 11 kyoka, 9 kumi,
            // 45 students per kumi and 366 days. If the older reader fails, no field here changes
            // and false goes back to the caller, which shows the unreadable-file message.
            bool bln = false;
            // A set read-only attribute means another session has the file open. The method warns
            // and returns false before touching any state.
            if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return bln;
            }
            // EndsWith with a plain string is case-sensitive, so a name ending in .GT5 falls to
            // the format error below.
            if (myFileName.EndsWith(".gt5"))
            {
                CalleTia.docTukimiso docTukimiso = new CalleTia.docTukimiso();
                if (docTukimiso.OnFileOpenTukimiso5(myFileName))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Replace swaps every occurrence of .gt5 in the path, e.g. data.gt5 becomes
                    // data.gt7. The .gt5 file itself is neither renamed nor written.
                    this.SetFileName(0, myFileName.Replace(".gt5", ".gt7"));
                    // Every holder is created anew before copying, so nothing from a previously
                    // open file survives the conversion.
                    this._CGakunen = new BellaVia.ClsGakunen();
                    for (int i = 0; i < 2; i++)
                    {
                        this._CGakunen.SetHyokaDankai(i, docTukimiso.GetHyokaDankai(i));
                    }
                    this._CGakunen.Gakunen = docTukimiso.Gakunen;
                    this._CGakunen.Nendo = docTukimiso.Nendo;
                    for (int j = 0; j < 30; j++)
                    {
                        // The older class numbers ketu riyu from 1, so its entry j + 1 lands in
                        // slot j: old entry 1 goes to slot 0 and old entry 30 to slot 29.
                        this._CGakunen.SetKetuRiyu(j, docTukimiso.GetKetuRiyu(j + 1));
                        this._CGakunen.SetTestName(j, true, docTukimiso.GetTestName(j, true));
                        this._CGakunen.SetTestName(j, false, docTukimiso.GetTestName(j, false));
                    }
                    for (int j = 0; j < 3; j++)
                    {
                        // The older class takes kotoba names by int slot while the new setter
                        // takes a flag. Slot 0 maps to true and slot 1 to false.
                        this._CGakunen.SetKotobaName(j, true, docTukimiso.GetKotobaName(j, 0));
                        this._CGakunen.SetKotobaName(j, false, docTukimiso.GetKotobaName(j, 1));
                    }
                    for (int k = 0; k < 11; k++)
                    {
                        this._CGakunen.SetKyokaName(k, true, docTukimiso.GetKyokaName(k, true));
                        this._CGakunen.SetKyokaName(k, false, docTukimiso.GetKyokaName(k, false));
                    }
                    for (int l = 0; l < 9; l++)
                    {
                        this._CGakunen.SetRuikeiId(l, docTukimiso.GetRuikeiId(l));
                        this._CGakunen.SetRuikeiName(l, docTukimiso.GetRuikeiNameId(l));
                    }
                    // For each kumi m from 0 to 8 this copies comments, nichi counts, sogo and
                    // kotoba evaluations for three gakki and 45 students, then each student's
                    // three shibo and 366 days of ketu entries.
                    for (int m = 0; m < 9; m++)
                    {
                        this._CHome[m] = new BellaVia.ClsHomeRoom();
                        this._CSogo[m] = new BellaVia.ClsSogoJikan();
                        this._CSogo[m].sogoTanni = docTukimiso.GetSogoTanni(m);
                        for (int n = 0; n < 3; n++)
                        {
                            this._CSogo[m].SetSogoJikan(n, docTukimiso.GetSogoJikan(m, n));
                            this._CSogo[m].SetKotobaTanni(n, docTukimiso.GetKotobaTanni(n, m));
                            for (int o = 0; o < 45; o++)
                            {
                                this._CHome[m].SetComment(o, n, 0, docTukimiso.GetHomeComment(m, o, n, 0));
                                this._CHome[m].SetComment(o, n, 1, docTukimiso.GetHomeComment(m, o, n, 1));
                                // Sogo hyoka and its kiso value are stored together in one call,
                                // so the pair stays aligned per student and gakki.
                                this._CSogo[m].SetSogoHyoka(o, n, docTukimiso.GetSogoHyoka(m, o, n), docTukimiso.GetSogoHyokaKiso(m, o, n));
                                this._CSogo[m].SetSogoKekka(o, n, docTukimiso.GetSogoKekka(m, o, n));
                                for (int p = 0; p < 6; p++)
                                {
                                    this._CHome[m].SetNichi(o, n, p, docTukimiso.GetHomeNichi(m, o, n, p));
                                }
                                for (int p = 0; p < 3; p++)
                                {
                                    // A positive kotoba hyoka id indexes the older class's text
                                    // table, so the text is looked up and stored. An id of 0 or
                                    // below stores null text with only the kiso value.
                                    if (docTukimiso.GetKotobaHyokaId(p, m, o, n) > 0)
                                    {
                                        this._CSogo[m].SetKotobaHyoka(p, o, n, docTukimiso.GetKotobaHyokaIdKiso(p, m, o, n), docTukimiso.GetKotobaHyoka(p, docTukimiso.GetKotobaHyokaId(p, m, o, n)));
                                    }
                                    else
                                    {
                                        this._CSogo[m].SetKotobaHyoka(p, o, n, docTukimiso.GetKotobaHyokaIdKiso(p, m, o, n), null);
                                    }
                                    this._CSogo[m].SetKotobaKekka(p, o, n, docTukimiso.GetKotobaKekka(p, m, o, n));
                                }
                            }
                            for (int p = 0; p < 3; p++)
                            {
                                this._CSogo[m].SetKotobaJikan(p, n, docTukimiso.GetKotobaJikan(p, m, n));
                            }
                        }
                        for (int o = 0; o < 45; o++)
                        {
                            for (int p = 0; p < 3; p++)
                            {
                                this._CHome[m].SetShibo(o, p, docTukimiso.GetStudentShibo(m, o, p));
                            }
                            // Ketu data are per student and per day index 0 to 365. Each day
                            // carries an extra text, a riyu id and five values r.
                            for (int q = 0; q < 366; q++)
                            {
                                this._CHome[m].SetKetuAnother(o, q, docTukimiso.GetKetuStudentAnother(m, o, q));
                                this._CHome[m].SetKetuRiyuId(o, q, docTukimiso.GetKetuStudentRiyuId(m, o, q));
                                for (int r = 0; r < 5; r++)
                                {
                                    this._CHome[m].SetKetu(o, r, q, docTukimiso.GetKetu(m, o, r, q));
                                }
                            }
                        }
                    }
                    // Rebuilds the 11 by 9 kamoku grid. Student-linked arrays use the flat id m *
                    // 45 + n, e.g. kumi 2 and ban 5 give 95.
                    for (int k = 0; k < 11; k++)
                    {
                        for (int l = 0; l < 9; l++)
                        {
                            this._CKamoku[k, l] = new BellaVia.ClsKamoku();
                            // Slot 0 of the older kamoku and shinro names is the single name.
                            // Slots 1 to 3 feed the three myAb variants below as m + 1.
                            this._CKamoku[k, l].SetKamokuName(docTukimiso.GetKamokuName(k, l, 0));
                            this._CKamoku[k, l].SetShinroName(docTukimiso.GetShinroName(k, l, 0));
                            for (int m = 0; m < 9; m++)
                            {
                                this._CKamoku[k, l].SetKozaName(m, docTukimiso.GetKamokuKozaName(k, l, m));
                                for (int n = 0; n < 45; n++)
                                {
                                    // Sentaku is copied only where the student slot has a name.
                                    // Empty slots are forced to false, so a vacant seat never
                                    // counts as choosing the kamoku.
                                    if (!string.IsNullOrEmpty(docTukimiso.GetStudentName(m, n)))
                                    {
                                        this._CKamoku[k, l].SetSentaku(m * 45 + n, docTukimiso.GetKamokuSentaku(k, l, m * 45 + n));
                                    }
                                    else
                                    {
                                        this._CKamoku[k, l].SetSentaku(m * 45 + n, false);
                                    }
                                    this._CKamoku[k, l].SetStudentGroup(m * 45 + n, docTukimiso.GetStudentGroup(k, l, m * 45 + n));
                                }
                            }
                            // Per myAb slot m, this copies jikan and koza ids, hyoka with kiso and
                            // kekka for three gakki and 405 flat ids, then tanni and soten.
                            for (int m = 0; m < 3; m++)
                            {
                                this._CKamoku[k, l].SetKamokuName(m, docTukimiso.GetKamokuName(k, l, m + 1));
                                this._CKamoku[k, l].SetShinroName(m, docTukimiso.GetShinroName(k, l, m + 1));
                                for (int n = 0; n < 3; n++)
                                {
                                    for (int o = 0; o < 9; o++)
                                    {
                                        this._CKamoku[k, l].SetJikan(m, o, n, docTukimiso.GetKamokuJikan(k, l, m + 1, o, n));
                                        this._CKamoku[k, l].SetKozaId(o, m, docTukimiso.GetKamokuKozaId(k, l, o, m + 1));
                                        for (int p = 0; p < 45; p++)
                                        {
                                            int hyokaKiso = docTukimiso.GetKamokuHyokaKiso(k, l, m + 1, n, o * 45 + p);
                                            // A kiso of 5 in the older data is stored as 9, which
                                            // GetKamokuKanten shows as ---- instead of its case-5
                                            // text. Other kiso values pass through unchanged.
                                            if (hyokaKiso == 5)
                                            {
                                                this._CKamoku[k, l].SetHyoka(m, n, o * 45 + p, docTukimiso.GetKamokuHyoka(k, l, m + 1, n, o * 45 + p), 9);
                                            }
                                            else
                                            {
                                                this._CKamoku[k, l].SetHyoka(m, n, o * 45 + p, docTukimiso.GetKamokuHyoka(k, l, m + 1, n, o * 45 + p), hyokaKiso);
                                            }
                                            // The older kekka getter takes the ab slot last, again
                                            // shifted by one as m + 1.
                                            this._CKamoku[k, l].SetKekka(m, n, o * 45 + p, docTukimiso.GetKamokuKekka(k, l, n, o * 45 + p, m + 1));
                                        }
                                    }
                                }
                                for (int o = 0; o < 9; o++)
                                {
                                    this._CKamoku[k, l].SetKamokuTanni(m, o, docTukimiso.GetKamokuTanni(k, l, o, m + 1));
                                    for (int p = 0; p < 45; p++)
                                    {
                                        for (int q = 0; q < 45; q++)
                                        {
                                            // Soten and its kiso are copied for 45 test ids q per
                                            // student. That is 3 × 9 × 45 × 45 = 54,675 calls per
                                            // kamoku cell, about 5.4 million over the 99 cells.
                                            this._CKamoku[k, l].SetSoten(m, q, o * 45 + p, docTukimiso.GetKamokuSoten(k, l, m + 1, q, o * 45 + p), docTukimiso.GetKamokuSotenKiso(k, l, m + 1, q, o * 45 + p));
                                        }
                                    }
                                }
                            }
                            // Fifteen test name pairs, long and short flag, are copied for each
                            // kamoku.
                            for (int m = 0; m < 15; m++)
                            {
                                this._CKamoku[k, l].SetTestName(m, true, docTukimiso.GetTestNameKamoku(k, l, m, true));
                                this._CKamoku[k, l].SetTestName(m, false, docTukimiso.GetTestNameKamoku(k, l, m, false));
                            }
                        }
                    }
                    this._CKyomu = new BellaVia.ClsKyomu();
                    // Tests 0 to 29 carry start and view values as well as data. Ids 30 to 44 have
                    // data only, so the second loop covers them.
                    for (int j = 0; j < 30; j++)
                    {
                        this._CKyomu.SetTestStart(j, docTukimiso.GetTestStart(j));
                        this._CKyomu.SetTestView(j, docTukimiso.GetTestView(j));
                        // _MaxKotobaHyoka bounds the first SetTestData index, the student id, in
                        // both test loops.
                        for (int n = 0; n < _MaxKotobaHyoka; n++)
                        {
                            this._CKyomu.SetTestData(n, j, docTukimiso.GetTestData(n, j));
                        }
                    }
                    for (int j = 30; j < 45; j++)
                    {
                        for (int n = 0; n < _MaxKotobaHyoka; n++)
                        {
                            this._CKyomu.SetTestData(n, j, docTukimiso.GetTestData(n, j));
                        }
                    }
                    this._CShinro = new BellaVia.ClsShinro();
                    // RankKijyun is a single value copied into the new ClsShinro before its 20
                    // shibo names.
                    this._CShinro.RankKijyun = docTukimiso.rankKijyun;
                    for (int r = 0; r < 20; r++)
                    {
                        this._CShinro.SetShiboName(r, docTukimiso.GetShinroShiboName(r));
                    }
                    for (int s = 0; s < 9; s++)
                    {
                        // A new ClsStudent per kumi receives name, sex and both view flags for 45
                        // students.
                        this._CStudent[s] = new BellaVia.ClsStudent();
                        for (int t = 0; t < 45; t++)
                        {
                            this._CStudent[s].SetName(t, docTukimiso.GetStudentName(s, t));
                            this._CStudent[s].SetSex(t, docTukimiso.GetStudentSex(s, t));
                            this._CStudent[s].SetView1(t, docTukimiso.GetStudentView1(s, t));
                            this._CStudent[s].SetView2(t, docTukimiso.GetStudentView2(s, t));
                        }
                    }
                    // Margins are copied in the top, bottom, left, right order that _Margin uses.
                    this._Margin[0] = docTukimiso.marginTop;
                    this._Margin[1] = docTukimiso.marginBottom;
                    this._Margin[2] = docTukimiso.marginLeft;
                    this._Margin[3] = docTukimiso.marginRight;
                    // The paper size from the file overrides the printer A4 entry chosen in the
                    // constructor.
                    this._PaperSize = docTukimiso.paperSize;
                    bln = true;
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                // A wrong extension shows this message and returns false without reading the file.
                MessageBox.Show(myFileName + "\r\nこのファイルは、月見草5形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return bln;
        }
        /// <summary>月見草6ファイルを開く</summary>
        public bool OnFileOpenTukimiso6(String myFileName)
        {
            // Performs the same conversion as the .gt5 reader, through WelveRel.DocTukimiso. This
            // older class already uses the new index layout: ketu riyu, kotoba and kamoku name
            // slots are passed without offset, kiso values are copied unchanged, and the font name
            // is carried over. A failure in the older reader leaves this document unchanged and
            // returns false.
            bool bln = false;
            if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return bln;
            }
            if (myFileName.EndsWith(".gt6"))
            {
                WelveRel.DocTukimiso docTukimiso = new WelveRel.DocTukimiso();
                if (docTukimiso.OnFileOpenTukimiso6(myFileName))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The document now points at the .gt7 name beside the old file, and the .gt6
                    // file stays on disk.
                    this.SetFileName(0, myFileName.Replace(".gt6", ".gt7"));
                    this._CGakunen = new BellaVia.ClsGakunen();
                    for (int i = 0; i < 2; i++)
                    {
                        this._CGakunen.SetHyokaDankai(i, docTukimiso.GetHyokaDankai(i));
                    }
                    this._CGakunen.Gakunen = docTukimiso.Gakunen;
                    this._CGakunen.Nendo = docTukimiso.Nendo;
                    for (int j = 0; j < 30; j++)
                    {
                        // Unlike the .gt5 path, ketu riyu ids match one to one, so entry j goes to
                        // slot j.
                        this._CGakunen.SetKetuRiyu(j, docTukimiso.GetKetuRiyu(j));
                        this._CGakunen.SetTestName(j, true, docTukimiso.GetTestName(j, true));
                        this._CGakunen.SetTestName(j, false, docTukimiso.GetTestName(j, false));
                    }
                    for (int j = 0; j < 3; j++)
                    {
                        this._CGakunen.SetKotobaName(j, true, docTukimiso.GetKotobaName(j, true));
                        this._CGakunen.SetKotobaName(j, false, docTukimiso.GetKotobaName(j, false));
                    }
                    for (int k = 0; k < 11; k++)
                    {
                        this._CGakunen.SetKyokaName(k, true, docTukimiso.GetKyokaName(k, true));
                        this._CGakunen.SetKyokaName(k, false, docTukimiso.GetKyokaName(k, false));
                    }
                    for (int l = 0; l < 9; l++)
                    {
                        this._CGakunen.SetRuikeiId(l, docTukimiso.GetRuikeiId(l));
                        this._CGakunen.SetRuikeiName(l, docTukimiso.GetRuikeiNameId(l));
                    }
                    // The font name is taken from the .gt6 data. The .gt5 conversion keeps
                    // whatever font is already set.
                    this.SetFontName(docTukimiso.GetFontName());
                    for (int m = 0; m < 9; m++)
                    {
                        this._CHome[m] = new BellaVia.ClsHomeRoom();
                        this._CSogo[m] = new BellaVia.ClsSogoJikan();
                        this._CSogo[m].sogoTanni = docTukimiso.GetSogoTanni(m);
                        for (int n = 0; n < 3; n++)
                        {
                            this._CSogo[m].SetSogoJikan(n, docTukimiso.GetSogoJikan(m, n));
                            this._CSogo[m].SetKotobaTanni(n, docTukimiso.GetKotobaTanni(n, m));
                            for (int o = 0; o < 45; o++)
                            {
                                this._CHome[m].SetComment(o, n, 0, docTukimiso.GetHomeComment(m, o, n, 0));
                                this._CHome[m].SetComment(o, n, 1, docTukimiso.GetHomeComment(m, o, n, 1));
                                this._CSogo[m].SetSogoHyoka(o, n, docTukimiso.GetSogoHyoka(m, o, n), docTukimiso.GetSogoHyokaKiso(m, o, n));
                                this._CSogo[m].SetSogoKekka(o, n, docTukimiso.GetSogoKekka(m, o, n));
                                for (int p = 0; p < 6; p++)
                                {
                                    this._CHome[m].SetNichi(o, n, p, docTukimiso.GetHomeNichi(m, o, n, p));
                                }
                                for (int p = 0; p < 3; p++)
                                {
                                    // Kotoba hyoka text is read directly from the older class, so
                                    // no id lookup or null branch is needed.
                                    this._CSogo[m].SetKotobaHyoka(p, o, n, docTukimiso.GetKotobaHyokaKiso(p, m, o, n), docTukimiso.GetKotobaHyoka(p, m, o, n));
                                    this._CSogo[m].SetKotobaKekka(p, o, n, docTukimiso.GetKotobaKekka(p, m, o, n));
                                }
                            }
                            for (int p = 0; p < 3; p++)
                            {
                                this._CSogo[m].SetKotobaJikan(p, n, docTukimiso.GetKotobaJikan(p, m, n));
                            }
                        }
                        for (int o = 0; o < 45; o++)
                        {
                            for (int p = 0; p < 3; p++)
                            {
                                this._CHome[m].SetShibo(o, p, docTukimiso.GetStudentShibo(m, o, p));
                            }
                            for (int q = 0; q < 366; q++)
                            {
                                this._CHome[m].SetKetuAnother(o, q, docTukimiso.GetKetuStudentAnother(m, o, q));
                                this._CHome[m].SetKetuRiyuId(o, q, docTukimiso.GetKetuStudentRiyuId(m, o, q));
                                for (int r = 0; r < 5; r++)
                                {
                                    this._CHome[m].SetKetu(o, r, q, docTukimiso.GetKetu(m, o, r, q));
                                }
                            }
                        }
                    }
                    for (int k = 0; k < 11; k++)
                    {
                        for (int l = 0; l < 9; l++)
                        {
                            this._CKamoku[k, l] = new BellaVia.ClsKamoku();
                            // The single kamoku and shinro names come from the two-argument
                            // getters, and the myAb variants come from slots 0 to 2 with no shift.
                            this._CKamoku[k, l].SetKamokuName(docTukimiso.GetKamokuName(k, l));
                            this._CKamoku[k, l].SetShinroName(docTukimiso.GetShinroName(k, l));
                            for (int m = 0; m < 9; m++)
                            {
                                this._CKamoku[k, l].SetKozaName(m, docTukimiso.GetKamokuKozaName(k, l, m));
                                for (int n = 0; n < 45; n++)
                                {
                                    if (!string.IsNullOrEmpty(docTukimiso.GetStudentName(m, n)))
                                    {
                                        this._CKamoku[k, l].SetSentaku(m * 45 + n, docTukimiso.GetKamokuSentaku(k, l, m * 45 + n));
                                    }
                                    else
                                    {
                                        this._CKamoku[k, l].SetSentaku(m * 45 + n, false);
                                    }
                                    this._CKamoku[k, l].SetStudentGroup(m * 45 + n, docTukimiso.GetStudentGroup(k, l, m * 45 + n));
                                }
                            }
                            for (int m = 0; m < 3; m++)
                            {
                                this._CKamoku[k, l].SetKamokuName(m, docTukimiso.GetKamokuName(k, l, m));
                                this._CKamoku[k, l].SetShinroName(m, docTukimiso.GetShinroName(k, l, m));
                                for (int n = 0; n < 3; n++)
                                {
                                    for (int o = 0; o < 9; o++)
                                    {
                                        this._CKamoku[k, l].SetJikan(m, o, n, docTukimiso.GetKamokuJikan(k, l, m, o, n));
                                        this._CKamoku[k, l].SetKozaId(o, m, docTukimiso.GetKamokuKozaId(k, l, o, m));
                                        for (int p = 0; p < 45; p++)
                                        {
                                            // The older kiso getter takes kumi o and ban p
                                            // separately, while the hyoka value uses the flat id o
                                            // * 45 + p.
                                            this._CKamoku[k, l].SetHyoka(m, n, o * 45 + p, docTukimiso.GetKamokuHyoka(k, l, m, n, o * 45 + p), docTukimiso.GetKamokuHyokaKiso(k, l, m, n, o, p));
                                            this._CKamoku[k, l].SetKekka(m, n, o * 45 + p, docTukimiso.GetKamokuKekka(k, l, n, o * 45 + p, m));
                                        }
                                    }
                                }
                                for (int o = 0; o < 9; o++)
                                {
                                    this._CKamoku[k, l].SetKamokuTanni(m, o, docTukimiso.GetKamokuTanni(k, l, o, m));
                                    for (int p = 0; p < 45; p++)
                                    {
                                        for (int q = 0; q < 45; q++)
                                        {
                                            // Soten uses the same split: a flat id for the score,
                                            // and separate kumi and ban for its kiso.
                                            this._CKamoku[k, l].SetSoten(m, q, o * 45 + p, docTukimiso.GetKamokuSoten(k, l, m, q, o * 45 + p), docTukimiso.GetKamokuSotenKiso(k, l, m, q, o, p));
                                        }
                                    }
                                }
                            }
                            for (int m = 0; m < 15; m++)
                            {
                                this._CKamoku[k, l].SetTestName(m, true, docTukimiso.GetTestNameKamoku(k, l, m, true));
                                this._CKamoku[k, l].SetTestName(m, false, docTukimiso.GetTestNameKamoku(k, l, m, false));
                            }
                        }
                    }
                    // Test data follow the same split as the .gt5 path. Tests 0 to 29 get start,
                    // view and data, and ids 30 to 44 get data only.
                    this._CKyomu = new BellaVia.ClsKyomu();
                    for (int j = 0; j < 30; j++)
                    {
                        this._CKyomu.SetTestStart(j, docTukimiso.GetTestStart(j));
                        this._CKyomu.SetTestView(j, docTukimiso.GetTestView(j));
                        for (int o = 0; o < _MaxKotobaHyoka; o++)
                        {
                            this._CKyomu.SetTestData(o, j, docTukimiso.GetTestData(o, j));
                        }
                    }
                    for (int j = 30; j < 45; j++)
                    {
                        for (int o = 0; o < _MaxKotobaHyoka; o++)
                        {
                            this._CKyomu.SetTestData(o, j, docTukimiso.GetTestData(o, j));
                        }
                    }
                    this._CShinro = new BellaVia.ClsShinro();
                    this._CShinro.RankKijyun = docTukimiso.RankKijyun;
                    for (int r = 0; r < 20; r++)
                    {
                        this._CShinro.SetShiboName(r, docTukimiso.GetShinroShiboName(r));
                    }
                    for (int s = 0; s < 9; s++)
                    {
                        this._CStudent[s] = new BellaVia.ClsStudent();
                        for (int t = 0; t < 45; t++)
                        {
                            this._CStudent[s].SetName(t, docTukimiso.GetStudentName(s, t));
                            this._CStudent[s].SetSex(t, docTukimiso.GetStudentSex(s, t));
                            this._CStudent[s].SetView1(t, docTukimiso.GetStudentView1(s, t));
                            this._CStudent[s].SetView2(t, docTukimiso.GetStudentView2(s, t));
                        }
                    }
                    // Margins and paper size are public fields of the older class and are copied
                    // as they are.
                    this._Margin[0] = docTukimiso.marginTop;
                    this._Margin[1] = docTukimiso.marginBottom;
                    this._Margin[2] = docTukimiso.marginLeft;
                    this._Margin[3] = docTukimiso.marginRight;
                    this._PaperSize = docTukimiso.paperSize;
                    bln = true;
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                MessageBox.Show(myFileName + "\r\nこのファイルは、月見草6形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return bln;
        }
        /// <summary>月見草7ファイルを開く</summary>
        public Boolean OnFileOpenTukimiso7(String myFileName)
        {
            // Loads a native .gt7 file. It unzips the file into a temporary file, marks the source
            // read-only, reads the fixed record sequence that OnFileOpenTukimiso7 shares with
            // OnFileSaveTukimiso, and assigns the records only when the stored school and password
            // match PassSchool and PassWord. Returns true only on that success path.
            Boolean bln = false;
            // Another session's read-only mark stops the load before anything is unzipped.
            if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return bln;
            }
            if (myFileName.EndsWith(".gt7"))
            {
                Cursor.Current = Cursors.WaitCursor;
                // GetTempFileName creates an empty file at once. The finally block deletes it on
                // every exit.
                FileInfo tmpFile = new FileInfo(System.IO.Path.GetTempFileName());
                try
                {
                    OnFileZipOpen(tmpFile, new System.IO.FileInfo(myFileName));
                    // The read-only mark is set before reading, so on success it stays on as the
                    // open-file mark. The password-mismatch and unreadable paths remove it again.
                    this.OnFileYomitori(myFileName, true);
                    using (Stream stream = File.OpenRead(tmpFile.FullName))
                    {
                        // パスワードが一致するまではドキュメントに入れない
                        IFormatter formatter = new BinaryFormatter { Binder = new DocBinder() };
                        // Reads must follow the save order exactly: ClsGakunen, ClsKyomu,
                        // ClsShinro, the kamoku grid kyoka-major, then ClsHomeRoom and
                        // ClsSogoJikan alternating per kumi, the student array, margins, paper
                        // size and font name.
                        ClsGakunen myGakunen = (ClsGakunen)formatter.Deserialize(stream);
                        ClsKyomu myKyomu = (ClsKyomu)formatter.Deserialize(stream);
                        ClsShinro myShinro = (ClsShinro)formatter.Deserialize(stream);
                        // The local grid and arrays are sized from the class constants, and the
                        // loops fill every cell from the stream.
                        ClsKamoku[,] myKamoku = new ClsKamoku[_MaxKyoka, _MaxKamoku];
                        ClsHomeRoom[] myHome = new ClsHomeRoom[_MaxKumi];
                        ClsSogoJikan[] mySogo = new ClsSogoJikan[_MaxKumi];
                        for (int i = 0; i < _MaxKyoka; i++)
                        {
                            for (int j = 0; j < _MaxKamoku; j++)
                            {
                                myKamoku[i, j] = (ClsKamoku)formatter.Deserialize(stream);
                            }
                        }
                        for (Int32 i = 0; i < _MaxKumi; i++)
                        {
                            myHome[i] = (ClsHomeRoom)formatter.Deserialize(stream);
                            mySogo[i] = (ClsSogoJikan)formatter.Deserialize(stream);
                        }
                        BellaVia.ClsStudent[] myStudent = (BellaVia.ClsStudent[])formatter.Deserialize(stream);
                        Int32[] myMargin = (Int32[])formatter.Deserialize(stream);
                        PaperSize myPaperSize = (PaperSize)formatter.Deserialize(stream);
                        string myFontName = (string)formatter.Deserialize(stream);
                        // String == compares ordinally. If either the school or the password
                        // differs, none of the locals is assigned.
                        if ((myGakunen.FilePassSchool == PassSchool) && (myGakunen.FilePassWord == PassWord))
                        {
                            this._CGakunen = myGakunen;
                            this._CKyomu = myKyomu;
                            this._CShinro = myShinro;
                            // Whole arrays are swapped in rather than copied element by element,
                            // so _CKamoku, _CHome and _CSogo become the freshly built arrays and
                            // _CStudent takes whatever length the file stored.
                            this._CKamoku = myKamoku;
                            this._CHome = myHome;
                            this._CSogo = mySogo;
                            this._CStudent = myStudent;
                            this._Margin = myMargin;
                            this._PaperSize = myPaperSize;
                            this.SetFontName(myFontName);
                            // The file name is set only after all fields are assigned, so a failed
                            // open keeps the previous name.
                            this.SetFileName(0, myFileName);
                            bln = true;
                        }
                        else
                        {
                            MessageBox.Show("パスワードが違います\r\nオプション→パスワード設定を確認してください", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.OnFileYomitori(myFileName, false);
                        }
                    }
                }
                catch (Exception ex) when (DocBinder.IsUnreadable(ex))
                {
                    // Only exceptions that DocBinder.IsUnreadable accepts are handled here. Any
                    // other exception propagates to the caller after the finally block has run.
                    MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.OnFileYomitori(myFileName, false);
                }
                finally
                {
                    // The temporary copy is removed on success, on mismatch and on any exception.
                    tmpFile.Delete();
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                MessageBox.Show(myFileName + "\r\nこのファイルは、月見草7形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return bln;
        }
        /// <summary>月見草7ファイルを開く</summary>
        Boolean OnFileOpenTukimiso7Select(String myFileName)
        {
            // Private variant used by OnFileOpenTakeover. It reads the same .gt7 sequence straight
            // into this instance's fields, then asks for school and password through frmPass
            // rather than using the stored PassSchool and PassWord. The fields are overwritten
            // before the check, so only the returned flag tells the caller whether the data may be
            // used.
            Boolean bln = false;
            if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return bln;
            }
            if (myFileName.EndsWith(".gt7"))
            {
                Cursor.Current = Cursors.WaitCursor;
                FileInfo tmpFile = new FileInfo(System.IO.Path.GetTempFileName());
                try
                {
                    OnFileZipOpen(tmpFile, new System.IO.FileInfo(myFileName));
                    this.OnFileYomitori(myFileName, true);
                    using (Stream stream = File.OpenRead(tmpFile.FullName))
                    {
                        // The reading order matches OnFileOpenTukimiso7 and the save method,
                        // record for record.
                        IFormatter formatter = new BinaryFormatter { Binder = new DocBinder() };
                        this._CGakunen = (ClsGakunen)formatter.Deserialize(stream);
                        this._CKyomu = (ClsKyomu)formatter.Deserialize(stream);
                        this._CShinro = (ClsShinro)formatter.Deserialize(stream);
                        for (int i = 0; i < _MaxKyoka; i++)
                        {
                            for (int j = 0; j < _MaxKamoku; j++)
                            {
                                // This fills the existing _CKamoku grid in place, cell by cell,
                                // unlike the local-grid swap in OnFileOpenTukimiso7.
                                this._CKamoku[i, j] = (ClsKamoku)formatter.Deserialize(stream);
                            }
                        }
                        for (Int32 i = 0; i < _MaxKumi; i++)
                        {
                            this._CHome[i] = (ClsHomeRoom)formatter.Deserialize(stream);
                            this._CSogo[i] = (ClsSogoJikan)formatter.Deserialize(stream);
                        }
                        this._CStudent = (BellaVia.ClsStudent[])formatter.Deserialize(stream);
                        this._Margin = (Int32[])formatter.Deserialize(stream);
                        this._PaperSize = (PaperSize)formatter.Deserialize(stream);
                        this.SetFontName((string)formatter.Deserialize(stream));
                        // The password form is shown modally, and its school and pass fields are
                        // read after it closes.
                        frmPass frmPass = new frmPass();
                        frmPass.ShowDialog();
                        if ((this._CGakunen.FilePassSchool == frmPass.school) && (this._CGakunen.FilePassWord == frmPass.pass))
                        {
                            bln = true;
                        }
                        else
                        {
                            MessageBox.Show("パスワードが違います", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        // The read-only mark is removed whatever the password result, so the
                        // source file is not left marked once its values have been read.
                        this.OnFileYomitori(myFileName, false);
                        frmPass.Dispose();
                    }
                }
                catch (Exception ex) when (DocBinder.IsUnreadable(ex))
                {
                    // Same unreadable-file handling as OnFileOpenTukimiso7, with the mark removed
                    // again.
                    MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.OnFileYomitori(myFileName, false);
                }
                finally
                {
                    tmpFile.Delete();
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                MessageBox.Show(myFileName + "\r\nこのファイルは、月見草7形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return bln;
        }
        /// <summary>月見草ファイル保存</summary>
        public Boolean OnFileSaveTukimiso(Boolean myBln)
        {
            // Asks for a .gt7 target, keeps any existing target as a .$t7 backup, serializes the
            // document in the order OnFileOpenTukimiso7 reads, and zips the result into the
            // target. myBln is the read-only state re-applied to the document's file at the end,
            // whether or not the user saved. Returns true only when a file was written.
            Boolean bln = false;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "月見草7 files (*.gt7)|*.gt7";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            sfd.InitialDirectory = this.GetFilePath(0);

            // The dialog offers the base document's short file name when it has one, otherwise the
            // full name.
            if (this.GetFileName(0).Length > 0)
            {
                sfd.FileName = this.GetFileName(0);
            }
            else
            {
                sfd.FileName = this.GetFileNameFull(0);
            }
            // The mark on the current file is lifted before the dialog, so that File.Move below
            // can rename the file when the user overwrites it.
            this.OnFileYomitori(this.GetFileNameFull(0), false);
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                String fileName = sfd.FileName;
                // The chosen name becomes the document's file before writing, so the final
                // OnFileYomitori call applies to the new file.
                this.SetFileName(0, fileName);
                if (File.Exists(fileName))
                {
                    // ChangeExtension swaps only the last extension, e.g. data.gt7 becomes
                    // data.$t7. An older backup is deleted first because File.Move throws when the
                    // destination already exists.
                    String backupFile = System.IO.Path.ChangeExtension(fileName, "$t7");
                    if (File.Exists(backupFile))
                    {
                        File.Delete(backupFile);
                    }
                    File.Move(fileName, backupFile);
                }
                // Records go to a temporary file first and are packed into the target by
                // OnFileZipSave.
                FileInfo fileInfo = new FileInfo(System.IO.Path.GetTempFileName());
                using (Stream stream = fileInfo.OpenWrite())
                {
                    IFormatter formatter = new BinaryFormatter();
                    // The document's current school and password are stamped into _CGakunen before
                    // it is written, and the loaders compare against this pair.
                    this._CGakunen.FilePassSchool = PassSchool;
                    this._CGakunen.FilePassWord = PassWord;
                    formatter.Serialize(stream, this._CGakunen);
                    formatter.Serialize(stream, this._CKyomu);
                    formatter.Serialize(stream, this._CShinro);

                    Int32 j;
                    Int32 i;
                    // Kyoka-major loops. The loader reads the grid in this exact order, so
                    // changing either side alone breaks the reading of existing files.
                    for (i = 0; i < _MaxKyoka; i++)
                    {
                        for (j = 0; j < _MaxKamoku; j++)
                        {
                            formatter.Serialize(stream, this._CKamoku[i, j]);
                        }
                    }
                    // ClsHomeRoom and ClsSogoJikan alternate per kumi rather than forming two
                    // separate runs.
                    for (i = 0; i < _MaxKumi; i++)
                    {
                        formatter.Serialize(stream, this._CHome[i]);
                        formatter.Serialize(stream, this._CSogo[i]);
                    }
                    // The student array is written as one object, whereas the other per-kumi data
                    // are written element by element.
                    formatter.Serialize(stream, this._CStudent);
                    formatter.Serialize(stream, this._Margin);
                    formatter.Serialize(stream, this._PaperSize);
                    formatter.Serialize(stream, this.GetFontName());
                    stream.Flush();
                }
                OnFileZipSave(fileInfo, new System.IO.FileInfo(fileName));
                // The temporary file is deleted after OnFileZipSave returns.
                fileInfo.Delete();
                bln = true;
            }
            sfd.Dispose();
            // This also runs when the dialog was cancelled, applying the caller's requested
            // read-only state to whichever file is current.
            this.OnFileYomitori(this.GetFileNameFull(0), myBln);
            Cursor.Current = Cursors.Default;
            return bln;
        }
        /// <summary>向日葵ファイル読込</summary>
        public void OnFileOpenHimawari(Int32 myKumi)
        {
            // Merges one kumi's ClsHomeRoom and ClsSogoJikan from a .gh7 file into this document.
            // The kumi id, the Gakunen and the password must all match first. Later records in the
            // file are not read.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "向日葵7 files (*.gh7)|*.gh7";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            // The .gh7 location has its own file slot, FileKind.cHimawari7, separate from the main
            // file in slot 0.
            ofd.InitialDirectory = this.GetFilePath(FileKind.cHimawari7);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                String fileName = ofd.FileName;
                if (fileName.EndsWith(".gh7"))
                {
                    // A .gh7 file already marked read-only is refused before any reading.
                    if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    // The file is marked read-only while it is read, and the finally block clears
                    // the mark on every exit.
                    this.OnFileYomitori(fileName, true);
                    FileInfo tmpFile = new FileInfo(System.IO.Path.GetTempFileName());
                    try
                    {
                        OnFileZipOpen(tmpFile, new System.IO.FileInfo(fileName));
                        this.SetFileName(FileKind.cHimawari7, fileName);
                        using (Stream stream = File.OpenRead(tmpFile.FullName))
                        {
                            IFormatter formatter = new BinaryFormatter { Binder = new DocBinder() };
                            // Record 1 is the kumi id and record 2 the writer's ClsGakunen. Both
                            // are read before any check.
                            Int32 tmpId = (Int32)formatter.Deserialize(stream);
                            ClsGakunen myGakunen = (ClsGakunen)formatter.Deserialize(stream);
                            // Kumi id and Gakunen must both match, e.g. a file written for kumi 2
                            // is refused when merging into kumi 3.
                            if ((tmpId == myKumi) && (myGakunen.Gakunen == this._CGakunen.Gakunen))
                            {
                                if ((myGakunen.FilePassSchool == PassSchool) && (myGakunen.FilePassWord == PassWord))
                                {
                                    ClsHomeRoom myHome = (ClsHomeRoom)formatter.Deserialize(stream);
                                    ClsSogoJikan mySogo = (ClsSogoJikan)formatter.Deserialize(stream);
                                    // Only the myKumi slots are replaced. Students, shinro and the
                                    // other kumi keep their current data.
                                    this._CHome[myKumi] = myHome;
                                    this._CSogo[myKumi] = mySogo;
                                    MessageBox.Show("正常に向日葵7ファイル\r\n" + Convert.ToString(this._CGakunen.Gakunen + 1) + "年" + Convert.ToString(myKumi + 1) + "組\r\nを読み込みました", "FileNotFoundException", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    MessageBox.Show("パスワードが違います\r\nオプション→パスワード設定を確認してください", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            else
                            {
                                MessageBox.Show("指定された学年・組とファイル内の学年・組が異なります。\r\n学年・組を確認してください", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                    catch (Exception ex) when (DocBinder.IsUnreadable(ex))
                    {
                        // Unreadable files show a message here, and the finally block still
                        // releases the mark and the temporary file.
                        MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    finally
                    {
                        // The .gh7 file is only read, never kept open, so its mark is cleared on
                        // every path.
                        this.OnFileYomitori(fileName, false);
                        tmpFile.Delete();
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    MessageBox.Show(fileName + "\r\nこのファイルは、向日葵7形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            ofd.Dispose();
        }
        /// <summary>向日葵ファイル書込</summary>
        public void OnFileSaveHimawari(Int32 myKumi)
        {
            // Writes one kumi's data to a .gh7 file. The records are the kumi id, ClsGakunen with
            // the password stamped in, that kumi's ClsHomeRoom, ClsSogoJikan and ClsStudent, then
            // ClsShinro, margins, paper size and font name. OnFileOpenHimawari reads back only the
            // first four records.
            SaveFileDialog s = new SaveFileDialog();
            s.Filter = "向日葵7 files (*.gh7)|*.gh7";
            s.FilterIndex = 1;
            s.RestoreDirectory = true;
            // Default name with one-based numbers, e.g. Gakunen 0 and kumi 2 give h1Home3.gh7.
            s.FileName = "h" + Convert.ToString(this._CGakunen.Gakunen + 1) + "Home" + Convert.ToString(myKumi + 1) + ".gh7";
            s.InitialDirectory = this.GetFilePath(FileKind.cHimawari7);
            MessageBox.Show("選択された科目のデフォルトファイル名を表示します\r\n必要に応じて変更してください\r\nまた、保存先には十分気を付けてください", "保存における注意事項", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (s.ShowDialog() == DialogResult.OK)
            {
                String fileName = s.FileName;
                Cursor.Current = Cursors.WaitCursor;
                // The chosen path is stored in the cHimawari7 slot, and the next .gh7 dialog
                // starts from its folder.
                this.SetFileName(FileKind.cHimawari7, fileName);
                if (File.Exists(fileName))
                {
                    // Replace changes every .gh7 in the path, e.g. h1Home3.gh7 becomes
                    // h1Home3.$h7. An older backup is deleted first because File.Move does not
                    // overwrite.
                    String backupFile = fileName.Replace(".gh7", ".$h7");
                    if (File.Exists(backupFile))
                    {
                        File.Delete(backupFile);
                    }
                    File.Move(fileName, backupFile);
                }
                FileInfo fileInfo = new FileInfo(System.IO.Path.GetTempFileName());
                using (Stream stream = fileInfo.OpenWrite())
                {
                    // The current school and password are stamped before writing, and
                    // OnFileOpenHimawari checks them against its own document.
                    this._CGakunen.FilePassSchool = PassSchool;
                    this._CGakunen.FilePassWord = PassWord;
                    IFormatter formatter = new BinaryFormatter();
                    // The kumi id is boxed and written as the first record, which the loader
                    // compares with its myKumi argument.
                    formatter.Serialize(stream, myKumi);
                    formatter.Serialize(stream, this._CGakunen);
                    formatter.Serialize(stream, this._CHome[myKumi]);
                    formatter.Serialize(stream, this._CSogo[myKumi]);
                    formatter.Serialize(stream, this._CStudent[myKumi]);
                    formatter.Serialize(stream, this._CShinro);
                    formatter.Serialize(stream, this._Margin);
                    formatter.Serialize(stream, this._PaperSize);
                    formatter.Serialize(stream, this.GetFontName());
                    stream.Flush();
                    MessageBox.Show("正常に向日葵7ファイル\r\n" + Convert.ToString(this._CGakunen.Gakunen + 1) + "年" + Convert.ToString(myKumi + 1) + "組\r\nを作成しました", "FileNotFoundException", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The zipped target is produced from the temporary file after its stream is closed
                // by the using block.
                OnFileZipSave(fileInfo, new System.IO.FileInfo(fileName));
                fileInfo.Delete();
                Cursor.Current = Cursors.Default;
            }
            s.Dispose();
        }
        /// <summary>紫陽花ファイル読込</summary>
        public void OnFileOpenAjisai(Int32 myKyokaId, Int32 myKamokuId)
        {
            // Replaces one _CKamoku cell from a .ga7 file after checking the kyoka id, the kamoku
            // id and the password.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "紫陽花7 files (*.ga7)|*.ga7";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            // File slot 1 holds the last .ga7 path, which both the open and the save use as the
            // starting folder.
            ofd.InitialDirectory = this.GetFilePath(1);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                String fileName = ofd.FileName;
                if (fileName.EndsWith(".ga7"))
                {
                    // A .ga7 file that another session has marked read-only is refused before
                    // reading.
                    if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    this.OnFileYomitori(fileName, true);
                    FileInfo tmpFile = new FileInfo(System.IO.Path.GetTempFileName());
                    try
                    {
                        OnFileZipOpen(tmpFile, new System.IO.FileInfo(fileName));
                        this.SetFileName(1, fileName);
                        using (Stream stream = File.OpenRead(tmpFile.FullName))
                        {
                            IFormatter formatter = new BinaryFormatter { Binder = new DocBinder() };
                            // Both ids are read and compared before ClsGakunen, so a file for
                            // another kamoku is refused without reading further.
                            Int32 tmpKyoka = (Int32)formatter.Deserialize(stream);
                            Int32 tmpKamoku = (Int32)formatter.Deserialize(stream);
                            if ((tmpKyoka == myKyokaId) && (tmpKamoku == myKamokuId))
                            {
                                ClsGakunen myGakunen = (ClsGakunen)formatter.Deserialize(stream);
                                if ((myGakunen.FilePassSchool == PassSchool) && (myGakunen.FilePassWord == PassWord))
                                {
                                    // Only this cell is replaced. The student array and the later
                                    // records in the file are not read.
                                    this._CKamoku[myKyokaId, myKamokuId] = (ClsKamoku)formatter.Deserialize(stream);
                                    MessageBox.Show("正常に紫陽花7ファイル\r\n" + this._CKamoku[myKyokaId, myKamokuId].GetKamokuName(0) + "\r\nを読み込みました", "FileNotFoundException", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    MessageBox.Show("パスワードが違います\r\nオプション→パスワード設定を確認してください", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            else
                            {
                                // A mismatch of either id shows this message and leaves the
                                // document unchanged.
                                MessageBox.Show("指定された教科・科目とファイル内の教科・科目が異なります。\r\n教科・科目を確認してください", "パスワードエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                    catch (Exception ex) when (DocBinder.IsUnreadable(ex))
                    {
                        MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    finally
                    {
                        // The temporary copy is deleted and the mark released on every exit.
                        tmpFile.Delete();
                        this.OnFileYomitori(fileName, false);
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    MessageBox.Show(fileName + "\r\nこのファイルは、紫陽花7形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            ofd.Dispose();
        }
        /// <summary>紫陽花ファイル書込</summary>
        public void OnFileSaveAjisai(Int32 myKyokaId, Int32 myKamokuId)
        {
            // Writes one kamoku to a .ga7 file. The records are the kyoka and kamoku ids,
            // ClsGakunen with the password stamped in, the ClsKamoku cell, the whole student
            // array, margins, paper size and font name. OnFileOpenAjisai stops after the ClsKamoku
            // record.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "紫陽花7 files (*.ga7)|*.ga7";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            // Default name: a, then Gakunen + 1, the kyoka id with at least two digits from the
            // ##00 format, the kamoku id, the short kyoka name, an underscore, the kamoku name and
            // .ga7. Gakunen 1, kyoka 3 and kamoku 2 give a2032 followed by the names.
            sfd.FileName = "a" + Convert.ToString(this._CGakunen.Gakunen + 1) + myKyokaId.ToString("##00") + Convert.ToString(myKamokuId) + this._CGakunen.GetKyokaName(myKyokaId, false) + "_" + this._CKamoku[myKyokaId, myKamokuId].GetKamokuName(0) + ".ga7";
            sfd.InitialDirectory = this.GetFilePath(1);
            MessageBox.Show("選択された科目のデフォルトファイル名を表示します\r\n必要に応じて変更してください\r\nまた、保存先には十分気を付けてください", "保存における注意事項", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                String fileName = sfd.FileName;
                Cursor.Current = Cursors.WaitCursor;
                this.SetFileName(1, fileName);
                if (File.Exists(fileName))
                {
                    // The backup takes the .$a7 ending, and any older backup is deleted first so
                    // File.Move can succeed.
                    String backupFile = fileName.Replace(".ga7", ".$a7");
                    if (File.Exists(backupFile))
                    {
                        File.Delete(backupFile);
                    }
                    File.Move(fileName, backupFile);
                }
                FileInfo fileInfo = new FileInfo(System.IO.Path.GetTempFileName());
                using (Stream stream = fileInfo.OpenWrite())
                {
                    this._CGakunen.FilePassSchool = PassSchool;
                    this._CGakunen.FilePassWord = PassWord;
                    IFormatter formatter = new BinaryFormatter();
                    // The kyoka and kamoku ids lead the file, so the loader can reject a mismatch
                    // before reading any object.
                    formatter.Serialize(stream, myKyokaId);
                    formatter.Serialize(stream, myKamokuId);
                    formatter.Serialize(stream, this._CGakunen);
                    formatter.Serialize(stream, this._CKamoku[myKyokaId, myKamokuId]);
                    formatter.Serialize(stream, this._CStudent);
                    formatter.Serialize(stream, this._Margin);
                    formatter.Serialize(stream, this._PaperSize);
                    formatter.Serialize(stream, this.GetFontName());
                    stream.Flush();
                    MessageBox.Show("正常に紫陽花7ファイル\r\n" + this._CKamoku[myKyokaId, myKamokuId].GetKamokuName(0) + "\r\nを作成しました", "FileNotFoundException", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                OnFileZipSave(fileInfo, new System.IO.FileInfo(fileName));
                fileInfo.Delete();
                Cursor.Current = Cursors.Default;
            }
            sfd.Dispose();
        }

        //-------------------------------------------- プロパティ -------------------------------
        public string GetKamokuName(Int32 myKyokaId, Int32 myKamokuId)
        {
            // Overloads without myAb reach the kamoku's single name, and those with myAb reach one
            // of its three variant slots as filled by the converters.
            return this._CKamoku[myKyokaId, myKamokuId].GetKamokuName();
        }

        public string GetKamokuName(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb)
        {
            return this._CKamoku[myKyokaId, myKamokuId].GetKamokuName(myAb);
        }

        public void SetKamokuName(Int32 myKyokaId, Int32 myKamokuId, String newKamokuName)
        {
            this._CKamoku[myKyokaId, myKamokuId].SetKamokuName(newKamokuName);
        }

        public void SetKamokuName(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, String newKamokuName)
        {
            this._CKamoku[myKyokaId, myKamokuId].SetKamokuName(myAb, newKamokuName);
        }

        /// <summary>
        /// The shinro name follows the same pattern as the kamoku name, with one single name and
        /// three myAb variants.
        /// </summary>
        public string GetShinroName(Int32 myKyokaId, Int32 myKamokuId)
        {
            return this._CKamoku[myKyokaId, myKamokuId].GetShinroName();
        }

        public string GetShinroName(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb)
        {
            return this._CKamoku[myKyokaId, myKamokuId].GetShinroName(myAb);
        }

        public void SetShinroName(Int32 myKyokaId, Int32 myKamokuId, String newShinroName)
        {
            this._CKamoku[myKyokaId, myKamokuId].SetShinroName(newShinroName);
        }

        public void SetShinroName(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, String newShinroName)
        {
            this._CKamoku[myKyokaId, myKamokuId].SetShinroName(myAb, newShinroName);
        }

        public Int32 GetKamokuTanni(Int32 myKyokaId, Int32 myKamokuId, Int32 myKumi)
        {
            // The three-argument form forwards only the kumi to ClsKamoku.
            return this._CKamoku[myKyokaId, myKamokuId].GetKamokuTanni(myKumi);
        }

        public Int32 GetKamokuTanni(Int32 myKyokaId, Int32 myKamokuId, Int32 myKumi, Int32 myAb)
        {
            // The public order is kumi then myAb, but ClsKamoku takes myAb first. SetKamokuTanni
            // below applies the same swap.
            return this._CKamoku[myKyokaId, myKamokuId].GetKamokuTanni(myAb, myKumi);
        }

        public void SetKamokuTanni(Int32 myKyokaId, Int32 myKamokuId, Int32 myKumi, Int32 myAb, Int32 newTanni)
        {
            this._CKamoku[myKyokaId, myKamokuId].SetKamokuTanni(myAb, myKumi, newTanni);
        }

        public string GetKamokuKozaName(Int32 myKyokaId, Int32 myKamokuId, Int32 myKozaId)
        {
            return this._CKamoku[myKyokaId, myKamokuId].GetKozaName(myKozaId);
        }

        public string GetKamokuKozaNameKumi(Int32 myKyokaId, Int32 myKamokuId, Int32 myKumi)
        {
            // Joins the koza names for ab slots 0, 1 and 2 with &, e.g. X&Y&Z. An empty name still
            // leaves its separator, as in X&&Z.
            return (this.GetKamokuKozaNameKumi(myKyokaId, myKamokuId, myKumi, 0) + "&" + this.GetKamokuKozaNameKumi(myKyokaId, myKamokuId, myKumi, 1)) + "&" + this.GetKamokuKozaNameKumi(myKyokaId, myKamokuId, myKumi, 2);
        }

        public string GetKamokuKozaNameKumi(Int32 myKyokaId, Int32 myKamokuId, Int32 myKumi, Int32 myAb)
        {
            // Looks up the koza id assigned to this kumi and ab slot, then resolves that id to its
            // name in the same kamoku.
            return this._CKamoku[myKyokaId, myKamokuId].GetKozaName(this._CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, myAb));
        }

        public void SetKamokuKozaName(Int32 myKyokaId, Int32 myKamokuId, Int32 myKozaId, String newKozaName)
        {
            this._CKamoku[myKyokaId, myKamokuId].SetKozaName(myKozaId, newKozaName);
        }

        public Int32 GetKamokuKozaId(Int32 myKyokaId, Int32 myKamokuId, Int32 myKumi, Int32 myAb)
        {
            // Koza ids are kept per kumi and ab slot, so different kumi can share or differ in
            // koza.
            return this._CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, myAb);
        }

        public void SetKamokuKozaId(Int32 myKyokaId, Int32 myKamokuId, Int32 myKumi, Int32 myAb, Int32 newKozaId)
        {
            this._CKamoku[myKyokaId, myKamokuId].SetKozaId(myKumi, myAb, newKozaId);
        }

        public Int32 GetKamokuSotenKiso(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myTestId, Int32 myKumi, Int32 myBan)
        {
            // An empty student name returns 9 without reading kamoku data, and GetKamokuKanten
            // shows 9 as ----. The other kiso getters in this document follow the same rule.
            if (this._CStudent[myKumi].GetName(myBan) == "")
            {
                return 9;
            }
            // The flat student id is kumi times _MaxKumiNin plus ban. For a _MaxKumiNin of 45,
            // kumi 2 and ban 5 give 95.
            return this._CKamoku[myKyokaId, myKamokuId].GetSotenKiso(myAb, myTestId, _MaxKumiNin * myKumi + myBan);
        }

        public Int32 GetKamokuSoten(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myTestId, Int32 myId)
        {
            // Unlike the kiso getter, this takes the flat id directly and applies no blank-name
            // check.
            return this._CKamoku[myKyokaId, myKamokuId].GetSoten(myAb, myTestId, myId);
        }

        public Int32 GetKamokuHyokaKiso(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myGakki, Int32 myKumi, Int32 myBan)
        {
            if (this._CStudent[myKumi].GetName(myBan) == "")
            {
                return 9;
            }
            // Same flat-id rule as GetKamokuSotenKiso, for the hyoka kiso of one gakki.
            return this._CKamoku[myKyokaId, myKamokuId].GetHyokaKiso(myAb, myGakki, _MaxKumiNin * myKumi + myBan);
        }

        public Int32 GetKamokuHyoka(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myGakki, Int32 myId)
        {
            return this._CKamoku[myKyokaId, myKamokuId].GetHyoka(myAb, myGakki, myId);
        }


        public Int32 GetKamokuKantenKiso(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myGakki, Int32 myKanten, Int32 myKumi, Int32 myBan)
        {
            // Blank student slots return 9, as in the other kiso getters.
            if (this._CStudent[myKumi].GetName(myBan) == "")
            {
                return 9;
            }
            return this._CKamoku[myKyokaId, myKamokuId].GetHyokaKiso(myAb, myGakki, _MaxKumiNin * myKumi + myBan);
        }

        public string GetKamokuKanten(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myGakki, Int32 myKumi, Int32 myBan)
        {
            // Builds a short display string for one student's kanten over three iterations. A kiso
            // of 0 adds _, and a kiso of 1 adds a letter from the stored kanten value. Higher kiso
            // codes replace the whole string with a status word.
            string kanten = "";
            // level records the strongest status written so far: 2 for 保留, 3 for 休学, 4 for 退学, 5
            // for 転学, and 9 for ---- or -Err. Marks are appended only while level is below 2.
            int level = 0;
            for (Int32 i = 0; i < 3; i++)
            {
                Int32 kiso = GetKamokuKantenKiso(myKyokaId, myKamokuId, myAb, myGakki, i, myKumi, myBan);
                switch (kiso)
                {
                    case 0:
                        if (level < 2)
                        {
                            kanten += "_";
                        }
                        break;
                    case 1:
                        if (level < 2)
                        {
                            // Kanten values 1 to 4 map to C, B, A and E, and anything else adds *.
                            // With kiso 1 and kanten 3, 2, 1 over the three iterations the result
                            // is ABC.
                            switch (this._CKamoku[myKyokaId, myKamokuId].GetKanten(myAb, myGakki, i, myKumi, myBan))
                            {
                                case 1:
                                    kanten += "C";
                                    break;
                                case 2:
                                    kanten += "B";
                                    break;
                                case 3:
                                    kanten += "A";
                                    break;
                                case 4:
                                    kanten += "E";
                                    break;
                                default:
                                    kanten += "*";
                                    break;
                            }
                        }
                        break;
                    case 2:
                        if (level < 2)
                        {
                            // A status word discards any marks built so far and is itself replaced
                            // only by a higher status, e.g. 保留 then 退学 ends as 退学, while 退学 then
                            // 保留 stays 退学.
                            kanten = "保留";
                            level = 2;
                        }
                        break;
                    case 3:
                        if (level < 3)
                        {
                            kanten = "休学";
                            level = 3;
                        }
                        break;
                    case 4:
                        if (level < 4)
                        {
                            kanten = "退学";
                            level = 4;
                        }
                        break;
                    case 5:
                        if (level < 5)
                        {
                            kanten = "転学";
                            level = 5;
                        }
                        break;
                    // Kiso 9, returned for a blank student, and any unknown kiso overwrite the
                    // string unconditionally. Setting level to 9 blocks later marks and lower
                    // statuses.
                    case 9:
                        kanten = "----";
                        level = 9;
                        break;
                    default:
                        kanten = "-Err";
                        level = 9;
                        break;
                }
            }
            return kanten;

        }

        public Int32 GetKamokuKanten(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myGakki, Int32 myKanten, Int32 myKumi, Int32 myBan)
        {
            // Returns the raw kanten value that GetKamokuKanten turns into a letter.
            return this._CKamoku[myKyokaId, myKamokuId].GetKanten(myAb, myGakki, myKanten, myKumi, myBan);
        }

        public void SetKamokuKanten(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myGakki, Int32 myKanten, Int32 myKumi, Int32 myBan, Int32 newHyoka)
        {
            this._CKamoku[myKyokaId, myKamokuId].SetKanten(myAb, myGakki, myKanten, myKumi, myBan, newHyoka);
        }

        public Int32 GetKamokuKekka(Int32 myKyokaId, Int32 myKamokuId, Int32 myGakki, Int32 myId)
        {
            // Kekka without myAb is per gakki and flat id. The five-argument overload passes myAb
            // as the last ClsKamoku argument.
            return this._CKamoku[myKyokaId, myKamokuId].GetKekka(myGakki, myId);
        }

        public Int32 GetKamokuKekka(Int32 myKyokaId, Int32 myKamokuId, Int32 myGakki, Int32 myId, Int32 myAb)
        {
            return this._CKamoku[myKyokaId, myKamokuId].GetKekka(myGakki, myId, myAb);
        }

        public Int32 GetKamokuJikan(Int32 myKyokaId, Int32 myKamokuId, Int32 myKumi, Int32 myGakki)
        {
            // The jikan overloads mirror the kekka ones, except that the myAb form passes myAb
            // first.
            return this._CKamoku[myKyokaId, myKamokuId].GetJikan(myKumi, myGakki);
        }

        public Int32 GetKamokuJikan(Int32 myKyokaId, Int32 myKamokuId, Int32 myAb, Int32 myKumi, Int32 myGakki)
        {
            return this._CKamoku[myKyokaId, myKamokuId].GetJikan(myAb, myKumi, myGakki);
        }

        public string GetStudentName(Int32 myKumi, Int32 myBan)
        {
            // The student accessors index the kumi's ClsStudent by ban. Name, sex and both view
            // flags are the values every converter copies.
            return this._CStudent[myKumi].GetName(myBan);
        }

        public void SetStudentName(Int32 myKumi, Int32 myBan, String newStudentName)
        {
            this._CStudent[myKumi].SetName(myBan, newStudentName);
        }

        public bool GetStudentSex(Int32 myKumi, Int32 myBan)
        {
            return this._CStudent[myKumi].GetSex(myBan);
        }

        public void SetStudentSex(Int32 myKumi, Int32 myBan, Boolean newStudentSex)
        {
            this._CStudent[myKumi].SetSex(myBan, newStudentSex);
        }

        public bool GetStudentView1(Int32 myKumi, Int32 myBan)
        {
            return this._CStudent[myKumi].GetView1(myBan);
        }

        public void SetStudentView1(Int32 myKumi, Int32 myBan, bool newStudentView)
        {
            this._CStudent[myKumi].SetView1(myBan, newStudentView);
        }

        public bool GetStudentView2(Int32 myKumi, Int32 myBan)
        {
            return this._CStudent[myKumi].GetView2(myBan);
        }

        public void SetStudentView2(Int32 myKumi, Int32 myBan, bool newStudentView)
        {
            this._CStudent[myKumi].SetView2(myBan, newStudentView);
        }

        public Int32 Gakunen
        {
            get
            {
                // Gakunen and Nendo read and write the current _CGakunen, so after a load they
                // reflect the loaded object.
                return this._CGakunen.Gakunen;
            }
            set
            {
                this._CGakunen.Gakunen = value;
            }
        }

        public Int32 Nendo
        {
            get
            {
                return this._CGakunen.Nendo;
            }
            set
            {
                this._CGakunen.Nendo = value;
            }
        }

        public Int32 GetHyokaDankai(Int32 myGakki)
        {
            // Hyoka dankai is stored per gakki. The converters and OnFileOpenTakeover copy two
            // entries, 0 and 1.
            return this._CGakunen.GetHyokaDankai(myGakki);
        }

        public void SetHyokaDankai(Int32 myGakki, Int32 newDankai)
        {
            this._CGakunen.SetHyokaDankai(myGakki, newDankai);
        }

        public Int32 GetRuikeiId(Int32 myKumi)
        {
            return this._CGakunen.GetRuikeiId(myKumi);
        }

        public void SetRuikeiId(Int32 myKumi, Int32 newRuikeiId)
        {
            this._CGakunen.SetRuikeiId(myKumi, newRuikeiId);
        }

        public string GetRuikeiNameId(Int32 myRuikeiId)
        {
            return this._CGakunen.GetRuikeiName(myRuikeiId);
        }

        public void SetRuikeiName(Int32 myRuikeiId, String newRuikeiName)
        {
            this._CGakunen.SetRuikeiName(myRuikeiId, newRuikeiName);
        }

        public string GetRuikeiNameKumi(Int32 myKumi)
        {
            // Resolves the kumi's ruikei id and then its name, in two lookups on _CGakunen.
            return this._CGakunen.GetRuikeiName(this.GetRuikeiId(myKumi));
        }

        public string GetKyokaName(Int32 myKyokaId, Boolean myFlag)
        {
            return this._CGakunen.GetKyokaName(myKyokaId, myFlag);
        }

        public void SetKyokaName(Int32 myKyokaId, Boolean myFlag, String myNameNew)
        {
            this._CGakunen.SetKyokaName(myKyokaId, myFlag, myNameNew);
        }

        public string GetTestName(Int32 myTestId, Boolean myFlag)
        {
            return this._CGakunen.GetTestName(myTestId, myFlag);
        }

        public void SetTestName(Int32 myTestId, Boolean myFlag, String newTestName)
        {
            this._CGakunen.SetTestName(myTestId, myFlag, newTestName);
        }

        public Int32 GetTestStart(Int32 myTestId)
        {
            // Test start, view and data live in _CKyomu, while test names live in _CGakunen.
            return this._CKyomu.GetTestStart(myTestId);
        }

        public void SetTestStart(Int32 myTestId, Int32 newDate)
        {
            this._CKyomu.SetTestStart(myTestId, newDate);
        }

        public Boolean GetTestView(Int32 myTestId)
        {
            return this._CKyomu.GetTestView(myTestId);
        }

        public void SetTestView(Int32 myTestId, Boolean newFlag)
        {
            this._CKyomu.SetTestView(myTestId, newFlag);
        }

        public Int32 GetTestData(Int32 myStudentId, Int32 myTestId)
        {
            // myStudentId is the first index of the test data and myTestId the second.
            return this._CKyomu.GetTestData(myStudentId, myTestId);
        }

        public void SetTestData(Int32 myStudentId, Int32 myTestId, Int32 myNewData)
        {
            this._CKyomu.SetTestData(myStudentId, myTestId, myNewData);
        }

        public Int32 GetHomeNichi(Int32 myKumi, Int32 myBan, Int32 myGakki, Int32 myNichi)
        {
            return this._CHome[myKumi].GetNichi(myBan, myGakki, myNichi);
        }

        public Int32 GetHomeNichiAll(Int32 myKumi, Int32 myBan, Int32 myGakki, Int32 myNichi, Boolean myKikan)
        {
            // With myKikan true only the given gakki counts. With myKikan false, gakki 0 through
            // myGakki are summed, e.g. myGakki 2 adds gakki 0, 1 and 2.
            Int32 nichi = 0;
            if (myKikan)
            {
                nichi += this._CHome[myKumi].GetNichi(myBan, myGakki, myNichi);
            }
            else
            {
                for (Int32 i = 0; i <= myGakki; i++)
                {
                    nichi += this._CHome[myKumi].GetNichi(myBan, i, myNichi);
                }
            }
            return nichi;
        }

        public Int32 GetSogoTanni(Int32 myKumi)
        {
            // sogoTanni is a public field of ClsSogoJikan, read and written directly.
            return this._CSogo[myKumi].sogoTanni;
        }

        public void SetSogoTanni(Int32 myKumi, Int32 newTanni)
        {
            this._CSogo[myKumi].sogoTanni = newTanni;
        }

        public Int32 GetSogoJikan(Int32 myKumi, Int32 myGakki)
        {
            return this._CSogo[myKumi].GetSogoJikan(myGakki);
        }

        public Int32 GetSogoHyokaKiso(Int32 myKumi, Int32 myBan, Int32 myGakki)
        {
            // A blank student returns 9, as in the kamoku kiso getters.
            if (this._CStudent[myKumi].GetName(myBan) == "")
            {
                return 9;
            }
            return this._CSogo[myKumi].GetSogoHyokaKiso(myBan, myGakki);
        }

        public Int32 GetSogoHyoka(Int32 myKumi, Int32 myBan, Int32 myGakki)
        {
            return this._CSogo[myKumi].GetSogoHyoka(myBan, myGakki);
        }

        public Int32 GetSogoKekka(Int32 myKumi, Int32 myBan)
        {
            // The two-argument kekka overload takes no gakki. The three-argument one selects a
            // gakki.
            return this._CSogo[myKumi].GetSogoKekka(myBan);
        }

        public Int32 GetSogoKekka(Int32 myKumi, Int32 myBan, Int32 myGakki)
        {
            return this._CSogo[myKumi].GetSogoKekka(myBan, myGakki);
        }

        public Int32 MarginTop
        {
            get
            {
                // Index 0 is the top margin, and the other margin properties use 1 bottom, 2 left
                // and 3 right.
                return this._Margin[0];
            }
            set
            {
                this._Margin[0] = value;
            }
        }

        public Int32 MarginBottom
        {
            get
            {
                return this._Margin[1];
            }
            set
            {
                this._Margin[1] = value;
            }
        }

        public Int32 MarginLeft
        {
            get
            {
                return this._Margin[2];
            }
            set
            {
                this._Margin[2] = value;
            }
        }

        public Int32 MarginRight
        {
            get
            {
                return this._Margin[3];
            }
            set
            {
                this._Margin[3] = value;
            }
        }

        public PaperSize PaperSize
        {
            get
            {
                // Holds the PaperSize object itself. Assigning it replaces the reference that the
                // next save writes.
                return this._PaperSize;
            }
            set
            {
                this._PaperSize = value;
            }
        }

        public string GetHomeComment(Int32 myKumi, Int32 myBan, Int32 myGakki, Int32 myFlag)
        {
            return this._CHome[myKumi].GetComment(myBan, myGakki, myFlag);
        }

        public Boolean GetKamokuSentaku(Int32 myKyokaId, Int32 myKamokuId, Int32 myId)
        {
            // Sentaku uses the flat student id, the same one the converters build as kumi * 45 +
            // ban.
            return this._CKamoku[myKyokaId, myKamokuId].GetSentaku(myId);
        }

        public Int32 RankKijyun
        {
            get
            {
                // RankKijyun reads and writes the current ClsShinro, which every loader replaces.
                return this._CShinro.RankKijyun;
            }
            set
            {
                this._CShinro.RankKijyun = value;
            }
        }

        /// <summary>ファイル読取専用</summary>
        private void OnFileYomitori(String myFileName, bool myBln)
        {
            // Marks myFileName read-only as the open-file mark, or sets Archive to release it.
            // SetAttributes replaces the whole attribute set, so releasing also clears ReadOnly
            // and any other attribute. A missing file is skipped without error.
            if (File.Exists(myFileName))
            {
                if (myBln)
                {
                    File.SetAttributes(myFileName, FileAttributes.ReadOnly);
                }
                else
                {
                    File.SetAttributes(myFileName, FileAttributes.Archive);
                }
            }
        }

        /// <summary>ファイル読取専用</summary>
        public void OnFileYomitori(Boolean myBln)
        {
            // The same rule applied to file slot 0, the document's main file.
            if (File.Exists(this.GetFileNameFull(0)))
            {
                if (myBln)
                {
                    File.SetAttributes(this.GetFileNameFull(0), FileAttributes.ReadOnly);
                }
                else
                {
                    File.SetAttributes(this.GetFileNameFull(0), FileAttributes.Archive);
                }
            }
        }


        //----------------------- 以下取得専用 ------------------
        public Int32 MaxKyoka
        {
            get
            {
                // The array sizes and loop bounds used throughout the document are exposed as
                // read-only values.
                return _MaxKyoka;
            }
        }

        public Int32 MaxKamoku
        {
            get
            {
                return _MaxKamoku;
            }
        }

        public Int32 MaxAbc
        {
            get
            {
                return _MaxAbc;
            }
        }

        public Int32 MaxKumi
        {
            get
            {
                return _MaxKumi;
            }
        }

        public string GetShinroShiboName(Int32 myKeitoId)
        {
            // Shibo names are held once in ClsShinro, while each student's chosen shibo indexes
            // live in ClsHomeRoom.
            return this._CShinro.GetShiboName(myKeitoId);
        }

        public void SetShinroShiboName(Int32 myKeitoId, String myNameNew)
        {
            this._CShinro.SetShiboName(myKeitoId, myNameNew);
        }

        public Int32 GetStudentShibo(Int32 myKumi, Int32 myBan, Int32 myShibo)
        {
            // Each student has three shibo slots, and each slot holds an index into the shibo
            // names.
            return this._CHome[myKumi].GetShibo(myBan, myShibo);
        }

        public void SetStudentShibo(Int32 myKumi, Int32 myBan, Int32 myShibo, Int32 newKeito)
        {
            this._CHome[myKumi].SetShibo(myBan, myShibo, newKeito);
        }

        public string GetKetuRiyu(Int32 myKetuId)
        {
            return this._CGakunen.GetKetuRiyu(myKetuId);
        }

        public void SetKetuRiyu(Int32 myKetuId, String newKetuRiyu)
        {
            this._CGakunen.SetKetuRiyu(myKetuId, newKetuRiyu);
        }

        public string GetKotobaName(Int32 myKotobaId, Boolean myFlag)
        {
            return this._CGakunen.GetKotobaName(myKotobaId, myFlag);
        }

        public void SetKotobaName(Int32 myKotobaId, Boolean myFlag, String newKotobaName)
        {
            this._CGakunen.SetKotobaName(myKotobaId, myFlag, newKotobaName);
        }

        public string GetKantenName(Int32 myKantenId, Int32 myFlag)
        {
            // Kanten names sit in _CGakunen with an int flag, whereas kotoba names use a Boolean
            // flag.
            return this._CGakunen.GetKantenName(myKantenId, myFlag);
        }

        public void SetKantenName(Int32 myKantenId, Int32 myFlag, String newKantenName)
        {
            this._CGakunen.SetKantenName(myKantenId, myFlag, newKantenName);
        }

        public Int32 GetKotobaHyokaKiso(Int32 myKamoku, Int32 myKumi, Int32 myBan, Int32 myGakki)
        {
            // A blank student returns 9, and otherwise the kotoba kiso comes from the kumi's
            // ClsSogoJikan.
            if (this._CStudent[myKumi].GetName(myBan) == "")
            {
                return 9;
            }
            return this._CSogo[myKumi].GetKotobaHyokaKiso(myKamoku, myBan, myGakki);
        }

        public string GetKotobaHyoka(Int32 myKamoku, Int32 myKumi, Int32 myBan, Int32 myGakki)
        {
            return this._CSogo[myKumi].GetKotobaHyoka(myKamoku, myBan, myGakki);
        }

        public Int32 GetKotobaKekka(Int32 myKamoku, Int32 myKumi, Int32 myBan, Int32 myGakki)
        {
            return this._CSogo[myKumi].GetKotobaKekka(myKamoku, myBan, myGakki);
        }


        public Int32 GetKotobaTanni(Int32 myKamoku, Int32 myKumi)
        {
            // Kotoba tanni and jikan are per kumi and kotoba index, with jikan also per gakki.
            return this._CSogo[myKumi].GetKotobaTanni(myKamoku);
        }

        public void SetKotobaTanni(Int32 myKamoku, Int32 myKumi, Int32 newTanni)
        {
            this._CSogo[myKumi].SetKotobaTanni(myKamoku, newTanni);
        }

        public Int32 GetKotobaJikan(Int32 myKamoku, Int32 myKumi, Int32 myGakki)
        {
            return this._CSogo[myKumi].GetKotobaJikan(myKamoku, myGakki);
        }

        public Int32 GetKetuStudentRiyuId(Int32 myKumi, Int32 myBan, Int32 myNichi)
        {
            // Ketu riyu ids and extra texts are per student and per day index, 0 to 365 in the
            // converters.
            return this._CHome[myKumi].GetKetuRiyuId(myBan, myNichi);
        }

        public String GetKetuStudentAnother(Int32 myKumi, Int32 myBan, Int32 myNichi)
        {
            return this._CHome[myKumi].GetKetuAnother(myBan, myNichi);
        }

        public string GetTestNameKamoku(Int32 myKyokaId, Int32 myKamokuId, Int32 myTestId, Boolean myFlag)
        {
            // Test names per kamoku are separate from the year-wide test names in _CGakunen.
            return this._CKamoku[myKyokaId, myKamokuId].GetTestName(myTestId, myFlag);
        }

        /// <summary>月見草ファイルを開く</summary>
        public Boolean OnFileOpenTakeover()
        {
            // Starts a new data set from an existing .gt7 file. The file is loaded into a separate
            // DocTukimiso through OnFileOpenTukimiso7Select, which prompts for that file's
            // password, and then only the setup values are copied into freshly created holders.
            // Scores, selections, attendance, students and home-room data from the source are not
            // copied. The document's file name becomes NewData before the load is attempted.
            Boolean bln = false;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "月見草7 files (*.gt7)|*.gt7";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            ofd.InitialDirectory = this.GetFilePath(0);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The dialog offers one filter only, so a normal pick has FilterIndex 1.
                if (ofd.FilterIndex == 1)
                {
                    String fileName = ofd.FileName;
                    if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        MessageBox.Show("他のユーザーがファイルを使用中です。\r\nそのユーザーが成績処理を終えるまでしばらくお待ちください。\r\nもし誰も使用していないようならば、成績処理係へ相談してください。", "成績処理中のファイルを開こうとしています", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // 基本情報以外は、レコードしているように作っていない
                        // 基本情報の値の代入ではなくて、値のすげ替え
                        // ゆえに、新規にClsXXXを作る必要がある。
                        this.SetFileName(0, "NewData");
                        if (fileName.EndsWith(".gt7"))
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // Loading into a separate instance leaves this document's arrays
                            // untouched until the copy below starts.
                            DocTukimiso docTukimiso = new DocTukimiso();
                            if (docTukimiso.OnFileOpenTukimiso7Select(fileName))
                            {
                                this._CGakunen = new BellaVia.ClsGakunen();
                                this._CKyomu = new BellaVia.ClsKyomu();
                                this._CShinro = new BellaVia.ClsShinro();
                                // Home-room and student holders for every kumi are replaced with
                                // new, empty ones.
                                for (Int32 i = 0; i < _MaxKumi; i++)
                                {
                                    this._CHome[i] = new BellaVia.ClsHomeRoom();
                                    this._CStudent[i] = new BellaVia.ClsStudent();
                                }
                                this._CGakunen.Gakunen = docTukimiso.Gakunen;
                                // Only Gakunen and RankKijyun are copied from the source's
                                // top-level values.
                                this._CShinro.RankKijyun = docTukimiso.RankKijyun;
                                for (Int32 i = 0; i < 2; i++)
                                {
                                    this._CGakunen.SetHyokaDankai(i, docTukimiso.GetHyokaDankai(i));
                                }
                                // Ruikei ids and names and sogo tanni are copied for each kumi
                                // index, with a new ClsSogoJikan per kumi.
                                for (Int32 i = 0; i < _MaxKumi; i++)
                                {
                                    this._CGakunen.SetRuikeiId(i, docTukimiso.GetRuikeiId(i));
                                    this._CGakunen.SetRuikeiName(i, docTukimiso.GetRuikeiNameId(i));
                                    this._CSogo[i] = new BellaVia.ClsSogoJikan();
                                    this._CSogo[i].sogoTanni = docTukimiso.GetSogoTanni(i);
                                }
                                // Test names, ketu riyu, and test start and view values are copied
                                // for tests 0 to 29. Per-student test data are not copied.
                                for (Int32 i = 0; i < 30; i++)
                                {
                                    this._CGakunen.SetTestName(i, true, docTukimiso.GetTestName(i, true));
                                    this._CGakunen.SetTestName(i, false, docTukimiso.GetTestName(i, false));
                                    this._CGakunen.SetKetuRiyu(i, docTukimiso.GetKetuRiyu(i));
                                    this._CKyomu.SetTestStart(i, docTukimiso.GetTestStart(i));
                                    this._CKyomu.SetTestView(i, docTukimiso.GetTestView(i));
                                }
                                for (Int32 i = 0; i < 3; i++)
                                {
                                    this._CGakunen.SetKotobaName(i, true, docTukimiso.GetKotobaName(i, true));
                                    this._CGakunen.SetKotobaName(i, false, docTukimiso.GetKotobaName(i, false));
                                }
                                for (Int32 i = 0; i < _MaxKyoka; i++)
                                {
                                    this._CGakunen.SetKyokaName(i, true, docTukimiso.GetKyokaName(i, true));
                                    this._CGakunen.SetKyokaName(i, false, docTukimiso.GetKyokaName(i, false));
                                    for (Int32 j = 0; j < _MaxKamoku; j++)
                                    {
                                        // Each kamoku cell is rebuilt with its single and three
                                        // variant names plus 60 test name pairs. Selections,
                                        // hyoka, soten and koza assignments are not copied.
                                        this._CKamoku[i, j] = new BellaVia.ClsKamoku();
                                        this._CKamoku[i, j].SetKamokuName(docTukimiso.GetKamokuName(i, j));
                                        this._CKamoku[i, j].SetShinroName(docTukimiso.GetShinroName(i, j));
                                        for (Int32 k = 0; k < 3; k++)
                                        {
                                            this._CKamoku[i, j].SetKamokuName(k, docTukimiso.GetKamokuName(i, j, k));
                                            this._CKamoku[i, j].SetShinroName(k, docTukimiso.GetShinroName(i, j, k));
                                        }
                                        for (int k = 0; k < 60; k++)
                                        {
                                            this._CKamoku[i, j].SetTestName(k, true, docTukimiso.GetTestNameKamoku(i, j, k, true));
                                            this._CKamoku[i, j].SetTestName(k, false, docTukimiso.GetTestNameKamoku(i, j, k, false));
                                        }
                                    }
                                }
                                // Margins, paper size and font name come through the source's
                                // public properties and methods.
                                this._Margin[0] = docTukimiso.MarginTop;
                                this._Margin[1] = docTukimiso.MarginBottom;
                                this._Margin[2] = docTukimiso.MarginLeft;
                                this._Margin[3] = docTukimiso.MarginRight;
                                this._PaperSize = docTukimiso.PaperSize;
                                this.SetFontName(docTukimiso.GetFontName());
                                bln = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show(fileName + "\r\nこのファイルは、月見草7形式ではありません\r\nファイルを読み込めませんでした", "不正なファイル形式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("このファイル形式は読めません。\r\n<`～´>", "ファイル形式エラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            ofd.Dispose();
            return bln;
        }

        /// <summary>パスワードの入力（主に登録情報からパスワード変更時など用）</summary>
        public String RegPassSchool
        {
            // Reads or replaces the school value that the .gt7, .gh7 and .ga7 saves stamp into
            // _CGakunen and that the loaders compare against. Changing it means files stamped with
            // the old value are refused on load.
            get
            {
                return PassSchool;
            }
            set
            {
                PassSchool = value;
            }
        }

        /// <summary>パスワードの入力（主に登録情報からパスワード変更時など用）</summary>
        public String RegPassWord
        {
            // Same role for the password paired with the school value, in both the stamp written
            // on save and the comparison made on load.
            get
            {
                return PassWord;
            }
            set
            {
                PassWord = value;
            }
        }
    }
}
