/*
 * Draws one printed page that holds the same billing document twice, a top copy and a bottom copy
 * shifted down by 554 units, with a dashed cut line at y 569 between them. The page is built from
 * fixed coordinates: header images, supplier and buyer blocks, title and number, an item table
 * whose column layout depends on VAT status and on whether the totals row carries a discount, then
 * totals and signature areas. Issuer settings come from DFe, buyer and document fields from DFc,
 * and item rows from Lista, whose final entry holds the totals. The counters TiparireEx2 and
 * Culoare persist across PrintPage calls and pick the frame colour and copy label for colour
 * printing. On alternate pages they also stop the bottom copy from being drawn.
 */
using System;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// PrintPage handler that paints one complete page per call. All geometry is in the
        /// Graphics page units, and the two copies differ only by the vertical offset d.
        /// </summary>
        private void Pdoc1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Program.TiparireMono is given the same sender and event args first, before any of
            // this method's own drawing.
            Program.TiparireMono(sender, e);
            // Counts PrintPage calls across the print job. Its parity decides the starting colour
            // below, so it must be incremented before Culoare is set.
            TiparireEx2++;
            // Font roles: font1 9pt is body text, font2 7pt is small notes and column numbers,
            // font3 9pt bold is series, number, date and grand total, font4 8pt bold is column
            // headers, and font5 8pt is item amounts.
            System.Drawing.Font font1 = new System.Drawing.Font("Arial", (float)9, System.Drawing.FontStyle.Regular);
            System.Drawing.Font font2 = new System.Drawing.Font("Arial", (float)7, System.Drawing.FontStyle.Regular);
            System.Drawing.Font font3 = new System.Drawing.Font("Arial", (float)9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);

            System.Drawing.Font font4 = new System.Drawing.Font("Arial", (float)8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            System.Drawing.Font font5 = new System.Drawing.Font("Arial", (float)8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);


            // Used only for the centred document title taken from DFe.Titlu.
            System.Drawing.Font font10 = new System.Drawing.Font("Times New Roman", (float)12, System.Drawing.FontStyle.Bold);

            System.Drawing.Graphics g = e.Graphics;
            // Called with null once per page, before any drawing; its result is not used here.
            AdaugaXML(null);

            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // Separate brush for the discount column and its totals. It turns gray when DFe.Accize
            // is "1", so discount figures print lighter than the other amounts.
            System.Drawing.SolidBrush brush6 = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            if (DFe.Accize == "1")
                brush6 = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
            System.Drawing.Pen blackpen = new System.Drawing.Pen(brush, (float)1);
            // Two-unit pen for the outer frame of each copy. It stays black unless colour printing
            // (DFe.PrintCol "1") replaces it below.
            System.Drawing.Pen pen = new System.Drawing.Pen(brush, (float)2);

            // Picks the starting colour index from the page count. After the increment above, the
            // first call gives TiparireEx2 1 (odd), so Culoare is 2; the second call gives 2
            // (even), so Culoare is 1. The value 0 is reached only if the counter was -1 before
            // the increment.
            if (TiparireEx2 == 0 || TiparireEx2 % 2 == 1)
                Culoare = 2;
            else
                Culoare = 1;
            // Colour mode maps Culoare % 3 to a pen: 2 is blue, 0 is red, 1 is green. Example: on
            // an odd page Culoare 2 gives blue and then becomes 3.
            if (DFe.PrintCol == "1")
            {
                if (Culoare % 3 == 2)
                    pen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Blue), (float)2);
                else if (Culoare % 3 == 0)
                    pen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red), (float)2);
                else if (Culoare % 3 == 1)
                    pen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Green), (float)2);
                // The increment happens after the pen is chosen, so the copy label and the second
                // copy read the next value. On an odd page the label shows 3 % 3 + 1 = 1.
                Culoare++;
            }


            // Near/near layout for multi-line blocks such as supplier, buyer and signature text.
            // LineLimit keeps partly visible lines out of the box instead of clipping them.
            System.Drawing.StringFormat strformat1 = new System.Drawing.StringFormat();
            strformat1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat1.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            strformat1.Alignment = System.Drawing.StringAlignment.Near;
            strformat1.LineAlignment = System.Drawing.StringAlignment.Near;

            // Right-aligned, top-anchored. Used for series, number, date, exchange-rate text and
            // the right-hand footer lines.
            System.Drawing.StringFormat strformat3 = new System.Drawing.StringFormat();
            strformat3.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat3.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            strformat3.Alignment = System.Drawing.StringAlignment.Far;
            strformat3.LineAlignment = System.Drawing.StringAlignment.Near;

            // Left-aligned and vertically centred. Used for product descriptions and left-side
            // TOTAL labels.
            System.Drawing.StringFormat strformat2 = new System.Drawing.StringFormat();
            strformat2.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat2.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            strformat2.Alignment = System.Drawing.StringAlignment.Near;
            strformat2.LineAlignment = System.Drawing.StringAlignment.Center;

            // Centred both ways. Used for column headers, column numbers and almost every amount
            // in the table.
            System.Drawing.StringFormat strformat4 = new System.Drawing.StringFormat();
            strformat4.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat4.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            strformat4.Alignment = System.Drawing.StringAlignment.Center;
            strformat4.LineAlignment = System.Drawing.StringAlignment.Center;


            System.Drawing.StringFormat strformat5 = new System.Drawing.StringFormat();
            strformat5.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat5.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            strformat5.Alignment = System.Drawing.StringAlignment.Near;
            strformat5.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat strformat6 = new System.Drawing.StringFormat();
            strformat6.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat6.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            strformat6.Alignment = System.Drawing.StringAlignment.Center;
            strformat6.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat strformat7 = new System.Drawing.StringFormat();
            strformat7.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat7.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            strformat7.Alignment = System.Drawing.StringAlignment.Far;
            strformat7.LineAlignment = System.Drawing.StringAlignment.Center;

            // Bottom-anchored, so observation text sits against the top of the totals area however
            // tall its box is.
            System.Drawing.StringFormat strformat8 = new System.Drawing.StringFormat();
            strformat8.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat8.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            strformat8.Alignment = System.Drawing.StringAlignment.Near;
            strformat8.LineAlignment = System.Drawing.StringAlignment.Far;

            // Right-aligned and vertically centred. Used for TOTAL labels in the delegate layout,
            // where they must end next to the total boxes.
            System.Drawing.StringFormat strformat9 = new System.Drawing.StringFormat();
            strformat9.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            strformat9.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            strformat9.Alignment = System.Drawing.StringAlignment.Far;
            strformat9.LineAlignment = System.Drawing.StringAlignment.Center;

            // Two passes over the same drawing code. m 0 draws the top copy and m 1 the bottom
            // copy; everything copy-specific is offset by d.
            for (int m = 0; m < 2; m++)
            {
                // Vertical offset of the current copy: 0 for the top copy, set to 554 for the
                // bottom one.
                int d = 0;
                if (m == 1)
                {
                    // Chooses the bottom copy's pen with the same mapping as above and then
                    // advances Culoare again. Trace for an odd page: Culoare 3 gives red, becomes
                    // 4, and the label shows 4 % 3 + 1 = 2.
                    if (DFe.PrintCol == "1")
                    {
                        if (Culoare % 3 == 2)
                            pen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Blue), (float)2);
                        else if (Culoare % 3 == 0)
                            pen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red), (float)2);
                        else if (Culoare % 3 == 1)
                            pen = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Green), (float)2);
                        // On an even page Culoare reaches 2 here (1, then +1 after the top copy),
                        // so the method returns and the bottom half stays empty. Only a copy
                        // labelled 3 is printed on that page.
                        if (Culoare % 3 == 2)
                            return;
                        Culoare++;


                    }
                    // 554 is the height of one copy's layout, so the bottom copy starts below the
                    // 524-tall frame at y 30 and the cut line at 569.
                    d = 554;
                }

                // Becomes true only once the logo has been drawn; it then narrows the supplier
                // block so the text does not run into the logo.
                bool btgd = false;

                // Every image step is inside one try with an empty catch. Any file or image
                // failure silently skips the remaining images for this copy, and btgd stays false
                // if the failure comes before the logo.
                try
                {
                    // Image folder: the working directory, replaced by the first line of
                    // conect.txt (minus "date.mid") when that file exists and is not empty.
                    string dir = System.IO.Directory.GetCurrentDirectory() + "/";
                    if (System.IO.File.Exists(dir + "\\conect.txt"))
                    {
                        System.IO.StreamReader sr = new System.IO.StreamReader(dir + "\\conect.txt");
                        string Linie = sr.ReadLine();
                        if (Linie != null)
                        {
                            // Only the text "date.mid" is removed from the line; the rest of it is
                            // kept as the folder prefix for every image path below.
                            dir = Linie.Replace("date.mid", "");
                        }
                        sr.Close();
                    }




                    // Full-page background, drawn only for the top copy. It is stretched over the
                    // whole paper, so drawing it again for the bottom copy would paint over the
                    // finished top half.
                    if (d == 0)
                        if (System.IO.File.Exists(dir + "File/f1__" + DFe.IdFirma + ".jpg"))
                            if (DFe.PrintF2A4 == "0" || DFe.PrintF2A4 == "1")
                            {
                                System.Drawing.Image fundal = System.Drawing.Image.FromFile(dir + "File/f1__" + DFe.IdFirma + ".jpg");
                                // The Bitmap constructor rescales the image to the paper's width
                                // and height, which are in hundredths of an inch, and it is drawn
                                // from the page origin.
                                System.Drawing.Bitmap dreptunghi = new System.Drawing.Bitmap(fundal, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                                g.DrawImage(dreptunghi, 0, 0);
                                fundal.Dispose();
                                dreptunghi.Dispose();
                            }
                    // Second background, scaled to 682 by 190 and placed at the item table's
                    // top-left (40, 279 + d). It is drawn before the grid and text, so those print
                    // over it.
                    if (System.IO.File.Exists(dir + "File/f1_" + DFe.IdFirma + ".jpg"))
                        if (DFe.PrintF2A4 == "0" || DFe.PrintF2A4 == "1")
                        {
                            System.Drawing.Image fundal = System.Drawing.Image.FromFile(dir + "File/f1_" + DFe.IdFirma + ".jpg");
                            System.Drawing.Bitmap dreptunghi = new System.Drawing.Bitmap(fundal, 682, 190);
                            g.DrawImage(dreptunghi, 40, 279 + d);
                            fundal.Dispose();
                            dreptunghi.Dispose();
                        }
                    // Logo file named by DFe.Sigla, fitted into a box of about 160 by 140 while
                    // keeping its aspect ratio.
                    if (System.IO.File.Exists(dir + "File/" + DFe.Sigla))
                    {
                        System.Drawing.Image fundal = System.Drawing.Image.FromFile(dir + "File/" + DFe.Sigla);
                        // Width is reduced first, then height, with integer arithmetic. Example:
                        // 400 by 300 becomes 160 by 160 * 300 / 400 = 120 and needs no second
                        // step. An image of 100 by 280 skips the first step and becomes 140 * 100
                        // / 280 = 50 by 140.
                        if (fundal.Width > 160)
                        {
                            fundal = fundal.GetThumbnailImage(160, 160 * fundal.Height / fundal.Width, new System.Drawing.Image.GetThumbnailImageAbort(Err), new System.IntPtr());
                        }
                        if (fundal.Height > 140)
                        {
                            fundal = fundal.GetThumbnailImage(140 * fundal.Width / fundal.Height, 140, new System.Drawing.Image.GetThumbnailImageAbort(Err), new System.IntPtr());
                        }

                        // Centres the logo in a 161 by 141 cell at (305, 40 + d). The 160 by 120
                        // example lands at x 305 + 1/2 = 305 and y 40 + d + 10.
                        g.DrawImage(fundal, new System.Drawing.Rectangle(305 + (161 - fundal.Width) / 2, 40 + d + (141 - fundal.Height) / 2, fundal.Width, fundal.Height));
                        fundal.Dispose();
                        // The supplier text, 263 wide from x 40, then ends at 303, just left of
                        // the logo cell at 305.
                        btgd = true;
                    }
                    // Stamp image, drawn at its own pixel size at (40, 471 + d) just above the
                    // totals rows, when DFe.PrintStA4 allows it.
                    if (System.IO.File.Exists(dir + "File/st_" + DFe.IdFirma + ".jpg"))
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                        {
                            System.Drawing.Image sigla = System.Drawing.Image.FromFile(dir + "File/st_" + DFe.IdFirma + ".jpg");
                            g.DrawImage(sigla, 40, 471 + d, sigla.Width, sigla.Height);
                            sigla.Dispose();
                        }
                }
                catch { }



                // Frame of one copy: 750 by 524 starting at y 30 + d, so the top copy ends at 554
                // and the bottom one at 1108.
                g.DrawRectangle(pen, new System.Drawing.Rectangle(20, 30 + d, 750, 524));
                if (DFe.PrintCol == "1")
                {
                    // Copy label printed just above the frame in colour mode. It uses Culoare
                    // after its increment, so the values are 1 and 2 on odd pages and 3 on even
                    // ones.
                    int x = Culoare % 3 + 1;
                    g.DrawString("Ex " + x, font2, brush, new System.Drawing.Rectangle(20, 15 + d, 70, 15), strformat2);
                }
                // Small right-aligned web address near the frame's bottom edge, left out when
                // DFe.FaraQuadatix is "1".
                if (DFe.FaraQuadatix != "1")
                    g.DrawString("www.quadatix.ro", font2, brush, new System.Drawing.Rectangle(20, 38 + d + 524 - 20, 735, 20), strformat3);



                // Dashed cut line: 5-unit dashes with 5-unit gaps at the fixed y 569, which is not
                // offset by d, so both passes draw it in the same place.
                int pas1 = 5;
                int pas2 = 5;
                int pas3 = 0;
                while (true)
                {
                    g.DrawLine(blackpen, pas3, 569, pas3 + pas2, 569);
                    pas3 = pas3 + pas2 + pas1;
                    // pas3 goes 0, 10, …, 820, so the last dash spans 820 to 825. The next value,
                    // 830, ends the loop.
                    if (pas3 > 820) { break; }
                }


                // When DFc.ObsSub is "A", a large gray cancellation text is printed across the
                // item area before the other blocks are drawn over it.
                if (DFc.ObsSub == "A")
                {
                    System.Drawing.Font font50 = new System.Drawing.Font("Times New Roman", (float)40, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
                    System.Drawing.SolidBrush brush50 = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);

                    g.DrawString(FacturaExterna("A N U L A T"), font50, brush50,
                        new System.Drawing.Rectangle(60, 400 + d, 750, 80), strformat4);
                }

                // Account text from AfiseazaCont is inserted as-is between the county line and the
                // share capital line, so it must bring its own line breaks.
                string cont = AfiseazaCont();
                // Supplier block. Every fixed label goes through FacturaExterna, while the DFe
                // values and the two free observation lines are added unchanged.
                string text = FacturaExterna("Furnizor : ") + DFe.NumeFirma + FacturaExterna("\nC.I.F. : ") + DFe.Cod
                    + FacturaExterna("\nNr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("\nJudet : ") + DFe.Judet
                    + cont
                    + FacturaExterna("\nCapital Social : ") + DFe.Capital + "\n" + DFe.Obs1 + "\n" + DFe.Obs2;


                // With a logo the block is 263 wide and 262 tall. Without one it widens to 400,
                // since nothing occupies the centre.
                if (btgd)
                    g.DrawString(text, font1, brush, new System.Drawing.Rectangle(40, 36 + d, 263, 262), strformat1);
                else
                    g.DrawString(text, font1, brush, new System.Drawing.Rectangle(40, 36 + d, 400, 243), strformat1);

                // Buyer block in the right column, from x 493 to 756.
                text = FacturaExterna("Cumparator : ") + DFc.NumeFirma;
                // DFe.P "PJ" labels DFc.Cod and DFc.Reg as tax and registry numbers. Any other
                // value prints the same two fields under personal-ID labels.
                if (DFe.P == "PJ")
                {
                    text = text + FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("\nNr ord reg com : ") + DFc.Reg;
                }
                else
                {
                    text = text + FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("\nC.I. : ") + DFc.Reg;
                }
                text = text + FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("\nJudet : ") + DFc.Judet
                        + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca)
                        + FacturaExterna("\n" + DFc.Obs3);
                g.DrawString(text, font1, brush, new System.Drawing.Rectangle(493, 36 + d, 263, 230), strformat1);

                // Title centred across 697 units under the party blocks; its text also selects the
                // number label and the observations below.
                g.DrawString(FacturaExterna(DFe.Titlu), font10, brush, new System.Drawing.Rectangle(40, 179 + d, 697, 30), strformat4);

                g.DrawString(FacturaExterna("SERIA :"), font1, brush, new System.Drawing.Rectangle(280, 209 + d, 300, 17), strformat1);
                // Exact match on the full delivery-notice title first, then any title containing
                // FACTURA in any case, otherwise a generic number label.
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    g.DrawString(FacturaExterna("NR. AVIZ : "), font1, brush, new System.Drawing.Rectangle(280, 226 + d, 300, 17), strformat1);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    g.DrawString(FacturaExterna("NR. FACTURII : "), font1, brush, new System.Drawing.Rectangle(280, 226 + d, 300, 17), strformat1);
                else
                    g.DrawString(FacturaExterna("NR. : "), font1, brush, new System.Drawing.Rectangle(280, 226 + d, 300, 17), strformat1);

                g.DrawString(FacturaExterna("DATA (zi/luna/an) : "), font1, brush, new System.Drawing.Rectangle(280, 243 + d, 300, 17), strformat1);


                // Series, number and date are printed only when Lista has entries; the labels
                // above are printed regardless.
                if (Lista.Count != 0)
                {
                    g.DrawString(SerieFac, font3, brush, new System.Drawing.Rectangle(260, 209 + d, 230, 17), strformat3);
                    // Zero-padded to DFe.NrC characters: "42" with NrC 6 becomes "000042". A
                    // number already at least that long is printed unchanged.
                    g.DrawString(NumarFac.PadLeft(DFe.NrC, '0'), font3, brush, new System.Drawing.Rectangle(260, 226 + d, 230, 17), strformat3);
                    // With DFe.OraFacturii "DA", the time is added left-aligned right after the
                    // right-aligned date, at x 490.
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(DataF.ToString("   HH:mm:ss"), font3, brush, new System.Drawing.Rectangle(490, 243 + d, 230, 17), strformat1);
                    g.DrawString(DataF.ToString("dd - MM - yyyy"), font3, brush, new System.Drawing.Rectangle(260, 243 + d, 230, 17), strformat3);
                }

                // VAT rate line from ScrieCotaTVA, built from the buyer's VAT value and
                // DFe.TvaIncasare.
                g.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare), font3, brush, new System.Drawing.Rectangle(40, 259 + d, 520, 20), strformat1);
                // Exchange-rate text from GetCurs over the whole list, printed small and
                // right-aligned just above the table.
                g.DrawString(GetCurs(Lista), font2, brush, new System.Drawing.Rectangle(40, 265 + d, 710, 14), strformat3);

                // Outer border of the table, 40 to 750 and 279 to 516, drawn only for VAT payers.
                if (DFe.TVA != "Neplatitor de TVA")
                {
                    g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 279 + d, 710, 237)); ;
                }


                // Holds the totals entry's element 11 as a number. A nonzero value switches every
                // table section to the layout with a discount column.
                decimal zero = 0;
                try
                {
                    // Convert.ToDecimal parses with the current culture, so the decimal separator
                    // in the stored text has to match it. An empty Lista makes the index fail, and
                    // zero stays 0.
                    zero = Convert.ToDecimal(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString());
                }
                catch
                {
                    try
                    {
                        // Fallback for text with a suffix: "12.50 RON" parses its part before the
                        // first space as 12.50. A leading space (index 0) or a second failure
                        // leaves zero at 0.
                        if (((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                            try
                            {
                                zero = Convert.ToDecimal(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
                            }
                            catch { }
                    }
                    catch { }
                }

                // Header cells: 65 tall from 279 for titles, then a 12-tall row of column numbers
                // from 344. The first four columns (row number, description, unit, quantity) never
                // change.
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 279 + d, 30, 65));
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 344 + d, 30, 12));
                g.DrawString("0", font2, brush, new System.Drawing.Rectangle(40, 344 + d, 30, 12), strformat4);
                g.DrawString(FacturaExterna("Nr. crt."), font4, brush, new System.Drawing.Rectangle(40, 279 + d, 30, 65), strformat4);
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(70, 279 + d, 283, 65));
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(70, 344 + d, 283, 12));
                g.DrawString("1", font2, brush, new System.Drawing.Rectangle(70, 344 + d, 283, 12), strformat4);
                g.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), font4, brush, new System.Drawing.Rectangle(70, 279 + d, 283, 65), strformat4);
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(353, 279 + d, 50, 65));
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(353, 344 + d, 50, 12));
                g.DrawString("2", font2, brush, new System.Drawing.Rectangle(353, 344 + d, 50, 12), strformat4);
                g.DrawString(FacturaExterna("U.M."), font4, brush, new System.Drawing.Rectangle(353, 279 + d, 50, 65), strformat4);
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 279 + d, 50, 65));
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 344 + d, 50, 12));
                g.DrawString("3", font2, brush, new System.Drawing.Rectangle(403, 344 + d, 50, 12), strformat4);
                g.DrawString(FacturaExterna("Cant"), font4, brush, new System.Drawing.Rectangle(403, 279 + d, 50, 65), strformat4);
                // Four layouts follow, each ending at x 750. A non-payer with discount uses price
                // 100, value 100 and discount 97; without discount it uses price 148 and value
                // 149. Rows, totals and amounts below must use the same x and width pairs.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (zero != 0)
                    {
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 279 + d, 100, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 344 + d, 100, 12));
                        g.DrawString("4", font2, brush, new System.Drawing.Rectangle(453, 344 + d, 100, 12), strformat4);
                        g.DrawString(FacturaExterna("Pret unitar"), font4, brush, new System.Drawing.Rectangle(453, 279 + d, 100, 25), strformat4);
                        // Currency label from DFe.Mon is written in a 20-tall strip at the bottom
                        // of the header cell, under the title text.
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(453, 324 + d, 100, 20), strformat4);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 279 + d, 100, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 344 + d, 100, 12));
                        g.DrawString("5", font2, brush, new System.Drawing.Rectangle(553, 344 + d, 100, 12), strformat4);
                        g.DrawString(FacturaExterna("Valoarea"), font4, brush, new System.Drawing.Rectangle(553, 279 + d, 100, 45), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(553, 324 + d, 100, 20), strformat4);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 279 + d, 97, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 344 + d, 97, 12));
                        g.DrawString("6", font2, brush6, new System.Drawing.Rectangle(653, 344 + d, 97, 12), strformat4);
                        g.DrawString(FacturaExterna("Discount"), font4, brush6, new System.Drawing.Rectangle(653, 279 + d, 97, 45), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush6, new System.Drawing.Rectangle(653, 324 + d, 97, 20), strformat4);
                    }
                    else
                    {
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 279 + d, 148, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 344 + d, 148, 12));
                        g.DrawString("4", font2, brush, new System.Drawing.Rectangle(453, 344 + d, 148, 12), strformat4);
                        g.DrawString(FacturaExterna("Pret unitar"), font4, brush, new System.Drawing.Rectangle(453, 279 + d, 148, 25), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(453, 324 + d, 148, 20), strformat4);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(601, 279 + d, 149, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(601, 344 + d, 149, 12));
                        g.DrawString("5", font2, brush, new System.Drawing.Rectangle(601, 344 + d, 149, 12), strformat4);
                        g.DrawString(FacturaExterna("Valoarea"), font4, brush, new System.Drawing.Rectangle(601, 279 + d, 149, 45), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(601, 324 + d, 149, 20), strformat4);
                    }
                }
                else
                {
                    // VAT payer with discount: price 85, value 80, VAT 80, discount 52 (453 + 85 +
                    // 80 + 80 + 52 = 750). Without discount: price 100, value 100, VAT 97.
                    if (zero != 0)
                    {
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 279 + d, 85, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 344 + d, 85, 12));
                        g.DrawString("4", font2, brush, new System.Drawing.Rectangle(453, 344 + d, 85, 12), strformat4);
                        g.DrawString(FacturaExterna("Pret unitar"), font4, brush, new System.Drawing.Rectangle(453, 279 + d, 85, 25), strformat4);
                        g.DrawString(FacturaExterna("(fara T.V.A.)"), font4, brush, new System.Drawing.Rectangle(453, 279 + 20 + d, 85, 20), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(453, 324 + d, 85, 20), strformat4);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(538, 279 + d, 80, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(538, 344 + d, 80, 12));
                        g.DrawString("5", font2, brush, new System.Drawing.Rectangle(538, 344 + d, 80, 12), strformat4);
                        g.DrawString(FacturaExterna("Valoarea"), font4, brush, new System.Drawing.Rectangle(538, 279 + d, 80, 45), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(538, 324 + d, 80, 20), strformat4);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(618, 279 + d, 80, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(618, 344 + d, 80, 12));
                        g.DrawString("6", font2, brush, new System.Drawing.Rectangle(618, 344 + d, 80, 12), strformat4);
                        g.DrawString(FacturaExterna("Valoarea T.V.A."), font4, brush, new System.Drawing.Rectangle(618, 279 + d, 80, 45), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(618, 324 + d, 80, 20), strformat4);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(698, 279 + d, 52, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(698, 344 + d, 52, 12));
                        g.DrawString("7", font2, brush6, new System.Drawing.Rectangle(698, 344 + d, 52, 12), strformat4);
                        g.DrawString(FacturaExterna("Dis count"), font4, brush6, new System.Drawing.Rectangle(698, 279 + d, 52, 45), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush6, new System.Drawing.Rectangle(698, 324 + d, 52, 20), strformat4);
                    }
                    else
                    {
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 279 + d, 100, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 344 + d, 100, 12));
                        g.DrawString("4", font2, brush, new System.Drawing.Rectangle(453, 344 + d, 100, 12), strformat4);
                        g.DrawString(FacturaExterna("Pret unitar"), font4, brush, new System.Drawing.Rectangle(453, 279 + d, 100, 25), strformat4);
                        g.DrawString(FacturaExterna("(fara T.V.A.)"), font4, brush, new System.Drawing.Rectangle(453, 299 + d, 100, 20), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(453, 324 + d, 100, 20), strformat4);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 279 + d, 100, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 344 + d, 100, 12));
                        g.DrawString("5", font2, brush, new System.Drawing.Rectangle(553, 344 + d, 100, 12), strformat4);
                        g.DrawString(FacturaExterna("Valoarea"), font4, brush, new System.Drawing.Rectangle(553, 279 + d, 100, 45), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(553, 324 + d, 100, 20), strformat4);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 279 + d, 97, 65));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 344 + d, 97, 12));
                        g.DrawString("6", font2, brush, new System.Drawing.Rectangle(653, 344 + d, 97, 12), strformat4);
                        g.DrawString(FacturaExterna("Valoarea T.V.A."), font4, brush, new System.Drawing.Rectangle(653, 279 + d, 97, 45), strformat4);
                        g.DrawString("-" + DFe.Mon + "-", font4, brush, new System.Drawing.Rectangle(653, 324 + d, 97, 20), strformat4);
                    }
                }
                // Empty grid filling the body from 356 to 476, where the totals begin; item rows
                // are drawn over it.
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 356 + d, 30, 120));
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(70, 356 + d, 283, 120));
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(353, 356 + d, 50, 120));
                g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 356 + d, 50, 120));
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (zero != 0)
                    {
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 356 + d, 100, 120));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 356 + d, 100, 120));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 356 + d, 97, 120));
                    }
                    else
                    {
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 356 + d, 148, 120));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(601, 356 + d, 149, 120));
                    }
                }
                else
                {
                    if (zero != 0)
                    {
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 356 + d, 85, 120));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(538, 356 + d, 80, 120));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(618, 356 + d, 80, 120));
                    }
                    else
                    {
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 356 + d, 100, 120));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 356 + d, 100, 120));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 356 + d, 97, 120));
                    }
                }

                // bdis stays true only while every VAT payer item row prints "-" for price. nrr
                // counts the 20-unit bands used so far.
                bool bdis = true;
                int nrr = 0;
                // Stops two entries before the end: the last entry holds the totals read below,
                // and the one before it is not drawn as a row. With fewer than three entries no
                // rows are drawn.
                for (int i = 0; i < Lista.Count - 2; i++)
                {
                    // The row height in 20-unit bands is the larger of two NumarRanduri counts:
                    // product text from GetProdus in 280 width with font2, and element 6 in 97
                    // width with font5.
                    int nr22 = Math.Max(NumarRanduri(g, font2, GetProdus(((System.Collections.ArrayList)Lista[i])[0].ToString(), ((System.Collections.ArrayList)Lista[i])[1].ToString(), ((System.Collections.ArrayList)Lista[i])[7].ToString(), ((System.Collections.ArrayList)Lista[i])[13].ToString(), ((System.Collections.ArrayList)Lista[i])[3].ToString(), ((System.Collections.ArrayList)Lista[i])[5].ToString(), ((System.Collections.ArrayList)Lista[i])[6].ToString()), 280, 20), NumarRanduri(g, font5, ((System.Collections.ArrayList)Lista[i])[6].ToString(), 97, 20));
                    // Row cells start at 356 + 20 * nrr + d. Example: a first row of 2 bands
                    // covers 356 to 396, and the next row starts at 396.
                    g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 356 + 20 * nrr + d, 30, 20 * nr22));
                    g.DrawRectangle(blackpen, new System.Drawing.Rectangle(70, 356 + 20 * nrr + d, 283, 20 * nr22));
                    g.DrawRectangle(blackpen, new System.Drawing.Rectangle(353, 356 + 20 * nrr + d, 50, 20 * nr22));
                    g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 356 + 20 * nrr + d, 50, 20 * nr22));
                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        if (zero != 0)
                        {
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 100, 20 * nr22));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 356 + 20 * nrr + d, 100, 20 * nr22));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 356 + 20 * nrr + d, 97, 20 * nr22));
                        }
                        else
                        {
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 148, 20 * nr22));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(601, 356 + 20 * nrr + d, 149, 20 * nr22));
                        }
                    }
                    else
                    {
                        if (zero != 0)
                        {

                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 85, 20 * nr22));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(538, 356 + 20 * nrr + d, 80, 20 * nr22));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(618, 356 + 20 * nrr + d, 80, 20 * nr22));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(698, 356 + 20 * nrr + d, 52, 20 * nr22));
                        }
                        else
                        {
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 100, 20 * nr22));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 356 + 20 * nrr + d, 100, 20 * nr22));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 356 + 20 * nrr + d, 97, 20 * nr22));
                        }
                    }

                    // Element mapping: 0 is the row number, 2 the unit, 3 the quantity, 4 the unit
                    // price, 5 the value, 6 the VAT, and 11 the discount. The description is
                    // GetProdus of elements 0, 1, 7, 13, 3, 5 and 6, indented to x 73.
                    g.DrawString(((System.Collections.ArrayList)Lista[i])[0].ToString(), font1, brush, new System.Drawing.Rectangle(40, 356 + 20 * nrr + d, 30, 20 * nr22), strformat4);
                    g.DrawString(GetProdus(((System.Collections.ArrayList)Lista[i])[0].ToString(), ((System.Collections.ArrayList)Lista[i])[1].ToString(), ((System.Collections.ArrayList)Lista[i])[7].ToString(), ((System.Collections.ArrayList)Lista[i])[13].ToString(), ((System.Collections.ArrayList)Lista[i])[3].ToString(), ((System.Collections.ArrayList)Lista[i])[5].ToString(), ((System.Collections.ArrayList)Lista[i])[6].ToString()), font2, brush, new System.Drawing.Rectangle(73, 356 + 20 * nrr + d, 280, 20 * nr22), strformat2);
                    g.DrawString(((System.Collections.ArrayList)Lista[i])[2].ToString(), font1, brush, new System.Drawing.Rectangle(353, 356 + 20 * nrr + d, 50, 20 * nr22), strformat4);
                    // Quantities of six or more characters use the 7pt font so they fit the
                    // 50-wide cell.
                    if (((System.Collections.ArrayList)Lista[i])[3].ToString().Length >= 6)
                        g.DrawString(((System.Collections.ArrayList)Lista[i])[3].ToString(), font2, brush, new System.Drawing.Rectangle(403, 356 + 20 * nrr + d, 50, 20 * nr22), strformat4);
                    else
                        g.DrawString(((System.Collections.ArrayList)Lista[i])[3].ToString(), font1, brush, new System.Drawing.Rectangle(403, 356 + 20 * nrr + d, 50, 20 * nr22), strformat4);

                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        if (zero != 0)
                        {
                            g.DrawString(((System.Collections.ArrayList)Lista[i])[4].ToString(), font5, brush, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 100, 20 * nr22), strformat4);
                            g.DrawString(((System.Collections.ArrayList)Lista[i])[5].ToString(), font5, brush, new System.Drawing.Rectangle(553, 356 + 20 * nrr + d, 100, 20 * nr22), strformat4);
                            // Discount amounts use brush6, gray in excise mode, matching their
                            // header.
                            g.DrawString(((System.Collections.ArrayList)Lista[i])[11].ToString(), font5, brush6, new System.Drawing.Rectangle(653, 356 + 20 * nrr + d, 97, 20 * nr22), strformat4);
                        }
                        else
                        {
                            g.DrawString(((System.Collections.ArrayList)Lista[i])[4].ToString(), font5, brush, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 148, 20 * nr22), strformat4);
                            g.DrawString(((System.Collections.ArrayList)Lista[i])[5].ToString(), font5, brush, new System.Drawing.Rectangle(601, 356 + 20 * nrr + d, 149, 20 * nr22), strformat4);
                        }
                    }
                    else
                    {
                        if (zero != 0)
                        {
                            // A VAT value of "INCLUS" in any case prints "-" as the price. Any
                            // other value prints the price and clears bdis.
                            if (((System.Collections.ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                                g.DrawString("-", font5, brush, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 85, 20 * nr22), strformat4);
                            else
                            {
                                g.DrawString(((System.Collections.ArrayList)Lista[i])[4].ToString(), font5, brush, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 85, 20 * nr22), strformat4);
                                bdis = false;
                            }
                            g.DrawString(((System.Collections.ArrayList)Lista[i])[5].ToString(), font5, brush, new System.Drawing.Rectangle(538, 356 + 20 * nrr + d, 80, 20 * nr22), strformat4);
                            // The VAT amount also goes through FacturaExterna, unlike the price
                            // and value.
                            g.DrawString(FacturaExterna(((System.Collections.ArrayList)Lista[i])[6].ToString()), font5, brush, new System.Drawing.Rectangle(618, 356 + 20 * nrr + d, 80, 20 * nr22), strformat4);
                            g.DrawString(FacturaExterna(((System.Collections.ArrayList)Lista[i])[11].ToString()), font5, brush6, new System.Drawing.Rectangle(698, 356 + 20 * nrr + d, 52, 20 * nr22), strformat4);
                        }
                        else
                        {
                            if (((System.Collections.ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                                g.DrawString("-", font5, brush, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 100, 20 * nr22), strformat4);
                            else
                            {
                                g.DrawString(((System.Collections.ArrayList)Lista[i])[4].ToString(), font5, brush, new System.Drawing.Rectangle(453, 356 + 20 * nrr + d, 100, 20 * nr22), strformat4);
                                bdis = false;
                            }
                            g.DrawString(((System.Collections.ArrayList)Lista[i])[5].ToString(), font5, brush, new System.Drawing.Rectangle(553, 356 + 20 * nrr + d, 100, 20 * nr22), strformat4);
                            g.DrawString(FacturaExterna(((System.Collections.ArrayList)Lista[i])[6].ToString()), font5, brush, new System.Drawing.Rectangle(653, 356 + 20 * nrr + d, 97, 20 * nr22), strformat4);
                        }
                    }
                    // Moves the next row below this one by its full height in bands.
                    nrr += nr22;
                }
                // Observations fill the description column from the last row down to 476, (6 -
                // nrr) bands tall. With nrr 2 the box spans 396 to 476, and the bottom alignment
                // places the text just above the totals.
                if (DFe.ObservatiiFactura == "1")
                {
                    // The text source follows the title: PROFORMA uses Obs3P, AVIZ uses Obs3A, and
                    // anything else uses DFc.ObsSub.
                    if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
                        g.DrawString(DFe.Obs3P, fmo, brush, new System.Drawing.Rectangle(70, 356 + nrr * 20 + d, 283, (6 - nrr) * 20), strformat8);
                    else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                        g.DrawString(DFe.Obs3A, fmo, brush, new System.Drawing.Rectangle(70, 356 + nrr * 20 + d, 283, (6 - nrr) * 20), strformat8);
                    else
                        g.DrawString(DFe.ObsSub, fmo, brush, new System.Drawing.Rectangle(70, 356 + nrr * 20 + d, 283, (6 - nrr) * 20), strformat8);
                }

                // Footer line at 518 + d combining the delivery person and an optional receipt
                // signature prompt.
                string strara = "";
                // Skipped when UserL is empty or only spaces, or when DFe.PersL is "0".
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                {
                    // When Ex1 has entries a fixed, translated label is used; otherwise DFe.PersL
                    // itself is printed as the label before UserL.
                    if (Ex1.Count > 0)
                        strara = strara + FacturaExterna("Persoana livrare : ") + UserL;
                    else
                        strara = strara + DFe.PersL + " : " + UserL;
                }
                // DFe.SdP "DA" appends a signature prompt, padded with spaces so it stands apart
                // from the delivery text.
                if (DFe.SdP.ToString() == "DA")
                    strara += FacturaExterna("                    Semnatura de primire : .........");
                g.DrawString(strara, font2, brush, new System.Drawing.Rectangle(40, 518 + d, 520, 30), strformat1);
                // A DFe.NrZileSc of -1 turns off the due-date line; any other value prints DFc.DP
                // right-aligned at 518 + d.
                if (DFe.NrZileSc != -1)
                {
                    g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), font2, brush, new System.Drawing.Rectangle(20, 518 + d, 735, 20), strformat3);
                }
                // Payment method goes 10 units lower, under the due date, only when DFe.ModPl is
                // "1" and DFc.MP is not empty.
                if (DFe.ModPl == "1")
                {
                    if (DFc.MP.ToString() != "")
                        g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), font2, brush, new System.Drawing.Rectangle(20, 518 + d + 10, 735, 20), strformat3);
                }

                // Totals area for non-payers: one 40-tall row from 476, with the amount box at 601
                // to 750.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    // DFe.DP "0" means the plain layout: a left TOTAL label over 561 units, plus
                    // an optional stamp-and-signature caption at 535 + d.
                    if (DFe.DP == "0")
                    {
                        if (DFe.StampSemn == "DA")
                            g.DrawString(FacturaExterna("Stampila si semnatura"), font1, brush, new System.Drawing.Rectangle(40, 535 + d, 220, 20), strformat1);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 476 + d, 561, 40));
                        g.DrawString(FacturaExterna("TOTAL"), font1, brush, new System.Drawing.Rectangle(43, 476 + d, 561, 40), strformat2);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(601, 476 + d, 149, 40));
                    }
                    else
                    {
                        // Any other DFe.DP value adds a delegate block: DPText in 40 to 140,
                        // delegate name and document in 143 to 403, and TOTAL right-aligned to end
                        // just before 601.
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 476 + d, 561, 40));
                        g.DrawString(FacturaExterna("TOTAL"), font1, brush, new System.Drawing.Rectangle(43, 476 + d, 551, 40), strformat9);
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(601, 476 + d, 149, 40));

                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 476 + d, 100, 40));
                        g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 476 + d, 198, 40));
                        g.DrawString(FacturaExterna(DFe.DPText), font2, brush, new System.Drawing.Rectangle(40, 476 + d, 100, 40), strformat1);
                        g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), font2, brush, new System.Drawing.Rectangle(40 + 103, 476 + d, 260, 10), strformat1);
                        g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString()
                            + FacturaExterna("\nSemnatura : "), font2, brush, new System.Drawing.Rectangle(40 + 103, 476 + d + 10, 260, 25), strformat1);
                    }
                }
                else
                {
                    // Totals for VAT payers use two 20-tall rows: TOTAL at 476 with one box per
                    // amount column, and TOTAL GENERAL at 496 spanning those columns.
                    if (DFe.DP == "0")
                    {
                        if (DFe.StampSemn == "DA")
                            g.DrawString(FacturaExterna("Stampila si semnatura"), font1, brush, new System.Drawing.Rectangle(40, 535 + d, 220, 20), strformat1);
                        if (zero != 0)
                        {
                            // With discount, the first row's label ends at 538 and its boxes match
                            // value (538/80), VAT (618/80) and discount (698/52). The grand total
                            // box spans 538 to 750.
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 476 + d, 498, 20));
                            if (DFe.Accize == "1")
                            {
                                // In excise mode the TOTAL label is split into two 10-tall lines,
                                // the second a gray excise caption, to match the split amounts
                                // drawn later.
                                g.DrawString(FacturaExterna("TOTAL"), font1, brush, new System.Drawing.Rectangle(43, 476 + d, 498, 10), strformat2);
                                g.DrawString(FacturaExterna("din care accize"), font2, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(43, 476 + d + 10, 498, 10), strformat2);
                            }
                            else
                                g.DrawString(FacturaExterna("TOTAL"), font1, brush, new System.Drawing.Rectangle(43, 476 + d, 498, 20), strformat2);
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(538, 476 + d, 80, 20));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(618, 476 + d, 80, 20));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(698, 476 + d, 52, 20));

                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 496 + d, 498, 20));
                            g.DrawString(FacturaExterna("TOTAL GENERAL"), font3, brush, new System.Drawing.Rectangle(40, 496 + d, 498, 20), strformat4);
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(538, 496 + d, 212, 20));
                        }
                        else
                        {
                            // Without discount the boxes align with value (553/100) and VAT
                            // (653/97), and the grand total spans 553 to 750.
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 476 + d, 513, 20));
                            g.DrawString(FacturaExterna("TOTAL"), font1, brush, new System.Drawing.Rectangle(43, 476 + d, 513, 20), strformat2);
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 476 + d, 100, 20));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 476 + d, 97, 20));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 496 + d, 513, 20));
                            g.DrawString(FacturaExterna("TOTAL GENERAL"), font3, brush, new System.Drawing.Rectangle(40, 496 + d, 513, 20), strformat4);
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 496 + d, 197, 20));
                        }
                    }
                    else
                    {
                        // Delegate variant for VAT payers: labels are right-aligned so they end
                        // inside boxes that start at 403. The delegate area covers 40 to 403
                        // across both rows.
                        if (zero != 0)
                        {
                            if (DFe.Accize == "1")
                            {
                                g.DrawString(FacturaExterna("TOTAL"), font1, brush, new System.Drawing.Rectangle(43, 476 + d, 488, 10), strformat9);
                                g.DrawString(FacturaExterna("din care accize"), font2, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(43, 476 + d + 10, 488, 10), strformat9);
                            }
                            else
                                g.DrawString(FacturaExterna("TOTAL"), font1, brush, new System.Drawing.Rectangle(43, 476 + d, 488, 20), strformat9);
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(538, 476 + d, 80, 20));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(618, 476 + d, 80, 20));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(698, 476 + d, 52, 20));

                            // Frames the TOTAL GENERAL label from 403 to 538; the 403 to 538
                            // rectangle drawn below encloses both rows.
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 496 + d, 135, 20));

                            g.DrawString(FacturaExterna("TOTAL GENERAL"), font3, brush, new System.Drawing.Rectangle(40, 496 + d, 488, 20), strformat9);
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(538, 496 + d, 212, 20));

                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 476 + d, 100, 40));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 476 + d, 135, 40));
                        }
                        else
                        {
                            g.DrawString(FacturaExterna("TOTAL"), font1, brush, new System.Drawing.Rectangle(43, 476 + d, 503, 20), strformat9);
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 476 + d, 100, 20));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(653, 476 + d, 97, 20));

                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 496 + d, 150, 20));
                            g.DrawString(FacturaExterna("TOTAL GENERAL"), font3, brush, new System.Drawing.Rectangle(40, 496 + d, 503, 20), strformat9);
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(553, 496 + d, 197, 20));

                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(40, 476 + d, 100, 40));
                            g.DrawRectangle(blackpen, new System.Drawing.Rectangle(403, 476 + d, 150, 40));
                        }
                        // Delegate texts are drawn after either branch, so both discount variants
                        // share one block.
                        g.DrawString(FacturaExterna(DFe.DPText), font2, brush, new System.Drawing.Rectangle(40, 476 + d, 100, 40), strformat1);
                        g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), font2, brush, new System.Drawing.Rectangle(40 + 103, 476 + d, 260, 10), strformat1);
                        g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString()
                            + FacturaExterna("\nSemnatura : "), font2, brush, new System.Drawing.Rectangle(40 + 103, 476 + d + 10, 260, 25), strformat1);
                    }
                }

                Criptare cf = new Criptare();
                // Amounts are printed only when there is at least one item row besides the two
                // trailing entries; the last entry supplies every total.
                if (Lista.Count > 2)
                {
                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        // For non-payers element 2 of the totals entry goes into the 601 to 750
                        // box, and both DFe.DP branches print it the same way.
                        if (DFe.DP == "0")
                            g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), font1, brush, new System.Drawing.Rectangle(601, 476 + d, 149, 40), strformat4);
                        else
                            g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), font1, brush, new System.Drawing.Rectangle(601, 476 + d, 149, 40), strformat4);
                    }
                    else
                    {
                        if (zero != 0)
                        {
                            // CalculeazaDiscount must run before Total1 and Total2 are read. It is
                            // called only on this path, so these two fields are not refreshed for
                            // the other layouts.
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                // A nonzero Total1 splits the value cell into two 10-tall lines:
                                // element 5 above and Total1 below as "0.00" (1234.5 prints
                                // "1234.50"). Excise mode makes element 5 the 9pt line with a gray
                                // 7pt Total1; otherwise the sizes are swapped.
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), font1, brush, new System.Drawing.Rectangle(538, 476 + d, 80, 10), strformat4);
                                    g.DrawString(Total1.ToString("0.00"), font2, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(538, 476 + d + 10, 80, 10), strformat4);
                                }
                                else
                                {
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), font2, brush, new System.Drawing.Rectangle(538, 476 + d, 80, 10), strformat4);
                                    g.DrawString(Total1.ToString("0.00"), font1, brush, new System.Drawing.Rectangle(538, 476 + d + 10, 80, 10), strformat4);
                                }
                            }
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), font2, brush, new System.Drawing.Rectangle(538, 476 + d, 80, 20), strformat4);
                            // When bdis holds and the VAT total reduces to "0" after commas and
                            // dots are removed (for example "0"), the cell shows a translated
                            // "Inclus" instead of the figure.
                            if (bdis && ((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), font1, brush, new System.Drawing.Rectangle(618, 476 + d, 80, 20), strformat4);
                            else
                            {
                                // Total2 splits the VAT cell the same way Total1 splits the value
                                // cell, with the same font swap in excise mode.
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), font1, brush, new System.Drawing.Rectangle(618, 476 + d, 80, 10), strformat4);
                                        g.DrawString(Total2.ToString("0.00"), font2, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(618, 476 + d + 10, 80, 10), strformat4);
                                    }
                                    else
                                    {
                                        g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), font2, brush, new System.Drawing.Rectangle(618, 476 + d, 80, 10), strformat4);
                                        g.DrawString(Total2.ToString("0.00"), font1, brush, new System.Drawing.Rectangle(618, 476 + d + 10, 80, 10), strformat4);
                                    }
                                }
                                else
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), font2, brush, new System.Drawing.Rectangle(618, 476 + d, 80, 20), strformat4);
                            }

                            // The discount total takes only the top 10 units when either split
                            // line is in use, so it lines up with the first line beside it;
                            // otherwise it is centred in the full 20.
                            if (Total1 + Total2 != 0)
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString(), font2, brush6, new System.Drawing.Rectangle(698, 476 + d, 52, 10), strformat4);
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[11].ToString(), font2, brush6, new System.Drawing.Rectangle(698, 476 + d, 52, 20), strformat4);


                            // Grand total is element 2 of the totals entry, in bold, centred in
                            // 553 to 750.
                            g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), font3, brush, new System.Drawing.Rectangle(553, 496 + d, 197, 20), strformat4);
                        }
                        else
                        {
                            // A line break after the first character marks a two-line value. It
                            // switches to the 7pt font in a 24-tall box starting one unit higher,
                            // so both lines fit the 20-tall cell.
                            if (((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString().IndexOf('\n') > 0)
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), font2, brush, new System.Drawing.Rectangle(553, 476 + d - 1, 100, 24), strformat4);
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[5].ToString(), font1, brush, new System.Drawing.Rectangle(553, 476 + d, 100, 20), strformat4);
                            // The same "Inclus" rule as in the discount layout, placed in the
                            // 653/97 VAT cell.
                            if (bdis && ((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), font1, brush, new System.Drawing.Rectangle(653, 476 + d, 97, 20), strformat4);
                            else
                            {
                                if (((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString().IndexOf('\n') > 0)
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), font2, brush, new System.Drawing.Rectangle(653, 476 + d - 1, 97, 24), strformat4);
                                else
                                    g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[6].ToString(), font1, brush, new System.Drawing.Rectangle(653, 476 + d, 97, 20), strformat4);
                            }


                            // The grand total follows the same two-line check, with bold 9pt used
                            // for single-line values.
                            if (((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf('\n') > 0)
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), font2, brush, new System.Drawing.Rectangle(553, 496 + d - 1, 197, 24), strformat4);
                            else
                                g.DrawString(((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), font3, brush, new System.Drawing.Rectangle(553, 496 + d, 197, 20), strformat4);
                        }
                    }
                }
                // CB.Load(3) runs for each copy, and the barcode is drawn only when CB.PC equals 1
                // and Lista has entries. It encodes element 2 of the totals entry.
                CB.Load(3);
                if (CB.PC == 1 && Lista.Count != 0)
                {
                    // The offset passed is 0 for the top copy and 554 for the bottom one, the same
                    // as d.
                    if (m == 0)
                        PrinteazaCodDeBareFactura(g, ((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
                    else
                        PrinteazaCodDeBareFactura(g, ((System.Collections.ArrayList)Lista[Lista.Count - 1])[2].ToString(), 554);
                }
            }
        }
    }
}
