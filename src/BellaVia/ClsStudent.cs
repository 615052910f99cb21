/*
 * Stores each student's name, and three yes/no settings packed as decimal digits of _Select,
 * indexed by myBan.
 */
using CalleTia;
using System;

namespace BellaVia
{
	[Serializable]
	internal class ClsStudent : DocDocument
	{
		private string[] _StudentName;

		/// <summary>
		/// The units digit backs GetSex, the tens digit GetView1 and the hundreds digit GetView2;
		/// e.g. 101 reads true, false, true.
		/// </summary>
		private uint[] _Select;

		public ClsStudent()
		{
			_StudentName = new string[_MaxKumiNin];
			_Select = new uint[_MaxKumiNin];
			for (int i = 0; i < _MaxKumiNin; i++)
			{
				_StudentName[i] = "";
				_Select[i] = 0u;
			}
		}

		public string GetName(int myBan)
		{
			return _StudentName[myBan];
		}

		public void SetName(int myBan, string newName)
		{
			// Trim is called on the argument, so a null name throws.
			_StudentName[myBan] = newName.Trim();
		}

		public bool GetSex(int myBan)
		{
			if (_Select[myBan] % 10u == 0)
			{
				return false;
			}
			return true;
		}

		public void SetSex(int myBan, bool newBln)
		{
			uint d = _Select[myBan] / 10u;
			if (newBln)
			{
				_Select[myBan] = d * 10u + 1;
			}
			else
			{
				_Select[myBan] = d * 10u;
			}
		}

		public bool GetView1(int myBan)
		{
			if (_Select[myBan] / 10u % 10u == 0)
			{
				return false;
			}
			return true;
		}

		public void SetView1(int myBan, bool newBln)
		{
			uint d1 = _Select[myBan] / 100u;
			uint d2 = _Select[myBan] % 10u;
			if (newBln)
			{
				// Keeps the digits above and the units digit, and sets only the tens digit to 1 or
				// 0.
				_Select[myBan] = d1 * 100 + 10 + d2;
			}
			else
			{
				_Select[myBan] = d1 * 100u + d2;
			}
		}

		public bool GetView2(int myBan)
		{
			if (_Select[myBan] / 100u % 10u == 0)
			{
				return false;
			}
			return true;
		}

		public void SetView2(int myBan, bool newBln)
		{
			uint d1 = _Select[myBan] / 1000u;
			uint d2 = _Select[myBan] % 100u;
			if (newBln)
			{
				// Keeps the digits above and the lower two digits, and sets only the hundreds
				// digit to 1 or 0.
				_Select[myBan] = d1 * 1000 + 100 + d2;
			}
			else
			{
				_Select[myBan] = d1 * 1000u + d2;
			}
		}
	}
}
