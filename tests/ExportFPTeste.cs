/*
 * Tests how lists shown in a ListView are exported to delimited text, spreadsheet XML and PDF, how
 * they are printed through the preview dialog, and how ListaS filters its suggestions as letters
 * are typed. Each test gets its own temporary folder, which becomes the current directory, and
 * runs under the invariant culture; the constructor sets both and Dispose restores them.
 * CuFerestre answers the modal dialogs that an export or print opens while it runs. The written
 * files are then read back with XmlDocument, PdfSharp or pdftotext and compared line by line.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Exportul si tiparirea listelor (ExportFP) si lista de cautare (ListaS), cum le cheama ferestrele.</summary>
	public class ExportFPTeste : IDisposable
	{
		/// <summary>
		/// Current directory before the test, put back by Dispose because ExportFP writes relative
		/// to the current folder.
		/// </summary>
		readonly string vechi = Directory.GetCurrentDirectory();
		readonly CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
		/// <summary>
		/// The "N" format gives 32 hex digits with no dashes, so every test instance gets a
		/// distinct folder name.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N"));

		// ExportFP scrie in folderul curent (Export/); fiecare test are folderul lui, cultura invarianta
		public ExportFPTeste()
		{
			// Fixes the date and number text in the exports; under the invariant culture
			// 01.02.2000 is rewritten as 02/01/2000 in the spreadsheet.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Directory.CreateDirectory(dir);
			Directory.SetCurrentDirectory(dir);
			Comun.Fonturi();
		}

		// folderul ramane: dialogul de salvare Mono se deschide in ultimul folder folosit, iar intr-unul sters nu mai salveaza
		public void Dispose() { Directory.SetCurrentDirectory(vechi); Thread.CurrentThread.CurrentCulture = cultura; }

		// coloanele (text, latime) si randurile date; latimea 0 e coloana ascunsa
		static ListView Lista(string[] coloane, params string[][] randuri)
		{
			ListView l = new ListView { View = View.Details };
			// Each spec is "text:width" split at ':'; for example "Ascuns:0" adds a zero-width
			// column that no export may show.
			foreach (string c in coloane) l.Columns.Add(c.Split(':')[0], int.Parse(c.Split(':')[1]), HorizontalAlignment.Left);
			foreach (string[] r in randuri) l.Items.Add(new ListViewItem(r));
			return l;
		}

		/// <summary>
		/// The zero-width column checks that hidden columns are dropped, and "(lei)" checks that
		/// the spreadsheet replaces parentheses.
		/// </summary>
		static readonly string[] Coloane = { "Nr:40", "Ascuns:0", "Data:80", "Denumire (lei):150" };

		/// <summary>
		/// The cells hold ';' and '|', and the second date carries a time, so delimiter replacement
		/// and column alignment are both exercised.
		/// </summary>
		static ListView Mere() => Lista(Coloane, new[] { "1", "x", "01.02.2000", "Mere;rosii" }, new[] { "10", "y", "02.02.2000 10:30", "Pere|galbene" });

		// raspunde ferestrelor modale: dialogul de salvare primeste calea, setarea paginii OK,
		// previzualizarea merge la "previzualizare" si se inchide; intoarce cate s-au deschis
		static int CuFerestre(Action a, string cale, Action<PrintPreviewDialog> previzualizare = null)
		{
			// Remembers the dialogs already answered, because Idle fires many times while one
			// dialog is open; its size is the count returned.
			var vazute = new System.Collections.Generic.HashSet<Form>();
			EventHandler h = (s, e) =>
			{
				// The forms are copied with ToArray because clicking or closing a dialog changes
				// OpenForms during the loop.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					// Add returns false for a form already seen, so each modal dialog is handled
					// once.
					if (!f.Visible || !f.Modal || !vazute.Add(f)) continue;
					if (f is PrintPreviewDialog p) { previzualizare(p); p.Close(); continue; }
					// In the save dialog the file name box is the plain ComboBox (exact type, not
					// a subclass) with empty text; the path is typed there before Save is clicked.
					if (f.Text == "Salveaza lista") f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = cale;
					f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "OK").PerformClick();
				}
			};
			// The handler runs while the dialog's own message loop idles; it is removed in finally
			// so it cannot reach later tests, even if the action throws.
			Application.Idle += h;
			try { a(); }
			finally { Application.Idle -= h; }
			return vazute.Count;
		}

		/// <summary>
		/// The "," row adds a "sep=;" first line, separates with ';' and turns ';' inside a cell
		/// into '.'; the "|" row turns '|' into '.'; the empty delimiter gives right-aligned
		/// fixed-width columns under a dash rule; the hidden column is absent in every case.
		/// </summary>
		[Theory]
		[InlineData(",", "sep=;", "Nr;Data;Denumire (lei);", "1; 01.02.2000;Mere.rosii;", "10; 02.02.2000 10:30;Pere|galbene;")]
		[InlineData("|", "Nr|Data|Denumire (lei)|", "1| 01.02.2000|Mere;rosii|", "10| 02.02.2000 10:30|Pere.galbene|")]
		[InlineData("", "   Nr               Data   Denumire (lei)", "-----------------------------------------", "    1         01.02.2000       Mere;rosii", "   10   02.02.2000 10:30     Pere|galbene")]
		public void ExportulInFisierScrieColoaneleVizibileCuDelimitatorul(string delim, params string[] linii)
		{
			string cale = Path.Combine(dir, "lista.txt");
			string rasp = null;
			// Exactly one modal dialog, the save dialog, is expected.
			Assert.Equal(1, CuFerestre(() => rasp = new ExportFP().ExportFile(Mere(), delim), cale));
			Assert.Equal("S-a exportat fisierul in " + cale + " !!!", rasp);
			Assert.Equal(linii, File.ReadAllLines(cale));
		}

		[Fact]
		public void ExportulExcelScrieFoaiaDeCalculSauTextulCandColoaneleSeRepeta()
		{
			string cale = Path.Combine(dir, "lista.xls");
			CuFerestre(() => new ExportFP().ExportExcel(Mere()), cale);
			XmlDocument x = new XmlDocument();
			x.Load(cale);
			var ns = new XmlNamespaceManager(x.NameTable);
			ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
			// The "ss" prefix is needed because the spreadsheet elements live in that namespace;
			// each row becomes its cell texts joined with '#'.
			var randuri = x.SelectNodes("//ss:Worksheet/ss:Table/ss:Row", ns).Cast<XmlNode>()
				.Select(r => string.Join("#", r.SelectNodes("ss:Cell/ss:Data", ns).Cast<XmlNode>().Select(d => d.InnerText)));
			// datele se rescriu in cultura curenta, parantezele devin "-"
			Assert.Equal(new[] { "Nr#Data#Denumire -lei-", "1#02/01/2000#Mere;rosii", "10#02/02/2000 10:30:00#Pere|galbene" }, randuri);

			// a treia coloana cu acelasi nume nu intra in tabel: fisierul devine text cu tab
			cale = Path.Combine(dir, "repetate.xls");
			// With repeated column names the file is plain text: the tab inside "2\t3" becomes
			// '.', and every line ends with a tab.
			CuFerestre(() => new ExportFP().ExportExcel(Lista(new[] { "A:10", "A:10", "A:10" }, new[] { "1", "2\t3", "4" })), cale);
			Assert.Equal(new[] { "A\tA\tA\t", "1\t2.3\t4\t" }, File.ReadAllLines(cale));
		}

		[Fact]
		public void FaraAccesNuSeScrieNimic()
		{
			// With NuAcces set, each call returns its refusal text, opens no dialog (count 0) and
			// leaves the folder empty.
			ExportFP ef = new ExportFP { NuAcces = true };
			string[] rasp = null;
			Assert.Equal(0, CuFerestre(() => rasp = new[] {
				ef.ExportExcel(Mere()), ef.ExportFile(Mere(), ","), ef.ExportFile(new ArrayList { new ArrayList { "a" } }, ","), ef.PrintFile(Mere(), "Lista") }, ""));
			Assert.Equal(new[] { "Nu aveti acces la exportul datelor in fisier EXCEL !!!", "Nu aveti acces la exportul datelor !!!",
				"Nu aveti acces la exportul datelor in fisier CSV !!!", "Nu aveti acces la exportul datelor !!!" }, rasp);
			Assert.Empty(Directory.GetFileSystemEntries(dir));
		}

		[Fact]
		public void PdfulListeiGoaleAreOPaginaCuAntetul()
		{
			DateFirma df = new DateFirma { NumeFirma = "Firma mea SRL", Cod = "RO123", Reg = "J40/1/2000" };
			// No dialog is answered here; the path is cut out of the returned message on the next
			// line.
			string rasp = new ExportFP().ExportPDF(Lista(Coloane), "Lista goala", df);
			string cale = rasp.Substring("S-a exportat fisierul in ".Length).Replace(" !!!", "");
			Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(cale, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
			string text = Comun.Ruleaza("pdftotext", "\"" + cale + "\" -");
			foreach (string s in new[] { "Firma mea SRL", "RO123", "J40/1/2000", "Lista goala", "Denumire", "Data" }) Assert.Contains(s, text);
			// The hidden column's heading must not reach the PDF.
			Assert.DoesNotContain("Ascuns", text);
		}

		[Fact]
		public void TiparireaPaginaRandurileSubTitluPeImprimantaPdf()
		{
			const int N = 150;
			// 150 rows under a wide header cannot fit on one page, so page breaks are exercised.
			ListView l = Lista(new[] { "Nr:40", "Gol:60", "Denumire:300", "Valoare:800" },
				Enumerable.Range(1, N).Select(i => new[] { i.ToString(), "", "Rand " + i, (i * 1.5m).ToString() }).ToArray());
			Assert.Contains("PDF", PrinterSettings.InstalledPrinters.Cast<string>());
			// PDF files present before printing, passed to LaImprimanta so that only the newly
			// printed file is read.
			string[] inainte = Comun.PdfVechi();
			int pagini = 0;
			// pornirea programului (Program) da butonul Print previzualizarilor
			RuntimeHelpers.RunClassConstructor(typeof(Program).TypeHandle);
			CuFerestre(() => new ExportFP().PrintFile(l, "Lista de proba"), "", p =>
			{
				// paginile previzualizarii, apoi butonul Print (primul din bara ei), apasat ca de mouse
				var pc = new PreviewPrintController();
				// Renders the pages into memory to count them without printing.
				p.Document.PrintController = pc;
				p.Document.Print();
				pagini = pc.GetPreviewPageInfo().Length;
				ToolBar bara = p.Controls.OfType<ToolBar>().First();
				// OnButtonClick is protected, so it is called by reflection; it raises ButtonClick
				// the same way a mouse click does.
				typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bara, new object[] { new ToolBarButtonClickEventArgs(bara.Buttons[0]) });
			});
			Assert.True(pagini > 1);

			// cups-pdf scrie fisierul in ~/PDF al celui care tipareste
			string text = Comun.LaImprimanta(inainte, "Rand " + N);
			Assert.NotNull(text);
			// pdftotext ends each page with a form feed; trimming the last one makes the piece
			// count equal the page count.
			string[] pag = text.TrimEnd('\f').Split('\f');
			Assert.Equal(pagini, pag.Length);
			Assert.All(pag, s => Assert.StartsWith("Lista de proba", s));
			// Every row number 1 to 150 appears once and in order, so no row is lost or repeated
			// at a page break.
			Assert.Equal(Enumerable.Range(1, N), Regex.Matches(text, @"Rand (\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)));
		}

		// combo si lista de sugestii pe o fereastra aratata, ca in ferestrele programului
		static ListaS Cautare(out ComboBox c, out ListView l, string tip, params string[] elemente)
		{
			Form f = new Form();
			c = new ComboBox();
			// Seven columns leave room for the subitems ListaS fills; the name is read from
			// SubItems[2].
			l = new ListView { View = View.Details, Visible = false };
			for (int i = 0; i < 7; i++) l.Columns.Add("", 50);
			c.Items.AddRange(elemente);
			f.Controls.AddRange(new Control[] { c, l });
			// The form is shown because a child's Visible reads false while its parent is hidden,
			// which would make the visibility checks meaningless.
			f.Show();
			ListaS ss = new ListaS(null, null, "", "");
			ss.ListaSS(c, l, tip, "1");
			return ss;
		}

		/// <summary>
		/// By this data, two letters or digits find nothing; "mer" lists the exact match first,
		/// then names starting with it, then names containing it; "telina" matches "Ţelină" without
		/// diacritics; "mere si" matches both words in any order.
		/// </summary>
		[Theory]
		[InlineData("me", "")]
		[InlineData("123", "")]
		[InlineData("mer", "Mer|Mere rosii|Merisoare|Caise si mere|Ţelină de mere")]
		[InlineData("mere si", "Caise si mere|Mere rosii")]
		[InlineData("telina", "Ţelină de mere")]
		public void ListaSOrdoneazaSiFiltreazaDupaLiterele(string tastat, string gasite)
		{
			ComboBox c; ListView l;
			ListaS ss = Cautare(out c, out l, "", "Caise si mere", "Mere rosii", "Mer", "Pere", "Merisoare", "Ţelină de mere");
			c.Text = tastat;
			// The key code stands for a typed letter, which triggers the filtering.
			ss.Show((int)Keys.A);
			Assert.Equal(gasite, string.Join("|", l.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text)));
			Assert.Equal(gasite != "", l.Visible);
			if (gasite != "")
			{
				// Enter pe ultimul rand alege elementul lui din combo si ascunde lista
				l.Items[l.Items.Count - 1].Selected = true;
				ss.KeyUp((int)Keys.Enter);
				Assert.Equal(gasite.Split('|').Last(), c.Text);
				Assert.False(l.Visible);
			}
			c.FindForm().Close();
		}

		[Fact]
		public void ListaSCautaProduseleDupaNumeSiCoduri()
		{
			ComboBox c; ListView l;
			ListaS ss = Cautare(out c, out l, "Produs", "Surub M6", "Piulita M6", "Saiba");
			// The product lists below are parallel; index i in every list describes the same
			// product.
			GlobalClass.GlobalListaProduseCombo = new[] { "Surub M6|S6|4001", "Piulita M6|P6|4002", "Saiba|M6X|4003" }
				.Select((s, i) => new ProdusCombo { Nume = s.Split('|')[0], Cod = s.Split('|')[1], CodP = s.Split('|')[2], Index = i }).ToList();
			GlobalClass.GlobalStocProd = new ArrayList { 5m, 0m, 2m };
			GlobalClass.GlobalValTT = new ArrayList { "1.19", "0", "0" };
			GlobalClass.GlobalValProd = new ArrayList { "1", "0.504", "0" };
			GlobalClass.GlobalTipProd = new ArrayList { "1", "1", "1" };
			GlobalClass.GlobalCodProd = new ArrayList { "S6", "P6", "M6X" };
			GlobalClass.GlobalCodProdP = new ArrayList { "4001", "4002", "4003" };
			try
			{
				// The trailing space is part of the typed text; "Saiba" is found only through its
				// code M6X.
				c.Text = "m6 ";
				ss.Show((int)Keys.Space);
				// stoc (gol la 0), nume, pret cu TVA (sau valoarea rotunjita), index, coduri
				Assert.Equal(new[] { "5|Surub M6|1.19|0|S6|4001", "|Piulita M6|0.50|1|P6|4002", "2|Saiba||2|M6X|4003" },
					l.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text))));
			}
			finally
			{
				// Cleared in finally so later tests do not see these products.
				GlobalClass.GlobalListaProduseCombo.Clear();
				c.FindForm().Close();
			}
		}
	}
}
