/*
 * Draws one A4 page per call: Furnizor and Cumparator blocks, optional background, Sigla and stamp
 * images, a line-item table, totals with payment details, and optionally a trailing Chitanta page.
 * Rows come from Lista, an ArrayList of ArrayLists. Item rows run from index up to Lista.Count -
 * 3, and the last row carries the totals. The instance fields index and pagina persist between
 * calls. A page that overflows stores the next row in index, sets HasMorePages and returns, and
 * the following call resumes there. After the final page both are reset to 0, so the next print
 * job starts from the first row.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;

using System.IO;

using System.Collections;
using System.Net.NetworkInformation;

using System.IO.Ports;


using SignInvoice;
using QRCoder;

using Newtonsoft.Json;
using System.Dynamic;
using System.CodeDom.Compiler;

using System.Security.Cryptography.X509Certificates;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Called once per printed page. Every position is a hard-coded page coordinate: the table
        /// and frame span x 40 to 750, and the outer frame ends at y 1090.
        /// </summary>
        private void Pdoc2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            // Font names do not match their sizes. f10 and f12b are 9 pt, f10b and f10e are 8 pt,
            // f8 is 7 pt, and f12w is the 12 pt bold title font.
            System.Drawing.Font f10 = new System.Drawing.Font("Arial", 9);
            System.Drawing.Font f8 = new System.Drawing.Font("Arial", 7);
            System.Drawing.Font f12b = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
            System.Drawing.Font f10b = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
            System.Drawing.Font f10e = new System.Drawing.Font("Arial", 8);
            System.Drawing.Font f12w = new System.Drawing.Font("Times New Roman", 12, System.Drawing.FontStyle.Bold);

            System.Drawing.Graphics g = e.Graphics;

            // AdaugaXML is called with null at the start of every page, including continuation
            // pages and the Chitanta page.
            AdaugaXML(null);

            System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // br2 paints the discount column header, its per-row values and its footer total. It
            // turns gray when DFe.Accize is "1", while the header wording stays the same.
            System.Drawing.SolidBrush br2 = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            if (DFe.Accize == "1")
                br2 = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
            System.Drawing.Pen p1 = new System.Drawing.Pen(br, 1);
            System.Drawing.Pen p2 = new System.Drawing.Pen(br, 2);
            // When DFe.PrintCol is "1", the frame pen colour cycles through Culoare. Values 0 and
            // 1 give blue, then (Culoare - 1) % 3 gives red for 2, green for 3 and blue again for
            // 4. The pen is chosen from the value before the increment, and later steps decrement
            // it to recover that same number.
            if (DFe.PrintCol == "1")
            {
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) p2 = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Blue), 2);
                else if ((Culoare - 1) % 3 == 1) p2 = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red), 2);
                else if ((Culoare - 1) % 3 == 2) p2 = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Green), 2);
                Culoare++;
            }

            // Format suffixes: none means top-left, R top-right, UJ left and vertically centred, M
            // fully centred, US left and bottom, RD right and vertically centred; UN, MN and DN
            // set vertical text direction. Ellipsis trimming with LineLimit keeps each string
            // inside its rectangle and lays out only whole lines, so long text is cut rather than
            // spilling into the next cell.
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
            stringFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormat.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stringFormat.Alignment = System.Drawing.StringAlignment.Near;
            stringFormat.LineAlignment = System.Drawing.StringAlignment.Near;
            System.Drawing.StringFormat stringFormatR = new System.Drawing.StringFormat();
            stringFormatR.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormatR.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stringFormatR.Alignment = System.Drawing.StringAlignment.Far;
            stringFormatR.LineAlignment = System.Drawing.StringAlignment.Near;

            System.Drawing.StringFormat stringFormatUJ = new System.Drawing.StringFormat();
            stringFormatUJ.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormatUJ.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stringFormatUJ.Alignment = System.Drawing.StringAlignment.Near;
            stringFormatUJ.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat stringFormatM = new System.Drawing.StringFormat();
            stringFormatM.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormatM.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stringFormatM.Alignment = System.Drawing.StringAlignment.Center;
            stringFormatM.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat stringFormatUN = new System.Drawing.StringFormat();
            stringFormatUN.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormatUN.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            stringFormatUN.Alignment = System.Drawing.StringAlignment.Near;
            stringFormatUN.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat stringFormatMN = new System.Drawing.StringFormat();
            stringFormatMN.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormatMN.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            stringFormatMN.Alignment = System.Drawing.StringAlignment.Center;
            stringFormatMN.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat stringFormatDN = new System.Drawing.StringFormat();
            stringFormatDN.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormatDN.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            stringFormatDN.Alignment = System.Drawing.StringAlignment.Far;
            stringFormatDN.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat stringFormatUS = new System.Drawing.StringFormat();
            stringFormatUS.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormatUS.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stringFormatUS.Alignment = System.Drawing.StringAlignment.Near;
            stringFormatUS.LineAlignment = System.Drawing.StringAlignment.Far;

            System.Drawing.StringFormat stringFormatRD = new System.Drawing.StringFormat();
            stringFormatRD.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stringFormatRD.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stringFormatRD.Alignment = System.Drawing.StringAlignment.Far;
            stringFormatRD.LineAlignment = System.Drawing.StringAlignment.Center;

            // curpoz is a vertical offset added to each y coordinate of a section. It is 0 for the
            // header blocks, 100 for the item table and 500 for the totals block.
            int curpoz = 0;
            // Set only when the Sigla image was drawn. It narrows the Furnizor text box so the
            // text stays left of the image.
            bool imagine = false;
            // Besides the non-empty series and number, the inner test needs index == Lista.Count.
            // That value is set only at the end of this method after the last document page, so
            // this branch draws nothing but the Chitanta page.
            if (NumarChit != "" && SerieChit != "") // este o chitanta
            {
                if (index == Lista.Count)
                {
                    // The amount is the text before the first space in element 2 of the totals
                    // row. For example, "150.00 abc" gives "150.00", converted with the current
                    // culture. If conversion fails, valchit stays 0 and the page is still printed
                    // with a zero amount.
                    decimal valchit = 0;
                    try
                    {
                        string str3 = ((ArrayList)Lista[Lista.Count - 1])[2].ToString();
                        int x3 = str3.IndexOf(' ');
                        if (x3 > 0)
                        {
                            str3 = str3.Substring(0, x3);
                        }
                        valchit = System.Convert.ToDecimal(str3);

                    }
                    catch { }

                    // Culoare was already incremented once on this call, so two decrements step
                    // back to the value used for the last document page. Example: a document page
                    // drawn with Culoare 1 leaves it at 2. This call raises it to 3, the
                    // decrements give 1, so the pen is blue and the label reads "Ex 1", and the
                    // final increment leaves 2.
                    if (DFe.PrintCol == "1")
                    {
                        Culoare--;
                        Culoare--;
                        if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) p2 = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Blue), 2);
                        else if ((Culoare - 1) % 3 == 1) p2 = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red), 2);
                        else if ((Culoare - 1) % 3 == 2) p2 = new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Green), 2);

                        // colntr maps the same colour cycle to the number shown in the "Ex" label,
                        // 1 for blue, 2 for red and 3 for green, so the label matches the frame
                        // colour.
                        int colntr = 1;

                        if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) colntr = 1;
                        else if ((Culoare - 1) % 3 == 1) colntr = 2;
                        else if ((Culoare - 1) % 3 == 2) colntr = 3;

                        g.DrawString("Ex " + colntr.ToString(), f8, br, new System.Drawing.Rectangle(20, 15, 70, 15), stringFormatUJ);
                        Culoare++;
                    }
                    // The Chitanta page uses only a 190 px high strip starting at y 30, under the
                    // "Ex" label.
                    g.DrawRectangle(p2, new System.Drawing.Rectangle(20, 15 + 0 + 15, 750, 190));

                    string txtC = "Unitatea : " + DFe.NumeFirma + "\n" +
                          "C.I.F. : " + DFe.Cod + " Nr reg : " + DFe.Reg + "\n" +
                          "Sediul : " + DFe.Sediul + " " + DFe.Judet + "\n" +
                          "Capital Social : " + DFe.Capital;

                    g.DrawString(txtC, f10b, br, new System.Drawing.Rectangle(40, 25 + 0 + 15, 310, 95), stringFormat);
                    // Numbers are left-padded with '0' to DFe.NrC characters. For example, "45"
                    // with NrC 5 prints "00045". PadLeft leaves a number that is already longer
                    // unchanged.
                    g.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), f12w, br, new System.Drawing.Rectangle(360, 54, 380, 20), stringFormatM);
                    g.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), f10e, br, new System.Drawing.Rectangle(360, 74, 380, 20), stringFormatM);

                    // The sentence joins the Cumparator fields, the amount formatted by
                    // Criptare.transf, the currency DFe.Mon, TransfSuma's text for the same
                    // amount, and the document series with its padded number.
                    string text2 = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + new Criptare().transf(valchit) + " " + DFe.Mon + " " + TransfSuma(valchit, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');

                    g.DrawString(text2, f10e, br, new System.Drawing.Rectangle(40, 115, 700, 85), stringFormatUJ);
                    // The person line and the "Stampila si semnatura" label share the rectangle at
                    // y 197. One is left aligned and the other right aligned (stringFormatRD), so
                    // both fit on one line. The person line needs UserL to be non-blank after
                    // removing spaces and DFe.PersL to differ from "0".
                    if ((UserL.Replace(" ", "") != "") && DFe.PersL != "0") g.DrawString(DFe.PersL + " : " + UserL, f10, br, new System.Drawing.Rectangle(40, 197, 700, 20), stringFormatUJ);
                    if (DFe.StampSemn == "DA")
                        g.DrawString("Stampila si semnatura", f10, br, new System.Drawing.Rectangle(40, 197, 700, 20), stringFormatRD);

                    // Resetting the paging state and returning without HasMorePages ends the job
                    // with this page, and the next job starts from the first row.
                    this.pagina = 0;
                    this.index = 0;

                    // CB.Load(1) runs, and a CB.PC of 1 makes PrinteazaCodDeBareFactura draw from
                    // element 2 of the totals row. The normal end of the document path repeats
                    // this step.
                    CB.Load(1);
                    if (CB.PC == 1)
                    {
                        PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
                    }

                    return;
                }
            }
            // All image loading shares one try block. A file that does not exist is skipped by the
            // Exists checks, but any exception, such as an unreadable image, abandons the
            // remaining images. The page then continues without them.
            try  // pentru a nu avea eroare daca lipseste imaginea
            {
                // The base folder defaults to the working directory. If conect.txt exists there,
                // its first line with "date.mid" removed becomes the base path for all image files
                // below.
                string gal = Directory.GetCurrentDirectory() + "/";
                if (System.IO.File.Exists(gal + "\\conect.txt"))
                {
                    System.IO.StreamReader file2 = new System.IO.StreamReader(gal + "\\conect.txt");
                    string line;
                    if ((line = file2.ReadLine()) != null)
                    {
                        gal = line.Replace("date.mid", "");
                    }
                    file2.Close();
                }

                // Drawn first, so every later element prints over it. It is stretched to the full
                // paper size from the page settings and is drawn only when DFe.PrintF1A4 is "0" or
                // "1".
                if (System.IO.File.Exists(gal + "File/f2__" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        System.Drawing.Image image1 = System.Drawing.Image.FromFile(gal + "File/f2__" + DFe.IdFirma + ".jpg");
                        System.Drawing.Bitmap imagea1 = new System.Drawing.Bitmap(image1, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                        g.DrawImage(imagea1, 0, 0);
                        imagea1.Dispose();
                        image1.Dispose();
                    }
                }

                // The Sigla image is shrunk to fit 160 px, width first and then height, keeping
                // its aspect ratio. It is then centred in a 161 px box at x 305, y 40. Example:
                // 320x200 becomes 160x100, so x = 305 + (161 - 160) / 2 = 305 and y = 40 + (161 -
                // 100) / 2 = 70 in integer division.
                if (System.IO.File.Exists(gal + "File/" + DFe.Sigla))
                {
                    System.Drawing.Image image = System.Drawing.Image.FromFile(gal + "File/" + DFe.Sigla);
                    if (image.Width > 160)
                    {
                        image = image.GetThumbnailImage(160, 160 * image.Height / image.Width, new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (image.Height > 160)
                    {
                        image = image.GetThumbnailImage(160 * image.Width / image.Height, 160, new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    g.DrawImage(image, new System.Drawing.Rectangle(305 + (161 - image.Width) / 2, 40 + curpoz + (161 - image.Height) / 2, image.Width, image.Height));
                    image.Dispose();
                    imagine = true;
                }

                // Scaled to a fixed 682x573 and placed at x 40, y 379, the top edge of the item
                // table header once the table is shifted down by 100. Like the background, it
                // depends on DFe.PrintF1A4.
                if (System.IO.File.Exists(gal + "File/f2_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                    {
                        System.Drawing.Image image2 = System.Drawing.Image.FromFile(gal + "File/f2_" + DFe.IdFirma + ".jpg");
                        System.Drawing.Bitmap imagea2 = new System.Drawing.Bitmap(image2, 682, 573);
                        g.DrawImage(imagea2, 40, 379 + curpoz);
                        imagea2.Dispose();
                        image2.Dispose();
                    }
                }

                // The st_ image keeps its own pixel size and is placed at x 40, y 966, just above
                // the totals block at y 976. It is drawn only when DFe.PrintStA4 is "0" or "1".
                if (System.IO.File.Exists(gal + "File/st_" + DFe.IdFirma + ".jpg"))
                {
                    if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                    {
                        System.Drawing.Image image5 = System.Drawing.Image.FromFile(gal + "File/st_" + DFe.IdFirma + ".jpg");
                        g.DrawImage(image5, 40, 966 + curpoz, image5.Width, image5.Height);
                        image5.Dispose();
                    }
                }
            }
            catch { }

            // The page frame is drawn with p2, so it carries the copy colour, and spans y 30 to
            // 1090.
            g.DrawRectangle(p2, new System.Drawing.Rectangle(20, 30 + curpoz, 750, 1060));

            // Decrementing before and incrementing after recovers the value the pen was chosen
            // from, so "Ex n" matches the frame. Example: Culoare 2 at the top gave red and became
            // 3. Here it drops to 2, (2 - 1) % 3 = 1 gives "Ex 2", and it returns to 3.
            if (DFe.PrintCol == "1")
            {
                Culoare--;
                int colntr = 1;
                if (Culoare == 0 || Culoare == 1 || (Culoare - 1) % 3 == 0) colntr = 1;
                else if ((Culoare - 1) % 3 == 1) colntr = 2;
                else if ((Culoare - 1) % 3 == 2) colntr = 3;
                g.DrawString("Ex " + colntr.ToString(), f8, br, new System.Drawing.Rectangle(20, 15 + curpoz, 70, 15), stringFormatUJ);
                Culoare++;
            }

            // The site footer is drawn unless FaraQuadatix is "1".
            if (DFe.FaraQuadatix != "1")
                g.DrawString("www.invoice-suite.example", f8, br, new System.Drawing.Rectangle(20, 38 + curpoz + 1060 - 20, 735, 20), stringFormatR);

            // When DFc.ObsSub is "A", a large gray 40 pt text is drawn at y 700, across the table
            // body. It is drawn before the table, so the item text and cell lines print on top of
            // it.
            if (DFc.ObsSub == "A")
            {
                System.Drawing.Font fontA = new System.Drawing.Font("Times New Roman", 40, System.Drawing.FontStyle.Bold);
                System.Drawing.SolidBrush brA = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
                g.DrawString(FacturaExterna("A N U L A T"), fontA, brA, new System.Drawing.Rectangle(60, 700 + curpoz, 750, 80), stringFormatM);
            }

            // AfiseazaCont's text is inserted into the Furnizor block right after the Judet line.
            string siurl = AfiseazaCont();

            string furn = FacturaExterna("Furnizor : ") + DFe.NumeFirma + FacturaExterna("\nC.I.F. : ") + DFe.Cod +
                    FacturaExterna("\nNr ord reg com : ") + DFe.Reg +
                    FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("\nJudet : ") + DFe.Judet + siurl +
                    FacturaExterna("\nCapital Social : ") + DFe.Capital + "\n" + DFe.Obs1 + "\n" + DFe.Obs2;
            // With the Sigla image, the Furnizor box is 263 px wide and ends at x 303, just left
            // of the image at x 305. Without it the box widens to 400 px. Both are clipped to 223
            // px height.
            if (imagine)
                g.DrawString(furn, f10, br, new System.Drawing.Rectangle(40, 36 + curpoz, 263, 223), stringFormat);
            else g.DrawString(furn, f10, br, new System.Drawing.Rectangle(40, 36 + curpoz, 400, 223), stringFormat);


            // DFe.P equal to "PJ" only chooses which pair of labels precedes DFc.Cod and DFc.Reg.
            // Both branches print the same two fields.
            string cump = FacturaExterna("Cumparator : ") + DFc.NumeFirma;

            if (DFe.P == "PJ")
            {
                cump += FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("\nNr ord reg com : ") + DFc.Reg;
            }
            else
            {
                cump += FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("\nC.I. : ") + DFc.Reg;
            }

            cump += FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("\nJudet : ") + DFc.Judet +
            FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);

            // The Cumparator block starts at x 493 (563 - 70). Like the Furnizor block, it is cut
            // to 223 px by LineLimit and ellipsis trimming, so extra lines are dropped.
            g.DrawString(cump, f10, br, new System.Drawing.Rectangle(563 - 70, 36 + curpoz, 263, 223), stringFormat);

            // The title spans the full table width, 697 px from x 40, centred both ways at y 259,
            // above the series, number and date lines at y 289, 306 and 323.
            g.DrawString(FacturaExterna(DFe.Titlu), f12w, br, new System.Drawing.Rectangle(40, 259 + curpoz, 697, 30), stringFormatM);
            g.DrawString(FacturaExterna("SERIA :"), f10, br, new System.Drawing.Rectangle(280, 289 + curpoz, 300, 17), stringFormat);

            // The number label depends on DFe.Titlu. An exact match on the whole title chooses the
            // "NR. AVIZ" label. Otherwise any title containing "FACTURA" in any letter case gets
            // "NR. FACTURII", and every other title gets "NR. :".
            if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII") g.DrawString(FacturaExterna("NR. AVIZ : "), f10, br, new System.Drawing.Rectangle(280, 306 + curpoz, 300, 17), stringFormat);
            else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0) g.DrawString(FacturaExterna("NR. FACTURII : "), f10, br, new System.Drawing.Rectangle(280, 306 + curpoz, 300, 17), stringFormat);
            else g.DrawString(FacturaExterna("NR. : "), f10, br, new System.Drawing.Rectangle(280, 306 + curpoz, 300, 17), stringFormat);

            g.DrawString(FacturaExterna("DATA (zi/luna/an) : "), f10, br, new System.Drawing.Rectangle(280, 323 + curpoz, 300, 17), stringFormat);
            // Series, number and date are drawn only when Lista has rows. The values are
            // right-aligned in a box ending at x 490, next to the labels that start at x 280. When
            // DFe.OraFacturii is "DA", the time goes in its own box starting at x 490, right after
            // the date.
            if (Lista.Count != 0)
            {
                g.DrawString(SerieFac, f12b, br, new System.Drawing.Rectangle(260, 289 + curpoz, 230, 17), stringFormatR);
                g.DrawString(NumarFac.PadLeft(DFe.NrC, '0'), f12b, br, new System.Drawing.Rectangle(260, 306 + curpoz, 230, 17), stringFormatR);
                if (DFe.OraFacturii == "DA")
                    g.DrawString(DataF.ToString("   HH:mm:ss"), f12b, br, new System.Drawing.Rectangle(490, 323 + curpoz, 230, 17), stringFormat);
                g.DrawString(DataF.ToString("dd - MM - yyyy"), f12b, br, new System.Drawing.Rectangle(260, 323 + curpoz, 230, 17), stringFormatR);
            }

            // lucr comes from element 11 of the totals row, and only whether it is zero matters:
            // non-zero adds the discount column to every layout below. If direct conversion fails,
            // the text before the first space is tried. With an empty Lista, index -1 throws, both
            // catches absorb it, and lucr stays 0.
            decimal lucr = 0;
            try { lucr = System.Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString()); }
            catch
            {
                try
                {
                    if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            lucr = System.Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
                        }
                        catch { }
                    }
                }
                catch { }
            }

            // Diferenta de 100 puncte
            curpoz = 100;

            // From here curpoz is 100. The header cells run from y 379 to 444, the 12 px
            // column-number row from 444 to 456, and the item body starts at y 456.
            g.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare), f12b, br, new System.Drawing.Rectangle(40, 259 + curpoz, 520, 20), stringFormat);
            // The GetCurs text sits right-aligned in a 14 px strip at y 365, overlapping the
            // left-aligned ScrieCotaTVA line vertically but not horizontally.
            g.DrawString(this.GetCurs(Lista), f8, br, new System.Drawing.Rectangle(40, 265 + curpoz, 710, 14), stringFormatR);

            // The first four columns are fixed: Nr. crt. 30 px, description 283, U.M. 50 and Cant
            // 50. The rest of the width, x 453 to 750, is split by the branches below.
            g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 279 + curpoz, 30, 65));
            g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 279 + 65 + curpoz, 30, 12));
            g.DrawString("0", f8, br, new System.Drawing.Rectangle(40, 279 + 65 + curpoz, 30, 12), stringFormatM);
            g.DrawString(FacturaExterna("Nr. crt."), f10b, br, new System.Drawing.Rectangle(40, 279 + curpoz, 30, 65), stringFormatM);

            g.DrawRectangle(p1, new System.Drawing.Rectangle(40 + 30, 279 + curpoz, 283, 65));
            g.DrawRectangle(p1, new System.Drawing.Rectangle(40 + 30, 279 + 65 + curpoz, 283, 12));
            g.DrawString("1", f8, br, new System.Drawing.Rectangle(40 + 30, 279 + 65 + curpoz, 283, 12), stringFormatM);
            g.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), f10b, br, new System.Drawing.Rectangle(40 + 30, 279 + curpoz, 283, 65), stringFormatM);

            g.DrawRectangle(p1, new System.Drawing.Rectangle(353, 279 + curpoz, 50, 65));
            g.DrawRectangle(p1, new System.Drawing.Rectangle(353, 279 + 65 + curpoz, 50, 12));
            g.DrawString("2", f8, br, new System.Drawing.Rectangle(353, 279 + 65 + curpoz, 50, 12), stringFormatM);
            g.DrawString(FacturaExterna("U.M."), f10b, br, new System.Drawing.Rectangle(353, 279 + curpoz, 50, 65), stringFormatM);

            g.DrawRectangle(p1, new System.Drawing.Rectangle(403, 279 + curpoz, 50, 65));
            g.DrawRectangle(p1, new System.Drawing.Rectangle(403, 279 + 65 + curpoz, 50, 12));
            g.DrawString("3", f8, br, new System.Drawing.Rectangle(403, 279 + 65 + curpoz, 50, 12), stringFormatM);
            g.DrawString(FacturaExterna("Cant"), f10b, br, new System.Drawing.Rectangle(403, 279 + curpoz, 50, 65), stringFormatM);
            // Each of the four layouts fills the same 297 px. With DFe.TVA equal to "Neplatitor de
            // TVA": 100+100+97 with discount, or 148+149 without. Otherwise: 85+80+80+52 with
            // discount, or 100+100+97 without. The header, body frame, per-row cells and totals
            // must all use the same split.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (lucr != 0)
                {
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 279 + curpoz, 100, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 279 + 65 + curpoz, 100, 12));
                    g.DrawString("4", f8, br, new System.Drawing.Rectangle(453, 279 + 65 + curpoz, 100, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Pret unitar"), f10b, br, new System.Drawing.Rectangle(453, 279 + curpoz, 100, 25), stringFormatM);
                    // The currency label from DFe.Mon goes in the bottom 20 px of each money
                    // header cell, under the wrapped title in the top part.
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(453, 279 + 45 + curpoz, 100, 20), stringFormatM);

                    g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 279 + curpoz, 100, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 279 + 65 + curpoz, 100, 12));
                    g.DrawString("5", f8, br, new System.Drawing.Rectangle(553, 279 + 65 + curpoz, 100, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Valoarea"), f10b, br, new System.Drawing.Rectangle(553, 279 + curpoz, 100, 45), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(553, 279 + 45 + curpoz, 100, 20), stringFormatM);

                    g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 279 + curpoz, 97, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 279 + 65 + curpoz, 97, 12));
                    // The discount header and its column number use br2, so they turn gray
                    // together with the discount values when DFe.Accize is "1".
                    g.DrawString("6", f8, br2, new System.Drawing.Rectangle(653, 279 + 65 + curpoz, 97, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Discount"), f10b, br2, new System.Drawing.Rectangle(653, 279 + curpoz, 97, 45), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br2, new System.Drawing.Rectangle(653, 279 + 45 + curpoz, 97, 20), stringFormatM);
                }
                else
                {
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 279 + curpoz, 148, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 279 + 65 + curpoz, 148, 12));
                    g.DrawString("4", f8, br, new System.Drawing.Rectangle(453, 279 + 65 + curpoz, 148, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Pret unitar"), f10b, br, new System.Drawing.Rectangle(453, 279 + curpoz, 148, 25), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(453, 279 + 45 + curpoz, 148, 20), stringFormatM);

                    g.DrawRectangle(p1, new System.Drawing.Rectangle(601, 279 + curpoz, 149, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(601, 279 + 65 + curpoz, 149, 12));
                    g.DrawString("5", f8, br, new System.Drawing.Rectangle(601, 279 + 65 + curpoz, 149, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Valoarea"), f10b, br, new System.Drawing.Rectangle(601, 279 + curpoz, 149, 45), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(601, 279 + 45 + curpoz, 149, 20), stringFormatM);
                }
            }
            else
            {
                if (lucr != 0)
                {
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 279 + curpoz, 85, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 279 + 65 + curpoz, 85, 12));
                    g.DrawString("4", f8, br, new System.Drawing.Rectangle(453, 279 + 65 + curpoz, 85, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Pret unitar"), f10b, br, new System.Drawing.Rectangle(453, 279 + curpoz, 85, 25), stringFormatM);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), f10b, br, new System.Drawing.Rectangle(453, 279 + 20 + curpoz, 85, 20), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(453, 279 + 45 + curpoz, 85, 20), stringFormatM);

                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 85, 279 + curpoz, 80, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 85, 279 + 65 + curpoz, 80, 12));
                    g.DrawString("5", f8, br, new System.Drawing.Rectangle(453 + 85, 279 + 65 + curpoz, 80, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Valoarea"), f10b, br, new System.Drawing.Rectangle(453 + 85, 279 + curpoz, 80, 45), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(453 + 85, 279 + 45 + curpoz, 80, 20), stringFormatM);

                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 165, 279 + curpoz, 80, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 165, 279 + 65 + curpoz, 80, 12));
                    g.DrawString("6", f8, br, new System.Drawing.Rectangle(453 + 165, 279 + 65 + curpoz, 80, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), f10b, br, new System.Drawing.Rectangle(453 + 165, 279 + curpoz, 80, 45), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(453 + 165, 279 + 45 + curpoz, 80, 20), stringFormatM);

                    g.DrawRectangle(p1, new System.Drawing.Rectangle(698, 279 + curpoz, 52, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(698, 279 + 65 + curpoz, 52, 12));
                    g.DrawString("7", f8, br2, new System.Drawing.Rectangle(698, 279 + 65 + curpoz, 52, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Dis count"), f10b, br2, new System.Drawing.Rectangle(698, 279 + curpoz, 52, 45), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br2, new System.Drawing.Rectangle(698, 279 + 45 + curpoz, 52, 20), stringFormatM);
                }
                else
                {
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 279 + curpoz, 100, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 279 + 65 + curpoz, 100, 12));
                    g.DrawString("4", f8, br, new System.Drawing.Rectangle(453, 279 + 65 + curpoz, 100, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Pret unitar"), f10b, br, new System.Drawing.Rectangle(453, 279 + curpoz, 100, 25), stringFormatM);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), f10b, br, new System.Drawing.Rectangle(453, 279 + 20 + curpoz, 100, 20), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(453, 279 + 45 + curpoz, 100, 20), stringFormatM);

                    g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 279 + curpoz, 100, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 279 + 65 + curpoz, 100, 12));
                    g.DrawString("5", f8, br, new System.Drawing.Rectangle(553, 279 + 65 + curpoz, 100, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Valoarea"), f10b, br, new System.Drawing.Rectangle(553, 279 + curpoz, 100, 45), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(553, 279 + 45 + curpoz, 100, 20), stringFormatM);

                    g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 279 + curpoz, 97, 65));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 279 + 65 + curpoz, 97, 12));
                    g.DrawString("6", f8, br, new System.Drawing.Rectangle(653, 279 + 65 + curpoz, 97, 12), stringFormatM);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), f10b, br, new System.Drawing.Rectangle(653, 279 + curpoz, 97, 45), stringFormatM);
                    g.DrawString("-" + DFe.Mon + "-", f10b, br, new System.Drawing.Rectangle(653, 279 + 45 + curpoz, 97, 20), stringFormatM);
                }
            }

            // The body frame draws each column as one rectangle 520 px tall, 26 rows of 20 px,
            // from y 456 to 976. Column lines therefore still show below the last item on a short
            // page.
            g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 356 + curpoz, 30, 520));
            g.DrawRectangle(p1, new System.Drawing.Rectangle(70, 356 + curpoz, 283, 520));
            g.DrawRectangle(p1, new System.Drawing.Rectangle(353, 356 + curpoz, 50, 520));
            g.DrawRectangle(p1, new System.Drawing.Rectangle(403, 356 + curpoz, 50, 520));
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (lucr != 0)
                {
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 356 + curpoz, 100, 520));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 356 + curpoz, 100, 520));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 356 + curpoz, 97, 520));
                }
                else
                {
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 356 + curpoz, 148, 520));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(601, 356 + curpoz, 149, 520));
                }
            }
            else
            {
                if (lucr != 0)
                {
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 356 + curpoz, 85, 520));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 85, 356 + curpoz, 80, 520));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 165, 356 + curpoz, 80, 520));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(698, 356 + curpoz, 52, 520));
                }
                else
                {
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 356 + curpoz, 100, 520));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 356 + curpoz, 100, 520));
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 356 + curpoz, 97, 520));
                }
            }

            // curpoz2 counts the 20 px rows used on this page. inclusTVA stays true until a row in
            // a TVA layout has anything other than INCLUS in element 6. It later decides whether
            // the TVA total cell reads "Inclus".
            int curpoz2 = 0;
            bool inclusTVA = true;

            // NumarPagini receives 26, the same row capacity the overflow check enforces. Its
            // result is the second number in "Pagina n/m".
            int nrpag = NumarPagini(g, f10e, f10e, 26);
            int randuriObs = 0;
            // The Obs text is measured at 283 px width with 20 px lines. Its rows are reserved
            // only beneath the last item, so that item moves to a new page if it and the text do
            // not fit together.
            if (DFe.ObservatiiFactura == "1")
                randuriObs = NumarRanduri(g, f8, DFe.ObsSub, 283, 20);

            // Running page sums: tv1 adds element 5, tv2 the numeric part of element 6, and tva2
            // element 11. They start at 0 on every call, so the page totals cover only the rows
            // drawn on that page.
            decimal tv2 = 0;
            decimal tv1 = 0;
            decimal tva2 = 0;
            // The loop stops before Lista.Count - 2, so the last two rows are never drawn as
            // items; the last one supplies the totals. Starting at index lets a continuation page
            // resume at the row that did not fit.
            for (int i = index; i < (Lista.Count - 2); i++)
            {
                // A row's height in 20 px lines is the larger of two NumarRanduri measurements:
                // the GetProdus text at 280 px, or element 6 at 97 px.
                int randuri = Math.Max(NumarRanduri(g, f10, GetProdus(
                    ((ArrayList)Lista[i])[0].ToString(),
                    ((ArrayList)Lista[i])[1].ToString(),
                    ((ArrayList)Lista[i])[7].ToString(),
                    ((ArrayList)Lista[i])[13].ToString(),
                    ((ArrayList)Lista[i])[3].ToString(),
                    ((ArrayList)Lista[i])[5].ToString(),
                    ((ArrayList)Lista[i])[6].ToString()), 280, 20), NumarRanduri(g, f10, ((ArrayList)Lista[i])[6].ToString(), 97, 20));

                // Only the last item row, at Lista.Count - 3, carries the Obs rows into the fit
                // check.
                int randuriTM = randuriObs;
                if (!(i == (Lista.Count - 3))) randuriTM = 0;

                // With curpoz 100, the test reduces to curpoz2 + randuri + randuriTM > 26.
                // Example: after 24 used rows, a 3-line item gives 456 + 480 + 60 = 996 > 976 and
                // moves to the next page. A 2-line item gives exactly 976 and still fits.
                if (356 + 20 * curpoz2 + curpoz + 20 * (randuri + randuriTM) > (356 + 30 + 30 + 560))
                {
                    // Stores the row that did not fit as the next start, prints the page totals at
                    // the bottom, requests another page and returns. The Obs text and the totals
                    // block are skipped, so they appear only on the last page.
                    index = i;
                    pagina++;
                    // The third page total is labelled Accize or Discount depending on DFe.Accize,
                    // but both labels show tva2, the element 11 sum. Without the discount column,
                    // tva2 is never added to and is not shown.
                    if (lucr != 0)
                    {
                        if (DFe.Accize == "1") g.DrawString("Total  Valoare/pagina : " + tv1.ToString() + "     TVA : " + tv2.ToString() + "     Accize : " + tva2.ToString(), f10, br, new System.Drawing.Rectangle(20, 1043, 735, 20), stringFormatR);
                        else
                            g.DrawString("Total  Valoare/pagina : " + tv1.ToString() + "     TVA : " + tv2.ToString() + "     Discount : " + tva2.ToString(), f10, br, new System.Drawing.Rectangle(20, 1043, 735, 20), stringFormatR);
                    }
                    else
                        g.DrawString("Total  Valoare/pagina : " + tv1.ToString() + "     TVA : " + tv2.ToString(), f10, br, new System.Drawing.Rectangle(20, 1043, 735, 20), stringFormatR);

                    // "Total pagina" is value plus TVA minus the third sum. For example, tv1 1000,
                    // tv2 190 and tva2 50 print 1140.
                    tv1 += tv2;
                    tv1 -= tva2;
                    g.DrawString("Total pagina : " + tv1.ToString(), f10, br, new System.Drawing.Rectangle(20, 1063, 735, 20), stringFormatR);

                    g.DrawString("Pagina " + pagina.ToString() + "/" + nrpag.ToString(), f10, br, new System.Drawing.Rectangle(20, 1098, 735, 20), stringFormatR);

                    // Culoare is decremented so the next call's increment at the top returns it to
                    // the same value. The continuation page then gets the same frame colour and
                    // "Ex" number.
                    e.HasMorePages = true;
                    Culoare--;
                    return;
                }

                // Each cell is 20 * randuri high and starts at y 456 + 20 * curpoz2. All cells of
                // one item therefore line up even when only one column's text wraps.
                g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 356 + 20 * curpoz2 + curpoz, 30, 20 * randuri));
                g.DrawRectangle(p1, new System.Drawing.Rectangle(70, 356 + 20 * curpoz2 + curpoz, 283, 20 * randuri));
                g.DrawRectangle(p1, new System.Drawing.Rectangle(353, 356 + 20 * curpoz2 + curpoz, 50, 20 * randuri));
                g.DrawRectangle(p1, new System.Drawing.Rectangle(403, 356 + 20 * curpoz2 + curpoz, 50, 20 * randuri));

                g.DrawString((((ArrayList)Lista[i])[0].ToString()), f10e, br, new System.Drawing.Rectangle(40, 356 + 20 * curpoz2 + curpoz, 30, 20 * randuri), stringFormatM);
                // The description starts at x 73, 3 px inside its column, left aligned and
                // vertically centred over all the row's lines.
                g.DrawString(GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(),
                                                        ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(),
                                                        ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), f10e, br, new System.Drawing.Rectangle(73, 356 + 20 * curpoz2 + curpoz, 280, 20 * randuri), stringFormatUJ);
                g.DrawString((((ArrayList)Lista[i])[2].ToString()), f10e, br, new System.Drawing.Rectangle(353, 356 + 20 * curpoz2 + curpoz, 50, 20 * randuri), stringFormatM);

                // A quantity of 7 or more characters switches to the 7 pt font so it fits the 50
                // px Cant column.
                if ((((ArrayList)Lista[i])[3]).ToString().Length >= 7) g.DrawString((((ArrayList)Lista[i])[3].ToString()), f8, br, new System.Drawing.Rectangle(403, 356 + 20 * curpoz2 + curpoz, 50, 20 * randuri), stringFormatM);
                else g.DrawString((((ArrayList)Lista[i])[3].ToString()), f10e, br, new System.Drawing.Rectangle(403, 356 + 20 * curpoz2 + curpoz, 50, 20 * randuri), stringFormatM);

                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (lucr != 0)
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 356 + 20 * curpoz2 + curpoz, 97, 20 * randuri));
                        g.DrawString((((ArrayList)Lista[i])[4].ToString()), f10e, br, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri), stringFormatM);
                        g.DrawString((((ArrayList)Lista[i])[5].ToString()), f10e, br, new System.Drawing.Rectangle(553, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri), stringFormatM);

                        g.DrawString((((ArrayList)Lista[i])[11].ToString()), f10e, br2, new System.Drawing.Rectangle(653, 356 + 20 * curpoz2 + curpoz, 97, 20 * randuri), stringFormatM);
                        // Both conversions share one try. If element 5 fails, neither sum grows
                        // for this row. If element 11 fails, element 5 has already been added to
                        // tv1.
                        try { tv1 += System.Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString()); tva2 += System.Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString()); }
                        catch { }
                    }
                    else
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 148, 20 * randuri));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(601, 356 + 20 * curpoz2 + curpoz, 149, 20 * randuri));
                        g.DrawString((((ArrayList)Lista[i])[4].ToString()), f10e, br, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 148, 20 * randuri), stringFormatM);
                        g.DrawString((((ArrayList)Lista[i])[5].ToString()), f10e, br, new System.Drawing.Rectangle(601, 356 + 20 * curpoz2 + curpoz, 149, 20 * randuri), stringFormatM);
                        try { tv1 += System.Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString()); }
                        catch { }
                    }
                }
                else
                {
                    if (lucr != 0)
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 85, 20 * randuri));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 85, 356 + 20 * curpoz2 + curpoz, 80, 20 * randuri));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 165, 356 + 20 * curpoz2 + curpoz, 80, 20 * randuri));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(698, 356 + 20 * curpoz2 + curpoz, 52, 20 * randuri));

                        // Element 6 equal to INCLUS, in any letter case, prints a dash instead of
                        // the unit price and leaves inclusTVA unchanged. Any other value prints
                        // element 4 and clears inclusTVA.
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS") g.DrawString("-", f10e, br, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 85, 20 * randuri), stringFormatM);
                        else
                        {
                            g.DrawString((((ArrayList)Lista[i])[4].ToString()), f10e, br, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 85, 20 * randuri), stringFormatM);
                            inclusTVA = false;
                        }

                        g.DrawString((((ArrayList)Lista[i])[5].ToString()), f10e, br, new System.Drawing.Rectangle(453 + 85, 356 + 20 * curpoz2 + curpoz, 80, 20 * randuri), stringFormatM);
                        // Element 6 is shown through FacturaExterna in the TVA value column. The
                        // discount value in element 11 uses br2.
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), f10e, br, new System.Drawing.Rectangle(453 + 165, 356 + 20 * curpoz2 + curpoz, 80, 20 * randuri), stringFormatM);
                        g.DrawString((((ArrayList)Lista[i])[11].ToString()), f10e, br2, new System.Drawing.Rectangle(698, 356 + 20 * curpoz2 + curpoz, 52, 20 * randuri), stringFormatM);

                        // Only the part of element 6 before the first space is added to tv2. A
                        // non-numeric element 6 with no space, such as INCLUS, throws in the else
                        // branch. tv1 keeps element 5, but tva2 skips element 11 for that row,
                        // because it comes later in the same try.
                        try
                        {
                            tv1 += System.Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                            if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                            {
                                try
                                {
                                    tv2 += System.Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                }
                                catch { }
                            }
                            else tv2 += System.Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                            tva2 += System.Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                        }
                        catch { }
                    }
                    else
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 356 + 20 * curpoz2 + curpoz, 97, 20 * randuri));

                        // Same INCLUS rule as the discount layout: a dash replaces the unit price,
                        // and any other element 6 clears inclusTVA.
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS") g.DrawString("-", f10e, br, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri), stringFormatM);
                        else
                        {
                            g.DrawString((((ArrayList)Lista[i])[4].ToString()), f10e, br, new System.Drawing.Rectangle(453, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri), stringFormatM);
                            inclusTVA = false;
                        }

                        g.DrawString((((ArrayList)Lista[i])[5].ToString()), f10e, br, new System.Drawing.Rectangle(553, 356 + 20 * curpoz2 + curpoz, 100, 20 * randuri), stringFormatM);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), f10e, br, new System.Drawing.Rectangle(653, 356 + 20 * curpoz2 + curpoz, 97, 20 * randuri), stringFormatM);

                        // Same sums as the discount layout without tva2. A non-numeric element 6
                        // still leaves element 5 in tv1, because it was added first.
                        try
                        {
                            tv1 += System.Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                            if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                            {
                                try
                                {
                                    tv2 += System.Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                }
                                catch { }
                            }
                            else tv2 += System.Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                        }
                        catch { }
                    }
                }

                // curpoz2 grows by the row's full line count, so the next row starts directly
                // below every wrapped line of this one.
                curpoz2 += randuri;
            }

            // Reached only on the last page. The Obs text fills the description column from below
            // the last row down to the 26-row bottom, 20 * (26 - curpoz2) high, anchored to the
            // bottom edge by stringFormatUS. A title containing PROFORMA wins over one containing
            // AVIZ, and any other title uses DFe.ObsSub.
            if (DFe.ObservatiiFactura == "1")
            {
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
                    g.DrawString(DFe.Obs3P, fmo, br, new System.Drawing.Rectangle(40 + 30, 356 + 20 * curpoz2 + curpoz, 283, 20 * (26 - curpoz2)), stringFormatUS);
                else if (DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                    g.DrawString(DFe.Obs3A, fmo, br, new System.Drawing.Rectangle(40 + 30, 356 + 20 * curpoz2 + curpoz, 283, 20 * (26 - curpoz2)), stringFormatUS);
                else
                    g.DrawString(DFe.ObsSub, fmo, br, new System.Drawing.Rectangle(40 + 30, 356 + 20 * curpoz2 + curpoz, 283, 20 * (26 - curpoz2)), stringFormatUS);
            }


            // index is non-zero here only when an earlier page overflowed, so a one-page document
            // gets no page number. pagina was raised once per earlier page, so this increment
            // yields the last page's number.
            if (index != 0)
            {
                pagina++;
                g.DrawString("Pagina " + pagina.ToString() + "/" + nrpag.ToString(), f10, br, new System.Drawing.Rectangle(20, 1098, 735, 20), stringFormatR);
            }

            // curpoz 500 places the totals block at y 976, directly under the 520 px table body.
            curpoz = 500;
            // With DFe.TVA equal to "Neplatitor de TVA", a DFe.DP of "0" gives a single 20 px
            // TOTAL row. Any other value gives a 60 px block with the DPText box and the Delegat
            // fields.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (DFe.DP == "0")
                {
                    if (lucr != 0)
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 400 + 113, 20));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40 + 400 + 113, 476 + 0 + curpoz, 100 + 97, 20));
                        g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz, 400 + 113, 20), stringFormatUJ);
                    }
                    else
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 561, 20));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(601, 476 + 0 + curpoz, 149, 20));
                        g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz, 400 + 113, 20), stringFormatUJ);
                    }
                    // The "Stampila si semnatura" label sits at y 529 + 500 - 400 + 440 = 1069,
                    // below the Data Scadenta line at 1020 and the Modalitate Plata line at 1035.
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), f10, br, new System.Drawing.Rectangle(40, 529 + curpoz - 400 + 440, 220, 20), stringFormat);
                    // daca exista data de scadenta a facturii de plata
                    if (DFe.NrZileSc != -1)
                    {
                        // afisez data de scadenta
                        g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), f8, br, new System.Drawing.Rectangle(20, 480 + curpoz - 400 + 440, 735, 20), stringFormatR);

                    }

                    // daca este setat sa se afiseze si modalitatea de plata
                    if (DFe.ModPl == "1")
                    {
                        // The Modalitate Plata line needs both DFe.ModPl equal to "1" and a
                        // non-empty DFc.MP text. It is placed 15 px under the Data Scadenta
                        // position.
                        if (DFc.MP.ToString() != "")
                            g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), f8, br, new System.Drawing.Rectangle(20, 480 + curpoz - 400 + 440 + 15, 735, 20), stringFormatR);
                    }
                }
                else
                {
                    // In the 60 px variant, TOTAL is right-aligned in its box so it stays right of
                    // the DPText and Delegat fields. The Data Scadenta and Modalitate Plata lines
                    // move 20 px lower, to y 1040 and 1055, and no stamp label is drawn.
                    if (lucr != 0)
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + curpoz, 400 + 113, 60));
                        g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + curpoz, 465, 60), stringFormatRD);
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40 + 400 + 113, 476 + curpoz, 100 + 97, 60));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 476 + curpoz, 100, 60));
                    }
                    else
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + curpoz, 561, 60));
                        g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + curpoz, 400 + 113, 60), stringFormatRD);
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(601, 476 + curpoz, 149, 60));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453, 476 + curpoz, 148, 60));
                    }
                    // daca exista data de scadenta a facturii de plata
                    if (DFe.NrZileSc != -1)
                    {
                        // afisez data de scadenta
                        g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), f8, br, new System.Drawing.Rectangle(20, 480 + curpoz - 400 + 460, 735, 20), stringFormatR);

                    }

                    // daca este setat sa se afiseze si modalitatea de plata
                    if (DFe.ModPl == "1")
                    {
                        if (DFc.MP.ToString() != "")
                            g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), f8, br, new System.Drawing.Rectangle(20, 480 + curpoz - 400 + 460 + 15, 735, 20), stringFormatR);
                    }

                    // The DPText box covers x 40 to 140 and the Delegat fields x 143 to 403, both
                    // drawn over the left part of the 60 px block. The act line starts 15 px down,
                    // so it sits under the name line and can hold two lines.
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 100, 60));
                    g.DrawString(FacturaExterna(DFe.DPText), f8, br, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 100, 60), stringFormat);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), f8, br, new System.Drawing.Rectangle(40 + 103, 476 + curpoz, 260, 15), stringFormat);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), f8, br, new System.Drawing.Rectangle(40 + 103, 476 + curpoz -5 + 20, 260, 45), stringFormat);
                }
            }
            else
            {
                // In the TVA layouts the block always has two rows, TOTAL and TOTAL GENERAL. Each
                // row is 20 px when DFe.DP is "0" and 30 px otherwise.
                if (DFe.DP == "0")
                {
                    if (lucr != 0)
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 400 + 98, 20));
                        // With DFe.Accize equal to "1", the TOTAL cell splits into a 10 px label
                        // and a gray "din care accize" line. This matches the two-line value cells
                        // drawn below.
                        if (DFe.Accize == "1")
                        {
                            g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz, 400 + 113, 10), stringFormatUJ);
                            g.DrawString(FacturaExterna("din care accize"), f8, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz + 10, 400 + 113, 10), stringFormatUJ);
                        }
                        else g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz, 400 + 113, 20), stringFormatUJ);

                        // The value, TVA value and discount cells of the TOTAL row reuse the
                        // column x positions 538, 618 and 698.
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz, 80, 20));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 20));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(698, 476 + 0 + curpoz, 52, 20));

                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 20 + curpoz, 400 + 98, 20));
                        g.DrawString(FacturaExterna("TOTAL GENERAL"), f12b, br, new System.Drawing.Rectangle(40, 476 + 20 + curpoz, 400 + 113, 20), stringFormatM);
                        // The TOTAL GENERAL value cell spans the value, TVA and discount columns:
                        // 80 + 80 + 52 = 212 px.
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 85, 476 + 20 + curpoz, 80 + 80 + 52, 20));
                    }
                    else
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 400 + 113, 20));
                        g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz, 400 + 113, 20), stringFormatUJ);
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 476 + 0 + curpoz, 100, 20));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 476 + 0 + curpoz, 97, 20));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 20 + curpoz, 400 + 113, 20));
                        g.DrawString(FacturaExterna("TOTAL GENERAL"), f12b, br, new System.Drawing.Rectangle(40, 476 + 20 + curpoz, 400 + 113, 20), stringFormatM);
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 476 + 20 + curpoz, 100 + 97, 20));
                    }
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), f10, br, new System.Drawing.Rectangle(40, 529 + curpoz - 400 + 440, 220, 20), stringFormat);
                    // daca exista data de scadenta a facturii de plata
                    if (DFe.NrZileSc != -1)
                    {
                        // afisez data de scadenta
                        g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), f8, br, new System.Drawing.Rectangle(20, 480 + curpoz - 400 + 440, 735, 20), stringFormatR);
                    }

                    // daca este setat sa se afiseze si modalitatea de plata
                    if (DFe.ModPl == "1")
                    {
                        if (DFc.MP.ToString() != "")
                            g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), f8, br, new System.Drawing.Rectangle(20, 480 + curpoz - 400 + 440 + 15, 735, 20), stringFormatR);
                    }
                }
                else
                {
                    // daca exista data de scadenta a facturii de plata
                    if (DFe.NrZileSc != -1)
                    {
                        // afisez data de scadenta
                        g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), f8, br, new System.Drawing.Rectangle(20, 480 + curpoz - 400 + 440 + 20, 735, 20), stringFormatR);

                    }

                    // daca este setat sa se afiseze si modalitatea de plata
                    if (DFe.ModPl == "1")
                    {
                        if (DFc.MP.ToString() != "")
                            g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), f8, br, new System.Drawing.Rectangle(20, 480 + curpoz - 400 + 440 + 35, 735, 20), stringFormatR);
                    }

                    if (lucr != 0)
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 400 + 98, 60));
                        if (DFe.Accize == "1")
                        {
                            g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz, 488, 15), stringFormatRD);
                            g.DrawString(FacturaExterna("din care accize"), f8, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz + 15, 488, 15), stringFormatRD);
                        }
                        else g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz, 488, 30), stringFormatRD);


                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz, 80, 30));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 30));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(698, 476 + 0 + curpoz, 52, 30));

                        g.DrawString(FacturaExterna("TOTAL GENERAL"), f12b, br, new System.Drawing.Rectangle(40, 476 + 30 + curpoz, 488, 30), stringFormatRD);
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(453 + 85, 476 + 30 + curpoz, 80 + 80 + 52, 30));
                    }
                    else
                    {
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 400 + 113, 60));
                        g.DrawString(FacturaExterna("TOTAL"), f10, br, new System.Drawing.Rectangle(40 + 3, 476 + 0 + curpoz, 400 + 113 - 10, 30), stringFormatRD);

                        g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 476 + 0 + curpoz, 100, 30));
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(653, 476 + 0 + curpoz, 97, 30));

                        g.DrawString(FacturaExterna("TOTAL GENERAL"), f12b, br, new System.Drawing.Rectangle(40, 476 + 30 + curpoz, 400 + 113 - 10, 30), stringFormatRD);
                        g.DrawRectangle(p1, new System.Drawing.Rectangle(553, 476 + 30 + curpoz, 100 + 97, 30));
                    }
                    // These lines split the strip between x 403 and 553 into the two 30 px rows
                    // and draw its left edge at x 403. That area sits beside the DPText and
                    // Delegat fields.
                    g.DrawLine(p1, 403, 476 + 30 + curpoz, 553, 476 + 30 + curpoz);
                    g.DrawLine(p1, 403, 476 + curpoz, 403, 476 + 60 + curpoz);
                    g.DrawRectangle(p1, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 100, 60));
                    g.DrawString(FacturaExterna(DFe.DPText), f8, br, new System.Drawing.Rectangle(40, 476 + 0 + curpoz, 100, 60), stringFormat);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), f8, br, new System.Drawing.Rectangle(40 + 103, 476 + curpoz, 260, 15), stringFormat);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), f8, br, new System.Drawing.Rectangle(40 + 103, 476 + curpoz -5 + 20, 260, 45), stringFormat);
                }
            }

            // b12 joins the delivery person and the "Semnatura de primire" placeholder into one
            // line at y 480 + 500 - 400 + 440 + 20 = 1040, 520 px wide. When Ex1 has items, the
            // person label is the fixed "Persoana livrare" text; otherwise it is DFe.PersL.
            string b12 = "";
            if ((UserL.Replace(" ", "") != "") && DFe.PersL != "0")
            {
                if (Ex1.Count > 0) b12 += FacturaExterna("Persoana livrare : ") + UserL;
                else b12 += DFe.PersL + " : " + UserL;
            }
            if (DFe.SdP.ToString() == "DA")
                b12 += FacturaExterna("                    Semnatura de primire : ..............");

            g.DrawString(b12, f8, br, new System.Drawing.Rectangle(40, 480 + curpoz - 400 + 440 + 20, 520, 30), stringFormat);


            // afisarea la sfarsit de pagina a urmatoarelor info
            if (Lista.Count != 0)
            {
                // total
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    // With DFe.TVA equal to "Neplatitor de TVA", only element 2 of the totals row
                    // is printed. It is centred in x 553 to 750 (400 + 113 + 39 + 1 = 553), in a
                    // 20 or 60 px cell depending on DFe.DP.
                    if (DFe.DP == "0")
                        g.DrawString((((ArrayList)Lista[Lista.Count - 1])[2].ToString()), f10, br, new System.Drawing.Rectangle(400+113+39+1, 476 + 0 + curpoz, 100+97, 20), stringFormatM);
                    else g.DrawString((((ArrayList)Lista[Lista.Count - 1])[2].ToString()), f10, br, new System.Drawing.Rectangle(400 + 113 + 39 + 1, 476 + 0 + curpoz, 100+97, 60), stringFormatM);
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        if (lucr != 0)
                        {
                            // CalculeazaDiscount runs before Total1 and Total2 are read. When
                            // Total1 is non-zero, the value cell shows two 10 px lines: element 5
                            // above and Total1 in "0.00" format below, so 12.5 prints as "12.50".
                            // With accize, the second line is smaller and gray.
                            CalculeazaDiscount();

                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString((((ArrayList)Lista[Lista.Count - 1])[5].ToString()), f10, br, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz, 80, 10), stringFormatM);
                                    g.DrawString(Total1.ToString("0.00"), f8, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz + 10, 80, 10), stringFormatM);
                                }
                                else
                                {
                                    g.DrawString((((ArrayList)Lista[Lista.Count - 1])[5].ToString()), f8, br, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz, 80, 10), stringFormatM);
                                    g.DrawString(Total1.ToString("0.00"), f10, br, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz + 10, 80, 10), stringFormatM);
                                }
                            }
                            else
                            {
                                g.DrawString((((ArrayList)Lista[Lista.Count - 1])[5].ToString()), f8, br, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz, 80, 20), stringFormatM);
                            }

                            // "Inclus" replaces the TVA total only when two things hold: every
                            // TVA-layout row drawn on this page had INCLUS, and element 6 of the
                            // totals row is exactly "0" once commas and dots are removed. "0"
                            // qualifies, while "0.00" becomes "000" and is printed as is.
                            if (inclusTVA && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0") g.DrawString(FacturaExterna("Inclus"), f10, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 20), stringFormatM);
                            else
                            {
                                // Total2 is handled like Total1: when non-zero, the TVA cell shows
                                // element 6 and Total2 on two 10 px lines, grayed and smaller on
                                // the second line with accize.
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString((((ArrayList)Lista[Lista.Count - 1])[6].ToString()), f10, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 10), stringFormatM);
                                        g.DrawString(Total2.ToString("0.00"), f8, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz + 10, 80, 10), stringFormatM);
                                    }
                                    else
                                    {
                                        g.DrawString((((ArrayList)Lista[Lista.Count - 1])[6].ToString()), f8, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 10), stringFormatM);
                                        g.DrawString(Total2.ToString("0.00"), f10, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz + 10, 80, 10), stringFormatM);
                                    }
                                }
                                else g.DrawString((((ArrayList)Lista[Lista.Count - 1])[6].ToString()), f8, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 20), stringFormatM);
                            }
                            // The discount total fills the whole 20 px cell when Total1 and Total2
                            // are both zero. Otherwise it uses only the top 10 px, in line with
                            // the first line of the split value cells.
                            if(Total1+Total2==0) g.DrawString((((ArrayList)Lista[Lista.Count - 1])[11].ToString()), f8, br2, new System.Drawing.Rectangle(698, 476 + 0 + curpoz, 52, 20), stringFormatM);
                            else g.DrawString((((ArrayList)Lista[Lista.Count - 1])[11].ToString()), f8, br2, new System.Drawing.Rectangle(698, 476 + 0 + curpoz, 52, 10), stringFormatM);

                            g.DrawString((((ArrayList)Lista[Lista.Count - 1])[2].ToString()), f12b, br, new System.Drawing.Rectangle(553, 476 + 20 + curpoz, 100 + 97, 20), stringFormatM);
                        }
                        else
                        {
                            // Without the discount column, the value and TVA totals sit at x 553
                            // and 653. The TOTAL GENERAL value spans both, 197 px, in the second
                            // row.
                            g.DrawString((((ArrayList)Lista[Lista.Count - 1])[5].ToString()), f10, br, new System.Drawing.Rectangle(553, 476 + 0 + curpoz, 100, 20), stringFormatM);
                            if (inclusTVA && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0") g.DrawString(FacturaExterna("Inclus"), f10, br, new System.Drawing.Rectangle(653, 476 + 0 + curpoz, 97, 20), stringFormatM);
                            else g.DrawString((((ArrayList)Lista[Lista.Count - 1])[6].ToString()), f10, br, new System.Drawing.Rectangle(653, 476 + 0 + curpoz, 97, 20), stringFormatM);

                            g.DrawString((((ArrayList)Lista[Lista.Count - 1])[2].ToString()), f12b, br, new System.Drawing.Rectangle(553, 476 + 20 + curpoz, 100 + 97, 20), stringFormatM);
                        }
                    }
                    else
                    {
                        // Same choices as the 20 px variant, but using 15 px lines inside 30 px
                        // cells. The TOTAL GENERAL value goes in the lower 30 px row.
                        if (lucr != 0)
                        {
                            CalculeazaDiscount();
                            if (Total1 != 0)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString((((ArrayList)Lista[Lista.Count - 1])[5].ToString()), f10, br, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz, 80, 15), stringFormatM);
                                    g.DrawString(Total1.ToString("0.00"), f8, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz + 15, 80, 15), stringFormatM);
                                }
                                else
                                {
                                    g.DrawString((((ArrayList)Lista[Lista.Count - 1])[5].ToString()), f8, br, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz, 80, 15), stringFormatM);
                                    g.DrawString(Total1.ToString("0.00"), f10, br, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz + 15, 80, 15), stringFormatM);
                                }
                            }
                            else
                                g.DrawString((((ArrayList)Lista[Lista.Count - 1])[5].ToString()), f8, br, new System.Drawing.Rectangle(453 + 85, 476 + 0 + curpoz, 80, 30), stringFormatM);

                            if (inclusTVA && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0") g.DrawString(FacturaExterna("Inclus"), f10, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 15), stringFormatM);
                            else
                            {
                                if (Total2 != 0)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString((((ArrayList)Lista[Lista.Count - 1])[6].ToString()), f10, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 15), stringFormatM);
                                        g.DrawString(Total2.ToString("0.00"), f8, new System.Drawing.SolidBrush(System.Drawing.Color.Gray), new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz + 15, 80, 15), stringFormatM);
                                    }
                                    else
                                    {
                                        g.DrawString((((ArrayList)Lista[Lista.Count - 1])[6].ToString()), f8, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 15), stringFormatM);
                                        g.DrawString(Total2.ToString("0.00"), f10, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz + 15, 80, 15), stringFormatM);
                                    }
                                }
                                else g.DrawString((((ArrayList)Lista[Lista.Count - 1])[6].ToString()), f8, br, new System.Drawing.Rectangle(453 + 165, 476 + 0 + curpoz, 80, 30), stringFormatM);

                            }
                            if(Total1+Total2==0) g.DrawString((((ArrayList)Lista[Lista.Count - 1])[11].ToString()), f8, br2, new System.Drawing.Rectangle(698, 476 + 0 + curpoz, 52, 30), stringFormatM);
                            else g.DrawString((((ArrayList)Lista[Lista.Count - 1])[11].ToString()), f8, br2, new System.Drawing.Rectangle(698, 476 + 0 + curpoz, 52, 15), stringFormatM);



                            g.DrawString((((ArrayList)Lista[Lista.Count - 1])[2].ToString()), f12b, br, new System.Drawing.Rectangle(453 + 85, 476 + 30 + curpoz, 80 + 80 + 52, 30), stringFormatM);
                        }
                        else
                        {
                            // Without the discount column in the 60 px block, the value and TVA
                            // totals fill 30 px cells. TOTAL GENERAL's element 2 spans both
                            // columns below them.
                            g.DrawString((((ArrayList)Lista[Lista.Count - 1])[5].ToString()), f10, br, new System.Drawing.Rectangle(553, 476 + 0 + curpoz, 100, 30), stringFormatM);
                            if (inclusTVA && ((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0") g.DrawString(FacturaExterna("Inclus"), f10, br, new System.Drawing.Rectangle(653, 476 + 0 + curpoz, 97, 30), stringFormatM);
                            else g.DrawString((((ArrayList)Lista[Lista.Count - 1])[6].ToString()), f10, br, new System.Drawing.Rectangle(653, 476 + 0 + curpoz, 97, 30), stringFormatM);

                            g.DrawString((((ArrayList)Lista[Lista.Count - 1])[2].ToString()), f12b, br, new System.Drawing.Rectangle(553, 476 + 30 + curpoz, 100+97, 30), stringFormatM);
                        }
                    }
                }
            }

            // After the last document page, if the Chitanta series and number are set and that
            // page is not yet drawn, index becomes Lista.Count and another page is requested. The
            // next call then matches index == Lista.Count at the top and draws only the Chitanta
            // page.
            if (NumarChit != "" && SerieChit != "") // este o chitanta
            {
                if (index != Lista.Count)
                {
                    index = Lista.Count;
                    e.HasMorePages = true;
                    return;
                }
            }

            // Resets the paging state so the next print job starts from the first row and page 0.
            // This runs only on a document's last page when no Chitanta page follows.
            this.pagina = 0;
            this.index = 0;

            CB.Load(1);
            // The Lista.Count check keeps Lista[-1] from being read when there are no rows, since
            // there is then no totals row to pass to PrinteazaCodDeBareFactura.
            if (CB.PC == 1 && Lista.Count != 0)
            {
                PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
            }
        }
    }
}
