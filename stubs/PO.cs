// Inlocuitor al clientului serverului de licente al producatorului (PO, DateFF.2 si DateFF.5): serverul nu
// exista aici si, ca orice inlocuitor de server de licente, refuza orice interogare (DataInterogare nu
// intoarce niciun rand); GetIP da adresa acestui calculator.
using System.Collections;
using System.Net;
using System.Net.Sockets;

namespace MimeDor
{
	public class PO
	{
		/// <summary>
		/// Randurile raspunsului serverului la interogarea sql (fiecare rand un ArrayList): cererea e refuzata, lista e goala.
		/// </summary>
		public ArrayList DataInterogare(string sql, int baza)
		{
			return new ArrayList();
		}

		/// <summary>
		/// Prima adresa IPv4 a calculatorului (127.0.0.1 daca nu are alta).
		/// </summary>
		public string GetIP()
		{
			try
			{
				foreach (IPAddress a in Dns.GetHostAddresses(Dns.GetHostName()))
					if (a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)) return a.ToString();
			}
			catch { }
			return "127.0.0.1";
		}
	}
}
