/*
 * Sets values in the grade, subject and homeroom documents and reads them back. Neighbouring
 * entries are placed next to each other, so a setter that spills into another field shows up as a
 * changed value. The facts also check the derived readings: summed units, joined course names, an
 * evaluation hidden when a student is not marked, and 9 as the base of an empty seat.
 */
using BellaVia;
using Xunit;

namespace Tests
{
    /// <summary>The rules the documents rest on: each record packs several fields into one number, and must keep them apart.</summary>
    public class RulesTests
    {
        [Fact]
        public void GradeRecordsKeepEachPackedFieldApart()
        {
            var doc = new DocTukimiso();
            doc.Nendo = 2026;
            doc.Gakunen = 2;
            doc.SetHyokaDankai(1, 1);
            // Setting index 0 to 0 after index 1 to 1 checks that a zero clears only its own slot.
            doc.SetHyokaDankai(0, 0);
            Assert.Equal(new[] { 2026, 2, 0, 1 }, new[] { doc.Nendo, doc.Gakunen, doc.GetHyokaDankai(0), doc.GetHyokaDankai(1) });

            doc.SetRuikeiId(0, 2);
            // Index 4 is never set and must read 0 between the two set ends.
            doc.SetRuikeiId(8, 1);
            Assert.Equal(new[] { 2, 0, 1 }, new[] { doc.GetRuikeiId(0), doc.GetRuikeiId(4), doc.GetRuikeiId(8) });
            Assert.Equal("文型", doc.GetRuikeiNameKumi(0));

            doc.SetTestStart(0, 12);
            doc.SetTestStart(15, 34);
            doc.SetTestStart(30, 56);
            // Only test 15's view flag is cleared, and tests 0 and 30 keep the default true.
            doc.SetTestView(15, false);
            Assert.Equal(new[] { 12, 34, 56 }, new[] { doc.GetTestStart(0), doc.GetTestStart(15), doc.GetTestStart(30) });
            Assert.Equal(new[] { true, false, true }, new[] { doc.GetTestView(0), doc.GetTestView(15), doc.GetTestView(30) });
            doc.SetTestData(7, 0, 100);
            doc.SetTestData(7, 15, 200);
            doc.SetTestData(7, 30, 300);
            Assert.Equal(new[] { 100, 200, 300 }, new[] { doc.GetTestData(7, 0), doc.GetTestData(7, 15), doc.GetTestData(7, 30) });

            // With three indexes, GetKamokuTanni sums the parts, 2 + 3 = 5. The 9 on entry 8 must
            // leave entry 1 at 0.
            doc.SetKamokuTanni(0, 0, 0, 0, 2);
            doc.SetKamokuTanni(0, 0, 0, 1, 3);
            doc.SetKamokuTanni(0, 0, 8, 0, 9);
            Assert.Equal(new[] { 5, 9, 0 }, new[] { doc.GetKamokuTanni(0, 0, 0), doc.GetKamokuTanni(0, 0, 8, 0), doc.GetKamokuTanni(0, 0, 1, 0) });
            // Entry 0 gets ids 3 and 4, and entry 1 gets id 5. The joined name for entry 0 is
            // built from 3 and 4 only.
            doc.SetKamokuKozaId(0, 0, 0, 0, 3);
            doc.SetKamokuKozaId(0, 0, 1, 0, 5);
            doc.SetKamokuKozaId(0, 0, 0, 1, 4);
            Assert.Equal("講座3&講座4&学年", doc.GetKamokuKozaNameKumi(0, 0, 0));
            Assert.Equal(5, doc.GetKamokuKozaId(0, 0, 1, 0));

            doc.SetStudentSex(0, 0, true);
            doc.SetStudentView2(0, 0, true);
            // Clearing the sex flag must leave view 2 set and view 1 false.
            doc.SetStudentSex(0, 0, false);
            Assert.Equal(new[] { false, false, true }, new[] { doc.GetStudentSex(0, 0), doc.GetStudentView1(0, 0), doc.GetStudentView2(0, 0) });
            doc.SetStudentShibo(0, 0, 2, 7);
            // Slot 2 is set, then slot 0, and slot 1 between them must stay 0.
            doc.SetStudentShibo(0, 0, 0, 12);
            Assert.Equal(new[] { 12, 0, 7 }, new[] { doc.GetStudentShibo(0, 0, 0), doc.GetStudentShibo(0, 0, 1), doc.GetStudentShibo(0, 0, 2) });
        }

        [Fact]
        public void SubjectRecordsKeepEachPartApartAndShowOnlyAnElectiveStudentsEvaluation()
        {
            var subject = new DocAjisai();
            // The group is set before the student is marked, and it survives clearing the mark at
            // the end.
            subject.SetStudentGroup(0, 3);
            subject.SetKamokuSentaku(0, true);
            Assert.Equal(3, subject.GetStudentGroup(0));

            // Score and base are set together: 78 with base 1 on part 0 and 45 with base 2 on part
            // 2, while part 1 stays 0.
            subject.SetKamokuSoten(0, 5, 0, 1, 78);
            subject.SetKamokuSoten(2, 5, 0, 2, 45);
            Assert.Equal(new[] { 78, 0, 45 }, new[] { subject.GetKamokuSoten(0, 5, 0), subject.GetKamokuSoten(1, 5, 0), subject.GetKamokuSoten(2, 5, 0) });
            Assert.Equal(new[] { 1, 2 }, new[] { subject.GetKamokuSotenKiso(0, 5, 0), subject.GetKamokuSotenKiso(2, 5, 0) });
            subject.SetKamokuHyoka(0, 0, 0, 1, 4);
            subject.SetKamokuHyoka(1, 0, 0, 2, 10);
            subject.SetKamokuHyoka(0, 1, 0, 1, 5);
            Assert.Equal(new[] { 4, 10, 5 }, new[] { subject.GetKamokuHyoka(0, 0, 0), subject.GetKamokuHyoka(1, 0, 0), subject.GetKamokuHyoka(0, 1, 0) });
            Assert.Equal(2, subject.GetKamokuHyokaKiso(1, 0, 0));
            subject.SetKamokuKanten(0, 0, 2, 0, 4);
            subject.SetKamokuKanten(1, 0, 0, 0, 1);
            Assert.Equal(new[] { 0, 4, 1 }, new[] { subject.GetKamokuKanten(0, 0, 0, 0, 0), subject.GetKamokuKanten(0, 0, 2, 0, 0), subject.GetKamokuKanten(1, 0, 0, 0, 0) });
            subject.SetKamokuKekka(0, 0, 0, 2);
            subject.SetKamokuKekka(0, 0, 2, 5);
            // With two arguments, GetKamokuKekka sums the entries: 2 + 5 = 7.
            Assert.Equal(new[] { 2, 5, 7 }, new[] { subject.GetKamokuKekka(0, 0, 0), subject.GetKamokuKekka(0, 0, 2), subject.GetKamokuKekka(0, 0) });
            subject.SetKamokuJikan(0, 0, 0, 35);
            subject.SetKamokuJikan(0, 0, 1, 30);
            subject.SetKamokuJikan(1, 0, 0, 10);
            Assert.Equal(new[] { 35, 30, 10 }, new[] { subject.GetKamokuJikan(0, 0, 0), subject.GetKamokuJikan(0, 0, 1), subject.GetKamokuJikan(1, 0, 0) });
            // Here 65 = 35 + 30 from the first two entries, and the 10 under the other first index
            // is left out.
            Assert.Equal(65, subject.GetKamokuJikanSogo(0, 0, 1));

            // Student 1 does not take the subject: a score is kept, an evaluation is not shown,
            // and a score's base shows only for the tests 15-29 that every student sits.
            subject.SetKamokuSoten(0, 5, 1, 1, 50);
            subject.SetKamokuSoten(0, 20, 1, 3, 60);
            subject.SetKamokuHyoka(0, 0, 1, 1, 4);
            // Student 1 is not marked, so this viewpoint mark reads back as 0, hidden like the
            // evaluation.
            subject.SetKamokuKanten(0, 0, 0, 1, 3);
            Assert.Equal(new[] { 50, 0, 3 }, new[] { subject.GetKamokuSoten(0, 5, 1), subject.GetKamokuSotenKiso(0, 5, 1), subject.GetKamokuSotenKiso(0, 20, 1) });
            Assert.Equal(new[] { 0, 0, 0 }, new[] { subject.GetKamokuHyoka(0, 0, 1), subject.GetKamokuHyokaKiso(0, 0, 1), subject.GetKamokuKanten(0, 0, 0, 0, 1) });
            // Taking the mark off student 0 hides the evaluation 4 set earlier, while group 3
            // stays.
            subject.SetKamokuSentaku(0, false);
            Assert.Equal(new[] { 0, 3 }, new[] { subject.GetKamokuHyoka(0, 0, 0), subject.GetStudentGroup(0) });
        }

        [Fact]
        public void HomeroomRecordsKeepEachPackedFieldApart()
        {
            var home = new DocHimawari();
            home.SetHomeData(0, 0, 0, 70);
            home.SetHomeData(0, 2, 0, 55);
            // Values go on both the second and third index, so a spill from either index into the
            // other shows.
            home.SetHomeData(0, 0, 5, 3);
            Assert.Equal(new[] { 70, 0, 55, 3 }, new[] { home.GetHomeData(0, 0, 0), home.GetHomeData(0, 1, 0), home.GetHomeData(0, 2, 0), home.GetHomeData(0, 0, 5) });

            // The reason id is set before any mark, and it stays after entry 0's mark is cleared.
            home.SetKetuStudentRiyuId(0, 10, 3);
            home.SetKetuStudent(0, 0, 10, true);
            home.SetKetuStudent(0, 4, 10, true);
            // Clearing entry 0 must keep entry 4's mark and leave entries 2 and index 11 false.
            home.SetKetuStudent(0, 0, 10, false);
            Assert.Equal(new[] { false, false, true, false }, new[] { home.GetKetuStudent(0, 0, 10), home.GetKetuStudent(0, 2, 10), home.GetKetuStudent(0, 4, 10), home.GetKetuStudent(0, 4, 11) });
            Assert.Equal(3, home.GetKetuStudentRiyuId(0, 10));

            home.SetSogoHyoka(0, 1, 2, 15);
            home.SetSogoKanten(0, 1, 2, 3);
            home.SetSogoKekka(0, 2, 4);
            // Evaluation 15 with base 2 on entry 1 leaves entry 0 at 0.
            Assert.Equal(new[] { 15, 2, 0 }, new[] { home.GetSogoHyoka(0, 1), home.GetSogoHyokaKiso(0, 1), home.GetSogoHyoka(0, 0) });
            Assert.Equal(new[] { 3, 0, 0 }, new[] { home.GetSogoKanten(0, 1, 2), home.GetSogoKanten(0, 1, 1), home.GetSogoKanten(0, 2, 2) });
            Assert.Equal(new[] { 4, 0 }, new[] { home.GetSogoKekka(0, 2), home.GetSogoKekka(0, 1) });

            home.SetKotobaHyoka(1, 0, 2, 1, "意欲的");
            home.SetKotobaKekka(1, 0, 2, 6);
            home.SetKotobaKanten(1, 0, 2, 1, 3);
            Assert.Equal("意欲的", home.GetKotobaHyoka(1, 0, 2));
            Assert.Equal(new[] { 6, 3, 0 }, new[] { home.GetKotobaKekka(1, 0, 2), home.GetKotobaKanten(1, 0, 2, 1), home.GetKotobaKanten(1, 0, 1, 1) });
            home.SetSogoJikan(1, 30);
            home.SetKotobaJikan(2, 1, 20);
            // Each time setter fills one slot, and the slot next to it reads 0.
            Assert.Equal(new[] { 0, 30, 0, 20 }, new[] { home.GetSogoJikan(0), home.GetSogoJikan(1), home.GetKotobaJikan(2, 0), home.GetKotobaJikan(2, 1) });
            home.SetStudentShibo(0, 2, 7);
            home.SetStudentShibo(0, 0, 12);
            Assert.Equal(new[] { 12, 0, 7 }, new[] { home.GetStudentShibo(0, 0), home.GetStudentShibo(0, 1), home.GetStudentShibo(0, 2) });
        }

        [Fact]
        public void AnEmptySeatReadsAsNine()
        {
            var doc = new DocTukimiso();
            // Only student 0 is named, so student 1 is an empty seat: every base getter returns 9
            // for it and 0 for student 0.
            doc.SetStudentName(0, 0, "山田太郎");
            Assert.Equal(new[] { 0, 9 }, new[] { doc.GetKamokuSotenKiso(0, 0, 0, 20, 0, 0), doc.GetKamokuSotenKiso(0, 0, 0, 20, 0, 1) });
            Assert.Equal(new[] { 0, 9 }, new[] { doc.GetKamokuHyokaKiso(0, 0, 0, 0, 0, 0), doc.GetKamokuHyokaKiso(0, 0, 0, 0, 0, 1) });
            Assert.Equal(new[] { 0, 9 }, new[] { doc.GetSogoHyokaKiso(0, 0, 0), doc.GetSogoHyokaKiso(0, 1, 0) });
            Assert.Equal(new[] { 0, 9 }, new[] { doc.GetKotobaHyokaKiso(0, 0, 0, 0), doc.GetKotobaHyokaKiso(0, 0, 1, 0) });
            // A new homeroom document with no names also reads 9.
            Assert.Equal(9, new DocHimawari().GetKotobaHyokaKiso(0, 0, 0));
        }
    }
}
