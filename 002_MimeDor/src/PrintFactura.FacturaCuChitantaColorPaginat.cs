/*
 * Draws one printed page of an invoice, with an optional receipt block in its lower part, as a
 * PrintPage handler. Every call redraws the header: background images, logo, seller and buyer
 * blocks, number and date, title and table heading. It then prints the rows of Lista from the
 * field index onward. When a row would run past the page bottom, it stores that row in index,
 * counts the page in pagina, sets HasMorePages and returns before any totals. The call that
 * reaches the end draws the totals from the last Lista row, adds the receipt when SerieChit and
 * NumarChit are set, and resets index and pagina to 0. Culoare is shared across calls: it rises
 * once per copy and is put back on each page break, so all pages of one copy share a pen colour.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;


namespace MimeDor
{
    public partial class PrintFactura
    {
        
               
        /// <summary>
        /// Each Lista entry is an ArrayList read by position: 0 is the row number, 2 the U.M. cell,
        /// 3 the Cant cell, 4 the unit price, 5 the value, 6 the VAT text and 11 the discount, with
        /// 1, 7 and 13 also passed to GetProdus. The last entry carries the totals in 2, 5, 6 and
        /// 11, and the entry before it is a blank row that is never drawn.
        /// </summary>
        private void Pdoc33_PrintPageNew(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            //--------------------------
            Font fm = new Font("Arial", 9);//normal micsorat
            Font fmb = new Font("Arial", 7);//normal light
            // ------------

            Font fb = new Font("Arial", 9, FontStyle.Bold);//bold medios
            Font fbb = new Font("Arial", 8, FontStyle.Bold);//bold micsorat
            // fms and fmb are the 8 pt and 7 pt fonts used for table cells and small notes; fh
            // serves the document title and the receipt number, whose measured width later sizes
            // the receipt header.
            Font fms = new Font("Arial", 8);//normal
            Font fh = new Font("Arial", 15, FontStyle.Bold);
            Graphics g = e.Graphics;
            AdaugaXML(null);
            SolidBrush sbr = new SolidBrush(Color.Black);
            // sa paints the discount column, its heading and its total; with DFe.Accize equal to
            // "1" all of these come out grey, matching the grey "din care accize" lines in the
            // totals area.
            SolidBrush sa = new SolidBrush(Color.Black);// nou
            if (DFe.Accize == "1")
                sa = new SolidBrush(Color.Gray); // nou
            Pen pb = new Pen(sbr, 1);
            Pen pg = new Pen(sbr, 2);
            // Culoare picks the table pen for this copy and is then advanced. Culoare 0 and 1 both
            // give blue, and from 1 on the colour cycles on (Culoare - 1) % 3: 2 gives red, 3
            // green, 4 blue again. For example, entering with 2 draws in red and leaves 3 for the
            // next copy.
            if (DFe.PrintCol == "1")
            {
                if (Culoare == 0 || Culoare == 1) pb = new Pen(new SolidBrush(Color.Blue), 1);
                else if ((Culoare - 1) % 3 == 0) pb = new Pen(new SolidBrush(Color.Blue), 1);
                else if ((Culoare - 1) % 3 == 1) pb = new Pen(new SolidBrush(Color.Red), 1);
                else if ((Culoare - 1) % 3 == 2) pb = new Pen(new SolidBrush(Color.Green), 1);
                Culoare++;
            }
            // The formats differ only in alignment: focal is top-left, focalr top-right, focalm
            // middle-left, focaln centred, focalrf bottom-left and focalrm middle-right. LineLimit
            // shows only whole lines and cuts the last visible line with an ellipsis, so long cell
            // text never spills into the next row.
            StringFormat focal = new StringFormat();
            focal.Trimming = StringTrimming.EllipsisCharacter;
            focal.FormatFlags = StringFormatFlags.LineLimit;
            focal.Alignment = StringAlignment.Near;
            focal.LineAlignment = StringAlignment.Near;
            StringFormat focalr = new StringFormat();
            focalr.Trimming = StringTrimming.EllipsisCharacter;
            focalr.FormatFlags = StringFormatFlags.LineLimit;
            focalr.Alignment = StringAlignment.Far;
            focalr.LineAlignment = StringAlignment.Near;
            StringFormat focalm = new StringFormat();
            focalm.Trimming = StringTrimming.EllipsisCharacter;
            focalm.FormatFlags = StringFormatFlags.LineLimit;
            focalm.Alignment = StringAlignment.Near;
            focalm.LineAlignment = StringAlignment.Center;
            StringFormat focaln = new StringFormat();
            focaln.Trimming = StringTrimming.EllipsisCharacter;
            focaln.FormatFlags = StringFormatFlags.LineLimit;
            focaln.Alignment = StringAlignment.Center;
            focaln.LineAlignment = StringAlignment.Center;
            StringFormat focalv = new StringFormat();
            focalv.Trimming = StringTrimming.EllipsisCharacter;
            focalv.FormatFlags = StringFormatFlags.DirectionVertical;
            focalv.Alignment = StringAlignment.Near;
            focalv.LineAlignment = StringAlignment.Center;
            StringFormat focalvn = new StringFormat();
            focalvn.Trimming = StringTrimming.EllipsisCharacter;
            focalvn.FormatFlags = StringFormatFlags.DirectionVertical;
            focalvn.Alignment = StringAlignment.Center;
            focalvn.LineAlignment = StringAlignment.Center;
            StringFormat focalvr = new StringFormat();
            focalvr.Trimming = StringTrimming.EllipsisCharacter;
            focalvr.FormatFlags = StringFormatFlags.DirectionVertical;
            focalvr.Alignment = StringAlignment.Far;
            focalvr.LineAlignment = StringAlignment.Center;
            StringFormat focalrf = new StringFormat();
            focalrf.Trimming = StringTrimming.EllipsisCharacter;
            focalrf.FormatFlags = StringFormatFlags.LineLimit;
            focalrf.Alignment = StringAlignment.Near;
            focalrf.LineAlignment = StringAlignment.Far;
            StringFormat focalrm = new StringFormat();
            focalrm.Trimming = StringTrimming.EllipsisCharacter;
            focalrm.FormatFlags = StringFormatFlags.LineLimit;
            focalrm.Alignment = StringAlignment.Far;
            focalrm.LineAlignment = StringAlignment.Center;

            // b1 fills the shaded bands, using DFe.CulFactura as a known colour name; a name that
            // is not a predefined colour gives an ARGB value of 0, so the bands are fully
            // transparent.
            Brush b1 = new SolidBrush(Color.FromName(DFe.CulFactura));
            // Shades the totals band from y 786 to 846, drawn before any text so that the totals
            // written later sit on top of it.
            g.FillRectangles(b1, new Rectangle[] { new Rectangle(40, 786, 710, 60) });
            // acum is a vertical offset: it stays 0 for the header, becomes 30 before the table
            // and 310 before the totals, so many coordinates below only make sense with its
            // current value added.
            int acum = 0;
            bool culOK = false;
            // Any exception in this block, such as a bad image file, ends it with nothing drawn
            // from that point on, so the later images are skipped while the rest of the page still
            // prints.
            try
            {
                // The image folder starts as the working directory; if conect.txt exists there,
                // its first line with "date.mid" removed replaces it, so a first line naming a
                // date.mid file leaves just its folder part.
                string cd = Directory.GetCurrentDirectory() + "/";
                if (File.Exists(cd + "\\conect.txt"))
                {
                    StreamReader fs = new StreamReader(cd + "\\conect.txt");
                    string s = fs.ReadLine();
                    if (s != null)
                    {
                        cd = s.Replace("date.mid", "");
                    }
                    fs.Close();
                }
                // The f2__ image is a full-page background, stretched to the paper size taken from
                // the page settings and drawn at the origin before any text, and only when
                // DFe.PrintF1A4 is "0" or "1".
                if (File.Exists(cd + "File/f2__" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image imgBack = Image.FromFile(cd + "File/f2__" + DFe.IdFirma + ".jpg");
                        Bitmap bmp = new Bitmap(imgBack, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                        g.DrawImage(bmp, 0, 0);
                        imgBack.Dispose();
                        bmp.Dispose();
                    }
                }
                // The logo named by DFe.Sigla is first cut to at most 270 wide, then to at most
                // 100 high, keeping its proportions. For example, 540x300 becomes 270x150 and then
                // 180x100, drawn at x 40 and centred in the band from y 180 to 280.
                if (File.Exists(cd + "File/" + DFe.Sigla))
                {
                    Image img3 = Image.FromFile(cd + "File/" + DFe.Sigla);
                    if (img3.Width > 270)
                    {
                        img3 = img3.GetThumbnailImage(270, 270 * img3.Height / img3.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (img3.Height > 100)
                    {
                        img3 = img3.GetThumbnailImage(100 * img3.Width / img3.Height, 100, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    g.DrawImage(img3, new Rectangle(40, 180 + (100 - img3.Height) / 2, img3.Width, img3.Height));
                    img3.Dispose();
                    culOK = true;
                }
                // The f2_ image is forced to 682x377 and placed at (40, 387), inside the area
                // where the item rows are drawn later, so the rows print over it.
                if (File.Exists(cd + "File/f2_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image imgBack = Image.FromFile(cd + "File/f2_" + DFe.IdFirma + ".jpg");
                        Bitmap bmp = new Bitmap(imgBack, 682, 377);
                        g.DrawImage(bmp, 40, 387);
                        imgBack.Dispose();
                        bmp.Dispose();
                    }
                }

                // acum is still 0 here, so this stamp image lands at y 786, the top of the totals
                // band, drawn at its own pixel size.
                if (File.Exists(cd + "File/st_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                    {
                        Image img3 = Image.FromFile(cd + "File/st_" + DFe.IdFirma + ".jpg");
                        g.DrawImage(img3, 40, 986 + acum - 200, img3.Width, img3.Height);
                        img3.Dispose();
                    }
                }

            }
            catch
            {
            }

            // Writes the copy label "Ex 1", "Ex 2" or "Ex 3" at y 878. Culoare is stepped back to
            // the value used to choose the pen, mapped with the same rule, and restored, so the
            // label always matches the pen colour; with Culoare entering this call as 2 it reads
            // "Ex 2".
            if (DFe.PrintCol == "1")
            {
                Culoare--;
                int cul = 1;
                if (Culoare == 0 || Culoare == 1) cul = 1;
                else if ((Culoare - 1) % 3 == 0) cul = 1;
                else if ((Culoare - 1) % 3 == 1) cul = 2;
                else if ((Culoare - 1) % 3 == 2) cul = 3;
                g.DrawString("Ex " + cul.ToString(), fmb, sbr, new Rectangle(40, 38 + acum + 1060 - 220, 735, 20), focalm);
                Culoare++;
            }

            // A fixed footer text goes right-aligned in the same y 878 band as the copy label
            // unless the flag checked here equals "1".
            if (DFe.FaraQuadatix != "1")
                g.DrawString("www.quadatix.example", fmb, sbr, new Rectangle(20, 38 + acum + 1060 - 220, 735, 20), focalr);

            // An ObsSub of "A" overprints a large grey watermark at y 700 across the item area.
            if (DFc.ObsSub == "A")
            {
                Font ft = new Font("Times New Roman", 40, FontStyle.Bold);
                SolidBrush sbrx = new SolidBrush(Color.Gray);
                g.DrawString(FacturaExterna("A N U L A T"), ft, sbrx, new Rectangle(60, 700 + acum, 750, 80), focaln);
            }

            // foi is the seller block: code, register number, address, county, the text from
            // AfiseazaCont, capital, then Obs1 and Obs2 each on a new line only when not empty.
            string cont = AfiseazaCont();
            string foi = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("   Nr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul
                + FacturaExterna("   Judet : ") + DFe.Judet + cont + FacturaExterna("\nCapital Social : ") + DFe.Capital;
            if (DFe.Obs1.Length > 0)
                foi += "\n" + DFe.Obs1;
            if (DFe.Obs2.Length > 0)
                foi += "\n" + DFe.Obs2;
            // foi2 is the buyer block. DFe.P equal to "PJ" labels the buyer's Cod and Reg as
            // C.I.F. and register number; any other value labels them CNP and C.I.
            string foi2 = FacturaExterna("Cumparator : ") + DFc.NumeFirma;
            if (DFe.P == "PJ")
            {
                foi2 = foi2 + FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("   Nr ord reg com : ") + DFc.Reg;
            }
            else
            {
                foi2 = foi2 + FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("   C.I. : ") + DFc.Reg;
            }
            foi2 = foi2 + FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("   Judet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) +
            FacturaExterna("\n" + DFc.Obs3);
            g.DrawString(DFe.NumeFirma.ToString(), fb, sbr, new Rectangle(40, 20 + acum, 700, 20), focal);
            // The font shrinks in 0.25 pt steps from 9 pt while the seller block, wrapped at 360,
            // measures over 250 high. The size > 6 guard stops it at 6 pt after at most 12 steps,
            // and a font that fails to build keeps the previous one.
            float size = (float)Convert.ToDouble("9");
            Font fonty = new Font("Arial", size);
            while (g.MeasureString(foi, fonty, 360).Height > 250 && size > 6)
            {
                size -= (float)Convert.ToDouble(1) / (float)Convert.ToDouble(4);
                try
                {
                    fonty = new Font("Arial", size);
                }
                catch
                {
                }
            }
            // Both blocks use the size fitted to the seller block alone; the buyer block is never
            // measured and relies on LineLimit trimming within its own 250-high box.
            g.DrawString(foi, fonty, sbr, new Rectangle(40, 36 + acum, 360, 250), focal);
            g.DrawString(foi2, fonty, sbr, new Rectangle(420, 20 + acum, 330, 250), focal);

            // With rows present, the series, number and date are filled in. An empty Lista prints
            // only the labels, giving a blank form with the same layout.
            if (Lista.Count != 0)
            {
                g.DrawString(FacturaExterna("SERIA :") + SerieFac, fb, sbr, new Rectangle(490, 180, 260, 17), focalr);
                // The number label comes from DFe.Titlu: the exact aviz title, any title
                // containing FACTURA, or a generic label. The number is left-padded with zeros to
                // DFe.NrC digits, so "17" with NrC 5 prints as 00017.
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), fb, sbr, new Rectangle(490, 197, 260, 17), focalr);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), fb, sbr, new Rectangle(490, 197, 260, 17), focalr);
                else
                    g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), fb, sbr, new Rectangle(490, 197, 260, 17), focalr);

                // With OraFacturii "DA" the time is appended, and the box starts at x 440 instead
                // of 490 to fit the longer text; both versions end at x 750.
                if (DFe.OraFacturii == "DA")
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), fb, sbr, new Rectangle(440, 214, 310, 17), focalr);
                else
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), fb, sbr, new Rectangle(490, 214, 260, 17), focalr);
            }
            else
            {
                g.DrawString(FacturaExterna("SERIA  :  "), fb, sbr, new Rectangle(490, 180, 260, 17), focalr);
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    g.DrawString(FacturaExterna("NR. AVIZ  :  "), fb, sbr, new Rectangle(490, 197, 260, 17), focalr);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    g.DrawString(FacturaExterna("NR. FACTURII  :  "), fb, sbr, new Rectangle(490, 197, 260, 17), focalr);
                else
                    g.DrawString(FacturaExterna("NR. :  "), fb, sbr, new Rectangle(490, 197, 260, 17), focalr);
                if (DFe.OraFacturii == "DA")
                    g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), fb, sbr, new Rectangle(490, 214, 260, 17), focalr);
                else
                    g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), fb, sbr, new Rectangle(490, 214, 260, 17), focalr);

            }

            // An NrZileSc of -1 means no due date; any other value prints DFc.DP as the due date
            // under the invoice date.
            if (DFe.NrZileSc != -1)
            {
                g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fm, sbr, new Rectangle(490, 231, 260, 17), focalr);
            }

            //   Modalitate Plata
            if (DFe.ModPl == "1")
            {
                if (DFc.MP.ToString() != "")
                    g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fm, sbr, new Rectangle(490, 248, 260, 17), focalr);
            }

            // The title is drawn at y 285; from here on acum is 30, which moves the VAT line, the
            // table heading and all rows down by 30.
            g.DrawString(FacturaExterna(DFe.Titlu), fh, sbr, new Rectangle(40, 285, 697, 30), focal);
            acum = 30;
            // ScrieCotaTVA output and GetCurs output share one right-aligned line at y 290, just
            // above the table heading.
            g.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "     " + GetCurs(Lista), fb, sbr, new Rectangle(40, 260 + acum, 710, 30), focalr);

            // flTVA is the discount total in column 11 of the last row and decides whether a
            // discount column exists. If the whole text fails to convert, the part before its
            // first space is tried, so "12,50 x" converts "12,50". An empty Lista makes both
            // attempts throw, which leaves 0.
            decimal flTVA = 0;
            try
            {
                flTVA = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
            }
            catch
            {
                try
                {
                    if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            flTVA = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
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
            // val is the grand total from column 2 of the last row, parsed the same way; it is
            // used only as the amount written on the receipt.
            decimal val = 0;
            try
            {
                val = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString());
            }
            catch
            {
                if (Lista.Count != 0 && ((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ') > 0)
                {
                    try
                    {
                        val = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ')));
                    }
                    catch
                    {
                    }
                }
            }

            // The table heading band runs from y 309 to 386: column titles fill 309 to 374, and
            // the strip from 374 to 386 holds the column numbers 0, 1, 2 and so on.
            g.FillRectangles(b1, new Rectangle[] { new Rectangle(40, 279 + acum, 710, 77) });

            g.DrawLine(pb, 40, 279 + acum, 750, 279 + acum);
            g.DrawLine(pb, 40, 279 + acum + 65, 750, 279 + acum + 65);
            g.DrawLine(pb, 40, 279 + acum + 77, 750, 279 + acum + 77);
            g.DrawString("0", fmb, sbr, new Rectangle(40, 279 + acum + 65, 30, 12), focaln);
            g.DrawString(FacturaExterna("Nr. crt."), fbb, sbr, new Rectangle(40, 279 + acum, 30, 65), focaln);
            g.DrawString("1", fmb, sbr, new Rectangle(70, 279 + acum + 65, 283, 12), focaln);
            g.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), fbb, sbr, new Rectangle(70, 279 + acum, 283, 65), focaln);
            g.DrawString("2", fmb, sbr, new Rectangle(353, 279 + acum + 65, 50, 12), focaln);
            g.DrawString(FacturaExterna("U.M."), fbb, sbr, new Rectangle(353, 279 + acum, 50, 65), focaln);
            g.DrawString("3", fmb, sbr, new Rectangle(403, 279 + acum + 65, 50, 12), focaln);
            g.DrawString(FacturaExterna("Cant"), fbb, sbr, new Rectangle(403, 279 + acum, 50, 65), focaln);
            // The column layout has four variants, all ending at x 750. Without VAT: unit price
            // and value are 100 wide plus a 97-wide discount, or 148 and 149 wide with no
            // discount. With VAT: 85, 80, 80 and a 52-wide discount, or 100, 100 and 97. The row
            // cells and the totals reuse exactly these x positions and widths.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (flTVA != 0)
                {
                    g.DrawString("4", fmb, sbr, new Rectangle(453, 279 + acum + 65, 100, 12), focaln);
                    g.DrawString(FacturaExterna("Pret unitar"), fbb, sbr, new Rectangle(453, 279 + acum, 100, 25), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(453, 299 + acum + 25, 100, 20), focaln);
                    g.DrawString("5", fmb, sbr, new Rectangle(553, 279 + acum + 65, 100, 12), focaln);
                    g.DrawString(FacturaExterna("Valoarea"), fbb, sbr, new Rectangle(553, 279 + acum, 100, 45), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(553, 299 + acum + 25, 100, 20), focaln);
                    g.DrawString("6", fmb, sa, new Rectangle(653, 279 + acum + 65, 97, 12), focaln);
                    g.DrawString(FacturaExterna("Discount"), fbb, sa, new Rectangle(653, 279 + acum, 97, 45), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sa, new Rectangle(653, 299 + acum + 25, 97, 20), focaln);
                }
                else
                {
                    g.DrawString("4", fmb, sbr, new Rectangle(453, 279 + acum + 65, 148, 12), focaln);
                    g.DrawString(FacturaExterna("Pret unitar"), fbb, sbr, new Rectangle(453, 279 + acum, 148, 25), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(453, 299 + acum + 25, 148, 20), focaln);
                    g.DrawString("5", fmb, sbr, new Rectangle(601, 279 + acum + 65, 149, 12), focaln);
                    g.DrawString(FacturaExterna("Valoarea"), fbb, sbr, new Rectangle(601, 279 + acum, 149, 45), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(601, 299 + acum + 25, 149, 20), focaln);
                }
            }
            else
            {
                if (flTVA != 0)
                {
                    g.DrawString("4", fmb, sbr, new Rectangle(453, 279 + acum + 65, 85, 12), focaln);
                    g.DrawString(FacturaExterna("Pret unitar"), fbb, sbr, new Rectangle(453, 279 + acum, 85, 25), focaln);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), fbb, sbr, new Rectangle(453, 299 + acum , 85, 20), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(453, 299 + acum + 25 , 85, 20), focaln);
                    g.DrawString("5", fmb, sbr, new Rectangle(538, 279 + acum + 65, 80, 12), focaln);
                    g.DrawString(FacturaExterna("Valoarea"), fbb, sbr, new Rectangle(538, 279 + acum, 80, 45), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(538, 299 + acum + 25, 80, 20), focaln);
                    g.DrawString("6", fmb, sbr, new Rectangle(618, 279 + acum + 65, 80, 12), focaln);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), fbb, sbr, new Rectangle(618, 279 + acum, 80, 45), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(618, 299 + acum + 25, 80, 20), focaln);
                    g.DrawString("7", fmb, sa, new Rectangle(698, 279 + acum + 65, 52, 12), focaln);
                    g.DrawString(FacturaExterna("Dis count"), fbb, sa, new Rectangle(698, 279 + acum, 52, 45), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sa, new Rectangle(698, 299 + acum + 25, 52, 20), focaln);
                }
                else
                {
                    g.DrawString("4", fmb, sbr, new Rectangle(453, 279 + acum + 65, 100, 12), focaln);
                    g.DrawString(FacturaExterna("Pret unitar"), fbb, sbr, new Rectangle(453, 279 + acum, 100, 25), focaln);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), fbb, sbr,  new Rectangle(453, 299 + acum, 100, 20), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(453, 299 + acum + 25, 100, 20), focaln);
                    g.DrawString("5", fmb, sbr, new Rectangle(553, 279 + acum + 65, 100, 12), focaln);
                    g.DrawString(FacturaExterna("Valoarea"), fbb, sbr, new Rectangle(553, 279 + acum, 100, 45), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(553, 299 + acum + 25, 100, 20), focaln);
                    g.DrawString("6", fmb, sbr, new Rectangle(653, 279 + acum + 65, 97, 12), focaln);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), fbb, sbr, new Rectangle(653, 279 + acum, 97, 45), focaln);
                    g.DrawString("-" + DFe.Mon + "-", fbb, sbr, new Rectangle(653, 299 + acum + 25, 97, 20), focaln);
                }
            }

            int j = 0;
            // primul stays true only while every VAT-payer row drawn on this page has "INCLUS" as
            // its VAT text; it later lets the VAT total read "Inclus" instead of a number.
            bool primul = true;
            // pag is the total page count, used for the "Pagina x/y" footer and to decide whether
            // per-page totals are kept. A page holds 30 lines, but the last one only 20 above the
            // totals bar at 786, so 10 lines are added to the count before it is divided.
            int pag = (NumarPagini(g, fmb, fms, 1) + 39) / 30;
            // vpp, vp and da sum value, VAT and discount for this page only, since they start at 0
            // on each call. They are added to only when pag > 1. For pag, 20 lines give (20 + 39)
            // / 30 = 1 and 21 give 2, because the 21st line no longer fits above the totals.
            decimal vpp = 0;
            decimal vp = 0;
            decimal da = 0;
            //--------------------
            // The blank row at Count - 2 is not drawn: it is reached only to check that the rows
            // end above the totals bar at 786; when they don't, the page breaks there and the
            // totals go on the next page.
            for (int i = index; i <= Lista.Count - 2; i++)
            {
                // k is the row height in 20-pixel lines: the larger of the line counts for the
                // GetProdus text in a 280-wide cell (fmb) and for the VAT text in a 97-wide cell
                // (fms). For example, a product needing 3 lines next to a one-line VAT cell gives
                // a 60-pixel row.
                int k = Math.Max(NumarRanduri(g, fmb, GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), 280, 20), NumarRanduri(g, fms, ((ArrayList)Lista[i])[6].ToString(), 97, 20));
                // Rows start at 356 + acum = 386, and j counts the lines already used. A row whose
                // bottom would pass 986 starts the next page: with j = 28 and k = 2, 386 + 560 +
                // 40 = 986 still fits, but k = 3 reaches 1006 and breaks.
                if (356 + 20 * j + acum + 20 * k > 986 || (i == Lista.Count - 2 && 356 + 20 * j + acum > 786))
                {
                    // index keeps the row that did not fit, so the next call starts at it and
                    // redraws the full header above it.
                    index = i;
                    pagina++;
                    if (DFe.Accize == "1")
                    
                        g.DrawString("Total  Valoare/pagina : " + vpp.ToString() + "     TVA : " + vp.ToString() + "     Accize : " + da.ToString(), fm, sbr, new Rectangle(20, 1043, 735, 20), focalr);
                   
                    else   
                        g.DrawString("Total  Valoare/pagina : " + vpp.ToString() + "     TVA : " + vp.ToString() + "     Discount : " + da.ToString(), fm, sbr, new Rectangle(20, 1043, 735, 20), focalr);
                    
                    // The page total is value plus VAT minus discount: with vpp 1000, vp 190 and
                    // da 50, "Total pagina" shows 1140. The first line still shows vpp before this
                    // addition.
                    vpp += vp - da;
                    g.DrawString("Total pagina : " + vpp.ToString(), fm, sbr, new Rectangle(20, 1063, 735, 20), focalr);
                    g.DrawString("Pagina " + pagina.ToString() + "/" + pag.ToString(), fm, sbr, new Rectangle(20, 1083, 735, 20), focalr);
                    e.HasMorePages = true;
                    // Undoes the increment made at the top, so the next page of this copy picks
                    // the same pen colour and copy label.
                    Culoare--;
                    return;
                }
                // The blank row only serves the space check above; stopping here keeps it from
                // being drawn or summed.
                if (i == Lista.Count - 2) break;
                // Odd row indexes get the b1 shading across the full 710 width and the full k-line
                // height, giving alternating bands.
                if (i % 2 == 1)
                    g.FillRectangles(b1, new Rectangle[] { new Rectangle(40, 356 + 20 * j + acum, 710, 20 * k) });

                g.DrawString(((ArrayList)Lista[i])[0].ToString(), fm, sbr, new Rectangle(40, 356 + 20 * j + acum, 30, 20 * k), focaln);

                g.DrawString(GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), fmb, sbr, new Rectangle(73, 356 + 20 * j + acum, 280, 20 * k), focalm);
                g.DrawString(((ArrayList)Lista[i])[2].ToString(), fm, sbr, new Rectangle(353, 356 + 20 * j + acum, 50, 20 * k), focaln);
                // Quantity text of six or more characters switches to the 7 pt font so that it
                // fits the 50-wide cell.
                if (((ArrayList)Lista[i])[3].ToString().Length >= 6)
                    g.DrawString(((ArrayList)Lista[i])[3].ToString(), fmb, sbr, new Rectangle(403, 356 + 20 * j + acum, 50, 20 * k), focaln);
                else 
                    g.DrawString(((ArrayList)Lista[i])[3].ToString(), fm, sbr, new Rectangle(403, 356 + 20 * j + acum, 50, 20 * k), focaln);

                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (flTVA != 0)
                    {
                        g.DrawString(((ArrayList)Lista[i])[4].ToString(), fms, sbr, new Rectangle(453, 356 + 20 * j + acum, 100, 20 * k), focaln);
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), fms, sbr, new Rectangle(553, 356 + 20 * j + acum, 100, 20 * k), focaln);
                        g.DrawString(((ArrayList)Lista[i])[11].ToString(), fms, sa, new Rectangle(653, 356 + 20 * j + acum, 97, 20 * k), focaln);
                        // Only rows with text in column 1 are summed. A value that fails to
                        // convert leaves out that row's remaining additions, without stopping the
                        // page.
                        if (pag > 1)
                        {
                            if (((ArrayList)Lista[i])[1].ToString().Length > 0)
                            {
                                try
                                {
                                    vpp += Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                    da += Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                                }
                                catch
                                { }
                            }
                        }
                    }
                    else
                    {
                        g.DrawString(((ArrayList)Lista[i])[4].ToString(), fms, sbr, new Rectangle(453, 356 + 20 * j + acum, 148, 20 * k), focaln);
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), fms, sbr, new Rectangle(601, 356 + 20 * j + acum, 149, 20 * k), focaln);
                        if (pag > 1)
                        {
                            if (((ArrayList)Lista[i])[1].ToString().Length > 0)
                            {
                                try
                                {
                                    vpp += Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
                else
                {
                    if (flTVA != 0)
                    {
                        // A VAT text of "INCLUS" in any letter case shows "-" as the unit price;
                        // any other row prints its price and clears primul.
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", fms, sbr, new Rectangle(453, 356 + 20 * j + acum, 85, 20 * k), focaln);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[i])[4].ToString(), fms, sbr, new Rectangle(453, 356 + 20 * j + acum, 85, 20 * k), focaln);
                            primul = false;
                        }

                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), fms, sbr, new Rectangle(538, 356 + 20 * j + acum, 80, 20 * k), focaln);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), fms, sbr, new Rectangle(618, 356 + 20 * j + acum, 80, 20 * k), focaln);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[11].ToString()), fms, sa, new Rectangle(698, 356 + 20 * j + acum, 52, 20 * k), focaln);
                        if (pag > 1 && ((ArrayList)Lista[i])[1].ToString().Length > 0)
                        {
                            try
                            {
                                vpp += Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                // A VAT text with a space counts only the part before the first
                                // space, so "19,00 x" adds 19,00; a failure there skips just the
                                // VAT, while the value and discount are still added.
                                if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        vp += Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    vp += Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                                da += Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", fms, sbr, new Rectangle(453, 356 + 20 * j + acum, 100, 20 * k), focaln);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[i])[4].ToString(), fms, sbr, new Rectangle(453, 356 + 20 * j + acum, 100, 20 * k), focaln);
                            primul = false;
                        }
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), fms, sbr, new Rectangle(553, 356 + 20 * j + acum, 100, 20 * k), focaln);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), fms, sbr, new Rectangle(653, 356 + 20 * j + acum, 97, 20 * k), focaln);
                        if (pag > 1 && ((ArrayList)Lista[i])[1].ToString().Length > 0)
                        {
                            try
                            {
                                vpp += Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        vp += Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    vp += Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());

                            }
                            catch { }
                        }
                    }
                }

                j += k;
            }

            //-----------------De afisat
            if (DFe.ObservatiiFactura == "1")
            {
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
                    g.DrawString(DFe.Obs3P, fmo, sbr, new Rectangle(40, 356 + 20 * j + acum, 710, 20 * (20 - j)), focalrf);
                else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                    g.DrawString(DFe.Obs3A, fmo, sbr, new Rectangle(40, 356 + 20 * j + acum, 710, 20 * (20 - j)), focalrf);
                else
                    g.DrawString(DFe.ObsSub, fmo, sbr, new Rectangle(40, 356 + 20 * j + acum, 710, 20 * (20 - j)), focalrf);
            }
            //----------------------------
            if (index != 0)
            {
                pagina++;
                g.DrawString("Pagina " + pagina.ToString() + "/" + pag.ToString(), fm, sbr, new Rectangle(20, 1083, 735, 20), focalr);
            }
            //--------------------------------------------------
            acum = 310;
            g.DrawLine(pb, 40, 786, 750, 786);
            g.DrawLine(pb, 40, 846, 750, 846);
            // With DFe.DP equal to "0", the totals use 20-high lines. Any other value adds
            // DFe.DPText, the delegate name and document from DFc.Obs1 and Obs2, and a signature
            // prompt on the left, and uses 30-high lines (786 and 816).
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (DFe.DP == "0")
                {
                    g.DrawString(FacturaExterna("TOTAL"), fm, sbr, new Rectangle(43, 476 + acum, 513, 20), focalm);
                    // The stamp label lands at 529 + 310 - 400 + 420 = 859, below the totals band
                    // that ends at 846.
                    if (DFe.StampSemn == "DA")
                     g.DrawString(FacturaExterna("Stampila si semnatura"), fm, sbr, new Rectangle(40, 529 + acum - 400 + 420, 220, 20), focal);
                }
                else
                {
                    g.DrawString(FacturaExterna("TOTAL"), fm, sbr, new Rectangle(43, 476 + acum, 513, 60), focalrm);
                    g.DrawString(FacturaExterna(DFe.DPText), fmb, sbr, new Rectangle(40, 476 + acum, 100, 60), focal);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fmb, sbr, new Rectangle(143, 476 + acum, 260, 15), focal);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), fmb, sbr, new Rectangle(143, 476 + acum + 15, 260, 45), focal);
                }
            }
            else
            {
                if (DFe.DP == "0")
                {
                    // With a discount column and DFe.Accize "1", the TOTAL row is split into a
                    // 10-high main line and a grey "din care accize" line beneath it, matching the
                    // two-line value cells drawn later.
                    if (flTVA != 0 && DFe.Accize == "1")
                    {
                        g.DrawString(FacturaExterna("TOTAL"), fm, sbr, new Rectangle(43, 476 + acum, 513, 10), focalm);
                        g.DrawString(FacturaExterna("din care accize"), fmb, new SolidBrush(Color.Gray),  new Rectangle(43, 476 + acum + 10, 513, 10), focalm);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), fm, sbr, new Rectangle(43, 476 + acum, 513, 20), focalm);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), fb, sbr, new Rectangle(40, 496 + acum, 513, 20), focalm);
                    

                    if (DFe.StampSemn == "DA")
                    {
                        g.DrawString(FacturaExterna("Stampila si semnatura"), fm, sbr, new Rectangle(40, 529 + acum - 400 + 420, 220, 20), focal);

                    }
                }
                else
                {
                    if (flTVA != 0 && DFe.Accize == "1")
                    {
                        g.DrawString(FacturaExterna("TOTAL"), fm, sbr, new Rectangle(43, 476 + acum, 503, 15), focalrm);
                        g.DrawString(FacturaExterna("din care accize"), fmb, new SolidBrush(Color.Gray), new Rectangle(43, 476 + acum + 15, 503, 15), focalrm);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), fm, sbr, new Rectangle(43, 476 + acum, 503, 30), focalrm);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), fb, sbr, new Rectangle(40, 506 + acum, 503, 30), focalrm);
                    g.DrawString(FacturaExterna(DFe.DPText), fmb, sbr, new Rectangle(40, 476 + acum, 100, 60), focal);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fmb, sbr, new Rectangle(143, 476 + acum, 260, 15), focal);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), fmb, sbr, new Rectangle(143, 476 + acum + 15, 260, 45), focal);
                }
            }
            // per holds the delivery person and the receipt-signature note. The person appears
            // only when UserL has non-blank text and DFe.PersL is not "0", labelled with the fixed
            // text when Ex1 has items and with DFe.PersL otherwise.
            string per = "";
            if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
            {
                if (Ex1.Count > 0)
                    per += FacturaExterna("Persoana livrare : ") + UserL;
                else
                    per += DFe.PersL + " : " + UserL; 
            }
            if (DFe.SdP.ToString() == "DA")
            {
                per += FacturaExterna("                    Semnatura de primire : ..............");
            }   
            // Drawn at 480 + 310 - 400 + 440 + 20 = 850, just under the totals band.
            g.DrawString(per, fmb, sbr, new Rectangle(40, 480 + acum - 400 + 440 + 20, 520, 30), focal);


            Criptare crr = new Criptare();
            // The totals values come from the last Lista row and sit under the matching columns of
            // the layout chosen for the heading; an empty Lista leaves the totals labels without
            // values.
            if (Lista.Count != 0)
            {
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (DFe.DP == "0")
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fm, sbr, new Rectangle(601, 476 + acum, 149, 20), focaln);
                    else
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fm, sbr, new Rectangle(601, 476 + acum, 149, 60), focaln);
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        if (flTVA != 0)
                        {
                            // CalculeazaDiscount is called before Total1 and Total2 are read. A
                            // non-zero Total1 splits the value cell into two 10-high lines, column
                            // 5 on top and Total1 below, grey in the excise case and with the two
                            // fonts swapped otherwise.
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fm, sbr, new Rectangle(538, 476 + acum, 80, 10), focaln);
                                    g.DrawString(Total1.ToString("0.00"), fmb, new SolidBrush(Color.Gray), new Rectangle(538, 476 + acum + 10, 80, 10), focaln);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fmb, sbr, new Rectangle(538, 476 + acum, 80, 10), focaln);
                                    g.DrawString(Total1.ToString("0.00"), fm, sbr, new Rectangle(538, 476 + acum + 10, 80, 10), focaln);
                                }
                            }
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fmb, sbr, new Rectangle(538, 476 + acum, 80, 20), focaln);
                            // Commas and dots are stripped before the test, so a VAT total of "0"
                            // qualifies while "0.00" becomes "000" and does not; in that case the
                            // number is printed.
                            if (primul && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fm, sbr, new Rectangle(618, 476 + acum, 80, 20), focaln);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fm, sbr, new Rectangle(618, 476 + acum, 80, 10), focaln);
                                        g.DrawString(Total2.ToString("0.00"), fmb, new SolidBrush(Color.Gray), new Rectangle(618, 476 + acum + 10, 80, 10), focaln);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fmb, sbr, new Rectangle(618, 476 + acum, 80, 10), focaln);
                                        g.DrawString(Total2.ToString("0.00"), fm, sbr, new Rectangle(618, 476 + acum + 10, 80, 10), focaln);
                                    }
                                }
                                else
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fmb, sbr, new Rectangle(618, 476 + acum, 80, 20), focaln);
                            }
                            // The discount total shrinks to the top half of the cell whenever
                            // either split line exists, so it lines up with the upper figures.
                            if (Total1 + Total2 != 0)
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fmb, sa, new Rectangle(698, 476 + acum, 52, 10), focaln);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fmb, sa, new Rectangle(698, 476 + acum, 52, 20), focaln);
                        }
                        else
                        {
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fm, sbr, new Rectangle(553, 476 + acum, 100, 20), focaln);
                            if (primul && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fm, sbr , new Rectangle(653, 476 + acum, 97, 20), focaln);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fm, sbr, new Rectangle(653, 476 + acum, 97, 20), focaln);
                        }
                        // Column 2 of the last row is the grand total, printed bold across the
                        // last two columns, 553 to 750, on the TOTAL GENERAL line.
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fb, sbr, new Rectangle(553, 496 + acum, 197, 20), focaln);
                    }
                    else
                    {
                        if (flTVA != 0)
                        {
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fm, sbr, new Rectangle(538, 476 + acum, 80, 15), focaln);
                                    g.DrawString(Total1.ToString("0.00"), fmb, new SolidBrush(Color.Gray), new Rectangle(538, 476 + acum + 15, 80, 15), focaln);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fmb, sbr, new Rectangle(538, 476 + acum, 80, 15), focaln);
                                    g.DrawString(Total1.ToString("0.00"), fm, sbr, new Rectangle(538, 476 + acum + 15, 80, 15), focaln);
                                }
                            }
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fmb, sbr, new Rectangle(538, 476 + acum, 80, 30), focaln);
                            if (primul && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fm, sbr, new Rectangle(618, 476 + acum, 80, 30), focaln);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fm, sbr, new Rectangle(618, 476 + acum, 80, 15), focaln);
                                        g.DrawString(Total2.ToString("0.00"), fmb, new SolidBrush(Color.Gray), new Rectangle(618, 476 + acum + 15, 80, 15), focaln);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fmb, sbr, new Rectangle(618, 476 + acum, 80, 15), focaln);
                                        g.DrawString(Total2.ToString("0.00"), fm, sbr, new Rectangle(618, 476 + acum + 15, 80, 15), focaln);
                                    }
                                }
                                else
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fmb, sbr, new Rectangle(618, 476 + acum, 80, 30), focaln);
                            }
                            if (Total1 + Total2 != 0)
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fmb, sa, new Rectangle(698, 476 + acum, 52, 15), focaln);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fmb, sa, new Rectangle(698, 476 + acum, 52, 30), focaln);
                        }
                        else
                        {
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fm, sbr, new Rectangle(553, 476 + acum, 100, 30), focaln);
                            if (primul && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fm, sbr, new Rectangle(653, 476 + acum, 97, 30), focaln);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fm, sbr, new Rectangle(653, 476 + acum, 97, 30), focaln);
                        }
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fb, sbr, new Rectangle(553, 506 + acum, 197, 30), focaln);
                    }
                }
            }

            // The receipt is added only when both its series and number are non-empty strings; it
            // occupies y 915 to 1120 of the same page.
            if (NumarChit != "" && SerieChit != "")
            {
                // Shades the bottom receipt row from 1100 to 1120, which later holds the delivery
                // person and the stamp label.
                g.FillRectangles(b1, new Rectangle[] { new Rectangle(40, 1100, 710, 20) });
                try
                {
                    // The folder is resolved again from conect.txt in the same way, and the stamp
                    // image is placed at (560, 997), inside the receipt body.
                    string cd = Directory.GetCurrentDirectory() + "/";
                    if (File.Exists(cd + "\\conect.txt"))
                    {
                        StreamReader fs = new StreamReader(cd + "\\conect.txt");
                        string s = fs.ReadLine();
                        if (s != null)
                        {
                            cd = s.Replace("date.mid", "");
                        }
                        fs.Close();
                    }
                    if (File.Exists(cd + "File/st_" + DFe.IdFirma + ".jpg"))
                    {
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                        {
                            Image img3 = Image.FromFile(cd + "File/st_" + DFe.IdFirma + ".jpg");
                            g.DrawImage(img3, 560, 997, img3.Width, img3.Height);
                        }
                    }

                }
                catch
                {
                }

                Criptare cr = new Criptare();

                // The copy label is repeated at y 915 above the receipt, using the same step-back,
                // map and restore of Culoare as in the header.
                if (DFe.PrintCol == "1")
                {
                    Culoare--;
                    int cul = 1;
                    if (Culoare == 0 || Culoare == 1) cul = 1;
                    else if ((Culoare - 1) % 3 == 0) cul = 1;
                    else if ((Culoare - 1) % 3 == 1) cul = 2;
                    else if ((Culoare - 1) % 3 == 2) cul = 3;
                    g.DrawString("Ex " + cul.ToString(), fmb, sbr, new Rectangle(40, 915, 70, 15), focalm);
                    Culoare++;
                }
                // The receipt header band runs from 930 to 990, and the body text sits between the
                // lines at 990 and 1100.
                g.FillRectangles(b1, new Rectangle[] { new Rectangle(40, 930, 710, 60) });
                g.DrawLine(pb, 40, 930, 750, 930);
                g.DrawLine(pb, 40, 990, 750, 990);
                g.DrawLine(pb, 40, 1100, 750, 1100);
                g.DrawLine(pb, 40, 1120, 750, 1120);

                // chss is the pixel width of the receipt number in the 15 pt font. The seller text
                // is narrowed to 700 - chss, and the number is right-aligned in a box ending at x
                // 740: with chss 200 the seller text spans 40 to 540 and the number box 520 to
                // 740.
                int chss = Convert.ToInt32(g.MeasureString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), fh).Width);
                g.DrawString(DFe.NumeFirma, fb, sbr, new Rectangle(40, 930, 700 - chss, 20), focal);
                foi = "C.I.F. : " + DFe.Cod + " Nr reg com : " + DFe.Reg + " Capital Social : "
                    + DFe.Capital + "\nSediul : " + DFe.Sediul + " " + DFe.Judet;
                g.DrawString(foi, fms, sbr, new Rectangle(40, 950, 700 - chss, 40), focal);
                g.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), fh, sbr, new Rectangle(740 - chss - 20, 940, chss + 20, 20), focalr);
                g.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), fms, sbr, new Rectangle(500, 970, 240, 20), focalr);
                // The receipt sentence states the buyer's details, the amount val through
                // cr.transf, the currency DFe.Mon, the TransfSuma text and the invoice series and
                // zero-padded number.
                foi = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + cr.transf(val) + " " + DFe.Mon + " " + TransfSuma(val, DFe.Mon)
                 + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
                g.DrawString(foi, fm, sbr, new Rectangle(40, 1020, 700, 80), focal);
                // The delivery person is left-aligned and the stamp label right-aligned in the
                // same 1100 row, under the same UserL and DFe.PersL conditions as on the invoice.
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0") g.DrawString(DFe.PersL + " : " + UserL, fm, sbr, new Rectangle(40, 1100, 700, 20), focal);
                if (DFe.StampSemn == "DA")
                    g.DrawString("Stampila si semnatura", fm, sbr, new Rectangle(40, 1100, 700, 20), focalr);

            }

            // Resetting both counters makes the next print, or the next copy, start at the first
            // row with page 1.
            index = pagina = 0;

            CB.Load(5);
            if (CB.PC == 1 && Lista.Count != 0)
            {
                // PrinteazaCodDeBareFactura receives the grand total text from column 2 of the
                // last row.
                PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
            }

        }//Pdoc33_PrintPageNew() - printare 

      
       
    }//class factura simpla
}//namespace MimeDor
