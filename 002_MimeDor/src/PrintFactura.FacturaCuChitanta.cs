/*
 * Draws one complete invoice page, with an optional receipt box and barcode, using GDI+ inside a
 * PrintPage handler. The data comes from instance fields: DFe supplies the issuer's details and
 * layout switches, DFc the customer, Lista the item rows as ArrayLists whose last entry holds the
 * totals, and Culoare a counter that persists between pages and picks the frame colour. Drawing
 * runs from the top of the page to the bottom: images, the issuer and customer blocks, the title
 * and number, the table header, the item rows, the totals, the delivery and signature line, then
 * the receipt and barcode. A running offset i is reassigned between sections, so each section's
 * coordinates are absolute apart from that shift.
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
        /// Lays out the whole page in a single pass in the Graphics' default print units. The
        /// invoice frame spans y 30 to 900 and the receipt frame y 930 to 1120, so the layout needs
        /// a page at least about 1120 units tall and 770 wide. When colour printing is on, each
        /// call leaves Culoare one higher than it found it, so consecutive calls cycle the frame
        /// colour.
        /// </summary>
        private void Pdoc3_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            // Fonts and their uses: 9pt Arial for the address blocks and totals; 7pt for column
            // numbers, footnotes and split total cells; 9pt bold for the number, date and VAT
            // line; 8pt bold for column captions and the receipt issuer; 8pt for cell values; 12pt
            // Times bold for titles; 10pt Times for observations and the receipt text.
            Font fnt1 = new Font("Arial", 9);
            Font fnts = new Font("Arial", 7);
            Font fntb = new Font("Arial", 9, FontStyle.Bold);
            Font fntbi = new Font("Arial", 8, FontStyle.Bold);
            Font fntmini = new Font("Arial", 8);
            Font fnttitlu = new Font("Times New Roman", 12, FontStyle.Bold);
            Font fntobs = new Font("Times New Roman", 10);
            Graphics graphicsObj = e.Graphics;
            AdaugaXML(null);
            SolidBrush blackb = new SolidBrush(Color.Black);
            // acciseb colours everything that belongs to the discount column, meaning its header,
            // its cells and its total. When DFe.Accize is "1" that column is drawn in gray so it
            // recedes behind the excise figures shown in the totals area.
            SolidBrush acciseb = new SolidBrush(Color.Black);
            if (DFe.Accize == "1") acciseb = new SolidBrush(Color.Gray);
            Pen blackp = new Pen(blackb, 1);
            Pen blackp2 = new Pen(blackb, 2);
            // Chooses the frame pen from Culoare before incrementing it. Values 0 and 1 give blue,
            // and after that (Culoare - 1) % 3 cycles 0 blue, 1 red, 2 green. For example Culoare
            // 5 gives (5 - 1) % 3 = 1, so the frame is red and Culoare becomes 6. The pen stays
            // black, 2 wide, when DFe.PrintCol is not "1".
            if (DFe.PrintCol == "1") { if (Culoare == 0 || Culoare == 1 || ((Culoare - 1) % 3 == 0)) blackp2 = new Pen(new SolidBrush(Color.Blue), 2); else if ((Culoare - 1) % 3 == 1) blackp2 = new Pen(new SolidBrush(Color.Red), 2); else if ((Culoare - 1) % 3 == 2) blackp2 = new Pen(new SolidBrush(Color.Green), 2); Culoare++; }
            // Six string formats share ellipsis trimming and LineLimit, so text that does not fit
            // ends in "..." and no partly clipped line is drawn. They differ only in alignment: 1
            // top-left, 2 top-right, 3 middle-left, 4 centred, 5 middle-right, and obs
            // bottom-left.
            StringFormat stringFormat1 = new StringFormat();
            stringFormat1.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat1.FormatFlags = StringFormatFlags.LineLimit;
            stringFormat1.Alignment = StringAlignment.Near;
            stringFormat1.LineAlignment = StringAlignment.Near;

            StringFormat stringFormat2 = new StringFormat();
            stringFormat2.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat2.FormatFlags = StringFormatFlags.LineLimit;
            stringFormat2.Alignment = StringAlignment.Far;
            stringFormat2.LineAlignment = StringAlignment.Near;

            StringFormat stringFormat3 = new StringFormat();
            stringFormat3.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat3.FormatFlags = StringFormatFlags.LineLimit;
            stringFormat3.Alignment = StringAlignment.Near;
            stringFormat3.LineAlignment = StringAlignment.Center;

            StringFormat stringFormat4 = new StringFormat();
            stringFormat4.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat4.FormatFlags = StringFormatFlags.LineLimit;
            stringFormat4.Alignment = StringAlignment.Center;
            stringFormat4.LineAlignment = StringAlignment.Center;

            StringFormat stringFormat5 = new StringFormat();
            stringFormat5.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat5.FormatFlags = StringFormatFlags.LineLimit;
            stringFormat5.Alignment = StringAlignment.Far;
            stringFormat5.LineAlignment = StringAlignment.Center;

            StringFormat stringFormatobs = new StringFormat();
            stringFormatobs.Trimming = StringTrimming.EllipsisCharacter;
            stringFormatobs.FormatFlags = StringFormatFlags.LineLimit;
            stringFormatobs.Alignment = StringAlignment.Near;
            stringFormatobs.LineAlignment = StringAlignment.Far;

            // i is the vertical shift for the current section. It is 0 for the heading blocks, 50
            // from the VAT line through the item table, and 310 for the totals, due date and
            // signature lines. The receipt uses unshifted coordinates.
            int i;
            // Set when a logo is drawn. The supplier block then shrinks from 400 to 263 wide,
            // ending at x 303, just left of the logo box at x 305.
            bool imag = false;
            i = 0;
            string ked, shetek;
            string Account2;
            // suma is the total discount, which chooses the table layouts that include a discount
            // column. dd is the grand total written on the receipt. Both stay 0 when parsing
            // fails.
            decimal suma, dd;
            // Any exception while locating or loading images is swallowed, and the page is then
            // drawn without the remaining images. The text and grid below do not depend on these
            // files.
            try {
                // The base folder defaults to the working directory. If conect.txt exists, its
                // first line with "date.mid" removed replaces it, so "D:\Data\date.mid" yields
                // "D:\Data\", and image paths are built under that folder's File subfolder.
                string path2 = System.IO.Directory.GetCurrentDirectory() + "/";
                if (System.IO.File.Exists(path2 + "\\conect.txt"))
                {
                    StreamReader sr = new StreamReader(path2 + "\\conect.txt");
                    string input = sr.ReadLine();
                    if (input != null)
                    {
                        path2 = input.Replace("date.mid", "");
                    }
                    sr.Close();

                }
                // The f2__ image, with a double underscore, is stretched to the full paper size
                // and drawn at the origin as a page background. It is drawn first so that every
                // later element paints over it, and only when PrintF1A4 is "0" or "1".
                if (System.IO.File.Exists(path2 + "File/f2__" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image img = Image.FromFile(path2 + "File/f2__" + DFe.IdFirma + ".jpg");
                        Bitmap bm = new Bitmap(img, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                        graphicsObj.DrawImage(bm, 0, 0);
                        img.Dispose();
                        bm.Dispose();
                    }
                }
                // The logo file is named by DFe.Sigla. It is shrunk to fit a 160 box while keeping
                // its aspect ratio: width is capped first, then height. For example 400x200
                // becomes 160x80, and 100x400 becomes 40x160. Images already within 160 are left
                // at their size.
                if (System.IO.File.Exists(path2 + "File/" + DFe.Sigla))
                {
                    Image img = Image.FromFile(path2 + "File/" + DFe.Sigla);
                    if (img.Width > 160)
                    {
                        img = img.GetThumbnailImage(160, 160 * img.Height / img.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (img.Height > 160)
                    {
                        img = img.GetThumbnailImage(160 * img.Width / img.Height, 160, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero); ;
                    }
                    // Centres the logo in a 161-unit square at (305, 40) using integer halves of
                    // the leftover space. For a 160x80 logo, x = 305 + 1/2 = 305 and y = 40 + 81/2
                    // = 80.
                    graphicsObj.DrawImage(img, new Rectangle(305 + (161 - img.Width) / 2, 40 + i + (161 - img.Height) / 2, img.Width, img.Height));
                    img.Dispose();
                    imag = true;
                }
                // The f2_ image, with a single underscore, is scaled to a fixed 682x439 and placed
                // at (40, 329). It covers the area from the table header down, behind the text
                // drawn later, under the same PrintF1A4 condition as the background.
                if (System.IO.File.Exists(path2 + "File/f2_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        Image img = Image.FromFile(path2 + "File/f2_" + DFe.IdFirma + ".jpg");
                        Bitmap bm = new Bitmap(img, 682, 439);
                        graphicsObj.DrawImage(bm, 40, 640 - 311);
                        img.Dispose();
                        bm.Dispose();
                        
                        
                    }
                }
                // The st_ image is drawn at its native size twice: at (40, 776) inside the invoice
                // frame and at (560, 997) inside the receipt frame. It is shown only when
                // PrintStA4 is "0" or "1".
                if (System.IO.File.Exists(path2 + "File/st_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                    {
                        Image img = Image.FromFile(path2 + "File/st_" + DFe.IdFirma + ".jpg");
                        graphicsObj.DrawImage(img, 40, 776, img.Width, img.Height);
                        graphicsObj.DrawImage(img, 560, 997, img.Width, img.Height);
                        img.Dispose();
                        

                    }
                }
            }
            catch { }
            // Outer invoice frame, 750 by 870, drawn with the pen chosen above, so its colour
            // marks the copy.
            graphicsObj.DrawRectangle(blackp2, new Rectangle(20, 30 + i, 750, 870));
            // Culoare is stepped back to the value used for the pen at the top, so the "Ex n"
            // label matches the frame colour. For example, Culoare 2 gives a red frame and "Ex 2".
            // It is then incremented again so the count ends where the pen choice at the top left it.
            if (DFe.PrintCol == "1") { Culoare--; int cc = 1; if (Culoare == 0 || Culoare == 1 || ((Culoare - 1) % 3 == 0)) cc = 1; else if ((Culoare - 1) % 3 == 1) cc = 2; else if ((Culoare - 1) % 3 == 2) cc = 3; graphicsObj.DrawString("Ex " + cc.ToString(), fnts, blackb, new Rectangle(20, 15 + i, 70, 15), stringFormat3); Culoare++; }
            // A fixed footer line sits right-aligned along the bottom of the frame at y 888, which
            // is 870 - 20 + 38. It is omitted when that DFe flag is "1".
            if (DFe.FaraQuadatix != "1") graphicsObj.DrawString("www.invoicing-vendor.example", fnts, blackb, new Rectangle(20, 38 + i + 870 - 20, 735, 20), stringFormat2);

            // A customer record whose ObsSub is "A" gets a large gray spaced-out cancellation mark
            // across the item area at y 700. The rest of the page is still drawn normally.
            if (DFc.ObsSub == "A")
            {
                Font anulat = new Font("Times New Roman", 40, FontStyle.Bold);
                SolidBrush gri = new SolidBrush(Color.Gray);
                graphicsObj.DrawString(FacturaExterna("A N U L A T"), anulat, gri, new Rectangle(60, 700 + i, 750, 80), stringFormat4);
            }
            // The account text returned here is spliced in right after the county line of the
            // supplier block. Any line breaks must therefore come from AfiseazaCont itself.
            Account2 = AfiseazaCont();
            // The supplier block is one multi-line string drawn in a single rectangle 223 tall.
            // Obs1 and Obs2 follow the capital line as free text. With LineLimit, lines that do
            // not fit the rectangle are dropped rather than overlapping the title at y 229.
            ked = FacturaExterna("Furnizor : ") + DFe.NumeFirma + FacturaExterna("\nC.I.F. : ") + DFe.Cod + FacturaExterna("\nNr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("\nJudet : ") + DFe.Judet+ Account2 + FacturaExterna("\nCapital Social : ") + DFe.Capital + "\n" + DFe.Obs1 + "\n" + DFe.Obs2;

            if (imag) graphicsObj.DrawString(ked, fnt1, blackb, new Rectangle(40, 36 + i, 263, 223), stringFormat1);
            else graphicsObj.DrawString(ked, fnt1, blackb, new Rectangle(40, 36 + i, 400, 223), stringFormat1);

            ked = FacturaExterna("Cumparator : ") + DFc.NumeFirma;
            // For DFe.P "PJ" the customer's Cod and Reg are labelled as tax ID and trade register
            // number. For any other value the same two fields are labelled as personal ID number
            // and ID card.
            if (DFe.P == "PJ") { ked = ked + FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("\nNr ord reg com : ") + DFc.Reg; }
            else { ked = ked + FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("\nC.I. : ") + DFc.Reg; }
            // The bank name and the Obs3 line also pass through FacturaExterna, unlike the other
            // customer values, which are appended as they are.
            ked = ked +FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("\nJudet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);

            // The customer block mirrors the supplier block on the right, from x 493 to 756, with
            // the same 223 height.
            graphicsObj.DrawString(ked, fnt1, blackb, new Rectangle(493, 36 + i, 263, 223), stringFormat1);
            // The title is centred across the page. Its text also decides the number label below
            // and, later, which observation text is printed.
            graphicsObj.DrawString(FacturaExterna(DFe.Titlu), fnttitlu, blackb, new Rectangle(40, 229 + i, 697, 30), stringFormat4);
            graphicsObj.DrawString(FacturaExterna("SERIA :"), fnt1, blackb, new Rectangle(280, 259 + i, 300, 17), stringFormat1);
            // Only the exact title "AVIZ DE INSOTIRE A MARFII" gets the delivery-note label. Any
            // other title containing FACTURA in any case gets the invoice label, and all others
            // get a plain "NR. : ".
            if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII") graphicsObj.DrawString(FacturaExterna("NR. AVIZ : "), fnt1, blackb, new Rectangle(280, 276 + i, 300, 17), stringFormat1);
            else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0) graphicsObj.DrawString(FacturaExterna("NR. FACTURII : "), fnt1, blackb, new Rectangle(280, 276 + i, 300, 17), stringFormat1);
            else graphicsObj.DrawString(FacturaExterna("NR. : "), fnt1, blackb, new Rectangle(280, 276 + i, 300, 17), stringFormat1);
            graphicsObj.DrawString(FacturaExterna("DATA (zi/luna/an) : "), fnt1, blackb, new Rectangle(280, 293 + i, 300, 17), stringFormat1);
            // Series, number and date are right-aligned in a box ending at x 490, while their
            // labels are left-aligned from x 280. Short labels and values therefore share each
            // 17-high line without a separate column.
            graphicsObj.DrawString(SerieFac, fntb, blackb, new Rectangle(260, 259 + i, 230, 17), stringFormat2);
            // The number is left-padded with zeros to DFe.NrC characters. For example "57" with
            // NrC 6 prints "000057". A number already as long as NrC or longer is unchanged.
            graphicsObj.DrawString(NumarFac.PadLeft(DFe.NrC,'0'), fntb, blackb, new Rectangle(260, 276 + i, 230, 17), stringFormat2);
            // The time is drawn just right of the date box, from x 490, and only when OraFacturii
            // is "DA". The leading spaces in the format string add a visual gap.
            if(DFe.OraFacturii=="DA") graphicsObj.DrawString(DataF.ToString("   HH:mm:ss"), fntb, blackb, new Rectangle(490, 293 + i, 230, 17), stringFormat1);
            graphicsObj.DrawString(DataF.ToString("dd - MM - yyyy"), fntb, blackb, new Rectangle(260, 293 + i, 230, 17), stringFormat2);
            // From here through the item table every y is shifted down by 50. The VAT line lands
            // at 309 and the table header at 329.
            i = 50;
            // --scrie tva--
            graphicsObj.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare), fntb, blackb, new Rectangle(40, 259 + i, 520, 20), stringFormat1);
            // The exchange rate text from GetCurs is right-aligned in small type, overlapping the
            // lower part of the VAT line's band.
            graphicsObj.DrawString(GetCurs(Lista), fnts, blackb, new Rectangle(40, 265 + i, 710, 14), stringFormat2);
            // suma is read from column 11 of the last Lista entry, the totals row. A nonzero value
            // switches every table and totals layout below to the variant with a discount column.
            suma = 0m;
            try
            {
                suma = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
            }
            catch
            {
                // If the cell does not parse whole, the text before the first space is tried, so
                // "12,50 RON" is parsed as "12,50" under the current culture. A space at position
                // 0, an empty Lista, or a second failure leaves suma at 0.
                try { if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0) { try { suma = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0,((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' '))); } catch { } } } catch { }
            }
            dd = 0m;
            try
            {
                // dd is the grand total from column 2 of the totals row, parsed with the same
                // first-space fallback. It is used only for the receipt sentence. The catch checks
                // Lista.Count first, so an empty list leaves dd at 0.
                dd = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString());
            }
            catch { if (Lista.Count != 0 && ((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' ') > 0) { try { dd = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[2].ToString().IndexOf(' '))); } catch { } } }
            // Each header cell is a 65-high caption box over a 12-high box holding its column
            // number, starting at 0. The first four columns are fixed: number 40–70, description
            // 70–353, unit 353–403, quantity 403–453.
            graphicsObj.DrawRectangle(blackp, new Rectangle(40, 279 + i, 30, 65));
            graphicsObj.DrawRectangle(blackp, new Rectangle(40, 344 + i, 30, 12));
            graphicsObj.DrawString("0", fnts, blackb, new Rectangle(40, 344 + i, 30, 12), stringFormat4);
            graphicsObj.DrawString(FacturaExterna("Nr. crt."), fntbi, blackb, new Rectangle(40, 279 + i, 30, 65), stringFormat4);
            graphicsObj.DrawRectangle(blackp, new Rectangle(70, 279 + i, 283, 65));
            graphicsObj.DrawRectangle(blackp, new Rectangle(70, 344 + i, 283, 12));
            graphicsObj.DrawString("1", fnts, blackb, new Rectangle(70, 344 + i, 283, 12), stringFormat4);
            graphicsObj.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), fntbi, blackb, new Rectangle(70, 279 + i, 283, 65), stringFormat4);
            graphicsObj.DrawRectangle(blackp, new Rectangle(353, 279 + i, 50, 65));
            graphicsObj.DrawRectangle(blackp, new Rectangle(353, 344 + i, 50, 12));
            graphicsObj.DrawString("2", fnts, blackb, new Rectangle(353, 344 + i, 50, 12), stringFormat4);
            graphicsObj.DrawString(FacturaExterna("U.M."), fntbi, blackb, new Rectangle(353, 279 + i, 50, 65), stringFormat4);
            graphicsObj.DrawRectangle(blackp, new Rectangle(403, 279 + i, 50, 65));
            graphicsObj.DrawRectangle(blackp, new Rectangle(403, 344 + i, 50, 12));
            graphicsObj.DrawString("3", fnts, blackb, new Rectangle(403, 344 + i, 50, 12), stringFormat4);
            graphicsObj.DrawString(FacturaExterna("Cant"), fntbi, blackb, new Rectangle(403, 279 + i, 50, 65), stringFormat4);
            // The remaining 297 units, from x 453 to 750, are split four ways. Non-payer with
            // discount: 100+100+97. Non-payer without: 148+149. VAT payer with discount:
            // 85+80+80+52. VAT payer without: 100+100+97. The row cells, body outlines and totals
            // reuse the same x positions, so the four variants must be changed together.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (suma != 0m)
                {
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 279 + i, 100, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 344 + i, 100, 12));
                    graphicsObj.DrawString("4", fnts, blackb, new Rectangle(453, 344 + i, 100, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Pret unitar"), fntbi, blackb, new Rectangle(453, 279 + i, 100, 25), stringFormat4);
                    // Money columns show the currency code from DFe.Mon between dashes in the
                    // lower 20 units of the caption box. The caption sits in the upper part.
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(453, 324 + i, 100, 20), stringFormat4);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(553, 279 + i, 100, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(553, 344 + i, 100, 12));
                    graphicsObj.DrawString("5", fnts, blackb, new Rectangle(553, 344 + i, 100, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Valoarea"), fntbi, blackb, new Rectangle(553, 279 + i, 100, 45), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(553, 324 + i, 100, 20), stringFormat4);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(653, 279 + i, 97, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(653, 344 + i, 97, 12));
                    // The discount column number and caption use acciseb, so they turn gray
                    // together with the column's values when excise mode is on.
                    graphicsObj.DrawString("6", fnts, acciseb, new Rectangle(653, 344 + i, 97, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Discount"), fntbi, acciseb, new Rectangle(653, 279 + i, 97, 45), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, acciseb, new Rectangle(653, 324 + i, 97, 20), stringFormat4);
                }
                else
                {
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 279 + i, 148, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 344 + i, 148, 12));
                    graphicsObj.DrawString("4", fnts, blackb, new Rectangle(453, 344 + i, 148, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Pret unitar"), fntbi, blackb, new Rectangle(453, 279 + i, 148, 25), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(453, 324 + i, 148, 20), stringFormat4);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(601, 279 + i, 149, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(601, 344 + i, 149, 12));
                    graphicsObj.DrawString("5", fnts, blackb, new Rectangle(601, 344 + i, 149, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Valoarea"), fntbi, blackb, new Rectangle(601, 279 + i, 149, 45), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(601, 324 + i, 149, 20), stringFormat4);
                }
            }
            else
            {
                if (suma != 0m)
                {
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 279 + i, 85, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 344 + i, 85, 12));
                    graphicsObj.DrawString("4", fnts, blackb, new Rectangle(453, 344 + i, 85, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Pret unitar"), fntbi, blackb, new Rectangle(453, 279 + i, 85, 25), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("(fara T.V.A.)"), fntbi, blackb, new Rectangle(453, 299 + i, 85, 20), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(453, 324 + i, 85, 20), stringFormat4);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(538, 279 + i, 80, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(538, 344 + i, 80, 12));
                    graphicsObj.DrawString("5", fnts, blackb, new Rectangle(538, 344 + i, 80, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Valoarea"), fntbi, blackb, new Rectangle(538, 279 + i, 80, 45), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(538, 324 + i, 80, 20), stringFormat4);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(618, 279 + i, 80, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(618, 344 + i, 80, 12));
                    graphicsObj.DrawString("6", fnts, blackb, new Rectangle(618, 344 + i, 80, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Valoarea T.V.A."), fntbi, blackb, new Rectangle(618, 279 + i, 80, 45), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(618, 324 + i, 80, 20), stringFormat4);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(698, 279 + i, 52, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(698, 344 + i, 52, 12));
                    graphicsObj.DrawString("7", fnts, acciseb, new Rectangle(698, 344 + i, 52, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Dis count"), fntbi, acciseb, new Rectangle(698, 279 + i, 52, 45), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, acciseb, new Rectangle(698, 324 + i, 52, 20), stringFormat4);
                }
                else
                {
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 279 + i, 100, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 344 + i, 100, 12));
                    graphicsObj.DrawString("4", fnts, blackb, new Rectangle(453, 344 + i, 100, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Pret unitar"), fntbi, blackb, new Rectangle(453, 279 + i, 100, 25), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("(fara T.V.A.)"), fntbi, blackb, new Rectangle(453, 299 + i, 100, 20), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(453, 324 + i, 100, 20), stringFormat4);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(553, 279 + i, 100, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(553, 344 + i, 100, 12));
                    graphicsObj.DrawString("5", fnts, blackb, new Rectangle(553, 344 + i, 100, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Valoarea"), fntbi, blackb, new Rectangle(553, 279 + i, 100, 45), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(553, 324 + i, 100, 20), stringFormat4);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(653, 279 + i, 97, 65));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(653, 344 + i, 97, 12));
                    graphicsObj.DrawString("6", fnts, blackb, new Rectangle(653, 344 + i, 97, 12), stringFormat4);
                    graphicsObj.DrawString(FacturaExterna("Valoarea T.V.A."), fntbi, blackb, new Rectangle(653, 279 + i, 97, 45), stringFormat4);
                    graphicsObj.DrawString("-" + DFe.Mon + "-", fntbi, blackb, new Rectangle(653, 324 + i, 97, 20), stringFormat4);
                }
            }
            // Outlines the table body as full-height columns 380 tall, from y 406 to 786. That
            // leaves room for 19 rows of 20 units, a limit the observation area below relies on.
            graphicsObj.DrawRectangle(blackp, new Rectangle(40, 356 + i, 30, 380));
            graphicsObj.DrawRectangle(blackp, new Rectangle(70, 356 + i, 283, 380));
            graphicsObj.DrawRectangle(blackp, new Rectangle(353, 356 + i, 50, 380));
            graphicsObj.DrawRectangle(blackp, new Rectangle(403, 356 + i, 50, 380));
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (suma != 0m)
                {
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 356 + i, 100, 380));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(553, 356 + i, 100, 380));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(653, 356 + i, 97, 380));
                }
                else
                {
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 356 + i, 148, 380));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(601, 356 + i, 149, 380));
                }
            }
            else
            {
                if (suma != 0m)
                {
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 356 + i, 85, 380));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(538, 356 + i, 80, 380));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(618, 356 + i, 80, 380));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(698, 356 + i, 52, 380));
                }
                else
                {
                    graphicsObj.DrawRectangle(blackp, new Rectangle(453, 356 + i, 100, 380));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(553, 356 + i, 100, 380));
                    graphicsObj.DrawRectangle(blackp, new Rectangle(653, 356 + i, 97, 380));
                }
            }
            // numbs counts the 20-unit line slots used so far. inclus stays true only while every
            // row drawn in a VAT-payer layout has "INCLUS" as its VAT text, and the totals use it
            // to print "Inclus" instead of a zero VAT total.
            int numbs = 0;
            bool inclus = true;
            // The last two Lista entries are not drawn as item rows. The last one is the totals
            // row read throughout this method.
            for (int j = 0; j < Lista.Count - 2; j++)
            {
                // The row height is the larger of two NumarRanduri results: the description built
                // by GetProdus at width 280, and the VAT text at width 97 in the smaller font. A
                // description needing 3 lines with a 1-line VAT text gives lines1 = 3, a 60-unit
                // row.
                int lines1 = Math.Max(NumarRanduri(graphicsObj, fnt1, GetProdus(((ArrayList)Lista[j])[0].ToString(), ((ArrayList)Lista[j])[1].ToString(), ((ArrayList)Lista[j])[7].ToString(), ((ArrayList)Lista[j])[13].ToString(), ((ArrayList)Lista[j])[3].ToString(), ((ArrayList)Lista[j])[5].ToString(), ((ArrayList)Lista[j])[6].ToString()), 280, 20),
                    NumarRanduri(graphicsObj, fntmini, ((ArrayList)Lista[j])[6].ToString(), 97, 20));
                // Rows stack from y 406. Each starts 20 × numbs below the first, and every cell of
                // the row is lines1 × 20 tall so the grid lines stay aligned across columns.
                graphicsObj.DrawRectangle(blackp, new Rectangle(40, 356 + 20 * numbs + i, 30, 20 * lines1));
                graphicsObj.DrawRectangle(blackp, new Rectangle(70, 356 + 20 * numbs + i, 283, 20 * lines1));
                graphicsObj.DrawRectangle(blackp, new Rectangle(353, 356 + 20 * numbs + i, 50, 20 * lines1));
                graphicsObj.DrawRectangle(blackp, new Rectangle(403, 356 + 20 * numbs + i, 50, 20 * lines1));
                graphicsObj.DrawString(((ArrayList)Lista[j])[0].ToString(), fntmini, blackb, new Rectangle(40, 356 + 20 * numbs + i, 30, 20 * lines1), stringFormat4);
                // The description is drawn 3 units right of the column edge and centred
                // vertically. The same GetProdus arguments must be used here as in the height
                // measurement above, or the text may not fit its row.
                graphicsObj.DrawString(GetProdus(((ArrayList)Lista[j])[0].ToString(), ((ArrayList)Lista[j])[1].ToString(), ((ArrayList)Lista[j])[7].ToString(), ((ArrayList)Lista[j])[13].ToString(), ((ArrayList)Lista[j])[3].ToString(), ((ArrayList)Lista[j])[5].ToString(), ((ArrayList)Lista[j])[6].ToString()), fnt1, blackb, new Rectangle(73, 356 + 20 * numbs + i, 280, 20 * lines1), stringFormat3);
                graphicsObj.DrawString(((ArrayList)Lista[j])[2].ToString(), fntmini, blackb, new Rectangle(353, 356 + 20 * numbs + i, 50, 20 * lines1), stringFormat4);
                // Quantity strings of 7 characters or more, such as "1234,567", switch to the 7pt
                // font to fit the 50-unit column. Shorter ones use 8pt.
                if (((ArrayList)Lista[j])[3].ToString().Length >= 7)
                    graphicsObj.DrawString(((ArrayList)Lista[j])[3].ToString(), fnts, blackb, new Rectangle(403, 356 + 20 * numbs + i, 50, 20 * lines1), stringFormat4);
                else graphicsObj.DrawString(((ArrayList)Lista[j])[3].ToString(), fntmini, blackb, new Rectangle(403, 356 + 20 * numbs + i, 50, 20 * lines1), stringFormat4);
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (suma != 0m)
                    {
                        graphicsObj.DrawRectangle(blackp, new Rectangle(453, 356 + 20 * numbs + i, 100, 20 * lines1));
                        graphicsObj.DrawRectangle(blackp, new Rectangle(553, 356 + 20 * numbs + i, 100, 20 * lines1));
                        graphicsObj.DrawRectangle(blackp, new Rectangle(653, 356 + 20 * numbs + i, 97, 20 * lines1));
                        graphicsObj.DrawString(((ArrayList)Lista[j])[4].ToString(), fntmini, blackb, new Rectangle(453, 356 + 20 * numbs + i, 100, 20 * lines1), stringFormat4);
                        graphicsObj.DrawString(((ArrayList)Lista[j])[5].ToString(), fntmini, blackb, new Rectangle(553, 356 + 20 * numbs + i, 100, 20 * lines1), stringFormat4);
                        graphicsObj.DrawString(((ArrayList)Lista[j])[11].ToString(), fntmini, acciseb, new Rectangle(653, 356 + 20 * numbs + i, 97, 20 * lines1), stringFormat4);
                    }
                    else
                    {
                        graphicsObj.DrawRectangle(blackp, new Rectangle(453, 356 + 20 * numbs + i, 148, 20 * lines1));
                        graphicsObj.DrawRectangle(blackp, new Rectangle(601, 356 + 20 * numbs + i, 149, 20 * lines1));
                        graphicsObj.DrawString(((ArrayList)Lista[j])[4].ToString(), fntmini, blackb, new Rectangle(453, 356 + 20 * numbs + i, 148, 20 * lines1), stringFormat4);
                        graphicsObj.DrawString(((ArrayList)Lista[j])[5].ToString(), fntmini, blackb, new Rectangle(601, 356 + 20 * numbs + i, 149, 20 * lines1), stringFormat4);
                    }
                }
                else
                {
                    if (suma != 0m)
                    {
                        graphicsObj.DrawRectangle(blackp, new Rectangle(453, 356 + 20 * numbs + i, 85, 20 * lines1));
                        graphicsObj.DrawRectangle(blackp, new Rectangle(538, 356 + 20 * numbs + i, 80, 20 * lines1));
                        graphicsObj.DrawRectangle(blackp, new Rectangle(618, 356 + 20 * numbs + i, 80, 20 * lines1));
                        graphicsObj.DrawRectangle(blackp, new Rectangle(698, 356 + 20 * numbs + i, 52, 20 * lines1));
                        // A row whose VAT text is "INCLUS" in any case shows "-" instead of a unit
                        // price. Any other row prints its price and clears inclus for the rest of
                        // the page.
                        if (((ArrayList)Lista[j])[6].ToString().ToUpper() == "INCLUS") graphicsObj.DrawString("-", fntmini, blackb, new Rectangle(453, 356 + 20 * numbs + i, 85, 20 * lines1), stringFormat4);
                        else
                        {
                            graphicsObj.DrawString(((ArrayList)Lista[j])[4].ToString(), fntmini, blackb, new Rectangle(453, 356 + 20 * numbs + i, 85, 20 * lines1), stringFormat4);
                            inclus = false;
                        }
                        graphicsObj.DrawString(((ArrayList)Lista[j])[5].ToString(), fntmini, blackb, new Rectangle(538, 356 + 20 * numbs + i, 80, 20 * lines1), stringFormat4);
                        // The VAT and discount cell texts pass through FacturaExterna in the
                        // VAT-payer layouts. In the non-payer layouts the same columns are printed
                        // as they are.
                        graphicsObj.DrawString(FacturaExterna(((ArrayList)Lista[j])[6].ToString()), fntmini, blackb, new Rectangle(618, 356 + 20 * numbs + i, 80, 20 * lines1), stringFormat4);
                        graphicsObj.DrawString(FacturaExterna(((ArrayList)Lista[j])[11].ToString()), fntmini, acciseb, new Rectangle(698, 356 + 20 * numbs + i, 52, 20 * lines1), stringFormat4);
                    }
                    else
                    {
                        graphicsObj.DrawRectangle(blackp, new Rectangle(453, 356 + 20 * numbs + i, 100, 20 * lines1));
                        graphicsObj.DrawRectangle(blackp, new Rectangle(553, 356 + 20 * numbs + i, 100, 20 * lines1));
                        graphicsObj.DrawRectangle(blackp, new Rectangle(653, 356 + 20 * numbs + i, 97, 20 * lines1));
                        if (((ArrayList)Lista[j])[6].ToString().ToUpper() == "INCLUS") graphicsObj.DrawString("-", fntmini, blackb, new Rectangle(453, 356 + 20 * numbs + i, 100, 20 * lines1), stringFormat4);
                        else
                        {
                            graphicsObj.DrawString(((ArrayList)Lista[j])[4].ToString(), fntmini, blackb, new Rectangle(453, 356 + 20 * numbs + i, 100, 20 * lines1), stringFormat4);
                            inclus = false;
                        }
                        graphicsObj.DrawString(((ArrayList)Lista[j])[5].ToString(), fntmini, blackb, new Rectangle(553, 356 + 20 * numbs + i, 100, 20 * lines1), stringFormat4);
                        graphicsObj.DrawString(FacturaExterna(((ArrayList)Lista[j])[6].ToString()), fntmini, blackb, new Rectangle(653, 356 + 20 * numbs + i, 97, 20 * lines1), stringFormat4);
                    }
                }
                // Advancing numbs by the row's line count makes the next row start directly under
                // this one, whatever its height.
                numbs += lines1;
            }
            // The observation text fills the description column below the last row, 20 × (19 −
            // numbs) tall and bottom-aligned, so it sits against the table's lower edge. With
            // numbs 5 the box is 280 tall, starting at y 506. Proforma titles use Obs3P, titles
            // containing AVIZ use Obs3A, and all others use DFe.ObsSub.
            if (DFe.ObservatiiFactura == "1")
            {
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0) graphicsObj.DrawString(DFe.Obs3P, fntobs, blackb, new Rectangle(70, 356 + 20 * numbs + i, 283, 20 * (19 - numbs)), stringFormatobs);
                else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0) graphicsObj.DrawString(DFe.Obs3A, fntobs, blackb, new Rectangle(70, 356 + 20 * numbs + i, 283, 20 * (19 - numbs)), stringFormatobs);
                else graphicsObj.DrawString(DFe.ObsSub, fntobs, blackb, new Rectangle(70, 356 + 20 * numbs + i, 283, 20 * (19 - numbs)), stringFormatobs);
                        }
            // The totals area starts at y 786, which is 476 + 310, directly under the table body
            // that ends at 406 + 380.
            i = 310;
            // The only use of cr is transf, applied to the receipt amount dd.
            Criptare cr=new Criptare();
            // Four footers follow: VAT status against DFe.DP. DP "0" gives plain total rows. Any
            // other DP value reserves a 60-tall band whose left part holds the DPText box and the
            // delegate's name, ID document and signature line, with the totals to their right.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (DFe.DP == "0")
                {
                    // Places the stamp and signature caption at y 879, which is 529 + 310 + 440 −
                    // 140 − 260, near the bottom of the frame.
                    if (DFe.StampSemn == "DA") graphicsObj.DrawString(FacturaExterna("Stampila si semnatura"), fnt1, blackb, new Rectangle(40, 529 + i + 440 - 140 - 260, 220, 20), stringFormat1);
                    // A DFe.NrZileSc of -1 suppresses the due date. Otherwise DFc.DP is
                    // right-aligned just under the single total row, at y 810.
                    if (DFe.NrZileSc != -1)
                    {
                        graphicsObj.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fnts, blackb, new Rectangle(20, 480 + i - 400 + 440 - 20, 735, 20), stringFormat2);
                    }
                    // The payment method shows only when ModPl is "1" and DFc.MP is non-empty, 15
                    // units below the due date line.
                    if (DFe.ModPl == "1")
                    {
                        if (DFc.MP.ToString() != "") graphicsObj.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fnts, blackb, new Rectangle(20, 480 + i - 400 + 440 + 15 - 20, 735, 20), stringFormat2);
                    }
                    if (DFe.StampSemn == "DA") graphicsObj.DrawString(FacturaExterna("Stampila si semnatura"), fnt1, blackb, new Rectangle(40, 529 + i + 440 - 140 - 260, 220, 20), stringFormat1);
                    // The single total row spans 40–601 for the label and 601–750 for the grand
                    // total from column 2 of the totals row.
                    graphicsObj.DrawRectangle(blackp, new Rectangle(40, 476 + i, 561, 20));
                    graphicsObj.DrawString(FacturaExterna("TOTAL"), fnt1, blackb, new Rectangle(43, 476 + i, 562, 20), stringFormat3);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(601, 476 + i, 149, 20));
                    graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fnt1, blackb, new Rectangle(601, 476 + i, 149, 20), stringFormat4);
                }
                else
                {
                    // The 60-tall band occupies 786–846, so the due date moves down to y 850 and
                    // the payment method to 865, below the band.
                    if (DFe.NrZileSc != -1)
                    {
                        graphicsObj.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fnts, blackb, new Rectangle(20, 480 + i - 400 + 440 + 20, 735, 20), stringFormat2);
                    }
                    if (DFe.ModPl == "1")
                    {
                        if (DFc.MP.ToString() != "") graphicsObj.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fnts, blackb, new Rectangle(20, 480 + i - 400 + 440 + 35, 735, 20), stringFormat2);
                    }
                    // The TOTAL label is right-aligned to end at x 595, against the value box at
                    // 601. The DPText and delegate boxes drawn after it cover the left part of the
                    // same band.
                    graphicsObj.DrawRectangle(blackp, new Rectangle(40, 476 + i, 561, 60));
                    graphicsObj.DrawString(FacturaExterna("TOTAL"), fnt1, blackb, new Rectangle(43, 476 + i, 552, 60), stringFormat5);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(601, 476 + i, 149, 60));
                    graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fnt1, blackb, new Rectangle(601, 476 + i, 149, 60), stringFormat4);
                    // The DPText box, 100 wide at the left edge, is outlined and filled after the
                    // total rectangle, so its border overdraws the shared left edge.
                    graphicsObj.DrawRectangle(blackp, new Rectangle(40, 476 + i, 100, 60));
                    graphicsObj.DrawString(FacturaExterna(DFe.DPText), fnts, blackb, new Rectangle(40, 476 + i, 100, 60), stringFormat1);
                    // The delegate's name is DFc.Obs1 on the first 15-unit line. The ID document
                    // DFc.Obs2 and a signature caption share the remaining 45 units, boxed from x
                    // 140 to 453.
                    graphicsObj.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fnts, blackb, new Rectangle(143, 476 + i, 300, 15), stringFormat1);
                    graphicsObj.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), fnts, blackb, new Rectangle(143, 476 + i + 15, 300, 45), stringFormat1);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(140, 476 + i, 313, 60));
                }
            }
            else
            {
                if (DFe.DP == "0")
                {
                    if (DFe.StampSemn == "DA") graphicsObj.DrawString(FacturaExterna("Stampila si semnatura"), fnt1, blackb, new Rectangle(40, 529 + i + 440 - 140 - 260, 220, 20), stringFormat1);
                    if (DFe.NrZileSc != -1)
                    {
                        // For VAT payers with DP "0" the totals take two 20-unit rows, 786–826, so
                        // the due date is drawn at 830 and the payment method at 845.
                        graphicsObj.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fnts, blackb, new Rectangle(20, 480 + i - 400 + 440, 735, 20), stringFormat2);
                    }
                    if (DFe.ModPl == "1")
                    {
                        if (DFc.MP.ToString() != "") graphicsObj.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fnts, blackb, new Rectangle(20, 480 + i - 400 + 440 + 15, 735, 20), stringFormat2);
                    }
                    // With a discount, the totals row repeats the table's VAT-payer discount
                    // split: value at 538, VAT at 618, discount at 698. A TOTAL GENERAL row
                    // follows at y 806.
                    if (suma != 0m)
                    {
                        // CalculeazaDiscount is called before Total1 and Total2 are read below.
                        // Those two fields decide whether the value and VAT total cells are split
                        // into two lines.
                        CalculeazaDiscount();

                        graphicsObj.DrawRectangle(blackp, new Rectangle(40, 476 + i, 498, 20));
                        // In excise mode the label cell gets a gray "din care accize" under TOTAL,
                        // matching the gray second figure in the value cells.
                        if (DFe.Accize == "1")
                        {
                            graphicsObj.DrawString(FacturaExterna("TOTAL"), fnt1, blackb, new Rectangle(43, 476 + i, 513, 10), stringFormat3);
                            graphicsObj.DrawString(FacturaExterna("din care accize"), fnts, new SolidBrush(Color.Gray), new Rectangle(43, 476 + i + 10, 513, 10), stringFormat3);
                        }
                        else graphicsObj.DrawString(FacturaExterna("TOTAL"), fnt1, blackb, new Rectangle(43, 476 + i, 513, 20), stringFormat3);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(538, 476 + i, 80, 20));
                        // A nonzero Total1 splits the value cell into two 10-unit lines: the
                        // totals-row value above and Total1 with two decimals below, so 12.5
                        // prints as 12.50. Excise mode draws the upper figure large and the lower
                        // one small and gray. Otherwise the sizes are reversed.
                        if (Total1 != 0m)
                        {
                            if (DFe.Accize == "1")
                            {
                                graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fnt1, blackb, new Rectangle(538, 476 + i, 80, 10), stringFormat4);
                                graphicsObj.DrawString(Total1.ToString("0.00"), fnts, new SolidBrush(Color.Gray), new Rectangle(538, 476 + i + 10, 80, 10), stringFormat4);
                            }
                            else
                            {
                                graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fnts, blackb, new Rectangle(538, 476 + i, 80, 10), stringFormat4);
                                graphicsObj.DrawString(Total1.ToString("0.00"), fnt1, blackb, new Rectangle(538, 476 + i + 10, 80, 10), stringFormat4);
                            }
                        }
                        else graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fnts, blackb, new Rectangle(538, 476 + i, 80, 20), stringFormat4);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(618, 476 + i, 80, 20));
                        // "Inclus" replaces the VAT total only when every row was INCLUS and the
                        // VAT total, with commas and dots removed, is exactly "0". For example
                        // "0,00" becomes "000" and is printed as it is.
                        if (inclus && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0") graphicsObj.DrawString(FacturaExterna("Inclus"), fnt1, blackb, new Rectangle(618, 476 + i, 80, 20), stringFormat4);
                        else
                        {
                            if (Total2 != 0m)
                            {
                                if (DFe.Accize == "1")
                                {
                                    graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fnt1, blackb, new Rectangle(618, 476 + i, 80, 10), stringFormat4);
                                    graphicsObj.DrawString(Total2.ToString("0.00"), fnts, new SolidBrush(Color.Gray), new Rectangle(618, 476 + i + 10, 80, 10), stringFormat4);
                                }
                                else
                                {
                                    graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fnts, blackb, new Rectangle(618, 476 + i, 80, 10), stringFormat4);
                                    graphicsObj.DrawString(Total2.ToString("0.00"), fnt1, blackb, new Rectangle(618, 476 + i + 10, 80, 10), stringFormat4);
                                }
                            }
                            else graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fnts, blackb, new Rectangle(618, 476 + i, 80, 20), stringFormat4);
                        }
                        graphicsObj.DrawRectangle(blackp, new Rectangle(698, 476 + i, 52, 20));
                        // The discount total uses the top half of its cell when either split total
                        // is nonzero, keeping it level with the upper figures beside it. Otherwise
                        // it is centred over the full 20 units.
                        if ((Total1 + Total2) != 0m) graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fnts, acciseb, new Rectangle(698, 476 + i, 52, 10), stringFormat4);
                        else graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fnts, acciseb, new Rectangle(698, 476 + i, 52, 20), stringFormat4);


                        // The TOTAL GENERAL label and box end at x 538, and the value box spans
                        // 538–750 across the three money columns. The grand total itself is drawn
                        // once after both branches.
                        graphicsObj.DrawRectangle(blackp, new Rectangle(40, 496 + i, 498, 20));
                        graphicsObj.DrawString(FacturaExterna("TOTAL GENERAL"), fntb, blackb, new Rectangle(40, 496 + i, 513, 20), stringFormat4);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(538, 496 + i, 212, 20));
                    }
                    else
                    {
                        // Without a discount the totals row follows the three-column VAT-payer
                        // layout: label to 553, value 553–653, VAT 653–750. Total general then
                        // spans 553–750.
                        graphicsObj.DrawRectangle(blackp, new Rectangle(40, 476 + i, 513, 20));
                        graphicsObj.DrawString(FacturaExterna("TOTAL"), fnt1, blackb, new Rectangle(43, 476 + i, 513, 20), stringFormat3);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(553, 476 + i, 100, 20));
                        graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fnt1, blackb, new Rectangle(553, 476 + i, 100, 20), stringFormat4);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(653, 476 + i, 97, 20));
                        if (inclus && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0") graphicsObj.DrawString(FacturaExterna("Inclus"), fnt1, blackb, new Rectangle(653, 476 + i, 97, 20), stringFormat4);
                        else graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fnt1, blackb, new Rectangle(653, 476 + i, 97, 20), stringFormat4);


                        graphicsObj.DrawRectangle(blackp, new Rectangle(40, 496 + i, 513, 20));
                        graphicsObj.DrawString(FacturaExterna("TOTAL GENERAL"), fntb, blackb, new Rectangle(40, 496 + i, 513, 20), stringFormat4);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(553, 496 + i, 197, 20));
                    }
                    // Shared by both discount variants, this draws the grand total from column 2
                    // of the totals row in bold in the TOTAL GENERAL row.
                    graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fntb, blackb, new Rectangle(553, 496 + i, 197, 20), stringFormat4);

                }
                else
                {
                    if (DFe.NrZileSc != -1)
                    {
                        graphicsObj.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), fnts, blackb, new Rectangle(20, 480 + i - 400 + 440 + 20, 735, 20), stringFormat2);
                    }
                    if (DFe.ModPl == "1")
                    {
                        if (DFc.MP.ToString() != "") graphicsObj.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), fnts, blackb, new Rectangle(20, 480 + i - 400 + 440 + 35, 735, 20), stringFormat2);
                    }
                    if (suma != 0m)
                    {
                        CalculeazaDiscount();

                        // Beside the delegate band, the label boxes only start at x 403, because
                        // 40–403 holds DPText and the delegate text. The rows are 30 tall, 786–816
                        // and 816–846, and the labels are right-aligned to end near the value
                        // columns.
                        graphicsObj.DrawRectangle(blackp, new Rectangle(403, 476 + i, 135, 30));
                        if (DFe.Accize == "1")
                        {
                            graphicsObj.DrawString(FacturaExterna("TOTAL"), fnt1, blackb, new Rectangle(43, 476 + i, 488, 15), stringFormat5);
                            graphicsObj.DrawString(FacturaExterna("din care accize"), fnts, new SolidBrush(Color.Gray), new Rectangle(43, 476 + i + 15, 488, 15), stringFormat5);
                        }
                        else
                            graphicsObj.DrawString(FacturaExterna("TOTAL"), fnt1, blackb, new Rectangle(43, 476 + i, 488, 30), stringFormat5);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(538, 476 + i, 80, 30));
                        // Same two-line split as the single-row variant, but each half is 15 units
                        // because the rows here are 30 tall.
                        if (Total1 != 0m)
                        {
                            if (DFe.Accize == "1")
                            {
                                graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fnt1, blackb, new Rectangle(538, 476 + i, 80, 15), stringFormat4);
                                graphicsObj.DrawString(Total1.ToString("0.00"), fnts, new SolidBrush(Color.Gray), new Rectangle(538, 476 + i + 15, 80, 15), stringFormat4);
                            }
                            else
                            {
                                graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fnts, blackb, new Rectangle(538, 476 + i, 80, 15), stringFormat4);
                                graphicsObj.DrawString(Total1.ToString("0.00"), fnt1, blackb, new Rectangle(538, 476 + i + 15, 80, 15), stringFormat4);
                            }
                        }
                        else graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fnts, blackb, new Rectangle(538, 476 + i, 80, 30), stringFormat4);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(618, 476 + i, 80, 30));
                        if (inclus && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0") graphicsObj.DrawString(FacturaExterna("Inclus"), fnt1, blackb, new Rectangle(618, 476 + i, 80, 30), stringFormat4);
                        else
                        {
                            if (Total2 != 0m)
                            {
                                if (DFe.Accize == "1")
                                {
                                    graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fnt1, blackb, new Rectangle(618, 476 + i, 80, 15), stringFormat4);
                                    graphicsObj.DrawString(Total2.ToString("0.00"), fnts, new SolidBrush(Color.Gray), new Rectangle(618, 476 + i + 15, 80, 15), stringFormat4);
                                }
                                else
                                {
                                    graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fnts, blackb, new Rectangle(618, 476 + i, 80, 15), stringFormat4);
                                    graphicsObj.DrawString(Total2.ToString("0.00"), fnt1, blackb, new Rectangle(618, 476 + i + 15, 80, 15), stringFormat4);
                                }
                            }
                            else graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fnts, blackb, new Rectangle(618, 476 + i, 80, 30), stringFormat4);
                        }
                        graphicsObj.DrawRectangle(blackp, new Rectangle(698, 476 + i, 52, 30));
                        if ((Total1 + Total2) != 0m) graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fnts, acciseb, new Rectangle(698, 476 + i, 52, 15), stringFormat4);
                        else graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), fnts, acciseb, new Rectangle(698, 476 + i, 52, 30), stringFormat4);

                        // The TOTAL GENERAL row sits at y 816, the lower half of the 60-tall band.
                        // The value box spans all three money columns, 538–750.
                        graphicsObj.DrawRectangle(blackp, new Rectangle(403, 506 + i, 135, 30));
                        graphicsObj.DrawString(FacturaExterna("TOTAL GENERAL"), fntb, blackb, new Rectangle(40, 506 + i, 488, 30), stringFormat5);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(538, 506 + i, 212, 30));
                    }
                    else
                    {
                        // The no-discount variant beside the delegate band uses the 553/653 column
                        // edges. Its label boxes start at 403 as well.
                        graphicsObj.DrawRectangle(blackp, new Rectangle(403, 476 + i, 150, 30));
                        graphicsObj.DrawString(FacturaExterna("TOTAL"), fnt1, blackb, new Rectangle(43, 476 + i, 503, 30), stringFormat5);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(553, 476 + i, 100, 30));
                        graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), fnt1, blackb, new Rectangle(553, 476 + i, 100, 30), stringFormat4);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(653, 476 + i, 97, 30));
                        if (inclus && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0") graphicsObj.DrawString(FacturaExterna("Inclus"), fnt1, blackb, new Rectangle(653, 476 + i, 97, 30), stringFormat4);
                        else graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), fnt1, blackb, new Rectangle(653, 476 + i, 97, 30), stringFormat4);

                        graphicsObj.DrawRectangle(blackp, new Rectangle(403, 506 + i, 150, 30));
                        graphicsObj.DrawString(FacturaExterna("TOTAL GENERAL"), fntb, blackb, new Rectangle(40, 506 + i, 503, 30), stringFormat5);
                        graphicsObj.DrawRectangle(blackp, new Rectangle(553, 506 + i, 197, 30));
                    }

                    graphicsObj.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), fntb, blackb, new Rectangle(553, 506 + i, 197, 30), stringFormat4);
                    // The DPText box and the delegate fields are drawn last in this branch, in a
                    // box from 140 to 403 that is narrower than the non-payer version so that it
                    // stops at the total labels.
                    graphicsObj.DrawRectangle(blackp, new Rectangle(40, 476 + i, 100, 60));
                    graphicsObj.DrawString(FacturaExterna(DFe.DPText), fnts, blackb, new Rectangle(40, 476 + i, 100, 60), stringFormat1);
                    graphicsObj.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), fnts, blackb, new Rectangle(143, 476 + i, 260, 15), stringFormat1);
                    graphicsObj.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), fnts, blackb, new Rectangle(143, 476 + i + 15, 260, 45), stringFormat1);
                    graphicsObj.DrawRectangle(blackp, new Rectangle(140, 476 + i, 263, 60));
                }
            }
            // shetek gathers the delivery-person text and an optional receipt-signature caption
            // into one small line, drawn at y 850 under the totals.
            shetek = "";
            // The delivery line appears only when UserL has non-space content and DFe.PersL is not
            // "0".
            if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
            {
                // When Ex1 has entries the label is the fixed "Persoana livrare : " text passed
                // through FacturaExterna. Otherwise the PersL value itself is used as the label in
                // front of the name.
                if (Ex1.Count > 0) shetek += FacturaExterna("Persoana livrare : ") +  UserL;
                else shetek += DFe.PersL + " : " + UserL;
            }
            // A SdP value of "DA" appends a dotted signature caption, padded with leading spaces
            // so it stands apart from the delivery name.
            if (DFe.SdP.ToString() == "DA") shetek += FacturaExterna("                     Semnatura de primire : ..........");
            graphicsObj.DrawString(shetek, fnts, blackb, new Rectangle(40, 480 + i + 440 - 140 - 240, 520, 30), stringFormat1);
            // The receipt box is drawn only when both its series and number are non-empty. It sits
            // in its own frame at y 930–1120, below the invoice frame, with the same frame pen.
            if (NumarChit != "" && SerieChit != "")
            {
                graphicsObj.DrawRectangle(blackp2, new Rectangle(20, 930, 750, 190));
                // Draws the same copy label for the receipt frame, at y 915 just above it, using
                // the colour rule applied to the invoice frame.
                if (DFe.PrintCol == "1") { Culoare--; int cc = 1; if (Culoare == 0 || Culoare == 1 || ((Culoare - 1) % 3 == 0)) cc = 1; else if ((Culoare - 1) % 3 == 1) cc = 2; else if ((Culoare - 1) % 3 == 2) cc = 3; graphicsObj.DrawString("Ex " + cc.ToString(), fnts, blackb, new Rectangle(20, 915, 70, 15), stringFormat3); Culoare++; }
                // The receipt repeats the issuer's identity in compact form, with tax ID and
                // register on one line and address and county on another. These labels are written
                // out directly and do not pass through FacturaExterna.
                string di = "Unitatea : " + DFe.NumeFirma + "\nC.I.F. : " + DFe.Cod + " Nr reg : " + DFe.Reg + "\nSediul : " + DFe.Sediul + " " + DFe.Judet + "\nCapital Social : " + DFe.Capital;
                graphicsObj.DrawString(di, fntbi, blackb, new Rectangle(40, 940, 310, 95), stringFormat1);
                // The receipt number uses the same zero padding to DFe.NrC as the invoice number.
                // Its date comes from DataC, which can differ from the invoice date DataF.
                graphicsObj.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC,'0'), fnttitlu, blackb, new Rectangle(360, 954, 380, 20), stringFormat4);
                graphicsObj.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), fntmini, blackb, new Rectangle(360, 974, 380, 20), stringFormat4);
                // The receipt sentence names the customer, the amount dd passed through cr.transf
                // and through TransfSuma with the currency, and the invoice series and number. It
                // is bottom-aligned in an 85-high box, so short texts sit near the signature line.
                di = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + cr.transf(dd) + " " + DFe.Mon + " " + TransfSuma(dd, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC,'0');
                graphicsObj.DrawString(di, fntobs, blackb, new Rectangle(40, 1015, 700, 85), stringFormatobs);
                // The delivery person is left-aligned and the stamp caption right-aligned on the
                // same y 1097 line, so both fit without overlapping.
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0") graphicsObj.DrawString(DFe.PersL + " : " + UserL, fnt1, blackb, new Rectangle(40, 1097, 700, 20), stringFormat3);
                if (DFe.StampSemn == "DA") graphicsObj.DrawString("Stampila si semnatura", fnt1, blackb, new Rectangle(40, 1097, 700, 20), stringFormat5);
            }
            // The barcode is drawn only when PC reads 1 after Load(0) and Lista is non-empty.
            // PrinteazaCodDeBareFactura receives the grand total text from column 2 of the totals
            // row.
            CB.Load(0);
            if (CB.PC == 1 && Lista.Count != 0)
            {
                PrinteazaCodDeBareFactura(graphicsObj, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
            }
        }
    }
}
