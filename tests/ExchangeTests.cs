/*
 * Takes the exchange files through a full round. The grade document exports a file through a save
 * dialog, a teacher's document opens it, enters values and saves, and the grade document reads it
 * back. Each fact also offers wrong files and checks the message-box captions in order, and checks
 * that no file is left read-only.
 */
using System;
using System.IO;
using BellaVia;
using Xunit;

namespace Tests
{
    /// <summary>The exchange files: a subject's 紫陽花7 and a class's 向日葵7, out of the 月見草7 document and back, and 桜's collection.</summary>
    public class ExchangeTests
    {
        /// <summary>Exports a file through the export's dialogs into a folder of its own.</summary>
        static string Export(string name, Action export)
        {
            // The path is queued before export runs, so the export's save dialog is answered with
            // it.
            string path = Path.Combine(Grade.NewDir(), name);
            using (new Dialogs(path))
                export();
            return path;
        }

        /// <summary>A file exported by another school's grade, under that school's password.</summary>
        static string Foreign(string name, Action<DocTukimiso> export)
        {
            var other = Grade.New();
            // Only the password differs, so the file exported here fails the password check of the
            // facts' own documents.
            other.RegPassWord = "X";
            try { return Export(name, () => export(other)); }
            finally { other.RegPassWord = Grade.Word; }
        }

        /// <summary>The subject teacher's round: 数学I's file exported, opened through the dialog, entered, saved.</summary>
        static string SubjectFile(DocTukimiso grade, Action<DocAjisai> enter)
        {
            // Subject 3-0 is the one Grade.New names 数学I.
            string path = Export("a.ga7", () => grade.OnFileSaveAjisai(3, 0));
            var subject = new DocAjisai();
            using (new Dialogs(path))
                Assert.True(subject.OnFileOpenAjisai());
            enter(subject);
            Assert.True(subject.OnFileSaveAjisai(false));
            return path;
        }

        /// <summary>The homeroom teacher's round: 1組's file exported, opened through the dialog, entered, saved.</summary>
        static string ClassFile(DocTukimiso grade)
        {
            // In class 0, Grade.New names the first student 山田太郎.
            string path = Export("h.gh7", () => grade.OnFileSaveHimawari(0));
            var home = new DocHimawari();
            using (new Dialogs(path))
                Assert.True(home.OnFileOpenHimawari());
            Assert.Equal("山田太郎", home.GetStudentName(0));
            home.SetHomeData(0, 0, 0, 70);
            home.SetComment(0, 0, 0, "よく頑張った");
            home.SetKetuStudent(0, 0, 10, true);
            // Entry 10 is marked and given reason id 3, which DocSakura later reads as 頭痛.
            home.SetKetuStudentRiyuId(0, 10, 3);
            Assert.True(home.OnFileSaveHimawari(false));
            return path;
        }

        [Fact]
        public void SubjectFileComesBackWithTheTeachersEntriesAndIsRefusedByAnotherSubject()
        {
            var grade = Grade.New();
            string path = SubjectFile(grade, subject =>
            {
                Assert.Equal("数学I", subject.GetkamokuName());
                Assert.Equal("山田太郎", subject.GetStudentName(0, 0));
                subject.SetKamokuSentaku(0, true);
                subject.SetKamokuSoten(0, 5, 0, 1, 78);
                subject.SetKamokuHyoka(0, 0, 0, 1, 4);
                subject.SetKamokuKanten(0, 0, 0, 0, 3);
                subject.SetKamokuKekka(0, 0, 0, 2);
                subject.SetKamokuJikan(0, 0, 0, 35);
            });
            // Saving leaves a second file with the $a7 extension beside the subject file.
            Assert.True(File.Exists(Path.ChangeExtension(path, "$a7")));

            string foreign = Foreign("x.ga7", other => other.OnFileSaveAjisai(3, 0));
            // The four opens take the four queued paths in turn. Only subject 3-0 must receive the
            // entries, and subject 3-1 stays at 0.
            using (var d = new Dialogs(path, path, foreign, Grade.Broken("b.ga7")))
            {
                grade.OnFileOpenAjisai(3, 0);
                grade.OnFileOpenAjisai(3, 1);
                grade.OnFileOpenAjisai(3, 0);
                grade.OnFileOpenAjisai(3, 0);
                Assert.Equal(new[] { "FileNotFoundException", "パスワードエラー", "パスワードエラー", "ファイルエラー" }, d.Captions);
            }
            Assert.Equal(78, grade.GetKamokuSoten(3, 0, 0, 5, 0));
            Assert.Equal(4, grade.GetKamokuHyoka(3, 0, 0, 0, 0));
            Assert.Equal(3, grade.GetKamokuKanten(3, 0, 0, 0, 0, 0, 0));
            Assert.Equal(2, grade.GetKamokuKekka(3, 0, 0, 0, 0));
            Assert.Equal(35, grade.GetKamokuJikan(3, 0, 0, 0, 0));
            Assert.Equal(0, grade.GetKamokuSoten(3, 1, 0, 5, 0));
            Assert.False(Grade.ReadOnly(path));
        }

        [Fact]
        public void SubjectTeacherRenamesOnlyTheSubjectsOwnTests()
        {
            var subject = new DocAjisai();
            using (var d = new Dialogs())
            {
                // Renaming test 5 is refused with a 不正な入力 message box and the default name stays,
                // while test 30 can be renamed.
                subject.SetTestName(5, true, "中間");
                Assert.Equal(new[] { "不正な入力" }, d.Captions);
            }
            Assert.Equal("1学期中間考査", subject.GetTestName(5, true));
            subject.SetTestName(30, true, "小テスト1");
            Assert.Equal("小テスト1", subject.GetTestName(30, true));
        }

        [Fact]
        public void ViewpointTextShowsTheMarksAHeldEvaluationAndAnEmptySeat()
        {
            var grade = Grade.New();
            string path = SubjectFile(grade, subject =>
            {
                subject.SetKamokuSentaku(0, true);
                subject.SetKamokuSentaku(1, true);
                subject.SetKamokuHyoka(0, 0, 0, 1, 4);
                subject.SetKamokuKanten(0, 0, 0, 0, 3);
                subject.SetKamokuKanten(0, 0, 1, 0, 2);
                subject.SetKamokuKanten(0, 0, 2, 0, 4);
                // Student 1's evaluation is set to 0 with base 2, so the text reads 保留. Student 2
                // has no name in Grade.New, so its text is ----.
                subject.SetKamokuHyoka(0, 0, 1, 2, 0);
            });
            using (new Dialogs(path))
                grade.OnFileOpenAjisai(3, 0);
            Assert.Equal("ABE", grade.GetKamokuKanten(3, 0, 0, 0, 0, 0));
            Assert.Equal("保留", grade.GetKamokuKanten(3, 0, 0, 0, 0, 1));
            Assert.Equal("----", grade.GetKamokuKanten(3, 0, 0, 0, 0, 2));
        }

        [Fact]
        public void ClassFileComesBackWithTheTeachersEntriesAndIsRefusedByAnotherClass()
        {
            var grade = Grade.New();
            string path = ClassFile(grade);
            Assert.True(File.Exists(Path.ChangeExtension(path, "$h7")));

            string foreign = Foreign("x.gh7", other => other.OnFileSaveHimawari(0));
            using (var d = new Dialogs(path, path, foreign, Grade.Broken("b.gh7")))
            {
                grade.OnFileOpenHimawari(0);
                grade.OnFileOpenHimawari(1);
                grade.OnFileOpenHimawari(0);
                grade.OnFileOpenHimawari(0);
                Assert.Equal(new[] { "FileNotFoundException", "パスワードエラー", "パスワードエラー", "ファイルエラー" }, d.Captions);
            }
            // Only class 0 takes the file's entries, and class 1's comment stays empty.
            Assert.Equal(70, grade.GetHomeNichi(0, 0, 0, 0));
            Assert.Equal("よく頑張った", grade.GetHomeComment(0, 0, 0, 0));
            Assert.Equal(3, grade.GetKetuStudentRiyuId(0, 0, 10));
            Assert.Equal("", grade.GetHomeComment(1, 0, 0, 0));
        }

        [Fact]
        public void CollectionTakesAClassFileOfItsGradeOnly()
        {
            string path = ClassFile(Grade.New());
            // DocSakura takes the path directly and checks the file's grade against its own
            // Gakunen, which here matches the exporting document's 1.
            var sakura = new DocSakura { Gakunen = 1 };
            sakura.OnFileOpenHimawari(path);
            Assert.Equal("山田太郎", sakura.GetStudentName(0, 0));
            Assert.True(sakura.GetKetuStudent(0, 0, 0, 10));
            Assert.Equal("頭痛", sakura.GetKetuRiyu(sakura.GetKetuStudentRiyuId(0, 0, 10)));

            var other = new DocSakura { Gakunen = 2 };
            using (var d = new Dialogs())
            {
                other.OnFileOpenHimawari(path);
                Assert.Equal(new[] { "学年エラー" }, d.Captions);
            }
            // The refused collection stays empty.
            Assert.Equal("", other.GetStudentName(0, 0));
        }

        [Fact]
        public void TeachersDocumentsRefuseAFileInUseAWrongExtensionAndAWrongPassword()
        {
            var grade = Grade.New();
            // Each open function also returns true when the data arrived despite a false result,
            // so Refusals checks that nothing got in, not just the return value.
            Refusals(Export("a.ga7", () => grade.OnFileSaveAjisai(3, 0)), p => { var a = new DocAjisai(); return a.OnFileOpenAjisai(p) || a.GetkamokuName() == "数学I"; });
            Refusals(Export("h.gh7", () => grade.OnFileSaveHimawari(0)), p => { var h = new DocHimawari(); return h.OnFileOpenHimawari(p) || h.Gakunen == 1; });
            // DocSakura's open returns nothing, so a filled first student name counts as taken.
            // The read-only case is not run for it.
            Refusals(Export("k.gh7", () => grade.OnFileSaveHimawari(0)), p => { var s = new DocSakura { Gakunen = 1 }; s.OnFileOpenHimawari(p); return s.GetStudentName(0, 0) != ""; }, inUse: false);
        }

        /// <summary>open says whether the file was opened or its records taken.</summary>
        static void Refusals(string path, Func<string, bool> open, bool inUse = true)
        {
            // One caption is expected for each refused open, in this order. The inUse option adds
            // the read-only case first.
            var expected = inUse ? new[] { "成績処理中のファイルを開こうとしています", "不正なファイル形式", "パスワードエラー", "ファイルエラー" } : new[] { "不正なファイル形式", "パスワードエラー", "ファイルエラー" };
            string broken = Grade.Broken("b" + Path.GetExtension(path));
            var registry = new DocHimawari();
            using (var d = new Dialogs())
            {
                if (inUse)
                {
                    // A read-only file is refused as in use. The attribute is cleared straight
                    // after, so the later steps can open the file.
                    File.SetAttributes(path, FileAttributes.ReadOnly);
                    Assert.False(open(path));
                    File.SetAttributes(path, FileAttributes.Normal);
                }
                // The txt file does not exist, yet the caption is 不正なファイル形式, so the extension is
                // refused before the file is looked for.
                Assert.False(open(Path.ChangeExtension(path, "txt")));
                // The open checks against the password shared through RegPassWord, so it is
                // changed on a separate document and restored in finally.
                registry.RegPassWord = "X";
                try { Assert.False(open(path)); }
                finally { registry.RegPassWord = Grade.Word; }
                Assert.False(open(broken));
                Assert.Equal(expected, d.Captions);
            }
            // A refused open leaves neither the real file nor the damaged file read-only.
            Assert.False(Grade.ReadOnly(path));
            Assert.False(Grade.ReadOnly(broken));
        }
    }
}
