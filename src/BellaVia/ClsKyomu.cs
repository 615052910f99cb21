/*
 * Stores test scores and test-day settings for each student row across fifteen test columns. Each
 * column packs three tests whose ids differ by 15. A score cell holds three 3-digit values, and a
 * day entry holds three groups made of one view-flag digit plus a two-digit day. Ids 0–14 use the
 * highest group, 15–29 the middle one and 30 and up the lowest. Getters pick the group by myTestId
 * / 15 and the column by myTestId % 15, and setters keep the other groups' digits.
 */
using System;

namespace BellaVia {
  [Serializable]
  class ClsKyomu : DocDocument {
    // テスト関係データ
    private uint[,] _TestData = new uint[_MaxKumiNin * _MaxKumi, 5 * 3];
    // テスト日付
    private uint[] _TestDay = new uint[5 * 3];

    // コンストラクタ
    public ClsKyomu() {
      for (int j = 0; j < 5 * 3; j++) {
        // デフォルトのテスト日
        _TestDay[j] = Convert.ToUInt32(((j + 100) * 1000 + (j + 115)) * 1000 + (j + 130));
        // テストデータの初期値
        for (int i = 0; i < _MaxKumiNin; i++) {
          for (int k = 0; k < _MaxKumi; k++) {
            // Rows are grouped by class, so class k's students start at row k × _MaxKumiNin.
            _TestData[k * _MaxKumiNin + i, j] = 0;
          }
        }
      }
    }

    public int GetTestStart(int myTestId) {
      uint date;
      // Shifting the group to the low end and taking % 100 keeps only its two day digits, so group
      // 115 yields 15.
      if ((myTestId / 15) == 0) {
        date = _TestDay[myTestId % 15] / 1000000;
      }
      else if ((myTestId / 15) == 1) {
        date = _TestDay[myTestId % 15] / 1000;
      }
      else {
        date = _TestDay[myTestId % 15];
      }
      return Convert.ToInt32(date % 100);
    }
    public void SetTestStart(int myTestId, int newDate) {
      uint d1, d2, d3;
      switch (myTestId / 15) {
        case 0:
          // d1 keeps the view digit and everything above it, and d2 keeps the two lower groups, so
          // newDate must be 0–99.
          d1 = _TestDay[myTestId % 15] / 100000000;
          d2 = _TestDay[myTestId % 15] % 1000000;
          _TestDay[myTestId % 15] = d1 * 100000000 + Convert.ToUInt32(newDate)
            * 1000000 + d2;
          break;
        case 1:
          d1 = _TestDay[myTestId % 15] / 100000;
          d2 = _TestDay[myTestId % 15] % 1000;
          _TestDay[myTestId % 15] = d1 * 100000 + Convert.ToUInt32(newDate)
            * 1000 + d2;
          break;
        default:
          d1 = _TestDay[myTestId % 15] / 100;
          _TestDay[myTestId % 15] = d1 * 100 + Convert.ToUInt32(newDate);
          break;
      }

    }

    public bool GetTestView(int myTestId) {
      uint d1;
      if ((myTestId / 15) == 0) {
        d1 = _TestDay[myTestId % 15] / 1000000;
      }
      else if ((myTestId / 15) == 1) {
        d1 = _TestDay[myTestId % 15] / 1000;
      }
      else {
        d1 = _TestDay[myTestId % 15];
      }
      d1 = d1 / 100;
      // Any nonzero view digit reads as true; SetTestView writes only 1 or 0.
      if (d1 % 10 == 0) {
        return false;
      }
      else {
        return true;
      }
    }
    public void SetTestView(int myTestId, bool newFlag) {
      uint d1, d2;
      switch (myTestId / 15) {
        case 0:
          // For group 0, anything above 10^8 is dropped and 1 or 0 is written there.
          d2 = _TestDay[myTestId % 15] % 100000000;
          if (newFlag) {
            _TestDay[myTestId % 15] = 100000000 + d2;
          }
          else {
            _TestDay[myTestId % 15] = d2;
          }
          break;
        case 1:
          d1 = _TestDay[myTestId % 15] / 1000000;
          d2 = _TestDay[myTestId % 15] % 100000;
          if (newFlag) {
            _TestDay[myTestId % 15] = d1 * 1000000 + 100000 + d2;
          }
          else {
            _TestDay[myTestId % 15] = d1 * 1000000 + d2;
          }
          break;
        default:
          d1 = _TestDay[myTestId % 15] / 1000;
          d2 = _TestDay[myTestId % 15] % 100;
          if (newFlag) {
            _TestDay[myTestId % 15] = d1 * 1000 + 100 + d2;
          }
          else {
            _TestDay[myTestId % 15] = d1 * 1000 + d2;
          }
          break;
      }
    }

    public int GetTestData(int myStudentId, int myTestId) {
      // A cell of 12345678 gives test 0 → 12, test 15 → 345 and test 30 → 678.
      uint d = _TestData[myStudentId, myTestId % 15];
      if (myTestId < 15) {
        d = d / 1000000;
      }
      else if (myTestId < 30) {
        d = d / 1000;
      }
      return Convert.ToInt32(d % 1000);
    }
    public void SetTestData(int myStudentId, int myTestId, int newData) {
      // The other two values are read back and the cell is rebuilt, so SetTestData(s, 15, 7) on
      // 12345678 gives 12007678; newData above 999 spills into the neighbouring test's digits.
      uint[] nd = new uint[3];
      for (int i = 0; i < 3; i++) {
        if (myTestId / 15 == i) {
          nd[i] = Convert.ToUInt32(newData);
        }
        else {
          nd[i] = Convert.ToUInt32(GetTestData(myStudentId, i * 15 + myTestId % 15));
        }
      }
      _TestData[myStudentId, myTestId % 15] = 0;
      for (int i = 0; i < 3; i++) {
        _TestData[myStudentId, myTestId % 15]
          = _TestData[myStudentId, myTestId % 15] * 1000 + nd[i];
      }
    }
  }
}
