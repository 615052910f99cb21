/*
 * Holds grade-level settings and fixed name tables, and decodes packed unsigned integers into
 * small values. _Nen packs several decimal fields into one number: the low four digits are the
 * school year, the fifth digit from the right is the grade, and the seventh is a code that
 * GetHyokaDankai splits per term. _RuikeiId stores one decimal digit per class, and GetRuikeiId's
 * result can be passed to GetRuikeiName. The other getters index fixed tables directly, where a
 * boolean picks the long name (true) or the short name (false); an index outside a table throws
 * IndexOutOfRangeException.
 */
using System;

namespace WelveRel
{
    /// <summary>
    /// Marks the class for runtime serialization, so every instance field, including the packed
    /// digit fields and the name tables, is part of its serialized form.
    /// </summary>
    [Serializable]
    class clsGakunen
    {
        #region 定数
        /// <summary>
        /// 最大クラス値（=9）
        /// </summary>
        private const int _KumiMax = 9;
        /// <summary>
        /// 最大講座値（=11）
        /// </summary>
        private const int _KyokaMax = 11;
        /// <summary>
        /// 最大理型値（=9）
        /// </summary>
        private const int _RuikeiMax = 9;
        /// <summary>
        /// 最大テスト値（=15）
        /// </summary>
        private const int _TestMax = 15;
        /// <summary>
        /// 欠時理由値（=30）
        /// </summary>
        private const int _KetuRiyuMax = 30;
        /// <summary>
        /// 言葉による評価名の個数（=3）
        /// </summary>
        private const int _KotobaNameMax = 3;
        /// <summary>
        /// 言葉による評価数（=405）
        /// </summary>
        private const int _KotobaHyokaMax = 405;
        #endregion

        #region メンバ変数
        /// <summary>
        /// 年度
        /// </summary>
        private uint _Nen;
        /// <summary>
        /// 高1進路の系統名
        /// </summary>
        private string[] _PassWord = { "", "" };
        /// <summary>
        /// 理型名
        /// </summary>
        private string[] _RuikeiName = { "学年", "理型", "文型", "", "", "", "", "", "" };
        /// <summary>
        /// 理型
        /// </summary>
        private uint _RuikeiId;
        /// <summary>
        /// テスト名
        /// </summary>
        private string[,] _TestName =
  {
    { "第1回課題テスト",   "1課"},
    { "第2回課題テスト",   "2課"},
    { "第3回課題テスト",   "3課"},
    { "第4回課題テスト",   "4課"},
    { "第5回課題テスト",   "5課"},
    { "1学期中間考査",     "1中"},
    { "1学期期末考査",     "1末"},
    { "2学期中間考査",     "2中"},
    { "2学期期末考査",     "2末"},
    {   "学年末考査",       "学末"},
    { "第1回一斉テスト",   "1斉"},
    { "第2回一斉テスト",   "2斉"},
    { "第3回一斉テスト",   "3斉"},
    { "第4回一斉テスト",   "4斉"},
    { "第5回一斉テスト",   "5斉"},
    { "第1回実力考査",     "1実"},
    { "第2回実力考査",     "2実"},
    { "第3回実力考査",     "3実"},
    { "第4回実力考査",     "4実"},
    { "第5回実力考査",     "5実"},
    { "第1回学力テスト",   "1学"},
    { "第2回学力テスト",   "2学"},
    { "第3回学力テスト",   "3学"},
    { "第4回学力テスト",   "4学"},
    { "第5回学力テスト",   "5学"},
    { "第1回標準テスト",   "1標"},
    { "第2回標準テスト",   "2標"},
    { "第3回標準テスト",   "3標"},
    { "第4回標準テスト",   "4標"},
    { "第5回標準テスト",   "5標"},
  };
        /// <summary>
        /// 講座名
        /// </summary>
        private string[,] _KyokaName =
  {
    { "国語",      "国語"},
    { "地理歴史",  "地歴"},
    { "公民",      "公民"},
    { "数学",      "数学"},
    { "理科",      "理科"},
    { "保健体育",  "保体"},
    { "芸術",      "芸術"},
    { "外国語",    "外語"},
    { "家庭",      "家庭"},
    { "情報",      "情報"},
    { "専門",      "専門"},
  };
        /// <summary>
        /// 欠時の理由
        /// </summary>
        private string[] _KetuRiyu = new string[_KetuRiyuMax];
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Sets the default state: _Nen holds only the current year, so Gakunen and GetHyokaDankai
        /// return 0 until the packed value carries more digits, and _RuikeiId 0 makes every class
        /// read as ruikei 0.
        /// </summary>
        public clsGakunen()
        {
            // Year % 10000 keeps the value inside the four low digits; for a year such as 2024,
            // _Nen is 2024, Nendo returns 2024 and Gakunen returns 2024 / 10000 % 10 = 0.
            this._Nen = Convert.ToUInt32(DateTime.Now.Year % 10000);
            this._RuikeiId = 0;

            // Fills the 30-entry reason table in index order; GetKetuRiyu returns these by index 0
            // to 29.
            this._KetuRiyu[0] = "風邪";
            this._KetuRiyu[1] = "発熱";
            this._KetuRiyu[2] = "体調不良";
            this._KetuRiyu[3] = "頭痛";
            this._KetuRiyu[4] = "腹痛";
            this._KetuRiyu[5] = "腰痛";
            this._KetuRiyu[6] = "けが";
            this._KetuRiyu[7] = "悪心";
            this._KetuRiyu[8] = "吐気";
            this._KetuRiyu[9] = "通院";
            this._KetuRiyu[10] = "入院";
            // _KyokaMax is 11, so this fills index 11, between entries 10 and 12.
            this._KetuRiyu[_KyokaMax] = "寝坊";
            this._KetuRiyu[12] = "私事都合";
            this._KetuRiyu[13] = "不注意";
            this._KetuRiyu[14] = "パンク";
            // _TestMax is 15, so this fills index 15.
            this._KetuRiyu[_TestMax] = "乗遅れ";
            this._KetuRiyu[16] = "交通渋滞";
            this._KetuRiyu[17] = "交通途絶";
            this._KetuRiyu[18] = "事故";
            this._KetuRiyu[19] = "忌引";
            this._KetuRiyu[20] = "受験";
            this._KetuRiyu[21] = "インフルエンザ";
            // Indexes 22 to 29 get numbered placeholders: i = 22 gives the suffix "23" and i = 29
            // gives "30". Every number here already has two digits, so PadLeft(2) adds no space.
            for (int i = 22; i < _KetuRiyuMax; i++) { this._KetuRiyu[i] = "理由" + Convert.ToString(i + 1).PadLeft(2); }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 学校
        /// </summary>
        public string PassSchool { get { return this._PassWord[0]; } }
        /// <summary>
        /// 高1の系統
        /// </summary>
        public string PassWord { get { return this._PassWord[1]; } }
        /// <summary>
        /// 学年
        /// </summary>
        /// <returns>学年</returns>
        public int Gakunen { get { return Convert.ToInt32(this._Nen / 10000 % 10); } }
        /// <summary>
        /// 年度
        /// </summary>
        /// <returns>年度</returns>
        public int Nendo { get { return Convert.ToInt32(this._Nen % 10000); } }
        /// <summary>
        /// 評価の段階
        /// </summary>
        /// <param name="myGakki">学期</param>
        /// <returns>評価段階</returns>
        public int GetHyokaDankai(int myGakki)
        {
            // The seventh digit from the right of _Nen holds the code; for _Nen = 3012024, 3012024
            // / 1000000 = 3 and 3 % 10 = 3.
            uint dankai = _Nen / 1000000;
            dankai = dankai % 10;
            // Term 0 takes the code's low bit and term 1 the code divided by two: code 3 gives 1
            // and 1, code 2 gives 0 and 1, code 1 gives 1 and 0. Any other term returns 0.
            switch (myGakki)
            {
                case 0: dankai = dankai % 2; break;
                case 1: dankai = dankai / 2; break;
                default:dankai=0;break;
            }
            return Convert.ToInt32(dankai);
        }
        /// <summary>
        /// 理型を取得する
        /// </summary>
        /// <param name="myKumi">クラス（0～8）</param>
        /// <returns>理型（0～8）</returns>
        public int GetRuikeiId(int myKumi)
        {
            // Each class owns one decimal digit of _RuikeiId, class 0 in the units place, and the
            // loop shifts right once per class. For _RuikeiId = 210, class 0 gives 0, class 1
            // gives 1 and class 2 gives 2. A zero or negative myKumi skips the loop and returns
            // the units digit. Class 10 and above shift past every stored digit and return 0.
            uint temp = this._RuikeiId;
            for (uint i = 0; (int)i < myKumi; i++)
            {
                temp = temp / 10;
            }
            // The digit can be 0 to 9, while _RuikeiName has nine entries (0 to 8), so a 9 passed
            // on to GetRuikeiName throws IndexOutOfRangeException.
            return Convert.ToInt32(temp % 10);
        }
        /// <summary>
        /// 理型名を取得する
        /// </summary>
        /// <param name="myRuikeiId">理型</param>
        /// <returns>理型名</returns>
        public string GetRuikeiName(int myRuikeiId) { return this._RuikeiName[myRuikeiId]; }
        /// <summary>
        /// テスト名を取得する
        /// </summary>
        /// <param name="myTestId">テスト</param>
        /// <param name="myFlag">表示／印刷</param>
        /// <returns>テスト名</returns>
        public string GetTestName(int myTestId, bool myFlag)
        {
            // myFlag true returns column 0, the long test name, and false returns column 1, the
            // short label. The table has 30 rows, so valid ids are 0 to 29.
            if (myFlag)
            {
                return this._TestName[myTestId, 0];
            }
            return this._TestName[myTestId, 1];
        }
        /// <summary>
        /// 講座名を取得する
        /// </summary>
        /// <param name="myKyokaId">講座</param>
        /// <param name="myFlag">表示／印刷</param>
        /// <returns>講座名</returns>
        public string GetKyokaName(int myKyokaId, bool myFlag)
        {
            // Same long/short choice over the 11-row subject table, ids 0 to 10.
            if (myFlag)
            {
                return this._KyokaName[myKyokaId, 0];
            }
            return this._KyokaName[myKyokaId, 1];
        }
        /// <summary>
        /// 欠時の理由を取得する
        /// </summary>
        /// <param name="myKetuId">欠時の理由（0～29）</param>
        /// <returns>欠時の理由</returns>
        public string GetKetuRiyu(int myKetuId) { return this._KetuRiyu[myKetuId]; }
        #endregion
        /// <summary>
        /// 言葉による評価
        /// </summary>
        private string[,] _KotobaName =
  {
    { "言葉による評価1",   "言葉1"},
    { "言葉による評価2",   "言葉2"},
    { "言葉による評価3",   "言葉3"},
  };
        /// <summary>
        /// 言葉による評価名を取得する
        /// </summary>
        /// <param name="myKotobaId">言葉ID</param>
        /// <param name="myFlag">表示／印刷</param>
        /// <returns>言葉による評価名</returns>
        public string GetKotobaName(int myKotobaId, bool myFlag)
        {
            // Same long/short choice over the three evaluation names, ids 0 to 2.
            if (myFlag)
            {
                return this._KotobaName[myKotobaId, 0];
            }
            return this._KotobaName[myKotobaId, 1];
        }
    }
}
