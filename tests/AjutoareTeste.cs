/*
 * Tests MimeDor helpers through their visible effects. Covered are a comparer that orders
 * ArrayList rows, combo-box autocompletion on a key press, a combo box that holds back KeyUp,
 * loading of agents and products into GlobalClass lists, a backup copy of the database, and the
 * main window's background form reloading the firm name. Each database test starts from a new
 * folder from Comun.BazaNoua, so its inserted rows sit only beside what program start creates.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Controalele si ajutoarele MimeDor: ComparaInt, AutoCompleteCombo, DelayComboBox, CitesteDate, Salveaza, Fundal.</summary>
	public class AjutoareTeste
	{
		[Fact]
		public void ComparaIntAlaturaCoduriEgaleInOrdineNumerica()
		{
			// Each code goes into its own one-element ArrayList, because the comparer works on
			// rows and the result is read back from element 0.
			ArrayList rez = new ArrayList();
			foreach (string c in new[] { "RO5", "30", "4", "100", "4", "AB" }) rez.Add(new ArrayList { c });
			rez.Sort(new ComparaInt());
			// The expected order puts numeric codes first by value (4, 4, 30, 100, not text order
			// "100" before "30"), with the duplicates adjacent, and then the other codes ("AB",
			// "RO5").
			Assert.Equal(new[] { "4", "4", "30", "100", "AB", "RO5" }, rez.Cast<ArrayList>().Select(r => r[0].ToString()));
		}

		[Theory]
		[InlineData("1", "", 'p', "Pere", 1, 3, true)]		// primul element cu prefixul, restul selectat
		[InlineData("1", "Pere", 'r', "Prune", 2, 3, true)]	// tasta inlocuieste partea completata
		[InlineData("1", "", 'x', "", 0, 0, false)]			// nimic potrivit: tasta ramane a combo-ului
		[InlineData("0", "", 'p', "", 0, 0, false)]			// completarea oprita (DF.AutoCom)
		public void AutoCompleteCompleteazaPrefixulTastat(string acces, string text, char tasta, string rezultat, int start, int lungime, bool tratat)
		{
			using (Form f = new Form())
			{
				ComboBox c = new ComboBox();
				c.Items.AddRange(new object[] { "Mere", "Pere", "Prune" });
				f.Controls.Add(c);
				f.Show();
				c.Text = text;
				// Selecting from index 1 to the end mimics a user who typed the first letter and
				// had the rest completed. For "Pere" that is start 1, length 3, so the next key
				// replaces "ere"; typing 'r' then gives prefix "Pr", which completes to "Prune"
				// with "une" selected (2, 3).
				if (text.Length > 0) c.Select(1, text.Length - 1);
				KeyPressEventArgs e = new KeyPressEventArgs(tasta);
				new AutoCompleteCombo(acces).AutoComplete(c, e);
				// All four values are compared in one array, so a failure shows text, selection
				// and Handled together.
				Assert.Equal(new object[] { rezultat, start, lungime, tratat }, new object[] { c.Text, c.SelectionStart, c.SelectionLength, e.Handled });
			}
		}

		[Fact]
		public void DelayComboBoxTrimiteDoarUltimaTastaDupaPauza()
		{
			const int intarziere = 200;
			DelayComboBox c = new DelayComboBox(intarziere);
			ArrayList primite = new ArrayList();
			Stopwatch ceas = new Stopwatch();
			c.KeyUp += (s, e) => primite.Add(e.KeyCode + "@" + ceas.ElapsedMilliseconds);
			// OnKeyUp is protected, so reflection invokes it to raise KeyUp as a real key would,
			// without a keyboard.
			MethodInfo tasta = typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);
			tasta.Invoke(c, new object[] { new KeyEventArgs(Keys.A) });
			tasta.Invoke(c, new object[] { new KeyEventArgs(Keys.B) });
			// The clock starts only after both keys, so the measured time counts from the last
			// key, B.
			ceas.Start();
			Application.DoEvents();
			// After one message pump nothing may have arrived yet: the event is held back.
			Assert.Empty(primite);
			// The delayed event arrives only while messages are pumped, so the wait keeps pumping,
			// with a 5-second cap so a lost event fails instead of hanging.
			while (primite.Count == 0 && ceas.ElapsedMilliseconds < 5000) { Thread.Sleep(10); Application.DoEvents(); }
			Assert.Single(primite);
			string[] p = primite[0].ToString().Split('@');
			Assert.Equal("B", p[0]);
			// 20 ms of slack below the configured 200 ms allows for how the delay is measured.
			Assert.InRange(int.Parse(p[1]), intarziere - 20, 5000);
			tasta.Invoke(c, new object[] { new KeyEventArgs(Keys.Enter) });
			// Enter is checked right after the call, with no pumping, so it must be passed on at
			// once.
			Assert.StartsWith(Keys.Enter + "@", primite[1].ToString());
		}

		[Fact]
		public void CitesteDateUmpleListeleGlobaleDinBaza()
		{
			string Conect = Program.GetConect(Comun.BazaNoua());
			MidBase mb = new MidBase(Conect);
			Assert.True(mb.ExecSqlFara("insert into agenti (Id,Nume,Observatii,IdFirma) values (5,'Popescu','zona N',1),(6,'Ionescu','',1),(7,'Altul','',2)"));
			// Rows of firm 2 (agent 7, product 12) are the ones the loaders must leave out.
			Assert.True(mb.ExecSqlFara("insert into produse (Id,IdFirma,Nume,Cod,CodP,Tip,Obs1,Val,ValTVA) values (9,1,'zahar','Z1','','1','alimente','10','11.9'),(3,1,'Apa','A1','P7','1','',2,'2.38'),(4,1,'Transport','','','0','alimente','50','59.5'),(12,2,'Alta firma','','','1','','1','1')"));
			DateFirma DF = new DateFirma();
			new CitesteDate().GetDateAgenti(Conect, DF);
			new CitesteDate().GetDateNomenclatorProduse(Conect, DF, false);
			// Agents come sorted by name, with the name at index 0 and the Id at index 2 of each
			// row.
			Assert.Equal(new[] { "Ionescu|6", "Popescu|5" }, GlobalClass.GlobalAgentiDate.Cast<ArrayList>().Select(r => r[0] + "|" + r[2]));
			// Names come in ordinal order: uppercase "Apa" and "Transport" before lowercase
			// "zahar".
			Assert.Equal(new object[] { "Apa", "Transport", "zahar" }, GlobalClass.GlobalNumeProdCombo);
			Assert.Equal(new object[] { "3", "4", "9" }, GlobalClass.GlobalIdPro4CL.ToArray());
			// GlobalValTT holds the ValTVA text, in the same order as the names and ids.
			Assert.Equal(new object[] { "2.38", "59.5", "11.9" }, GlobalClass.GlobalValTT.ToArray());
			Assert.Equal(new object[] { "1", "0", "1" }, GlobalClass.GlobalTipProd.ToArray());
			// Index equals the product's position in the sorted list, so "zahar" third has Index
			// 2.
			Assert.Equal("zahar|Z1|2", string.Join("|", new object[] { GlobalClass.GlobalListaProduseCombo[2].Nume, GlobalClass.GlobalListaProduseCombo[2].Cod, GlobalClass.GlobalListaProduseCombo[2].Index }));
			// Obs1 values are kept once each and empty ones dropped: two "alimente" rows give one
			// entry.
			Assert.Equal(new object[] { "alimente" }, GlobalClass.GlobalObs1ProdCombo);
			// 9, not 12, so the maximum Id is taken within the firm.
			Assert.Equal(9, GlobalClass.GlobalMaxIdProd);
		}

		[Fact]
		public void SalveazaLasaCopiaBazeiCareSeDeschideCuCheia()
		{
			string DIR = Comun.BazaNoua();
			// The changed name lets the test tell the copy apart from a freshly created database.
			Assert.True(new MidBase(Program.GetConect(DIR)).ExecSqlFara("update date_firma set Valoare='Firma salvata' where IdVal=1"));
			Salveaza salveaza = new Salveaza { DIR = DIR };
			salveaza.Restaurare("sters_firma");
			salveaza.Dispose();
			// The backup file name ends with the word given to Restaurare; Single also requires
			// that exactly one such file exists.
			string copie = Directory.GetFiles(DIR + "/Backup", "*sters_firma").Single();
			string alt = Path.Combine(DIR, "restaurat");
			Directory.CreateDirectory(alt);
			File.Copy(copie, alt + "/date.mid");
			// The program keeps its connection in a static field, so it is closed before a
			// connection to the copied file is opened.
			Comun.InchideBaza();
			ArrayList r = new MidBase(Program.GetConect(alt)).ExecSql("select Valoare from date_firma where IdVal=1");
			Assert.Equal("Firma salvata", ((ArrayList)r[0])[0].ToString());
		}

		[Fact]
		public void FereastraPrincipalaPornesteCuFundalulCareReincarcaFirma()
		{
			int rez;
			string DIR = Comun.BazaNoua(out rez);
			using (Meniu m = Program.FereastraPrincipala(DIR, rez))
			{
				m.Show();
				// Exactly one MDI child named "Fundal" must exist once the main window is shown.
				Form f = m.MdiChildren.Single(c => c.Name == "Fundal");
				Assert.Contains(f.Controls.Cast<Control>(), c => c.Text == "Firma mea");
				Assert.True(new MidBase(m.Conect).ExecSqlFara("update date_firma set Valoare='Firma noua' where IdVal=1"));
				// "Update" is the flag that makes IncarcaDateProces reload the firm data. After
				// the reload the label, m.d.NumeFirma and the cleared flag are all checked.
				GlobalClass.GlobalUpdateDate = "Update";
				((Fundal)f).IncarcaDateProces();
				Assert.Contains(f.Controls.Cast<Control>(), c => c.Text == "Firma noua");
				Assert.Equal("Firma noua", m.d.NumeFirma);
				Assert.Equal("", GlobalClass.GlobalUpdateDate);
			}
		}
	}
}
