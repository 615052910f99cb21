/*
 * Holds career-guidance settings for a grade: one float per student seat (indexed 0 to 404), five
 * editable judgement messages, twenty Keito name slots, and the stored rankKijyun and chosei
 * values. Every member is a plain indexed or property get and set, and the name setters trim their
 * input.
 */
using System;

namespace CalleTia
{
    /// <summary>
    /// 進路指導に関する処理をまとめたクラスです。
    /// </summary>
    [Serializable]
    class clsShinro
    {
        const int _KetoMax = 20;//系列
        const int _KumiNinMax = 45;//定員
        const int _KumiMax = 9;

        /// <summary>
        /// rankKijyun and chosei are only stored here; nothing in this class reads them.
        /// </summary>
        int _RankKijyun;//偏差値基準
        float _Chosei;
        /// <summary>
        /// Indexed by the same 0 to 404 student ID as GetMoshiGHensa and SetMoshiGHensa; the
        /// constructor sets every seat to 0.
        /// </summary>
        float[] _StudentHensaSogo = new float[_KumiNinMax * _KumiMax];
        /// <summary>
        /// 模擬Ｇの総合偏差値
        /// </summary>
        public float GetMoshiGHensa(int myId)
        {
            return _StudentHensaSogo[myId];
        }
        /// <summary>
        /// 模擬Ｇの総合偏差値
        /// </summary>
        public void SetMoshiGHensa(int myId, float newHensa)
        {
            _StudentHensaSogo[myId] = newHensa;
        }
        /// <summary>
        /// Five messages, indexed 0 to 4 by GetHantei and SetHantei.
        /// </summary>
        string[] _SchoolHantei = new string[5] {"成績がいいから希望をもう少し高くしてもいいよ。", "安全圏まであと少しだ。この調子でがんばろう！！",
            "油断は禁物。もっとがんばろう。", "ぎりぎりの成績だ。やばいぞ！", "希望に届かず。もっと勉強をやる必要あり。"};
        /// <summary>
        /// Twenty slots; IDs 0 to 13 have names and IDs 14 to 19 start as empty strings.
        /// </summary>
        string[] _KeitoName = new string[_KetoMax] { "理系", "文系", "文学", "経済", "経営", "商学", "外語", "水産", "工学", "理学", "農学", "医学", "薬学", "その他", "", "", "", "", "", "" };

        /// <summary>
        /// クラス"clsShinro"のコンストラクタです
        /// </summary>
        public clsShinro()
        {
            for (int i = 0; i < (_KumiMax * _KumiNinMax); i++)
            {
                _StudentHensaSogo[i] = 0;
            }
        }

        /// <summary>
        /// 志望校判定を返します
        /// </summary>
        /// <param name="myHantei">判定ID</param>
        /// <returns>判定の文言</returns>
        public string GetHantei(int myHantei)
        {
            return _SchoolHantei[myHantei];
        }

        /// <summary>
        /// 志望校判定を保存します。
        /// </summary>
        /// <param name="myHantei">判定ID</param>
        /// <param name="newHantei">判定選択枝の新しい文言</param>
        public void SetHantei(int myHantei, string newHantei)
        {
            _SchoolHantei[myHantei] = newHantei.Trim();
        }

        /// <summary>
        /// 偏差値基準
        /// </summary>
        public int rankKijyun
        {
            get
            {
                return _RankKijyun;
            }
            set
            {
                _RankKijyun = value;
            }
        }
        /// <summary>
        /// 調整値
        /// </summary>
        public float chosei
        {
            get
            {
                return _Chosei;
            }
            set
            {
                _Chosei = value;
            }
        }

        /// <summary>
        /// 系列名を返します
        /// </summary>
        /// <param name="myKeitoId">系列ID</param>
        /// <returns>系列名</returns>
        public string GetShiboName(int myKeitoId)
        {
            return _KeitoName[myKeitoId];
        }
        /// <summary>
        /// 志望系列の新しい名称を登録します。
        /// </summary>
        /// <param name="myKeitoId">系列ID</param>
        /// <param name="newKeitoName">新しい系列名称</param>
        public void SetShiboName(int myKeitoId, string newKeitoName)
        {
            _KeitoName[myKeitoId] = newKeitoName.Trim();
        }
    }
}
