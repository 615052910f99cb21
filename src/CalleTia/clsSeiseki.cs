/*
 * Stores one student's grades, packing several values into each integer as groups of decimal
 * digits. _Sentaku holds the selection flag in its ones digit and a group number in its tens
 * digit. The score, Hyoka and Kekka accessors take myAb from 1 to 3 and pick the matching
 * three-digit group, with myAb 1 in the lowest digits. GetHyoka, GetHyokaKiso and, outside test
 * ids 15 to 29, GetSotenKiso return 0 while the selection flag is off, but the stored values are
 * left as they are. Each setter rebuilds the whole integer and keeps the other groups.
 */
using System;

namespace CalleTia
{
    [Serializable()]
    public class clsSeiseki              // 各生徒の成績
    {
        /// <summary>
        /// The ones digit is the selection flag and the tens digit is the group.
        /// </summary>
        int _Sentaku;

        /// <summary>
        /// For each of 45 test ids, column 0 packs three three-digit scores and column 1 packs
        /// three Kiso digits, one per 1000-slot.
        /// </summary>
        int[,] _Soten = new int[45, 2];
        /// <summary>
        /// For each of three terms, column 0 packs three slots of Hyoka*10+Kiso and column 1 packs
        /// three three-digit Kekka counts.
        /// </summary>
        int[,] _Hyoka = new int[3, 2];


        public clsSeiseki()
        {
            for (int i1 = 0; i1 < 2; i1++)
            {
                for (int i2 = 0; i2 < 45; i2++)
                {
                    _Soten[i2, i1] = 0;
                }
                for (int i2 = 0; i2 < 3; i2++)
                {
                    _Hyoka[i2, i1] = 0;
                }
            }
            return;
        }


        // 選択
        // [ 選択, グループ ]   _Sentaku___[ 選択, グループ ]
        public bool sentaku
        {
            get
            {
                if (_Sentaku % 10 == 0) { return false; } else { return true; }
            }
            set
            {
                // Only the ones digit is replaced; the group and any higher digits are kept.
                int tmp = _Sentaku / 10;

                if (value == true)
                {
                    _Sentaku = tmp * 10 + 1;
                }
                else
                {
                    _Sentaku = tmp * 10;
                }
            }
        }

        public int group
        {
            get
            {
                return _Sentaku / 10 % 10;
            }
            set
            {
                // The flag digit and the digits above the tens are kept. The group fills only the
                // tens digit, so only 0 to 9 reads back unchanged.
                int tmp = _Sentaku / 100;
                int tmp2 = _Sentaku % 10;

                _Sentaku = ((tmp * 10 + value) * 10) + tmp2;
            }
        }

        // 素点
        // [ 素点, 教科ID ]   _Soten(教科ID, 素点+基礎)      
        public int GetSotenKiso(int myAb, int myTestId)
        {
            // Test ids 15 to 29, where myTestId / 15 == 1, return the Kiso digit even when the
            // selection flag is off; any other id returns 0 in that case.
            if ((myTestId / 15) == 1)
            {
                int tmp = _Soten[myTestId, 1];

                // Each 1000-slot holds one Kiso digit, and only the last digit of the slot is
                // returned.
                for (int i1 = 0; i1 < myAb - 1; i1++)
                {
                    tmp /= 1000;
                }
                return tmp % 10;
            }
            else
            {
                if (sentaku == false)
                {
                    return 0;
                }
                else
                {
                    int tmp = _Soten[myTestId, 1];

                    for (int i1 = 0; i1 < myAb - 1; i1++)
                    {
                        tmp /= 1000;
                    }
                    return tmp % 10;
                }
            }
        }

        public int GetSoten(int myAb, int myTestId)
        {
            // myAb 1 is the lowest slot. Example: 90085070 read with myAb 2 becomes 90085, and %
            // 1000 gives 85.
            int tmp = _Soten[myTestId, 0];

            for (int i1 = 0; i1 < myAb -1; i1++)
            {
                tmp /= 1000;
            }
            return tmp % 1000;
        }
        public void SetSoten(int myAb, int myTestId, int mySoten, int myKiso)
        {
            int[,] tmpCord = new int[3, 2];

            int tmpSoten = _Soten[myTestId, 0];
            int tmpKiso  = _Soten[myTestId, 1];

            // Slot i1 belongs to myAb i1+1. The other slots are copied from the old values, with
            // scores cut to three digits and Kiso to one.
            for (int i1 = 0; i1 < 3; i1++)
            {
                if (i1 == myAb -1)
                {
                    tmpCord[i1, 0] = mySoten;
                    tmpCord[i1, 1] = myKiso;
                }
                else
                {
                    tmpCord[i1, 0] = tmpSoten % 1000;
                    tmpCord[i1, 1] = tmpKiso % 10;

                }

                tmpSoten /= 1000;
                tmpKiso  /= 1000;
            }

            _Soten[myTestId, 0] = 0;
            _Soten[myTestId, 1] = 0;
            // The value is rebuilt from slot 3 down, so scores 70, 85 and 90 become 90085070.
            for (int i1 = 0; i1 < 3; i1++)
            {
                _Soten[myTestId, 0] = _Soten[myTestId, 0] * 1000 + tmpCord[2 - i1, 0];
                _Soten[myTestId, 1] = _Soten[myTestId, 1] * 1000 + tmpCord[2 - i1, 1];
            }
        }

        // 評価
        // [ 評価, 学期番号 ]   _Hyoka(学期番号, 評価+平均)      
        public int GetHyokaKiso(int myAb, int myGakki)
        {
            if (sentaku == false)
            {
                return 0;
            }
            else
            {
                int tmp = _Hyoka[myGakki, 0];

                for (int i1 = 0; i1 < myAb - 1; i1++)
                {
                    tmp /= 1000;
                }
                return tmp % 10;
            }
        }
        public int GetHyoka(int myAb, int myGakki)
        {
            if (sentaku == false)
            {
                return 0;
            }
            else
            {
                int tmp = _Hyoka[myGakki, 0];

                for (int i1 = 0; i1 < myAb - 1; i1++)
                {
                    tmp /= 1000;
                }
                tmp /= 10;
                return tmp % 100;
            }
        }
        public void SetHyoka(int myAb, int myGakki, int newHyoka, int newKiso)
        {
            // A Kiso of 5 is stored as 0, so GetHyokaKiso returns 0 for it.
            if (newKiso == 5)
            {
                newKiso = 0;
            }

            int[] tmpCord = new int[3];

            // tmpHyoka is shifted down one digit, so % 100 gives the two-digit Hyoka, while
            // tmpKiso % 10 gives the Kiso digit.
            int tmpHyoka = _Hyoka[myGakki, 0] / 10;
            int tmpKiso = _Hyoka[myGakki, 0];

            for (int i1 = 0; i1 < 3; i1++)
            {
                if (i1 == myAb -1)
                {
                    // Hyoka 4 with Kiso 2 makes the slot 42, from which GetHyoka reads 4 and
                    // GetHyokaKiso reads 2.
                    tmpCord[i1] = newHyoka * 10 + newKiso;
                }
                else
                {
                    tmpCord[i1] = ((tmpHyoka % 100) * 10) + (tmpKiso % 10);
                }

                tmpHyoka /= 1000;
                tmpKiso  /= 1000;

            }
            _Hyoka[myGakki, 0] = (tmpCord[2] * 1000 + tmpCord[1]) * 1000 + tmpCord[0];
        }

        // 結果
        // [ 結果, 学期番号 ]   _Hyoka(学期番号, 結果)      
        public int GetKekka(int myAb, int myGakki)
        {
            // Unlike the Hyoka getters, this returns the counts whatever the selection flag is.
            int ret = 0;

            // A myAb of 0 or less returns the total of all slots instead of one slot, so slots 3,
            // 0 and 2 give 5.
            if (myAb > 0)
            {
                ret = _Hyoka[myGakki, 1];

                for (int i1 = 0; i1 < myAb - 1; i1++)
                {
                    ret /= 1000;
                }
                ret %= 1000;
            }
            else
            {
                int tmp = _Hyoka[myGakki, 1];

                ret += tmp % 1000;
                // The loop shifts three times, so it also adds whatever sits above the third slot.
                for (int i1 = 0; i1 < 3; i1++)
                {
                    tmp /= 1000;
                    ret += tmp % 1000;
                }
            }
            return ret;
        }

        public void SetKekka(int myAb, int myGakki, int newKekka)
        {
            int[] tmpCord = new int[3];

            // 結果を配列に入れる
            for (int i1 = 0; i1 < 3; i1++)
            {
                if (i1 == myAb -1)
                {
                    tmpCord[i1] = newKekka;
                }
                else
                {
                    // GetKekka is called with i1 + 1 because its slots are numbered from 1.
                    tmpCord[i1] = GetKekka(i1 + 1, myGakki);
                }
            }

            //　配列から整数に変換する
            _Hyoka[myGakki, 1] = 0;
            for (int i1 = 0; i1 < 3; i1++)
            {
                // Slot 3 goes in first, so slot 1 ends in the lowest three digits.
                _Hyoka[myGakki, 1] = (_Hyoka[myGakki, 1] * 1000) + tmpCord[2 - i1];
            }
        }
    }
}
