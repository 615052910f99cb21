using System;

namespace WelveRel
{
    /// <summary>
    /// Holds one subject's data for a whole year: nine classes of 45 students, a, b and c
    /// sub-subjects, and three terms. Several values are packed into single integers, one group of
    /// digits per class or term.
    /// </summary>
    [Serializable]
    public class clsKamoku
    {
        private const int _AbcMax = 3;
        private const int _GakkiMax = 3;
        private const int _KozaMax = 9;
        private const int _KumiMax = 9;
        private const int _KumiNinMax = 45;
        private const int _TestMax = 15;
        private const int _MaxGroup = 9;
        /// <summary>
        /// a,b,cの内申単位数
        /// </summary>
        private uint[] _KamokuTanni;
        /// <summary>
        /// a,b,cの講座id
        /// </summary>
        private uint[] _KozaId;
        /// <summary>
        /// 講座名
        /// </summary>
        private string[] _KozaName;
        /// <summary>
        /// 年間時数
        /// </summary>
        private uint[,] _Jikan;
        /// <summary>
        /// 成績データ
        /// </summary>
        private clsSeiseki[] _CSeiseki;
        /// <summary>
        /// 科目名
        /// </summary>
        private string[] _KamokuName =
  {
    "",
    "a",
    "b",
    "c",
  };
        /// <summary>
        /// 進路系統名
        /// </summary>
        private string[] _ShinroName =
  {
    "",
    "a",
    "b",
    "c",
  };
        /// <summary>
        /// テストの名前
        /// </summary>
        private string[,] _TestName =
  {
    { "平常点1",   "平1"},
    { "平常点2",   "平2"},
    { "平常点3",   "平3"},
    { "平常点4",   "平4"},
    { "平常点5",   "平5"},
    { "課題点1",   "課1"},
    { "課題点2",   "課2"},
    { "課題点3",   "課3"},
    { "課題点4",   "課4"},
    { "課題点5",   "課5"},
    { "ノート1",   "ノ1"},
    { "ノート2",   "ノ2"},
    { "ノート3",   "ノ3"},
    { "ノート4",   "ノ4"},
    { "ノート5",   "ノ5"},
  };

        public clsKamoku()
        {
            this._KamokuTanni = new uint[3];
            this._KozaId = new uint[3];
            this._KozaName = new string[9];
            this._Jikan = new uint[3, 9];
            // 405 = 9 classes × 45 students. A student id is class × 45 + seat, so ids run from 0
            // to 404.
            this._CSeiseki = new clsSeiseki[405];
            for (int i = 0; i < 3; i++)
            {
                this._KamokuTanni[i] = 0;
                this._KozaId[i] = 0;
                for (int j = 0; j < 9; j++) { this._Jikan[i, j] = 0; }
            }
            // Index 0 is the whole-grade entry, and indices 1 to 8 are the numbered courses. The
            // values read from _KozaId index into this array.
            this._KozaName[0] = "学年";
            for (int i = 1; i < 9; i++) { this._KozaName[i] = "講座" + Convert.ToString(i); }
            // Fills every slot in the same class × 45 + seat order, so each student id reaches a
            // live clsSeiseki.
            for (int i = 0; i < 9; i++) for (int j = 0; j < 45; j++) { this._CSeiseki[i * 45 + j] = new clsSeiseki(); }
        }

        /// <summary>
        /// 科目名を取得する
        /// </summary>
        /// <returns>科目名</returns>
        public string GetKamokuName() { return this._KamokuName[0]; }
        /// <summary>
        /// 科目名を取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <returns>科目名</returns>
        public string GetKamokuName(int myAb) { return this._KamokuName[myAb + 1]; }
        /// <summary>
        /// 進路系統名を取得する
        /// </summary>
        /// <returns>進路系統名</returns>
        public string GetShinroName() { return this._ShinroName[0]; }
        /// <summary>
        /// 進路系統名を取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <returns>進路系統名</returns>
        public string GetShinroName(int myAb) { return this._ShinroName[myAb + 1]; }
        /// <summary>
        /// a,b,cの内申単位数
        /// </summary>
        /// <param name="myKumi">クラス（0～8）</param>
        /// <returns></returns>
        public int GetKamokuTanni(int myKumi)
        {
            // Adds the credits of a, b and c for one class.
            uint temp = 0;
            uint kamoku = 0;
            for (int i = 0; i < 3; i++)
            {
                kamoku = this._KamokuTanni[i];
                // _KamokuTanni keeps one decimal digit per class, with class 0 in the ones place.
                // For 321, class 0 gets 1, class 1 gets 2 and class 2 gets 3. A uint holds ten
                // digits, so all nine classes fit, each from 0 to 9.
                for (int j = 0; j < myKumi; j++) { kamoku = kamoku / 10; }
                temp += kamoku % 10;
            }
            return Convert.ToInt32(temp);
        }
        /// <summary>
        /// 科目の内申単位数
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myKumi">クラス（0～8）</param>
        /// <returns></returns>
        public int GetKamokuTanni(int myAb, int myKumi)
        {
            // Reads the same one-digit-per-class packing for one of a, b or c only.
            uint temp = this._KamokuTanni[myAb];
            for (int j = 0; j < myKumi; j++) { temp = temp / 10; }
            return Convert.ToInt32(temp % 10);
        }
        /// <summary>
        /// 講座idを取得する
        /// </summary>
        /// <param name="myKumi">クラス（0～8）</param>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <returns></returns>
        public int GetKozaId(int myKumi, int myAb)
        {
            // Course ids use the same one-digit-per-class packing. The arguments here are (class,
            // abc), which is the reverse of GetKamokuTanni.
            uint temp = this._KozaId[myAb];
            for (uint i = 0; i < myKumi; i++)
            {
                temp = temp / 10;
            }
            return Convert.ToInt32(temp % 10);
        }
        /// <summary>
        /// 講座名を取得する
        /// </summary>
        /// <param name="myKozaId">講座id(0~8)</param>
        /// <returns></returns>
        public string GetKozaName(int myKozaId) { return this._KozaName[myKozaId]; }
        /// <summary>
        /// 時間数を取得する
        /// </summary>
        /// <param name="myKumi">クラス（0～8）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns></returns>
        public int GetJikan(int myKumi, int myGakki)
        {
            uint temp = 0;
            for (int i = 0; i < 3; i++)
            {
                // _Jikan[abc, class] packs three decimal digits per term, with term 0 lowest. For
                // 30035040, term 0 is 40, term 1 is 35 and term 2 is 30. This overload adds terms
                // 0 through myGakki and all of a, b and c, so the total is cumulative.
                uint gakki = this._Jikan[i, myKumi];
                temp += gakki % 1000;
                for (int j = 0; j < myGakki; j++)
                {
                    gakki = gakki / 1000;
                    temp += gakki % 1000;
                }
            }
            return Convert.ToInt32(temp);
        }
        /// <summary>
        /// 時間数を取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myKumi">クラス（0～8）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns></returns>
        public int GetJikan(int myAb, int myKumi, int myGakki)
        {
            // Returns only the hours of the given term, not a running total.
            uint temp = this._Jikan[myAb, myKumi];
            for (int i = 0; i < myGakki; i++)
            {
                temp = temp / 1000;
            }
            return Convert.ToInt32(temp % 1000);
        }
        /// <summary>
        /// 点数の基礎データを取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myTestId">テスト（0～14）</param>
        /// <param name="myId">生徒id（0～404）</param>
        /// <returns></returns>
        public int GetSotenKiso(int myAb, int myTestId, int myId) { return this._CSeiseki[myId].GetSotenKiso(myAb, myTestId); }
        /// <summary>
        /// 得点を取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myTestId">テスト（0～14）</param>
        /// <param name="myId">生徒id（0～404）</param>
        /// <returns></returns>
        public int GetSoten(int myAb, int myTestId, int myId) { return this._CSeiseki[myId].GetSoten(myAb, myTestId); }
        /// <summary>
        /// 選択科目のチェックを取得する
        /// </summary>
        /// <param name="myId">生徒id（0～404）</param>
        /// <returns></returns>
        public bool GetSentaku(int myId) { return this._CSeiseki[myId].sentaku; }
        /// <summary>
        /// 評価の基礎データを取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <param name="myId">生徒id（0～404）</param>
        /// <returns></returns>
        public int GetHyokaKiso(int myAb, int myGakki, int myId) { return this._CSeiseki[myId].GetHyokaKiso(myAb, myGakki); }
        /// <summary>
        /// 評価を取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <param name="myId">生徒id（0～404）</param>
        /// <returns></returns>
        public int GetHyoka(int myAb, int myGakki, int myId) { return this._CSeiseki[myId].GetHyoka(myAb, myGakki); }
        /// <summary>
        /// 結果を取得する
        /// </summary>
        /// <param name="myGakki">学期（0～2）</param>
        /// <param name="myId">生徒id（0～404）</param>
        /// <returns></returns>
        public int GetKekka(int myGakki, int myId) { return this._CSeiseki[myId].GetKekka(myGakki); }
        /// <summary>
        /// 科目別の結果を取得する
        /// </summary>
        /// <param name="myGakki">学期（0～2）</param>
        /// <param name="myId">生徒id（0～404）</param>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <returns></returns>
        public int GetKekka(int myGakki, int myId, int myAb) { return this._CSeiseki[myId].GetKekka(myAb, myGakki); }
        /// <summary>
        /// テスト名を取得する
        /// </summary>
        /// <param name="myTestId">テスト</param>
        /// <param name="myFlag">表示／印刷</param>
        /// <returns></returns>
        public string GetTestName(int myTestId, bool myFlag)
        {
            // true returns the long name and false the short name, for example "平常点1" against
            // "平1".
            if (myFlag == true) { return this._TestName[myTestId, 0]; }
            return this._TestName[myTestId, 1];
        }
        /// <summary>
        /// 生徒の選択講座のグループを取得する
        /// </summary>
        /// <param name="myId">生徒番号（0～404）</param>
        /// <returns></returns>
        public int GetStudentGroup(int myId) { return this._CSeiseki[myId].group; }
    }
}
