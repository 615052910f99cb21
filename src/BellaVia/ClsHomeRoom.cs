/*
 * Holds per-student homeroom records indexed by myBan: counts in _Days, text in _Biko, per-day
 * flag digits with a reason id in _StudentKetu, free text in _KetuAnother, and three two-digit
 * values in _StudentKeito. Several small numbers are packed into one uint as decimal digit groups.
 * Each packed Set method reads the untouched groups through its Get twin, replaces one group and
 * repacks the value, so a Get and its Set must agree on the group width.
 */
using CalleTia;
using System;

namespace BellaVia
{
	[Serializable]
	internal class ClsHomeRoom : DocDocument
	{
		/// <summary>
		/// Six columns per student, each packing three 3-digit groups selected by myGakki, with
		/// group 0 in the lowest digits.
		/// </summary>
		private uint[,] _Days;

		private string[,,] _Biko;

		/// <summary>
		/// Per student and day index 0..365, the lowest five digits are five flags and the part
		/// from 100000 up is a reason id.
		/// </summary>
		private uint[,] _StudentKetu = new uint[_MaxKumiNin, 366];

		private string[,] _KetuAnother = new string[_MaxKumiNin, 366];

		/// <summary>
		/// Three 2-digit groups per student selected by myShibo, with group 0 in the lowest digits.
		/// </summary>
		private uint[] _StudentKeito = new uint[_MaxKumiNin];

		public ClsHomeRoom()
		{
			_Days = new uint[_MaxKumiNin, 6];
			_Biko = new string[_MaxKumiNin, 3, 2];
			for (int i = 0; i < _MaxKumiNin; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					for (int k = 0; k < 3; k++)
					{
						// k*2+j visits each of the columns 0..5 exactly once.
						_Days[i, (k * 2) + j] = 0u;
						_Biko[i, k, j] = "";
					}
				}
				for (int l = 0; l < 366; l++)
				{
					_StudentKetu[i, l] = 0u;
					_KetuAnother[i, l] = "";
				}
			}
		}

		public int GetNichi(int myBan, int myGakki, int myDays)
		{
			uint nichi = _Days[myBan, myDays];
			for (int i = 0; i < myGakki; i++)
			{
				// Each division drops one 3-digit group; e.g. 7005003 with myGakki 1 becomes 7005,
				// and % 1000 then gives 5.
				nichi /= 1000u;
			}
			return Convert.ToInt32(nichi % 1000u);
		}

		public void SetNichi(int myBan, int myGakki, int myDays, int newNichi)
		{
			int[] nichi = new int[3];
			for (int i = 0; i < 3; i++)
			{
				if (i == myGakki)
				{
					nichi[i] = newNichi;
				}
				else
				{
					nichi[i] = GetNichi(myBan, i, myDays);
				}
			}
			_Days[myBan, myDays] = 0u;
			for (int j = 0; j < 3; j++)
			{
				// Builds from the highest group down so nichi[0] ends in the lowest three digits;
				// each value must be 0..999 or it spills into the next group.
				_Days[myBan, myDays] = _Days[myBan, myDays] * 1000u + Convert.ToUInt32(nichi[3 - j - 1]);
			}
		}

		public string GetComment(int myBan, int myGakki, int myFlag)
		{
			return _Biko[myBan, myGakki, myFlag];
		}

		public void SetComment(int myBan, int myGakki, int myFlag, string newComment)
		{
			_Biko[myBan, myGakki, myFlag] = newComment;
		}

		public bool GetKetu(int myBan, int myFlag, int myNichi)
		{
			uint ketu = _StudentKetu[myBan, myNichi];
			for (int i = 0; i < myFlag; i++)
			{
				// Drops one flag digit per step of myFlag; any nonzero digit reads as true.
				ketu /= 10u;
			}
			if (ketu % 10u == 0)
			{
				return false;
			}
			return true;
		}

		public void SetKetu(int myBan, int myFlag, int myNichi, bool newKetu)
		{
			bool[] ketu = new bool[5];
			for (int i = 0; i < 5; i++)
			{
				if (i == myFlag)
				{
					ketu[i] = newKetu;
				}
				else
				{
					ketu[i] = GetKetu(myBan, i, myNichi);
				}
			}
			// Read before the value is cleared so that the reason id survives the rebuild below.
			int ketuRiyuId = GetKetuRiyuId(myBan, myNichi);
			_StudentKetu[myBan, myNichi] = 0u;
			for (int j = 0; j < 5; j++)
			{
				if (ketu[4 - j])
				{
					// ketu[4] is appended first, so ketu[0] ends up in the units digit.
					_StudentKetu[myBan, myNichi] = _StudentKetu[myBan, myNichi] * 10 + 1;
				}
				else
				{
					_StudentKetu[myBan, myNichi] = _StudentKetu[myBan, myNichi] * 10u;
				}
			}
			_StudentKetu[myBan, myNichi] += Convert.ToUInt32(ketuRiyuId * 100000);
		}

		public int GetKetuRiyuId(int myBan, int myNichi)
		{
			return Convert.ToInt32(_StudentKetu[myBan, myNichi] / 100000u);
		}

		public void SetKetuRiyuId(int myBan, int myNichi, int newKetu)
		{
			// Keeps the five flag digits and replaces only the part above them.
			uint d = _StudentKetu[myBan, myNichi] % 100000u;
			_StudentKetu[myBan, myNichi] = Convert.ToUInt32(newKetu) * 100000u + d;
		}

		public string GetKetuAnother(int myBan, int myNichi)
		{
			return _KetuAnother[myBan, myNichi];
		}

		public void SetKetuAnother(int myBan, int myNichi, string newKetu)
		{
			// Trim is called on the argument, so a null string throws.
			_KetuAnother[myBan, myNichi] = newKetu.Trim();
		}

		public int GetShibo(int myId, int myShibo)
		{
			uint keito = _StudentKeito[myId];
			for (int i = 0; i < myShibo; i++)
			{
				keito /= 100u;
			}
			return Convert.ToInt32(keito % 100u);
		}

		public void SetShibo(int myId, int myShibo, int newKeito)
		{
			int[] keito = new int[3];
			for (int i = 0; i < 3; i++)
			{
				if (i == myShibo)
				{
					keito[i] = newKeito;
				}
				else
				{
					keito[i] = GetShibo(myId, i);
				}
			}
			_StudentKeito[myId] = 0u;
			for (int j = 0; j < 3; j++)
			{
				// Same rebuild with 2-digit groups, so each value must be 0..99; e.g. 5, 12 and 3
				// for groups 0, 1 and 2 pack to 31205.
				_StudentKeito[myId] = _StudentKeito[myId] * 100u + Convert.ToUInt32(keito[2 - j]);
			}
		}
	}
}
