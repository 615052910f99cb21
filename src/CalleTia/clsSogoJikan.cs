/*
 * Stores hours, credits and evaluations for the Sogo subject and three Kotoba subjects for one
 * class of 45 seats, indexed by the 0-based myBan. Semester data is packed into ints with three
 * decimal digits per semester and semester 0 lowest. Hours are stored as 0 to 999, evaluations as
 * a two-digit value followed by a one-digit base value, and results as 0 to 999. Each setter reads
 * the two untouched semesters through the matching getters, then rebuilds the int from semester 2
 * down so that nothing else changes.
 */
using System;

namespace CalleTia
{
    /// <summary>
    /// 総合の時間と評価に関する処理をまとめたクラスです
    /// </summary>
    [Serializable]
    public class clsSogoJikan
    {
        const int _KumiNinMax = 45;//定員
        const int _GakkiMax = 3;//学期
        const int _KotobaNameMax = 3;//言葉で表す評価科目数

        /// <summary>
        /// _SogoTanni is a plain value, while _SogoJikan packs three semesters of hours at three
        /// digits each.
        /// </summary>
        int _SogoTanni;
        int _SogoJikan;
        /// <summary>
        /// [seat, 0] packs hyoka * 10 + kiso for each semester, and [seat, 1] packs each semester's
        /// 0 to 999 result.
        /// </summary>
        int[,] _SogoHyoka = new int[_KumiNinMax, 2];
        int[] _KotobaTanni = new int[_KotobaNameMax];
        int[] _KotobaJikan = new int[_KotobaNameMax];
        /// <summary>
        /// Uses the same two-column layout as _SogoHyoka, with a leading Kotoba subject index from
        /// 0 to 2.
        /// </summary>
        int[,,] _KotobaHyoka = new int[_KotobaNameMax, _KumiNinMax, 2];

        /// <summary>
        /// クラス"clsSogoJikan"のコンストラクタです
        /// </summary>
        public clsSogoJikan()
        {
            // Zeroing every field leaves each semester with evaluation 0, base value 0 and result
            // 0.
            for (int i = 0; i < _KumiNinMax; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    _SogoHyoka[i, j] = 0;
                    for (int k = 0; k < _KotobaNameMax; k++)
                    {
                        _KotobaHyoka[k, i, j] = 0;
                    }
                }
            }
        }
        /// <summary>
        /// 総合の単位数
        /// </summary>
        public int sogoTanni
        {
            get { return _SogoTanni; }
            set { _SogoTanni = value; }
        }
        /// <summary>
        /// 授業時間を返します
        /// </summary>
        /// <param name="myGakki">学期ID</param>
        /// <returns>授業時間</returns>
        public int GetSogoJikan(int myGakki)
        {
            // Divides by 1000 once per semester; myGakki must be 0 to 2.
            int Ret = _SogoJikan;
            for (int i = 0; i < myGakki; i++)
            {
                Ret /= 1000;
            }
            Ret %= 1000;
            return Ret;
        }

        /// <summary>
        /// 授業時間を登録します
        /// </summary>
        /// <param name="myGakki">学期ID</param>
        /// <param name="newJikan">新しい授業時間</param>
        public void SetSogoJikan(int myGakki, int newJikan)
        {
            // newJikan must be 0 to 999, since a larger value carries into the next semester's
            // digits.
            int[] M = new int[_GakkiMax];
            for (int i = 0; i < _GakkiMax; i++)
            {
                if (i == myGakki)
                {
                    M[i] = newJikan;
                }
                else
                {
                    M[i] = GetSogoJikan(i);
                }
            }
            _SogoJikan = 0;
            for (int i = 0; i < _GakkiMax; i++)
            {
                _SogoJikan = _SogoJikan * 1000 + M[_GakkiMax - i - 1];
            }
        }
        /// <summary>
        /// 評価の基礎値を返します
        /// </summary>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <returns>基礎値</returns>
        public int GetSogoHyokaKiso(int myBan, int myGakki)
        {
            int Ret = _SogoHyoka[myBan, 0];
            for (int i = 0; i < myGakki; i++)
            {
                Ret /= 1000;
            }
            // The units digit of each three-digit group is the base value. Example: stored 125034
            // gives base 4 for semester 0 and base 5 for semester 1.
            Ret %= 10;
            return Ret;
        }
        /// <summary>
        /// 評価を返します
        /// </summary>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <returns>評価情報</returns>
        public int GetSogoHyoka(int myBan, int myGakki)
        {
            int Ret = _SogoHyoka[myBan, 0];
            for (int i = 0; i < myGakki; i++)
            {
                Ret /= 1000;
            }
            // Dropping the units digit leaves the two-digit evaluation. Example: stored 125034
            // gives 3 for semester 0 and 12 for semester 1.
            Ret /= 10;
            Ret %= 100;
            return Ret;
        }
        /// <summary>
        /// 評価を保存します
        /// </summary>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="newHyoka">登録する評価情報</param>
        /// <param name="newKiso">新しい基礎値</param>
        public void SetSogoHyoka(int myBan, int myGakki, int newHyoka, int newKiso)
        {
            int[] M = new int[_GakkiMax];
            for (int i = 0; i < _GakkiMax; i++)
            {
                if (i == myGakki)
                {
                    // Packs the evaluation and the base value into one group; newHyoka must be 0
                    // to 99 and newKiso 0 to 9.
                    M[i] = newHyoka * 10 + newKiso;
                }
                else
                {
                    // The other semesters are rebuilt from both getters so that their base values
                    // are kept.
                    M[i] = GetSogoHyoka(myBan, i) * 10 + GetSogoHyokaKiso(myBan, i);
                }
            }
            _SogoHyoka[myBan, 0] = 0;
            for (int i = 0; i < _GakkiMax; i++)
            {
                // Composed from semester 2 down, so semester 0 ends in the low three digits.
                _SogoHyoka[myBan, 0] = _SogoHyoka[myBan, 0] * 1000 + M[_GakkiMax - i - 1];
            }
        }
        /// <summary>
        /// 評価の結果を学期ごとに返します
        /// </summary>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <returns>評価結果</returns>
        public int GetSogoKekka(int myBan, int myGakki)
        {
            int Ret = _SogoHyoka[myBan, 1];
            for (int i = 0; i < myGakki; i++)
            {
                Ret /= 1000;
            }
            // A result takes the whole three-digit group, 0 to 999.
            Ret %= 1000;
            return Ret;
        }
        /// <summary>
        /// 評価結果を保存します
        /// </summary>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="newKekka">結果の情報</param>
        public void SetSogoKekka(int myBan, int myGakki, int newKekka)
        {
            int[] M = new int[_GakkiMax];
            for (int i = 0; i < _GakkiMax; i++)
            {
                if (i == myGakki)
                {
                    M[i] = newKekka;
                }
                else
                {
                    M[i] = GetSogoKekka(myBan, i);
                }
            }
            _SogoHyoka[myBan, 1] = 0;
            for (int i = 0; i < _GakkiMax; i++)
            {
                _SogoHyoka[myBan, 1] = _SogoHyoka[myBan, 1] * 1000 + M[_GakkiMax - i - 1];
            }
        }
        /// <summary>
        /// 言葉による評価の基礎値を返します
        /// </summary>
        /// <param name="myKamoku">科目ID</param>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <returns>基礎値</returns>
        public int GetKotobaHyokaIdKiso(int myKamoku, int myBan, int myGakki)
        {
            // Decodes the same way as GetSogoHyokaKiso, applied to the chosen Kotoba subject's
            // packed int.
            int Ret = _KotobaHyoka[myKamoku, myBan, 0];
            for (int i = 0; i < myGakki; i++)
            {
                Ret /= 1000;
            }
            Ret %= 10;
            return Ret;
        }
        /// <summary>
        /// 言葉による評価を学期ごとに返します
        /// </summary>
        /// <param name="myKamoku">科目ID</param>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期</param>
        /// <returns>評価ID</returns>
        public int GetKotobaHyokaId(int myKamoku, int myBan, int myGakki)
        {
            int Ret = _KotobaHyoka[myKamoku, myBan, 0];
            for (int i = 0; i < myGakki; i++)
            {
                Ret /= 1000;
            }
            Ret /= 10;
            Ret %= 100;
            return Ret;
        }
        /// <summary>
        /// 言葉による評価を記録します
        /// </summary>
        /// <param name="myKamoku">科目</param>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="newHyoka">新しい評価ID</param>
        /// <param name="newKiso">新しい基礎値</param>
        public void SetKotobaHyokaId(int myKamoku, int myBan, int myGakki, int newHyoka, int newKiso)
        {
            int[] M = new int[_GakkiMax];
            for (int i = 0; i < _GakkiMax; i++)
            {
                if (i == myGakki)
                {
                    // Uses the same packing as SetSogoHyoka: newHyoka 0 to 99 and newKiso 0 to 9.
                    M[i] = newHyoka * 10 + newKiso;
                }
                else
                {
                    M[i] = GetKotobaHyokaId(myKamoku, myBan, i) * 10 + GetKotobaHyokaIdKiso(myKamoku, myBan, i);
                }
            }
            _KotobaHyoka[myKamoku, myBan, 0] = 0;
            for (int i = 0; i < _GakkiMax; i++)
            {
                _KotobaHyoka[myKamoku, myBan, 0] = _KotobaHyoka[myKamoku, myBan, 0] * 1000 + M[_GakkiMax - i - 1];
            }
        }
        /// <summary>
        /// 言葉による評価結果を学期ごとに返します
        /// </summary>
        /// <param name="myKamoku">科目ID</param>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <returns>評価結果</returns>
        public int GetKotobaKekka(int myKamoku, int myBan, int myGakki)
        {
            // A Kotoba result also takes the whole three-digit group, 0 to 999.
            int Ret = _KotobaHyoka[myKamoku, myBan, 1];
            for (int i = 0; i < myGakki; i++)
            {
                Ret /= 1000;
            }
            Ret %= 1000;
            return Ret;
        }
        /// <summary>
        /// 言葉による評価の評価結果を保存します
        /// </summary>
        /// <param name="myKamoku">科目</param>
        /// <param name="myBan">番号</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="newKekka">結果の情報</param>
        public void SetKotobaKekka(int myKamoku, int myBan, int myGakki, int newKekka)
        {
            // The rebuild keeps the other two semesters' results; newKekka must be 0 to 999.
            int[] M = new int[_GakkiMax];
            for (int i = 0; i < _GakkiMax; i++)
            {
                if (i == myGakki)
                {
                    M[i] = newKekka;
                }
                else
                {
                    M[i] = GetKotobaKekka(myKamoku, myBan, i);
                }
            }
            _KotobaHyoka[myKamoku, myBan, 1] = 0;
            for (int i = 0; i < _GakkiMax; i++)
            {
                _KotobaHyoka[myKamoku, myBan, 1] = _KotobaHyoka[myKamoku, myBan, 1] * 1000 + M[_GakkiMax - i - 1];
            }
        }
        /// <summary>
        /// 言葉による評価の科目の単位数を返します
        /// </summary>
        /// <param name="myKamoku">科目ID</param>
        /// <returns>科目の単位数</returns>
        public int GetKotobaTanni(int myKamoku)
        {
            // Credits are stored unpacked, as one plain int per Kotoba subject.
            return _KotobaTanni[myKamoku];
        }
        /// <summary>
        /// 言葉による評価の科目の新しい単位数を登録します
        /// </summary>
        /// <param name="myKamoku">科目ID</param>
        /// <param name="newTanni">新しい科目の単位数</param>
        public void SetKotobaTanni(int myKamoku, int newTanni)
        {
            _KotobaTanni[myKamoku] = newTanni;
        }
        /// <summary>
        /// 言葉による評価の科目の授業時間を返します
        /// </summary>
        /// <param name="myKamoku">科目ID</param>
        /// <param name="myGakki">学期ID</param>
        /// <returns>科目の授業時間</returns>
        public int GetKotobaJikan(int myKamoku, int myGakki)
        {
            // Hours are packed per semester exactly as in _SogoJikan.
            int Ret = _KotobaJikan[myKamoku];
            for (int i = 0; i < myGakki; i++)
            {
                Ret /= 1000;
            }
            Ret %= 1000;
            return Ret;
        }
        /// <summary>
        /// 言葉による評価の科目の新しい授業時間を登録します
        /// </summary>
        /// <param name="myKamoku">科目ID</param>
        /// <param name="myGakki">学期ID</param>
        /// <param name="newJikan">新しい科目の授業時間</param>
        public void SetKotobaJikan(int myKamoku, int myGakki, int newJikan)
        {
            // newJikan must be 0 to 999 so that it does not carry into another semester's digits.
            int[] M = new int[_GakkiMax];
            for (int i = 0; i < _GakkiMax; i++)
            {
                if (i == myGakki)
                {
                    M[i] = newJikan;
                }
                else
                {
                    M[i] = GetKotobaJikan(myKamoku, i);
                }
            }
            _KotobaJikan[myKamoku] = 0;
            for (int i = 0; i < _GakkiMax; i++)
            {
                _KotobaJikan[myKamoku] = _KotobaJikan[myKamoku] * 1000 + M[_GakkiMax - i - 1];
            }
        }
    }
}
