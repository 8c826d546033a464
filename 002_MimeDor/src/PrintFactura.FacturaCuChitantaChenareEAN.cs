/*
 * Draws one page of an invoice onto the printer graphics, and on the page that finishes the rows
 * it also draws the totals, an optional cash receipt and an optional barcode of the general total.
 * Seller data comes from DFe, buyer data from DFc, and the rows from Lista, whose last entry is
 * read as the totals row. The page is built from the top down: optional images, the seller and
 * buyer blocks, then series, number and date, the title, the table header, the rows and the
 * footer. When rows do not fit, the call ends with e.HasMorePages set. The form fields index,
 * pagina and Culoare carry the row position, the page count and the copy colour into the next
 * call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using static btnQuadatixOnline.RapoarteFacturaOnline;

namespace MimeDor
{
    public partial class PrintFactura : Form
    {
        /// <summary>
        /// Draws one printed page. Fields kept on the form carry state across calls: index is the
        /// first row of Lista still to print, pagina counts pages already printed, and Culoare
        /// counts copies for colour printing. When the rows overflow, the method sets
        /// e.HasMorePages and returns early, so the next call continues from index. The last page
        /// resets index and pagina to zero so a new print job starts from the first row again.
        /// </summary>
        private void Pdoc3333_PrintPageNew(Object sender, PrintPageEventArgs e)
        {
            // Called at the start of every page, including continuation pages, with the same
            // sender and event arguments this handler received.
            Program.TiparireMono(sender, e);
            // Six fonts are built for each page. The 9 pt regular font is for row numbers,
            // quantities and footer values, and 7 pt is for small labels and product text. The 9
            // pt bold font is for headings and the general total, 8 pt bold is for column headers,
            // and 8 pt regular is for prices and the receipt details. The 15 pt bold font is for
            // the title and the receipt number.
            Font fmi = new Font("Arial", 9);
            Font fmii = new Font("Arial", 7);
            Font fmiii = new Font("Arial", 9, FontStyle.Bold);
            Font fmiv = new Font("Arial", 8, FontStyle.Bold);
            Font fv = new Font("Arial", 8);
            Font ft = new Font("Arial", 15, FontStyle.Bold);

            // All drawing below goes to this page's printer graphics. The header font loop also
            // measures text through it, so the sizes it finds are the sizes that print.
            Graphics formGraphics = e.Graphics;

            // Called on every page with a null argument, before anything is drawn.
            AdaugaXML(null);

            // drawBrush draws almost all text. drawBrush1 is used only for the discount column,
            // its header and its footer total, and it turns grey when DFe.Accize is "1".
            SolidBrush drawBrush = new SolidBrush(Color.Black);
            SolidBrush drawBrush1 = new SolidBrush(Color.Black);
            if (DFe.Accize == "1")
                drawBrush1 = new SolidBrush(Color.Gray);
            // Despite its name, greyPen starts black with width 1 and draws every horizontal rule
            // of the table, the footer and the receipt. When colour printing is on, it is replaced
            // just below by a blue, red or green pen.
            Pen greyPen = new Pen(drawBrush, 1);
            // Width 1.5, built from decimals so the value is exact.
            Pen greyPen1 = new Pen(drawBrush, (float)Convert.ToDecimal(Convert.ToDecimal("3") / Convert.ToDecimal("2")));
            Pen greyPen2 = new Pen(drawBrush, 2);
            if (DFe.PrintCol == "1")
            {
                // Copy colour repeats every three counts: Culoare 0 and 1 give blue, then the
                // pattern continues red, green, blue. For example, Culoare 2 gives red, 3 gives
                // green and 4 gives blue. Each print call advances the count by one.
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                    greyPen = new Pen(new SolidBrush(Color.Blue), 1);
                else
                {
                    if ((Culoare - 1) % 3 == 1)
                        greyPen = new Pen(new SolidBrush(Color.Red), 1);
                    else
                    {
                        if ((Culoare - 1) % 3 == 2)
                            greyPen = new Pen(new SolidBrush(Color.Green), 1);
                    }
                }
                // Culoare is a form field, so the count carries over between pages and print jobs.
                // Nothing in this method resets it to zero.
                Culoare++;
            }
            // Nine text layouts follow, all trimmed with an ellipsis. drawFormat is left/top,
            // drawFormat1 right/top, drawFormat2 left and vertically centred, drawFormat3 centred
            // both ways, drawFormat7 left/bottom and drawFormat8 right and vertically centred.
            // LineLimit keeps only whole lines inside the box, so overflowing text is cut at a
            // line boundary instead of showing half a line.
            StringFormat drawFormat = new StringFormat();
            drawFormat.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Near;
            StringFormat drawFormat1 = new StringFormat();
            drawFormat1.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat1.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat1.Alignment = StringAlignment.Far;
            drawFormat1.LineAlignment = StringAlignment.Near;
            StringFormat drawFormat2 = new StringFormat();
            drawFormat2.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat2.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat2.Alignment = StringAlignment.Near;
            drawFormat2.LineAlignment = StringAlignment.Center;
            StringFormat drawFormat3 = new StringFormat();
            drawFormat3.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat3.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat3.Alignment = StringAlignment.Center;
            drawFormat3.LineAlignment = StringAlignment.Center;
            // drawFormat4 to drawFormat6 set vertical text direction instead of LineLimit, with
            // near, centred and far alignment.
            StringFormat drawFormat4 = new StringFormat();
            drawFormat4.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat4.FormatFlags = StringFormatFlags.DirectionVertical;
            drawFormat4.Alignment = StringAlignment.Near;
            drawFormat4.LineAlignment = StringAlignment.Center;
            StringFormat drawFormat5 = new StringFormat();
            drawFormat5.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat5.FormatFlags = StringFormatFlags.DirectionVertical;
            drawFormat5.Alignment = StringAlignment.Center;
            drawFormat5.LineAlignment = StringAlignment.Center;
            StringFormat drawFormat6 = new StringFormat();
            drawFormat6.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat6.FormatFlags = StringFormatFlags.DirectionVertical;
            drawFormat6.Alignment = StringAlignment.Far;
            drawFormat6.LineAlignment = StringAlignment.Center;
            StringFormat drawFormat7 = new StringFormat();
            drawFormat7.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat7.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat7.Alignment = StringAlignment.Near;
            drawFormat7.LineAlignment = StringAlignment.Far;
            StringFormat drawFormat8 = new StringFormat();
            drawFormat8.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat8.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat8.Alignment = StringAlignment.Far;
            drawFormat8.LineAlignment = StringAlignment.Center;

            // The fill colour comes from a colour name. An unknown name gives a colour with zero
            // alpha, so the shaded bands do not show.
            Brush b = new SolidBrush(Color.FromName(DFe.CulFactura));

            // rectar is a one-element array reused for every filled band on the page. Its first
            // use shades the footer band from x 40 to 750 and from y 786 to 846. The edges of that
            // band are ruled at 786 and 846 further down.
            Rectangle[] rectar = { new Rectangle(40, 786, 710, 60) };
            formGraphics.FillRectangles(b, rectar);

            // incr is a vertical offset added to many y positions. It is 0 while the images and
            // the seller and buyer blocks are drawn, and it may move the series block lower. It is
            // fixed at 30 for the table and at 310 for the footer.
            int incr = 0;
            Boolean fake = false;
            float dimfnt;
            String s1, s2, s3, s;
            try
            {
                // Image files are found relative to the working directory, unless the first line
                // of conect.txt gives another base path. In that case "date.mid" is removed from
                // that line and the rest is used as the base. Every image is optional, and any
                // error while loading one is ignored, so a bad image never stops the invoice from
                // printing.
                string a = Directory.GetCurrentDirectory() + "/";
                if (File.Exists(a + "\\conect.txt"))
                {
                    // Only the first line of conect.txt is read. An empty file makes ReadLine
                    // return null, so the working directory stays as the base.
                    StreamReader SR = new StreamReader(a + "\\conect.txt");
                    string S = SR.ReadLine();
                    if (S != null)
                    {
                        // Every "date.mid" in the line is removed. For example, a line
                        // "X/date.mid" leaves "X/", and "File/" is then appended directly to it,
                        // so the remaining text must end with a separator for the paths below to
                        // join.
                        a = S.Replace("date.mid", "");
                    }
                    SR.Close();
                }
                // The full-page background has two underscores before IdFirma, while the smaller
                // picture checked below has one. Both are drawn only when DFe.PrintF1A4 is "0" or
                // "1", so any other value hides them even when the file exists.
                if (File.Exists(a + "File/f2__" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        // The loaded image and its scaled copy are disposed right after drawing.
                        // Image.FromFile holds the file open until the image is disposed.
                        Image image = Image.FromFile(a + "File/f2__" + DFe.IdFirma + ".jpg");
                        // The full-page background is scaled to the paper size and drawn first, so
                        // everything else is drawn over it.
                        Bitmap imageBitmap = new Bitmap(image, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                        formGraphics.DrawImage(imageBitmap, 0, 0);
                        image.Dispose();
                        imageBitmap.Dispose();
                    }
                }
                // The logo file name comes straight from DFe.Sigla, under the File folder of the
                // same base path.
                if (System.IO.File.Exists(a + "File/" + DFe.Sigla))
                {
                    Image image2 = Image.FromFile(a + "File/" + DFe.Sigla);
                    // The logo is shrunk to at most 270 wide, then to at most 100 high, keeping
                    // its proportions. For example, 540x300 becomes 270x150, then 180x100. It is
                    // centred vertically in a 100-unit band starting at y = 180.
                    if (image2.Width > 270)
                    {
                        // The new height is computed from the old width before image2 is replaced,
                        // using integer division that rounds down. For example, a 540x300 logo
                        // gets 270 * 300 / 540 = 150.
                        image2 = image2.GetThumbnailImage(270, 270 * image2.Height / image2.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (image2.Height > 100)
                    {
                        // An image already 270 wide or narrower can only go through this height
                        // step. For example, 200x400 becomes 100 * 200 / 400 = 50 wide and 100
                        // high.
                        image2 = image2.GetThumbnailImage(100 * image2.Width / image2.Height, 100, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    // A logo 60 high is placed at y = 180 + (100 - 60) / 2 = 200. Its left edge is
                    // always at x = 40.
                    formGraphics.DrawImage(image2, new Rectangle(40, 180 + (100 - image2.Height) / 2, image2.Width, image2.Height));
                    image2.Dispose();
                    fake = true;
                }
                // This picture is scaled to 682x377 and drawn at (40, 387), in the area where the
                // rows go. It is drawn before any row, so the rows print on top of it.
                if (File.Exists(a + "File/f2_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image image3 = Image.FromFile(a + "File/f2_" + DFe.IdFirma + ".jpg");
                        Bitmap imageBitmap1 = new Bitmap(image3, 682, 377);
                        formGraphics.DrawImage(imageBitmap1, 40, 387);
                        image3.Dispose();
                        imageBitmap1.Dispose();
                    }
                }
                // The stamp picture is drawn at its own pixel size. While incr is still 0, its top
                // is at 986 - 200 = 786, the top of the footer band. The same picture is drawn
                // again inside the receipt when a receipt is printed.
                if (File.Exists(a + "File/st_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                    {
                        Image image64x = Image.FromFile(a + "File/st_" + DFe.IdFirma + ".jpg");
                        formGraphics.DrawImage(image64x, 40, 986 + incr - 200, image64x.Width, image64x.Height);
                        image64x.Dispose();
                    }
                }
            }
            catch { }

            if (DFe.PrintCol == "1")
            {
                // Steps back to the count used for this page's colour, so the copy number matches
                // the pen colour, then moves forward again. nrk follows the same three-step cycle
                // as the pen colour.
                --Culoare;
                int nrk = 1;
                // nrk is always 1, 2 or 3. For example, Culoare 5 after the step back gives (5 -
                // 1) % 3 = 1, so the label reads "Ex 2", matching the red pen chosen for that
                // count.
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) nrk = 1; else if ((Culoare - 1) % 3 == 1) nrk = 2; else if ((Culoare - 1) % 3 == 2) nrk = 3;
                // With incr still 0, the copy label sits at y = 38 + 1060 - 220 = 878,
                // left-aligned, just under the footer band.
                formGraphics.DrawString("Ex " + nrk, fmii, drawBrush, new Rectangle(40, 38 + incr + 1060 - 220, 735, 20), drawFormat2);
                Culoare++;
            }
            if (DFe.FaraQuadatix != "1")
                formGraphics.DrawString("www.invoicing.example", fmii, drawBrush, new Rectangle(20, 38 + incr + 1060 - 220, 735, 20), drawFormat1);
            // ObsSub equal to "A" puts a large grey word across the page at y 700 to 780. It is
            // drawn before the table, so rows print over it. The same field later supplies the
            // default note text.
            if (DFc.ObsSub == "A")
            {
                Font fmix = new Font("Times New Roman", 40, FontStyle.Bold);
                SolidBrush drawBrushx = new SolidBrush(Color.Gray);
                formGraphics.DrawString(FacturaExterna("A N U L A T"), fmix, drawBrushx, new Rectangle(60, 700 + incr, 750, 80), drawFormat3);
            }
            // The result of AfiseazaCont is inserted right after the county in the seller block,
            // before the capital line.
            s1 = AfiseazaCont();

            // The seller block's lines are separated by "\n" inside the labels. Obs1 and Obs2 each
            // add one line only when they are not empty, and every added line counts toward the
            // 250-unit height limit below.
            s2 = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("   Nr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("   Judet : ") + DFe.Judet + s1 +
                 FacturaExterna("\nCapital Social : ") + DFe.Capital;
            if (DFe.Obs1.Length > 0) s2 = s2 + "\n" + DFe.Obs1;
            if (DFe.Obs2.Length > 0) s2 = s2 + "\n" + DFe.Obs2;

            // The buyer block starts with the buyer name. Its second line is chosen by DFe.P, not
            // by a buyer field. "PJ" gives the tax code and registry labels, and anything else
            // gives the personal code and identity card labels. Both are filled from DFc.Cod and
            // DFc.Reg.
            s3 = FacturaExterna("Cumparator : ") + DFc.NumeFirma;

            if (DFe.P == "PJ")
            {
                s3 = s3 + FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("   Nr ord reg com : ") + DFc.Reg;
            }
            else
                s3 = s3 + FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("   C.I. : ") + DFc.Reg;

            // Address, account, bank and Obs3 always follow, so the buyer block has at least six
            // lines even when these values are empty.
            s3 = s3 + FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("   Judet : ") + DFc.Judet +
                FacturaExterna("\nCont : ") + DFc.Cont +
                FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);
            // The seller name is drawn alone in bold on the first line, at y 20. The seller
            // details start 16 units lower, at 36, which is why 16 is added to the seller's frame
            // height below.
            formGraphics.DrawString(DFe.NumeFirma.ToString(), fmiii, drawBrush, new Rectangle(40, 20 + incr, 700, 20), drawFormat);

            dimfnt = Convert.ToSingle("9");
            Font fmiiix = new Font("Arial", dimfnt);
            // The seller block font shrinks by a quarter point at a time until the text fits 250
            // units high at width 360, but never below 6 points. At the minimum size the text may
            // still overflow and be cut off. The buyer block uses the same font so both blocks
            // match.
            while (formGraphics.MeasureString(s2, fmiiix, 360).Height > 250 && dimfnt > 6)
            {
                // Each step lowers the size by 0.25 points, so going from 9 down to the floor of 6
                // takes at most 12 steps.
                dimfnt -= Convert.ToSingle(1) / Convert.ToSingle(4);
                try
                {
                    // If a size cannot be created, the previous font is kept and measured again.
                    // dimfnt still keeps falling until it reaches 6.
                    fmiiix = new Font("Arial", dimfnt);
                }
                catch { }
            }
            // The buyer block is measured only for its frame, not for the font size. With the font
            // sized for the seller, it can still exceed 250 units and be cut at its last whole
            // line.
            formGraphics.DrawString(s2, fmiiix, drawBrush, new Rectangle(40, 36 + incr, 360, 250), drawFormat);
            formGraphics.DrawString(s3, fmiiix, drawBrush, new Rectangle(420, 20 + incr, 330, 250), drawFormat);
            // rowspan stays 0 if measuring throws. The frames are then not drawn, the header test
            // gives 24, and the series block stays at its fixed spot.
            int rowspan = 0;
            try
            {
                // Both rounded frames take the height of the taller block. The seller's text
                // starts 16 units lower, so 16 is added to its height.
                rowspan = Math.Max(Convert.ToInt32(16 + Convert.ToInt32(formGraphics.MeasureString(s2, fmiiix, 360).Height)), Convert.ToInt32(formGraphics.MeasureString(s3, fmiiix, 330).Height));
                // Each frame lies 2 units outside its text box on every side. The seller frame is
                // 364 = 360 + 4 wide from x 38, and the buyer frame is 334 = 330 + 4 wide from x
                // 418. Both start at y 18 with height rowspan + 4.
                DrawRoundRect(formGraphics, greyPen1, 38, 20 + incr - 2, 364, rowspan + 4, 10);
                DrawRoundRect(formGraphics, greyPen1, 418, 20 + incr - 2, 334, rowspan + 4, 10);
            }
            catch { }

            // If the header frames reach past y = 180, the series, number and date move to just
            // below them on the left. Otherwise they stay at a fixed spot on the right.
            if (20 + incr - 2 + rowspan + 4 + 2 > 180)
            {
                // With rowspan 200, the frames end at 18 + 204 = 222 and the test gives 224 > 180.
                // incr becomes 228, so series, number and date print at 228, 245 and 262. With
                // rowspan 150 the test gives 174, and the fixed right-hand spot is used.
                incr = 20 + incr - 2 + rowspan + 4 + 6;
                // With an empty Lista only the labels are printed, with no series, number or date.
                if (Lista.Count != 0)
                {
                    // The three lines stack 17 units apart, right-aligned inside the left column,
                    // which is 360 wide.
                    formGraphics.DrawString(FacturaExterna("SERIA :") + SerieFac, fmiii, drawBrush, new Rectangle(40, incr, 360, 17), drawFormat1);
                    // The number label depends on DFe.Titlu. The exact text "AVIZ DE INSOTIRE A
                    // MARFII" gives the notice label, any title containing "FACTURA" in any case
                    // gives the invoice label, and any other title gives a short label. NumarFac
                    // is left-padded with zeros to DFe.NrC characters, so with NrC 6 the number 42
                    // prints as 000042. A longer number prints unchanged.
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        formGraphics.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), fmiii, drawBrush, new Rectangle(40, incr + 17, 360, 17), drawFormat1);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                        formGraphics.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), fmiii, drawBrush, new Rectangle(40, incr + 17, 360, 17), drawFormat1);
                    else
                        formGraphics.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), fmiii, drawBrush, new Rectangle(40, incr + 17, 360, 17), drawFormat1);
                    // When DFe.OraFacturii is "DA", the date also carries the time as 24-hour
                    // hours, minutes and seconds. Any other value prints only the day, month and
                    // year.
                    if (DFe.OraFacturii == "DA")
                        formGraphics.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), fmiii, drawBrush, new Rectangle(40, incr + 34, 360, 17), drawFormat1);
                    else
                        formGraphics.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), fmiii, drawBrush, new Rectangle(40, incr + 34, 360, 17), drawFormat1);
                }
                else
                {
                    // With no rows, only the labels are drawn, in the same three positions, so the
                    // blank form keeps the layout of a filled one.
                    formGraphics.DrawString(FacturaExterna("SERIA :  "), fmiii, drawBrush, new Rectangle(40, incr, 360, 17), drawFormat1);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        formGraphics.DrawString(FacturaExterna("NR. AVIZ :   "), fmiii, drawBrush, new Rectangle(40, incr + 17, 360, 17), drawFormat1);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                        formGraphics.DrawString(FacturaExterna("NR. FACTURII :   "), fmiii, drawBrush, new Rectangle(40, incr + 17, 360, 17), drawFormat1);
                    else
                        formGraphics.DrawString(FacturaExterna("NR. :   "), fmiii, drawBrush, new Rectangle(40, incr + 17, 360, 17), drawFormat1);
                    if (DFe.OraFacturii == "DA")
                        formGraphics.DrawString(FacturaExterna("DATA (zi/luna/an) :   "), fmiii, drawBrush, new Rectangle(40, incr + 34, 360, 17), drawFormat1);
                    else
                        formGraphics.DrawString(FacturaExterna("DATA (zi/luna/an) :   "), fmiii, drawBrush, new Rectangle(40, incr + 34, 360, 17), drawFormat1);
                }
                // The due date shares the first line of this block, on the right from x 490. It is
                // hidden only when DFe.NrZileSc is -1.
                if (DFe.NrZileSc != -1)
                {
                    formGraphics.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fmi, drawBrush, new Rectangle(490, incr, 260, 17), drawFormat1);
                }
                // The payment method is printed one line lower, only when DFe.ModPl is "1" and the
                // buyer's method text is not empty.
                if (DFe.ModPl == "1")
                {
                    if (DFc.MP.ToString() != "")
                        formGraphics.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fmi, drawBrush, new Rectangle(490, incr + 17, 260, 17), drawFormat1);
                }
            }
            else
            {
                // Fixed spot: series at y 180, number at 197, date at 214, due date at 231 and
                // payment method at 248. All are right-aligned to x 750 in a column starting at x
                // 490.
                if (Lista.Count != 0)
                {
                    formGraphics.DrawString(FacturaExterna("SERIA :") + SerieFac, fmiii, drawBrush, new Rectangle(490, 180, 260, 17), drawFormat1);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        formGraphics.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), fmiii, drawBrush, new Rectangle(490, 197, 260, 17), drawFormat1);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                        formGraphics.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), fmiii, drawBrush, new Rectangle(490, 197, 260, 17), drawFormat1);
                    else
                        formGraphics.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), fmiii, drawBrush, new Rectangle(490, 197, 260, 17), drawFormat1);
                    if (DFe.OraFacturii == "DA")
                        formGraphics.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), fmiii, drawBrush, new Rectangle(440, 214, 310, 17), drawFormat1);
                    else
                        formGraphics.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), fmiii, drawBrush, new Rectangle(490, 214, 260, 17), drawFormat1);
                }
                else
                {
                    formGraphics.DrawString(FacturaExterna("SERIA  :  "), fmiii, drawBrush, new Rectangle(490, 180, 260, 17), drawFormat1);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        formGraphics.DrawString(FacturaExterna("NR. AVIZ  :  "), fmiii, drawBrush, new Rectangle(490, 197, 260, 17), drawFormat1);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                        formGraphics.DrawString(FacturaExterna("NR. FACTURII  :  "), fmiii, drawBrush, new Rectangle(490, 197, 260, 17), drawFormat1);
                    else
                        formGraphics.DrawString(FacturaExterna("NR.  :  "), fmiii, drawBrush, new Rectangle(490, 197, 260, 17), drawFormat1);
                    if (DFe.OraFacturii == "DA")
                        formGraphics.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), fmiii, drawBrush, new Rectangle(490, 214, 260, 17), drawFormat1);
                    else
                        formGraphics.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), fmiii, drawBrush, new Rectangle(490, 214, 260, 17), drawFormat1);
                }
                if (DFe.NrZileSc != -1)
                {
                    formGraphics.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fmi, drawBrush, new Rectangle(490, 231, 260, 17), drawFormat1);
                }
                if (DFe.ModPl == "1")
                {
                    if (DFc.MP.ToString() != "")
                        formGraphics.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fmi, drawBrush, new Rectangle(490, 248, 260, 17), drawFormat1);
                }
            }

            // The title is placed at a fixed y of 285, not shifted by incr, so it stays just above
            // the table whichever spot the series block used.
            formGraphics.DrawString(FacturaExterna(DFe.Titlu), ft, drawBrush, new Rectangle(40, 285, 697, 30), drawFormat);
            // From here on incr is a fixed 30. Whatever it was set to by the header frames no
            // longer applies, so the title and table are always at the same place.
            incr = 30;
            // Drawn right-aligned at y 290, just above the table header at 309. ScrieCotaTVA gets
            // the buyer's VAT field and DFe.TvaIncasare, and GetCurs gets the whole of Lista.
            formGraphics.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "     " + GetCurs(Lista), fmiii, drawBrush, new Rectangle(40, 260 + incr, 710, 30), drawFormat1);



            // disc is read from column 11 of the totals row. A value that fails to parse is
            // retried using the text before the first space. If that also fails, disc stays 0. A
            // nonzero disc selects the column layout with a discount or excise column, both in the
            // header and in every row.
            decimal disc = 0;
            try
            {
                // A value such as "5 abc" first fails, then "5" is parsed. A value that starts
                // with a space is not retried, because the space must sit at a position greater
                // than 0. Both attempts parse with the current culture.
                disc = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[10 + 1].ToString());
            }
            catch
            {
                try
                {
                    if (((ArrayList)Lista[Lista.Count - 1])[10 + 1].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            disc = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[10 + 1].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[10 + 1].ToString().IndexOf(' ')));
                        }
                        catch { }
                    }
                }
                catch { }
            }

            // pretz is the general total from column 2 of the totals row, parsed in the same two
            // steps as disc. It is the amount written on the cash receipt, in digits and in words,
            // and it stays 0 if it cannot be parsed.
            decimal pretz = 0;

            try
            {
                // Same two steps on column 2 of the totals row. pretz is used only in the receipt
                // sentence further down.
                pretz = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString());
            }
            catch
            {
                try
                {
                    if (((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            pretz = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString().IndexOf(' ')));
                        }
                        catch { }
                    }
                }
                catch { }
            }

            // The table header band runs from y 309 to 386, that is 279 + 30 to 279 + 30 + 77. The
            // rule at 374 separates the column titles above it from the 12-unit row of column
            // numbers below it. Rows start at 386.
            rectar[0] = new Rectangle(40, 279 + incr, 710, 77);
            formGraphics.FillRectangles(b, rectar);
            formGraphics.DrawLine(greyPen, 40, 279 + incr, 750, 279 + incr);
            formGraphics.DrawLine(greyPen, 40, 279 + incr + 65, 750, 279 + incr + 65);
            formGraphics.DrawLine(greyPen, 40, 279 + incr + 77, 750, 279 + incr + 77);
            // There are two left-hand layouts. With a discount or excise value, the columns are
            // number 30, code 86, name 197, unit 50 and quantity 50 wide, ending at 453. Without
            // it, a second code column is added, with widths 30, 80, 80, 148, 45 and 45, ending at
            // 468.
            if (disc != 0)
            {
                formGraphics.DrawString("0", fmii, drawBrush, new Rectangle(40, 344 + incr, 30, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Nr. crt."), fmiv, drawBrush, new Rectangle(40, 279 + incr, 30, 65), drawFormat3);
                formGraphics.DrawString("1", fmii, drawBrush, new Rectangle(70, 344 + incr, 86, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Cod Produs"), fmiv, drawBrush, new Rectangle(70, 279 + incr, 86, 65), drawFormat3);
                formGraphics.DrawString("2", fmii, drawBrush, new Rectangle(156, 344 + incr, 197, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), fmiv, drawBrush, new Rectangle(156, 279 + incr, 197, 65), drawFormat3);
                formGraphics.DrawString("3", fmii, drawBrush, new Rectangle(353, 344 + incr, 50, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("U.M."), fmiv, drawBrush, new Rectangle(353, 279 + incr, 50, 65), drawFormat3);
                formGraphics.DrawString("4", fmii, drawBrush, new Rectangle(403, 344 + incr, 50, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Cant"), fmiv, drawBrush, new Rectangle(403, 279 + incr, 50, 65), drawFormat3);
            }
            else
            {
                formGraphics.DrawString("0", fmii, drawBrush, new Rectangle(40, 344 + incr, 30, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Nr. crt."), fmiv, drawBrush, new Rectangle(40, 279 + incr, 30, 65), drawFormat3);
                formGraphics.DrawString("1", fmii, drawBrush, new Rectangle(70, 344 + incr, 80, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Cod Produs EAN"), fmiv, drawBrush, new Rectangle(70, 279 + incr, 80, 65), drawFormat3);
                formGraphics.DrawString("2", fmii, drawBrush, new Rectangle(150, 344 + incr, 80, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Cod Produs"), fmiv, drawBrush, new Rectangle(150, 279 + incr, 80, 65), drawFormat3);
                formGraphics.DrawString("3", fmii, drawBrush, new Rectangle(230, 344 + incr, 148, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), fmiv, drawBrush, new Rectangle(230, 279 + incr, 148, 65), drawFormat3);
                formGraphics.DrawString("4", fmii, drawBrush, new Rectangle(378, 344 + incr, 45, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("U.M."), fmiv, drawBrush, new Rectangle(378, 279 + incr, 45, 65), drawFormat3);
                formGraphics.DrawString("5", fmii, drawBrush, new Rectangle(423, 344 + incr, 45, 12), drawFormat3);
                formGraphics.DrawString(FacturaExterna("Cant"), fmiv, drawBrush, new Rectangle(423, 279 + incr, 45, 65), drawFormat3);
            }
            // When DFe.TVA is "Neplatitor de TVA" there is no VAT column, and the price and value
            // columns widen to reach x 750. The widths are 100, 100 and 97 with the discount
            // column, or 148 and 149 without it.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (disc != 0)
                {
                    formGraphics.DrawString("5", fmii, drawBrush, new Rectangle(453, 344 + incr, 100, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Pret unitar"), fmiv, drawBrush, new Rectangle(453, 279 + incr, 100, 25), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(453, 324 + incr, 100, 20), drawFormat3);
                    formGraphics.DrawString("6", fmii, drawBrush, new Rectangle(553, 344 + incr, 100, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Valoarea"), fmiv, drawBrush, new Rectangle(553, 279 + incr, 100, 45), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(553, 324 + incr, 100, 20), drawFormat3);
                    formGraphics.DrawString("7", fmii, drawBrush1, new Rectangle(653, 344 + incr, 97, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Discount"), fmiv, drawBrush1, new Rectangle(653, 279 + incr, 97, 45), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush1, new Rectangle(653, 324 + incr, 97, 20), drawFormat3);
                }
                else
                {
                    formGraphics.DrawString("5", fmii, drawBrush, new Rectangle(453, 344 + incr, 148, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Pret unitar"), fmiv, drawBrush, new Rectangle(453, 279 + incr, 148, 25), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(453, 324 + incr, 148, 20), drawFormat3);
                    formGraphics.DrawString("6", fmii, drawBrush, new Rectangle(601, 344 + incr, 149, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Valoarea"), fmiv, drawBrush, new Rectangle(601, 279 + incr, 149, 45), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(601, 324 + incr, 149, 20), drawFormat3);
                }
            }
            else
            {
                // VAT payer with discount: price 75, value 70, VAT 70 and discount 82 wide, from x
                // 453 to 750. The discount column carries two entries side by side: the 8 with the
                // "%" label on the left, and the 9 with the currency label on the right.
                if (disc != 0)
                {
                    formGraphics.DrawString("5", fmii, drawBrush, new Rectangle(453, 344 + incr, 75, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Pret unitar"), fmiv, drawBrush, new Rectangle(453, 279 + incr, 75, 25), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("(fara T.V.A.)"), fmiv, drawBrush, new Rectangle(453, 299 + incr, 75, 20), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(453, 324 + incr, 75, 20), drawFormat3);
                    formGraphics.DrawString("6", fmii, drawBrush, new Rectangle(528, 344 + incr, 70, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Valoarea"), fmiv, drawBrush, new Rectangle(528, 279 + incr, 70, 45), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(528, 324 + incr, 70, 20), drawFormat3);
                    formGraphics.DrawString("7", fmii, drawBrush, new Rectangle(598, 344 + incr, 70, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Valoarea T.V.A."), fmiv, drawBrush, new Rectangle(598, 279 + incr, 70, 45), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(598, 324 + incr, 70, 20), drawFormat3);
                    formGraphics.DrawString(" 8", fmii, drawBrush1, new Rectangle(668, 344 + incr, 82, 12), drawFormat2);
                    formGraphics.DrawString("9   .", fmii, drawBrush1, new Rectangle(668, 344 + incr, 82, 12), drawFormat8);
                    formGraphics.DrawString(FacturaExterna("Discount"), fmiv, drawBrush1, new Rectangle(668, 279 + incr, 82, 45), drawFormat3);
                    formGraphics.DrawString("%", fmiv, drawBrush1, new Rectangle(668, 324 + incr, 82, 20), drawFormat2);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush1, new Rectangle(668, 324 + incr, 82, 20), drawFormat8);
                }
                else
                {
                    // VAT payer without discount: price, value and VAT columns 95, 95 and 92 wide
                    // from x 468, ending at 750, numbered 6 to 8 after the quantity column.
                    formGraphics.DrawString("6", fmii, drawBrush, new Rectangle(468, 344 + incr, 95, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Pret unitar"), fmiv, drawBrush, new Rectangle(468, 279 + incr, 95, 25), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("(fara T.V.A.)"), fmiv, drawBrush, new Rectangle(468, 299 + incr, 95, 20), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(468, 324 + incr, 95, 20), drawFormat3);
                    formGraphics.DrawString("7", fmii, drawBrush, new Rectangle(563, 344 + incr, 95, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Valoarea"), fmiv, drawBrush, new Rectangle(563, 279 + incr, 95, 45), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(563, 324 + incr, 95, 20), drawFormat3);
                    formGraphics.DrawString("8", fmii, drawBrush, new Rectangle(658, 344 + incr, 92, 12), drawFormat3);
                    formGraphics.DrawString(FacturaExterna("Valoarea T.V.A."), fmiv, drawBrush, new Rectangle(658, 279 + incr, 92, 45), drawFormat3);
                    formGraphics.DrawString("-" + DFe.Mon + "-", fmiv, drawBrush, new Rectangle(658, 324 + incr, 92, 20), drawFormat3);
                }
            }
            // sum counts the 20-unit lines already used by rows on this page, not the rows
            // themselves. A row that wraps to three lines adds 3.
            int sum = 0;
            // inclus stays true only while every row drawn on this page has "INCLUS" as its VAT
            // text. Only the VAT-payer layouts can clear it.
            Boolean inclus = true;
            // NumarPagini is measured with the same fonts that the loop uses. A page holds 30 lines,
            // but the last one only 20 above the totals bar at 786, so 10 lines are added before
            // the count is divided, and "Pagina x/y" agrees with where the loop breaks pages.
            int nrpagini = (NumarPagini(formGraphics, fmii, fv, 1) + 39) / 30;
            // totalvatpag grows only in the VAT-payer layouts, and discountpag only in the layouts
            // with a discount column. totalpag grows in all of them.
            decimal totalpag = 0;
            decimal totalvatpag = 0;
            decimal discountpag = 0;
            // Rows run from index up to Lista.Count - 3. The last entry of Lista is read as the
            // totals row, and the one before it is never drawn as a product row: it is reached
            // only to check that the rows end above the totals bar at 786; when they don't, the
            // page breaks there and the totals go on the next page. With an empty
            // Lista the loop draws nothing, but several reads of Lista[Lista.Count - 1] elsewhere
            // in this method index -1 and throw.
            for (int i = index; i <= Lista.Count - 2; i++)
            {
                // colspan is the row height in 20-unit lines. It is the larger of two counts from
                // NumarRanduri: the product text in the 7 pt font at width 148, and the VAT text
                // in the 8 pt font at width 92. The product text comes from the same GetProdus
                // call used to draw it, and it is measured at 148 in both layouts.
                int colspan = Math.Max(NumarRanduri(formGraphics,
                                                    fmii, GetProdus(((ArrayList)Lista[i])[1 - 1].ToString(), ((ArrayList)Lista[i])[2 - 1].ToString(), "", "", ((ArrayList)Lista[i])[4 - 1].ToString(), ((ArrayList)Lista[i])[6 - 1].ToString(), ((ArrayList)Lista[i])[7 - 1].ToString()), 148, 20),
                                        NumarRanduri(formGraphics, fv, ((ArrayList)Lista[i])[7 - 1].ToString(), 92, 20));
                // Page break test. A row is 20 units high for each wrapped line, starting at 356 +
                // incr, and the table must end by y = 986. For example, with incr = 30 and sum =
                // 28 lines already drawn, a two-line row gives 356 + 560 + 30 + 40 = 986, which
                // still fits. One more line would move the row to the next page.
                if (356 + 20 * sum + incr + 20 * colspan > 986 || (i == Lista.Count - 2 && 356 + 20 * sum + incr > 786))
                {
                    // The row that did not fit becomes the first row of the next page, so no row
                    // is skipped or drawn twice.
                    index = i;
                    // pagina counts finished pages, so the first break prints "Pagina 1/...".
                    // Because pagina is a field, the count survives into the next call.
                    pagina++;
                    // The page total line goes at y 1043, below the table limit of 986. Its last
                    // label reads "Accize" or "Discount" depending on DFe.Accize. If nrpagini is
                    // 1, the sums were never added to, and 0 is printed.
                    if (DFe.Accize == "1")
                        formGraphics.DrawString("Total  Valoare/pagina : " + totalpag.ToString() + "     TVA : " + totalvatpag.ToString() + "     Accize : " + discountpag.ToString(), fmi, drawBrush, new Rectangle(20, 1043, 735, 20), drawFormat1);
                    else
                        formGraphics.DrawString("Total  Valoare/pagina : " + totalpag.ToString() + "     TVA : " + totalvatpag.ToString() + "     Discount : " + discountpag.ToString(), fmi, drawBrush, new Rectangle(20, 1043, 735, 20), drawFormat1);
                    // After the page totals are printed, totalpag is reused to hold value + VAT -
                    // discount (or excise) for the "Total pagina" line. The running sums are
                    // locals, so every page starts again from zero.
                    totalpag = totalpag + totalvatpag - discountpag;
                    // For example, value 100, VAT 19 and discount 5 print "Total pagina : 114".
                    formGraphics.DrawString("Total pagina : " + totalpag.ToString(), fmi, drawBrush, new Rectangle(20, 1063, 735, 20), drawFormat1);
                    formGraphics.DrawString("Pagina " + pagina.ToString() + "/" + nrpagini.ToString(), fmi, drawBrush, new Rectangle(20, 1083, 735, 20), drawFormat1);
                    // Setting HasMorePages makes the print document raise this event again for
                    // another page. This is the only line in the method that sets it, so a page
                    // that does not break leaves the default.
                    e.HasMorePages = true;
                    // Undoes the Culoare++ done near the top of this method, so every page of the
                    // same copy prints in the same colour and shows the same copy number.
                    Culoare--;
                    // The early return skips the footer totals, the receipt and the barcode. These
                    // appear only on the last page, and the index/pagina reset at the end is also
                    // skipped, which is what lets the next page continue.
                    return;
                }
                if (i == Lista.Count - 2) break;
                // Every second row by index gets the shaded band, which stays the same across page
                // breaks because it depends on the row index, not the position on the page.
                if (i % 2 == 1)
                {
                    // The band is as tall as the row, 20 units per wrapped line, across the full
                    // 710-unit width from x 40. It is filled before the row text, so the text
                    // prints on top.
                    rectar[0] = new Rectangle(40, 356 + 20 * sum + incr, 710, 20 * colspan);
                    formGraphics.FillRectangles(b, rectar);
                }
                string cp = "";


                // The product code column takes column 8 when either main product-code option is
                // on. Otherwise it takes column 14 when either alternative option is on. With
                // neither on, the column is empty.
                if (DFe.CodProdus == "DA" || DFe.CodProdusDupa == "DA")
                    cp = ((ArrayList)Lista[i])[8 - 1].ToString();
                else
                    if (DFe.AltCodProdus == "DA" || DFe.AltCodProdusDupa == "DA")
                        cp = ((ArrayList)Lista[i])[14 - 1].ToString();

                if (disc != 0)
                {
                    // Discount layout: code and name text start 3 units inside their columns, at x
                    // 73 and 159. Number, unit and quantity are centred.
                    formGraphics.DrawString(((ArrayList)Lista[i])[1 - 1].ToString(), fmi, drawBrush, new Rectangle(40, 356 + 20 * sum + incr, 30, 20 * colspan), drawFormat3);
                    formGraphics.DrawString(cp, fmii, drawBrush, new Rectangle(73, 356 + 20 * sum + incr, 86, 20 * colspan), drawFormat2);
                    formGraphics.DrawString(GetProdus(((ArrayList)Lista[i])[1 - 1].ToString(), ((ArrayList)Lista[i])[2 - 1].ToString(), "", "", ((ArrayList)Lista[i])[4 - 1].ToString(), ((ArrayList)Lista[i])[6 - 1].ToString(), ((ArrayList)Lista[i])[7 - 1].ToString()), fmii, drawBrush, new Rectangle(159, 356 + 20 * sum + incr, 194, 20 * colspan), drawFormat2);
                    formGraphics.DrawString(((ArrayList)Lista[i])[3 - 1].ToString(), fmi, drawBrush, new Rectangle(353, 356 + 20 * sum + incr, 50, 20 * colspan), drawFormat3);
                    // Quantities of six or more characters use the smaller font so they fit the
                    // narrow column.
                    if (((ArrayList)Lista[i])[4 - 1].ToString().Length >= 6)
                        formGraphics.DrawString(((ArrayList)Lista[i])[4 - 1].ToString(), fmii, drawBrush, new Rectangle(403, 356 + 20 * sum + incr, 50, 20 * colspan), drawFormat3);
                    else
                        formGraphics.DrawString(((ArrayList)Lista[i])[4 - 1].ToString(), fmi, drawBrush, new Rectangle(403, 356 + 20 * sum + incr, 50, 20 * colspan), drawFormat3);
                }
                else
                {
                    // No-discount layout: the first code column gets cp and the second gets entry
                    // 13 of the row. That is the same entry cp falls back to when only an
                    // alternative code option is on, and in that case both columns show the same
                    // value.
                    formGraphics.DrawString(((ArrayList)Lista[i])[1 - 1].ToString(), fmi, drawBrush, new Rectangle(40, 356 + 20 * sum + incr, 30, 20 * colspan), drawFormat3);
                    formGraphics.DrawString(cp, fmii, drawBrush, new Rectangle(73, 356 + 20 * sum + incr, 80, 20 * colspan), drawFormat2);
                    formGraphics.DrawString(((ArrayList)Lista[i])[10 + 3].ToString(), fmii, drawBrush, new Rectangle(153, 356 + 20 * sum + incr, 80, 20 * colspan), drawFormat2);
                    // The name column starts at x 233 and is 148 wide, the same width used to
                    // measure colspan, so in this layout the line count matches the box.
                    formGraphics.DrawString(GetProdus(((ArrayList)Lista[i])[1 - 1].ToString(), ((ArrayList)Lista[i])[2 - 1].ToString(), "", "", ((ArrayList)Lista[i])[4 - 1].ToString(), ((ArrayList)Lista[i])[6 - 1].ToString(), ((ArrayList)Lista[i])[7 - 1].ToString()), fmii, drawBrush, new Rectangle(233, 356 + 20 * sum + incr, 148, 20 * colspan), drawFormat2);
                    formGraphics.DrawString(((ArrayList)Lista[i])[3 - 1].ToString(), fmi, drawBrush, new Rectangle(378, 356 + 20 * sum + incr, 45, 20 * colspan), drawFormat3);
                    if (((ArrayList)Lista[i])[4 - 1].ToString().Length >= 6)
                        formGraphics.DrawString(((ArrayList)Lista[i])[4 - 1].ToString(), fmii, drawBrush, new Rectangle(423, 356 + 20 * sum + incr, 45, 20 * colspan), drawFormat3);
                    else
                        formGraphics.DrawString(((ArrayList)Lista[i])[4 - 1].ToString(), fmi, drawBrush, new Rectangle(423, 356 + 20 * sum + incr, 45, 20 * colspan), drawFormat3);
                }
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (disc != 0)
                    {
                        // Non-payer with discount: the row's entries 4, 5 and 11 (zero-based) go
                        // into price, value and discount. The discount is drawn with drawBrush1,
                        // which is grey when excise is on.
                        formGraphics.DrawString(((ArrayList)Lista[i])[5 - 1].ToString(), fv, drawBrush, new Rectangle(453, 356 + 20 * sum + incr, 100, 20 * colspan), drawFormat3);
                        formGraphics.DrawString(((ArrayList)Lista[i])[6 - 1].ToString(), fv, drawBrush, new Rectangle(553, 356 + 20 * sum + incr, 100, 20 * colspan), drawFormat3);
                        formGraphics.DrawString(((ArrayList)Lista[i])[10 + 1].ToString(), fv, drawBrush1, new Rectangle(653, 356 + 20 * sum + incr, 97, 20 * colspan), drawFormat3);
                        // Page totals are summed only when the invoice spans more than one page
                        // and the row's second column is not empty. Rows with an empty second
                        // column are drawn but add nothing. A value that fails to parse is skipped
                        // silently, and that can make the page total smaller.
                        if (nrpagini > 1 && ((ArrayList)Lista[i])[2 - 1].ToString().Length > 0)
                        {
                            try
                            {
                                // If the value parses but the discount does not, the value stays
                                // added and only that row's discount is lost.
                                totalpag = totalpag + Convert.ToDecimal(((ArrayList)Lista[i])[6 - 1].ToString());
                                discountpag = discountpag + Convert.ToDecimal(((ArrayList)Lista[i])[10 + 1].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // Non-payer without discount: price and value, entries 4 and 5, fill the
                        // two wide columns ending at 750.
                        formGraphics.DrawString(((ArrayList)Lista[i])[5 - 1].ToString(), fv, drawBrush, new Rectangle(453, 356 + 20 * sum + incr, 148, 20 * colspan), drawFormat3);
                        formGraphics.DrawString(((ArrayList)Lista[i])[6 - 1].ToString(), fv, drawBrush, new Rectangle(601, 356 + 20 * sum + incr, 149, 20 * colspan), drawFormat3);
                        if (nrpagini > 1 && ((ArrayList)Lista[i])[2 - 1].ToString().Length > 0)
                        {
                            try
                            {
                                totalpag = totalpag + Convert.ToDecimal(((ArrayList)Lista[i])[6 - 1].ToString());
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    if (disc != 0)
                    {
                        // Rows whose VAT cell is "INCLUS" show "-" as the unit price. Any other
                        // row clears inclus, and inclus decides later whether the footer VAT may
                        // print "Inclus".
                        if (((ArrayList)Lista[i])[7 - 1].ToString().ToUpper() == "INCLUS")
                            formGraphics.DrawString("-", fv, drawBrush, new Rectangle(453, 356 + 20 * sum + incr, 75, 20 * colspan), drawFormat3);
                        else
                        {
                            formGraphics.DrawString(((ArrayList)Lista[i])[5 - 1].ToString(), fv, drawBrush, new Rectangle(453, 356 + 20 * sum + incr, 75, 20 * colspan), drawFormat3);
                            inclus = false;
                        }
                        // VAT payer with discount: value is entry 5 and the VAT text is entry 6.
                        // The discount column shows entry 12 left-aligned under "%" and entry 11
                        // right-aligned under the currency, both with drawBrush1.
                        formGraphics.DrawString(((ArrayList)Lista[i])[6 - 1].ToString(), fv, drawBrush, new Rectangle(528, 356 + 20 * sum + incr, 70, 20 * colspan), drawFormat3);
                        formGraphics.DrawString(FacturaExterna(((ArrayList)Lista[i])[7 - 1].ToString()), fv, drawBrush, new Rectangle(598, 356 + 20 * sum + incr, 70, 20 * colspan), drawFormat3);
                        formGraphics.DrawString(FacturaExterna(((ArrayList)Lista[i])[13 - 1].ToString()), fv, drawBrush1, new Rectangle(668, 356 + 20 * sum + incr, 82, 20 * colspan), drawFormat2);
                        formGraphics.DrawString(FacturaExterna(((ArrayList)Lista[i])[10 + 1].ToString()), fv, drawBrush1, new Rectangle(668, 356 + 20 * sum + incr, 82, 20 * colspan), drawFormat8);
                        if (nrpagini > 1 && ((ArrayList)Lista[i])[2 - 1].ToString().Length > 0)
                        {
                            try
                            {
                                totalpag = totalpag + Convert.ToDecimal(((ArrayList)Lista[i])[6 - 1].ToString());
                                // The VAT cell can hold a number followed by a space and text.
                                // Only the part before the first space is added. A cell that
                                // starts with a space, or has no number at all, adds nothing.
                                if (((ArrayList)Lista[i])[7 - 1].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        // If this leading part fails to parse, only the row's VAT
                                        // is skipped. The inner catch lets the discount still be
                                        // added.
                                        totalvatpag = totalvatpag + Convert.ToDecimal(((ArrayList)Lista[i])[7 - 1].ToString().Substring(0, ((ArrayList)Lista[i])[7 - 1].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    totalvatpag = totalvatpag + Convert.ToDecimal(((ArrayList)Lista[i])[7 - 1].ToString());
                                // If the value and VAT parse but entry 11 does not, the outer
                                // catch stops here, and the row's value and VAT stay in the page
                                // sums.
                                discountpag = discountpag + Convert.ToDecimal(((ArrayList)Lista[i])[10 + 1].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // VAT payer without discount: the same "INCLUS" rule as the discount
                        // layout, with price, value and VAT at x 468, 563 and 658.
                        if (((ArrayList)Lista[i])[7 - 1].ToString().ToUpper() == "INCLUS")
                            formGraphics.DrawString("-", fv, drawBrush, new Rectangle(468, 356 + 20 * sum + incr, 95, 20 * colspan), drawFormat3);
                        else
                        {
                            formGraphics.DrawString(((ArrayList)Lista[i])[5 - 1].ToString(), fv, drawBrush, new Rectangle(468, 356 + 20 * sum + incr, 95, 20 * colspan), drawFormat3);
                            inclus = false;
                        }
                        formGraphics.DrawString(((ArrayList)Lista[i])[6 - 1].ToString(), fv, drawBrush, new Rectangle(563, 356 + 20 * sum + incr, 95, 20 * colspan), drawFormat3);
                        formGraphics.DrawString(FacturaExterna(((ArrayList)Lista[i])[7 - 1].ToString()), fv, drawBrush, new Rectangle(658, 356 + 20 * sum + incr, 92, 20 * colspan), drawFormat3);
                        if (nrpagini > 1 && ((ArrayList)Lista[i])[2 - 1].ToString().Length > 0)
                        {
                            try
                            {
                                totalpag = totalpag + Convert.ToDecimal(((ArrayList)Lista[i])[6 - 1].ToString());
                                // Same split of the VAT cell as above. A failing parse of a cell
                                // with no space is caught by the outer catch, after the value has
                                // already been added.
                                if (((ArrayList)Lista[i])[7 - 1].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        totalvatpag = totalvatpag + Convert.ToDecimal(((ArrayList)Lista[i])[7 - 1].ToString().Substring(0, ((ArrayList)Lista[i])[7 - 1].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    totalvatpag = totalvatpag + Convert.ToDecimal(((ArrayList)Lista[i])[7 - 1].ToString());
                            }
                            catch { }
                        }
                    }
                }
                // sum grows only for rows actually drawn. The page-break test above and the note
                // box below both read it.
                sum += colspan;

            }
            // The note text is DFe.Obs3P for a title containing "PROFORMA", DFe.Obs3A for one
            // containing "AVIZ", and otherwise DFe.ObsSub; "PROFORMA" is tested first. The box is
            // bottom-aligned and ends at 356 + 30 + 400 = 786, the top of the footer band. For
            // example, with sum 5 it runs from 486 to 786, 300 high, so the note rests on the
            // band.
            if (DFe.ObservatiiFactura == "1")
            {
                // The note area fills the space under the last row, measured as if there were 20
                // lines. Past 20 lines its height is zero or less, so the note may not show.
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0) formGraphics.DrawString(DFe.Obs3P, fmo, drawBrush, new Rectangle(40, 356 + 20 * sum + incr, 710, 20 * (20 - sum)), drawFormat7);
                else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0) formGraphics.DrawString(DFe.Obs3A, fmo, drawBrush, new Rectangle(40, 356 + 20 * sum + incr, 710, 20 * (20 - sum)), drawFormat7);
                else formGraphics.DrawString(DFe.ObsSub, fmo, drawBrush, new Rectangle(40, 356 + 20 * sum + incr, 710, 20 * (20 - sum)), drawFormat7);
            }
            // Only a page reached after a break (index != 0) shows "Pagina x/y". A one-page
            // invoice shows no page number.
            if (index != 0)
            {
                // A page that reaches here did not break, so index still holds the row it started
                // from. On a second and last page, pagina goes from 1 to 2 and "Pagina 2/2" is
                // printed.
                pagina++;
                formGraphics.DrawString("Pagina " + pagina.ToString() + "/" + nrpagini.ToString(), fmi, drawBrush, new Rectangle(20, 1083, 735, 20), drawFormat1);
            }
            // Fixes the footer at y = 786 (476 + 310) on every page.
            incr = 310;
            // These two rules bound the footer band shaded near the top of the method. They use
            // fixed coordinates and do not depend on incr.
            formGraphics.DrawLine(greyPen, 40, 786, 750, 786);
            formGraphics.DrawLine(greyPen, 40, 846, 750, 846);
            // Non-payer footer. With DFe.DP "0", the total takes one 20-unit line and the stamp
            // label goes at y 529 + 310 - 400 + 420 = 859, under the band. Any other DP value uses
            // the whole 60-unit band: DFe.DPText on the left, the delegate's name and document
            // from DFc.Obs1 and DFc.Obs2 beside it, and TOTAL right-aligned to x 556.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (DFe.DP == "0")
                {
                    formGraphics.DrawString(FacturaExterna("TOTAL"), fmi, drawBrush, new Rectangle(43, 476 + incr, 513, 20), drawFormat2);
                    if (DFe.StampSemn == "DA") formGraphics.DrawString(FacturaExterna("Stampila si semnatura"), fmi, drawBrush, new Rectangle(40, 529 + incr - 400 + 420, 220, 20), drawFormat);
                }
                else
                {
                    formGraphics.DrawString(FacturaExterna("TOTAL"), fmi, drawBrush, new Rectangle(43, 476 + incr, 513, 60), drawFormat8);
                    formGraphics.DrawString(FacturaExterna(DFe.DPText), fmii, drawBrush, new Rectangle(40, 476 + incr, 100, 60), drawFormat);
                    formGraphics.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fmii, drawBrush, new Rectangle(40 + 103, 476 + incr, 260, 15), drawFormat);
                    formGraphics.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), fmii, drawBrush, new Rectangle(40 + 103, 476 + incr + 15, 260, 45), drawFormat);
                }
            }
            else
            {
                // VAT-payer footer: the same split on DFe.DP, with TOTAL GENERAL on a second line
                // at y 806 when DP is "0", and at 816 otherwise.
                if (DFe.DP == "0")
                {
                    // When there is both a discount value and excise, the TOTAL label takes the
                    // upper 10 units and a grey "din care accize" the lower 10. This matches the
                    // two-line value cells drawn further down.
                    if (disc != 0 && DFe.Accize == "1")
                    {
                        formGraphics.DrawString(FacturaExterna("TOTAL"), fmi, drawBrush, new Rectangle(43, 476 + incr, 513, 10), drawFormat2);
                        formGraphics.DrawString(FacturaExterna("din care accize"), fmii, new SolidBrush(Color.Gray), new Rectangle(43, 476 + incr + 10, 513, 10), drawFormat2);
                    }
                    else
                        formGraphics.DrawString(FacturaExterna("TOTAL"), fmi, drawBrush, new Rectangle(43, 476 + incr, 513, 20), drawFormat2);
                    formGraphics.DrawString(FacturaExterna("TOTAL GENERAL"), fmiii, drawBrush, new Rectangle(40, 496 + incr, 513, 20), drawFormat2);
                    if (DFe.StampSemn == "DA") formGraphics.DrawString(FacturaExterna("Stampila si semnatura"), fmi, drawBrush, new Rectangle(40, 529 + incr - 400 + 420, 220, 20), drawFormat);
                }
                else
                {
                    // Same split in the taller layout, with two 15-unit halves of the 30-unit
                    // total line.
                    if (disc != 0 && DFe.Accize == "1")
                    {
                        formGraphics.DrawString(FacturaExterna("TOTAL"), fmi, drawBrush, new Rectangle(43, 476 + incr, 503, 15), drawFormat8);
                        formGraphics.DrawString(FacturaExterna("din care accize"), fmii, new SolidBrush(Color.Gray), new Rectangle(43, 476 + incr + 15, 503, 15), drawFormat8);
                    }
                    else
                        formGraphics.DrawString(FacturaExterna("TOTAL"), fmi, drawBrush, new Rectangle(43, 476 + incr, 503, 30), drawFormat8);
                    formGraphics.DrawString(FacturaExterna("TOTAL GENERAL"), fmiii, drawBrush, new Rectangle(40, 506 + incr, 503, 30), drawFormat8);
                    formGraphics.DrawString(FacturaExterna(DFe.DPText), fmii, drawBrush, new Rectangle(40, 476 + incr, 100, 60), drawFormat);
                    formGraphics.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fmii, drawBrush, new Rectangle(40 + 103, 476 + incr, 260, 15), drawFormat);
                    formGraphics.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), fmii, drawBrush, new Rectangle(40 + 103, 476 + incr + 15, 260, 45), drawFormat);
                }
            }

            s = "";
            // The delivery person is added only when UserL has a non-space character and DFe.PersL
            // is not "0". If Ex1 holds any entries, a fixed label is used; otherwise DFe.PersL
            // itself is the label.
            if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
            {
                if (Ex1.Count > 0) s = s + FacturaExterna("Persoana livrare : ") + UserL;
                else s = s + DFe.PersL + " : " + UserL;
            }
            // The signature prompt is appended to the same line, after the delivery person if
            // there is one.
            if (DFe.SdP.ToString() == "DA")
            {
                s += FacturaExterna("                    Semnatura de primire : ..............");
            }
            // The combined line is drawn at y 480 + 310 - 400 + 440 + 20 = 850, just below the
            // footer band, in a box 520 wide and 30 high.
            formGraphics.DrawString(s, fmii, drawBrush, new Rectangle(40, 480 + incr - 400 + 440 + 20, 520, 30), drawFormat);

            Criptare cc = new Criptare();

            // The footer values are read from the totals row only when Lista has entries.
            if (Lista.Count != 0)
            {
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    // Non-payer: the general total, entry 2, is centred in the value column from x
                    // 601. It is 20 high when DP is "0" and 60 high otherwise.
                    if (DFe.DP == "0") formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString(), fmi, drawBrush, new Rectangle(601, 476 + incr, 149, 20), drawFormat3);
                    else formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString(), fmi, drawBrush, new Rectangle(601, 476 + incr, 149, 60), drawFormat3);
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        if (disc != 0)
                        {
                            // CalculeazaDiscount sets Total1 and Total2. When they are nonzero,
                            // each footer cell splits into two lines: the value, then that total.
                            // With excise on, the second line is grey and small and is labelled
                            // "din care accize".
                            CalculeazaDiscount();
                            // With excise on, the value keeps the 9 pt font and Total1 goes below
                            // it in small grey. Without excise, the value shrinks to 7 pt and
                            // Total1 below it takes the 9 pt font. Both totals print with two
                            // decimals, so 12.5 shows as 12.50.
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6 - 1].ToString(), fmi, drawBrush, new Rectangle(538, 476 + incr, 80, 10), drawFormat3);
                                    formGraphics.DrawString(Total1.ToString("0.00"), fmii, new SolidBrush(Color.Gray), new Rectangle(538, 476 + incr + 10, 80, 10), drawFormat3);
                                }
                                else
                                {
                                    formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6 - 1].ToString(), fmii, drawBrush, new Rectangle(538, 476 + incr, 80, 10), drawFormat3);
                                    formGraphics.DrawString(Total1.ToString("0.00"), fmi, drawBrush, new Rectangle(538, 476 + incr + 10, 80, 10), drawFormat3);
                                }
                            }
                            else
                                formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6 - 1].ToString(), fmii, drawBrush, new Rectangle(538, 476 + incr, 80, 20), drawFormat3);
                            // "Inclus" appears in the footer only if no row on this page had a
                            // separate VAT value and the total VAT, with its separators removed,
                            // is exactly "0". For example, "0.00" becomes "000" and does not
                            // match, so it is printed as a number.
                            if (inclus && ((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString().Replace(",", "").Replace(".", "") == "0")
                                formGraphics.DrawString(FacturaExterna("Inclus"), fmi, drawBrush, new Rectangle(618, 476 + incr, 80, 20), drawFormat3);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString(), fmi, drawBrush, new Rectangle(618, 476 + incr, 80, 10), drawFormat3);
                                        formGraphics.DrawString(Total2.ToString("0.00"), fmii, new SolidBrush(Color.Gray), new Rectangle(618, 476 + incr + 10, 80, 10), drawFormat3);
                                    }
                                    else
                                    {
                                        formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString(), fmii, drawBrush, new Rectangle(618, 476 + incr, 80, 10), drawFormat3);
                                        formGraphics.DrawString(Total2.ToString("0.00"), fmi, drawBrush, new Rectangle(618, 476 + incr + 10, 80, 10), drawFormat3);
                                    }
                                }
                                else
                                    formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString(), fmii, drawBrush, new Rectangle(618, 476 + incr, 80, 20), drawFormat3);
                            }
                            // The discount total cell is 10 high whenever either total is nonzero,
                            // level with the upper line of the split cells beside it. Otherwise it
                            // is 20 high, like the single-line cells.
                            if (Total1 + Total2 != 0)
                                formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[10 + 1].ToString(), fmii, drawBrush1, new Rectangle(698, 476 + incr, 52, 10), drawFormat3);
                            else
                                formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[10 + 1].ToString(), fmii, drawBrush1, new Rectangle(698, 476 + incr, 52, 20), drawFormat3);
                        }
                        else
                        {
                            // No discount: value and VAT from the totals row go in cells 100 and
                            // 97 wide from x 553 and 653, with the same "Inclus" rule as above.
                            formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6 - 1].ToString(), fmi, drawBrush, new Rectangle(553, 476 + incr, 100, 20), drawFormat3);
                            if (inclus && ((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString().Replace(",", "").Replace(".", "") == "0")
                                formGraphics.DrawString(FacturaExterna("Inclus"), fmi, drawBrush, new Rectangle(653, 476 + incr, 97, 20), drawFormat3);
                            else
                                formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString(), fmi, drawBrush, new Rectangle(653, 476 + incr, 97, 20), drawFormat3);
                        }
                        // The general total, entry 2, is bold and centred across x 553 to 750 on
                        // the second footer line, at y 806.
                        formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString(), fmiii, drawBrush, new Rectangle(553, 496 + incr, 197, 20), drawFormat3);
                    }
                    else
                    {
                        // Taller footer, when DFe.DP is not "0": the same cells as above, using
                        // 15-unit halves or 30-unit full cells, with the general total at y 816.
                        if (disc != 0)
                        {
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6 - 1].ToString(), fmi, drawBrush, new Rectangle(538, 476 + incr, 80, 15), drawFormat3);
                                    formGraphics.DrawString(Total1.ToString("0.00"), fmii, new SolidBrush(Color.Gray), new Rectangle(538, 476 + incr + 15, 80, 15), drawFormat3);
                                }
                                else
                                {
                                    formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6 - 1].ToString(), fmii, drawBrush, new Rectangle(538, 476 + incr, 80, 15), drawFormat3);
                                    formGraphics.DrawString(Total1.ToString("0.00"), fmi, drawBrush, new Rectangle(538, 476 + incr + 15, 80, 15), drawFormat3);
                                }
                            }
                            else
                                formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6 - 1].ToString(), fmii, drawBrush, new Rectangle(538, 476 + incr, 80, 30), drawFormat3);

                            if (inclus && ((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString().Replace(",", "").Replace(".", "") == "0")
                                formGraphics.DrawString(FacturaExterna("Inclus"), fmi, drawBrush, new Rectangle(618, 476 + incr, 80, 30), drawFormat3);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString(), fmi, drawBrush, new Rectangle(618, 476 + incr, 80, 15), drawFormat3);
                                        formGraphics.DrawString(Total2.ToString("0.00"), fmii, new SolidBrush(Color.Gray), new Rectangle(618, 476 + incr + 15, 80, 15), drawFormat3);
                                    }
                                    else
                                    {
                                        formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString(), fmii, drawBrush, new Rectangle(618, 476 + incr, 80, 15), drawFormat3);
                                        formGraphics.DrawString(Total2.ToString("0.00"), fmi, drawBrush, new Rectangle(618, 476 + incr + 15, 80, 15), drawFormat3);
                                    }
                                }
                                else
                                    formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString(), fmii, drawBrush, new Rectangle(618, 476 + incr, 80, 30), drawFormat3);
                            }
                            if (Total1 + Total2 != 0)
                                formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[10 + 1].ToString(), fmii, drawBrush1, new Rectangle(698, 476 + incr, 52, 15), drawFormat3);
                            else
                                formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[10 + 1].ToString(), fmii, drawBrush1, new Rectangle(698, 476 + incr, 52, 30), drawFormat3);
                        }
                        else
                        {
                            formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6 - 1].ToString(), fmi, drawBrush, new Rectangle(553, 476 + incr, 100, 30), drawFormat3);
                            if (inclus && ((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString().Replace(",", "").Replace(".", "") == "0")
                                formGraphics.DrawString(FacturaExterna("Inclus"), fmi, drawBrush, new Rectangle(653, 476 + incr, 97, 30), drawFormat3);
                            else
                                formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[7 - 1].ToString(), fmi, drawBrush, new Rectangle(653, 476 + incr, 97, 30), drawFormat3);
                        }
                        formGraphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString(), fmiii, drawBrush, new Rectangle(553, 506 + incr, 197, 30), drawFormat3);
                    }
                }
            }

            // A receipt is printed only when both its series and number are set. It is drawn over
            // the lower part of the page at fixed positions from y = 915 down.
            if (NumarChit != "" && SerieChit != "")
            {
                // Shades the strip from 1100 to 1120 first. The delivery person and stamp labels
                // are drawn on it at the end of this block.
                rectar[0] = new Rectangle(40, 1100, 710, 20);
                formGraphics.FillRectangles(b, rectar);
                try
                {
                    // The base path is looked up again in the same way as for the page images,
                    // because the earlier variable is scoped to the first try block.
                    string a = Directory.GetCurrentDirectory() + "/";
                    if (File.Exists(a + "\\conect.txt"))
                    {
                        StreamReader SR = new StreamReader(a + "\\conect.txt");
                        string S = SR.ReadLine();
                        if (S != null)
                        {
                            a = S.Replace("date.mid", "");
                        }
                        SR.Close();
                    }
                    if (File.Exists(a + "File/st_" + DFe.IdFirma + ".jpg"))
                    {
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                        {
                            // Inside the receipt, the stamp picture goes at (560, 997) at its own
                            // pixel size, in the receipt's right-hand area.
                            Image image64x = Image.FromFile(a + "File/st_" + DFe.IdFirma + ".jpg");
                            formGraphics.DrawImage(image64x, 560, 997, image64x.Width, image64x.Height);
                        }
                    }
                }
                catch { }
                // ccx is used only for transf(pretz) in the receipt sentence below.
                Criptare ccx = new Criptare();
                // The copy label is drawn again, this time at y 915 just above the receipt band,
                // with the same step back and forward of Culoare.
                if (DFe.PrintCol == "1")
                {
                    --Culoare;
                    int nrk = 1;
                    if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) nrk = 1; else if ((Culoare - 1) % 3 == 1) nrk = 2; else if ((Culoare - 1) % 3 == 2) nrk = 3;
                    formGraphics.DrawString("Ex " + nrk, fmii, drawBrush, new Rectangle(40, 915, 70, 15), drawFormat2);
                    Culoare++;
                }
                // The receipt header band runs from 930 to 990, ruled at both edges. A second pair
                // of rules at 1100 and 1120 frames the bottom strip.
                rectar[0] = new Rectangle(40, 930, 710, 60);
                formGraphics.FillRectangles(b, rectar);
                formGraphics.DrawLine(greyPen, 40, 930, 750, 930);
                formGraphics.DrawLine(greyPen, 40, 990, 750, 990);
                formGraphics.DrawLine(greyPen, 40, 1100, 750, 1100);
                formGraphics.DrawLine(greyPen, 40, 1120, 750, 1120);
                // The receipt title is measured first, so the seller name and details on its left
                // are narrowed by that width and never run into it.
                int len = Convert.ToInt32(formGraphics.MeasureString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), ft).Width);
                // For example, a receipt title 300 wide leaves 700 - 300 = 400 for the seller name
                // here and for the details on the next line.
                formGraphics.DrawString(DFe.NumeFirma, fmiii, drawBrush, new Rectangle(40, 930, 700 - len, 20), drawFormat);
                s = "C.I.F. : " + DFe.Cod + " Nr reg com : " + DFe.Reg + " Capital Social : " + DFe.Capital + "\nSediul : " + DFe.Sediul + " " + DFe.Judet;
                formGraphics.DrawString(s, fv, drawBrush, new Rectangle(40, 950, 700 - len, 40), drawFormat);
                // With the same 300-wide title, the box starts at 740 - 300 - 20 = 420 and is 320
                // wide, so the right-aligned title ends at x 740.
                formGraphics.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), ft, drawBrush, new Rectangle(740 - len - 20, 940, len + 20, 20), drawFormat1);
                // The receipt date comes from DataC, separate from the invoice date DataF, and
                // never shows the time.
                formGraphics.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), fv, drawBrush, new Rectangle(500, 970, 240, 20), drawFormat1);
                // The sentence names the buyer and address, gives pretz in two forms with DFe.Mon
                // between them, and ends with the invoice series and the zero-padded number. It
                // wraps in a 700 by 80 box from y 1020.
                s = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + ccx.transf(pretz) + " " + DFe.Mon + " " + TransfSuma(pretz, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
                formGraphics.DrawString(s, fmi, drawBrush, new Rectangle(40, 1020, 700, 80), drawFormat);
                // The delivery person goes left-aligned and the stamp label right-aligned in the
                // same strip at 1100. The condition matches the page footer, but the label here is
                // always DFe.PersL.
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                    formGraphics.DrawString(DFe.PersL + " : " + UserL, fmi, drawBrush, new Rectangle(40, 1100, 700, 20), drawFormat);
                if (DFe.StampSemn == "DA") formGraphics.DrawString("Stampila si semnatura", fmi, drawBrush, new Rectangle(40, 1100, 700, 20), drawFormat1);
            }
            // Reached only by a page that did not break, whether or not a receipt was printed. The
            // next print job then starts at entry 0 with no pages counted.
            index = 0;
            pagina = 0;
            // The barcode of the general total is printed only when that setting equals 1. It
            // relies on Lista having a last row.
            CB.Load(5);

            // CB.PC is read after CB.Load(5) on every final page. The barcode gets the general
            // total text, entry 2 of the totals row, and 0 as its last argument.
            if (CB.PC == 1 && Lista.Count != 0)
            {
                PrinteazaCodDeBareFactura(formGraphics, ((ArrayList)Lista[Lista.Count - 1])[3 - 1].ToString(), 0);
            }
        }
    }
}
