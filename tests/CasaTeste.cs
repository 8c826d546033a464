using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Casa: cursul BNR (CursAct, prin inlocuitorul ServerCurs), registrul de casa, dispozitiile,
	/// biletele la ordin si jurnalul de incasari si plati.</summary>
	public class CasaTeste
	{
		static readonly string FisierCurs = Path.Combine(Path.GetTempPath(), "curs_" + Guid.NewGuid().ToString("N") + ".txt");
		static ServerCurs.Server server;
		string Conect;
		MidBase mb;

		// baza noua cu monedele EUR, USD, HUF; serverul de curs (o data) ca proxy al programului, pe 127.0.0.1
		void Baza(bool bnrOprit = false)
		{
			File.WriteAllText(FisierCurs, "2024-03-14 EUR 4.9700\n2024-03-14 USD 4.5500\n2024-03-14 HUF 1.2600 100\n" +
				"2024-03-15 EUR 4.9691\n2024-03-15 USD 4.5612\n2024-03-15 HUF 1.2580 100\n2024-03-18 EUR 4.9750\n");
			if (server == null)
			{
				server = new ServerCurs.Server(FisierCurs);
				Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
				WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
			}
			server.BnrOprit = bnrOprit;
			Conect = Program.GetConect(Comun.BazaNoua());
			mb = new MidBase(Conect);
			foreach (string m in new[] { "EUR", "USD", "HUF" })
				mb.ExecSqlFara("insert into valute (Valuta) values ('" + m + "')");
		}

		string Curs(DateTime d)
		{
			return string.Join(" ", mb.ExecSql("select Valuta,Valoare from curs where An=" + d.Year + " and Luna=" + d.Month + " and Zi=" + d.Day + " order by Valuta")
				.Cast<ArrayList>().Select(r => r[0] + "=" + Convert.ToDecimal(r[1].ToString())));
		}

		[Fact]
		public void CursActScrieCursurileBNRAleZileiPrecedenteCuMultiplicatorul()
		{
			Baza();
			new CursAct(Conect, 0).ActualizeazaCurs(new DateTime(2024, 3, 15));
			Assert.Equal("EUR=4.97 HUF=0.0126 USD=4.55", Curs(new DateTime(2024, 3, 15)));
		}

		[Theory]
		[InlineData(16, "4.9691")]	// sambata: cursul de vineri
		[InlineData(17, "4.9691")]	// duminica: tot vineri
		[InlineData(18, "4.9691")]	// luni: vineri
		[InlineData(19, "4.975")]	// marti: luni
		public void DupaZiLiberaSeIaCursulUltimeiZileLucratoare(int zi, string eur)
		{
			Baza();
			new CursAct(Conect, 0).ActualizeazaCurs(new DateTime(2024, 3, zi));
			Assert.StartsWith("EUR=" + eur + " ", Curs(new DateTime(2024, 3, zi)));
		}

		[Fact]
		public void FaraFluxulBNRCursulVineDeLaAlDoileaServiciu()
		{
			Baza(true);
			using (var d = new Dialoguri())
			{
				new CursAct(Conect, 0).ActualizeazaCurs(new DateTime(2024, 3, 15));
				Assert.Empty(d.Mesaje);
			}
			Assert.Equal("EUR=4.97 HUF=0.0126 USD=4.55", Curs(new DateTime(2024, 3, 15)));
		}
	}
}
