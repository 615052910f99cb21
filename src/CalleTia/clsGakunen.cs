/*
 * Holds grade-wide settings in one serializable object: a packed integer _Nen carrying the year
 * value, the Gakunen digit and the two HyokaDankai semester bits; a packed integer of per-class
 * Ruikei digits; and editable name tables for tests, Kyoka, absence reasons and Kotoba
 * evaluations. Getters decode decimal digit fields from the packed integers, and setters rebuild
 * those integers while keeping every digit they do not own. Name setters trim their input before
 * storing. The two margin properties do not touch the object's fields and instead read or write
 * the current user's registry on every access.
 */
using System;
using Microsoft.Win32;

namespace CalleTia
{
    /// <summary>
    /// 学年情報に関する変数とメソッドをまとめたクラスです。
    /// </summary>
    [Serializable]
    class clsGakunen
    {
        const int _KumiMax = 9;//可能クラス数
        const int _KyokaMax = 11;//教科数
        const int _RuikeiMax = 9;//可能類型数
        const int _TestMax = 15;//テスト数
        const int _KetuRiyuMax = 30;//欠席理由
        const int _KotobaNameMax = 3;//言葉による評価科目数
        const int _KotobaHyokaMax = 50;//評価名数

        /// <summary>
        /// _Nen packs several decimal fields: the low four digits are read by Nendo, the 10^4 digit
        /// by Gakunen and the 10^6 digit by GetHyokaDankai, while every setter of _Nen carries the
        /// 10^5 digit over unchanged. Example: 1032024 gives Nendo 2024, Gakunen 3 and HyokaDankai
        /// digit 1.
        /// </summary>
        int _Nen;//学年情報を保存する変数
        /// <summary>
        /// Index 0 backs PassSchool and index 1 backs PassWord; both start as empty strings.
        /// </summary>
        string[] _PassWord = new string[2]{"",""};//パスワードを保存する変数
        /// <summary>
        /// One decimal digit per class with class 0 in the units place, so nine classes fit in nine
        /// digits; 0 means every class has Ruikei 0.
        /// </summary>
        int _RuikeiId;//類型を記録する変数
        /// <summary>
        /// Indexed directly by the digit that GetRuikeiId returns, so valid IDs are 0 to 8; entries
        /// 0 and 4 to 8 start empty.
        /// </summary>
        string[] _RuikeiName = new string[_RuikeiMax] { "", "学年", "理型", "文型", "", "", "", "", "" };
        /// <summary>
        /// Thirty rows, twice _TestMax; column 0 is the long name and column 1 the short name, as
        /// chosen by the flag in GetTestName and SetTestName.
        /// </summary>
        string[,] _TestName = new string[_TestMax * 2,2]{
            {"第1回課題テスト","1課"},{"第2回課題テスト","2課"},{"第3回課題テスト","3課"},{"第4回課題テスト","4課"},{"第5回課題テスト","5課"},
            {"1学期中間考査","1中"},{"1学期期末考査","1末"},{"2学期中間考査","2中"},{"2学期期末考査","2末"},{"学年末考査","学末"},
            {"第1回一斉テスト","1斉"},{"第2回一斉テスト","2斉"},{"第3回一斉テスト","3斉"},{"第4回一斉テスト","4斉"},{"第5回一斉テスト","5斉"},
            {"第1回実力考査","1実"},{"第2回実力考査","2実"},{"第3回実力考査","3実"},{"第4回実力考査","4実"},{"第5回実力考査","5実"},
            {"第1回学力テスト","1学"},{"第2回学力テスト","2学"},{"第3回学力テスト","3学"},{"第4回学力テスト","4学"},{"第5回学力テスト","5学"},
            {"第1回標準テスト","1標"},{"第2回標準テスト","2標"},{"第3回標準テスト","3標"},{"第4回標準テスト","4標"},{"第5回標準テスト","5標"}
        };
        /// <summary>
        /// Eleven rows indexed by Kyoka ID, with column 0 the long name and column 1 the short
        /// name.
        /// </summary>
        string[,] _KyokaName = new string[_KyokaMax,2]{
            {"国語","国語"},
            {"地理歴史","地歴"},
            {"公民","公民"},
            {"数学","数学"},
            {"理科","理科"},
            {"保健体育","保体"},
            {"芸術","芸術"},
            {"外国語","外語"},
            {"家庭","家庭"},
            {"情報","情報"},
            {"専門","専門"}
        };
        /// <summary>
        /// Filled in the constructor and accessed with 1-based IDs, so ID n reads slot n-1.
        /// </summary>
        string[] _KetuRiyu = new string[_KetuRiyuMax];//欠席理由
        string[,] _KotobaName = new string[_KotobaNameMax,2]{
            {"言葉による評価1","言葉1"},
            {"言葉による評価2","言葉2"},
            {"言葉による評価3","言葉3"}
        };
        /// <summary>
        /// Indexed [Kotoba subject 0 to 2, label number minus 1]; the constructor fills all 3 by 50
        /// slots.
        /// </summary>
        string[,] _KotobaHyoka = new string[_KotobaNameMax, _KotobaHyokaMax];//言葉による評価一覧

        /// <summary>
        /// クラス"clsGakunen"のコンストラクタです
        /// </summary>
        public clsGakunen()
        {
            // Only the year survives % 10000, so a new object starts with Gakunen 0 and both
            // HyokaDankai bits 0.
            _Nen = DateTime.Now.Year % 10000;
            _RuikeiId = 0;
            for (int i = 0; i < _KotobaHyokaMax; i++)
            {
                for (int j = 0; j < _KotobaNameMax; j++)
                {
                    // Every Kotoba subject gets the same placeholder labels numbered 1 to 50,
                    // which matches the 1-based myHyokaId used by GetKotobaHyoka.
                    _KotobaHyoka[j,i] = "評価" + Convert.ToString(i + 1);
                }
            }
            _KetuRiyu[0] = "風邪";
            _KetuRiyu[1] = "発熱";
            _KetuRiyu[2] = "体調不良";
            _KetuRiyu[3] = "腹痛";
            _KetuRiyu[4] = "腰痛";
            _KetuRiyu[5] = "けが";
            _KetuRiyu[6] = "悪心";
            _KetuRiyu[7] = "吐気";
            _KetuRiyu[8] = "通院";
            _KetuRiyu[9] = "寝坊";
            _KetuRiyu[10] = "入院";
            _KetuRiyu[11] = "私事都合";
            _KetuRiyu[12] = "不注意";
            _KetuRiyu[13] = "パンク";
            _KetuRiyu[14] = "乗遅れ";
            _KetuRiyu[15] = "渋滞";
            _KetuRiyu[16] = "事故";
            _KetuRiyu[17] = "忌引";
            _KetuRiyu[18] = "受験";
            _KetuRiyu[19] = "インフルエンザ";
            // Slots 20 to 29 get generic labels numbered 21 to 30, so every ID from 1 to 30
            // returns a non-null string.
            for (int i = 20; i < _KetuRiyuMax; i++)
            {
                _KetuRiyu[i] = "理由" + Convert.ToString(i+1).PadLeft(2);
            }
        }
        /// <summary>
        /// 学校側担任のパスワード
        /// </summary>
        public string PassSchool
        {
            get { return _PassWord[0]; }
            set { _PassWord[0] = value; }
        }
        /// <summary>
        /// 担任者側パスワード
        /// </summary>
        public string PassWord
        {
            get { return _PassWord[1]; }
            set { _PassWord[1] = value; }
        }
        /// <summary>
        /// 学年
        /// </summary>
        public int Gakunen
        {
            // Shifts out the four year digits and keeps a single digit, so Gakunen always reads 0
            // to 9.
            get { return (_Nen/10000) % 10; }
            set
            {
                // M keeps the 10^5 digit and everything above it, and L keeps the year, so only
                // the 10^4 digit is replaced; value must be 0 to 9 or it carries into the digit
                // above.
                int M = (_Nen / 100000);
                int L = _Nen % 10000;
                _Nen = M * 100000 + value * 10000 + L;
            }
        }
        /// <summary>
        /// 年度
        /// </summary>
        public int Nendo
        {
            // Returns the low four digits only.
            get { return _Nen % 10000; }
            set
            {
                // Keeps everything from the 10^4 digit upward; a value of 10000 or more would add
                // into the Gakunen digit, so value must stay below 10000.
                int M = (_Nen / 10000);
                _Nen = M * 10000 + value;
            }
        }
        /// <summary>
        /// 学期ごとの評価段階のIDを取得します。
        /// </summary>
        /// <param name="myGakki">学期1か2</param>
        /// <returns>成績入力時、0なら評価段階1へ、入力フォームのコンボ番号0へ、1なら評価段階2へ、入力フォームのコンボ番号1へ</returns>
        public int GetHyokaDankai(int myGakki)
        {
            // Extracts the 10^6 digit, which holds both semester bits as digit = semester1 * 2 +
            // semester0.
            int Ret = _Nen/1000000;
            Ret %= 10;
            switch (myGakki)
            {
                // Semester 0 reads the low bit and semester 1 the high bit; any other semester
                // yields 0. Example: digit 3 gives 1 for both semesters, and digit 2 gives 0 and
                // 1.
                case 0:
                    Ret %= 2;
                    break;
                case 1:
                    Ret /= 2;
                    break;
                default:
                    Ret = 0;
                    break;
            }
            return Ret;
        }
        /// <summary>
        /// 学期ごとの評価段階のIDを保存します
        /// </summary>
        /// <param name="myGakki">学期</param>
        /// <param name="newDankai">新しい評価段階のコンボID。0なら評価段階1、1なら評価段階2。</param>
        public void SetHyokaDankai(int myGakki, int newDankai)
        {
            // M keeps the digits above 10^6, L the six digits below it, and O the current stage
            // digit, so only that one digit is rebuilt.
            int M = _Nen / 10000000;
            int L = _Nen % 1000000;
            int O = _Nen/1000000;
            O %= 10;
            switch (myGakki)
            {
                case 0:
                    // Keeps semester 1's bit and replaces semester 0's bit; newDankai must be 0 or
                    // 1 for the two bits to stay separate.
                    O /= 2;
                    _Nen = M * 10000000 + (O * 2 + newDankai) * 1000000 + L;
                    break;
                // Any semester other than 0 writes the high bit. Example: stage digit 1 with
                // newDankai 1 becomes 1 * 2 + 1 = 3.
                default:
                    O %= 2;
                    _Nen = M * 10000000 + (newDankai*2+O) * 1000000 + L;
                    break;
            }
        }
        /// <summary>
        /// X方向の余白(両端で値は２倍、単位はcm)
        /// </summary>
        public float MarginX
        {
            get
            {
                // Nothing is cached: each read opens the per-user subkey, creating it if absent,
                // and a missing value falls back to "0", which converts to 0.
                RegistryKey rk = Registry.CurrentUser;
                rk = rk.CreateSubKey(@"Software\Dorralia\Dorralia5");
                float Ret = Convert.ToSingle(rk.GetValue("MarginX", "0"));
                rk.Close();
                return Ret;
            }
            set
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Dorralia\Dorralia5");
                // Written straight to the registry, so the margin is kept per Windows user and is
                // not part of the serialized object.
                rk.SetValue("MarginX", value);
                rk.Close();
            }
        }
        /// <summary>
        /// Y方向の余白(両端で値は２倍、単位はcm)
        /// </summary>
        public float MarginY
        {
            get
            {
                // Uses the same per-user registry lookup as MarginX, under its own value name.
                RegistryKey rk = Registry.CurrentUser;
                rk = rk.CreateSubKey(@"Software\Dorralia\Dorralia5");
                float Ret = Convert.ToSingle(rk.GetValue("MarginY", "0"));
                rk.Close();
                return Ret;
            }
            set
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Dorralia\Dorralia5");
                rk.SetValue("MarginY", value);
                rk.Close();
            }
        }
        /// <summary>
        /// クラスの類型を取得します
        /// </summary>
        /// <param name="myKumi">クラスID</param>
        /// <returns>類型番号</returns>
        public int GetRuikeiId(int myKumi)
        {
            // Divides by 10 once per class index to bring that class's digit to the units place.
            // Example: _RuikeiId 210 gives 0 for class 0, 1 for class 1 and 2 for class 2.
            int Ret = _RuikeiId;
            for (int i = 0; i < myKumi; i++)
            {
                Ret /= 10;
            }
            Ret %= 10;
            return Ret;
        }
        /// <summary>
        /// クラスの類型を登録します
        /// </summary>
        /// <param name="myKumi">クラスID</param>
        /// <param name="newRuikeiId">登録(変更)する類型ID</param>
        public void SetRuikeiId(int myKumi, int newRuikeiId)
        {
            //--- 新しい類型IDを作成 ---
            int[] RuikeiIds = new int[_KumiMax];
            // Every other class's digit must be read before _RuikeiId is cleared, because
            // GetRuikeiId decodes directly from that field.
            for (int i=0; i<_KumiMax; i++){
                if (i == myKumi){
                    RuikeiIds[i] = newRuikeiId;
                } else {
                    RuikeiIds[i] = GetRuikeiId(i);
                }
            }
            //--- 類型IDを登録 ---
            _RuikeiId = 0;
            for (int i = 0; i < _KumiMax; i++)
            {
                // Composes from class 8 down to class 0 so that class 0 ends in the units place;
                // newRuikeiId must be 0 to 9.
                _RuikeiId = _RuikeiId * 10 + RuikeiIds[_KumiMax - i -1];
            }
        }
        /// <summary>
        ///  類型の名称を返します。
        /// </summary>
        /// <param name="myRuikeiId">類型番号</param>
        /// <returns>類型名称</returns>
        public string GetRuikeiName(int myRuikeiId)
        {
            // myRuikeiId is the digit from GetRuikeiId and must be 0 to 8.
            return _RuikeiName[myRuikeiId];
        }
        /// <summary>
        /// 類型名称を更新します。
        /// </summary>
        /// <param name="myRuikeiId">類型番号</param>
        /// <param name="newRuikeiName">新しい類型名称</param>
        public void SetRuikeiName(int myRuikeiId, string newRuikeiName)
        {
            _RuikeiName[myRuikeiId] = newRuikeiName.Trim();
        }
        /// <summary>
        /// 成績の名称を返します。
        /// </summary>
        /// <param name="myTestId">成績ID</param>
        /// <param name="myFlag">true -> 長い名称、false -> 短い名称</param>
        /// <returns>成績名称</returns>
        public string GetTestName(int myTestId, bool myFlag)
        {
            // true selects column 0 and false column 1; test IDs 0 to 29 are valid.
            if (myFlag)
            {
                return _TestName[myTestId,0];
            }
            else
            {
                return _TestName[myTestId,1];
            }
        }
        /// <summary>
        /// 成績の表題を更新します。
        /// </summary>
        /// <param name="myTestId">成績ID</param>
        /// <param name="myFlag">true -> 長い名称、false -> 短い名称</param>
        /// <param name="newTestName">新しい名称</param>
        public void SetTestName(int myTestId, bool myFlag, string newTestName)
        {
            if (myFlag)
            {
                _TestName[myTestId, 0] = newTestName.Trim();
            }
            else
            {
                _TestName[myTestId, 1] = newTestName.Trim();
            }
        }
        /// <summary>
        /// 教科の名称を返します
        /// </summary>
        /// <param name="myKyokaId">教科ID</param>
        /// <param name="myFlag">true -> 長い名称、false -> 短い名称</param>
        /// <returns>教科名称</returns>
        public string GetKyokaName(int myKyokaId, bool myFlag)
        {
            if (myFlag)
            {
                return _KyokaName[myKyokaId,0];
            }
            else
            {
                return _KyokaName[myKyokaId,1];
            }
        }
        /// <summary>
        /// 教科の表題を更新します
        /// </summary>
        /// <param name="myKyokaId">教科ID</param>
        /// <param name="myFlag">true -> 長い名称、false -> 短い名称</param>
        /// <param name="newKyokaName">新しい表題</param>
        public void SetKyokaName(int myKyokaId, bool myFlag, string newKyokaName)
        {
            if (myFlag)
            {
                _KyokaName[myKyokaId,0] = newKyokaName.Trim();
            }
            else
            {
                _KyokaName[myKyokaId,1] = newKyokaName.Trim();
            }
        }
        /// <summary>
        /// 欠席理由を取得します
        /// </summary>
        /// <param name="myKetuId">理由ID</param>
        /// <returns>欠席理由</returns>
        public string GetKetuRiyu(int myKetuId)
        {
            // IDs are 1-based; 0 or a negative ID returns an empty string without indexing, and
            // IDs above 30 are out of range.
            if (myKetuId > 0) return _KetuRiyu[myKetuId - 1];
            else return "";
        }
        /// <summary>
        /// 欠席理由を変更します
        /// </summary>
        /// <param name="myKetuId">理由ID</param>
        /// <param name="newKetuRiyu">新しい理由名</param>
        public void SetKetuRiyu(int myKetuId, string newKetuRiyu)
        {
            // There is no check for 0 here as there is in GetKetuRiyu, so myKetuId must be 1 to
            // 30.
            _KetuRiyu[myKetuId - 1] = newKetuRiyu.Trim();
        }
        /// <summary>
        /// 言葉による評価の科目名を取得します
        /// </summary>
        /// <param name="myKotobaId">言葉による評価ID</param>
        /// <param name="myFlag">0 -> 表示名称、1 -> 略称</param>
        /// <returns>科目名</returns>
        public string GetKotobaName(int myKotobaId, int myFlag)
        {
            // myFlag is used directly as the column index, so it must be 0 or 1.
            return _KotobaName[myKotobaId,myFlag];
        }
        /// <summary>
        /// 言葉による評価科目名を更新します
        /// </summary>
        /// <param name="myKotobaId">言葉による評価ID</param>
        /// <param name="myFlag">0 -> 表示名称、1 -> 略称</param>
        /// <param name="newKotobaName">新しい科目名</param>
        public void SetKotobaName(int myKotobaId, int myFlag, string newKotobaName)
        {
            _KotobaName[myKotobaId,myFlag] = newKotobaName.Trim();
        }
        /// <summary>
        /// 言葉による評価を返します
        /// </summary>
        /// <param name="myKotobaId">言葉による評価ID</param>
        /// <param name="myHyokaId">評価ID</param>
        /// <returns>言葉による評価</returns>
        public string GetKotobaHyoka(int myKotobaId, int myHyokaId)
        {
            // myHyokaId is 1-based (1 to 50), while myKotobaId is 0-based (0 to 2).
            return _KotobaHyoka[myKotobaId,myHyokaId-1];
        }
        /// <summary>
        /// 言葉による評価名を更新します
        /// </summary>
        /// <param name="myKotobaId">言葉による評価ID</param>
        /// <param name="myHyokaId">評価ID</param>
        /// <param name="newHyoka">新しい評価名称</param>
        public void SetKotobaHyoka(int myKotobaId, int myHyokaId, string newHyoka)
        {
            _KotobaHyoka[myKotobaId,myHyokaId-1] = newHyoka.Trim();
        }
    }
}
