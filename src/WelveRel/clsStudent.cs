using System;

namespace WelveRel
{
    /// <summary>
    /// _Select packs three flags per student: ones digit for sex (non-zero = female), tens for view
    /// flag 1, hundreds for view flag 2. Example: 101 gives female, view 1 false, view 2 true.
    /// </summary>
    [Serializable]
    public class clsStudent
    {
        /// <summary>
        /// 生徒の数
        /// </summary>
        private const int _MaxStudentNin = 45;
        /// <summary>
        /// 生徒の名前
        /// </summary>
        private string[] _StudentName = new string[_MaxStudentNin];
        /// <summary>
        /// 生徒の性別と用途フラグ
        /// </summary>
        private uint[] _Select = new uint[_MaxStudentNin];

        public clsStudent()
        {
            // Names start as "" rather than null, and all flags start at 0 (male, both views off).
            for (int i = 0; i < _MaxStudentNin; ++i) { this._StudentName[i] = "";this._Select[i] = 0; }
        }

        /// <summary>
        /// 生徒の名前を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号（0～44）</param>
        /// <returns>生徒の名前（0～44）</returns>
        public string GetName(int myBan) { return this._StudentName[myBan]; }
        /// <summary>
        /// 生徒の性別を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号（0～44）</param>
        /// <returns>
        /// 生徒の性別
        /// 男＝false
        /// 女＝true
        /// </returns>
        public bool GetSex(int myBan)
        {
            if ((this._Select[myBan] % 10) == 0) { return false; }
            return true;
        }
        /// <summary>
        /// 表示フラグ1を取得する。
        /// </summary>
        /// <param name="myBan">生徒の番号（0～44）</param>
        /// <returns>表示フラグ1</returns>
        public bool GetView1(int myBan)
        {
            if ((this._Select[myBan] / 10 % 10) == 0) { return false; }
            return true;
        }
        /// <summary>
        /// 表示フラグ２を取得する
        /// </summary>
        /// <param name="myBan">生徒の番号（0～44）</param>
        /// <returns>表示フラグ２</returns>
        public bool GetView2(int myBan)
        {
            if ((this._Select[myBan] / 100 % 10) == 0) { return false; }
            return true;
        }
    }
}
