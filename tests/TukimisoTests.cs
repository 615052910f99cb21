/*
 * Tests the grade document's save, open, new-year takeover, in-memory edits and shared password
 * settings. The class fixture saves one file once, and each test works on its own copy so no test
 * changes the shared file. Every save or open runs inside a using block of Dialogs, given a path
 * where the call needs one. Captions then lists, in order, the titles of the error messages the
 * calls raised.
 */
using System;
using System.IO;
using BellaVia;
using Xunit;

namespace Tests
{
    /// <summary>One 月見草7 file saved through the Save dialog, shared by the tests that open it.</summary>
    public class SavedGrade
    {
        /// <summary>
        /// Each fixture gets a fresh folder from Grade.NewDir, so the saved file never meets
        /// leftovers from earlier runs.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(Grade.NewDir(), "grade.gt7");

        public SavedGrade()
        {
            // The fixture's document comes from Grade.New(), so its records are the values the
            // open and takeover tests later expect to read back.
            using (new Dialogs(Path))
                Assert.True(Grade.New().OnFileSaveTukimiso(false));
        }

        /// <summary>A copy of the saved file in a folder of its own.</summary>
        public string Copy()
        {
            // The copy gets a folder of its own so it can keep the name grade.gt7 without clashing
            // with the fixture's file or with other copies.
            string copy = System.IO.Path.Combine(Grade.NewDir(), "grade.gt7");
            File.Copy(Path, copy);
            return copy;
        }
    }

    /// <summary>
    /// xUnit builds SavedGrade once for this class and passes the same instance to every test
    /// constructor.
    /// </summary>
    public class TukimisoTests : IClassFixture<SavedGrade>
    {
        readonly SavedGrade _saved;
        public TukimisoTests(SavedGrade saved) { _saved = saved; }

        [Fact]
        public void SavingOverTheFileKeepsTheOldOneAndLocksTheNewWhenAsked()
        {
            var doc = Grade.New();
            string path = _saved.Copy();
            using (new Dialogs(path))
                Assert.True(doc.OnFileSaveTukimiso(true));
            Assert.True(File.Exists(System.IO.Path.ChangeExtension(path, "$t7")));
            Assert.Equal(path, doc.FileName);
            Assert.True(Grade.ReadOnly(path));
            // OnFileYomitori(false) must clear that read-only state, so the copy is not left
            // locked.
            doc.OnFileYomitori(false);
            Assert.False(Grade.ReadOnly(path));
        }

        [Fact]
        public void OpeningBringsBackTheRecordsAndRefusesAFileInUseAWrongExtensionAndAWrongPassword()
        {
            string path = _saved.Copy();
            var doc = new DocTukimiso();
            using (new Dialogs(path))
                Assert.True(doc.OnFileOpenTukimiso());
            Assert.Equal("山田太郎", doc.GetStudentName(0, 0));
            Assert.Equal(1, doc.Gakunen);
            Assert.Equal(2026, doc.Nendo);
            Assert.Equal("数学I", doc.GetKamokuName(3, 0));
            Assert.Equal("数学Ia", doc.GetKamokuName(3, 0, 0));
            Assert.Equal(3, doc.GetKamokuTanni(3, 0, 0, 0));
            Assert.Equal(path, doc.FileName);

            using (var d = new Dialogs())
            {
                // The copy is still open in doc, so this open must fail with the first caption,
                // for a file already being processed.
                Assert.False(new DocTukimiso().OnFileOpenTukimiso7(path));
                string text = System.IO.Path.ChangeExtension(path, "txt");
                File.WriteAllText(text, "");
                Assert.False(new DocTukimiso().OnFileOpenTukimiso7(text));
                string broken = Grade.Broken("broken.gt7");
                Assert.False(new DocTukimiso().OnFileOpenTukimiso7(broken));
                // A failed open of a broken file must not leave it read-only.
                Assert.False(Grade.ReadOnly(broken));
                // The three captions match the three failed opens in call order: file in use,
                // wrong extension, then file error.
                Assert.Equal(new[] { "成績処理中のファイルを開こうとしています", "不正なファイル形式", "ファイルエラー" }, d.Captions);
            }

            // Releasing doc's hold first makes the next refusal come from the password alone, not
            // from the file being in use.
            doc.OnFileYomitori(false);
            // The password is shared by all documents, so finally restores Grade.Word even if an
            // assertion fails and later tests still open files.
            doc.RegPassWord = "X";
            try
            {
                var refused = new DocTukimiso();
                using (var d = new Dialogs())
                {
                    Assert.False(refused.OnFileOpenTukimiso7(path));
                    Assert.Equal(new[] { "パスワードエラー" }, d.Captions);
                }
                // A refused open must leave the new document's records empty.
                Assert.Equal("", refused.GetStudentName(0, 0));
            }
            finally { doc.RegPassWord = Grade.Word; }
            Assert.False(Grade.ReadOnly(path));
        }

        [Fact]
        public void GradeRecordsAreEditedInMemory()
        {
            var doc = new DocTukimiso();
            doc.Gakunen = 2;
            doc.Nendo = 2027;
            doc.SetStudentName(8, 44, "渡辺");
            doc.SetKyokaName(18, true, "福祉");
            doc.SetKamokuName(18, 8, "介護総合");
            doc.SetKamokuName(18, 8, 2, "介護c");
            doc.SetShinroName(18, 8, 2, "介c");
            doc.SetKamokuTanni(18, 8, 8, 2, 4);
            doc.SetKamokuKozaName(18, 8, 1, "習熟A");
            doc.SetKamokuKozaId(18, 8, 8, 2, 1);
            doc.SetTestName(29, false, "5標準");
            doc.SetTestData(404, 44, 999);
            doc.SetKetuRiyu(29, "法事");

            Assert.Equal(2, doc.Gakunen);
            Assert.Equal(2027, doc.Nendo);
            Assert.Equal("渡辺", doc.GetStudentName(8, 44));
            Assert.Equal("福祉", doc.GetKyokaName(18, true));
            Assert.Equal("介護総合", doc.GetKamokuName(18, 8));
            Assert.Equal("介護c", doc.GetKamokuName(18, 8, 2));
            Assert.Equal("介c", doc.GetShinroName(18, 8, 2));
            Assert.Equal(4, doc.GetKamokuTanni(18, 8, 8, 2));
            Assert.Equal("習熟A", doc.GetKamokuKozaNameKumi(18, 8, 8, 2));
            Assert.Equal("5標準", doc.GetTestName(29, false));
            Assert.Equal(999, doc.GetTestData(404, 44));
            Assert.Equal("法事", doc.GetKetuRiyu(29));
        }

        [Fact]
        public void NewYearCarriesTheSettingsOfLastYearsFileButNoRecords()
        {
            string path = _saved.Copy();
            var doc = new DocTukimiso();
            // Takeover also takes a school and password, and both must match what the file was
            // saved under.
            using (new Dialogs(path) { School = Grade.School, Pass = Grade.Word })
                Assert.True(doc.OnFileOpenTakeover());
            Assert.Equal(1, doc.Gakunen);
            Assert.Equal("前期中間考査", doc.GetTestName(5, true));
            Assert.Equal("数学I", doc.GetKamokuName(3, 0));
            Assert.Equal("数学Ia", doc.GetKamokuName(3, 0, 0));
            // Settings such as test and subject names carry over, while student names, scores and
            // credits come back empty or zero.
            Assert.Equal("", doc.GetStudentName(0, 0));
            Assert.Equal(0, doc.GetTestData(0, 5));
            Assert.Equal(0, doc.GetKamokuTanni(3, 0, 0, 0));
            // FileName "NewData" means the first save of the new year asks for a name instead of
            // overwriting last year's file.
            Assert.Equal("NewData", doc.FileName);
            Assert.Equal("MS 明朝", doc.GetFontName());
            Assert.False(Grade.ReadOnly(path));
            string newYear = System.IO.Path.Combine(Grade.NewDir(), "grade2027.gt7");
            using (new Dialogs(newYear))
                Assert.True(doc.OnFileSaveTukimiso(false));

            using (var d = new Dialogs(path) { School = Grade.School, Pass = "X" })
            {
                Assert.False(new DocTukimiso().OnFileOpenTakeover());
                Assert.Equal(new[] { "パスワードエラー" }, d.Captions);
            }
            // A broken source file stops the takeover with a single file-error caption.
            using (var d = new Dialogs(Grade.Broken("last.gt7")))
            {
                Assert.False(new DocTukimiso().OnFileOpenTakeover());
                Assert.Equal(new[] { "ファイルエラー" }, d.Captions);
            }
        }

        [Fact]
        public void PasswordsAreKeptInTheRegistryForEveryDocument()
        {
            var doc = new DocTukimiso();
            try
            {
                // A value set through one document type is read back through two others, which
                // shows the settings are stored once for all of them. finally puts back the
                // fixture's school and password.
                doc.RegPassSchool = "第一高校";
                doc.RegPassWord = "秘密";
                Assert.Equal("第一高校", new DocAjisai().RegPassSchool);
                Assert.Equal("秘密", new DocHimawari().RegPassWord);
            }
            finally
            {
                doc.RegPassSchool = Grade.School;
                doc.RegPassWord = Grade.Word;
            }
        }
    }
}
