/*
 * Holds per-student records for an integrated course and three word subjects across three gakki,
 * packed into the decimal digits of uint fields. Three-digit groups store one value per gakki,
 * with gakki 0 lowest, and single digits store units and viewpoint ratings. Each _SogoHyoka row
 * uses slot 0 for grade plus base, slot 1 for results and slot 2 for viewpoint digits. Setters
 * keep the untouched digits, by reading them back or splitting them off, and rebuild the whole
 * number, so a value wider than its field spills into its neighbour.
 */
using System;

namespace BellaVia {
  [Serializable]
  public class ClsSogoJikan : DocDocument {
    // 総合の単位数
    private uint _SogoTanni;
    // 総合の授業時数
    private uint _SogoJikan;
    // 総合の評価データ
    private uint[,] _SogoHyoka = new uint[_MaxKumiNin, 3];
    // 言葉科目単位数
    private uint[] _KotobaTanni = new uint[3];
    // 言葉科目の授業時間
    private uint[] _KotobaJikan = new uint[3];
    // 言葉科目の評価データ＋言葉の結果
    private uint[,,] _KotobaKiso = new uint[3, _MaxKumiNin, 3];
    // 言葉別途への評価地の筆記内容
    private string[,,] _KotobaHyoka = new string[3, _MaxKumiNin, 3];
    // 言葉科目の各観点ごとの観点別評価
    private uint[,] _KotobaKanten = new uint[3, _MaxKumiNin];

    /// <summary>
    /// Only the numeric arrays are cleared; _KotobaHyoka entries stay null until SetKotobaHyoka
    /// stores a string.
    /// </summary>
    public ClsSogoJikan() {
      for (int i = 0; i < _MaxKumiNin; i++) {
        for (int j = 0; j < 3; j++) {
          _SogoHyoka[i, j] = 0;
          _KotobaKanten[j, i] = 0;
          for (int k = 0; k < 3; k++) {
            _KotobaKiso[k, i, j] = 0;
          }
        }
      }
    }
    //
    // パブリックプロパティー
    //

    // 総合の単位数
    public int sogoTanni {
      // Units are the ones digit, and the setter keeps the higher digits.
      get { return Convert.ToInt32(_SogoTanni % 10); }
      set {
        uint d = _SogoTanni / 10;
        _SogoTanni = d * 10 + Convert.ToUInt32(value);
      }
    }


    // 総合の授業時数
    public int GetSogoJikan(int myGakki) {
      // Each gakki step drops three digits, so 5004003 gives gakki 0 → 3, 1 → 4 and 2 → 5.
      uint d = _SogoJikan;
      for (int i = 0; i < myGakki; i++) {
        d = d / 1000;
      }
      return Convert.ToInt32(d % 1000);
    }
    public void SetSogoJikan(int myGakki, int newJikan) {
      uint[] jikan = new uint[3];
      for (int i = 0; i < 3; i++) {
        if (i == myGakki) {
          jikan[i] = Convert.ToUInt32(newJikan);
        }
        else {
          jikan[i] = Convert.ToUInt32(GetSogoJikan(i));
        }
      }
      _SogoJikan = (jikan[2] * 1000 + jikan[1]) * 1000 + jikan[0];
    }

    
    // 総合の評価データ
    public int GetSogoHyokaKiso(int myBan, int myGakki) {
      // Each gakki group is grade × 10 + base, so 375 gives base 5 and a GetSogoHyoka grade of 37;
      // the grade fits 0–99 and the base 0–9.
      uint hyoka = _SogoHyoka[myBan, 0];
      for (int i = 0; i < myGakki; i++) {
        hyoka = hyoka / 1000;
      }
      return Convert.ToInt32(hyoka % 10);
    }
    public int GetSogoHyoka(int myBan, int myGakki) {
      uint hyoka = _SogoHyoka[myBan, 0];
      for (int i = 0; i < myGakki; i++) {
        hyoka = hyoka / 1000;
      }
      hyoka = hyoka / 10;
      return Convert.ToInt32(hyoka % 100);
    }
    public void SetSogoHyoka(int myBan, int myGakki, int newHyoka, int newKiso) {
      uint[] hyoka = new uint[3];
      for (int i = 0; i < 3; i++) {
        if (i == myGakki) {
          hyoka[i] = Convert.ToUInt32(newHyoka * 10 + newKiso);
        }
        else {
          // The other gakki are rebuilt from their grade and base, then recombined with gakki 2
          // highest.
          hyoka[i] = Convert.ToUInt32(GetSogoHyoka(myBan, i) * 10 + GetSogoHyokaKiso(myBan, i));
        }
      }
      _SogoHyoka[myBan, 0] = (hyoka[2] * 1000 + hyoka[1]) * 1000 + hyoka[0];
    }

    public int GetSogoKekka(int myBan) {
      uint kekka = _SogoHyoka[myBan, 1];
      uint sum = 0;
      for (int i = 0; i < 3; i++) {
        // Sums all three gakki groups, so the total can reach 2997.
        sum += kekka % 1000;
        kekka = kekka / 1000;
      }
      return Convert.ToInt32(sum);
    }
    public int GetSogoKekka(int myBan, int myGakki) {
      uint kekka = _SogoHyoka[myBan, 1];
      for (int i = 0; i < myGakki; i++) {
        kekka = kekka / 1000;
      }
      return Convert.ToInt32(kekka % 1000);
    }
    public void SetSogoKekka(int myBan, int myGakki, int newKekka) {
      uint[] kekka = new uint[3];
      for (int i = 0; i < 3; i++) {
        if (i == myGakki) {
          kekka[i] = Convert.ToUInt32(newKekka);
        }
        else {
          kekka[i] = Convert.ToUInt32(GetSogoKekka(myBan, i));
        }
      }
      _SogoHyoka[myBan, 1] = (kekka[2] * 1000 + kekka[1]) * 1000 + kekka[0];
    }

    public int GetSogoKanten(int myBan, int myGakki, int myKanten) {
      // Each viewpoint is one digit at 10^(gakki × 3 + viewpoint), so gakki 1, viewpoint 2 sits at
      // 10^5; viewpoints 0–2 keep the gakki groups apart.
      return Convert.ToInt32(_SogoHyoka[myBan, 2] / Convert.ToUInt32(Math.Pow(10, myGakki * 3 + myKanten)) % 10);
    }
    public void SetSogoKanten(int myBan, int myGakki, int myKanten, int newKanten) {
      // kanten1 holds the digits above the target and kanten2 those below, and the new digit is
      // placed between them.
      uint kanten1 = _SogoHyoka[myBan, 2] / Convert.ToUInt32(Math.Pow(10, myGakki * 3 + myKanten + 1));
      uint kanten2 = _SogoHyoka[myBan, 2] % Convert.ToUInt32(Math.Pow(10, myGakki * 3 + myKanten));
      _SogoHyoka[myBan, 2] = (kanten1 * 10 + Convert.ToUInt32(newKanten)) * Convert.ToUInt32(Math.Pow(10, myGakki * 3 + myKanten)) + kanten2;
    }

    // 言葉科目の評価データ＋言葉の結果
    public int GetKotobaHyokaKiso(int myKamoku, int myBan, int myGakki) {
      // _KotobaKiso packs result × 10000 + base, so 120003 gives base 3 and result 12.
      return Convert.ToInt32( _KotobaKiso[myKamoku, myBan, myGakki] % 10);
    }

    public string GetKotobaHyoka(int myKamoku, int myBan, int myGakki) {
      // Returns null for an entry never set.
      return _KotobaHyoka[myKamoku, myBan, myGakki];
    }

    public void SetKotobaHyoka(int myKamoku, int myBan, int myGakki, int newKiso, string newKotoba)
    {
        // Keeps the current result and replaces the base; a null comment is stored as "".
        _KotobaKiso[myKamoku, myBan, myGakki] = Convert.ToUInt32(GetKotobaKekka(myKamoku, myBan, myGakki)) * 10000 + Convert.ToUInt32(newKiso);
        _KotobaHyoka[myKamoku, myBan, myGakki] = newKotoba ?? "";
    }
    // 言葉科目の各観点ごとの観点別評価
    public int GetKotobaKanten(int myKamoku, int myBan, int myGakki, int myKanten) {
      // Dividing by 1000 per gakki and by 10 per viewpoint reaches 10^(3 × gakki + viewpoint), the
      // same position SetKotobaKanten writes.
      uint kanten = _KotobaKanten[myKamoku, myBan];
      for (int i = 0; i < myGakki; i++) {
        kanten = kanten / 1000;
      }
      for (int i = 0; i < myKanten; i++) {
        kanten = kanten / 10;
      }
      return Convert.ToInt32(kanten % 10);
    }
    public void SetKotobaKanten(int myKamoku, int myBan, int myGakki, int myKanten, int newKanten) {
      uint kanten1 = _KotobaKanten[myKamoku, myBan] / Convert.ToUInt32(Math.Pow(10, 3 * myGakki + myKanten + 1));
      uint kanten2 = _KotobaKanten[myKamoku, myBan] % Convert.ToUInt32(Math.Pow(10, 3 * myGakki + myKanten));
      _KotobaKanten[myKamoku, myBan] = (kanten1 * 10 + Convert.ToUInt32(newKanten)) * Convert.ToUInt32(Math.Pow(10, 3 * myGakki + myKanten)) + kanten2;
    }
    public int GetKotobaKekka(int myKamoku, int myBan, int myGakki) {
      return Convert.ToInt32(_KotobaKiso[myKamoku, myBan, myGakki] / 10000);
    }
    public void SetKotobaKekka(int myKamoku, int myBan, int myGakki, int newKekka) {
      // Keeps the current base; a negative newKekka makes Convert.ToUInt32 throw
      // OverflowException.
      _KotobaKiso[myKamoku, myBan, myGakki] = Convert.ToUInt32(newKekka * 10000 + GetKotobaHyokaKiso(myKamoku, myBan, myGakki));
    }

    // 言葉科目単位数
    public int GetKotobaTanni(int myKamoku) {
      // Units are the ones digit for each subject.
      return Convert.ToInt32( _KotobaTanni[myKamoku] % 10);
    }
    public void SetKotobaTanni(int myKamoku, int newTanni) {
      uint d = _KotobaTanni[myKamoku]/10;
      _KotobaTanni[myKamoku] = d * 10 + Convert.ToUInt32(newTanni);
    }

    // 言葉科目の授業時間
    public int GetKotobaJikan(int myKamoku, int myGakki) {
      // Same three-group layout as GetSogoJikan, with one packed number per subject.
      uint d = _KotobaJikan[myKamoku];
      for (int i = 0; i < myGakki; i++) {
        d = d / 1000;
      }
      return Convert.ToInt32(d % 1000);
    }
    public void SetKotobaJikan(int myKamoku, int myGakki, int newJikan) {
      uint[] jikan = new uint[3];
      for (int i = 0; i < 3; i++) {
        if (i == myGakki) {
          jikan[i] = Convert.ToUInt32(newJikan);
        }
        else {
          jikan[i] = Convert.ToUInt32(GetKotobaJikan(myKamoku, i));
        }
      }
      _KotobaJikan[myKamoku] = (jikan[2] * 1000 + jikan[1]) * 1000 + jikan[0];
    }

  }
}
