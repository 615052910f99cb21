/*
 * Keeps grade-wide test scheduling and per-student test data as packed decimal integers for 45
 * test IDs. IDs t, t+15 and t+30 share one stored int and occupy its upper, middle and lower
 * three-digit groups. In _TestDay each group is a view-flag digit followed by a two-digit date,
 * and in _TestData each group is one 0 to 999 value per student. Every setter rebuilds only its
 * own group and keeps the other two.
 */
using System;

namespace CalleTia
{
    /// <summary>
    /// 教務係職員作業用の変数とメソッドをまとめたクラスです。
    /// </summary>
    [Serializable]
    class clsKyomu
    {
        const int _KumiMax = 9;//クラス数
        const int _KumiNinMax = 45;//定員
        const int _TestMax = 15;//テスト数

        /// <summary>
        /// Indexed [student, test ID % 15]; student IDs run from 0 to 404 across all classes.
        /// </summary>
        int[,] _TestData = new int[(_KumiMax * _KumiNinMax), _TestMax];//試験情報一式(テストIDの組ごとに3桁ずつ、上位から1組目、2組目、3組目)
        /// <summary>
        /// Indexed by test ID % 15; each three-digit group holds flag * 100 + date.
        /// </summary>
        int[] _TestDay = new int[_TestMax];//テストの日程と総点表示の有無

        /// <summary>
        /// クラス"clsKyomu"のコンストラクタです
        /// </summary>
        public clsKyomu()
        {
            for (int i = 0; i < _TestMax; i++)
            {
                // Each group starts as 100 plus its own test ID, so the flag is on and the date
                // equals the ID. Example: i = 0 gives 100115130, meaning IDs 0, 15 and 30 with
                // dates 0, 15 and 30.
                _TestDay[i] = ((i + 100) * 1000 + (i + 100 + _TestMax)) * 1000 + (i + 100 + _TestMax + _TestMax);
                for (int j = 0; j < _KumiNinMax; j++)
                {
                    for (int k = 0; k < _KumiMax; k++)
                    {
                        _TestData[k*_KumiNinMax+j, i] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// テストの日程を返します。
        /// </summary>
        /// <param name="myTestId">テストID</param>
        /// <returns>日付</returns>
        public int GetTestStart(int myTestId)
        {
            int Ret;
            // IDs 0 to 14 read the top group, 15 to 29 the middle group and all others the bottom
            // group; the final % 100 drops the flag digit.
            if (myTestId / _TestMax == 0)
            {
                Ret = _TestDay[myTestId % _TestMax] / 1000000;
            }
            else if (myTestId / _TestMax == 1)
            {
                Ret = _TestDay[myTestId % _TestMax] / 1000;
            }
            else
            {
                Ret = _TestDay[myTestId % _TestMax];
            }
            Ret %= 100;
            return Ret;
        }
        /// <summary>
        /// テストの日程を保存します。
        /// </summary>
        /// <param name="myTestId">テストID</param>
        /// <param name="newDate">新しい日付</param>
        public void SetTestStart(int myTestId, int newDate)
        {
            int M;
            int L;
            switch (myTestId / _TestMax)
            {
                case 0:
                    // M keeps the top group's flag digit and L the two lower groups; newDate must
                    // be 0 to 99 so that it stays out of the flag digit.
                    M = _TestDay[myTestId % _TestMax] / 100000000;
                    L = _TestDay[myTestId % _TestMax] % 1000000;
                    _TestDay[myTestId % _TestMax] = M * 100000000 + newDate * 1000000 + L;
                    break;
                case 1:
                    // M keeps the top group plus the middle flag digit, and L keeps the bottom
                    // group.
                    M = _TestDay[myTestId % _TestMax] / 100000;
                    L = _TestDay[myTestId % _TestMax] % 1000;
                    _TestDay[myTestId % _TestMax] = M * 100000 + newDate * 1000 + L;
                    break;
                default:
                    M = _TestDay[myTestId % _TestMax] / 100;
                    _TestDay[myTestId % _TestMax] = M * 100 + newDate;
                    break;
            }
        }
        /// <summary>
        /// テストの総点と偏差値を表示するかどうかを返します。
        /// </summary>
        /// <param name="myTestId">テストID</param>
        /// <returns>true -> 総点も表示、false -> 総点非表示</returns>
        public bool GetTestView(int myTestId)
        {
            int Ret;
            if (myTestId / _TestMax == 0)
            {
                Ret = _TestDay[myTestId % _TestMax] / 1000000;
            }
            else if (myTestId / _TestMax == 1)
            {
                Ret = _TestDay[myTestId % _TestMax] / 1000;
            }
            else
            {
                Ret = _TestDay[myTestId % _TestMax];
            }
            // After the shift, / 100 followed by % 10 isolates the flag digit; any non-zero digit
            // counts as shown.
            Ret /= 100;
            if (Ret % 10 == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// テストの総点、偏差値の表示の有無を更新します。
        /// </summary>
        /// <param name="myTestId">テストID</param>
        /// <param name="newFlag">true -> 表示、false -> 非表示</param>
        public void SetTestView(int myTestId, bool newFlag)
        {
            int M;
            int L;
            switch (myTestId / _TestMax)
            {
                case 0:
                    // The top flag is the 10^8 digit, so % 10^8 clears it and adding 10^8 sets it.
                    L = _TestDay[myTestId % _TestMax] % 100000000;
                    if (newFlag)
                    {
                        _TestDay[myTestId % _TestMax] = 100000000 + L;
                    }
                    else
                    {
                        _TestDay[myTestId % _TestMax] = L;
                    }
                    break;
                case 1:
                    M = _TestDay[myTestId % _TestMax] / 1000000;
                    L = _TestDay[myTestId % _TestMax] % 100000;
                    if (newFlag)
                    {
                        _TestDay[myTestId % _TestMax] = M * 1000000 + 100000 + L;
                    }
                    else
                    {
                        _TestDay[myTestId % _TestMax] = M * 1000000 + L;
                    }
                    break;
                default:
                    M = _TestDay[myTestId % _TestMax] / 1000;
                    L = _TestDay[myTestId % _TestMax] % 100;
                    if (newFlag)
                    {
                        _TestDay[myTestId % _TestMax] = M * 1000 + 100 + L;
                    }
                    else
                    {
                        _TestDay[myTestId % _TestMax] = M * 1000 + L;
                    }
                    break;
            }
        }
        /// <summary>
        /// テストのデータを返します
        /// </summary>
        /// <param name="myStudentId">生徒ID、学年全体でユニーク</param>
        /// <param name="myTestId">テストID</param>
        /// <returns>テストのデータ(3桁)</returns>
        public int GetTestData(int myStudentId, int myTestId)
        {
            // Tests below 15 read the top group, tests below 30 the middle group, and the rest the
            // bottom group.
            int Ret = _TestData[myStudentId, (myTestId % _TestMax)];
            if (myTestId < _TestMax)
            {
                Ret /= 1000000;
            }
            else if (myTestId < (_TestMax * 2))
            {
                Ret /= 1000;
            }
            Ret %= 1000;
            return Ret;
        }
        /// <summary>
        /// テストのデータを登録します
        /// </summary>
        /// <param name="myStudentId">生徒ID、学年全体でユニーク</param>
        /// <param name="myTestId">テストID</param>
        /// <param name="myNewData">新しいデータ(3桁)</param>
        public void SetTestData(int myStudentId, int myTestId, int myNewData)
        {
            // Gathers the current values of the three IDs that share this int and replaces only
            // the one being set. Example: stored 50072030 with test 16 set to 5 gives 50005030.
            int[] Datas = new int[3];
            for (int i = 0; i < 3; i++)
            {
                if (myTestId / _TestMax == i)
                {
                    Datas[i] = myNewData;
                }
                else
                {
                    Datas[i] = GetTestData(myStudentId, i * _TestMax + (myTestId % _TestMax));
                }
            }
            // Rebuilt in group order 0, 1, 2 so that the first group ends in the top digits;
            // myNewData must be 0 to 999.
            _TestData[myStudentId, (myTestId % _TestMax)] = 0;
            for (int i = 0; i < 3; i++)
            {
                _TestData[myStudentId, (myTestId % _TestMax)] = _TestData[myStudentId, (myTestId % _TestMax)] * 1000 + Datas[i];
            }
        }
    }
}
