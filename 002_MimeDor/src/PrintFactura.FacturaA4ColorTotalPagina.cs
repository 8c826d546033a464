/*
 * Draws one A4 invoice page during a PrintDocument PrintPage event, and can add a receipt page
 * after the invoice. Each call draws the header: seller and buyer blocks, logo and background
 * images, and the series, number and date lines. It then draws the item table header, as many
 * Lista rows as fit above the footer band, and either page subtotals with HasMorePages set or the
 * final totals footer. State that carries across calls lives in fields: index is the Lista row to
 * resume from, pagina counts numbered pages, and Culoare counts copies for colour printing. When a
 * receipt series and number are set, the last invoice page parks index at Lista.Count and requests
 * one more page, which this same method draws as the receipt. Both the invoice end and the receipt
 * end reset pagina and index to zero for the next job.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Handler for one printed page. The print system calls it again while e.HasMorePages is
        /// set. It reads the row index, page counter and colour counter from fields and writes them
        /// back, so one document's pages must be drawn in order through this method.
        /// </summary>
        private void Pdoc22_PrintPageNew(object sender, PrintPageEventArgs e)
        {
            // Program.TiparireMono and AdaugaXML run at the start of every page, including
            // continuation and receipt pages, before anything is drawn on e.Graphics.
            Program.TiparireMono(sender, e);
            // Fonts used throughout: 9pt base text, 7pt small text for descriptions and
            // sub-captions, bold 9pt and 8pt for captions, 8pt for numeric cells, and bold 15pt
            // for document titles.
            Font fbaza = new Font("Arial", 9);
            Font fderepede = new Font("Arial", 7);
            Font fsusst = new Font("Arial", 9, FontStyle.Bold);
            Font fsusstmic = new Font("Arial", 8, FontStyle.Bold);
            Font fjo = new Font("Arial", 8);
            Font ftitlu = new Font("Arial", 15, FontStyle.Bold);
            Graphics g = e.Graphics;
            AdaugaXML(null);

            // blackBrush2 paints the discount column, its captions and its totals. It becomes gray
            // when DFe.Accize is "1", so that column stands apart from the values in black.
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush blackBrush2 = new SolidBrush(Color.Black);
            if (DFe.Accize == "1")
                blackBrush2 = new SolidBrush(Color.Gray);

            // blackPen draws every table rule. In colour mode it is replaced by a colour that
            // marks which copy is being printed.
            Pen blackPen = new Pen(blackBrush, 1);
            Pen blackPen2 = new Pen(blackBrush, 2);
            // Copy colour cycle: Culoare 0 or 1 gives blue, then (Culoare - 1) % 3 maps 2, 3, 4, 5
            // to red, green, blue, red. Culoare rises once per page here. Paths that end a page
            // but not the document step it back, so every page of one copy keeps the same colour
            // and the next print call moves to the next colour.
            if (DFe.PrintCol == "1")
            {
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                    blackPen = new Pen(new SolidBrush(Color.Blue), 1);
                else
                    if ((Culoare - 1) % 3 == 1)
                    blackPen = new Pen(new SolidBrush(Color.Red), 1);
                else
                        if ((Culoare - 1) % 3 == 2)
                    blackPen = new Pen(new SolidBrush(Color.Green), 1);
                Culoare++;
            }

            // The sf2 formats wrap text inside the rectangle and use LineLimit, so only whole
            // lines are shown, with an ellipsis when text is trimmed. The l, r and c suffixes set
            // horizontal alignment; sf2lc and sf2c also centre vertically.
            StringFormat sf2l = new StringFormat();
            sf2l.Trimming = StringTrimming.EllipsisCharacter;
            sf2l.FormatFlags = StringFormatFlags.LineLimit;
            sf2l.Alignment = StringAlignment.Near;
            sf2l.LineAlignment = StringAlignment.Near;

            StringFormat sf2r = new StringFormat();
            sf2r.Trimming = StringTrimming.EllipsisCharacter;
            sf2r.FormatFlags = StringFormatFlags.LineLimit;
            sf2r.Alignment = StringAlignment.Far;
            sf2r.LineAlignment = StringAlignment.Near;

            StringFormat sf2lc = new StringFormat();
            sf2lc.Trimming = StringTrimming.EllipsisCharacter;
            sf2lc.FormatFlags = StringFormatFlags.LineLimit;
            sf2lc.Alignment = StringAlignment.Near;
            sf2lc.LineAlignment = StringAlignment.Center;

            StringFormat sf2c = new StringFormat();
            sf2c.Trimming = StringTrimming.EllipsisCharacter;
            sf2c.FormatFlags = StringFormatFlags.LineLimit;
            sf2c.Alignment = StringAlignment.Center;
            sf2c.LineAlignment = StringAlignment.Center;

            // The sf22 variants lay text out vertically through DirectionVertical, with near,
            // centre and far alignment.
            StringFormat sf22l = new StringFormat();
            sf22l.Trimming = StringTrimming.EllipsisCharacter;
            sf22l.FormatFlags = StringFormatFlags.DirectionVertical;
            sf22l.Alignment = StringAlignment.Near;
            sf22l.LineAlignment = StringAlignment.Center;

            StringFormat sf22c = new StringFormat();
            sf22c.Trimming = StringTrimming.EllipsisCharacter;
            sf22c.FormatFlags = StringFormatFlags.DirectionVertical;
            sf22c.Alignment = StringAlignment.Center;
            sf22c.LineAlignment = StringAlignment.Center;

            StringFormat sf22r = new StringFormat();
            sf22r.Trimming = StringTrimming.EllipsisCharacter;
            sf22r.FormatFlags = StringFormatFlags.DirectionVertical;
            sf22r.Alignment = StringAlignment.Far;
            sf22r.LineAlignment = StringAlignment.Center;

            // sf3l anchors text to the bottom-left of its rectangle, so the observations end just
            // above the footer band. sf3r right-aligns and centres vertically; the TOTAL captions
            // of the delegate footer layout use it.
            StringFormat sf3l = new StringFormat();
            sf3l.Trimming = StringTrimming.EllipsisCharacter;
            sf3l.FormatFlags = StringFormatFlags.LineLimit;
            sf3l.Alignment = StringAlignment.Near;
            sf3l.LineAlignment = StringAlignment.Far;

            StringFormat sf3r = new StringFormat();
            sf3r.Trimming = StringTrimming.EllipsisCharacter;
            sf3r.FormatFlags = StringFormatFlags.LineLimit;
            sf3r.Alignment = StringAlignment.Far;
            sf3r.LineAlignment = StringAlignment.Center;

            // Every shaded band (header strips, alternate item rows, footer) uses the colour named
            // by DFe.CulFactura, resolved through Color.FromName.
            Brush c_Fill = new SolidBrush(Color.FromName(DFe.CulFactura));
            // A one-element array reused by every FillRectangles call; its rectangle is
            // overwritten before each fill.
            Rectangle[] ri = new Rectangle[1];


            // Receipt branch. It draws only when both receipt series and number are set and index
            // equals Lista.Count, the value the last invoice page stores before requesting one
            // more page.
            if (NumarChit != "" && SerieChit != "") //printare chit
            {
                if (index == Lista.Count)
                {
                    // The amount received comes from column 2 of the last Lista row, with anything
                    // after the first space dropped; "150.00 xyz" parses as 150.00. A missing row
                    // or unparsable text leaves total at 0 through the empty catch.
                    decimal total = 0;
                    try
                    {
                        string st = ((ArrayList)Lista[Lista.Count - 1])[2].ToString();
                        int sp = st.IndexOf(' ');
                        if (sp > 0)
                        {
                            st = st.Substring(0, sp);
                        }
                        total = Convert.ToDecimal(st);
                    }
                    catch { }

                    // Shaded strip from y 200 to 220, behind the bottom line of the receipt that
                    // holds the delivery person and the stamp caption.
                    ri[0] = new Rectangle(40, 200, 710, 20);
                    g.FillRectangles(c_Fill, ri);
                    try
                    {
                        // The image folder is the working directory, unless conect.txt exists
                        // there; then its first line, with "date.mid" removed, becomes the base
                        // path. An empty file keeps the working directory. Invoice pages repeat
                        // the same lookup.
                        string filel = Directory.GetCurrentDirectory() + "/";
                        if (File.Exists(filel + "\\conect.txt"))//caz fisier
                        {
                            StreamReader sr = new StreamReader(filel + "\\conect.txt");
                            string sirl = sr.ReadLine();
                            if (sirl != null)
                            {
                                filel = sirl.Replace("date.mid", "");
                            }                           
                            sr.Close();
                        }
                        // Stamp image File/st_<IdFirma>.jpg is drawn at its own pixel size near
                        // the top right when PrintStA4 is "0" or "1". Any file or image error is
                        // swallowed, so the receipt still prints without it.
                        if (File.Exists(filel + "File/st_" + DFe.IdFirma + ".jpg"))
                        {
                            if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                            {
                                Image imagine = Image.FromFile(filel + "File/st_" + DFe.IdFirma + ".jpg");
                                g.DrawImage(imagine, 560, 97, imagine.Width, imagine.Height);
                            }
                        }
                    }
                    catch { }

                    Criptare cis = new Criptare();
                    // Copy label "Ex n": Culoare was already raised for this page, so it is
                    // stepped back to get the colour number used for blackPen (1 blue, 2 red, 3
                    // green) and then restored. Example: Culoare 3 on entry chose green and became
                    // 4; here it drops to 3, giving cul 3.
                    if (DFe.PrintCol == "1")
                    {
                        Culoare--;
                        int cul = 1;
                        if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                            cul = 1;
                        else
                            if ((Culoare - 1) % 3 == 1)
                            cul = 2;
                        else
                                if ((Culoare - 1) % 3 == 2)
                            cul = 3;
                        g.DrawString("Ex " + cul.ToString(), fderepede, blackBrush, new Rectangle(40, 15, 70, 15), sf2lc);
                        Culoare++;
                    }
                    // Header band from y 30 to 90 with rules above and below it, plus rules
                    // framing the bottom strip at 200 and 220.
                    ri[0] = new Rectangle(40, 30, 710, 60);
                    g.FillRectangles(c_Fill, ri);
                    g.DrawLine(blackPen, 40, 30, 750, 30);
                    g.DrawLine(blackPen, 40, 90, 750, 90);
                    g.DrawLine(blackPen, 40, 200, 750, 200);
                    g.DrawLine(blackPen, 40, 220, 750, 220);
                    // dx is the width of the receipt title in the 15pt font. The seller name and
                    // details boxes narrow to 700 - dx and the title box sits to their right.
                    // Example: dx 300 gives 400-wide seller boxes and a title box from x 420, 320
                    // wide.
                    int dx = Convert.ToInt32(g.MeasureString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), ftitlu).Width);
                    g.DrawString(DFe.NumeFirma, fsusst, blackBrush, new Rectangle(40, 30, 700 - dx, 20), sf2l);
                    // Seller identification in two lines: registration data first, then head
                    // office and county.
                    string aici = "C.I.F. : " + DFe.Cod + " Nr reg com : " + DFe.Reg + " Capital Social : " + DFe.Capital + "\nSediul : " + DFe.Sediul + " " + DFe.Judet;
                    g.DrawString(aici, fjo, blackBrush, new Rectangle(40, 50, 700 - dx, 40), sf2l);
                    g.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), ftitlu, blackBrush, new Rectangle(740 - dx - 20, 40, dx + 20, 20), sf2r);
                    // DataC prints as day - month - year.
                    g.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), fjo, blackBrush, new Rectangle(500, 70, 240, 20), sf2r);


                    // The sentence names the customer with its codes and address. It renders the
                    // amount twice, first through cis.transf and then through TransfSuma, with the
                    // currency between them. The invoice number is left-padded with zeros to
                    // DFe.NrC digits; NrC 5 and "42" give "00042".
                    aici = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + cis.transf(total) + " " + DFe.Mon + " " + TransfSuma(total, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
                    g.DrawString(aici, fbaza, blackBrush, new Rectangle(40, 120, 700, 80), sf2l);

                    // The person line appears only when UserL holds non-space characters and PersL
                    // is not "0", and PersL itself is the label. The stamp caption shares the same
                    // strip, right-aligned.
                    if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                        g.DrawString(DFe.PersL + " : " + UserL, fbaza, blackBrush, new Rectangle(40, 200, 700, 20), sf2l);
                    if (DFe.StampSemn == "DA")
                        g.DrawString("Stampila si semnatura", fbaza, blackBrush, new Rectangle(40, 200, 700, 20), sf2r);

                    // The receipt ends the job: the counters reset and HasMorePages stays false.
                    // After CB.Load(6), a CB.PC of 1 draws the barcode from the same total text.
                    pagina = index = 0;
                    CB.Load(6);
                    if (CB.PC == 1)
                    {
                        PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
                    }
                    return;
                }
            }
            // Invoice page: the footer band from y 986 to 1046 is shaded first, so images and text
            // drawn later sit on top of it.
            ri[0] = new Rectangle(40, 986, 710, 60);
            g.FillRectangles(c_Fill, ri);
            // dy is a vertical offset: 0 for the header block, 30 from the table header on, and
            // 510 for the footer totals, where 476 + 510 lands on the footer line at 986.
            int dy = 0;
            bool ee = false;
            try
            {
                // Same base-folder lookup as on the receipt. An error anywhere in this try skips
                // that image and every image after it, while the text of the page still prints.
                string filel = Directory.GetCurrentDirectory() + "/";
                if (File.Exists(filel + "\\conect.txt"))//caz fisier
                {
                    StreamReader sr = new StreamReader(filel + "\\conect.txt");
                    string sirl = sr.ReadLine();
                    if (sirl != null)
                    {
                        filel = sirl.Replace("date.mid", "");
                    }                    
                    sr.Close();
                }
                // Full-page background File/f2__<IdFirma>.jpg is stretched to the paper size from
                // the page settings and drawn from the page origin before any text.
                if (File.Exists(filel + "File/f2__" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image image = System.Drawing.Image.FromFile(filel + "File/f2__" + DFe.IdFirma + ".jpg");
                        // PaperSize is in hundredths of an inch and is passed as the bitmap's
                        // pixel size. Both the stretched copy and the source image are disposed
                        // right after drawing.
                        Bitmap bm = new Bitmap(image, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);

                        g.DrawImage(bm, 0, 0);
                        image.Dispose();
                        bm.Dispose();
                    }
                }
                // The logo named by DFe.Sigla is fitted into 270 by 100 keeping its aspect ratio:
                // the width is capped at 270 first, then the height at 100. Example: 540 x 300
                // becomes 270 x 150, then 180 x 100.
                if (File.Exists(filel + "File/" + DFe.Sigla))
                {
                    Image imageD = System.Drawing.Image.FromFile(filel + "File/" + DFe.Sigla);
                    if (imageD.Width > 270)
                    {
                        // GetThumbnailImage needs an abort callback; Err is passed as that
                        // callback.
                        imageD = imageD.GetThumbnailImage(270, 270 * imageD.Height / imageD.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (imageD.Height > 100)
                    {
                        imageD = imageD.GetThumbnailImage(100 * imageD.Width / imageD.Height, 100, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }

                    // The logo is centred vertically in the 100-pixel band that starts at y 180; a
                    // logo 60 high starts at y 200.
                    g.DrawImage(imageD, new Rectangle(40, (180 + (100 - imageD.Height) / 2), imageD.Width, imageD.Height));
                    imageD.Dispose();
                    ee = true;
                }
                // File/f2_<IdFirma>.jpg is stretched to 682 x 577 at (40, 387), the item area of
                // the table, so the rows print over it.
                if (File.Exists(filel + "File/f2_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image image = System.Drawing.Image.FromFile(filel + "File/f2_" + DFe.IdFirma + ".jpg");
                        Bitmap bm = new Bitmap(image, 682, 577);

                        g.DrawImage(bm, 40, 387);
                        image.Dispose();
                        bm.Dispose();
                    }
                }

                // Stamp image at the top-left of the footer band at its own size; dy is still 0
                // here.
                if (File.Exists(filel + "File/st_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                    {
                        Image image = System.Drawing.Image.FromFile(filel + "File/st_" + DFe.IdFirma + ".jpg");
                        g.DrawImage(image, 40, 986 + dy, image.Width, image.Height);
                        image.Dispose();
                    }
                }
            }
            catch { }
            // Copy label in colour mode, using the same step-back-and-restore of Culoare as on the
            // receipt, printed at the bottom left at y 1098.
            if (DFe.PrintCol == "1")
            {
                Culoare--;
                int cul = 1;
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                    cul = 1;
                else
                    if ((Culoare - 1) % 3 == 1)
                    cul = 2;
                else
                        if ((Culoare - 1) % 3 == 2)
                    cul = 3;
                g.DrawString("Ex " + cul.ToString(), fderepede, blackBrush, new Rectangle(40, 38 + dy + 1060, 735, 20), sf2lc);
                Culoare++;
            }
            // The web address text at the bottom right is skipped when the flag tested here is
            // "1".
            if (DFe.FaraQuadatix != "1")
                g.DrawString("www.quadatix.example", fderepede, blackBrush, new Rectangle(20, 38 + dy + 1060, 735, 20), sf2r);
            // When DFc.ObsSub is "A", a large gray 30pt caption is stamped across the middle of
            // the item area.
            if (DFc.ObsSub == "A")
            {
                Font fmo1 = new Font("Arial", 30, FontStyle.Bold);
                SolidBrush blueBrush1 = new SolidBrush(Color.Gray);
                g.DrawString(FacturaExterna("A N U L A T"), fmo1, blueBrush1, new Rectangle(60, 700 + dy, 750, 80), sf2c);
            }

            // Seller block s: registration data, head office, county, the account text from
            // AfiseazaCont and share capital. Obs1 and Obs2 follow on their own lines only when
            // non-empty.
            string asd = AfiseazaCont();
            string s = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("   Nr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("   Judet : ") + DFe.Judet + asd + FacturaExterna("\nCapital Social : ") + DFe.Capital;
            if (DFe.Obs1.Length > 0) s += "\n" + DFe.Obs1;
            if (DFe.Obs2.Length > 0) s += "\n" + DFe.Obs2;
            // Buyer block s1. Its identity labels depend on DFe.P: "PJ" prints CIF and
            // registration labels, any other value prints CNP and C.I. labels for the same two DFc
            // fields.
            string s1 = FacturaExterna("Cumparator : ") + DFc.NumeFirma;

            if (DFe.P == "PJ")
            {
                s1 += FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("   Nr ord reg com : ") + DFc.Reg;
            }
            else
            {
                s1 += FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("   C.I. : ") + DFc.Reg;
            }
            // Address, account, bank and DFc.Obs3 complete the buyer block.
            s1 += FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("   Judet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);
            g.DrawString(DFe.NumeFirma.ToString(), fsusst, blackBrush, new Rectangle(40, 20 + dy, 700, 20), sf2l);
            // One font serves both blocks. It starts at 9pt and shrinks by 0.25pt while the seller
            // text, wrapped at 360 pixels, is taller than 250; it stops at 6pt after at most 12
            // steps. Only the seller text is measured, so the buyer block takes that size whatever
            // its own length.
            float size = (float)Convert.ToDouble("9");
            Font f = new Font("Arial", size);
            while (g.MeasureString(s, f, 360).Height > 250 && size > 6)
            {
                size -= ((float)Convert.ToDouble(1)) / ((float)Convert.ToDouble(4));
                try
                {
                    f = new Font("Arial", size);
                }
                catch { }
            }

            // Seller details start under the company name at y 36; buyer details fill the right
            // column from y 20.
            g.DrawString(s, f, blackBrush, new Rectangle(40, 36 + dy, 360, 250), sf2l);
            g.DrawString(s1, f, blackBrush, new Rectangle(420, 20 + dy, 330, 250), sf2l);

            // Series, number and date lines. With an empty Lista only the captions print, without
            // values.
            if (Lista.Count != 0)
            {
                g.DrawString(FacturaExterna("SERIA :") + SerieFac, fsusst, blackBrush, new Rectangle(490, 180, 260, 17), sf2r);
                // The number caption comes from DFe.Titlu: an exact "AVIZ DE INSOTIRE A MARFII"
                // first, then any title containing FACTURA in any case, otherwise a plain "NR.".
                // The number is left-padded with zeros to DFe.NrC digits.
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), fsusst, blackBrush, new Rectangle(490, 197, 260, 17), sf2r);
                else
                    if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), fsusst, blackBrush, new Rectangle(490, 197, 260, 17), sf2r);
                else
                    g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), fsusst, blackBrush, new Rectangle(490, 197, 260, 17), sf2r);
                // With OraFacturii "DA" the time is appended and the box starts 50 pixels further
                // left to fit it.
                if (DFe.OraFacturii == "DA")
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), fsusst, blackBrush, new Rectangle(440, 214, 310, 17), sf2r);
                else
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), fsusst, blackBrush, new Rectangle(490, 214, 260, 17), sf2r);
            }
            else
            {
                g.DrawString(FacturaExterna("SERIA  :  "), fsusst, blackBrush, new Rectangle(490, 180, 260, 17), sf2r);
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    g.DrawString(FacturaExterna("NR. AVIZ  :  "), fsusst, blackBrush, new Rectangle(490, 197, 260, 17), sf2r);
                else
                    if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    g.DrawString(FacturaExterna("NR. FACTURII  :  "), fsusst, blackBrush, new Rectangle(490, 197, 260, 17), sf2r);
                else
                    g.DrawString(FacturaExterna("NR.  :  "), fsusst, blackBrush, new Rectangle(490, 197, 260, 17), sf2r);
                if (DFe.OraFacturii == "DA")
                    g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), fsusst, blackBrush, new Rectangle(490, 214, 260, 17), sf2r);
                else
                    g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), fsusst, blackBrush, new Rectangle(490, 214, 260, 17), sf2r);
            }
            // The due date prints when DFe.NrZileSc is not -1. The payment mode prints one line
            // lower when ModPl is "1" and DFc.MP is not empty.
            if (DFe.NrZileSc != -1)
            {
                g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fbaza, blackBrush, new Rectangle(490, 214 + 17, 260, 17), sf2r);
            }
            if (DFe.ModPl == "1")
            {
                if (DFc.MP.ToString() != "")
                    g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fbaza, blackBrush, new Rectangle(490, 214 + 17 + 17, 260, 17), sf2r);
            }

            g.DrawString(FacturaExterna(DFe.Titlu), ftitlu, blackBrush, new Rectangle(40, 285, 697, 30), sf2l);

            // From here the table moves 30 pixels down. The VAT rate and exchange-rate text sits
            // right-aligned at y 290, the header band spans 309 to 386, and item rows start at
            // 386.
            dy = 30;
            g.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "     " + GetCurs(Lista), fsusst, blackBrush, new Rectangle(40, 260 + dy, 710, 30), sf2r);

            ri[0] = new Rectangle(40, 279 + dy, 710, 77);
            g.FillRectangles(c_Fill, ri);
            // dec1 is read from column 11 of the last Lista row, the value shown in the discount
            // total cell. Text with a suffix after a space is parsed from the part before it, and
            // any failure leaves 0. A nonzero dec1 switches header, rows and totals to the layouts
            // with a discount column.
            decimal dec1 = 0;
            try
            {
                dec1 = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
            }
            catch
            {
                try
                {
                    if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            dec1 = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
                        }
                        catch { }
                    }
                }
                catch { }
            }
            // Header rules: top of the band, under the caption area at +65, and under the
            // column-number strip at +77.
            g.DrawLine(blackPen, 40, 279 + dy, 750, 279 + dy);
            g.DrawLine(blackPen, 40, 279 + dy + 65, 750, 279 + dy + 65);
            g.DrawLine(blackPen, 40, 279 + dy + 77, 750, 279 + dy + 77);
            // Each column gets its caption in the 65-pixel area and its number in the 12-pixel
            // strip below.
            g.DrawString("0", fderepede, blackBrush, new Rectangle(40, 279 + 65 + dy, 30, 12), sf2c);
            g.DrawString(FacturaExterna("Nr. crt."), fsusstmic, blackBrush, new Rectangle(40, 279 + dy, 30, 65), sf2c);
            g.DrawString("1", fderepede, blackBrush, new Rectangle(70, 279 + 65 + dy, 283, 12), sf2c);
            g.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), fsusstmic, blackBrush, new Rectangle(70, 279 + dy, 283, 65), sf2c);
            g.DrawString("2", fderepede, blackBrush, new Rectangle(353, 279 + 65 + dy, 50, 12), sf2c);
            g.DrawString(FacturaExterna("U.M."), fsusstmic, blackBrush, new Rectangle(353, 279 + dy, 50, 65), sf2c);
            g.DrawString("3", fderepede, blackBrush, new Rectangle(403, 279 + 65 + dy, 50, 12), sf2c);
            // Row number, description, unit and quantity are common to every layout; the price
            // columns after them depend on VAT status and dec1.
            g.DrawString(FacturaExterna("Cant"), fsusstmic, blackBrush, new Rectangle(403, 279 + dy, 50, 65), sf2c);
            // Without VAT there are only price, value and discount columns. The discount header is
            // drawn only when dec1 is nonzero, matching the three-column layout of the row cells;
            // otherwise price and value use two wide columns.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (dec1 != 0)
                {
                    g.DrawString("4", fderepede, blackBrush, new Rectangle(453, 279 + 65 + dy, 100, 12), sf2c);
                    g.DrawString(FacturaExterna("Pret unitar"), fsusstmic, blackBrush, new Rectangle(453, 279 + dy, 100, 25), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(453, 279 + 45 + dy, 100, 20), sf2c);
                    g.DrawString("5", fderepede, blackBrush, new Rectangle(553, 279 + 65 + dy, 100, 12), sf2c);
                    g.DrawString(FacturaExterna("Valoarea"), fsusstmic, blackBrush, new Rectangle(553, 279 + dy, 100, 45), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(553, 279 + 45 + dy, 100, 20), sf2c);
                    // The discount caption and its number use blackBrush2, so they turn gray
                    // together with the discount cells when Accize is "1".
                    g.DrawString("6", fderepede, blackBrush2, new Rectangle(653, 279 + 65 + dy, 97, 12), sf2c);
                    g.DrawString(FacturaExterna("Discount"), fsusstmic, blackBrush2, new Rectangle(653, 279 + dy, 97, 45), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush2, new Rectangle(653, 279 + 45 + dy, 97, 20), sf2c);
                }
                else
                {
                    g.DrawString("4", fderepede, blackBrush, new Rectangle(453, 279 + 65 + dy, 148, 12), sf2c);
                    g.DrawString(FacturaExterna("Pret unitar"), fsusstmic, blackBrush, new Rectangle(453, 279 + dy, 148, 25), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(453, 279 + 45 + dy, 148, 20), sf2c);
                    g.DrawString("5", fderepede, blackBrush, new Rectangle(601, 279 + 65 + dy, 149, 12), sf2c);
                    g.DrawString(FacturaExterna("Valoarea"), fsusstmic, blackBrush, new Rectangle(601, 279 + dy, 149, 45), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(601, 279 + 45 + dy, 149, 20), sf2c);
                }
            }
            else
            {
                // VAT layouts. With discount: price 453-538, value 538-618, VAT 618-698, discount
                // 698-750. Without discount: price, value and VAT are about 100 wide each, ending
                // at 750. The row cells and totals below reuse the same x ranges.
                if (dec1 != 0)
                {
                    g.DrawString("4", fderepede, blackBrush, new Rectangle(453, 279 + 65 + dy, 85, 12), sf2c);
                    g.DrawString(FacturaExterna("Pret unitar"), fsusstmic, blackBrush, new Rectangle(453, 279 + dy, 85, 25), sf2c);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), fsusstmic, blackBrush, new Rectangle(453, 279 + 20 + dy, 85, 20), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(453, 279 + 45 + dy, 85, 20), sf2c);
                    g.DrawString("5", fderepede, blackBrush, new Rectangle(538, 279 + 65 + dy, 80, 12), sf2c);
                    g.DrawString(FacturaExterna("Valoarea"), fsusstmic, blackBrush, new Rectangle(538, 279 + dy, 80, 45), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(538, 279 + 45 + dy, 80, 20), sf2c);
                    g.DrawString("6", fderepede, blackBrush, new Rectangle(618, 279 + 65 + dy, 80, 12), sf2c);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), fsusstmic, blackBrush, new Rectangle(618, 279 + dy, 80, 45), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(618, 279 + 45 + dy, 80, 20), sf2c);
                    g.DrawString("7", fderepede, blackBrush2, new Rectangle(698, 279 + 65 + dy, 52, 12), sf2c);
                    g.DrawString(FacturaExterna("Dis count"), fsusstmic, blackBrush2, new Rectangle(698, 279 + dy, 52, 45), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush2, new Rectangle(698, 279 + 45 + dy, 52, 20), sf2c);
                }
                else
                {
                    g.DrawString("4", fderepede, blackBrush, new Rectangle(453, 279 + 65 + dy, 100, 12), sf2c);
                    g.DrawString(FacturaExterna("Pret unitar"), fsusstmic, blackBrush, new Rectangle(453, 279 + dy, 100, 25), sf2c);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), fsusstmic, blackBrush, new Rectangle(453, 279 + 20 + dy, 100, 20), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(453, 279 + 45 + dy, 100, 20), sf2c);
                    g.DrawString("5", fderepede, blackBrush, new Rectangle(553, 279 + 65 + dy, 100, 12), sf2c);
                    g.DrawString(FacturaExterna("Valoarea"), fsusstmic, blackBrush, new Rectangle(553, 279 + dy, 100, 45), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(553, 279 + 45 + dy, 100, 20), sf2c);
                    g.DrawString("6", fderepede, blackBrush, new Rectangle(653, 279 + 65 + dy, 97, 12), sf2c);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), fsusstmic, blackBrush, new Rectangle(653, 279 + dy, 97, 45), sf2c);
                    g.DrawString("-" + DFe.Mon + "-", fsusstmic, blackBrush, new Rectangle(653, 279 + 45 + dy, 97, 20), sf2c);
                }
            }


            // rdsmax holds the lines reserved for observations. axps stays true until a VAT-layout
            // row on this page prints a price instead of a dash. num_pag comes from NumarPagini
            // with the small and numeric fonts and the argument 30.
            int rdsmax = 0;
            bool axps = true;
            int num_pag = NumarPagini(g, fderepede, fjo, 30);


            // Per-page running sums of value, VAT and discount (ac). They are added to only when
            // num_pag is above 1 and are printed as page subtotals at a break.
            decimal sum = 0;
            int numar_randuri = 0;
            // Observation lines are measured at width 710, the width of the box they are drawn in
            // later.
            if (DFe.ObservatiiFactura == "1")
                rdsmax = NumarRanduri(g, fderepede, DFe.ObsSub, 710, 20);
            decimal tva = 0;
            decimal ac = 0;
            // The loop starts at index, so a continuation page begins with the row that did not
            // fit on the previous page.
            for (int j = index; j < Lista.Count - 2; j++)//-2 TVA si valoare
            {
                // Row height in 20-pixel lines is the larger of two counts: the description built
                // by GetProdus, wrapped at 280, and the VAT cell (column 6), wrapped at 97.
                int lb1 = NumarRanduri(g, fderepede, GetProdus(((ArrayList)Lista[j])[0].ToString(), ((ArrayList)Lista[j])[1].ToString(),
                ((ArrayList)Lista[j])[7].ToString(), ((ArrayList)Lista[j])[13].ToString(),
                 ((ArrayList)Lista[j])[3].ToString(), ((ArrayList)Lista[j])[5].ToString(), ((ArrayList)Lista[j])[6].ToString())
                                   , 280, 20);
                int lb2 = NumarRanduri(g, fjo, ((ArrayList)Lista[j])[6].ToString(), 97, 20);
                int reszp = 0;

                // Only the last item row (Lista.Count - 3) also reserves the observation lines, so
                // that row and the observations stay on one page.
                if (j == Lista.Count - 3)
                {
                    reszp = rdsmax;
                }
                // Page break test: rows start at 386 and must end by the footer line at 986, which
                // leaves 600 pixels or 30 lines. Example: with 28 lines used, a 3-line row needs
                // 386 + 560 + 60 = 1006 > 986, so it moves to the next page.
                if (356 + 20 * numar_randuri + dy + 20 * (Math.Max(lb1, lb2) + reszp) > 986)
                {
                    // Break: index keeps this row for the next call, the page subtotals and
                    // "Pagina n/m" print at the bottom, and Culoare steps back so the continuation
                    // page keeps this copy's colour. No totals footer is drawn on this page.
                    index = j;
                    pagina++;
                    if (DFe.Accize == "1")
                        g.DrawString("Total  Valoare/pagina : " + sum.ToString() + "     TVA : " + tva.ToString() + "     Accize : " + ac.ToString(), fbaza, blackBrush, new Rectangle(20, 1043, 735, 20), sf2r);
                    else
                        g.DrawString("Total  Valoare/pagina : " + sum.ToString() + "     TVA : " + tva.ToString() + "     Discount : " + ac.ToString(), fbaza, blackBrush, new Rectangle(20, 1043, 735, 20), sf2r);
                    // The page total is value plus VAT minus discount. Example: sum 100, tva 19
                    // and ac 5 print 114.
                    sum += tva - ac;
                    g.DrawString("Total pagina : " + sum.ToString(), fbaza, blackBrush, new Rectangle(20, 1063, 735, 20), sf2r);
                    g.DrawString("Pagina " + pagina.ToString() + "/" + num_pag.ToString(), fbaza, blackBrush, new Rectangle(20, 1083, 735, 20), sf2r);
                    e.HasMorePages = true;
                    Culoare--;
                    return;
                }
                // Alternate shading follows the parity of the Lista index j, not the row position
                // on the page, so odd-indexed items are shaded on every page.
                if (j % 2 == 1)
                {
                    ri[0] = new Rectangle(40, 356 + 20 * numar_randuri + dy, 710, 20 * Math.Max(lb1, lb2));
                    g.FillRectangles(c_Fill, ri);
                }
                // Every cell shares the row height 20 * max(lb1, lb2). The description starts 3
                // pixels right of its column edge.
                g.DrawString(((ArrayList)Lista[j])[0].ToString(), fbaza, blackBrush, new Rectangle(40, 356 + 20 * numar_randuri + dy, 30, 20 * Math.Max(lb1, lb2)), sf2c);
                g.DrawString(GetProdus(((ArrayList)Lista[j])[0].ToString(), ((ArrayList)Lista[j])[1].ToString(),
                    ((ArrayList)Lista[j])[7].ToString(), ((ArrayList)Lista[j])[13].ToString(),
                     ((ArrayList)Lista[j])[3].ToString(), ((ArrayList)Lista[j])[5].ToString(), ((ArrayList)Lista[j])[6].ToString()), fderepede, blackBrush, new Rectangle(73, 356 + 20 * numar_randuri + dy, 280, 20 * Math.Max(lb1, lb2)), sf2lc);
                g.DrawString(((ArrayList)Lista[j])[2].ToString(), fbaza, blackBrush, new Rectangle(353, 356 + 20 * numar_randuri + dy, 50, 20 * Math.Max(lb1, lb2)), sf2c);
                // Quantity text of 6 or more characters switches to the 7pt font in a 60-wide box
                // starting 5 pixels earlier, reaching slightly into the neighbouring columns.
                if (((ArrayList)Lista[j])[3].ToString().Length >= 6)
                {
                    g.DrawString(((ArrayList)Lista[j])[3].ToString(), fderepede, blackBrush, new Rectangle(398, 356 + 20 * numar_randuri + dy, 60, 20 * Math.Max(lb1, lb2)), sf2c);
                }
                else
                    g.DrawString(((ArrayList)Lista[j])[3].ToString(), fbaza, blackBrush, new Rectangle(403, 356 + 20 * numar_randuri + dy, 50, 20 * Math.Max(lb1, lb2)), sf2c);
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (dec1 != 0)
                    {
                        // Non-VAT row cells: unit price (column 4), value (column 5) and, in the
                        // discount layout, discount (column 11) in blackBrush2.
                        g.DrawString(((ArrayList)Lista[j])[4].ToString(), fjo, blackBrush, new Rectangle(453, 356 + 20 * numar_randuri + dy, 100, 20 * Math.Max(lb1, lb2)), sf2c);
                        g.DrawString(((ArrayList)Lista[j])[5].ToString(), fjo, blackBrush, new Rectangle(553, 356 + 20 * numar_randuri + dy, 100, 20 * Math.Max(lb1, lb2)), sf2c);
                        g.DrawString(((ArrayList)Lista[j])[11].ToString(), fjo, blackBrush2, new Rectangle(653, 356 + 20 * numar_randuri + dy, 97, 20 * Math.Max(lb1, lb2)), sf2c);
                        // Only rows with a non-empty column 1 are summed. A parse error is
                        // swallowed and skips the rest of that row's sums.
                        if (num_pag > 1 && ((ArrayList)Lista[j])[1].ToString().Length > 0)
                        {
                            try
                            {
                                sum += Convert.ToDecimal(((ArrayList)Lista[j])[5].ToString());
                                ac += Convert.ToDecimal(((ArrayList)Lista[j])[11].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        g.DrawString(((ArrayList)Lista[j])[4].ToString(), fjo, blackBrush, new Rectangle(453, 356 + 20 * numar_randuri + dy, 148, 20 * Math.Max(lb1, lb2)), sf2c);
                        g.DrawString(((ArrayList)Lista[j])[5].ToString(), fjo, blackBrush, new Rectangle(601, 356 + 20 * numar_randuri + dy, 149, 20 * Math.Max(lb1, lb2)), sf2c);
                        if (num_pag > 1 && ((ArrayList)Lista[j])[1].ToString().Length > 0)
                        {
                            try
                            {
                                sum += Convert.ToDecimal(((ArrayList)Lista[j])[5].ToString());
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    if (dec1 != 0)
                    {
                        // INCLUS in the VAT cell, in any case, replaces the unit price with a
                        // dash. Any other value prints the price and clears axps, which later
                        // decides whether the total VAT reads Inclus.
                        if (((ArrayList)Lista[j])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", fjo, blackBrush, new Rectangle(453, 356 + 20 * numar_randuri + dy, 85, 20 * Math.Max(lb1, lb2)), sf2c);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[j])[4].ToString(), fjo, blackBrush, new Rectangle(453, 356 + 20 * numar_randuri + dy, 85, 20 * Math.Max(lb1, lb2)), sf2c);
                            axps = false;
                        }
                        g.DrawString(((ArrayList)Lista[j])[5].ToString(), fjo, blackBrush, new Rectangle(538, 356 + 20 * numar_randuri + dy, 80, 20 * Math.Max(lb1, lb2)), sf2c);
                        // In this layout the VAT and discount cells pass through FacturaExterna,
                        // as the captions do.
                        g.DrawString(FacturaExterna(((ArrayList)Lista[j])[6].ToString()), fjo, blackBrush, new Rectangle(618, 356 + 20 * numar_randuri + dy, 80, 20 * Math.Max(lb1, lb2)), sf2c);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[j])[11].ToString()), fjo, blackBrush2, new Rectangle(698, 356 + 20 * numar_randuri + dy, 52, 20 * Math.Max(lb1, lb2)), sf2c);
                        if (num_pag > 1 && ((ArrayList)Lista[j])[1].ToString().Length > 0)
                        {
                            try
                            {
                                sum += Convert.ToDecimal(((ArrayList)Lista[j])[5].ToString());
                                // For a VAT cell with a space, only the part before the first
                                // space is added; "19.00 x" adds 19.00. A cell without a space
                                // that is not a number, such as INCLUS, throws into the outer
                                // catch. Its value is still in sum, but tva and ac are not
                                // increased for that row.
                                if (((ArrayList)Lista[j])[6].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        tva += Convert.ToDecimal(((ArrayList)Lista[j])[6].ToString().Substring(0, ((ArrayList)Lista[j])[6].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    tva += Convert.ToDecimal(((ArrayList)Lista[j])[6].ToString());
                                ac += Convert.ToDecimal(((ArrayList)Lista[j])[11].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        if (((ArrayList)Lista[j])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", fjo, blackBrush, new Rectangle(453, 356 + 20 * numar_randuri + dy, 100, 20 * Math.Max(lb1, lb2)), sf2c);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[j])[4].ToString(), fjo, blackBrush, new Rectangle(453, 356 + 20 * numar_randuri + dy, 100, 20 * Math.Max(lb1, lb2)), sf2c);
                            axps = false;
                        }
                        g.DrawString(((ArrayList)Lista[j])[5].ToString(), fjo, blackBrush, new Rectangle(553, 356 + 20 * numar_randuri + dy, 100, 20 * Math.Max(lb1, lb2)), sf2c);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[j])[6].ToString()), fjo, blackBrush, new Rectangle(653, 356 + 20 * numar_randuri + dy, 97, 20 * Math.Max(lb1, lb2)), sf2c);
                        if (num_pag > 1 && ((ArrayList)Lista[j])[1].ToString().Length > 0)
                        {
                            try
                            {
                                sum += Convert.ToDecimal(((ArrayList)Lista[j])[5].ToString());
                                if (((ArrayList)Lista[j])[6].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        tva += Convert.ToDecimal(((ArrayList)Lista[j])[6].ToString().Substring(0, ((ArrayList)Lista[j])[6].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    tva += Convert.ToDecimal(((ArrayList)Lista[j])[6].ToString());
                            }
                            catch { }
                        }
                    }


                }
                // Lines used so far on this page; this sets the y of the next row and of the
                // observations box.
                numar_randuri += Math.Max(lb1, lb2);
            }

            // The observation text depends on the title: PROFORMA uses Obs3P, then AVIZ uses
            // Obs3A, otherwise ObsSub. It fills from below the last row down to the 30-line limit
            // and sits against the bottom of that box through sf3l.
            if (DFe.ObservatiiFactura == "1")
            {
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
                    g.DrawString(DFe.Obs3P, fmo, blackBrush, new Rectangle(40, 356 + 20 * numar_randuri + dy, 710, 20 * (30 - numar_randuri)), sf3l);
                else
                    if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                    g.DrawString(DFe.Obs3A, fmo, blackBrush, new Rectangle(40, 356 + 20 * numar_randuri + dy, 710, 20 * (30 - numar_randuri)), sf3l);
                else
                    g.DrawString(DFe.ObsSub, fmo, blackBrush, new Rectangle(40, 356 + 20 * numar_randuri + dy, 710, 20 * (30 - numar_randuri)), sf3l);
            }
            // A nonzero index here means this page continues an earlier one, so it gets a page
            // label; a single-page invoice gets none. The last page prints no page subtotals; the
            // totals footer follows instead.
            if (index != 0)
            {
                pagina++;
                g.DrawString("Pagina " + pagina.ToString() + "/" + num_pag.ToString(), fbaza, blackBrush, new Rectangle(20, 1083, 735, 20), sf2r);
            }

            // Footer offset: the totals row starts at 476 + 510 = 986 and the second row at 1006,
            // or 1016 in the delegate layout.
            dy = 510;

            g.DrawLine(blackPen, 40, 986, 750, 986);
            g.DrawLine(blackPen, 40, 986 + 60, 750, 986 + 60);
            // Footer layout: DFe.DP "0" gives 20-pixel total rows and an optional stamp caption at
            // y 1079. Any other value gives taller rows, with DPText, the delegate name
            // (DFc.Obs1), the delegate document (DFc.Obs2) and a signature caption on the left.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (DFe.DP == "0")
                {
                    g.DrawString(FacturaExterna("TOTAL"), fbaza, blackBrush, new Rectangle(43, 476 + dy, 513, 20), sf2lc);
                    if (DFe.StampSemn == "DA")
                        g.DrawString((FacturaExterna("Stampila si semnatura")), fbaza, blackBrush, new Rectangle(40, 529 + dy - 400 + 440, 220, 20), sf2l);
                }
                else
                {
                    // In the delegate layout, TOTAL is right-aligned in a 60-pixel box beside the
                    // delegate text.
                    g.DrawString(FacturaExterna("TOTAL"), fbaza, blackBrush, new Rectangle(43, 476 + dy, 513, 60), sf3r);
                    g.DrawString(FacturaExterna(DFe.DPText), fderepede, blackBrush, new Rectangle(40, 476 + dy, 100, 60), sf2l);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fderepede, blackBrush, new Rectangle(143, 476 + dy, 260, 15), sf2l);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + (FacturaExterna("\nSemnatura : ")), fderepede, blackBrush, new Rectangle(143, 476 + dy + 15, 260, 45), sf2l);
                }
            }
            else
            {
                if (DFe.DP == "0")
                {
                    // With a discount column and DFe.Accize "1", TOTAL splits into two 10-pixel
                    // lines with the gray "din care accize" sub-caption under it.
                    if ((dec1 != 0 && DFe.Accize == "1"))
                    {
                        g.DrawString(FacturaExterna("TOTAL"), fbaza, blackBrush, new Rectangle(43, 476 + dy, 513, 10), sf2lc);
                        g.DrawString(FacturaExterna("din care accize"), fderepede, new SolidBrush(Color.Gray), new Rectangle(43, 476 + dy + 10, 513, 10), sf2lc);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), fbaza, blackBrush, new Rectangle(43, 476 + dy, 513, 20), sf2lc);
                    // TOTAL GENERAL caption on the second row at y 1006; its value is drawn
                    // further down from the last Lista row.
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), fsusst, blackBrush, new Rectangle(40, 496 + dy, 513, 20), sf2lc);
                    if (DFe.StampSemn == "DA")
                        g.DrawString((FacturaExterna("Stampila si semnatura")), fbaza, blackBrush, new Rectangle(40, 529 + dy - 400 + 440, 220, 20), sf2l);
                }
                else
                {
                    if ((dec1 != 0 && DFe.Accize == "1"))
                    {
                        g.DrawString(FacturaExterna("TOTAL"), fbaza, blackBrush, new Rectangle(43, 476 + dy, 503, 15), sf3r);
                        g.DrawString(FacturaExterna("din care accize"), fderepede, new SolidBrush(Color.Gray), new Rectangle(43, 476 + dy + 15, 503, 15), sf3r);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), fbaza, blackBrush, new Rectangle(43, 476 + dy, 503, 30), sf3r);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), fsusst, blackBrush, new Rectangle(40, 506 + dy, 503, 30), sf3r);
                    // Rule separating TOTAL from TOTAL GENERAL across the value columns, drawn
                    // only in the delegate layout.
                    g.DrawLine(blackPen, 403, 1016, 750, 1016);
                    g.DrawString(FacturaExterna(DFe.DPText), fderepede, blackBrush, new Rectangle(40, 476 + dy, 100, 60), sf2l);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fderepede, blackBrush, new Rectangle(143, 476 + dy, 260, 15), sf2l);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + (FacturaExterna("\nSemnatura : ")), fderepede, blackBrush, new Rectangle(143, 476 + dy + 15, 260, 45), sf2l);
                }
            }

            // Footer line s2 at y 1050 holds the delivery person and, when DFe.SdP is "DA", a
            // receipt-signature caption. The person label is fixed when Ex1 has items; otherwise
            // the PersL text is the label.
            string s2 = "";

            if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
            {
                if (Ex1.Count > 0)
                    s2 += FacturaExterna("Persoana livrare : ") + UserL;
                else
                    s2 += DFe.PersL + " : " + UserL;
            }

            if (DFe.SdP.ToString() == "DA")
                s2 += FacturaExterna("                    Semnatura de primire : ..............");
            g.DrawString(s2, fderepede, blackBrush, new Rectangle(40, 480 + dy - 400 + 440 + 20, 520, 30), sf2l);

            // Footer values come from the last Lista row: column 2 is the grand total, 5 the value
            // total, 6 the VAT total and 11 the discount total. They sit in the same x ranges as
            // the row cells.
            Criptare cript = new Criptare();
            if (Lista.Count != 0)
            {
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (DFe.DP == "0")
                    {
                        // Without VAT only the grand total prints, in the wide value column
                        // 601-750.
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fbaza, blackBrush, new Rectangle(601, 476 + dy, 149, 20), sf2c);
                    }
                    else
                    {
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fbaza, blackBrush, new Rectangle(601, 476 + dy, 149, 60), sf2c);
                    }
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        if (dec1 != 0)
                        {
                            // CalculeazaDiscount runs first, and Total1 and Total2 are read right
                            // after it. A nonzero Total1 splits the value cell into two 10-pixel
                            // lines. With Accize "1" the column total in base font sits over
                            // Total1 in small gray; otherwise the column total is small, over
                            // Total1 in base font. Total2 does the same for the VAT cell.
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fbaza, blackBrush, new Rectangle(538, 476 + dy, 80, 10), sf2c);
                                    g.DrawString(Total1.ToString("0.00"), fderepede, new SolidBrush(Color.Gray), new Rectangle(538, 476 + dy + 10, 80, 10), sf2c);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fderepede, blackBrush, new Rectangle(538, 476 + dy, 80, 10), sf2c);
                                    g.DrawString(Total1.ToString("0.00"), fbaza, blackBrush, new Rectangle(538, 476 + dy + 10, 80, 10), sf2c);
                                }
                            }
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fderepede, blackBrush, new Rectangle(538, 476 + dy, 80, 20), sf2c);
                            // The total VAT reads Inclus when no VAT row on this page printed a
                            // price and the VAT total text, with commas and dots removed, equals
                            // "0"; "0" and "0," both pass.
                            if (axps && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fbaza, blackBrush, new Rectangle(618, 476 + dy, 80, 20), sf2c);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fbaza, blackBrush, new Rectangle(618, 476 + dy, 80, 10), sf2c);
                                        g.DrawString(Total2.ToString("0.00"), fderepede, new SolidBrush(Color.Gray), new Rectangle(618, 476 + dy + 10, 80, 10), sf2c);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fderepede, blackBrush, new Rectangle(618, 476 + dy, 80, 10), sf2c);
                                        g.DrawString(Total2.ToString("0.00"), fbaza, blackBrush, new Rectangle(618, 476 + dy + 10, 80, 10), sf2c);
                                    }
                                }
                                else
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fderepede, blackBrush, new Rectangle(618, 476 + dy, 80, 20), sf2c);
                            }
                            // The discount total uses a half-height cell when either split above
                            // is in use, keeping it level with their first line.
                            if (Total1 + Total2 != 0)
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fderepede, blackBrush2, new Rectangle(698, 476 + dy, 52, 10), sf2c);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fderepede, blackBrush2, new Rectangle(698, 476 + dy, 52, 20), sf2c);
                            // Grand total in bold across the value, VAT and discount columns, on
                            // the second footer row at y 1006.
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fsusst, blackBrush, new Rectangle(553, 496 + dy, 197, 20), sf2c);
                        }
                        else
                        {
                            // Without discount, the value and VAT totals take their 100- and
                            // 97-wide columns.
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fbaza, blackBrush, new Rectangle(553, 476 + dy, 100, 20), sf2c);
                            if (axps && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fbaza, blackBrush, new Rectangle(653, 476 + dy, 97, 20), sf2c);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fbaza, blackBrush, new Rectangle(653, 476 + dy, 97, 20), sf2c);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fsusst, blackBrush, new Rectangle(553, 496 + dy, 197, 20), sf2c);
                        }
                    }
                    else
                    {
                        // Delegate layout: the same choices as above, with 15-pixel half cells in
                        // a 30-pixel row and the grand total row at y 1016.
                        if (dec1 != 0)
                        {
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fbaza, blackBrush, new Rectangle(538, 476 + dy, 80, 15), sf2c);
                                    g.DrawString(Total1.ToString("0.00"), fderepede, new SolidBrush(Color.Gray), new Rectangle(538, 476 + dy + 15, 80, 15), sf2c);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fderepede, blackBrush, new Rectangle(538, 476 + dy, 80, 15), sf2c);
                                    g.DrawString(Total1.ToString("0.00"), fbaza, blackBrush, new Rectangle(538, 476 + dy + 15, 80, 15), sf2c);
                                }
                            }
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fderepede, blackBrush, new Rectangle(538, 476 + dy, 80, 30), sf2c);
                            if (axps && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fbaza, blackBrush, new Rectangle(618, 476 + dy, 80, 30), sf2c);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fbaza, blackBrush, new Rectangle(618, 476 + dy, 80, 15), sf2c);
                                        g.DrawString(Total2.ToString("0.00"), fderepede, new SolidBrush(Color.Gray), new Rectangle(618, 476 + dy + 15, 80, 15), sf2c);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fderepede, blackBrush, new Rectangle(618, 476 + dy, 80, 15), sf2c);
                                        g.DrawString(Total2.ToString("0.00"), fbaza, blackBrush, new Rectangle(618, 476 + dy + 15, 80, 15), sf2c);
                                    }
                                }
                                else
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fderepede, blackBrush, new Rectangle(618, 476 + dy, 80, 30), sf2c);
                            }
                            if (Total1 + Total2 != 0)
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fderepede, blackBrush2, new Rectangle(698, 476 + dy, 52, 15), sf2c);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fderepede, blackBrush2, new Rectangle(698, 476 + dy, 52, 30), sf2c);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fsusst, blackBrush, new Rectangle(553, 506 + dy, 197, 30), sf2c);
                        }
                        else
                        {
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fbaza, blackBrush, new Rectangle(553, 476 + dy, 100, 30), sf2c);
                            if (axps && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fbaza, blackBrush, new Rectangle(653, 476 + dy, 97, 30), sf2c);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fbaza, blackBrush, new Rectangle(653, 476 + dy, 97, 30), sf2c);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fsusst, blackBrush, new Rectangle(553, 506 + dy, 197, 30), sf2c);
                        }
                    }


                }
            }

            // Last invoice page with a receipt pending. index is parked at Lista.Count so the next
            // call takes the receipt branch at the top, and Culoare steps back so the receipt
            // keeps this copy's colour.
            if (NumarChit != "" && SerieChit != "") //printare chit
                if (index != Lista.Count)
                {
                    index = Lista.Count;
                    e.HasMorePages = true;
                    Culoare--;
                    return;
                }

            // End of document: the counters reset so the next job starts at the first row and
            // page. After CB.Load(6), a CB.PC of 1 with a non-empty Lista draws the barcode from
            // the grand total text.
            pagina = index = 0;
            CB.Load(6);
            if (CB.PC == 1 && Lista.Count != 0)
            {
                PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
            }
        }
    }
}
