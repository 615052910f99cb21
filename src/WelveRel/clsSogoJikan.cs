using System;

namespace WelveRel
{
    /// <summary>
    /// One class of up to 45 students. Per-term values are packed three digits per term, with term
    /// 0 lowest.
    /// </summary>
    [Serializable]
    public class clsSogoJikan
    {
        /// <summary>
        /// 生徒の数
        /// </summary>
        private const int _StudentMax = 45;
        /// <summary>
        /// 言葉による評価の科目の数
        /// </summary>
        private const int _KotobaMax = 3;
        /// <summary>
        /// 学期の数
        /// </summary>
        private const int _GakkiMax = 3;
        /// <summary>
        /// 総合単位数
        /// </summary>
        private uint _SogoTanni;
        /// <summary>
        /// 総合時間数
        /// </summary>
        private uint _SogoJikan;
        /// <summary>
        /// 総合評価
        /// </summary>
        private uint[,] _SogoHyoka = new uint[_StudentMax, 2];
        /// <summary>
        /// 言葉1-3の単位数
        /// </summary>
        private uint[] _KotobaTanni = new uint[_KotobaMax];
        /// <summary>
        /// 言葉1-3の時間数
        /// </summary>
        private uint[] _KotobaJikan = new uint[_KotobaMax];
        /// <summary>
        /// 言葉1-3の基礎データ
        /// </summary>
        private uint[,,] _KotobaKiso = new uint[_KotobaMax, _StudentMax, 3];
        /// <summary>
        /// 言葉1-3の文章
        /// </summary>
        private string[,,] _KotobaHyoka = new string[_KotobaMax, _StudentMax, 3];

        public clsSogoJikan()
        {
            for (int i = 0; i < _StudentMax; i++)
            {
                // _SogoHyoka column 0 holds basic data and ratings, and column 1 holds results.
                for (int j = 0; j < 2; j++) { _SogoHyoka[i, j] = 0; }
                // Both inner loops run to 3, which matches the first and third dimensions of
                // _KotobaKiso, so every cell is zeroed.
                for (int j = 0; j < _KotobaMax; j++) for (int k = 0; k < _GakkiMax; k++) { _KotobaKiso[k, i, j] = 0; }
            }
        }
        /// <summary>
        /// 総合単位数
        /// </summary>
        public int sogoTanni { get { return Convert.ToInt32(_SogoTanni % 10); } }
        /// <summary>
        /// 総合時間数
        /// </summary>
        /// <param name="myGakki">学期（0=後,1=前,2=年）</param>
        /// <returns>総合時間数</returns>
        public int GetSogoJikan(int myGakki)
        {
            // Example: 070035035 gives term 0 → 35, term 1 → 35, term 2 → 70.
            uint temp = this._SogoJikan;
            for (int i = 0; i < myGakki; i++) { temp = temp / 1000; }
            return Convert.ToInt32(temp % 1000);
        }
        /// <summary>
        /// 基礎データを取得する
        /// </summary>
        /// <param name="myBan">生徒番号（0～44）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns></returns>
        public int GetSogoHyokaKiso(int myBan, int myGakki)
        {
            // The ones digit of the term's three-digit group is the basic data. Example: group 452
            // gives 2.
            uint temp = this._SogoHyoka[myBan, 0];
            for (int i = 0; i < myGakki; ++i) { temp = temp / 1000; }
            return Convert.ToInt32(temp % 10);
        }
        /// <summary>
        /// 総合評価を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号（0～44）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>総合評価（0～49）</returns>
        public int GetSogoHyoka(int myBan, int myGakki)
        {
            // The upper two digits of the term's group are the rating. Example: group 452 gives
            // 45.
            uint temp = this._SogoHyoka[myBan, 0];
            for (int i = 0; i < myGakki; ++i) { temp = temp / 1000; }
            temp = temp / 10;
            return Convert.ToInt32(temp % 100);
        }
        /// <summary>
        /// 結果を計算する
        /// </summary>
        /// <param name="myBan">生徒の番号</param>
        /// <returns>000=調査</returns>
        public int GetSogoKekka(int myBan)
        {
            // Adds all three term groups. Example: 001000002 gives 3. The total can exceed 999.
            uint temp = this._SogoHyoka[myBan, 1];
            uint kekka = 0;
            for (int i = 0; i < _GakkiMax; ++i)
            {
                kekka = kekka + temp % 1000;
                temp = temp / 1000;
            }
            return Convert.ToInt32(kekka);
        }
        /// <summary>
        /// 結果を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号（0～44）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>結果（000=調査）</returns>
        public int GetSogoKekka(int myBan, int myGakki)
        {
            uint temp = this._SogoHyoka[myBan, 1];
            for (int i = 0; i < myGakki; i++) { temp = temp / 1000; }
            return Convert.ToInt32(temp % 1000);
        }
        /// <summary>
        /// 言葉1-3基礎データを取得する
        /// </summary>
        /// <param name="myKamoku">科目（0～2）</param>
        /// <param name="myBan">生徒（0～44）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>言葉1-3基礎データ</returns>
        public int GetKotobaHyokaKiso(int myKamoku, int myBan, int myGakki) { return Convert.ToInt32(this._KotobaKiso[myKamoku, myBan, myGakki] % 10); }
        /// <summary>
        /// 言葉1-3文章を取得する
        /// </summary>
        /// <param name="myKamoku">科目（0～2）</param>
        /// <param name="myBan">生徒（0～44）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>言葉1-3文章</returns>
        public string GetKotobaHyoka(int myKamoku, int myBan, int myGakki) { return _KotobaHyoka[myKamoku, myBan, myGakki]; }
        /// <summary>
        /// 言葉1-3出欠結果を取得する
        /// </summary>
        /// <param name="myKamoku">科目（0～2）</param>
        /// <param name="myBan">生徒（0～44）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>言葉1-3出欠結果</returns>
        public int GetKotobaKekka(int myKamoku, int myBan, int myGakki) { return Convert.ToInt32(this._KotobaKiso[myKamoku, myBan, myGakki] / 10000); }
        /// <summary>
        /// 言葉1-3の単位数
        /// </summary>
        /// <param name="myKamoku">科目（0～2）</param>
        /// <returns>言葉1-3単位数</returns>
        public int GetKotobaTanni(int myKamoku) { return Convert.ToInt32(this._KotobaTanni[myKamoku] % 10); }
        /// <summary>
        /// 言葉1-3の時間数
        /// </summary>
        /// <param name="myKamoku">科目（0～2）</param>
        /// <param name="myGakki">学期（0～2）</param>
        /// <returns>言葉1-3時間数</returns>
        public int GetKotobaJikan(int myKamoku, int myGakki)
        {
            // Same three-digit-per-term layout as _SogoJikan, with term 0 lowest.
            uint temp = this._KotobaJikan[myKamoku];
            for (int i = 0; i < myGakki; ++i) { temp = temp / 1000; }
            return Convert.ToInt32(temp % 1000);
        }
    }
}
