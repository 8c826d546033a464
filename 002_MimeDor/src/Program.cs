using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MimeDor
{
	public static class Program
	{
		/// <summary>
		/// Mono: dupa ShowDialog, o fereastra modala inchisa cu Dispose() lasa dezactivate ferestrele de sub ea
		/// (Mono nu da Application.LeaveThreadModal); cand nu mai e deschisa nicio fereastra modala, ele redevin active.
		/// Butonul Print al unei previzualizari deschise tipareste prin TiparestePrevizualizarea.
		/// </summary>
		static Program()
		{
			Application.Idle += (s, e) =>
			{
				Form[] f;
				// un fir care tocmai deschide o fereastra schimba lista: trecerea se sare, urmatoarea o reia
				try { f = Application.OpenForms.Cast<Form>().ToArray(); }
				catch (InvalidOperationException) { return; }
				if (!f.Any(x => x.Modal)) foreach (Form x in f) if (!x.Enabled) x.Enabled = true;
				if (Type.GetType("Mono.Runtime") != null)
					foreach (ToolBar t in f.OfType<PrintPreviewDialog>().SelectMany(p => p.Controls.OfType<ToolBar>()))
					{
						t.ButtonClick -= TiparestePrevizualizarea;
						t.ButtonClick += TiparestePrevizualizarea;
					}
			};
		}

		/// <summary>
		/// Mono: butonul Print (primul din bara previzualizarii) nu face nimic; ca in .NET, tipareste documentul previzualizat
		/// la imprimanta implicita. Previzualizarea i-a lasat documentului controlerul ei: tiparirea trece prin cel standard.
		/// </summary>
		static void TiparestePrevizualizarea(object sender, ToolBarButtonClickEventArgs e)
		{
			ToolBar t = (ToolBar)sender;
			PrintDocument d = ((PrintPreviewDialog)t.FindForm()).Document;
			if (t.Buttons.IndexOf(e.Button) != 0 || d == null) return;
			PrintController c = d.PrintController;
			d.PrintController = new StandardPrintController();
			try { d.Print(); }
			finally { d.PrintController = c; }
		}

		/// <summary>
		/// Pornirea: baza de date din folderul curent (folderul programului, ca la Ident si MidBase),
		/// creata din date.sql daca lipseste, verificarea perioadei de proba / licentei, firma curenta si
		/// fereastra principala.
		/// </summary>
		[STAThread]
		static void Main()
		{
			PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
			string DIR = Directory.GetCurrentDirectory();
			int rez = Identifica(DIR);
			if (rez > 1)
			{
				new MessageBoxF(3, MotivOprire(rez), "ATENTIE !!!", "").ShowDialog();
				return;
			}
			Application.Run(FereastraPrincipala(DIR, rez));
		}

		/// <summary>
		/// Prima linie a fiecarui handler PrintPage. Mono (libgdiplus, PostScript, unitate Display) pune la imprimanta
		/// textul la pozitii nescalate si taie textul scris intr-un dreptunghi; in puncte, cu scara 0.72, pagina iese
		/// ca in previzualizare (care ramane neatinsa, ca si apelurile fara PrintDocument: PDF). Mono da aceeasi Graphics
		/// tuturor paginilor: fiecare pagina porneste, ca in .NET, fara transformarea si decuparea celei dinainte.
		/// </summary>
		public static void TiparireMono(object sender, PrintPageEventArgs e)
		{
			PrintDocument d = sender as PrintDocument;
			if (Type.GetType("Mono.Runtime") == null || d == null || d.PrintController == null || d.PrintController.IsPreview) return;
			e.Graphics.ResetTransform();
			e.Graphics.ResetClip();
			e.Graphics.PageUnit = GraphicsUnit.Point;
			e.Graphics.ScaleTransform(0.72f, 0.72f);
		}

		/// <summary>
		/// Ce face un fir de lucru intr-o fereastra (liste, texte, mesaje) se face pe firul ferestrei, care asteapta pana
		/// e gata: controalele nu se ating din doua fire (sub Mono nici regiunile libgdiplus si zonele de redesenat X11 nu
		/// rabda doua fire), iar doua rulari pornite una dupa alta nu se amesteca. Fereastra deja inchisa nu mai primeste
		/// nimic.
		/// </summary>
		public static void PeFereastra(Control f, MethodInvoker a)
		{
			if (!f.InvokeRequired) { a(); return; }
			try { f.Invoke(a); }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		public static string GetConect(string DIR)
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DIR + "/date.mid;Persist Security Info=True;Jet OLEDB:Database Password=<JET_PASSWORD>;";
		}

		/// <summary>
		/// Creeaza date.mid din date.sql (langa program) daca lipseste, apoi intoarce raspunsul lui
		/// Ident.Identificare: 1 licentiat, 0 sau mai mic perioada de proba (minus zilele ramase),
		/// altceva oprire.
		/// </summary>
		public static int Identifica(string DIR)
		{
			string Conect = GetConect(DIR);
			if (!File.Exists(DIR + "/date.mid"))
			{
				MidBase mb = new MidBase(Conect);
				mb.DeschideBD();
				using (var c = GlobalClass.GlobalSqlite.CreateCommand())
				{
					c.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "date.sql"));
					c.ExecuteNonQuery();
				}
			}
			return new Ident().Identificare(Conect, DIR);
		}

		public static string MotivOprire(int rez)
		{
			if (rez == 2) return "Perioada de proba a expirat sau programul nu este inregistrat pe acest calculator !!!";
			if (rez == 5) return "Datele de inregistrare ale programului sunt deteriorate !!!";
			return "Nu se pot scrie datele de inregistrare in baza de date (date.mid) !!! Cod " + rez.ToString();
		}

		/// <summary>
		/// Fereastra principala cu firma curenta (admin IdFirma) si utilizatorul calculatorului.
		/// </summary>
		public static Meniu FereastraPrincipala(string DIR, int rez)
		{
			Meniu m = new Meniu();
			m.DIR = DIR;
			m.Conect = GetConect(DIR);
			m.trial = rez <= 0;
			m.user.nume = Environment.UserName;
			string IdFirma = "1";
			foreach (System.Collections.ArrayList r in new MidBase(m.Conect).ExecSql("select Valoare from admin where Nume='IdFirma'"))
				if (r[0].ToString().Length > 0) IdFirma = r[0].ToString();
			m.d.GetDate(m.Conect, IdFirma, DIR);
			// optiunile firmei pe care le citesc MidBase si DelayComboBox
			GlobalClass.GlobalConexiune_Permanenta = m.d.ConexiunePermanenta;
			GlobalClass.GlobalConexiune_Memory = GlobalClass.GlobalConexiune_Memory_citire = m.d.ConexiuneOptimizareBDMemory;
			GlobalClass.GlobalNrSecundeDelay = m.d.nrsecundedelay;
			m.Bar1.Panels[0].Text = m.trial ? "Perioada de proba : " + (-rez).ToString() + " zile ramase" : "Program inregistrat";
			m.Bar1.Panels[1].Text = m.d.NumeFirma;
			return m;
		}
	}
}
