/*
 * Drives the program's forms as a user would: each test starts the main menu with Comun.Porneste,
 * opens a form by its menu entry, fills controls found by name and presses buttons with
 * Comun.Apasa, comparing the messages it returns. Results are checked both in the database,
 * through MidBase queries flattened by Randuri, and on screen, through list columns read by
 * Coloana. Forms that a button opens are handled by a callback that fills and closes them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Agenti, Angajati, CotaDeTvaProduse si DeInreg deschise din meniul principal.</summary>
	public class AgentiTeste
	{
		// randurile interogarii, fiecare cu valorile unite prin "|"
		static string[] Randuri(Meniu m, string sql)
		{
			// Each element of ExecSql's result is itself an ArrayList of column values; joining
			// with "|" turns a row 5, Ion Popescu, zona nord, 1 into "5|Ion Popescu|zona nord|1",
			// so a whole result compares as one string array.
			ArrayList a = new MidBase(m.Conect).ExecSql(sql);
			string[] r = new string[a.Count];
			for (int i = 0; i < a.Count; i++) r[i] = string.Join("|", ((ArrayList)a[i]).ToArray());
			return r;
		}

		static string[] Coloana(ListView l, int c)
		{
			string[] r = new string[l.Items.Count];
			// Reads subitem c of every row; the assertions below rely on column 0 holding the row
			// number, column 1 the name and, in Agenti, column 4 the database id.
			for (int i = 0; i < r.Length; i++) r[i] = l.Items[i].SubItems[c].Text;
			return r;
		}

		[Fact]
		public void AgentulSeIntroduceRedenumesteSeLeagaDeUnClientSiSeSterge()
		{
			using (Meniu m = Comun.Porneste())
			{
				Agenti a = Comun.Deschide<Agenti>(m, "Agenti");
				ListView lista = Comun.Control<ListView>(a, "Lista");
				TextBox nume = Comun.Control<TextBox>(a, "NumeT");
				nume.Text = "Ion Popescu";
				Comun.Control<TextBox>(a, "ObsT").Text = "zona nord";
				Assert.Equal(new[] { "S-a introdus agentul in baza de date !!!" }, Comun.Apasa(a, "button3"));
				// Taken from the list, so the expected rows and the link insert below follow
				// whatever id the database assigned.
				string id = lista.Items[0].SubItems[4].Text;
				Assert.Equal(new[] { "Ion Popescu" }, Coloana(lista, 1));
				Assert.Equal(new[] { id + "|Ion Popescu|zona nord|1" }, Randuri(m, "select Id,Nume,Observatii,IdFirma from agenti"));

				// dublu click pe rand incarca agentul pentru modificare
				lista.Items[0].Selected = true;
				// OnDoubleClick is protected on Control, so reflection raises DoubleClick
				// directly; the row is selected first, as a real double click would do.
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lista, new object[] { EventArgs.Empty });
				Assert.Equal("Ion Popescu", nume.Text);
				nume.Text = "Ion Pop";
				Assert.Equal(new[] { "S-a modificat agentul in baza de date !!!" }, Comun.Apasa(a, "button4"));
				Assert.Equal(new[] { "Ion Pop" }, Coloana(lista, 1));
				Assert.Equal(new[] { id + "|Ion Pop" }, Randuri(m, "select Id,Nume from agenti"));

				// fereastra de asociere primeste agentul; legatura scrisa de ea apare in coloana Clienti
				new MidBase(m.Conect).ExecSqlFara("insert into clienti (Id,Nume,IdFirma) values (7,'Client SRL',1)");
				Agenti_Clienti ac = null;
				// The callback stands in for the user on the form button12 opens: it writes the
				// link row itself, refreshes the agent list through the form's ag and closes the
				// form.
				Comun.Apasa(a, "button12", alta: f =>
				{
					ac = (Agenti_Clienti)f;
					new MidBase(ac.Conect).ExecSqlFara("insert into agenti_clienti (IdAg,IdCl) values (" + id + ",7)");
					((Agenti)ac.ag).Afiseaza();
					f.Close();
				});
				Assert.Same(a, ac.ag);
				Assert.Equal(new[] { "Client SRL; " }, Coloana(lista, 3));

				// se sterge doar agentul selectat, cu legaturile lui; randurile ramase se renumeroteaza
				new MidBase(m.Conect).ExecSqlFara("insert into agenti (Nume,Observatii,IdFirma) values ('Vasile','',1)");
				a.Afiseaza();
				lista.Items[0].Selected = true;
				Assert.Equal(new[] { "S-au sters 1 agenti !!!" }, Comun.Apasa(a, "button1"));
				Assert.Equal(new[] { "Vasile" }, Coloana(lista, 1));
				Assert.Equal(new[] { "1" }, Coloana(lista, 0));
				Assert.Equal(new[] { "Vasile" }, Randuri(m, "select Nume from agenti"));
				// Deleting the agent must also remove its agenti_clienti row, and the journal
				// keeps the three actions in rowid order.
				Assert.Empty(Randuri(m, "select Id from agenti_clienti"));
				Assert.Equal(new[] { "Introducere agent", "Modificare agent", "Stergere Agenti" }, Randuri(m, "select Tip from jurnal where IdFirma=1 order by rowid"));
			}
		}

		[Fact]
		public void AgentulFaraNumeEsteRefuzat()
		{
			using (Meniu m = Comun.Porneste())
			{
				Agenti a = Comun.Deschide<Agenti>(m, "Agenti");
				Comun.Control<TextBox>(a, "ObsT").Text = "fara nume";
				// A refused save leaves the list, the agenti table and the journal all empty.
				Assert.Equal(new[] { "Nu ati introdus numele agentului !!!" }, Comun.Apasa(a, "button3"));
				Assert.Empty(Comun.Control<ListView>(a, "Lista").Items);
				Assert.Empty(Randuri(m, "select Id from agenti"));
				Assert.Empty(Randuri(m, "select Tip from jurnal"));
			}
		}

		[Fact]
		public void AngajatulSeIntroduceSiSeSterge()
		{
			using (Meniu m = Comun.Porneste())
			{
				Angajati a = Comun.Deschide<Angajati>(m, "Angajati");
				a.NumeT.Text = "Maria Ionescu";
				a.BiT.Text = "RX 123456";
				a.FunctieT.Text = "Contabil";
				Assert.Equal(new[] { "S-a introdus angajatul in baza de date !!!" }, Comun.Apasa(a, "button1"));
				ListView lista = Comun.Control<ListView>(a, "Lista");
				// This list numbers its rows with a trailing dot, unlike Agenti.
				Assert.Equal("1.|Maria Ionescu|RX 123456|Contabil", string.Join("|", Coloana(lista, 0)[0], Coloana(lista, 1)[0], Coloana(lista, 2)[0], Coloana(lista, 3)[0]));
				Assert.Equal(new[] { "Maria Ionescu|RX 123456|Contabil|1" }, Randuri(m, "select Nume,Bi,Functie,IdFirma from angajati"));

				lista.Items[0].Selected = true;
				Assert.Equal(new[] { "S-au sters 1 angajati din lista !!!" }, Comun.Apasa(a, "button2"));
				Assert.Empty(lista.Items);
				Assert.Empty(Randuri(m, "select Id from angajati"));
				Assert.Equal(new[] { "Introdus Angajat", "Stergere angajati" }, Randuri(m, "select Tip from jurnal order by rowid"));
			}
		}

		[Fact]
		public void CotaDeTvaSeSchimbaLaProduseleSelectate()
		{
			using (Meniu m = Comun.Porneste())
			{
				new MidBase(m.Conect).ExecSqlFara("insert into produse (Nume,CotaTVA,IdFirma) values ('Ciment','19',1),('Faina','19',1),('Var','19',1)");
				Produse p = Comun.Deschide<Produse>(m, "Cota TVA produse");
				// Items 0 and 2 are Ciment and Var, so Faina must keep 19.
				p.Lista.Items[0].Selected = true;
				p.Lista.Items[2].Selected = true;
				string[] mesaje;
				using (Dialoguri d = new Dialoguri())
				{
					// Fills the dialog opened from the context menu: the field combo is chosen by
					// index, the new rate typed and button5 applies it; messages shown meanwhile
					// are collected in d.Mesaje.
					d.Alta = f =>
					{
						Comun.Control<ComboBox>(f, "ComboCamp").SelectedIndex = 14;
						Comun.Control<ComboBox>(f, "ComboTVA").Text = "9";
						Comun.Control<Button>(f, "button5").PerformClick();
						f.Close();
					};
					p.Lista.ContextMenu.MenuItems[0].PerformClick();
					mesaje = d.Mesaje.ToArray();
				}
				Assert.Equal(new[] { "S-au modificat 2 produse !!!" }, mesaje);
				Assert.Equal(new[] { "Ciment|9", "Faina|19", "Var|9" }, Randuri(m, "select Nume,CotaTVA from produse order by Nume"));
				Assert.Equal(new[] { "9", "19", "9" }, Coloana(p.Lista, 5));
			}
		}

		// "Ajutor" deschide manualul cu xdg-open; programul ramane deschis
		[Fact]
		public void AjutorDeschideManualulCuXdgOpen()
		{
			using (Meniu m = Comun.Porneste())
			{
				Agenti a = Comun.Deschide<Agenti>(m, "Agenti");
				// Comun.XdgOpen returns the address handed to xdg-open while the action runs; the
				// form must stay open afterwards.
				Assert.Equal("https://www.manual-program.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/meniu-nomenclator/agenti/", Comun.XdgOpen(() => Comun.Apasa(a, "button25")));
				Assert.False(a.IsDisposed);
			}
		}

		/// <summary>
		/// Empty and non-numeric codes are refused with a message; "0" is refused only through the
		/// Text1 label. An empty eticheta makes StartsWith always true, so the label goes unchecked
		/// in the first two cases.
		/// </summary>
		[Theory]
		[InlineData("", "Nu ati introdus nici un cod !!!", "")]
		[InlineData("abc", "Nu ati introdus un cod valid !!!", "")]
		[InlineData("0", null, "Nu ati introdus un cod valid (")]
		public void StergereaLicenteiRefuzaCodulGolSiCelGresit(string cod, string mesaj, string eticheta)
		{
			using (Meniu m = Comun.Porneste())
			{
				// Read before the form opens and compared at the end, so a refused code must leave
				// the admin table unchanged.
				string[] admin = Randuri(m, "select * from admin");
				DeInreg f = Comun.Deschide<DeInreg>(m, "Stergere licenta");
				Comun.Control<TextBox>(f, "SerialT").Text = cod;
				Assert.Equal(mesaj == null ? new string[0] : new[] { mesaj }, Comun.Apasa(f, "button1"));
				Assert.StartsWith(eticheta, Comun.Control<Label>(f, "Text1").Text);
				Assert.Equal(admin, Randuri(m, "select * from admin"));
			}
		}
	}
}
