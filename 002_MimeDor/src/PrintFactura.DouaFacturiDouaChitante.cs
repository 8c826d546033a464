/*
 * Draws one printed page as a PrintPage handler, holding two invoice-plus-receipt copies stacked
 * vertically, with the second copy shifted down by 554 units. Each pass of the outer loop draws
 * optional background, header and stamp images, the supplier and buyer blocks, the numbered item
 * table built from the rows of Lista, the totals, and a receipt in vertical text in a 200-wide
 * panel right of the invoice frame. The last entry of Lista supplies the totals, and the grand
 * total parsed from it feeds both the invoice totals and the receipt wording. The fields
 * TiparireEx2 and Culoare carry over between pages, so when DFe.PrintCol is "1" successive pages
 * cycle pen colours and copy labels, and the second copy on a page can be skipped.
 */
using QRCoder;
using RKLib.ExportData;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace MimeDor
{
    public partial class PrintFactura
    {

        #region printfactura
        /// <summary>
        /// Runs once per printed page; everything is drawn straight onto e.Graphics in page
        /// coordinates, and no further pages are requested from here.
        /// </summary>
        private void Pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            // Page counter kept across calls; its parity picks the starting colour below, so it
            // must be incremented before Culoare is chosen.
            TiparireEx2++;
            // Font set reused by both copies: 9pt for body text, 7pt and 6pt for small or
            // overflowing text, bold variants for headers, and Times New Roman for the title and
            // receipt lines.
            Font fmores = new Font("Arial", 9);
            Font fm = new Font("Arial", 7);
            Font fms = new Font("Arial", 6);
            Font fmos = new Font("Arial", 9, FontStyle.Bold);
            Font fmo = new Font("Arial", 8, FontStyle.Bold);
            Font fmoe = new Font("Arial", 8);
            Font fmr = new Font("Times New Roman", 12, FontStyle.Bold);
            Font fmor = new Font("Times New Roman", 11);

            Graphics dc = e.Graphics;

            AdaugaXML(null);
            SolidBrush sb = new SolidBrush(Color.Black);
            SolidBrush sbs = new SolidBrush(Color.Black);
            if (DFe.Accize == "1") sbs = new SolidBrush(Color.Gray);
            // p2t draws the thin grid lines; p1t is the heavy frame pen, which may be recoloured
            // per copy when colour printing is on.
            Pen p2t = new Pen(sb, 1);
            Pen p1t = new Pen(sb, 2);
            // Odd page counts start at Culoare 2, even ones at 1. Starting from a counter of 0,
            // page 1 gets 2 and page 2 gets 1.
            if (TiparireEx2 % 2 == 1 || TiparireEx2 == 0) Culoare = 2;
            else Culoare = 1;

            // Colour cycle for the first copy: Culoare % 3 of 2 gives blue, 0 red, 1 green.
            // Culoare is then advanced, so page 1 uses blue (2 to 3) and page 2 uses green (1 to
            // 2).
            if (DFe.PrintCol == "1")
            {
                if (Culoare % 3 == 2)
                    p1t = new Pen(new SolidBrush(Color.Blue), 2);
                else if (Culoare % 3 == 0)
                    p1t = new Pen(new SolidBrush(Color.Red), 2);
                else if (Culoare % 3 == 1)
                    p1t = new Pen(new SolidBrush(Color.Green), 2);

                Culoare++;
            }

            // Text layouts used below: sfl is top-left, sfs bottom-left, sfd top-right, sfds left
            // and vertically centred, and sfc fully centred. All of them trim with an ellipsis and
            // draw only whole lines.
            StringFormat sfl = new StringFormat();
            sfl.Trimming = StringTrimming.EllipsisCharacter;
            sfl.FormatFlags = StringFormatFlags.LineLimit;
            sfl.Alignment = StringAlignment.Near;
            sfl.LineAlignment = StringAlignment.Near;

            StringFormat sfs = new StringFormat();
            sfs.Trimming = StringTrimming.EllipsisCharacter;
            sfs.FormatFlags = StringFormatFlags.LineLimit;
            sfs.Alignment = StringAlignment.Near;
            sfs.LineAlignment = StringAlignment.Far;

            StringFormat sfd = new StringFormat();
            sfd.Trimming = StringTrimming.EllipsisCharacter;
            sfd.FormatFlags = StringFormatFlags.LineLimit;
            sfd.Alignment = StringAlignment.Far;
            sfd.LineAlignment = StringAlignment.Near;

            StringFormat sfds = new StringFormat();
            sfds.Trimming = StringTrimming.EllipsisCharacter;
            sfds.FormatFlags = StringFormatFlags.LineLimit;
            sfds.Alignment = StringAlignment.Near;
            sfds.LineAlignment = StringAlignment.Center;

            StringFormat sfc = new StringFormat();
            sfc.Trimming = StringTrimming.EllipsisCharacter;
            sfc.FormatFlags = StringFormatFlags.LineLimit;
            sfc.Alignment = StringAlignment.Center;
            sfc.LineAlignment = StringAlignment.Center;

            // Vertical layouts for the receipt panel, whose text runs along the page height; vnl
            // anchors at the start of the rectangle, vn centres, and vnd anchors at the far end.
            StringFormat vnl = new StringFormat();
            vnl.Trimming = StringTrimming.EllipsisCharacter;
            vnl.FormatFlags = StringFormatFlags.DirectionVertical;
            vnl.Alignment = StringAlignment.Near;
            vnl.LineAlignment = StringAlignment.Center;

            StringFormat vn = new StringFormat();
            vn.Trimming = StringTrimming.EllipsisCharacter;
            vn.FormatFlags = StringFormatFlags.DirectionVertical;
            vn.Alignment = StringAlignment.Center;
            vn.LineAlignment = StringAlignment.Center;

            StringFormat vnd = new StringFormat();
            vnd.Trimming = StringTrimming.EllipsisCharacter;
            vnd.FormatFlags = StringFormatFlags.DirectionVertical;
            vnd.Alignment = StringAlignment.Far;
            vnd.LineAlignment = StringAlignment.Center;

            StringFormat vndf = new StringFormat();
            vndf.Trimming = StringTrimming.EllipsisCharacter;
            vndf.FormatFlags = StringFormatFlags.LineLimit;
            vndf.Alignment = StringAlignment.Far;
            vndf.LineAlignment = StringAlignment.Center;

            int ix;
            // Two passes, one per copy; ix is the vertical offset added to every y coordinate of
            // the copy being drawn.
            for (int zz = 0; zz < 2; zz++)
            {
                ix = 0;
                if (zz == 1)
                {
                    // The second copy starts 554 units lower, which is the height of the first
                    // frame (30 + 524).
                    ix = 554;

                    // Picks the second copy's colour from the advanced Culoare. On page 1 it is 3,
                    // so red, and becomes 4. On page 2 it is 2, so the method returns and that
                    // page carries only its first, green copy, which gives three coloured copies
                    // over two pages.
                    if (DFe.PrintCol == "1")
                    {
                        if (Culoare % 3 == 2)
                            p1t = new Pen(new SolidBrush(Color.Blue), 2);
                        else if (Culoare % 3 == 0)
                            p1t = new Pen(new SolidBrush(Color.Red), 2);
                        else if (Culoare % 3 == 1)
                            p1t = new Pen(new SolidBrush(Color.Green), 2);

                        if (Culoare % 3 == 2) return;
                        Culoare++;
                    }
                }
                // All image loading sits in one try with an empty catch, so a missing or
                // unreadable image skips the remaining images for this copy without stopping the
                // page.
                try
                {

                    // The base folder defaults to the current directory. When conect.txt exists,
                    // its first line with "date.mid" removed replaces it as the folder prefix for
                    // the image files.
                    string fd = System.IO.Directory.GetCurrentDirectory() + "/";
                    if (System.IO.File.Exists(fd + "\\conect.txt"))
                    {

                        StreamReader fsr = new StreamReader(fd + "\\conect.txt");
                        string linia = fsr.ReadLine();
                        if (linia != null)
                        {
                            fd = linia.Replace("date.mid", "");
                        }
                        fsr.Close();
                    }
                    // The full-page background image f1__ is drawn only for the top copy, scaled
                    // to the paper size, so it sits behind both copies.
                    if (ix == 0)
                    {
                        if (System.IO.File.Exists(fd + "File/f1__" + DFe.IdFirma + ".jpg"))
                        {
                            if (DFe.PrintF2A4 == "0" || DFe.PrintF2A4 == "1")
                            {
                                Image imgf;
                                imgf = Image.FromFile(fd + "File/f1__" + DFe.IdFirma + ".jpg");
                                Bitmap bmp = new Bitmap(imgf, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                                dc.DrawImage(bmp, 0, 0);
                                imgf.Dispose();
                                bmp.Dispose();
                            }
                        }
                    }
                    // The f1_ image is scaled to 478 by 190 and placed at y 279, over the item
                    // table area (279 to 469), for each copy.
                    if (System.IO.File.Exists(fd + "File/f1_" + DFe.IdFirma + ".jpg"))
                    {
                        if (DFe.PrintF2A4 == "0" || DFe.PrintF2A4 == "1")
                        {
                            Image imgf;
                            imgf = Image.FromFile(fd + "File/f1_" + DFe.IdFirma + ".jpg");
                            Bitmap bmp = new Bitmap(imgf, 478, 190);
                            dc.DrawImage(bmp, 40, 279 + ix);
                            imgf.Dispose();
                            bmp.Dispose();
                        }
                    }
                    // The stamp image is drawn at its own size twice, once under the invoice table
                    // at x 40 and once in the receipt panel at x 590.
                    if (System.IO.File.Exists(fd + "File/st_" + DFe.IdFirma + ".jpg"))
                    {
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                        {
                            Image img = Image.FromFile(fd + "File/st_" + DFe.IdFirma + ".jpg");

                            dc.DrawImage(img, 40, 471 + ix, img.Width, img.Height);
                            dc.DrawImage(img, 590, 471 + ix, img.Width, img.Height);
                            img.Dispose();
                        }
                    }
                }
                catch { }

                // Labels the copy as "Ex n", with n = Culoare % 3 + 1 taken after Culoare was
                // advanced. On page 1 the copies read Ex 1 and Ex 2, and on page 2 the single copy
                // reads Ex 3.
                if (DFe.PrintCol == "1")
                {
                    int culori = (Culoare % 3) + 1;
                    dc.DrawString("Ex " + culori.ToString(), fm, sb, new Rectangle(20, 15 + ix, 70, 15), sfds);
                }

                // Heavy frame around the invoice part of the copy, 537 wide and 524 tall, from y
                // 30 + ix.
                dc.DrawRectangle(p1t, new Rectangle(20, 30 + ix, 537, 524));
                if (DFe.FaraQuadatix != "1")
                    dc.DrawString("www.invoice-portal.example", fm, sb, new Rectangle((int)20, (int)38 + ix + 524 - 20, (int)(522), 20), sfd);


                // Dashed line at the fixed y 569, between the first frame, which ends at 554, and
                // the second, which starts at 584. Each 10-unit step draws a 5-unit dash across x
                // 0 to 825.
                int size = 5, gap2 = 5;
                int px = 0;
                for (px = 0; px <= 820; px = px + size + gap2)
                {
                    dc.DrawLine(p2t, px, 569, px + gap2, 569);
                }
                // When DFc.ObsSub is "A", a large grey text is drawn across the item area of the
                // copy.
                if (DFc.ObsSub == "A")
                {
                    Font f = new Font("Times New Roman", 40, FontStyle.Bold);
                    SolidBrush b = new SolidBrush(Color.Gray);
                    dc.DrawString(FacturaExterna("A N U L A T"), f, b,
                    new Rectangle((int)60, (int)400 + ix, (int)(550), 80), sfc);
                }

                string ind = AfiseazaCont();

                // Supplier block; the text from AfiseazaCont is inserted between the county and
                // capital lines, and the labels pass through FacturaExterna before drawing.
                string t = FacturaExterna("Furnizor : ") + DFe.NumeFirma + FacturaExterna("\nC.I.F. : ") + DFe.Cod + FacturaExterna("\nNr ord reg com : ") + DFe.Reg
                    + FacturaExterna("\nSediul : ") + DFe.Sediul + "\nJudet : " + DFe.Judet + ind
                    + FacturaExterna("\nCapital Social : ") + DFe.Capital;

                int dist = 120;
                // The two optional observation lines are appended under the supplier block when
                // either one is non-empty.
                if (DFe.Obs1 != "" || DFe.Obs2 != "")
                {
                    t = t + "\n" + DFe.Obs1 + "\n" + DFe.Obs2;
                    dist = 120;
                }
                dc.DrawString(t, fmores, sb, new Rectangle(
                (int)40, (int)36 + ix, (int)(253), 224), sfl);

                // Buyer block; when DFe.P is "PJ" the code and registration fields are labelled
                // C.I.F. and Nr ord reg com, otherwise CNP and C.I., holding the same two buyer
                // fields.
                t = FacturaExterna("Cumparator : ") + DFc.NumeFirma;
                if (DFe.P == "PJ")
                {
                    t = t + FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("\nNr ord reg com : ") + DFc.Reg;
                }
                else
                {
                    t = t + FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("\nC.I. : ") + DFc.Reg;
                }
                t = t + FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("\nJudet : ") + DFc.Judet
                    + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);

                if (DFe.SdP.ToString() == "DA")
                {

                }

                dc.DrawString(t, fmores,
                sb, new Rectangle((int)293, (int)36 + ix, (int)(263), (int)(143)), sfl);

                // Document title, centred in a 30-unit band at y 179 + ix.
                dc.DrawString(FacturaExterna(DFe.Titlu.ToString()),
                fmr, sb, new Rectangle(40, 179 + ix, 497 + 2 * dist, (int)30), sfc);


                dc.DrawString(FacturaExterna("SERIA :"),
                fmores, sb, new Rectangle(180 + dist, 209 + ix, 300, 017), sfl);

                // An exact title match gets the aviz number label, any title containing "FACTURA"
                // in any case gets the invoice number label, and every other title gets a plain
                // "NR. : ".
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    dc.DrawString(FacturaExterna("NR. AVIZ : "),
                   fmores, sb, new Rectangle(180 + dist, 226 + ix, 300, 017), sfl);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    dc.DrawString(FacturaExterna("NR. FACTURII : "),
              fmores, sb, new Rectangle(180 + dist, 226 + ix, 300, 017), sfl);
                else
                    dc.DrawString(FacturaExterna("NR. : "),
            fmores, sb, new Rectangle(180 + dist, 226 + ix, 300, 017), sfl);

                dc.DrawString(FacturaExterna("DATA (zi/luna/an) : "),
                fmores, sb, new Rectangle(180 + dist, 243 + ix, 300, 017), sfl);

                // Series, number and date values are right-aligned in a 220-wide box that ends
                // where the left-aligned labels run, so values sit beside their labels.
                dc.DrawString(SerieFac,
                fmores, sb, new Rectangle(160 + dist, 209 + ix, 220, 017), sfd);

                // The number is left-padded with zeros to DFe.NrC characters, so "45" with NrC 5
                // prints "00045"; longer numbers print unchanged.
                dc.DrawString(NumarFac.PadLeft(DFe.NrC, '0'),
                fmores, sb, new Rectangle(160 + dist, 226 + ix, 220, 017), sfd);

                // When DFe.OraFacturii is "DA", the time is printed to the right of the date.
                if (DFe.OraFacturii == "DA")
                    dc.DrawString(DataF.ToString(" HH:mm:ss"),
                    fmores, sb, new Rectangle(380 + dist, 243 + ix, 220, 017), sfl);

                dc.DrawString(DataF.ToString("dd - MM - yyyy"),
                fmores, sb, new Rectangle(160 + dist, 243 + ix, 220, 017), sfd);

                dc.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare),
                fmos, sb, new Rectangle((int)40, (int)259 + ix, (int)(520), (int)20), sfl);


                // The text from GetCurs(Lista) is right-aligned in a small band just above the
                // table header.
                dc.DrawString(GetCurs(Lista),
                fm, sb, new Rectangle(
                (int)40, (int)265 + ix, (int)(497), (int)(14)), sfd);

                // Table header: each column gets a 65-tall caption cell and a 12-tall cell below
                // it with its column index, which runs from 0.
                dc.DrawRectangle(p2t, new Rectangle((int)40, (int)279 + ix, (int)30, (int)65));
                dc.DrawRectangle(p2t, new Rectangle((int)40, (int)344 + ix, (int)30, (int)12));
                dc.DrawString("0",
                fm, sb, new Rectangle((int)40, (int)344 + ix, (int)30, (int)12), sfc);

                dc.DrawString(FacturaExterna("Nr. crt."),
                fmo, sb, new Rectangle((int)40, (int)279 + ix, (int)30, (int)65), sfc);


                dc.DrawRectangle(p2t, new Rectangle((int)70, (int)279 + ix, (int)197, (int)65));
                dc.DrawRectangle(p2t, new Rectangle((int)70, (int)344 + ix, (int)197, (int)12));
                dc.DrawString("1",
                fm, sb, new Rectangle((int)70, (int)344 + ix, (int)197, (int)12), sfc);
                dc.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"),
                fmo, sb, new Rectangle((int)70, (int)279 + ix, (int)197, (int)65), sfc);


                dc.DrawRectangle(p2t, new Rectangle((int)267, (int)279 + ix, (int)30, (int)65));
                dc.DrawRectangle(p2t, new Rectangle((int)267, (int)344 + ix, (int)30, (int)12));
                dc.DrawString("2",
                fm, sb, new Rectangle((int)267, (int)344 + ix, (int)30, (int)12), sfc);
                dc.DrawString(FacturaExterna("U.M."),
                fmo, sb, new Rectangle((int)267, (int)279 + ix, (int)30, (int)65), sfc);


                dc.DrawRectangle(p2t, new Rectangle((int)297, (int)279 + ix, (int)30, (int)65));
                dc.DrawRectangle(p2t, new Rectangle((int)297, (int)344 + ix, (int)30, (int)12));
                dc.DrawString("3",
                fm, sb, new Rectangle((int)297, (int)344 + ix, (int)30, (int)12), sfc);
                dc.DrawString(FacturaExterna("Cant"),
                fmo, sb, new Rectangle((int)297, (int)279 + ix, (int)30, (int)65), sfc);

                // Suppliers whose DFe.TVA is "Neplatitor de TVA" get two 105-wide money columns (4
                // and 5); all others get three 70-wide columns (4 to 6) that add a VAT value
                // column. The item rows and totals below repeat this same split.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    dc.DrawRectangle(p2t, new Rectangle((int)327, (int)279 + ix, (int)105, (int)65));
                    dc.DrawRectangle(p2t, new Rectangle((int)327, (int)344 + ix, (int)105, (int)12));
                    dc.DrawString("4",
                    fm, sb, new Rectangle((int)327, (int)344 + ix, (int)105, (int)12), sfc);
                    dc.DrawString(FacturaExterna("Pret unitar"),
                    fmo, sb, new Rectangle((int)327, (int)279 + ix, (int)105, (int)45), sfc);
                    // The currency code is drawn in the bottom 20 units of each money header; the
                    // caption above uses only the top 45.
                    dc.DrawString("-" + DFe.Mon + "-",
                    fmo, sb, new Rectangle((int)327, (int)324 + ix, (int)105, 20), sfc);
                    dc.DrawRectangle(p2t, new Rectangle((int)432, (int)279 + ix, (int)105, (int)65));
                    dc.DrawRectangle(p2t, new Rectangle((int)432, (int)344 + ix, (int)105, (int)12));
                    dc.DrawString("5",
                    fm, sb, new Rectangle((int)432, (int)344 + ix, (int)105, (int)12), sfc);
                    dc.DrawString(FacturaExterna("Valoarea"),
                    fmo, sb, new Rectangle((int)432, (int)279 + ix, (int)105, (int)45), sfc);
                    dc.DrawString("-" + DFe.Mon + "-",
                    fmo, sb, new Rectangle((int)432, (int)324 + ix, (int)105, 20), sfc);
                }
                else
                {
                    dc.DrawRectangle(p2t, new Rectangle((int)327, (int)279 + ix, (int)70, (int)65));
                    dc.DrawRectangle(p2t, new Rectangle((int)327, (int)344 + ix, (int)70, (int)12));
                    dc.DrawString("4",
                    fm, sb, new Rectangle((int)327, (int)344 + ix, (int)70, (int)12), sfc);
                    dc.DrawString(FacturaExterna("Pret unitar (fara T.V.A.)"),
                    fmo, sb, new Rectangle((int)327, (int)279 + ix, (int)70, (int)45), sfc);
                    dc.DrawString("-" + DFe.Mon + "-",
                    fmo, sb, new Rectangle((int)327, (int)324 + ix, (int)70, 20), sfc);
                    dc.DrawRectangle(p2t, new Rectangle((int)397, (int)279 + ix, (int)70, (int)65));
                    dc.DrawRectangle(p2t, new Rectangle((int)397, (int)344 + ix, (int)70, (int)12));
                    dc.DrawString("5",
                    fm, sb, new Rectangle((int)397, (int)344 + ix, (int)70, (int)12), sfc);
                    dc.DrawString(FacturaExterna("Valoarea"),
                    fmo, sb, new Rectangle((int)397, (int)279 + ix, (int)70, (int)45), sfc);
                    dc.DrawString("-" + DFe.Mon + "-",
                    fmo, sb, new Rectangle((int)397, (int)324 + ix, (int)70, 20), sfc);
                    dc.DrawRectangle(p2t, new Rectangle((int)467, (int)279 + ix, (int)70, (int)65));
                    dc.DrawRectangle(p2t, new Rectangle((int)467, (int)344 + ix, (int)70, (int)12));
                    dc.DrawString("6",
                    fm, sb, new Rectangle((int)467, (int)344 + ix, (int)70, (int)12), sfc);
                    dc.DrawString(FacturaExterna("Valoarea T.V.A."),
                    fmo, sb, new Rectangle((int)467, (int)279 + ix, (int)70, (int)45), sfc);
                    dc.DrawString("-" + DFe.Mon + "-",
                    fmo, sb, new Rectangle((int)467, (int)324 + ix, (int)70, 20), sfc);
                }

                #region Produs
                if (true)
                {

                    // An empty grid 120 tall (y 356 to 476) is drawn first, so the columns reach
                    // the totals row even when there are few items.
                    dc.DrawRectangle(p2t, new Rectangle((int)40, (int)356 + ix, (int)30, (int)120));
                    dc.DrawRectangle(p2t, new Rectangle((int)70, (int)356 + ix, (int)197, (int)120));
                    dc.DrawRectangle(p2t, new Rectangle((int)267, (int)356 + ix, (int)30, (int)120));
                    dc.DrawRectangle(p2t, new Rectangle((int)297, (int)356 + ix, (int)30, (int)120));
                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)327, (int)356 + ix, (int)105, (int)120));
                        dc.DrawRectangle(p2t, new Rectangle((int)432, (int)356 + ix, (int)105, (int)120));
                    }
                    else
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)327, (int)356 + ix, (int)70, (int)120));
                        dc.DrawRectangle(p2t, new Rectangle((int)397, (int)356 + ix, (int)70, (int)120));
                        dc.DrawRectangle(p2t, new Rectangle((int)467, (int)356 + ix, (int)70, (int)120));
                    }
                }

                // y counts item rows in 20-unit lines. allZero stays true only while every row
                // shows "INCLUS" as its VAT text.
                int y = 0;
                bool allZero = true;

                // The last two entries of Lista are not item rows; the last one holds the totals
                // read further below.
                for (int i = 0; i < Lista.Count - 2; i++)
                {
                    // The row height in lines is the larger of the wrapped product text, measured
                    // by NumarRanduri at width 194, and the VAT text at width 70. A product
                    // needing 3 lines gives de 3, a 60-unit row, and the next row starts 60 lower.
                    int de = Math.Max(NumarRanduri(dc, fm, GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(),
                    ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), 194, 20),
                        NumarRanduri(dc, fmoe, ((ArrayList)Lista[i])[6].ToString(), 70, 20));
                    dc.DrawRectangle(p2t, new Rectangle((int)40, (int)356 + 20 * y + ix, (int)30, (int)(20 * de)));
                    dc.DrawRectangle(p2t, new Rectangle((int)70, (int)356 + 20 * y + ix, (int)197, (int)(20 * de)));
                    dc.DrawRectangle(p2t, new Rectangle((int)267, (int)356 + 20 * y + ix, (int)30, (int)(20 * de)));
                    dc.DrawRectangle(p2t, new Rectangle((int)297, (int)356 + 20 * y + ix, (int)30, (int)(20 * de)));
                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)327, (int)356 + 20 * y + ix, (int)105, (int)(20 * de)));
                        dc.DrawRectangle(p2t, new Rectangle((int)432, (int)356 + 20 * y + ix, (int)105, (int)(20 * de)));
                    }
                    else
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)327, (int)356 + 20 * y + ix, (int)70, (int)(20 * de)));
                        dc.DrawRectangle(p2t, new Rectangle((int)397, (int)356 + 20 * y + ix, (int)70, (int)(20 * de)));
                        dc.DrawRectangle(p2t, new Rectangle((int)467, (int)356 + 20 * y + ix, (int)70, (int)(20 * de)));
                    }
                    // Column 0 shows entry 0 of the row, centred; the product text from GetProdus
                    // goes in the 194-wide column, inset by 3 units from the cell edge.
                    dc.DrawString(((ArrayList)Lista[i])[0].ToString(), fmores, sb, new Rectangle((int)40, (int)356 + 20 * y + ix, (int)30, (int)(20 * de)), sfc);
                    dc.DrawString(
                        GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(),
                        ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(),
                        ((ArrayList)Lista[i])[6].ToString()), fm, sb, new Rectangle((int)73, (int)356 + 20 * y + ix, (int)194, (int)(20 * de)), sfds);

                    dc.DrawString(((ArrayList)Lista[i])[2].ToString(),
                    fmores, sb, new Rectangle((int)267, (int)356 + 20 * y + ix, (int)30, (int)(20 * de)), sfc);
                    // Quantity strings of 5 or more characters switch to the 6pt font to fit the
                    // 30-wide column.
                    if (((ArrayList)Lista[i])[3].ToString().Length >= 5)
                        dc.DrawString(((ArrayList)Lista[i])[3].ToString(),
                        fms, sb, new Rectangle((int)297, (int)356 + 20 * y + ix, (int)30, (int)(20 * de)), sfc);
                    else
                        dc.DrawString(((ArrayList)Lista[i])[3].ToString(),
                        fmores, sb, new Rectangle((int)297, (int)356 + 20 * y + ix, (int)30, (int)(20 * de)), sfc);

                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        dc.DrawString(((ArrayList)Lista[i])[4].ToString(),
                        fmoe, sb, new Rectangle((int)327, (int)356 + 20 * y + ix, (int)105, (int)(20 * de)), sfc);
                        dc.DrawString(((ArrayList)Lista[i])[5].ToString(),
                        fmoe, sb, new Rectangle((int)432, (int)356 + 20 * y + ix, (int)105, (int)(20 * de)), sfc);
                    }
                    else
                    {
                        // A row whose VAT text is "INCLUS" in any case shows "-" as its unit
                        // price. Any other row prints its price and clears allZero.
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            dc.DrawString("-", fmoe, sb, new Rectangle((int)327, (int)356 + 20 * y + ix, (int)70, (int)(20 * de)), sfc);
                        else { dc.DrawString(((ArrayList)Lista[i])[4].ToString(), fmoe, sb, new Rectangle((int)327, (int)356 + 20 * y + ix, (int)70, (int)(20 * de)), sfc); allZero = false; }
                        dc.DrawString(((ArrayList)Lista[i])[5].ToString(),
                        fmoe, sb, new Rectangle((int)397, (int)356 + 20 * y + ix, (int)70, (int)(20 * de)), sfc);
                        dc.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()),
                        fmoe, sb, new Rectangle((int)467, (int)356 + 20 * y + ix, (int)70, (int)(20 * de)), sfc);
                    }
                    // Advances the line cursor by this row's height, so y ends as the total number
                    // of lines used by all rows.
                    y += de;

                }
                #endregion

                // The observation text goes into the space left under the rows, bottom-aligned,
                // with height 20 * (6 - y) lines of the 6-line area. Titles containing PROFORMA
                // use Obs3P, titles containing AVIZ use Obs3A, and all others use ObsSub.
                if (DFe.ObservatiiFactura == "1")
                {
                    if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
                        dc.DrawString(
                            DFe.Obs3P,
                            fmo, sb, new Rectangle((int)70, (int)356 + 20 * y + ix, (int)197, (int)(20 * (6 - y))), sfs);
                    else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                        dc.DrawString(
                         DFe.Obs3A,
                         fmo, sb, new Rectangle((int)70, (int)356 + 20 * y + ix, (int)197, (int)(20 * (6 - y))), sfs);
                    else
                        dc.DrawString(
                            DFe.ObsSub,
                            fmo, sb, new Rectangle((int)70, (int)356 + 20 * y + ix, (int)197, (int)(20 * (6 - y))), sfs);
                }

                // Bottom-left line naming the delivery person, shown only when UserL is not blank
                // and DFe.PersL is not "0". The label is translated when Ex1 has entries,
                // otherwise DFe.PersL itself serves as the label.
                string pep = "";
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                {
                    if (Ex1.Count > 0)
                        pep += FacturaExterna("Persoana livrare : ") + UserL;
                    else
                        pep += DFe.PersL + " : " + UserL;
                }

                if (DFe.SdP.ToString() == "DA")
                    pep += FacturaExterna("\n                             Semnatura de primire : ..........");

                dc.DrawString(pep,
                fm, sb, new Rectangle((int)40, (int)518 + ix, (int)(520), (30)), sfl);

                if (DFe.DP == "0")
                    if (DFe.StampSemn == "DA")
                        dc.DrawString(FacturaExterna("Stampila si semnatura"),
                        fmores, sb, new Rectangle((int)40, (int)535 + ix, (int)(220), (int)20), sfl);

                // A NrZileSc of -1 suppresses the due date line; any other value prints DFc.DP
                // right-aligned at the bottom.
                if (DFe.NrZileSc != -1)
                {

                    dc.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(),
                    fm, sb, new Rectangle((int)(20), (int)518 + ix, (int)(520), (int)20), sfd);
                }

                if (DFe.ModPl == "1")
                {
                    if (DFc.MP.ToString() != "")
                        dc.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(),
                    fm, sb, new Rectangle((int)(20), (int)518 + ix + 10, (int)(520), (int)20), sfd);
                }

                // Totals row at y 476. The value total is entry 5 of the last Lista entry, and the
                // VAT total is entry 6. When DFe.DP is not "0", a 40-tall block is drawn instead,
                // with DFe.DPText and the delegate name and act lines.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (DFe.DP == "0")
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)432, (int)476 + ix, (int)105, (int)20));

                        dc.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(),
                        fmores, sb, new Rectangle((int)432, (int)476 + ix, (int)105, (int)20), sfc);

                        dc.DrawString(FacturaExterna("TOTAL"),
                        fmores, sb, new Rectangle((int)43, (int)476 + ix, (int)392, (int)20), sfds);

                        dc.DrawRectangle(p2t, new Rectangle((int)40, (int)476 + ix, (int)392, (int)20));
                    }
                    else
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)432, (int)476 + ix, (int)105, (int)40));

                        dc.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(),
                        fmores, sb, new Rectangle((int)432, (int)476 + ix, (int)105, (int)40), sfc);

                        dc.DrawRectangle(p2t, new Rectangle((int)40, (int)279 + ix, (int)497, (int)237));
                        dc.DrawRectangle(p2t, new Rectangle((int)40, (int)476 + ix, (int)100, (int)40));
                        dc.DrawString(FacturaExterna(DFe.DPText),
                       fm, sb, new Rectangle((int)40, (int)476 + ix, (int)100, (int)40), sfl);

                        dc.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(),
                        fm, sb, new Rectangle((int)143, (int)476 + ix, (int)260, (int)10), sfl);

                        dc.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna(FacturaExterna("\nSemnatura : ")),
                        fm, sb, new Rectangle((int)143, (int)476 + ix + 10, (int)260, (int)25), sfl);
                    }
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)40, (int)476 + ix, (int)357, (int)20));

                        dc.DrawString(FacturaExterna("TOTAL"),
                        fmores, sb, new Rectangle((int)43, (int)476 + ix, (int)392, (int)20), sfds);

                        dc.DrawRectangle(p2t, new Rectangle((int)397, (int)476 + ix, (int)70, (int)20));

                        dc.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(),
                        fmores, sb, new Rectangle((int)397, (int)476 + ix, (int)70, (int)20), sfc);
                        dc.DrawRectangle(p2t, new Rectangle((int)467, (int)476 + ix, (int)70, (int)20));
                        // The VAT total prints as "Inclus" only when every row was INCLUS and the
                        // total, stripped of commas and dots, is exactly "0". "0" qualifies, while
                        // "0,00" becomes "000" and prints as is.
                        if (allZero && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                            dc.DrawString(FacturaExterna("Inclus"),
                            fmores, sb, new Rectangle((int)467, (int)476 + ix, (int)70, (int)20), sfc);
                        else
                            dc.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(),
                                fmores, sb, new Rectangle((int)467, (int)476 + ix, (int)70, (int)20), sfc);
                    }
                    else
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)397, (int)476 + ix, (int)70, (int)20));

                        dc.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(),
                        fmores, sb, new Rectangle((int)397, (int)476 + ix, (int)70, (int)20), sfc);
                        dc.DrawRectangle(p2t, new Rectangle((int)467, (int)476 + ix, (int)70, (int)20));
                        if (allZero && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                            dc.DrawString(FacturaExterna("Inclus"),
                            fmores, sb, new Rectangle((int)467, (int)476 + ix, (int)70, (int)20), sfc);
                        else
                            dc.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(),
                                fmores, sb, new Rectangle((int)467, (int)476 + ix, (int)70, (int)20), sfc);
                        dc.DrawRectangle(p2t, new Rectangle((int)40, (int)476 + ix, (int)100, (int)40));
                        dc.DrawString(FacturaExterna(DFe.DPText),
                        fm, sb, new Rectangle((int)40, (int)476 + ix, (int)100, (int)40), sfl);

                        dc.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(),
                        fm, sb, new Rectangle((int)143, (int)476 + ix, (int)260, (int)10), sfl);

                        dc.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "),
                        fm, sb, new Rectangle((int)143, (int)476 + ix + 10, (int)260, (int)25), sfl);
                    }
                }

                // The grand total comes from entry 2 of the last Lista entry, parsed with the
                // current culture. If parsing fails and the text holds a space after its first
                // character, only the part before the first space is parsed, so "1234,50 RON"
                // tries "1234,50". If both attempts fail, sfin stays 0.
                decimal sfin = 0;
                try
                {
                    sfin = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString());
                }
                catch { if (((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ') > 0) { try { sfin = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' '))); } catch { } } }
                Criptare enc = new Criptare();

                // Only VAT payers get the "TOTAL GENERAL" row at y 496, with the grand total as
                // returned by transf. Suppliers that do not pay VAT show just the value total
                // above.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)40, (int)496 + ix, (int)357, (int)20));

                        dc.DrawString(FacturaExterna("TOTAL GENERAL"),
                        fmos, sb, new Rectangle((int)40, (int)496 + ix, (int)357, (int)(20)), sfc);
                        dc.DrawRectangle(p2t, new Rectangle((int)397, (int)496 + ix, (int)140, (int)20));
                        dc.DrawString(enc.transf(sfin),
                         fmos, sb, new Rectangle((int)397, (int)496 + ix, (int)140, (int)(20)), sfc);
                    }
                    else
                    {
                        dc.DrawRectangle(p2t, new Rectangle((int)40, (int)476 + ix, (int)357, (int)40));
                        dc.DrawRectangle(p2t, new Rectangle((int)397, (int)496 + ix, (int)140, (int)20));
                        dc.DrawString(enc.transf(sfin),
                         fmos, sb, new Rectangle((int)397, (int)496 + ix, (int)140, (int)(20)), sfc);
                    }
                }

                // Heavy frame for the receipt panel, 200 wide, immediately right of the invoice
                // frame at x 577.
                dc.DrawRectangle(p1t, new Rectangle((int)(40 + 537), (int)(30 + ix), (int)(200), (int)524));

                if (DFe.PrintCol == "1")
                {
                    int culori = (Culoare % 3) + 1;
                    dc.DrawString("Ex " + culori.ToString(), fm, sb, new Rectangle(577, 15 + ix, 70, 15), sfds);
                }

                // Receipt header lines run vertically. Each one sits in a narrow column whose x
                // steps left from 755 (755, 741, 727, 713), so successive lines read as stacked
                // rows when the page is turned.
                dc.DrawString("Unitatea : " + DFe.NumeFirma,
                 fmo, sb, new Rectangle((int)(40 + 537 + 205 - 27), (int)(80 - 30 + ix), (int)(14), (int)(300)), vnl);
                dc.DrawString("C.I.F. : " + DFe.Cod + " Nr Reg : " + DFe.Reg,
                 fmoe, sb, new Rectangle((int)(40 + 537 + 205 - 41), (int)(80 - 30 + ix), (int)(14), (int)(300)), vnl);
                dc.DrawString("Sediul : " + DFe.Sediul + " " + DFe.Judet,
                  fmoe, sb, new Rectangle((int)(40 + 537 + 205 - 55), (int)(80 - 30 + ix), (int)(14), (int)(500)), vnl);
                dc.DrawString("Capital Social : " + DFe.Capital,
                  fmoe, sb, new Rectangle((int)(40 + 537 + 205 - 69), (int)(80 - 30 + ix), (int)(14), (int)(300)), vnl);
                // Receipt number uses SerieChit and NumarChit padded to DFe.NrC like the invoice
                // number; the date under it comes from DataC, not DataF.
                dc.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'),
                fmr, sb, new Rectangle((int)(40 + 537 + 205 - 82), (int)(80 - 30 + ix), (int)(20), (int)(484)), vn);
                dc.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"),
               fmoe, sb, new Rectangle((int)(40 + 537 + 205 - 101 - 1), (int)(80 - 30 + ix), (int)(20), (int)(484)), vn);

                try
                {
                    // Splits the "received from" text into two vertical lines. Words go on the
                    // first line while the first line, the new word and the overflow text together
                    // measure at most 480 wide; otherwise the word goes to the overflow line t3.
                    // Since t3 is part of the measurement, the test grows once any word has
                    // overflowed.
                    string t1 = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet;
                    string[] tsp = t1.Split(' ');
                    string t2 = tsp[0];
                    string t3 = "";

                    for (int i = 1; i < tsp.Length; i++)
                    {
                        if (dc.MeasureString(t2 + " " + tsp[i] + t3,
                        fmor).Width > 480)
                            t3 += " " + tsp[i];
                        else
                            t2 += " " + tsp[i];

                    }
                    // A single line goes in the column at x 646. With an overflow, the first line
                    // moves to x 663 and the overflow takes x 646, which keeps the amount lines
                    // below at fixed positions.
                    if (t3 == "")
                    {
                        dc.DrawString(t2,
                       fmor, sb, new Rectangle((int)(40 + 537 + 205 - 136), (int)(80 - 30 + ix), (int)(17), (int)(484)), vnl);
                    }
                    else
                    {
                        dc.DrawString(t2,
                        fmor, sb, new Rectangle((int)(40 + 537 + 204 - 118), (int)(80 - 30 + ix), (int)(17), (int)(484)), vnl);
                        dc.DrawString(t3,
                        fmor, sb, new Rectangle((int)(40 + 537 + 205 - 136), (int)(80 - 30 + ix), (int)(17), (int)(484)), vnl);
                    }
                }
                catch { }
                // The amount sentence combines the text from transf, the currency and TransfSuma's
                // text. Above 65 characters it breaks at the last space at or before index 65, and
                // the space itself is dropped. A 90-character sentence with a space at index 58
                // splits into characters 0 to 57 and 59 to 89.
                string finp = "suma de : " + enc.transf(sfin) + " " + DFe.Mon + " " + TransfSuma(sfin, DFe.Mon);
                if (finp.Length > 65)
                {
                    int poz = 65;
                    // If no space is found between indexes 65 and 1, poz stays 65, and the
                    // character at index 65 is dropped by the split.
                    for (int j = 65; j > 0; j--)
                        if (finp[j] == ' ')
                        {
                            poz = j;
                            break;
                        }
                    // The long form uses three columns (x 629, 612, 595) for the two amount parts
                    // and the invoice reference; the short form below uses two (629 and 612).
                    dc.DrawString(finp.Substring(0, poz),
                    fmor, sb, new Rectangle((int)(40 + 537 + 204 - 152), (int)(80 - 30 + ix), (int)(17), (int)(484)), vnl);
                    dc.DrawString(finp.Substring(poz + 1, finp.Length - poz - 1),
                    fmor, sb, new Rectangle((int)(40 + 537 + 204 - 169), (int)(80 - 30 + ix), (int)(17), (int)(484)), vnl);
                    dc.DrawString("reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0'),
                   fmor, sb, new Rectangle((int)(40 + 537 + 204 - 186), (int)(80 - 30 + ix), (int)(17), (int)(484)), vnl);
                }
                else
                {
                    dc.DrawString(finp,
                    fmor, sb, new Rectangle((int)(40 + 537 + 204 - 152), (int)(80 - 30 + ix), (int)(17), (int)(484)), vnl);
                    dc.DrawString("reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0'),
                   fmor, sb, new Rectangle((int)(40 + 537 + 204 - 169), (int)(80 - 30 + ix), (int)(17), (int)(484)), vnl);
                }

                // Repeats the delivery person on the receipt under the same condition as on the
                // invoice, but always labelled with DFe.PersL.
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                {

                    dc.DrawString(DFe.PersL + " : " + UserL,
                fmores, sb, new Rectangle((int)(600 - 25), (int)(80 - 30 + ix), (int)(25), (int)(484)), vnl);

                }

                // The stamp caption shares the delivery person's column but uses vnd, so it is
                // anchored at the far end of the 484-long box instead of the start.
                if (DFe.StampSemn == "DA")
                    dc.DrawString("Stampila si semnatura",
                        fmores, sb, new Rectangle((int)(600 - 25), (int)(80 - 30 + ix), (int)(25), (int)(484)), vnd);

                // The barcode is drawn only when CB.PC is 1 after CB.Load(2). Its offset, 0 or
                // 554, matches ix for the copy being drawn.
                CB.Load(2);
                if (CB.PC == 1)
                {
                    if (zz == 0)
                        PrinteazaCodDeBareFactura(dc, enc.transf(sfin), 0);
                    else
                        PrinteazaCodDeBareFactura(dc, enc.transf(sfin), 554);
                }
            }
        }


        #endregion

    }
}
