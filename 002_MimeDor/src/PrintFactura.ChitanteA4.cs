/*
 * Draws a cash receipt onto an A4 printed page, and holds small text helpers for PDFsharp drawing.
 * The two print-page handlers stack one to three copies of the same receipt at fixed vertical
 * offsets. Each copy takes seller data from DFe, payer data from DFc, and the amount, series,
 * number, date and exchange rate from fields of the surrounding class. Both handlers call
 * Program.TiparireMono and AdaugaXML(null) before drawing, and they differ mainly in layout: a
 * plain bordered box versus colour-filled header and footer bands. DrawMyStringPDF routes a string
 * to one of three PDF drawing helpers by vertical placement, while DrawMyString word-wraps text
 * into a rectangle line by line.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Collections;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Prints the receipt in the bordered layout. Each copy occupies a 375-unit slot with a
        /// 750x330 border starting 40 below the slot top, seller data on the left and the logo on
        /// the right. Every position below is relative to that slot's yytop.
        /// </summary>
        private void Pdoc4_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font f = new Font("Arial", 9);
            Font f1 = new Font("Arial", 7);
            Font f2 = new Font("Arial", 9, FontStyle.Bold);
            Font fb = new Font("Arial", 8, FontStyle.Bold);
            Font fn = new Font("Arial", 8);

            Font fsem = new Font("Times New Roman", 12, FontStyle.Bold);
            Font fo = new Font("Times New Roman", 11);

            Graphics g = e.Graphics;
            AdaugaXML(null);
            System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            Pen p = new Pen(sb, 1);
            Pen p1 = new Pen(sb, 2);
            // sf2 is left-aligned and vertically centred, sf4 is centred both ways, and sf5 is
            // right-aligned and vertically centred. All of them trim with an ellipsis, and
            // LineLimit lays out only lines that fit whole inside the rectangle.
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.LineLimit;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;
            StringFormat sf1 = new StringFormat();
            sf1.Trimming = StringTrimming.EllipsisCharacter;
            sf1.FormatFlags = StringFormatFlags.LineLimit;
            sf1.Alignment = StringAlignment.Far;
            sf1.LineAlignment = StringAlignment.Near;
            StringFormat sf2 = new StringFormat();
            sf2.Trimming = StringTrimming.EllipsisCharacter;
            sf2.FormatFlags = StringFormatFlags.LineLimit;
            sf2.Alignment = StringAlignment.Near;
            sf2.LineAlignment = StringAlignment.Center;
            StringFormat sf4 = new StringFormat();
            sf4.Trimming = StringTrimming.EllipsisCharacter;
            sf4.FormatFlags = StringFormatFlags.LineLimit;
            sf4.Alignment = StringAlignment.Center;
            sf4.LineAlignment = StringAlignment.Center;
            StringFormat sf5 = new StringFormat();
            sf5.Trimming = StringTrimming.EllipsisCharacter;
            sf5.FormatFlags = StringFormatFlags.LineLimit;
            sf5.Alignment = StringAlignment.Far;
            sf5.LineAlignment = StringAlignment.Center;
            Criptare c = new Criptare();
            // Number of copies on the page: two by default, three when DFe.TVA is "3", one when it
            // is "1". A zero Val_Chit forces three whatever TVA says, so TVA "1" with Val_Chit 0
            // still gives s = 3.
            int s = 2;
            if (DFe.TVA == "3") s = 3;
            if (DFe.TVA == "1") s = 1;
            if (Val_Chit == 0) s = 3;
            for (int gg = 0; gg < s; gg++)
            {
                // Copies 0, 1 and 2 start at 0, 375 and 750, so the third copy's border ends at
                // 750 + 40 + 330 = 1120.
                int yytop = 0;
                if (gg == 1) yytop = 375;
                else if (gg == 2) yytop = 750;
                // With PrintCol "1", each copy gets its own border colour (blue, red, green) and
                // an "Ex n" label above its box. Otherwise p1 stays the 2-wide black pen created
                // above.
                if (DFe.PrintCol == "1")
                {
                    if (gg == 0)
                    {
                        p1 = new Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Blue), 2);
                        g.DrawString("Ex 1", fn, sb, new Rectangle(20, 20 + yytop, 400, 20), sf2);
                    }
                    else if (gg == 1)
                    {
                        p1 = new Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red), 2);
                        g.DrawString("Ex 2", fn, sb, new Rectangle(20, 20 + yytop, 400, 20), sf2);
                    }
                    else if (gg == 2)
                    {
                        p1 = new Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Green), 2);
                        g.DrawString("Ex 3", fn, sb, new Rectangle(20, 20 + yytop, 400, 20), sf2);
                    }

                }
                // A payer Obs1 of exactly "A" lays a large grey "A N U L A T" across the copy. It
                // is drawn before the rest, so later text lands on top of it.
                if (this.DFc.Obs1 == "A")
                {
                    Font f3 = new Font("Times New Roman", 40, FontStyle.Bold);
                    SolidBrush sb1 = new System.Drawing.SolidBrush(Color.Gray);
                    g.DrawString("A N U L A T", f3, sb1, new Rectangle(60, 100 + yytop, 750, 80), sf4);
                }


                // The catch-all covers every file and image step. A missing or unreadable file or
                // a bad path skips the remaining images for this copy, while the text below still
                // prints.
                try
                {
                    // The base folder defaults to the working directory. If conect.txt exists
                    // there, its first line with "date.mid" removed replaces it, so a line naming
                    // a date.mid file yields the folder that holds it. A file with no lines keeps
                    // the working directory.
                    string np = Directory.GetCurrentDirectory() + "/";
                    if (File.Exists(np + "\\conect.txt"))
                    {
                        StreamReader fere = new StreamReader(np + "\\conect.txt");

                        string st = fere.ReadLine();
                        if (st != null)
                        {
                            np = st.Replace("date.mid", "");
                        }
                        fere.Close();
                    }

                    // The stamp file is st_ plus the company id. It is drawn at natural size with
                    // its top-left at (600, 250) in the copy, and only when PrintStA4 is "0" or
                    // "1".
                    if (File.Exists(np + "File/st_" + DFe.IdFirma + ".jpg"))
                    {
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                        {
                            System.Drawing.Image img = System.Drawing.Image.FromFile(np + "File/st_" + DFe.IdFirma + ".jpg");
                            g.DrawImage(img, 600, 250 + yytop, img.Width, img.Height);
                        }
                    }
                    // DFe.Sigla is used as a file name under File/ for the logo.
                    if (File.Exists(np + "File/" + DFe.Sigla))
                    {
                        System.Drawing.Image img = System.Drawing.Image.FromFile(np + "File/" + DFe.Sigla);
                        // Shrinks the logo to at most 160 wide, then to at most 140 high, keeping
                        // the aspect ratio with integer arithmetic that truncates. For example,
                        // 320x100 becomes 160x50 and passes the height check, while 100x280 skips
                        // the first step and becomes 50x140.
                        if (img.Width > 160)
                        {
                            img = img.GetThumbnailImage(160, 160 * img.Height / img.Width,
                              new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                        }
                        if (img.Height > 140)
                        {
                            img = img.GetThumbnailImage(140 * img.Width / img.Height, 140,
                              new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                        }
                        // Centres the logo in a 161x141 box at (560, 40). For a 160x50 logo the
                        // offsets are (161-160)/2 = 0 and (141-50)/2 = 45.
                        g.DrawImage(img, new Rectangle(560 + (161 - img.Width) / 2, 40 + yytop + (141 - img.Height) / 2, img.Width, img.Height));
                    }
                }

                catch { }
                g.DrawRectangle(p1, new Rectangle(20, 40 + yytop, 750, 330));


                // The AfiseazaCont text is spliced in right after the county value with no
                // separator of its own, so any line break it needs must come from that text.
                string SA = AfiseazaCont();

                // Seller block: each label goes through FacturaExterna before its value. The
                // 400x150 rectangle with LineLimit drops whole lines that do not fit, so long
                // Obs1/Obs2 text may not appear.
                string Furn = this.FacturaExterna("Unitatea : ") + this.DFe.NumeFirma + this.FacturaExterna("\nC.I.F. : ") + this.DFe.Cod + this.FacturaExterna("\nNr ord reg com : ")
                        + this.DFe.Reg + this.FacturaExterna("\nSediul : ") + this.DFe.Sediul + this.FacturaExterna("\nJudet : ") + this.DFe.Judet + SA + this.FacturaExterna("\nCapital Social : ") + DFe.Capital + "\n" + this.DFe.Obs1 + "\n" + this.DFe.Obs2;
                g.DrawString(Furn, fb, sb, new Rectangle(40, 40 + yytop, 400, 150), sf2);

                // From here on yytop is 100 lower, so the title at 64 lands 164 below the copy top
                // and the date at 84 lands 184 below it.
                yytop = yytop + 100;
                // A blank form is printed when the amount is zero and the payer name is empty once
                // dots and spaces are removed, so a name of "..." counts as empty. Date and number
                // are then left for filling in by hand.
                if (this.Val_Chit == 0 && this.DFc.NumeFirma.Replace(".", "").Replace(" ", "") == "")
                {
                    g.DrawString("Data : ", fn, sb, new Rectangle(210, 84 + yytop, 380, 20), sf4);
                    g.DrawString("Chitanta Nr. : ", fsem, sb, new Rectangle(210, 64 + yytop, 380, 20), sf4);
                }
                else
                {
                    g.DrawString("Data : " + this.DataC.ToString("dd - MM - yyyy"), fn, sb, new Rectangle(210, 84 + yytop, 380, 20), sf4);
                    // A currency other than the national one gets the longer title in a wider 480
                    // box starting at 160. The number is zero-padded on the left to DFe.NrC
                    // digits, so "45" with NrC 6 prints "000045".
                    if (this.DFe.Mon != this.DFe.MonedaNationala)
                        g.DrawString("Chitanta pentru operatiuni in valuta Nr. : " + this.SerieChit + " " + this.NumarChit.PadLeft(DFe.NrC, '0'), fsem, sb, new Rectangle(160, 64 + yytop, 480, 20), sf4);
                    else
                        g.DrawString("Chitanta Nr. : " + this.SerieChit + " " + this.NumarChit.PadLeft(DFe.NrC, '0'), fsem, sb, new Rectangle(210, 64 + yytop, 380, 20), sf4);

                }
                // The payer sentence carries the amount twice: once through c.transf, and once
                // through TransfSuma together with the currency.
                string am = "Am incasat de la : " + this.DFc.NumeFirma + "  cod fiscal / cnp : " + DFc.Cod + "  nr. reg. com / c.i. : " + DFc.Reg
                   + "  cu adresa : " + DFc.Sediul + " " + DFc.Judet + "  suma de : " + c.transf(Val_Chit) + " " + DFe.Mon + " " + this.TransfSuma(Val_Chit, DFe.Mon) + "  reprezentand " + Repr;

                // For the blank form, dotted placeholders replace the amount and the reason, so
                // both can be written in by hand.
                if (this.Val_Chit == 0 && this.DFc.NumeFirma.Replace(".", "").Replace(" ", "") == "")
                    am = "Am incasat de la : " + this.DFc.NumeFirma + "  cod fiscal / cnp : " + DFc.Cod + "  nr. reg. com / c.i. : " + DFc.Reg
                       + "  cu adresa : " + DFc.Sediul + " " + DFc.Judet + "  suma de : ...........................................  reprezentand ...............................";
                // Foreign-currency layout: the sentence moves up to 100, and a two-row table sits
                // at 180..237 beneath it, with a header row and a values row inside a 700x57 outer
                // box.
                if (this.DFe.Mon != this.DFe.MonedaNationala)
                {
                    g.DrawString(am, fo, sb, new Rectangle(40, 100 + yytop, 700, 80), sf2);
                    g.DrawRectangle(p, new Rectangle(40, 180 + yytop, 700, 57));
                    g.DrawRectangle(p, new Rectangle(40, 180 + yytop, 700, 30));
                    g.DrawRectangle(p, new Rectangle(40, 180 + yytop, 50, 30));
                    g.DrawRectangle(p, new Rectangle(90, 180 + yytop, 500, 30));
                    g.DrawRectangle(p, new Rectangle(590, 180 + yytop, 60, 30));
                    g.DrawRectangle(p, new Rectangle(650, 180 + yytop, 90, 30));
                    g.DrawRectangle(p, new Rectangle(40, 210 + yytop, 50, 27));
                    g.DrawRectangle(p, new Rectangle(90, 210 + yytop, 500, 27));
                    g.DrawRectangle(p, new Rectangle(590, 210 + yytop, 60, 27));
                    g.DrawRectangle(p, new Rectangle(650, 210 + yytop, 90, 27));
                    g.DrawString("Felul valutei", fb, sb, new Rectangle(40, 180 + yytop, 50, 30), sf4);
                    g.DrawString("Suma in valuta", fb, sb, new Rectangle(90, 180 + yytop, 500, 30), sf4);
                    g.DrawString("Cursul", fb, sb, new Rectangle(590, 180 + yytop, 60, 30), sf4);
                    g.DrawString("C/val lei", fb, sb, new Rectangle(650, 180 + yytop, 90, 30), sf4);
                    g.DrawString(DFe.Mon, fn, sb, new Rectangle(40, 210 + yytop, 50, 27), sf4);
                    g.DrawString(c.transf(Val_Chit) + " " + DFe.Mon + "  -  " + this.TransfSuma(Val_Chit, DFe.Mon), fn, sb, new Rectangle(90, 210 + yytop, 500, 27), sf4);
                    g.DrawString(cursv.ToString(), fn, sb, new Rectangle(590, 210 + yytop, 60, 27), sf4);
                    // The national-currency value is the amount times cursv, rounded to 2 decimals
                    // with halves away from zero. For example, 123.45 x 4.9512 = 611.22564 prints
                    // as 611.23.
                    decimal curs = this.Val_Chit * this.cursv;
                    curs = Math.Round(curs, 2, MidpointRounding.AwayFromZero);
                    g.DrawString(curs.ToString(), fn, sb, new Rectangle(650, 210 + yytop, 90, 27), sf4);
                }
                else
                {
                    // National currency needs no table, so the sentence gets the taller 136..236
                    // box where the table would otherwise be.
                    g.DrawString(am, fo, sb, new Rectangle(40, 136 + yytop, 700, 100), sf2);
                }

                // Moves another 20 down. The delivery and signature row then sits at 217 + 120 =
                // 337 below the copy top, inside the border that ends at 370.
                yytop = yytop + 20;
                string perslivr = "";
                // The delivery line prints only when UserL has non-space characters and PersL is
                // not "0". With Ex1 non-empty, the label is the fixed text passed through
                // FacturaExterna; otherwise PersL itself serves as the label.
                if (this.UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                {
                    if (this.Ex1.Count > 0) perslivr = perslivr + this.FacturaExterna("Persoana livrare : ") + this.UserL;
                    else perslivr = perslivr + this.DFe.PersL + " : " + this.UserL;
                    g.DrawString(perslivr, fo, sb, new Rectangle(40, 217 + yytop, 700, 20), sf2);
                }

                // Uses the same rectangle as the delivery line but right-aligned via sf5, so the
                // two share one row and meet only when the name is long.
                if (DFe.StampSemn == "DA") g.DrawString("Stampila si semnatura", f, sb, new Rectangle(40, 217 + yytop, 700, 20), sf5);
            }
        }

        /// <summary>
        /// Prints the same receipt in a banded layout. Each copy has an 80-high header band at 40
        /// filled with the DFe.CulFactura colour, holding the seller name and details, and a
        /// 20-high footer band at 350 holding the delivery and signature row. The title font is
        /// 13-point, and the colour pens are 1 wide instead of 2.
        /// </summary>
        private void Pdoc4_PrintPageNew(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font f = new Font("Arial", 9);
            Font f1 = new Font("Arial", 7);
            Font f2 = new Font("Arial", 9, FontStyle.Bold);
            Font fb = new Font("Arial", 8, FontStyle.Bold);
            Font fn = new Font("Arial", 8);
            Font fsem = new Font("Times New Roman", 13, FontStyle.Bold);
            Font fo = new Font("Times New Roman", 11);

            Graphics g = e.Graphics;
            AdaugaXML(null);
            System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            Pen p = new Pen(sb, 1);
            Pen p1 = new Pen(sb, 2);
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.LineLimit;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Near;
            StringFormat sf1 = new StringFormat();
            sf1.Trimming = StringTrimming.EllipsisCharacter;
            sf1.FormatFlags = StringFormatFlags.LineLimit;
            sf1.Alignment = StringAlignment.Far;
            sf1.LineAlignment = StringAlignment.Near;
            StringFormat sf2 = new StringFormat();
            sf2.Trimming = StringTrimming.EllipsisCharacter;
            sf2.FormatFlags = StringFormatFlags.LineLimit;
            sf2.Alignment = StringAlignment.Near;
            sf2.LineAlignment = StringAlignment.Center;
            StringFormat sf4 = new StringFormat();
            sf4.Trimming = StringTrimming.EllipsisCharacter;
            sf4.FormatFlags = StringFormatFlags.LineLimit;
            sf4.Alignment = StringAlignment.Center;
            sf4.LineAlignment = StringAlignment.Center;
            StringFormat sf5 = new StringFormat();
            sf5.Trimming = StringTrimming.EllipsisCharacter;
            sf5.FormatFlags = StringFormatFlags.LineLimit;
            sf5.Alignment = StringAlignment.Far;
            sf5.LineAlignment = StringAlignment.Center;
            Criptare c = new Criptare();
            int s = 2;
            if (DFe.TVA == "3") s = 3; else if (DFe.TVA == "1") s = 1;
            if (Val_Chit == 0) s = 3;
            // The band colour comes from the colour name in DFe.CulFactura through Color.FromName.
            // One brush is reused for every copy.
            Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.FromName(this.DFe.CulFactura));
            Rectangle[] r1 = new Rectangle[1];
            for (int gg = 0; gg < s; gg++)
            {
                int yytop = 0;
                if (gg == 1) yytop = 375;
                else if (gg == 2) yytop = 750;
                // The footer band is filled before the images, so a stamp tall enough to reach 350
                // is drawn over the band.
                r1[0] = new Rectangle(40, 350 + yytop, 710, 20);
                g.FillRectangle(b, r1[0]);

                if (DFe.PrintCol == "1")
                {
                    if (gg == 0)
                    {
                        p1 = new Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Blue), 1);
                        g.DrawString("Ex 1", fn, sb, new Rectangle(40, 20 + yytop, 400, 20), sf2);
                    }
                    else if (gg == 1)
                    {
                        p1 = new Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Red), 1);
                        g.DrawString("Ex 2", fn, sb, new Rectangle(40, 20 + yytop, 400, 20), sf2);
                    }
                    else if (gg == 2)
                    {
                        p1 = new Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Green), 1);
                        g.DrawString("Ex 3", fn, sb, new Rectangle(40, 20 + yytop, 400, 20), sf2);
                    }

                }
                if (this.DFc.Obs1 == "A")
                {
                    Font f3 = new Font("Times New Roman", 40, FontStyle.Bold);
                    SolidBrush sb1 = new System.Drawing.SolidBrush(Color.Gray);
                    g.DrawString("A N U L A T", f3, sb1, new Rectangle(60, 100 + yytop, 750, 80), sf4);
                }
                try
                {
                    string np = Directory.GetCurrentDirectory() + "/";
                    if (File.Exists(np + "\\conect.txt"))
                    {
                        StreamReader fere = new StreamReader(np + "\\conect.txt");


                        string st = fere.ReadLine();
                        if (st != null)
                        {
                            np = st.Replace("date.mid", "");
                        }
                        fere.Close();
                    }

                    if (File.Exists(np + "File/st_" + DFe.IdFirma + ".jpg"))
                    {
                        if (DFe.PrintStA4 == "0" || DFe.PrintStA4 == "1")
                        {
                            System.Drawing.Image img = System.Drawing.Image.FromFile(np + "File/st_" + DFe.IdFirma + ".jpg");
                            g.DrawImage(img, 600, 250 + yytop, img.Width, img.Height);
                        }
                    }
                    if (File.Exists(np + "File/" + DFe.Sigla))
                    {
                        System.Drawing.Image img = System.Drawing.Image.FromFile(np + "File/" + DFe.Sigla);
                        if (img.Width > 160)
                        {
                            img = img.GetThumbnailImage(160, 160 * img.Height / img.Width,
                              new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                        }
                        if (img.Height > 140)
                        {
                            img = img.GetThumbnailImage(140 * img.Width / img.Height, 140,
                              new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                        }
                        // The logo box here starts at 110 rather than 40, which keeps it mostly
                        // below the header band.
                        g.DrawImage(img, new Rectangle(560 + (161 - img.Width) / 2, 110 + yytop + (141 - img.Height) / 2, img.Width, img.Height));
                    }
                }

                catch { }
                // The header band is filled after the watermark and images, so it covers any part
                // of them lying between 40 and 120 in the copy. The seller text is drawn
                // afterwards, on top of the fill.
                r1[0] = new Rectangle(40, 40 + yytop, 710, 80);
                g.FillRectangle(b, r1[0]);

                // Lines on the top and bottom edge of each band take the place of the full border
                // used by the other layout.
                g.DrawLine(p1, 40, 40 + yytop, 750, 40 + yytop);
                g.DrawLine(p1, 40, 40 + yytop + 80, 750, 40 + yytop + 80);

                g.DrawLine(p1, 40, 350 + yytop, 750, 350 + yytop);
                g.DrawLine(p1, 40, 350 + yytop + 20, 750, 350 + yytop + 20);

                string SA = AfiseazaCont();

                // The seller name gets its own bold line at the top of the band. The remaining
                // details, starting with C.I.F., fill the 60 units below it.
                string Furn = FacturaExterna("C.I.F. : ") + this.DFe.Cod + FacturaExterna(" Nr reg : ") + this.DFe.Reg + this.FacturaExterna(" Capital Social : ") + DFe.Capital + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna(" ") + DFe.Judet + SA + "\n" + this.DFe.Obs1 + "\n" + this.DFe.Obs2;
                g.DrawString(DFe.NumeFirma, f2, sb, new Rectangle(40, 40 + yytop, 710, 20), sf2);
                g.DrawString(Furn, f, sb, new Rectangle(40, 60 + yytop, 710, 60), sf2);

                yytop = yytop + 100;

                if (this.Val_Chit == 0 && this.DFc.NumeFirma.Replace(".", "").Replace(" ", "") == "")
                {
                    g.DrawString("Data : ", fn, sb, new Rectangle(210, 84 + yytop, 380, 20), sf4);
                    g.DrawString("Chitanta Nr. : ", fsem, sb, new Rectangle(210, 64 + yytop, 380, 20), sf4);
                }
                else
                {
                    g.DrawString("Data : " + this.DataC.ToString("dd - MM - yyyy"), fn, sb, new Rectangle(210, 84 + yytop, 380, 20), sf4);
                    // This layout tests against the literal "RON" rather than DFe.MonedaNationala
                    // to choose the currency title and table.
                    if (this.DFe.Mon != "RON")
                        g.DrawString("Chitanta pentru operatiuni in valuta Nr. : " + this.SerieChit + " " + this.NumarChit.PadLeft(DFe.NrC, '0'), fsem, sb, new Rectangle(160, 64 + yytop, 480, 20), sf4);
                    else
                        g.DrawString("Chitanta Nr. : " + this.SerieChit + " " + this.NumarChit.PadLeft(DFe.NrC, '0'), fsem, sb, new Rectangle(210, 64 + yytop, 380, 20), sf4);

                }
                string am = "Am incasat de la : " + this.DFc.NumeFirma + "  cod fiscal / cnp : " + DFc.Cod + "  nr. reg. com / c.i. : " + DFc.Reg
                   + "  cu adresa : " + DFc.Sediul + " " + DFc.Judet + "  suma de : " + c.transf(Val_Chit) + " " + DFe.Mon + " " + this.TransfSuma(Val_Chit, DFe.Mon) + "  reprezentand " + Repr;

                // For the blank form, runs of spaces stand in for the amount and the reason.
                if (this.Val_Chit == 0 && this.DFc.NumeFirma.Replace(".", "").Replace(" ", "") == "")
                    am = "Am incasat de la : " + this.DFc.NumeFirma + "  cod fiscal / cnp : " + DFc.Cod + "  nr. reg. com / c.i. : " + DFc.Reg
                       + "  cu adresa : " + DFc.Sediul + " " + DFc.Judet + "  suma de :                             reprezentand";
                if (this.DFe.Mon != "RON")
                {
                    g.DrawString(am, fo, sb, new Rectangle(40, 100 + yytop, 700, 80), sf2);

                    // Same cell grid as the other layout, but without the 57-high outer box.
                    g.DrawRectangle(p, new Rectangle(40, 180 + yytop, 700, 30));
                    g.DrawRectangle(p, new Rectangle(40, 180 + yytop, 50, 30));
                    g.DrawRectangle(p, new Rectangle(90, 180 + yytop, 500, 30));
                    g.DrawRectangle(p, new Rectangle(590, 180 + yytop, 60, 30));
                    g.DrawRectangle(p, new Rectangle(650, 180 + yytop, 90, 30));
                    g.DrawRectangle(p, new Rectangle(40, 210 + yytop, 50, 27));
                    g.DrawRectangle(p, new Rectangle(90, 210 + yytop, 500, 27));
                    g.DrawRectangle(p, new Rectangle(590, 210 + yytop, 60, 27));
                    g.DrawRectangle(p, new Rectangle(650, 210 + yytop, 90, 27));

                    g.DrawString("Felul valutei", fb, sb, new Rectangle(40, 180 + yytop, 50, 30), sf4);
                    g.DrawString("Suma in valuta", fb, sb, new Rectangle(90, 180 + yytop, 500, 30), sf4);
                    g.DrawString("Cursul", fb, sb, new Rectangle(590, 180 + yytop, 60, 30), sf4);
                    g.DrawString("C/val lei", fb, sb, new Rectangle(650, 180 + yytop, 90, 30), sf4);
                    g.DrawString(DFe.Mon, fn, sb, new Rectangle(40, 210 + yytop, 50, 27), sf4);
                    g.DrawString(c.transf(Val_Chit) + " " + DFe.Mon + "  -  " + this.TransfSuma(Val_Chit, DFe.Mon), fn, sb, new Rectangle(90, 210 + yytop, 500, 27), sf4);
                    g.DrawString(cursv.ToString(), fn, sb, new Rectangle(590, 210 + yytop, 60, 27), sf4);
                    // Same computation as above: amount times cursv, rounded to 2 decimals with
                    // halves away from zero.
                    decimal curs = Math.Round(this.Val_Chit * this.cursv, 2, MidpointRounding.AwayFromZero);
                    g.DrawString(curs.ToString(), fn, sb, new Rectangle(650, 210 + yytop, 90, 27), sf4);
                }
                else
                {
                    g.DrawString(am, fo, sb, new Rectangle(40, 136 + yytop, 700, 100), sf2);
                }
                // The delivery and signature row lands at 232 + 120 = 352 below the copy top,
                // inside the footer band at 350..370.
                yytop = yytop + 20;
                string perslivr = "";
                if (this.UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                {
                    if (this.Ex1.Count > 0) perslivr = perslivr + this.FacturaExterna("Persoana livrare : ") + this.UserL;
                    else perslivr = perslivr + this.DFe.PersL + " : " + this.UserL;
                    g.DrawString(perslivr, fo, sb, new Rectangle(40, 232 + yytop, 700, 20), sf2);
                }

                if (DFe.StampSemn == "DA") g.DrawString("Stampila si semnatura", f, sb, new Rectangle(40, 232 + yytop, 700, 20), sf5);
            }
        }

        /// <summary>
        /// Chooses the drawing helper by vertical placement: "sus" goes to DrawMyStringComplet,
        /// "centru" to DrawMyStringCompletCentru, and "jos" to DrawObsSub. The horizontal placement
        /// is passed through unchanged. Any other value draws nothing and returns 0; otherwise the
        /// helper's result is returned.
        /// </summary>
        int DrawMyStringPDF(string s, XFont f, XBrush b, XRect r, XGraphics g, string asezare_verticala, string asezare_orizontala)
        {
            int d = 0;
            if (asezare_verticala == "sus")
            {
                d = DrawMyStringComplet(s, f, b, r, g, asezare_orizontala);
            }
            else if (asezare_verticala == "centru")
            {
                d = DrawMyStringCompletCentru(s, f, b, r, g, asezare_orizontala);
            }
            else if (asezare_verticala == "jos")
            {
                d = DrawObsSub(s, f, b, r, g, asezare_orizontala);
            }
            return d;
        }

        /// <summary>
        /// Word-wraps s into the width of r and draws each resulting line at r.X, or centred when
        /// center is true. The vertical position keeps growing by each line's height plus 3, and
        /// r's height is never checked, so long text runs below the rectangle.
        /// </summary>
        void DrawMyString(string s, XFont f, XBrush b, XRect r, XGraphics g, bool center)
        {
            XStringFormat form = new XStringFormat();
            form.LineAlignment = XLineAlignment.BaseLine;
            // Each '\n'-separated paragraph is wrapped on its own. An empty paragraph still yields
            // one line, so blank lines take vertical space.
            string[] linii = s.Split('\n');
            double rez = 0;
            for (int l = 0; l < linii.Length; l++)
            {
                ArrayList linii_noi = new ArrayList();

                string[] siruri = linii[l].Split(' ');
                string final = "";
                for (int i = 0; i < siruri.Length; i++)
                {
                    // The candidate line is measured with its trailing space. With words measuring
                    // 30 each (space included) and a width of 50, "aa bb cc" wraps as "aa ", "bb
                    // ", "cc ".
                    string text_nou = final + siruri[i] + " ";
                    if (g.MeasureString(text_nou, f).Width > r.Width)
                    {
                        // A first word wider than the rectangle is pushed alone as its own line
                        // and not split. Clearing final afterwards keeps it from repeating on the
                        // next line.
                        if (i == 0) final = text_nou;
                        linii_noi.Add(final);
                        // The overflowing word starts the next line together with its trailing
                        // space, so the next word appended stays separated from it.
                        final = siruri[i] + " ";
                        if (i == 0) final = "";
                    }
                    else
                    {
                        final = text_nou;
                    }
                }
                linii_noi.Add(final);
                for (int i = 0; i < linii_noi.Count; i++)
                {
                    // The height is added before drawing, so the first line is drawn one line
                    // height plus 3 below r.Y. The running total carries over between paragraphs.
                    rez = rez + g.MeasureString(linii_noi[i].ToString(), f).Height + 3;
                    double leftm = 0;
                    if (center)
                    {
                        // The trailing space counts in the measured width, and a line wider than
                        // the rectangle is clamped to start at the left edge.
                        leftm = (r.Width - g.MeasureString(linii_noi[i].ToString(), f).Width) / 2;
                        if (leftm < 0) leftm = 0;
                    }
                    g.DrawString(linii_noi[i].ToString(), f, b, leftm + r.X, r.Y + rez);
                }
            }
        }

        /// <summary>
        /// Forwards to the seven-argument overload, with true as the last argument.
        /// </summary>
        int DrawMyStringComplet(string s, XFont f, XBrush b, XRect r, XGraphics g, string orizontala)
        {
            return DrawMyStringComplet(s, f, b, r, g, orizontala, true);
        }
    }
}
