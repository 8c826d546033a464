/*
 * Drives the cash-desk forms of a freshly started program and checks their lists, messages and
 * printed or saved PDFs. Exchange rates come from ServerCurs.Server, a local server fed from a
 * temporary text file. It is created once and shared by every test through a static field, while
 * each test rewrites the file in Baza and points http_proxy at it. Every test calls Baza first; it
 * starts the program, opens a MidBase on its connection and leaves EUR, USD and HUF as the only
 * currencies. Dispose closes the main window and restores the working directory and the proxy.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Casa: cursul BNR (CursAct, prin inlocuitorul ServerCurs), registrul de casa, dispozitiile,
	/// biletele la ordin si jurnalul de incasari si plati.</summary>
	public class CasaTeste : IDisposable
	{
		/// <summary>
		/// The file name carries a new Guid, so it is unique to this process.
		/// </summary>
		static readonly string FisierCurs = Path.Combine(Path.GetTempPath(), "curs_" + Guid.NewGuid().ToString("N") + ".txt");
		/// <summary>
		/// Static, so the server outlives each test instance: only the first Baza creates it, and
		/// later calls just set BnrOprit.
		/// </summary>
		static ServerCurs.Server server;
		/// <summary>
		/// Read once when the type initializes, before any test changes the variable, so Dispose
		/// can put back the original.
		/// </summary>
		static readonly string proxy = Environment.GetEnvironmentVariable("http_proxy");
		Meniu m;
		string Conect;
		MidBase mb;

		// programul pornit pe o baza noua cu monedele EUR, USD, HUF; serverul de curs (pornit o data) e proxy-ul lui, pe 127.0.0.1
		void Baza(bool bnrOprit = false)
		{
			// Each line holds a date, a currency, a value and an optional multiplier; HUF 1.2600
			// is per 100 units. Rates exist for 14.03 (Thursday), 15.03 (Friday) and, for EUR
			// only, 18.03 (Monday). The file is rewritten on every call, so each test starts from
			// these same lines.
			File.WriteAllText(FisierCurs, "2024-03-14 EUR 4.9700\n2024-03-14 USD 4.5500\n2024-03-14 HUF 1.2600 100\n" +
				"2024-03-15 EUR 4.9691\n2024-03-15 USD 4.5612\n2024-03-15 HUF 1.2580 100\n2024-03-18 EUR 4.9750\n");
			if (server == null) server = new ServerCurs.Server(FisierCurs);
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
			// The default proxy is rebuilt after the variable changes, so requests use the new
			// value.
			WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
			server.BnrOprit = bnrOprit;
			Comun.Fonturi();
			m = Comun.Porneste();
			Conect = m.Conect;
			mb = new MidBase(Conect);
			// The currencies the new database started with are removed, so only the three below
			// are updated.
			mb.ExecSqlFara("delete from valute");
			foreach (string v in new[] { "EUR", "USD", "HUF" })
				mb.ExecSqlFara("insert into valute (Valuta) values ('" + v + "')");
		}

		// proxy-ul de dinaintea testului revine pentru celelalte teste
		public void Dispose()
		{
			// m is null if Baza failed before the program started.
			m?.Close();
			// One test changes the working directory to save a PDF; it is restored here for the
			// tests after it.
			Directory.SetCurrentDirectory(dir);
			Environment.SetEnvironmentVariable("http_proxy", proxy);
			WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
		}
		/// <summary>
		/// A field initializer runs when the instance is built, before the test body, so this holds
		/// the directory from before any change.
		/// </summary>
		readonly string dir = Directory.GetCurrentDirectory();

		static T C<T>(Form f, string nume) where T : Control => Comun.Control<T>(f, nume);

		/// <summary>
		/// Each item becomes one line with its columns joined by "|"; de skips leading columns, for
		/// example the journal's first one.
		/// </summary>
		static string Randuri(ListView l, int de = 0) => string.Join("\n", l.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(de).Select(x => x.Text))));

		string Curs(DateTime d)
		{
			// Yields, for instance, "EUR=4.97 HUF=0.0126 USD=4.55", or an empty string when the
			// day has no stored rates.
			return string.Join(" ", mb.ExecSql("select Valuta,Valoare from curs where An=" + d.Year + " and Luna=" + d.Month + " and Zi=" + d.Day + " order by Valuta")
				.Cast<ArrayList>().Select(r => r[0] + "=" + Convert.ToDecimal(r[1].ToString())));
		}

		[Fact]
		public void CursActScrieCursurileBNRAleZileiPrecedenteCuMultiplicatorul()
		{
			Baza();
			// For 15.03 the stored rates are those of 14.03 (EUR 4.97, not 4.9691). HUF 1.26 per
			// 100 is stored as 0.0126 per unit.
			new CursAct(Conect, 0).ActualizeazaCurs(new DateTime(2024, 3, 15));
			Assert.Equal("EUR=4.97 HUF=0.0126 USD=4.55", Curs(new DateTime(2024, 3, 15)));
		}

		// fara curs pe 19.03 (KRW lipseste si din al doilea serviciu): cu DA se ia cursul din 15.03 impartit la multiplicator;
		// cursul GBP deja scris al zilei ramane cand nu se gaseste altul
		[Fact]
		public void CursulAnteriorPreluatSeImparteLaMultiplicatorSiCelScrisRamane()
		{
			Baza();
			// KRW exists only on 15.03, so neither 19.03 nor 20.03 has a rate for it.
			File.AppendAllText(FisierCurs, "2024-03-15 KRW 0.3400 100\n");
			mb.ExecSqlFara("delete from valute");
			mb.ExecSqlFara("insert into valute (Valuta) values ('KRW'),('GBP')");
			mb.ExecSqlFara("insert into curs (An,Luna,Zi,Valuta,Valoare) values (2024,3,20,'GBP',5.8)");
			// buttonDA answers yes when asked whether to take the earlier rate.
			using (new Dialoguri("buttonDA"))
				new CursAct(Conect, 0).ActualizeazaCurs(new DateTime(2024, 3, 20));
			// KRW is 0.34 / 100 = 0.0034; the GBP 5.8 already stored for 20.03 is kept.
			Assert.Equal("GBP=5.8 KRW=0.0034", Curs(new DateTime(2024, 3, 20)));
		}

		[Theory]
		[InlineData(17, "4.9691")]	// duminica: tot vineri
		[InlineData(18, "4.9691")]	// luni: vineri
		public void DupaZiLiberaSeIaCursulUltimeiZileLucratoare(int zi, string eur)
		{
			Baza();
			new CursAct(Conect, 0).ActualizeazaCurs(new DateTime(2024, 3, zi));
			// The trailing space makes the check exact, so a longer number starting with the same
			// digits would fail.
			Assert.StartsWith("EUR=" + eur + " ", Curs(new DateTime(2024, 3, zi)));
		}

		[Fact]
		public void FaraFluxulBNRCursulVineDeLaAlDoileaServiciu()
		{
			Baza(true);
			// Dialoguri records every message box; an empty list shows the switch to the second
			// service raised none.
			using (var d = new Dialoguri())
			{
				new CursAct(Conect, 0).ActualizeazaCurs(new DateTime(2024, 3, 15));
				Assert.Empty(d.Mesaje);
			}
			// The second service serves the same file, so the stored rates match the ones from the
			// BNR feed.
			Assert.Equal("EUR=4.97 HUF=0.0126 USD=4.55", Curs(new DateTime(2024, 3, 15)));
		}

		// registrul de casa "In Valuta" pe o zi fara curs: fluxul BNR e intrebat doar cu actualizarea automata bifata si
		// salvata in Date firma (factura)
		[Fact]
		public void CursulZileiFaraCursVineDinFluxulBnrDoarCuActualizareaAutomata()
		{
			Baza();
			Assert.True(mb.ExecSqlFara("insert into chitante (Serie,Numar,An,Luna,Zi,Nume,Valoare,Tip,IdFirma,Mon) values ('CH',1,2024,3,15,'Client A',100,'Incasare',1,'EUR')"));
			Func<string> registru = () =>
			{
				// A new Casa form is opened on each call, so the second call runs with the setting
				// saved in between.
				Casa f = Comun.Deschide<Casa>(m, "Registru de casa");
				C<ComboBox>(f, "ComboMon").SelectedItem = "In Valuta";
				f.DP1.Value = new DateTime(2024, 3, 15);
				// The end is a few seconds into 15.03, making the range that single day.
				f.DP2.Value = new DateTime(2024, 3, 15, 0, 0, 10);
				C<Button>(f, "button1").PerformClick();
				string r = Randuri(C<ListView>(f, "Lista"));
				f.Close();
				return r;
			};
			// nebifata: cursul ramane 0, fara cerere (CursAct ar fi scris un rand si pentru cursul 0)
			Assert.Contains("1.|CH|CH - 1|Incasare - Client A|100.00||0|||||||0.00|0.00", registru());
			// With the box unchecked, nothing is written to curs either.
			Assert.Equal("", Curs(new DateTime(2024, 3, 15)));
			DateFF d = Comun.Deschide<DateFF>(m, "Date firma");
			Comun.Camp<CheckBox>(d, "CursBNRC").Checked = true;
			// button6 saves the settings, which sets m.d.AAC to "1" and turns on automatic
			// updating.
			Assert.Equal(new[] { "S-au introdus datele de configurare : factura !!!" }, Comun.Apasa(d, "button6"));
			Assert.Equal("1", m.d.AAC);
			// cursul BNR din 14.03 (ziua lucratoare dinainte), in lei in registru si in tabelul curs
			Assert.Contains("1.|CH|CH - 1|Incasare - Client A|100.00||4.97|||||||497.00|497.00", registru());
			// The whole day's rates are stored, not only the EUR one the register needed.
			Assert.Equal("EUR=4.97 HUF=0.0126 USD=4.55", Curs(new DateTime(2024, 3, 15)));
		}

		[Fact]
		public void BiletulLaOrdinTastatSeInregistreazaSiIntraInSold()
		{
			Baza();
			BileteOrdin f = Comun.Deschide<BileteOrdin>(m, "Bilete la ordin");
			using (var d = new Dialoguri())
			{
				// Each entry is a bank, an amount and a type index: 0 gives a receipt
				// ("Incasare"), 1 a payment ("Plata").
				foreach (string[] b in new[] { new[] { "BRD", "250.50", "0" }, new[] { "BCR", "80", "1" } })
				{
					C<ComboBox>(f, "ComboBanca").Text = b[0];
					f.SumaT.Text = b[1];
					C<ComboBox>(f, "ComboTip").SelectedIndex = int.Parse(b[2]);
					C<ComboBox>(f, "ComboC").Text = "Client SRL";
					C<Button>(f, "button1").PerformClick();
				}
				// One confirmation per note, both answered with picOk.
				Assert.Equal(new[] { "S-a introdus biletul la ordin in baza de date !!!", "S-a introdus biletul la ordin in baza de date !!!" }, d.Mesaje);
			}
			f.SoldT.Text = "100";
			// button2 rebuilds the list from the opening balance: 100 + 250.50 − 80 = 270.50. Both
			// notes fall due today, so BCR sorts before BRD.
			C<Button>(f, "button2").PerformClick();
			string azi = DateTime.Today.ToString("dd - MM - yyyy");
			// soldul initial, biletele dupa scadenta si banca, incasarea adunata si plata scazuta
			Assert.Equal("|Sold Initial|100|||||\n1.|BCR|- 80|RON|Client SRL|" + azi + "|Plata|2\n2.|BRD|250.5|RON|Client SRL|" + azi + "|Incasare|1\n|||||||\n|TOTAL|270.50|||||",
				Randuri(C<ListView>(f, "Lista")));
		}

		[Fact]
		public void JurnalulArataIncasarileSiPlatilePeriodeiCuTotaluri()
		{
			Baza();
			foreach (string sql in new[] {
				"insert into chitante (Serie,Numar,An,Luna,Zi,Nume,Valoare,Tip,IdFirma,Mon) values ('CH',1,2024,3,11,'Client A',150,'Incasare',1,'RON')",
				"insert into facturi (Cumparator,SerieFac,NrFac,An,Luna,Zi,ValTotala,ValTVA,ValCash,Mon,IdFirma) values ('Client B','F',7,2024,3,12,100,19,119,'RON',1)",
				"insert into facturi (Cumparator,SerieFac,NrFac,An,Luna,Zi,ValTotala,ValTVA,ValCash,Mon,IdFirma) values ('Client F','F',8,2024,3,10,100,19,119,'EUR',1)",
				"insert into curs (An,Luna,Zi,Valuta,Valoare) values (2024,3,10,'EUR',4.97)",
				"insert into client_oper (Nume,Suma,TipDoc,NrDoc,An,Luna,Zi,Moneda,IdFirma) values ('Client C',300,'Banca','OP 5',2024,3,13,'RON',1)",
				"insert into alte_op (Nume,Val,Tip,NrDoc,An,Luna,Zi,Moneda,IdFirma) values ('Chirie',50,'Cash','D 2',2024,3,14,'RON',1)",
				"insert into chitante (Serie,Numar,An,Luna,Zi,Nume,Valoare,Tip,IdFirma,Mon) values ('CH',2,2024,3,15,'Client D',100,'Incasare',1,'EUR')",
				"insert into alte_op (Nume,Val,Tip,NrDoc,An,Luna,Zi,Moneda,IdFirma) values ('Banca',20,'Banca','OP 9',2024,3,8,'RON',1)",
				"insert into chitante (Serie,Numar,An,Luna,Zi,Nume,Valoare,Tip,IdFirma,Mon) values ('CH',3,2024,3,16,'Client E',999,'Incasare',1,'RON')" })
				Assert.True(mb.ExecSqlFara(sql));
			// chitanta in EUR se trece in lei cu cursul zilei, adus de CursAct (cursul BNR din 14.03)
			m.d.AAC = "1";
			Jurnal_Incasari_Plati f = Comun.Deschide<Jurnal_Incasari_Plati>(m, "Jurnal incasari si plati");
			// The range 08–15.03 leaves out receipt CH 3 dated 16.03.
			C<DateTimePicker>(f, "DP1").Value = new DateTime(2024, 3, 8);
			C<DateTimePicker>(f, "DP2").Value = new DateTime(2024, 3, 15);
			C<Button>(f, "button1").PerformClick();
			// Invoice F 8 in EUR is 119 × 4.97 = 591.43, and receipt CH 2 is 100 × 4.97 = 497.00.
			// The first total is 591.43 + 150 + 119 + 497.00 = 1357.43; each of the other three
			// columns totals its single entry.
			Assert.Equal("08 - 03 - 2024|Banca : OP 9|Banca|-|-|-|20\n" +
				"10 - 03 - 2024|BF : 8|Client F|591.43|-|-|-\n" +
				"11 - 03 - 2024|Chitanta : CH 1|Incasare - Client A|150|-|-|-\n" +
				"12 - 03 - 2024|BF : 7|Client B|119|-|-|-\n" +
				"13 - 03 - 2024|Banca : OP 5|Client C|-|300|-|-\n" +
				"14 - 03 - 2024|Cash : D 2|Chirie|-|-|50|-\n" +
				"15 - 03 - 2024|Chitanta : CH 2|Incasare - Client D|497.00|-|-|-\n" +
				"||||||\n" +
				"||TOTAL|1357.43|300.00|50.00|20.00", Randuri(C<ListView>(f, "Lista"), 1));
			// fara TVA, plata facturii e ValTotala (fara TVA) trecuta in lei, ca in coloana cu TVA
			C<RadioButton>(f, "FaraTVA").Checked = true;
			C<Button>(f, "button1").PerformClick();
			// Without VAT invoice F 8 becomes 100 × 4.97 = 497.00, and invoice F 7 in RON becomes
			// 100.00.
			Assert.Contains("10 - 03 - 2024|BF : 8|Client F|497.00|-|-|-\n", Randuri(C<ListView>(f, "Lista"), 1));
			Assert.Contains("12 - 03 - 2024|BF : 7|Client B|100.00|-|-|-\n", Randuri(C<ListView>(f, "Lista"), 1));
		}

		[Fact]
		public void DispozitiaTastataSeInregistreazaSiSeTipareste()
		{
			Baza();
			// The single employee makes index 0 of ComboAng select Ion Pop, whose Bi and Functie
			// appear in the row.
			mb.ExecSqlFara("insert into angajati (Nume,Bi,Functie,IdFirma) values ('Ion Pop','AB 123456','Casier',1)");
			Dispozitie f = Comun.Deschide<Dispozitie>(m, "Dispozitii de plata/incasare");
			f.DP1.Value = new DateTime(2024, 3, 15);
			C<ComboBox>(f, "ComboAct").SelectedIndex = 0;
			C<ComboBox>(f, "ComboAng").SelectedIndex = 0;
			f.SumaT.Text = "200";
			C<ComboBox>(f, "ExpT").Text = "Avans salariu";
			// plata mai mare decat soldul casei (0): codul nu o refuza
			using (var d = new Dialoguri())
			{
				C<Button>(f, "button1").PerformClick();
				Assert.Equal(new[] { "S-a introdus operatiunea din casa in baza de date !!!" }, d.Mesaje);
			}
			ListView l = C<ListView>(f, "Lista");
			// Only the first row is checked: number 1, date as dd-MM-yyyy, amount 200 RON.
			Assert.Equal("1.|DP|1|Ion Pop|15-03-2024|200|RON|Avans salariu||Casier|AB 123456", Randuri(l).Split('\n')[0]);
			// The row is selected before printing so that button5 prints this disposition.
			l.Items[0].Selected = true;
			// The files already in ~/PDF are recorded first, so only the newly printed one is
			// read.
			string[] vechi = Comun.PdfVechi();
			Assert.Empty(Comun.CuDialoguri(() => C<Button>(f, "button5").PerformClick()));
			// Runs of whitespace are collapsed, so the check does not depend on the PDF layout's
			// spacing.
			string t = Regex.Replace(Comun.LaImprimanta(vechi, "UNITATEA : Firma mea", "-layout"), @"\s+", " ");
			Assert.Contains("Dispozitie de PLATA din 15-03-2024 (1) Numele si prenumele : ION POP", t);
			Assert.Contains("suma : 200 RON (in cifre) (doua sute RON) (in litere) Scopul platii : AVANS SALARIU", t);
		}

		[Fact]
		public void RegistrulDeCasaDaSoldulPeRandSiIlDuceInZiuaUrmatoare()
		{
			Baza();
			foreach (string sql in new[] {
				"insert into chitante (Serie,Numar,An,Luna,Zi,Nume,Valoare,Tip,IdFirma,Mon) values ('CH',1,2024,3,13,'Client A',100,'Incasare',1,'RON')",
				"insert into dispozitii (Nume,Plata,An,Luna,Zi,Suma,Exp,IdFirma,Mon,TipAct,NrAct) values ('Ion Pop',-1,2024,3,14,500,'Incasare avans',1,'RON',1,'1')",
				"insert into dispozitii (Nume,Plata,An,Luna,Zi,Suma,Exp,IdFirma,Mon,TipAct,NrAct) values ('Ion Pop',1,2024,3,14,200,'Avans salariu',1,'RON',0,'2')",
				"insert into alte_op (Nume,Val,Tip,NrDoc,An,Luna,Zi,Moneda,Exp,IdFirma) values ('Chirie',50,'Cash','D 2',2024,3,14,'RON','martie',1)",
				"insert into dispozitii (Nume,Plata,An,Luna,Zi,Suma,Exp,IdFirma,Mon,TipAct,NrAct) values ('Ion Pop',1,2024,3,15,450,'Plata furnizor',1,'RON',0,'3')" })
				Assert.True(mb.ExecSqlFara(sql));
			Casa f = Comun.Deschide<Casa>(m, "Registru de casa");
			// Opening balance on 14.03 is 100 from the 13.03 receipt. Then 100 + 500 = 600, − 200
			// = 400 and − 50 = 350, which carries to 15.03, where 350 − 450 = −100.
			f.DP1.Value = new DateTime(2024, 3, 14);
			f.DP2.Value = new DateTime(2024, 3, 15, 0, 0, 10);
			C<Button>(f, "button1").PerformClick();
			// plata de 450 peste soldul de 350 nu e refuzata: soldul devine negativ
			Assert.Equal("|||Sold Initial 14 - 03 - 2024|||100.00|\n1.|DI|1|Ion Pop - Incasare avans|500.00||600.00|\n2.|DP|2|Ion Pop - Avans salariu||200.00|400.00|\n" +
				"3.|Cash|D 2|Chirie - martie||50.00|350.00|\n|||Sold Final 14 - 03 - 2024|500.00|250.00|350.00|\n|||||||\n" +
				"|||Sold Initial 15 - 03 - 2024|||350.00|\n1.|DP|3|Ion Pop - Plata furnizor||450.00|-100.00|\n|||Sold Final 15 - 03 - 2024|0.00|450.00|-100.00|\n|||||||", Randuri(C<ListView>(f, "Lista")));
			// la imprimanta (dialogul ei, apoi previzualizarea inchisa): fiecare zi pe pagina ei, cu textele pe randurile lor
			// (pagina a doua a unei lucrari landscape o taie CUPS, vezi README: Limite)
			string[] vechi = Comun.PdfVechi();
			// CuDialoguri accepts the print dialog and closes the preview; an empty list means no
			// error message appeared.
			Assert.Empty(Comun.CuDialoguri(() => C<Button>(f, "button2").PerformClick()));
			// Pages are split on form feeds after the trailing one is trimmed: one page per day,
			// so two.
			string[] tiparit = Regex.Replace(Comun.LaImprimanta(vechi, "SOLD FINAL", "-layout"), @"[ \n]+", " ").TrimEnd('\f', ' ').Split('\f');
			Assert.Equal(2, tiparit.Length);
			Assert.Contains("REGISTRU DE CASA (RON) 14 03 2024", tiparit[0]);
			Assert.Contains("Sold Initial 100.00 1. DI 1 Ion Pop - Incasare avans 500.00 2. DP 2 Ion Pop - Avans salariu 200.00", tiparit[0]);
			Assert.Contains("RULAJ ZI 500.00 250.00 SOLD FINAL 350.00", tiparit[0]);
			// registrul salvat in PDF (in PDF/ din folderul programului): o zi pe pagina, soldul final trece in ziua urmatoare
			Directory.CreateDirectory(m.DIR + "/PDF");
			// The PDF goes to the PDF folder under the working directory, so it is set to the
			// program folder; Dispose restores it.
			Directory.SetCurrentDirectory(m.DIR);
			Assert.Equal(new[] { "Registrul de casa a fost salvat in format PDF." }, Comun.CuDialoguri(() => C<Button>(f, "button3").PerformClick()));
			// Single requires exactly one file in the PDF folder.
			string[] pag = Regex.Replace(Comun.Ruleaza("pdftotext", "-layout \"" + Directory.GetFiles(m.DIR + "/PDF").Single() + "\" -"), @"[ \n]+", " ").TrimEnd('\f', ' ').Split('\f');
			Assert.Equal(2, pag.Length);
			Assert.Contains("Sold Initial 14 - 03 - 2024 100.00", pag[0]);
			Assert.Contains("RULAJ ZI 500.00 250.00 SOLD FINAL 350.00", pag[0]);
			Assert.Contains("Sold Initial 15 - 03 - 2024 350.00", pag[1]);
			// The −100 balance of 15.03 is printed as is.
			Assert.Contains("RULAJ ZI 0.00 450.00 SOLD FINAL -100.00", pag[1]);
		}

		[Theory]
		[InlineData("", 0, "Avans", "", "Nu ati introdus suma !!!")]
		[InlineData("2OO", 0, "Avans", "", "Nu ati introdus o suma valida !!!")]
		[InlineData("200", 0, "", "", "Nu ati introdus nici o explicatie !!!")]
		[InlineData("200", -1, "Avans", "", "Nu ati selectat tipul actului de casa !!!")]
		[InlineData("200", 2, "Avans", "", "Pentru bon fiscal, chitanta fiscala si ordin de incasare trebuie sa introduceti si numarul actului !!!")]
		[InlineData("-200", 0, "Avans", "200", "Ati introdus o suma negativa. Se va introduce in baza de date cu semnul schimbat !!!")]
		public void DispozitiaSeVerificaInainteDeInregistrare(string suma, int act, string exp, string scris, string mesaj)
		{
			Baza();
			Dispozitie f = Comun.Deschide<Dispozitie>(m, "Dispozitii de plata/incasare");
			// Index −1 leaves no act type selected.
			C<ComboBox>(f, "ComboAct").SelectedIndex = act;
			f.SumaT.Text = suma;
			C<ComboBox>(f, "ExpT").Text = exp;
			using (var d = new Dialoguri())
			{
				C<Button>(f, "button1").PerformClick();
				Assert.Equal(mesaj, d.Mesaje[0]);
			}
			// An empty result means nothing was written. The negative entry is stored as "200",
			// with its sign changed as the message says.
			Assert.Equal(scris, string.Join(",", mb.ExecSql("select Suma from dispozitii").Cast<ArrayList>().Select(r => r[0])));
		}
	}
}
