/*
 * Drives the company-settings window the way a user would. Each test starts the program on a new
 * database, opens the window from the main menu, and types into its private controls, which are
 * found by reflection. It presses buttons while Dialoguri answers the message boxes and records
 * their text. It then checks the result in the date_firma table, in the main window's company data
 * m.d and in files under the database folder. Valoare reads single values back through the
 * window's own connection, and Inchide closes a window while answering any save prompt it raises.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Datele firmei (DateFF) deschise din meniul principal, cu casa de marcat (ConfCASA) si imaginile facturii (ConfImg).</summary>
	public class DateFFTeste
	{
		/// <summary>
		/// Closing can open a modal save prompt, so the Dialoguri must exist before Close to answer
		/// it with raspuns and collect its text. An empty result means the window closed without
		/// asking.
		/// </summary>
		static string[] Inchide(Form f, string raspuns = "picOk")
		{
			using (Dialoguri d = new Dialoguri(raspuns))
			{
				f.Close();
				return d.Mesaje.ToArray();
			}
		}

		/// <summary>
		/// Returns the first column of the first row as text, or null when no row comes back. A
		/// HAVING query that finds nothing therefore proves there are no duplicates.
		/// </summary>
		static string Valoare(Meniu m, string sql)
		{
			ArrayList a = new MidBase(m.Conect).ExecSql(sql);
			return a.Count == 0 ? null : ((ArrayList)a[0])[0].ToString();
		}

		/// <summary>
		/// Takes the last open DateFF child after the menu click, so calling it again after a close
		/// returns the newly opened window.
		/// </summary>
		static DateFF Deschide(Meniu m) => Comun.Deschide<DateFF>(m, "Date firma");

		// Date firma > Casa de marcat (ConfCASA) cu DATECS DUDE prin LAN, la 127.0.0.1:3999
		static ConfCASA CasaDude(Meniu m)
		{
			Comun.Apasa(Deschide(m), "button8");
			// Single fails the test if button8 opened no ConfCASA or more than one.
			ConfCASA c = Application.OpenForms.OfType<ConfCASA>().Single();
			Comun.Camp<ComboBox>(c, "ComboCasa").SelectedItem = "DATECS DUDE";
			// The address and port go into the two FPRWin combos, which are read back later as
			// BFFprWinCom and BFFprWinSerie.
			Comun.Camp<ComboBox>(c, "ComboComFPRWin").Text = "127.0.0.1";
			Comun.Camp<ComboBox>(c, "ComboSerieFPRWin").Text = "3999";
			return c;
		}

		/// <summary>
		/// Each row gives the text box typed into, the save button of its page, the DateFirma field
		/// that must carry the value, and the page name quoted in the confirmation.
		/// </summary>
		[Theory]
		[InlineData("NumeFT", "pictureBox3", "NumeFirma", "date firma")]
		[InlineData("TitluT", "button6", "Titlu", "factura")]
		[InlineData("FidelT", "button11", "ProcentFidelizare", "functionalitate program")]
		[InlineData("EmailS", "button17", "EmailSMTP", "Email - Notificari")]
		[InlineData("DevizT", "button18", "DevizTitlu", "Devize")]
		[InlineData("SMST", "button20", "SMScod", "SMS")]
		[InlineData("ObsAT", "button24", "Obs3A", "Avize - Proforme")]
		[InlineData("OfertaT", "button23", "OfertaTitlu", "Oferte")]
		[InlineData("CObs1T", "button31", "CampObs1Nume", "eFactura")]
		public void PaginaSalvataRevineLaRedeschidereSiInDateFirma(string camp, string buton, string membru, string pagina)
		{
			using (Meniu m = Comun.Porneste())
			{
				DateFF f = Deschide(m);
				Comun.Camp<TextBox>(f, camp).Text = "12";
				Assert.Contains(Comun.Apasa(f, buton), s => s.Contains("datele de configurare : " + pagina));
				// Closing right after the save must show no message at all, so no save prompt is
				// left.
				Assert.Empty(Inchide(f));
				f = Deschide(m);
				Assert.Equal("12", Comun.Camp<TextBox>(f, camp).Text);
				// Reads the field named in the row from m.d, so the save must refresh the
				// in-memory data as well as the table.
				Assert.Equal("12", typeof(MimeDor.DateFirma).GetField(membru).GetValue(m.d).ToString());
				// Only the company name is also shown, in the second status-bar panel.
				if (camp == "NumeFT") Assert.Equal("12", m.Bar1.Panels[1].Text);
				// a doua salvare a paginii nu adauga randuri: fiecare cheie o singura data pe firma
				Comun.Apasa(f, buton);
				// If each save inserted new rows instead of updating, some IdVal would have count
				// 2 and be returned here, failing the assertion.
				Assert.Null(Valoare(m, "select IdVal from date_firma where IdFirma=1 group by IdVal having count(*)>1"));
			}
		}

		[Fact]
		public void FirmaNouaPrimesteRandurileImpliciteSiNuSeRepeta()
		{
			using (Meniu m = Comun.Porneste())
			{
				// programul inregistrat fara licenta pe firma lucreaza cu mai multe firme
				m.trial = false;
				DateFF f = Deschide(m);
				Comun.Camp<TextBox>(f, "IntNumeF").Text = "Firma Doi";
				// Adding the company must give exactly one message, the success notice.
				Assert.Equal(new[] { "S-a introdus firma in baza de date !!!" }, Comun.Apasa(f, "button3"));
				Assert.Equal("2", Valoare(m, "select IdFirma from date_firma where IdVal=1 and Valoare='Firma Doi'"));
				// The subquery puts IdVal 12 before 9, so the title FACTURA comes first and the
				// rate 19% second, joined by '|'.
				Assert.Equal("FACTURA|19%", Valoare(m, "select group_concat(Valoare,'|') from (select Valoare from date_firma where IdFirma=2 and IdVal in (12,9) order by IdVal desc)"));
				// A first stock location is created as well, expected with the name Gestiune 1 and
				// Fact 1.
				Assert.Equal("Gestiune 1|1", Valoare(m, "select Nume||'|'||Fact from nir_gestiune where IdFirma=2"));
				Assert.Contains("Firma Doi", Comun.Camp<ComboBox>(f, "ComboFirme").Items.Cast<string>());
				Comun.Camp<TextBox>(f, "IntNumeF").Text = "Firma Doi";
				// Entering the same name again is refused with exactly one message.
				Assert.Equal(new[] { "Exista aceasta firma in baza de date !!!" }, Comun.Apasa(f, "button3"));
			}
		}

		// numarul de cifre ca text sau peste 10 opreste salvarea paginii factura inainte sa stearga ceva: setarile raman
		[Theory]
		[InlineData("abc")]
		[InlineData("11")]
		public void NumarulDeCifreGresitPastreazaSetarileFacturii(string nr)
		{
			using (Meniu m = Comun.Porneste())
			{
				DateFF f = Deschide(m);
				Comun.Camp<TextBox>(f, "TitluT").Text = "FACTURA";
				// A valid first save stores FACTURA as the title (IdVal 12), which the failed save
				// must leave in place.
				Comun.Apasa(f, "button6");
				Comun.Camp<TextBox>(f, "NrT").Text = nr;
				string[] mesaje = Comun.Apasa(f, "button6");
				// Read before closing, so only the failed save could have changed the value.
				string titlu = Valoare(m, "select Valoare from date_firma where IdVal=12 and IdFirma=1");
				// Answering no to the save prompt keeps the bad value from being written on close.
				Inchide(f, "buttonNU");
				Assert.Contains(mesaje, s => s.StartsWith("Nu ati introdus un numar valid la Numarul de cifre"));
				Assert.Equal("FACTURA", titlu);
			}
		}

		[Fact]
		public void CasaDeMarcatSalvataSeCitesteInDateFirma()
		{
			using (Meniu m = Comun.Porneste())
			{
				// modelul ales pune codurile de plata ale casei
				ConfCASA c = CasaDude(m);
				Comun.Camp<ComboBox>(c, "ComboDir").Text = m.DIR;
				Assert.Equal(new[] { "S-au introdus datele firmei in baza de date !!!" }, Comun.Apasa(c, "pictureBox3"));
				// The order is model, folder, the five payment codes, address and port. The
				// address is compared with its trailing space, so a trimmed value fails.
				Assert.Equal(new[] { "DATECS DUDE", m.DIR, "0", "1", "2", "3", "8", "127.0.0.1 ", "3999" },
					new[] { m.d.BFCasa, m.d.BFDir, m.d.BFPlataCash, m.d.BFPlataCard, m.d.BFPlataCec, m.d.BFPlataTichet, m.d.BFPlataAltaPlata, m.d.BFFprWinCom, m.d.BFFprWinSerie });
				c.Close();
			}
		}

		[Fact]
		public void RaportulXAjungeLaCasaDatecsDudePrinTorviTor()
		{
			// The working folder is changed below, so it is saved here and restored in finally
			// even when an assertion fails.
			string cwd = Directory.GetCurrentDirectory();
			using (Meniu m = Comun.Porneste())
			try
			{
				// inlocuitorul driverului scrie jurnal.txt in dosarul curent
				Directory.SetCurrentDirectory(m.DIR);
				ConfCASA c = CasaDude(m);
				// The stub takes its download_Path from the working folder when its object is
				// created, so the folder change comes before any button is pressed.
				Assert.Equal(new[] { "S-a facut legatura cu casa de marcat !!!" }, Comun.Apasa(c, "button2"));
				Comun.Apasa(c, "button4");
				// The fresh folder's journal must hold exactly this one script; a second command
				// would add a line and fail the check.
				Assert.Equal("69,X[\t]", File.ReadAllText(m.DIR + "/jurnal.txt").Trim());
				c.Close();
			}
			finally { Directory.SetCurrentDirectory(cwd); }
		}

		// "Cumpara mesaje" deschide pagina de comanda SMS cu xdg-open, cu datele firmei in adresa
		[Fact]
		public void CumparaMesajeDeschidePaginaCuDateleFirmei()
		{
			using (Meniu m = Comun.Porneste())
			{
				// Inserts the fiscal code directly into the table; GetDate then reloads m.d for
				// company 1 so the window sees the code.
				Assert.True(new MidBase(m.Conect).ExecSqlFara("insert into date_firma (IdVal,Valoare,IdFirma) values (3,'RO14399840',1)"));
				m.d.GetDate(m.Conect, "1", m.DIR);
				DateFF f = Deschide(m);
				string url = Comun.XdgOpen(() => Comun.Apasa(f, "button22"));
				// Only the start of the URL is fixed: the default company name with its space
				// encoded as %20, then the code inserted above.
				Assert.StartsWith("https://www.invoicing-vendor.example/default.aspx?page=sms&nume=Firma%20mea&cod=RO14399840&", url);
				// A failed opener must not close the settings window.
				Assert.False(f.IsDisposed);
			}
		}

		[Fact]
		public void ImagineaAleasaDevineFundalulFacturii()
		{
			using (Meniu m = Comun.Porneste())
			{
				string jpg = Path.Combine(m.DIR, "fundal.jpg");
				using (var b = new System.Drawing.Bitmap(20, 30)) b.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
				DateFF f = Deschide(m);
				// in ConfImg: imaginea aleasa in dialogul de fisiere pentru fundalul pe pagina, apoi fara PDF
				string[] mesaje = Comun.Apasa(f, "button13", "picOk", w =>
				{
					// Alta runs for every other modal window; only ConfImg is acted on.
					if (!(w is ConfImg)) return;
					// Passes the path straight to the private AlegeImagineA4 by reflection, so no
					// file dialog opens.
					w.GetType().GetMethod("AlegeImagineA4", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, new object[] { jpg });
					Comun.Camp<CheckBox>(w, "AF_PDF2").Checked = false;
					Comun.Camp<Button>(w, "button12").PerformClick();
				});
				Assert.Equal(new[] { "S-a selectat cu succes imaginea !!!" }, mesaje);
				// ConfImg s-a inchis cu Dispose(): cand bucla de mesaje ajunge in asteptare, Date firma si fereastra principala se pot folosi
				Application.RaiseIdle(EventArgs.Empty);
				Assert.True(f.Enabled && m.Enabled);
				// The chosen image must end up as File/f2__1.jpg in the database folder, and
				// m.d.PrintF1A4 must become 1.
				Assert.True(File.Exists(m.DIR + "/File/f2__1.jpg"));
				Assert.Equal("1", m.d.PrintF1A4);
			}
		}

		/// <summary>
		/// The stored code is 123. Without the per-company license, RO999 is accepted and no
		/// firma.mid appears. With it, RO 123 keeps the digits 123, so it is accepted and written
		/// to firma.mid. 999 changes the digits, so it is refused and the box returns to 123.
		/// </summary>
		[Theory]
		[InlineData(false, "RO999", "RO999", null)]
		[InlineData(true, "RO 123", "RO 123", "RO 123")]
		[InlineData(true, "999", "123", null)]
		public void CodulFiscalSeSchimbaSubLicentaPeFirmaDoarCuAceleasiCifre(bool firmamid, string cod, string ramas, string inFirmaMid)
		{
			using (Meniu m = Comun.Porneste())
			{
				Assert.True(new MidBase(m.Conect).ExecSqlFara("insert into date_firma (IdVal,Valoare,IdFirma) values (3,'123',1)"));
				m.d.GetDate(m.Conect, "1", m.DIR);
				DateFF f = Deschide(m);
				f.firmamid = firmamid;
				Comun.Camp<TextBox>(f, "CodFiscalT").Text = cod;
				string[] mesaje = Comun.Apasa(f, "pictureBox3");
				// refuzul lasa deoparte doar codul; celelalte date se salveaza
				Assert.Equal(ramas != cod, mesaje.Contains("Nu puteti modifica codul fiscal !!!"));
				Assert.Contains("S-au introdus datele de configurare : date firma !!!", mesaje);
				Assert.Equal(ramas, Comun.Camp<TextBox>(f, "CodFiscalT").Text);
				if (ramas == cod) Assert.Equal(cod, m.d.Cod);
				// sub licenta pe firma, fisierul firmei se rescrie cu codul nou (randul 2)
				Assert.Equal(inFirmaMid != null, File.Exists(m.DIR + "/firma.mid"));
				// The decrypted second line of firma.mid must be the new code.
				if (inFirmaMid != null) Assert.Equal(inFirmaMid, new Criptare().DeCript(File.ReadAllLines(m.DIR + "/firma.mid")[1]));
			}
		}

		[Theory]
		[InlineData("buttonDA", true)]
		[InlineData("buttonNU", false)]
		public void StergereaFirmeiPastreazaCopiaSiStergeRandurileEi(string raspuns, bool sters)
		{
			using (Meniu m = Comun.Porneste())
			{
				MidBase b = new MidBase(m.Conect);
				// The setup adds company 2's name, invoice 7 for company 1 and invoice 8 for
				// company 2, and receipt 5 of company 1 with one product line.
				foreach (string q in new[] { "insert into date_firma (IdVal,Valoare,IdFirma) values (1,'Firma Doi',2)",
					"insert into facturi (Id,NrFac,IdFirma) values (7,1,1)", "insert into facturi (Id,NrFac,IdFirma) values (8,1,2)",
					"insert into bon (Id,IdFirma) values (5,1)", "insert into bon_prod (IdBon) values (5)" })
					Assert.True(b.ExecSqlFara(q), q);
				m.trial = false;
				DateFF f = Deschide(m);
				string[] mesaje = Comun.Apasa(f, "button7", raspuns);
				// Exactly one backup file must exist, whichever answer was given.
				Assert.Single(Directory.GetFiles(m.DIR + "/Backup", "*sters_firma"));
				Assert.Equal(sters, mesaje.Contains("Firma curenta a fost stearsa din baza de date!"));
				// Counts company 1's name rows, its invoices, then receipt product lines: 0|0|0
				// after deleting, 1|1|1 when the company is kept.
				Assert.Equal(sters ? "0|0|0" : "1|1|1", Valoare(m, "select (select count(*) from date_firma where IdVal=1 and IdFirma=1)||'|'||(select count(*) from facturi where IdFirma=1)||'|'||(select count(*) from bon_prod)"));
				// Company 2's invoice survives either way.
				Assert.Equal("8", Valoare(m, "select Id from facturi where IdFirma=2"));
				// dupa stergere ramane firma urmatoare
				Assert.Equal(sters ? "2" : "1", Valoare(m, "select Valoare from admin where Nume='IdFirma'"));
			}
		}

		[Theory]
		[InlineData(null, null)]
		[InlineData("EmailS", "EmailSMTP")]
		[InlineData("FidelT", "ProcentFidelizare")]
		public void LaInchidereSeIntreabaDeSalvareDoarDacaOPaginaEModificata(string camp, string membru)
		{
			using (Meniu m = Comun.Porneste())
			{
				DateFF f = Deschide(m);
				if (camp != null) Comun.Camp<TextBox>(f, camp).Text = "25";
				// buttonDA answers yes to any save prompt, so an edited value must reach m.d when
				// the window closes.
				string[] mesaje = Inchide(f, "buttonDA");
				Assert.Equal(camp != null, mesaje.Any(s => s.StartsWith("Ati modifcat datele de configurare")));
				if (camp != null) Assert.Equal("25", typeof(MimeDor.DateFirma).GetField(membru).GetValue(m.d).ToString());
				else Assert.Empty(mesaje);
			}
		}
	}
}
