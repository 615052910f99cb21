/*
 * Keeps a reference rank as the low digit of a uint and a 20-entry table of aspiration names, 14
 * of them preset and the rest empty, read and replaced by index.
 */
using System;

namespace BellaVia {
  [Serializable]
  class ClsShinro : DocDocument {
    // 進路実績の序列数
    private const int _MaxKijyun = 5;
    // 進路実績指導の参照序列
    private uint _RankKijyun;
    // 進路実績の志望名（必須文字列数２０）
    private String[] _KeitoName = {
        "理系",
        "文系",
        "文学",
        "経済",
        "経営",
        "商学",
        "外語",
        "水産",
        "工学",
        "理学",
        "農学",
        "医学",
        "薬学",
        "その他",
        "","","","","",""};

    // コンストラクタ
    public ClsShinro() {
    }

    //
    // パブリックプロパティー
    //
    // 進路実績指導の参照序列
    public int RankKijyun {
      get { return Convert.ToInt32(_RankKijyun % 10); }
      set { 
        // Digits above the ones place are kept and the low digit replaced, so only values 0–9 fit.
        uint d = _RankKijyun / 10;
        _RankKijyun = d * 10 + Convert.ToUInt32(value);
      }
    }

    //
    // パブリックメソッド
    //
    public String GetShiboName(int myKeitoId) {
      return _KeitoName[myKeitoId];
    }
    public void SetShiboName(int myKeitoId, String newKeitoName) {
      _KeitoName[myKeitoId] = newKeitoName.Trim();
    }
  }
}
