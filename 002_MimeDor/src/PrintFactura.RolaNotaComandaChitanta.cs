/*
 * Draws two roll-paper documents through GDI+ PrintPage handlers of the partial PrintFactura
 * class: an order note that can run over several pages, and a single-page receipt. Both handlers
 * measure each text block with MeasureString and move a running Y coordinate down the page. When
 * the print controller is not a preview, both shift every coordinate by the printable-area origin.
 * The order-note handler reads item rows from Lista and keeps its place in the shared field index,
 * resetting it to 0 once the document is done. The receipt handler takes supplier data from DFe,
 * client data from DFc and the amount from Val_Chit, and may store an exchange rate in cursv.
 */
using System;
using System.Net.Mail;
using RKLib.ExportData;
using System.IO.Compression;
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Management;
using Newtonsoft.Json.Linq;
using Microsoft.Win32;

using System.Data.SQLite;
using System.Resources;

using System.Xml.Serialization;
using System.Xml.Linq;

using QRCoder;
namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Prints one page of an order note on roll paper. The field index carries the position in
        /// Lista between calls, so each page resumes at the first item that did not fit. Page 1
        /// alone (index 0) gets the header.
        /// </summary>
        private void RolaPrintPageNC(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Program.TiparireMono gets the same sender and event arguments before anything is
            // drawn on this page.
            Program.TiparireMono(sender, e);
            Font printFont = new Font("Arial", 9);
            Font printFontB = new Font("Arial", 9, FontStyle.Bold);
            Font printFont1 = new Font("Arial", 8);
            Font printFontB1 = new Font("Arial", 8, FontStyle.Bold);
            Font printFontB2 = new Font("Arial", 13, FontStyle.Bold);
            SolidBrush myBrush = new SolidBrush(Color.Black);
            Pen myPen = new Pen(myBrush, 1);
            // The six formats differ only in alignment: Aliniat is left/top, Aliniat1 right/top,
            // Aliniat3 centre/top, Aliniat2 centre/centre, Aliniat4 left/centre and Aliniat5
            // right/centre; LineLimit keeps only whole lines that fit in the rectangle and the
            // ellipsis marks cut text.
            StringFormat Aliniat = new StringFormat();
            Aliniat.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat.Alignment = StringAlignment.Near;
            Aliniat.LineAlignment = StringAlignment.Near;
            StringFormat Aliniat1 = new StringFormat();
            Aliniat1.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat1.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat1.Alignment = StringAlignment.Far;
            Aliniat1.LineAlignment = StringAlignment.Near;
            StringFormat Aliniat3 = new StringFormat();
            Aliniat3.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat3.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat3.Alignment = StringAlignment.Center;
            Aliniat3.LineAlignment = StringAlignment.Near;
            StringFormat Aliniat2 = new StringFormat();
            Aliniat2.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat2.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat2.Alignment = StringAlignment.Center;
            Aliniat2.LineAlignment = StringAlignment.Center;
            StringFormat Aliniat4 = new StringFormat();
            Aliniat4.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat4.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat4.Alignment = StringAlignment.Near;
            Aliniat4.LineAlignment = StringAlignment.Center;
            StringFormat Aliniat5 = new StringFormat();
            Aliniat5.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat5.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat5.Alignment = StringAlignment.Far;
            Aliniat5.LineAlignment = StringAlignment.Center;
            Graphics graphics = e.Graphics;
            // Y is the top of the next block. Content keeps a 20-unit margin on the left and on
            // the right, so text is laid out at a width of width - 40.
            int Y = 20;
            int width = e.PageSettings.PaperSize.Width;
            int x_adjust = 0;
            int y_adjust = 0;
            // On a physical printer the Graphics origin sits at the printable area's corner, so
            // subtracting that offset puts content relative to the paper edge; the preview origin
            // is already the paper corner and stays unshifted.
            if (!PrintDoc.PrintController.IsPreview)
            {
                x_adjust = 0 - (int)e.PageSettings.PrintableArea.X;
                y_adjust = 0 - (int)e.PageSettings.PrintableArea.Y;
            }
            if (index == 0)
            {
                graphics.DrawString(DFc.NCTitlu, printFontB2, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y, width - 40, 40), Aliniat3);
                Y += 50;

                // The account text is dropped when it holds only the two bare labels, so no empty
                // account lines are printed.
                String Cont = AfiseazaCont();
                if (Cont == "Cont :\nBanca :")
                    Cont = "";
                String text = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("\nNr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("\nJudet : ") + DFe.Judet + Cont;
                graphics.DrawString(FacturaExterna("Furnizor : ") + DFe.NumeFirma, printFontB, myBrush, new Rectangle(20 + x_adjust, y_adjust + Y, width - 40, 543), Aliniat);
                Y += System.Convert.ToInt32(graphics.MeasureString(FacturaExterna("Furnizor : ") + DFe.NumeFirma, printFontB, width - 40).Height);
                graphics.DrawString(text, printFont1, myBrush, new Rectangle(20 + x_adjust, y_adjust + Y, width - 40, 543), Aliniat);
                Y = Y + 5 + System.Convert.ToInt32(graphics.MeasureString(text, printFont1, width - 40).Height);
                // The number is shown only if it contains a digit other than zero. For example,
                // "000" prints nothing, while "12" with DFe.NrC = 6 prints "000012".
                if (NumarFac.Replace("0", "").Length > 0)
                    graphics.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), printFont, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y + 58, width - 40, 20), Aliniat1);
                // The number and the date sit at fixed offsets 58 and 76 below Y, inside the 125
                // units reserved by the step that closes this header.
                graphics.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), printFont, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y + 76, width - 40, 40), Aliniat1);
                // An "A" in DFc.ObsSub marks the note as cancelled; the large grey text is drawn
                // over the header area without moving Y.
                if (DFc.ObsSub == "A")
                {
                    Font printFontB3 = new Font("Arial", 30, FontStyle.Bold);
                    SolidBrush myBrush1 = new SolidBrush(Color.Gray);
                    graphics.DrawString(FacturaExterna("A N U L A T"), printFontB3, myBrush1, new Rectangle(x_adjust + 20, y_adjust + 40 + Y, width - 40, 80), Aliniat3);
                }
                Y += 125;
            }
            // The last two entries of Lista are not item rows, and the last one holds the totals
            // read further down. Starting at index lets a continuation page resume where the
            // previous page stopped.
            for (int x = index; x < Lista.Count - 2; x++)
            {
                // Columns 0, 1, 7, 13, 3, 5 and 6 of the row go to GetProdus to build the bold
                // description text.
                String text1 = GetProdus(((ArrayList)Lista[x])[0].ToString(), ((ArrayList)Lista[x])[1].ToString(), ((ArrayList)Lista[x])[7].ToString(),
                                ((ArrayList)Lista[x])[13].ToString(), ((ArrayList)Lista[x])[3].ToString(), ((ArrayList)Lista[x])[5].ToString(), ((ArrayList)Lista[x])[6].ToString());
                decimal PreTotU = 0;
                decimal PreTot = 0;
                try
                {
                    // The unit price is (column 5 + column 6) / column 3, rounded to 2 decimals
                    // away from zero. For example, 100 + 19 over a quantity of 2 gives 59.50. A
                    // zero quantity or unparseable text leaves it at 0.
                    PreTotU = Math.Round((System.Convert.ToDecimal(((ArrayList)Lista[x])[5].ToString()) + System.Convert.ToDecimal(((ArrayList)Lista[x])[6].ToString())) / System.Convert.ToDecimal(((ArrayList)Lista[x])[3].ToString()), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                }
                try
                {
                    // The line value is column 5 plus column 6, for example 119.00. If parsing
                    // fails it stays 0.
                    PreTot = System.Convert.ToDecimal(((ArrayList)Lista[x])[5].ToString()) + System.Convert.ToDecimal(((ArrayList)Lista[x])[6].ToString());
                }
                catch
                {
                }
                String text2 = ((ArrayList)Lista[x])[3].ToString() + " x " + PreTotU.ToString("0.00") + "\n Valoare : " + PreTot.ToString("0.00");
                decimal disc;
                // Column 11 is labelled as a discount, or as included excise when DFe.Accize is
                // "1". It is printed only when it parses to a non-zero number, and it is shown as
                // the raw text.
                if (((ArrayList)Lista[x])[11].ToString().Length > 0)
                {
                    try
                    {
                        disc = System.Convert.ToDecimal(((ArrayList)Lista[x])[11].ToString());
                        if (disc != 0)
                        {
                            if (DFe.Accize != "1")
                                text2 += "\nDiscount : " + ((ArrayList)Lista[x])[11].ToString();
                            else
                                text2 += "\nDin care accize totale : " + ((ArrayList)Lista[x])[11].ToString();
                        }
                    }
                    catch
                    {
                    }
                }
                // If the row's two text blocks would pass the paper height, the row is not drawn.
                // The loop position is saved in index and another page is requested, so the next
                // call starts with this row and skips the header.
                if (Y + Convert.ToInt32(graphics.MeasureString(text1, printFontB1, width - 40).Height) + Convert.ToInt32(graphics.MeasureString(text2, printFont1, width - 40).Height) > e.PageSettings.PaperSize.Height)
                {
                    index = x;
                    e.HasMorePages = true;
                    return;
                }
                // Ypp keeps the row's top edge so the vertical borders can be drawn once the row's
                // height is known.
                int Ypp = Y;

                graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + width - 40, y_adjust + Y);
                // Column 0 is centred in a 20-unit cell on the left. The description and the price
                // text fill the space to its right.
                graphics.DrawString(((ArrayList)Lista[x])[0].ToString(), printFontB1, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y, 20, 240), Aliniat3);
                graphics.DrawString(text1, printFontB1, myBrush, new Rectangle(x_adjust + 20 + 20, y_adjust + Y, width - 20 - 40, 240), Aliniat);
                Y = Y + 2 + System.Convert.ToInt32(graphics.MeasureString(text1, printFontB1, width - 20 - 40).Height);
                graphics.DrawString(text2, printFont1, myBrush, new Rectangle(x_adjust + 20 + 20, y_adjust + Y, width - 20 - 40, 240), Aliniat1);
                Y += System.Convert.ToInt32(graphics.MeasureString(text2, printFont1, width - 20 - 40).Height);
                graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + width - 40, y_adjust + Y);
                // These vertical lines close the row on the left, between the 20-unit cell and the
                // text, and on the right.
                graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust, y_adjust + Ypp);
                graphics.DrawLine(myPen, 20 + x_adjust + 20, y_adjust + Y, 20 + x_adjust + 20, y_adjust + Ypp);
                graphics.DrawLine(myPen, 20 + x_adjust + width - 40, y_adjust + Y, 20 + x_adjust + width - 40, y_adjust + Ypp);
                // index moves in step with x, so after the loop it points past the last item row
                // that was drawn.
                index++;
            }
            // This is reached when all item rows have fit. If the totals then do not fit, the
            // return below leaves index after the items, so the next page has no header and no
            // rows, only the totals.
            if (index < Lista.Count)
            {
                Y += 2;
                graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + width - 40, y_adjust + Y);
                Y += 5;
                // The summary values come from the last entry of Lista: column 5 is the total
                // value, column 6 the VAT, column 11 the discount or excise, and column 2 the
                // grand total.
                String Totals = "Total Valoare : " + ((ArrayList)Lista[Lista.Count - 1])[5].ToString() + " " + DFe.Mon;
                // The VAT line is left out only when DFe.TVA is exactly "Neplatitor de TVA".
                if (DFe.TVA != "Neplatitor de TVA")
                {
                    Totals += "\nTotal TVA : " + ((ArrayList)Lista[Lista.Count - 1])[6].ToString() + " " + DFe.Mon;
                }
                try
                {
                    // If column 11 is empty or not a number, the conversion throws and the
                    // discount line is simply skipped.
                    decimal disc2 = System.Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
                    if (disc2 != 0)
                    {
                        if (DFe.Accize != "1")
                            Totals += "\nTotal Discount : " + ((ArrayList)Lista[Lista.Count - 1])[11].ToString() + " " + DFe.Mon;
                        else
                            Totals += "\nDin care accize totale : " + ((ArrayList)Lista[Lista.Count - 1])[11].ToString() + " " + DFe.Mon;
                    }
                }
                catch
                {
                }
                // The 20 extra units leave room for the grand-total line drawn under the summary
                // block.
                if (Y + 20 + Convert.ToInt32(graphics.MeasureString(Totals, printFont1, width - 40).Height) > e.PageSettings.PaperSize.Height)
                {
                    e.HasMorePages = true;
                    return;
                }
                graphics.DrawString(Totals, printFont1, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y, width - 40, 140), Aliniat1);
                Y += System.Convert.ToInt32(graphics.MeasureString(Totals, printFont1, width - 40).Height);

                graphics.DrawString("TOTAL GENERAL : " + ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), printFontB, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y, width - 40, 140), Aliniat1);
                // A fixed 25 units is used for the one bold grand-total line, instead of a
                // measured height.
                Y += 25;
                // When DFc.NCAdresaL is "1", the client name and delivery address are added; the
                // address text comes from DFc.Banca.
                if (DFc.NCAdresaL == "1")
                {
                    String Totals1 = "Nume : " + DFc.NumeFirma + "\nAdresal Livrare : \n" + DFc.Banca;
                    graphics.DrawString(Totals1, printFont1, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y, width - 40, 140), Aliniat);
                    Y += System.Convert.ToInt32(graphics.MeasureString(Totals1, printFont1, width - 40).Height);
                }
                if (DFc.NCTextSfarsit.Length > 0)
                {
                    string Text = DFc.NCTextSfarsit;
                    // Placeholders for 1 to 25 percent of the grand total are filled in. With a
                    // total of 200, "#tips10%#" becomes 20.00 and "#total10%#" becomes 220.00. The
                    // closing "%#" keeps "#total1%#" from matching inside "#total10%#".
                    for (int i = 1; i <= 25; i++)
                    {
                        if (Text.IndexOf("#total" + i.ToString() + "%#") >= 0)
                        {
                            try
                            {
                                // If the grand total cannot be parsed, the placeholder stays as
                                // written in the text.
                                decimal val = System.Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString());
                                decimal proc = Math.Round(val * i / 100, 2, MidpointRounding.AwayFromZero);
                                Text = Text.Replace("#total" + i.ToString() + "%#", (val + proc).ToString("0.00"));
                            }
                            catch
                            {
                            }
                        }
                        if (Text.IndexOf("#tips" + i.ToString() + "%#") >= 0)
                        {
                            try
                            {
                                decimal val = System.Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[2].ToString());
                                decimal proc = Math.Round(val * i / 100, 2, MidpointRounding.AwayFromZero);
                                Text = Text.Replace("#tips" + i.ToString() + "%#", proc.ToString("0.00"));
                            }
                            catch
                            {
                            }
                        }
                    }
                    graphics.DrawString(Text, printFont1, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y, width - 40, 240), Aliniat);
                }
                index = Lista.Count;
            }
            // Clearing index when the handler ends without asking for another page means the next
            // print job starts again at page 1 with the header.
            index = 0;
        }
        /// <summary>
        /// Draws the receipt as a single page and never sets HasMorePages, so any content past the
        /// paper height is lost. It uses the same fonts, formats, margins and printer offset as the
        /// order note.
        /// </summary>
        private void RolaCHPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font printFont = new Font("Arial", 9);
            Font printFontB = new Font("Arial", 9, FontStyle.Bold);
            Font printFont1 = new Font("Arial", 8);
            Font printFontB1 = new Font("Arial", 8, FontStyle.Bold);
            Font printFontB2 = new Font("Arial", 13, FontStyle.Bold);
            SolidBrush myBrush = new SolidBrush(Color.Black);
            Pen myPen = new Pen(myBrush, 1);
            StringFormat Aliniat = new StringFormat();
            Aliniat.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat.Alignment = StringAlignment.Near;
            Aliniat.LineAlignment = StringAlignment.Near;
            StringFormat Aliniat1 = new StringFormat();
            Aliniat1.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat1.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat1.Alignment = StringAlignment.Far;
            Aliniat1.LineAlignment = StringAlignment.Near;
            StringFormat Aliniat3 = new StringFormat();
            Aliniat3.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat3.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat3.Alignment = StringAlignment.Center;
            Aliniat3.LineAlignment = StringAlignment.Near;
            StringFormat Aliniat2 = new StringFormat();
            Aliniat2.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat2.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat2.Alignment = StringAlignment.Center;
            Aliniat2.LineAlignment = StringAlignment.Center;
            StringFormat Aliniat4 = new StringFormat();
            Aliniat4.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat4.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat4.Alignment = StringAlignment.Near;
            Aliniat4.LineAlignment = StringAlignment.Center;
            StringFormat Aliniat5 = new StringFormat();
            Aliniat5.Trimming = StringTrimming.EllipsisCharacter;
            Aliniat5.FormatFlags = StringFormatFlags.LineLimit;
            Aliniat5.Alignment = StringAlignment.Far;
            Aliniat5.LineAlignment = StringAlignment.Center;
            Graphics graphics = e.Graphics;
            int Y = 20;
            int width = e.PageSettings.PaperSize.Width;
            int x_adjust = 0;
            int y_adjust = 0;
            if (!PrintDoc.PrintController.IsPreview)
            {
                x_adjust = 0 - (int)e.PageSettings.PrintableArea.X;
                y_adjust = 0 - (int)e.PageSettings.PrintableArea.Y;
            }
            bool HaveLogo = false;
            try
            {
                // The logo folder is the working directory by default. If conect.txt exists, its
                // first line with "date.mid" removed becomes the folder, and the logo is read from
                // the "File/" subfolder under the name in DFe.Sigla.
                String dirLogo = Directory.GetCurrentDirectory() + "/";
                if (File.Exists(dirLogo + "\\conect.txt"))
                {
                    StreamReader mytext = new StreamReader(dirLogo + "\\conect.txt");
                    String read = mytext.ReadLine();
                    if (read != null)
                    {
                        dirLogo = read.Replace("date.mid", "");
                    }
                    mytext.Close();
                }
                if (File.Exists(dirLogo + "File/" + DFe.Sigla))
                {
                    Image image;
                    image = Image.FromFile(dirLogo + "File/" + DFe.Sigla);
                    // The logo is scaled to the content width and keeps its aspect ratio. For
                    // example, a 600 x 300 image on 280-wide paper becomes 240 x 120.
                    image = image.GetThumbnailImage(e.PageSettings.PaperSize.Width - 40, (e.PageSettings.PaperSize.Width - 40) * image.Height / image.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    graphics.DrawImage(image, new Rectangle(x_adjust + 20, y_adjust + Y, image.Width, image.Height));
                    Y = Y + image.Height + 20;
                    HaveLogo = true;
                }
            }
            catch
            {
            }
            // The title shows the series and the number padded with zeros to DFe.NrC digits. A
            // currency other than RON switches to the foreign-currency title, which does not pass
            // through FacturaExterna.
            String text = FacturaExterna("Chitanta Nr. : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'));
            if(DFe.Mon != "RON")
            {
                text = "Chitanta pentru operatiuni in valuta Nr. : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0');
            }
            graphics.DrawString(text, printFontB2, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y, width - 40, 140), Aliniat1);
            Y = Y + 2 + System.Convert.ToInt32(graphics.MeasureString(text, printFontB2, width - 40).Height);
            graphics.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataC.ToString("dd - MM - yyyy"), printFont, myBrush, new Rectangle(x_adjust + 20, y_adjust + Y, width - 40, 120), Aliniat1);
            // An "A" in DFc.Obs1 marks the receipt as cancelled, and the grey text is drawn
            // without moving Y.
            if (DFc.Obs1 == "A")
            {
                Font printFontB3 = new Font("Arial", 30, FontStyle.Bold);
                SolidBrush myBrush1 = new SolidBrush(Color.Gray);
                graphics.DrawString(FacturaExterna("A N U L A T"), printFontB3, myBrush1, new Rectangle(x_adjust + 20, y_adjust + 40 + Y, width - 40, 80), Aliniat3);
            }
            // A fixed 40 units covers the date line and leaves space before the supplier block.
            Y += 40;

            String Cont = AfiseazaCont();
            // The supplier details go on after the account with the share capital and the two note
            // lines DFe.Obs1 and DFe.Obs2, each on its own line even when empty.
            String text1 = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("\nNr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("\nJudet : ") + DFe.Judet + Cont + FacturaExterna("\nCapital Social : ") + DFe.Capital + "\n" + DFe.Obs1 + "\n" + DFe.Obs2;
            graphics.DrawString(FacturaExterna("Furnizor : ") + DFe.NumeFirma, printFontB, myBrush, new Rectangle(20 + x_adjust, y_adjust + Y, width - 40, 543), Aliniat);
            Y += System.Convert.ToInt32(graphics.MeasureString(FacturaExterna("Furnizor : ") + DFe.NumeFirma, printFontB, width - 40).Height);
            graphics.DrawString(text1, printFont1, myBrush, new Rectangle(20 + x_adjust, y_adjust + Y, width - 40, 543), Aliniat);
            Y = Y + 15 + System.Convert.ToInt32(graphics.MeasureString(text1, printFont1, width - 40).Height);

            // Two rules 2 units apart form a double line that separates the supplier block from
            // the payment text.
            graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + width - 40, y_adjust + Y);
            Y += 2;
            graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + width - 40, y_adjust + Y);
            Y += 15;

            Criptare DA = new Criptare();
            // One paragraph names the payer's fiscal and address details from DFc. It states the
            // amount twice, once through Criptare.transf and once through TransfSuma with the
            // currency, and ends with the purpose text in Repr.
            String AmIncasat = "Am incasat de la : " + DFc.NumeFirma + "  cod fiscal / cnp : " + DFc.Cod + "  nr. reg. com / c.i. : " + DFc.Reg + "  cu adresa : " + DFc.Sediul + " " + DFc.Judet + "  suma de : " + DA.transf(Val_Chit) + " " + DFe.Mon + " " + TransfSuma(Val_Chit, DFe.Mon) + "  reprezentand " + Repr;

            graphics.DrawString(AmIncasat, printFont1, myBrush, new Rectangle(20 + x_adjust, y_adjust + Y, width - 40, 543), Aliniat);
            Y += System.Convert.ToInt32(graphics.MeasureString(AmIncasat, printFont1, width - 40).Height);
            if (DFe.Mon != "RON")
            {
                // The foreign-currency table splits the content width into four equal columns. Its
                // vertical lines are 100 units long, matching the 40-unit header row plus the
                // 60-unit value row.
                int Wd = (width - 40) / 4;
                Y += 5;
                graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + 4 * Wd, y_adjust + Y);
                graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust, y_adjust + Y + 100);
                graphics.DrawLine(myPen, 20 + x_adjust + Wd, y_adjust + Y, 20 + x_adjust + Wd, y_adjust + Y + 100);
                graphics.DrawLine(myPen, 20 + x_adjust + 2 * Wd, y_adjust + Y, 20 + x_adjust + 2 * Wd, y_adjust + Y + 100);
                graphics.DrawLine(myPen, 20 + x_adjust + 3 * Wd, y_adjust + Y, 20 + x_adjust + 3 * Wd, y_adjust + Y + 100);
                graphics.DrawLine(myPen, 20 + x_adjust + 4 * Wd, y_adjust + Y, 20 + x_adjust + 4 * Wd, y_adjust + Y + 100);
                graphics.DrawString("Felul valutei", printFontB1, myBrush, new Rectangle(20 + x_adjust, y_adjust + Y, Wd , 40), Aliniat2);
                graphics.DrawString("Suma in valuta", printFontB1, myBrush, new Rectangle(20 + x_adjust + Wd, y_adjust + Y, Wd , 40), Aliniat2);
                graphics.DrawString("Cursul", printFontB1, myBrush, new Rectangle(20 + x_adjust + 2 * Wd, y_adjust + Y, Wd, 40), Aliniat2);
                graphics.DrawString("C/val lei", printFontB1, myBrush, new Rectangle(20 + x_adjust + 3 * Wd, y_adjust + Y, Wd , 40), Aliniat2);
                Y += 40;
                graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + 4 * Wd, y_adjust + Y);
                graphics.DrawString(DFe.Mon, printFont1, myBrush, new Rectangle(20 + x_adjust , y_adjust + Y, Wd , 60), Aliniat2);
                graphics.DrawString(DA.transf(Val_Chit) + " " + DFe.Mon, printFont1, myBrush, new Rectangle(20 + x_adjust + Wd, y_adjust + Y, Wd , 60), Aliniat2);
                // A rate of 0 or 1 counts as not yet known and is fetched through GetCurs for the
                // currency and the receipt date. The result stays in cursv, so later pages reuse
                // it.
                if (cursv == 0 || cursv == 1)
                {
                    cursv = DA.GetCurs(DFe.Mon, DataC, Conect, DFe);
                }
                graphics.DrawString(cursv.ToString(), printFont1, myBrush, new Rectangle(20 + x_adjust + 2 * Wd, y_adjust + Y, Wd , 60), Aliniat2);
                // The lei value is the amount times the rate, rounded to 2 decimals away from
                // zero. For example, 100 at 4.9735 gives 497.35.
                decimal vallei = Math.Round(Val_Chit * cursv, 2, MidpointRounding.AwayFromZero);
                graphics.DrawString(vallei.ToString(), printFont1, myBrush, new Rectangle(20 + x_adjust + 3 * Wd, y_adjust + Y, Wd , 60), Aliniat2);
                Y += 60;
                graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + 4 * Wd, y_adjust + Y);
            }
            Y += 10;
            graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + width - 40, y_adjust + Y);
            Y += 2;
            graphics.DrawLine(myPen, 20 + x_adjust, y_adjust + Y, 20 + x_adjust + width - 40, y_adjust + Y);
            Y += 15;
            String ReprClient = "";
            // The delivery person line appears only when UserL has a character other than spaces
            // and DFe.PersL is not "0". DFe.PersL is the label unless Ex1 has entries, in which
            // case the fixed "Persoana livrare" label is used.
            if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
            {
                if (Ex1.Count > 0)
                    ReprClient += FacturaExterna("Persoana livrare : ") + UserL;
                else
                    ReprClient += DFe.PersL + " : " + UserL;
                graphics.DrawString(ReprClient, printFont1, myBrush, new Rectangle(20 + x_adjust, y_adjust + Y, width - 40, 543), Aliniat);
                Y += System.Convert.ToInt32(graphics.MeasureString(ReprClient, printFont1, width - 40).Height);
            }
            Y += 30;
            // The stamp and signature line is printed only when DFe.StampSemn is exactly "DA".
            if (DFe.StampSemn == "DA")
                graphics.DrawString("Stampila si semnatura .....................", printFont1, myBrush, new Rectangle(20 + x_adjust, y_adjust + Y, width - 40, 543), Aliniat);

        }
    }
}
