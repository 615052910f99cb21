/*
 * Holds names and one packed digit value for each of up to 45 students, indexed by myBan from 0.
 * Each _Select value keeps sex in its ones digit, View1 in its tens digit and View2 in its
 * hundreds digit, and each setter changes one digit while keeping the others.
 */
using System;

namespace CalleTia
{
    [Serializable()]
    public class clsStudent   // 生徒情報
    {
        // [生徒情報] 各班の生徒名と性別、表示フラグ、を扱う

        string[] _StudentName = new string[45]; // 生徒名[ Name(myBan) ]

        /// <summary>
        /// Example: with sex true and View2 true the value is 101, and GetView1 then reads its 0 as
        /// false.
        /// </summary>
        int[]    _Select      = new int[45];    // 性別、表示フラグ [ Sex(myBan) ], [ View1(myBan) ], [ View2(myBan) ]

        public clsStudent()
        {
            for (int i1 = 0; i1 < 45; i1++)
            {
                _StudentName[i1] = "";
                _Select[i1] = 0;
            }

        }

        public string GetName(int myBan)
        {
            return _StudentName[myBan];
        }
        public void SetName(int myBan, string newName)
        {
            // Trim is called on the argument, so a null name throws NullReferenceException.
            _StudentName[myBan] = newName.Trim();
        }

        public bool GetSex(int myBan)
        {
            if (_Select[myBan] % 10 == 0) { return false; } else { return true; }
        }
        public void SetSex(int myBan, bool newBln)
        {
            int tmp = _Select[myBan] / 10;

            if (newBln == true) { _Select[myBan] = tmp * 10 + 1; }
            else { _Select[myBan] = tmp * 10; }
        }

        public bool GetView1(int myBan)
        {
            if ((_Select[myBan] / 10) % 10 == 0) { return false; } else { return true; }
        }
        public void SetView1(int myBan, bool newBln)
        {
            // tmp keeps the hundreds digit and above, and tmp2 keeps the sex digit.
            int tmp = _Select[myBan] / 100;
            int tmp2 = _Select[myBan] % 10;

            if (newBln == true) { _Select[myBan] = tmp * 100 + 10 + tmp2; }
            else { _Select[myBan] = tmp * 100 + tmp2; }
        }


        public bool GetView2(int myBan)
        {
            if ((_Select[myBan] / 100) % 10 == 0) { return false; } else { return true; }
        }
        public void SetView2(int myBan, bool newBln)
        {
            int tmp = _Select[myBan] / 1000;
            int tmp2 = _Select[myBan] % 100;

            if (newBln == true) { _Select[myBan] = tmp * 1000 + 100 + tmp2; }
            else { _Select[myBan] = tmp * 1000 + tmp2; }
        }
    }
}
