/*
 * Renders a cash register as an A3 PDF with PDFsharp and saves it where the user picks. It also
 * holds helpers that fill a rectangle with lines, turn GDI+ images into PDF images, look up bank
 * details from an account number and format amounts with a dot decimal separator. PrintRegPDF
 * walks the days in Disp one row at a time and draws as many rows as fit above y 1040 on each
 * page. It carries the receipt and payment totals over to the next page. Its position lives in the
 * shared fields DispIndex, index and aux_reg, with the running totals rulaj_i and rulaj_p, so each
 * new page resumes where the previous one stopped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Security;
using System.IO;

using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Security.AccessControl;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Always reports true and reads no state.
        /// </summary>
        private bool Err()
        {
            return true;
        }

        /// <summary>
        /// Fills the rectangle by stroking one horizontal line per unit of height, from r.Y + 1 to
        /// r.Y + r.Height - 1. A rectangle 20 high gets 19 lines, and its top row stays unpainted.
        /// </summary>
        private void FillPdf(Rectangle r, XPen p, XGraphics x)
        {
            for (int a = 1; a < r.Height; a++)
                x.DrawLine(p, r.X, r.Y + a, r.X + r.Width, r.Y + a);

        }

        /// <summary>
        /// Expects disp to hold one ArrayList per day, each made of row ArrayLists whose seven
        /// columns follow the table heading: number, cash document, annex, explanation, receipts,
        /// payments, balance. Row 0 may be an opening balance whose explanation starts with SOLD
        /// INITIAL. Row Count - 2 is the closing row, and its balance column gives the final sold.
        /// The last element is never read. When zile is 1, each following day starts on a new page;
        /// otherwise days follow one another on the same page.
        /// </summary>
        public void PrintRegPDF(ArrayList disp, int tip, int zile)
        {
            // Resets the shared cursor and totals so no position left in these fields leaks into
            // this document.
            DispIndex = 0; index = 0;
            Disp = disp;
            rulaj_p = rulaj_i = 0;

            PdfDocument doc = new PdfDocument();
            doc.Info.Title = "Quadatix";
            doc.Info.Author = "VeldeVex IT Group SRL";
            doc.Info.Subject = "Factura in format PDF";
            doc.Info.Keywords = "quadatix, factura, veldevex";

            index = 0;
            pagina = 0;

            Boolean apasat_enter = true;

            // Each pass builds one page. The loop ends only when the inner loop reaches the
            // closing row of the last day. Each day list therefore needs at least two entries, or
            // nothing ever sets apasat_enter to false.
            while (apasat_enter)
            {
                #region Fonturi
                PdfPage page = doc.AddPage();
                // A3 is about 842 by 1191 points, which holds the fixed layout: the table runs
                // from x 40 to 750, rows stay above y 1040, the carry-over band runs from 1040 to
                // 1070 and the signature line sits at 1070.
                page.Size = PdfSharp.PageSize.A3;
                XFont fontar = new XFont("Arial", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XFont fontmic = new XFont("Arial", 9, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XFont fontar2 = new XFont("Arial", 10, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XFont fontar4 = new XFont("Arial", 18, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XFont fontar5 = new XFont("Arial", 11, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XFont fontar3 = new XFont("Arial", 12, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XFont fontar6 = new XFont("Arial", 10, XFontStyleEx.Italic, new XPdfFontOptions(PdfFontEncoding.Unicode));

                XGraphics xgr = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                XSolidBrush brush;
                XPen xp;
                brush = new XSolidBrush(XColor.FromKnownColor(XKnownColor.Black));
                xp = new XPen(XColor.FromKnownColor(XKnownColor.Black), 1);
                XStringFormat xsf_left = new XStringFormat(); xsf_left.Alignment = XStringAlignment.Near;
                XStringFormat xsf_center = new XStringFormat(); xsf_center.Alignment = XStringAlignment.Center;
                XStringFormat xsf_right = new XStringFormat(); xsf_right.Alignment = XStringAlignment.Far;
                #endregion

                // A page starting at row 0 loads the current day. A page continuing mid-day keeps
                // the aux_reg left by the previous page.
                if (index == 0)
                    aux_reg = (ArrayList)Disp[DispIndex];

                // Company name and registration details from DFe head every page.
                xgr.DrawString(DFe.NumeFirma, fontar5, brush, new XRect(40, 20, 710, 20), xsf_left);
                xgr.DrawString("C.I.F. : " + DFe.Cod + "  Nr ord reg com : " + DFe.Reg, fontmic, brush, new XRect(40, 40, 710, 20), xsf_left);
                xgr.DrawString("REGISTRU DE CASA", fontar4, brush, new XRect(40, 100, 710, 30), xsf_center);

                System.Drawing.Brush myBrush2 = new System.Drawing.SolidBrush(System.Drawing.Color.FromName(DFe.CulFactura));
                System.Drawing.Rectangle[] TabelLines = new System.Drawing.Rectangle[1];
                if (DFe.MP.Length == 2)
                {
                    TabelLines[0] = new System.Drawing.Rectangle(40, 140, 710, 60);
                }
                /*************************TABEL******************************/
                xgr.DrawLine(xp, 40, 140, 750, 140);
                xgr.DrawLine(xp, 40, 200, 750, 200);

                xgr.DrawString("Nr crt.", fontar5, brush, new XRect(40, 140, 40, 60), xsf_center);
                xgr.DrawString("Nr act casa", fontar5, brush, new XRect(80, 140, 60, 60), xsf_center);
                xgr.DrawString("Nr anexa", fontar5, brush, new XRect(140, 140, 80, 60), xsf_center);
                xgr.DrawString("Explicatii", fontar5, brush, new XRect(220, 140, 310, 60), xsf_center);
                xgr.DrawString("Incasari", fontar5, brush, new XRect(530, 140, 70, 60), xsf_right);
                xgr.DrawString("Plati", fontar5, brush, new XRect(600, 140, 70, 60), xsf_right);
                xgr.DrawString("Sold", fontar5, brush, new XRect(670, 140, 80, 60), xsf_right);

                // Signature captions go on every page before any rows, at the bottom under the
                // carry-over band.
                xgr.DrawString("Casier,", fontmic, brush, new XRect(40, 1070, 710, 20), xsf_left);
                xgr.DrawString("Compartiment Financiar-Contabil,", fontmic, brush, new XRect(40, 1070, 710, 20), xsf_right);

                // Rows start just below the heading band, which ends at y 200.
                int ydoc = 200;
                // Starts at the row saved in index, so a continuation page resumes where the
                // previous page broke off. The bound stops before the last element.
                for (int i = index; i < aux_reg.Count - 1; i++)
                {
                    // An opening-balance row is printed in bold as the balance brought forward,
                    // with its explanation and balance column, and index moves past it.
                    if (i == 0 && ((ArrayList)aux_reg[i])[3].ToString().ToUpper().IndexOf("SOLD INITIAL") == 0)
                    {
                        xgr.DrawString("Report/Sold Ziua Precedenta", fontar2, brush, new XRect(40, ydoc, 250, 20), xsf_left);
                        xgr.DrawString(((ArrayList)aux_reg[i])[3].ToString(), fontar2, brush, new XRect(220, ydoc, 310, 20), xsf_right);
                        xgr.DrawString(((ArrayList)aux_reg[i])[6].ToString(), fontar2, brush, new XRect(600, ydoc, 150, 20), xsf_right);
                        ydoc += 20;
                        index = i + 1;
                    }
                    else if (i == aux_reg.Count - 2)
                    {
                        // Closing row of the day. It prints the receipts and payments summed over
                        // the day's rows, then the final balance taken from the closing row
                        // itself, framed by two rules.
                        xgr.DrawString("RULAJ ZI", fontar2, brush, new XRect(200, ydoc, 310, 20), xsf_center);
                        xgr.DrawString(rulaj_i.ToString("0.00"), fontar6, brush, new XRect(530, ydoc, 70, 20), xsf_right);
                        xgr.DrawString(rulaj_p.ToString("0.00"), fontar6, brush, new XRect(600, ydoc, 70, 20), xsf_right);
                        ydoc += 20;
                        xgr.DrawString("SOLD FINAL", fontar2, brush, new XRect(200, ydoc, 310, 20), xsf_center);
                        xgr.DrawString(((ArrayList)aux_reg[i])[6].ToString(), fontar2, brush, new XRect(600, ydoc, 150, 20), xsf_right);
                        xgr.DrawLine(xp, 40, ydoc, 750, ydoc);
                        xgr.DrawLine(xp, 40, ydoc + 20, 750, ydoc + 20);
                        // If another day follows, the cursor moves to it and the totals restart at
                        // zero. Setting i to -1 lets the loop increment bring it to 0, so the next
                        // day starts at its first row after a 40-point gap. With zile equal to 1
                        // the loop breaks instead, leaving index at 0 so the next page loads that
                        // day.
                        if (Disp.Count > DispIndex + 1)
                        {
                            DispIndex++; index = 0;
                            rulaj_p = rulaj_i = 0;
                            aux_reg = (ArrayList)Disp[DispIndex];
                            i = -1; ydoc += 20;
                            ydoc += 20;
                            if (zile == 1)
                                break;
                        }
                    }
                    else
                    {
                        // On a page that resumed mid-day, the first row is preceded by a Report
                        // Rulaj line carrying the totals so far. The test also holds right after
                        // an opening-balance row, since that row set index to 1.
                        if (i != 0 && i == index)
                        {
                            xgr.DrawString("Report Rulaj", fontar5, brush, new XRect(220, ydoc, 310, 20), xsf_center);
                            xgr.DrawString(rulaj_i.ToString("0.00"), fontar3, brush, new XRect(530, ydoc, 70, 20), xsf_right);
                            xgr.DrawString(rulaj_p.ToString("0.00"), fontar3, brush, new XRect(600, ydoc, 70, 20), xsf_right);
                            xgr.DrawLine(xp, 40, ydoc, 750, ydoc);
                            xgr.DrawLine(xp, 40, ydoc + 20, 750, ydoc + 20);
                            ydoc += 20;
                        }
                        // Row height, in 20-point lines, is the larger of the counts
                        // NumarRanduriPDF gives for the explanation at width 310 and the annex at
                        // width 80. For example, 3 and 1 give a row 60 points tall.
                        int nr_randuri = Math.Max(NumarRanduriPDF(xgr, fontmic, ((ArrayList)aux_reg[i])[3].ToString(), 310, 20), NumarRanduriPDF(xgr, fontmic, ((ArrayList)aux_reg[i])[2].ToString(), 80, 20));

                        // A row that would reach y 1040 is not drawn. The totals so far go into
                        // the carry-over band, and index is set to this row so the next page draws
                        // it first, after its Report Rulaj line.
                        if (ydoc + nr_randuri * 20 >= (1040))
                        {
                            xgr.DrawString("Report Rulaj", fontar5, brush, new XRect(220, 1040, 310, 20), xsf_center);
                            xgr.DrawString(rulaj_i.ToString("0.00"), fontar5, brush, new XRect(530, 1040, 70, 30), xsf_right);
                            xgr.DrawString(rulaj_p.ToString("0.00"), fontar5, brush, new XRect(600, 1040, 70, 30), xsf_right);
                            xgr.DrawLine(xp, 40, 1040, 750, 1040);
                            xgr.DrawLine(xp, 40, 1070, 750, 1070);
                            index = Math.Min(aux_reg.Count - 3, i);
                            break;
                        }
                        if (DFe.MP.Length == 2)
                        {
                            // With DFe.MP of length 2, rows whose top is an odd multiple of 20
                            // record a band rectangle. Integer division means ydoc 220 gives 11
                            // and qualifies, while 240 gives 12 and does not.
                            if (ydoc / 20 % 2 == 1)
                                TabelLines[0] = new System.Drawing.Rectangle(40, ydoc, 710, 20);
                        }
                        // The seven cells use the heading's x offsets and widths. Each cell is as
                        // tall as the whole row, so all columns share its height.
                        DrawMyStringPDF(((ArrayList)aux_reg[i])[0].ToString(), fontmic, brush, new XRect(40, ydoc, 40, nr_randuri * 20), xgr, "sus", "centru");
                        DrawMyStringPDF(((ArrayList)aux_reg[i])[1].ToString(), fontmic, brush, new XRect(80, ydoc, 60, nr_randuri * 20), xgr, "sus", "centru");
                        DrawMyStringPDF(((ArrayList)aux_reg[i])[2].ToString(), fontmic, brush, new XRect(140, ydoc, 80, nr_randuri * 20), xgr, "sus", "centru");
                        DrawMyStringPDF(((ArrayList)aux_reg[i])[3].ToString(), fontmic, brush, new XRect(220, ydoc, 310, nr_randuri * 20), xgr, "sus", "stanga");
                        DrawMyStringPDF(((ArrayList)aux_reg[i])[4].ToString(), fontmic, brush, new XRect(530, ydoc, 70, nr_randuri * 20), xgr, "sus", "dreapta");
                        DrawMyStringPDF(((ArrayList)aux_reg[i])[5].ToString(), fontmic, brush, new XRect(600, ydoc, 70, nr_randuri * 20), xgr, "sus", "dreapta");
                        DrawMyStringPDF(((ArrayList)aux_reg[i])[6].ToString(), fontmic, brush, new XRect(670, ydoc, 80, nr_randuri * 20), xgr, "sus", "dreapta");
                        ydoc += nr_randuri * 20;

                        // Receipts and payments are added only when the cell converts to a decimal
                        // under the current culture. Empty or non-numeric cells are skipped, so
                        // they count as zero in the totals.
                        try
                        {
                            rulaj_i += Convert.ToDecimal(((ArrayList)aux_reg[i])[4].ToString());
                        }
                        catch { }
                        try
                        {
                            rulaj_p += Convert.ToDecimal(((ArrayList)aux_reg[i])[5].ToString());
                        }
                        catch { }

                        // Looks ahead, using this row's height as the guess for the next one. If
                        // that would cross 1040, the page closes here with the carry-over band and
                        // the next page resumes at i + 1.
                        if (ydoc + nr_randuri * 20 >= (1040))
                        {
                            if (DFe.MP.Length == 2)
                            {
                                TabelLines[0] = new System.Drawing.Rectangle(40, 1040, 710, 30);
                            }
                            xgr.DrawLine(xp, 40, 1040, 750, 1040);
                            xgr.DrawLine(xp, 40, 1070, 750, 1070);
                            xgr.DrawString("Report Rulaj", fontar5, brush, new XRect(220, 1040, 310, 20), xsf_center);
                            xgr.DrawString(rulaj_i.ToString("0.00"), fontar5, brush, new XRect(530, 1040, 70, 30), xsf_right);
                            xgr.DrawString(rulaj_p.ToString("0.00"), fontar5, brush, new XRect(600, 1040, 70, 30), xsf_right);
                            index = i + 1;
                            break;
                        }
                    }
                    // Catches any path that left ydoc at or beyond 1040, such as the closing rows
                    // plus the day gap. After a day switch i is -1, so index becomes 0 and the
                    // next page loads the new day.
                    if (ydoc >= (1040))
                    {
                        if (DFe.MP.Length == 2)
                        {
                            TabelLines[0] = new System.Drawing.Rectangle(40, 1040, 710, 30);
                        }
                        xgr.DrawLine(xp, 40, 1040, 750, 1040);
                        xgr.DrawLine(xp, 40, 1070, 750, 1070);
                        xgr.DrawString("Report Rulaj", fontar5, brush, new XRect(220, 1040, 310, 20), xsf_center);
                        xgr.DrawString(rulaj_i.ToString("0.00"), fontar5, brush, new XRect(530, 1040, 70, 30), xsf_right);
                        xgr.DrawString(rulaj_p.ToString("0.00"), fontar5, brush, new XRect(600, 1040, 70, 30), xsf_right);
                        index = i + 1;
                        break;
                    }
                    // Reaching the closing row of the last day ends page generation after this
                    // pass. When another day followed, i was already reset to -1, so this test
                    // fails.
                    if (i == aux_reg.Count - 2)
                    {
                        apasat_enter = false;
                    }
                }//for
            }
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.AddExtension = true;
            saveFileDialog1.DefaultExt = "pdf";
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.ValidateNames = true;

            // The working directory is kept here and restored after the dialog, because a file
            // dialog may change the process's current directory while the user browses.
            string s = Environment.CurrentDirectory;
            saveFileDialog1.InitialDirectory = s + "\\PDF";
            // The default name carries today's date in yyyy-MM-dd form and passes through
            // PathCorect before it is offered.
            saveFileDialog1.FileName = PathCorect("RegistruDeCasa_" + DateTime.Now.ToString("yyyy-MM-dd") + ".pdf");



            // Nothing is written if the user cancels; the built document is then dropped.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // A failure from Save is shown to the user with the exception message rather than
                // thrown to the caller.
                try
                {
                    doc.Save(saveFileDialog1.FileName);
                    MessageBox.Show("Registrul de casa a fost salvat in format PDF.", "Quadatix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Registrul de casa nu a putut fi salvat in format PDF.\n" + ex.Message, "Quadatix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            Environment.CurrentDirectory = s;

            // Clears the shared cursor and totals so each call starts from the first day.
            DispIndex = 0;
            index = 0;
            rulaj_p = rulaj_i = 0; 
        }

        /// <summary>
        /// Converts a GDI+ image into a PDFsharp image by encoding it as PNG into a memory stream
        /// and loading that stream.
        /// </summary>
        public XImage FromImageFunctie(System.Drawing.Image img)
        {
            MemoryStream stream = new MemoryStream();
            img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

            XImage ximage = XImage.FromStream(stream);
            return ximage;
        }
        /// <summary>
        /// Same PNG round trip for a Bitmap, which is itself an Image.
        /// </summary>
        public XImage FromBitmapFunctie(System.Drawing.Bitmap bm)
        {
            System.Drawing.Image img = bm;
            MemoryStream stream = new MemoryStream();
            img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

            XImage ximage = XImage.FromStream(stream);
            return ximage;
        }

        /// <summary>
        /// Returns details of the bank named by an account number. A camp of "NumeBanca" asks for
        /// the bank name, and "Swift" asks for the SWIFT code.
        /// </summary>
        private string Banci(string camp, string cont, string banca)
        {
            string retur = "";
            // The three lists are parallel and filled in the same order, so one index gives the
            // short code, full name and SWIFT code of the same bank. Any entry added must go into
            // all three at the same position.
            ArrayList NBano = new ArrayList();
            ArrayList NSwifto = new ArrayList();

            ArrayList NBan = new ArrayList();
            NBano.Add("BANCA NATIONALA A ROMANIEI");
            NSwifto.Add("NBORROBU");
            NBan.Add("NBOR");
            NBano.Add("ABN AMRO BANK ROMANIA");
            NSwifto.Add("ABNAROBU");
            NBan.Add("ABNA");
            NBano.Add("ALPHA BANK ROMANIA SA");
            NSwifto.Add("BUCUROBU");
            NBan.Add("BUCU");
            NBano.Add("ANGLO ROMANIAN BANK LTD");
            NSwifto.Add("ARBLROBU");
            NBan.Add("ARBL");
            NBano.Add("ATE BANK ROMANIA SA");
            NSwifto.Add("MINDROBU");
            NBan.Add("MIND");
            NBano.Add("BANC POST SA");
            NSwifto.Add("BPOSROBU");
            NBan.Add("BPOS");
            NBano.Add("BANCA COMERCIALA CARPATICA SA");
            NSwifto.Add("CARPRO22");
            NBan.Add("CARP");
            NBano.Add("BANCA COMERCIALA ROMANA SA");
            NSwifto.Add("RNCBROBU");
            NBan.Add("RNCB");
            NBano.Add("BANCA CR FIRENZE ROMANIA SA");
            NSwifto.Add("DAROROBU");
            NBan.Add("DARO");
            NBano.Add("BANCA DI ROMA SPA ITALIA - SUCURSALA BUCURESTI");
            NSwifto.Add("BROMROBU");
            NBan.Add("BROM");
            NBano.Add("BANCA ITALO ROMENA SPA");
            NSwifto.Add("BITRROBU");
            NBan.Add("BITR");
            NBano.Add("BANCA ROMANA PENTRU DEZVOLTARE");
            NSwifto.Add("BRDEROBU");
            NBan.Add("BRDE");
            NBano.Add("BANCA ROMANEASCA SA");
            NSwifto.Add("BRMAROBU");
            NBan.Add("BRMA");
            NBano.Add("BANCA TRANSILVANIA SA");
            NSwifto.Add("BTRLRO22");
            NBan.Add("BTRL");
            NBano.Add("BANK LEUMI ROMANIA SA");
            NSwifto.Add("DAFBRO22");
            NBan.Add("DAFB");
            NBano.Add("BLOM BANK EGYPT SAE EGYPT -SUCURSALA ROMANIA");
            NSwifto.Add("MIRBROBU");
            NBan.Add("MIRB");
            NBano.Add("CASA DE ECONOMII SI CONSEMNATIUNI CEC SA");
            NSwifto.Add("CECEROBU");
            NBan.Add("CECE");
            NBano.Add("CITIBANK ROMANIA SA");
            NSwifto.Add("CITIROBU");
            NBan.Add("CITI");
            NBano.Add("CREDIT COOP CASA CENTRALA");
            NSwifto.Add("CRCOROBU");
            NBan.Add("CRCO");
            NBano.Add("CREDIT EUROPE BANK(ROMANIA) SA");
            NSwifto.Add("FNNBROBU");
            NBan.Add("FNNB");
            NBano.Add("EGNATIA BANK(ROMANIA) SA");
            NSwifto.Add("EGNAROBX");
            NBan.Add("EGNA");
            NBano.Add("EMPORIKI BANK - ROMANIA SA");
            NSwifto.Add("BSEAROBU");
            NBan.Add("BSEA");
            NBano.Add("EXIMBANK ROMANIA");
            NSwifto.Add("EXIMROBU");
            NBan.Add("EXIM");
            NBano.Add("GARANTIBANK INTERNATIONAL NV -SUCURSALA ROMANIA");
            NSwifto.Add("UGBIROBU");
            NBan.Add("UGBI");
            NBano.Add("HVB BANCA PENTRU LOCUINTE");
            NSwifto.Add("HVBLROBU");
            NBan.Add("HVBL");
            NBano.Add("ING BANK NV");
            NSwifto.Add("INGBROBU");
            NBan.Add("INGB");
            NBano.Add("LIBRA BANK SA");
            NSwifto.Add("BRELROBU");
            NBan.Add("BREL");
            NBano.Add("MKB ROMEXTERRA BANK SA");
            NSwifto.Add("CRDZROBU");
            NBan.Add("CRDZ");
            NBano.Add("OTP BANK ROMANIA SA");
            NSwifto.Add("BNRBROBU");
            NBan.Add("BNRB");
            NBano.Add("PIRAEUS BANK ROMANIA SA");
            NSwifto.Add("PIRBROBU");
            NBan.Add("PIRB");
            NBano.Add("PORSCHE BANK ROMANIA SA");
            NSwifto.Add("PORLROBU");
            NBan.Add("PORL");
            NBano.Add("PROCREDIT BANK");
            NSwifto.Add("MIROROBU");
            NBan.Add("MIRO");
            NBano.Add("RAIFFEISEN BANCA PT LOCUINTE SA");
            NSwifto.Add("RZBLROBU");
            NBan.Add("RZBL");
            NBano.Add("RAIFFEISEN BANK SA");
            NSwifto.Add("RZBRROBU");
            NBan.Add("RZBR");
            NBano.Add("ROMANIAN INTERNATIONAL BANK SA");
            NSwifto.Add("ROINROBU");
            NBan.Add("ROIN");
            NBano.Add("SANPAOLO IMI BANK ROMANIA SA");
            NSwifto.Add("WBANRO22");
            NBan.Add("WBAN");
            NBano.Add("TRANSFOND SA");
            NSwifto.Add("TRFDROBU");
            NBan.Add("TRFD");
            NBano.Add("TREZORERIA STATULUI");
            NSwifto.Add("TREZROBU");
            NBan.Add("TREZ");
            NBano.Add("UNICREDIT TIRIAC BANK SA");
            NSwifto.Add("BACXROBU");
            NBan.Add("BACX");
            NBano.Add("VOLKSBANK ROMANIA SA");
            NSwifto.Add("VBBUROBU");
            NBan.Add("VBBU");

            string an = "";
            // The account is upper-cased and stripped of spaces and dots. Only a 24-character
            // result yields a code: characters 5 to 8. For example, a 24-character account
            // beginning "ro12 abcd" gives the code ABCD.
            cont = cont.ToUpper().Replace(" ", "").Replace(".", "");
            if (cont.Length == 24)
                an = cont.Substring(4, 4);

            if (an.Length == 4)
            {
                for (int an_i = 0; an_i < NBan.Count; an_i++)
                {
                    if (NBan[an_i].ToString() == an)
                    {
                        if (camp == "NumeBanca")
                            retur = NBano[an_i].ToString();
                        else if (camp == "Swift")
                            retur = NSwifto[an_i].ToString();
                        // Pushing an_i to the end stops the search at the first match.
                        an_i = NBan.Count;
                    }
                }
            }

            // With no match, only the name request falls back to the banca argument. A SWIFT
            // request, or any other camp value, returns an empty string.
            if (retur == "")
            {
                if (camp == "NumeBanca")
                    retur = banca;
            }
            return retur;
        }

        /// <summary>
        /// Escapes text for XML content. The &amp; is replaced first so the ampersands brought in
        /// by the later entities are not escaped again. A null text makes Replace throw, and the
        /// catch returns it unchanged.
        /// </summary>
        private string SpecialCaractereXML(string text)
        {
            try
            {
                string newString = text.Replace("&", "&#38;")
                        .Replace("<", "&lt;")
                        .Replace(">", "&gt;")
                        .Replace("'", "&#39;");
                return newString;
            }
            catch
            {
                return text;
            }
        }

        /// <summary>
        /// Formats an amount with two decimals and a dot separator. Everything from the first space
        /// on is dropped, and the rest is parsed under the current culture. With a comma-decimal
        /// culture, "1234,5 X" parses to 1234.5, formats as "1234,50" and returns "1234.50". Null
        /// or unparsable input returns "0".
        /// </summary>
        private string NumarEngleza(string numar)
        {
            try
            {
                string retur = "";
                int i = numar.IndexOf(' ');
                if (i > 0)
                    numar = numar.Substring(0, i).Replace(" ", "");

                Decimal d = Convert.ToDecimal(numar);
                return d.ToString("0.00").Replace(",", ".");

            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Works like NumarEngleza but with six decimals, so "0,5" under a comma-decimal culture
        /// becomes "0.500000". Failures return "0".
        /// </summary>
        private string Numar6zecEngleza(string numar)
        {
            try
            {
                string retur = "";
                int i = numar.IndexOf(' ');
                if (i > 0)
                    numar = numar.Substring(0, i).Replace(" ", "");

                Decimal d = Convert.ToDecimal(numar);
                return d.ToString("0.000000").Replace(",", ".");

            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Adds two amounts and formats the sum like NumarEngleza. Only the first argument is cut
        /// at its first space. A part that fails to parse adds nothing, so "10,25 X" and "abc"
        /// under a comma-decimal culture give "10.25". The outer catch returns "0", for example
        /// when numar is null.
        /// </summary>
        private string SumaNumarEngleza(string numar, string numar2)
        {
            try
            {
                string retur = "";
                int i = numar.IndexOf(' ');
                if (i > 0)
                    numar = numar.Substring(0, i).Replace(" ", "");


                Decimal d = 0;
                try
                {
                    d = Convert.ToDecimal(numar);
                }
                catch { }

                Decimal suma = d;
                try
                {
                    suma = d + Convert.ToDecimal(numar2);
                }
                catch { }

                return suma.ToString("0.00").Replace(",", ".");

            }
            catch
            {
                return "0";
            }
        }
    }
}
