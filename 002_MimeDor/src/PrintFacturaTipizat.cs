/*
 * Lays out invoice text in two ways: as PdfSharp helpers that word-wrap a string into a rectangle
 * on an XGraphics surface, and as System.Drawing printing that fills a positioned-field template
 * from firm, client, invoice and line-item data. The public print methods build a PrintDocument,
 * pick A5 landscape or A4 portrait paper when the printer offers it, and attach a page handler.
 * Versions with dialogs ask for a printer and may then show a preview, while the "Fara" versions
 * print straight away. Tipizat1_PrintPage draws an optional background image, turns each template
 * row's code into text, and hands it to ScrieCamp, which scales the box and draws the text in it.
 * Every wrapping helper shares one greedy word-wrap loop but places the lines differently: from
 * the top, centred vertically, or from the bottom up.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace MimeDor
{
	public partial class PrintFactura
	{
        /// <summary>
        /// Word-wraps s inside r and returns the summed height of the lines that fit, drawing them
        /// only when scrie is true, so a call with scrie false works as a measuring pass. Lines are
        /// stacked down from r.Y, and alignment is "centru", "dreapta" or, for any other value,
        /// left.
        /// </summary>
        private int DrawMyStringComplet(string s, XFont f, XBrush b, XRect r, XGraphics g, string orizontala, bool scrie )
        {
            // Running total of rounded line heights, returned even when drawing stops early.
            int rez = 0;
            XStringFormat format = new XStringFormat();
            format.LineAlignment = XLineAlignment.Far;
            char[] sep = {'\n'};
            char[] senwr = { ' ' };
            // Each '\n' starts a new paragraph, and its lines continue below the previous
            // paragraph because inaltime is not reset.
            string[] spl = s.Split(sep);
            double inaltime = 0;
            for (int j = 0; j < spl.Length;  j++)
            {
                ArrayList spl2 = new ArrayList();
                string temp = spl[j];
                string[] spl3 = temp.Split(senwr);
                string temp2 = "";
                for (int i = 0; i < spl3.Length; i++)
                {
                    // Greedy wrap: a word joins the current line while the line, with a trailing
                    // space, still measures no wider than r.Width; otherwise the line built so far
                    // is stored and the word starts the next one.
                    string temp3 = temp2 + spl3[i] + " ";
                    if (g.MeasureString(temp3, f).Width > r.Width)
                    {
                        // When the very first word alone is too wide, it is stored as a line of
                        // its own and overflows r, and the next line starts empty.
                        if (i == 0) temp2 = temp3;
                        spl2.Add(temp2);
                        temp2 = spl3[i] + " ";
                        if (i == 0) temp2 = "";
                    }
                    else
                    {
                        temp2 = temp3;
                    }
                }
                // The last partly filled line is always stored, so an empty paragraph still
                // produces one empty line.
                spl2.Add(temp2);
                for (int i = 0; i < spl2.Count; i++)
                {
                    // Each line advances by its measured height plus one unit, and y is taken
                    // after the advance.
                    inaltime += g.MeasureString(spl2[i].ToString(), f).Height + 1;
                    // The first line whose bottom would pass r.Height ends the whole call, so
                    // later lines and paragraphs are neither drawn nor counted.
                    if (inaltime > r.Height)
                        return rez;
                    // Convert.ToInt32 rounds half to even, so a measured height of 11.5 adds 12
                    // here, and so does 10.5.
                    rez += Convert.ToInt32(g.MeasureString(spl2[i].ToString(), f).Height + 1);
                    double a = 0;
                    // Offset inside r: for "centru", a 100-wide box and a 60-wide line give 20;
                    // for "dreapta" they give 40; a line wider than the box is clamped to 0.
                    if (orizontala == "centru")
                    {
                        a = (r.Width - g.MeasureString(spl2[i].ToString(), f).Width) / 2;
                        if (a < 0) a = 0;
                    }
                    else if (orizontala == "dreapta")
                    {
                        a = r.Width - g.MeasureString(spl2[i].ToString(), f).Width;
                        if (a < 0) a = 0;
                    }
                    if(scrie)
                        g.DrawString(spl2[i].ToString(), f, b, a + r.X, r.Y + inaltime);
                }
            }
            return rez;
        }

        /// <summary>
        /// Same wrapping and height limit as DrawMyStringComplet, but it always draws and first
        /// pushes each paragraph down so that its lines sit in the middle of r.
        /// </summary>
        private int DrawMyStringCompletCentru(string s, XFont f, XBrush b, XRect r, XGraphics g, string orizontala)
        {
            int rez = 0;
            XStringFormat format = new XStringFormat();
            format.LineAlignment = XLineAlignment.Far;
            char[] sep = { '\n' };
            char[] senwr = { ' ' };
            string[] spl = s.Split(sep);
            double inaltime = 0;
            for (int j = 0; j < spl.Length; j++)
            {
                ArrayList spl2 = new ArrayList();
                string temp = spl[j];
                string[] spl3 = temp.Split(senwr);
                string temp2 = "";
                for (int i = 0; i < spl3.Length; i++)
                {
                    string temp3 = temp2 + spl3[i] + " ";
                    if (g.MeasureString(temp3, f).Width > r.Width)
                    {
                        if (i == 0) temp2 = temp3;
                        spl2.Add(temp2);
                        temp2 = spl3[i] + " ";
                        if (i == 0) temp2 = "";
                    }
                    else
                    {
                        temp2 = temp3;
                    }
                }
                spl2.Add(temp2);

                // Centrez textul pe inaltime
                if (r.Height > (f.Height + 4) * spl2.Count)
                     inaltime += ((r.Height - (f.Height + 4) * spl2.Count) / 2);

                // The centring offset assumes f.Height + 4 per line: with r.Height 100, f.Height
                // 12 and 3 lines it adds (100 - 48) / 2 = 26. The real advance below is the
                // measured height + 1, so the block is only roughly centred, and with several
                // paragraphs the offsets add up.
                for (int i = 0; i < spl2.Count; i++)
                {
                    inaltime += g.MeasureString(spl2[i].ToString(), f).Height + 1;
                    if (inaltime > r.Height)
                        return rez;
                    rez += Convert.ToInt32(g.MeasureString(spl2[i].ToString(), f).Height + 1);
                    double a = 0;
                    if (orizontala == "centru")
                    {
                        a = (r.Width - g.MeasureString(spl2[i].ToString(), f).Width) / 2;
                        if (a < 0) a = 0;
                    }
                    else if (orizontala == "dreapta")
                    {
                        a = r.Width - g.MeasureString(spl2[i].ToString(), f).Width;
                        if (a < 0) a = 0;
                    }
                    g.DrawString(spl2[i].ToString(), f, b, a + r.X, r.Y + inaltime);
                }
            }
            return rez;
        }

        /// <summary>
        /// Wraps and draws s with no height limit and no result. When s has more than one
        /// paragraph, lines are packed tighter and drawn in f1, but wrapping and centring are still
        /// measured with f.
        /// </summary>
        private void DrawMyString(string s, XFont f, XBrush b, XRect r, XGraphics g, bool center, XFont f1)
		{
			XStringFormat format = new XStringFormat();
			format.LineAlignment = XLineAlignment.Far;
			
			char[] sep = {'\n'};
			char[] senwr = {' '};
			
			string[] spl = s.Split(sep);
			double inaltime = 0;
			for(int j = 0; j < spl.Length; j++)
			{
				ArrayList spl2 = new ArrayList();
				string temp = spl[j];
				string[] spl3 = temp.Split(senwr);

				string temp2 = "";
				for(int i = 0; i < spl3.Length; i++)
				{
					string temp3 = temp2 + spl3[i] + " ";

					// Same greedy wrap as the other helpers, measured with f.
					if (g.MeasureString(temp3, f).Width > r.Width)
					{
						if (i == 0)
							temp2 = temp3;

						spl2.Add(temp2);
						temp2 = spl3[i] + " ";
						if (i == 0)
							temp2 = "";
					}
					else
					{
						temp2 = temp3;
					}
				}
				spl2.Add(temp2);

				for(int i = 0; i < spl2.Count; i++)
				{
                    // For multi-paragraph text each line advances by its height minus 4; for a
                    // single paragraph it advances by its height plus 3.
                    if (spl.Length != 1)
                    {
                        inaltime -= 4;
                        inaltime += g.MeasureString(spl2[i].ToString(), f).Height;
                    }
                    else inaltime += g.MeasureString(spl2[i].ToString(), f).Height + 3;

					double a = 0;
					// Only horizontal centring is offered, clamped at 0 when the line is wider
					// than r.
					if (center == true)
					{
						a = (r.Width - g.MeasureString(spl2[i].ToString(), f).Width) / 2;
						if (a < 0)
							a = 0;
					}
                    // The font choice depends on the whole string's paragraph count, not on the
                    // current line.
                    if (spl.Length != 1)
                        g.DrawString(spl2[i].ToString(), f1, b, a + r.X, r.Y + inaltime);
                    else
                        g.DrawString(spl2[i].ToString(), f, b, a + r.X, r.Y + inaltime);
				}
			}

		}

		/// <summary>
		/// Draws the text anchored to the bottom of r and left-aligned, stacking lines upward from
		/// the bottom edge. It returns the summed rounded height of all lines, since there is no
		/// top limit and long text can rise above r.Y.
		/// </summary>
		private int DrawObsSub(string s, XFont f, XBrush b, XRect r, XGraphics g)
		{
            int rez = 0;
			XStringFormat format = new XStringFormat();
			format.LineAlignment = XLineAlignment.Far;
			
			char[] sep = {'\n'};
			char[] senwr = {' '};
			
			string[] spl = s.Split(sep);
            // Starts at the bottom edge of r, and each line is placed above the previous one.
            double inaltime = r.Height;
            // Lines from all paragraphs are gathered into one list first, so the last line of the
            // last paragraph can be drawn first.
            ArrayList spl2 = new ArrayList();
            for (int j = 0; j < spl.Length; j++)
			{
				string temp = spl[j];
				string[] spl3 = temp.Split(senwr);
				string temp2 = "";
				for(int i = 0; i < spl3.Length; i++)
				{
					string temp3 = temp2 + spl3[i] + " ";
					if (g.MeasureString(temp3, f).Width > r.Width)
					{
						if (i == 0)
							temp2 = temp3;

						spl2.Add(temp2);
						temp2 = spl3[i] + " ";
						if (i == 0)
							temp2 = "";
					}
					else
					{
						temp2 = temp3;
					}
				}
				spl2.Add(temp2);
            }
                
            // Walks the lines from last to first so that the final line ends up lowest.
            for(int i = spl2.Count - 1; i >= 0;i--)
			{
				// The step up is height - 1 while the returned total counts height + 1. With
				// r.Height 50 and 12-high lines, the last of two lines is drawn at r.Y + 39, the
				// first at r.Y + 28, and 26 is returned.
				inaltime = inaltime - g.MeasureString(spl2[i].ToString(), f).Height + 1;
                rez += Convert.ToInt32(g.MeasureString(spl2[i].ToString(), f).Height + 1 );
				double a = 0;
				g.DrawString(spl2[i].ToString(), f, b, a + r.X, r.Y + inaltime);
			}
            return rez;

		}

        /// <summary>
        /// Bottom-anchored version of DrawObsSub that also takes a horizontal placement, "centru"
        /// or "dreapta", with anything else meaning left.
        /// </summary>
        private int DrawObsSub(string s, XFont f, XBrush b, XRect r, XGraphics g,string asezare )
        {
            int rez = 0;
            XStringFormat format = new XStringFormat();
            format.LineAlignment = XLineAlignment.Far;

            char[] sep = { '\n' };
            char[] senwr = { ' ' };

            string[] spl = s.Split(sep);
            double inaltime = r.Height;
            ArrayList spl2 = new ArrayList();
            for (int j = 0; j < spl.Length; j++)
            {
                string temp = spl[j];
                string[] spl3 = temp.Split(senwr);
                string temp2 = "";
                for (int i = 0; i < spl3.Length; i++)
                {
                    string temp3 = temp2 + spl3[i] + " ";
                    if (g.MeasureString(temp3, f).Width > r.Width)
                    {
                        if (i == 0)
                            temp2 = temp3;

                        spl2.Add(temp2);
                        temp2 = spl3[i] + " ";
                        if (i == 0)
                            temp2 = "";
                    }
                    else
                    {
                        temp2 = temp3;
                    }
                }
                spl2.Add(temp2);
            }

            for (int i = spl2.Count - 1; i >= 0;i-- )
            {
                // Measured once and reused for the step, the returned total and the alignment.
                XSize sz = g.MeasureString(spl2[i].ToString(), f);
                inaltime = inaltime - sz.Height + 1;
                rez += Convert.ToInt32(sz.Height + 1);
                double a = 0;
                if (asezare == "centru") a = (r.Width - sz.Width) / 2;
                else if (asezare == "dreapta") a = (r.Width - sz.Width);

                // A line wider than r gets offset 0 instead of a negative one, for both centred
                // and right placement.
                if (a < 0) a = 0;

                g.DrawString(spl2[i].ToString(), f, b, a + r.X, r.Y + inaltime);
            }
            return rez;

        }

        /// <summary>
        /// Flows space-separated words into r starting from a guessed top position, drawing each
        /// word as its own string at a running x offset. It returns nothing.
        /// </summary>
        private void DrawObsSubOLD(string s, XFont f, XBrush b, XRect r, XGraphics g)
		{
			XStringFormat format = new XStringFormat();
			format.LineAlignment = XLineAlignment.Far;
			
			string[] cuv = s.Split(' ');
			double w = 0,h = r.Height;
			
			// Estimated block height is the number of r-widths the whole string spans, rounded up,
			// times the height of "X". The start is raised by that much so that the block ends
			// near the bottom of r.
			double lash = Math.Ceiling(( g.MeasureString(s,f ).Width/r.Width))*(g.MeasureString("X",f).Height);
			h -= lash;

			double lung = g.MeasureString(s,f).Width;

			for (int i=0; i <= cuv.Length-1; i++)
			{
				string aSt = " "+cuv[i] ;
				double sizW = g.MeasureString(aSt,f).Width;
				double sizH = g.MeasureString(aSt,f).Height;
				// A word, drawn with a leading space, stays on the current line only while it fits
				// with one unit to spare.
				if((w+sizW+1)<r.Width)
				{
					g.DrawString(aSt, f, b, new XRect(new XPoint(r.X + w , r.Y + h),new XSize(sizW,0)),format);
					w = sizW+w;
				}
				else 
				{
					// A new line opens only while it stays above r.Height. When it would not, this
					// word is not drawn and the loop moves on to the next word.
					if((h+sizH) < r.Height)
					{
						h +=sizH;
						w = 0;
						// A word wider than r on a fresh line ends the loop, so no later words are
						// drawn.
						if(sizW<r.Width)
						{
							g.DrawString(aSt, f, b, new XRect(new XPoint(r.X + w , r.Y + h),new XSize(sizW,0)),format);
						}
						else
						{break;}
						w = sizW;
					}
				}

			}

		}

		/// <summary>
		/// Draws one template field with GDI+ in the box described by n, after scaling n's position
		/// and size. The scaled values are written back into n's fields.
		/// </summary>
		private void ScrieCamp(string camp, Coord n, System.Drawing.Graphics g)
		{
			System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
			// FontStil 2 gives bold, 3 gives underline, and any other value ends up regular.
			if(n.FontStil==1)
				fs = System.Drawing.FontStyle.Regular;
			else if(n.FontStil==1)
				fs = System.Drawing.FontStyle.Italic;
			else if(n.FontStil==2)
				fs = System.Drawing.FontStyle.Bold;
			else if(n.FontStil==3)
				fs = System.Drawing.FontStyle.Underline;
			System.Drawing.Font ft = new System.Drawing.Font(n.FontNume,n.FontSize,fs);
            

			try
			{
                // Each of x, y, lung and lat is multiplied by 3.9215 in decimal and rounded away
                // from zero: x 10 becomes 39, and lat 2 becomes 7.843, which rounds to 8.
                n.x = Convert.ToInt32(Math.Round(Convert.ToDecimal(n.x) * (Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
				n.y = Convert.ToInt32(Math.Round(Convert.ToDecimal(n.y) * (Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
				n.lung = Convert.ToInt32(Math.Round(Convert.ToDecimal(n.lung) * (Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
				n.lat = Convert.ToInt32(Math.Round(Convert.ToDecimal(n.lat) * (Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
			}
			catch{} 
			
			System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

			// The text is trimmed with an ellipsis, only whole lines are shown, and it is centred
			// vertically in the box.
			System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            sf.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            sf.LineAlignment = System.Drawing.StringAlignment.Center;
			

			// asez 0 means left, 1 centre and 2 right; other values keep the StringFormat default.
			if(n.asez == 0)
				sf.Alignment = System.Drawing.StringAlignment.Near;
			else if(n.asez == 1)
				sf.Alignment = System.Drawing.StringAlignment.Center;
			else if(n.asez == 2)
				sf.Alignment = System.Drawing.StringAlignment.Far;

			g.DrawString(camp, ft, sb, (System.Drawing.Rectangle) new System.Drawing.Rectangle(n.x, n.y, n.lung, n.lat),sf);
			// Any PrintD value other than "0" also outlines the box with a 1-unit black pen.
			if(n.PrintD != "0")
			{
				System.Drawing.Pen penica = new System.Drawing.Pen(sb,(float)1.0);
				g.DrawRectangle(penica,new System.Drawing.Rectangle(n.x, n.y, n.lung, n.lat));
			}

		}

		/// <summary>
		/// Prints the invoice on A5 landscape through a printer dialog, then may show a preview of
		/// the same document.
		/// </summary>
		public void PrintTipizat_1_0A5()
		{

			PrintDocument doc = new PrintDocument();
			// The first paper size whose Kind is A5 is used; if the printer lists none, its
			// default paper stays.
			doc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = true;

			for (int i=0;i<doc.PrinterSettings.PaperSizes.Count;i++)
				if(doc.PrinterSettings.PaperSizes[i].Kind.ToString() == "A5" )
				{
					doc.DefaultPageSettings.PaperSize = doc.PrinterSettings.PaperSizes[i] ;
					break;
				}
			doc.DefaultPageSettings.Landscape = true;
			PrintPreviewDialog ppd = new PrintPreviewDialog();
			// Every page, printed or previewed, is drawn by Tipizat1_PrintPage.
			doc.PrintPage +=	new PrintPageEventHandler(Tipizat1_PrintPage);
			try
			{
				System.Windows.Forms.PrintDialog choice = new System.Windows.Forms.PrintDialog();
				choice.Document = doc ;
				// Printing happens only on OK, and a print failure is shown in a message box
				// instead of stopping the method.
				if(choice.ShowDialog() == DialogResult.OK)
				{
					try
					{
						doc.Print();
					}
					catch(Exception ex)
					{
						MessageBoxF mf = new MessageBoxF(3,"A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.","");
						mf.ShowDialog();
					}
				}
				// The preview part runs whatever the dialog result was. It is shown only when
				// PrintP is "1" and is disposed otherwise; showing it runs the page handler again.
				ppd.FindForm().Text="Printare Factura";
				ppd.FindForm().WindowState = FormWindowState.Maximized;
				ppd.Document = doc;
				if(PrintP=="1")
					ppd.ShowDialog();
				else
					ppd.Dispose();
			}
			catch(Exception ex)
			{
				MessageBoxF mf = new MessageBoxF(3,"A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.","");
				mf.ShowDialog();
			}
		}

		/// <summary>
		/// Prints A5 landscape directly with no dialog, message or preview, so any printing
		/// exception reaches the caller.
		/// </summary>
		public void PrintTipizat_1_0A5Fara()
		{

			PrintDocument doc = new PrintDocument();
			doc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = true;

			for (int i=0;i<doc.PrinterSettings.PaperSizes.Count;i++)
				if(doc.PrinterSettings.PaperSizes[i].Kind.ToString() == "A5" )
				{
					doc.DefaultPageSettings.PaperSize = doc.PrinterSettings.PaperSizes[i] ;
					break;
				}
			doc.DefaultPageSettings.Landscape = true;
			doc.PrintPage +=	new PrintPageEventHandler(Tipizat1_PrintPage);
			doc.Print();
		}

		/// <summary>
		/// A4 portrait counterpart of PrintTipizat_1_0A5, with the same dialog, error-message and
		/// optional-preview flow and the same page handler.
		/// </summary>
		public void PrintTipizat_1_0()
		{
			System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
			doc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
			
			for (int i=0;i<doc.PrinterSettings.PaperSizes.Count;i++)
				if(doc.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4" )
				{
					doc.DefaultPageSettings.PaperSize = doc.PrinterSettings.PaperSizes[i] ;
					break;
				}
			doc.DefaultPageSettings.Landscape = false;

			
			PrintPreviewDialog ppd = new PrintPreviewDialog();
			doc.PrintPage +=	new PrintPageEventHandler(Tipizat1_PrintPage);
			try
			{
				System.Windows.Forms.PrintDialog choice = new System.Windows.Forms.PrintDialog();
				choice.Document = doc ;
				if(choice.ShowDialog() == DialogResult.OK)
				{
					try
					{
						doc.Print();
					}
					catch(Exception ex)
					{
						MessageBoxF mf = new MessageBoxF(3,"A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.","");
						mf.ShowDialog();
					}
				}
				ppd.FindForm().Text="Printare Factura";
				ppd.FindForm().WindowState = FormWindowState.Maximized;
				ppd.Document = doc;
				if(PrintP=="1")
					ppd.ShowDialog();
				else
					ppd.Dispose();
			}
			catch(Exception ex)
			{
				MessageBoxF mf = new MessageBoxF(3,"A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.","");
				mf.ShowDialog();
			}
		}

		/// <summary>
		/// A4 portrait print with dialog and optional preview that uses the Tipizat11_PrintPage
		/// handler instead of Tipizat1_PrintPage.
		/// </summary>
		public void PrintTipizat_1_1()
		{
			System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
			doc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
			
			for (int i=0;i<doc.PrinterSettings.PaperSizes.Count;i++)
				if(doc.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4" )
				{
					doc.DefaultPageSettings.PaperSize = doc.PrinterSettings.PaperSizes[i] ;
					break;
				}
			doc.DefaultPageSettings.Landscape = false;

			
			PrintPreviewDialog ppd = new PrintPreviewDialog();
			doc.PrintPage +=	new PrintPageEventHandler(Tipizat11_PrintPage);
			try
			{
				System.Windows.Forms.PrintDialog choice = new System.Windows.Forms.PrintDialog();
				choice.Document = doc ;
				if(choice.ShowDialog() == DialogResult.OK)
				{
					try
					{
						doc.Print();
					}
					catch(Exception ex)
					{
						MessageBoxF mf = new MessageBoxF(3,"A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.","");
						mf.ShowDialog();
					}
				}
				ppd.FindForm().Text="Printare Factura";
				ppd.FindForm().WindowState = FormWindowState.Maximized;
				ppd.Document = doc;
				if(PrintP=="1")
					ppd.ShowDialog();
				else
					ppd.Dispose();
			}
			catch(Exception ex)
			{
				MessageBoxF mf = new MessageBoxF(3,"A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.","");
				mf.ShowDialog();
			}
		}

		/// <summary>
		/// Prints A4 portrait straight away through Tipizat11_PrintPage, without a dialog, and lets
		/// exceptions reach the caller.
		/// </summary>
		public void PrintTipizat_1_1Fara()
		{
			System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
			doc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
			
			for (int i=0;i<doc.PrinterSettings.PaperSizes.Count;i++)
				if(doc.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4" )
				{
					doc.DefaultPageSettings.PaperSize = doc.PrinterSettings.PaperSizes[i] ;
					break;
				}
			doc.DefaultPageSettings.Landscape = false;


			PrintPreviewDialog ppd = new PrintPreviewDialog();
			doc.PrintPage +=	new PrintPageEventHandler(Tipizat11_PrintPage);
			doc.Print();
		}

		/// <summary>
		/// Prints A4 portrait straight away through Tipizat1_PrintPage, without a dialog, and lets
		/// exceptions reach the caller.
		/// </summary>
		public void PrintTipizat_1_0Fara()
		{
			System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
			doc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
			
			for (int i=0;i<doc.PrinterSettings.PaperSizes.Count;i++)
				if(doc.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4" )
				{
					doc.DefaultPageSettings.PaperSize = doc.PrinterSettings.PaperSizes[i] ;
					break;
				}
			doc.DefaultPageSettings.Landscape = false;


			doc.PrintPage +=	new PrintPageEventHandler(Tipizat1_PrintPage);
			doc.Print();
		}

		/// <summary>
		/// Draws one page: optional background, then every active template field, then a default
		/// footer unless the template placed one.
		/// </summary>
		private void Tipizat1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Program.TiparireMono gets the event before anything is drawn.
			Program.TiparireMono(sender, e);
			System.Drawing.Graphics g = e.Graphics;
			
			bool afara = false;
            string cale = System.IO.Directory.GetCurrentDirectory()+"/";

			// The background file is looked up under File in the current working directory by firm
			// id, and it is drawn only when PrintF1A4 is "0" or "1".
			if(System.IO.File.Exists(cale+"File/f2__"+DFe.IdFirma+".jpg"))
			{
				if(DFe.PrintF1A4=="0"||DFe.PrintF1A4=="1")
				{
					System.Drawing.Image simg;
					simg = System.Drawing.Image.FromFile(cale+"File/f2__"+DFe.IdFirma+".jpg");
					// The image is stretched to the paper's width and height and drawn from the
					// top-left corner. Both images are disposed right after, so the file is not
					// kept open.
					System.Drawing.Bitmap _img = new System.Drawing.Bitmap(simg, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
					g.DrawImage(_img, 0,0);
					simg.Dispose();
					_img.Dispose();
				}
				
			}

			// Each template row is a list: [0] is the active flag, [1] the field code, [2]-[5] x,
			// y, lung and lat, [6] the font name, [7] alignment, [8] size, [9] style, and [10] the
			// border flag.
			for(int i = 0;i < DFe.Tipizat.Count; i++)
			{
				ArrayList adr = (ArrayList) DFe.Tipizat[i];
				
				// Only rows whose flag is "0" are drawn.
				if(adr[0].ToString()=="0")
				{
					Coord n = new Coord();
					try
					{
						// If a value fails to convert, the catch stops parsing there, so fields
						// after it keep Coord's defaults.
						n.x = Convert.ToInt32(adr[2].ToString());
						n.y = Convert.ToInt32(adr[3].ToString());
						n.lung = Convert.ToInt32(adr[4].ToString());
						n.lat = Convert.ToInt32(adr[5].ToString());
						n.FontNume = adr[6].ToString();
						n.asez = Convert.ToInt32(adr[7].ToString());
						n.FontSize = Convert.ToInt32(adr[8].ToString());
						n.FontStil = Convert.ToInt32(adr[9].ToString());
						n.PrintD = adr[10].ToString();
					}
					catch{}
					// A row with x or y equal to zero is skipped entirely, including code 38.
					if(n.x!=0 && n.y!=0)
					{
						bool ok = true;
						string sn = "";
						// Codes 0-10 take emitter data from DFe, 11-19 client data from DFc, and
						// 20-24 invoice series, number, date, VAT rate text and exchange rate.
						if(adr[1].ToString()=="0")
							sn = DFe.NumeFirma.ToString();
						else if(adr[1].ToString()=="1")
							sn = DFe.Reg.ToString();
						else if(adr[1].ToString()=="2")
							sn = DFe.Cod.ToString();
						else if(adr[1].ToString()=="3")
							sn = DFe.Sediul.ToString();
						else if(adr[1].ToString()=="4")
							sn = DFe.Judet.ToString();
						else if(adr[1].ToString()=="5")
							sn = DFe.Cont.ToString();
						else if(adr[1].ToString()=="6")
							sn = DFe.Banca.ToString();
						else if(adr[1].ToString()=="7")
							sn = DFe.Capital.ToString();
						else if(adr[1].ToString()=="8")
							sn = DFe.Obs1.ToString();
						else if(adr[1].ToString()=="9")
							sn = DFe.Obs2.ToString();
						else if(adr[1].ToString()=="10")
							sn = DFe.ObsSub.ToString();
						else if(adr[1].ToString()=="11")
							sn = DFc.NumeFirma.ToString();
						else if(adr[1].ToString()=="12")
							sn = DFc.Reg.ToString();
						else if(adr[1].ToString()=="13")
							sn = DFc.Cod.ToString();
						else if(adr[1].ToString()=="14")
							sn = DFc.Sediul.ToString();
						else if(adr[1].ToString()=="15")
							sn = DFc.Judet.ToString();
						else if(adr[1].ToString()=="16")
							sn = DFc.Cont.ToString();
						else if(adr[1].ToString()=="17")
							sn = DFc.Banca.ToString();
						else if(adr[1].ToString()=="18")
							sn = DFc.Obs1.ToString();
						else if(adr[1].ToString()=="19")
							sn = DFc.Obs2.ToString();
						else if(adr[1].ToString()=="20")
							sn = SerieFac.ToString();
						else if(adr[1].ToString()=="21")
							sn = NumarFac.ToString();
						else if(adr[1].ToString()=="22")
							sn = DataF.ToString("dd - MM - yyyy");
						else if(adr[1].ToString()=="23")
							sn = ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare);
						else if(adr[1].ToString()=="24")
							sn = GetCurs(Lista);
						else if(adr[1].ToString()=="25")
						{
							// Codes 25-31 print column 0-6 of every Lista row except the last two,
							// one row per step of n.lat downward. ok is cleared so the single draw
							// at the end is skipped.
							for(int j = 0; j < Lista.Count - 2; j ++)
							{
								ok = false;
								Coord n2 = new Coord(n);
								// The offset is added in template units before ScrieCamp scales
								// the copy: y 100 and lat 5 put rows at 100, 105 and 110, which
								// print at 392, 412 and 431.
								n2.y = n.y + j*n.lat;
								ScrieCamp(((ArrayList) Lista[j])[0].ToString(),n2, g);
							}
						}
						else if(adr[1].ToString()=="26")
						{
							for(int j = 0; j < Lista.Count - 2; j ++)
							{
								ok = false;
								Coord n2 = new Coord(n);
								n2.y = n.y + j*n.lat;
								ScrieCamp(((ArrayList) Lista[j])[1].ToString(),n2, g);
							}
						}
						else if(adr[1].ToString()=="27")
						{
							for(int j = 0; j < Lista.Count - 2; j ++)
							{
								ok = false;
								Coord n2 = new Coord(n);
								n2.y = n.y + j*n.lat;
								ScrieCamp(((ArrayList) Lista[j])[2].ToString(),n2, g);
							}
						}
						else if(adr[1].ToString()=="28")
						{
							for(int j = 0; j < Lista.Count - 2; j ++)
							{
								ok = false;
								Coord n2 = new Coord(n);
								n2.y = n.y + j*n.lat;
								ScrieCamp(((ArrayList) Lista[j])[3].ToString(),n2, g);
							}
						}
						else if(adr[1].ToString()=="29")
						{
							for(int j = 0; j < Lista.Count - 2; j ++)
							{
								ok = false;
								Coord n2 = new Coord(n);
								n2.y = n.y + j*n.lat;
								ScrieCamp(((ArrayList) Lista[j])[4].ToString(),n2, g);
							}
						}
						else if(adr[1].ToString()=="30")
						{
							for(int j = 0; j < Lista.Count - 2; j ++)
							{
								ok = false;
								Coord n2 = new Coord(n);
								n2.y = n.y + j*n.lat;
								ScrieCamp(((ArrayList) Lista[j])[5].ToString(),n2, g);
							}
						}
						else if(adr[1].ToString()=="31")
						{
							for(int j = 0; j < Lista.Count - 2; j ++)
							{
								ok = false;
								Coord n2 = new Coord(n);
								n2.y = n.y + j*n.lat;
								ScrieCamp(((ArrayList) Lista[j])[6].ToString(),n2, g);
							}
						}
						else if(adr[1].ToString()=="32")
							sn = ((ArrayList) Lista[Lista.Count - 1])[5].ToString();
						else if(adr[1].ToString()=="33")
							sn = ((ArrayList) Lista[Lista.Count - 1])[6].ToString();
						else if(adr[1].ToString()=="34")
						{
							// Code 34 adds columns 5 and 6 of the last Lista row; if either value
							// will not parse as decimal, sn stays empty and an empty field is
							// drawn.
							decimal jj;
							jj = 0;
							try
							{
								jj += Convert.ToDecimal(((ArrayList) Lista[Lista.Count - 1])[5].ToString());
								jj += Convert.ToDecimal(((ArrayList) Lista[Lista.Count - 1])[6].ToString());
								sn = jj.ToString();
							}
							catch{}
						}
						else if(adr[1].ToString()=="35")
							sn = DFe.PersL+UserL;
						else if(adr[1].ToString()=="36")
							sn = "Data Scadenta : "+DFc.DP.ToString();
						else if(adr[1].ToString()=="37")
							sn = "Modalitate Plata : "+DFc.MP.ToString();
						else if(adr[1].ToString()=="38")
						{
							// Code 38 places the site text where the template puts it and sets
							// afara, so the default footer at the end is not drawn a second time.
							// This holds even when FaraQuadatix is "1".
							if(DFe.FaraQuadatix!="1")
							{
								sn = "www.quadatix.ro";
							}
							afara = true;
						}
						else
						{
							// Any other code points into DFe.TipizatFix: the code is negated, so
							// "-3" selects the fixed row whose first column is 3.
							int nrPoz = 0;
							try
							{
								// A code that is not an integer leaves nrPoz at 0.
								nrPoz = -Convert.ToInt32(adr[1].ToString());
							}
							catch{}
							// Every fixed row is checked, so when several rows share a number, the
							// last one wins.
							for(int j = 0;j<DFe.TipizatFix.Count; j++)
							{
								try
								{
									int nrPozT = Convert.ToInt32(((ArrayList) DFe.TipizatFix[j])[0].ToString());
									if(nrPoz==nrPozT)
									{
										sn=((ArrayList) DFe.TipizatFix[j])[1].ToString();
									}
								}
								catch{}
							}
						}
						// Plain text fields are drawn here once; table codes have already drawn
						// their rows.
						if(ok)
							ScrieCamp(sn,n, g);
					}
				}
			}
            // Drawn only when no active code 38 row with non-zero x and y was reached.
            if (!afara)
            {
                Coord n = new Coord();
                n.asez = 0;
                n.FontNume = "Arial";
                n.FontSize = 10;
                n.FontStil = 1;
                n.lat = 10;
                n.lung = 50;
                n.PrintD = "0";
                // Fixed footer box in template units; ScrieCamp scales x 170 to 667 and y 275 to
                // 1078.
                n.x = 170;
                n.y = 275;

                ScrieCamp("www.quadatix.ro", n, g);
            }
		}
	}

}
