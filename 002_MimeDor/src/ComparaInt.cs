using System;
using System.Collections;

namespace MimeDor
{
	/// <summary>
	/// Ordoneaza randurile (ArrayList) dupa coloana 0 ca numere intregi crescator, ca randurile cu
	/// acelasi cod fiscal sa ajunga alaturi; codurile care nu sunt numere vin dupa, in ordinea textului.
	/// </summary>
	public class ComparaInt : IComparer
	{
		public int Compare(object x, object y)
		{
			string a = ((ArrayList)x)[0].ToString(), b = ((ArrayList)y)[0].ToString();
			long na, nb;
			bool ea = long.TryParse(a, out na), eb = long.TryParse(b, out nb);
			if (ea && eb) return na.CompareTo(nb);
			if (ea != eb) return ea ? -1 : 1;
			return string.CompareOrdinal(a, b);
		}
	}
}
