using System;
using System.Collections;
using System.IO;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>DateFirma: setarile firmei din date_firma.</summary>
	public class DateFirmaTeste
	{
		[Fact]
		public void GetDateIaFiecareMembruDinIdValulFirmeiCerute()
		{
			// membru, IdVal, valoarea scrisa pentru firma 2, ce se incarca, implicitul cand randul lipseste
			object[][] tabel = {
				new object[] { "NumeFirma", "1", "Firma Doi SRL", "Firma Doi SRL", "" },
				new object[] { "ProcentFidelizare", "45", "10", 10m, 0m },
				new object[] { "eFacturaCodEANLista", "875", "TSP", "TSP", "" },
				new object[] { "NrZileSc", "17", "30", 30, -1 },
				new object[] { "StampSemn", "26", "NU", "NU", "DA" },
				new object[] { "FaraQuadatix", "50", "1", "1", "0" },
			};
			string DIR = Comun.BazaNoua();
			string Conect = Program.GetConect(DIR);
			// firma 3 e scrisa dupa firma 2, cu alte valori
			ArrayList randuri = new ArrayList();
			foreach (string firma in new[] { "2", "3" })
				foreach (object[] t in tabel)
					randuri.Add(new ArrayList { firma == "2" ? t[2] : "99", t[1], firma });
			Assert.True(new MidBase(Conect).ExecSqlTransaction(randuri, "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)"));

			DateFirma d = new DateFirma();
			d.GetDate(Conect, "2", DIR);
			foreach (object[] t in tabel)
				Assert.Equal(t[3], typeof(DateFirma).GetField((string)t[0]).GetValue(d));
			Assert.Equal(1900, d.DataLicenta.Year);

			// firma.mid (scris de DateFF.2): al cincilea rand e numele urmat de data licentei
			Criptare cr = new Criptare();
			File.WriteAllLines(DIR + "/firma.mid", new[] { cr.Cript("QUADATIX : Firma Doi SRL"), cr.Cript("RO2"), cr.Cript("J2"), cr.Cript(""), cr.Cript("Firma Doi SRL20270315") });
			d.GetDate(Conect, "4", DIR);
			foreach (object[] t in tabel)
				Assert.Equal(t[4], typeof(DateFirma).GetField((string)t[0]).GetValue(d));
			Assert.Equal(new DateTime(2027, 3, 15), d.DataLicenta);
		}
	}
}
