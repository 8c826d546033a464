/*
 * Draws three printed layouts for the partial PrintFactura class as PrintPage handlers: a paged
 * cash register listing, and cash disposition forms printed either two to a page or one per page.
 * All three read the shared Disp list and the company data in DFe. Between pages they keep their
 * place in fields: DispIndex for all three, and for the register also index, aux_reg and the
 * running totals rulaj_i and rulaj_p. Each call draws one page, sets HasMorePages when more remain
 * and returns, so the printing framework calls again and the fields carry the position forward.
 * The register handler treats each Disp element as a whole list of rows, while the disposition
 * handlers treat each element as one row whose fields are read by position, so Disp must be filled
 * to match the handler in use.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Draws one page of a cash register from the row list Disp[DispIndex]. Each page has a
        /// company header, a heading band, rows 20 units high starting at y 200, and a footer that
        /// carries the running receipt and payment totals. The first row may be an opening balance,
        /// the row before the last closes the register with the day totals and final balance, and
        /// every row between is an ordinary entry. When a page fills, the method records in index
        /// where to resume and returns with HasMorePages set.
        /// </summary>
        private void RegistruPrintEValuta_PrintPage
(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            System.Drawing.Font recordFont = new System.Drawing.Font("Arial", 8);
            System.Drawing.Font Tab1 = new System.Drawing.Font("Arial", 9);
            System.Drawing.Font Tab2 = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
            System.Drawing.Font Tab4 = new System.Drawing.Font("Arial", 18, System.Drawing.FontStyle.Bold);
            System.Drawing.Font Tab3 = new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Bold);
            System.Drawing.Font Tab5 = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular);
            System.Drawing.Font Tab6 = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Italic);

            Graphics g = e.Graphics;

            SolidBrush drawBrush = new SolidBrush(System.Drawing.Color.Black);
            Pen blackPen = new Pen(drawBrush, 1);


            // The three formats differ only in horizontal alignment: left, centred (C) and
            // right-aligned (R) for amounts. All of them centre vertically in their cell, trim
            // with an ellipsis and show whole lines only, so an over-long explanation is cut off
            // instead of spilling into the next row.
            StringFormat drawFormat = new StringFormat();
            drawFormat.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Center;

            StringFormat drawFormatC = new StringFormat();
            drawFormatC.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatC.FormatFlags = StringFormatFlags.LineLimit;
            drawFormatC.Alignment = StringAlignment.Center;
            drawFormatC.LineAlignment = StringAlignment.Center;

            StringFormat drawFormatR = new StringFormat();
            drawFormatR.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatR.FormatFlags = StringFormatFlags.LineLimit;
            drawFormatR.Alignment = StringAlignment.Far;
            drawFormatR.LineAlignment = StringAlignment.Center;

            // aux_reg is loaded only when a register starts, while index is 0; continuation pages
            // keep the list chosen on the first page. Disp and DispIndex therefore must not change
            // while a register is being printed.
            if (index == 0)
                aux_reg = (System.Collections.ArrayList)Disp[DispIndex];


            g.DrawString(DFe.NumeFirma, Tab3, drawBrush, new Rectangle(40, 20, 710, 20), drawFormat);
            g.DrawString("C.I.F. : " + DFe.Cod + "  Nr ord reg com : " + DFe.Reg, Tab1, drawBrush, new Rectangle(40, 40, 710, 20), drawFormat);
            g.DrawString("REGISTRU DE CASA", Tab4, drawBrush, new Rectangle(40, 100, 710, 30), drawFormatC);
            // The shading colour comes from the name in DFe.CulFactura. Shading is applied only
            // when DFe.MP has exactly two characters, and then it fills the heading band, every
            // second row and the carry-over band; otherwise the page has lines only.
            Brush ReportFactura = new SolidBrush(Color.FromName(DFe.CulFactura));
            System.Drawing.Rectangle[] myFillRectangles = new Rectangle[1];
            if (DFe.MP.Length == 2)
            {
                myFillRectangles[0] = new Rectangle(40, 140, 710, 60);
                g.FillRectangle(ReportFactura, myFillRectangles[0]);
            }
            // These two rules frame the heading band between y 140 and 200, and the data rows
            // begin at the lower rule.
            g.DrawLine(blackPen, (System.Single)(40), (System.Single)(140), (System.Single)(750), (System.Single)(140));
            g.DrawLine(blackPen, (System.Single)(40), (System.Single)(200), (System.Single)(750), (System.Single)(200));

            g.DrawString("Nr crt.", Tab3, drawBrush, new Rectangle(40, 140, 40, 60), drawFormatC);
            g.DrawString("Nr act casa", Tab3, drawBrush, new Rectangle(80, 140, 60, 60), drawFormatC);
            g.DrawString("Nr anexa", Tab3, drawBrush, new Rectangle(140, 140, 80, 60), drawFormatC);
            g.DrawString("Explicatii", Tab3, drawBrush, new Rectangle(220, 140, 310, 60), drawFormatC);
            g.DrawString("Incasari", Tab3, drawBrush, new Rectangle(530, 140, 110, 60), drawFormatR);
            g.DrawString("Plati", Tab3, drawBrush, new Rectangle(640, 140, 110, 60), drawFormatR);
            // Both signature labels share one rectangle at y 1070, one left-aligned and one
            // right-aligned, so they sit at opposite ends of the same line just below the footer
            // band.
            g.DrawString("Casier,", Tab1, drawBrush, new Rectangle(40, 1070, 710, 20), drawFormat);
            g.DrawString("Compartiment Financiar-Contabil,", Tab1, drawBrush, new Rectangle(40, 1070, 710, 20), drawFormatR);

            // The loop ends at Count - 2, so the last element of aux_reg is never drawn; the
            // element at Count - 2 is the one that closes the register. A list with fewer than two
            // elements prints only the headings.
            for (int i = index; i < aux_reg.Count - 1; i++)
            {
                // A row counts as an opening balance only when it is the very first row of the
                // list and its explanation starts with SOLD INITIAL, ignoring case. Its column 6
                // value is printed in the receipts column, and it is not added to the running
                // totals.
                if (i == 0 && ((ArrayList)aux_reg[i])[3].ToString().ToUpper().IndexOf("SOLD INITIAL") == 0)
                {
                    g.DrawString("Report/Sold Ziua Precedenta", Tab2, drawBrush, new Rectangle(40, 200, 250, 20), drawFormat);
                    g.DrawString(((ArrayList)aux_reg[i])[3].ToString(), Tab2, drawBrush, new Rectangle(220, 200, 310, 20), drawFormatR);
                    g.DrawString(((ArrayList)aux_reg[i])[6].ToString(), Tab2, drawBrush, new Rectangle(530, 200, 110, 20), drawFormatR);
                }
                else if (i == aux_reg.Count - 2)
                {
                    // cont_index_ptscrieri moves every row down one slot on continuation pages,
                    // because slot 0 there holds the carried-over totals line. Example: with index
                    // 42 and i 50, y = 200 + (50 - 42 + 1) * 20 = 380.
                    int cont_index_ptscrieri = 0;
                    if (index != 0)
                        cont_index_ptscrieri = 1;
                    // The day totals are rulaj_i and rulaj_p as accumulated over every ordinary
                    // row of this register, on this page and earlier ones. SOLD FINAL goes one row
                    // lower and takes column 6 of this same closing row.
                    g.DrawString("RULAJ ZI", Tab2, drawBrush, new Rectangle(200, 200 + (i - index + cont_index_ptscrieri) * 20, 310, 20), drawFormatC);
                    g.DrawString(rulaj_i.ToString("0.00"), Tab6, drawBrush, new Rectangle(530, 200 + (i - index + cont_index_ptscrieri) * 20, 110, 20), drawFormatR);
                    g.DrawString(rulaj_p.ToString("0.00"), Tab6, drawBrush, new Rectangle(640, 200 + (i - index + cont_index_ptscrieri) * 20, 110, 20), drawFormatR);

                    g.DrawString("SOLD FINAL", Tab2, drawBrush, new Rectangle(200, 200 + (i - index + cont_index_ptscrieri) * 20 + 20, 310, 20), drawFormatC);
                    g.DrawString(((ArrayList)aux_reg[i])[6].ToString(), Tab2, drawBrush, new Rectangle(530, 200 + (i - index + cont_index_ptscrieri) * 20 + 20, 110, 20), drawFormatR);
                }
                else
                {
                    int cont_index_ptscrieri = 0;
                    if (index != 0)
                        cont_index_ptscrieri = 1;
                    // On a continuation page (index above 0), the first ordinary row is preceded
                    // by the carried totals in slot 0; cont_index_ptscrieri has already moved this
                    // row to slot 1.
                    if (i != 0 && i == index)
                    {
                        g.DrawString("Report Rulaj", Tab3, drawBrush, new Rectangle(220, 200, 310, 20), drawFormatC);
                        g.DrawString(rulaj_i.ToString("0.00"), Tab5, drawBrush, new Rectangle(530, 200, 110, 20), drawFormatR);
                        g.DrawString(rulaj_p.ToString("0.00"), Tab5, drawBrush, new Rectangle(640, 200, 110, 20), drawFormatR);
                    }

                    // Breaks before drawing the last ordinary row when Count - 3 is a multiple of
                    // 41, so that row moves to the next page together with the closing rows. A
                    // page that began with the closing row would go straight to the closing branch
                    // and never print the carried totals line. Example: Count 44 gives Count - 3 =
                    // 41; at i 41 on the first page the totals so far go to the footer, and the
                    // next page resumes at row 41. The i != index test keeps that row from
                    // breaking again on the page that resumes with it.
                    if (((aux_reg.Count - 3) % 41) == 0 && i == aux_reg.Count - 3 && i != index)
                    {
                        g.DrawString(rulaj_i.ToString("0.00"), Tab3, drawBrush, new Rectangle(530, 1040, 110, 30), drawFormatR);
                        g.DrawString(rulaj_p.ToString("0.00"), Tab3, drawBrush, new Rectangle(640, 1040, 110, 30), drawFormatR);
                        // The resumed row is drawn and added to the totals on the next page, not
                        // here, so its amounts are counted only once.
                        index = aux_reg.Count - 3;
                        e.HasMorePages = true;
                        return;
                    }
                    // Shading depends on the row's slot on the page, not on i, so the pattern
                    // restarts on each page. With the offset, a continuation page shades its first
                    // real row (slot 1), the same as the first page does.
                    if (DFe.MP.Length == 2)
                    {
                        if ((i - index + cont_index_ptscrieri) % 2 == 1)
                        {
                            myFillRectangles[0] = new Rectangle(40, 200 + (i - index + cont_index_ptscrieri) * 20, 710, 20);
                            g.FillRectangle(ReportFactura, myFillRectangles[0]);
                        }
                    }

                    // Columns 0 to 5 of the row fill the six heading columns from left to right.
                    // The explanation is left-aligned and the two amounts are right-aligned.
                    g.DrawString(((ArrayList)aux_reg[i])[0].ToString(), Tab1, drawBrush, new Rectangle(40, 200 + (i - index + cont_index_ptscrieri) * 20, 40, 20), drawFormatC);
                    g.DrawString(((ArrayList)aux_reg[i])[1].ToString(), Tab1, drawBrush, new Rectangle(80, 200 + (i - index + cont_index_ptscrieri) * 20, 60, 20), drawFormatC);
                    g.DrawString(((ArrayList)aux_reg[i])[2].ToString(), Tab1, drawBrush, new Rectangle(140, 200 + (i - index + cont_index_ptscrieri) * 20, 80, 20), drawFormatC);
                    g.DrawString(((ArrayList)aux_reg[i])[3].ToString(), Tab1, drawBrush, new Rectangle(220, 200 + (i - index + cont_index_ptscrieri) * 20, 310, 20), drawFormat);
                    g.DrawString(((ArrayList)aux_reg[i])[4].ToString(), Tab1, drawBrush, new Rectangle(530, 200 + (i - index + cont_index_ptscrieri) * 20, 110, 20), drawFormatR);
                    g.DrawString(((ArrayList)aux_reg[i])[5].ToString(), Tab1, drawBrush, new Rectangle(640, 200 + (i - index + cont_index_ptscrieri) * 20, 110, 20), drawFormatR);
                    // An amount is added to the running total only when its cell text converts to
                    // a decimal under the current culture. Empty or non-numeric cells are still
                    // printed but are skipped silently in the totals.
                    try { rulaj_i += Convert.ToDecimal(((ArrayList)aux_reg[i])[4].ToString()); }
                    catch { }
                    try { rulaj_p += Convert.ToDecimal(((ArrayList)aux_reg[i])[5].ToString()); }
                    catch { }
                    // The usual page break comes after drawing row i whenever i is a nonzero
                    // multiple of 41. The first page holds rows 0 to 41, the last ending at y
                    // 1040. A continuation page starting at 42 holds the carried line plus rows 42
                    // to 82, and its slot 41 also ends at 1040. The index != i test stops a page
                    // that resumes on a multiple of 41 from breaking after its first row.
                    if (i != 0 && i % 41 == 0 && index != i)
                    {
                        if (DFe.MP.Length == 2)
                        {
                            // The carry-over band at the foot of the page is shaded, as in the other layouts.
                            myFillRectangles[0] = new Rectangle(40, 1040, 710, 30);
                            g.FillRectangle(ReportFactura, myFillRectangles[0]);
                        }
                        // The footer band between y 1040 and 1070 shows the totals so far; the
                        // next page repeats them as its Report Rulaj line.
                        g.DrawLine(blackPen, (System.Single)(40), (System.Single)(1040), (System.Single)(750), (System.Single)(1040));
                        g.DrawLine(blackPen, (System.Single)(40), (System.Single)(1070), (System.Single)(750), (System.Single)(1070));

                        g.DrawString(rulaj_i.ToString("0.00"), Tab3, drawBrush, new Rectangle(530, 1040, 110, 30), drawFormatR);
                        g.DrawString(rulaj_p.ToString("0.00"), Tab3, drawBrush, new Rectangle(640, 1040, 110, 30), drawFormatR);

                        // The totals are not reset at a page break, so they keep accumulating
                        // across the pages of one register.
                        index = i + 1;
                        e.HasMorePages = true;
                        return;
                    }
                }

            }
            // At the end of a register, if Disp holds another one, a fresh page starts it with
            // index and totals cleared; aux_reg is reloaded on that page because index is 0.
            // Otherwise the position is reset for the next print job, and HasMorePages is left
            // unset, which ends the job.
            if (Disp.Count > DispIndex + 1)
            {
                e.HasMorePages = true;
                DispIndex++;
                index = 0;
                rulaj_p = rulaj_i = 0;
            }
            else
            {
                DispIndex = 0;
                index = 0;
                rulaj_p = rulaj_i = 0;
            }
        }

        /// <summary>
        /// Prints cash disposition forms two to a page. Each Disp element is one row whose fields,
        /// by position, give the form type, date, name, function, purpose, amount, currency and an
        /// optional bracketed text for the title. Between calls, DispIndex holds the first element
        /// of the next page.
        /// </summary>
        private void DispozitiePrint_PrintPage
            (object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);

            System.Drawing.Font Tab1 = new System.Drawing.Font("Arial", 11);
            System.Drawing.Font Tab2 = new System.Drawing.Font("Arial", 13, System.Drawing.FontStyle.Bold);
            System.Drawing.Font Tab3 = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);

            Graphics g = e.Graphics;

            SolidBrush drawBrush = new SolidBrush(Color.Black);
            Pen drawPen = new Pen(drawBrush, 1);
            Pen drawPenGros = new Pen(drawBrush, 2);


            StringFormat drawFormat = new StringFormat();
            drawFormat.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Near;

            StringFormat drawFormatC = new StringFormat();
            drawFormatC.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatC.FormatFlags = StringFormatFlags.LineLimit;
            drawFormatC.Alignment = StringAlignment.Center;
            drawFormatC.LineAlignment = StringAlignment.Center;

            // The vertical format turns the Semnatura label sideways so it fits in the
            // 40-unit-wide margin cell beside the signature grid.
            StringFormat drawFormatV = new StringFormat();
            drawFormatV.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatV.FormatFlags = StringFormatFlags.DirectionVertical;
            drawFormatV.Alignment = StringAlignment.Center;
            drawFormatV.LineAlignment = StringAlignment.Center;

            // The half of the page is chosen by the parity of i: odd elements get the 580 offset
            // and go to the lower half. Starting from 0, elements 0 and 1 share the first page and
            // 2 and 3 the second, and every break stores an even DispIndex.
            for (int i = DispIndex; i < Disp.Count; i++)
            {
                // An even element that is not the first on this page starts a new page. DispIndex
                // records that element, and the framework calls the method again.
                if (i % 2 == 0 && i != DispIndex)
                {
                    e.HasMorePages = true;
                    DispIndex = i;
                    return;
                }
                ArrayList rowData = (ArrayList)Disp[i];
                int index_dispo = 0;
                if (i % 2 == 1)
                    index_dispo = 580;
                // Field 6 is parsed only for the line written in words. If it does not convert, nr
                // stays 0 and TransfSuma receives zero, while the figures line still prints the
                // raw text of field 6.
                decimal nr;
                nr = 0;
                try { nr = Convert.ToDecimal(rowData[6].ToString()); }
                catch { }
                g.DrawString("UNITATEA : " + DFe.NumeFirma,
                    Tab1, drawBrush, new Rectangle(40, 20 + index_dispo, 700, 20), drawFormat);
                g.DrawRectangle(drawPenGros, new Rectangle(40, 40 + index_dispo, 700, 480));
                // The signature grid is three columns, each 130 units high under the form body and
                // topped by a 40-unit caption cell. The margin cell to their left holds the
                // vertical Semnatura label.
                g.DrawRectangle(drawPen, new Rectangle(80, 225 + index_dispo, 207, 130));
                g.DrawRectangle(drawPen, new Rectangle(287, 225 + index_dispo, 207, 130));
                g.DrawRectangle(drawPen, new Rectangle(494, 225 + index_dispo, 206, 130));

                g.DrawRectangle(drawPen, new Rectangle(80, 225 + index_dispo, 207, 40));
                g.DrawRectangle(drawPen, new Rectangle(287, 225 + index_dispo, 207, 40));
                g.DrawRectangle(drawPen, new Rectangle(494, 225 + index_dispo, 206, 40));
                g.DrawString("Semnatura", Tab3, drawBrush, new Rectangle(40, 225 + index_dispo, 40, 130), drawFormatV);
                g.DrawString("conducatorul unitatii", Tab3, drawBrush, new Rectangle(80, 225 + index_dispo, 207, 40), drawFormatC);
                g.DrawString("viza de control financiar preventiv", Tab3, drawBrush, new Rectangle(287, 225 + index_dispo, 207, 40), drawFormatC);
                g.DrawString("compartiment financiar - contabil", Tab3, drawBrush, new Rectangle(494, 225 + index_dispo, 206, 40), drawFormatC);

                g.DrawString("Numele si prenumele :   " + rowData[2].ToString().ToUpper()
                    , Tab1, drawBrush, new Rectangle(80, 100 + index_dispo, 640, 20), drawFormat);

                g.DrawString("Functia (calitatea) :   " + rowData[3].ToString().ToUpper()
                    , Tab1, drawBrush, new Rectangle(80, 120 + index_dispo, 640, 20), drawFormat);

                g.DrawString("suma :   " + rowData[6].ToString().ToUpper() + " " + rowData[7].ToString().ToUpper() + "     (in cifre)"
                    , Tab1, drawBrush, new Rectangle(80, 140 + index_dispo, 640, 20), drawFormat);
                g.DrawString("              " + TransfSuma(nr, rowData[7].ToString().ToUpper()) + "   (in litere)"
                    , Tab1, drawBrush, new Rectangle(80, 160 + index_dispo, 640, 20), drawFormat);

                // A field 0 equal to DP marks a payment form; any other value, including an empty
                // one, prints as a receipt form. A non-empty field 8 is added in brackets after
                // the date in the title.
                if (rowData[0].ToString() == "DP")
                {
                    g.DrawString("Scopul platii : " + rowData[5].ToString().ToUpper()
                    , Tab1, drawBrush, new Rectangle(80, 180 + index_dispo, 640, 40), drawFormat);
                    if (rowData[8].ToString() != "")
                        g.DrawString("Dispozitie de PLATA din " + rowData[1].ToString() + "  (" + rowData[8].ToString() + ")",
                            Tab2, drawBrush, new Rectangle(220, 50 + index_dispo, 640, 20), drawFormat);
                    else
                        g.DrawString("Dispozitie de PLATA din " + rowData[1].ToString(),
                            Tab2, drawBrush, new Rectangle(220, 50 + index_dispo, 640, 20), drawFormat);
                }
                else
                {
                    if (rowData[8].ToString() != "")
                        g.DrawString("Dispozitie de INCASARE din " + rowData[1].ToString() + "  (" + rowData[8].ToString() + ")",
                            Tab2, drawBrush, new Rectangle(220, 50 + index_dispo, 640, 20), drawFormat);
                    else
                        g.DrawString("Dispozitie de INCASARE din " + rowData[1].ToString(),
                            Tab2, drawBrush, new Rectangle(220, 50 + index_dispo, 640, 20), drawFormat);
                    g.DrawString("Scopul incasarii : " + rowData[5].ToString().ToUpper()
                     , Tab1, drawBrush, new Rectangle(80, 180 + index_dispo, 640, 40), drawFormat);
                }

                // Two signature blocks follow, the left one unlabelled and the right one headed
                // CASIER. Their verbs are swapped: for DP the left block says received and the
                // cashier block says paid, and for receipts it is the reverse.
                g.DrawString("........................        ..........................".ToUpper(), Tab3, drawBrush, new Rectangle(80, 380 + index_dispo, 340, 30), drawFormat);
                if (rowData[0].ToString() == "DP")
                    g.DrawString("Incasat suma de   " + rowData[6].ToString() + " " + rowData[7].ToString().ToUpper(),
                                                            Tab1, drawBrush, new Rectangle(80, 410 + index_dispo, 340, 20), drawFormat);
                else
                    g.DrawString("Platit suma de   " + rowData[6].ToString() + " " + rowData[7].ToString().ToUpper(),
                                                        Tab1, drawBrush, new Rectangle(80, 410 + index_dispo, 340, 20), drawFormat);
                g.DrawString("Data : " + rowData[1].ToString(),
                                                        Tab1, drawBrush, new Rectangle(80, 430 + index_dispo, 340, 20), drawFormat);
                g.DrawString("Semnatura   .....................",
                                                        Tab1, drawBrush, new Rectangle(80, 460 + index_dispo, 340, 20), drawFormat);

                g.DrawString("CASIER", Tab2, drawBrush, new Rectangle(460, 380 + index_dispo, 240, 20), drawFormat);
                if (rowData[0].ToString() == "DP")
                    g.DrawString("Platit suma de   " + rowData[6].ToString() + " " + rowData[7].ToString().ToUpper(),
                                                            Tab1, drawBrush, new Rectangle(460, 410 + index_dispo, 240, 20), drawFormat);
                else
                    g.DrawString("Incasat suma de   " + rowData[6].ToString() + " " + rowData[7].ToString().ToUpper(),
                                                        Tab1, drawBrush, new Rectangle(460, 410 + index_dispo, 240, 20), drawFormat);
                g.DrawString("Data : " + rowData[1].ToString(),
                                                        Tab1, drawBrush, new Rectangle(460, 430 + index_dispo, 240, 20), drawFormat);
                g.DrawString("Semnatura   .....................",
                                                        Tab1, drawBrush, new Rectangle(460, 460 + index_dispo, 240, 20), drawFormat);

            }
            // Reached only after the last element, so the next job starts from the first one, and
            // HasMorePages stays unset, which ends the job. An empty Disp produces one page on
            // which this method draws nothing.
            DispIndex = 0;
        }

        /// <summary>
        /// Prints one disposition per page as two framed halves. The top half is the form itself,
        /// with its signature grid moved lower; the bottom half, offset by 580, holds the
        /// beneficiary details and the cashier section. DispIndex moves forward one element per
        /// page.
        /// </summary>
        private void DispozitiePrintA4_PrintPage
(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);

            System.Drawing.Font Tab1 = new System.Drawing.Font("Arial", 11);
            System.Drawing.Font Tab2 = new System.Drawing.Font("Arial", 13, System.Drawing.FontStyle.Bold);
            System.Drawing.Font Tab3 = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);

            Graphics g = e.Graphics;

            SolidBrush drawBrush = new SolidBrush(Color.Black);
            Pen drawPen = new Pen(drawBrush, 1);
            Pen drawPenGros = new Pen(drawBrush, 2);


            StringFormat drawFormat = new StringFormat();
            drawFormat.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Near;

            StringFormat drawFormatC = new StringFormat();
            drawFormatC.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatC.FormatFlags = StringFormatFlags.LineLimit;
            drawFormatC.Alignment = StringAlignment.Center;
            drawFormatC.LineAlignment = StringAlignment.Center;

            StringFormat drawFormatR = new StringFormat();
            drawFormatR.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatR.FormatFlags = StringFormatFlags.LineLimit;
            drawFormatR.Alignment = StringAlignment.Far;
            drawFormatR.LineAlignment = StringAlignment.Far;

            StringFormat drawFormatV = new StringFormat();
            drawFormatV.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatV.FormatFlags = StringFormatFlags.DirectionVertical;
            drawFormatV.Alignment = StringAlignment.Center;
            drawFormatV.LineAlignment = StringAlignment.Center;

            for (int i = DispIndex; i < Disp.Count; i++)
            {
                ArrayList rowData = (ArrayList)Disp[i];
                int index_dispo = 0;
                decimal nr;
                nr = 0;
                try { nr = Convert.ToDecimal(rowData[6].ToString()); }
                catch { }
                g.DrawString("UNITATEA : " + DFe.NumeFirma,
                    Tab1, drawBrush, new Rectangle(40, 20 + index_dispo, 700, 20), drawFormat);
                g.DrawRectangle(drawPenGros, new Rectangle(40, 40 + index_dispo, 700, 480));
                // drawFormatR aligns Far on both axes, which puts this label at the lower right of
                // the top frame. Its y value of 520 has no offset because index_dispo is still 0
                // at this point.
                g.DrawString("14-4-4  t2", Tab3, drawBrush, new Rectangle(40, 520, 700, 20), drawFormatR);
                g.DrawString("Numele si prenumele :   " + rowData[2].ToString().ToUpper()
                    , Tab1, drawBrush, new Rectangle(80, 100 + index_dispo, 640, 20), drawFormat);

                g.DrawString("Functia (calitatea) :   " + rowData[3].ToString().ToUpper()
                    , Tab1, drawBrush, new Rectangle(80, 120 + index_dispo, 640, 20), drawFormat);

                g.DrawString("suma :   " + rowData[6].ToString().ToUpper() + " " + rowData[7].ToString().ToUpper() + "     (in cifre)"
                    , Tab1, drawBrush, new Rectangle(80, 140 + index_dispo, 640, 20), drawFormat);
                g.DrawString("              " + TransfSuma(nr, rowData[7].ToString().ToUpper()) + "   (in litere)"
                    , Tab1, drawBrush, new Rectangle(80, 160 + index_dispo, 640, 20), drawFormat);

                if (rowData[0].ToString() == "DP")
                {
                    // The purpose box is 60 units high here, compared with 40 in the two-up
                    // layout, which leaves room for more lines above the signature grid at y 300.
                    g.DrawString("Scopul platii : " + rowData[5].ToString().ToUpper()
                    , Tab1, drawBrush, new Rectangle(80, 180 + index_dispo, 640, 60), drawFormat);
                    if (rowData[8].ToString() != "")
                        g.DrawString("Dispozitie de PLATA din " + rowData[1].ToString() + "  (" + rowData[8].ToString() + ")",
                            Tab2, drawBrush, new Rectangle(220, 50 + index_dispo, 640, 20), drawFormat);
                    else
                        g.DrawString("Dispozitie de PLATA din " + rowData[1].ToString(),
                            Tab2, drawBrush, new Rectangle(220, 50 + index_dispo, 640, 20), drawFormat);
                }
                else
                {
                    if (rowData[8].ToString() != "")
                        g.DrawString("Dispozitie de INCASARE din " + rowData[1].ToString() + "  (" + rowData[8].ToString() + ")",
                            Tab2, drawBrush, new Rectangle(220, 50 + index_dispo, 640, 20), drawFormat);
                    else
                        g.DrawString("Dispozitie de INCASARE din " + rowData[1].ToString(),
                            Tab2, drawBrush, new Rectangle(220, 50 + index_dispo, 640, 20), drawFormat);
                    g.DrawString("Scopul incasarii : " + rowData[5].ToString().ToUpper()
                     , Tab1, drawBrush, new Rectangle(80, 180 + index_dispo, 640, 60), drawFormat);
                }
                // index_dispo is reused as a plain offset. The value 75 moves the signature grid
                // to y 300 to 430, below the taller purpose box, and 580 then places the second
                // frame in the lower half of the page.
                index_dispo = 75;
                g.DrawRectangle(drawPen, new Rectangle(80, 225 + index_dispo, 207, 130));
                g.DrawRectangle(drawPen, new Rectangle(287, 225 + index_dispo, 207, 130));
                g.DrawRectangle(drawPen, new Rectangle(494, 225 + index_dispo, 206, 130));

                g.DrawRectangle(drawPen, new Rectangle(80, 225 + index_dispo, 207, 40));
                g.DrawRectangle(drawPen, new Rectangle(287, 225 + index_dispo, 207, 40));
                g.DrawRectangle(drawPen, new Rectangle(494, 225 + index_dispo, 206, 40));
                g.DrawString("Semnatura", Tab3, drawBrush, new Rectangle(40, 225 + index_dispo, 40, 130), drawFormatV);
                g.DrawString("conducatorul unitatii", Tab3, drawBrush, new Rectangle(80, 225 + index_dispo, 207, 40), drawFormatC);
                g.DrawString("viza de control financiar preventiv", Tab3, drawBrush, new Rectangle(287, 225 + index_dispo, 207, 40), drawFormatC);
                g.DrawString("compartiment financiar - contabil", Tab3, drawBrush, new Rectangle(494, 225 + index_dispo, 206, 40), drawFormatC);

                index_dispo = 580;
                g.DrawString("UNITATEA : " + DFe.NumeFirma,
                    Tab1, drawBrush, new Rectangle(40, 20 + index_dispo, 700, 20), drawFormat);
                g.DrawRectangle(drawPenGros, new Rectangle(40, 40 + index_dispo, 700, 480));
                g.DrawString("14-4-4  t2", Tab3, drawBrush, new Rectangle(40, 520 + index_dispo, 700, 20), drawFormatR);


                // A horizontal line at y 280 splits the lower frame, and a vertical line at x 190
                // divides the part above it. The narrow left column holds a centred caption and
                // the right column holds the beneficiary details.
                g.DrawLine(drawPen, 40, 280 + index_dispo, 740, 280 + index_dispo);
                g.DrawLine(drawPen, 190, 40 + index_dispo, 190, 280 + index_dispo);
                g.DrawString("Se completeaza numai pentru plati", Tab1, drawBrush,
                    new Rectangle(40, 20 + index_dispo, 150, 280), drawFormatC);
                g.DrawString("DATE SUPLIMENTARE PRIVIND BENEFICIARUL SUMEI:", Tab1, drawBrush,
                    new Rectangle(190, 50 + index_dispo, 550, 30), drawFormatC);
                // For DP the beneficiary details are filled in from the row: name from field 2,
                // act from field 4, and the amount received. For any other type they print as
                // dotted blanks.
                if (rowData[0].ToString() == "DP")
                {
                    g.DrawString("Incasat suma de   " + rowData[6].ToString() + " " + rowData[7].ToString().ToUpper(),
                                                            Tab1, drawBrush, new Rectangle(210, 150 + index_dispo, 500, 40), drawFormat);
                    g.DrawString("Nume : " + rowData[2].ToString() + "\nAct : " + rowData[4].ToString(),
                                                            Tab2, drawBrush, new Rectangle(210, 100 + index_dispo, 500, 60), drawFormat);
                }
                else
                {
                    g.DrawString("Nume : .......................... \nAct : .....................",
                    Tab2, drawBrush, new Rectangle(210, 100 + index_dispo, 500, 60), drawFormat);
                    g.DrawString("Incasat suma de   .............................................. ",
                                                        Tab1, drawBrush, new Rectangle(210, 150 + index_dispo, 500, 40), drawFormat);
                }
                g.DrawString("Data : " + rowData[1].ToString(),
                                                        Tab1, drawBrush, new Rectangle(250, 190 + index_dispo, 500, 20), drawFormat);
                g.DrawString("Semnatura   .....................",
                                                        Tab1, drawBrush, new Rectangle(250, 220 + index_dispo, 500, 20), drawFormat);

                // The cashier section sits below the line at y 280. Its amount line follows the
                // same swap as the two-up layout, paid for DP and received otherwise, and it uses
                // the larger bold font.
                g.DrawString("CASIER", Tab2, drawBrush, new Rectangle(190, 280 + index_dispo, 240, 20), drawFormat);
                if (rowData[0].ToString() == "DP")
                    g.DrawString("Platit suma de   " + rowData[6].ToString() + " " + rowData[7].ToString().ToUpper(),
                                                            Tab2, drawBrush, new Rectangle(100, 380 + index_dispo, 540, 40), drawFormat);
                else
                    g.DrawString("Incasat suma de   " + rowData[6].ToString() + " " + rowData[7].ToString().ToUpper(),
                                                        Tab2, drawBrush, new Rectangle(100, 380 + index_dispo, 540, 40), drawFormat);
                g.DrawString("Data : " + rowData[1].ToString(),
                                                        Tab1, drawBrush, new Rectangle(250, 420 + index_dispo, 240, 20), drawFormat);
                g.DrawString("Semnatura   .....................................",
                                                        Tab1, drawBrush, new Rectangle(250, 450 + index_dispo, 240, 20), drawFormat);
                // After every element except the last, a new page is requested and DispIndex
                // points to the next element. The last element leaves the loop, so DispIndex is
                // reset to 0 for the next job, and an empty Disp produces a page on which this
                // method draws nothing.
                if (i != Disp.Count - 1)
                {
                    e.HasMorePages = true;
                    DispIndex = i + 1;
                    return;
                }

            }
            DispIndex = 0;
        }

    }
}
