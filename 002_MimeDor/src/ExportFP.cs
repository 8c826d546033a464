/*
 * Turns the rows of a ListView, or a DataGrid's DataTable, into Excel, delimited or fixed-width
 * text, PDF pages, or a print preview, and skips columns whose width is zero. ExportExcel and the
 * ListView ExportFile show a save dialog and return an empty string when no file name comes back.
 * Otherwise the methods return a message that names the written file or explains a refusal.
 * Setting NuAcces makes ExportExcel, the ExportFile overloads and PrintFile refuse before touching
 * any file. ExportPDF lays its pages out itself and relies on DrawMyString for word wrapping.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using RKLib.ExportData;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace MimeDor
{
  public class ExportFP
	{
    /// <summary>
    /// Rebuilt by each PrintFile call; it holds the copy of the data being previewed.
    /// </summary>
    PrintableListView.PrintableListView m_list;
    /// <summary>
    /// When true, ExportExcel, all three ExportFile overloads and both PrintFile overloads return a
    /// refusal message instead of exporting.
    /// </summary>
    public bool NuAcces =false;
		public ExportFP()
		{
		}

    public string ExportExcel(ListView Lista)
    {
      // The empty-list check comes before the access check, so an empty list gets the empty-list
      // message even when access is also denied.
      if (Lista.Items.Count == 0) return "Nu se poate exporta in Excel o lista goala !!!";
      if (NuAcces) return "Nu aveti acces la exportul datelor in fisier EXCEL !!!";

      string Cale = Directory.GetCurrentDirectory();

      SaveFileDialog dialog = new SaveFileDialog();
      dialog.Filter = "EXCEL|*.xls";
      dialog.Title = "Salveaza lista";
      dialog.ShowDialog();
      // The dialog result is ignored; an empty FileName is what marks a cancel, and the method
      // then returns an empty string.
      if (dialog.FileName != "")
      {
        DateTime Azi = DateTime.Now;
        string J = dialog.FileName;
        ArrayList Coloane = new ArrayList();
        try
        {
          DataTable table = new DataTable();
          DataColumn dc;
          for (int i = 0; i < Lista.Columns.Count; i++)
          {
            if (Lista.Columns[i].Width != 0)
            {
              // A header beginning with DATA, in any case, marks a date column. Its index goes
              // into Coloane so the cell loop below can reformat its values.
              if (Lista.Columns[i].Text.ToUpper().IndexOf("DATA") == 0)
              {
                Coloane.Add(i);
                // Parentheses in headers become '-', and every column is typed as string, date
                // columns included.
                dc = new DataColumn(Lista.Columns[i].Text.Replace("(", "-").Replace(")", "-"), System.Type.GetType("System.String"));
              }
              else dc = new DataColumn(Lista.Columns[i].Text.Replace("(", "-").Replace(")", "-"), System.Type.GetType("System.String"));
              // DataTable rejects duplicate column names, so a repeated header is retried with a
              // trailing space. A third copy of the same header throws again and sends the whole
              // export to the tab-separated fallback below.
              try
              {
                table.Columns.Add(dc);
              }
              catch
              {
                dc = new DataColumn(Lista.Columns[i].Text.Replace("(", "-").Replace(")", "-") + " ", System.Type.GetType("System.String"));
                table.Columns.Add(dc);
              }
            }
          }
          for (int i = 0; i < Lista.Items.Count; i++)
          {
            DataRow dr;
            dr = table.NewRow();
            // NrA counts only visible columns, so it stays equal to the DataTable column index
            // even when hidden ListView columns are skipped.
            int NrA = 0;
            for (int j = 0; j < Lista.Columns.Count; j++)
            {
              if (Lista.Columns[j].Width != 0)
              {
                // Double quotes are doubled here, before any date handling.
                string S = Lista.Items[i].SubItems[j].Text.Replace("(", "-").Replace(")", "-").Replace("\"", "\"\"");
                if (Coloane.Count > 0)
                {
                  bool OK = false;
                  for (int s = 0; s < Coloane.Count; s++)
                    if (j.ToString() == Coloane[s].ToString()) OK = true;
                  if (OK)
                  {
                    // Spaces are removed and the text is extended to 18 characters. '05.03.2020
                    // 14:30' becomes '05.03.202014:30' (15 characters), then '05.03.202014:30:00',
                    // read as day 05, month 03, year 2020, 14:30:00. Any other length, or a part
                    // that is not a valid number or date, leaves the cell text unchanged.
                    string S1 = S.Replace(" ", "");
                    if (S1.Length == 10) S1 += "00:00:00";
                    else if (S1.Length == 15) S1 += ":00";
                    if (S1.Length == 18)
                    {
                      try
                      {
                        DateTime Data1 = new DateTime(Convert.ToInt32(S1.Substring(6, 4)), Convert.ToInt32(S1.Substring(3, 2)),
                          Convert.ToInt32(S1.Substring(0, 2)), Convert.ToInt32(S1.Substring(10, 2)),
                          Convert.ToInt32(S1.Substring(13, 2)), Convert.ToInt32(S1.Substring(16, 2)));
                        // The value is rewritten with DateTime.ToString in the current culture. A
                        // date-only input keeps just the text before the first space.
                        if (S.Replace(" ", "").Length == 10) S = Data1.ToString().Substring(0, Data1.ToString().IndexOf(' '));
                        else S = Data1.ToString();
                      }
                      catch
                      {
                      }
                    }
                  }
                }
                dr[NrA] = S;
                NrA++;
              }
            }
            table.Rows.Add(dr);
          }
          // Any exception from Export, or from building the table above, lands in the catch below.
          Export Data = new Export("Win");
          Data.ExportDetails(table, Export.ExportFormat.Excel, J);
        }
        catch (Exception)
        {
          // Fallback: writes a tab-separated file to the path the user chose and still returns a
          // success message. Tabs inside values become '.', and every line ends with a tab.
          StreamWriter write = new StreamWriter(J);
          string delim = "\t";
          string s = "";
          for (int j = 0; j < Lista.Columns.Count; j++)
          {
            if (Lista.Columns[j].Width != 0)
            {
              s = s + Lista.Columns[j].Text.ToString().Replace(delim, ".") + delim;
            }
          }
          write.WriteLine(s);
          for (int i = 0; i < Lista.Items.Count; i++)
          {
            s = "";
            for (int j = 0; j < Lista.Columns.Count; j++)
            {
              if (Lista.Columns[j].Width != 0)
              {
                s = s + Lista.Items[i].SubItems[j].Text.ToString().Replace(delim, ".") + delim;
              }
            }
            write.WriteLine(s);
          }
          write.Close();
          return "S-a exportat fisierul in " + J + " !!!";
        }
        return "S-a exportat fisierul in " + J + " !!!";
      }
      else
      {
        return "";
      }
    }

		/// <summary>
		/// Each element of Lista must be an ArrayList of cells, and each cell is written as
		/// ToString followed by the delimiter, so every line ends with one. The file goes to an
		/// Export folder under the current directory, created if absent, and is named by delimiter
		/// and timestamp.
		/// </summary>
		public string ExportFile(ArrayList Lista, string delim)
		{
      if (NuAcces) return "Nu aveti acces la exportul datelor in fisier CSV !!!";
			string Cale = Directory.GetCurrentDirectory();

			if (!Directory.Exists(Cale + "/Export")) Directory.CreateDirectory(Cale + "/Export");

			DateTime Azi = DateTime.Now;
			string J = Cale + "/Export/";
			// A comma first triggers a recursive call with ';', which writes a separate
			// CSV-Export-Import file. Only then is the comma file written under the CSV1 name.
			if (delim==",")
        { 
          J += "CSV1_" + Azi.ToString("yyyyMMdd_HHmmss") + ".csv";
          ExportFile(Lista, ";");
        }
      else
        if (delim == ";")
        {
          J += "CSV-Export-Import_" + Azi.ToString("yyyyMMdd_HHmmss") + ".csv";
        }
        else
          if (delim == "|") J = J + "PIPE" + Azi.ToString("yyyyMMdd_HHmmss") + ".txt";
          else
            if (delim == "\t") J = J + "Text" + Azi.ToString("yyyyMMdd_HHmmss") + ".txt";

			StreamWriter Sw = new StreamWriter(J);
			string S="";
			for (int i = 0; i < Lista.Count; i++)
			{
				S="";
				// An element that is not an ArrayList throws InvalidCastException here.
				ArrayList el=(ArrayList)Lista[i];
				for (int j = 0; j < el.Count; j++)
				{					
					S += el[j].ToString() + delim;				
				}
				Sw.WriteLine(S);
			}
			Sw.Close();

			return "S-a exportat fisierul in " + J + " !!!";
		}


    /// <summary>
    /// Writes the ListView to a file the user picks. ',' or ';' give a ';'-separated CSV, an empty
    /// delimiter gives fixed-width text, and any other delimiter gives plain delimited text.
    /// </summary>
    public string ExportFile(ListView Lista, string delim)
    {
      if (NuAcces) return "Nu aveti acces la exportul datelor !!!";
      string Cale = Directory.GetCurrentDirectory();

      SaveFileDialog dialog = new SaveFileDialog();
      if ((delim == ",")||(delim==";"))
      {
        dialog.Filter = "CSV|*.csv";
      }
      else dialog.Filter = "TEXT|*.txt";
      dialog.Title = "Salveaza lista";
      dialog.ShowDialog();
      ArrayList Coloane = new ArrayList();
      if (dialog.FileName != "")
      {
        DateTime Azi = DateTime.Now;
        string J = dialog.FileName;
        // Lun holds the column widths for the fixed-width layout; it stays all zero for delimited
        // output.
        int[] Lun = new int[Lista.Columns.Count];
        for (int i = 0; i < Lista.Columns.Count; i++) Lun[i] = 0;
        StreamWriter Sw = new StreamWriter(J);
        
          if (delim == ",")
          {
            // A comma is swapped for ';' before anything is written, so ',' and ';' produce the
            // same file.
            delim = ";";
          }

        if (delim == ";")
        {
          // The first line 'sep=;' tells Excel which separator the file uses.
          Sw.WriteLine("sep=;");
        }
        else if (delim == "")
        {
          // Fixed width: each column is as wide as its longest header or cell text. Header 'Pret'
          // (4) with cells '12' and '1250.00' (7) gives 7, so every value in that column is
          // right-aligned in 7 + 3 = 10 characters.
          for (int i = 0; i < Lista.Columns.Count; i++)
          {
            Lun[i] = Lista.Columns[i].Text.Length;
            for (int j = 0; j < Lista.Items.Count; j++)
              if (Lun[i] < Lista.Items[j].SubItems[i].Text.Length) Lun[i] = Lista.Items[j].SubItems[i].Text.Length;
          }
        }
        string S = "";
        for (int i = 0; i < Lista.Columns.Count; i++)
        {
          if (Lista.Columns[i].Width != 0)
          {
            if (delim != "")
            {
              // Date columns are only recorded for delimited output; in fixed-width mode Coloane
              // stays empty.
              if (Lista.Columns[i].Text.ToUpper().IndexOf("DATA") == 0)
              {
                Coloane.Add(i);
              }
              S = S + Lista.Columns[i].Text.ToString().Replace(delim, ".") + delim;
            }
            else S += Lista.Columns[i].Text.PadLeft(Lun[i] + 3, ' ');
          }
        }
        Sw.WriteLine(S);
        if (delim == "")
        {
          string S1 = "";
          // The dashed rule is exactly as long as the header line.
          for (int i = 0; i < S.Length; i++) S1 += "-";
          Sw.WriteLine(S1);
        }
        for (int i = 0; i < Lista.Items.Count; i++)
        {
          S = "";
          for (int j = 0; j < Lista.Columns.Count; j++)
          {
            if (Lista.Columns[j].Width != 0)
            {
              if (delim == "") S += Lista.Items[i].SubItems[j].Text.PadLeft(Lun[j] + 3, ' ');
              else
              {
                bool OK = false;
                for (int s = 0; s < Coloane.Count; s++)
                  if (j.ToString() == Coloane[s].ToString()) OK = true;
                // Values in date columns get a leading space ahead of the text.
                if (OK)
                {
                  S = S + " " + Lista.Items[i].SubItems[j].Text.ToString().Replace(delim, ".") + delim;
                }
                else S = S + Lista.Items[i].SubItems[j].Text.ToString().Replace(delim, ".") + delim;
              }
            }
          }
          Sw.WriteLine(S);       
        }
        Sw.Close();

        return "S-a exportat fisierul in " + J + " !!!";
      }
      else
      {
        return "";
      }
    }


    /// <summary>
    /// Uses the same layouts as the ListView overload but no dialog; the file goes to the Export
    /// folder, named CSV, PIPE or Text plus a timestamp. Rows come from DGrid.DataSource, which
    /// must be a DataTable. Visibility comes from the column style at the same index in the last
    /// table style, so that style needs a column style for every table column.
    /// </summary>
    public string ExportFile(DataGrid DGrid, string delim)
    {
      if (NuAcces) return "Nu aveti acces la exportul datelor !!!";
      string Cale = Directory.GetCurrentDirectory();

			if (!Directory.Exists(Cale + "/Export")) Directory.CreateDirectory(Cale + "/Export");

      DateTime Azi = DateTime.Now;
			string J = Cale + "/Export/";
			// Only the last style in TableStyles is consulted; with no styles the index is -1 and
			// this line throws.
			DataGridTableStyle TS = DGrid.TableStyles[DGrid.TableStyles.Count - 1];
			DataTable T = (DataTable)DGrid.DataSource;
			int[] Lun = new int[T.Columns.Count];
			for (int i = 0; i < T.Columns.Count; i++) Lun[i] = 0;
			if (delim == ",") J = J + "CSV" + Azi.ToString("yyyyMMdd_HHmmss") + ".csv";
			else
				if (delim == "|") J = J + "PIPE" + Azi.ToString("yyyyMMdd_HHmmss") + ".txt";
				else
					if (delim == "")
					{
						J = J + "Text" + Azi.ToString("yyyyMMdd_HHmmss") + ".txt";
						// Fixed-width widths are computed as in the ListView overload, from column
						// names and cell text.
						for (int i = 0; i < T.Columns.Count; i++)
						{
							Lun[i] = T.Columns[i].ColumnName.ToString().Length;
							for (int j=0; j<T.Rows.Count; j++)
								if (Lun[i] < T.Rows[j][i].ToString().Length) Lun[i] = T.Rows[j][i].ToString().Length;
						}
					}

			StreamWriter Sw = new StreamWriter(J);
			string S="";
			for (int i = 0; i < T.Columns.Count; i++)
			{
				if (TS.GridColumnStyles[i].Width != 0)
				{
					if (delim == "") S += T.Columns[i].ColumnName.ToString().PadLeft(Lun[i] + 3, ' ');
					else S = S + T.Columns[i].ColumnName.ToString().Replace(delim, ".") + delim;
				}
			}
			Sw.WriteLine(S);
			if (delim == "")
			{
				string S1 = "";
				for (int i = 0; i < S.Length; i++) S1 += "-";
				Sw.WriteLine(S1);
			}
			for (int i = 0; i < T.Rows.Count; i++)
			{
				S="";
				for (int j = 0; j < T.Columns.Count; j++)
				{
					if (TS.GridColumnStyles[j].Width != 0)
					{
						// Cells are converted with ToString, so a DBNull value is written as an
						// empty string.
						if (delim == "") S += T.Rows[i][j].ToString().PadLeft(Lun[j] + 3, ' ');
						else S = S + T.Rows[i][j].ToString().Replace(delim, ".") + delim;
					}
				}
				Sw.WriteLine(S);
			}
			Sw.Close();
			
			return "S-a exportat fisierul in " + J + " !!!";
		}

		/// <summary>
		/// Copies the list into a fresh PrintableListView and opens its print preview after page
		/// setup. It returns an empty string unless access is refused.
		/// </summary>
		public string PrintFile(ListView Lista, string titlu)
		{
      if (NuAcces) return "Nu aveti acces la exportul datelor !!!";
			m_list = new PrintableListView.PrintableListView();

			for (int i = 0; i < Lista.Columns.Count; i++)
			{
				// A column with no non-empty cell in any row gets an empty header and width -1;
				// the other columns keep their text, width and alignment. With no items, every
				// column counts as empty. Setting j to the item count ends the scan at the first
				// non-empty cell.
				bool nu = true;
				for (int j = 0; j < Lista.Items.Count; j++)
				{
					if (Lista.Items[j].SubItems[i].Text.Length > 0)
					{
						nu = false;
						j = Lista.Items.Count;
					}
				}
				if (nu) m_list.Columns.Add("", -1, Lista.Columns[i].TextAlign);
				else m_list.Columns.Add(Lista.Columns[i].Text, Lista.Columns[i].Width, Lista.Columns[i].TextAlign);
			}
			for (int i = 0; i < Lista.Items.Count; i++)
			{
				string[] S = new string[Lista.Columns.Count];
				for (int j = 0; j < Lista.Columns.Count; j++) S[j] = Lista.Items[i].SubItems[j].Text.ToString();
				ListViewItem litem = new ListViewItem(S);
				m_list.Items.Add(litem);
			}
			m_list.Title = titlu;
			m_list.FitToPage = true;
			m_list.PageSetup();
			m_list.PrintPreview();
			return "";
		}

		/// <summary>
		/// Splits the list into A4 landscape pages and saves them to a timestamped PDF in the
		/// Export folder. Every page header shows the firm name, fiscal code and registration
		/// number from df, with titlu aligned to the right.
		/// </summary>
		public string ExportPDF(ListView Lista, string titlu, DateFirma df)
		{
			string Cale = System.IO.Directory.GetCurrentDirectory();

      if (!Directory.Exists(Cale + "/Export")) Directory.CreateDirectory(Cale + "/Export");

			DateTime Azi = DateTime.Now;
			string J = Cale + "/Export/PDF_" + Azi.ToString("yyyy_MM_dd_HH_mm_ss") + ".pdf";

			PdfDocument Document = new PdfDocument();
			Document.Info.Title = "Quadatix";
			Document.Info.Author = "VeldeVex IT Group";
			Document.Info.Subject = "Factura in format PDF";
			Document.Info.Keywords = "quadatix, factura, veldevex";

			// Nr is the index of the next row to draw, and each pass of the while loop builds one
			// page starting there. An empty list still yields a single page that carries only the
			// header.
			int Nr = 0;
			bool Next = true;

			while (Next)
			{
				PdfPage P = Document.AddPage();
				P.Size = PageSize.A4; P.Orientation = PageOrientation.Landscape;
				XGraphics G = XGraphics.FromPdfPage(P);
				XSolidBrush brushBlack = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
				XPen penBlack = new XPen(XColor.FromKnownColor(XKnownColor.Black), 1);
				XPen pen = new XPen(XColor.FromKnownColor(XKnownColor.Black), 2);
				XFont f10N = new XFont("Arial",10);
				XFont f7N = new XFont("Arial",7);
				XFont f10 = new XFont("Arial",10,XFontStyleEx.Bold);
				XFont f7 = new XFont("Arial",7,XFontStyleEx.Bold);
				XFont Factura = new XFont("Times New Roman",16,XFontStyleEx.Bold);
				
				XStringFormat xs = new XStringFormat();
				xs.Alignment = XStringAlignment.Near; xs.LineAlignment = XLineAlignment.Near;

				XStringFormat xs1 = new XStringFormat();
				xs1.Alignment = XStringAlignment.Far; xs1.LineAlignment = XLineAlignment.Near;
		
				G.DrawString(df.NumeFirma, f10, brushBlack, new XRect(30, 30, 300, 15), xs);
				G.DrawString("Cod Fiscal : " + df.Cod + " Nr. Reg. : " + df.Reg,
					f10N, brushBlack, new XRect(30, 45, 300, 15), xs);

				G.DrawString(titlu, f10, brushBlack, new XRect(330, 30, 480, 30), xs1);
			
				G.DrawString("www.quadatix.example", f7N, brushBlack, new XRect(30, 560, 780, 15), xs1);

				// x is how far below the header band the current row starts; it resets to 0 on
				// each page.
				int x = 0;

				int[] Lun = new int[Lista.Columns.Count];
				int[] LL = new int[Lista.Columns.Count];
				int LLs = 0;
				int Ltot = 0;
				for (int i = 0; i < Lista.Columns.Count; i++)
				{
					// Ltot sums every column width; hidden columns add zero, so only visible
					// widths affect the shares.
					Ltot += Lista.Columns[i].Width;
				}

				// Visible columns share 780 points in proportion to their widths. For example,
				// widths 100 and 300 give the first column 195. A visible last column takes whatever
				// is left (780 - 195 = 585), so rounding never leaves a gap. A zero total width
				// throws inside the try, and the width stays 0.
				for (int i = 0; i < (Lista.Columns.Count - 1); i++)
				{
					if (Lista.Columns[i].Width == 0)
					{
						LL[i] = LLs;
						Lun[i] = 0;
					}
					else
					{
						try
						{
							Lun[i] = Convert.ToInt32(Math.Round((Convert.ToDecimal(Lista.Columns[i].Width) / Convert.ToDecimal(Ltot)) * Convert.ToDecimal("780"), 0, MidpointRounding.AwayFromZero));
							LL[i] = LLs;
							LLs += Lun[i];
						}
						catch
						{
						}
					}
				}
				Lun[Lista.Columns.Count - 1] = (Lista.Columns[Lista.Columns.Count - 1].Width == 0) ? 0 : 780 - LLs;
				// LL holds each column's left offset from the 30-point margin. A hidden column
				// gets the offset where the next visible column starts.
				LL[Lista.Columns.Count - 1] = LLs;

				// Two 2-point rules bound the header band from y 60 to y 90, and header text is
				// centered inside it.
				G.DrawLine(pen, 30, 60 + x, 810, 60 + x);
				G.DrawLine(pen, 30, 90 + x, 810, 90 + x);

				for (int i = 0; i < Lista.Columns.Count; i++)
				{
					if (Lun[i] > 0) DrawMyString(Lista.Columns[i].Text, f7N, brushBlack, new XRect(30 + LL[i], 60 + x, Lun[i], 30), G, true);
				}

				for (int i = Nr; i < Lista.Items.Count; i++)
				{
					int h = 0;
					for (int j = 0; j < Lista.Columns.Count; j++)
					{
						if (Lun[j] > 0)
						{
							bool center=false;
							if (Lista.Columns[j].TextAlign == HorizontalAlignment.Center) center=true;
							if (Lista.Columns[j].TextAlign == HorizontalAlignment.Right) center=true;
							// Center- and right-aligned columns are both drawn centered. Each cell
							// box is inset by one point from the column's left edge.
							int h1 = DrawMyString(Lista.Items[i].SubItems[j].Text.ToString(), f7N, brushBlack,
								new XRect(30 + LL[j] + 1, 90 + x, Lun[j] - 1, 20), G,center)+1;
							if (h < h1) h = h1;
						}
					}
					// A row is as tall as its tallest cell plus one. Cells whose wrapped text
					// measures 9 and 19 points make a 20-point row.
					x += h;
					G.DrawLine(penBlack, 30, 90 + x, 810, 90 + x);
					// Once the rows reach 440 points below the header, the page ends after the
					// current row. Nr already points at the next row, setting i past the end
					// leaves the for loop, and the while loop starts a new page.
					if (x < 440)
					{
						Nr = i + 1;
					}
					else
					{
						Nr = i + 1;
						i=Lista.Items.Count;
					}
				}
				if (Nr >= Lista.Items.Count) Next = false;
			}
			try
			{
				// A failed save returns the failure message instead of throwing.
				Document.Save(J);
			}
			catch
			{
				return "Nu s-a putut salva fisierul in PDF !!!";
			}

			return "S-a exportat fisierul in " + J + " !!!";
		}

		/// <summary>
		/// Draws s inside r with greedy word wrapping and returns the total height used, rounded to
		/// an int. Text is split on newlines, then on spaces, and words are added to a line while
		/// its measured width still fits r.Width. r.Height plays no part.
		/// </summary>
		private int DrawMyString(string s, XFont f, XBrush b, XRect r, XGraphics g, bool center)
		{
			XStringFormat xs = new XStringFormat();
			xs.LineAlignment = XLineAlignment.BaseLine;
			char[] c = { '\n' };
			char[] c1 = { ' ' };
			string[] W = s.Split(c);
			double h = 0;
			for (int i = 0; i < W.Length; i++)
			{
				ArrayList t = new ArrayList();
				string[] W1 = W[i].Split(c1);
				string l = "";
				for (int j = 0; j < W1.Length; j++)
				{
					string s1 = l + W1[j] + " ";
					if (g.MeasureString(s1, f).Width > r.Width)
					{
						if (j == 0) l = s1;
						t.Add(l);
						l = W1[j] + " ";
						if (j == 0) l ="";
					}					
					else
					{						
						l = s1;
					}
				}
				t.Add(l);
				for (int k = 0; k < t.Count; k++)
				{
					// h grows before drawing, so each line's baseline sits at the bottom of its
					// slot. Lines are measured with their trailing space.
					h = h + g.MeasureString(t[k].ToString(),f).Height+1;
					double sus = 0;
					if (center)
					{
						// Centering offsets by half the spare width, clamped at 0, so an overlong
						// line starts at the left edge.
						sus = ((r.Width - g.MeasureString(t[k].ToString(), f).Width) / 2);
						if (sus < 0) sus = 0;
					}
					g.DrawString(t[k].ToString(), f, b, sus + r.X, r.Y + h);
				}
			}
			return Convert.ToInt32(h);
		}

		/// <summary>
		/// Gives the same preview as the ListView overload. Headers come from each column style's
		/// MappingName, and width and alignment come from the style, with no blanking of empty
		/// columns. DataSource must be a DataTable, and the last table style needs a column style
		/// for every table column.
		/// </summary>
		public string PrintFile(DataGrid DGrid, string titlu)
		{
      if (NuAcces) return "Nu aveti acces la exportul datelor !!!";
      m_list = new PrintableListView.PrintableListView();
			DataGridTableStyle TS = DGrid.TableStyles[DGrid.TableStyles.Count - 1];
			DataTable T= (DataTable)DGrid.DataSource;

			for (int i = 0; i < T.Columns.Count; i++)
			{
				m_list.Columns.Add(TS.GridColumnStyles[i].MappingName.ToString(),TS.GridColumnStyles[i].Width, TS.GridColumnStyles[i].Alignment);
			}
			for (int i = 0; i < T.Rows.Count; i++)
			{
				string[] S = new string[T.Columns.Count];
				for (int j = 0; j < T.Columns.Count; j++) S[j] = T.Rows[i][j].ToString();
				ListViewItem litem = new ListViewItem(S);
				m_list.Items.Add(litem);
			}
			m_list.Title = titlu;
			m_list.FitToPage = true;
			m_list.PageSetup();
			m_list.PrintPreview();
			return "";
		}
  }
}
