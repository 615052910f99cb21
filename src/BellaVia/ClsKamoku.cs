/*
 * Holds one subject's settings together with a score record for each student. Name arrays keep an
 * overall entry at index 0 and per-myAb entries at myAb+1. _KamokuTanni and _KozaId pack nine
 * decimal digits per myAb, one per myKumi, and _Jikan packs three 3-digit groups per myAb and
 * myKumi, one per myGakki. Each packed Set method rebuilds the whole value from its Get twin plus
 * the one new entry. Per-student calls go to the ClsSeiseki at myId, which is
 * myKumi*_MaxKumiNin+myBan, as the GetKanten overload computes it.
 */
using CalleTia;
using System;

namespace BellaVia
{
	[Serializable]
	internal class ClsKamoku : DocDocument
	{
		/// <summary>
		/// Three entries, one per myAb, each holding nine decimal digits indexed by myKumi, with
		/// digit 0 in the units place.
		/// </summary>
		private uint[] _KamokuTanni;

		/// <summary>
		/// Same nine-digit layout as _KamokuTanni: one entry per myAb, one digit per myKumi.
		/// </summary>
		private uint[] _KozaId;

		private string[] _KozaName;

		/// <summary>
		/// Indexed [myAb, myKumi]; each value holds three 3-digit groups selected by myGakki.
		/// </summary>
		private uint[,] _Jikan;

		private ClsSeiseki[] _CSeiseki;

		/// <summary>
		/// Index 0 is read and written by the no-argument overloads, and indexes 1..3 by myAb 0..2.
		/// </summary>
		private string[] _KamokuName = new string[4]
		{
			"",
			"a",
			"b",
			"c"
		};

		private string[] _ShinroName = new string[4]
		{
			"",
			"a",
			"b",
			"c"
		};

		/// <summary>
		/// Column 0 holds the full name and column 1 a shorter form. Rows 0..14 are three sets of
		/// five, and rows 15..59 are three kinds, each split into three numbered sets of five.
		/// </summary>
		private string[,] _TestName = new string[60, 2]
		{
			{ "平常点1", "平1" },
			{ "平常点2", "平2" },
			{ "平常点3", "平3" },
			{ "平常点4", "平4" },
			{ "平常点5", "平5" },
			{ "課題点1", "課1" },
			{ "課題点2", "課2" },
			{ "課題点3", "課3" },
			{ "課題点4", "課4" },
			{ "課題点5", "課5" },
			{ "ノート1", "ノ1" },
			{ "ノート2", "ノ2" },
			{ "ノート3", "ノ3" },
			{ "ノート4", "ノ4" },
			{ "ノート5", "ノ5" },
			{ "知識技能11", "知11" },
			{ "知識技能12", "知12" },
			{ "知識技能13", "知13" },
			{ "知識技能14", "知14" },
			{ "知識技能15", "知15" },
			{ "知識技能21", "知21" },
			{ "知識技能22", "知22" },
			{ "知識技能23", "知23" },
			{ "知識技能24", "知24" },
			{ "知識技能25", "知25" },
			{ "知識技能31", "知31" },
			{ "知識技能32", "知32" },
			{ "知識技能33", "知33" },
			{ "知識技能34", "知34" },
			{ "知識技能35", "知35" },
			{ "思考判断表現11", "思11" },
			{ "思考判断表現12", "思12" },
			{ "思考判断表現13", "思13" },
			{ "思考判断表現14", "思14" },
			{ "思考判断表現15", "思15" },
			{ "思考判断表現21", "思21" },
			{ "思考判断表現22", "思22" },
			{ "思考判断表現23", "思23" },
			{ "思考判断表現24", "思24" },
			{ "思考判断表現25", "思25" },
			{ "思考判断表現31", "思31" },
			{ "思考判断表現32", "思32" },
			{ "思考判断表現33", "思33" },
			{ "思考判断表現34", "思34" },
			{ "思考判断表現35", "思35" },
			{ "主体的に..態度11", "態11" },
			{ "主体的に..態度12", "態12" },
			{ "主体的に..態度13", "態13" },
			{ "主体的に..態度14", "態14" },
			{ "主体的に..態度15", "態15" },
			{ "主体的に..態度21", "態21" },
			{ "主体的に..態度22", "態22" },
			{ "主体的に..態度23", "態23" },
			{ "主体的に..態度24", "態24" },
			{ "主体的に..態度25", "態25" },
			{ "主体的に..態度31", "態31" },
			{ "主体的に..態度32", "態32" },
			{ "主体的に..態度33", "態33" },
			{ "主体的に..態度34", "態34" },
			{ "主体的に..態度35", "態35" }
		};

		public ClsKamoku()
		{
			_KamokuTanni = new uint[3];
			_KozaId = new uint[3];
			_KozaName = new string[9];
			_Jikan = new uint[3, 9];
			_CSeiseki = new ClsSeiseki[_MaxKotobaHyoka];
			for (int i = 0; i < 3; i++)
			{
				_KamokuTanni[i] = 0u;
				_KozaId[i] = 0u;
				for (int j = 0; j < 9; j++)
				{
					_Jikan[i, j] = 0u;
				}
			}
			// Index 0 gets a fixed label, and indexes 1..8 get "講座" followed by their number.
			_KozaName[0] = "学年";
			for (int k = 1; k < 9; k++)
			{
				_KozaName[k] = "講座" + Convert.ToString(k);
			}
			for (int l = 0; l < _MaxKumi; l++)
			{
				for (int m = 0; m < _MaxKumiNin; m++)
				{
					// Each record's slot is l*_MaxKumiNin+m, the same flat layout the myId
					// parameters below use.
					_CSeiseki[l * _MaxKumiNin + m] = new ClsSeiseki();
				}
			}
		}

		public string GetKamokuName()
		{
			return _KamokuName[0];
		}

		public string GetKamokuName(int myAb)
		{
			// myAb is shifted by one because index 0 holds the overall name.
			return _KamokuName[myAb + 1];
		}

		public void SetKamokuName(string newKamokuName)
		{
			_KamokuName[0] = newKamokuName.Trim();
		}

		public void SetKamokuName(int myAb, string newKamokuName)
		{
			_KamokuName[myAb + 1] = newKamokuName.Trim();
		}

		public string GetShinroName()
		{
			return _ShinroName[0];
		}

		public string GetShinroName(int myAb)
		{
			return _ShinroName[myAb + 1];
		}

		public void SetShinroName(string newShinroName)
		{
			_ShinroName[0] = newShinroName.Trim();
		}

		public void SetShinroName(int myAb, string newShinroName)
		{
			_ShinroName[myAb + 1] = newShinroName.Trim();
		}

		public int GetKamokuTanni(int myKumi)
		{
			uint sum = 0u;
			uint tanni = 0u;
			// Sums digit myKumi across all three myAb entries; e.g. digits 2, 0 and 1 give 3.
			for (int i = 0; i < 3; i++)
			{
				tanni = _KamokuTanni[i];
				for (int j = 0; j < myKumi; j++)
				{
					tanni /= 10u;
				}
				sum += tanni % 10u;
			}
			return Convert.ToInt32(sum);
		}

		public int GetKamokuTanni(int myAb, int myKumi)
		{
			uint tanni = _KamokuTanni[myAb];
			for (int i = 0; i < myKumi; i++)
			{
				tanni /= 10u;
			}
			return Convert.ToInt32(tanni % 10u);
		}

		public void SetKamokuTanni(int myAb, int myKumi, int newTanni)
		{
			int[] tanni = new int[9];
			for (int i = 0; i < 9; i++)
			{
				if (i == myKumi)
				{
					tanni[i] = newTanni;
				}
				else
				{
					tanni[i] = GetKamokuTanni(myAb, i);
				}
			}
			_KamokuTanni[myAb] = 0u;
			for (int j = 0; j < 9; j++)
			{
				// Appends the highest index first so tanni[0] lands in the units digit; each value
				// must be 0..9 or it carries into the neighbouring digit.
				_KamokuTanni[myAb] = _KamokuTanni[myAb] * 10u + Convert.ToUInt32(tanni[9 - j - 1]);
			}
		}

		public int GetKozaId(int myKumi, int myAb)
		{
			uint kozaId = _KozaId[myAb];
			for (int i = 0; i < myKumi; i++)
			{
				kozaId /= 10u;
			}
			return Convert.ToInt32(kozaId % 10u);
		}

		/// <summary>
		/// The arguments are ordered (myKumi, myAb), the reverse of SetKamokuTanni and
		/// GetKamokuTanni.
		/// </summary>
		public void SetKozaId(int myKumi, int myAb, int newKozaId)
		{
			int[] kozaId = new int[9];
			for (int i = 0; i < 9; i++)
			{
				if (i == myKumi)
				{
					kozaId[i] = newKozaId;
				}
				else
				{
					kozaId[i] = GetKozaId(i, myAb);
				}
			}
			_KozaId[myAb] = 0u;
			for (int j = 0; j < 9; j++)
			{
				_KozaId[myAb] = _KozaId[myAb] * 10u + Convert.ToUInt32(kozaId[9 - j - 1]);
			}
		}

		public string GetKozaName(int myKozaId)
		{
			return _KozaName[myKozaId];
		}

		public void SetKozaName(int myKozaId, string newKozaName)
		{
			_KozaName[myKozaId] = newKozaName.Trim();
		}

		/// <summary>
		/// The result is cumulative: for each of the three myAb it adds groups 0 through myGakki.
		/// E.g. one entry holding 20, 15 and 10 in groups 2, 1 and 0, with myGakki 1, contributes
		/// 10+15 = 25.
		/// </summary>
		public int GetJikan(int myKumi, int myGakki)
		{
			uint sum = 0u;
			for (int i = 0; i < 3; i++)
			{
				uint jikan = _Jikan[i, myKumi];
				sum += jikan % 1000;
				for (int j = 0; j < myGakki; j++)
				{
					jikan /= 1000u;
					sum += jikan % 1000;
				}
			}
			return Convert.ToInt32(sum);
		}

		public int GetJikan(int myAb, int myKumi, int myGakki)
		{
			uint jikan = _Jikan[myAb, myKumi];
			for (int i = 0; i < myGakki; i++)
			{
				jikan /= 1000u;
			}
			return Convert.ToInt32(jikan % 1000u);
		}

		public void SetJikan(int myAb, int myKumi, int myGakki, int newJikan)
		{
			int[] jikan = new int[3];
			for (int i = 0; i < 3; i++)
			{
				if (i == myGakki)
				{
					jikan[i] = newJikan;
				}
				else
				{
					jikan[i] = GetJikan(myAb, myKumi, i);
				}
			}
			// Starting from jikan[2] instead of 0 gives the same packing; each value must be
			// 0..999.
			_Jikan[myAb, myKumi] = Convert.ToUInt32(jikan[2]);
			for (int j = 1; j < 3; j++)
			{
				_Jikan[myAb, myKumi] = _Jikan[myAb, myKumi] * 1000u + Convert.ToUInt32(jikan[2 - j]);
			}
		}

		/// <summary>
		/// The record returns 0 for this digit unless the test id is 15..29 or its Sentaku is true.
		/// </summary>
		public int GetSotenKiso(int myAb, int myTestId, int myId)
		{
			return _CSeiseki[myId].GetSotenKiso(myAb, myTestId);
		}

		public int GetSoten(int myAb, int myTestId, int myId)
		{
			return _CSeiseki[myId].GetSoten(myAb, myTestId);
		}

		public void SetSoten(int myAb, int myTestId, int myId, int newSoten, int newKiso)
		{
			_CSeiseki[myId].SetSoten(myAb, myTestId, newSoten, newKiso);
		}

		public bool GetSentaku(int myId)
		{
			return _CSeiseki[myId].Sentaku;
		}

		public void SetSentaku(int myId, bool newSentaku)
		{
			_CSeiseki[myId].Sentaku = newSentaku;
		}

		/// <summary>
		/// Both hyoka reads return 0 from a record whose Sentaku is false.
		/// </summary>
		public int GetHyokaKiso(int myAb, int myGakki, int myId)
		{
			return _CSeiseki[myId].GetHyokaKiso(myAb, myGakki);
		}

		public int GetHyoka(int myAb, int myGakki, int myId)
		{
			return _CSeiseki[myId].GetHyoka(myAb, myGakki);
		}

		public void SetHyoka(int myAb, int myGakki, int myId, int newHyoka, int newKiso)
		{
			_CSeiseki[myId].SetHyoka(myAb, myGakki, newHyoka, newKiso);
		}

		public int GetKanten(int myAb, int myGakki, int myKanten, int myKumi, int myBan)
		{
			// Computes the flat index from myKumi and myBan, while the overload below takes the
			// flat myId directly.
			return _CSeiseki[(myKumi * _MaxKumiNin) + myBan].GetKanten(myAb, myGakki, myKanten);
		}

		public void SetKanten(int myAb, int myGakki, int myKanten, int myKumi, int myBan, int newHyoka)
		{
			_CSeiseki[(myKumi * _MaxKumiNin) + myBan].SetKanten(myAb, myGakki, myKanten, newHyoka);
		}

		public void SetKanten(int myAb, int myGakki, int myKanten, int myId, int newHyoka)
		{
			_CSeiseki[myId].SetKanten(myAb, myGakki, myKanten, newHyoka);
		}

		/// <summary>
		/// Sums the three myAb groups for myGakki; the three-argument overload returns one group
		/// and passes myAb first to ClsSeiseki.
		/// </summary>
		public int GetKekka(int myGakki, int myId)
		{
			return _CSeiseki[myId].GetKekka(myGakki);
		}

		public int GetKekka(int myGakki, int myId, int myAb)
		{
			return _CSeiseki[myId].GetKekka(myAb, myGakki);
		}

		public void SetKekka(int myAb, int myGakki, int myId, int newKekka)
		{
			_CSeiseki[myId].SetKekka(myAb, myGakki, newKekka);
		}

		/// <summary>
		/// true selects column 0, the full name, and false selects column 1.
		/// </summary>
		public string GetTestName(int myTestId, bool myFlag)
		{
			if (myFlag)
			{
				return _TestName[myTestId, 0];
			}
			return _TestName[myTestId, 1];
		}

        public void SetTestName(int myTestId, bool myFlag, string newTestName)
        {
            if (myFlag)
            {
                // Trim is called on the argument, so a null string throws.
                _TestName[myTestId, 0] = newTestName.Trim();
            }
            else
            {
                _TestName[myTestId, 1] = newTestName.Trim();
            }
        }

		/// <summary>
		/// Group is the tens digit of the record's packed Sentaku value, so only 0..9 can be
		/// stored.
		/// </summary>
		public int GetStudentGroup(int myId)
		{
			return _CSeiseki[myId].Group;
		}

		public void SetStudentGroup(int myId, int newGroup)
		{
			_CSeiseki[myId].Group = newGroup;
		}
	}
}
