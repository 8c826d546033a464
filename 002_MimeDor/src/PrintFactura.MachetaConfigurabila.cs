/*
 * Lays out an invoice or goods-transport notice on A4 and either sends it to a printer or saves it
 * as a PDF. Factura and FacturaFara prepare a PrintDocument. When PDF is set, they call
 * FacturaPrintPage directly instead. FacturaPrintPage turns Lista into table rows with
 * PregatesteListaProduse, then draws the header boxes, series and number, product table and footer
 * for each page, and finally saves the PDF. Pages are tracked in the shared index field, which
 * holds the first row of the next page, so it must be reset to 0 before every run; PDF,
 * DirectorPDF, chitanta and Culoare also carry state between calls.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace MimeDor
{
	public partial class PrintFactura
	{
        /// <summary>
        /// Turns spaces, each character in Path.InvalidPathChars and the forward slash into
        /// underscores; for example "F_A 12/3" becomes "F_A_12_3".
        /// </summary>
        public string PathCorect(string pat)
        {
            pat = pat.Replace(" ", "_");
            for (int i = 0; i < Path.InvalidPathChars.Length; i++)
                pat = pat.Replace(Path.InvalidPathChars[i], '_');

            pat = pat.Replace("/", "_");
            return pat;
        }

		/// <summary>
		/// Printeaza factura
		/// </summary>
		public void Factura()
		{
            // index and pagina survive between PrintPage events, so each run has to start them
            // again at the first row.
            index = 0;
            pagina = 0;
            
            // With null arguments, FacturaPrintPage takes its PDF branch and loops over every page
            // itself.
            if (PDF)
                FacturaPrintPage(null, null); // daca dorim sa printam in PDF
            else
            {
                PrintDoc = new PrintDocument();

                // schimba paginarea la A4
                int i = 0;
                // A4 is found by the name of its Kind; if the printer lists no A4 size, its
                // default paper stays.
                for (i = 0; i < PrintDoc.PrinterSettings.PaperSizes.Count; i++)
                    if (PrintDoc.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                    {
                        PrintDoc.DefaultPageSettings.PaperSize = PrintDoc.PrinterSettings.PaperSizes[i];
                        break;
                    }

                PrintDoc.DefaultPageSettings.Landscape = false;

                PrintPreviewDialog pp = new PrintPreviewDialog();
                // Printing and the preview both go through this one handler on the same PrintDoc.
                PrintDoc.PrintPage += new PrintPageEventHandler(FacturaPrintPage);

                try
                {
                    PrintDialog pd = new PrintDialog();
                    pd.Document = PrintDoc;

                    if (pd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            PrintDoc.Print();
                        }
                        catch
                        {
                            new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                        }
                    }

                    // Printing has moved index past the last row, so it is reset again; otherwise
                    // the preview of the same PrintDoc would start with nothing left to draw. The
                    // preview runs even when the print dialog was cancelled, but only if PrintP is
                    // "1".
                    index = 0;
                    pagina = 0;
                    pp.FindForm().Text = "Printare Factura";
                    pp.FindForm().WindowState = FormWindowState.Maximized;
                    pp.Document = PrintDoc;
                    if (PrintP == "1")
                        pp.ShowDialog();
                    else
                        pp.Dispose();
                }
                catch
                {
                    // Catches failures of the dialog and the preview; failures of Print itself are
                    // caught by the inner block.
                    new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                }
            }
		}

		/// <summary>
		/// Printeaza factura direct, fara Print Preview
		/// </summary>
		public void FacturaFara()
		{
			// Same setup as Factura, but with no dialogs and no catch, so a printing error reaches
			// the caller.
			index = 0;
			pagina = 0;
            if (PDF)
                FacturaPrintPage(null, null); // daca dorim sa printam in PDF
            else
            {
                PrintDoc = new PrintDocument();

                int i = 0;
                for (i = 0; i < PrintDoc.PrinterSettings.PaperSizes.Count; i++)
                    if (PrintDoc.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                    {
                        PrintDoc.DefaultPageSettings.PaperSize = PrintDoc.PrinterSettings.PaperSizes[i];
                        break;
                    }

                PrintDoc.DefaultPageSettings.Landscape = false;

                PrintDoc.PrintPage += new PrintPageEventHandler(FacturaPrintPage);
                PrintDoc.Print();
            }
		}

		/// <summary>
		/// Factura A4 salvata in PDF, fara chitanta (_1_0) sau cu chitanta (_1_1); intoarce fisierul scris.
		/// </summary>
		public string PDF_PrintA4_1_0()
		{
			// Returns the path of the PDF written, or "" when the save dialog was cancelled.
			return FacturaPDF();
		}

		public string PDF_PrintA4_1_1()
		{
			// chitanta makes FacturaPrintPage reserve 160 points at the bottom for a receipt when
			// the invoice fits on one page.
			chitanta = true;
			return FacturaPDF();
		}

		// FacturaPrintPage scrie in fisierul ales in dialog sau, cand DirectorPDF e dat, langa el sub numele facturii
		private string FacturaPDF()
		{
			// DirectorPDF is read before the run because the save dialog in FacturaPrintPage sets
			// it. If it was empty, the chosen file is returned. Otherwise the name the save branch
			// wrote is rebuilt. For example, "PDF\x.pdf", series "AB", number "7", NrC 4 and firm
			// "S.C. Alfa SRL" give "PDF\F_AB_0007_SC_Alfa_SRL.pdf".
			string dir = DirectorPDF;
			PDF = true;
			FacturaFara();
			if (dir == "") return DirectorPDF;
			return Path.GetDirectoryName(dir) + "\\" + PathCorect((DFe.Titlu.ToUpper().IndexOf("AVIZ") == 0 ? "AV_" : "F_") + SerieFac + "_" + NumarFac.PadLeft(DFe.NrC, '0') + "_" + DFc.NumeFirma.Replace(".", "").Replace(" ", "_") + ".pdf");
		}

		/// <summary>
		/// Draws one printer page per call, or every page into a PdfDocument when PDF is set, then
		/// saves that document.
		/// </summary>
		private void FacturaPrintPage(object sender, PrintPageEventArgs e)
		{
            Program.TiparireMono(sender, e);
            // A new PdfDocument is made on every call, but it is only filled and saved in PDF
            // mode.
            document = new PdfDocument();

            if (PDF)
            {
                ///////////// CONFIGURARE PDF
                document.Info.Title = "Quadatix";
                document.Info.Author = "VeldeVex";
                document.Info.Subject = "Factura in format PDF";
                document.Info.Keywords = "quadatix, factura, program de facturare, gestiune stocuri";

                // index and pagina are reset here so every PDF export starts at the first row.
                AdaugaXML(document);
                index = 0;
                pagina = 0;
                /////////////
            }
            else
            {
                if (!PrintDoc.PrintController.IsPreview)
                {
                    // The printable-area offset is scaled by 595/827 and subtracted. For example,
                    // X = 25 gives 25*595/827 ≈ 17.99, truncated to 17, so xdep = 10 - 17 = -7. In
                    // the preview, only xdep is set, to 10.
                    xdep = 10-(int)(PrintDoc.DefaultPageSettings.PrintableArea.X * Convert.ToDouble("595")/Convert.ToDouble("827"));
                    ydep = 0-(int)(PrintDoc.DefaultPageSettings.PrintableArea.Y * Convert.ToDouble("595")/Convert.ToDouble("827"));
                }
                else
                    xdep = 10;

                AdaugaXML(null);
            }
            // fc is the folder handed to the background, product table and logo drawing.
            string fc = Directory.GetCurrentDirectory() + "/";

			if(File.Exists(fc+"\\conect.txt")==true)
			{
                // Only the first line is read; removing "date.mid" from it leaves its folder, e.g.
                // "Date\date.mid" becomes "Date\". An empty file leaves fc as the current
                // directory.
                StreamReader sr = new StreamReader(fc + "\\conect.txt");
                string folderP = sr.ReadLine();

                if (folderP != null)
                {
                    fc = folderP.Replace("date.mid", "");
                }
				sr.Close();
			}

			// definim pagina
			PdfPage p = null;
			XGraphics gpdf = null;

			// definim partea grafica
			Graphics g = null;
			
			// culoarea implicita a textului
			Color culoare = Color.Black;

			// pentru cat timp mai avem de printat
			bool more = true;			
			
			// Rows 0-4 of ListaProduse are the table's header lists and the rest are Lista's rows,
			// so Count is Lista.Count + 5.
			ArrayList ListaProduse = PregatesteListaProduse();
			// index2 is the first table row to draw on this page.
			int index2 = index;

			while (more)
			{
                // patratul anteturilor
                int anfurnizor = 0;

                // In PDF mode each pass of the loop adds an A4 page; in print mode there is one
                // pass per PrintPage event, drawn in points.
                if (PDF)
                {
                    // cream pagina noua
                    p = document.AddPage();
                    p.Size = PdfSharp.PageSize.A4;
                    gpdf = XGraphics.FromPdfPage(p);
                }
                else // contextele grafice de printare
                {
                    g = e.Graphics;
                    g.PageUnit = GraphicsUnit.Point;
                }

                if (DFe.PrintCol == "1")
                {
                    // The colour cycles with Culoare: 0, 1 and 4 give blue, 2 and 5 give red, 3
                    // and 6 give green.
                    if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                        culoare = Color.Blue;
                    else if ((Culoare - 1) % 3 == 1)
                        culoare = Color.Red;
                    else if ((Culoare - 1) % 3 == 2)
                        culoare = Color.Green;
                    Culoare++;
                }

                // deseneaza posibilul fundal
                if (!PDF)
                    DeseneazaFundalPagina(fc, 0, 0, 595, 827, g, gpdf);

                // The supplier box height is passed as the minimum for the client box, so both
                // boxes end at the same line.
                anfurnizor = DeseneazaAntetFurnizor(40, 35, 245, g, gpdf, true, culoare);
                DeseneazaAntetClient(310, 35, 245, g, gpdf, true, anfurnizor, culoare);

                // deseneaza numele produsului si calculeaza cat mai este de printat
                int nr_pagini = 1;
                // Despite its name, inaltimemaxtabel holds a row index. Each pass resumes where
                // the previous one stopped, starting from 0, so nr_pagini counts the pages of the
                // whole invoice with the receipt space reserved.
                int inaltimemaxtabel = 0;
                int dep = 0;
                if (chitanta) dep = 160;
                bool copy_exista = true;

                while (copy_exista)
                {
                    inaltimemaxtabel = DeseneazaProduse(ListaProduse, 0, 0, 515, 632 - anfurnizor - dep, g, gpdf, 8, culoare, fc, inaltimemaxtabel, false);
                    // The table is done once the returned row reaches Count - 3; e.g. with 4 rows
                    // in Lista, Count is 9 and it stops at 6.
                    if (inaltimemaxtabel >= (ListaProduse.Count - 3))
                        copy_exista = false;
                    else
                    {
                        nr_pagini++;
                    }
                }
                dep = 0;
                // The receipt space is kept only for a one-page invoice; longer invoices give the
                // full height to the table.
                if (chitanta && nr_pagini == 1) dep = 160;

                // These positions add anfurnizor, so they move down when the supplier box grows.
                DeseneazaSerieNr(310, 35 + anfurnizor + 10, 245, 60, "dreapta", g, gpdf);
                DeseneazaString(FacturaExterna(DFe.Titlu), 12f, CuloareScrisFactura, true, "sus", "stanga", 40, 105 + anfurnizor + 10, 200, 20, g, gpdf);
                DeseneazaString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "     " + GetCurs(Lista), 10f, CuloareScrisFactura, true, "sus", "dreapta", 40, 105 + anfurnizor + 10, 515, 20, g, gpdf);

                // The real drawing pass returns the row where the next page must start.
                index2 = DeseneazaProduse(ListaProduse, 40, 105 + anfurnizor + 30, 515, 632 - anfurnizor - dep, g, gpdf, 8, culoare, fc, index2, true);

                string sPersL = "";
                // The person line is shown only when UserL is not blank and DFe.PersL is not "0".
                if (UserL.Replace(" ", "") != "" && DFe.PersL!="0")
                    sPersL = FacturaExterna(DFe.PersL + " : ") + UserL;

                if (DFe.SdP.ToString() == "DA")
                    sPersL += "                       Semnatura de primire : .......................";

                DeseneazaString(sPersL, 8f, CuloareScrisFactura, false, "sus", "stanga", 40, 770 - dep, 515, 40, g, gpdf);

                // The receipt fills the reserved 160 points, from 647 to 807.
                if (chitanta && nr_pagini == 1)
                    DeseneazaChitanta(ListaProduse, 40, 807 - dep, 517, dep, g, gpdf, 9, culoare, fc);

                if (DFe.PrintCol == "1")
                {
                    // Culoare is stepped back to the value that chose this page's colour, so "Ex
                    // 1/2/3" matches blue/red/green, and is then stepped forward again.
                    Culoare--;
                    int extra = 1;

                    if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                        extra = 1;
                    else if ((Culoare - 1) % 3 == 1)
                        extra = 2;
                    else if ((Culoare - 1) % 3 == 2)
                        extra = 3;
                    DeseneazaString("Ex " + extra.ToString(), 9f, CuloareScrisFactura, false, "sus", "stanga", 40, 792 - dep, 555, 15, g, gpdf);

                    if (chitanta)
                        DeseneazaString("Ex " + extra.ToString(), 9f, CuloareScrisFactura, false, "sus", "stanga", 40, 792 - dep + 15 + 2, 555, 15, g, gpdf);
                    Culoare++;	
                }
                DeseneazaString("www.program-facturare.example", 9, CuloareScrisFactura, false, "sus", "dreapta", 40, 792 - dep, 515, 15, g, gpdf);

                // More than 5 rows means Lista has at least one row; the shown total is Count - 7,
                // i.e. Lista.Count - 2, so 4 Lista rows show 2. Otherwise blank placeholders are
                // printed.
                if(ListaProduse.Count>5)
                    DeseneazaString("Pagina " + pagina.ToString() + "/" + nr_pagini.ToString() + " Total linii factura : " + (ListaProduse.Count - 2 - 5).ToString(), 9, CuloareScrisFactura, false, "sus", "centru", 40, 792 - dep, 515, 15, g, gpdf);
                else
                    DeseneazaString("Pagina  /  Total linii factura : ", 9F, CuloareScrisFactura, false, "sus", "centru", 40, 792 - dep, 515, 15, g, gpdf);

                if (DFe.FaraQuadatix != "1")
                    DeseneazaString("www.program-facturare.example", 9, CuloareScrisFactura, false, "sus", "dreapta", 40, 792 - dep, 515, 15, g, gpdf);

                if (DFc.ObsSub == "A")
                {
                    // When ObsSub is "A", a large grey "A N U L A T" mark is drawn across the
                    // middle of the page.
                    DeseneazaString(FacturaExterna("A N U L A T"), 38F, Color.Gray, true, "sus", "centru", 40, 500, 515, 40, g, gpdf);
                }

                // The logo goes in the gap just below the supplier box, 5 points under it.
                DeseneazaSigla(fc, 40, 35 + anfurnizor + 5, 245, 70, "centru", g, gpdf);

                // In PDF mode the loop goes on to a new page. In print mode the method returns
                // with HasMorePages, and the next event redraws the headers and resumes at index.
                if (index2 >= ListaProduse.Count - 3)
                    more = false;
                else
                {
                    if (PDF)
                        index = index2;
                    else
                    {
                        e.HasMorePages = true;
                        index = index2;
                        return;
                    }
                }
			} // end while (more)


			if (PDF) // salveaza PDF-ul
			{
				// Saves ask for a file name until one is chosen. Later saves write to the folder first
				// chosen, under a name built from series, number and customer, deleting any
				// existing file first.
				if (DirectorPDF == "") 
				{
					SaveFileDialog saveFileD = new SaveFileDialog();
					saveFileD.AddExtension = true;
					saveFileD.DefaultExt = "pdf";
					saveFileD.OverwritePrompt = true;
					saveFileD.ValidateNames = true;
					// salvez directorul curent pentru ca il schimba dialogul
					string DirCurent = Environment.CurrentDirectory;
                    // The dialog opens in the PDF subfolder of the current directory; the name
                    // starts with AV_ for titles beginning with "AVIZ" and F_ otherwise.
                    saveFileD.InitialDirectory = DirCurent + "\\PDF";
					saveFileD.FileName = PathCorect("F_" + SerieFac + "_" + NumarFac.PadLeft(DFe.NrC, '0') + "_" + DFc.NumeFirma.Replace(".", "").Replace(" ", "_") + ".pdf");
					if (DFe.Titlu.ToUpper().IndexOf("AVIZ") == 0)
                        saveFileD.FileName = PathCorect("AV_" + SerieFac + "_" + NumarFac.PadLeft(DFe.NrC, '0') + "_" + DFc.NumeFirma.Replace(".", "").Replace(" ", "_") + ".pdf");
					if (saveFileD.ShowDialog() == DialogResult.OK)
					{
						// DirectorPDF is set before saving, so later exports use this folder even
						// if this save fails.
						DirectorPDF = saveFileD.FileName;
						try
						{
							document.Save(saveFileD.FileName);
							MessageBox.Show("Factura a fost salvata in format PDF.", "Quadatix", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						catch
						{
							MessageBox.Show("Factura nu a putut fi salvata in format PDF.", "Quadatix", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					// The current directory is restored whether or not a file was chosen.
					Environment.CurrentDirectory = DirCurent;
				}
				else // suprascriu un alt fisier
				{
					// Only the folder of the earlier file is kept; the file name always comes from
					// this invoice.
					string URING = Path.GetDirectoryName(DirectorPDF);
					if(DFe.Titlu.ToUpper().IndexOf("AVIZ")==0)
                        URING += "\\" + PathCorect("AV_" + SerieFac + "_" + NumarFac.PadLeft(DFe.NrC, '0') + "_" + DFc.NumeFirma.Replace(".", "").Replace(" ", "_") + ".pdf");
					else
                        URING += "\\" + PathCorect("F_" + SerieFac + "_" + NumarFac.PadLeft(DFe.NrC, '0') + "_" + DFc.NumeFirma.Replace(".", "").Replace(" ", "_") + ".pdf");
					// A failure to delete or save is reported with a message, and no PDF is
					// written.
					try
					{
						File.Delete(URING);
						document.Save(URING);
					}
					catch
					{
						MessageBox.Show("Factura nu a putut fi salvata in format PDF.", "Quadatix", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}


		/// <summary>
		/// Draws the supplier name in bold, with its details beneath, and returns the height the
		/// two take.
		/// </summary>
		private int DeseneazaAntetFurnizor(int x, int y, int lungime, Graphics g, XGraphics gpdf, bool chenar, Color culoare_linii)
		{
			// stabileste inaltime
			int inaltime = 200;

			// insereaza textul
			string text = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("   Nr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("   Judet : ") + DFe.Judet + AfiseazaCont() + FacturaExterna("\nCapital Social : ") + DFe.Capital;

			if (DFe.Obs1.Length > 0) text = text + "\n" + DFe.Obs1;
			if (DFe.Obs2.Length > 0) text = text + "\n" + DFe.Obs2;
			
			int inaltime4 = MasoaraVerticala(DFe.NumeFirma.ToString(), 9f, true, lungime, g, gpdf);
			int inaltime6 = 0;
		
			if (chenar==true)
			{
				inaltime6 = MasoaraVerticala(text, 9f, false, lungime, g, gpdf);
                // The frame has a 1.5-point line and the measured height of name plus details.
                DeseneazaDreptungiRotund((float)(Convert.ToDouble("3") / Convert.ToDouble("2")), culoare_linii, DFe.CulFactura, x, y, lungime, inaltime4 + inaltime6, g, gpdf);
			}
			DeseneazaString(DFe.NumeFirma.ToString(), 9f, CuloareScrisFactura, true, "sus", "stanga", x, y, lungime, inaltime, g, gpdf);
			// The details get what is left of the fixed 200-point area after the name.
			DeseneazaString(text, 9f, CuloareScrisFactura, false, "sus", "stanga", x, y + inaltime4 + 1, lungime, inaltime - inaltime4, g, gpdf);
			// When chenar is false, the details are not measured, so only the name height is
			// returned.
			return inaltime4 + inaltime6;
		}

		/// <summary>
		/// Draws the buyer's block like the supplier's and returns its own measured height, not the
		/// frame height.
		/// </summary>
		private int DeseneazaAntetClient(int x, int y, int lungime, Graphics g, XGraphics gpdf, bool chenar, int minchenar, Color culoare_linii)
		{
			// stabileste inaltime
			int inaltime = 200;

			// insereaza textul
			string text;
			string titlu;
			titlu=FacturaExterna("Cumparator : ") + DFc.NumeFirma;
			text = "";
			// "PJ" gives company ID labels; any other value gives personal ID labels for the same
			// two fields.
			if (DFe.P == "PJ")
			{
				text = text + FacturaExterna("C.I.F. : ")+DFc.Cod + FacturaExterna("   Nr ord reg com : ") + DFc.Reg;
			}
			else
			{
				text = text + FacturaExterna("CNP : ") + DFc.Cod + FacturaExterna("   C.I. : ") + DFc.Reg;
			}
			text = text + FacturaExterna("\nSediul : ")+DFc.Sediul+FacturaExterna("   Judet : ")+DFc.Judet+FacturaExterna("\nCont : ")+DFc.Cont+FacturaExterna("\nBanca : ")+FacturaExterna(DFc.Banca);
			if (DFc.Obs3.Length>0) text += FacturaExterna("\n" + DFc.Obs3);
			
			int inaltime4 = MasoaraVerticala(titlu, 9f, true, lungime, g, gpdf);
			int inaltime6 = 0;

			if (chenar==true)
			{
                inaltime6 = MasoaraVerticala(text, 9f, false, lungime, g, gpdf);
				// The frame is never shorter than minchenar; e.g. own 60 and supplier 80 draw an
				// 80-point frame, while 60 is returned.
				int ultim = Math.Max(inaltime4+inaltime6, minchenar);

                DeseneazaDreptungiRotund((float)(Convert.ToDouble("3") / Convert.ToDouble("2")), culoare_linii, DFe.CulFactura, x, y, lungime, ultim, g, gpdf);
			}
			DeseneazaString(titlu, 9f, CuloareScrisFactura, true, "sus", "stanga", x, y, lungime, inaltime, g, gpdf);
			DeseneazaString(text, 9f, CuloareScrisFactura, false, "sus", "stanga", x, y + inaltime4 + 1, lungime, inaltime - inaltime4 , g, gpdf);
			return inaltime4 + inaltime6;
		}

		/// <summary>
		/// Draws series, number and date in bold, right-aligned, with due date and payment mode
		/// beneath them.
		/// </summary>
		private void DeseneazaSerieNr(int x, int y, int lungime, int inaltime, string asezare, Graphics g, XGraphics gpdf)
		{
			string text;
			string titlu;
		
			// With an empty Lista, the labels are followed by blanks so a blank form can be filled
			// by hand.
			if (Lista.Count != 0)
			{
				// seria
				titlu = FacturaExterna("SERIA : ") + SerieFac;
				// numarul
				if(DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
					titlu = titlu + "\n" + FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0');
				else
					titlu = titlu + "\n" + FacturaExterna("NR. FACTURA : ") + NumarFac.PadLeft(DFe.NrC, '0');
				// data incarcata din baza de date
                if (DFe.OraFacturii == "DA") 
                    titlu = titlu + "\n" + FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss");
                else
                    titlu = titlu + "\n" + FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy");
				text = "";
                // The due date is shown only when NrZileSc is not -1 and the title starts with
                // "FACTURA".
                if (DFe.NrZileSc != -1 && DFe.Titlu.ToUpper().IndexOf("FACTURA") == 0)
                {					
					text = FacturaExterna("Data Scadenta : ") + DFc.DP.ToString();
				}
				if (DFe.ModPl=="1")
				{
					if (DFc.MP.ToString().Length>0) text = text + "\n" + FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString();
				}
			}
			else
			{
				titlu = FacturaExterna("SERIA : ") + "         ";
				if(DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
					titlu = titlu + "\n" + FacturaExterna("NR. AVIZ : ") + "         ";
				else
					titlu = titlu + "\n" + FacturaExterna("NR. FACTURA : ") + "         ";
				titlu = titlu + "\n" + FacturaExterna("DATA (zi/luna/an) : ") + "         ";
				text = "";
				if (DFe.NrZileSc != -1) 
				{					
					text = FacturaExterna("Data Scadenta : ") + "         ";
				}
				if (DFe.ModPl == "1")
				{
					text = text + "\n" + FacturaExterna("Modalitate Plata : ") + "         ";
				}
			}			

            int anterior = DeseneazaString(titlu, 9f, CuloareScrisFactura, true, "sus", "dreapta", x, y, lungime, inaltime, g, gpdf);
			if(text.Length>0)
			{
                // The title height is capped at the box height, so the text below never starts
                // outside the box; its remaining height can then be 0.
                if (anterior > inaltime) anterior = inaltime;
                DeseneazaString(text, 9f, CuloareScrisFactura, false, "sus", "dreapta", x, y + anterior + 1, lungime, inaltime - anterior, g, gpdf);
			}
		}
		
		/// <summary>
		/// Builds the table's rows: five parallel header lists (titles, sub-captions, ji values,
		/// alignments, colours), then one row per Lista entry with the same columns in the same
		/// order.
		/// </summary>
		private ArrayList PregatesteListaProduse()
		{
			decimal reducere_t = 0;

			// verifica daca exista reduceri la liniile facturii --> totalul reducerilor
			try
			{
				// The total discount is read from column 11 of Lista's last row. An empty Lista or
				// an unreadable value leaves it 0, and an empty Lista also gives an empty result
				// with no header rows.
				reducere_t = Convert.ToDecimal(((ArrayList)Lista[Lista.Count-1])[11].ToString());
			}
			catch
			{
				try
				{
					if(((ArrayList)Lista[Lista.Count-1])[11].ToString().IndexOf(' ')>0)
					{
						try
						{
							// When the value has a space after its start, the part before the
							// first space is parsed, e.g. "12.50 RON" gives 12.50.
							reducere_t = Convert.ToDecimal(((ArrayList)Lista[Lista.Count-1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count-1])[11].ToString().IndexOf(' ')));
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
			}

			ArrayList list = new ArrayList();
			for (int i = 0; i < Lista.Count; i++)
			{
				ArrayList elem;
				// The header lists are added only once, before the first data row.
				if (i == 0) // creaza titlurile tabelei
				{
                    ArrayList ltitlu = new ArrayList();
                    ArrayList ital = new ArrayList();
					ArrayList ji = new ArrayList();
					ArrayList jal = new ArrayList();
					ArrayList jculoare = new ArrayList();

					ltitlu.Add(FacturaExterna("Nr. crt."));
					ital.Add("");
					ji.Add("1");
					jal.Add("centru");
					jculoare.Add(CuloareScrisFactura);

                    // nou 2014 ean
                    ltitlu.Add(FacturaExterna("Cod Produs EAN"));
                    ital.Add("");
                    ji.Add("4");
                    jal.Add("centru");
                    jculoare.Add(CuloareScrisFactura);
                    // sfarsit nou 2014 ean

					ltitlu.Add(FacturaExterna("Denumirea produselor sau a serviciilor"));
					ital.Add("");
					ji.Add("10");
					jal.Add("stanga");
					jculoare.Add(CuloareScrisFactura);				

					ltitlu.Add(FacturaExterna("U.M."));
					ital.Add("");
					ji.Add("2");
					jal.Add("centru");
					jculoare.Add(CuloareScrisFactura);

					ltitlu.Add(FacturaExterna("Cant"));
					ital.Add("");
					ji.Add("2");
					jal.Add("centru");
					jculoare.Add(CuloareScrisFactura);

					// For titles starting with "AVIZ", only the five columns up to quantity are
					// used; non-VAT payers get no VAT column.
					if(DFe.Titlu.ToUpper().IndexOf("AVIZ") != 0) // pentru avize nu punem preturi
					{
						if(DFe.TVA=="Neplatitor de TVA")
							ltitlu.Add(FacturaExterna("Pret unitar"));
						else
							ltitlu.Add(FacturaExterna("Pret unitar")+"\n"+FacturaExterna("(fara T.V.A.)"));
						ital.Add("-"+DFe.Mon+"-");
						ji.Add("3");
						jal.Add("dreapta");
						jculoare.Add(CuloareScrisFactura);

						// The discount column is added only when there is a non-zero total
						// discount. The data rows check the same condition so header and data columns
						// stay aligned.
						if (reducere_t != 0)
						{
							ltitlu.Add(FacturaExterna("Discount unitar"));
							ital.Add("-"+DFe.Mon+"-");
							ji.Add("3");
							jal.Add("dreapta");
							if(DFe.Accize=="1")
								jculoare.Add(Color.Gray);
							else
								jculoare.Add(CuloareScrisFactura);
						}
						
						if(DFe.TVA=="Neplatitor de TVA")
							ltitlu.Add(FacturaExterna("Valoarea"));
						else
							ltitlu.Add(FacturaExterna("Valoarea")+"\n"+FacturaExterna("(fara T.V.A.)"));
						ital.Add("-"+DFe.Mon+"-");
						ji.Add("3");
						jal.Add("dreapta");
						jculoare.Add(CuloareScrisFactura);

						if(DFe.TVA!="Neplatitor de TVA")
						{
							ltitlu.Add(FacturaExterna("Valoarea T.V.A."));
							ital.Add("-"+DFe.Mon+"-");
							ji.Add("3");
							jal.Add("dreapta");
							jculoare.Add(CuloareScrisFactura);
						}
					}

					list.Add(ltitlu);
					list.Add(ital);
					list.Add(ji);
					list.Add(jal);
					list.Add(jculoare);
				}

				// Columns are taken from Lista by position: 0 number, 7 EAN, 2 unit, 3 quantity, 4
				// price, 15 discount, 5 value, 6 VAT.
				elem = new ArrayList();
				elem.Add(((ArrayList)Lista[i])[0].ToString()); // numar d ela i
                elem.Add(((ArrayList)Lista[i])[7].ToString()); // ean
				
				// The last Lista row gets an empty product name, because it carries the totals.
				if (i == Lista.Count - 1)
					elem.Add("");
				else				
                    elem.Add(GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()));

				elem.Add(((ArrayList)Lista[i])[2].ToString()); // um
				elem.Add(((ArrayList)Lista[i])[3].ToString()); // cantitate

				if(DFe.Titlu.ToUpper().IndexOf("AVIZ") != 0) // pentru avize nu punem preturi
				{
                    elem.Add(((ArrayList)Lista[i])[4].ToString()); // pret unitar
					// This must match the header's condition exactly, or data cells would shift
					// under the wrong titles.
					if (reducere_t != 0)
					{
						elem.Add(((ArrayList)Lista[i])[15].ToString()); // reducere
					}
					elem.Add(((ArrayList)Lista[i])[5].ToString()); // valoare fara tva					
					if(DFe.TVA !="Neplatitor de TVA")
					{
						elem.Add(((ArrayList)Lista[i])[6].ToString()); // valoare tva
					}
				}
				else
				{
					try
					{
						// For avize, ScoateCurs is applied to the product name; if it throws, the
						// name is kept as it was.
						elem[2] = ScoateCurs(elem[2].ToString());
					}
					catch
					{
					}
				}

				list.Add(elem);
			}
			return list;
		}
	}
}
