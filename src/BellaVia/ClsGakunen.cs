/*
 * Holds one year's settings as a serializable document. It keeps two password strings, one packed
 * number for school year, grade and two evaluation stages, and a packed set of per-class type
 * numbers. It also keeps editable name tables for types, tests, subjects, absence reasons, word
 * evaluations and the three evaluation viewpoints. Numeric settings live as decimal digits inside
 * single uint fields, so each setter keeps the neighbouring digits and writes the whole number
 * back. Name-table setters trim their input before storing it at the given index.
 */
using System;

namespace BellaVia {
  /// <summary>
  /// Layout of _Nen: digits 0–3 are Nendo, digit 4 is Gakunen, and digit 6 holds both evaluation
  /// stages, so 1031234 reads as Nendo 1234, Gakunen 3 and stage digit 1.
  /// </summary>
  [Serializable]
  class ClsGakunen : DocDocument {
    // パスワード（必須文字列数２）
    private String[] _PassWord = { "", "" };

    // 年度、学年および評価段階
    private uint _Nen;

    // 組ごとの類型番号（各１桁）
    private uint _RuikeiId;

    // 類型名称（必須文字列数９）
    private String[] _RuikeiName = { "学年", "理型", "文型", "", "", "", "", "", "" };

    // テスト名称（必須文字列数３０）
    private String[,] _TestName = { 
      {"第1回課題テスト","1課"},
      {"第2回課題テスト","2課"},
      {"第3回課題テスト","3課"},
      {"第4回課題テスト","4課"},
      {"第5回課題テスト","5課"},
      {"1学期中間考査","1中"},
      {"1学期期末考査","1末"},
      {"2学期中間考査","2中"},
      {"2学期期末考査","2末"},
      {"学年末考査","学末"},
      {"第1回一斉テスト","1斉"},
      {"第2回一斉テスト","2斉"},
      {"第3回一斉テスト","3斉"},
      {"第4回一斉テスト","4斉"},
      {"第5回一斉テスト","5斉"},
      {"第1回実力考査","1実"},
      {"第2回実力考査","2実"},
      {"第3回実力考査","3実"},
      {"第4回実力考査","4実"},
      {"第5回実力考査","5実"},
      {"第1回学力テスト","1学"},
      {"第2回学力テスト","2学"},
      {"第3回学力テスト","3学"},
      {"第4回学力テスト","4学"},
      {"第5回学力テスト","5学"},
      {"第1回標準テスト","1標"},
      {"第2回標準テスト","2標"},
      {"第3回標準テスト","3標"},
      {"第4回標準テスト","4標"},
      {"第5回標準テスト","5標"}};

    // 教科名総称（必須文字列数１９）
    private String[,] _KyokaName = {
      {"国語","国語"},
      {"地理歴史","地歴"},
      {"公民","公民"},
      {"数学","数学"},
      {"理科","理科"},
      {"保健体育","保体"},
      {"芸術","芸術"},
      {"外国語","外語"},
      {"家庭","家庭"},
      {"情報","情報"},
      {"専門１","専１"},
      {"専門２","専２"},
      {"専門３","専３"},
      {"専門４","専４"},
      {"専門５","専５"},
      {"専門６","専６"},
      {"専門７","専７"},
      {"専門８","専８"},
      {"専門９","専９"}};
    // 欠席理由（必須文字列数３０）
    private String[] _KetuRiyu = new String[] {
      "風邪",   //1
      "発熱",   //2
       "体調不良",       //3
      "頭痛",   //4
      "腹痛",   //5
      "腰痛",   //6
      "けが",   //7
      "悪心",   //8
      "吐気",   //9
      "通院",   //10
      "入院",   //11
       "寝坊",            //12
      "私事都合",       //13
      "不注意",   //14
      "パンク",   //15
      "乗遅れ",   //16
       "交通渋滞",       //17
      "交通途絶",       //18
      "事故",   //19
      "忌引",   //20
      "受験",   //21
      "インフルエンザ",   //22
      "理由23", //23
      "理由24", //24
      "理由25", //25
      "理由26", //26
      "理由27", //27
      "理由28", //28
      "理由29", //29
      "理由30", //30
    };

    // 言葉（必須文字列数３）
    private String[,] _KotobaName = {
      {"言葉による評価１","言１"},
      {"言葉による評価２","言２"},
      {"言葉による評価３","言３"}};
    // ３観点別評価
    private String[,] _Kantenbetu = {
      {"知識・技能","知識","知識","・","技能","","平均"},
      {"思考力・判断力・表現力等","思考","思考力","判断力","表現力","等","平均"},
      {"主体的に学習に取り組む態度","態度","主体的に","学習に","取り組む","態度","平均"}};

    // コンストラクタ
    public ClsGakunen() {
      // The modulo keeps the year within the four low digits that Nendo reads, and the grade and
      // stage digits start at 0.
      _Nen = Convert.ToUInt32(DateTime.Now.Year % 10000);
      _RuikeiId = 0;
      // Index 0 is reason 1 in the numbering beside the field, so a stored index is the reason
      // number minus one.
      _KetuRiyu[0] = "風邪";
      _KetuRiyu[1] = "発熱";
      _KetuRiyu[2] = "体調不良";
      _KetuRiyu[3] = "頭痛";
      _KetuRiyu[4] = "腹痛";
      _KetuRiyu[5] = "腰痛";
      _KetuRiyu[6] = "けが";
      _KetuRiyu[7] = "悪心";
      _KetuRiyu[8] = "吐気";
      _KetuRiyu[9] = "通院";
      _KetuRiyu[10] = "入院";
      _KetuRiyu[11] = "寝坊";
      _KetuRiyu[12] = "私事都合";
      _KetuRiyu[13] = "不注意";
      _KetuRiyu[14] = "パンク";
      _KetuRiyu[15] = "乗遅れ";
      _KetuRiyu[16] = "交通渋滞";
      _KetuRiyu[17] = "交通途絶";
      _KetuRiyu[18] = "事故";
      _KetuRiyu[19] = "忌引";
      _KetuRiyu[20] = "受験";
      _KetuRiyu[21] = "インフルエンザ";
      // Indices 22–29 get "理由" plus the 1-based number, so i = 22 gives "理由23"; every number from
      // 23 to 30 has two digits, so PadLeft(2) adds no space.
      for (int i = 22; i < 30; i++) {
        _KetuRiyu[i] = "理由" + Convert.ToString(i + 1).PadLeft(2);
      }
    }

    //
    // パブリックメソッド
    //
    public string FilePassSchool {
      // Index 0 of _PassWord; unlike the name tables, the value is stored without trimming.
      get { return _PassWord[0]; }
      set { _PassWord[0] = value; }
    }
    public string FilePassWord {
      // Index 1 of _PassWord, stored as given.
      get { return _PassWord[1]; }
      set { _PassWord[1] = value; }
    }

    public int Gakunen {
      // Grade is the single digit at 10^4: 1031234 / 10000 = 103, and 103 % 10 = 3.
      get { return Convert.ToInt32((_Nen / 10000) %10); }
      set {
        // d1 keeps every digit from 10^5 up and d2 the four year digits, so only the grade digit
        // changes; a value above 9 carries into the next digit, and a negative one makes
        // Convert.ToUInt32 throw OverflowException.
        uint d1 = _Nen / 100000;
        uint d2 = _Nen % 10000;
        _Nen = d1 * 100000 + Convert.ToUInt32(value) * 10000 + d2;
      }
    }
    public int Nendo {
      get { return Convert.ToInt32(_Nen % 10000); }
      set {
        // Everything from 10^4 up is kept and the value is added, so only 0–9999 leaves the grade
        // and stage digits intact.
        uint d1 = _Nen / 10000;
        _Nen = d1 * 10000 + Convert.ToUInt32(value);
      }
    }

    public int GetHyokaDankai(int myGakki) {
      // Digit 6 stores first stage + 2 × second stage, so digit 5 gives 1 for gakki 0 (5 % 2) and
      // 2 for gakki 1 (5 / 2); the first stage fits 0–1 and the second 0–4.
      uint d = _Nen / 1000000;
      d = d % 10;
      switch (myGakki) {
        case 0:// 前期
          d = d % 2;
          break;
        case 1: // 後期
          d = d / 2;
          break;
        default:
          d = 0;
          break;
      }
      return Convert.ToInt32(d);
    }
    public void SetHyokaDankai(int myGakki, int newDankai) {
      // d1 holds the digits above 10^6, d2 those below it, and d3 the shared stage digit.
      uint d1 = _Nen / 10000000;
      uint d2 = _Nen % 1000000;
      uint d3 = _Nen / 1000000;
      d3 = d3 % 10;

      // Gakki 0 keeps the second-stage half (d3 / 2) and writes the new value low; any other
      // gakki, not only 1, keeps d3 % 2 and writes the new value doubled. For example, stage digit
      // 3 with SetHyokaDankai(0, 0) becomes 1 × 2 + 0 = 2, so gakki 1 still reads 1.
      if (myGakki == 0) {
        d3 = d3 / 2;
        _Nen = d1 * 10000000 + ((d3 *2 + Convert.ToUInt32(newDankai)) *
          1000000 + d2);
      }
      else {
        d3 = d3 % 2;
        _Nen = d1 * 10000000 + (Convert.ToUInt32(newDankai) * 2 + d3) *
          1000000 + d2;
      }

    }

    /// <summary>
    /// _RuikeiId holds one decimal digit per class, with class 0 in the ones place; 210 reads class
    /// 0 → 0, class 1 → 1, class 2 → 2.
    /// </summary>
    public int GetRuikeiId(int myKumi) {
      uint d = _RuikeiId;
      for (int i = 0; i < myKumi; i++) {
        d = d / 10;
      }
      return Convert.ToInt32(d % 10);
    }
    public void SetRuikeiId(int myKumi, int newRuikeiId) {
      // Reads all nine current digits and swaps in the new one, then rebuilds from uBangou[8] down
      // so that uBangou[0] lands in the ones place; 210 with SetRuikeiId(0, 2) becomes 212. A
      // myKumi outside 0–8 matches no slot and leaves the value unchanged.
      uint[] uBangou = new uint[9];
      for (int i = 0; i < 9; i++) {
        if (i == myKumi) {
          uBangou[i] = Convert.ToUInt32(newRuikeiId);
        }
        else {
          uBangou[i] = Convert.ToUInt32(GetRuikeiId(i));
        }
      }
      _RuikeiId = 0;
      for (int i = 0; i < 9; i++) {
        _RuikeiId = _RuikeiId * 10 + uBangou[8 - i];
      }
    }

    public String GetRuikeiName(int myRuikeiId) {
      // Valid indices are 0–8; the first three have defaults and the rest start empty.
      return _RuikeiName[myRuikeiId];
    }
    public void SetRuikeiName(int myRuikeiId, String newRuikeiName) {
      // A null name throws NullReferenceException at Trim before anything is stored.
      _RuikeiName[myRuikeiId] = newRuikeiName.Trim();
    }

    /// <summary>
    /// myFlag true selects the full name in column 0 and false the short label in column 1; ids run
    /// 0–29.
    /// </summary>
    public String GetTestName(int myTestId, bool myFlag) {
      if (myFlag) {
        return _TestName[myTestId, 0];
      }
      else {
        return _TestName[myTestId, 1];
      }
    }
    public void SetTestName(int myTestId, bool myFlag, String newTestName) {
      if (myFlag) {
        _TestName[myTestId, 0] = newTestName.Trim();
      }
      else {
        _TestName[myTestId, 1] = newTestName.Trim();
      }
    }

    /// <summary>
    /// Same column choice as GetTestName, over 19 subject rows.
    /// </summary>
    public String GetKyokaName(int myKyokaId, bool myFlag) {
      if (myFlag) {
        return _KyokaName[myKyokaId, 0];
      }
      else {
        return _KyokaName[myKyokaId, 1];
      }
    }
    public void SetKyokaName(int myKyokaId, bool myFlag, String newKyokaName) {
      if (myFlag) {
        _KyokaName[myKyokaId, 0] = newKyokaName.Trim();
      }
      else {
        _KyokaName[myKyokaId, 1] = newKyokaName.Trim();
      }
    }

    public String GetKetuRiyu(int myKetuId) {
      // Ids run 0–29, one below the reason number.
      return _KetuRiyu[myKetuId];
    }
    public void SetKetuRiyu(int myKetuId, String newKetuRiyu) {
      _KetuRiyu[myKetuId] = newKetuRiyu.Trim();
    }


    public String GetKotobaName(int myKotobaId, bool myFlag) {
      if (myFlag) {
        return _KotobaName[myKotobaId, 0];
      }
      else {
        return _KotobaName[myKotobaId, 1];
      }
    }
    public void SetKotobaName(int myKotobaId, bool myFlag, String newKotobaName) {
      if (myFlag) {
        _KotobaName[myKotobaId, 0] = newKotobaName.Trim();
      }
      else {
        _KotobaName[myKotobaId, 1] = newKotobaName.Trim();
      }
    }

    /// <summary>
    /// myFlag is a column index 0–6: 0 is the full name, 1 a short name, 2–5 the name split into
    /// pieces (some empty), and 6 a shared closing label.
    /// </summary>
    public String GetKantenName(int myKantenId, int myFlag) {
      return _Kantenbetu[myKantenId, myFlag];
    }

    public void SetKantenName(int myKantenId, int myFlag, String newKantenName) {
      _Kantenbetu[myKantenId, myFlag] = newKantenName.Trim();
    }
  }
}
