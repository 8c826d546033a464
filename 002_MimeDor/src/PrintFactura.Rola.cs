/*
 * Draws one page of a narrow, single-column invoice or delivery note onto a printer or preview
 * surface, and is called once per page by the print document. The class field index carries
 * progress between pages: 0 means the header is still to be drawn, values up to Lista.Count - 3
 * point at the next item row, Lista.Count - 2 means the totals are pending, and Lista.Count
 * through Lista.Count + 4 mark the footer stages (observations, payment details, delegate, stamp,
 * receipt). Before drawing, each stage measures its text. If the text would pass the paper height,
 * the stage sets HasMorePages and returns with index left at that stage, so the next page resumes
 * there. Item rows are ArrayLists in Lista, the last entry of Lista holds the totals, and DFe and
 * DFc supply the supplier and buyer details.
 */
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
        /// <summary>
        /// Every early return keeps index where it stopped, so the next PrintPage call for the same
        /// document continues from that point instead of starting over.
        /// </summary>
        private void RolaPrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            // Sizes are in points: 13 bold for the title and receipt heading, 9 for the date and
            // VAT lines, 8 regular for detail blocks and 8 bold for table text.
            Font myFont = new Font("Arial", 9);
            Font myFontBold = new Font("Arial", 9, FontStyle.Bold);
            Font myFontBold1 = new Font("Arial", 8);
            Font myFontBold2 = new Font("Arial", 8, FontStyle.Bold);
            Font myFontBold3 = new Font("Arial", 13, FontStyle.Bold);

            SolidBrush myBrush = new SolidBrush(Color.Black);
            Pen myPen = new Pen(myBrush, 1);

            // Every format uses LineLimit, so a box shows only whole lines, and EllipsisCharacter,
            // so text cut at the box edge ends in an ellipsis. The formats differ only in their
            // horizontal and vertical alignment.
            StringFormat LeftFormat = new StringFormat();
            LeftFormat.Trimming = StringTrimming.EllipsisCharacter;
            LeftFormat.FormatFlags = StringFormatFlags.LineLimit;
            LeftFormat.Alignment = StringAlignment.Near;
            LeftFormat.LineAlignment = StringAlignment.Near;

            StringFormat RightFormat = new StringFormat();
            RightFormat.Trimming = StringTrimming.EllipsisCharacter;
            RightFormat.FormatFlags = StringFormatFlags.LineLimit;
            RightFormat.Alignment = StringAlignment.Far;
            RightFormat.LineAlignment = StringAlignment.Near;

            StringFormat CenterFormat = new StringFormat();
            CenterFormat.Trimming = StringTrimming.EllipsisCharacter;
            CenterFormat.FormatFlags = StringFormatFlags.LineLimit;
            CenterFormat.Alignment = StringAlignment.Center;
            CenterFormat.LineAlignment = StringAlignment.Near;

            // The vertically centred variants are used for the 20-unit-high table heading row.
            StringFormat CenterCenter = new StringFormat();
            CenterCenter.Trimming = StringTrimming.EllipsisCharacter;
            CenterCenter.FormatFlags = StringFormatFlags.LineLimit;
            CenterCenter.Alignment = StringAlignment.Center;
            CenterCenter.LineAlignment = StringAlignment.Center;

            StringFormat LeftCenter = new StringFormat();
            LeftCenter.Trimming = StringTrimming.EllipsisCharacter;
            LeftCenter.FormatFlags = StringFormatFlags.LineLimit;
            LeftCenter.Alignment = StringAlignment.Near;
            LeftCenter.LineAlignment = StringAlignment.Center;

            StringFormat RightCenter = new StringFormat();
            RightCenter.Trimming = StringTrimming.EllipsisCharacter;
            RightCenter.FormatFlags = StringFormatFlags.LineLimit;
            RightCenter.Alignment = StringAlignment.Far;
            RightCenter.LineAlignment = StringAlignment.Center;

            Graphics g = e.Graphics;
            // PosY is the running vertical cursor. The content column runs from x = 20 to PostX -
            // 20, so a paper width of 300 gives boxes 260 wide.
            int PosY = 20;
            int PostX = e.PageSettings.PaperSize.Width;
            int XReduce = 0;
            int YReduce = 0;
            // On a real printer the Graphics origin sits at the printer's hard margin, while in
            // preview it is the paper corner. Subtracting PrintableArea X and Y shifts real output
            // back, so both put text at the same spot on the paper.
            if (PrintDoc.PrintController.IsPreview == false)
            {
                XReduce = 0 - (int)e.PageSettings.PrintableArea.X;
                YReduce = 0 - (int)e.PageSettings.PrintableArea.Y;
            }
            // The header is drawn whenever a page starts with index 0. A page break inside the
            // item loop leaves index at the row to continue from.
            if (index == 0)
            {
                #region antet_factura

                bool FL = false;
                // Errors anywhere in this block are swallowed, so a missing or unreadable logo
                // leaves PosY at 20 and the header starts at the top.
                try
                {
                    // The base folder defaults to the working directory. If conect.txt exists
                    // there, its first line, with "date.mid" removed, replaces it, and the logo is
                    // then looked up under that folder's File subfolder.
                    string prg = Directory.GetCurrentDirectory() + "/";
                    if (File.Exists(prg + "\\conect.txt"))
                    {
                        StreamReader sr = new StreamReader(prg + "\\conect.txt");
                        string prg1 = sr.ReadLine();
                        if (prg1 != null)
                            prg = prg1.Replace("date.mid", "");

                        sr.Close();
                    }
                    if (DFe.NCSiglaFactura == "1")
                    {
                        if (File.Exists(prg + "File/" + DFe.Sigla))
                        {
                            Image img = Image.FromFile(prg + "File/" + DFe.Sigla);
                            // The logo is scaled to the column width while keeping its aspect
                            // ratio. On paper width 300, a 520x130 image becomes 260x65, and PosY
                            // then moves down by 65 + 20.
                            img = img.GetThumbnailImage(e.PageSettings.PaperSize.Width - 40, (e.PageSettings.PaperSize.Width - 40) * img.Height / img.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                            g.DrawImage(img, new Rectangle(XReduce + 20, YReduce + PosY, img.Width, img.Height));
                            PosY = PosY + img.Height + 20;
                            FL = true;
                        }
                    }
                }
                catch
                {
                }
                // Title, series, number and date sit at fixed offsets 0, 40, 58 and 76 below PosY.
                // PosY then jumps by a fixed 125 rather than by measured heights.
                g.DrawString(FacturaExterna(DFe.Titlu), myFontBold3, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 40), CenterFormat);
                g.DrawString(FacturaExterna("SERIA : ") + SerieFac, myFont, myBrush, new Rectangle(XReduce + 20, YReduce + PosY + 40, PostX - 40, 20), RightFormat);

                // The number is left-padded with zeros to DFe.NrC characters, so "57" with NrC 6
                // gives "000057". Its label depends on the title: the exact aviz title, a title
                // containing FACTURA in any case, or a generic label.
                if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
                    g.DrawString(FacturaExterna("NR. AVIZ : ") + NumarFac.PadLeft(DFe.NrC, '0'), myFont, myBrush, new Rectangle(XReduce + 20, YReduce + PosY + 58, PostX - 40, 20), RightFormat);
                else if (DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
                    g.DrawString(FacturaExterna("NR. FACTURII : ") + NumarFac.PadLeft(DFe.NrC, '0'), myFont, myBrush, new Rectangle(XReduce + 20, YReduce + PosY + 58, PostX - 40, 20), RightFormat);
                else
                    g.DrawString(FacturaExterna("NR. : ") + NumarFac.PadLeft(DFe.NrC, '0'), myFont, myBrush, new Rectangle(XReduce + 20, YReduce + PosY + 58, PostX - 40, 20), RightFormat);

                // The time of day is added only when OraFacturii is exactly "DA".
                if (DFe.OraFacturii == "DA")
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy   HH:mm:ss"), myFont, myBrush, new Rectangle(XReduce + 20, YReduce + PosY + 76, PostX - 40, 40), RightFormat);
                else
                    g.DrawString(FacturaExterna("DATA (zi/luna/an) : ") + DataF.ToString("dd - MM - yyyy"), myFont, myBrush, new Rectangle(XReduce + 20, YReduce + PosY + 76, PostX - 40, 40), RightFormat);

                // When the buyer record's ObsSub is "A", large grey text is drawn across the title
                // area, over the lines already drawn there.
                if (DFc.ObsSub == "A")
                {
                    Font myFont123 = new Font("Arial", 30, System.Drawing.FontStyle.Bold);
                    SolidBrush myBrush123 = new SolidBrush(Color.Gray);

                    g.DrawString(FacturaExterna("A N U L A T"), myFont123, myBrush123, new Rectangle(XReduce + 20, YReduce + 40 + PosY, PostX - 40, 80), CenterFormat);
                }
                PosY = PosY + 125;

                // The text from AfiseazaCont is inserted between the Judet and Capital Social
                // lines with no separator added.
                string data_cont = AfiseazaCont();

                string tmpStr = FacturaExterna("C.I.F. : ") + DFe.Cod + FacturaExterna("\nNr ord reg com : ") + DFe.Reg + FacturaExterna("\nSediul : ") + DFe.Sediul + FacturaExterna("\nJudet : ") + DFe.Judet + data_cont + FacturaExterna("\nCapital Social : ") + DFe.Capital + "\n" + DFe.Obs1 + "\n" + DFe.Obs2;

                // Each block is drawn in a tall box, but PosY advances by the height MeasureString
                // reports when wrapping at the same width PostX - 40. This way the next block
                // starts right below the wrapped text.
                g.DrawString(FacturaExterna("Furnizor : ") + DFe.NumeFirma, myFontBold, myBrush, new Rectangle(20 + XReduce, YReduce + PosY, PostX - 40, 543), LeftFormat);
                PosY = PosY + Convert.ToInt32(g.MeasureString(FacturaExterna("Furnizor : ") + DFe.NumeFirma, myFontBold, PostX - 40).Height);

                g.DrawString(tmpStr, myFontBold1, myBrush, new Rectangle(20 + XReduce, YReduce + PosY, PostX - 40, 543), LeftFormat);
                PosY = PosY + 5 + Convert.ToInt32(g.MeasureString(tmpStr, myFontBold1, PostX - 40).Height);

                tmpStr = "";
                // The buyer's identity lines are chosen by DFe.P. "PJ" prints fiscal code and
                // registry number; any other value prints personal number and ID card. Both cases
                // read DFc.Cod and DFc.Reg.
                if (DFe.P == "PJ")
                {
                    tmpStr = tmpStr + FacturaExterna("C.I.F. : ") + DFc.Cod + FacturaExterna("\nNr ord reg com : ") + DFc.Reg;
                }
                else
                {
                    tmpStr = tmpStr + FacturaExterna("CNP : ") + DFc.Cod + FacturaExterna("\nC.I. : ") + DFc.Reg;
                }
                tmpStr = tmpStr + FacturaExterna("\nSediul : ") + DFc.Sediul + FacturaExterna("\nJudet : ") + DFc.Judet + FacturaExterna("\nCont : ") + DFc.Cont + FacturaExterna("\nBanca : ") + FacturaExterna(DFc.Banca) + FacturaExterna("\n" + DFc.Obs3);

                g.DrawString(FacturaExterna("Cumparator : ") + DFc.NumeFirma, myFontBold, myBrush, new Rectangle(20 + XReduce, YReduce + PosY, PostX - 40, 543), LeftFormat);
                PosY = PosY + Convert.ToInt32(g.MeasureString(FacturaExterna("Cumparator : ") + DFc.NumeFirma, myFontBold, PostX - 40).Height);

                g.DrawString(tmpStr, myFontBold1, myBrush, new Rectangle(20 + XReduce, YReduce + PosY, PostX - 40, 543), LeftFormat);
                PosY = PosY + 15 + Convert.ToInt32(g.MeasureString(tmpStr, myFontBold1, PostX - 40).Height);

                // The VAT-rate text always comes first, and GetCurs text, when non-empty, goes on
                // a second line. The box is only 40 high, but PosY moves by the full measured
                // height.
                tmpStr = GetCurs(Lista);
                if (tmpStr.Length == 0)
                    tmpStr = ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare);
                else
                    tmpStr = ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare) + "\n" + tmpStr;
                g.DrawString(tmpStr, myFont, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 40), LeftFormat);
                PosY = PosY + Convert.ToInt32(g.MeasureString(tmpStr, myFont, PostX - 40).Height);

                g.DrawLine(myPen, 20 + XReduce, YReduce + PosY, 20 + XReduce + PostX - 40, YReduce + PosY);
                PosY += 2;
                g.DrawLine(myPen, 20 + XReduce, YReduce + PosY, 20 + XReduce + PostX - 40, YReduce + PosY);
                g.DrawLine(myPen, 20 + XReduce, YReduce + PosY - 2, 20 + XReduce, YReduce + PosY + 20 + 4);
                g.DrawLine(myPen, 40 + XReduce, YReduce + PosY - 2, 40 + XReduce, YReduce + PosY + 20 + 4);
                g.DrawLine(myPen, 20 + XReduce + PostX - 40, YReduce + PosY - 2, 20 + XReduce + PostX - 40, YReduce + PosY + 20 + 4);

                g.DrawString("Nr.", myFontBold2, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, 20, 20), CenterCenter);
                g.DrawString("Nume produs", myFontBold2, myBrush, new Rectangle(XReduce + 40, YReduce + PosY, PostX - 60, 20), LeftCenter);
                // The product-name and value headings share one box, one left-aligned and one
                // right-aligned.
                g.DrawString("Valori (" + DFe.Mon + ")", myFontBold2, myBrush, new Rectangle(XReduce + 40, YReduce + PosY, PostX - 60, 20), RightCenter);

                PosY += 20;
                g.DrawLine(myPen, 20 + XReduce, YReduce + PosY, 20 + XReduce + PostX - 40, YReduce + PosY);
                PosY += 2;
                #endregion
            }
            // Only entries from index up to Lista.Count - 3 are drawn as items, and the last entry
            // is read further down as the totals row. Columns 2, 3 and 4 build the quantity and
            // price line, 5 is the value, 6 the VAT and 11 the discount or excise. Columns 0, 1,
            // 7, 13, 3, 5 and 6 go to GetProdus.
            for (int i = index; i < Lista.Count - 2; i++)
            {
                string tmpP = GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(), ((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString());

                string tmpV = "Cant. (" + ((ArrayList)Lista[i])[2].ToString() + ") x Pret unitar :  " + ((ArrayList)Lista[i])[3].ToString() + " x " + ((ArrayList)Lista[i])[4].ToString() + "\n Valoare : " + ((ArrayList)Lista[i])[5].ToString();
                // The VAT line is left out only for the exact text "Neplatitor de TVA".
                if (DFe.TVA != "Neplatitor de TVA")
                {
                    tmpV = tmpV + "\nValoare TVA : " + ((ArrayList)Lista[i])[6].ToString();
                }
                decimal val;
                // Column 11 is shown only when it is non-blank, parses as a decimal and is not
                // zero. It is labelled as a discount, or as included excise when DFe.Accize is
                // "1". A value that fails to parse is skipped silently.
                if (((ArrayList)Lista[i])[11].ToString().Length > 0)
                {
                    try
                    {
                        val = Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString());
                        if (val != decimal.Zero)
                        {
                            if (DFe.Accize != "1")
                                tmpV = tmpV + "\nDiscount : " + ((ArrayList)Lista[i])[11].ToString();
                            else
                                tmpV = tmpV + "\nDin care accize totale : " + ((ArrayList)Lista[i])[11].ToString();
                        }
                    }
                    catch
                    {
                    }
                }

                // The whole row, product text plus value text, must fit above PaperSize.Height,
                // with no bottom margin. If it does not, index keeps this row and the page ends,
                // so the row is drawn whole on the next page.
                if (PosY + Convert.ToInt32(g.MeasureString(tmpP, myFontBold2, PostX - 40).Height) + Convert.ToInt32(g.MeasureString(tmpV, myFontBold1, PostX - 40).Height) > e.PageSettings.PaperSize.Height)
                {
                    index = i;
                    e.HasMorePages = true;
                    return;
                }

                // linie keeps the row's top so the vertical borders can be drawn once the row's
                // real height is known.
                int linie = PosY;
                g.DrawLine(myPen, 20 + XReduce, YReduce + PosY, 20 + XReduce + PostX - 40, YReduce + PosY);
                g.DrawString(((ArrayList)Lista[i])[0].ToString(), myFontBold2, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, 20, 240), CenterFormat);
                g.DrawString(tmpP, myFontBold2, myBrush, new Rectangle(XReduce + 40, YReduce + PosY, PostX - 60, 240), LeftFormat);
                // The value text starts 2 units below the measured product text.
                PosY = PosY + 2 + Convert.ToInt32(g.MeasureString(tmpP, myFontBold2, PostX - 60).Height);
                g.DrawString(tmpV, myFontBold1, myBrush, new Rectangle(XReduce + 40, YReduce + PosY, PostX - 60, 240), RightFormat);
                PosY += Convert.ToInt32(g.MeasureString(tmpV, myFontBold1, PostX - 60).Height);
                g.DrawLine(myPen, 20 + XReduce, YReduce + PosY, 20 + XReduce + PostX - 40, YReduce + PosY);

                g.DrawLine(myPen, 20 + XReduce, YReduce + PosY, 20 + XReduce, linie);
                g.DrawLine(myPen, 40 + XReduce, YReduce + PosY, 40 + XReduce, linie);
                g.DrawLine(myPen, 20 + XReduce + PostX - 40, YReduce + PosY, 20 + XReduce + PostX - 40, linie);

                // Advancing index after each drawn row lets a later page break resume at the first
                // undrawn row.
                index = i + 1;
            }
            // For a list of at least two entries, index equals Lista.Count - 2 once every item row
            // is drawn. If the totals then break to a new page, index is unchanged, the header and
            // loop are skipped, and this stage is retried.
            if (index < Lista.Count)
            {
                PosY += 2;
                g.DrawLine(myPen, 20 + XReduce, YReduce + PosY, 20 + XReduce + PostX - 40, YReduce + PosY);
                PosY += 5;
                // Totals come from the last entry of Lista: column 5 is total value, 6 total VAT,
                // 11 total discount or excise, and 2 the grand total.
                string tmp = "Total Valoare : " + ((ArrayList)Lista[Lista.Count - 1])[5].ToString() + " " + DFe.Mon;
                if (DFe.TVA != "Neplatitor de TVA")
                {
                    tmp = tmp + "\nTotal TVA : " + ((ArrayList)Lista[Lista.Count - 1])[6].ToString() + " " + DFe.Mon;
                }
                // Unlike item rows, column 11 is parsed here without a blank check. A blank or
                // invalid value throws, and the discount line is skipped.
                try
                {
                    decimal val = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
                    if (val != decimal.Zero)
                    {
                        if (DFe.Accize != "1")
                            tmp = tmp + "\nTotal Discount : " + ((ArrayList)Lista[Lista.Count - 1])[11].ToString() + " " + DFe.Mon;
                        else
                            tmp = tmp + "\nDin care accize totale : " + ((ArrayList)Lista[Lista.Count - 1])[11].ToString() + " " + DFe.Mon;
                    }
                }
                catch
                {
                }
                // The extra 20 reserves room for the grand-total line drawn after the totals text.
                if (PosY + 20 + Convert.ToInt32(g.MeasureString(tmp, myFontBold1, PostX - 40).Height) > e.PageSettings.PaperSize.Height)
                {
                    e.HasMorePages = true;
                    return;
                }
                g.DrawString(tmp, myFontBold1, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 140), RightFormat);
                PosY = PosY + Convert.ToInt32(g.MeasureString(tmp, myFontBold1, PostX - 40).Height);
                g.DrawString("TOTAL GENERAL : " + ((ArrayList)Lista[Lista.Count - 1])[2].ToString(), myFontBold, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 140), RightFormat);
                PosY = PosY + 25;

                // Setting index to Lista.Count moves on to the observations stage.
                index = Lista.Count;
            }
            if (index == Lista.Count)
            {
                // Observations come from the supplier's ObsSub and print only when
                // ObservatiiFactura is "1". When that is off, the stage passes without a size
                // check.
                if (DFe.ObservatiiFactura == "1")
                {
                    if (PosY + Convert.ToInt32(g.MeasureString(DFe.ObsSub, myFontBold1, PostX - 40).Height) > e.PageSettings.PaperSize.Height)
                    {
                        e.HasMorePages = true;
                        return;
                    }

                    g.DrawString(DFe.ObsSub, myFontBold1, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 340), LeftFormat);
                    PosY = PosY + 5 + Convert.ToInt32(g.MeasureString(DFe.ObsSub, myFontBold1, PostX - 40).Height);
                }

                index = Lista.Count + 1;
            }

            // The footer lines are gathered into LatexP and drawn as one block after a single fit
            // check, so they are not split across pages.
            if (index == Lista.Count + 1)
            {
                string LatexP = "";
                //pt factura il pun data de scadenta
                if (DFe.NrZileSc != -1)
                {
                    // The due date is shown unless NrZileSc is -1.
                    LatexP = FacturaExterna("Data Scadenta : ") + DFc.DP.ToString();
                }
                //pt facrura pun modalitate plata
                if (DFe.ModPl == "1")
                {
                    if (DFc.MP.ToString() != "")
                    {
                        if (LatexP == "")
                            LatexP = FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString();
                        else
                            LatexP = LatexP + "\n" + FacturaExterna("Modalitate Plata : ") + DFc.MP.ToString();
                    }
                }
                // The delivery person appears only if UserL has a non-space character and PersL is
                // not "0". With Ex1 non-empty a fixed label is used; otherwise PersL itself
                // becomes the label.
                if (UserL.Replace(" ", "") != "" && DFe.PersL != "0")
                {
                    if (Ex1.Count > 0)
                        LatexP = LatexP + "\n" + FacturaExterna("Persoana livrare : ") + UserL;
                    else
                        LatexP = LatexP + "\n" + DFe.PersL + " : " + UserL;
                }
                if (DFe.SdP.ToString() == "DA")
                    LatexP = LatexP + "\n" + FacturaExterna("Semnatura de primire : .........");
                if (PosY + Convert.ToInt32(g.MeasureString(LatexP, myFontBold1, PostX - 40).Height) > e.PageSettings.PaperSize.Height)
                {
                    e.HasMorePages = true;
                    return;
                }
                g.DrawString(LatexP, myFontBold1, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 240), LeftFormat);
                PosY = PosY + 5 + Convert.ToInt32(g.MeasureString(LatexP, myFontBold1, PostX - 40).Height);
                index = Lista.Count + 2;
            }

            if (index == Lista.Count + 2)
            {
                // The delegate block prints only when DFe.DP is not "0". The name and document
                // come from DFc.Obs1 and DFc.Obs2.
                if (DFe.DP != "0")
                {
                    string LatexD = FacturaExterna("Numele Delegatului : ") + DFc.Obs1.ToString() + "\n" + FacturaExterna("Act Delegat : ") + DFc.Obs2.ToString() + "\nSemnatura : .....................";

                    if (PosY + Convert.ToInt32(g.MeasureString(LatexD, myFontBold1, PostX - 40).Height) > e.PageSettings.PaperSize.Height)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    g.DrawString(LatexD, myFontBold1, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 240), LeftFormat);
                    PosY = PosY + 10 + Convert.ToInt32(g.MeasureString(LatexD, myFontBold1, PostX - 40).Height);
                }
                index = Lista.Count + 3;
            }

            // The stamp line has no fit check. PosY still advances by its height plus 10 even when
            // StampSemn is not "DA" and nothing is drawn.
            if (index == Lista.Count + 3)
            {
                if (DFe.StampSemn == "DA")
                    g.DrawString(FacturaExterna("Stampila si semnatura ............................"), myFontBold1, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 240), LeftFormat);
                PosY = PosY + 10 + Convert.ToInt32(g.MeasureString(FacturaExterna("Stampila si semnatura ............................"), myFontBold1, PostX - 40).Height);

                index = Lista.Count + 4;
            }

            if (index == Lista.Count + 4)
            {
                // The receipt prints only when both NumarChit and SerieChit are non-empty.
                // Otherwise this stage draws nothing and control falls through to the reset.
                PosY = PosY + 20;
                if (NumarChit != "" && SerieChit != "")
                {
                    Criptare cript = new Criptare();
                    decimal Valo = 0;
                    string tmpc;

                    try
                    {
                        // The grand total text is cut at its first space, so "1250.00 RON" becomes
                        // "1250.00". A space at position 0 is not cut, and any parse failure
                        // leaves Valo at 0.
                        string tmp1 = ((ArrayList)Lista[Lista.Count - 1])[2].ToString();
                        if (tmp1.IndexOf(' ') > 0)
                            tmp1 = tmp1.Substring(0, tmp1.IndexOf(' '));
                        Valo = Convert.ToDecimal(tmp1);
                    }
                    catch
                    {
                    }
                    tmpc = "C.I.F. : " + DFe.Cod + " Nr reg com : " + DFe.Reg + " Capital Social : " + DFe.Capital + "\nSediul : " + DFe.Sediul + " " + DFe.Judet;
                    // The receipt body lists the buyer's identity and address, the amount from
                    // cript.transf with the currency, the text from TransfSuma, and the invoice
                    // series with its zero-padded number.
                    tmpc = tmpc + "\n\nAm incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet + " suma de : " + cript.transf(Valo) + " " + DFe.Mon + " " + TransfSuma(Valo, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
                    // The 80 covers the fixed 40 and 35 advances of the heading and date lines.
                    // The measured supplier and body blocks are added to it.
                    if (PosY + 80 + Convert.ToInt32(g.MeasureString("Furnizor : " + DFe.NumeFirma, myFontBold, PostX - 40).Height) + Convert.ToInt32(g.MeasureString(tmpc, myFontBold1, PostX - 40).Height) > e.PageSettings.PaperSize.Height)
                    {
                        e.HasMorePages = true;
                        return;
                    }

                    g.DrawString("Chitanta\nNr : " + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0'), myFontBold3, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 240), CenterFormat);
                    PosY += 40;
                    g.DrawString("Data : " + DataC.ToString("dd - MM - yyyy"), myFontBold, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 240), CenterFormat);
                    PosY += 35;

                    g.DrawString("Furnizor : " + DFe.NumeFirma, myFontBold, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 240), LeftFormat);
                    PosY += Convert.ToInt32(g.MeasureString("Furnizor : " + DFe.NumeFirma, myFontBold, PostX - 40).Height);
                    g.DrawString(tmpc, myFontBold1, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 340), LeftFormat);
                    PosY = PosY + 20 + Convert.ToInt32(g.MeasureString(tmpc, myFontBold1, PostX - 40).Height);

                    if (DFe.StampSemn == "DA")
                        g.DrawString("Stampila si semnatura .........................", myFontBold1, myBrush, new Rectangle(XReduce + 20, YReduce + PosY, PostX - 40, 340), LeftFormat);
                }
            }
            // This line is reached only when no stage returned early. Resetting index lets the
            // next print run start again from the header.
            index = 0;
        }
    }
}
