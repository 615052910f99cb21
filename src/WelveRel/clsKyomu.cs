/*
 * Holds packed exam data for 405 students, indexed class × 45 + number, and 15 exam slots. Each
 * slot serves two test ids through myTestId % 15: ids 0 to 14 read the top three-digit group, and
 * ids 15 to 29 read the middle group. Within a day group, the last two digits are the start day
 * and the hundreds digit is the view flag.
 */
using System;

namespace WelveRel
{
    [Serializable]
    class clsKyomu
    {
        #region 定数
        /// <summary>
        /// 生徒数（=405）
        /// </summary>
        private const int _StudentNin = 405;
        /// <summary>
        /// テストの種類
        /// </summary>
        private const int _TestMax = 15;
        #endregion
        #region メンバ変数
        /// <summary>
        /// テストデータ
        /// </summary>
        private uint[,] _TestData = new uint[_StudentNin, _TestMax];
        /// <summary>
        /// テスト日
        /// </summary>
        private uint[] _TestDay = new uint[_TestMax];
        #endregion

        #region コンストラクタ
        public clsKyomu()
        { for (int i = 0; i < _TestMax; ++i)
            {
                // Builds three three-digit groups; for i = 0 the value is 100115130. Both groups
                // that are read have a hundreds digit of 1, so GetTestView starts true.
                // GetTestStart returns i for ids below 15 and i + 15 for ids 15 to 29.
                _TestDay[i] = Convert.ToUInt32((((i + 100) * 1000 + (i + 115)) * 1000 + (i + 130)));
                for (int j = 0; j < 45; ++j) { for (int k = 0; k < 9; ++k) { _TestData[k * 45 + j, i] = 0; } }
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// テスト開始日を取得する
        /// </summary>
        /// <param name="myTestId">テストＩＤ（0～29）</param>
        /// <returns>テスト開始日</returns>
        public int GetTestStart(int myTestId)
        {
            uint temp;
            if (myTestId / _TestMax == 0)
            {
                temp = this._TestDay[myTestId % _TestMax] / 1000000;
            }
            else
            {
                temp = this._TestDay[myTestId % _TestMax] / 1000;
            }
            return Convert.ToInt32(temp % 100);
        }
        /// <summary>
        /// テストの表示可能を取得する
        /// </summary>
        /// <param name="myTestId">テストＩＤ（0～29）</param>
        /// <returns>テストの表示可能（０＝表示できない、１＝表示できる）</returns>
        public bool GetTestView(int myTestId)
        {
            uint temp;
            if (myTestId / _TestMax == 0)
            {
                temp = this._TestDay[myTestId % _TestMax] / 1000000;
            }
            else
            {
                temp = this._TestDay[myTestId % _TestMax] / 1000;
            }
            temp = temp / 100;

            if ((temp % 10) == 0) { return false; }
            return true;
        }
        /// <summary>
        /// 教務データを取得する
        /// </summary>
        /// <param name="myStudentId">生徒ID</param>
        /// <param name="myTestId">テストID</param>
        /// <returns></returns>
        public int GetTestData(int myStudentId, int myTestId)
        {
            // For a stored value of 123456789, id 3 returns 123 and id 18 returns 456. Ids 30 and
            // up skip both divisions and return 789.
            uint temp = this._TestData[myStudentId, myTestId % _TestMax];
            if (myTestId < _TestMax) { temp /= 1000000; }
            else if (myTestId < 30) { temp /= 1000; }
            return Convert.ToInt32(temp % 1000);
        }
        #endregion
    }
}
