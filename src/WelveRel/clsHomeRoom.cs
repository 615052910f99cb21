using System;

namespace WelveRel
{
    /// <summary>
    /// One homeroom of up to 45 students. Every array is indexed by student number first.
    /// </summary>
    [Serializable]
    public class clsHomeRoom
    {
        /// <summary>
        /// 欠時の日数の個数
        /// </summary>
        private const int _ShuketuMax = 6;
        /// <summary>
        /// 欠時の日数の種類
        /// </summary>
        private const int _KetuDayMax = 5;
        /// <summary>
        /// 学期の個数
        /// </summary>
        private const int _GakkiMax = 3;
        /// <summary>
        /// クラスにいる生徒の数
        /// </summary>
        private const int _KumiNinMax = 45;
        /// <summary>
        /// 日数
        /// </summary>
        private uint[,] _Days;
        /// <summary>
        /// 前学期と後学期のコメント
        /// </summary>
        private string[,,] _Biko;
        /// <summary>
        /// 生徒の欠時データ
        /// </summary>
        private uint[,] _StudentKetu = new uint[45, 366];
        /// <summary>
        /// その他の欠時の内容
        /// </summary>
        private string[,] _KetuAnother = new string[_KumiNinMax, 366];
        /// <summary>
        /// 生徒の系統データ
        /// </summary>
        private uint[] _StudentKeito = new uint[45];

        public clsHomeRoom()
        {
            // The k * 2 + j loop covers all six _Days columns, 0 to 5. Strings are set to "" so
            // the getters return empty text rather than null.
            this._Days = new uint[_KumiNinMax, 6];
            this._Biko = new string[_KumiNinMax, 3, 2];
            for (int i = 0; i < _KumiNinMax; ++i)
            {
                for (int j = 0; j < 2; ++j) { for (int k = 0; k < _GakkiMax; ++k) { this._Days[i, k * 2 + j] = 0; this._Biko[i, k, j] = ""; } }
                // 366 slots per student, one per day including a leap day.
                for (int j = 0; j < 366; ++j) { this._StudentKetu[i, j] = 0; this._KetuAnother[i, j] = ""; }
            }
        }
        /// <summary>
        /// 日数を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号</param>
        /// <param name="myGakki">学期</param>
        /// <param name="myDays">日数</param>
        /// <returns>日数</returns>
        public int GetNichi(int myBan, int myGakki, int myDays)
        {
            // Each _Days cell packs three terms of three digits each, with term 0 lowest. Example:
            // 045060058 gives term 0 → 58, term 1 → 60, term 2 → 45.
            uint temp = _Days[myBan, myDays];
            for (int i = 0; i < myGakki; ++i) { temp = temp / 1000; }
            return Convert.ToInt32(temp % 1000);
        }
        /// <summary>
        /// 所見コメントを取得する
        /// </summary>
        /// <param name="myBan">生徒の番号</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <param name="myFlag">表示／印刷</param>
        /// <returns>所見コメント</returns>
        public string GetComment(int myBan, int myGakki, int myFlag) { return _Biko[myBan, myGakki, myFlag]; }
        /// <summary>
        /// 欠時を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号</param>
        /// <param name="myFlag">有／無</param>
        /// <param name="myNichi">日付</param>
        /// <returns>有／無</returns>
        public bool GetKetu(int myBan, int myFlag, int myNichi)
        {
            uint temp;
            temp = this._StudentKetu[myBan, myNichi];
            // Each of the lowest five digits is one flag chosen by myFlag, and any non-zero digit
            // counts as true. Digits from 100000 up hold the reason id read by GetKetuRiyuId.
            // Example: 2300101 has reason 23, with flags 0 and 2 set.
            for (int i = 0; i < myFlag; i++) { temp = temp / 10; }
            if ((temp % 10) == 0) { return false; }
            return true;
        }
        /// <summary>
        /// 欠時理由を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号</param>
        /// <param name="myNichi">日付</param>
        /// <returns>欠時理由（00～29）</returns>
        public int GetKetuRiyuId(int myBan, int myNichi) { return Convert.ToInt32(_StudentKetu[myBan, myNichi] / 100000); }
        /// <summary>
        /// その他の欠時を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号</param>
        /// <param name="myNichi">日付</param>
        /// <returns>その他の欠時</returns>
        public string GetKetuAnother(int myBan, int myNichi) { return _KetuAnother[myBan, myNichi]; }
        /// <summary>
        /// 希望系統を取得する
        /// </summary>
        /// <param name="myId">生徒の番号（0～44）</param>
        /// <param name="myShibo">希望（0～２）</param>
        /// <returns>希望系統（0～19）</returns>
        public int GetShibo(int myId, int myShibo)
        {
            // Two digits per choice, with choice 0 lowest. Example: 150302 gives choice 0 → 2,
            // choice 1 → 3, choice 2 → 15.
            uint temp = this._StudentKeito[myId];
            for (int i = 0; i < myShibo; i++) { temp = temp / 100; }
            return Convert.ToInt32(temp % 100);
        }
    }
}
