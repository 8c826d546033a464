/*
 * Each test builds a fresh database through Baza by running SQL inserts in order, then either
 * opens a form from the main window and drives its controls by field name through the Comun
 * helpers, or calls FisaClientImperechieri and IncarcaDocumente directly with a connection string.
 * Results are checked in three places: whole ListView rows flattened by Rand, the file a form
 * writes to disk, and rows read back through MidBase. Forms that fill their lists on a thread or
 * through a button are polled with Comun.Asteapta before their controls are read, and dialog text
 * is captured by Dialoguri.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Jurnalul de cumparari, declaratia 394, fisa furnizorului, criteriile graficelor, facturile externe,
	/// imperecherea facturilor cu incasarile si paginile ofertelor.</summary>
	public class JurnaleTeste
	{
		// coduri fiscale cu cifra de control corecta
		const string CodA = "RO14399840", CodB = "RO15900825", CodFirma = "RO12345674";

		/// <summary>
		/// Creates a new database and runs each statement in the given order, so inserts that
		/// depend on earlier rows must come later. The first statement that ExecSqlFara rejects
		/// fails the test, and the message shows that statement with GlobalClass.GlobalErr. rez is
		/// returned for Program.FereastraPrincipala.
		/// </summary>
		static string Baza(out int rez, params string[] sql)
		{
			string DIR = Comun.BazaNoua(out rez);
			MidBase mb = new MidBase(Program.GetConect(DIR));
			foreach (string s in sql) Assert.True(mb.ExecSqlFara(s), s + " : " + GlobalClass.GlobalErr);
			return DIR;
		}

		/// <summary>
		/// Used by tests that never open the main window and so have no use for rez.
		/// </summary>
		static string Baza(params string[] sql) { int rez; return Baza(out rez, sql); }

		/// <summary>
		/// Returns the text of every subitem of item i, including the first column, so a test can
		/// compare a whole row as an array.
		/// </summary>
		static string[] Rand(ListView l, int i) => l.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

		[Fact]
		public void JurnalulCumpararilorLuniiCuBazaTvaPeCoteSiTotal()
		{
			int rez;
			string DIR = Baza(out rez,
				"insert into furnizori (Id,Nume,Cod,IdFirma) values (1,'Alfa SRL','" + CodA + "',1),(2,'Beta SRL','" + CodB + "',1)",
				"insert into facturi_furnizori (IdFr,Val,TVA,Suma,Serie,Status,An,Luna,Zi,Moneda,IdFirma) values (1,100,19,119,'FA 10',0,2025,3,5,'RON',1),(1,50,9.5,59.5,'FA 11',3,2025,3,6,'RON',1),(1,70,13.3,83.3,'FA 12',0,2025,4,1,'RON',1)",
				"insert into nir (Id,Nr,An,Luna,Zi,Furnizor,IdFr,TipDoc,NrDoc,Valoare,ValoareTva,IdFirma) values (1,'1',2025,3,10,'Beta SRL',2,'Factura Fiscala','B 7',300,347,1),(2,'2',2025,3,11,'Beta SRL',2,'Aviz','B 8',10,11.9,1),(3,'3',2025,3,12,'Beta SRL',2,'Factura Fiscala','B 9',100,119,1)",
				"insert into nir_prod (IdNir,CantD,PretUF,ValoareUF,ValoareUC,CotaTVAI) values (1,2,100,200,238,'19%'),(1,1,100,100,109,'9'),(2,1,10,10,11.9,'19'),(3,1,100,100,119,'19%')",
				"insert into nir_op (IdNir,CantD,PretUF,ValoareUF,ValoareUC) values (1,1,50,50,59.5)");
			using (Meniu m = Program.FereastraPrincipala(DIR, rez))
			{
				m.Show();
				JurnalCumparari f = Comun.Deschide<JurnalCumparari>(m, "Jurnal cumparari");
				Comun.Camp<DateTimePicker>(f, "DP1").Value = new DateTime(2025, 3, 1);
				Comun.Camp<DateTimePicker>(f, "DP2").Value = new DateTime(2025, 3, 31);
				Comun.Camp<Button>(f, "button1").PerformClick();
				// The list is filled on the form's thread field, so the test waits until that
				// thread exists and has finished. Reading the list earlier could see it empty or
				// partly filled.
				Comun.Asteapta(() => Comun.Camp<Thread>(f, "thread") != null && !Comun.Camp<Thread>(f, "thread").IsAlive);
				ListView l = Comun.Camp<ListView>(f, "Lista");
				// nr, doc, data, nume, cod, total, baza, tva, cota; factura, nir-ul pe cote, gol, total, gol, totaluri pe cote
				Assert.Equal(new[] { "1.", "FA 10", "05-03-2025", "Alfa SRL", CodA, "119.00", "100", "19", "19%" }, Rand(l, 0));
				// nir-ul, cate un rand pe cota (ordinea liniilor lui nu e data); operatiunea lui la 19% intra in randul produselor de 19%
				Assert.Equal(new[] { "B 7 10-03-2025 Beta SRL 109.00 100 9 9", "B 7 10-03-2025 Beta SRL 297.50 250 47.5 19%" },
					new[] { 1, 2 }.Select(i => string.Join(" ", Rand(l, i).Skip(1).Where((s, j) => j != 3))).OrderBy(s => s));
				// The NIR's two rows take numbers 2. and 3., so B 9 is 4. FA 11 (status 3), FA 12
				// (April) and the Aviz NIR do not appear, which is why the list has nine rows.
				Assert.Equal(new[] { "4.", "B 9", "12-03-2025", "Beta SRL", CodB, "119.00", "100", "19", "19%" }, Rand(l, 3));
				Assert.Equal(9, l.Items.Count);
				// For a total row, Skip(3) leaves the name column and Where drops the code. Worked
				// total: 119 + 109 + 297.50 + 119 = 644.50, base 100 + 100 + 250 + 100 = 550, TVA
				// 19 + 9 + 47.5 + 19 = 94.50.
				Assert.Equal(new[] { "TOTAL", "644.50", "550.00", "94.50" }, Rand(l, 5).Skip(3).Where((s, i) => i != 1).Take(4));
				// The 19% total holds FA 10, the B 7 row at 19% and B 9: 119 + 297.50 + 119 =
				// 535.50. The cota keeps the text stored on the line, so the 9 group is labelled
				// "9" and not "9%".
				Assert.Equal(new[] { "TOTAL : 19%", "535.50", "450.00", "85.50" }, Rand(l, 7).Skip(3).Where((s, i) => i != 1).Take(4));
				Assert.Equal(new[] { "TOTAL : 9", "109.00", "100.00", "9.00" }, Rand(l, 8).Skip(3).Where((s, i) => i != 1).Take(4));
			}
		}

		// firma cu cod si adresa, pentru antetul declaratiei
		static readonly string Firma = "insert into date_firma (IdFirma,IdVal,Valoare) values (1,3,'" + CodFirma + "'),(1,4,'Str. Lunga 1'),(1,5,'CLUJ')";

		/// <summary>
		/// Returns two statements joined by ';': the invoice header, dated 1 March 2025 in series
		/// F, and a single line 'Marfa' whose price and total are both baza. The statements only
		/// work through Baza if ExecSqlFara runs the whole string.
		/// </summary>
		static string Factura(int nr, string cump, string cod, string pf, int status, decimal baza, decimal tva) =>
			"insert into facturi (Cumparator,CodFiscal,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,Status,PF,Mon,IdFirma) values ('" + cump + "','" + cod + "'," + baza + "," + tva + ",'F'," + nr + ",2025,3,1," + status + ",'" + pf + "','RON',1);" +
			"insert into facturi_prod (SerieFac,NrFac,NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA,IdFirma) values ('F'," + nr + ",'Marfa','buc',1," + baza + "," + baza + "," + tva + ",1)";

		// declaratia pe martie 2025: lista afisata si fisierul scris in Declaratia394
		static ListView D394(Meniu m, out string fisier, Dialoguri d)
		{
			m.Show();
			D394 f = Comun.Deschide<D394>(m, "Declaratia 394");
			Comun.Camp<ComboBox>(f, "ComboSem").SelectedIndex = 9;
			Comun.Camp<ComboBox>(f, "ComboAn").SelectedItem = "2025";
			ListView l = Comun.Camp<ListView>(f, "Lista");
			Button afis = Comun.Camp<Button>(f, "button8");
			afis.PerformClick();
			// Waits until the list has rows and button8 is enabled again, so the list is complete
			// before the file is written.
			Comun.Asteapta(() => l.Items.Count > 0 && afis.Enabled);
			Comun.Camp<Button>(f, "button11").PerformClick();
			// button11 writes the file. Its first dialog message must name the expected path,
			// which is built from the year and the digits of the firm's code.
			Comun.Asteapta(() => d.Mesaje.Count > 0 && afis.Enabled);
			fisier = m.DIR + "/Declaratia394/394_2025_J12345674.txt";
			Assert.Contains(fisier, d.Mesaje[0]);
			return l;
		}

		[Fact]
		public void Declaratia394PeDoiPartneriCuBazaSiTvaInListaSiInFisier()
		{
			int rez;
			// Alfa's first invoice uses the code "ro 14399840" and is still counted with
			// RO14399840: 2 invoices, base 100 + 200 = 300, TVA 19 + 38 = 57. Beta's base comes
			// from its product lines, not from the header: 50 + 30 = 80, TVA 4.5 + 5.7 = 10.2.
			// Gama's purchases add up to 400 and 76.
			string DIR = Baza(out rez, Firma, Factura(1, "Alfa SRL", "ro 14399840", "PJ", 0, 100, 19), Factura(2, "Alfa SRL", CodA, "PJ", 1, 200, 38),
				Factura(3, "Beta SRL", CodB, "PJ", 4, 50, 4.5m),
				"insert into facturi_prod (SerieFac,NrFac,NumeProd,ValTotal,ValTVA,IdFirma) values ('F',3,'Alta',30,5.7,1)",
				"insert into furnizori (Id,Nume,Cod,IdFirma) values (1,'Gama SRL','" + CodA + "',1)",
				"insert into facturi_furnizori (IdFr,Val,TVA,Serie,Status,An,Luna,Zi,IdFirma) values (1,300,57,'G 1',0,2025,3,2,1),(1,100,19,'G 2',0,2025,3,9,1)");
			string fisier;
			using (Meniu m = Program.FereastraPrincipala(DIR, rez))
			using (Dialoguri d = new Dialoguri())
			{
				ListView l = D394(m, out fisier, d);
				Assert.Equal(new[] { "1", "RO14399840", "Alfa SRL", "357", "300", "57", "2" }, Rand(l, 0));
				Assert.Equal(new[] { "2", "RO15900825", "Beta SRL", "90.2", "80", "10.2", "1" }, Rand(l, 1));
				// An empty row separates the sales partners from the purchase partners.
				Assert.Equal("", Rand(l, 2)[0]);
				Assert.Equal(new[] { "1", "RO14399840", "Gama SRL", "476", "400", "76", "2" }, Rand(l, 3));
			}
			// The header carries the firm's code, the default name and the address written as
			// city, then street. Sales lines start with L and purchase lines with A, and both use
			// the code without RO.
			Assert.Equal(new[] {
				"394,3,2025,##,##,##,##," + CodFirma + ",#Firma mea#,#CLUJ Str. Lunga 1#,##,##,##",
				"#L#,14399840,#Alfa SRL#, 2,300,57", "#L#,15900825,#Beta SRL#, 1,80,10.2", "#A#,14399840,#Gama SRL#, 2,400,76" }, File.ReadAllLines(fisier));
		}

		/// <summary>
		/// In every case Beta's invoice stays out of the file. inLista tells whether it still shows
		/// in the list, where it is painted red.
		/// </summary>
		[Theory]
		[InlineData("PF", 0, CodB, 19, false)]       // persoane fizice
		[InlineData("PJ", 3, CodB, 19, false)]       // starea 3
		[InlineData("PJ", 7, "-", 19, false)]        // storno cu CNP (fara cod fiscal)
		[InlineData("PJ", 0, CodB, 0, false)]        // linii fara TVA
		[InlineData("PJ", 0, "15900825", 19, true)]  // neplatitor de TVA: in lista cu rosu, nu in fisier
		[InlineData("PJ", 0, "RO15900826", 19, true)] // cod gresit: la fel
		public void Declaratia394LasaDeoParteCeSpunComentariile(string pf, int status, string cod, int tva, bool inLista)
		{
			int rez;
			// Alfa's valid invoice is always present, so the file is written and has a line to
			// check alongside Beta's missing one.
			string DIR = Baza(out rez, Firma, Factura(1, "Alfa SRL", CodA, "PJ", 0, 100, 19), Factura(2, "Beta SRL", cod, pf, status, 100, tva));
			string fisier;
			using (Meniu m = Program.FereastraPrincipala(DIR, rez))
			using (Dialoguri d = new Dialoguri())
			{
				ListView l = D394(m, out fisier, d);
				// The list has one more row only when Beta's invoice is shown.
				Assert.Equal(inLista ? 3 : 2, l.Items.Count);
				if (inLista) Assert.Equal(Color.Red, l.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "Beta SRL").ForeColor);
			}
			Assert.DoesNotContain(File.ReadAllLines(fisier), s => s.Contains("Beta"));
			Assert.Contains(File.ReadAllLines(fisier), s => s.Contains("Alfa"));
		}

		[Fact]
		public void FisaFurnizoruluiCuSoldInitialFacturiSiPlati()
		{
			int rez;
			// Beta has FB 1 of 900 on the 5th, twelve invoices of 10 on the even days 2 to 24 and
			// ten payments of 5 on the odd days 3 to 21. Alfa has a February invoice and payment,
			// which make up its opening balance.
			string DIR = Baza(out rez,
				"insert into furnizori (Id,Nume,Cod,IdFirma) values (1,'Alfa SRL','" + CodA + "',1),(2,'Beta SRL','" + CodB + "',1)",
				"insert into facturi_furnizori (IdFr,Suma,Serie,Status,An,Luna,Zi,Moneda,IdFirma) values (1,500,'FA 1',0,2025,2,10,'RON',1),(1,300,'FA 2',1,2025,3,5,'RON',1),(2,900,'FB 1',0,2025,3,5,'RON',1)",
				"insert into facturi_furnizori (IdFr,Suma,Serie,Status,An,Luna,Zi,Moneda,IdFirma) values " + string.Join(",", Enumerable.Range(1, 12).Select(z => "(2,10,'FB " + (z + 1) + "',0,2025,3," + (2 * z) + ",'RON',1)")),
				"insert into nir (Nr,An,Luna,Zi,AnF,LunaF,ZiF,Furnizor,IdFr,TipDoc,NrDoc,Valoare,ValoareTva,IdFirma) values ('4',2025,3,13,2025,3,12,'Alfa SRL',1,'Factura Fiscala','FA 3',200,238,1)",
				"insert into alte_op (Nume,Val,Tip,NrDoc,An,Luna,Zi,Moneda,Exp,IdFirma,IdFr) values ('Alfa SRL',150,'OP','7',2025,2,20,'RON','plata FA 1',1,1),('Alfa SRL',200,'OP','9',2025,3,20,'RON','plata FA 2',1,1)",
				"insert into alte_op (Nume,Val,Tip,NrDoc,An,Luna,Zi,Moneda,Exp,IdFirma,IdFr) values " + string.Join(",", Enumerable.Range(1, 10).Select(z => "('Beta SRL',5,'OP','" + z + "',2025,3," + (2 * z + 1) + ",'RON','',1,2)")));
			using (Meniu m = Program.FereastraPrincipala(DIR, rez))
			{
				m.Show();
				FisaFurnizor f = Comun.Deschide<FisaFurnizor>(m, "Fisa furnizor");
				Comun.Camp<ComboBox>(f, "ComboC").SelectedIndex = 5;
				Comun.Camp<CheckBox>(f, "CheckP").Checked = true;
				Comun.Camp<DateTimePicker>(f, "DP1").Value = new DateTime(2025, 3, 1);
				Comun.Camp<DateTimePicker>(f, "DP2").Value = new DateTime(2025, 3, 31);
				Comun.Camp<Button>(f, "button5").PerformClick();
				ListView l = Comun.Camp<ListView>(f, "Lista");
				// The opening row shows 500 (FA 1) minus 150 (OP 7) = 350.
				Assert.Equal(new[] { "", "Alfa SRL", "350.00" }, Rand(l, 0).Where((s, i) => i < 2 || i == 6));
				Assert.Equal(new[] { "1.", "05-03-2025", "Factura", "FA 2 ", "300.00", "RON", "650.00" }, Rand(l, 1).Take(7));
				// The NIR row is dated 12 March, the invoice date from AnF/LunaF/ZiF, not 13
				// March, the NIR date. Its value is the total with TVA, 238: 650 + 238 = 888.
				Assert.Equal(new[] { "2.", "12-03-2025", "Factura (Nir)", "FA 3", "238.00", "RON", "888.00" }, Rand(l, 2).Take(7));
				Assert.Equal(new[] { "3.", "20-03-2025", "Plata Furnizor", "OP 9", "-200.00", "RON", "688.00" }, Rand(l, 3).Take(7));
				Assert.Equal(5, l.Items.Count);
				// toate fisele: fiecare furnizor cu randurile lui in ordinea datelor, fara sa le mute pe ale celui de dinainte
				Comun.Camp<ComboBox>(f, "ComboC").SelectedIndex = 0;
				Comun.Camp<Button>(f, "button5").PerformClick();
				// After switching to all suppliers, Alfa's rows keep their positions and balances.
				Assert.Equal(new[] { "3.", "20-03-2025", "Plata Furnizor", "OP 9", "-200.00", "RON", "688.00" }, Rand(l, 3).Take(7));
				Assert.Equal("Beta SRL", l.Items[5].SubItems[1].Text);
				// Beta's 23 rows (1 + 12 + 10) take items 6 to 28. Sorting them on month then day
				// must leave them unchanged.
				string[] zile = Enumerable.Range(6, 23).Select(i => l.Items[i].SubItems[1].Text).ToArray();
				Assert.Equal(zile.OrderBy(z => z.Substring(3, 2) + z.Substring(0, 2)).ToArray(), zile);
				// The last Beta row holds the balance 900 + 12 × 10 − 10 × 5 = 970.
				Assert.Equal(new[] { "23.", "24-03-2025", "970.00" }, Rand(l, 28).Where((t, i) => i < 2 || i == 6));
			}
		}

		[Fact]
		public void CriteriileGraficelorAlegFacturileDupaDouaCriterii()
		{
			int rez;
			string DIR = Baza(out rez,
				"insert into categorii_produse (Id,Nume,IdCat) values (1,'Bauturi',-1),(2,'Apa',1),(3,'Paine',-1)",
				"insert into produse (Id,IdFirma,Nume,IdCat) values (1,1,'Apa plata',2),(2,1,'Franzela',3)",
				"insert into facturi (SerieFac,NrFac,Judet,IdFirma) values ('F',1,'CLUJ',1),('F',2,'ALBA',1)",
				"insert into facturi_prod (SerieFac,NrFac,IdProd,NumeProd,ValTotal,IdFirma) values ('F',1,1,'Apa plata',10,1),('F',1,2,'Franzela',3,1),('F',2,1,'Apa plata',20,1)");
			using (Meniu m = Program.FereastraPrincipala(DIR, rez))
			{
				m.Show();
				GraficeCriterii f = Comun.Deschide<GraficeCriterii>(m, "Grafice");
				ComboBox cat = Comun.Camp<ComboBox>(f, "ComboCat");
				// The categories appear as a tree, with one " - " per level under their parent and
				// an empty first item.
				Assert.Equal(new[] { "", " - Bauturi", " - Bauturi - Apa", " - Paine" }, cat.Items.Cast<string>());
				cat.SelectedIndex = 2;
				Comun.Camp<ComboBox>(f, "JudetT").Text = "CLUJ";
				Comun.Camp<Button>(f, "button1").PerformClick();
				// Applying the criteria closes the form and leaves the filter in
				// GlobalClass.GlobalVar, which the next query appends.
				Assert.True(f.IsDisposed);
				// cifrele graficului: vanzarile facturilor alese de filtru
				ArrayList r = new MidBase(m.Conect).ExecSql("select sum(B.ValTotal) from facturi A join facturi_prod B on B.SerieFac=A.SerieFac and B.NrFac=A.NrFac join produse F on F.Id=B.IdProd where A.IdFirma=1" + GlobalClass.GlobalVar);
				// Only invoice 1 is in CLUJ, and only its 'Apa plata' line is in the Apa category,
				// so the sum is 10. Franzela (3) and invoice 2 (ALBA) are left out.
				Assert.Equal("10", ((ArrayList)r[0])[0].ToString());
			}
		}

		[Fact]
		public void FacturaExternaSeInregistreazaSiSeListeaza()
		{
			int rez;
			string DIR = Baza(out rez);
			using (Meniu m = Program.FereastraPrincipala(DIR, rez))
			using (Dialoguri d = new Dialoguri())
			{
				m.Show();
				FacturiEx f = Comun.Deschide<FacturiEx>(m, "Facturi externe");
				Comun.Camp<TextBox>(f, "ModelT").Text = "Model Beta";
				Comun.Camp<Button>(f, "button2").PerformClick();
				Comun.Camp<TextBox>(f, "ModelT").Text = "Model Beta";
				// The second add uses the same model name, and the test expects the "already
				// exists" message.
				Comun.Camp<Button>(f, "button2").PerformClick();
				ComboBox ex = Comun.Camp<ComboBox>(f, "ComboEx1");
				ex.SelectedItem = "C.I.F.";
				Comun.Camp<TextBox>(f, "Ex2T").Text = "Cod de inregistrare";
				Comun.Camp<Button>(f, "pictureBox3").PerformClick();
				Assert.Equal(new[] { "S-a introdus modelul in baza de date !!!", "Exista deja acest model in baza de date !!!", "S-a introdus expresia in baza de date !!!" }, d.Mesaje);
				Assert.Equal(new[] { "1.", "Model Beta" }, Rand(Comun.Camp<ListView>(f, "ListaMod"), 0));
				ListView l = Comun.Camp<ListView>(f, "Lista");
				Assert.Equal(new[] { "1.", "C.I.F.", "Cod de inregistrare" }, Rand(l, 0).Take(3));
				// The journal has two entries, one for each successful add, and none for the
				// rejected duplicate.
				Assert.Equal(new[] { "Introducere Model Factura Externa", "Introducere Expresie Factura Externa" }, new MidBase(m.Conect).ExecSql("select Tip from jurnal").Cast<ArrayList>().Select(r => r[0].ToString()));
			}
		}

		// doua facturi ale clientului 7 (600 si 400) si o chitanta de valoarea data, imperecheate ca din fisa clientului
		[Theory]
		[InlineData(800, "0.00", "200.00", "0.00", "1", "4")]
		[InlineData(1500, "0.00", "0.00", "500.00", "1", "1")]
		public void ImperechereaFacturilorCuChitantaLasaRestulDePlata(int chitanta, string rest1, string rest2, string restChit, string stare1, string stare2)
		{
			// Invoice 11 is worth 500 + 100 TVA = 600 and invoice 12 is worth 400. With 800 the
			// receipt covers 600 and leaves 200 on invoice 12. With 1500 it covers both and keeps
			// 500.
			string DIR = Baza(
				"insert into facturi (Id,Cumparator,IdCl,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,Status,Mon,IdFirma) values (11,'Client',7,500,100,'A',1,2025,3,1,0,'RON',1),(12,'Client',7,400,0,'A',2,2025,3,2,0,'RON',1)",
				"insert into chitante (Id,Serie,Numar,An,Luna,Zi,Nume,Valoare,Tip,Mon,IdFirma,IdCl) values (21,'CH',5,2025,3,3,'Client'," + chitanta + ",'Chitanta','RON',1,7)");
			string Conect = Program.GetConect(DIR);
			DateFirma df = new DateFirma();
			df.GetDate(Conect, "1", DIR);
			FisaClientImperechieri fc = new FisaClientImperechieri(Conect, df, "ion");
			// Series and numbers are parallel lists, so one invoice is one index. "21" and "CH"
			// are the receipt's Id and type.
			fc.VerificaListaFacturiCuChitanta(new ArrayList { "A", "A" }, new ArrayList { "1", "2" }, "21", "CH");
			Assert.Equal("7", fc.IdClient);
			// The balance is 1000 minus the receipt. From the second item on, subitem 19 holds the
			// remainder of each invoice and of the receipt.
			decimal sold = fc.AfiseazaOperatiuniClient("Client", "7", true, new DateTime(1900, 1, 1), new DateTime(2025, 12, 31), "RON", 0, false);
			Assert.Equal(1000 - chitanta, sold);
			Assert.Equal(new[] { rest1, rest2, restChit }, fc.ListaItems.Skip(1).Select(i => i.SubItems[19].Text));
			fc.ActualizeazaStatusFactura("11", "FF", "test", "", "");
			fc.ActualizeazaStatusFactura("12", "FF", "test", "", "");
			// With these amounts, the expected status is 1 when an invoice's remainder is 0 and 4
			// when 200 remains.
			ArrayList s = new MidBase(Conect).ExecSql("select Status from facturi order by Id");
			Assert.Equal(new[] { stare1, stare2 }, s.Cast<ArrayList>().Select(r => r[0].ToString()));
		}

		// storno-ul (-300) pus in fata se imparte o singura data pe facturi, fara randuri de 0, si nici la a doua imperechere
		[Fact]
		public void StornoulSeImparteOSinguraDataFaraImperecheriDeZero()
		{
			string DIR = Baza(
				"insert into facturi (Id,Cumparator,IdCl,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,Status,Mon,IdFirma) values (11,'Client',7,500,100,'A',1,2025,3,1,0,'RON',1),(12,'Client',7,400,0,'A',2,2025,3,2,0,'RON',1),(13,'Client',7,-300,0,'A',3,2025,3,2,0,'RON',1)",
				"insert into chitante (Id,Serie,Numar,An,Luna,Zi,Nume,Valoare,Tip,Mon,IdFirma,IdCl) values (21,'CH',5,2025,3,3,'Client',100,'Chitanta','RON',1,7)");
			string Conect = Program.GetConect(DIR);
			FisaClientImperechieri fc = new FisaClientImperechieri(Conect, new DateFirma(), "ion");
			// Invoice 3 (-300) is listed first, and the same pairing runs twice. The second run
			// must add no rows.
			for (int i = 0; i < 2; i++) fc.VerificaListaFacturiCuChitanta(new ArrayList { "A", "A", "A" }, new ArrayList { "3", "1", "2" }, "21", "CH");
			ArrayList r = new MidBase(Conect).ExecSql("select IdFact,IdIncasare,TipIncasare,Suma from facturi_inc_imp order by Id");
			// The storno's 300 and the receipt's 100 both go to invoice 11, which is worth 600,
			// and invoice 12 gets no rows. The storno is written with type FF.
			Assert.Equal(new[] { "11 13 FF 300", "11 21 CH 100" }, r.Cast<ArrayList>().Select(a => string.Join(" ", a.Cast<object>())));
		}

		[Fact]
		public void ChitantaDeAltaValoareNuSeImpereche()
		{
			string DIR = Baza(
				"insert into facturi (Id,Cumparator,IdCl,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,Status,Mon,IdFirma,SerieChit,NrChit) values (11,'Client',7,500,100,'A',1,2025,3,1,0,'RON',1,'CH','5')",
				"insert into chitante (Id,Serie,Numar,An,Luna,Zi,Nume,Valoare,Tip,Mon,IdFirma,IdCl) values (21,'CH',5,2025,3,3,'Client',700,'Chitanta','RON',1,7),(22,'CH',6,2025,3,3,'Client',600,'Chitanta','RON',1,7)");
			string Conect = Program.GetConect(DIR);
			DateFirma df = new DateFirma();
			FisaClientImperechieri fc = new FisaClientImperechieri(Conect, df, "ion");
			// Invoice 11 is worth 600 but CH 5 is worth 700, so no pairing is written.
			fc.VerificaFacturaCuChitanta("A", "1", "CH", "5");
			Assert.Empty(new MidBase(Conect).ExecSql("select Id from facturi_inc_imp"));
			Assert.True(new MidBase(Conect).ExecSqlFara("update facturi set NrChit='6'"));
			fc.VerificaFacturaCuChitanta("A", "1", "CH", "6");
			ArrayList r = new MidBase(Conect).ExecSql("select IdFact,IdIncasare,Suma from facturi_inc_imp");
			// After pointing the invoice to CH 6, worth 600, a single row is written for the whole
			// 600.
			Assert.Equal(new[] { "11", "22", "600" }, ((ArrayList)r.Cast<ArrayList>().Single()).Cast<object>().Select(o => o.ToString()));
		}

		[Fact]
		public void PaginileOferteiCuLiniileEi()
		{
			string DIR = Baza(
				"insert into oferte (Id,NumeCump,CodF,NrReg,An,Luna,Zi,Numar,Val,ValTva,Mon,Obs) values (1,'Client SRL','" + CodB + "','J12/1/2020',2025,3,5,'17',600,114,'RON','Valabila 30 zile'),(2,'Client SRL','" + CodB + "','J12/1/2020',2025,3,5,'18',10,1.9,'RON','')",
				"insert into oferte_prod (IdOferta,NumeProd,Um,Cant,Pft,Val,ValTva,Tva_text) values " + string.Join(",", Enumerable.Range(1, 60).Select(i => "(1,'Produs " + i + "','buc',1,10,10,1.9,'19%')")) + ",(2,'Produs','buc',1,10,10,1.9,'19%')");
			string Conect = Program.GetConect(DIR);
			DateFirma df = new DateFirma();
			df.GetDate(Conect, "1", DIR);
			ArrayList pagini = new IncarcaDocumente().Oferte(new ArrayList { "1", "2" }, Conect, df);
			// oferta cu 60 de linii trece pe a doua pagina, cea cu o linie are una
			Assert.Equal(3, pagini.Count);
			// Counts the dark pixels (brightness under 0.5) at x 40 to 786 across the rows y1 up
			// to y2 − 1 of a page.
			Func<Bitmap, int, int, int> negre = (b, y1, y2) => Enumerable.Range(y1, y2 - y1).Sum(y => Enumerable.Range(40, 747).Count(x => b.GetPixel(x, y).GetBrightness() < 0.5));
			Bitmap p1 = (Bitmap)pagini[0], p2 = (Bitmap)pagini[1], p3 = (Bitmap)pagini[2];
			Assert.Equal(new Size(827, 1169), p1.Size);
			// tabelul umple prima pagina pana jos, continua sus pe a doua; oferta scurta are jos pagina alba
			Assert.True(negre(p1, 950, 1050) > 1000);
			Assert.True(negre(p2, 40, 140) > 1000);
			Assert.Equal(0, negre(p3, 600, 1050));
		}

		// 55 de linii scurte, apoi linii cu denumirea pe cinci randuri: prima linie inalta ajunge la subsol; pagina se rupe dupa
		// inaltimea ei, nu a celei scurte de dinainte, deci tabelul se opreste cu 60 px deasupra textului de subsol (1098)
		[Fact]
		public void LiniaInaltaDeLaSubsolulOferteiTreceIntreagaPePaginaUrmatoare()
		{
			string lung = string.Join(" ", Enumerable.Repeat("material de constructii", 12));
			string DIR = Baza(
				"insert into oferte (Id,NumeCump,CodF,NrReg,An,Luna,Zi,Numar,Val,ValTva,Mon,Obs) values (1,'Client SRL','" + CodB + "','J12/1/2020',2025,3,5,'17',400,76,'RON','')",
				"insert into oferte_prod (IdOferta,NumeProd,Um,Cant,Pft,Val,ValTva,Tva_text) values " + string.Join(",", Enumerable.Range(1, 70).Select(i => "(1,'Produs " + i + (i > 55 ? " " + lung : "") + "','buc',1,10,10,1.9,'19%')")));
			string Conect = Program.GetConect(DIR);
			DateFirma df = new DateFirma();
			df.GetDate(Conect, "1", DIR);
			ArrayList pagini = new IncarcaDocumente().Oferte(new ArrayList { "1" }, Conect, df);
			Assert.True(pagini.Count > 1);
			// The last page is not checked. Every earlier page must be blank at y 1040 to 1095.
			for (int p = 0; p < pagini.Count - 1; p++)
			{
				Bitmap b = (Bitmap)pagini[p];
				Assert.Equal(0, Enumerable.Range(1040, 56).Sum(y => Enumerable.Range(40, 747).Count(x => b.GetPixel(x, y).GetBrightness() < 0.5)));
			}
		}
	}
}
