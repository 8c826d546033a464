using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>
	/// TiparesteBF deschis cum il deschid ferestrele de vanzare (Facturi, BonFiscalR, BonFiscalR2): Lista cu randurile
	/// vanzarii, DF, Conect, DIR, Us si fereastra care primeste plata si rezultatul (FFF / BBB / BBB2).
	/// </summary>
	public class TiparesteBFTeste
	{
		// sume in cultura sistemului, cum le scrie fereastra de vanzare si le citeste Convert.ToDecimal
		static string N(decimal d) => d.ToString();

		// Ciment 2 x 10.00 + TVA 19%; Var 1 x 5.00 + TVA, reducere 0.95; un rand gol, apoi totalurile (total general 28.80)
		static ListView Vanzare()
		{
			ListView l = new ListView();
			foreach (string c in "Nr,Denumire,UM,Cant,Pret,Valoare,TVA,Cod,Cod bare,Pret fara TVA,Obs,Reducere,Obs2,Alt cod,Cota TVA".Split(','))
				l.Columns.Add(c);
			l.Items.Add(new ListViewItem(new[] { "1", "Ciment", "buc", "2", N(10.00m), N(20.00m), N(3.80m), "C1", "", N(10.0000m), "", "", "", "", "19%" }));
			l.Items.Add(new ListViewItem(new[] { "2", "Var", "kg", "1", N(5.00m), N(5.00m), N(0.95m), "V1", "", N(5.0000m), "", N(0.95m), "", "", "19%" }));
			l.Items.Add(new ListViewItem(Enumerable.Repeat("", 15).ToArray()));
			l.Items.Add(new ListViewItem(new[] { "", "TOTAL", N(28.80m), "", "", N(25.00m), N(4.75m), "", "", "", "", N(0.95m), "", "", "" }));
			return l;
		}

		readonly string DIR = Comun.BazaNoua();
		string BFDir => Directory.CreateDirectory(Path.Combine(DIR, "casa")).FullName;

		TiparesteBF Fereastra(string casa)
		{
			DateFirma DF = new DateFirma();
			DF.BFCasa = casa;
			DF.BFDir = BFDir;
			DF.BFCoteTva1 = "19";
			DF.BFFprWinCom = "127.0.0.1";
			DF.BFFprWinSerie = "3999";
			return new TiparesteBF { Lista = Vanzare(), DF = DF, Conect = Program.GetConect(DIR), DIR = DIR, Us = new UserP { nume = "casier" } };
		}

		// Deschisa de fereastra de vanzare (apelant pune FFF / BBB / BBB2 si ce mai stie), fara tiparire automata: firul
		// tiparirii porneste abia la F5, cu fereastra afisata (Mono nu rabda controalele atinse din doua fire deodata).
		TiparesteBF Deschide(string casa, Action<TiparesteBF> apelant)
		{
			TiparesteBF t = Fereastra(casa);
			apelant(t);
			t.TiparesteAutomat = false;
			t.Show();
			Application.DoEvents();
			return t;
		}

		// F5 in campul dat; asteapta firul tiparirii cu fereastra raspunzand (ce face firul in ea, si mesajele lui, trec pe
		// firul ei), apoi mesajele ferestrei (cel mult pasi x 10 ms); true daca fereastra s-a inchis singura.
		static bool Tipareste(TextBox c, int pasi = 500)
		{
			TiparesteBF t = (TiparesteBF)c.FindForm();
			Tasta(c, Keys.F5);
			Comun.Asteapta(() => !Comun.Camp<Thread>(t, "thread").IsAlive);
			for (int i = 0; i < pasi && !t.IsDisposed; i++) { Application.DoEvents(); Thread.Sleep(10); }
			return t.IsDisposed;
		}

		// Tasta ridicata in campul dat, ca de la tastatura (handlerul legat in InitializeComponent)
		static void Tasta(Control c, Keys k) => typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(k) });
		static void Tasteaza(TextBox c, string suma) { c.Text = suma; Tasta(c, Keys.D0); }

		[Fact]
		public void DatecsDudeTrimiteScriptulBonuluiPrinTorviTor()
		{
			string cwd = Environment.CurrentDirectory;
			// inlocuitorul DUDE tine jurnalul in dosarul curent de la pornirea legaturii
			Environment.CurrentDirectory = BFDir;
			try
			{
				Facturi FFF = new Facturi { BonFiscalText = "BF" };
				TiparesteBF t = Deschide("DATECS DUDE", f => f.FFF = FFF);
				Assert.True(Tipareste(t.CashT));
				Assert.Equal("Tiparit", FFF.ObsBon);
				Assert.Equal(28.80m, FFF.BonFiscalCash);
				Assert.Equal("Plata in numerar", FFF.BonFiscalText);
				Assert.Equal("48,1[\t]0001[\t]1[\t][\t][\t]\n" +
					"49,Ciment[\t]1[\t]11.90[\t]2.000[\t][\t][\t]1[\t]buc[\t]\n" +
					"49,Var[\t]1[\t]5.95[\t]1.000[\t]4[\t]0.95[\t]1[\t]kg[\t]\n" +
					"53,0[\t][\t]\n56\n\n", File.ReadAllText(Path.Combine(BFDir, "jurnal.txt")).Replace("\r", ""));
			}
			finally { Environment.CurrentDirectory = cwd; }
		}

		// fara protocol (implicit) "In cont client" e a sasea modalitate, nu a saptea
		[Fact]
		public void BonInContClientFaraProtocolAlegePlataInContClient()
		{
			TiparesteBF t = Deschide("PARTNER 200-600", f => f.FFF = new Facturi { BonFiscalText = "BF IN CONT CLIENT" });
			Assert.Equal("In cont client", t.ComboPlata.Text);
			t.Dispose();
		}

		// ca la apelantul programului: tiparirea porneste singura la Load, pe firul ei, cu fereastra deschisa modal,
		// si o inchide la raspunsul casei; casa primeste vanzarile, reducerea si plata, de zece ori la rand
		[Fact]
		public void ZeceBonuriLaRandAjungLaCasaSiInchidFereastra()
		{
			for (int i = 1; i <= 10; i++)
			{
				BonFiscalR2 BBB2 = new BonFiscalR2();
				TiparesteBF t = Fereastra("TREMOL M20");
				t.BBB2 = BBB2;
				// BBB / BBB2 aleg plata prin textul lui ComboPlata, pe care Load il cauta intre modalitati
				t.ComboPlata.Text = "Plata in numerar";
				t.ShowDialog();
				Assert.Equal("Tiparit OK bon " + i, BBB2.ObsBon);
				Assert.Equal(new[] { "BON FISCAL;TREMOL M20", "VANZARE;Ciment;buc;11.90;2.000;23.80;0;1;", "VANZARE;Var;kg;5.95;1.000;5.95;0;1;",
					"DISCOUNT;0.95;1", "TOTAL;28.80", "PLATA;0;28.80" }, File.ReadAllLines(Path.Combine(BFDir, "bon " + i + ".txt")));
			}
		}

		// PARTNER 200-600: fisierul .inp din BFDir, cantitatea in miimi si pretul in bani; la o singura plata, numerarul.
		[Fact]
		public void Partner200ScrieBonulInDosarulCasei()
		{
			BonFiscalR BBB = new BonFiscalR();
			TiparesteBF t = Deschide("PARTNER 200-600", f => { f.BBB = BBB; f.ComboPlata.Text = "Plata in numerar"; });
			Assert.True(Tipareste(t.CashT));
			Assert.Equal("Tiparit", BBB.ObsBon);
			Assert.Equal("S;Ciment;2000;1190;1;\r\nS;Var;1000;595;1;\r\nST;\r\nDV;95;\r\nP;1;2880;", File.ReadAllText(Directory.GetFiles(BFDir, "BF*.inp").Single()));
		}

		// ACLAS ECONMEDIA: cashfile.inp din BFDir, fara separatori, reducerea terminata in ";"; randul cu cantitatea 0 se
		// sare, cele de dupa el intra pe bon. Fara aclas.exe, raspunsul se socoteste primit dupa 2 s.
		[Fact]
		public void AclasEconmediaSareNumaiRandulCuCantitate0()
		{
			BonFiscalR BBB = new BonFiscalR();
			TiparesteBF t = Deschide("ACLAS ECONMEDIA", f => { f.BBB = BBB;
				f.Lista.Items.Insert(0, new ListViewItem(new[] { "0", "Nisip", "kg", "0", N(1.00m), N(0m), N(0m), "N1", "", N(1.0000m), "", "", "", "", "19%" })); });
			Assert.True(Tipareste(t.CashT));
			Assert.Equal("Tiparit", BBB.ObsBon);
			Assert.Equal("S;Ciment;2000;1190;1;\nS;Var;1000;595;1;\nD;095;\nP;0;2880;", File.ReadAllText(Path.Combine(BFDir, "cashfile.inp")));
		}

		// ACLAS ECONMEDIA: casa scrie erori.txt pentru bon; raspunsul nu se socoteste primit, bonul nu e tiparit (firul asteapta
		// mai departe, pana la 60 s: testul il opreste)
		[Fact]
		public void AclasEconmediaCuFisierDeEroriNuMarcheazaBonulTiparit()
		{
			BonFiscalR BBB = new BonFiscalR();
			TiparesteBF t = Deschide("ACLAS ECONMEDIA", f => f.BBB = BBB);
			Tasta(t.CashT, Keys.F5);
			Comun.Asteapta(() => File.Exists(Path.Combine(BFDir, "cashfile.inp")));
			// fisierul vechi de erori e sters inainte de asteptare: casa il scrie (din nou) pana la verificare
			for (int i = 0; i < 400; i++)
			{
				if (!File.Exists(Path.Combine(BFDir, "erori.txt"))) File.WriteAllText(Path.Combine(BFDir, "erori.txt"), "eroare");
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Thread fir = Comun.Camp<Thread>(t, "thread");
			bool asteapta = fir.IsAlive;
			fir.Abort();
			Assert.True(asteapta);
			Assert.NotEqual("Tiparit", BBB.ObsBon);
			t.Dispose();
		}

		// DF.NCTipAut "1": inaintea bonului, nota de comanda (button4) iese la imprimanta implicita (PDF, CUPS, in ~/PDF)
		[Fact]
		public void NotaDeComandaSeTiparesteInainteaBonului()
		{
			Comun.Fonturi();
			string[] inainte = Comun.PdfVechi();
			BonFiscalR BBB = new BonFiscalR();
			TiparesteBF t = Deschide("PARTNER 200-600", f => { f.BBB = BBB; f.DF.NCTipAut = "1"; f.DF.NCTitlu = "NOTA DE COMANDA"; });
			Assert.True(Tipareste(t.CashT));
			Assert.Equal("Tiparit", BBB.ObsBon);
			string text = Comun.LaImprimanta(inainte, "NOTA DE COMANDA");
			Assert.NotNull(text);
			Assert.Contains("1 Ciment", text);
			Assert.Contains("2 Var", text);
		}

		[Fact]
		public void RestulSeDaDinSumaPrimitaIarBonulIaNumaiTotalul()
		{
			BonFiscalR BBB = new BonFiscalR();
			TiparesteBF t = Deschide("PARTNER 200-600", f => f.BBB = BBB);
			Tasteaza(t.BFT, N(50m));
			Assert.Equal(N(21.20m), Comun.Camp<Label>(t, "RestL").Text);
			Assert.True(Tipareste(t.BFT));
			Assert.Equal(28.80m, BBB.BonFiscalCash);
			Assert.EndsWith("\r\nP;1;2880;", File.ReadAllText(Directory.GetFiles(BFDir, "BF*.inp").Single()));
		}

		// suma mai mica decat totalul (numerar 20) si cardul peste total (40): bonul nu pleaca, fereastra de vanzare ramane neatinsa
		[Theory]
		[InlineData("CashT", 20)]
		[InlineData("CardT", 40)]
		public void PlataDiferitaDeTotalEsteRefuzata(string camp, int suma)
		{
			BonFiscalR BBB = new BonFiscalR();
			TiparesteBF t = Deschide("PARTNER 200-600", f => f.BBB = BBB);
			using (Dialoguri d = new Dialoguri())
			{
				TextBox c = Comun.Camp<TextBox>(t, camp);
				Tasteaza(c, N(suma));
				Assert.False(Tipareste(c, 20));
				Assert.Contains("nu este la fel cu totalul bonului", d.Mesaje[0]);
			}
			Assert.Equal("", BBB.ObsBon);
			Assert.Equal(0m, BBB.BonFiscalCash + BBB.BonFiscalCard);
			Assert.Empty(Directory.GetFiles(BFDir));
			t.Dispose();
		}

		[Fact]
		public void PlataImpartitaIntreCardSiNumerar()
		{
			BonFiscalR BBB = new BonFiscalR();
			TiparesteBF t = Deschide("PARTNER 200-600", f => f.BBB = BBB);
			Tasteaza(t.CardT, N(10m));
			Assert.Equal(N(18.80m), t.CashT.Text);
			Assert.True(Tipareste(t.CardT));
			Assert.Equal(18.80m, BBB.BonFiscalCash);
			Assert.Equal(10m, BBB.BonFiscalCard);
			Assert.EndsWith("\r\nP;1;1880;\r\nP;2;1000;", File.ReadAllText(Directory.GetFiles(BFDir, "BF*.inp").Single()));
		}
	}
}
