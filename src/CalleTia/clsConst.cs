namespace CalleTia
{
    /// <summary>
    /// 定数情報をまとめたクラスです。
    /// </summary>
    class clsConst
    {
        /// <summary>
        /// These limits are repeated as private constants in clsKamoku, clsKyomu, clsShinro and
        /// clsSogoJikan. Those classes size their arrays from their own copies, so changing a value
        /// here alone resizes nothing there.
        /// </summary>
        const int _AbcMax = 3;//科目
        const int _DaysMax = 6;//計算日
        const int _GakkiMax = 3;//学期
        const int _KozaMax = 9;//講座
        const int _KumiMax = 9;//クラス
        const int _KumiNinMax = 45;//人数
        const int _KyokaMax = 11;//教科
        const int _RuikeiMax = 9;//類型
        const int _TestMax = 15;//成績
        const int _KetuRiyuMax = 10;//欠席理由
        const int _KamokuNameMax = 3;//科目名数
        const int _KamokuHyokaMax = 50;//科目評価名数

        /// <summary>
        /// クラス数
        /// </summary>
        public int max_Kumi
        {
            get { return _KumiMax; }
        }
        /// <summary>
        /// 各クラスの定員数
        /// </summary>
        public int max_KumiNin
        {
            // The per-student arrays in the other classes are sized as classes × capacity, 9 × 45
            // = 405 slots.
            get { return _KumiNinMax; }
        }
        /// <summary>
        /// 学期数
        /// </summary>
        public int max_Gakki
        {
            get { return _GakkiMax; }
        }
        /// <summary>
        /// 曜日数
        /// </summary>
        public int max_Days
        {
            get { return _DaysMax; }
        }
        /// <summary>
        /// 類型数
        /// </summary>
        public int max_Ruikei
        {
            get { return _RuikeiMax; }
        }
        /// <summary>
        /// 成績数
        /// </summary>
        public int max_Test
        {
            get { return _TestMax; }
        }
        /// <summary>
        /// 教科数
        /// </summary>
        public int max_Kyoka
        {
            get { return _KyokaMax; }
        }
        /// <summary>
        /// 科目数
        /// </summary>
        public int max_Abc
        {
            get { return _AbcMax; }
        }
        /// <summary>
        /// 講座名数
        /// </summary>
        public int max_Koza
        {
            get { return _KozaMax; }
        }
    }
}
