/*
 * Draws one page of an invoice for a PrintDocument's PrintPage event, with an optional fiscal
 * receipt below it. Supplier and buyer details come from DFe and DFc. The item table and its
 * totals come from Lista, an ArrayList of ArrayList rows whose last entry holds the totals. The
 * receipt section is drawn when NumarChit and SerieChit are both set. Class state carries the job
 * from page to page: index is the row where the next page resumes, pagina counts pages already
 * printed, and Culoare steps the pen colour once per printed copy. When the rows overflow, the
 * handler writes page subtotals, sets HasMorePages and returns early; when it reaches the end it
 * zeroes index and pagina so the next job starts again from row 0.
 */
using System;
using System.Collections;
using System.Drawing;
using TorviTor;
using System.Linq;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Runs once per printed page. The whole header, the logo, the column titles and the totals
        /// bar are drawn again on every call, so each continuation page repeats them around the
        /// rows that remain from index onward.
        /// </summary>
        private void Pdoc3_PrintPageNew(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font fa = new Font("Arial", 9);
            Font ft = new Font("Arial", 7);
            Font fb = new Font("Arial", 9, FontStyle.Bold);
            Font ftb = new Font("Arial", 8, FontStyle.Bold);
            Font ftm = new Font("Arial", 8);
            Font fc = new Font("Times New Roman", 15, FontStyle.Bold);
            Graphics g = e.Graphics;
            AdaugaXML(null);
            SolidBrush sb = new SolidBrush(Color.Black);
            // sbm paints the last table column (Discount) and its header. When DFe.Accize is "1"
            // it becomes grey, and the page-subtotal line labels the same amount as Accize instead
            // of Discount.
            SolidBrush sbm = new SolidBrush(Color.Black);
            if (DFe.Accize == "1") sbm = new SolidBrush(Color.Gray);
            // red is the pen for every horizontal rule in the table, the totals bar and the
            // receipt. It stays a 1-pixel black line unless colour printing is enabled below.
            Pen red = new Pen(sb, 1);
            Pen blue = new Pen(sb, 2);
            if (DFe.PrintCol == "1")
            {
                // The colour follows Culoare in a cycle of three. Culoare 0 or 1 gives blue, 2
                // gives red, 3 gives green, 4 gives blue again, and so on. For example, Culoare =
                // 5 gives (5-1)%3 = 1, which is red.
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                    red = new Pen(new SolidBrush(Color.Blue), 1);
                else if ((Culoare - 1) % 3 == 1)
                    red = new Pen(new SolidBrush(Color.Red), 1);
                else if ((Culoare - 1) % 3 == 2)
                    red = new Pen(new SolidBrush(Color.Green), 1);
                // The counter advances after the colour is chosen, so the next call prints the
                // next copy in the next colour. The page-break path decrements it again, so a
                // continuation page keeps the colour of its copy.
                Culoare++;
            }
            // LineLimit drops any line that does not fit whole in the layout box, and
            // EllipsisCharacter trims the last visible text with "...". Long values are therefore
            // cut inside their cell and do not run into the neighbouring cells or rows.
            StringFormat st1 = new StringFormat();
            st1.Trimming = StringTrimming.EllipsisCharacter;
            st1.FormatFlags = StringFormatFlags.LineLimit;
            st1.Alignment = StringAlignment.Near;
            st1.LineAlignment = StringAlignment.Near;

            // Same trimming as st1, but right-aligned at the top. It is used for the series,
            // number and date block and for the page-subtotal lines.
            StringFormat st1r = new StringFormat();
            st1r.Trimming = StringTrimming.EllipsisCharacter;
            st1r.FormatFlags = StringFormatFlags.LineLimit;
            st1r.Alignment = StringAlignment.Far;
            st1r.LineAlignment = StringAlignment.Near;

            // Left-aligned and vertically centred. It is used for item names, the "Ex" copy label
            // and the TOTAL captions so they sit in the middle of their row height.
            StringFormat st1o = new StringFormat();
            st1o.Trimming = StringTrimming.EllipsisCharacter;
            st1o.FormatFlags = StringFormatFlags.LineLimit;
            st1o.Alignment = StringAlignment.Near;
            st1o.LineAlignment = StringAlignment.Center;

            // Centred both ways. Almost every numeric table cell and column heading uses it.
            StringFormat st2 = new StringFormat();
            st2.Trimming = StringTrimming.EllipsisCharacter;
            st2.FormatFlags = StringFormatFlags.LineLimit;
            st2.Alignment = StringAlignment.Center;
            st2.LineAlignment = StringAlignment.Center;

            StringFormat st3 = new StringFormat();
            st3.Trimming = StringTrimming.EllipsisCharacter;
            st3.FormatFlags = StringFormatFlags.DirectionVertical;
            st3.Alignment = StringAlignment.Near;
            st3.LineAlignment = StringAlignment.Center;

            StringFormat st4 = new StringFormat();
            st4.Trimming = StringTrimming.EllipsisCharacter;
            st4.FormatFlags = StringFormatFlags.DirectionVertical;
            st4.Alignment = StringAlignment.Center;
            st4.LineAlignment = StringAlignment.Center;

            StringFormat st5 = new StringFormat();
            st5.Trimming = StringTrimming.EllipsisCharacter;
            st5.FormatFlags = StringFormatFlags.DirectionVertical;
            st5.Alignment = StringAlignment.Far;
            st5.LineAlignment = StringAlignment.Center;

            // Left-aligned at the bottom. The observations block uses it so its text rests just
            // above the totals bar.
            StringFormat st7 = new StringFormat();
            st7.Trimming = StringTrimming.EllipsisCharacter;
            st7.FormatFlags = StringFormatFlags.LineLimit;
            st7.Alignment = StringAlignment.Near;
            st7.LineAlignment = StringAlignment.Far;

            // Right-aligned and vertically centred. It is used for the TOTAL captions when the
            // delegate block makes the totals rows taller.
            StringFormat st7r = new StringFormat();
            st7r.Trimming = StringTrimming.EllipsisCharacter;
            st7r.FormatFlags = StringFormatFlags.LineLimit;
            st7r.Alignment = StringAlignment.Far;
            st7r.LineAlignment = StringAlignment.Center;

            // The shading colour is looked up by name from DFe.CulFactura. Color.FromName returns
            // a fully transparent colour for a name it does not know, so all the shaded bands then
            // print as nothing.
            Brush csFac = new SolidBrush(Color.FromName(DFe.CulFactura));
            // Shades the totals bar, from y 786 to 846. The rule lines at 786 and 846 are drawn
            // over it later.
            g.FillRectangles(csFac, new Rectangle[] { new Rectangle(40, 786, 710, 60) });
            
            // outx is a vertical offset added to the y coordinates. It is 0 while the header is
            // drawn, 30 for the item table and 310 for the totals, where 476 + 310 lands exactly
            // on the bar at 786.
            int outx = 0;
            bool sigla = false;

            // Any exception inside this block, for example a missing or unreadable image, is
            // swallowed. Every image after the failing one is skipped, and the rest of the page is
            // still drawn.
            try
            {
                // By default the image folder is the current directory. If the connection file
                // exists and has a first line, that line (with the database file name removed)
                // replaces it as the base path.
                string cc = System.IO.Directory.GetCurrentDirectory() + "/";
                if (System.IO.File.Exists(cc + "\\conect.txt"))
                {
                    System.IO.StreamReader cf = new System.IO.StreamReader(cc + "\\conect.txt");
                    string cct = cf.ReadLine();
                    if (cct != null)
                    {
                        cc = cct.Replace("date.mid", "");
                    }
                    cf.Close();
                }
                // Draws a full-page background image stretched to the paper size. It is drawn only
                // when DFe.PrintF1A4 is "0" or "1".
                if (System.IO.File.Exists(cc + "File/f2__" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image fimg2 = Image.FromFile(cc + "File/f2__" + DFe.IdFirma + ".jpg");
                        // PaperSize is measured in hundredths of an inch, which matches the
                        // default printer page unit, so the bitmap covers the whole sheet from the
                        // top-left corner.
                        Bitmap b2 = new Bitmap(fimg2, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                        g.DrawImage(b2, 0, 0);
                        fimg2.Dispose();
                        b2.Dispose();
                    }
                }
                // The logo, whose file name comes from DFe.Sigla, is scaled down to fit at most
                // 270 wide and then at most 150 high. It keeps its aspect ratio, using integer
                // division.
                if (System.IO.File.Exists(cc + "File/" + DFe.Sigla))
                {
                    Image fimg3 = Image.FromFile(cc + "File/" + DFe.Sigla);
                    if (fimg3.Width > 270)
                    {
                        // Example: a 540x300 logo becomes 270x150 here, and the height check below
                        // then leaves it unchanged. A 400x400 logo becomes 270x270 here and then
                        // 150x150 below.
                        fimg3 = fimg3.GetThumbnailImage(270, 270 * fimg3.Height / fimg3.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (fimg3.Height > 150)
                    {
                        fimg3 = fimg3.GetThumbnailImage(150 * fimg3.Width / fimg3.Height, 150, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    // The logo is right-aligned against x 750, the right edge of the table, and
                    // starts at y 30.
                    g.DrawImage(fimg3, new Rectangle(750 - fimg3.Width, 30, fimg3.Width, fimg3.Height));
                    fimg3.Dispose();
                    sigla = true;
                }
                // A second image is stretched to 682x377 and placed at (40, 387). That area lies
                // behind the item rows, from y 387 to 764, so the rows print over it.
                if (System.IO.File.Exists(cc + "File/f2_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image fimg1 = Image.FromFile(cc + "File/f2_" + DFe.IdFirma + ".jpg");
                        Bitmap b1 = new Bitmap(fimg1, 682, 377);
                        g.DrawImage(b1, 40, 387);
                        fimg1.Dispose();
                        b1.Dispose();
                    }
                }
                // A footer image whose position is 986 + outx - 200. With outx still 0 this puts
                // its top edge on the totals bar at y 786.
                if (System.IO.File.Exists(cc + "File/st_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                    {
                        Image footr1 = Image.FromFile(cc + "File/st_" + DFe.IdFirma + ".jpg");
                        g.DrawImage(footr1, 40, 986 + outx - 200, footr1.Width, footr1.Height);
                        footr1.Dispose();
                    }
                }
            }
            catch { }
            if (DFe.PrintCol == "1")
            {
                // Steps the counter back to the value that chose the pen, so the copy number
                // printed here matches the line colour: blue is Ex 1, red is Ex 2, green is Ex 3.
                Culoare--;
                int ex = 1;
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                    ex = 1;
                else if ((Culoare - 1) % 3 == 1)
                    ex = 2;
                else if ((Culoare - 1) % 3 == 2)
                    ex = 3;
                // The copy label sits at y 38 + 0 + 1060 - 220 = 878, below the totals bar, at the
                // left.
                g.DrawString("Ex " + ex.ToString(), ft, sb, new Rectangle(40, 38 + outx + 1060 - 220, 735, 20), st1o);
                Culoare++;
            }
            // Printed on the same row as the copy label but right-aligned. It is left out when
            // DFe.FaraQuadatix is "1".
            if (DFe.FaraQuadatix != "1")
                g.DrawString("www.quadatix.example", ft, sb, new Rectangle(20, 38 + outx + 1060 - 220, 735, 20), st1r);
            // When DFc.ObsSub is "A", a large grey cancellation caption is drawn across the middle
            // of the page. It is centred in a band from y 700 to 780.
            if (DFc.ObsSub == "A")
            {
                Font ana1 = new Font("Times New Roman", 40, FontStyle.Bold);
                SolidBrush anb1 = new SolidBrush(Color.Gray);
                g.DrawString(FacturaExterna("A N U L A T"), ana1, anb1, new Rectangle(60, 700 + outx, 750, 80), st2);
            }
            string sn1 = AfiseazaCont();
            // Builds the left header text in one string. Supplier identity, address and the
            // AfiseazaCont text come first, then the optional DFe.Obs1 and DFe.Obs2 lines, then
            // the buyer block after a blank line. Every caption passes through FacturaExterna
            // before it is concatenated.
            string sn2 = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("   Nr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") +
                DFe.Sediul + FacturaExterna("   Judet : ") + DFe.Judet + sn1 + FacturaExterna("\nCapital Social : ") + DFe.Capital;
            if (DFe.Obs1.Length > 0)
                sn2 = sn2 + "\n" + DFe.Obs1;
            if (DFe.Obs2.Length > 0)
                sn2 = sn2 + "\n" + DFe.Obs2;
            sn2 = sn2 + FacturaExterna("\n\nCumparator : ") + DFc.NumeFirma;
            // The buyer's DFc.Cod and DFc.Reg are labelled as company codes when DFe.P is "PJ".
            // Otherwise the same two fields are labelled as a personal ID number and ID card.
            if (DFe.P == "PJ")
            {
                sn2 = sn2 + FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("   Nr ord reg com : ") + DFc.Reg;
            }
            else
            {
                sn2 = sn2 + FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("   C.I. : ") + DFc.Reg;
            }
            sn2 = sn2 + FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("   Judet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont +
                FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);
            g.DrawString(DFe.NumeFirma.ToString(), fb, sb, new Rectangle(40, 20 + outx, 700, 20), st1);
            // The header text must fit a 440x250 box. The font starts at 7 points and shrinks by
            // 0.25 while the text is too tall and the size is still above 6. The steps are 7,
            // 6.75, 6.5, 6.25 and 6, so there are at most four reductions. At 6 points any
            // overflow is cut off by LineLimit.
            float marime = (float)(System.Convert.ToDouble("7"));
            Font fonteazaAlfa = new Font("Arial", marime);
            while (g.MeasureString(sn2, fonteazaAlfa, 440).Height > 250 && marime > (System.Convert.ToDouble("6")))
            {
                marime = marime - (float)(System.Convert.ToDouble(1) / System.Convert.ToDouble(4));
                try
                {
                    fonteazaAlfa = new Font("Arial", marime);
                }
                catch { }
            }
            g.DrawString(sn2, fonteazaAlfa, sb, new Rectangle(40, 36 + outx, 440, 250), st1);
            // With rows present, the series, the number and the date are filled in. With an empty
            // Lista only the captions are printed, giving a blank form.
            if (Lista.Count != 0)
            {
                // The number is zero-padded to DFe.NrC digits. For example, NumarFac "42" with NrC
                // 6 prints as 000042. The caption depends on whether the title is the exact
                // delivery-note title, contains FACTURA, or is neither.
                g.DrawString(FacturaExterna("SERIA :") + SerieFac, fb, sb, new Rectangle(490, 180, 260, 17), st1r);
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), fb, sb, new Rectangle(490, 197, 260, 17), st1r);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), fb, sb, new Rectangle(490, 197, 260, 17), st1r);
                else
                    g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), fb, sb, new Rectangle(490, 197, 260, 17), st1r);
                // With the time included the text is longer, so its right-aligned box starts at x
                // 440 and is 310 wide. The plain-date box is 260 wide; both end at x 750.
                if (DFe.OraFacturii == "DA")
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), fb, sb, new Rectangle(440, 214, 310, 17), st1r);
                else
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), fb, sb, new Rectangle(490, 214, 260, 17), st1r);
            }
            else
            {
                g.DrawString(FacturaExterna("SERIA  :  "), fb, sb, new Rectangle(490, 180, 260, 17), st1r);
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    g.DrawString(FacturaExterna("NR. AVIZ  :  "), fb, sb, new Rectangle(490, 197, 260, 17), st1r);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    g.DrawString(FacturaExterna("NR. FACTURII  :  "), fb, sb, new Rectangle(490, 197, 260, 17), st1r);
                else
                    g.DrawString(FacturaExterna("NR. :  "), fb, sb, new Rectangle(490, 197, 260, 17), st1r);
                if (DFe.OraFacturii == "DA")
                    g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), fb, sb, new Rectangle(490, 214, 260, 17), st1r);
                else
                    g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), fb, sb, new Rectangle(490, 214, 260, 17), st1r);
            }
            // A due date line is printed only when DFe.NrZileSc is not -1.
            if (DFe.NrZileSc != -1)
            {
                g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fa, sb, new Rectangle(490, 231, 260, 17), st1r);
            }
            // The payment method is printed only when DFe.ModPl is "1" and DFc.MP has text.
            if (DFe.ModPl == "1")
            {
                if (DFc.MP.ToString() != "")
                    g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fa, sb, new Rectangle(490, 248, 260, 17), st1r);
            }
            // The document title, in 15-point bold, sits at y 285, just above the item table.
            g.DrawString(FacturaExterna(DFe.Titlu), fc, sb, new Rectangle(40, 285, 697, 30), st1);
            // From here on, every table y coordinate is offset by 30.
            outx = 30;
            // The VAT-rate text and the exchange-rate text share one right-aligned line at y 290,
            // inside the top of the header band.
            g.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "     " + GetCurs(Lista), fb, sb, new Rectangle(40, 260 + outx, 710, 30), st1r);
            decimal nrstud = 0;
            #region Chestie
            try
            {
                // nrstud is the discount or excise total, taken from column 11 of the totals row.
                // A non-zero value switches every table layout below to the variant with an extra
                // discount column.
                nrstud = System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString());
            }
            catch
            {
                try
                {
                    // When the value has a suffix after a space, only the part before the first
                    // space is parsed. For example, "12.50 RON" gives 12.50. An empty Lista, or
                    // text that still does not parse, leaves nrstud at 0.
                    if (((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            nrstud = System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
                        }
                        catch { }
                    }
                }
                catch { }
            }
            decimal tot2null = 0;
            try
            {
                // tot2null is the grand total from column 2 of the totals row. It is used only as
                // the amount written on the receipt, and it is parsed the same way as nrstud, with
                // a fallback to the text before the first space.
                tot2null = System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString());
            }
            catch
            {
                if (Lista.Count != 0 && ((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ') > 0)
                {
                    try
                    {
                        tot2null = System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString().Substring(0, ((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ')));
                    }
                    catch { }
                }
            }
            #endregion

            // The column-header band runs from y 309 to 386. The rule at 374 separates the heading
            // text from the 12-pixel row of column numbers below it.
            g.FillRectangles(csFac, new Rectangle[] { new Rectangle(40, 279 + outx, 710, 77) });
            g.DrawLine(red, 40, 279 + outx, 750, 279 + outx);
            g.DrawLine(red, 40, 279 + outx + 65, 750, 279 + outx + 65);
            g.DrawLine(red, 40, 279 + outx + 77, 750, 279 + outx + 77);

            // Every column gets a small sequence number under its heading, starting at 0 for the
            // row-number column.
            g.DrawString("0", ft, sb, new Rectangle(40, 344 + outx, 30, 12), st2);
            g.DrawString(FacturaExterna("Nr. crt."), ftb, sb, new Rectangle(40, 279 + outx, 30, 65), st2);
            g.DrawString("1", ft, sb, new Rectangle(70, 344 + outx, 283, 12), st2);
            g.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), ftb, sb, new Rectangle(70, 279 + outx, 283, 65), st2);
            g.DrawString("2", ft, sb, new Rectangle(353, 344 + outx, 50, 12), st2);
            g.DrawString(FacturaExterna("U.M."), ftb, sb, new Rectangle(353, 279 + outx, 50, 65), st2);
            g.DrawString("3", ft, sb, new Rectangle(403, 344 + outx, 50, 12), st2);
            g.DrawString(FacturaExterna("Cant"), ftb, sb, new Rectangle(403, 279 + outx, 50, 65), st2);
            // There are four header layouts, and the item rows below repeat the same x positions.
            // Without VAT and without discount the columns are 453-601 and 601-750. Without VAT
            // with discount they are 453, 553 and 653-750. With VAT and without discount they are
            // 453, 553 and 653-750, where the last column holds VAT. With VAT and discount they
            // are 453, 538, 618 and 698-750.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (nrstud != 0)
                {
                    g.DrawString("4", ft, sb, new Rectangle(453, 344 + outx, 100, 12), st2);
                    g.DrawString(FacturaExterna("Pret unitar"), ftb, sb, new Rectangle(453, 279 + outx, 100, 25), st2);
                    // The currency code, from DFe.Mon, is printed between dashes under each money
                    // column heading.
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(453, 324 + outx, 100, 20), st2);
                    g.DrawString("5", ft, sb, new Rectangle(553, 344 + outx, 100, 12), st2);
                    g.DrawString(FacturaExterna("Valoarea"), ftb, sb, new Rectangle(553, 279 + outx, 100, 45), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(553, 324 + outx, 100, 20), st2);
                    g.DrawString("6", ft, sbm, new Rectangle(653, 344 + outx, 97, 12), st2);
                    g.DrawString(FacturaExterna("Discount"), ftb, sbm, new Rectangle(653, 279 + outx, 97, 45), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sbm, new Rectangle(653, 324 + outx, 97, 20), st2);
                }
                else
                {
                    g.DrawString("4", ft, sb, new Rectangle(453, 344 + outx, 148, 12), st2);
                    g.DrawString(FacturaExterna("Pret unitar"), ftb, sb, new Rectangle(453, 279 + outx, 148, 25), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(453, 324 + outx, 148, 20), st2);
                    g.DrawString("5", ft, sb, new Rectangle(601, 344 + outx, 149, 12), st2);
                    g.DrawString(FacturaExterna("Valoarea"), ftb, sb, new Rectangle(601, 279 + outx, 149, 45), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(601, 324 + outx, 149, 20), st2);
                }
            }
            else
            {
                // In the VAT layout with discount, the discount heading gets only 52 pixels, which
                // is why its caption is written as two words.
                if (nrstud != 0)
                {
                    g.DrawString("4", ft, sb, new Rectangle(453, 344 + outx, 85, 12), st2);
                    g.DrawString(FacturaExterna("Pret unitar"), ftb, sb, new Rectangle(453, 279 + outx, 85, 25), st2);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), ftb, sb, new Rectangle(453, 299 + outx, 85, 20), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(453, 324 + outx, 85, 20), st2);
                    g.DrawString("5", ft, sb, new Rectangle(538, 344 + outx, 80, 12), st2);
                    g.DrawString(FacturaExterna("Valoarea"), ftb, sb, new Rectangle(538, 279 + outx, 80, 45), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(538, 324 + outx, 80, 20), st2);
                    g.DrawString("6", ft, sb, new Rectangle(618, 344 + outx, 80, 12), st2);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), ftb, sb, new Rectangle(618, 279 + outx, 80, 45), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(618, 324 + outx, 80, 20), st2);
                    g.DrawString("7", ft, sbm, new Rectangle(698, 344 + outx, 52, 12), st2);
                    g.DrawString(FacturaExterna("Dis count"), ftb, sbm, new Rectangle(698, 279 + outx, 52, 45), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sbm, new Rectangle(698, 324 + outx, 52, 20), st2);
                }
                else
                {
                    g.DrawString("4", ft, sb, new Rectangle(453, 344 + outx, 100, 12), st2);
                    g.DrawString(FacturaExterna("Pret unitar"), ftb, sb, new Rectangle(453, 279 + outx, 100, 25), st2);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), ftb, sb, new Rectangle(453, 299 + outx, 100, 20), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(453, 324 + outx, 100, 20), st2);
                    g.DrawString("5", ft, sb, new Rectangle(553, 344 + outx, 100, 12), st2);
                    g.DrawString(FacturaExterna("Valoarea"), ftb, sb, new Rectangle(553, 279 + outx, 100, 45), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(553, 324 + outx, 100, 20), st2);
                    g.DrawString("6", ft, sb, new Rectangle(653, 344 + outx, 97, 12), st2);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), ftb, sb, new Rectangle(653, 279 + outx, 97, 45), st2);
                    g.DrawString("-" + DFe.Mon + "-", ftb, sb, new Rectangle(653, 324 + outx, 97, 20), st2);
                }
            }

            //Linii
            int m = 0;
            // calczeroTVA stays true only if every item row drawn on this page has VAT marked
            // INCLUS. In that case the totals VAT cell may print Inclus instead of a zero.
            bool calczeroTVA = true;
            // A page holds 30 lines, but the last one only 20 above the totals bar at 786, so 10
            // lines are added to the count before it is divided.
            int nrPagini = (NumarPagini(g, ft, fa, 1) + 39) / 30;
            // These page subtotals are summed only while drawing rows and only when there is more
            // than one page. They are printed only on a page break, to show the running totals of
            // that page.
            decimal total = 0;
            decimal totaltva = 0;
            decimal totalDis = 0;
            // Only entries up to Count-3 are item rows. The last entry is the totals row: [2] is
            // the grand total, [5] the value, [6] the VAT and [11] the discount or excise. The
            // entry before it is never drawn as an item: it is reached only to check that the rows
            // end above the totals bar at 786; when they don't, the page breaks there and the
            // totals go on the next page. The loop starts at index so a continued page resumes at
            // the row that overflowed.
            for (int i2 = index; i2 <= Lista.Count - 2; i2++)
            {
                // A row is as many 20-pixel lines as its tallest cell needs. That is the product
                // text wrapped at 280 or the VAT text wrapped at 97, whichever needs more lines,
                // so one long name raises the whole row.
                int nrrand = Math.Max(NumarRanduri(g, fa, GetProdus(((System.Collections.ArrayList)Lista[i2])[0].ToString(), ((System.Collections.ArrayList)Lista[i2])[1].ToString(), ((System.Collections.ArrayList)Lista[i2])[7].ToString(),
                    ((System.Collections.ArrayList)Lista[i2])[13].ToString(), ((System.Collections.ArrayList)Lista[i2])[3].ToString(), ((System.Collections.ArrayList)Lista[i2])[5].ToString(), ((System.Collections.ArrayList)Lista[i2])[6].ToString()),
                    280, 20), NumarRanduri(g, ftm, ((System.Collections.ArrayList)Lista[i2])[6].ToString(), 97, 20));
                // Example with outx = 30: at m = 29 the row top is 356 + 580 + 30 = 966, and a
                // 2-line row would end at 1006, past 986, so the page breaks before it. For the
                // sentinel entry only its top is tested against 786, so the totals bar never
                // overlaps the last rows.
                if (356 + 20 * m + outx + 20 * nrrand > 986 || (i2 == Lista.Count - 2 && 356 + 20 * m + outx > 786))
                {
                    // index is kept so the next call resumes at this row, and pagina counts the
                    // page just finished. Both stay set until a page completes without
                    // overflowing.
                    index = i2;
                    pagina++;
                    if (DFe.Accize == "1")
                        g.DrawString("Total  Valoare/pagina : " + total.ToString() + "     TVA : " + totaltva.ToString() + "     Accize : " +
                       totalDis.ToString(), fa, sb, new Rectangle(20, 1043, 735, 20), st1r);
                    else
                        g.DrawString("Total  Valoare/pagina : " + total.ToString() + "     TVA : " + totaltva.ToString() + "     Discount : " +
                       totalDis.ToString(), fa, sb, new Rectangle(20, 1043, 735, 20), st1r);
                    // The page total is the item value plus VAT minus the discount or excise. For
                    // example, 100 + 19 - 5 = 114.
                    total = total + totaltva - totalDis;
                    g.DrawString("Total pagina : " + total.ToString(), fa, sb, new Rectangle(20, 1063, 735, 20), st1r);
                    g.DrawString("Pagina " + pagina.ToString() + "/" + nrPagini.ToString(), fa, sb, new Rectangle(20, 1083, 735, 20), st1r);
                    e.HasMorePages = true;
                    // Undoes the increment made at the start of this call, so the continuation
                    // page of the same copy is drawn in the same colour. It also keeps the same Ex
                    // number.
                    Culoare--;
                    return;
                }
                // The sentinel entry has passed the overflow test, so all item rows fit. The loop
                // stops without drawing it.
                if (i2 == Lista.Count - 2) break;
                // Odd-indexed rows get the shaded background, giving alternating bands. The parity
                // comes from the list index, so a continuation page keeps the same pattern.
                if (i2 % 2 == 1)
                {
                    g.FillRectangles(csFac, new Rectangle[] { new Rectangle(40, 356 + 20 * m + outx, 710, 20 * nrrand) });
                }

                // Column 0 is the row number and column 2 the unit of measure. The product cell is
                // built by GetProdus from columns 0, 1, 7, 13, 3, 5 and 6.
                g.DrawString(((System.Collections.ArrayList)Lista[i2])[0].ToString(), fa, sb, new Rectangle(40, 356 + 20 * m + outx, 30, 20 * nrrand), st2);
                g.DrawString(GetProdus(((System.Collections.ArrayList)Lista[i2])[0].ToString(), ((System.Collections.ArrayList)Lista[i2])[1].ToString(), ((System.Collections.ArrayList)Lista[i2])[7].ToString(),
                    ((System.Collections.ArrayList)Lista[i2])[13].ToString(), ((System.Collections.ArrayList)Lista[i2])[3].ToString(), ((System.Collections.ArrayList)Lista[i2])[5].ToString(),
                    ((System.Collections.ArrayList)Lista[i2])[6].ToString()), fa, sb, new Rectangle(73, 356 + 20 * m + outx, 280, 20 * nrrand), st1o);
                g.DrawString(((System.Collections.ArrayList)Lista[i2])[2].ToString(), fa, sb, new Rectangle(353, 356 + 20 * m + outx, 50, 20 * nrrand), st2);
                // Quantities of six or more characters switch to the 7-point font so they fit the
                // 50-pixel column.
                if (((System.Collections.ArrayList)Lista[i2])[3].ToString().Length >= 6)
                    g.DrawString(((System.Collections.ArrayList)Lista[i2])[3].ToString(), ft, sb, new Rectangle(403, 356 + 20 * m + outx, 50, 20 * nrrand), st2);
                else
                    g.DrawString(((System.Collections.ArrayList)Lista[i2])[3].ToString(), fa, sb, new Rectangle(403, 356 + 20 * m + outx, 50, 20 * nrrand), st2);
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (nrstud != 0)
                    {
                        g.DrawString(((System.Collections.ArrayList)Lista[i2])[4].ToString(), fa, sb, new Rectangle(453, 356 + 20 * m + outx, 100, 20 * nrrand), st2);
                        g.DrawString(((System.Collections.ArrayList)Lista[i2])[5].ToString(), fa, sb, new Rectangle(553, 356 + 20 * m + outx, 100, 20 * nrrand), st2);
                        g.DrawString(((System.Collections.ArrayList)Lista[i2])[11].ToString(), fa, sbm, new Rectangle(653, 356 + 20 * m + outx, 97, 20 * nrrand), st2);
                        // Only rows with text in column 1 are added to the page subtotals. A value
                        // that fails to parse is skipped through the empty catch, and anything
                        // added before the failure stays in the totals.
                        if (nrPagini > 1 && ((System.Collections.ArrayList)Lista[i2])[1].ToString().Length > 0)
                        {
                            try
                            {
                                total += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[5].ToString());
                                totalDis += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[11].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        g.DrawString(((System.Collections.ArrayList)Lista[i2])[4].ToString(), fa, sb, new Rectangle(453, 356 + 20 * m + outx, 148, 20 * nrrand), st2);
                        g.DrawString(((System.Collections.ArrayList)Lista[i2])[5].ToString(), fa, sb, new Rectangle(601, 356 + 20 * m + outx, 149, 20 * nrrand), st2);
                        if (nrPagini > 1 && ((System.Collections.ArrayList)Lista[i2])[1].ToString().Length > 0)
                        {
                            try
                            {
                                total += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[5].ToString());
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    if (nrstud != 0)
                    {
                        // A row whose VAT reads INCLUS shows a dash in place of the unit price.
                        // Any other row prints its price and clears calczeroTVA.
                        if (((System.Collections.ArrayList)Lista[i2])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", ftm, sb, new Rectangle(453, 356 + 20 * m + outx, 85, 20 * nrrand), st2);
                        else
                        {
                            g.DrawString(((System.Collections.ArrayList)Lista[i2])[4].ToString(), fa, sb, new Rectangle(453, 356 + 20 * m + outx, 85, 20 * nrrand), st2);
                            calczeroTVA = false;
                        }
                        g.DrawString(((System.Collections.ArrayList)Lista[i2])[5].ToString(), fa, sb, new Rectangle(538, 356 + 20 * m + outx, 80, 20 * nrrand), st2);
                        g.DrawString(FacturaExterna(((System.Collections.ArrayList)Lista[i2])[6].ToString()), fa, sb, new Rectangle(618, 356 + 20 * m + outx, 80, 20 * nrrand), st2);
                        g.DrawString(FacturaExterna(((System.Collections.ArrayList)Lista[i2])[11].ToString()), fa, sbm, new Rectangle(698, 356 + 20 * m + outx, 52, 20 * nrrand), st2);
                        if (nrPagini > 1 && ((System.Collections.ArrayList)Lista[i2])[1].ToString().Length > 0)
                        {
                            try
                            {
                                total += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[5].ToString());
                                // A VAT text with a space is summed only up to the first space.
                                // For example, "19.00 (19%)" adds 19.00; a text with no space is
                                // parsed whole.
                                if (((System.Collections.ArrayList)Lista[i2])[6].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        totaltva += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[6].ToString().Substring(0, ((System.Collections.ArrayList)Lista[i2])[6].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    totaltva += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[6].ToString());
                                totalDis += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[11].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        if (((System.Collections.ArrayList)Lista[i2])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", fa, sb, new Rectangle(453, 356 + 20 * m + outx, 100, 20 * nrrand), st2);
                        else
                        {
                            g.DrawString(((System.Collections.ArrayList)Lista[i2])[4].ToString(), fa, sb, new Rectangle(453, 356 + 20 * m + outx, 100, 20 * nrrand), st2);
                            calczeroTVA = false;
                        }
                        g.DrawString(((System.Collections.ArrayList)Lista[i2])[5].ToString(), fa, sb, new Rectangle(553, 356 + 20 * m + outx, 100, 20 * nrrand), st2);
                        g.DrawString(FacturaExterna(((System.Collections.ArrayList)Lista[i2])[6].ToString()), fa, sb, new Rectangle(653, 356 + 20 * m + outx, 97, 20 * nrrand), st2);
                        if (nrPagini > 1 && ((System.Collections.ArrayList)Lista[i2])[1].ToString().Length > 0)
                        {
                            try
                            {
                                total += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[5].ToString());
                                if (((System.Collections.ArrayList)Lista[i2])[6].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        totaltva += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[6].ToString().Substring(0, ((System.Collections.ArrayList)Lista[i2])[6].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    totaltva += System.Convert.ToDecimal(((System.Collections.ArrayList)Lista[i2])[6].ToString());
                            }
                            catch { }
                        }
                    }
                }
                // m counts the 20-pixel lines used so far on this page, so the next row starts
                // below the tallest cell of this one.
                m += nrrand;
            }

            //Obs3Faptura
            if (DFe.ObservatiiFactura == "1")
            {
                // The observations text is chosen by the title: DFe.Obs3P for a title containing
                // PROFORMA, DFe.Obs3A for one containing AVIZ, and DFe.ObsSub otherwise. Its box
                // starts below the last row, at 356 + 20m + 30, and is 20(20 - m) tall, so it
                // always ends at 786, the totals bar.
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
                    g.DrawString(DFe.Obs3P, fmo, sb, new Rectangle(40, 356 + 20 * m + outx, 710, 20 * (20 - m)), st7);
                else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                    g.DrawString(DFe.Obs3A, fmo, sb, new Rectangle(40, 356 + 20 * m + outx, 710, 20 * (20 - m)), st7);
                else
                    g.DrawString(DFe.ObsSub, fmo, sb, new Rectangle(40, 356 + 20 * m + outx, 710, 20 * (20 - m)), st7);
            }

            // On the last page of a multi-page invoice index is still non-zero, so its page number
            // is printed. A single-page invoice never shows one.
            if (index != 0)
            {
                pagina++;
                g.DrawString("Pagina " + pagina.ToString() + "/" + nrPagini.ToString(), fa, sb, new Rectangle(20, 1083, 735, 20), st1r);
            }
            // With outx = 310, the 476 + outx rows fall on the totals bar at 786 and the 496 +
            // outx row at 806.
            outx = 310;
            g.DrawLine(red, 40, 786, 750, 786); //Fac
            g.DrawLine(red, 40, 846, 750, 846); //Fac
            if (DFe.TVA == "Neplatitor de TVA")
            {
                // DFe.DP selects the totals layout. With "0" there is one 20-pixel line per total.
                // With any other value the totals block is 60 pixels tall and also holds the
                // DFe.DPText text and the delegate's name, act and signature line at the left.
                if (DFe.DP == "0")
                {
                    g.DrawString(FacturaExterna("TOTAL"), fa, sb, new Rectangle(43, 476 + outx, 513, 20), st1o);
                    // The stamp caption goes to y 529 + 310 - 400 + 420 = 859, just below the
                    // totals bar.
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), fa, sb, new Rectangle(40, 529 + outx - 400 + 420, 220, 20), st1);
                }
                else
                {
                    g.DrawString(FacturaExterna("TOTAL"), fa, sb, new Rectangle(43, 476 + outx, 513, 60), st7r);
                    g.DrawString(FacturaExterna(DFe.DPText), ft, sb, new Rectangle(40, 476 + outx, 100, 60), st1);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), ft, sb, new Rectangle(143, 476 + outx, 260, 15), st1);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), ft, sb, new Rectangle(143, 476 + outx + 15, 260, 45), st1);
                }
            }
            else
            {
                if (DFe.DP == "0")
                {
                    // When excise applies, the TOTAL caption is split into two 10-pixel halves.
                    // The lower half is a grey line saying the total includes excise, so it
                    // matches the split value cells drawn later.
                    if (nrstud != 0 && DFe.Accize == "1")
                    {
                        g.DrawString(FacturaExterna("TOTAL"), fa, sb, new Rectangle(43, 476 + outx, 513, 10), st1o);
                        g.DrawString(FacturaExterna("din care accize"), ft, new SolidBrush(Color.Gray), new Rectangle(43, 476 + outx + 10, 513, 10), st1o);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), fa, sb, new Rectangle(43, 476 + outx, 513, 20), st1o);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), fb, sb, new Rectangle(40, 496 + outx, 513, 20), st1o);
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), fa, sb, new Rectangle(40, 529 + outx - 400 + 420, 220, 20), st1);
                }
                else
                {
                    if (nrstud != 0 && DFe.Accize == "1")
                    {
                        g.DrawString(FacturaExterna("TOTAL"), fa, sb, new Rectangle(43, 476 + outx, 503, 15), st7r);
                        g.DrawString(FacturaExterna("din care accize"), ft, new SolidBrush(Color.Gray), new Rectangle(43, 476 + outx + 15, 503, 15), st7r);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), fa, sb, new Rectangle(43, 476 + outx, 503, 30), st7r);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), fb, sb, new Rectangle(40, 506 + outx, 503, 30), st7r);
                    g.DrawString(FacturaExterna(DFe.DPText), ft, sb, new Rectangle(40, 476 + outx, 100, 60), st1);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), ft, sb, new Rectangle(143, 476 + outx, 260, 15), st1);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), ft, sb, new Rectangle(143, 476 + outx + 15, 260, 45), st1);
                }
            }
            //Semnaturi
            string sem = "";
            // Delivery person line, printed only when UserL has non-space text and DFe.PersL is
            // not "0". With entries in Ex1 the caption is the fixed delivery-person text;
            // otherwise DFe.PersL itself is the caption.
            if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
            {
                if (Ex1.Count > 0)
                    sem = sem + FacturaExterna("Persoana livrare : ") + UserL;
                else
                    sem = sem + DFe.PersL + " : " + UserL;
            }
            if (DFe.SdP.ToString() == "DA")
                sem += FacturaExterna("                    Semnatura de primire : ..............");
            // The signatures line is drawn at y 480 + 310 - 400 + 440 + 20 = 850, just below the
            // totals bar.
            g.DrawString(sem, ft, sb, new Rectangle(40, 480 + outx - 400 + 440 + 20, 520, 30), st1);

            //Fac
            Criptare tr = new Criptare();
            // All totals cells are read from the last Lista entry: [2] is the grand total, [5] the
            // value, [6] the VAT and [11] the discount. With an empty Lista nothing is printed
            // here.
            if (Lista.Count != 0)
            {
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    #region pret TVA in plus
                    // Without VAT there is only one amount, the grand total, placed under the
                    // value column at 601-750. Its box is 20 high, or 60 high in the delegate
                    // layout.
                    if (DFe.DP == "0")
                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), fa, sb, new Rectangle(601, 476 + outx, 149, 20), st2);
                    else
                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), fa, sb, new Rectangle(601, 476 + outx, 149, 60), st2);
                    #endregion
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        if (nrstud != 0)
                        {
                            // Total1 and Total2 are read only after CalculeazaDiscount has run. A
                            // non-zero Total1 splits the value cell into two 10-pixel lines. With
                            // excise the totals-row value is on top and Total1 is below in small
                            // grey type; without excise the totals-row value is in small type and
                            // Total1 in the regular font.
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), fa, sb, new Rectangle(538, 476 + outx, 80, 10), st2);
                                    g.DrawString(Total1.ToString("0.00"), ft, new SolidBrush(Color.Gray), new Rectangle(538, 476 + outx + 10, 80, 10), st2);
                                }
                                else
                                {
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), ft, sb, new Rectangle(538, 476 + outx, 80, 10), st2);
                                    g.DrawString(Total1.ToString("0.00"), fa, sb, new Rectangle(538, 476 + outx + 10, 80, 10), st2);
                                }
                            }
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), ft, sb, new Rectangle(538, 476 + outx, 80, 20), st2);
                            // The VAT cell reads Inclus when every row on this page was INCLUS and
                            // the total VAT text is "0" once commas and points are removed. For
                            // example, "0" or "0," qualifies, but "0.00" becomes "000" and is
                            // printed as it is.
                            if (calczeroTVA && ((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fa, sb, new Rectangle(618, 476 + outx, 80, 20), st2);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), fa, sb, new Rectangle(618, 476 + outx, 80, 10), st2);
                                        g.DrawString(Total2.ToString("0.00"), ft, new SolidBrush(Color.Gray), new Rectangle(618, 476 + outx + 10, 80, 10), st2);
                                    }
                                    else
                                    {
                                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), ft, sb, new Rectangle(618, 476 + outx, 80, 10), st2);
                                        g.DrawString(Total2.ToString("0.00"), fa, sb, new Rectangle(618, 476 + outx + 10, 80, 10), st2);
                                    }
                                }
                                else
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), ft, sb, new Rectangle(618, 476 + outx, 80, 20), st2);
                            }
                            // When either split happened, the discount total gets only the upper
                            // 10-pixel half so it lines up with the split cells. Otherwise it
                            // fills the full 20 pixels.
                            if (Total1 + Total2 != 0)
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString(), ft, sbm, new Rectangle(698, 476 + outx, 52, 10), st2);
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString(), ft, sbm, new Rectangle(698, 476 + outx, 52, 20), st2);
                        }
                        else
                        {
                            g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), fa, sb, new Rectangle(553, 476 + outx, 100, 20), st2);
                            if (calczeroTVA && ((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fa, sb, new Rectangle(653, 476 + outx, 97, 20), st2);
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), fa, sb, new Rectangle(653, 476 + outx, 97, 20), st2);
                        }
                        // The grand total spans the last two columns, 553 to 750, in bold on the
                        // second totals line at y 806.
                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), fb, sb, new Rectangle(553, 496 + outx, 197, 20), st2);
                    }
                    else
                    {
                        // This is the same cell logic as the DP "0" branch, but with 30-pixel
                        // boxes and 15-pixel halves to fill the taller delegate layout. The grand
                        // total moves to y 816.
                        if (nrstud != 0)
                        {
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), fa, sb, new Rectangle(538, 476 + outx, 80, 15), st2);
                                    g.DrawString(Total1.ToString("0.00"), ft, new SolidBrush(Color.Gray), new Rectangle(538, 476 + outx + 15, 80, 15), st2);
                                }
                                else
                                {
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), ft, sb, new Rectangle(538, 476 + outx, 80, 15), st2);
                                    g.DrawString(Total1.ToString("0.00"), fa, sb, new Rectangle(538, 476 + outx + 15, 80, 15), st2);
                                }
                            }
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), ft, sb, new Rectangle(538, 476 + outx, 80, 30), st2);
                            if (calczeroTVA && ((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fa, sb, new Rectangle(618, 476 + outx, 80, 30), st2);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), fa, sb, new Rectangle(618, 476 + outx, 80, 15), st2);
                                        g.DrawString(Total2.ToString("0.00"), ft, new SolidBrush(Color.Gray), new Rectangle(618, 476 + outx + 15, 80, 15), st2);
                                    }
                                    else
                                    {
                                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), ft, sb, new Rectangle(618, 476 + outx, 80, 15), st2);
                                        g.DrawString(Total2.ToString("0.00"), fa, sb, new Rectangle(618, 476 + outx + 15, 80, 15), st2);
                                    }
                                }
                                else
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), ft, sb, new Rectangle(618, 476 + outx, 80, 30), st2);
                            }
                            if (Total1 + Total2 != 0)
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString(), ft, sbm, new Rectangle(698, 476 + outx, 52, 15), st2);
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString(), ft, sbm, new Rectangle(698, 476 + outx, 52, 30), st2);
                        }
                        else
                        {
                            g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), fa, sb, new Rectangle(553, 476 + outx, 100, 30), st2);
                            if (calczeroTVA && ((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fa, sb, new Rectangle(653, 476 + outx, 97, 30), st2);
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), fa, sb, new Rectangle(653, 476 + outx, 97, 30), st2);
                        }
                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), fb, sb, new Rectangle(553, 506 + outx, 197, 30), st2);
                    }
                }
            }

            #region Chitanta fiscala chit

            // The receipt section is drawn only when both the receipt number and the receipt
            // series are non-empty. It occupies the space from y 915 to 1120 below the invoice.
            if (NumarChit != "" && SerieChit != "")
            {
                // Shades the receipt footer strip from 1100 to 1120, which holds the delivery
                // person and the stamp caption.
                g.FillRectangles(csFac, new Rectangle[] { new Rectangle(40, 1100, 710, 20) });
                #region Background
                try
                {
                    string cc = System.IO.Directory.GetCurrentDirectory() + "/";
                    if (System.IO.File.Exists(cc + "\\conect.txt"))
                    {
                        System.IO.StreamReader cf = new System.IO.StreamReader(cc + "\\conect.txt");
                        string cct = cf.ReadLine();
                        if (cct != null)
                        {
                            cc = cct.Replace("date.mid", "");
                        }
                        cf.Close();
                    }

                    // The same footer image as above is drawn again, this time at (560, 997)
                    // inside the receipt area. It is controlled by the same DFe.PrintStA4 check.
                    if (System.IO.File.Exists(cc + "File/st_" + DFe.IdFirma + ".jpg"))
                    {
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                        {
                            Image footr1 = Image.FromFile(cc + "File/st_" + DFe.IdFirma + ".jpg");
                            g.DrawImage(footr1, 560, 997, footr1.Width, footr1.Height);
                        }
                    }
                }
                catch { }
                #endregion
                Criptare tr1 = new Criptare();

                // The receipt repeats the copy number of the invoice page. It uses the same step
                // back and forward on Culoare, so the counter ends where it was.
                if (DFe.PrintCol == "1")
                {
                    Culoare--;
                    int ex = 1;
                    if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                        ex = 1;
                    else if ((Culoare - 1) % 3 == 1)
                        ex = 2;
                    else if ((Culoare - 1) % 3 == 2)
                        ex = 3;
                    g.DrawString("Ex " + ex.ToString(), ft, sb, new Rectangle(40, 915, 70, 15), st1o);
                    Culoare++;
                }
                // The receipt header band runs from 930 to 990 and is ruled at its top and bottom.
                g.FillRectangles(csFac, new Rectangle[] { new Rectangle(40, 930, 710, 60) });
                g.DrawLine(red, 40, 930, 750, 930); //Chit
                g.DrawLine(red, 40, 990, 750, 990); //Chit
                g.DrawLine(red, 40, 1100, 750, 1100); //Chit
                g.DrawLine(red, 40, 1120, 750, 1120); //Chit

                // poz is the width of the receipt title in the 15-point font. The company name and
                // details boxes are narrowed to 700 - poz so they end before the right-aligned
                // title.
                int poz = System.Convert.ToInt32(g.MeasureString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), fc).Width);
                g.DrawString(DFe.NumeFirma, fb, sb, new Rectangle(40, 930, 700 - poz, 20), st1);
                string ssa = "C.I.F. : " + DFe.Cod + " Nr reg com : " + DFe.Reg + " Capital Social : " + DFe.Capital + "\nSediul : " +
                    DFe.Sediul + " " + DFe.Judet;
                g.DrawString(ssa, ftm, sb, new Rectangle(40, 950, 700 - poz, 40), st1);
                // The title box starts 20 pixels left of the measured width and ends at x 740, so
                // the right-aligned title always fits on one line.
                g.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), fc, sb, new Rectangle(740 - poz - 20, 940, poz + 20, 20), st1r);
                g.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), ftm, sb, new Rectangle(500, 970, 240, 20), st1r);
                // The received amount is tot2null, the invoice grand total. It is written once
                // through tr1.transf and once through TransfSuma with the currency, then followed
                // by the invoice series and zero-padded number it pays.
                ssa = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " +
                    tr1.transf(tot2null) + " " + DFe.Mon + " " + TransfSuma(tot2null, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
                g.DrawString(ssa, fa, sb, new Rectangle(40, 1020, 700, 80), st1);
                // The delivery person on the left and the stamp caption on the right share the
                // same 20-pixel strip at y 1100.
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                    g.DrawString(DFe.PersL + " : " + UserL, fa, sb, new Rectangle(40, 1100, 700, 20), st1);
                if (DFe.StampSemn == "DA")
                    g.DrawString("Stampila si semnatura", fa, sb, new Rectangle(40, 1100, 700, 20), st1r);
            }
            #endregion

            // This call drew the final page, so the resume row and the page counter go back to 0
            // for the next print job.
            index = pagina = 0;
            CB.Load(5);
            // When CB.PC is 1 after CB.Load(5) and there are rows, a barcode is drawn from the
            // grand-total text in column 2 of the totals row.
            if (CB.PC == 1 && Lista.Count != 0)
            {
                PrinteazaCodDeBareFactura(g, ((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
            }
        }
    }
}
