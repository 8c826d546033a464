/*
 * Draws one printed page of an A4 invoice, or of the receipt that follows it, each time the page
 * event fires. The fields index, pagina and Culoare carry state from one call to the next: index
 * is the first Lista row still to print, pagina counts the pages done, and Culoare is the copy
 * counter behind the colored pens. Each call draws the background images, the seller and buyer
 * block, the table header and as many item rows as fit. If rows remain, it stores index, sets
 * HasMorePages and returns; otherwise it draws the totals from the last Lista entry. When a
 * receipt series and number are set, one more page is requested and drawn through the early
 * branch, after which index and pagina return to 0 for the next job.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using RKLib.ExportData;
using System.Data.Odbc;
using System.Net.Mail;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Drawing.Drawing2D;

namespace MimeDor
{
    public partial class PrintFactura
    {
        //the event takes 2 parameters:the object which was assigned to it and a PrintPageEventArgs object
        private void Pdoc2_PrintPageNew(object sender, PrintPageEventArgs e)
        {
            // Program.TiparireMono receives the same sender and event arguments before anything is
            // drawn on this page.
            Program.TiparireMono(sender, e);
            //create the fonts used when drawing
            Font font9 = new Font("Arial", 9);
            Font font7 = new Font("Arial", 7);
            Font font9b = new Font("Arial", 9, FontStyle.Bold);
            Font font8b = new Font("Arial", 8, FontStyle.Bold);
            Font font8 = new Font("Arial", 8);
            Font font15 = new Font("Arial", 15, FontStyle.Bold);
            Graphics g = e.Graphics;
            AdaugaXML(null);

            // b draws all ordinary text and is the base brush for both pens.
            SolidBrush b = new SolidBrush(Color.Black);
            SolidBrush b2 = new SolidBrush(Color.Black);
            // b2 is used only for the last column (discount or excise) and its totals, so with
            // DFe.Accize set to "1" that column prints gray while the rest stays black.
            if (DFe.Accize == "1") b2 = new SolidBrush(Color.Gray);
            AdaugaXML(null);

            Pen p = new Pen(b, 1);
            Pen p2 = new Pen(b, 2);
            // When DFe.PrintCol is "1", each printed page picks a line color from Culoare and then
            // advances it. Values 0 and 1 give blue; above that, (Culoare - 1) % 3 cycles 0, 1, 2
            // to blue, red, green, so Culoare 2 gives red, 3 green and 4 blue again. Every path
            // that requests another page of the same copy decrements Culoare first, so that page
            // keeps the color. Otherwise p stays a 1-pixel black pen.
            if (DFe.PrintCol == "1")
            {
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) p = new Pen(new SolidBrush(Color.Blue), 1);
                else if ((Culoare - 1) % 3 == 1) p = new Pen(new SolidBrush(Color.Red), 1);
                else if ((Culoare - 1) % 3 == 2) p = new Pen(new SolidBrush(Color.Green), 1);
                Culoare = Culoare + 1;
            }

            // The horizontal formats use LineLimit, so only lines that fit completely in the
            // rectangle are drawn, and EllipsisCharacter marks text cut at the last visible line.
            // AjsLeft and AjsRight anchor text to the top-left and top-right of their rectangle.
            StringFormat AjsLeft = new StringFormat();
            AjsLeft.Trimming = StringTrimming.EllipsisCharacter;
            AjsLeft.FormatFlags = StringFormatFlags.LineLimit;
            AjsLeft.Alignment = StringAlignment.Near;
            AjsLeft.LineAlignment = StringAlignment.Near;

            StringFormat AjsRight = new StringFormat();
            AjsRight.Trimming = StringTrimming.EllipsisCharacter;
            AjsRight.FormatFlags = StringFormatFlags.LineLimit;
            AjsRight.Alignment = StringAlignment.Far;
            AjsRight.LineAlignment = StringAlignment.Near;

            // AjVLeft and AjVCenter center text vertically, which keeps the text in the middle of
            // a table cell 20 * nrp pixels tall when a row spans several lines.
            StringFormat AjVLeft = new StringFormat();
            AjVLeft.Trimming = StringTrimming.EllipsisCharacter;
            AjVLeft.FormatFlags = StringFormatFlags.LineLimit;
            AjVLeft.Alignment = StringAlignment.Near;
            AjVLeft.LineAlignment = StringAlignment.Center;

            StringFormat AjVCenter = new StringFormat();
            AjVCenter.Trimming = StringTrimming.EllipsisCharacter;
            AjVCenter.FormatFlags = StringFormatFlags.LineLimit;
            AjVCenter.Alignment = StringAlignment.Center;
            AjVCenter.LineAlignment = StringAlignment.Center;

            StringFormat AjVerCenter = new StringFormat();
            AjVerCenter.Trimming = StringTrimming.EllipsisCharacter;
            AjVerCenter.FormatFlags = StringFormatFlags.DirectionVertical;
            AjVerCenter.Alignment = StringAlignment.Near;
            AjVerCenter.LineAlignment = StringAlignment.Center;

            StringFormat AjVerCCenter = new StringFormat();
            AjVerCCenter.Trimming = StringTrimming.EllipsisCharacter;
            AjVerCCenter.FormatFlags = StringFormatFlags.DirectionVertical;
            AjVerCCenter.Alignment = StringAlignment.Center;
            AjVerCCenter.LineAlignment = StringAlignment.Center;

            StringFormat AjVerRCenter = new StringFormat();
            AjVerRCenter.Trimming = StringTrimming.EllipsisCharacter;
            AjVerRCenter.FormatFlags = StringFormatFlags.DirectionVertical;
            AjVerRCenter.Alignment = StringAlignment.Far;
            AjVerRCenter.LineAlignment = StringAlignment.Center;

            // AjLeftBottom anchors text at the bottom-left; the observations box uses it so the
            // text sits just above the footer band.
            StringFormat AjLeftBottom = new StringFormat();
            AjLeftBottom.Trimming = StringTrimming.EllipsisCharacter;
            AjLeftBottom.FormatFlags = StringFormatFlags.LineLimit;
            AjLeftBottom.Alignment = StringAlignment.Near;
            AjLeftBottom.LineAlignment = StringAlignment.Far;

            // AjRightBottom aligns right but centers vertically; it right-aligns the TOTAL labels
            // against the value columns in the footer.
            StringFormat AjRightBottom = new StringFormat();
            AjRightBottom.Trimming = StringTrimming.EllipsisCharacter;
            AjRightBottom.FormatFlags = StringFormatFlags.LineLimit;
            AjRightBottom.Alignment = StringAlignment.Far;
            AjRightBottom.LineAlignment = StringAlignment.Center;

            // BS fills every shaded band (header bars, alternate rows and the footer band) with
            // the color named in DFe.CulFactura, through Color.FromName.
            Brush BS = new SolidBrush(Color.FromName(DFe.CulFactura));
            // BaraSus is a one-element array reused for every FillRectangles call.
            Rectangle[] BaraSus = new Rectangle[1];
            int din;
            bool Cotate;
            Criptare cr;

            // This branch draws the receipt. It runs only when both the receipt series and number
            // are set and index equals Lista.Count, a value index gets only at the end of the
            // invoice's last page. The page then holds only the receipt, and the method returns
            // before any invoice drawing.
            if (NumarChit != "" && SerieChit != "")
            {
                if (index == Lista.Count)
                {
                    // Chit is the amount from field 2 of the last Lista entry, cut at the first
                    // space, so a text such as "250.00 abc" becomes "250.00". A space at position
                    // 0, or no space at all, keeps the whole text. Parsing uses the current
                    // culture, and a text Convert.ToDecimal cannot read leaves Chit at 0.
                    decimal Chit = 0;
                    try
                    {
                        string s = ((ArrayList)Lista[Lista.Count - 1])[2].ToString();
                        int ii = s.IndexOf(' ');
                        if (ii > 0)
                        {
                            s = s.Substring(0, ii);
                        }
                        Chit = Convert.ToDecimal(s);
                    }
                    catch { }

                    //aranjam in partea superioara titlul si datele firmei 
                    BaraSus[0] = new Rectangle(40, 200, 710, 20);
                    // This first band fills y 200–220, behind the line that later carries the
                    // delivery person and the stamp text. The heading band at y 30–90 is filled
                    // further down.
                    g.FillRectangles(BS, BaraSus);
                    try
                    {
                        // The base folder is the working directory, unless conect.txt exists there
                        // with a non-null first line; that line with "date.mid" removed then
                        // becomes the folder. Images are looked up in its File subfolder by
                        // DFe.IdFirma.
                        string Adresa = System.IO.Directory.GetCurrentDirectory() + "/";
                        if (File.Exists(Adresa + "\\conect.txt"))
                        {
                            StreamReader sr = new StreamReader(Adresa + "\\conect.txt");
                            string Continut = sr.ReadLine();
                            if (Continut != null)
                            {
                                Adresa = Continut.Replace("date.mid", "");
                            }
                            sr.Close();
                        }
                        if (File.Exists(Adresa + "File/st_" + DFe.IdFirma + ".jpg"))
                        {
                            if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                            {
                                // The st_ image is drawn at its own pixel size at (560, 97) when
                                // DFe.PrintStA4 is "0" or "1"; any exception in this block only
                                // skips the image.
                                Image img1 = Image.FromFile(Adresa + "File/st_" + DFe.IdFirma + ".jpg");
                                g.DrawImage(img1, 560, 97, img1.Width, img1.Height);
                            }
                        }
                    }
                    catch { }

                    // cr is needed here only for cr.transf(Chit) in the receipt sentence.
                    cr = new Criptare();
                    // Culoare was already advanced for this page, so it is stepped back, the copy
                    // number is computed with the same rule as the pen color, and Culoare is
                    // restored. For a page entered with Culoare 2 the pen is red and rrr is 2, so
                    // the "Ex 2" label matches the red lines.
                    if (DFe.PrintCol == "1")
                    {
                        Culoare--;
                        int rrr = 1;
                        if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) rrr = 1;
                        else if ((Culoare - 1) % 3 == 1) rrr = 2;
                        else if ((Culoare - 1) % 3 == 2) rrr = 3;
                        g.DrawString("Ex " + rrr.ToString(), font7, b, new Rectangle(40, 15, 70, 15), AjVLeft);
                        Culoare++;
                    }

                    BaraSus[0] = new Rectangle(40, 30, 710, 60);
                    g.FillRectangles(BS, BaraSus);

                    g.DrawLine(p, 40, 30, 750, 30);
                    g.DrawLine(p, 40, 90, 750, 90);
                    g.DrawLine(p, 40, 200, 750, 200);
                    g.DrawLine(p, 40, 220, 750, 220);

                    // wchit is the width of the receipt heading in font15. The company name and
                    // details boxes are shortened by it, and the heading box starts at 740 - wchit
                    // - 20, so the two never overlap. With a 300-pixel heading, the name box is
                    // 400 wide and the heading box spans 420 to 740.
                    int wchit = Convert.ToInt32(g.MeasureString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), font15).Width);
                    g.DrawString(DFe.NumeFirma, font9b, b, new Rectangle(40, 30, 700 - wchit, 20), AjsLeft);
                    string Det = "C.I.F. : " + DFe.Cod + " Nr reg com : " + DFe.Reg + " Capital Social : " + DFe.Capital + "\nSediul : " + DFe.Sediul + " " + DFe.Judet;
                    g.DrawString(Det, font8, b, new Rectangle(40, 50, 700 - wchit, 40), AjsLeft);
                    // NumarChit is padded with zeros to DFe.NrC characters, so "7" with NrC 4
                    // prints as "0007".
                    g.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), font15, b, new Rectangle(740 - wchit - 20, 40, wchit + 20, 20), AjsRight);
                    g.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), font8, b, new Rectangle(500, 70, 240, 20), AjsRight);
                    // The receipt sentence names the buyer from DFc, gives the amount twice
                    // (through cr.transf and through TransfSuma with DFe.Mon) and cites the
                    // invoice, with NumarFac padded like the receipt number.
                    Det = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + cr.transf(Chit) + " " + DFe.Mon + " " + TransfSuma(Chit, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
                    g.DrawString(Det, font9, b, new Rectangle(40, 120, 700, 80), AjsLeft);
                    // The delivery line prints only if UserL has a non-space character and
                    // DFe.PersL is not "0"; DFe.PersL serves as its label.
                    if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                        g.DrawString(DFe.PersL + " : " + UserL, font9, b, new Rectangle(40, 200, 700, 20), AjsLeft);
                    if (DFe.StampSemn == "DA")
                        g.DrawString("Stampila si semnatura", font9, b, new Rectangle(40, 200, 700, 20), AjsRight);
                    // Resetting index and pagina here, without setting HasMorePages, ends the job
                    // and leaves the fields ready for the next print.
                    index = pagina = 0;
                    // CB.Load(6) runs before CB.PC is tested; when CB.PC is 1,
                    // PrinteazaCodDeBareFactura receives the graphics and the text of field 2 of
                    // the last Lista entry.
                    CB.Load(6);
                    if (CB.PC == 1)
                    {
                        PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
                    }
                    return;
                }
            }

            // This is the invoice path. The footer band at y 986–1046 is filled first, so the
            // totals drawn later sit on top of it.
            BaraSus[0] = new Rectangle(40, 986, 710, 60);
            g.FillRectangles(BS, BaraSus);
            // ptx is a vertical offset: 0 for the top block, 30 once the table starts, and 510 for
            // the footer, where 476 + 510 lands on y 986.
            int ptx = 0;
            Cotate = false;
            try
            {
                // The base folder is found the same way as in the receipt branch. The four images
                // are tried in order, and one catch covers the whole block, so the first exception
                // skips every image still to come.
                string Adresa = System.IO.Directory.GetCurrentDirectory() + "/";
                if (File.Exists(Adresa + "\\conect.txt"))
                {
                    StreamReader sr = new StreamReader(Adresa + "\\conect.txt");
                    string Continut = sr.ReadLine();
                    if (Continut != null)
                    {
                        Adresa = Continut.Replace("date.mid", "");
                    }
                    sr.Close();
                }
                if (File.Exists(Adresa + "File/f2__" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        // The f2__ image is stretched to the paper size and drawn at the origin as
                        // a full-page background before any text, so everything else prints over
                        // it.
                        Image img1 = Image.FromFile(Adresa + "File/f2__" + DFe.IdFirma + ".jpg");
                        Bitmap bmp1 = new Bitmap(img1, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                        g.DrawImage(bmp1, 0, 0);
                        img1.Dispose();
                        bmp1.Dispose();
                    }
                }
                // The DFe.Sigla logo is scaled down in two steps that keep its proportions: first
                // to at most 270 wide, then to at most 150 high. A 300 × 400 image becomes 270 ×
                // 360, then 112 × 150, and is drawn right-aligned to x 750 at y 30.
                if (File.Exists(Adresa + "File/" + DFe.Sigla))
                {
                    Image img1 = Image.FromFile(Adresa + "File/" + DFe.Sigla);
                    if (img1.Width > 270)
                    {
                        img1 = img1.GetThumbnailImage(270, 270 * img1.Height / img1.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (img1.Height > 150)
                    {
                        img1 = img1.GetThumbnailImage(150 * img1.Width / img1.Height, 150, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    g.DrawImage(img1, new Rectangle(750 - img1.Width, 30, img1.Width, img1.Height));
                    img1.Dispose();
                    Cotate = true;
                }
                if (File.Exists(Adresa + "File/f2_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        // The f2_ image is resized to 682 × 577 and drawn at (40, 387), which
                        // places it in the item area just below the table header, behind the rows.
                        Image img1 = Image.FromFile(Adresa + "File/f2_" + DFe.IdFirma + ".jpg");
                        Bitmap bmp1 = new Bitmap(img1, 682, 577);
                        g.DrawImage(bmp1, 40, 387);
                        img1.Dispose();
                        bmp1.Dispose();
                    }
                }
                if (File.Exists(Adresa + "File/st_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                    {
                        // The st_ image goes on the footer band at y 986, at its own size.
                        Image img1 = Image.FromFile(Adresa + "File/st_" + DFe.IdFirma + ".jpg");
                        g.DrawImage(img1, 40, 986 + ptx, img1.Width, img1.Height);
                        img1.Dispose();
                    }
                }
            }
            catch { }
            // The same step-back as in the receipt branch: the "Ex n" copy label uses the Culoare
            // value that chose this page's pen color, and prints in the strip starting at y 1098
            // near the bottom edge.
            if (DFe.PrintCol == "1")
            {
                Culoare--;
                int rrr = 1;
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) rrr = 1;
                else if ((Culoare - 1) % 3 == 1) rrr = 2;
                else if ((Culoare - 1) % 3 == 2) rrr = 3;
                g.DrawString("Ex " + rrr.ToString(), font7, b, new Rectangle(40, 38 + ptx + 1060, 735, 20), AjVLeft);
                Culoare++;
            }
            // The web address on the right of the same strip is left out only when
            // DFe.FaraQuadatix is "1".
            if (DFe.FaraQuadatix != "1") g.DrawString("www.quadatix.ro", font7, b, new Rectangle(20, 38 + ptx + 1060, 735, 20), AjsRight);

            // A DFc.ObsSub of "A" overprints the page with a large gray "A N U L A T" centered in
            // an 80-pixel band starting at y 700.
            if (DFc.ObsSub == "A")
            {
                Font Anul = new Font("Times New Roman", 40, FontStyle.Bold);
                SolidBrush brush = new SolidBrush(Color.Gray);
                g.DrawString(FacturaExterna("A N U L A T"), Anul, brush, new Rectangle(60, 700 + ptx, 750, 80), AjVCenter);
            }

            // q10 builds the whole seller and buyer block as one text, with each label passed
            // through FacturaExterna. The AfiseazaCont text is inserted after the seller county,
            // and DFe.Obs1 and DFe.Obs2 are added only when they are not empty.
            string Ads = AfiseazaCont();
            string q10 = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("   Nr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("   Judet : ") + DFe.Judet + Ads + FacturaExterna("\nCapital Social : ") + DFe.Capital;
            if (DFe.Obs1.Length > 0) q10 += "\n" + DFe.Obs1;
            if (DFe.Obs2.Length > 0) q10 += "\n" + DFe.Obs2;
            q10 += FacturaExterna("\n\nCumparator : ") + DFc.NumeFirma;
            // DFe.P chooses the buyer labels: "PJ" prints C.I.F. and trade register, and any other
            // value prints CNP and C.I., both with the same DFc.Cod and DFc.Reg values.
            if (DFe.P == "PJ")
            {
                q10 += FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("   Nr ord reg com : ") + DFc.Reg;
            }
            else
            {
                q10 += FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("   C.I. : ") + DFc.Reg;
            }
            q10 += FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("   Judet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);
            g.DrawString(DFe.NumeFirma.ToString(), font9b, b, new Rectangle(40, 20 + ptx, 700, 20), AjsLeft);

            // The block's font shrinks until the wrapped height at a width of 440 is at most 250.
            // It starts at 9 points and drops by 0.25 while still above 6, so a text 300 pixels
            // tall at 9 points is retried at 8.75, 8.5 and so on, with 6 as the floor. A size that
            // fails to build keeps the previous font, and anything still too tall is cut by the
            // LineLimit format.
            float jj3 = (float)System.Convert.ToDouble("9");
            Font font17 = new Font("Arial", jj3);
            while (g.MeasureString(q10, font17, 440).Height > 250 && jj3 > (float)System.Convert.ToDouble("6"))
            {
                jj3 -= ((float)System.Convert.ToDouble(1)) / ((float)System.Convert.ToDouble(4));
                try { font17 = new Font("Arial", jj3); } catch { }
            }
            // The block's box spans y 36–286 on the left, beside the number and date lines drawn
            // at x 490–750.
            g.DrawString(q10, font17, b, new Rectangle(40, 36 + ptx, 440, 250), AjsLeft);

            // With items, the right block shows the series, the padded number and the date. The
            // number label depends on DFe.Titlu: the exact "AVIZ DE INSOTIRE A MARFII", any title
            // containing "FACTURA", or else a plain "NR.". NumarFac "42" with DFe.NrC 6 prints as
            // "000042". An empty Lista prints only the labels.
            if (Lista.Count != 0)
            {
                g.DrawString(FacturaExterna("SERIA :") + SerieFac, font9b, b, new Rectangle(490, 180, 260, 17), AjsRight);
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII") g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), font9b, b, new Rectangle(490, 197, 260, 17), AjsRight);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0) g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), font9b, b, new Rectangle(490, 197, 260, 17), AjsRight);
                else g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), font9b, b, new Rectangle(490, 197, 260, 17), AjsRight);
                // With DFe.OraFacturii "DA" the time is appended, and the box starts 50 pixels
                // further left (x 440, width 310) to fit the longer text.
                if (DFe.OraFacturii == "DA")
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), font9b, b, new Rectangle(440, 214, 310, 17), AjsRight);
                else g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), font9b, b, new Rectangle(490, 214, 260, 17), AjsRight);
            }
            else
            {
                g.DrawString(FacturaExterna("SERIA  :  "), font9b, b, new Rectangle(490, 180, 260, 17), AjsRight);
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII") g.DrawString(FacturaExterna("NR. AVIZ  :  "), font9b, b, new Rectangle(490, 197, 260, 17), AjsRight);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0) g.DrawString(FacturaExterna("NR. FACTURII  :  "), font9b, b, new Rectangle(490, 197, 260, 17), AjsRight);
                else g.DrawString(FacturaExterna("NR.  :  "), font9b, b, new Rectangle(490, 197, 260, 17), AjsRight);
                if (DFe.OraFacturii == "DA") g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), font9b, b, new Rectangle(490, 214, 260, 17), AjsRight);
                else g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), font9b, b, new Rectangle(490, 214, 260, 17), AjsRight);
            }
            // A DFe.NrZileSc of -1 hides the due-date line; any other value prints DFc.DP.
            if (DFe.NrZileSc != -1)
            {
                g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), font9, b, new Rectangle(490, 231, 260, 17), AjsRight);
            }
            // The payment method line needs both DFe.ModPl "1" and a non-empty DFc.MP text.
            if (DFe.ModPl == "1")
            {
                if (DFc.MP.ToString() != "") g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), font9, b, new Rectangle(490, 248, 260, 17), AjsRight);
            }
            // The title is written in font15 at y 285; ptx then becomes 30, which shifts every
            // table coordinate below down by 30.
            g.DrawString(FacturaExterna(DFe.Titlu), font15, b, new Rectangle(40, 285, 697, 30), AjsLeft);
            ptx = 30;

            // The ScrieCotaTVA text and the GetCurs text are joined and right-aligned just above
            // the table header.
            g.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "     " + this.GetCurs(this.Lista), font9b, b, new Rectangle(40, 260 + ptx, 710, 30), AjsRight);

            // The header band covers y 309–386: the captions fill its first 65 pixels and the
            // column numbers the last 12, with the middle line at y 374 between them.
            BaraSus[0] = new Rectangle(40, 279 + ptx, 710, 77);
            g.FillRectangles(BS, BaraSus);

            // LAccize reads field 11 of the last Lista entry. If the whole text fails to parse,
            // the part before the first space is tried, and any other failure leaves 0. A non-zero
            // value adds the extra last column to the header, the rows and the footer.
            decimal LAccize = 0;
            try
            {
                LAccize = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
            }
            catch
            {
                try
                {
                    if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            LAccize = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
                        }
                        catch { }
                    }
                }
                catch { }
            }

            g.DrawLine(p, 40, 279 + ptx, 750, 279 + ptx);
            g.DrawLine(p, 40, 279 + ptx + 65, 750, 279 + ptx + 65);
            g.DrawLine(p, 40, 279 + ptx + 77, 750, 279 + ptx + 77);

            //pozitionam capul de tabel AREA
            g.DrawString("0", font7, b, new Rectangle(40, 344 + ptx, 30, 12), AjVCenter);
            // The column edges are Nr. crt. 40–70, name 70–353, U.M. 353–403 and quantity 403–453.
            // The remaining width up to 750 is split per layout below, and the rows and footer
            // must use the same x values.
            g.DrawString(FacturaExterna("Nr. crt."), font8b, b, new Rectangle(40, 279 + ptx, 30, 65), AjVCenter);

            g.DrawString("1", font7, b, new Rectangle(70, 344 + ptx, 283, 12), AjVCenter);
            g.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), font8b, b, new Rectangle(70, 279 + ptx, 283, 65), AjVCenter);
            g.DrawString("2", font7, b, new Rectangle(353, 344 + ptx, 50, 12), AjVCenter);
            g.DrawString(FacturaExterna("U.M."), font8b, b, new Rectangle(353, 279 + ptx, 50, 65), AjVCenter);
            g.DrawString("3", font7, b, new Rectangle(403, 344 + ptx, 50, 12), AjVCenter);
            g.DrawString(FacturaExterna("Cant"), font8b, b, new Rectangle(403, 279 + ptx, 50, 65), AjVCenter);

            // Two choices give four layouts. A non-VAT payer gets price 453–601 and value 601–750,
            // or with the extra column price 453–553, value 553–653 and discount 653–750. A VAT
            // payer gets price, value and VAT starting at 453, 553 and 653, or with the extra
            // column 453–538, 538–618, 618–698 and 698–750.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (LAccize != 0)
                {
                    g.DrawString("4", font7, b, new Rectangle(453, 344 + ptx, 100, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Pret unitar"), font8b, b, new Rectangle(453, 279 + ptx, 100, 25), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(453, 324 + ptx, 100, 20), AjVCenter);
                    g.DrawString("5", font7, b, new Rectangle(553, 344 + ptx, 100, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Valoarea"), font8b, b, new Rectangle(553, 279 + ptx, 100, 45), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(553, 324 + ptx, 100, 20), AjVCenter);
                    g.DrawString("6", font7, b2, new Rectangle(653, 344 + ptx, 97, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Discount"), font8b, b2, new Rectangle(653, 279 + ptx, 97, 45), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b2, new Rectangle(653, 324 + ptx, 97, 20), AjVCenter);
                }
                else
                {
                    g.DrawString("4", font7, b, new Rectangle(453, 344 + ptx, 148, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Pret unitar"), font8b, b, new Rectangle(453, 279 + ptx, 148, 25), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(453, 324 + ptx, 148, 20), AjVCenter);
                    g.DrawString("5", font7, b, new Rectangle(601, 344 + ptx, 149, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Valoarea"), font8b, b, new Rectangle(601, 279 + ptx, 149, 45), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(601, 324 + ptx, 149, 20), AjVCenter);
                }
            }
            else
            {
                if (LAccize != 0)
                {
                    g.DrawString("4", font7, b, new Rectangle(453, 344 + ptx, 85, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Pret unitar"), font8b, b, new Rectangle(453, 279 + ptx, 85, 25), AjVCenter);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), font8b, b, new Rectangle(453, 279 + ptx + 20, 85, 20), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(453, 324 + ptx, 85, 20), AjVCenter);
                    g.DrawString("5", font7, b, new Rectangle(538, 344 + ptx, 80, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Valoarea"), font8b, b, new Rectangle(538, 279 + ptx, 80, 45), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(538, 324 + ptx, 80, 20), AjVCenter);
                    g.DrawString("6", font7, b, new Rectangle(618, 344 + ptx, 80, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), font8b, b, new Rectangle(618, 279 + ptx, 80, 45), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(618, 324 + ptx, 80, 20), AjVCenter);

                    g.DrawString("7", font7, b2, new Rectangle(698, 344 + ptx, 52, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Dis count"), font8b, b2, new Rectangle(698, 279 + ptx, 52, 45), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b2, new Rectangle(698, 324 + ptx, 52, 20), AjVCenter);
                }
                else
                {
                    g.DrawString("4", font7, b, new Rectangle(453, 344 + ptx, 100, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Pret unitar"), font8b, b, new Rectangle(453, 279 + ptx, 100, 25), AjVCenter);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), font8b, b, new Rectangle(453, 279 + ptx + 20, 100, 20), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(453, 324 + ptx, 100, 20), AjVCenter);
                    g.DrawString("5", font7, b, new Rectangle(553, 344 + ptx, 100, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Valoarea"), font8b, b, new Rectangle(553, 279 + ptx, 100, 45), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(553, 324 + ptx, 100, 20), AjVCenter);
                    g.DrawString("6", font7, b, new Rectangle(653, 344 + ptx, 97, 12), AjVCenter);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), font8b, b, new Rectangle(653, 279 + ptx, 97, 45), AjVCenter);
                    g.DrawString("-" + DFe.Mon + "-", font8b, b, new Rectangle(653, 324 + ptx, 97, 20), AjVCenter);
                }
            }

            //cream randurile
            din = 0;
            // din counts the 20-pixel text lines already used by rows on this page. Cotate starts
            // true and is cleared by any VAT-payer row whose VAT field is not "INCLUS", so it
            // stays true only if every such row on this page says "INCLUS".
            Cotate = true;
            // Nrp is the page count from NumarPagini; it is used only in the "Pagina n/Nrp" text.
            int Nrp = NumarPagini(g, font7, font8, 30);
            // NrSl is the line count of DFe.ObsSub in font7 at width 710. It is reserved only when
            // the last item row is placed, so the observations stay on the same page as that row.
            int NrSl = 0;
            // Total, ta and dt sum field 5, the VAT field and field 11 of the rows printed on this
            // page only, because they restart at 0 on every call.
            decimal Total = 0, ta = 0, dt = 0;


            if (DFe.ObservatiiFactura == "1")
                NrSl = NumarRanduri(g, font7, DFe.ObsSub, 710, 20);
            // Item rows run from Lista[index] to Lista[Count - 3]; the last two entries are never
            // printed as rows, and the last one feeds the footer. Starting at index lets a
            // continuation page resume at the row that did not fit.
            for (int i = index; i < Lista.Count - 2; i++)
            {
                // A row is as tall as the larger line count of its product text (GetProdus, at
                // width 280) and of its VAT text (at width 97), at 20 pixels per line.
                int nrp = NumarRanduri(g, font9, this.GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), 280, 20);
                nrp = Math.Max(nrp, NumarRanduri(g, font8, ((ArrayList)Lista[i])[6].ToString(), 97, 20));
                int aux = 0;
                if (i == Lista.Count - 3) aux = NrSl;
                // A row fits if its bottom stays at or above y 986. With ptx 30 rows start at y
                // 386, which leaves 30 lines. At din 28 a 2-line row ends exactly at 986 and is
                // drawn, while a 3-line row would reach 1006 and moves to the next page.
                if (356 + 20 * din + ptx + 20 * (nrp + aux) > 986) //numar de randuri
                {
                    // On a break the row index is kept for the next call, and the page sums are
                    // printed, the last label reading Accize or Discount per DFe.Accize. The page
                    // total is Total + ta - dt, so a value of 100, VAT of 19 and discount of 5
                    // print 114. The footer totals and the barcode are skipped on such pages.
                    index = i;
                    pagina++;
                    if (DFe.Accize == "1") g.DrawString("Total  Valoare/pagina : " + Total.ToString() + "     TVA : " + ta.ToString() + "     Accize : " + dt.ToString(), font9, b, new Rectangle(20, 1043, 735, 20), AjsRight);
                    else g.DrawString("Total  Valoare/pagina : " + Total.ToString() + "     TVA : " + ta.ToString() + "     Discount : " + dt.ToString(), font9, b, new Rectangle(20, 1043, 735, 20), AjsRight);
                    Total = Total + ta - dt;
                    g.DrawString("Total pagina : " + Total.ToString(), font9, b, new Rectangle(20, 1063, 735, 20), AjsRight);
                    g.DrawString("Pagina " + pagina.ToString() + "/" + Nrp.ToString(), font9, b, new Rectangle(20, 1083, 735, 20), AjsRight);
                    e.HasMorePages = true;
                    Culoare--;
                    return;
                }
                // Rows with an odd index get a filled band of their full height, which shades
                // alternate rows.
                if (i % 2 == 1)
                {
                    BaraSus[0] = new Rectangle(40, 356 + 20 * din + ptx, 710, 20 * nrp);
                    g.FillRectangles(BS, BaraSus);
                }
                g.DrawString(((ArrayList)Lista[i])[0].ToString(), font9, b, new Rectangle(40, 356 + 20 * din + ptx, 30, 20 * nrp), AjVCenter);
                g.DrawString(this.GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), font9, b, new Rectangle(73, 356 + 20 * din + ptx, 280, 20 * nrp), AjVLeft);
                g.DrawString(((ArrayList)Lista[i])[2].ToString(), font9, b, new Rectangle(353, 356 + 20 * din + ptx, 50, 20 * nrp), AjVCenter);
                // A quantity text of 6 or more characters is drawn in font7, in a box widened by 5
                // pixels on each side (398–458).
                if (((ArrayList)Lista[i])[3].ToString().Length < 6)
                    g.DrawString(((ArrayList)Lista[i])[3].ToString(), font9, b, new Rectangle(403, 356 + 20 * din + ptx, 50, 20 * nrp), AjVCenter);
                else g.DrawString(((ArrayList)Lista[i])[3].ToString(), font7, b, new Rectangle(398, 356 + 20 * din + ptx, 60, 20 * nrp), AjVCenter);
                // The row cells follow the same four layouts as the header.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (LAccize != 0)
                    {
                        g.DrawString(((ArrayList)Lista[i])[4].ToString(), font9, b, new Rectangle(453, 356 + 20 * din + ptx, 100, 20 * nrp), AjVCenter);
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), font9, b, new Rectangle(553, 356 + 20 * din + ptx, 100, 20 * nrp), AjVCenter);
                        g.DrawString(((ArrayList)Lista[i])[11].ToString(), font9, b2, new Rectangle(653, 356 + 20 * din + ptx, 97, 20 * nrp), AjVCenter);
                        try
                        {
                            // Convert.ToDecimal throws on a text it cannot read; the catch then
                            // drops the rest of that row's sums, and a value added before the
                            // throw stays in Total.
                            Total = Total + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                            dt = dt + Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        g.DrawString(((ArrayList)Lista[i])[4].ToString(), font9, b, new Rectangle(453, 356 + 20 * din + ptx, 148, 20 * nrp), AjVCenter);
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), font9, b, new Rectangle(601, 356 + 20 * din + ptx, 149, 20 * nrp), AjVCenter);
                        try
                        {
                            Total = Total + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    if (LAccize != 0)
                    {
                        // A VAT field of "INCLUS" in any case prints "-" for the unit price; any
                        // other value prints the price and clears Cotate.
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", font9, b, new Rectangle(453, 356 + 20 * din + ptx, 85, 20 * nrp), AjVCenter);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[i])[4].ToString(), font9, b, new Rectangle(453, 356 + 20 * din + ptx, 85, 20 * nrp), AjVCenter);
                            Cotate = false;
                        }
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), font9, b, new Rectangle(538, 356 + 20 * din + ptx, 80, 20 * nrp), AjVCenter);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), font9, b, new Rectangle(618, 356 + 20 * din + ptx, 80, 20 * nrp), AjVCenter);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[11].ToString()), font9, b2, new Rectangle(698, 356 + 20 * din + ptx, 52, 20 * nrp), AjVCenter);
                        // When the VAT text has a space, only the part before it is summed. A text
                        // with no space that is not a number, such as "INCLUS", throws, so for
                        // that row Total keeps the amount already added and dt gets nothing.
                        try
                        {
                            Total = Total + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                            if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                            {
                                try
                                {
                                    ta = ta + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                }
                                catch (Exception) { }
                            }
                            else ta = ta + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                            dt = dt + Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", font9, b, new Rectangle(453, 356 + 20 * din + ptx, 100, 20 * nrp), AjVCenter);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[i])[4].ToString(), font9, b, new Rectangle(453, 356 + 20 * din + ptx, 100, 20 * nrp), AjVCenter);
                            Cotate = false;
                        }
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), font9, b, new Rectangle(553, 356 + 20 * din + ptx, 100, 20 * nrp), AjVCenter);//valoarea fara tva
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), font9, b, new Rectangle(653, 356 + 20 * din + ptx, 97, 20 * nrp), AjVCenter);
                        // The same summing without the extra column: Total first, then ta from the
                        // VAT text or from its part before a space.
                        try
                        {
                            Total = Total + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                            if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                            {
                                try
                                {
                                    ta = ta + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                }
                                catch (Exception) { }
                            }
                            else ta = ta + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                        }
                        catch (Exception) { }
                    }
                }
                // din advances by the row's line count, which both the next row's fit check and
                // the observations box rely on.
                din = din + nrp;
            }

            if (DFe.ObservatiiFactura == "1")
            {
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
                    g.DrawString(DFe.Obs3P, fmo, b, new Rectangle(40, 356 + 20 * din + ptx, 710, 20 * (30 - din)), AjLeftBottom);
                else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                    g.DrawString(DFe.Obs3A, fmo, b, new Rectangle(40, 356 + 20 * din + ptx, 710, 20 * (30 - din)), AjLeftBottom);
                else g.DrawString(DFe.ObsSub, fmo, b, new Rectangle(40, 356 + 20 * din + ptx, 710, 20 * (30 - din)), AjLeftBottom);
            }
            // A non-zero index means earlier pages broke off, so this last page gets its "Pagina
            // n/Nrp" line; a one-page invoice prints none.
            if (index != 0)
            {
                pagina++;
                g.DrawString("Pagina " + pagina.ToString() + "/" + Nrp.ToString(), font9, b, new Rectangle(20, 1083, 735, 20), AjsRight);
            }

            //deasenam subsolul
            ptx = 510;
            // From here ptx is 510, so 476 + ptx is y 986, the top of the footer band that these
            // two lines border.
            g.DrawLine(p, 40, 986, 750, 986);
            g.DrawLine(p, 40, 1046, 750, 1046);
            // DFe.DP "0" gives 20-pixel total rows (TOTAL, plus TOTAL GENERAL for VAT payers) and
            // puts the stamp text below the band. Any other value uses taller cells and fills the
            // left side with DFe.DPText and the delegate name, document and signature fields taken
            // from DFc.Obs1 and DFc.Obs2.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (DFe.DP == "0")
                {
                    g.DrawString(FacturaExterna("TOTAL"), font9, b, new Rectangle(43, 476 + ptx, 513, 20), AjVLeft);
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), font9, b, new Rectangle(40, 529 + ptx - 400 + 440, 220, 20), AjsLeft);
                }
                else
                {
                    g.DrawString(FacturaExterna("TOTAL"), font9, b, new Rectangle(43, 476 + ptx, 513, 60), AjRightBottom);
                    g.DrawString(FacturaExterna(DFe.DPText), font7, b, new Rectangle(40, 476 + ptx, 100, 60), AjsLeft);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), font7, b, new Rectangle(143, 476 + ptx, 260, 15), AjsLeft);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), font7, b, new Rectangle(143, 476 + ptx + 15, 260, 45), AjsLeft);
                }
            }
            else
            {
                if (DFe.DP == "0")
                {
                    // With excise values and DFe.Accize "1", the TOTAL cell splits into two
                    // 10-pixel lines; the second is a gray "din care accize" label aligned with
                    // the gray totals on the right.
                    if (LAccize != 0 && DFe.Accize == "1")
                    {
                        g.DrawString(FacturaExterna("TOTAL"), font9, b, new Rectangle(43, 476 + ptx, 513, 10), AjVLeft);
                        g.DrawString(FacturaExterna("din care accize"), font7, new SolidBrush(Color.Gray), new Rectangle(43, 476 + ptx + 10, 513, 10), AjVLeft);
                    }
                    else g.DrawString(FacturaExterna("TOTAL"), font9, b, new Rectangle(43, 476 + ptx, 513, 20), AjVLeft);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), font9b, b, new Rectangle(40, 476 + 20 + ptx, 513, 20), AjVLeft);
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), font9, b, new Rectangle(40, 529 + ptx - 400 + 440, 220, 20), AjsLeft);
                }
                else
                {
                    if (LAccize != 0 && DFe.Accize == "1")
                    {
                        g.DrawString(FacturaExterna("TOTAL"), font9, b, new Rectangle(43, 476 + ptx, 503, 15), AjRightBottom);
                        g.DrawString(FacturaExterna("din care accize"), font7, new SolidBrush(Color.Gray), new Rectangle(43, 476 + ptx + 15, 503, 15), AjRightBottom);
                    }
                    else g.DrawString(FacturaExterna("TOTAL"), font9, b, new Rectangle(43, 476 + ptx, 503, 30), AjRightBottom);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), font9b, b, new Rectangle(40, 506 + ptx, 503, 30), AjRightBottom);
                    // The line at y 1016 separates the two 30-pixel total rows across the value
                    // columns.
                    g.DrawLine(p, 403, 1016, 750, 1016);
                    g.DrawString(FacturaExterna(DFe.DPText), font7, b, new Rectangle(40, 476 + ptx, 100, 60), AjsLeft);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), font7, b, new Rectangle(143, 476 + ptx, 260, 15), AjsLeft);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), font7, b, new Rectangle(143, 476 + ptx + 15, 260, 45), AjsLeft);
                }
            }

            // USe collects the delivery person and, when DFe.SdP is "DA", a signature placeholder,
            // and prints them at y 1050 just below the band. With entries in Ex1 the label is a
            // fixed "Persoana livrare : "; otherwise it is DFe.PersL.
            string USe = "";
            if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
            {
                if (Ex1.Count > 0) USe += FacturaExterna("Persoana livrare : ") + UserL;
                else USe += DFe.PersL + " : " + UserL;
            }
            if (DFe.SdP.ToString() == "DA")
                USe += FacturaExterna("                    Semnatura de primire : ..............");
            g.DrawString(USe, font7, b, new Rectangle(40, 480 + ptx - 400 + 440 + 20, 520, 30), AjsLeft);

            cr = new Criptare();
            // The footer values come from the last Lista entry: field 5 goes under the value
            // column, field 6 under VAT and field 11 under the extra column. Field 2 is printed
            // beside TOTAL GENERAL, or beside TOTAL for non-VAT payers.
            if (Lista.Count != 0)
            {
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (DFe.DP == "0")
                    {
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), font9, b, new Rectangle(601, 476 + ptx, 149, 20), AjVCenter);
                    }
                    else
                    {
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), font9, b, new Rectangle(601, 476 + ptx, 149, 60), AjVCenter);
                    }
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        if (LAccize != 0)
                        {
                            // CalculeazaDiscount runs before Total1 and Total2 are read. When
                            // Total1 is not 0 the value cell holds two lines: with DFe.Accize "1"
                            // the field 5 text in font9 sits over Total1 in small gray, and
                            // otherwise field 5 in small type sits over Total1 in font9. A Total1
                            // of 12.5 prints as "12.50", with the culture's decimal separator.
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), font9, b, new Rectangle(538, 476 + ptx, 80, 10), AjVCenter);
                                    g.DrawString(Total1.ToString("0.00"), font7, new SolidBrush(Color.Gray), new Rectangle(538, 476 + ptx + 10, 80, 10), AjVCenter);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), font7, b, new Rectangle(538, 476 + ptx, 80, 10), AjVCenter);
                                    g.DrawString(Total1.ToString("0.00"), font9, b, new Rectangle(538, 476 + ptx + 10, 80, 10), AjVCenter);
                                }
                            }
                            else g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), font7, b, new Rectangle(538, 476 + ptx, 80, 20), AjVCenter);
                            // "Inclus" replaces the VAT total only if Cotate held on this page and
                            // field 6, with commas and dots removed, is exactly "0". So "0"
                            // qualifies, while "0.00" becomes "000" and is printed as it stands.
                            if (Cotate && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), font9, b, new Rectangle(618, 476 + ptx, 80, 20), AjVCenter);
                            else
                            {
                                // Total2 is shown under the VAT total in the same two-line way as
                                // Total1 under the value.
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), font9, b, new Rectangle(618, 476 + ptx, 80, 10), AjVCenter);
                                        g.DrawString(Total2.ToString("0.00"), font7, new SolidBrush(Color.Gray), new Rectangle(618, 476 + ptx + 10, 80, 10), AjVCenter);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), font7, b, new Rectangle(618, 476 + ptx, 80, 10), AjVCenter);
                                        g.DrawString(Total2.ToString("0.00"), font9, b, new Rectangle(618, 476 + ptx + 10, 80, 10), AjVCenter);
                                    }
                                }
                                else g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), font7, b, new Rectangle(618, 476 + ptx, 80, 20), AjVCenter);
                            }
                            // The extra-column total takes the upper 10-pixel half when either
                            // Total1 or Total2 is shown, and the full 20-pixel cell otherwise.
                            if (Total1 + Total2 != 0) g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), font7, b2, new Rectangle(698, 476 + ptx, 52, 10), AjVCenter);
                            else g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), font7, b2, new Rectangle(698, 476 + ptx, 52, 20), AjVCenter);

                            // The final total spans both right columns (553–750) in bold on the
                            // second footer row.
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), font9b, b, new Rectangle(553, 476 + 20 + ptx, 197, 20), AjVCenter);
                        }
                        else
                        {
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), font9, b, new Rectangle(553, 476 + ptx, 100, 20), AjVCenter);
                            if (Cotate && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), font9, b, new Rectangle(653, 476 + ptx, 97, 20), AjVCenter);
                            else g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), font9, b, new Rectangle(653, 476 + ptx, 97, 20), AjVCenter);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), font9b, b, new Rectangle(553, 476 + 20 + ptx, 197, 20), AjVCenter);

                        }
                    }
                    else
                    {
                        // The placement matches the single-row case, but with 15-pixel halves and
                        // 30-pixel cells to fit the taller footer layout.
                        if (LAccize != 0)
                        {
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), font9, b, new Rectangle(538, 476 + ptx, 80, 15), AjVCenter);
                                    g.DrawString(Total1.ToString("0.00"), font7, new SolidBrush(Color.Gray), new Rectangle(538, 476 + ptx + 15, 80, 15), AjVCenter);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), font7, b, new Rectangle(538, 476 + ptx, 80, 15), AjVCenter);
                                    g.DrawString(Total1.ToString("0.00"), font9, b, new Rectangle(538, 476 + ptx + 15, 80, 15), AjVCenter);
                                }
                            }
                            else g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), font7, b, new Rectangle(538, 476 + ptx, 80, 30), AjVCenter);
                            if (Cotate && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), font9, b, new Rectangle(618, 476 + ptx, 80, 30), AjVCenter);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), font9, b, new Rectangle(618, 476 + ptx, 80, 15), AjVCenter);
                                        g.DrawString(Total2.ToString("0.00"), font7, new SolidBrush(Color.Gray), new Rectangle(618, 476 + ptx + 15, 80, 15), AjVCenter);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), font7, b, new Rectangle(618, 476 + ptx, 80, 15), AjVCenter);
                                        g.DrawString(Total2.ToString("0.00"), font9, b, new Rectangle(618, 476 + ptx + 15, 80, 15), AjVCenter);
                                    }
                                }
                                else g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), font7, b, new Rectangle(618, 476 + ptx, 80, 30), AjVCenter);
                            }
                            if (Total1 + Total2 != 0) g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), font7, b2, new Rectangle(698, 476 + ptx, 52, 15), AjVCenter);
                            else g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), font7, b2, new Rectangle(698, 476 + ptx, 52, 30), AjVCenter);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), font9b, b, new Rectangle(553, 476 + 30 + ptx, 197, 30), AjVCenter);
                        }
                        else
                        {
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), font9, b, new Rectangle(553, 476 + ptx, 100, 30), AjVCenter);
                            if (Cotate && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), font9, b, new Rectangle(653, 476 + ptx, 97, 30), AjVCenter);
                            else g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), font9, b, new Rectangle(653, 476 + ptx, 97, 30), AjVCenter);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), font9b, b, new Rectangle(553, 476 + 30 + ptx, 197, 30), AjVCenter);
                        }
                    }
                }
            }
            // After the invoice's final page, a set receipt series and number request one more
            // page. index becomes Lista.Count so the next call takes the receipt branch, and
            // Culoare is stepped back so the receipt uses this copy's color.
            if (NumarChit != "" && SerieChit != "")
            {
                if (index != Lista.Count)
                {
                    index = Lista.Count;
                    e.HasMorePages = true;
                    Culoare--;
                    return;
                }
            }
            // Clearing index and pagina lets the next print job start at the first row. The
            // barcode check mirrors the receipt branch but also needs a non-empty Lista.
            index = pagina = 0;
            CB.Load(6);
            if (CB.PC == 1 && Lista.Count != 0)
            {
                PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
            }
        }
    }
}
