/*
 * Keeps a table of 20 course-type names, read by GetShiboName with ids 0 to 19, and a packed
 * ranking value whose units digit rankKijyun returns.
 */
using System;

namespace WelveRel
{
    [Serializable]
    class clsShinro
    {
        private const int _StudentNin = 405;
        private const int _KijyunMax = 5;
        private const int _KeitoMax = 20;

        /// <summary>
        /// 希望進路データ（6-9）
        /// </summary>
        private uint _RankKijyun;
        /// <summary>
        /// 希望系統の名前
        /// </summary>
        private string[] _KeitoName = { "理系", "文系", "文学", "経済", "経営", "商学", "外語", "水産", "工学", "理学", "農学", "医学", "薬学", "その他", "", "", "", "", "", "" };

        /// <summary>
        /// The empty constructor leaves _RankKijyun at 0, so rankKijyun returns 0.
        /// </summary>
        public clsShinro()
        {
        }

        /// <summary>
        /// 学習成績概評の段階差1,2,3
        /// </summary>
        public int rankKijyun { get { return Convert.ToInt32(_RankKijyun % 10); } }
        /// <summary>
        /// 希望系統の名前を取得する
        /// </summary>
        /// <param name="myKeitoId"></param>
        /// <returns></returns>
        public string GetShiboName(int myKeitoId) { return _KeitoName[myKeitoId]; }
    }
}
