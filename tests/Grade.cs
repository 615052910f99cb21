using System.IO;
using BellaVia;

namespace Tests
{
    /// <summary>A grade's records as a test sets them, and a folder of its own for each test's files.</summary>
    static class Grade
    {
        public const string School = "S", Word = "W";

        /// <summary>
        /// Each call creates a new random folder under the temp path, so no two files collide,
        /// within a test or across tests.
        /// </summary>
        public static string NewDir() =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bellavia-tests", Path.GetRandomFileName())).FullName;

        /// <summary>A damaged file of the given name, in a folder of its own.</summary>
        public static string Broken(string name)
        {
            string path = Path.Combine(NewDir(), name);
            // Text that no reader accepts, so opening it is reported as a file error.
            File.WriteAllText(path, "broken");
            return path;
        }

        /// <summary>Whether a file is locked as in use.</summary>
        public static bool ReadOnly(string path) => (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;

        /// <summary>A 月見草7 document for grade 2 (Gakunen 1) with a student, a subject, a test name and a font, under the registry's passwords.</summary>
        public static DocTukimiso New()
        {
            var doc = new DocTukimiso();
            // The registry passwords must match School and Word. Foreign and Refusals change Word
            // and set it back.
            doc.RegPassSchool = School;
            doc.RegPassWord = Word;
            // A DocSakura with Gakunen 1 takes this grade's class files, and one with Gakunen 2
            // refuses them.
            doc.Gakunen = 1;
            doc.Nendo = 2026;
            doc.SetStudentName(0, 0, "山田太郎");
            doc.SetStudentName(0, 1, "鈴木花子");
            // Subject 3-0 is the one the exchange tests export with OnFileSaveAjisai(3, 0).
            doc.SetKamokuName(3, 0, "数学I");
            doc.SetKamokuName(3, 0, 0, "数学Ia");
            doc.SetKamokuTanni(3, 0, 0, 0, 3);
            doc.SetTestName(5, true, "前期中間考査");
            doc.SetTestData(0, 5, 87);
            doc.SetFontName("MS 明朝");
            return doc;
        }
    }
}
