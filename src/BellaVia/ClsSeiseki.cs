using CalleTia;
using System;

namespace BellaVia
{
	[Serializable]
	public class ClsSeiseki : DocDocument
    {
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
				uint num = _Sentaku / 10u;
				if (value)
				{
					_Sentaku = num * 10u + 1;
				}
				else
				{
					_Sentaku = num * 10u;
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
				uint num = _Sentaku / 100u;
				uint num2 = _Sentaku % 10u;
				_Sentaku = (num * 10 + Convert.ToUInt32(value)) * 10 + num2;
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
			if ((myTestId / 15 == 1) || Sentaku)
			{
				uint num = _Soten[myTestId, 1];
				for (int i = 0; i < myAb; i++)
				{
					num /= 1000u;
				}
				return Convert.ToInt32(num % 10u);
			}
			return 0;
		}

		public int GetSoten(int myAb, int myTestId)
		{
			uint num = _Soten[myTestId, 0];
			for (int i = 0; i < myAb; i++)
			{
				num /= 1000u;
			}
			return Convert.ToInt32(num % 1000u);
		}

		public void SetSoten(int myAb, int myTestId, int newSoten, int newKiso)
		{
			uint[,] array = new uint[3, 2];
			uint num = _Soten[myTestId, 0];
			uint num2 = _Soten[myTestId, 1];
			for (int i = 0; i < 3; i++)
			{
				if (i == myAb)
				{
					array[i, 0] = Convert.ToUInt32(newSoten);
					array[i, 1] = num2 / 10u % 100u * 10u + Convert.ToUInt32(newKiso);
				}
				else
				{
					array[i, 0] = num % 1000u;
					array[i, 1] = num2 % 1000u;
				}
				num /= 1000u;
				num2 /= 1000u;
			}
			_Soten[myTestId, 0] = (array[2, 0] * 1000u + array[1, 0]) * 1000u + array[0, 0];
			_Soten[myTestId, 1] = (array[2, 1] * 1000u + array[1, 1]) * 1000u + array[0, 1];
		}

		public int GetHyokaKiso(int myAb, int myGakki)
		{
			if (Sentaku)
			{
				uint num = _Hyoka[myGakki, 0];
				for (int i = 0; i < myAb; i++)
				{
					num /= 1000u;
				}
				return Convert.ToInt32(num % 10u);
			}
			return 0;
		}

		public int GetHyoka(int myAb, int myGakki)
		{
			if (Sentaku)
			{
				uint num = _Hyoka[myGakki, 0];
				for (int i = 0; i < myAb; i++)
				{
					num /= 1000u;
				}
				num /= 10u;
				return Convert.ToInt32(num % 100u);
			}
			return 0;
		}

		public void SetHyoka(int myAb, int myGakki, int newHyoka, int newKiso)
		{
			uint[] array = new uint[3];
			uint num = _Hyoka[myGakki, 0] / 10u;
			uint num2 = _Hyoka[myGakki, 0];
			for (int i = 0; i < 3; i++)
			{
				if (i == myAb)
				{
					array[i] = Convert.ToUInt32(newHyoka) * 10u + Convert.ToUInt32(newKiso);
				}
				else
				{
					array[i] = num % 100u * 10u + num2 % 10u;
				}
				num /= 1000u;
				num2 /= 1000u;
			}
			_Hyoka[myGakki, 0] = (array[2] * 1000u + array[1]) * 1000u + array[0];
		}

		public int GetKekka(int myGakki)
		{
			uint num = _Hyoka[myGakki, 1];
			uint num2 = 0u;
			for (int i = 0; i < 3; i++)
			{
				num2 += num % 1000u;
				num /= 1000u;
			}
			return Convert.ToInt32(num2);
		}

		public int GetKekka(int myAb, int myGakki)
		{
			uint num = _Hyoka[myGakki, 1];
			for (int i = 0; i < myAb; i++)
			{
				num /= 1000u;
			}
			return Convert.ToInt32(num % 1000u);
		}

		public void SetKekka(int myAb, int myGakki, int newKekka)
		{
			uint[] array = new uint[3];
			for (int i = 0; i < 3; i++)
			{
				if (i == myAb)
				{
					array[i] = Convert.ToUInt32(newKekka);
				}
				else
				{
					array[i] = Convert.ToUInt32(GetKekka(i, myGakki));
				}
			}
			_Hyoka[myGakki, 1] = (array[2] * 1000u + array[1]) * 1000u + array[0];
		}

		public int GetKanten(int myAb, int myGakki, int myKanten)
		{
			if (Sentaku)
			{
				return Convert.ToInt32(_Hyoka[myGakki, 2] / Convert.ToUInt32(Math.Pow(10.0, myAb * 3 + myKanten)) % 10u);
			}
			return 0;
		}

		public void SetKanten(int myAb, int myGakki, int myKanten, int newHyoka)
		{
			uint num = _Hyoka[myGakki, 2] / Convert.ToUInt32(Math.Pow(10.0, myAb * 3 + myKanten + 1));
			uint num2 = _Hyoka[myGakki, 2] % Convert.ToUInt32(Math.Pow(10.0, myAb * 3 + myKanten));
			if (Sentaku)
			{
				_Hyoka[myGakki, 2] = Convert.ToUInt32((num * 10u + newHyoka) * Math.Pow(10.0, myAb * 3 + myKanten)) + num2;
			}
			else
			{
				_Hyoka[myGakki, 2] = Convert.ToUInt32(num * 10u * Math.Pow(10.0, myAb * 3 + myKanten)) + num2;
			}
		}
	}
}
