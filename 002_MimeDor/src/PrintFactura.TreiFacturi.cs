/*
 * Draws one printed page that holds three stacked copies of an invoice-style document, each placed
 * 375 units below the one before. Each copy takes the same path: optional logo and stamp images
 * from a File folder, a frame, supplier and buyer blocks, title and number fields, the item table,
 * observations, footer lines, totals and an optional barcode. All data comes from class state:
 * supplier settings in DFe, buyer data in DFc, item rows in Lista, and the series, number and date
 * fields. The layout branches on whether the supplier pays VAT (DFe.TVA) and whether the last
 * Lista row has a nonzero discount (De), and every branch's columns end at x 750. Vertical
 * position is carried by the offset w, which is reduced by 75, 37 and 60 in stages so that later
 * blocks can keep fixed page coordinates.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows;


using Newtonsoft.Json;
using SharpCompress.Common;
using static btnQuadatixOnline.RapoarteFacturaOnline;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// PrintPage handler that fills a single page with all three copies; nothing here sets
        /// HasMorePages, so one page is produced per call.
        /// </summary>
        private void Print3_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            // Font roles: f (9pt) for body text and labels, mic (7pt) for small notes and long
            // quantities, fb and fb8 (bold) for values and column headers, f8 (8pt) for the
            // address blocks and amounts, and g (12pt bold Times) for the document title.
            Font f = new Font("Arial", 9);
            Font mic = new Font("Arial", 7);
            Font fb = new Font("Arial", 9, FontStyle.Bold);
            Font fb8 = new Font("Arial", 8, FontStyle.Bold);
            Font f8 = new Font("Arial", 8);
            Font g = new Font("Times New Roman", 12, FontStyle.Bold);
            System.Drawing.Graphics graphics = e.Graphics;

            // AdaugaXML is called once per page, before the copy loop, so it runs one time even
            // though three copies are drawn.
            AdaugaXML(null);

            SolidBrush sb = new SolidBrush(Color.Black);
            // When DFe.Accize is "1", the discount column header, the item discounts and the
            // discount total are drawn with this gray brush instead of black.
            SolidBrush sbAcc = new SolidBrush(Color.Black); if (DFe.Accize == "1") sbAcc = new SolidBrush(Color.Gray);
            Pen p1 = new Pen(sb, 1);
            Pen p2 = new Pen(sb, 2);

            // Naming pattern of the formats: ali is left/top, alis is right/top, alim is
            // left/middle, alims is centered both ways, alii is left/bottom and alisi is
            // right/middle. All of them trim with an ellipsis and use LineLimit, so only whole
            // lines that fit in the rectangle are drawn.
            StringFormat ali = new StringFormat();
            ali.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            ali.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            ali.Alignment = System.Drawing.StringAlignment.Near;
            ali.LineAlignment = System.Drawing.StringAlignment.Near;
            StringFormat alis = new StringFormat();
            alis.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            alis.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            alis.Alignment = System.Drawing.StringAlignment.Far;
            alis.LineAlignment = System.Drawing.StringAlignment.Near;
            StringFormat alim = new StringFormat();
            alim.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            alim.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            alim.Alignment = System.Drawing.StringAlignment.Near;
            alim.LineAlignment = System.Drawing.StringAlignment.Center;
            StringFormat alims = new StringFormat();
            alims.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            alims.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            alims.Alignment = System.Drawing.StringAlignment.Center;
            alims.LineAlignment = System.Drawing.StringAlignment.Center;
            // The aliv family lays text out with DirectionVertical, in three horizontal
            // alignments.
            StringFormat aliv = new StringFormat();
            aliv.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            aliv.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            aliv.Alignment = System.Drawing.StringAlignment.Near;
            aliv.LineAlignment = System.Drawing.StringAlignment.Center;
            StringFormat alivs = new StringFormat();
            alivs.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            alivs.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            alivs.Alignment = System.Drawing.StringAlignment.Center;
            alivs.LineAlignment = System.Drawing.StringAlignment.Center;
            StringFormat alivss = new StringFormat();
            alivss.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            alivss.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            alivss.Alignment = System.Drawing.StringAlignment.Far;
            alivss.LineAlignment = System.Drawing.StringAlignment.Center;
            StringFormat alii = new StringFormat();
            alii.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            alii.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            alii.Alignment = System.Drawing.StringAlignment.Near;
            alii.LineAlignment = System.Drawing.StringAlignment.Far;
            StringFormat alisi = new StringFormat();
            alisi.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            alisi.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            alisi.Alignment = System.Drawing.StringAlignment.Far;
            alisi.LineAlignment = System.Drawing.StringAlignment.Center;

            // De is the discount total taken from column 11 of the last Lista row. If the whole
            // string does not parse and it has a space after the first character, only the part
            // before the first space is parsed, so "15 RON" gives 15. Any other failure, including
            // an empty Lista where the index itself throws, leaves De at 0. A nonzero De switches
            // every table section to the layout that has a discount column.
            decimal De = 0;
            try
            { De = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString()); }
            catch { try { if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0) { try { De = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' '))); } catch { } } } catch { } }
            // dd is the grand total, read from column 2 of the last Lista row with the same
            // space-prefix fallback. It is formatted through ciph.transf for the totals box and
            // the barcode.
            decimal dd = 0;
            try
            { dd = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString()); }
            catch { try { if (((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ') > 0) dd = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' '))); } catch { } }

            // j selects the copy: j=0 draws at offset 0, j=1 at 375 and j=2 at 750. With a
            // 350-high frame starting at 30, this leaves a 25-unit gap between copies.
            for (int j = 0; j < 3; j++)
            {
                int w = 0;
                if (j == 1)
                {
                    w = 375;
                }
                else if (j == 2)
                {
                    w = 750;
                }

                // imaginea
                bool okI = false;
                // Any exception while reading conect.txt or loading either image is swallowed, so
                // the copy still prints without the images. If the failure comes after the logo
                // was drawn, okI is already true.
                try
                {
                    // The base folder starts as the current directory. If conect.txt exists, its
                    // first line with "date.mid" removed becomes the folder instead, so a line
                    // "D:\data\date.mid" makes files load from "D:\data\File/...".
                    string path = Directory.GetCurrentDirectory() + @"/";
                    if (File.Exists(path + @"\conect.txt")) { StreamReader objReader = new StreamReader(path + @"\conect.txt"); string faraProp = objReader.ReadLine(); if (faraProp != null) { path = faraProp.Replace("date.mid", ""); } objReader.Close(); }

                    // The logo file is named by DFe.Sigla inside the File folder.
                    if (File.Exists(path + @"File/" + DFe.Sigla))
                    {
                        Image im = Image.FromFile(path + @"File/" + DFe.Sigla);
                        // The width is capped at 160 first, then the height at 140, keeping the
                        // aspect ratio with integer division. For example, 400x300 becomes
                        // 160x120, which is not reduced again, and 100x280 keeps its width and
                        // becomes 50x140.
                        if (im.Width > 160)
                        {
                            im = im.GetThumbnailImage(160, 160 * im.Height / im.Width, new Image.GetThumbnailImageAbort(Err), new IntPtr());
                        }
                        if (im.Height > 140)
                        {
                            im = im.GetThumbnailImage(140 * im.Width / im.Height, 140, new Image.GetThumbnailImageAbort(Err), new IntPtr());
                        }
                        // The logo is centered in a 161x141 box at x 305, y 20+w. A 160x120 image
                        // is drawn at (305, 30+w).
                        graphics.DrawImage(im, new Rectangle(305 + (161 - im.Width) / 2, (20 + w) + (141 - im.Height) / 2, im.Width, im.Height));
                        // okI narrows the supplier text block later so that it does not run under
                        // the logo.
                        okI = true;
                    }

                    //imagine stampila & semnatura
                    if (File.Exists(path + @"File/st_" + DFe.IdFirma + ".jpg"))
                    {
                        // The stamp and signature image st_<IdFirma>.jpg is drawn at its native
                        // size at (40, 299+w), and only when PrintStA4 is "0" or "1".
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")//doar st+s


                        {
                            Image ss = Image.FromFile(path + @"File/st_" + DFe.IdFirma + ".jpg");
                            graphics.DrawImage(ss, 40, 299 + w, ss.Width, ss.Height);
                        }

                    }
                }
                catch { }

                // With PrintCol "1", each copy gets an "Ex 1".."Ex 3" label and a 2-wide frame in
                // blue, red or green. Otherwise the frame is black. In both cases the frame is
                // 750x350 from (20, 30+w).
                if (DFe.PrintCol == "1")
                {
                    graphics.DrawString("Ex " + (j + 1).ToString(), mic, sb, new Rectangle(20, 15 + w, 70, 15), alim);
                    SolidBrush rosu = new SolidBrush(Color.Black);
                    if (j == 0) rosu = new SolidBrush(Color.Blue);
                    else if (j == 1) rosu = new SolidBrush(Color.Red);
                    else if (j == 2) rosu = new SolidBrush(Color.Green);
                    Pen p = new Pen(rosu, 2);
                    graphics.DrawRectangle(p, new Rectangle(20, 30 + w, 750, 350));
                }
                else graphics.DrawRectangle(p2, new Rectangle(20, 30 + w, 750, 350));

                // ObsSub "A" draws a large gray watermark across the middle of the copy. Fixed
                // labels throughout pass through FacturaExterna before they are drawn.
                if (DFc.ObsSub == "A")
                {
                    Font font = new Font("Times New Roman", 40, FontStyle.Bold);
                    SolidBrush ban = new SolidBrush(Color.Gray);
                    graphics.DrawString(FacturaExterna("A N U L A T"), font, ban, new Rectangle(60, 200 + w, 700, 80), alims);
                }
                // The text returned by AfiseazaCont goes between the Judet line and the Capital
                // Social line of the supplier block.
                string S = AfiseazaCont();
                string s1 = FacturaExterna("Furnizor : ") + DFe.NumeFirma + FacturaExterna("\nC.I.F. : ") + DFe.Cod + FacturaExterna("\nNr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("\nJudet : ") + DFe.Judet + S + FacturaExterna("\nCapital Social : ") + DFe.Capital;
                // With a logo, the supplier block is 263 wide and ends at x 303, just left of the
                // logo at 305. Without a logo it widens to 400 but is limited to 243 high.
                if (okI) graphics.DrawString(s1, f8, sb, new Rectangle(40, 36 + w, 263, 262), ali);
                else graphics.DrawString(s1, f8, sb, new Rectangle(40, 36 + w, 400, 243), ali);
                s1 = FacturaExterna("Cumparator : ") + DFc.NumeFirma;
                // DFe.P equal to "PJ" labels the buyer's DFc.Cod and DFc.Reg as CIF and
                // trade-register number. Any other value labels the same two fields as CNP and
                // identity card.
                if (DFe.P == "PJ")
                {
                    s1 = s1 + FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("\nNr ord reg com : ") + DFc.Reg;
                }
                else
                {
                    s1 = s1 + FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("\nC.I. : ") + DFc.Reg;
                }
                // The bank name also goes through FacturaExterna, and DFc.Obs3 is added as the
                // last line of the buyer block.
                s1 = s1 + FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("\nJudet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);
                // The buyer block starts at x 493 and is 263 wide, so it ends at 756, inside the
                // frame's right edge at 770.
                graphics.DrawString(s1, f8, sb, new Rectangle(493, 36 + w, 263, 230), ali);
                graphics.DrawString(FacturaExterna(DFe.Titlu), g, sb, new Rectangle(40, 129 + w, 697, 30), alims);

                // The series, number and date labels are left-aligned from x 280. Their values are
                // drawn right-aligned in boxes that end at 490, so label and value share each
                // 17-high line.
                graphics.DrawString(FacturaExterna("SERIA :"), f, sb, new Rectangle(280, 152 + w, 300, 17), ali);
                // The number label is chosen by an exact match on the aviz title, then by any
                // title that contains "FACTURA" in any case, and otherwise falls back to the plain
                // "NR." label.
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII") graphics.DrawString(FacturaExterna("NR. AVIZ : "), f, sb, new Rectangle(280, 167 + w, 300, 17), ali);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0) graphics.DrawString(FacturaExterna("NR. FACTURII : "), f, sb, new Rectangle(280, 167 + w, 300, 17), ali);
                else graphics.DrawString(FacturaExterna("NR. : "), f, sb, new Rectangle(280, 167 + w, 300, 17), ali);
                graphics.DrawString(FacturaExterna("DATA (zi/luna/an) : "), f, sb, new Rectangle(280, 182 + w, 300, 17), ali);
                // The labels are always printed. The series, number and date values are printed
                // only when Lista has at least one row.
                if (Lista.Count != 0)
                {
                    graphics.DrawString(SerieFac, fb, sb, new Rectangle(260, 152 + w, 230, 17), alis);
                    // NumarFac is left-padded with zeros to DFe.NrC characters, so "45" with NrC 5
                    // prints "00045". A number already that long or longer is printed unchanged.
                    graphics.DrawString(NumarFac.PadLeft(DFe.NrC, '0'), fb, sb, new Rectangle(260, 167 + w, 230, 17), alis);
                    // When OraFacturii is "DA", the time is drawn to the right of the date box,
                    // starting at x 490.
                    if (DFe.OraFacturii == "DA") graphics.DrawString(DataF.ToString("   HH:mm:ss"), fb, sb, new Rectangle(490, 182 + w, 230, 17), ali);
                    graphics.DrawString(DataF.ToString("dd - MM - yyyy"), fb, sb, new Rectangle(260, 182 + w, 230, 17), alis);
                }
                // The VAT-rate line and the exchange-rate line share the row at y 190. The first
                // is left-aligned in 520 units and the second right-aligned across 710.
                graphics.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare), fb, sb, new Rectangle(40, 190 + w, 520, 20), ali);
                graphics.DrawString(GetCurs(Lista), mic, sb, new Rectangle(40, 190 + w, 710, 14), alis);
                // After this shift the table header's top, 279+w, sits 204 below the copy's
                // offset.
                w -= 75;
                // Only VAT payers get the outer 710x140 box around the table area. For non-payers
                // the branch is empty and no box is drawn.
                if (DFe.TVA == "Neplatitor de TVA")
                {

                }
                else
                {
                    graphics.DrawRectangle(p1, new Rectangle(40, 279 + w, 710, 140));
                }
                // The first four columns are the same in every layout: Nr. crt. 30 wide at x 40,
                // description 283 at 70, U.M. 50 at 353 and quantity 50 at 403. The remaining
                // columns start at 453 and depend on DFe.TVA and De.
                graphics.DrawRectangle(p1, new Rectangle(40, 279 + w, 30, 40));
                graphics.DrawString(FacturaExterna("Nr. crt."), fb8, sb, new Rectangle(40, 279 + w, 30, 40), alims);
                graphics.DrawRectangle(p1, new Rectangle(70, 279 + w, 283, 40));
                graphics.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), fb8, sb, new Rectangle(70, 279 + w, 283, 40), alims);
                graphics.DrawRectangle(p1, new Rectangle(353, 279 + w, 50, 40));
                graphics.DrawString(FacturaExterna("U.M."), fb8, sb, new Rectangle(353, 279 + w, 50, 40), alims);
                graphics.DrawRectangle(p1, new Rectangle(403, 279 + w, 50, 40));
                graphics.DrawString(FacturaExterna("Cant"), fb8, sb, new Rectangle(403, 279 + w, 50, 40), alims);
                // Non-payer header: with a discount it has unit price, value and discount columns
                // of 100, 100 and 97; without one, unit price and value of 148 and 149. Each
                // header has the currency DFe.Mon between dashes 20 units lower.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (De != 0)
                    {
                        graphics.DrawRectangle(p1, new Rectangle(453, 279 + w, 100, 40));
                        graphics.DrawString(FacturaExterna("Pret unitar"), fb8, sb, new Rectangle(453, 279 + w, 100, 25), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(453, 279 + w + 20, 100, 20), alims);
                        graphics.DrawRectangle(p1, new Rectangle(553, 279 + w, 100, 40));
                        graphics.DrawString(FacturaExterna("Valoarea"), fb8, sb, new Rectangle(553, 279 + w, 100, 25), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(553, 279 + w + 20, 100, 20), alims);
                        graphics.DrawRectangle(p1, new Rectangle(653, 279 + w, 97, 40));
                        graphics.DrawString(FacturaExterna("Discount"), fb8, sbAcc, new Rectangle(653, 279 + w, 97, 25), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sbAcc, new Rectangle(653, 279 + w + 20, 97, 20), alims);
                    }
                    else
                    {
                        graphics.DrawRectangle(p1, new Rectangle(453, 279 + w, 148, 40));
                        graphics.DrawString(FacturaExterna("Pret unitar"), fb8, sb, new Rectangle(453, 279 + w, 148, 25), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(453, 279 + w + 20, 148, 20), alims);
                        graphics.DrawRectangle(p1, new Rectangle(601, 279 + w, 149, 40));
                        graphics.DrawString(FacturaExterna("Valoarea"), fb8, sb, new Rectangle(601, 279 + w, 149, 25), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(601, 279 + w + 20, 149, 20), alims);
                    }
                }
                else
                {
                    // VAT-payer header: with a discount it has 85, 80, 80 and 52 (price, value,
                    // VAT, discount); without one, 100, 100 and 97 (price, value, VAT). For
                    // example, 453+85+80+80+52 = 750.
                    if (De != 0)
                    {
                        // The two header lines overlap by 4 units because the second starts 11
                        // below the first in 15-high boxes. This keeps the pair within the 20
                        // units above the currency line.
                        graphics.DrawRectangle(p1, new Rectangle(453, 279 + w, 85, 40));
                        graphics.DrawString(FacturaExterna("Pret unitar"), fb8, sb, new Rectangle(453, 279 + w, 85, 15), alims);
                        graphics.DrawString(FacturaExterna("(fara T.V.A.)"), fb8, sb, new Rectangle(453, 279 + w + 11, 85, 15), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(453, 279 + w + 20, 85, 20), alims);
                        graphics.DrawRectangle(p1, new Rectangle(538, 279 + w, 80, 40));
                        graphics.DrawString(FacturaExterna("Valoarea"), fb8, sb, new Rectangle(538, 279 + w, 80, 20), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(538, 279 + w + 20, 80, 20), alims);
                        graphics.DrawRectangle(p1, new Rectangle(618, 279 + w, 80, 40));
                        graphics.DrawString(FacturaExterna("Valoarea T.V.A."), fb8, sb, new Rectangle(618, 279 + w, 80, 20), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(618, 279 + w + 20, 80, 20), alims);
                        graphics.DrawRectangle(p1, new Rectangle(698, 279 + w, 52, 40));
                        graphics.DrawString(FacturaExterna("Dis count"), fb8, sbAcc, new Rectangle(698, 279 + w, 52, 20), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sbAcc, new Rectangle(698, 279 + w + 20, 52, 20), alims);
                    }
                    else
                    {
                        graphics.DrawRectangle(p1, new Rectangle(453, 279 + w, 100, 40));
                        graphics.DrawString(FacturaExterna("Pret unitar"), fb8, sb, new Rectangle(453, 279 + w, 100, 15), alims);
                        graphics.DrawString(FacturaExterna("(fara T.V.A.)"), fb8, sb, new Rectangle(453, 279 + w + 11, 100, 15), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(453, 279 + w + 20, 100, 20), alims);
                        graphics.DrawRectangle(p1, new Rectangle(553, 279 + w, 100, 40));
                        graphics.DrawString(FacturaExterna("Valoarea"), fb8, sb, new Rectangle(553, 279 + w, 100, 20), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(553, 279 + w + 20, 100, 20), alims);
                        graphics.DrawRectangle(p1, new Rectangle(653, 279 + w, 97, 40));
                        graphics.DrawString(FacturaExterna("Valoarea T.V.A."), fb8, sb, new Rectangle(653, 279 + w, 97, 20), alims);
                        graphics.DrawString("-" + DFe.Mon + "-", fb8, sb, new Rectangle(653, 279 + w + 20, 97, 20), alims);
                    }
                }

                // After a further 37 the rows start at 356+w, exactly at the header's bottom
                // (279-75+40 = 356-75-37 = 244 past the copy offset). The 60-high frames drawn
                // next give every column a minimum height of three 20-unit lines, however few
                // items there are.
                w -= 37;
                graphics.DrawRectangle(p1, new Rectangle(40, 356 + w, 30, 60));
                graphics.DrawRectangle(p1, new Rectangle(70, 356 + w, 283, 60));
                graphics.DrawRectangle(p1, new Rectangle(353, 356 + w, 50, 60));
                graphics.DrawRectangle(p1, new Rectangle(403, 356 + w, 50, 60));
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (De != 0)
                    {
                        graphics.DrawRectangle(p1, new Rectangle(453, 356 + w, 100, 60));
                        graphics.DrawRectangle(p1, new Rectangle(553, 356 + w, 100, 60));
                        graphics.DrawRectangle(p1, new Rectangle(653, 356 + w, 97, 60));
                    }
                    else
                    {
                        graphics.DrawRectangle(p1, new Rectangle(453, 356 + w, 148, 60));
                        graphics.DrawRectangle(p1, new Rectangle(601, 356 + w, 149, 60));
                    }
                }
                else
                {
                    if (De != 0)
                    {
                        graphics.DrawRectangle(p1, new Rectangle(453, 356 + w, 85, 60));
                        graphics.DrawRectangle(p1, new Rectangle(538, 356 + w, 80, 60));
                        graphics.DrawRectangle(p1, new Rectangle(618, 356 + w, 80, 60));
                        graphics.DrawRectangle(p1, new Rectangle(698, 356 + w, 52, 60));
                    }
                    else
                    {
                        graphics.DrawRectangle(p1, new Rectangle(453, 356 + w, 100, 60));
                        graphics.DrawRectangle(p1, new Rectangle(553, 356 + w, 100, 60));
                        graphics.DrawRectangle(p1, new Rectangle(653, 356 + w, 97, 60));
                    }
                }

                // P counts the 20-unit text lines used so far, so each item's top is 356+20*P+w.
                int P = 0;
                // The loop stops two rows before the end, so the last two Lista rows are never
                // drawn as items. The last one supplies the totals read into De and dd and drawn
                // in the footer.
                for (int i = 0; i < Lista.Count - 2; i++)
                {
                    // Row height is the larger of the lines needed by the GetProdus description at
                    // 7pt in 280 width and by column 6 at 8pt in 97 width. An item whose
                    // description wraps to two lines gets a 40-high row.
                    int nrRanduri = Math.Max(NumarRanduri(graphics, mic, GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), 280, 20), NumarRanduri(graphics, f8, ((ArrayList)Lista[i])[6].ToString(), 97, 20));
                    // The cells are redrawn at the computed height, so a tall item extends the
                    // grid below the fixed 60-high frames.
                    graphics.DrawRectangle(p1, new Rectangle(40, 356 + 20 * P + w, 30, 20 * nrRanduri));
                    graphics.DrawRectangle(p1, new Rectangle(70, 356 + 20 * P + w, 283, 20 * nrRanduri));
                    graphics.DrawRectangle(p1, new Rectangle(353, 356 + 20 * P + w, 50, 20 * nrRanduri));
                    graphics.DrawRectangle(p1, new Rectangle(403, 356 + 20 * P + w, 50, 20 * nrRanduri));
                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        if (De != 0)
                        {
                            graphics.DrawRectangle(p1, new Rectangle(453, 356 + 20 * P + w, 100, 20 * nrRanduri));
                            graphics.DrawRectangle(p1, new Rectangle(553, 356 + 20 * P + w, 100, 20 * nrRanduri));
                            graphics.DrawRectangle(p1, new Rectangle(653, 356 + 20 * P + w, 97, 20 * nrRanduri));
                        }
                        else
                        {
                            graphics.DrawRectangle(p1, new Rectangle(453, 356 + 20 * P + w, 148, 20 * nrRanduri));
                            graphics.DrawRectangle(p1, new Rectangle(601, 356 + 20 * P + w, 149, 20 * nrRanduri));
                        }
                    }
                    else
                    {
                        if (De != 0)
                        {
                            graphics.DrawRectangle(p1, new Rectangle(453, 356 + 20 * P + w, 85, 20 * nrRanduri));
                            graphics.DrawRectangle(p1, new Rectangle(538, 356 + 20 * P + w, 80, 20 * nrRanduri));
                            graphics.DrawRectangle(p1, new Rectangle(618, 356 + 20 * P + w, 80, 20 * nrRanduri));
                            graphics.DrawRectangle(p1, new Rectangle(698, 356 + 20 * P + w, 52, 20 * nrRanduri));
                        }
                        else
                        {
                            graphics.DrawRectangle(p1, new Rectangle(453, 356 + 20 * P + w, 100, 20 * nrRanduri));
                            graphics.DrawRectangle(p1, new Rectangle(553, 356 + 20 * P + w, 100, 20 * nrRanduri));
                            graphics.DrawRectangle(p1, new Rectangle(653, 356 + 20 * P + w, 97, 20 * nrRanduri));
                        }
                    }
                    // Item columns used: 0 row number, 2 unit, 3 quantity, 4 unit price, 5 value,
                    // 6 VAT and 11 discount. Columns 0, 1, 7, 13, 3, 5 and 6 feed GetProdus for
                    // the description text.
                    graphics.DrawString(((ArrayList)Lista[i])[0].ToString(), f, sb, new Rectangle(40, 356 + 20 * P + w, 30, 20 * nrRanduri), alims);
                    graphics.DrawString(GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), mic, sb, new Rectangle(73, 356 + 20 * P + w, 280, 20 * nrRanduri), alim);
                    graphics.DrawString(((ArrayList)Lista[i])[2].ToString(), f, sb, new Rectangle(353, 356 + 20 * P + w, 50, 20 * nrRanduri), alims);
                    // A quantity of six characters or more, such as "1250.5", switches to the 7pt
                    // font to fit the 50-wide cell.
                    if (((ArrayList)Lista[i])[3].ToString().Length >= 6) graphics.DrawString(((ArrayList)Lista[i])[3].ToString(), mic, sb, new Rectangle(403, 356 + 20 * P + w, 50, 20 * nrRanduri), alims);
                    else graphics.DrawString(((ArrayList)Lista[i])[3].ToString(), f, sb, new Rectangle(403, 356 + 20 * P + w, 50, 20 * nrRanduri), alims);
                    // The value cells use the same widths and x positions as the header branch
                    // above, so each value sits under its heading.
                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        if (De != 0)
                        {
                            graphics.DrawString(((ArrayList)Lista[i])[4].ToString(), f8, sb, new Rectangle(453, 356 + 20 * P + w, 100, 20 * nrRanduri), alims);
                            graphics.DrawString(((ArrayList)Lista[i])[5].ToString(), f8, sb, new Rectangle(553, 356 + 20 * P + w, 100, 20 * nrRanduri), alims);
                            graphics.DrawString(((ArrayList)Lista[i])[11].ToString(), f8, sbAcc, new Rectangle(653, 356 + 20 * P + w, 97, 20 * nrRanduri), alims);
                        }
                        else
                        {
                            graphics.DrawString(((ArrayList)Lista[i])[4].ToString(), f8, sb, new Rectangle(453, 356 + 20 * P + w, 148, 20 * nrRanduri), alims);
                            graphics.DrawString(((ArrayList)Lista[i])[5].ToString(), f8, sb, new Rectangle(601, 356 + 20 * P + w, 149, 20 * nrRanduri), alims);
                        }
                    }
                    else
                    {
                        if (De != 0)
                        {
                            graphics.DrawString(((ArrayList)Lista[i])[4].ToString(), f8, sb, new Rectangle(453, 356 + 20 * P + w, 85, 20 * nrRanduri), alims);
                            graphics.DrawString(((ArrayList)Lista[i])[5].ToString(), f8, sb, new Rectangle(538, 356 + 20 * P + w, 80, 20 * nrRanduri), alims);
                            // Only the VAT-payer layout sends the VAT and discount values through
                            // FacturaExterna. The non-payer layout draws its discount string
                            // directly.
                            graphics.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), f8, sb, new Rectangle(618, 356 + 20 * P + w, 80, 20 * nrRanduri), alims);
                            graphics.DrawString(FacturaExterna(((ArrayList)Lista[i])[11].ToString()), f8, sbAcc, new Rectangle(698, 356 + 20 * P + w, 52, 20 * nrRanduri), alims);
                        }
                        else
                        {
                            graphics.DrawString(((ArrayList)Lista[i])[4].ToString(), f8, sb, new Rectangle(453, 356 + 20 * P + w, 100, 20 * nrRanduri), alims);
                            graphics.DrawString(((ArrayList)Lista[i])[5].ToString(), f8, sb, new Rectangle(553, 356 + 20 * P + w, 100, 20 * nrRanduri), alims);
                            graphics.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), f8, sb, new Rectangle(653, 356 + 20 * P + w, 97, 20 * nrRanduri), alims);
                        }
                    }
                    // Worked example: a first item that needs 2 lines places the second item at
                    // 356+40+w. If the second needs 1 line, P ends at 3.
                    P += nrRanduri;
                }

                // The observation text is drawn bottom-aligned under the last item, in a box
                // 20*(3-P) high that covers what is left of the 60-high minimum area. One
                // single-line item leaves 40. PROFORMA titles use Obs3P, AVIZ titles use Obs3A and
                // all others use ObsSub, in the fmo font.
                if (DFe.ObservatiiFactura == "1")
                {
                    if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
                        graphics.DrawString(DFe.Obs3P, fmo, sb, new Rectangle(70, 356 + 20 * P + w, 283, 20 * (3 - P)), alii);
                    else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                        graphics.DrawString(DFe.Obs3A, fmo, sb, new Rectangle(70, 356 + 20 * P + w, 283, 20 * (3 - P)), alii);
                    else
                        graphics.DrawString(DFe.ObsSub, fmo, sb, new Rectangle(70, 356 + 20 * P + w, 283, 20 * (3 - P)), alii);
                }
                // After this last shift w is the copy offset minus 172. The totals block at 476+w
                // sits 304 below the copy's offset, and the footer lines at 518+w sit 346 below
                // it.
                w -= 60;
                // The website line is printed unless DFe.FaraQuadatix is "1". It is right-aligned
                // at 38+w+502, which is 368 below the copy's offset.
                if (DFe.FaraQuadatix != "1") graphics.DrawString("www.quadatix.ro", mic, sb, new Rectangle(20, 38 + w + 524-22, 735, 20), alis);
                string s2 = "";
                // The delivery line appears only when UserL is not blank after removing spaces and
                // DFe.PersL is not "0". When Ex1 has entries the label is a fixed text; otherwise
                // DFe.PersL itself is used as the label.
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                {
                    if (Ex1.Count > 0) s2 = s2 + FacturaExterna("Persoana livrare : ") + UserL; else s2 = s2 + DFe.PersL + " : " + UserL;
                }
                // The signature placeholder is appended on the same line, after a run of spaces.
                if (DFe.SdP == "DA") s2 += FacturaExterna("                   Semnatura de primire : .........");
                graphics.DrawString(s2, mic, sb, new Rectangle(40, 518 + w, 520, 30), ali);
                // A DFe.NrZileSc of -1 turns off the due date. Otherwise DFc.DP is printed with
                // its own ToString format, right-aligned across 735.
                if (DFe.NrZileSc != -1)
                {

                    graphics.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), mic, sb, new Rectangle(20, 518 + w, 735, 20), alis);
                }
                // The payment method is printed only when ModPl is "1" and the DFc.MP text is not
                // empty. It sits 10 below the due date in the same right-aligned column.
                if (DFe.ModPl == "1")
                {
                    if (DFc.MP.ToString() != "")

                        graphics.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), mic, sb, new Rectangle(20, 518 + w + 10, 735, 20), alis);

                }
                // Non-payer totals take a single 40-high row, with the value box at x 601, 149
                // wide, under the value column. DP "0" gives a plain TOTAL row; any other DP value
                // adds the delegate section.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (DFe.DP == "0")
                    {
                        // When StampSemn is "DA", the stamp-and-signature label is printed below
                        // the totals at 535+w.
                        if (DFe.StampSemn == "DA") graphics.DrawString(FacturaExterna("Stampila si semnatura"), f, sb, new Rectangle(40, 535 + w, 220, 20), ali);
                        graphics.DrawRectangle(p1, new Rectangle(40, 476 + w, 561, 40));
                        graphics.DrawString(FacturaExterna("TOTAL"), f, sb, new Rectangle(40 + 3, 476 + w, 561, 40), alim);
                        graphics.DrawRectangle(p1, new Rectangle(601, 476 + w, 149, 40));
                    }
                    else
                    {
                        // Here TOTAL is right-aligned within 551 units and ends at 594, before the
                        // value box at 601. The left 100-wide box holds DFe.DPText. The delegate
                        // name, act and signature lines fill 260 units starting at x 143, and the
                        // box from 403 to 601 is left empty.
                        graphics.DrawRectangle(p1, new Rectangle(40, 476 + w, 561, 40));
                        graphics.DrawString(FacturaExterna("TOTAL"), f, sb, new Rectangle(40 + 3, 476 + w, 551, 40), alisi);
                        graphics.DrawRectangle(p1, new Rectangle(601, 476 + w, 149, 40));
                        graphics.DrawRectangle(p1, new Rectangle(40, 476 + w, 100, 40));
                        graphics.DrawRectangle(p1, new Rectangle(403, 476 + w, 198, 40));
                        graphics.DrawString(FacturaExterna(DFe.DPText), mic, sb, new Rectangle(40, 476 + w, 100, 40), ali);

                        graphics.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), mic, sb, new Rectangle(40 + 100 + 3, 476 + w, 260, 10), ali);

                        graphics.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), mic, sb, new Rectangle(40 + 100 + 3, 476 + w + 10, 260, 25), ali);
                    }
                }
                else
                {
                    // VAT-payer totals take two 20-high rows. The TOTAL row has per-column cells
                    // aligned with the item columns, and the TOTAL GENERAL row has one merged box
                    // reaching x 750 for the grand total.
                    if (DFe.DP == "0")
                    {
                        if (DFe.StampSemn == "DA") graphics.DrawString(FacturaExterna("Stampila si semnatura"), f, sb, new Rectangle(40, 535 + w, 220, 20), ali);


                        if (De != 0)
                        {
                            // With a discount, the TOTAL label spans 498 units up to x 538, where
                            // the value column starts. The cells of 80, 80 and 52 match the value,
                            // VAT and discount columns.
                            graphics.DrawRectangle(p1, new Rectangle(40, 476 + w, 498, 20));
                            // With excise duties (Accize "1"), the TOTAL row is split into two
                            // 10-high lines. The gray second line labels the Total1 and Total2
                            // amounts drawn later beneath the column totals.
                            if (DFe.Accize == "1")
                            {
                                graphics.DrawString(FacturaExterna("TOTAL"), f, sb, new Rectangle(40 + 3, 476 + w, 498, 10), alim);
                                graphics.DrawString(FacturaExterna("din care accize"), mic, new SolidBrush(Color.Gray), new Rectangle(40 + 3, 476 + 10 + w, 498, 10), alim);
                            }
                            else graphics.DrawString(FacturaExterna("TOTAL"), f, sb, new Rectangle(40 + 3, 476 + w, 498, 20), alim);
                            graphics.DrawRectangle(p1, new Rectangle(538, 476 + w, 80, 20));
                            graphics.DrawRectangle(p1, new Rectangle(618, 476 + w, 80, 20));
                            graphics.DrawRectangle(p1, new Rectangle(698, 476 + w, 52, 20));

                            graphics.DrawRectangle(p1, new Rectangle(40, 476 + 20 + w, 498, 20));
                            graphics.DrawString(FacturaExterna("TOTAL GENERAL"), fb, sb, new Rectangle(40, 476 + 20 + w, 498, 20), alims);
                            graphics.DrawRectangle(p1, new Rectangle(538, 476 + 20 + w, 212, 20));
                        }
                        else
                        {
                            // Without a discount the label spans 513 units up to x 553, and the
                            // cells of 100 and 97 match the value and VAT columns.
                            graphics.DrawRectangle(p1, new Rectangle(40, 476 + w, 513, 20));
                            graphics.DrawString(FacturaExterna("TOTAL"), f, sb, new Rectangle(40 + 3, 476 + w, 513, 20), alim);
                            graphics.DrawRectangle(p1, new Rectangle(553, 476 + w, 100, 20));
                            graphics.DrawRectangle(p1, new Rectangle(653, 476 + w, 97, 20));

                            graphics.DrawRectangle(p1, new Rectangle(40, 476 + 20 + w, 513, 20));
                            graphics.DrawString(FacturaExterna("TOTAL GENERAL"), fb, sb, new Rectangle(40, 476 + 20 + w, 513, 20), alims);
                            graphics.DrawRectangle(p1, new Rectangle(553, 476 + 20 + w, 197, 20));
                        }
                    }
                    else
                    {
                        // With a delegate section, the TOTAL and TOTAL GENERAL labels are
                        // right-aligned so they end inside the box that starts at x 403, just left
                        // of the amount cells. The area from 40 to 403 holds DPText and the
                        // delegate lines.
                        if (De != 0)
                        {
                            if (DFe.Accize == "1")
                            {
                                graphics.DrawString(FacturaExterna("TOTAL"), f, sb, new Rectangle(40 + 3, 476 + w, 488, 10), alisi);
                                graphics.DrawString(FacturaExterna("din care accize"), mic, new SolidBrush(Color.Gray), new Rectangle(40 + 3, 476 + 10 + w, 488, 10), alisi);
                            }
                            else graphics.DrawString(FacturaExterna("TOTAL"), f, sb, new Rectangle(40 + 3, 476 + w, 488, 20), alisi);
                            graphics.DrawRectangle(p1, new Rectangle(538, 476 + w, 80, 20));
                            graphics.DrawRectangle(p1, new Rectangle(618, 476 + w, 80, 20));
                            graphics.DrawRectangle(p1, new Rectangle(698, 476 + w, 52, 20));

                            graphics.DrawRectangle(p1, new Rectangle(403, 476 + 20 + w, 135, 20));
                            graphics.DrawString(FacturaExterna("TOTAL GENERAL"), fb, sb, new Rectangle(40, 476 + 20 + w, 488, 20), alisi);
                            graphics.DrawRectangle(p1, new Rectangle(538, 476 + 20 + w, 212, 20));

                            graphics.DrawRectangle(p1, new Rectangle(40, 476 + w, 100, 40));
                            graphics.DrawRectangle(p1, new Rectangle(403, 476 + w, 135, 40));
                        }
                        else
                        {
                            graphics.DrawString(FacturaExterna("TOTAL"), f, sb, new Rectangle(40 + 3, 476 + w, 503, 20), alisi);
                            graphics.DrawRectangle(p1, new Rectangle(553, 476 + w, 100, 20));
                            graphics.DrawRectangle(p1, new Rectangle(653, 476 + w, 97, 20));

                            graphics.DrawRectangle(p1, new Rectangle(403, 476 + 20 + w, 150, 20));
                            graphics.DrawString(FacturaExterna("TOTAL GENERAL"), fb, sb, new Rectangle(40, 476 + 20 + w, 503, 20), alisi);
                            graphics.DrawRectangle(p1, new Rectangle(553, 476 + 20 + w, 197, 20));

                            graphics.DrawRectangle(p1, new Rectangle(40, 476 + w, 100, 40));
                            graphics.DrawRectangle(p1, new Rectangle(403, 476 + w, 150, 40));
                        }

                        // DPText and the delegate lines are drawn for both discount variants of
                        // the delegate layout.
                        graphics.DrawString(FacturaExterna(DFe.DPText), mic, sb, new Rectangle(40, 476 + w, 100, 40), ali);

                        graphics.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), mic, sb, new Rectangle(40 + 100 + 3, 476 + w, 260, 10), ali);

                        graphics.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), mic, sb, new Rectangle(40 + 100 + 3, 476 + w + 10, 260, 25), ali);
                    }
                }

                // ciph.transf(dd) produces the grand-total text used both in the totals box and as
                // the barcode content.
                Criptare ciph = new Criptare();
                // Amounts are drawn only when Lista has more than two rows, meaning at least one
                // item besides the two trailing rows. Otherwise the total boxes stay empty.
                if (Lista.Count > 2)
                {
                    if (DFe.TVA == "Neplatitor de TVA")
                    {
                        // For non-payers the grand total fills the 149-wide value box: all 40
                        // units high when DP is "0", and the upper 20 when the delegate section is
                        // shown.
                        if (DFe.DP == "0") graphics.DrawString(ciph.transf(dd), f, sb, new Rectangle(601, 476 + w, 149, 40), alims);
                        else graphics.DrawString(ciph.transf(dd), f, sb, new Rectangle(601, 476 + w, 149, 20), alims);
                    }
                    else
                    {
                        if (De != 0)
                        {
                            // CalculeazaDiscount runs just before Total1 and Total2 are read, so
                            // whatever values it leaves in them are the ones printed in this copy.
                            CalculeazaDiscount();
                            // With Accize "1", the last row's value and VAT totals (columns 5 and
                            // 6) go on the upper 10-unit line in 9pt, and Total1 and Total2 go
                            // beneath in gray 7pt. Without it the order of fonts is reversed: the
                            // last-row strings in 7pt on top and Total1 and Total2 in 9pt below.
                            if (DFe.Accize == "1")
                            {
                                graphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), f, sb, new Rectangle(538, 476 + w, 80, 10), alims);
                                graphics.DrawString(Total1.ToString("0.00"), mic, new SolidBrush(Color.Gray), new Rectangle(538, 476 + 10 + w, 80, 10), alims);
                                graphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), f, sb, new Rectangle(618, 476 + w, 80, 10), alims);
                                graphics.DrawString(Total2.ToString("0.00"), mic, new SolidBrush(Color.Gray), new Rectangle(618, 476 + 10 + w, 80, 10), alims);
                            }
                            else
                            {
                                graphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), mic, sb, new Rectangle(538, 476 + w, 80, 10), alims);
                                graphics.DrawString(Total1.ToString("0.00"), f, sb, new Rectangle(538, 476 + 10 + w, 80, 10), alims);
                                graphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), mic, sb, new Rectangle(618, 476 + w, 80, 10), alims);
                                graphics.DrawString(Total2.ToString("0.00"), f, sb, new Rectangle(618, 476 + 10 + w, 80, 10), alims);
                            }
                            // The discount total from column 11 of the last row goes into the
                            // 52-wide discount cell, in gray when Accize is "1".
                            graphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), mic, sbAcc, new Rectangle(698, 476 + w, 52, 10), alims);

                            // The grand total is centered between x 553 and 750 in the TOTAL
                            // GENERAL row, inside the merged box that begins at 538.
                            graphics.DrawString(ciph.transf(dd), fb, sb, new Rectangle(553, 476 + 20 + w, 197, 20), alims);
                        }   
                        else
                        {
                            // Without a discount, the value and VAT totals each take a whole
                            // 20-high cell under their columns.
                            graphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), f, sb, new Rectangle(553, 476 + w, 100, 20), alims);
                            graphics.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), f, sb, new Rectangle(653, 476 + w, 97, 20), alims);

                            graphics.DrawString(ciph.transf(dd), fb, sb, new Rectangle(553, 476 + 20 + w, 197, 20), alims);
                        }
                    }
                }

                // CB.Load(4) is called for every copy, and a CB.PC of 1 turns on the barcode. The
                // offsets are passed as the constants 0, 375 and 750 because w has been reduced by
                // 172 by this point and no longer equals the copy's offset.
                CB.Load(4);
                if (CB.PC == 1)
                {
                    if (j == 0) PrinteazaCodDeBareFactura(graphics, ciph.transf(dd), 0);
                    else if (j == 1) PrinteazaCodDeBareFactura(graphics, ciph.transf(dd), 375);
                    else PrinteazaCodDeBareFactura(graphics, ciph.transf(dd), 750);
                }
            }
        }
    }
}
