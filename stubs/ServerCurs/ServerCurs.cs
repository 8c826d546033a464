// Inlocuitor al serverelor de curs valutar, atins ca proxy HTTP (http_proxy): fluxul XML al BNR
// (nbrfxrates10days.xml, files/xml/years/nbrfxrates{an}.xml) si serviciul de curs al lui MimeDor.GetCurs.Curs
// (.../GetValue?dt=aaaa-ll-zz&Moneda=EUR). Cursurile vin din fisierul dat, recitit la fiecare cerere,
// cate unul pe rand: "aaaa-ll-zz MONEDA valoare [multiplicator]".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ServerCurs
{
	public class Server
	{
		readonly TcpListener asc;
		public string Fisier;
		// fluxul BNR nu raspunde (503); serviciul al doilea raspunde in continuare
		public bool BnrOprit;
		public int Port { get { return ((IPEndPoint)asc.LocalEndpoint).Port; } }

		public Server(string fisier, int port = 0)
		{
			Fisier = fisier;
			asc = new TcpListener(IPAddress.Loopback, port);
			asc.Start();
			new Thread(Asculta) { IsBackground = true }.Start();
		}

		public void Opreste() { asc.Stop(); }

		// ServerCurs.exe fisier [port] [--bnr-oprit]
		static void Main(string[] a)
		{
			Server s = new Server(a[0], a.Length > 1 && a[1] != "--bnr-oprit" ? int.Parse(a[1]) : 0);
			s.BnrOprit = a.Contains("--bnr-oprit");
			Console.WriteLine("http_proxy=http://127.0.0.1:" + s.Port);
			Thread.Sleep(Timeout.Infinite);
		}

		void Asculta()
		{
			while (true)
			{
				TcpClient c;
				try { c = asc.AcceptTcpClient(); }
				catch { return; }
				ThreadPool.QueueUserWorkItem(x => Raspunde(c));
			}
		}

		void Raspunde(TcpClient c)
		{
			using (c)
			using (NetworkStream s = c.GetStream())
			{
				StreamReader r = new StreamReader(s, Encoding.ASCII);
				string[] cerere = (r.ReadLine() ?? "").Split(' ');
				// Headers are read and dropped and any body stays unread; each connection gets one
				// answer and is closed.
				while (!string.IsNullOrEmpty(r.ReadLine())) { }
				int cod = 404;
				string corp = "";
				try { cod = Raspuns(new Uri(new Uri("http://localhost"), cerere[1]), out corp); }
				catch (Exception e) { cod = 500; corp = e.Message; }
				byte[] b = Encoding.UTF8.GetBytes(corp);
				// Error answers still carry text/xml and the reason phrase "Eroare" instead of the
				// standard phrase for the code.
				byte[] cap = Encoding.ASCII.GetBytes("HTTP/1.1 " + cod + (cod == 200 ? " OK" : " Eroare") + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n");
				s.Write(cap, 0, cap.Length);
				s.Write(b, 0, b.Length);
			}
		}

		class Curs { public DateTime Data; public string Moneda; public string Valoare; public string Mult; }

		List<Curs> Citeste()
		{
			List<Curs> l = new List<Curs>();
			foreach (string linie in File.ReadAllLines(Fisier))
			{
				string[] p = linie.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (p.Length < 3 || p[0].StartsWith("#")) continue;
				l.Add(new Curs { Data = DateTime.ParseExact(p[0], "yyyy-MM-dd", CultureInfo.InvariantCulture), Moneda = p[1].ToUpper(), Valoare = p[2], Mult = p.Length > 3 ? p[3] : null });
			}
			return l;
		}

		/// <summary>
		/// Unlike a real HTTP proxy, nothing is forwarded: the host in the request is ignored and
		/// only the end of the path picks the answer, so any host gets these replies.
		/// </summary>
		int Raspuns(Uri u, out string corp)
		{
			corp = "";
			List<Curs> l = Citeste();
			string cale = u.AbsolutePath;
			Match an = Regex.Match(cale, @"/files/xml/years/nbrfxrates(\d{4})\.xml$");
			if (cale.EndsWith("/nbrfxrates10days.xml") || an.Success)
			{
				if (BnrOprit) return 503;
				// zilele cu curs, cea mai noua intai: ultimele 10 pana azi sau toate ale anului cerut
				IEnumerable<DateTime> zile = l.Select(x => x.Data).Distinct().OrderByDescending(x => x);
				zile = an.Success ? zile.Where(x => x.Year.ToString() == an.Groups[1].Value) : zile.Where(x => x <= DateTime.Today).Take(10);
				if (an.Success && !zile.Any()) return 404;
				StringBuilder x1 = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<DataSet xmlns=\"http://www.bnr.ro/xsd\">\n<Header><Publisher>National Bank of Romania</Publisher><PublishingDate>"
					+ (zile.Any() ? zile.First().ToString("yyyy-MM-dd") : "") + "</PublishingDate><MessageType>DR</MessageType></Header>\n<Body>\n<Subject>Reference rates</Subject>\n<OrigCurrency>RON</OrigCurrency>\n");
				foreach (DateTime z in zile)
				{
					x1.Append("<Cube date=\"" + z.ToString("yyyy-MM-dd") + "\">\n");
					foreach (Curs k in l.Where(x => x.Data == z))
						x1.Append("<Rate currency=\"" + k.Moneda + "\"" + (k.Mult != null ? " multiplier=\"" + k.Mult + "\"" : "") + ">" + k.Valoare + "</Rate>\n");
					x1.Append("</Cube>\n");
				}
				corp = x1.Append("</Body>\n</DataSet>\n").ToString();
				return 200;
			}
			if (cale.EndsWith("/GetValue"))
			{
				// cursul pe unitate al ultimei zile cu curs pana la data ceruta; 0 cand nu exista
				string q = u.Query.TrimStart('?');
				Dictionary<string, string> p = q.Split('&').Select(x => x.Split('=')).ToDictionary(x => x[0], x => x.Length > 1 ? Uri.UnescapeDataString(x[1]) : "");
				DateTime dt = DateTime.ParseExact(p["dt"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
				Curs k = l.Where(x => x.Moneda == p["Moneda"].ToUpper() && x.Data <= dt).OrderByDescending(x => x.Data).FirstOrDefault();
				decimal v = 0;
				if (k != null) v = decimal.Parse(k.Valoare, CultureInfo.InvariantCulture) / (k.Mult != null ? decimal.Parse(k.Mult, CultureInfo.InvariantCulture) : 1);
				corp = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<double xmlns=\"http://www.infovalutar.ro/\">" + v.ToString(CultureInfo.InvariantCulture) + "</double>";
				return 200;
			}
			return 404;
		}
	}
}
