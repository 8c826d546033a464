/*
 * Draws one page of an A4 framed invoice layout each time the print engine raises a page event,
 * and can add a separate receipt page after the invoice. Pdoc222_PrintPageNew keeps its progress
 * in fields shared across calls: index is the next Lista entry to print, pagina counts pages, and
 * Culoare counts copies for the coloured-pen cycle. Each call either draws the receipt (when a
 * receipt series and number exist and index already equals Lista.Count) or draws an invoice page
 * whose item rows start at index. It sets e.HasMorePages and returns early when rows overflow or a
 * receipt page must follow. Lista holds one ArrayList per item row with the totals in its last
 * entry, and the exits that end the document reset index and pagina to zero so the next print job
 * starts from the first row.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.Security;
using RKLib.ExportData;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using static btnQuadatixOnline.RapoarteFacturaOnline;


namespace MimeDor
{
	public partial class PrintFactura {
		
        /// <summary>
        /// PrintPage handler. The same handler runs for every page, so all continuation state lives
        /// in fields. Returning with e.HasMorePages set makes the engine call it again with a fresh
        /// Graphics for the next page.
        /// </summary>
        private void Pdoc222_PrintPageNew(object sender, PrintPageEventArgs e)
        {
            // Program.TiparireMono receives the same sender and event arguments before anything is
            // drawn on the page.
            Program.TiparireMono(sender, e);
            // Font sizes are in points. FontTextTitlu (7pt) serves column numbers, product names
            // and footer notes, FontTextCif (8pt bold) the table headings, FontTextRom (9pt bold)
            // the company name and document numbers, and FontTextFactura (15pt bold) the document
            // title.
            Font FontText = new Font("Arial", 9);
            Font FontTextTitlu = new Font("Arial", 7);
            Font FontTextRom = new Font("Arial", 9, FontStyle.Bold);
            Font FontTextCif = new Font("Arial", 8, FontStyle.Bold);
            Font FontTextCif1 = new Font("Arial", 8);
            Font FontTextFactura = new Font("Arial", 15, FontStyle.Bold);

            // Coordinates below are in the print Graphics' default unit of hundredths of an inch,
            // so x 40..750 spans the usable width of an A4 sheet and y 986..1046 is the totals
            // band near the bottom.
            Graphics g = e.Graphics;
			
            // AdaugaXML is called with null on every page before drawing begins, receipt pages
            // included.
            AdaugaXML(null);
            
            // br1 draws all normal text. br2 is used only for the discount column and its totals,
            // so when DFe.Accize is "1" that column comes out grey while everything else stays
            // black.
            SolidBrush br1 = new SolidBrush(Color.Black);
            SolidBrush br2 = new SolidBrush(Color.Black);
            if (DFe.Accize == "1")
                br2 = new SolidBrush(Color.Gray);
            
            // pen1 draws the horizontal rules of the header and table. pen2, with width 3/2 = 1.5,
            // outlines the two rounded supplier and buyer boxes.
            Pen pen1 = new Pen(br1, 1);
            Pen pen2 = new Pen(br1, (float)Convert.ToDecimal(Convert.ToDecimal("3") / Convert.ToDecimal("2")));
            
            // With coloured printing on, each call picks the rule colour from the copy counter and
            // then advances it. Culoare 0 or 1 gives blue, and after that (Culoare - 1) % 3 cycles
            // 0, 1, 2 as blue, red, green. For example, Culoare 2 gives red, 3 gives green and 4
            // gives blue again. Paths that continue the same copy on another page decrement
            // Culoare before returning, so the colour repeats.
            if (DFe.PrintCol == "1")
            {
                if ((Culoare == 0) || (Culoare == 1) || (((Culoare - 1) % 3) == 0))
                    pen1 = new Pen(new SolidBrush(Color.Blue), 1);
                else if (((Culoare - 1) % 3) == 1)
                    pen1 = new Pen(new SolidBrush(Color.Red), 1);
                else if (((Culoare - 1) % 3) == 2)
                    pen1 = new Pen(new SolidBrush(Color.Green), 1);
                // Culoare is advanced here so the next copy uses the next colour. The "Ex" label
                // code below steps back by one to recover the number of the current copy.
                Culoare = Culoare + 1;
            }
            
            // The six text formats differ only in alignment. strFormat is top-left, strFormatRight
            // top-right, strFormatLeft middle-left, strFormatCenter centred, strFormatBotLeft
            // bottom-left and strFormatBotLeft1 middle-right. All of them trim with an ellipsis,
            // and LineLimit lays out only whole lines that fit the rectangle, so overflowing text
            // loses lines rather than being clipped mid-line.
            StringFormat strFormat = new StringFormat();
            strFormat.Trimming = StringTrimming.EllipsisCharacter;
            strFormat.FormatFlags = StringFormatFlags.LineLimit;
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Near;

            StringFormat strFormatRight = new StringFormat();
            strFormatRight.Trimming = StringTrimming.EllipsisCharacter;
            strFormatRight.FormatFlags = StringFormatFlags.LineLimit;
            strFormatRight.Alignment = StringAlignment.Far;
            strFormatRight.LineAlignment = StringAlignment.Near;

            StringFormat strFormatLeft = new StringFormat();
            strFormatLeft.Trimming = StringTrimming.EllipsisCharacter;
            strFormatLeft.FormatFlags = StringFormatFlags.LineLimit;
            strFormatLeft.Alignment = StringAlignment.Near;
            strFormatLeft.LineAlignment = StringAlignment.Center;

            StringFormat strFormatCenter = new StringFormat();
            strFormatCenter.Trimming = StringTrimming.EllipsisCharacter;
            strFormatCenter.FormatFlags = StringFormatFlags.LineLimit;
            strFormatCenter.Alignment = StringAlignment.Center;
            strFormatCenter.LineAlignment = StringAlignment.Center;

            // Bottom-left alignment is used only for the observations block, so its text ends just
            // above the totals band however many lines it has.
            StringFormat strFormatBotLeft = new StringFormat();
            strFormatBotLeft.Trimming = StringTrimming.EllipsisCharacter;
            strFormatBotLeft.FormatFlags = StringFormatFlags.LineLimit;
            strFormatBotLeft.Alignment = StringAlignment.Near;
            strFormatBotLeft.LineAlignment = StringAlignment.Far;
            
            // Right-edge, vertically centred alignment is used for the TOTAL labels, the discount
            // sub-heading and the discount amount.
            StringFormat strFormatBotLeft1 = new StringFormat();
            strFormatBotLeft1.Trimming = StringTrimming.EllipsisCharacter;
            strFormatBotLeft1.FormatFlags = StringFormatFlags.LineLimit;
            strFormatBotLeft1.Alignment = StringAlignment.Far;
            strFormatBotLeft1.LineAlignment = StringAlignment.Center;


            // nl separates supplier details and observation lines inside a single DrawString call,
            // and the rectangle's wrapping handles the rest.
            String nl = "\n";
            
            // This is the default base folder for the image files. It is replaced below by the
            // first line of conect.txt when that file exists and has a line.
            String aplicatia = Directory.GetCurrentDirectory() + "/";

            // Fill brush for every shaded band (receipt bands, table header band, zebra rows and
            // footer band), with the colour taken by name from DFe.CulFactura.
            Brush row = new SolidBrush(Color.FromName(DFe.CulFactura));		

            
            //antet CHIT

            Rectangle[] rows ={
                                  new Rectangle(40, 200, 710, 20) };
            
            // Receipt branch. It runs only when both a receipt series and number are set and the
            // invoice pass has already moved index to Lista.Count, which the closing code of the
            // invoice's last page does. This call then draws only the receipt and finishes the
            // job.
            if ((NumarChit != "") && (SerieChit != ""))
            {
                // On a normal first page index is 0, so the invoice is printed first. With an
                // empty Lista, 0 already equals Lista.Count, so the receipt is drawn straight away
                // and no invoice page is printed.
                if (index == Lista.Count)
                {
                    // The amount received is taken from element 2 of the last Lista entry, the
                    // same text later printed as the grand total. Text after the first space is
                    // dropped, so "1190.50 X" parses as 1190.50. If anything throws, for instance
                    // with an empty Lista, sumaChit stays 0 and the receipt prints a zero amount.
                    decimal sumaChit = 0;
                    try
                    {
                        String sumaText = ((ArrayList)Lista[Lista.Count - 1])[2].ToString();
                        Int32 pozSpatiu = sumaText.IndexOf(' ');
                        // pozSpatiu > 0 leaves text starting with a space unchanged; a space at
                        // position 0 is not treated as a separator.
                        if (pozSpatiu > 0)
                            sumaText = sumaText.Substring(0, pozSpatiu);
                        // Convert.ToDecimal parses with the current culture, so the decimal
                        // separator in the total text must match it or the amount stays 0.
                        sumaChit = Convert.ToDecimal(sumaText);
                    }
                    catch
                    {
                    }

                    // This fills the band 200..220 that later holds the deliverer name and the
                    // signature caption.
                    g.FillRectangles(row, rows);

                    try
                    {
                        // conect.txt is read on every call. Its first line, with "date.mid"
                        // removed, becomes the folder in which the File/ images are looked up.
                        if (File.Exists(aplicatia + "\\conect.txt") == true)
                        {
                            StreamReader sr = new StreamReader(aplicatia + "\\conect.txt");
                            String Linie = sr.ReadLine();
                            if (Linie != null)
                                aplicatia = Linie.Replace("date.mid", "");
                            sr.Close();
                        }

                        // The stamp image st_<IdFirma>.jpg is drawn at its natural size at (560,
                        // 97), beside the receipt date, when DFe.PrintStA4 is "0" or "1". Any
                        // failure reading or loading it is swallowed so the receipt still prints.
                        if (File.Exists(aplicatia + "File/st_" + DFe.IdFirma + ".jpg") == true)
                        {
                            if ((DFe.PrintStA4 == "0") || (DFe.PrintStA4 == "1"))
                            {
                                Image imgl = Image.FromFile(aplicatia + "File/st_" + DFe.IdFirma + ".jpg");
                                g.DrawImage(imgl, 560, 97, imgl.Width, imgl.Height);
                            }
                        }
                    }
                    catch
                    {
                    }
                    
                    // The Criptare instance is needed only for its transf call in the receipt
                    // sentence below.
                    Criptare cript = new Criptare();
                    // Copy label for coloured printing. Culoare was already advanced at the top of
                    // this call, so it is stepped back, mapped to 1, 2 or 3 with the same rule as
                    // the pen colour, and restored. For example, a call that began with Culoare 3
                    // (green pen) labels the page "Ex 3".
                    if (DFe.PrintCol == "1")
                    {
                        Culoare = Culoare - 1;
                        int number = 1;
                        if ((Culoare == 0) || (Culoare == 1) || (((Culoare - 1) % 3) == 0))
                            number = 1;
                        else if (((Culoare - 1) % 3) == 1)
                            number = 2;
                        else if (((Culoare - 1) % 3) == 2)
                            number = 3;
                        g.DrawString("Ex " + number.ToString(), FontTextTitlu, br1, new Rectangle(40, 15, 70, 15), strFormatLeft);
                        Culoare = Culoare + 1;
                    }
                    
                    // The band from 30 to 90 holds the company name and details on the left and
                    // the receipt title and date on the right. The four rules at 30, 90, 200 and
                    // 220 frame this band and the bottom band.
                    rows[0] = new Rectangle(40, 30, 710, 60);
                    g.FillRectangles(row, rows);
                    
                    g.DrawLine(pen1, 40, 30, 750, 30);
                    g.DrawLine(pen1, 40, 90, 750, 90);
                    g.DrawLine(pen1, 40, 200, 750, 200);
                    g.DrawLine(pen1, 40, 220, 750, 220);
                    
                    // dimStr is the width of the receipt title in the 15pt font. The company name
                    // and details rectangles are narrowed by it (700 - dimStr) so their text wraps
                    // before reaching the right-aligned title, which gets dimStr + 20 of room
                    // ending at x 740. NumarChit is left-padded with zeros to DFe.NrC digits, e.g.
                    // "42" with NrC 6 becomes "000042".
                    Int32 dimStr = System.Convert.ToInt32(g.MeasureString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), FontTextFactura).Width);

                    g.DrawString(DFe.NumeFirma, FontTextRom, br1, new Rectangle(40, 30, 700 - dimStr, 20), strFormat);
                    
                    String text1 = "C.I.F. : " + DFe.Cod + " Nr reg com : " + DFe.Reg + " Capital Social : " + DFe.Capital + nl + "Sediul : " + DFe.Sediul + " " + DFe.Judet;
                    g.DrawString(text1, FontTextCif1, br1, new Rectangle(40, 50, 700 - dimStr, 40), strFormat);

                    g.DrawString("Chitanta Nr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), FontTextFactura, br1, new Rectangle(740 - dimStr - 20, 40, dimStr + 20, 20), strFormatRight);
                    
                    // The receipt date comes from DataC in dd - MM - yyyy form, right-aligned
                    // under the title.
                    g.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), FontTextCif1, br1, new Rectangle(500, 70, 240, 20), strFormatRight);
                    
                    // The receipt body is built from the buyer fields (DFc), the parsed amount
                    // passed through both cript.transf and TransfSuma with the currency, and the
                    // invoice series and zero-padded number. It wraps inside a 700x80 box below
                    // the header.
                    String text3 = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + cript.transf(sumaChit) + " " + DFe.Mon + " " + TransfSuma(sumaChit, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
                    g.DrawString(text3, FontText, br1, new Rectangle(40, 120, 700, 80), strFormat);

                    // The deliverer line appears only when UserL has non-space characters and
                    // DFe.PersL is not "0"; PersL supplies the label.
                    if ((UserL.Replace(" ", "") != "") && (DFe.PersL != "0"))
                        g.DrawString(DFe.PersL + " : " + UserL, FontText, br1, new Rectangle(40, 200, 700, 20), strFormat);

                    // The signature caption is right-aligned in the same 200..220 band as the
                    // left-aligned deliverer line, so both can appear together.
                    if (DFe.StampSemn == "DA")
                        g.DrawString("Stampila si semnatura", FontText, br1, new Rectangle(40, 200, 700, 20), strFormatRight);
                    
                    // The receipt ends the document. Resetting pagina and index here makes the
                    // next print job start again from the invoice's first row instead of
                    // re-entering this branch.
                    pagina = 0;
                    index = 0;

                    // When CB.PC is 1 after CB.Load(6), PrinteazaCodDeBareFactura draws a barcode
                    // from the grand total text. The Lista.Count check avoids indexing an empty
                    // list.
                    CB.Load(6);
                    if ((CB.PC == 1) && (Lista.Count != 0))
                    {
                        PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
                    }

                    // HasMorePages is left unset, so printing stops after the receipt.
                    return;
                }

            }

            // Invoice page. The bottom band 986..1046 is filled first so that images and totals
            // are drawn over it.
            rows[0] = new Rectangle(40, 986, 710, 60);
            g.FillRectangles(row, rows);

            // inter is a vertical offset added to header positions. It starts at 0, becomes the
            // bottom of the header boxes when they are tall, and is set to 510 before the footer
            // so that 476 + inter lands on 986.
            Int32 inter = 0;

            try
            {
                // This repeats the conect.txt lookup because the receipt branch, which also does
                // it, returns before reaching this point.
                if (File.Exists(aplicatia + "\\conect.txt") == true)
                {
                    StreamReader sr = new StreamReader(aplicatia + "\\conect.txt");
                    String Linie = sr.ReadLine();
                    if (Linie != null)
                        aplicatia = Linie.Replace("date.mid", "");
                    sr.Close();
                }

                // The full-page background f2__<IdFirma>.jpg is resized to the paper size reported
                // by PageSettings and drawn from the page origin before any text, so everything
                // else prints on top of it.
                if (File.Exists(aplicatia + "File/f2__" + DFe.IdFirma + ".jpg") == true)
                {
                  if ((DFe.PrintF1A4 == "0") || (DFe.PrintF1A4 == "1"))
                  {
                    Image imgl = Image.FromFile(aplicatia + "File/f2__" + DFe.IdFirma + ".jpg");
                    Bitmap bm1 = new Bitmap(imgl, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                    g.DrawImage(bm1, 0, 0);
                    imgl.Dispose();
                    bm1.Dispose();
                  }
                }

                // f2_<IdFirma>.jpg is resized to 682x577 and drawn from (40, 387), which lies
                // under the item rows that begin at y 386.
                if (File.Exists(aplicatia + "File/f2_" + DFe.IdFirma + ".jpg") == true)
                {
                  if ((DFe.PrintF1A4 == "0") || (DFe.PrintF1A4 == "1"))
                  {
                    Image imgl = Image.FromFile(aplicatia + "File/f2_" + DFe.IdFirma + ".jpg");
                    Bitmap bm1 = new Bitmap(imgl, 682, 577);
                    g.DrawImage(bm1, 40, 384 + 3);
                    imgl.Dispose();
                    bm1.Dispose();
                  }
                }

                // The stamp image st_<IdFirma>.jpg is placed at natural size at the top-left of
                // the totals band (40, 986). Each image is gated by PrintF1A4 or PrintStA4 being
                // "0" or "1". An exception anywhere in this block skips the remaining images
                // silently.
                if (File.Exists(aplicatia + "File/st_" + DFe.IdFirma + ".jpg") == true)
                {
                  if ((DFe.PrintStA4 == "0") || (DFe.PrintStA4 == "1"))
                  {
                    Image img = Image.FromFile(aplicatia + "File/st_" + DFe.IdFirma + ".jpg");
                    g.DrawImage(img, 40, 986 + inter, img.Width, img.Height);
                    img.Dispose();
                  }
                }
            }
            catch
            {
            }

            // The copy number uses the same rule as in the receipt branch and is drawn at y 1098,
            // under the footer.
            if (DFe.PrintCol == "1")
            {
                Culoare = Culoare - 1;
                int number = 1;
                if ((Culoare == 0) || (Culoare == 1) || (((Culoare - 1) % 3) == 0))
                    number = 1;
                else if (((Culoare - 1) % 3) == 1)
                    number = 2;
                else if (((Culoare - 1) % 3) == 2)
                    number = 3;
                g.DrawString("Ex " + number.ToString(), FontTextTitlu, br1, new Rectangle(40, 38 + inter + 1060, 735, 20), strFormatLeft);
                Culoare = Culoare + 1;
            }
            
            // The right-aligned footer caption on the same line is suppressed when this flag
            // equals "1".
            if (DFe.FaraQuadatix != "1")
                g.DrawString("www.quadatix.example", FontTextTitlu, br1, new Rectangle(20, 38 + inter + 1060, 735, 20), strFormatRight);
            
            // A buyer-side ObsSub of "A" marks the document as cancelled. A large grey 30pt
            // caption is then drawn across the middle of the page, around y 700.
            if (DFc.ObsSub == "A")
            {
                Font FontTextAnul = new Font("Arial", 30, FontStyle.Bold);
                SolidBrush br3 = new SolidBrush(Color.Gray);
                g.DrawString(FacturaExterna("A N U L A T"), FontTextAnul, br3, new Rectangle(60, 700 + inter, 750, 80), strFormatCenter);
            }

            // AfiseazaCont supplies the account text that is spliced into the supplier block
            // between the county and the share capital.
            String Banci = AfiseazaCont();

            // Supplier block text. DFe.Obs1 and DFe.Obs2 are appended on their own lines only when
            // non-empty.
            String text1b = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("   Nr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("   Judet : ") + DFe.Judet + Banci + FacturaExterna("\nCapital Social : ") + DFe.Capital;
            if (DFe.Obs1.Length > 0)
                text1b = text1b + nl + DFe.Obs1;
            if (DFe.Obs2.Length > 0)
                text1b = text1b + nl + DFe.Obs2;
            
            // Buyer block. A DFe.P of "PJ" prints the fiscal code and trade-register labels. Any
            // other value prints the same two DFc fields under personal ID labels.
            String text2 = FacturaExterna("Cumparator : ") + DFc.NumeFirma;
            if (DFe.P == "PJ")
                text2 = text2 + FacturaExterna("\nC.I.F. : ") + DFc.Cod + FacturaExterna("   Nr ord reg com : ") + DFc.Reg;
            else
                text2 = text2 + FacturaExterna("\nCNP : ") + DFc.Cod + FacturaExterna("   C.I. : ") + DFc.Reg;
            // Every label, the bank name and DFc.Obs3 pass through FacturaExterna before being
            // joined. Obs3 always ends the block after a newline, even when empty.
            text2 = text2 + FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("   Judet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);

            // The company name sits at the top of the left box. The supplier details start 16
            // units lower, which is why 16 is added to their height when sizing the boxes.
            g.DrawString(DFe.NumeFirma.ToString(), FontTextRom, br1, new Rectangle(40, 20 + inter, 700, 20), strFormat);
            // Auto-fit loop. The supplier text starts at 9pt and shrinks in 0.25pt steps while its
            // wrapped height at width 360 exceeds 250, stopping at 6pt even if it still overflows.
            // For example, text needing 280 at 9pt and 245 at 8.5pt stops after two steps at
            // 8.5pt. The buyer block reuses the chosen size without a check of its own.
            Single scaleSize = (Single)(Convert.ToDouble("9"));
            Font FontText1 = new Font("Arial", scaleSize);
            
            while ((g.MeasureString(text1b, FontText1, 360).Height > 250) && (scaleSize > 6))
            {
              scaleSize = scaleSize - (Single)Convert.ToDouble(1) / (Single)Convert.ToDouble(4);
              // If creating a font fails, the previous font object is kept while scaleSize keeps
              // dropping, so the loop still ends by 6pt.
              try {FontText1 = new Font("Arial", scaleSize);} catch {}
            }
            // Supplier details go in the left area (40..400) and the buyer block in the right area
            // (420..750). Both start near the top and are limited to 250 units tall.
            g.DrawString(text1b, FontText1, br1, new Rectangle(40, 36 + inter, 360, 250), strFormat);
            g.DrawString(text2, FontText1, br1, new Rectangle(420, 20 + inter, 330, 250), strFormat);
            // distY is the taller of the two blocks: the supplier height plus its 16-unit name
            // offset, or the buyer height. Both rounded boxes get that same height plus 4 so their
            // bottoms line up. If measuring throws, distY stays 0 and no boxes are drawn.
            Int32 distY = 0;
            try
            {
                distY = System.Math.Max(16 + Convert.ToInt32(g.MeasureString(text1b, FontText1, 360).Height), Convert.ToInt32(g.MeasureString(text2, FontText1, 330).Height));
                DrawRoundRect(g, pen2, 38, 20 + inter - 2, 364, distY + 4, 10);
                DrawRoundRect(g, pen2, 418, 20 + inter - 2, 334, distY + 4, 10);

            }
            catch
            {
            }
            

            // The box bottom is distY + 24. Beyond 180 it would run into the logo and number area,
            // so the logo is dropped and the series, number and date move under the boxes,
            // starting at inter = distY + 28. For example, distY 170 gives a bottom of 194, which
            // is over 180, and inter becomes 198.
            if ((20 + inter - 2 + distY + 4 + 2) > 180)
            {
                inter = 20 + inter - 2 + distY + 4 + 6;

                // Without data rows, only the labels are printed, leaving blanks. The number label
                // depends on DFe.Titlu: one label when it equals the AVIZ title exactly, another
                // when it contains FACTURA in any case, and a generic one otherwise. NumarFac is
                // zero-padded to DFe.NrC digits.
                if (Lista.Count != 0)
                {
                    g.DrawString(FacturaExterna("SERIA :") + SerieFac, FontTextRom, br1, new Rectangle(40, inter, 360, 17), strFormatRight);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA", 0) >= 0)
                        g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
                    else
                        g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
                    // A DFe.OraFacturii of "DA" adds the 24-hour time after the date.
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), FontTextRom, br1, new Rectangle(40, inter + 34, 360, 17), strFormatRight);
                    else
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), FontTextRom, br1, new Rectangle(40, inter + 34, 360, 17), strFormatRight);
                }
                else
                {
                    g.DrawString(FacturaExterna("SERIA :  "), FontTextRom, br1, new Rectangle(40, inter, 360, 17), strFormatRight);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        g.DrawString(FacturaExterna("NR. AVIZ :   "), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA", 0) >= 0)
                        g.DrawString(FacturaExterna("NR. FACTURII :   "), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
                    else
                        g.DrawString(FacturaExterna("NR. :   "), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) :   "), FontTextRom, br1, new Rectangle(40, inter + 34, 360, 17), strFormatRight);
                    else
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) :   "), FontTextRom, br1, new Rectangle(40, inter + 34, 360, 17), strFormatRight);
                }
                
                // The due date and payment method use the right column at the same heights as
                // series and number. An NrZileSc of -1 hides the due date, and the payment method
                // needs ModPl "1" and non-empty DFc.MP text.
                if (DFe.NrZileSc != -1)
                {
                    g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), FontText, br1, new Rectangle(490, inter, 260, 17), strFormatRight);
                }
                if (DFe.ModPl == "1")
                {
                  if (DFc.MP.ToString() != "")
                    g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), FontText, br1, new Rectangle(490, inter + 17, 260, 17), strFormatRight);
                }
                
            }
            else
            {
                // Short header. The logo DFe.Sigla from File/ is scaled to fit at most 270 wide
                // and 100 tall, keeping its ratio, and is centred vertically in 180..280. For
                // example, 540x300 becomes 270x150 and then 180x100, drawn at y 180. A 200x60 logo
                // is left unchanged and drawn at y 200.
                if (File.Exists(aplicatia + "File/" + DFe.Sigla))
                {
                    Image bm = Image.FromFile(aplicatia + "File/" + DFe.Sigla);
                    if (bm.Width > 270)
                    {
                        // Err is passed as the abort callback that GetThumbnailImage requires,
                        // with a zero callback-data pointer.
                        bm = bm.GetThumbnailImage(270, 270 * bm.Height / bm.Width, new Image.GetThumbnailImageAbort(Err), System.IntPtr.Zero);
                    }
                    if (bm.Height > 100)
                    {
                        bm = bm.GetThumbnailImage(100 * bm.Width / bm.Height, 100, new Image.GetThumbnailImageAbort(Err), System.IntPtr.Zero);
                    }
                    g.DrawImage(bm, new Rectangle(40, 180 + (100 - bm.Height) / 2, bm.Width, bm.Height));
                    bm.Dispose();
                }

                // Series, number and date sit in the right column at 180, 197 and 214, 17 units
                // apart. When the time is shown, the date rectangle widens to start at 440 so the
                // longer text fits.
                if (Lista.Count != 0)
                {
                    g.DrawString(FacturaExterna("SERIA :") + SerieFac, FontTextRom, br1, new Rectangle(490, 180, 260, 17), strFormatRight);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA", 0) >= 0)
                        g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
                    else
                        g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), FontTextRom, br1, new Rectangle(440, 214, 310, 17), strFormatRight);
                    else
                        g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), FontTextRom, br1, new Rectangle(490, 214, 260, 17), strFormatRight);
                }
                else
                {
                    g.DrawString(FacturaExterna("SERIA  :  "), FontTextRom, br1, new Rectangle(490, 180, 260, 17), strFormatRight);
                    if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                        g.DrawString(FacturaExterna("NR. AVIZ  :  "), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
                    else if (DFe.Titlu.ToUpper().IndexOf("FACTURA", 0) >= 0)
                        g.DrawString(FacturaExterna("NR. FACTURII  :  "), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
                    else
                        g.DrawString(FacturaExterna("NR.  :  "), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
                    if (DFe.OraFacturii == "DA")
                        g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), FontTextRom, br1, new Rectangle(490, 214, 260, 17), strFormatRight);
                    else
                        g.DrawString(FacturaExterna("DATA (zi/luna/an)  :  "), FontTextRom, br1, new Rectangle(490, 214, 260, 17), strFormatRight);
                }

                // The due date and payment method follow at 231 and 248, under the date.
                if (DFe.NrZileSc != -1)
                {
                    g.DrawString(FacturaExterna("Data Scadenta : ") + DFc.DP.ToString(), FontText, br1, new Rectangle(490, 231, 260, 17), strFormatRight);
                }
                if (DFe.ModPl == "1")
                {
                  if (DFc.MP.ToString() != "")
                    g.DrawString(FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString(), FontText, br1, new Rectangle(490, 248, 260, 17), strFormatRight);
                }
            }

            //pune titlul
            g.DrawString(FacturaExterna(DFe.Titlu), FontTextFactura, br1, new Rectangle(40, 285, 697, 30), strFormat);

            // distRow shifts the whole table down 30 units, so the table header band spans
            // 309..386 and the first item row starts at 386.
            int distRow = 30;
            
            // The text from ScrieCotaTVA for the buyer's rate and VAT-on-collection setting is
            // followed by GetCurs(Lista). It is right-aligned just above the table header, on the
            // same band as the title.
            g.DrawString(ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "     " + this.GetCurs(Lista), FontTextRom, br1, new Rectangle(40, 260 + distRow, 710, 30), strFormatRight);

            // Shaded band behind the table header, from 309 to 386.
            rows[0] = new Rectangle(40, 279 + distRow, 710, 77);
            g.FillRectangles(row, rows);

            // TVA is read from element 11 of the last Lista entry, the same element printed under
            // the Discount heading in the totals. Here it only decides whether a discount column
            // exists. Text such as "12.50 X" fails the first parse and is retried on the part
            // before the first space. Any other failure, including an empty Lista, leaves 0, and
            // the column is dropped.
            decimal TVA = 0;
            try
            {
                TVA = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
            }
            catch
            {
                try
                {
                    if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            TVA = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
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

            //antet tabel
            g.DrawLine(pen1, 40, 279 + distRow, 750, 279 + distRow);
            // Header band rules: 309 is the top, 374 separates the headings from the strip of
            // column numbers (0, 1, 2 ...), and 386 closes the band where the rows begin.
            g.DrawLine(pen1, 40, 279 + distRow + 65, 750, 279 + distRow + 65);
            g.DrawLine(pen1, 40, 279 + distRow + 77, 750, 279 + distRow + 77);

            // Fixed columns are Nr. crt. 40..70, product code 70..156, description 156..353, U.M.
            // 353..403 and quantity 403..453. The remaining 453..750 is split by the four cases
            // below, and each heading has its numeric label in the 12-unit strip underneath.
            g.DrawString("0", FontTextTitlu, br1, new Rectangle(40, 344 + distRow, 30, 12), strFormatCenter);
            g.DrawString(FacturaExterna("Nr. crt."), FontTextCif, br1, new Rectangle(40, 279 + distRow, 30, 65), strFormatCenter);
            g.DrawString("1", FontTextTitlu, br1, new Rectangle(70, 344 + distRow, 86, 12), strFormatCenter);
            g.DrawString(FacturaExterna("Cod Produs"), FontTextCif, br1, new Rectangle(70, 279 + distRow, 86, 65), strFormatCenter);
            g.DrawString("2", FontTextTitlu, br1, new Rectangle(156, 344 + distRow, 197, 12), strFormatCenter);
            g.DrawString(FacturaExterna("Denumirea produselor sau a serviciilor"), FontTextCif, br1, new Rectangle(156, 279 + distRow, 197, 65), strFormatCenter);
            g.DrawString("3", FontTextTitlu, br1, new Rectangle(353, 344 + distRow, 50, 12), strFormatCenter);
            g.DrawString(FacturaExterna("U.M."), FontTextCif, br1, new Rectangle(353, 279 + distRow, 50, 65), strFormatCenter);
            g.DrawString("4", FontTextTitlu, br1, new Rectangle(403, 344 + distRow, 50, 12), strFormatCenter);
            g.DrawString(FacturaExterna("Cant"), FontTextCif, br1, new Rectangle(403, 279 + distRow, 50, 65), strFormatCenter);

            // Non-VAT payer. There are price and value columns, plus a discount column at 653..750
            // drawn with br2 when TVA is non-zero. Without it, price (453..601) and value
            // (601..750) share the space.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (TVA != decimal.Zero)
                {
                    g.DrawString("5", FontTextTitlu, br1, new Rectangle(453, 344 + distRow, 100, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Pret unitar"), FontTextCif, br1, new Rectangle(453, 279 + distRow, 100, 25), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(453, 324 + distRow, 100, 20), strFormatCenter);
                    g.DrawString("6", FontTextTitlu, br1, new Rectangle(553, 344 + distRow, 100, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Valoarea"), FontTextCif, br1, new Rectangle(553, 279 + distRow, 100, 45), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(553, 324 + distRow, 100, 20), strFormatCenter);
                    g.DrawString("7", FontTextTitlu, br2, new Rectangle(653, 344 + distRow, 97, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Discount"), FontTextCif, br2, new Rectangle(653, 279 + distRow, 97, 45), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br2, new Rectangle(653, 324 + distRow, 97, 20), strFormatCenter);
                }
                else
                {
                    g.DrawString("5", FontTextTitlu, br1, new Rectangle(453, 344 + distRow, 148, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Pret unitar"), FontTextCif, br1, new Rectangle(453, 279 + distRow, 148, 25), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(453, 324 + distRow, 148, 20), strFormatCenter);
                    g.DrawString("6", FontTextTitlu, br1, new Rectangle(601, 344 + distRow, 149, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Valoarea"), FontTextCif, br1, new Rectangle(601, 279 + distRow, 149, 45), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(601, 324 + distRow, 149, 20), strFormatCenter);
                }
            }
            else
            {
                // VAT payer with discount. Price is 453..528, value 528..598, VAT 598..668, and a
                // discount cell at 668..750 holds a percentage at the left and an amount at the
                // right. Without a discount column, price, value and VAT are 100, 100 and 97 wide.
                if (TVA != decimal.Zero)
                {
                    g.DrawString("5", FontTextTitlu, br1, new Rectangle(453, 344 + distRow, 75, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Pret unitar"), FontTextCif, br1, new Rectangle(453, 279 + distRow, 75, 25), strFormatCenter);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), FontTextCif, br1, new Rectangle(453, 299 + distRow, 75, 20), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(453, 324 + distRow, 75, 20), strFormatCenter);
                    g.DrawString("6", FontTextTitlu, br1, new Rectangle(528, 344 + distRow, 60, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Valoarea"), FontTextCif, br1, new Rectangle(528, 279 + distRow, 80, 45), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(528, 324 + distRow, 70, 20), strFormatCenter);
                    g.DrawString("7", FontTextTitlu, br1, new Rectangle(598, 344 + distRow, 70, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), FontTextCif, br1, new Rectangle(598, 279 + distRow, 70, 45), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(598, 324 + distRow, 70, 20), strFormatCenter);
                    // The 8 and 9 labels share one cell: " 8" is middle-left and "9   ." is
                    // middle-right, above the % and currency sub-headings drawn at 324 + distRow.
                    g.DrawString(" 8", FontTextTitlu, br2, new Rectangle(668, 344 + distRow, 82, 12), strFormatLeft);
                    g.DrawString("9   .", FontTextTitlu, br1, new Rectangle(668, 344 + distRow, 82, 12), strFormatBotLeft1);
                    g.DrawString(FacturaExterna("Discount"), FontTextCif, br2, new Rectangle(668, 279 + distRow, 82, 45), strFormatCenter);
                    g.DrawString("%", FontTextCif, br2, new Rectangle(668, 324 + distRow, 82, 20), strFormatLeft);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br2, new Rectangle(668, 324 + distRow, 82, 20), strFormatBotLeft1);
                }
                else
                {
                    g.DrawString("5", FontTextTitlu, br1, new Rectangle(453, 344 + distRow, 100, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Pret unitar"), FontTextCif, br1, new Rectangle(453, 279 + distRow, 100, 25), strFormatCenter);
                    g.DrawString(FacturaExterna("(fara T.V.A.)"), FontTextCif, br1, new Rectangle(453, 299 + distRow, 100, 20), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(453, 324 + distRow, 100, 20), strFormatCenter);
                    g.DrawString("6", FontTextTitlu, br1, new Rectangle(553, 344 + distRow, 100, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Valoarea"), FontTextCif, br1, new Rectangle(553, 279 + distRow, 100, 45), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(553, 324 + distRow, 100, 20), strFormatCenter);
                    g.DrawString("7", FontTextTitlu, br1, new Rectangle(653, 344 + distRow, 97, 12), strFormatCenter);
                    g.DrawString(FacturaExterna("Valoarea T.V.A."), FontTextCif, br1, new Rectangle(653, 279 + distRow, 97, 45), strFormatCenter);
                    g.DrawString("-" + DFe.Mon + "-", FontTextCif, br1, new Rectangle(653, 324 + distRow, 97, 20), strFormatCenter);
                }
            }

            //randuri
            Int32 randuri = 0;
            // cp stays true only while every row printed by this call has its VAT marked INCLUS.
            // It later decides whether the VAT total reads Inclus.
            Boolean cp = true;
            // NumarPagini gives the page count for the "Pagina x/y" footer and is passed 30 as its
            // last argument. Thirty single-line rows is also exactly what fits between y 386 and
            // 986.
            Int32 nrp = NumarPagini(g, FontTextTitlu, FontTextCif1, 30);
            // ss, TVATotal and DiscTotal are page subtotals. They start at zero in each call and
            // collect only the rows drawn on this page.
            decimal ss = new decimal(0.0);
            Int32 nro = 0;
            // nro is the number of 20-unit lines the observation text needs at width 710. It is
            // reserved on the page that holds the last item, so the observations fit above the
            // totals band.
            if (DFe.ObservatiiFactura == "1") //obs factura
                nro = NumarRanduri(g, FontTextTitlu, DFe.ObsSub, 710, 20);//nr linii pt obs

            Decimal TVATotal = 0;
            Decimal DiscTotal = 0;

            // Item rows run from index up to Lista.Count - 3. The last entry holds the totals, and
            // the entry before it is never drawn here. With fewer than three entries the loop body
            // does not run.
            for (int i = index; i < Lista.Count - 2; i++)
            {
                // maxx is the row height in 20-unit lines, the most lines needed by the
                // description (width 194), element 6 (width 97) or element 7 (width 86). A
                // two-line description makes the row 40 tall, and every cell of that row uses that
                // height.
                Int32 maxx = System.Math.Max(System.Math.Max(NumarRanduri(g, FontTextTitlu, GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), "", "", ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), 194, 20), NumarRanduri(g, FontTextCif1, ((ArrayList)Lista[i])[6].ToString(), 97, 20)), NumarRanduri(g, FontTextTitlu, ((ArrayList)Lista[i])[7].ToString(), 86, 20));
                Int32 maxx2 = 0;
                // Only the last item reserves the observation lines, so a long observation can
                // move just that final row to a new page.
                if (i == Lista.Count - 3)
                    maxx2 = nro;

                // grap is the row's top edge, 386 plus 20 for each line already used. For example,
                // after 5 single-line rows the next row starts at 486.
                Int32 grap = 356 + 20 * randuri + distRow;

                // A page break happens when the row would pass the footer rule at 986. With 29
                // lines used, grap is 966 and a one-line row ends exactly at 986, which still
                // fits; with 30 lines used, it breaks. The row is not drawn, and index keeps it so
                // the next call starts with it.
                if (grap + 20 * (maxx + maxx2) > 986)
                {
                    index = i;
                    pagina = pagina + 1;

                    // The page footer shows the value, VAT and discount-column subtotals. When
                    // DFe.Accize is "1", the last figure is labelled Accize instead of Discount.
                    if (DFe.Accize == "1")
                        g.DrawString("Total  Valoare/pagina : " + ss.ToString() + "     TVA : " + TVATotal.ToString() + "     Accize : " + DiscTotal.ToString(), FontText, br1, new Rectangle(20, 1043, 735, 20), strFormatRight);
                    else
                        g.DrawString("Total  Valoare/pagina : " + ss.ToString() + "     TVA : " + TVATotal.ToString() + "     Discount : " + DiscTotal.ToString(), FontText, br1, new Rectangle(20, 1043, 735, 20), strFormatRight);
                    // The page total adds VAT and subtracts the discount column, e.g. 1000 + 190 -
                    // 50 = 1140.
                    ss = ss + TVATotal - DiscTotal;
                    g.DrawString("Total pagina : " + ss.ToString(), FontText, br1, new Rectangle(20, 1063, 735, 20), strFormatRight);
                    // pagina was incremented above, so the first page prints "Pagina 1/" followed
                    // by nrp.
                    g.DrawString("Pagina " + pagina.ToString() + "/" + nrp.ToString(), FontText, br1, new Rectangle(20, 1083, 735, 20), strFormatRight);

                    // Culoare is stepped back so the next page of the same copy gets the same pen
                    // colour and copy number.
                    e.HasMorePages = true;
                    Culoare--;
                    return;
                }

                // Zebra shading fills rows with odd i with the band brush, using the row's full
                // multi-line height.
                if ((i % 2) == 1)
                {
                    rows[0] = new Rectangle(40, grap, 710, 20 * maxx);
                    g.FillRectangles(row, rows);
                }

                // The code column shows element 7 when either CodProdus flag is "DA", otherwise
                // element 13 when either AltCodProdus flag is "DA", and otherwise nothing.
                String tmpCodPro = "";
                if ((DFe.CodProdus == "DA") || (DFe.CodProdusDupa == "DA"))
                    tmpCodPro = ((ArrayList)Lista[i])[7].ToString();
                else if ((DFe.AltCodProdus == "DA") || (DFe.AltCodProdusDupa == "DA"))
                    tmpCodPro = ((ArrayList)Lista[i])[13].ToString();

                // Left-aligned cells start 3 units inside their column (73, 159), while centred
                // cells use the exact column bounds.
                g.DrawString(((ArrayList)Lista[i])[0].ToString(), FontText, br1, new Rectangle(40, grap, 30, 20 * maxx), strFormatCenter);
                g.DrawString(tmpCodPro, FontTextTitlu, br1, new Rectangle(73, grap, 86, 20 * maxx), strFormatLeft);
                g.DrawString(GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), "", "", ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString()), FontTextTitlu, br1, new Rectangle(159, grap, 194, 20 * maxx), strFormatLeft);
                // Element 2 goes to the U.M. column and element 3 to the quantity column.
                g.DrawString(((ArrayList)Lista[i])[2].ToString(), FontText, br1, new Rectangle(353, grap, 50, 20 * maxx), strFormatCenter);

                // Quantity text of 6 or more characters switches to the 7pt font and widens its
                // cell by 5 units on each side (398..458).
                if (((ArrayList)Lista[i])[3].ToString().Length < 6)
                    g.DrawString(((ArrayList)Lista[i])[3].ToString(), FontText, br1, new Rectangle(403, grap, 50, 20 * maxx), strFormatCenter);
                else
                    g.DrawString(((ArrayList)Lista[i])[3].ToString(), FontTextTitlu, br1, new Rectangle(398, grap, 60, 20 * maxx), strFormatCenter);

                // The row cells mirror the header layout chosen earlier. Both choices use the same
                // DFe.TVA text and TVA value, so each cell stays under its heading.
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (TVA != decimal.Zero)
                    {
                        // Element 4 goes under the price heading, 5 under value and 11 under
                        // discount. The discount uses br2, so it turns grey with Accize.
                        g.DrawString(((ArrayList)Lista[i])[4].ToString(), FontTextCif1, br1, new Rectangle(453, grap, 100, 20 * maxx), strFormatCenter);
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), FontTextCif1, br1, new Rectangle(553, grap, 100, 20 * maxx), strFormatCenter);
                        g.DrawString(((ArrayList)Lista[i])[11].ToString(), FontTextCif1, br2, new Rectangle(653, grap, 97, 20 * maxx), strFormatCenter);

                        // Subtotals are kept only when the document spans more than one page, and
                        // only for rows whose element 1 is non-empty. A row whose numbers fail to
                        // parse is left out of the subtotals silently.
                        if (nrp > 1)
                        {
                            if (((ArrayList)Lista[i])[1].ToString().Length > 0)
                            {
                                try
                                {
                                    ss = ss + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                    DiscTotal = DiscTotal + Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a discount column, only price and value are printed, and only
                        // the value feeds the page subtotal.
                        g.DrawString(((ArrayList)Lista[i])[4].ToString(), FontTextCif1, br1, new Rectangle(453, grap, 148, 20 * maxx), strFormatCenter);
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), FontTextCif1, br1, new Rectangle(601, grap, 149, 20 * maxx), strFormatCenter);

                        if (nrp > 1)
                        {
                            if (((ArrayList)Lista[i])[1].ToString().Length > 0)
                            {
                                try
                                {
                                    ss = ss + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (TVA != decimal.Zero)
                    {
                        // A VAT element of INCLUS (any case) hides the unit price behind a dash. A
                        // row with a visible price sets cp false, which stops the VAT total from
                        // reading Inclus.
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", FontTextCif1, br1, new Rectangle(453, grap, 75, 20 * maxx), strFormatCenter);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[i])[4].ToString(), FontTextCif1, br1, new Rectangle(453, grap, 75, 20 * maxx), strFormatCenter);
                            cp = false;
                        }
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), FontTextCif1, br1, new Rectangle(528, grap, 70, 20 * maxx), strFormatCenter);
                        // The VAT column shows element 6 through FacturaExterna, so an INCLUS
                        // marker passes through it as well.
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), FontTextCif1, br1, new Rectangle(598, grap, 70, 20 * maxx), strFormatCenter);
                        // The discount cell holds element 12 at the left and element 11 at the
                        // right, under the % and currency sub-headings.
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[12].ToString()), FontTextCif1, br2, new Rectangle(668, grap, 82, 20 * maxx), strFormatLeft);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[11].ToString()), FontTextCif1, br2, new Rectangle(668, grap, 82, 20 * maxx), strFormatBotLeft1);

                        if (nrp > 1)
                        {
                            if (((ArrayList)Lista[i])[1].ToString().Length > 0)
                            {
                                try
                                {
                                    ss = ss + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                    // VAT text may carry a suffix after a space, and only the part
                                    // before the first space is added, e.g. "19.00 x" adds 19.00.
                                    // A parse failure in that case skips only the VAT amount. A
                                    // failure in the plain case jumps to the outer catch, so
                                    // DiscTotal is not added for that row.
                                    if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                                    {
                                        try
                                        {
                                            TVATotal = TVATotal + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                        TVATotal = TVATotal + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                                    DiscTotal = DiscTotal + Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        // These are the same INCLUS and subtotal rules as above, without the
                        // discount cells.
                        if (((ArrayList)Lista[i])[6].ToString().ToUpper() == "INCLUS")
                            g.DrawString("-", FontTextCif1, br1, new Rectangle(453, grap, 100, 20 * maxx), strFormatCenter);
                        else
                        {
                            g.DrawString(((ArrayList)Lista[i])[4].ToString(), FontTextCif1, br1, new Rectangle(453, grap, 100, 20 * maxx), strFormatCenter);
                            cp = false;
                        }
                        g.DrawString(((ArrayList)Lista[i])[5].ToString(), FontTextCif1, br1, new Rectangle(553, grap, 100, 20 * maxx), strFormatCenter);
                        g.DrawString(FacturaExterna(((ArrayList)Lista[i])[6].ToString()), FontTextCif1, br1, new Rectangle(653, grap, 97, 20 * maxx), strFormatCenter);

                        if (nrp > 1)
                        {
                            if (((ArrayList)Lista[i])[1].ToString().Length > 0)
                            {
                                try
                                {
                                    ss = ss + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString());
                                    if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                                    {
                                        try
                                        {
                                            TVATotal = TVATotal + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString().Substring(0, ((ArrayList)Lista[i])[6].ToString().IndexOf(" ")));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                        TVATotal = TVATotal + Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString());
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }

                // randuri grows by the row's line count, so multi-line rows push later rows down.
                randuri = randuri + maxx;
            }

            // Observations fill the space from below the last row to y 986, since 386 + 20*randuri
            // + 20*(30 - randuri) always equals 986. The text is DFe.Obs3P for titles containing
            // PROFORMA and DFe.Obs3A for titles containing AVIZ, with PROFORMA tested first;
            // otherwise it is DFe.ObsSub.
            if (DFe.ObservatiiFactura == "1") //obs factura
            {
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA", 0) >= 0)
                    g.DrawString(DFe.Obs3P, fmo, br1, new Rectangle(40, 356 + 20 * randuri + distRow, 710, 20 * (30 - randuri)), strFormatBotLeft);
                else if (DFe.Titlu.ToUpper().IndexOf("AVIZ", 0) >= 0)
                    g.DrawString(DFe.Obs3A, fmo, br1, new Rectangle(40, 356 + 20 * randuri + distRow, 710, 20 * (30 - randuri)), strFormatBotLeft);
                else
                    g.DrawString(DFe.ObsSub, fmo, br1, new Rectangle(40, 356 + 20 * randuri + distRow, 710, 20 * (30 - randuri)), strFormatBotLeft);
            }

            // A non-zero index means earlier pages were printed, so this last page also gets a
            // "Pagina x/y" line; a one-page document gets none.
            if (index != 0)
            {
                pagina = pagina + 1;
                g.DrawString("Pagina " + pagina.ToString() + "/" + nrp.ToString(), FontText, br1, new Rectangle(20, 1083, 735, 20), strFormatRight);
            }

            //sfarsit randuri
            
            inter = 510;

            // inter is now 510, so 476 + inter = 986 and 496 + inter = 1006 place the totals
            // inside the band between the rules at 986 and 1046.
            g.DrawLine(pen1, 40, 986, 750, 986);
            g.DrawLine(pen1, 40, 1046, 750, 1046);

            // Totals band layout. A DP of "0" gives one TOTAL line, plus TOTAL GENERAL for VAT
            // payers, and an optional signature caption at y 1079. Any other DP value adds the
            // DPText note and the delegate lines at the left, with the TOTAL labels right-aligned
            // next to the figures.
            if (DFe.TVA == "Neplatitor de TVA")
            {
                if (DFe.DP == "0")
                {
                    g.DrawString(FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + inter, 513, 20), strFormatLeft);
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), FontText, br1, new Rectangle(40, 529 + inter - 400 + 440, 220, 20), strFormat);
                }
                else
                {
                    g.DrawString(FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + inter, 513, 60), strFormatBotLeft1);
                    // DPText takes the leftmost 100 units of the band. The delegate name, ID
                    // document and signature prompt take 143..403 in the 7pt font.
                    g.DrawString(FacturaExterna(DFe.DPText), FontTextTitlu, br1, new Rectangle(40, 476 + inter, 100, 60), strFormat);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), FontTextTitlu, br1, new Rectangle(143, 476 + inter, 260, 15), strFormat);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), FontTextTitlu, br1, new Rectangle(143, 476 + inter + 15, 260, 45), strFormat);
                }
            }
            else
            {
                if (DFe.DP == "0")
                {
                    // With a discount column and DFe.Accize "1", the TOTAL label is split into two
                    // 10-unit lines. The second is a grey "din care accize" caption that lines up
                    // with the grey sub-figures drawn later.
                    if ((TVA != decimal.Zero) && (DFe.Accize == "1"))
                    {
                        g.DrawString(FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + inter, 513, 10), strFormatLeft);
                        g.DrawString(FacturaExterna("din care accize"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(43, 476 + inter + 10, 513, 10), strFormatLeft);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + inter, 513, 20), strFormatLeft);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), FontTextRom, br1, new Rectangle(40, 496 + inter, 513, 20), strFormatLeft);
                    if (DFe.StampSemn == "DA")
                        g.DrawString(FacturaExterna("Stampila si semnatura"), FontText, br1, new Rectangle(40, 529 + inter - 400 + 440, 220, 20), strFormat);
                }
                else
                {
                    if ((TVA != decimal.Zero) && (DFe.Accize == "1"))
                    {
                        g.DrawString(FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + inter, 503, 15), strFormatBotLeft1);
                        g.DrawString(FacturaExterna("din care accize"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(43, 476 + inter + 15, 503, 15), strFormatBotLeft1);
                    }
                    else
                        g.DrawString(FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + inter, 503, 30), strFormatBotLeft1);
                    g.DrawString(FacturaExterna("TOTAL GENERAL"), FontTextRom, br1, new Rectangle(40, 506 + inter, 503, 30), strFormatBotLeft1);
                    // An extra rule at 1016 splits the right part of the band into the TOTAL line
                    // and the TOTAL GENERAL line when the delegate fields are shown.
                    g.DrawLine(pen1, 403, 1016, 750, 1016);
                    g.DrawString(FacturaExterna(DFe.DPText), FontTextTitlu, br1, new Rectangle(40, 476 + inter, 100, 60), strFormat);
                    g.DrawString(FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString(), FontTextTitlu, br1, new Rectangle(143, 476 + inter, 260, 15), strFormat);
                    g.DrawString(FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + FacturaExterna("\nSemnatura : "), FontTextTitlu, br1, new Rectangle(143, 476 + inter + 15, 260, 45), strFormat);
                }
            }

            // Delivery line. The deliverer uses a fixed label when Ex1 has entries and DFe.PersL
            // as the label otherwise. With DFe.SdP "DA", a receipt-signature placeholder follows.
            // The line is drawn at y 1050, just under the band.
            String livrare = "";
            if ((UserL.Replace(" ", "") != "") && (DFe.PersL != "0"))
            {
                if (Ex1.Count > 0)
                    livrare = livrare + FacturaExterna("Persoana livrare : ") + UserL;
                else
                    livrare = livrare + DFe.PersL + " : " + UserL;
            }
            if (DFe.SdP.ToString() == "DA")
                livrare = livrare + FacturaExterna("                    Semnatura de primire : ..............");
            g.DrawString(livrare, FontTextTitlu, br1, new Rectangle(40, 480 + inter - 400 + 440 + 20, 520, 30), strFormat);

            // Total figures come from the last Lista entry: element 5 under value, element 6 under
            // VAT, element 11 under discount and element 2 as the grand total. Cell heights of 20,
            // 30 or 60 match the label layout chosen above.
            if (Lista.Count != 0)
            {
                if (DFe.TVA == "Neplatitor de TVA")
                {
                    if (DFe.DP == "0")
                    {
                        // Non-VAT payer: only the grand total is printed, under the value column.
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), FontText, br1, new Rectangle(601, 476 + inter, 149, 20), strFormatCenter);
                    }
                    else
                    {
                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), FontText, br1, new Rectangle(601, 476 + inter, 149, 60), strFormatCenter);
                    }
                }
                else
                {
                    if (DFe.DP == "0")
                    {
                        if (TVA != decimal.Zero)
                        {
                            // CalculeazaDiscount sets Total1 and Total2, which are read right
                            // after the call. A non-zero one is stacked under its printed total in
                            // two 10-unit lines. With Accize "1" the second figure is small and
                            // grey; otherwise the first is small and the second uses the 9pt font.
                            CalculeazaDiscount();
                            if (Total1 != decimal.Zero)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), FontText, br1, new Rectangle(538, 476 + inter, 80, 10), strFormatCenter);
                                    g.DrawString(Total1.ToString("0.00"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(538, 476 + inter + 10, 80, 10), strFormatCenter);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), FontTextTitlu, br1, new Rectangle(538, 476 + inter, 80, 10), strFormatCenter);
                                    g.DrawString(Total1.ToString("0.00"), FontText, br1, new Rectangle(538, 476 + inter + 10, 80, 10), strFormatCenter);
                                }
                            }
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), FontTextTitlu, br1, new Rectangle(538, 476 + inter, 80, 20), strFormatCenter);

                            // Inclus replaces the VAT total when every row on this page had
                            // included VAT and the total text, with commas and dots removed, is
                            // exactly "0". "0.00" becomes "000" and does not match.
                            if (cp && (((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0"))
                                g.DrawString(FacturaExterna("Inclus"), FontText, br1, new Rectangle(618, 476 + inter, 80, 20), strFormatCenter);
                            else
                            {
                                if (Total2 != decimal.Zero)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), FontText, br1, new Rectangle(618, 476 + inter, 80, 10), strFormatCenter);
                                        g.DrawString(Total2.ToString("0.00"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(618, 476 + inter + 10, 80, 10), strFormatCenter);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), FontTextTitlu, br1, new Rectangle(618, 476 + inter, 80, 10), strFormatCenter);
                                        g.DrawString(Total2.ToString("0.00"), FontText, br1, new Rectangle(618, 476 + inter + 10, 80, 10), strFormatCenter);
                                    }
                                }
                                else
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), FontTextTitlu, br1, new Rectangle(618, 476 + inter, 80, 20), strFormatCenter);
                            }

                            // The discount total shrinks to a 10-unit cell when either extra
                            // figure exists, keeping it on the first line of the stacked layout.
                            if ((Total1 + Total2) != decimal.Zero)
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), FontTextTitlu, br2, new Rectangle(698, 476 + inter, 52, 10), strFormatCenter);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), FontTextTitlu, br2, new Rectangle(698, 476 + inter, 52, 20), strFormatCenter);
                            // The bold grand total spans 553..750 on the TOTAL GENERAL line at
                            // 1006.
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), FontTextRom, br1, new Rectangle(553, 496 + inter, 197, 20), strFormatCenter);
                        }
                        else
                        {
                            // Without a discount column, the value and VAT totals go under their
                            // 100- and 97-wide columns.
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), FontText, br1, new Rectangle(553, 476 + inter, 100, 20), strFormatCenter);
                            if (cp && (((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0"))
                                g.DrawString(FacturaExterna("Inclus"), FontText, br1, new Rectangle(653, 476 + inter, 97, 20), strFormatCenter);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), FontText, br1, new Rectangle(653, 476 + inter, 97, 20), strFormatCenter);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), FontTextRom, br1, new Rectangle(553, 496 + inter, 197, 20), strFormatCenter);
                        }
                    }
                    else
                    {
                        // The delegate layout repeats the same rules with 15-unit halves and
                        // 30-unit cells, and puts TOTAL GENERAL at 1016..1046, under the extra
                        // rule.
                        if (TVA != decimal.Zero)
                        {
                            CalculeazaDiscount();
                            if (Total1 != decimal.Zero)
                            {
                                if (DFe.Accize == "1")
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), FontText, br1, new Rectangle(538, 476 + inter, 80, 15), strFormatCenter);
                                    g.DrawString(Total1.ToString("0.00"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(538, 476 + inter + 15, 80, 15), strFormatCenter);
                                }
                                else
                                {
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), FontTextTitlu, br1, new Rectangle(538, 476 + inter, 80, 15), strFormatCenter);
                                    g.DrawString(Total1.ToString("0.00"), FontText, br1, new Rectangle(538, 476 + inter + 15, 80, 15), strFormatCenter);
                                }
                            }
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), FontTextTitlu, br1, new Rectangle(538, 476 + inter, 80, 30), strFormatCenter);

                            if (cp && (((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0"))
                                g.DrawString(FacturaExterna("Inclus"), FontText, br1, new Rectangle(618, 476 + inter, 80, 30), strFormatCenter);
                            else
                            {
                                if (Total2 != decimal.Zero)
                                {
                                    if (DFe.Accize == "1")
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), FontText, br1, new Rectangle(618, 476 + inter, 80, 15), strFormatCenter);
                                        g.DrawString(Total2.ToString("0.00"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(618, 476 + inter + 15, 80, 15), strFormatCenter);
                                    }
                                    else
                                    {
                                        g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), FontTextTitlu, br1, new Rectangle(618, 476 + inter, 80, 15), strFormatCenter);
                                        g.DrawString(Total2.ToString("0.00"), FontText, br1, new Rectangle(618, 476 + inter + 15, 80, 15), strFormatCenter);
                                    }
                                }
                                else
                                    g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), FontTextTitlu, br1, new Rectangle(618, 476 + inter, 80, 30), strFormatCenter);
                            }

                            if ((Total1 + Total2) != decimal.Zero)
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), FontTextTitlu, br2, new Rectangle(698, 476 + inter, 52, 15), strFormatCenter);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[11].ToString(), FontTextTitlu, br2, new Rectangle(698, 476 + inter, 52, 30), strFormatCenter);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), FontTextRom, br1, new Rectangle(553, 506 + inter, 197, 30), strFormatCenter);
                        }
                        else
                        {
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[5].ToString(), FontText, br1, new Rectangle(553, 476 + inter, 100, 30), strFormatCenter);
                            if (cp && (((ArrayList)Lista[Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0"))
                                g.DrawString(FacturaExterna("Inclus"), FontText, br1, new Rectangle(653, 476 + inter, 97, 30), strFormatCenter);
                            else
                                g.DrawString(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), FontText, br1, new Rectangle(653, 476 + inter, 97, 30), strFormatCenter);
                            g.DrawString(((ArrayList)Lista[Lista.Count - 1])[2].ToString(), FontTextRom, br1, new Rectangle(553, 506 + inter, 197, 30), strFormatCenter);
                        }
                    }
                }
            }

            // After the invoice's final page, if a receipt is requested, index jumps to
            // Lista.Count and another page is requested, so the next call takes the receipt branch
            // at the top. Culoare is stepped back so the receipt carries the same copy colour and
            // number.
            if (NumarChit != "" && SerieChit != "")
            {
                if (index != Lista.Count)
                {
                    index = Lista.Count;
                    e.HasMorePages = true;
                    Culoare--;
                    return;
                }
            }

            // The job ends here when there is no receipt; the paging state is reset for the next
            // print run.
            pagina = 0;
            index = 0;
            
            // As on the receipt, the barcode from the grand total text is drawn on the last
            // printed page when CB.PC is 1.
            CB.Load(6);
            if ((CB.PC == 1) && (Lista.Count != 0))
            {
                PrinteazaCodDeBareFactura(g, ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), 0);
            }

        }
	}
}
