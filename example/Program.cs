using System;
using BellaVia;

// The grade office makes its 月見草7 file and sends a subject teacher the subject's 紫陽花7 file;
// the teacher enters a score and saves; the office takes the file back and reads the score.
// Every file is chosen in the library's own dialogs.
static class Program
{
    [STAThread]
    static void Main()
    {
        const int kyoka = 3, kamoku = 0, kumi = 0, ban = 0, test = 5, score = 80;

        var grade = new DocTukimiso();
        grade.RegPassSchool = "第一高校";
        grade.RegPassWord = "1234";
        grade.SetStudentName(kumi, ban, "山田太郎");
        grade.SetKamokuName(kyoka, kamoku, "数学I");
        Console.WriteLine("月見草7ファイルを保存します (*.gt7)");
        if (!grade.OnFileSaveTukimiso(false)) return;

        Console.WriteLine("紫陽花7ファイルを書き出します (*.ga7)");
        grade.OnFileSaveAjisai(kyoka, kamoku);

        var subject = new DocAjisai();
        Console.WriteLine("書き出した紫陽花7ファイルを開きます");
        if (!subject.OnFileOpenAjisai()) return;
        subject.SetKamokuSentaku(kumi * 45 + ban, true);
        subject.SetKamokuSoten(0, test, kumi * 45 + ban, 1, score);
        subject.OnFileSaveAjisai(false);
        Console.WriteLine(subject.GetStudentName(kumi, ban) + " の " + subject.GetTestName(test, true) + " に " + score + " 点を入力して保存しました");

        Console.WriteLine("紫陽花7ファイルを読み込みます");
        grade.OnFileOpenAjisai(kyoka, kamoku);
        Console.WriteLine(grade.GetKamokuName(kyoka, kamoku) + " " + grade.GetStudentName(kumi, ban) + ": " + grade.GetKamokuSoten(kyoka, kamoku, 0, test, kumi * 45 + ban));
    }
}
