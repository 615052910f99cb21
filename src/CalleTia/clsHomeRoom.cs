/*
 * Holds a class's yearly attendance data for up to 45 students, indexed by the 0-based number
 * passed as myBan or myId. Several fields pack more than one value into one integer as groups of
 * decimal digits. Each setter rebuilds the whole integer by reading the other groups back through
 * the matching getter, so a value wider than its group spills into the next group. Comments, extra
 * absence notes and Kibo codes take one array cell each, with no packing.
 */
using System;

namespace CalleTia
{
    [Serializable()]
    public class clsHomeRoom
    {
        // [年間出欠記録]
        // クラスの生徒の年間登校記録

        const int _DaysMax = 6;
        const int _GakkiMax = 3;
        const int _KumiNinMax = 45;

        int[,] _Days = null;
        string[,,] _Biko = null;

        /// <summary>
        /// Each student has 366 day slots. Each cell packs five absence flags in its lowest five
        /// decimal digits and a reason id from 100000 upward (see SetKetu).
        /// </summary>
        int[,] _StudentKetu = new int[_KumiNinMax, 366];
        string[,] _KetuAnother = new string[_KumiNinMax, 366];

        /// <summary>
        /// Each student has five Kibo codes, each stored for two Keito indexes.
        /// </summary>
        uint[,,] _StudentKibo = new uint[_KumiNinMax, 5, 2];

        /// <summary>
        /// Packs three two-digit values per student (see SetShibo).
        /// </summary>
        int[] _StudentKeito = new int[_KumiNinMax];            // 系統

        public clsHomeRoom()
        {
            //学級の生徒の年間登校記録、出席日数配列を初期化
            _Days = new int[_KumiNinMax, _DaysMax];
            _Biko = new string[_KumiNinMax, _GakkiMax, 2];

            for (int i1 = 0; i1 < _KumiNinMax; i1++)
            {
                for (int i3 = 0; i3 < 2; i3++)
                {
                    for (int i2 = 0; i2 < _GakkiMax; i2++)
                    {
                        // The index (i2 * 2) + i3 runs over 0 to 5, so together the two loops
                        // clear every column of _Days.
                        _Days[i1, (i2 * 2) + i3] = 0;
                        _Biko[i1, i2, i3] = "";
                    }
                    for (int i2 = 0; i2 < 5; i2++)
                    {
                        _StudentKibo[i1, i2, i3] = 0;
                    }
                }
                for (int i2 = 0; i2 < 366; i2++)
                {
                    _StudentKetu[i1, i2] = 0;
                    _KetuAnother[i1, i2] = "";
                }

            }
            return;
        }

        // 出席日数
        // [ _Days ]
        public int GetNichi(int myBan, int myGakki, int myDays)
        {
            // Each _Days cell holds three three-digit values, with term 0 in the lowest digits,
            // and each division by 1000 shifts the next term down. Example: 5080120 read with
            // myGakki 1 becomes 5080, and % 1000 gives 80.
            int ret = _Days[myBan, myDays];

            for (int i1 = 0; i1 < myGakki; i1++)
            {
                ret /= 1000;
            }
            return ret % 1000;
        }
        public void SetNichi(int myBan, int myGakki, int myDays, int newNichi)
        {
            int[] tmp = new int[_GakkiMax];

            for (int i1 = 0; i1 < _GakkiMax; i1++)
            {
                if (i1 == myGakki)
                {
                    tmp[i1] = newNichi;
                }
                else
                {
                    tmp[i1] = GetNichi(myBan, i1, myDays);
                }
            }
            // The cell is rebuilt from term 2 down to term 0, multiplying by 1000 at each step, so
            // terms 0, 1 and 2 holding 120, 80 and 5 become 5080120.
            _Days[myBan, myDays] = 0;
            for (int i1 = 0; i1 < _GakkiMax; i1++)
            {
                _Days[myBan, myDays] = (_Days[myBan, myDays] * 1000) + tmp[(_GakkiMax - i1) - 1];
            }
        }
        // コメント
        // [ _Biko(班番号, 学期番号, 備考番号) ]
        public string GetComment(int myBan, int myGakki, int myFlag)
        {
            return _Biko[myBan, myGakki, myFlag];
        }
        public void SetComment(int myBan, int myGakki, int myFlag, string newComment)
        {
            _Biko[myBan, myGakki, myFlag] = newComment;
        }

        // 欠席情報
        // [ _StudentKetu(班番号, 日番号) ]
        public bool GetKetu(int myBan, int myFlag, int myNichi)
        {
            // Flag myFlag is the decimal digit at position myFlag, and any nonzero digit counts as
            // true. Example: 300101 read with flag 2 becomes 3001, whose last digit 1 gives true.
            int tmp = _StudentKetu[myBan, myNichi];

            for (int i1 = 0; i1 < myFlag; i1++)
            {
                tmp /= 10;
            }
            if (tmp % 10 == 0)
            {
                return false;
            }
            return true;
        }
        public void SetKetu(int myBan, int myFlag, int myNichi, bool newKetu)
        {
            bool[] tmpCord = new bool[5];
            int tmpRiyu;

            for (int i1 = 0; i1 < 5; i1++)
            {
                if (i1 == myFlag)
                {
                    tmpCord[i1] = newKetu;
                }
                else
                {
                    tmpCord[i1] = GetKetu(myBan, i1, myNichi);
                }
            }
            // The reason id is read before the cell is cleared and is added back above the flags
            // at the end.
            tmpRiyu = GetKetuRiyuId(myBan, myNichi);
            _StudentKetu[myBan, myNichi] = 0;
            // Flag 4 is written first, so flag 0 ends in the ones digit. With flags 0 and 2 set
            // the digits form 101, and reason 3 makes the cell 300101.
            for (int i1 = 0; i1 < 5; i1++)
            {
                if (tmpCord[4 - i1] == true)
                {
                    _StudentKetu[myBan, myNichi] = _StudentKetu[myBan, myNichi] * 10 + 1;
                }
                else { _StudentKetu[myBan, myNichi] = _StudentKetu[myBan, myNichi] * 10; }
            }
            _StudentKetu[myBan, myNichi] += tmpRiyu * 100000;

        }

        // （新）欠席理由
        public int GetKetuRiyuId(int myBan, int myNichi)
        {
            return _StudentKetu[myBan, myNichi] / 100000;
        }
        public void SetKetuRiyuId(int myBan, int myNichi, int newKetu)
        {
            // Keeps the five flag digits and replaces everything above them.
            int tmpKetu = _StudentKetu[myBan, myNichi] % 100000;

            _StudentKetu[myBan, myNichi] = newKetu * 100000 + tmpKetu;
        }
        public string GetKetuAnother(int myBan, int myNichi)
        {
            return _KetuAnother[myBan, myNichi];
        }
        public void SetKetuAnother(int myBan, int myNichi, string newKetu)
        {
            // Trim is called on the argument, so a null value throws NullReferenceException.
            _KetuAnother[myBan, myNichi] = newKetu.Trim();
        }

        // 希望
        // [ _StudentKibo(班番号, 希望番号, 系統) ]
        public uint GetKibo(int myId, int myKibo, int myKeito)
        {
            return _StudentKibo[myId, myKibo, myKeito];
        }
        public void SetKibo(int myId, int myKibo, int myKeito, uint newCord)
        {
            _StudentKibo[myId, myKibo, myKeito] = newCord;
        }

        // 系統　志望
        // [ _StudentKeito(班番号, 志望番号) ]
        public int GetShibo(int myId, int myShibo)
        {
            // Three two-digit Keito values are packed here, with Shibo 0 in the lowest two digits.
            // Example: 30712 read with myShibo 1 becomes 307, and % 100 gives 7.
            int ret = _StudentKeito[myId];

            for (int i1 = 0; i1 < myShibo; i1++)
            {
                ret /= 100;
            }
            return ret % 100;
        }
        public void SetShibo(int myId, int myShibo, int newKeito)
        {
            int[] tmpCord = new int[3];

            for (int i1 = 0; i1 < 3; i1++)
            {
                if (i1 == myShibo)
                {
                    tmpCord[i1] = newKeito;
                }
                else
                {
                    tmpCord[i1] = GetShibo(myId, i1);
                }
            }
            // The value is rebuilt from Shibo 2 down, so 3, 7 and 12 become 30712.
            _StudentKeito[myId] = 0;
            for (int i1 = 0; i1 < 3; i1++)
            {
                _StudentKeito[myId] = (_StudentKeito[myId] * 100) + tmpCord[2 - i1];
            }
        }
    }
}
