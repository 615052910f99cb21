/*
 * Holds one student's packed marks. _Sentaku carries a selection flag in its units digit and a
 * group in its tens digit. _Soten keeps per-test values in two columns, and _Hyoka keeps per-term
 * values in two columns. Each packed value splits into three-digit groups, one per subject a, b,
 * c, and a group is selected by dividing by 1000 myAb times. GetHyokaKiso, GetHyoka and
 * GetSotenKiso return 0 when the selection flag is off. The exception is GetSotenKiso for test ids
 * 15 to 29.
 */
using System;

namespace WelveRel
{
    [Serializable]
    public class clsSeiseki
    {
        /// <summary>
        /// a,b,cの科目数
        /// </summary>
        private const int _AbcMax = 3;
        /// <summary>
        /// 用途フラグの数
        /// </summary>
        private const int _FlagMax = 2;
        /// <summary>
        /// 学期数
        /// </summary>
        private const int _GakkiMax = 3;
        /// <summary>
        /// グループ値の範囲
        /// </summary>
        private const int _KisoMax = 10;
        /// <summary>
        /// テスト数
        /// </summary>
        private const int _TestMax = 45;
        /// <summary>
        /// 選択科目
        /// </summary>
        private uint _Sentaku;
        /// <summary>
        /// 得点
        /// </summary>
        private uint[,] _Soten = new uint[45, 2];
        /// <summary>
        /// 評価
        /// </summary>
        private uint[,] _Hyoka = new uint[3, 2];

        public clsSeiseki()
        {
            for (int i = 0; i < 2; i++)
            {
                // Zeroes both columns of all 45 test rows and all three term rows.
                for (int j = 0; j < _TestMax; j++) { this._Soten[j, i] = 0; }
                for (int j = 0; j < _AbcMax; j++) { this._Hyoka[j, i] = 0; }
            }
        }
        /// <summary>
        /// 選択科目のチェック
        /// </summary>
        /// <returns>選択科目</returns>
        public bool sentaku
        {
            get
            {
                // Any nonzero units digit counts as selected: 31 gives true and 30 gives false.
                if ((this._Sentaku % 10) == 0) { return false; }
                return true;
            }
        }
        /// <summary>
        /// Tens digit of _Sentaku: 31 gives group 3 and 127 gives 2.
        /// </summary>
        public int group { get { return Convert.ToInt32(this._Sentaku / 10) % _KisoMax; } }
        /// <summary>
        /// 得点の基礎データ
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myTestId">テスト（0～14）</param>
        /// <returns>得点の基礎データ</returns>
        public int GetSotenKiso(int myAb, int myTestId)
        {
            // Test ids 15 to 29 are read without checking the selection flag, while other ids need
            // it set. For a column-1 value of 5003001, myAb 0, 1 and 2 give 1, 3 and 5, the units
            // digit of each group.
            if (myTestId / 15 == 1)
            {
                uint temp = this._Soten[myTestId, 1];
                for (int i = 0; i < myAb; ++i) { temp = temp / 1000; }
                return Convert.ToInt32(temp % 10);
            }
            else if (sentaku == true)
            {
                uint temp = this._Soten[myTestId, 1];
                for (int i = 0; i < myAb; ++i) { temp = temp / 1000; }
                return Convert.ToInt32(temp % 10);
            }
            return 0;
        }
        /// <summary>
        /// 得点を取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myTestId">テスト（0～14）</param>
        /// <returns>得点</returns>
        public int GetSoten(int myAb, int myTestId)
        {
            // Returns the whole three-digit group from column 0, with no selection check. For
            // 45078090, myAb 0, 1 and 2 give 90, 78 and 45.
            uint temp = this._Soten[myTestId, 0];
            for (int i = 0; i < myAb; ++i) { temp = temp / 1000; }
            return Convert.ToInt32(temp % 1000);
        }
        /// <summary>
        /// 評価の基礎データを取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>評価の基礎データ</returns>
        public int GetHyokaKiso(int myAb, int myGakki)
        {
            if (sentaku == true)
            {
                uint temp = this._Hyoka[myGakki, 0];
                for (int i = 0; i < myAb; ++i) { temp = temp / 1000; }
                return Convert.ToInt32(temp % 10);
            }
            return 0;
        }
        /// <summary>
        /// 評価を取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>評価（0～49）</returns>
        public int GetHyoka(int myAb, int myGakki)
        {
            if (sentaku == true)
            {
                // Reads the same group as GetHyokaKiso. Dropping the units digit leaves the
                // evaluation in the tens and hundreds digits, so group 473 gives 47 here and 3
                // from GetHyokaKiso.
                uint temp = this._Hyoka[myGakki, 0];
                for (int i = 0; i < myAb; ++i) { temp = temp / 1000; }
                temp = temp / 10;
                return Convert.ToInt32(temp % 100);
            }
            return 0;
        }
        /// <summary>
        /// 結果を取得する
        /// </summary>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>結果（00=調査）</returns>
        public int GetKekka(int myGakki)
        {
            // Adds the three groups of column 1: 5012003 gives 3 + 12 + 5 = 20.
            uint temp = this._Hyoka[myGakki, 1];
            uint kekka = 0;
            for (int i = 0; i < _GakkiMax; ++i)
            {
                kekka = kekka + temp % 1000;
                temp = temp / 1000;
            }
            return Convert.ToInt32(kekka);
        }
        /// <summary>
        /// 科目別の結果を取得する
        /// </summary>
        /// <param name="myAb">a,b,c（0～2）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>結果（00=調査）</returns>
        public int GetKekka(int myAb, int myGakki)
        {
            // Returns one group of the value that GetKekka(myGakki) sums, so the three per-subject
            // results add up to that total.
            uint temp = this._Hyoka[myGakki, 1];
            for (int i = 0; i < myAb; i++)
            {
                temp = temp / 1000;
            }
            return Convert.ToInt32(temp % 1000);
        }
    }
}
