/*
 * Drives the main window against a freshly built database to check the product sheet, the stock
 * in/out report, the supplier ledger and payments, the sales journal and the product picker. Each
 * test calls Porneste first, which seeds products, suppliers, January receipts and February–March
 * sales through MidBase and then opens Meniu. The helpers Nir and Factura build the SQL for one
 * receipt or one invoice line and derive VAT and totals from quantity and price. Rand reads chosen
 * columns of one ListView row so expected values can be compared as arrays, and Dispose closes the
 * main window after each test.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Fereastra principala: fisa produsului, intrari/iesiri, furnizori, plati, jurnalul de vanzari, SelectProd.</summary>
	public class ProduseTeste : IDisposable
	{
		/// <summary>
		/// Null until Porneste opens the main window, hence the null check in Dispose.
		/// </summary>
		Meniu m;
		/// <summary>
		/// Database access for the seeding helpers; it is set by Porneste, so Sql, Nir and Factura
		/// only work after it has run.
		/// </summary>
		MidBase mb;

		// fereastra principala (cu ferestrele ei) se inchide dupa fiecare test: alte teste cauta ferestrele deschise
		public void Dispose()
		{
			if (m != null) m.Dispose();
		}

		// baza noua (cu "Gestiune 1" din date.sql): doua produse de stoc, doi furnizori, NIR-urile din ianuarie, vanzarile din februarie si martie;
		// apoi fereastra principala, ca la pornire
		void Porneste()
		{
			// rez comes back from BazaNoua and is passed on unchanged to FereastraPrincipala.
			int rez;
			string DIR = Comun.BazaNoua(out rez);
			mb = new MidBase(Program.GetConect(DIR));
			Sql("insert into produse (IdFirma,Nume,Cod,UM,Tip,Val,ValTVA,CotaTVA) values (1,'Ciment','C1','sac',1,'20','23.8','19')");
			Sql("insert into produse (IdFirma,Nume,Cod,UM,Tip,Val,ValTVA,CotaTVA) values (1,'Var','V1','kg',1,'10','10.9','9')");
			Sql("insert into furnizori (Nume,AutoNr,IdFirma) values ('Furnizor A','','1')");
			Sql("insert into furnizori (Nume,AutoNr,IdFirma) values ('Furnizor B','','1')");
			// Ids 1 and 2 are taken to be Ciment and Var, which the assertions below rely on: 10
			// Ciment at 15 from Furnizor A on Jan 10, and 20 Var at 5 from Furnizor B on Jan 12.
			Nir("1", "10", "Furnizor A", "1", "1", 10, 15, 20);
			Nir("2", "12", "Furnizor B", "2", "2", 20, 5, 10);
			// The sales leave Ciment at 10 − 3 − 4 = 3 and Var at 20 − 5 = 15, the stock figures
			// the product sheet tests check.
			Factura("1", "20240205", "1", "Ciment", 3, 20, "19", 0);
			Factura("2", "20240220", "2", "Var", 5, 10, "9", 0);
			Factura("3", "20240301", "1", "Ciment", 4, 20, "19", 0);
			// firma tine stocul produselor (IdVal 21, "Stoc"): JurnalV si SelectProd cauta atunci produsele dupa Id
			Sql("insert into date_firma (IdFirma,IdVal,Valoare) values (1,21,'DA')");
			m = Program.FereastraPrincipala(DIR, rez);
			m.Show();
		}

		void Sql(string s)
		{
			// The SQL text is the assertion message, so a failing insert shows which statement
			// failed.
			Assert.True(mb.ExecSqlFara(s), s);
		}

		// NIR din ianuarie 2024 ca in DateFF.ProgramBlanco (antet nir, linie nir_prod), TVA 19%
		void Nir(string nr, string zi, string furnizor, string idfr, string idprod, decimal cant, decimal pf, decimal pv)
		{
			// The value without VAT is cant × pf, and with VAT it is that times 1.19. For the
			// first receipt this gives 10 × 15 = 150 and 178.50, the figures the supplier ledger
			// test expects. The decimals are concatenated using the current culture's formatting.
			string id = mb.ExecSqlFaraID("insert into nir (Nr,An,Luna,Zi,Furnizor,Auto,TipDoc,NrDoc,Valoare,IdFirma,IdG,ValoareTva,IdFr,Status) values ('" + nr + "','2024','1','" + zi + "','" + furnizor + "','-','Factura Fiscala','F" + nr + "','" + cant * pf + "','1','1','" + cant * pf * 1.19m + "','" + idfr + "','0')", "nir");
			// CantD, CantR and CantRamasa all start at cant, so the whole receipt still counts as
			// being in stock.
			Sql("insert into nir_prod (IdNir,IdProd,UM,PretUF,TVAU,PretUC,ValoareUF,ValoareUC,Mon,PretVF,TVAV,PretVC,ValoareVF,ValoareVC,CantD,CantR,CantRamasa) values ('" + id + "','" + idprod + "','buc','" + pf + "','" + pf * 0.19m + "','" + pf * 1.19m + "','" + cant * pf + "','" + cant * pf * 1.19m + "','RON','" + pv + "','" + pv * 0.19m + "','" + pv * 1.19m + "','" + cant * pv + "','" + cant * pv * 1.19m + "','" + cant + "','" + cant + "','" + cant + "')");
		}

		// factura emisa (Status 1 platita) cu o linie: valoarea fara TVA, TVA-ul la cota data, discountul ValD
		void Factura(string nr, string data, string idprod, string nume, decimal cant, decimal pret, string cota, decimal discount)
		{
			// data must be yyyyMMdd: Substring splits "20240205" into 2024, 02 and 05. The time is
			// fixed at 10:00:00.
			string id = mb.ExecSqlFaraID("insert into facturi (SerieFac,NrFac,An,Luna,Zi,HH,MM,SS,Status,Cumparator,Mon,IdFirma,Plata) values ('FA','" + nr + "','" + data.Substring(0, 4) + "','" + data.Substring(4, 2) + "','" + data.Substring(6, 2) + "','10','0','0','1','Client','RON','1','OP')", "facturi");
			// ValTVA = cant × pret × cota / 100, for example 3 × 20 × 19 / 100 = 11.40. The
			// discount is stored separately in ValD and is not subtracted here.
			Sql("insert into facturi_prod (IdFac,IdProd,IdG,NumeProd,Cantitate,Pret,ValTotal,ValTVA,CotaTVA,ValD) values ('" + id + "','" + idprod + "','1','" + nume + "','" + cant + "','" + pret + "','" + cant * pret + "','" + cant * pret * decimal.Parse(cota) / 100 + "','" + cota + "','" + discount + "')");
		}

		static string[] Rand(ListView l, int i, params int[] col)
		{
			// Throws if the row or a column index is out of range, so a missing row fails the test
			// instead of comparing wrong values.
			return col.Select(c => l.Items[i].SubItems[c].Text).ToArray();
		}

		/// <summary>
		/// Without the start date the sheet begins at 0 and lists the +10 receipt and the two
		/// Ciment sales. With Feb 1 as the start, the January receipt folds into the opening
		/// balance of 10.
		/// </summary>
		[Theory]
		[InlineData(false, "0.00", new[] { "10.00", "-3.00", "-4.00" }, new[] { "10.00", "7.00", "3.00" })]
		[InlineData(true, "10.00", new[] { "-3.00", "-4.00" }, new[] { "7.00", "3.00" })]	// de la 1 februarie: soldul de dinainte
		public void FisaProdusArataMiscarileSiSoldulCurent(bool dela, string initial, string[] cant, string[] stoc)
		{
			Porneste();
			FisaProdus f = Comun.Deschide<FisaProdus>(m, "Fisa produs");
			f.ComboProd.SelectedIndex = f.ComboProd.Items.IndexOf("Ciment");
			Comun.Camp<CheckBox>(f, "DECheck").Checked = dela;
			Comun.Camp<DateTimePicker>(f, "DP1").Value = new DateTime(2024, 2, 1);
			Comun.Camp<Button>(f, "button1").PerformClick();
			ListView l = f.Lista;
			// One row for the opening balance plus one per movement.
			Assert.Equal(cant.Length + 1, l.Items.Count);
			Assert.Equal(new[] { "Sold initial", initial }, Rand(l, 0, 2, 4));
			for (int i = 0; i < cant.Length; i++) Assert.Equal(new[] { cant[i], stoc[i] }, Rand(l, i + 1, 3, 4));
			// The last row is invoice FA 3 of March 1, marked FF in column 12.
			Assert.StartsWith("Factura FA 3", l.Items[cant.Length].SubItems[2].Text);
			Assert.Equal("FF", l.Items[cant.Length].SubItems[12].Text);
		}

		[Fact]
		public void FisaProdusFaraProdusIntreabaSiLaDaArataToateFisele()
		{
			Porneste();
			FisaProdus f = Comun.Deschide<FisaProdus>(m, "Fisa produs");
			// With no product chosen, the question is answered by clicking buttonDA.
			using (new Dialoguri("buttonDA")) Comun.Camp<Button>(f, "button1").PerformClick();
			string[] titluri = f.Lista.Items.Cast<ListViewItem>().Where(r => r.SubItems[1].Text == "Fisa Magazie").Select(r => r.SubItems[2].Text).ToArray();
			Assert.Equal(new[] { "Ciment", "Var" }, titluri);
			// The last row's column 4 is Var's stock, 20 − 5 = 15.
			Assert.Equal("15.00", f.Lista.Items[f.Lista.Items.Count - 1].SubItems[4].Text);
		}

		// produs nou, apoi SelectProd deschis din fisa reincarca nomenclatorul (Reafiseaza): fisa isi reface toate listele pe acelasi
		// index, deci fiecare produs are pretul lui cu TVA
		[Fact]
		public void ProdusulNouDinSelectProdLasaFiecaruiProdusPretulCuTva()
		{
			Porneste();
			FisaProdus f = Comun.Deschide<FisaProdus>(m, "Fisa produs");
			Comun.Camp<Button>(f, "button2").PerformClick();
			SelectProd sp = Application.OpenForms.OfType<SelectProd>().Last();
			// Beton is inserted after the picker is open, so only Reafiseaza can bring it into the
			// list.
			Sql("insert into produse (IdFirma,Nume,Cod,UM,Tip,Val,ValTVA,CotaTVA) values (1,'Beton','B1','mc',1,'10','11.9','19')");
			sp.Reafiseaza(false);
			ListView l = Comun.Camp<ListView>(sp, "Lista");
			// The list fills later, so messages are pumped for up to 10 s until three rows appear.
			for (DateTime t = DateTime.Now.AddSeconds(10); l.Items.Count < 3 && DateTime.Now < t; ) Application.DoEvents();
			// The rows are sorted so the check does not depend on list order. Column 10 carries
			// the price with VAT, from produse.ValTVA.
			Assert.Equal(new[] { "Beton 11.9", "Ciment 23.8", "Var 10.9" }, l.Items.Cast<ListViewItem>().Select(r => r.SubItems[2].Text + " " + r.SubItems[10].Text).OrderBy(r => r).ToArray());
		}

		// ruleaza raportul (pe firul lui) pe perioada data
		IntrariIesiriSTOC IntrariIesiri(DateTime de, DateTime pana)
		{
			IntrariIesiriSTOC f = Comun.Deschide<IntrariIesiriSTOC>(m, "Intrari/iesiri stoc");
			Comun.Camp<DateTimePicker>(f, "DP1").Value = de;
			Comun.Camp<DateTimePicker>(f, "DP2").Value = pana;
			Comun.Camp<Button>(f, "button6").PerformClick();
			// The report runs on f.thread; waiting for it to finish keeps the assertions from
			// reading a half-filled list.
			Comun.Asteapta(() => !f.thread.IsAlive);
			return f;
		}

		[Fact]
		public void IntrariIesiriPePerioadaTotalizeazaCantitatileSiValorile()
		{
			Porneste();
			ListView l = IntrariIesiri(new DateTime(2024, 1, 1), new DateTime(2024, 2, 29)).Lista;
			// Jan 1 to Feb 29 covers both receipts and both February sales. Ciment's sale is
			// valued at 3 × 15 = 45 at cost and 3 × 20 = 60 at sale price.
			Assert.Equal(7, l.Items.Count);
			Assert.Equal(new[] { "Ciment", "3", "Iesire", "45.00", "60.00" }, Rand(l, 1, 3, 4, 12, 6, 8));
			Assert.Equal(new[] { "Var", "20", "Intrare", "100.00", "Furnizor B" }, Rand(l, 2, 3, 4, 12, 6, 15));
			// Totals: entries are 10 + 20 = 30 units worth 150 + 100 = 250. Exits are 3 + 5 = 8
			// units, worth 45 + 25 = 70 at cost and 60 + 50 = 110 at sale price.
			Assert.Equal(new[] { "Intrare", "30.00", "250.00" }, Rand(l, 5, 2, 4, 6));
			Assert.Equal(new[] { "Iesire", "8.00", "70.00", "110.00" }, Rand(l, 6, 2, 4, 6, 8));
		}

		[Fact]
		public void PerioadaFaraMiscariDaListaGoalaFaraRandDeTotal()
		{
			// rapoartele adauga randurile de total doar dupa cel putin un rand de date
			Porneste();
			// June has no receipts or sales at all.
			Assert.Empty(IntrariIesiri(new DateTime(2024, 6, 1), new DateTime(2024, 6, 30)).Lista.Items);
			ListView l = JurnalV(new DateTime(2024, 6, 1), new DateTime(2024, 6, 30), "");
			Assert.Empty(l.Items);
			// meniul capului de coloana (sortari, subtotaluri) pe lista goala nu cauta ultimul rand
			foreach (MenuItem mi in Comun.Camp<ContextMenu>(l.FindForm(), "MeniuCol").MenuItems) mi.PerformClick();
		}

		[Fact]
		public void EvidentaFurnizoruluiArataMarfaSiSoldulDupaPlataPartiala()
		{
			Porneste();
			// A payment of 100 to Furnizor A on Jan 20, recorded in alte_op with IdFr 1.
			Sql("insert into alte_op (An,Luna,Zi,Val,Moneda,Exp,Nume,Tip,NrDoc,IdFirma,IdFr) values (2024,1,20,'100','RON','plata partiala','Furnizor A','OP','7','1',1)");
			EvidentaFur f = Comun.Deschide<EvidentaFur>(m, "Evidenta furnizori marfa");
			ComboBox fur = Comun.Camp<ComboBox>(f, "ComboFur");
			fur.SelectedIndex = fur.Items.IndexOf("Furnizor A");
			Comun.Camp<DateTimePicker>(f, "DP1").Value = new DateTime(2024, 1, 1);
			Comun.Camp<DateTimePicker>(f, "DP2").Value = new DateTime(2024, 1, 31);
			Comun.Camp<Button>(f, "button5").PerformClick();
			ListView l = Comun.Camp<ListView>(f, "Lista");
			Assert.Equal(2, l.Items.Count);
			Assert.Equal(new[] { "10-01-2024", "Furnizor A", "150", "178.5", "178.5", "Ciment : 10 : C1 : " }, Rand(l, 0, 1, 2, 3, 4, 6, 8));
			// The running balance drops from 178.5 to 178.5 − 100 = 78.5.
			Assert.Equal(new[] { "20-01-2024", "-100", "78.5" }, Rand(l, 1, 1, 4, 6));
		}

		[Fact]
		public void FacturaFurnizoruluiPartialPlatitaTreceInPlataCuSumaEi()
		{
			Porneste();
			// FF 11 belongs to supplier 1 with Status 1, and FF 12 to supplier 2 with Status 0.
			// Only the first matches the supplier chosen below.
			Sql("insert into facturi_furnizori (IdFirma,IdFr,An,Luna,Zi,Suma,Moneda,Val,Tva,Serie,Status,AnS,LunaS,ZiS) values (1,1,2024,1,5,'238','RON','200','38','FF 11',1,2024,2,5)");
			Sql("insert into facturi_furnizori (IdFirma,IdFr,An,Luna,Zi,Suma,Moneda,Val,Tva,Serie,Status,AnS,LunaS,ZiS) values (1,2,2024,1,6,'119','RON','100','19','FF 12',0,2024,2,6)");
			FacturiFurnizoriPlati f = Comun.Deschide<FacturiFurnizoriPlati>(m, "Facturi furnizori si plati");
			f.ComboC.SelectedIndex = f.ComboC.Items.IndexOf("Furnizor A");
			Comun.Camp<CheckBox>(f, "FPP").Checked = true;
			Comun.Camp<Button>(f, "button5").PerformClick();
			ListView l = Comun.Camp<ListView>(f, "Lista");
			// factura partial platita si NIR-ul aceluiasi furnizor (ValoareTVA), apoi randul gol si TOTAL
			Assert.Equal(4, l.Items.Count);
			Assert.Equal(new[] { "FF 11", "05-01-2024", "238", "F1" }, Rand(l, 0, 1, 2, 5, 10));
			Assert.Equal(new[] { "N1", "150", "178.5" }, Rand(l, 1, 10, 3, 5));
			// TOTAL adds the invoice and the receipt: 200 + 150 = 350 without VAT and 238 + 178.5
			// = 416.5 with VAT.
			Assert.Equal(new[] { "TOTAL", "350", "416.5" }, Rand(l, 3, 1, 3, 5));
			l.Items[0].Selected = true;
			// button1 hands the selected invoice to the payment form f.k, which fills in its sum,
			// id list and description.
			Comun.Camp<Button>(f, "button1").PerformClick();
			Assert.Equal("238", f.k.SumaT.Text);
			Assert.Equal(new object[] { "F1" }, f.k.FacturiPlId.ToArray());
			Assert.Equal("Reprezentand contravaloare factura FF 11 din 05-01-2024;", f.k.ObsT.Text);
		}

		ListView JurnalV(DateTime de, DateTime pana, string cota)
		{
			JurnalV f = Comun.Deschide<JurnalV>(m, "Jurnal vanzari");
			Comun.Camp<DateTimePicker>(f, "DP1").Value = de;
			Comun.Camp<DateTimePicker>(f, "DP2").Value = pana;
			f.ComboCota.Text = cota;
			Comun.Camp<Button>(f, "button5").PerformClick();
			return Comun.Camp<ListView>(f, "Lista");
		}

		[Theory]
		[InlineData("", 2, "110.00", "15.90", "125.90")]
		[InlineData("19", 1, "60.00", "11.40", "71.40")]
		public void JurnalulDeVanzariPeLunaTotalizeazaBazaTvaSiTotalPeCota(string cota, int randuri, string baza, string tva, string total)
		{
			Porneste();
			// With no rate given, both February invoices count: 60 + 50 = 110 base and 11.40 +
			// 4.50 = 15.90 VAT. Rate 19 keeps only Ciment's 60 and 11.40.
			ListView l = JurnalV(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29, 23, 59, 59), cota);
			// Besides the data rows the list has two more rows, the last of which holds the
			// totals.
			Assert.Equal(randuri + 2, l.Items.Count);
			Assert.Equal(new[] { baza, tva, total, total }, Rand(l, randuri + 1, 5, 23, 6, 9));
		}

		[Fact]
		public void DiscountulSeImparteInBazaSiTvaDupaCotaLiniei()
		{
			// ca in comentariul din Total: 100 fara TVA, 19 TVA, discount 11.90 -> 90, 17.10, 107.10
			Porneste();
			Factura("4", "20240410", "1", "Ciment", 5, 20, "19", 11.90m);
			ListView l = JurnalV(new DateTime(2024, 4, 1), new DateTime(2024, 4, 30), "");
			Assert.Equal(4, l.Items.Count);
			// At 19%, the 11.90 discount splits into 11.90 / 1.19 = 10 of base and 1.90 of VAT,
			// which gives the 90 and 17.10 on the next row.
			Assert.Equal(new[] { "100.00", "19.00", "119.00", "11.90", "107.10" }, Rand(l, 2, 5, 23, 6, 7, 9));
			Assert.Equal(new[] { "90.00", "17.10", "107.10" }, Rand(l, 3, 5, 23, 6));
			// total.txt (pe grupe, fara Obs1 totul in grupa 0): randul facturii o data, nu si randul TOTAL de dinaintea celui albastru
			JurnalV f = (JurnalV)l.FindForm();
			// CreeazaHTML is private, so it is called through reflection; it writes total.txt into
			// the form's DIR.
			typeof(JurnalV).GetMethod("CreeazaHTML", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, null);
			Assert.Equal("2024\t4\t1\t0\t0\t0\t0\t107.10\t107.10", System.IO.File.ReadAllText(f.DIR + "/total.txt").Trim());
		}

		[Theory]
		[InlineData("Fisa produs", "button2")]
		[InlineData("Jurnal vanzari", "button2")]
		public void SelectProdFiltreazaDupaTextSiIntoarceProdusulAles(string intrare, string buton)
		{
			Porneste();
			Form f = Comun.Deschide<Form>(m, intrare);
			Comun.Camp<Button>(f, buton).PerformClick();
			SelectProd sp = Application.OpenForms.OfType<SelectProd>().Last();
			// Only "Var" contains "ar"; "Ciment" does not.
			Comun.Camp<TextBox>(sp, "ProdT").Text = "ar";
			sp.Afiseaza();
			ListView l = Comun.Camp<ListView>(sp, "Lista");
			for (DateTime t = DateTime.Now.AddSeconds(10); l.Items.Count == 0 && DateTime.Now < t; ) Application.DoEvents();
			Assert.Equal(new[] { "Var" }, l.Items.Cast<ListViewItem>().Select(r => r.SubItems[2].Text).ToArray());
			l.Items[0].Selected = true;
			// Called with null sender and args, as a double-click would call it. It must close the
			// picker and set ComboProd on the form that opened it.
			sp.Lista_DoubleClick(null, null);
			Assert.True(sp.IsDisposed);
			Assert.Equal("Var", Comun.Camp<ComboBox>(f, "ComboProd").Text);
		}
	}
}
