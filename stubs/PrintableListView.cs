// Inlocuitor al controlului PrintableListView (un ListView care se tipareste): prin un PrintDocument
// fiecare pagina are titlul, capul de tabel si cate randuri incap, in continuare pe paginile urmatoare;
// cu FitToPage o lista mai lata decat pagina se micsoreaza la latimea ei. PageSetup deschide setarea
// paginii, PrintPreview previzualizarea (de acolo se tipareste la imprimanta implicita).
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace PrintableListView
{
	public class PrintableListView : ListView
	{
		public string Title = "";
		public bool FitToPage;
		PrintDocument doc = new PrintDocument();
		int rand;	// primul rand netiparit

		public PrintableListView()
		{
			View = View.Details;
			doc.BeginPrint += delegate { rand = 0; };
			doc.PrintPage += Pagina;
		}

		public void PageSetup()
		{
			using (PageSetupDialog d = new PageSetupDialog { Document = doc }) d.ShowDialog();
		}

		public void PrintPreview()
		{
			doc.DocumentName = Title;
			using (PrintPreviewDialog d = new PrintPreviewDialog { Document = doc }) d.ShowDialog();
		}

		void Pagina(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle m = e.MarginBounds;
			int latime = 0;
			// latimea -1 (coloana goala) conteaza 0
			foreach (ColumnHeader c in Columns) latime += Math.Max(c.Width, 0);
			float scara = FitToPage && latime > m.Width ? (float)m.Width / latime : 1;
			// pe hartie libgdiplus (Mono) aseaza textul in puncte, nu in sutimi de inch
			if (Type.GetType("Mono.Runtime") != null && !doc.PrintController.IsPreview) g.ScaleTransform(0.72f, 0.72f);
			g.TranslateTransform(m.Left, m.Top);
			g.ScaleTransform(scara, scara);
			float h = Font.GetHeight(g) + 4, y;
			using (Font titlu = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Bold))
			using (Font cap = new Font(Font, FontStyle.Bold))
			{
				g.DrawString(Title, titlu, Brushes.Black, 0, 0);
				y = titlu.GetHeight(g) + 4;
				Linie(g, cap, y, h, null);
				y += h;
				for (; rand < Items.Count && y + h <= m.Height / scara; rand++, y += h) Linie(g, Font, y, h, Items[rand]);
			}
			e.HasMorePages = rand < Items.Count;
		}

		// capul de tabel (it null) sau un rand, fiecare celula in coloana ei, aliniata ca ea
		void Linie(Graphics g, Font f, float y, float h, ListViewItem it)
		{
			float x = 0;
			for (int i = 0; i < Columns.Count; i++)
			{
				ColumnHeader c = Columns[i];
				StringFormat sf = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip) { Trimming = StringTrimming.EllipsisCharacter };
				sf.Alignment = c.TextAlign == HorizontalAlignment.Right ? StringAlignment.Far : c.TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
				string text = it == null ? c.Text : i < it.SubItems.Count ? it.SubItems[i].Text : "";
				if (c.Width > 0) g.DrawString(text, f, Brushes.Black, new RectangleF(x, y, c.Width, h), sf);
				x += Math.Max(c.Width, 0);
			}
		}
	}
}
