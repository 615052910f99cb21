/*
 * Stores one student's marks as decimal digit groups in uint arrays, with one 3-digit group per
 * myAb and group 0 in the lowest digits. Each _Soten row, one per test id, holds the mark in
 * column 0 and a kiso digit in column 1. Each _Hyoka row, one per myGakki, holds a 2-digit hyoka
 * plus a 1-digit kiso in column 0, the kekka counts in column 1 and single kanten digits in column
 * 2. Sentaku gates most reads and SetKanten, so its value at call time changes what is returned or
 * stored.
 */
using CalleTia;
using System;

namespace BellaVia
{
	[Serializable]
	public class ClsSeiseki : DocDocument
    {
		/// <summary>
		/// The units digit backs Sentaku and the tens digit backs Group; e.g. 31 means Sentaku true
		/// and Group 3.
		/// </summary>
		private uint _Sentaku;

		private uint[,] _Soten = new uint[90, 2];

		private uint[,] _Hyoka = new uint[3, 4];

		public bool Sentaku
		{
			get
			{
				if (_Sentaku % 10u == 0)
				{
					return false;
				}
				return true;
			}
			set
			{
				uint d = _Sentaku / 10u;
				if (value)
				{
					_Sentaku = d * 10u + 1;
				}
				else
				{
					_Sentaku = d * 10u;
				}
			}
		}

		public int Group
		{
			get
			{
				return Convert.ToInt32(_Sentaku / 10u) % 10;
			}
			set
			{
				uint d1 = _Sentaku / 100u;
				uint d2 = _Sentaku % 10u;
				// Rebuilds the value with the new tens digit, keeping the digits above it and the
				// units digit; the value must be 0..9.
				_Sentaku = (d1 * 10 + Convert.ToUInt32(value)) * 10 + d2;
			}
		}

		public ClsSeiseki()
		{
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 90; j++)
				{
					_Soten[j, i] = 0u;
				}
			}
			for (int k = 0; k < 4; k++)
			{
				for (int l = 0; l < 3; l++)
				{
					_Hyoka[l, k] = 0u;
				}
			}
		}

		public int GetSotenKiso(int myAb, int myTestId)
		{
			// Test ids 15..29, where myTestId/15 is 1, return the digit even when Sentaku is
			// false.
			if ((myTestId / 15 == 1) || Sentaku)
			{
				uint kiso = _Soten[myTestId, 1];
				for (int i = 0; i < myAb; i++)
				{
					kiso /= 1000u;
				}
				// Only the lowest digit of the group is returned; SetSoten keeps the two digits
				// above it.
				return Convert.ToInt32(kiso % 10u);
			}
			return 0;
		}

		public int GetSoten(int myAb, int myTestId)
		{
			uint soten = _Soten[myTestId, 0];
			for (int i = 0; i < myAb; i++)
			{
				soten /= 1000u;
			}
			return Convert.ToInt32(soten % 1000u);
		}

		public void SetSoten(int myAb, int myTestId, int newSoten, int newKiso)
		{
			uint[,] packed = new uint[3, 2];
			uint soten = _Soten[myTestId, 0];
			uint kiso = _Soten[myTestId, 1];
			for (int i = 0; i < 3; i++)
			{
				if (i == myAb)
				{
					packed[i, 0] = Convert.ToUInt32(newSoten);
					// Keeps the group's upper two digits and replaces only the lowest one with
					// newKiso, which must be 0..9; newSoten must be 0..999.
					packed[i, 1] = kiso / 10u % 100u * 10u + Convert.ToUInt32(newKiso);
				}
				else
				{
					packed[i, 0] = soten % 1000u;
					packed[i, 1] = kiso % 1000u;
				}
				// Both values shift by one group per step, so their group i lines up with the loop
				// index.
				soten /= 1000u;
				kiso /= 1000u;
			}
			_Soten[myTestId, 0] = (packed[2, 0] * 1000u + packed[1, 0]) * 1000u + packed[0, 0];
			_Soten[myTestId, 1] = (packed[2, 1] * 1000u + packed[1, 1]) * 1000u + packed[0, 1];
		}

		public int GetHyokaKiso(int myAb, int myGakki)
		{
			if (Sentaku)
			{
				uint hyoka = _Hyoka[myGakki, 0];
				for (int i = 0; i < myAb; i++)
				{
					hyoka /= 1000u;
				}
				return Convert.ToInt32(hyoka % 10u);
			}
			return 0;
		}

		public int GetHyoka(int myAb, int myGakki)
		{
			if (Sentaku)
			{
				uint hyoka = _Hyoka[myGakki, 0];
				for (int i = 0; i < myAb; i++)
				{
					hyoka /= 1000u;
				}
				// Skips the kiso digit, which leaves the 2-digit hyoka.
				hyoka /= 10u;
				return Convert.ToInt32(hyoka % 100u);
			}
			return 0;
		}

		public void SetHyoka(int myAb, int myGakki, int newHyoka, int newKiso)
		{
			uint[] packed = new uint[3];
			// hyoka is pre-shifted by one digit so that hyoka % 100 and kiso % 10 read the same
			// group.
			uint hyoka = _Hyoka[myGakki, 0] / 10u;
			uint kiso = _Hyoka[myGakki, 0];
			for (int i = 0; i < 3; i++)
			{
				if (i == myAb)
				{
					// E.g. newHyoka 45 and newKiso 3 give group 453, so newHyoka must be 0..99.
					packed[i] = Convert.ToUInt32(newHyoka) * 10u + Convert.ToUInt32(newKiso);
				}
				else
				{
					packed[i] = hyoka % 100u * 10u + kiso % 10u;
				}
				hyoka /= 1000u;
				kiso /= 1000u;
			}
			_Hyoka[myGakki, 0] = (packed[2] * 1000u + packed[1]) * 1000u + packed[0];
		}

		public int GetKekka(int myGakki)
		{
			uint kekka = _Hyoka[myGakki, 1];
			uint sum = 0u;
			for (int i = 0; i < 3; i++)
			{
				// Adds all three myAb groups; e.g. 4005002 sums to 2+5+4 = 11.
				sum += kekka % 1000u;
				kekka /= 1000u;
			}
			return Convert.ToInt32(sum);
		}

		public int GetKekka(int myAb, int myGakki)
		{
			uint kekka = _Hyoka[myGakki, 1];
			for (int i = 0; i < myAb; i++)
			{
				kekka /= 1000u;
			}
			return Convert.ToInt32(kekka % 1000u);
		}

		public void SetKekka(int myAb, int myGakki, int newKekka)
		{
			uint[] kekka = new uint[3];
			for (int i = 0; i < 3; i++)
			{
				if (i == myAb)
				{
					kekka[i] = Convert.ToUInt32(newKekka);
				}
				else
				{
					kekka[i] = Convert.ToUInt32(GetKekka(i, myGakki));
				}
			}
			_Hyoka[myGakki, 1] = (kekka[2] * 1000u + kekka[1]) * 1000u + kekka[0];
		}

		public int GetKanten(int myAb, int myGakki, int myKanten)
		{
			if (Sentaku)
			{
				// The digit position is myAb*3+myKanten, so myKanten 0..2 keeps each myAb within
				// its own three digits; e.g. myAb 1 with myKanten 2 reads digit 5.
				return Convert.ToInt32(_Hyoka[myGakki, 2] / Convert.ToUInt32(Math.Pow(10.0, myAb * 3 + myKanten)) % 10u);
			}
			return 0;
		}

		public void SetKanten(int myAb, int myGakki, int myKanten, int newHyoka)
		{
			// kanten1 holds the digits above the target and kanten2 those below it, and the target
			// digit is rebuilt between them.
			uint kanten1 = _Hyoka[myGakki, 2] / Convert.ToUInt32(Math.Pow(10.0, myAb * 3 + myKanten + 1));
			uint kanten2 = _Hyoka[myGakki, 2] % Convert.ToUInt32(Math.Pow(10.0, myAb * 3 + myKanten));
			if (Sentaku)
			{
				_Hyoka[myGakki, 2] = Convert.ToUInt32((kanten1 * 10u + newHyoka) * Math.Pow(10.0, myAb * 3 + myKanten)) + kanten2;
			}
			else
			{
				// With Sentaku false, the target digit is set to 0 and newHyoka is not stored.
				_Hyoka[myGakki, 2] = Convert.ToUInt32(kanten1 * 10u * Math.Pow(10.0, myAb * 3 + myKanten)) + kanten2;
			}
		}
	}
}
