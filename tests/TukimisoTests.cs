using System;
using System.IO;
using BellaVia;
using Xunit;

namespace Tests
{
    /// <summary>One 月見草7 file saved through the Save dialog, shared by the tests that open it.</summary>
    public class SavedGrade
    {
        public readonly DocTukimiso Doc = Grade.New();
        public readonly string Path = System.IO.Path.Combine(Grade.NewDir(), "grade.gt7");

        public SavedGrade()
        {
            using (new Dialogs(Path))
                Assert.True(Doc.OnFileSaveTukimiso(false));
        }

        /// <summary>A copy of the saved file in a folder of its own.</summary>
        public string Copy()
        {
            string copy = System.IO.Path.Combine(Grade.NewDir(), "grade.gt7");
            File.Copy(Path, copy);
            File.SetAttributes(copy, FileAttributes.Normal);
            return copy;
        }
    }

    public class TukimisoTests : IClassFixture<SavedGrade>
    {
        readonly SavedGrade _saved;
        public TukimisoTests(SavedGrade saved) { _saved = saved; }

        static bool ReadOnly(string path) => (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;

        [Fact]
        public void SavingOverTheFileKeepsTheOldOneAndLocksTheNewWhenAsked()
        {
            var doc = Grade.New();
            string path = _saved.Copy();
            using (new Dialogs(path))
                Assert.True(doc.OnFileSaveTukimiso(true));
            Assert.True(File.Exists(System.IO.Path.ChangeExtension(path, "$t7")));
            Assert.Equal(path, doc.FileName);
            Assert.True(ReadOnly(path));
            doc.OnFileYomitori(false);
            Assert.False(ReadOnly(path));
        }

        [Fact]
        public void OpeningBringsBackTheRecordsAndRefusesAFileInUseAWrongExtensionAndAWrongPassword()
        {
            string path = _saved.Copy();
            var doc = new DocTukimiso();
            Assert.True(doc.OnFileOpenTukimiso7(path));
            Assert.Equal("山田太郎", doc.GetStudentName(0, 0));
            Assert.Equal(1, doc.Gakunen);
            Assert.Equal(2026, doc.Nendo);
            Assert.Equal("数学I", doc.GetKamokuName(3, 0));
            Assert.Equal("数学Ia", doc.GetKamokuName(3, 0, 0));
            Assert.Equal(3, doc.GetKamokuTanni(3, 0, 0, 0));
            Assert.Equal(path, doc.FileName);

            using (var d = new Dialogs())
            {
                Assert.False(new DocTukimiso().OnFileOpenTukimiso7(path));
                string text = System.IO.Path.ChangeExtension(path, "txt");
                File.WriteAllText(text, "");
                Assert.False(new DocTukimiso().OnFileOpenTukimiso7(text));
                Assert.Equal(new[] { "成績処理中のファイルを開こうとしています", "不正なファイル形式" }, d.Captions);
            }

            doc.OnFileYomitori(false);
            doc.RegPassWord = "X";
            try
            {
                using (var d = new Dialogs())
                {
                    Assert.False(new DocTukimiso().OnFileOpenTukimiso7(path));
                    Assert.Equal(new[] { "パスワードエラー" }, d.Captions);
                }
            }
            finally { doc.RegPassWord = Grade.Word; }
            Assert.False(ReadOnly(path));
        }
    }
}
