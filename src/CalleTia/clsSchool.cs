using System;

namespace CalleTia
{
    /// <summary>
    /// 進路指導室の学校に関する処理をまとめたクラスです。
    /// </summary>
    [Serializable]
    class clsSchool
    {
        /// <summary>
        /// Two codes, indexed by myKeito 0 or 1.
        /// </summary>
        uint[] _SchoolCord = new uint[2];//学校基本コード
        string _SchoolName = "";//学校名称
        /// <summary>
        /// Four thresholds, indexed by myHantei 0–3, starting at 60 and falling in steps of 5.
        /// </summary>
        float[] _SchoolRank = new float[4] { 60f, 55f, 50f, 45f };//進路判定の基準値
        /// <summary>
        /// クラス"clsSchool"のコンストラクタです
        /// </summary>
        public clsSchool()
        {
        }
        /// <summary>
        /// 学校の基本コードを返します
        /// </summary>
        /// <param name="myKeito">系列ID</param>
        /// <returns>基本コード</returns>
        public uint GetCord(int myKeito)
        {
            return _SchoolCord[myKeito];
        }
        /// <summary>
        /// 学校の基本コードを登録します
        /// </summary>
        /// <param name="myKeito">系列ID</param>
        /// <param name="newCord">新しい基本コード</param>
        public void SetCord(int myKeito, uint newCord)
        {
            _SchoolCord[myKeito] = newCord;
        }
        /// <summary>
        /// 学校名
        /// </summary>
        public string name
        {
            get { return _SchoolName; }
            // The value is stored as given; unlike the other name setters in these classes, no
            // Trim is applied.
            set { _SchoolName = value; }
        }
        /// <summary>
        /// 進路判定の基準値を返します
        /// </summary>
        /// <param name="myHantei">判定ID</param>
        /// <returns>学校の基準値を返します</returns>
        public float GetRank(int myHantei)
        {
            return _SchoolRank[myHantei];
        }
        /// <summary>
        /// 進路判定の基準値を登録します
        /// </summary>
        /// <param name="myHantei">判定ID</param>
        /// <param name="newHensa">新しい基準値</param>
        public void SetRank(int myHantei, float newHensa)
        {
            _SchoolRank[myHantei] = newHensa;
        }
    }
}
