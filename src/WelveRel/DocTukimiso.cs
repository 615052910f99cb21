/*
 * Holds one school year's records and answers queries about them by indexing into arrays. The
 * records are year settings, academic affairs and career data, an 11 by 9 grid of subject records,
 * and homeroom, integrated-study and student lists for 9 classes. Two .gt6 open methods are the
 * only code that replaces the record fields. Each one uses the file's read-only attribute as an
 * in-use marker, decompresses into a temporary file and marks the source read-only while reading.
 * It then deserializes objects in a fixed order, asks for a school name and password, and copies
 * the loaded objects into the fields only on a match. Margins and paper size are kept for printing
 * and can be changed through properties.
 */
using System;
using CalleTia;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Drawing.Printing;

namespace WelveRel {
   /// <summary>
   /// With the arrays the constructor builds, class indexes run 0–8 and the subject grid is 0–10 by
   /// 0–8. Accessors do no range checks, so an index outside these bounds throws
   /// IndexOutOfRangeException rather than returning a default.
   /// </summary>
   public class DocTukimiso : docDocument {
      // ================================================
      private clsGakunen _CGakunen = new clsGakunen();
      private clsKyomu _CKyomu = new clsKyomu();
      private clsShinro _CShinro = new clsShinro();

      /// <summary>
      /// Nine slots, one per class index 0–8, matching the loop bounds in the constructor and in
      /// both open methods.
      /// </summary>
      private clsHomeRoom[] _CHome = new clsHomeRoom[9];
      /// <summary>
      /// Outer dimension 11, inner 9. The open methods fill it outer-first, so a file stores [0,0]
      /// through [0,8], then [1,0], and so on up to [10,8].
      /// </summary>
      private clsKamoku[,] _CKamoku = new clsKamoku[11,9];
      private clsSogoJikan[] _CSogo = new clsSogoJikan[9];
      /// <summary>
      /// The open methods replace this whole array with a single deserialized array object, so
      /// after loading its length comes from the file rather than from this initializer.
      /// </summary>
      private clsStudent[] _CStudent = new clsStudent[9];

      // =================================================
      /// <summary>余白：上下左右</summary>
      private int[] _Margin = new int[] { 10, 10, 20, 10 };
      /// <summary>用紙サイズ</summary>
      private PaperSize _PaperSize = new PaperSize("CustomA4", 827, 1169);
      // =================================================
      public DocTukimiso() {
         // ============
         // 初期化
         for (int kumi = 0; kumi < 9; kumi++) {
            // Filling every slot here lets accessors return a fresh object's defaults instead of
            // throwing NullReferenceException when they are called before any file is opened.
            _CStudent[kumi] = new clsStudent();
            _CHome[kumi] = new clsHomeRoom();
            _CSogo[kumi] = new clsSogoJikan();
            for (int kamoku = 0; kamoku < 11; kamoku++) {
               _CKamoku[kamoku, kumi] = new clsKamoku();
            }
         }

         // ============
         // 用紙設定
         using (PrintDocument pd = new PrintDocument()) {
            // Scans the default printer's sizes and keeps the last one whose kind is A4. The
            // printer's own A4 definition then replaces the custom 827 by 1169 size, measured in
            // hundredths of an inch. If no entry is A4, the custom size stays.
            foreach (PaperSize p in pd.PrinterSettings.PaperSizes) {
               if (p.Kind == PaperKind.A4) {
                  _PaperSize = p;
               }
            }
         }

      }

      /// <summary>
      /// Reads the base class's first file-name slot, the same slot the public OnFileYomitori
      /// overload marks and clears.
      /// </summary>
      public string FileName { get { return GetFileName(0); } }

      // ================================================
      /// <summary>ファイル読込（月見草）</summary>
      /// <param name="myFileName">ファイル名（完全パス）</param>

      public bool OnFileOpenTukimiso6(string myFileName) {

         // Set to true only when the password matches, so a true result means the document now
         // holds this file's data.
         bool flag = false;

         //フラグ設定
         if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
            // The read-only attribute serves as an in-use marker because this method sets it while
            // reading. A file that is already read-only, by any means, is refused without being
            // opened.
            MessageBox.Show("他のユーザーがファイルを使用中です。" + "\r\n" +
               "そのユーザーが成績処理を終えるまでしばらくお待ちください。" + "\r\n" +
               "もし誰も使用していないようならば、成績処理係へ相談してください。",
               "成績処理中のファイルを開こうとしています",
               MessageBoxButtons.OK, MessageBoxIcon.Hand);
         }
         // GTファイルは月見草6専用
         else if (myFileName.EndsWith(".gt6")) {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // 解凍してからDeserializeする
            FileInfo fi = new FileInfo(Path.GetTempFileName());

            // Path.GetTempFileName has already created an empty file on disk. The finally block
            // deletes it on success, on an unreadable file and on any other exception leaving this
            // try.
            try {
               OnFileZipOpen(fi, new FileInfo(myFileName));
               // The source is marked read-only only after decompression returns. From then on,
               // other calls refuse this file until the marker is cleared below.
               OnFileYomitori(myFileName, true);

               // Each Deserialize call consumes the next object in the stream. The reads below
               // must follow the exact order and types the file was written with; one misplaced
               // read makes every later cast fail or misread.
               using (Stream stream = File.OpenRead(fi.FullName)) {
                  // パスワードが一致するまではドキュメントに入れない
                  IFormatter formatter = new BinaryFormatter { Binder = new BellaVia.DocBinder() };
                  // A failed cast or an early end of stream at any of these reads also leaves the
                  // fields untouched, because nothing is assigned before the password check.
                  clsGakunen gakunen = (clsGakunen)formatter.Deserialize(stream);
                  clsKyomu kyomu = (clsKyomu)formatter.Deserialize(stream);
                  clsShinro shinro = (clsShinro)formatter.Deserialize(stream);
                  clsKamoku[,] kamoku = new clsKamoku[11, 9];
                  clsHomeRoom[] home = new clsHomeRoom[9];
                  clsSogoJikan[] sogo = new clsSogoJikan[9];

                  // Reads 99 subject records in the grid's own order: outer index 0 with inner
                  // 0–8, then outer index 1, and so on.
                  for (int jj = 0; jj < 11; jj++) {
                     for (int ii = 0; ii < 9; ii++) {
                        kamoku[jj, ii] = (clsKamoku)formatter.Deserialize(stream);
                     }
                  }
                  // Homeroom and integrated-study records alternate class by class (homeroom 0,
                  // study 0, homeroom 1, study 1 and so on), which makes 18 reads in total.
                  for (int ii = 0; ii < 9; ii++) {
                     home[ii] = (clsHomeRoom)formatter.Deserialize(stream);
                     sogo[ii] = (clsSogoJikan)formatter.Deserialize(stream);
                  }
                  // Students arrive as one serialized array, unlike the homeroom and study records
                  // above, which are read one object per class.
                  clsStudent[] student = (clsStudent[])formatter.Deserialize(stream);
                  int[] margin = (int[])formatter.Deserialize(stream);
                  PaperSize paperSize = (PaperSize)formatter.Deserialize(stream);
                  // The font name is the last object read. OnFileOpenTukimiso6Select stops before
                  // it.
                  string fontName = (string)formatter.Deserialize(stream);

                  // ===============================
                  // パスワード
                  frmPass fp = new frmPass();
                  // Shown modally. The form's school and pass values are compared after it closes,
                  // however it was closed.
                  fp.ShowDialog();

                  // Both strings must match exactly under ordinal string equality. The
                  // non-short-circuit & evaluates both comparisons, which has no side effects
                  // here.
                  if (gakunen.PassSchool == fp.school & gakunen.PassWord == fp.pass) {
                     // All loaded pieces are assigned one after another with no possible exception
                     // in between, so the document does not end up holding objects from two
                     // different files.
                     _CGakunen = gakunen;
                     _CKyomu = kyomu;
                     _CShinro = shinro;
                     _CKamoku = kamoku;
                     _CHome = home;
                     _CSogo = sogo;
                     _CStudent = student;
                     _Margin = margin;
                     _PaperSize = paperSize;
                     SetFontName(fontName);
                     flag = true;
                  }
                  else {
                     // On a mismatch the method returns false and the document keeps whatever data
                     // it held before.
                     MessageBox.Show("パスワードが違います", "パスワードエラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                  }

                  // Clears the in-use marker after either password outcome by setting Archive.
                  // SetAttributes replaces the whole attribute set, not just the ReadOnly flag.
                  OnFileYomitori(myFileName, false);
                  fp.Dispose();

               }
            }
            catch (Exception ex) when (BellaVia.DocBinder.IsUnreadable(ex)) {
               // 壊れたファイル、形式の違うファイル
               MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー",
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               // An unreadable file also clears the marker here. Exceptions that IsUnreadable
               // rejects are not caught, so they skip this reset, although finally still runs.
               OnFileYomitori(myFileName, false);
            }
            finally {
               fi.Delete();

               // Restoring the cursor in finally means the wait cursor is replaced even when an
               // exception escapes the method.
               System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
         }
         else {
            // Reached for any name that does not end exactly in .gt6. The comparison is
            // case-sensitive, so a name ending in .GT6 also lands here.
            MessageBox.Show(myFileName +
               "\r\nこのファイルは、月見草6形式ではありません" + "\r\n" +
               "ファイルを読み込めませんでした", "不正なファイル形式",
               MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }

         return flag;
      }
      /// <summary>
      /// Same flow as OnFileOpenTukimiso6: in-use check, decompression, ordered reads, password,
      /// then swap. The difference is that the font name stored after the paper size is neither
      /// read nor applied, so the current font setting survives. The unread object is discarded
      /// when the stream closes.
      /// </summary>
      public bool OnFileOpenTukimiso6Select(string myFileName) {

         bool flag = false;

         //フラグ設定
         if ((File.GetAttributes(myFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
            MessageBox.Show("他のユーザーがファイルを使用中です。" + "\r\n" +
               "そのユーザーが成績処理を終えるまでしばらくお待ちください。" + "\r\n" +
               "もし誰も使用していないようならば、成績処理係へ相談してください。",
               "成績処理中のファイルを開こうとしています",
               MessageBoxButtons.OK, MessageBoxIcon.Hand);
         }
         // GTファイルは月見草6専用
         else if (myFileName.EndsWith(".gt6")) {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // 解凍してからDeserializeする
            FileInfo fi = new FileInfo(Path.GetTempFileName());

            try {
               OnFileZipOpen(fi, new FileInfo(myFileName));
               OnFileYomitori(myFileName, true);

               using (Stream stream = File.OpenRead(fi.FullName)) {
                  // パスワードが一致するまではドキュメントに入れない
                  IFormatter formatter = new BinaryFormatter { Binder = new BellaVia.DocBinder() };
                  clsGakunen gakunen = (clsGakunen)formatter.Deserialize(stream);
                  clsKyomu kyomu = (clsKyomu)formatter.Deserialize(stream);
                  clsShinro shinro = (clsShinro)formatter.Deserialize(stream);
                  clsKamoku[,] kamoku = new clsKamoku[11, 9];
                  clsHomeRoom[] home = new clsHomeRoom[9];
                  clsSogoJikan[] sogo = new clsSogoJikan[9];

                  for (int jj = 0; jj < 11; jj++) {
                     for (int ii = 0; ii < 9; ii++) {
                        kamoku[jj, ii] = (clsKamoku)formatter.Deserialize(stream);
                     }
                  }
                  for (int ii = 0; ii < 9; ii++) {
                     home[ii] = (clsHomeRoom)formatter.Deserialize(stream);
                     sogo[ii] = (clsSogoJikan)formatter.Deserialize(stream);
                  }
                  clsStudent[] student = (clsStudent[])formatter.Deserialize(stream);
                  int[] margin = (int[])formatter.Deserialize(stream);
                  PaperSize paperSize = (PaperSize)formatter.Deserialize(stream);

                  // ===============================
                  // パスワード
                  frmPass fp = new frmPass();
                  fp.ShowDialog();

                  // Same exact match on school name and password as the full open method. Success
                  // replaces everything except the font.
                  if (gakunen.PassSchool == fp.school & gakunen.PassWord == fp.pass) {
                     _CGakunen = gakunen;
                     _CKyomu = kyomu;
                     _CShinro = shinro;
                     _CKamoku = kamoku;
                     _CHome = home;
                     _CSogo = sogo;
                     _CStudent = student;
                     _Margin = margin;
                     _PaperSize = paperSize;
                     flag = true;
                  }
                  else {
                     MessageBox.Show("パスワードが違います", "パスワードエラー",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                  }

                  OnFileYomitori(myFileName, false);
                  fp.Dispose();

               }
            }
            catch (Exception ex) when (BellaVia.DocBinder.IsUnreadable(ex)) {
               // 壊れたファイル、形式の違うファイル
               MessageBox.Show("このファイルは読めませんでした。\r\n<`～´>", "ファイルエラー",
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               OnFileYomitori(myFileName, false);
            }
            finally {
               fi.Delete();

               System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
         }
         else {
            MessageBox.Show(myFileName +
               "\r\nこのファイルは、月見草6形式ではありません" + "\r\n" +
               "ファイルを読み込めませんでした", "不正なファイル形式",
               MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }

         return flag;
      }

      // ================================================
      // ================================================
      /// <summary>Public科目名</summary>
      /// <param name="myKyokaId">教科</param>
      /// <param name="myKamokuId">科目</param>
      /// <returns>科目名</returns>
      public string GetKamokuName(int myKyokaId, int myKamokuId) {
         // The first argument selects the grid's outer index (0–10) and the second its inner index
         // (0–8).
         return _CKamoku[myKyokaId, myKamokuId].GetKamokuName();
      }
      public string GetKamokuName(int myKyokaId, int myKamokuId, int myAb) {
         return _CKamoku[myKyokaId, myKamokuId].GetKamokuName(myAb);
      }
      /// <summary>進路科目名</summary>
      /// <param name="myKyokaId">①教科</param>
      /// <param name="myKamokuId">②科目</param>
      /// <returns>進路表記</returns>
      public string GetShinroName(int myKyokaId, int myKamokuId) {
         return _CKamoku[myKyokaId, myKamokuId].GetShinroName();
      }
      /// <summary>進路科目名</summary>
      /// <param name="myKyokaId">①教科</param>
      /// <param name="myKamokuId">②科目</param>
      /// <param name="myAb">③クラス（１，２）</param>
      /// <returns>進路表記</returns>
      public string GetShinroName(int myKyokaId, int myKamokuId, int myAb) {
         return _CKamoku[myKyokaId, myKamokuId].GetShinroName(myAb);
      }
      /// <summary>科目単位数</summary>
      /// <param name="myKamokuId">科目番号</param>
      /// <param name="myKumi">クラス</param>
      /// <returns>単位数</returns>
      public int GetKamokuTanni(int myKyokaId, int myKamokuId, int myKumi) {
         return _CKamoku[myKyokaId, myKamokuId].GetKamokuTanni(myKumi);
      }
      public int GetKamokuTanni(int myKyokaId, int myKamokuId, int myKumi, int myAb) {
         // The argument order changes on the way through. This method takes the class before the
         // group number but passes the group number first to the subject record's GetKamokuTanni.
         return _CKamoku[myKyokaId, myKamokuId].GetKamokuTanni(myAb, myKumi);
      }
      public string GetKamokuKozaName(int myKyokaId, int myKamokuId, int myKozaId) {
         return _CKamoku[myKyokaId, myKamokuId].GetKozaName(myKozaId);
      }
      public string GetKamokuKozaNameKumi(int myKyokaId, int myKamokuId, int myKumi) {
         // Joins the course names for group numbers 0, 1 and 2 of one class with '&'. Names A, B
         // and C give "A&B&C". An empty or null name still keeps its separators, so only A present
         // gives "A&&".
         return GetKamokuKozaNameKumi(myKyokaId, myKamokuId, myKumi, 0)
            + "&" + GetKamokuKozaNameKumi(myKyokaId, myKamokuId, myKumi, 1)
            + "&" + GetKamokuKozaNameKumi(myKyokaId, myKamokuId, myKumi, 2);
      }

      public string GetKamokuKozaNameKumi(int myKyokaId, int myKamokuId, int myKumi, int myAb) {
         // Two lookups on the same subject record: first the course id assigned to this class and
         // group, then that id's name.
         return _CKamoku[myKyokaId, myKamokuId].GetKozaName(
            _CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, myAb));
      }
      public int GetKamokuKozaId(int myKyokaId, int myKamokuId, int myKumi, int myAb) {
         return _CKamoku[myKyokaId, myKamokuId].GetKozaId(myKumi, myAb);
      }

      /// <summary>科目素点（基礎素点：学年進行状況報告書）</summary>
      /// <param name="myKamokuId">科目番号</param>
      /// <param name="myAb">A組番号</param>
      /// <param name="myTestId">テスト一連番号</param>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <returns>科目素点</returns>
      public int GetKamokuSotenKiso(int myKyokaId, int myKamokuId, int myAb, int myTestId, int myKumi, int myBan) {
         // A blank name marks an unused seat, and 9 is returned for it without reading the subject
         // record. The test compares with "" only, so a null name goes on to the lookup.
         if (_CStudent[myKumi].GetName(myBan) == "") {
            return 9;
         }
         else {
            // Flattens class and seat into one student index, assuming 45 seats per class. Class
            // 2, seat 7 gives 2 * 45 + 7 = 97.
            return _CKamoku[myKyokaId, myKamokuId].GetSotenKiso(myAb, myTestId, myKumi * 45 + myBan);
         }
      }
      /// <summary>科目素点（基礎素点：成績処理）</summary>
      /// <param name="myKamokuId">科目番号</param>
      /// <param name="myAb">A組番号</param>
      /// <param name="myTestId">テスト一連番号</param>
      /// <param name="myId">素点番号</param>
      /// <returns>科目素点</returns>
      public int GetKamokuSoten(int myKyokaId, int myKamokuId, int myAb, int myTestId, int myId) {
         // Expects an index the caller has already flattened, unlike GetKamokuSotenKiso, and does
         // no blank-name check.
         return _CKamoku[myKyokaId, myKamokuId].GetSoten(myAb, myTestId, myId);
      }
      /// <summary>科目評価（基礎素点・評価）</summary>
      /// <param name="myKamokuId">科目番号</param>
      /// <param name="myAb">A組番号</param>
      /// <param name="myGakki">学期</param>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <returns>科目評価</returns>
      public int GetKamokuHyokaKiso(int myKyokaId, int myKamokuId, int myAb, int myGakki, int myKumi, int myBan) {
         // Same blank-seat 9 and 45-per-class flattening as GetKamokuSotenKiso. Class 0, seat 44
         // gives 44; class 1, seat 0 gives 45.
         if (_CStudent[myKumi].GetName(myBan) == "") {
            return 9;
         }
         else {
            return _CKamoku[myKyokaId, myKamokuId].GetHyokaKiso(myAb, myGakki, myKumi * 45 + myBan);
         }
      }
      /// <summary>科目評価（評価・評価）</summary>
      /// <param name="myKyokaId">①教科</param>
      /// <param name="myKamokuId">②科目</param>
      /// <param name="myAb">③クラス（１，２）</param>
      /// <param name="myGakki">④学期</param>
      /// <param name="myId">⑤出席番号</param>
      /// <returns></returns>
      public int GetKamokuHyoka(int myKyokaId, int myKamokuId, int myAb, int myGakki, int myId) {
         // Takes a flattened index directly and skips the blank-name check, so an unused seat
         // returns whatever the subject record stores.
         return _CKamoku[myKyokaId, myKamokuId].GetHyoka(myAb, myGakki, myId);
      }
      /// <summary>科目欠課時数</summary>
      /// <param name="myKamokuId">科目番号</param>
      /// <param name="myGakki">学期</param>
      /// <param name="myId">素点番号</param>
      /// <returns>科目欠課時数</returns>
      public int GetKamokuKekka(int myKyokaId, int myKamokuId, int myGakki, int myId) {
         return _CKamoku[myKyokaId, myKamokuId].GetKekka(myGakki, myId);
      }
      public int GetKamokuKekka(int myKyokaId, int myKamokuId, int myGakki, int myId, int myAb) {
         // Here the group number comes last and is also passed last to GetKekka.
         return _CKamoku[myKyokaId, myKamokuId].GetKekka(myGakki, myId, myAb);
      }
      /// <summary>科目授業時間数</summary>
      /// <param name="myKamokuId">科目番号</param>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myGakki">学期</param>
      /// <returns>科目授業時間数</returns>
      public int GetKamokuJikan(int myKyokaId, int myKamokuId, int myKumi, int myGakki) {
         return _CKamoku[myKyokaId, myKamokuId].GetJikan(myKumi, myGakki);
      }
      public int GetKamokuJikan(int myKyokaId, int myKamokuId, int myAb, int myKumi, int myGakki) {
         // The group number goes first and the class second, the same order GetJikan receives.
         return _CKamoku[myKyokaId, myKamokuId].GetJikan(myAb, myKumi, myGakki);
      }

      // ==========================
      /// <summary>生徒氏名</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <returns>生徒氏名</returns>
      public string GetStudentName(int myKumi, int myBan) {
         // Seat numbers are passed through unchanged. The blank-seat checks elsewhere in this
         // class depend on this name being empty for unused seats.
         return _CStudent[myKumi].GetName(myBan);
      }
      /// <summary>生徒性別</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <returns>生徒性別</returns>
      public bool GetStudentSex(int myKumi, int myBan) {
         return _CStudent[myKumi].GetSex(myBan);
      }
      /// <summary>生徒印刷（３年生以下）</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <returns>印刷可否</returns>
      public bool GetStudentView1(int myKumi, int myBan) {
         return _CStudent[myKumi].GetView1(myBan);
      }
      /// <summary>生徒印刷（４年生）</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <returns>印刷可否</returns>
      public bool GetStudentView2(int myKumi, int myBan) {
         return _CStudent[myKumi].GetView2(myBan);
      }
      /// <summary>履修グループ</summary>
      /// <param name="myKyokaId">科目一連番号</param>
      /// <param name="myKamokuId">科目一連番号</param>
      /// <param name="myId">学籍番号 - 1</param>
      /// <returns>履修グループ</returns>
      public int GetStudentGroup(int myKyokaId, int myKamokuId, int myId) {
         // The id indexes the subject record's group table directly, with no class-and-seat
         // flattening done here.
         return _CKamoku[myKyokaId, myKamokuId].GetStudentGroup(myId);
      }


      // ==========================
      /// <summary>学年</summary>
      /// <returns>学年</returns>
      public int Gakunen { get { return _CGakunen.Gakunen; } }
      /// <summary>年度</summary>
      /// <returns>年度</returns>
      public int Nendo { get { return _CGakunen.Nendo; } }
      /// <summary>評価段階</summary>
      /// <param name="myGakki">学期</param>
      /// <returns>評価段階：３、５、２</returns>
      public int GetHyokaDankai(int myGakki) {
         return _CGakunen.GetHyokaDankai(myGakki);
      }
      /// <summary>累計数Id</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <returns>累計Id</returns>
      public int GetRuikeiId(int myKumi) {
         return _CGakunen.GetRuikeiId(myKumi);
      }
      /// <summary>累計数名称</summary>
      /// <param name="myRuikeiId">累計番号</param>
      /// <returns>累計名称</returns>
      public string GetRuikeiNameId(int myRuikeiId) {
         return _CGakunen.GetRuikeiName(myRuikeiId);
      }
      /// <summary>累計数名称</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <returns>累計名称</returns>
      public string GetRuikeiNameKumi(int myKumi) {
         // Two lookups on the year record: class to running-total id, then that id to its name.
         return _CGakunen.GetRuikeiName(GetRuikeiId(myKumi));
      }
      /// <summary>教科名称</summary>
      /// <param name="myKyokaId">教科一連番号</param>
      /// <returns>教科名称</returns>
      public string GetKyokaName(int myKyokaId, bool myFlag) {
         return _CGakunen.GetKyokaName(myKyokaId, myFlag);
      }
      /// <summary>テスト名称</summary>
      /// <param name="myTestId">テスト一連番号</param>
      /// <returns>テスト名称</returns>
      public string GetTestName(int myTestId, bool myFlag) {
         return _CGakunen.GetTestName(myTestId, myFlag);
      }
      /// <summary>テスト開始日数</summary>
      /// <param name="myTestId">テスト一連番号</param>
      /// <returns>テスト開始日数</returns>
      public int GetTestStart(int myTestId) {
         // Test schedule and view flags come from the academic-affairs record, while GetTestName
         // reads names from the year record.
         return _CKyomu.GetTestStart(myTestId);
      }
      /// <summary>テスト印刷判別文字</summary>
      /// <param name="myTestId">テスト一連番号</param>
      /// <returns>テスト印刷判別文字</returns>
      public bool GetTestView(int myTestId) {
         return _CKyomu.GetTestView(myTestId);
      }
      /// <summary>テスト判別</summary>
      /// <param name="myStudentId">学籍番号 - 1</param>
      /// <param name="myTestId">テスト一連番号</param>
      /// <returns>可否</returns>
      public int GetTestData(int myStudentId, int myTestId) {
         return _CKyomu.GetTestData(myStudentId, myTestId);
      }


      // ==========================
      /// <summary>出欠状況</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期</param>
      /// <returns>出欠状況（遅刻）／（欠席）</returns>
      public int GetHomeNichi(int myKumi, int myBan, int myGakki, int myNichi) {
         return _CHome[myKumi].GetNichi(myBan, myGakki, myNichi);
      }
      /// <summary>出欠状況（通年）</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期</param>
      /// <param name="myNichi">インデックス</param>
      /// <param name="myKikan">通年か？</param>
      /// <returns></returns>
      public int GetHomeNichiAll(int myKumi, int myBan, int myGakki, int myNichi, bool myKikan) {
         // The accumulator starts at 0, so the single-term branch simply returns that term's
         // value.
         int ret = 0;
         // When true, only the requested term's count is returned.
         if (myKikan == true) {
            ret = ret + _CHome[myKumi].GetNichi(myBan, myGakki, myNichi);
         }
         else {
            // Otherwise counts are summed from term 0 through myGakki inclusive. myGakki 2 adds
            // terms 0, 1 and 2; a negative myGakki skips the loop and returns 0.
            for (int ii = 0; ii <= myGakki; ii++) {
               ret = ret + _CHome[myKumi].GetNichi(myBan, ii, myNichi);
            }
         }
         return ret;
      }

      //=============================
      //
      // 総合的な学習の時間
      // Sogo

      /// <summary>総合的な学習の時間単位数</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <returns>総合的な学習の時間単位数</returns>
      public int GetSogoTanni(int myKumi) {
         // Reads the study record's field directly rather than through a method like the other
         // study accessors.
         return _CSogo[myKumi].sogoTanni;
      }
      /// <summary>総合的な学習の時間授業時間数</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myGakki">学期</param>
      /// <returns>総合的な学習の時間授業時間数</returns>
      public int GetSogoJikan(int myKumi, int myGakki) {
         return _CSogo[myKumi].GetSogoJikan(myGakki);
      }
      /// <summary>総合的な学習の時間評価数（基礎素点・評価）</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期</param>
      /// <returns>総合的な学習の時間評価数</returns>
      public int GetSogoHyokaKiso(int myKumi, int myBan, int myGakki) {
         // Same blank-seat 9 as the subject accessors, but the raw seat number goes to the class's
         // study record without 45-seat flattening.
         if (_CStudent[myKumi].GetName(myBan) == "") {
            return 9;
         }
         else {
            return _CSogo[myKumi].GetSogoHyokaKiso(myBan, myGakki);
         }
      }
      /// <summary>総合的な学習の時間評価</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期</param>
      /// <returns>総合的な学習の時間評価</returns>
      public int GetSogoHyoka(int myKumi, int myBan, int myGakki) {
         return _CSogo[myKumi].GetSogoHyoka(myBan, myGakki);
      }
      /// <summary>総合的な学習の時間欠課時数（通年）</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <returns>総合的な学習の時間欠課時数（通年）</returns>
      public int GetSogoKekka(int myKumi, int myBan) {
         // The two-argument overload asks the study record for the year's figure; the
         // three-argument overload below passes a single term.
         return _CSogo[myKumi].GetSogoKekka(myBan);
      }
      /// <summary>総合的な学習の時間欠課時数</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期</param>
      /// <returns>総合的な学習の時間欠課時数</returns>
      public int GetSogoKekka(int myKumi, int myBan, int myGakki) {
         return _CSogo[myKumi].GetSogoKekka(myBan, myGakki);
      }

      /// <summary>余白：上</summary>
      public int marginTop {
         // Margins share one array ordered top, bottom, left, right, so the defaults 10, 10, 20,
         // 10 give a wider left margin. Opening a file replaces the array, and a stored array
         // shorter than four makes the later accessors throw.
         get { return _Margin[0]; }
         set { _Margin[0] = value; }
      }
      /// <summary>余白：下</summary>
      public int marginBottom {
         get { return _Margin[1]; }
         set { _Margin[1] = value; }
      }
      /// <summary>余白：左</summary>
      public int marginLeft {
         get { return _Margin[2]; }
         set { _Margin[2] = value; }
      }
      /// <summary>余白：右</summary>
      public int marginRight {
         get { return _Margin[3]; }
         set { _Margin[3] = value; }
      }
      /// <summary>
      /// Starts as the A4 size chosen in the constructor, and is overwritten by the size stored in
      /// an opened file.
      /// </summary>
      public PaperSize paperSize {
         get { return _PaperSize; }
         set { _PaperSize = value; }
      }

      /// <summary>ホームルームコメント
      /// </summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期</param>
      /// <param name="myFlag">素点／評価</param>
      /// <returns></returns>
      public string GetHomeComment(int myKumi, int myBan, int myGakki, int myFlag) {

         // myFlag is passed through unchanged to select which comment kind the homeroom record
         // returns.
         return _CHome[myKumi].GetComment(myBan, myGakki, myFlag);
      }
      /// <summary>科目選択</summary>
      /// <param name="myKamokuId">科目番号</param>
      /// <param name="myId">素点番号</param>
      /// <returns>科目選択</returns>
      public bool GetKamokuSentaku(int myKyokaId, int myKamokuId, int myId) {
         return _CKamoku[myKyokaId, myKamokuId].GetSentaku(myId);
      }
      /// <summary>進路キジュン得点</summary>
      public int RankKijyun { get { return _CShinro.rankKijyun; } }
      // ================================================
      /// <summary>ファイルを読み取り専用に設定</summary>
      /// <param name="myFileName">ファイル名</param>
      private void OnFileYomitori(string myFileName, bool myBln) {
         // A missing file is skipped without error. Clearing sets the attributes to Archive alone,
         // which drops any other flags such as Hidden along with ReadOnly.
         if (File.Exists(myFileName)) {
            if (myBln == true) {
               File.SetAttributes(myFileName, FileAttributes.ReadOnly);
            }
            else {
               File.SetAttributes(myFileName, FileAttributes.Archive);
            }
         }
      }

      // ================================================
      /// <summary>ファイルを読み取り専用に設定</summary>
      public void OnFileYomitori(bool myBln) {
         // Applies the same ReadOnly/Archive switch to the path in the base class's first
         // file-name slot, the slot the FileName property reads.
         if (File.Exists(_FileName[0])) {
            if (myBln == true) {
               File.SetAttributes(_FileName[0], FileAttributes.ReadOnly);
            }
            else {
               File.SetAttributes(_FileName[0], FileAttributes.Archive);

            }
         }
      }

      /// <summary>パスワード：学校名</summary>
      /// <returns>学校名</returns>
      public string PassSchool { get { return _CGakunen.PassSchool; } }
      /// <summary>パスワード</summary>
      /// <returns>パスワード</returns>
      public string PassWord { get { return _CGakunen.PassWord; } }
      /// <summary>進路志望名</summary>
      /// <param name="myKeitoId">進路系統一連番号</param>
      /// <returns>進路</returns>
      public string GetShinroShiboName(int myKeitoId) {
         return _CShinro.GetShiboName(myKeitoId);
      }
      /// <summary>進路志望者判別</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">生徒番号</param>
      /// <param name="myShibo">進路系統一連番号</param>
      /// <returns>進路</returns>
      public int GetStudentShibo(int myKumi, int myBan, int myShibo) {
         // A student's career choice is kept in that class's homeroom record, while the choice
         // names come from the career record via GetShinroShiboName.
         return _CHome[myKumi].GetShibo(myBan, myShibo);
      }

      /// <summary>欠席区分</summary>
      public string GetKetuRiyu(int myKetuId) {
         return _CGakunen.GetKetuRiyu(myKetuId);
      }

      /// <summary>言葉：名称</summary>
      /// <param name="myKotobaId">番号</param>
      /// <param name="myFlag">区分</param>
      /// <returns>Str</returns>
      public string GetKotobaName(int myKotobaId, bool myFlag) {
         return _CGakunen.GetKotobaName(myKotobaId, myFlag);
      }
      /// <summary>言葉：素点評価</summary>
      /// <param name="myKamoku">科目</param>
      /// <param name="myKumi">クラス</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期</param>
      /// <returns>W（空白）１、２、３</returns>
      public int GetKotobaHyokaKiso(int myKamoku, int myKumi, int myBan, int myGakki) {
         // Blank seats give 9 here as in the other base-score accessors. Otherwise the subject
         // number and raw seat go to the class's study record.
         if (_CStudent[myKumi].GetName(myBan) == "") {
            return 9;
         }
         else {
            return _CSogo[myKumi].GetKotobaHyokaKiso(myKamoku, myBan, myGakki);
         }
      }
      /// <summary>言葉：評価</summary>
      /// <param name="myKamoku">科目</param>
      /// <param name="myKumi">クラス</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期</param>
      /// <returns>W（空白）１、２、３</returns>
      public string GetKotobaHyoka(int myKamoku, int myKumi, int myBan, int myGakki) {
         // Returns the stored evaluation as text, without the blank-seat 9 that GetKotobaHyokaKiso
         // applies.
         return _CSogo[myKumi].GetKotobaHyoka(myKamoku, myBan, myGakki);
      }
      /// <summary>言葉：欠課時数</summary>
      /// <param name="myKamoku">科目</param>
      /// <param name="myKumi">クラス</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myGakki">学期（９は通年）</param>
      /// <returns>欠課時数</returns>
      public int GetKotobaKekka(int myKamoku, int myKumi, int myBan, int myGakki) {
         return _CSogo[myKumi].GetKotobaKekka(myKamoku, myBan, myGakki);
      }
      /// <summary>言葉：単位数</summary>
      /// <param name="myKamoku">科目</param>
      /// <param name="myKumi">クラス</param>
      /// <returns>単位数</returns>
      public int GetKotobaTanni(int myKamoku, int myKumi) {
         return _CSogo[myKumi].GetKotobaTanni(myKamoku);
      }
      /// <summary>言葉：授業時間数</summary>
      /// <param name="myKamoku">科目</param>
      /// <param name="myKumi">クラス</param>
      /// <param name="myGakki">学期</param>
      /// <returns>授業時間数</returns>
      public int GetKotobaJikan(int myKamoku, int myKumi, int myGakki) {
         return _CSogo[myKumi].GetKotobaJikan(myKamoku, myGakki);
      }

      /// <summary>出欠状況</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myFlag">出欠キー１（通常）、２（特別）</param>
      /// <param name="myNichi">インデックス</param>
      /// <returns>true／false</returns>
      public bool GetKetu(int myKumi, int myBan, int myFlag, int myNichi) {
         // myFlag and myNichi pass straight through to the homeroom record, which decides what
         // each index means.
         return _CHome[myKumi].GetKetu(myBan, myFlag, myNichi);
      }
      /// <summary>欠席原因：ＩＤ</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myNichi">インデックス</param>
      /// <returns>原因ID</returns>
      public int GetKetuStudentRiyuId(int myKumi, int myBan, int myNichi) {
         return _CHome[myKumi].GetKetuRiyuId(myBan, myNichi);
      }
      /// <summary>欠席原因：その他</summary>
      /// <param name="myKumi">クラス番号</param>
      /// <param name="myBan">出席番号</param>
      /// <param name="myNichi">インデックス</param>
      /// <returns>原因ID</returns>
      public string GetKetuStudentAnother(int myKumi, int myBan, int myNichi) {
         // Returns the free-text reason stored with the absence, alongside the reason id from
         // GetKetuStudentRiyuId.
         return _CHome[myKumi].GetKetuAnother(myBan, myNichi);
      }
      /// <summary>科目別テスト名</summary>
      /// <param name="myKyokaId">教科</param>
      /// <param name="myKamokuId">科目</param>
      /// <param name="myTestId">テスト</param>
      /// <param name="myFlag">長・短</param>
      /// <returns></returns>
      public string GetTestNameKamoku(int myKyokaId, int myKamokuId, int myTestId, bool myFlag) {
         // Subject-specific test names come from the subject record, unlike GetTestName, which
         // reads the year-wide names.
         return _CKamoku[myKyokaId, myKamokuId].GetTestName(myTestId, myFlag);
      }
   }
}
