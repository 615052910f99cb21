/*
 * Stores one subject group's settings and the per-student marks for a grade. It covers up to three
 * subjects (IDs 1 to 3), per-class credit counts and Koza IDs packed one decimal digit per class,
 * per-class hours packed three digits per semester, and Koza and test names. Per-student data
 * lives in an array of 405 clsSeiseki records, one per class seat, and the score, evaluation,
 * result, sentaku and group methods only forward to the addressed student's record. Packed setters
 * read every other field through the matching getter, then rebuild the whole integer so that
 * neighbouring classes or semesters survive the write.
 */
using System;

namespace CalleTia
{
    /// <summary>
    /// 科目単位の処理をまとめたクラスです。
    /// </summary>
    [Serializable]
    public class clsKamoku
    {
        const int _AbcMax = 3;//科目
        const int _GakkiMax = 3;//学期
        const int _KozaMax = 9;//講座
        const int _KumiMax = 9;//クラス
        const int _KumiNinMax = 45;//人数
        const int _TestMax = 15;//成績

        /// <summary>
        /// Indexed by subject ID minus 1; class k's credit count is the 10^k digit, so each count
        /// is 0 to 9. Example: 2030 means class 1 has 3 credits and class 3 has 2.
        /// </summary>
        int[] _KamokuTanni;//科目の単位数、１科目9桁、下１桁がクラス１、上１桁がクラス９
        /// <summary>
        /// Uses the same digit-per-class layout as _KamokuTanni and holds a Koza ID from 0 to 8,
        /// which indexes _KozaName.
        /// </summary>
        int[] _KozaId;//科目別クラス → 講座ＩＤ、１科目9桁、下１桁がクラス１、上１桁がクラス９

        /// <summary>
        /// Sized _AbcMax + 1 so that subject IDs 1 to 3 index it directly; slot 0 is an empty
        /// string.
        /// </summary>
        string[] _KamokuName = new string[_AbcMax + 1] { "", "a", "b", "c" };//科目名
        string[] _ShinroName = new string[_AbcMax + 1] { "", "a", "b", "c" };//進路用科目名
        string[] _KozaName;//講座名
        /// <summary>
        /// One record per student seat, indexed by class * 45 + seat as the constructor lays them
        /// out.
        /// </summary>
        clsSeiseki[] _CSeiseki;
        /// <summary>
        /// Column 0 is the long name and column 1 the short name, for test IDs 0 to 14.
        /// </summary>
        string[,] _TestName = new string[_TestMax, 2]{
            {"平常点1","平1"},{"平常点2","平2"},{"平常点3","平3"},{"平常点4","平4"},{"平常点5","平5"},
            {"課題点1","課1"},{"課題点2","課2"},{"課題点3","課3"},{"課題点4","課4"},{"課題点5","課5"},
            {"ノート1","ノ1"},{"ノート2","ノ2"},{"ノート3","ノ3"},{"ノート4","ノ4"},{"ノート5","ノ5"}
        };
        /// <summary>
        /// [subject - 1, class] packs three 3-digit semester fields with semester 0 in the low
        /// three digits, so each semester's hours are 0 to 999.
        /// </summary>
        int[,] _Jikan;//授業時間、１科目１クラスごとに３桁ずつ３学期分、下３桁が１学期

        /// <summary>
        /// クラス"clsKamoku"のコンストラクタです
        /// </summary>
        public clsKamoku()
        {
            _KamokuTanni = new int[_AbcMax];
            _KozaId = new int[_AbcMax];
            _KozaName = new string[_KozaMax];
            _Jikan = new int[_AbcMax, _KozaMax];
            _CSeiseki = new clsSeiseki[_KumiMax*_KumiNinMax];
            for (int i = 0; i < _AbcMax; i++)
            {
                _KamokuTanni[i] = 0;
                _KozaId[i] = 0;
                for (int j = 0; j < _KozaMax; j++)
                {
                    _Jikan[i, j] = 0;
                }
            }
            // Koza 0 gets a fixed name, and Koza 1 to 8 get numbered default names.
            _KozaName[0] = "学年";
            for (int i = 1; i < _KozaMax; i++)
            {
                _KozaName[i] = "講座" + Convert.ToString(i);
            }
            for (int i = 0; i < _KozaMax; i++)
            {
                for (int j = 0; j < _KumiNinMax; j++)
                {
                    // Creates a record for every seat up front, so each index from 0 to 404 holds
                    // a clsSeiseki before any forwarding call.
                    _CSeiseki[i * _KumiNinMax + j] = new clsSeiseki();
                }
            }
        }
        /// <summary>
        /// 科目名を返します
        /// </summary>
        /// <param name="myAb">科目</param>
        /// <returns>科目名</returns>
        public string GetKamokuName(int myAb)
        {
            return _KamokuName[myAb];
        }
        /// <summary>
        /// 科目名を登録します
        /// </summary>
        /// <param name="myAb">科目</param>
        /// <param name="newKamokuName">新しい科目名</param>
        public void SetKamokuName(int myAb, string newKamokuName)
        {
            _KamokuName[myAb] = newKamokuName.Trim();
        }
        /// <summary>
        /// 進路用科目名を返します
        /// </summary>
        /// <param name="myAb">科目</param>
        /// <returns>進路用科目名</returns>
        public string GetShinroName(int myAb)
        {
            return _ShinroName[myAb];
        }
        /// <summary>
        /// 進路用科目名を登録します
        /// </summary>
        /// <param name="myAb">科目</param>
        /// <param name="newShinroName">新しい進路用科目名</param>
        public void SetShinroName(int myAb, string newShinroName)
        {
            _ShinroName[myAb] = newShinroName.Trim();
        }
        /// <summary>
        /// 科目別クラスごとの科目の単位数を返します
        /// </summary>
        /// <param name="myAb">科目</param>
        /// <param name="myKumi">クラスID</param>
        /// <returns>単位数(科目0は全科目の合計)</returns>
        public int GetKamokuTanni(int myAb, int myKumi)
        {
            int Ret = 0;
            // A subject ID of 0 asks for the total over all three subjects instead of one
            // subject's digit.
            if (myAb > 0)
            {
                Ret = _KamokuTanni[myAb - 1];
                // Divides by 10 once per class index to bring that class's digit to the units
                // place.
                for (int i = 0; i < myKumi; i++)
                {
                    Ret /= 10;
                }
                Ret %= 10;
            }
            else
            {
                int Datas = 0;
                // Adds up this class's digit from each of the three subjects. Example: digits 2, 3
                // and 1 give a total of 6.
                for (int i = 0; i < 3; i++)
                {
                    Datas = _KamokuTanni[i];
                    for (int j = 0; j < myKumi; j++)
                    {
                        Datas /= 10;
                    }
                    Ret += Datas % 10;
                }
            }
            return Ret;
        }
        /// <summary>
        /// 科目ごとクラスごとの科目の単位数を登録します
        /// </summary>
        /// <param name="myAb">科目</param>
        /// <param name="myKumi">クラスID</param>
        /// <param name="newTanni">新しい科目の単位数</param>
        public void SetKamokuTanni(int myAb, int myKumi, int newTanni)
        {
            // All nine classes are collected first because _KamokuTanni is cleared before the
            // rebuild; myAb must be 1 to 3 and newTanni 0 to 9.
            int[] M = new int[_KumiMax];
            for (int i = 0; i < _KumiMax; i++)
            {
                if (i == myKumi)
                {
                    M[i] = newTanni;
                }
                else
                {
                    M[i] = GetKamokuTanni(myAb, i);
                }
            }
            _KamokuTanni[myAb - 1] = 0;
            for (int i = 0; i < _KumiMax; i++)
            {
                // Builds from class 8 down so that class 0 lands in the units place.
                _KamokuTanni[myAb - 1] = _KamokuTanni[myAb - 1] * 10 + M[_KumiMax - i - 1];
            }
        }
        /// <summary>
        /// 科目レベルの講座名IDを返します
        /// </summary>
        /// <param name="myKumi">クラスID</param>
        /// <param name="myAb">科目ID</param>
        /// <returns>講座名ID</returns>
        public int GetKozaId(int myKumi, int myAb)
        {
            // The argument order here is (class, subject), the reverse of the credit methods.
            int Ret = 0;
            if (myAb > 0)
            {
                Ret = _KozaId[myAb - 1];
                for (int i = 0; i < myKumi; i++)
                {
                    Ret /= 10;
                }
                Ret %= 10;
            }
            else
            {
                int Datas = 0;
                // For subject 0, the three subjects' digits are concatenated with subject 3 first.
                // Example: Koza IDs 1, 2 and 3 for subjects 1 to 3 give 321.
                for (int i = 0; i < 3; i++)
                {
                    Datas = _KozaId[2 - i];
                    for (int j = 0; j < myKumi; j++)
                    {
                        Datas /= 10;
                    }
                    Ret = Ret * 10 + (Datas % 10);
                }
            }
            return Ret;
        }
        /// <summary>
        /// 科目レベルの講座名IDを保存します。
        /// </summary>
        /// <param name="myKumi">クラスID</param>
        /// <param name="myAb">科目ID</param>
        /// <param name="newKozaId">新しい講座名ID</param>
        public void SetKozaId(int myKumi, int myAb, int newKozaId)
        {
            // Follows the same rebuild as SetKamokuTanni; myAb must be 1 to 3 because subject 0
            // has no stored field.
            int[] M = new int[_KumiMax];
            for (int i = 0; i < _KumiMax; i++)
            {
                if (i == myKumi)
                {
                    M[i] = newKozaId;
                }
                else
                {
                    M[i] = GetKozaId(i, myAb);
                }
            }
            _KozaId[myAb - 1] = 0;
            for (int i = 0; i < _KumiMax; i++)
            {
                _KozaId[myAb - 1] = _KozaId[myAb - 1] * 10 + M[_KumiMax - i - 1];
            }
        }
        /// <summary>
        /// 講座名を返します。
        /// </summary>
        /// <param name="myKozaId">講座ID</param>
        /// <returns>講座名</returns>
        public string GetKozaName(int myKozaId)
        {
            // myKozaId is the digit from GetKozaId and must be 0 to 8.
            return _KozaName[myKozaId];
        }
        /// <summary>
        /// 講座名を登録します
        /// </summary>
        /// <param name="myKozaId">講座ID</param>
        /// <param name="newKozaName">新しい講座名</param>
        public void SetKozaName(int myKozaId, string newKozaName)
        {
            _KozaName[myKozaId] = newKozaName.Trim();
        }
        /// <summary>
        /// 授業時間を返します
        /// </summary>
        /// <param name="myAb">科目ID</param>
        /// <param name="myKumi">クラスID</param>
        /// <param name="myGakki">学期ID</param>
        /// <returns>授業時間</returns>
        public int GetJikan(int myAb, int myKumi, int myGakki)
        {
            int Ret = 0;
            if (myAb > 0)
            {
                // Divides by 1000 once per semester to bring that semester's three digits down.
                Ret = _Jikan[myAb - 1, myKumi];
                for (int i = 0; i < myGakki; i++)
                {
                    Ret /= 1000;
                }
                Ret %= 1000;
            }
            else
            {
                // For subject 0, the hours of semesters 0 through myGakki are summed over all
                // three subjects, giving a running total rather than a single semester. Example:
                // semester hours 10, 20 and 30 for one subject and zero elsewhere give 30 for
                // myGakki 1.
                for (int i = 0; i < 3; i++)
                {
                    int Datas = _Jikan[i, myKumi];
                    Ret += Datas % 1000;
                    for (int j = 0; j < myGakki; j++)
                    {
                        Datas /= 1000;
                        Ret += Datas % 1000;
                    }
                }
            }
            return Ret;
        }

        /// <summary>
        /// 授業時間を保存します
        /// </summary>
        /// <param name="myAb">科目ID</param>
        /// <param name="myKumi">クラスID</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="newJikan">新しい授業時間</param>
        public void SetJikan(int myAb, int myKumi, int myGakki, int newJikan)
        {
            // The two untouched semesters are read through GetJikan with the real subject ID, so
            // they are single-semester values, not totals; myAb must be 1 to 3 and newJikan 0 to
            // 999.
            int[] M = new int[_GakkiMax];
            for (int i = 0; i < _GakkiMax; i++)
            {
                if (i == myGakki)
                {
                    M[i] = newJikan;
                }
                else
                {
                    M[i] = GetJikan(myAb, myKumi, i);
                }
            }
            // Semester 2 goes into the top three digits and semester 0 into the bottom three.
            _Jikan[myAb - 1, myKumi] = (M[2] * 1000 + M[1]) * 1000 + M[0];
        }
        /// <summary>
        /// 点数の基礎値を返します
        /// </summary>
        /// <param name="myAb">科目</param>
        /// <param name="myTestId">試験回数</param>
        /// <param name="myId">生徒ID</param>
        /// <returns>基礎値</returns>
        public int GetSotenKiso(int myAb, int myTestId, int myId)
        {
            // Forwards to the student's clsSeiseki record; myId is the seat index from 0 to 404.
            return (_CSeiseki[myId]).GetSotenKiso(myAb,myTestId);
        }
        /// <summary>
        /// 点数を返します
        /// </summary>
        /// <param name="myAb">科目ID</param>
        /// <param name="myTest">試験回数</param>
        /// <param name="myId">生徒ID</param>
        /// <returns>点数</returns>
        public int GetSoten(int myAb, int myTest, int myId)
        {
            return (_CSeiseki[myId]).GetSoten(myAb, myTest);
        }
        /// <summary>
        /// 点数を記録します
        /// </summary>
        /// <param name="myAb">科目ID</param>
        /// <param name="myTest">試験回数</param>
        /// <param name="myId">生徒ID</param>
        /// <param name="newSoten">新しい得点</param>
        /// <param name="newKiso">新しい基礎値</param>
        public void SetSoten(int myAb, int myTest, int myId, int newSoten,int newKiso)
        {
            (_CSeiseki[myId]).SetSoten(myAb, myTest, newSoten, newKiso);
        }
        /// <summary>
        /// 選択科目の情報を返します
        /// </summary>
        /// <param name="myId">生徒ID</param>
        /// <returns>選択情報</returns>
        public bool GetSentaku(int myId)
        {
            return (_CSeiseki[myId]).sentaku;
        }
        /// <summary>
        /// 選択科目の情報を保存します。
        /// </summary>
        /// <param name="myId">生徒ID</param>
        /// <param name="newSentaku">新しい選択情報</param>
        public void SetSentaku(int myId, bool newSentaku)
        {
            (_CSeiseki[myId]).sentaku = newSentaku;
        }
        /// <summary>
        /// 評価の基礎値を返します
        /// </summary>
        /// <param name="myAb">科目ID</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="myId">生徒ID</param>
        /// <returns>基礎値</returns>
        public int GetHyokaKiso(int myAb, int myGakki, int myId)
        {
            return (_CSeiseki[myId]).GetHyokaKiso(myAb, myGakki);
        }
        /// <summary>
        /// 評価を学期ごとに返します
        /// </summary>
        /// <param name="myAb">科目ID</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="myId">生徒ID</param>
        /// <returns>評価</returns>
        public int GetHyoka(int myAb, int myGakki, int myId)
        {
            return (_CSeiseki[myId]).GetHyoka(myAb, myGakki);
        }
        /// <summary>
        /// 評価を記録します
        /// </summary>
        /// <param name="myAb">科目ID</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="myId">生徒ID</param>
        /// <param name="newHyoka">評価情報</param>
        /// <param name="newKiso">新しい基礎値</param>
        public void SetHyoka(int myAb, int myGakki, int myId, int newHyoka, int newKiso)
        {
            (_CSeiseki[myId]).SetHyoka(myAb, myGakki, newHyoka, newKiso);
        }
        /// <summary>
        /// 評価結果を学期ごとに返します
        /// </summary>
        /// <param name="myGakki">学期ID</param>
        /// <param name="myId">生徒ID</param>
        /// <param name="myAb">科目ID</param>
        /// <returns>評価結果</returns>
        public int GetKekka(int myGakki, int myId, int myAb)
        {
            // The parameters are declared as (semester, student, subject), but the record call
            // takes the subject first, the same order SetKekka passes.
            return (_CSeiseki[myId]).GetKekka(myAb, myGakki);
        }
        /// <summary>
        /// 評価の結果を保存します
        /// </summary>
        /// <param name="myAb">科目ID</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="myId">生徒ID</param>
        /// <param name="newKekka">結果の情報</param>
        public void SetKekka(int myAb, int myGakki, int myId, int newKekka)
        {
            (_CSeiseki[myId]).SetKekka(myAb, myGakki, newKekka);
        }
        /// <summary>
        /// 成績の名前を返します
        /// </summary>
        /// <param name="myTestId">成績ID</param>
        /// <param name="myFlag">true -> 長い名称、false -> 短い名称</param>
        /// <returns>成績名称</returns>
        public string GetTestName(int myTestId, bool myFlag)
        {

            // These 15 names belong to this subject object and are kept separately from the test
            // names in clsGakunen.
            if (myFlag)
            {
                return _TestName[myTestId, 0];
            }
            else
            {
                return _TestName[myTestId, 1];
            }
        }
        /// <summary>
        /// 成績の名称を保存します
        /// </summary>
        /// <param name="myTestId">成績ID</param>
        /// <param name="myFlag">true -> 長い名称、false -> 短い名称</param>
        /// <param name="newTestName">新しい名称</param>
        public void SetTestName(int myTestId, bool myFlag, string newTestName)
        {
            if (myFlag)
            {
                _TestName[myTestId, 0] = newTestName.Trim();
            }
            else
            {
                _TestName[myTestId, 1] = newTestName.Trim();
            }
        }
        /// <summary>
        /// 生徒が所属する科目のグループIDを返します。
        /// </summary>
        /// <param name="myId">生徒ID</param>
        /// <returns>グループID</returns>
        public int GetStudentGroup(int myId)
        {
            // group is read and written directly on the student's record.
            return (_CSeiseki[myId]).group;
        }
        /// <summary>
        /// 生徒が所属する新しい科目のグループIDを保存します
        /// </summary>
        /// <param name="myId">生徒ID</param>
        /// <param name="newGroup">新しいグループID</param>
        public void SetStudentGroup(int myId, int newGroup)
        {
            (_CSeiseki[myId]).group = newGroup;
        }
    }
}
