/*
 * Writes files in the two older grade formats by serializing each older class's objects in a fixed
 * order, then opens them with the older documents and with the current DocTukimiso. A Dialogs
 * instance answers the password dialog and the message boxes, and the captions it records show
 * which error each refused open reported. AssertConverted states what either conversion must
 * produce.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using BellaVia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The two older formats, made from their own classes' objects in the order their readers take them:
    /// subject 0-0 is 国語総合 (月見草6) or 数学I (月見草5) with parts a and b, and student 1組1番 has 66 in part a of test 5.
    /// </summary>
    public class ConversionTests
    {
        const string School = "旧校", Word = "旧";

        /// <summary>
        /// Writes a private instance field by reflection. A misspelt name makes GetField return
        /// null, which fails with NullReferenceException.
        /// </summary>
        static void Set(object o, string field, object value) =>
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

        /// <summary>
        /// The array returned here is the object's own, so writing into it changes the object that
        /// is later serialized.
        /// </summary>
        static T Get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>A 月見草6 file: its classes have no setters, so their fields are set as its program left them.</summary>
        static string Gt6()
        {
            var grade = new WelveRel.clsGakunen();
            Set(grade, "_PassWord", new[] { School, Word });
            Set(grade, "_Nen", 12020u);
            Get<string[,]>(grade, "_TestName")[5, 0] = "一学期中間";
            var subject = new WelveRel.clsKamoku();
            // Index 0 is read back as the subject name, and indexes 1 and 2 as parts a and b.
            Set(subject, "_KamokuName", new[] { "国語総合", "国総A", "国総B", "c" });
            // Units 3 and 2 come back as parts a and b, so this array starts at part a, unlike the
            // names above.
            Set(subject, "_KamokuTanni", new uint[] { 3, 2, 0 });
            var score = Get<WelveRel.clsSeiseki[]>(subject, "_CSeiseki")[0];
            Set(score, "_Sentaku", 1u);
            Get<uint[,]>(score, "_Soten")[5, 0] = 66;
            var students = new WelveRel.clsStudent[9];
            for (int i = 0; i < 9; i++) students[i] = new WelveRel.clsStudent();
            Get<string[]>(students[0], "_StudentName")[0] = "佐藤一郎";

            // Every file goes into a fresh folder from Grade.NewDir, so no fact sees another
            // fact's files.
            string path = Path.Combine(Grade.NewDir(), "old.gt6");
            // All objects pass through one GZipStream. Disposing it at the end of the block
            // flushes the compressed data and closes the file.
            using (var zip = new GZipStream(File.Create(path), CompressionMode.Compress))
            {
                var f = new BinaryFormatter();
                f.Serialize(zip, grade);
                f.Serialize(zip, new WelveRel.clsKyomu());
                f.Serialize(zip, new WelveRel.clsShinro());
                // There are 11 × 9 = 99 subject objects. Only the first is filled, and it is read
                // back as subject 0-0.
                for (int i = 0; i < 11 * 9; i++) f.Serialize(zip, i == 0 ? subject : new WelveRel.clsKamoku());
                // Each clsHomeRoom is followed at once by its clsSogoJikan, not grouped with the
                // other clsHomeRoom objects.
                for (int i = 0; i < 9; i++) { f.Serialize(zip, new WelveRel.clsHomeRoom()); f.Serialize(zip, new WelveRel.clsSogoJikan()); }
                f.Serialize(zip, students);
                f.Serialize(zip, new[] { 10, 10, 20, 10 });
                f.Serialize(zip, new PaperSize("CustomA4", 210, 297));
                // The last object is the font name that the conversion fact checks with
                // GetFontName.
                f.Serialize(zip, "MS 明朝");
            }
            return path;
        }

        /// <summary>A 月見草5 file, plain, with its 12000 schools; parts count from 1 there.</summary>
        static string Gt5()
        {
            // These older classes have public setters, so no reflection is needed here.
            var grade = new CalleTia.clsGakunen { PassSchool = School, PassWord = Word, Gakunen = 1, Nendo = 2020 };
            grade.SetTestName(5, true, "一学期中間");
            var subject = new CalleTia.clsKamoku();
            subject.SetKamokuName(0, "数学I");
            subject.SetKamokuName(1, "数学Ia");
            subject.SetKamokuName(2, "数学Ib");
            // Parts 1 and 2 carry 3 and 2 units. The older document reports their sum, 5, at index
            // 0, and the converted document moves them to parts 0 and 1.
            subject.SetKamokuTanni(1, 0, 3);
            subject.SetKamokuTanni(2, 0, 2);
            subject.SetSentaku(0, true);
            // Part 1's score of 66 on test 5 is read as part 0 after conversion, shifted down by
            // one like the units.
            subject.SetSoten(1, 5, 0, 66, 1);
            var students = new CalleTia.clsStudent[9];
            for (int i = 0; i < 9; i++) students[i] = new CalleTia.clsStudent();
            students[0].SetName(0, "佐藤一郎");

            string path = Path.Combine(Grade.NewDir(), "old.gt5");
            using (var stream = File.Create(path))
            {
                var f = new BinaryFormatter();
                f.Serialize(stream, grade);
                f.Serialize(stream, new CalleTia.clsKyomu());
                f.Serialize(stream, new CalleTia.clsShinro());
                for (int i = 0; i < 11 * 9; i++) f.Serialize(stream, i == 0 ? subject : new CalleTia.clsKamoku());
                for (int i = 0; i < 9; i++) { f.Serialize(stream, new CalleTia.clsHomeRoom()); f.Serialize(stream, new CalleTia.clsSogoJikan()); }
                var school = new CalleTia.clsSchool();
                // Each Serialize call writes a separate graph, so the one clsSchool object appears
                // 12000 times in the file.
                for (int i = 0; i < 12000; i++) f.Serialize(stream, school);
                f.Serialize(stream, students);
                f.Serialize(stream, new[] { 50, 50, 50, 50 });
                f.Serialize(stream, new PaperSize("CustomA4", 827, 1169));
            }
            return path;
        }

        /// <summary>
        /// Both conversions must hold the names, the units, the score at part indexes counting from
        /// 0, the student and test names, and Gakunen 1.
        /// </summary>
        static void AssertConverted(DocTukimiso doc, string subject, string a, string b)
        {
            Assert.Equal(subject, doc.GetKamokuName(0, 0));
            Assert.Equal(a, doc.GetKamokuName(0, 0, 0));
            Assert.Equal(b, doc.GetKamokuName(0, 0, 1));
            Assert.Equal(3, doc.GetKamokuTanni(0, 0, 0, 0));
            Assert.Equal(2, doc.GetKamokuTanni(0, 0, 0, 1));
            Assert.Equal(66, doc.GetKamokuSoten(0, 0, 0, 5, 0));
            Assert.Equal("佐藤一郎", doc.GetStudentName(0, 0));
            Assert.Equal("一学期中間", doc.GetTestName(5, true));
            Assert.Equal(1, doc.Gakunen);
        }

        [Fact]
        public void OldFile6IsReadThroughThePasswordDialog()
        {
            string path = Gt6();
            var old = new WelveRel.DocTukimiso();
            // No path is queued because the path is passed in. The Dialogs instance only fills
            // frmPass with the right school and password.
            using (new Dialogs { School = School, Pass = Word })
                Assert.True(old.OnFileOpenTukimiso6(path));
            Assert.Equal("国語総合", old.GetKamokuName(0, 0));
            Assert.Equal("国総B", old.GetKamokuName(0, 0, 1));
            Assert.Equal(2, old.GetKamokuTanni(0, 0, 0, 1));
            Assert.Equal("佐藤一郎", old.GetStudentName(0, 0));

            var refused = new WelveRel.DocTukimiso();
            // With a wrong password each call fails and shows one message box. The captions, in
            // order, tell a password error apart from the damaged file's error for both open
            // methods.
            using (var d = new Dialogs { School = School, Pass = "X" })
            {
                Assert.False(refused.OnFileOpenTukimiso6(path));
                Assert.False(refused.OnFileOpenTukimiso6(Grade.Broken("b.gt6")));
                Assert.False(refused.OnFileOpenTukimiso6Select(path));
                Assert.False(refused.OnFileOpenTukimiso6Select(Grade.Broken("c.gt6")));
                Assert.Equal(new[] { "パスワードエラー", "ファイルエラー", "パスワードエラー", "ファイルエラー" }, d.Captions);
            }
            Assert.NotEqual("国語総合", refused.GetKamokuName(0, 0));
            // A failed open leaves the file without the read-only attribute, which marks a file as
            // in use.
            Assert.False(Grade.ReadOnly(path));
        }

        [Fact]
        public void OldFile6ConvertsToTheNewDocumentAndRefusesAWrongPassword()
        {
            string path = Gt6();
            var doc = new DocTukimiso();
            using (new Dialogs { School = School, Pass = Word })
                Assert.True(doc.OnFileOpenTukimiso6(path));
            AssertConverted(doc, "国語総合", "国総A", "国総B");
            Assert.Equal("MS 明朝", doc.GetFontName());
            // The converted document points at the same path with the gt7 extension, no longer at
            // the old file.
            Assert.Equal(Path.ChangeExtension(path, "gt7"), doc.FileName);

            using (var d = new Dialogs { School = School, Pass = "X" })
            {
                Assert.False(new DocTukimiso().OnFileOpenTukimiso6(path));
                Assert.Equal(new[] { "パスワードエラー" }, d.Captions);
            }
        }

        [Fact]
        public void OldFile5IsReadAndChangedWithItsSettingsInTheRegistry()
        {
            string path = Gt5();
            var old = new CalleTia.docTukimiso();
            // OnFileOpenTukimiso takes no path, so the path is queued for the file dialog. Seeing
            // frmAnime shows that the progress window opened during the read.
            using (var d = new Dialogs(path) { School = School, Pass = Word })
            {
                Assert.True(old.OnFileOpenTukimiso());
                Assert.Contains("frmAnime", d.Seen);
            }
            Assert.Equal("数学I", old.GetKamokuName(0, 0, 0));
            Assert.Equal("数学Ib", old.GetKamokuName(0, 0, 2));
            Assert.Equal(5, old.GetKamokuTanni(0, 0, 0, 0));
            Assert.Equal(66, old.GetKamokuSoten(0, 0, 1, 5, 0));
            old.SetStudentName(0, 1, "高橋");
            Assert.Equal("高橋", old.GetStudentName(0, 1));

            // A new docTukimiso reads back these values, so they are kept outside the instance.
            old.Folder = 2;
            old.MarginX = 1;
            old.MarginY = 1.5f;
            var again = new CalleTia.docTukimiso();
            Assert.Equal(2, again.Folder);
            Assert.Equal(1f, again.MarginX);
            Assert.Equal(1.5f, again.MarginY);

            string cut = Path.Combine(Grade.NewDir(), "cut.gt5");
            byte[] whole = File.ReadAllBytes(path);
            // A file cut to half its bytes ends in the middle of a serialized object.
            File.WriteAllBytes(cut, whole.Take(whole.Length / 2).ToArray());
            using (var d = new Dialogs { School = School, Pass = "X" })
            {
                Assert.False(again.OnFileOpenTukimiso5(path));
                // The cut file gives only a SerializationException caption, with no password error
                // before it.
                Assert.False(again.OnFileOpenTukimiso5(cut));
                Assert.Equal(new[] { "パスワードエラー", "SerializationException" }, d.Captions);
            }
            Assert.NotEqual("数学I", again.GetKamokuName(0, 0, 0));
            Assert.False(Grade.ReadOnly(cut));
        }

        [Fact]
        public void OldFile5ConvertsToTheNewDocumentAndRefusesAWrongPassword()
        {
            string path = Gt5();
            var doc = new DocTukimiso();
            using (var d = new Dialogs { School = School, Pass = Word })
            {
                Assert.True(doc.OnFileOpenTukimiso5(path));
                Assert.Contains("frmAnime", d.Seen);
            }
            AssertConverted(doc, "数学I", "数学Ia", "数学Ib");

            using (var d = new Dialogs { School = School, Pass = "X" })
            {
                Assert.False(new DocTukimiso().OnFileOpenTukimiso5(path));
                Assert.Equal(new[] { "パスワードエラー" }, d.Captions);
            }
        }
    }
}
