using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>
	/// PrintFactura cum il construiesc ferestrele (RFactura, Casa, Dispozitie, DateFF): facturi si chitante in PDF,
	/// registrul de casa, plicuri, dispozitii si codurile de bare la imprimanta PDF (CUPS).
	/// </summary>
	public class PrintFacturaTeste : IDisposable
	{
		readonly CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
		readonly string vechi = Directory.GetCurrentDirectory();
		readonly string DIR, Conect;
		readonly DateFirma DF = new DateFirma(), DFc = new DateFirma();

		public PrintFacturaTeste()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Comun.Fonturi();
			DIR = Comun.BazaNoua();
			Conect = Program.GetConect(DIR);
			DF.GetDate(Conect, "1", DIR);
			DF.Mon = DF.MonedaNationala = "RON";
			DF.Titlu = "FACTURA";
			DFc.NumeFirma = "Client SRL";
			Directory.SetCurrentDirectory(DIR);
		}

		public void Dispose() { Directory.SetCurrentDirectory(vechi); Thread.CurrentThread.CurrentCulture = cultura; }

		static ArrayList Rand(params string[] c) { return new ArrayList(c); }

		// randurile facturii ca in RFactura: nr, denumire, UM, cant, pret, valoare, TVA, EAN ... cota; apoi randul gol si totalurile
		ArrayList Linii(params string[][] l)
		{
			Criptare K = new Criptare();
			ArrayList r = new ArrayList();
			decimal v = 0, t = 0;
			for (int i = 0; i < l.Length; i++)
			{
				r.Add(Rand((i + 1) + ".", l[i][0], "buc", l[i][1], l[i][2], l[i][3], l[i][4], "", "", "", "", "0", "", "", "19", "0"));
				v += decimal.Parse(l[i][3]); t += decimal.Parse(l[i][4]);
			}
			r.Add(Rand(new string[17].Select(x => "").ToArray()));
			r.Add(Rand("", "", K.transf(v + t) + "  " + DF.Mon, "", "", K.transf(v), K.transf(t), "", "", "", "", K.transf(0), "", "", "", ""));
			return r;
		}

		// seria chitantei goala: factura fara chitanta
		PrintFactura Factura(ArrayList linii, string denFisier = "", string serieChit = "CH")
		{
			PrintFactura pf = new PrintFactura(DF, DFc, linii, "AB", "12", serieChit, "7", new DateTime(2024, 3, 5), new DateTime(2024, 3, 5), "Ion Pop", denFisier);
			pf.PrintP = DF.PrintPreview;
			pf.CB.Conect = Conect;
			pf.CB.IdFirma = DF.IdFirma;
			return pf;
		}

		// textul PDF-ului, cu spatiile strinse
		static string Text(string pdf, string pagini = "") => Regex.Replace(Comun.Ruleaza("pdftotext", pagini + "-layout \"" + pdf.Replace('\\', '/') + "\" -"), @"\s+", " ");

		static int Pagini(string pdf) => int.Parse(Regex.Match(Comun.Ruleaza("pdfinfo", "\"" + pdf + "\""), @"Pages:\s+(\d+)").Groups[1].Value);

		// fisierul scris de imprimanta PDF (CUPS) pentru tiparirea data, dupa ce coada s-a golit, mutat in DIR
		string LaImprimanta(Action a)
		{
			string[] vechi = Comun.PdfVechi();
			Assert.Empty(Comun.CuDialoguri(a));
			Stopwatch ceas = Stopwatch.StartNew();
			while (ceas.ElapsedMilliseconds < 60000)
			{
				string nou = Comun.PdfVechi().Except(vechi).FirstOrDefault();
				if (nou != null && Comun.Ruleaza("lpstat", "-o").Trim() == "")
				{
					File.Move(nou, DIR + "/tiparit.pdf");
					return DIR + "/tiparit.pdf";
				}
				Thread.Sleep(50);
			}
			throw new TimeoutException("imprimanta PDF n-a scris nimic");
		}

		static readonly string[][] Trei = { new[] { "Ciment", "10", "25.00", "250.00", "47.50" }, new[] { "Var hidratat", "2", "5.50", "11.00", "2.09" }, new[] { "Nisip", "1", "100.00", "100.00", "19.00" } };

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void FacturaA4InPdfTineLiniileTotalurileSiTva(bool chitanta)
		{
			// RFactura da numele fisierului precedent: factura se scrie langa el, sub numele ei
			PrintFactura pf = Factura(Linii(Trei), DIR + "/precedenta.pdf");
			string fis = chitanta ? pf.PDF_PrintA4_1_1() : pf.PDF_PrintA4_1_0();

			Assert.Equal(DIR + "\\F_AB_12_Client_SRL.pdf", fis);
			string t = Text(fis);
			Assert.Contains("SERIA : AB NR. FACTURA : 12 DATA (zi/luna/an) : 05 - 03 - 2024", t);
			Assert.Contains("Valoarea T.V.A.", t);
			foreach (string[] l in Trei)
				Assert.Contains(l[0] + " buc " + l[1] + " " + l[2] + " " + l[3] + " " + l[4], t);
			Assert.Contains("TOTAL 361.00 68.59 TOTAL GENERAL 429.59 RON", t);
			Assert.Equal(chitanta, t.Contains("Chitanta Nr : CH 7"));
			Assert.Equal(chitanta, t.Contains("suma de : 429.59 RON"));
		}

		[Theory]
		[InlineData("RON", "1001.00", "(o mie unu RON)")]
		[InlineData("RON", "2345678.05", "(doua milioane trei sute patruzecisicinci mii sase sute saptezecisiopt RON si cinci bani)")]
		[InlineData("EUR", "12.50", "(doisprezece EUR si cincizeci centi)")]
		public void ChitantaScrieSumaInLitere(string mon, string suma, string litere)
		{
			DF.Mon = mon;
			string t = Text(Factura(Linii(new[] { "Servicii", "1", suma, suma, "0" }), DIR + "/x.pdf").PDF_PrintA4_1_1());
			Assert.Contains("suma de : " + new Criptare().transf(decimal.Parse(suma)) + " " + mon + " " + litere, t);
		}

		[Theory]
		[InlineData("1", false, 3)]
		[InlineData("1", true, 5)]
		[InlineData("11", true, 4)]
		[InlineData("111", false, 2)]
		[InlineData("1111", true, 4)]
		[InlineData("11111", true, 4)]
		public void FacturaLungaSeTiparestePePaginileNumarate(string mp, bool denumireLunga, int pagini)
		{
			// 60 de linii; modelul "1" are 26 de randuri pe pagina, celelalte 30; o denumire lunga ia doua randuri
			DF.MP = mp;
			string[][] l = Enumerable.Range(1, 60).Select(i => new[] { (denumireLunga ? "Produs cu o denumire foarte lunga care nu incape pe un singur rand, numarul " : "Produs ") + i, "1", "10.00", "10.00", "1.90" }).ToArray();
			PrintFactura pf = Factura(Linii(l), "", "");
			Assert.Equal(pagini, Pagini(LaImprimanta(pf.PrintA4_1_0Fara)));
		}

		// factura cu chitanta (modelele 2-5): pe ultima pagina incap 20 de randuri deasupra barei totalurilor; 25 de randuri
		// trec totalurile si chitanta pe pagina a doua, numarata
		[Theory]
		[InlineData("11")]
		[InlineData("111")]
		[InlineData("1111")]
		[InlineData("11111")]
		public void RandurileFaraLocDeasupraTotalurilorTrecTotalurilePePaginaUrmatoare(string mp)
		{
			DF.MP = mp;
			string[][] l = Enumerable.Range(1, 25).Select(i => new[] { "Produs " + i, "1", "10.00", "10.00", "1.90" }).ToArray();
			string fis = LaImprimanta(Factura(Linii(l)).PrintA4_1_1Fara);
			Assert.Equal(2, Pagini(fis));
			Assert.Contains("Pagina 2/2", Text(fis));
		}

		[Theory]
		[InlineData("1", "QRCode", "QR_CODE")]
		[InlineData("1", "Code 128", "CODE_128")]
		[InlineData("1", "Code 11", null)]
		[InlineData("0", "QRCode", null)]
		public void CodulDeBareSeDeseneazaUndeCerSetarile(string pc, string cod, string format)
		{
			// modelul 1 (factura A4): la 150 x 10 mm, 40 x 40 mm, cu seria si numarul facturii
			DF.MP = "1";
			MidBase mb = new MidBase(Conect);
			foreach (string[] s in new[] { new[] { "PC", pc }, new[] { "Cod", cod }, new[] { "CX", "150" }, new[] { "CY", "10" }, new[] { "LX", "40" }, new[] { "LY", "40" }, new[] { "SF", "1" }, new[] { "NF", "1" } })
				Assert.True(mb.ExecSqlTransaction(new ArrayList { Rand(s[0], s[1]) }, "insert into codbare (IdFirma,IdMod,Nume,Valoare) values ('1',1,@p0,@p1)"));
			string fis = LaImprimanta(Factura(Linii(Trei), "", "").PrintA4_1_0Fara);

			// se citeste doar locul cerut (un milimetru din setari e 3.9215 sutimi de inch: 7.843 pixeli la 200 dpi), cu 5 mm margine
			Comun.Ruleaza("pdftoppm", "-r 200 -png -singlefile \"" + fis + "\" \"" + DIR + "/pagina\"");
			ZXing.Result r;
			using (Bitmap b = new Bitmap(DIR + "/pagina.png"))
			using (Bitmap loc = b.Clone(new Rectangle((int)(145 * 7.843), (int)(5 * 7.843), (int)(50 * 7.843), (int)(50 * 7.843)), b.PixelFormat))
				r = new ZXing.BarcodeReader { Options = { TryHarder = true } }.Decode(loc);
			Assert.Equal(format, r?.BarcodeFormat.ToString());
			if (r != null) Assert.Equal("AB 12", r.Text);
		}

		[Theory]
		[InlineData("1", 1, false)]
		[InlineData("12", 6, false)]
		[InlineData("1", 3, true)]
		public void FormularulGolCuCodulDeBareSeTiparesteFaraRanduri(string mp, int model, bool doua)
		{
			// DateFF tipareste factura necompletata cu lista goala; codul de bare pornit nu citeste un rand care lipseste
			DF.MP = mp;
			Assert.True(new MidBase(Conect).ExecSqlTransaction(new ArrayList { Rand("PC", "1", model.ToString()), Rand("Cod", "QRCode", model.ToString()) }, "insert into codbare (IdFirma,IdMod,Nume,Valoare) values ('1',@p2,@p0,@p1)"));
			PrintFactura pf = Factura(new ArrayList(), "", "");
			Assert.Equal(1, Pagini(LaImprimanta(doua ? (Action)pf.PrintA4_2_0Fara : pf.PrintA4_1_0Fara)));
		}

		[Fact]
		public void RegistrulPeZileTrecePePaginaUrmatoareToateOperatiile()
		{
			// o zi cu 40 de incasari, prima pe un rand, celelalte pe doua: cea care nu mai incape trece intreaga pe pagina urmatoare
			ArrayList zi = new ArrayList { Rand("", "", "", "Sold Initial 04 - 03 - 2024", "", "", "0.00", "") };
			for (int k = 1; k <= 40; k++)
				zi.Add(Rand(k + ".", "CH", "A - " + k, (k > 1 ? "Incasare contravaloare factura pentru materiale de constructii, " : "") + "client " + k, "1.00", "", k + ".00", ""));
			zi.Add(Rand("", "", "", "Sold Final 04 - 03 - 2024", "40.00", "0.00", "40.00", ""));
			zi.Add(Rand("", "", "", "", "", "", "", ""));
			PrintFactura PF = new PrintFactura();
			PF.PrintP = DF.PrintPreview;
			PF.DFe = DF;
			string t = Text(LaImprimanta(() => PF.PrintReg(new ArrayList { zi }, 1, 2)));
			for (int k = 1; k <= 40; k++)
				Assert.Contains("client " + k + " ", t);
		}

		// registrul in valuta (EUR) cu 21 de operatii si inca una: pagina se rupe inaintea ultimei, iar a doua pagina reporteaza
		// rulajul primei (20 EUR)
		[Fact]
		public void RegistrulInValutaReporteazaRulajulPaginiiPeUrmatoarea()
		{
			ArrayList zi = new ArrayList { Rand("", "", "", "Sold Initial 04 - 03 - 2024", "0.00", "", "4.97", "0.00", "") };
			for (int k = 1; k <= 21; k++)
				zi.Add(Rand(k + ".", "CH", "A - " + k, "client " + k, "1.00", "", "4.97", "4.97", ""));
			zi.Add(Rand("", "", "", "Sold Final 04 - 03 - 2024", "21.00", "0.00", "", "104.37", "104.37"));
			zi.Add(Rand("", "", "", "", "", "", "", "", ""));
			PrintFactura PF = new PrintFactura();
			PF.PrintP = DF.PrintPreview;
			PF.DFe = DF;
			PF.ListaMon.Add("EUR");
			string fis = LaImprimanta(() => PF.PrintRegValuta(new ArrayList { zi }, 0, 1));
			Assert.Contains("Report Rulaj 20.00 ", Text(fis, "-f 2 -l 2 "));
		}

		// doua zile ale registrului, ca in Casa.SoldZi: soldul initial, operatiile, soldul final si randul gol
		static ArrayList DouaZile() => new ArrayList {
			new ArrayList { Rand("", "", "", "Sold Initial 04 - 03 - 2024", "", "", "10.00", ""), Rand("1.", "CH", "A - 1", "Incasare - X", "100.00", "", "110.00", ""),
				Rand("2.", "CH", "A - 2", "Incasare - Y", "50.00", "", "160.00", ""), Rand("", "", "", "Sold Final 04 - 03 - 2024", "150.00", "0.00", "160.00", ""), Rand("", "", "", "", "", "", "", "") },
			new ArrayList { Rand("", "", "", "Sold Initial 05 - 03 - 2024", "", "", "160.00", ""), Rand("1.", "DP", "P - 1", "Plata - Z", "", "30.00", "130.00", ""),
				Rand("", "", "", "Sold Final 05 - 03 - 2024", "0.00", "30.00", "130.00", ""), Rand("", "", "", "", "", "", "", "") } };

		[Fact]
		public void RegistrulDeCasaPeDouaZilePoartaSoldulDeLaOZiLaAlta()
		{
			// Casa cu zilele pe aceeasi pagina (PrintM): PrintRegPDF(Col, 1, 2); o zi pe pagina trece prin CasaTeste.
			// PDF-ul merge in PDF/ din folderul curent, cu numele propus de dialog
			Directory.CreateDirectory(DIR + "/PDF");
			PrintFactura PF = new PrintFactura();
			PF.PrintP = DF.PrintPreview;
			PF.DFe = DF;
			List<string> mesaje = Comun.CuDialoguri(() => PF.PrintRegPDF(DouaZile(), 1, 2));

			Assert.Equal(new[] { "Registrul de casa a fost salvat in format PDF." }, mesaje);
			string fis = Directory.GetFiles(DIR + "/PDF", "RegistruDeCasa_*.pdf").Single();
			Assert.Equal(1, Pagini(fis));
			string t = Text(fis);
			Assert.Contains("Report/Sold Ziua Precedenta Sold Initial 04 - 03 - 2024 10.00", t);
			Assert.Contains("RULAJ ZI 150.00 0.00 SOLD FINAL 160.00", t);
			// a doua zi porneste din soldul final al primei, cu rulajul luat de la zero
			Assert.Contains("Report/Sold Ziua Precedenta Sold Initial 05 - 03 - 2024 160.00", t);
			Assert.Contains("RULAJ ZI 0.00 30.00 SOLD FINAL 130.00", t);
		}

		[Theory]
		[InlineData("registru 1 1", 2)]
		[InlineData("registru 0 2", 1)]
		[InlineData("registru 1 2", 1)]
		[InlineData("dispozitie A4", 1)]
		[InlineData("chitanta blanco", 1)]
		public void TiparireaCuDialogulImprimanteiDaPaginileDocumentului(string ce, int pagini)
		{
			// registrul: o zi pe pagina cu zile = 1 (plicurile si registrul landscape pe zile trec prin RFacturaTeste si CasaTeste)
			PrintFactura PF = new PrintFactura();
			PF.PrintP = DF.PrintPreview;
			PF.DFe = DF;
			Action a;
			string[] c = ce.Split(' ');
			if (c[0] == "registru") a = () => PF.PrintReg(DouaZile(), int.Parse(c[1]), int.Parse(c[2]));
			// dispozitia A5 (PrintDisp, implicita in fereastra Dispozitie) trece prin CasaTeste
			else if (c[0] == "dispozitie") a = () => PF.PrintDispA4(new ArrayList { Rand("DP", "05 - 03 - 2024", "Ion Pop", "Sofer", "AB 123", "Avans deplasare", "200.00", "RON", "7") });
			else
			{
				// DateFF: chitanta necompletata, cu campurile clientului punctate
				DateFirma dddd = new DateFirma();
				dddd.NumeFirma = " .................... ";
				dddd.Cod = " ........ ";
				a = new PrintFactura(DF, dddd, 0m, "", "", DateTime.Now, "", "Ion Pop", "").PrintA4_0_2;
			}
			Assert.Equal(pagini, Pagini(LaImprimanta(a)));
		}
	}
}
