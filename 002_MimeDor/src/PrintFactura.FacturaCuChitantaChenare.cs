/*
 * Draws one printed page of an invoice with GDI+, and on the final page also its totals, an
 * optional receipt slip and a barcode. Company and customer data come from DFe and DFc. The rows
 * come from Lista, an ArrayList of ArrayList rows whose last entry holds the totals. Everything is
 * placed at fixed page coordinates: the header at the top, the table header at y 309, rows from y
 * 386, a totals bar from 786 to 846, and the receipt from 915 to 1120. A page whose rows do not
 * all fit stops after the rows and page totals and asks for another page. Only the call that
 * reaches the end of Lista draws the totals, receipt and barcode, so a job must begin with index
 * and pagina at 0.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using static btnQuadatixOnline.RapoarteFacturaOnline;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Print handler for one page of the invoice. It is called once per printed page. The
        /// fields index and pagina carry the next row and the page count from one call to the next,
        /// and the handler sets HasMorePages when rows remain. The last call resets both so the
        /// next print job starts again at the first row.
        /// </summary>
        private void Pdoc333_PrintPageNew(object sender, PrintPageEventArgs e)
        {
            // This runs with the same sender and event arguments before anything is drawn on
            // e.Graphics.
            Program.TiparireMono(sender, e);
            #region font
            // These are the fonts for the page. fTit (9 pt) is used for labels and totals, fTitM
            // (7 pt) for column numbers, product names and small notes, and f (9 pt bold) for the
            // company name and the number block. fF (8 pt bold) is for column captions, fFT (8 pt)
            // for row amounts and receipt details, and fS (15 pt bold) for the title and the
            // receipt number.
            Font fTit = new Font("Arial", 9);
            Font fTitM = new Font("Arial", 7);
            Font f = new Font("Arial", 9, FontStyle.Bold);
            Font fF = new Font("Arial", 8, FontStyle.Bold);
            Font fFT = new Font("Arial", 8);
            Font fS = new Font("Arial", 15, FontStyle.Bold);
            Graphics g = e.Graphics;
            #endregion

            #region Add XML
            // This runs on every call, so it runs once for each printed page, continuation pages
            // included.
            AdaugaXML(null);
            #endregion

            // back draws all normal text. acciz is a separate brush so that only the excise or
            // discount column and its totals change colour.
            SolidBrush back = new SolidBrush(Color.Black);
            SolidBrush acciz = new SolidBrush(Color.Black);
            // When Accize is "1", the excise or discount column and its totals are drawn in grey.
            if (DFe.Accize == "1") acciz = new SolidBrush(Color.Gray);

            // pp draws every horizontal rule of the table, the totals bar and the receipt. With
            // coloured printing it is replaced below, so the rules take the copy colour while the
            // text stays black.
            Pen pp = new Pen(back, 1);
            // The rounded boxes are drawn with a pen 1.5 units wide.
            Pen pbc = new Pen(back, (float)Convert.ToDecimal(Convert.ToDecimal("3") / Convert.ToDecimal("2")));
            Pen bb = new Pen(back, 2);
            if (DFe.PrintCol == "1")
            {
                // Copy colour cycle when coloured printing is on. Culoare 0 and 1 give blue, then
                // (Culoare - 1) % 3 cycles through blue, red and green: 2 is red, 3 is green, 4 is
                // blue again.
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                    pp = new Pen(new SolidBrush(Color.Blue), 1);
                else if ((Culoare - 1) % 3 == 1)
                        pp = new Pen(new SolidBrush(Color.Red), 1);
                else if ((Culoare - 1) % 3 == 2)
                        pp = new Pen(new SolidBrush(Color.Green), 1);
                // The counter moves forward once per call. The header and receipt blocks below
                // step it back and forward again to read the copy number, and a page break undoes
                // this step.
                Culoare++;
            }
            // Every layout below uses one of these formats. LineLimit lays out only whole lines
            // that fit the rectangle, and EllipsisCharacter marks text that was cut, so long
            // values are clipped inside their cell instead of spilling into the next one. sf is
            // top-left and is used for the address blocks, the title and the receipt text.
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.LineLimit;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;

            // Right-aligned and top-aligned. It is used for the number and date block, the page
            // totals and page numbers, and the receipt title.
            StringFormat sf1 = new StringFormat();
            sf1.Trimming = StringTrimming.EllipsisCharacter;
            sf1.FormatFlags = StringFormatFlags.LineLimit;
            sf1.Alignment = StringAlignment.Far;
            sf1.LineAlignment = StringAlignment.Near;

            // Left-aligned and vertically centred. It is used for the product code and name cells,
            // and for the percentage half of the combined discount column.
            StringFormat sf2 = new StringFormat();
            sf2.Trimming = StringTrimming.EllipsisCharacter;
            sf2.FormatFlags = StringFormatFlags.LineLimit;
            sf2.Alignment = StringAlignment.Near;
            sf2.LineAlignment = StringAlignment.Center;

            // Centred both ways. It is used for column captions, column numbers and most numeric
            // cells, so amounts sit in the middle of their column.
            StringFormat sf3 = new StringFormat();
            sf3.Trimming = StringTrimming.EllipsisCharacter;
            sf3.FormatFlags = StringFormatFlags.LineLimit;
            sf3.Alignment = StringAlignment.Center;
            sf3.LineAlignment = StringAlignment.Center;

            StringFormat sfv = new StringFormat();
            sfv.Trimming = StringTrimming.EllipsisCharacter;
            sfv.FormatFlags = StringFormatFlags.DirectionVertical;
            sfv.Alignment = StringAlignment.Near;
            sfv.LineAlignment = StringAlignment.Center;

            StringFormat sfv1 = new StringFormat();
            sfv1.Trimming = StringTrimming.EllipsisCharacter;
            sfv1.FormatFlags = StringFormatFlags.DirectionVertical;
            sfv1.Alignment = StringAlignment.Center;
            sfv1.LineAlignment = StringAlignment.Center;

            StringFormat sfv2 = new StringFormat();
            sfv2.Trimming = StringTrimming.EllipsisCharacter;
            sfv2.FormatFlags = StringFormatFlags.DirectionVertical;
            sfv2.Alignment = StringAlignment.Far;
            sfv2.LineAlignment = StringAlignment.Center;

            // Text sits at the lower left of its rectangle. The observations use it, so they end
            // just above the totals bar.
            StringFormat format3f = new StringFormat();
            format3f.Trimming = StringTrimming.EllipsisCharacter;
            format3f.FormatFlags = StringFormatFlags.LineLimit;
            format3f.Alignment = StringAlignment.Near;
            format3f.LineAlignment = StringAlignment.Far;

            // Right-aligned and vertically centred. It is used for the TOTAL labels and for the
            // amount half of the combined discount column, which shares its rectangle with a
            // left-aligned percentage.
            StringFormat format3bllf = new StringFormat();
            format3bllf.Trimming = StringTrimming.EllipsisCharacter;
            format3bllf.FormatFlags = StringFormatFlags.LineLimit;
            format3bllf.Alignment = StringAlignment.Far;
            format3bllf.LineAlignment = StringAlignment.Center;

            // The shading colour is looked up by name. Color.FromName gives a fully transparent
            // colour for a name it does not know, so in that case every shaded band on the page
            // draws nothing.
            SolidBrush brush = new SolidBrush(Color.FromName(DFe.CulFactura));
            // This is the shaded background of the totals bar, which sits between the lines at 786
            // and 846.
            g.FillRectangles(brush, new Rectangle[] { new Rectangle(40, 786, 710, 60) });

            // add is a vertical offset that is reused with different meanings. It starts at 0 for
            // the header, can be moved below the address boxes, is then set to 30 for the table
            // and to 310 for the totals.
            int add = 0;
            bool xmlin = false;
            #region "Vad daca este logo"
            // The base folder for images is the working directory, unless conect.txt exists. In
            // that case it is the first line of that file with "date.mid" removed.
            string dircurent = Directory.GetCurrentDirectory() + "/";
            // One try covers the configuration file and all three images. The first failure, such
            // as an unreadable image, skips every later image in this block, and the page is still
            // drawn without them.
            try
            {
                // dircurent ends in "/" and the file name starts with "\\". Windows accepts this
                // mix of separators.
                if (File.Exists(dircurent + "\\conect.txt"))
                {
                    StreamReader sts = new StreamReader(dircurent + "\\conect.txt");
                    String confile = sts.ReadLine();
                    if (confile != null)
                    {
                        // For example, a first line "D:\\App\\date.mid" leaves "D:\\App\\". The
                        // image paths below append "File/..." directly, so the line must end at a
                        // folder separator once "date.mid" is removed.
                        dircurent = confile.Replace("date.mid", "");
                    }
                    sts.Close();
                }
                // The file with two underscores is a whole-page background, gated by PrintF1A4. It
                // is drawn first so that everything else on the page is drawn over it.
                if (File.Exists(dircurent + "File/f2__" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image img = Image.FromFile(dircurent + "File/f2__" + DFe.IdFirma + ".jpg");//99 x 157
                        // The full-page background is scaled to the paper size, so it covers the
                        // whole sheet.
                        Bitmap Img2 = new Bitmap(img, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                        g.DrawImage(Img2, 0, 0);
                        img.Dispose();
                        Img2.Dispose();
                    }
                }
                // The file with a single underscore is scaled to 682 x 377 and placed at (40,
                // 387), so it covers y 387 to 764, behind the item rows and above the totals bar
                // at 786.
                if (File.Exists(dircurent + "File/f2_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image img = Image.FromFile(dircurent + "File/f2_" + DFe.IdFirma + ".jpg");//99 x 157
                        Bitmap Img2 = new Bitmap(img, 682, 377);
                        g.DrawImage(Img2, 40, 387);
                        img.Dispose();
                        Img2.Dispose();
                    }
                }

                // PrintStA4 of "0" or "1" allows the stamp. It is drawn at its own pixel size
                // without scaling.
                if (File.Exists(dircurent + "File/st_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                    {
                        Image img = Image.FromFile(dircurent + "File/st_" + DFe.IdFirma + ".jpg");//120 x 80
                        // The stamp is drawn at 986 - 200 = 786, because add is still 0 at this
                        // point.
                        g.DrawImage(img, 40, 986 + add - 200, img.Width, img.Height);
                        img.Dispose();
                    }
                }
            }
            catch { }
            #endregion
            #region Header
            if (DFe.PrintCol == "1")
            {
                // The counter was already advanced for this page. It is stepped back so the label
                // computes the same copy number (1 to 3) as the colour chosen above, then
                // restored.
                Culoare--;
                int culo = 1;
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                    culo = 1;
                else if ((Culoare - 1) % 3 == 1)
                        culo = 2;
                else if ((Culoare - 1) % 3 == 2)
                        culo = 3;
                // Because add is still 0, the label lands at y 38 + 1060 - 220 = 878,
                // left-aligned. The line below shares that row and is right-aligned.
                g.DrawString("Ex " + culo, fTitM, back, new Rectangle(40, 38 + add + 1060 - 220, 735, 20), sf2);
                Culoare++;
            }
            // Unless FaraQuadatix is "1", a fixed web address is printed right-aligned in the same
            // row as the copy label, starting 20 units further left.
            if (DFe.FaraQuadatix != "1")
               g.DrawString("www.invoice-vendor.example", fTitM, back, new Rectangle(20, 38 + add + 1060 - 220, 735, 20), sf1);
            #endregion

            // When the customer record's ObsSub is "A", large grey text is drawn across the row
            // area at y 700. It comes before the rows, so row text is drawn on top of it.
            if (DFc.ObsSub == "A")
            {
                Font anulat = new Font("Times New Roman", 40, FontStyle.Bold);
                SolidBrush gri = new SolidBrush(Color.Gray);
                g.DrawString(FacturaExterna("A N U L A T"), anulat, gri, new Rectangle(60, 700 + add, 750, 80), sf3);
            }

            // Every literal label passes through FacturaExterna before it is joined. Data values
            // are joined unchanged, except the customer's bank and Obs3.
            String cont = AfiseazaCont();
            string CFE = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("   Nr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("   Judet : ") + DFe.Judet + cont + FacturaExterna("\nCapital Social : ") + DFe.Capital;
            // Obs1 and Obs2 are appended only when not empty, each on its own line, so an empty
            // one adds no blank line.
            if (DFe.Obs1.Length > 0) CFE += "\n" + DFe.Obs1;
            if (DFe.Obs2.Length > 0) CFE += "\n" + DFe.Obs2;
            string CFC = FacturaExterna("Cumparator : ") + DFc.NumeFirma;
            // The supplier record's P flag decides which labels the customer block uses. Both
            // branches print DFc.Cod and DFc.Reg; only the captions differ.
            if (DFe.P == "PJ")
            {
                CFC += FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("   Nr ord reg com : ") + DFc.Reg;
            }
            else
            {
                CFC += FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("   C.I. : ") + DFc.Reg;
            }
            CFC += FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("   Judet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);

            // The company name takes the 20-high band at the top, above the supplier block, which
            // starts at y 36.
            g.DrawString(DFe.NumeFirma.ToString(), f, back, new Rectangle(40, 20 + add, 700, 20), sf);

            float ffm = (float)Convert.ToDouble("9");
            Font fontf = new Font("Arial", ffm);
            // The supplier font shrinks by 0.25 pt at a time until the text fits a 360-wide,
            // 250-high box or the size reaches 6. From 9 pt that is at most 12 steps.
            while (g.MeasureString(CFE, fontf, 360).Height > 250 && ffm > 6)
            {
                // If a size cannot be built, the catch keeps the previous font while ffm still
                // falls, so the loop still ends at 6.
                ffm = ffm - (float)Convert.ToDouble(1) / (float)Convert.ToDouble(4);
                try
                {
                    fontf = new Font("Arial", ffm);
                }
                catch { }
            }

            #region Furnizor/Cumparator
            g.DrawString(CFE, fontf, back, new Rectangle(40, 36 + add, 360, 250), sf);
            // The customer block reuses the size that was fitted to the supplier text. Its own
            // height is not part of the fitting, and LineLimit cuts anything past its 250-unit
            // box.
            g.DrawString(CFC, fontf, back, new Rectangle(420, 20 + add, 330, 250), sf);
            // hratio stays 0 if measuring throws. The boxes are then not drawn, and the test below
            // uses a height of 0.
            int hratio = 0;
            try
            {
                // The supplier text starts 16 units lower than the customer text (36 against 20),
                // so 16 is added to its height before the two are compared. Both rounded boxes get
                // the taller of the two heights.
                hratio = Math.Max(16 + Convert.ToInt32(g.MeasureString(CFE, fontf, 360).Height), Convert.ToInt32(g.MeasureString(CFC, fontf, 330).Height));
                // Each box starts 2 units left of and above its text and is 4 units wider than the
                // text column. For example, the supplier box spans x 38 to 402 around the column
                // from 40 to 400.
                DrawRoundRect(g, pbc, 38, 20 + add - 2, 364, hratio + 4, 10);
                DrawRoundRect(g, pbc, 418, 20 + add - 2, 334, hratio + 4, 10);
            }
            catch { ;}

            // When the boxes end below 180, the number and date block goes directly under them and
            // the logo is not drawn. For example, hratio = 200 gives add = 20 - 2 + 200 + 4 + 6 =
            // 228.
            if (20 + add - 2 + hratio + 4 + 2 > 180)
            {
                // From here add is the top of the number block, placed under the boxes instead of
                // at the fixed y 180 used with a logo.
                add = 20 + add - 2 + hratio + 4 + 6;
                // With rows present the series, zero-padded number and date are printed. With an
                // empty Lista only the captions appear.
                if (Lista.Count != 0)
                {
                    // PadLeft fills the number with zeros to DFe.NrC characters. For example, NrC
                    // 6 and "42" give "000042", while a longer number is kept whole.
                    g.DrawString(FacturaExterna("SERIA :") + SerieFac, f, back, new Rectangle(40, add, 360, 17), sf1);
                    // An exact title match chooses the delivery-note caption. Otherwise any title
                    // containing FACTURA, in any case, gets the invoice caption, and all others
                    // get a plain "NR." caption.
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), f, back, new Rectangle(40, add + 17, 360, 17), sf1);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                        g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), f, back, new Rectangle(40, add + 17, 360, 17), sf1);
                    else 
                        g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), f, back, new Rectangle(40, add + 17, 360, 17), sf1);

                    // OraFacturii of "DA" adds the time of day after the date.
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), f, back, new Rectangle(40, add + 34, 360, 17), sf1);
                    else
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), f, back, new Rectangle(40, add + 34, 360, 17), sf1);
                }
                else
                {
                    g.DrawString(FacturaExterna("SERIA :  "), f, back, new Rectangle(40, add, 360, 17), sf1);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        g.DrawString(FacturaExterna("NR. AVIZ :   "), f, back, new Rectangle(40, add + 17, 360, 17), sf1);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                        g.DrawString(FacturaExterna("NR. FACTURII :   "), f, back, new Rectangle(40, add + 17, 360, 17), sf1);
                    else 
                        g.DrawString(FacturaExterna("NR. :   "), f, back, new Rectangle(40, add + 17, 360, 17), sf1);
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) :   "), f, back, new Rectangle(40, add + 34, 360, 17), sf1);
                    else
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) :   "), f, back, new Rectangle(40, add + 34, 360, 17), sf1);
                }

                // NrZileSc of -1 hides the due date. Here the due date and the payment method sit
                // at x 490 in the same rows as the left-hand number block.
                if (DFe.NrZileSc != -1)
                {
                    g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fTit, back, new Rectangle(490, add, 260, 17), sf1);
                }
                // The payment method is printed only when ModPl is "1" and its text is not empty.
                if (DFe.ModPl == "1")
                {
                    if (DFc.MP.ToString() != "")
                        g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fTit, back, new Rectangle(490, add + 17, 260, 17), sf1);
                }
            }
            else
            {
                #region Logo
                // An empty Sigla makes the path the "File/" folder itself, and File.Exists returns
                // false for a folder, so no logo is drawn. This block is outside the try above, so
                // an unreadable logo file throws out of the handler.
                if (File.Exists(dircurent + "File/" + DFe.Sigla))
                {
                    Image img = Image.FromFile(dircurent + "File/" + DFe.Sigla);//120 x 80
                    if (img.Width > 270)
                    {
                        // The logo is first limited to 270 wide, keeping its aspect ratio, then to
                        // 100 high. For example, 540 x 300 becomes 270 x 150 and then 180 x 100.
                        img = img.GetThumbnailImage(270, 270 * img.Height / img.Width, new Image.GetThumbnailImageAbort(Err), new IntPtr());
                    }
                    if (img.Height > 100)
                    {
                        img = img.GetThumbnailImage(100 * img.Width / img.Height, 100, new Image.GetThumbnailImageAbort(Err), new IntPtr());
                    }
                    // The logo is centred vertically in the 100-unit band that starts at y 180.
                    g.DrawImage(img, new Rectangle(40, 180 + (100 - img.Height) / 2, img.Width, img.Height));
                    img.Dispose();
                    xmlin = true;
                }
                #endregion
                // In this branch the number block is at fixed y values in the right column, in
                // 17-unit steps: series at 180, number 197, date 214, due date 231 and payment
                // method 248.
                if (Lista.Count != 0)
                {
                    g.DrawString(FacturaExterna("SERIA :") + SerieFac, f, back, new Rectangle(490, 180, 260, 17), sf1);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), f, back, new Rectangle(490, 197, 260, 17), sf1);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                        g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), f, back, new Rectangle(490, 197, 260, 17), sf1);
                    else
                        g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), f, back, new Rectangle(490, 197, 260, 17), sf1);
                    // The date with the time is longer, so its box starts at x 440 and is 310 wide
                    // instead of 260.
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), f, back, new Rectangle(440, 214, 310, 17), sf1);
                    else
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), f, back, new Rectangle(490, 214, 260, 17), sf1);
                }
                else
                {
                    g.DrawString(FacturaExterna("SERIA  :  "), f, back, new Rectangle(490, 180, 260, 17), sf1);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        g.DrawString(FacturaExterna("NR. AVIZ  :  "), f, back, new Rectangle(490, 197, 260, 17), sf1);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                        g.DrawString(FacturaExterna("NR. FACTURII  :  "), f, back, new Rectangle(490, 197, 260, 17), sf1);
                    else 
                        g.DrawString(FacturaExterna("NR. :  "), f, back, new Rectangle(490, 197, 260, 17), sf1);
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), f, back, new Rectangle(490, 214, 260, 17), sf1);
                    else
                        g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), f, back, new Rectangle(490, 214, 260, 17), sf1);
                }
                if (DFe.NrZileSc != -1)
                {
                    g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fTit, back, new Rectangle(490, 231, 260, 17), sf1);
                }
                if (DFe.ModPl == "1")
                {
                    if (DFc.MP.ToString() != "")
                        g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fTit, back, new Rectangle(490, 248, 260, 17), sf1);
                }
            }
            #endregion

            #region Titlu
            // The title is at y 285 in a 697 x 30 box, whichever header branch ran above.
            g.DrawString(FacturaExterna(DFe.Titlu), fS, back, new Rectangle(40, 285, 697, 30), sf);
            #endregion

            #region AntetNou
            // The table header is always placed at 279 + 30 = 309, whatever height the header
            // above reached.
            add = 30;
            // With add at 30 this line sits at y 290, right-aligned on the title's row. It shows
            // the VAT rate text and the text from GetCurs.
            g.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "     " + this.GetCurs(Lista), f, back, new Rectangle(40, 260 + add, 710, 30), sf1);
            // accizet is checked against 0 both in the column layout and in the totals. A nonzero
            // value adds the excise or discount column and its split totals.
            decimal accizet = Convert.ToDecimal("0");
            try
            {
                // The excise or discount total of the last entry decides which column layout is
                // used. If the text does not parse as a whole, the part before the first space is
                // tried. If both fail, it stays 0 and the layout without that column is used.
                accizet = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
            }
            catch
            {
                try
                {
                    // This inner try also guards the lookup itself. With an empty Lista,
                    // Lista[Lista.Count - 1] is index -1 and throws, so both attempts fail and
                    // accizet stays 0.
                    if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            accizet = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
                        }
                        catch { }
                    }
                }
                catch { }
            }
            decimal tva = Convert.ToDecimal("0");
            try
            {
                // This is the grand total, and the receipt prints it as the amount received. It is
                // parsed the same way, falling back to the text before the first space.
                tva = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString());
            }
            catch
            {
                // The Count check stops the lookup for an empty Lista, so tva stays 0 and the
                // receipt states a sum of 0.
                if (Lista.Count != 0 && ((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ') > 0)
                {
                    try
                    {
                        // For example, "119.00 x" fails as a whole, and its text before the space,
                        // "119.00", is parsed.
                        tva = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ')));
                    }
                    catch { }
                }
            }
            // The table header band runs from y 309 to 386. The rule at 374 separates the 65-high
            // caption area from the 12-high strip that holds the column numbers.
            g.FillRectangles(brush, new Rectangle[] { new Rectangle(40, 279 + add, 710, 77) });
            g.DrawLine(pp, 40, 279 + add, 750, 279 + add);
            g.DrawLine(pp, 40, 279 + add + 65, 750, 279 + add + 65);
            g.DrawLine(pp, 40, 279 + add + 77, 750, 279 + add + 77);

            // The first five columns are the same in every layout: number 40 to 70, code 70 to
            // 156, name 156 to 353, unit 353 to 403 and quantity 403 to 453.
            g.DrawString("0", fTitM, back, new Rectangle(40, 344 + add, 30, 12), sf3);
            g.DrawString(FacturaExterna("Nr. crt."), fF, back, new Rectangle(40, 279 + add, 30, 65), sf3);

            g.DrawString("1", fTitM, back, new Rectangle(70, 344 + add, 86, 12), sf3);
            g.DrawString(FacturaExterna("Cod Produs"), fF, back, new Rectangle(70, 279 + add, 86, 65), sf3);

            g.DrawString("2", fTitM, back, new Rectangle(156, 344 + add, 197, 12), sf3);
            g.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), fF, back, new Rectangle(156, 279 + add, 197, 65), sf3);

            g.DrawString("3", fTitM, back, new Rectangle(353, 344 + add, 50, 12), sf3);
            g.DrawString(FacturaExterna("U.M."), fF, back, new Rectangle(353, 279 + add, 50, 65), sf3);

            g.DrawString("4", fTitM, back, new Rectangle(403, 344 + add, 50, 12), sf3);
            g.DrawString(FacturaExterna("Cant"), fF, back, new Rectangle(403, 279 + add, 50, 65), sf3);

            // There are four column layouts: without VAT or with VAT, each with or without the
            // excise or discount column. Row cells further down must use the same x and width
            // values as these headers.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (accizet != Convert.ToDecimal("0"))
                {
                    // Layout without VAT, with discount: unit price 453 to 553, value 553 to 653,
                    // and discount 653 to 750 drawn with acciz.
                    g.DrawString("5", fTitM, back, new Rectangle(453, 344 + add, 100, 12), sf3);
                    g.DrawString(FacturaExterna("Pret unitar"), fF, back, new Rectangle(453, 279 + add, 100, 25), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(453, 324 + add, 100, 20), sf3);

                    g.DrawString("6", fTitM, back, new Rectangle(553, 344 + add, 100, 12), sf3);
                    g.DrawString(FacturaExterna("Valoarea"), fF, back, new Rectangle(553, 279 + add, 100, 45), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(553, 324 + add, 100, 20), sf3);

                    g.DrawString("7", fTitM, acciz, new Rectangle(653, 344 + add, 97, 12), sf3);
                    g.DrawString(FacturaExterna("Discount"), fF, acciz, new Rectangle(653, 279 + add, 97, 45), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, acciz, new Rectangle(653, 324 + add, 97, 20), sf3);
                }
                else
                {

                    // Layout without VAT or discount: unit price 453 to 601 and value 601 to 750.
                    g.DrawString("5", fTitM, back, new Rectangle(453, 344 + add, 148, 12), sf3);
                    g.DrawString(FacturaExterna("Pret unitar"), fF, back, new Rectangle(453, 279 + add, 148, 25), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(453, 324 + add, 148, 20), sf3);

                    g.DrawString("6", fTitM, back, new Rectangle(601, 344 + add, 149, 12), sf3);
                    g.DrawString(FacturaExterna("Valoarea"), fF, back, new Rectangle(601, 279 + add, 149, 45), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(601, 324 + add, 149, 20), sf3);
                }
            }
            else
            {
                if (accizet != Convert.ToDecimal("0"))
                {
                    // Layout with VAT and discount: unit price 453 to 528, value 528 to 598, VAT
                    // 598 to 668, and the combined column 668 to 750.
                    g.DrawString("5", fTitM, back, new Rectangle(453, 344 + add, 75, 12), sf3);
                    g.DrawString(FacturaExterna("Pret unitar"), fF, back, new Rectangle(453, 279 + add, 75, 25), sf3);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), fF, back, new Rectangle(453, 299 + add, 75, 20), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(453, 324 + add, 75, 20), sf3);

                    g.DrawString("6", fTitM, back, new Rectangle(528, 344 + add, 70, 12), sf3);
                    g.DrawString(FacturaExterna("Valoarea"), fF, back, new Rectangle(528, 279 + add, 70, 45), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(528, 324 + add, 70, 20), sf3);

                    g.DrawString("7", fTitM, back, new Rectangle(598, 344 + add, 70, 12), sf3);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), fF, back, new Rectangle(598, 279 + add, 70, 45), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(598, 324 + add, 70, 20), sf3);

                    // The combined column shows the percentage on the left and the amount on the
                    // right in the same rectangle.
                    g.DrawString(" 8", fTitM, acciz, new Rectangle(668, 344 + add, 82, 12), sf2);
                    g.DrawString("9   .", fTitM, acciz, new Rectangle(668, 344 + add, 82, 12), format3bllf);
                    g.DrawString(FacturaExterna("Discount"), fF, acciz, new Rectangle(668, 279 + add, 82, 45), sf3);
                    g.DrawString("%", fF, acciz, new Rectangle(668, 324 + add, 82, 20), sf2);
                    g.DrawString("-" + DFe.Mon + "-", fF, acciz, new Rectangle(668, 324 + add, 82, 20), format3bllf);
                }
                else
                {
                    // Layout with VAT, without discount: unit price 453 to 553, value 553 to 653
                    // and VAT 653 to 750.
                    g.DrawString("5", fTitM, back, new Rectangle(453, 344 + add, 100, 12), sf3);
                    g.DrawString(FacturaExterna("Pret unitar"), fF, back, new Rectangle(453, 279 + add, 100, 25), sf3);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), fF, back, new Rectangle(453, 299 + add, 100, 20), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(453, 324 + add, 100, 20), sf3);

                    g.DrawString("6", fTitM, back, new Rectangle(553, 344 + add, 100, 12), sf3);
                    g.DrawString(FacturaExterna("Valoarea"), fF, back, new Rectangle(553, 279 + add, 100, 45), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(553, 324 + add, 100, 20), sf3);

                    g.DrawString("7", fTitM, back, new Rectangle(653, 344 + add, 97, 12), sf3);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), fF, back, new Rectangle(653, 279 + add, 97, 45), sf3);
                    g.DrawString("-" + DFe.Mon + "-", fF, back, new Rectangle(653, 324 + add, 97, 20), sf3);
                }
            }
            #endregion

            #region afisare elemente factura
            // add2 counts the 20-unit text lines used by rows on this page. tvaincl is local, so
            // it reflects only the rows drawn on this call, which on the final page means that
            // page's rows alone.
            int add2 = 0;
            bool tvaincl = true;
            // A page holds 30 lines, but the last one only 20 above the totals bar at 786, so 10
            // lines are added to the count before it is divided.
            int NrP = (NumarPagini(g, fTitM, fFT, 1) + 39) / 30;
            // These are running sums for the page footer, reset on every call. Rows add to them
            // only when NrP is above 1.
            decimal tot = Convert.ToDecimal("0");
            decimal totl = Convert.ToDecimal("0");
            decimal totacc = Convert.ToDecimal("0");
            // The last two entries of Lista are not item rows. The loop reaches the first of them,
            // the blank row, only to check that the rows end above the totals bar at 786; when
            // they don't, the page breaks there and the totals go on the next page. The final
            // entry holds the totals: column 2 is the grand total, 5 the value, 6 the VAT and 11
            // the excise or discount. Each page resumes at the row stored in index.
            for (int i = index; i <= Lista.Count - 2; i++)
            {
                // The row height in lines is the larger of the wrapped product name (194 wide) and
                // the VAT text (97 wide).
                int prodlin = Math.Max(NumarRanduri(g, fTitM, GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), "", "", ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), 194, 20),
                NumarRanduri(g, fFT, ((ArrayList)Lista[i])[6].ToString(), 97, 20));
                // Rows start at y = 356 + add, where add is 30 here, so 386, and each text line is
                // 20 units tall. A row that would end below 986 goes on the next page. For
                // example, with add2 = 28 and prodlin = 2 the row ends at 386 + 560 + 40 = 986 and
                // still fits, but with prodlin = 3 it ends at 1006 and breaks the page.
                if (356 + 20 * add2 + add + 20 * prodlin > 986 || (i == Lista.Count - 2 && 356 + 20 * add2 + add > 786))
                {
                    // The row that did not fit is stored so that the next call to this handler
                    // prints it first.
                    index = i;
                    // pagina counts finished pages from 1, so the first break prints "Pagina
                    // 1/NrP".
                    pagina++;
                    if (DFe.Accize == "1")
                        g.DrawString("Total  Valoare/pagina : " + tot.ToString() + "     TVA : " + totl.ToString() + "     Accize : " + totacc.ToString(), fTit, back, new Rectangle(20, 1043, 735, 20), sf1);
                    else
                        g.DrawString("Total  Valoare/pagina : " + tot.ToString() + "     TVA : " + totl.ToString() + "     Discount : " + totacc.ToString(), fTit, back, new Rectangle(20, 1043, 735, 20), sf1);
                    // The page total is value plus VAT minus excise or discount. For example, 100
                    // + 19 - 5 gives 114.
                    tot = tot + totl - totacc;
                    g.DrawString("Total pagina : " + tot.ToString(), fTit, back, new Rectangle(20, 1063, 735, 20), sf1);
                    g.DrawString("Pagina " + pagina.ToString() + "/" + NrP.ToString(), fTit, back, new Rectangle(20, 1083, 735, 20), sf1);
                    // Returning here skips the totals, delegate line, receipt, barcode and the
                    // reset of index and pagina. All of these happen only on the call that reaches
                    // the blank row.
                    e.HasMorePages = true;
                    // Culoare was advanced at the top of this call. Stepping it back makes the
                    // next page of the same copy keep the same colour and copy number.
                    Culoare--;
                    return;
                }
                // The blank entry only takes part in the fit test above and is never drawn.
                if (i == Lista.Count - 2) break;
                // Odd rows get a shaded background.
                if (i % 2 == 1)
                {
                    // Parity comes from the row's position in Lista, not from add2, so the stripe
                    // pattern carries on across pages. A row of several lines is shaded over its
                    // full height, 20 * prodlin.
                    g.FillRectangles(brush, new Rectangle[] { new Rectangle(40, 356 + 20 * add2 + add, 710, 20 * prodlin) });
                }

                g.DrawString(((ArrayList)Lista[i])[0].ToString(), fTit, back, new Rectangle(40, 356 + 20 * add2 + add, 30, 20 * prodlin), sf3);
                // CodProdus or CodProdusDupa set to "DA" shows column 7. Otherwise AltCodProdus or
                // AltCodProdusDupa set to "DA" shows column 13, and if neither is set the cell is
                // left blank. The text starts 3 units inside its column.
                string codprod = "";
                if (DFe.CodProdus == "DA" || DFe.CodProdusDupa == "DA")
                    codprod = ((ArrayList)Lista[i])[7].ToString();
                else if (DFe.AltCodProdus == "DA" || DFe.AltCodProdusDupa == "DA")
                    codprod = ((ArrayList)Lista[i])[13].ToString();
                g.DrawString(codprod, fTitM, back, new Rectangle(73, 356 + 20 * add2 + add, 86, 20 * prodlin), sf2);
                g.DrawString(GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), "", "", ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), fTitM, back, new Rectangle(159, 356 + 20 * add2 + add, 194, 20 * prodlin), sf2);
                // For item rows column 2 is the unit. In the final totals entry the same index
                // holds the grand total.
                g.DrawString(((ArrayList)Lista[i])[2].ToString(), fTit, back, new Rectangle(353, 356 + 20 * add2 + add, 50, 20 * prodlin), sf3);

                // Quantities of 6 characters or more use the smaller font so they fit the 50-unit
                // column.
                if (((ArrayList)Lista[i])[3].ToString().Length >= 6)
                    g.DrawString(((ArrayList)Lista[i])[3].ToString(), fTitM, back, new Rectangle(403, 356 + 20 * add2 + add, 50, 20 * prodlin), sf3);
                else
                    g.DrawString(((ArrayList)Lista[i])[3].ToString(), fTit, back, new Rectangle(403, 356 + 20 * add2 + add, 50, 20 * prodlin), sf3);

                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (accizet != Convert.ToDecimal("0"))
                    {
                        // The cells reuse this layout's header positions. Column 4 goes under unit
                        // price, column 5 under value and column 11 under discount.
                        g.DrawString(((ArrayList)Lista[i])[4].ToString(), fFT, back, new Rectangle(453, 356 + 20 * add2 + add, 100, 20 * prodlin), sf3);
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), fFT, back, new Rectangle(553, 356 + 20 * add2 + add, 100, 20 * prodlin), sf3);
                        g.DrawString(((ArrayList)Lista[i])[11].ToString(), fFT, acciz, new Rectangle(653, 356 + 20 * add2 + add, 97, 20 * prodlin), sf3);
                        // Running page totals are only summed when the invoice spans more than one
                        // page, and only for rows whose column 1 is not empty. A cell that does
                        // not parse is skipped silently.
                        if ((NrP > 1) && (((ArrayList)Lista[i])[1].ToString().Length > 0))
                        {
                            try
                            {
                                // Both additions share one try. If column 11 does not parse, the
                                // value from column 5 has already been added to tot.
                                tot = tot + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                totacc = totacc + Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // The cells reuse the two wide columns of the layout without discount:
                        // price 453 to 601 and value 601 to 750.
                        g.DrawString(((ArrayList)Lista[i])[4].ToString(), fFT, back, new Rectangle(453, 356 + 20 * add2 + add, 148, 20 * prodlin), sf3);
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), fFT, back, new Rectangle(601, 356 + 20 * add2 + add, 149, 20 * prodlin), sf3);
                        if ((NrP > 1) && (((ArrayList)Lista[i])[1].ToString().Length > 0))
                        {
                            try
                            {
                                tot = tot + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    if (accizet != Convert.ToDecimal("0"))
                    {
                        // A VAT cell reading "INCLUS" shows a dash instead of the unit price. Any
                        // other row clears tvaincl, so "Inclus" in the totals needs every row to
                        // be marked that way.
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", fFT, back, new Rectangle(453, 356 + 20 * add2 + add, 75, 20 * prodlin), sf3);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[i])[4].ToString(), fFT, back, new Rectangle(453, 356 + 20 * add2 + add, 75, 20 * prodlin), sf3);
                            tvaincl = false;
                        }
                        // Value goes at 528 to 598 and VAT text at 598 to 668. The combined cell
                        // at 668 to 750 takes column 12 on the left and column 11 on the right.
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), fFT, back, new Rectangle(528, 356 + 20 * add2 + add, 70, 20 * prodlin), sf3);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), fFT, back, new Rectangle(598, 356 + 20 * add2 + add, 70, 20 * prodlin), sf3);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[12].ToString()), fFT, acciz, new Rectangle(668, 356 + 20 * add2 + add, 82, 20 * prodlin), sf2);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[11].ToString()), fFT, acciz, new Rectangle(668, 356 + 20 * add2 + add, 82, 20 * prodlin), format3bllf);
                        if ((NrP > 1) && (((ArrayList)Lista[i])[1].ToString().Length > 0))
                        {
                            try
                            {
                                tot = tot + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                // The VAT cell may hold a number followed by a space and more
                                // text. Only the part before the first space is added. For
                                // example, "19.00 x" adds 19.00.
                                if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        totl = totl + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    totl = totl + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                                totacc = totacc + Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", fFT, back, new Rectangle(453, 356 + 20 * add2 + add, 100, 20 * prodlin), sf3);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[i])[4].ToString(), fFT, back, new Rectangle(453, 356 + 20 * add2 + add, 100, 20 * prodlin), sf3);
                            tvaincl = false;
                        }
                        // The cells match the layout with VAT and without discount: value 553 to
                        // 653 and VAT 653 to 750.
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), fFT, back, new Rectangle(553, 356 + 20 * add2 + add, 100, 20 * prodlin), sf3);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), fFT, back, new Rectangle(653, 356 + 20 * add2 + add, 97, 20 * prodlin), sf3);
                        if ((NrP > 1) && (((ArrayList)Lista[i])[1].ToString().Length > 0))
                        {
                            try
                            {
                                tot = tot + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                                {
                                    try
                                    {
                                        totl = totl + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                    }
                                    catch { }
                                }
                                else
                                    totl = totl + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                            }
                            catch { }
                        }
                    }
                }
                // add2 grows only after a row has been drawn, so the fit test above always
                // measures from the bottom of the previous row.
                add2 = add2 + prodlin;
            }
            #endregion

            #region ObservatiiLastPage
            // The observations fill the space left under the last row and are aligned to its
            // bottom.
            if (DFe.ObservatiiFactura == "1")
            {
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)//PROFORMA
                    g.DrawString(DFe.Obs3P, fmo, back, new Rectangle(40, 356 + 20 * add2 + add, 710, 20 * (20 - add2)), format3f);
                else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                    g.DrawString(DFe.Obs3A, fmo, back, new Rectangle(40, 356 + 20 * add2 + add, 710, 20 * (20 - add2)), format3f);
                else
                    g.DrawString(DFe.ObsSub, fmo, back, new Rectangle(40, 356 + 20 * add2 + add, 710, 20 * (20 - add2)), format3f);
            }
            #endregion

            // A nonzero index means earlier pages were printed, so this last page also gets a page
            // number. A single-page invoice has none.
            if (index != 0)
            {
                // pagina already counts each break, so two earlier breaks make this final page
                // number 3.
                pagina++;
                g.DrawString("Pagina " + pagina.ToString() + "/" + NrP.ToString(), fTit, back, new Rectangle(20, 1083, 735, 20), sf1);
            }

            // add = 310 places the totals at 476 + 310 = 786, inside the bar drawn next.
            add = 310;
            //Bara
            g.DrawLine(pp, 40, 786, 750, 786);
            // These two rules frame the shaded bar that was filled at the top of the handler.
            g.DrawLine(pp, 40, 786 + 60, 750, 786 + 60);
            
            #region Total/TotalGeneral
            if (DFe.TVA == "Neplatitor de TVA")
            {
                // A DP of "0" gives the short totals layout. Any other value adds the DPText box
                // and the delegate's name, document and signature lines.
                if (DFe.DP == "0")
                {
                    g.DrawString(FacturaExterna("TOTAL"), fTit, back, new Rectangle(43, 476 + add, 513, 20), sf2);
                    // With add at 310 the stamp caption is at 529 + 310 - 400 + 420 = 859, just
                    // below the bar's lower rule at 846.
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), fTit, back, new Rectangle(40, 529 + add - 400 + 420, 220, 20), sf);
                }
                else
                {
                    // In this layout the right-aligned TOTAL ends at x 556. The DPText box takes x
                    // 40 to 140 over the bar's full 60-unit height, and the delegate lines sit at
                    // x 143 to 403: the name at 786, and the document and signature lines from
                    // 801.
                    g.DrawString(FacturaExterna("TOTAL"), fTit, back, new Rectangle(43, 476 + add, 513, 60), format3bllf);
                    g.DrawString(FacturaExterna(DFe.DPText), fTitM, back, new Rectangle(40, 476 + add, 100, 60), sf);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fTitM, back, new Rectangle(143, 476 + add, 260, 15), sf);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), fTitM, back, new Rectangle(143, 476 + add + 15, 260, 45), sf);
                }
            }
            else
            {
                if (DFe.DP == "0")
                {
                    // The grey excise note is printed only when there is an excise or discount
                    // column and Accize is "1". TOTAL then takes the upper 10 units of its row and
                    // the note the lower 10.
                    if (accizet != Convert.ToDecimal("0") && DFe.Accize == "1")
                    {
                        g.DrawString(FacturaExterna("TOTAL"), fTit, back, new Rectangle(43, 476 + add, 513, 10), sf2);
                        g.DrawString(FacturaExterna("din care accize"), fTitM, new SolidBrush(Color.Gray), new Rectangle(43, 476 + add + 10, 513, 10), sf2);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), fTit, back, new Rectangle(43, 476 + add, 513, 20), sf2);
                    // TOTAL GENERAL is on the second row of the bar, at y 806.
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), f, back, new Rectangle(40, 496 + add, 513, 20), sf2);
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), fTit, back, new Rectangle(40, 529 + add - 400 + 420, 220, 20), sf);
                }
                else
                {
                    // This layout doubles the row heights to 15 and 30, so TOTAL GENERAL moves to
                    // y 816 and the delegate block fills the bar beside it.
                    if (accizet != Convert.ToDecimal("0") && DFe.Accize == "1")
                    {
                        g.DrawString(FacturaExterna("TOTAL"), fTit, back, new Rectangle(43, 476 + add, 503, 15), format3bllf);
                        g.DrawString(FacturaExterna("din care accize"), fTitM, new SolidBrush(Color.Gray), new Rectangle(43, 476 + add + 15, 503, 15), format3bllf);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), fTit, back, new Rectangle(43, 476 + add, 503, 30), format3bllf);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), f, back, new Rectangle(40, 506 + add, 503, 30), format3bllf);
                    g.DrawString(FacturaExterna(DFe.DPText), fTitM, back, new Rectangle(40, 476 + add, 100, 60), sf);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fTitM, back, new Rectangle(143, 476 + add, 260, 15), sf);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), fTitM, back, new Rectangle(143, 476 + add + 15, 260, 45), sf);
                }
            }
            #endregion


            #region Delegat
            String livrat = "";
            // A delivery person line is printed only if UserL has non-space text and PersL is not
            // "0".
            if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
            {
                // When Ex1 has entries, a fixed caption is used. Otherwise the text of DFe.PersL
                // itself serves as the caption.
                if (Ex1.Count > 0)
                    livrat += FacturaExterna("Persoana livrare : ") + UserL;
                else
                    livrat += DFe.PersL + " : " + UserL;
            }
            if (DFe.SdP.ToString() == "DA")
                livrat += FacturaExterna("                    Semnatura de primire : ..............");
            // The line is at y 480 + 310 - 400 + 440 + 20 = 850, just under the bar, 520 wide and
            // 30 high.
            g.DrawString(livrat, fTitM, back, new Rectangle(40, 480 + add - 400 + 440 + 20, 520, 30), sf);
            #endregion

            Criptare c = new Criptare();
            // With an empty Lista the bar shows its captions but no amounts.
            if (Lista.Count != 0)
            {
                // The grand total goes under the value column, x 601 to 750, and is 20 or 60 high
                // depending on the DP layout.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (DFe.DP == "0")
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fTit, back, new Rectangle(601, 476 + add, 149, 20), sf3);
                    else
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fTit, back, new Rectangle(601, 476 + add, 149, 60), sf3);
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        if (accizet != Convert.ToDecimal("0"))
                        {
                            // This call sets Total1 and Total2, which decide whether a second,
                            // smaller line is printed under the value and VAT totals.
                            CalculeazaDiscount();
                            // When Total1 is nonzero the value cell splits into two 10-high lines.
                            // With Accize "1" the value is 9 pt and Total1 is grey 7 pt; otherwise
                            // the value is 7 pt and Total1 is 9 pt.
                            if (Total1 != decimal.Zero)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fTit, back, new Rectangle(538, 476 + add, 80, 10), sf3);
                                    g.DrawString(Total1.ToString("0.00"), fTitM, new SolidBrush(Color.Gray), new Rectangle(538, 476 + add + 10, 80, 10), sf3);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fTitM, back, new Rectangle(538, 476 + add, 80, 10), sf3);
                                    g.DrawString(Total1.ToString("0.00"), fTit, back, new Rectangle(538, 476 + add + 10, 80, 10), sf3);
                                }
                            }
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fTitM, back, new Rectangle(538, 476 + add, 80, 20), sf3);
                            // "Inclus" replaces the VAT total only when no row had a printed VAT
                            // value and the total, with commas and dots removed, is exactly "0".
                            if (tvaincl && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fTit, back, new Rectangle(618, 476 + add, 80, 20), sf3);
                            else
                            {
                                if (Total2 != decimal.Zero)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fTit, back, new Rectangle(618, 476 + add, 80, 10), sf3);
                                        g.DrawString(Total2.ToString("0.00"), fTitM, new SolidBrush(Color.Gray), new Rectangle(618, 476 + add + 10, 80, 10), sf3);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fTitM, back, new Rectangle(618, 476 + add, 80, 10), sf3);
                                        g.DrawString(Total2.ToString("0.00"), fTit, back, new Rectangle(618, 476 + add + 10, 80, 10), sf3);
                                    }

                                }
                                else
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fTitM, back, new Rectangle(618, 476 + add, 80, 20), sf3);
                            }
                            // When either extra total exists, the excise or discount total takes
                            // only the upper line of the cell, in line with the split cells beside
                            // it. Otherwise it fills the full height.
                            if (Total1 + Total2 != decimal.Zero)
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fTitM, acciz, new Rectangle(698, 476 + add, 52, 10), sf3);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fTitM, acciz, new Rectangle(698, 476 + add, 52, 20), sf3);
                        }
                        else
                        {
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fTit, back, new Rectangle(553, 476 + add, 100, 20), sf3);
                            // For example, a VAT total of "0" gives "Inclus", but "0.00" becomes
                            // "000" after the replacements and is printed as it stands.
                            if (tvaincl && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fTit, back, new Rectangle(653, 476 + add, 97, 20), sf3);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fTit, back, new Rectangle(653, 476 + add, 97, 20), sf3);
                        }
                        // The grand total is bold, under the value and VAT columns from x 553 to
                        // 750, on the bar's second row at y 806.
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), f, back, new Rectangle(553, 496 + add, 197, 20), sf3);
                    }
                    else
                    {
                        if (accizet != Convert.ToDecimal("0"))
                        {
                            CalculeazaDiscount();
                            // This is the same split as the short layout, with 15-high lines in a
                            // 30-high cell.
                            if (Total1 != decimal.Zero)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fTit, back, new Rectangle(538, 476 + add, 80, 15), sf3);
                                    g.DrawString(Total1.ToString("0.00"), fTitM, new SolidBrush(Color.Gray), new Rectangle(538, 476 + add + 15, 80, 15), sf3);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fTitM, back, new Rectangle(538, 476 + add, 80, 15), sf3);
                                    g.DrawString(Total1.ToString("0.00"), fTit, back, new Rectangle(538, 476 + add + 15, 80, 15), sf3);
                                }
                            }
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fTitM, back, new Rectangle(538, 476 + add, 80, 30), sf3);
                            if (tvaincl && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fTit, back, new Rectangle(618, 476 + add, 80, 30), sf3);
                            else
                            {
                                if (Total2 != decimal.Zero)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fTit, back, new Rectangle(618, 476 + add, 80, 15), sf3);
                                        g.DrawString(Total2.ToString("0.00"), fTitM, new SolidBrush(Color.Gray), new Rectangle(618, 476 + add + 15, 80, 15), sf3);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fTitM, back, new Rectangle(618, 476 + add, 80, 15), sf3);
                                        g.DrawString(Total2.ToString("0.00"), fTit, back, new Rectangle(618, 476 + add + 15, 80, 15), sf3);
                                    }

                                }
                                else
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fTitM, back, new Rectangle(618, 476 + add, 80, 30), sf3);
                            }
                            if (Total1 + Total2 != decimal.Zero)
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fTitM, acciz, new Rectangle(698, 476 + add, 52, 15), sf3);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fTitM, acciz, new Rectangle(698, 476 + add, 52, 30), sf3);
                        }
                        else
                        {
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fTit, back, new Rectangle(553, 476 + add, 100, 30), sf3);
                            if (tvaincl && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                                g.DrawString(FacturaExterna("Inclus"), fTit, back, new Rectangle(653, 476 + add, 97, 30), sf3);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fTit, back, new Rectangle(653, 476 + add, 97, 30), sf3);
                        }
                        // In this layout the grand total sits at y 816 in a 30-high box, level
                        // with TOTAL GENERAL.
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), f, back, new Rectangle(553, 506 + add, 197, 30), sf3);
                    }
                }
            }
            #region "Chitanta"
            // The receipt is printed at the foot of the page only when both its number and its
            // series are set.
            if (NumarChit != "" && SerieChit != "")
            {
                // The receipt occupies the foot of the page: a header band from 930 to 990, the
                // text from 1020, and this shaded strip from 1100 to 1120 for the delivery person
                // and stamp captions.
                g.FillRectangles(brush, new Rectangle[] { new Rectangle(40, 1100, 710, 20) });

                #region Logo     
                // The image folder is worked out again the same way as at the top of the handler.
                dircurent = Directory.GetCurrentDirectory() + "/";
                try
                {
                    if (File.Exists(dircurent + "\\conect.txt"))
                    {
                        StreamReader sts = new StreamReader(dircurent + "\\conect.txt");
                        String confile = sts.ReadLine();
                        if (confile != null)
                        {
                            dircurent = confile.Replace("date.mid", "");
                        }
                        sts.Close();
                    }
                    if (File.Exists(dircurent + "File/st_" + DFe.IdFirma + ".jpg"))
                    {
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                        {
                            // The stamp goes at (560, 997) at its own size, between the receipt
                            // header and the receipt text.
                            Image img = Image.FromFile(dircurent + "File/st_" + DFe.IdFirma + ".jpg");
                            // This is the same stamp image, placed next to the receipt.
                            g.DrawImage(img, 560, 997, img.Width, img.Height);
                        }
                    }
                }
                catch { }

                Criptare ct = new Criptare();
                #endregion
                // The copy label is computed the same way as in the header, and the counter is
                // left unchanged afterwards.
                if (DFe.PrintCol == "1")
                {
                    Culoare--;
                    int culo = 1;
                    if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0)
                        culo = 1;
                    else if ((Culoare - 1) % 3 == 1)
                            culo = 2;
                    else if ((Culoare - 1) % 3 == 2)
                            culo = 3;
                    // The copy label is at y 915, just above the receipt header band.
                    g.DrawString("Ex " + culo, fTitM, back, new Rectangle(40, 915, 70, 15), sf2);
                    Culoare++;
                }
                g.FillRectangles(brush, new Rectangle[] { new Rectangle(40, 930, 710, 60) });

                g.DrawLine(pp, 40, 930, 750, 930);
                g.DrawLine(pp, 40, 930 + 60, 750, 930 + 60);
                g.DrawLine(pp, 40, 1100, 750, 1100);
                g.DrawLine(pp, 40, 1100 + 20, 750, 1100 + 20);

                // The width of the receipt title narrows the name and address boxes on the left so
                // they do not run under the title.
                int m = Convert.ToInt32(g.MeasureString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), fS).Width);
                // For example, a title 300 units wide leaves a name box of 400 (x 40 to 440), and
                // the title box runs from 420 to 740.
                g.DrawString(DFe.NumeFirma, f, back, new Rectangle(40, 930, 700 - m, 20), sf);

                // The supplier details take two lines in a 40-high box under the name, also
                // narrowed by m.
                string CF = "C.I.F. : " + DFe.Cod + " Nr reg com : " + DFe.Reg + " Capital Social : " + DFe.Capital + "\nSediul : " + DFe.Sediul + " " + DFe.Judet;
                g.DrawString(CF, fFT, back, new Rectangle(40, 930 + 20, 700 - m, 40), sf);

                g.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), fS, back, new Rectangle(740 - m - 20, 940, m + 20, 20), sf1);
                // The receipt uses its own date, DataC, printed without the time and right-aligned
                // under the title.
                g.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), fFT, back, new Rectangle(500, 930 + 40, 240, 20), sf1);

                // The amount received is the parsed grand total of the last entry, written in
                // figures and in words.
                CF = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + ct.transf(tva) + " " + DFe.Mon + " " + TransfSuma(tva, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
                // The text starts at y 1020 in an 80-high box, so it ends at the strip at 1100.
                g.DrawString(CF, fTit, back, new Rectangle(40, 930 + 90, 700, 80), sf);
                // The condition matches the delivery line above, but here the caption is always
                // PersL, whatever Ex1 holds. The name is left-aligned and the stamp caption
                // right-aligned in the same strip.
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                    g.DrawString(DFe.PersL + " : " + UserL, fTit, back, new Rectangle(40, 1100, 700, 20), sf);
                if (DFe.StampSemn == "DA")
                    g.DrawString("Stampila si semnatura", fTit, back, new Rectangle(40, 1100, 700, 20), sf1);
            }
            #endregion
            // The reset means the next print job starts from the first row and page 1.
            index = pagina = 0;
            //Cod De Bare
            CB.Load(5);
            // When enabled, the barcode is built from the grand total text of the last entry.
            if (CB.PC == 1 && Lista.Count != 0)
            {
                // The grand total text is passed exactly as stored, without the parsing used for
                // the receipt sum.
                PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), (int)0);
            }
        }
    }
}
