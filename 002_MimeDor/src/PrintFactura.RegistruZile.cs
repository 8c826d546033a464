/*
 * Prints a cash register as the pages of a PrintDocument, in two layouts: a plain list with
 * wrapping rows and optional coloured fills, and a ruled form with a fixed grid. Both handlers
 * share the same fields: Disp holds one ArrayList of rows per day, aux_reg is the day being
 * printed, index is the row to resume from, DispIndex is the day, and rulaj_i and rulaj_p are the
 * running receipts and payments. Each call draws one page and adds rows until the page is full,
 * then saves the resume row and sets HasMorePages. A day's closing row moves straight on to the
 * next day on the same page. After the last day all of these counters go back to zero, so the next
 * print run starts over.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;


namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Draws one page of the plain layout. Rows sit between y = 200 and 1040, the carry-over
        /// band runs from 1040 to 1070 and the signatures sit at 1070. Each row is an ArrayList
        /// whose items 0 to 6 fill the seven columns from Nr crt. to Sold.
        /// </summary>
        private void RegistruPrintEZile_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font font8 = new Font("Arial", 8);
            Font font9 = new Font("Arial", 9);
            Font font7 = new Font("Arial", 7);
            Font fontb = new Font("Arial", 10, FontStyle.Bold);
            Font fontT = new Font("Arial", 18, FontStyle.Bold);
            Font fontb11 = new Font("Arial", 11, FontStyle.Bold);
            Font fontReg = new Font("Arial", 12);
            Font fonti = new Font("Arial", 10, FontStyle.Italic);
            Graphics g = e.Graphics;

            SolidBrush drawBrush = new SolidBrush(Color.Black);
            Pen p1 = new Pen(drawBrush, 1);
            // All three formats wrap with LineLimit and trim with an ellipsis, and differ only in
            // horizontal alignment: str is left, str1 is centred and str2 is right, which is used
            // for amounts.
            StringFormat str = new StringFormat();
            str.Trimming = StringTrimming.EllipsisCharacter;
            str.FormatFlags = StringFormatFlags.LineLimit;
            str.Alignment = StringAlignment.Near;
            str.LineAlignment = StringAlignment.Near;
            StringFormat str1 = new StringFormat();
            str1.Trimming = StringTrimming.EllipsisCharacter;
            str1.FormatFlags = StringFormatFlags.LineLimit;
            str1.Alignment = StringAlignment.Center;
            str1.LineAlignment = StringAlignment.Near;
            StringFormat str2 = new StringFormat();
            str2.Trimming = StringTrimming.EllipsisCharacter;
            str2.FormatFlags = StringFormatFlags.LineLimit;
            str2.Alignment = StringAlignment.Far;
            str2.LineAlignment = StringAlignment.Near;
            // The day's rows are loaded only when index is zero. On a page that resumes mid-day,
            // index is above zero and aux_reg keeps the list the previous page was printing.
            if (index == 0) aux_reg = (ArrayList)Disp[DispIndex];
            g.DrawString(DFe.NumeFirma, fontb11, drawBrush, new System.Drawing.Rectangle(40, 20, 710, 20), str);
            g.DrawString("C.I.F. : " + DFe.Cod + "  Nr ord reg com : " + DFe.Reg, font9, drawBrush, new System.Drawing.Rectangle(40, 40, 710, 20), str);
            g.DrawString("REGISTRU DE CASA (" + DFe.Mon.ToUpper() + ")", fontT, drawBrush, new System.Drawing.Rectangle(40, 100, 710, 30), str1);
            Brush drawBrushFactura = new SolidBrush(Color.FromName(DFe.CulFactura));

            System.Drawing.Rectangle[] rect1 = new System.Drawing.Rectangle[1];
            // When DFe.MP has exactly two characters, the header band, alternate rows and the
            // carry-over band are filled with the colour named by DFe.CulFactura.
            if (DFe.MP.Length == 2) { rect1[0] = new System.Drawing.Rectangle(40, 140, 710, 60); g.FillRectangle(drawBrushFactura, rect1[0]); }
            g.DrawLine(p1, 40, 140, 750, 140);
            g.DrawLine(p1, 40, 200, 750, 200);
            // The heading cells set the column edges used by every row below: 40, 80, 140, 220,
            // 530, 600, 670 and 750.
            g.DrawString("Nr crt.", fontb11, drawBrush, new System.Drawing.Rectangle(40, 140, 40, 60), str1);
            g.DrawString("Nr act casa", fontb11, drawBrush, new System.Drawing.Rectangle(80, 140, 60, 60), str1);
            g.DrawString("Nr anexa", fontb11, drawBrush, new System.Drawing.Rectangle(140, 140, 80, 60), str1);
            g.DrawString("Explicatii", fontb11, drawBrush, new System.Drawing.Rectangle(220, 140, 310, 60), str1);
            g.DrawString("Incasari", fontb11, drawBrush, new System.Drawing.Rectangle(530, 140, 70, 60), str2);
            g.DrawString("Plati", fontb11, drawBrush, new System.Drawing.Rectangle(600, 140, 70, 60), str2);
            g.DrawString("Sold", fontb11, drawBrush, new System.Drawing.Rectangle(670, 140, 80, 60), str2);
            // Both signature captions share one rectangle, but one is left-aligned and the other
            // right-aligned, so they land at opposite ends of the line.
            g.DrawString("Casier,", font9, drawBrush, new System.Drawing.Rectangle(40, 1070, 710, 20), str);
            g.DrawString("Compartiment Financiar-Contabil,", font9, drawBrush, new System.Drawing.Rectangle(40, 1070, 710, 20), str2);
            //////print instrucitune///////
            int i = 200;
            // The loop stops at Count - 2, so the element at Count - 1 is never drawn, and the
            // element at Count - 2 is treated as the day's closing row. i is the top of the next
            // row.
            for (int j = index; j < aux_reg.Count - 1; j++)
            {
                // Only row 0 of a day, and only when its explanation starts with SOLD INITIAL in
                // any letter case, prints as the opening balance: its text and its balance (item
                // 6). It adds nothing to the turnovers.
                if (j == 0 && ((ArrayList)aux_reg[j])[3].ToString().ToUpper().IndexOf("SOLD INITIAL") == 0)
                {
                    g.DrawString("Report/Sold Ziua Precedenta", fontb, drawBrush, new System.Drawing.Rectangle(40, i, 250, 20), str);
                    g.DrawString(((ArrayList)aux_reg[j])[3].ToString(), fontb, drawBrush, new System.Drawing.Rectangle(220, i, 310, 20), str2);
                    g.DrawString(((ArrayList)aux_reg[j])[6].ToString(), fontb, drawBrush, new System.Drawing.Rectangle(600, i, 150, 20), str2);
                    i += 20;
                }
                else if (j == aux_reg.Count - 2)
                {
                    // The closing row prints the day's receipts and payments turnovers, then on
                    // the next 20-pixel line the final balance from its item 6, framed by two
                    // rules.
                    g.DrawString("RULAJ ZI", fontb, drawBrush, new System.Drawing.Rectangle(200, i, 310, 20), str1);
                    g.DrawString(rulaj_i.ToString("0.00"), fonti, drawBrush, new System.Drawing.Rectangle(530, i, 70, 20), str2);
                    g.DrawString(rulaj_p.ToString("0.00"), fonti, drawBrush, new System.Drawing.Rectangle(600, i, 70, 20), str2);
                    i += 20;
                    g.DrawLine(p1, 40, i, 750, i);
                    g.DrawString("SOLD FINAL", fontb, drawBrush, new System.Drawing.Rectangle(200, i, 310, 20), str1);
                    g.DrawString(((ArrayList)aux_reg[j])[6].ToString(), fontb, drawBrush, new System.Drawing.Rectangle(600, i, 150, 20), str2);
                    g.DrawLine(p1, 40, i + 20, 750, i + 20);
                    // If another day follows, the same page carries on with it. Turnovers restart
                    // at zero, and j = -1 becomes 0 on the loop's increment, so the new day's
                    // opening row is tested first.
                    if (Disp.Count > DispIndex + 1)
                    {

                        DispIndex++;
                        index = 0;
                        rulaj_p = rulaj_i = 0;
                        aux_reg = (ArrayList)Disp[DispIndex];
                        j = -1;

                        // The first 20 pixels cover the SOLD FINAL line and the second leave a gap
                        // before the next day.
                        i += 20; i += 20;

                    }
                }
                else
                {
                    // The first ordinary row on a page that resumes mid-day is preceded by a
                    // Report Rulaj line with the totals carried from the previous page. Row 0 and
                    // a freshly started day never get it, because index is 0 there.
                    if (j != 0 && j == index)
                    {
                        g.DrawString("Report Rulaj", fontb11, drawBrush, new System.Drawing.Rectangle(220, i, 310, 20), str1);
                        g.DrawString(rulaj_i.ToString("0.00"), fontReg, drawBrush, new System.Drawing.Rectangle(530, i, 70, 20), str2);
                        g.DrawString(rulaj_p.ToString("0.00"), fontReg, drawBrush, new System.Drawing.Rectangle(600, i, 70, 20), str2);
                        i += 20;
                    }
                    // Row height is the larger of two line counts from NumarRanduri, times 20
                    // pixels: one for the annex number in its 80-pixel column and one for the
                    // explanation in its 310-pixel column. All seven cells of the row share that
                    // height.
                    int nr_randuri = Math.Max(NumarRanduri(g, font9, ((ArrayList)aux_reg[j])[2].ToString(), 80, 20), NumarRanduri(g, font9, ((ArrayList)aux_reg[j])[3].ToString(), 310, 20));
                    // A row is never split across pages. For example, i = 1000 with a 2-line row
                    // reaches 1040, so the page ends before the row.
                    if (i + 20 * nr_randuri >= 1040)
                    {
                        g.DrawString("Report Rulaj", fontb11, drawBrush, new System.Drawing.Rectangle(220, 1040, 310, 20), str1);
                        g.DrawString(rulaj_i.ToString("0.00"), fontb11, drawBrush, new System.Drawing.Rectangle(530, 1040, 70, 30), str2);
                        g.DrawString(rulaj_p.ToString("0.00"), fontb11, drawBrush, new System.Drawing.Rectangle(600, 1040, 70, 30), str2);
                        g.DrawLine(p1, 40, 1040, 750, 1040);
                        g.DrawLine(p1, 40, 1070, 750, 1070);
                        // This resumes at row j. The turnover shown above has not yet counted row j.
                        index = j;
                        e.HasMorePages = true;
                        return;
                    }
                    else
                    {
                        if (DFe.MP.Length == 2)
                        {
                            // Stripes follow the 20-pixel band the row starts on. i always stays a
                            // multiple of 20, so a row at i = 220 (band 11) is filled and one at i
                            // = 240 is not.
                            if (i / 20 % 2 == 1) { rect1[0] = new System.Drawing.Rectangle(40, i, 710, 20); g.FillRectangle(drawBrushFactura, rect1[0]); }
                        }
                        g.DrawString(((ArrayList)aux_reg[j])[0].ToString(), font9, drawBrush, new System.Drawing.Rectangle(40, i, 40, nr_randuri * 20), str1);
                        g.DrawString(((ArrayList)aux_reg[j])[1].ToString(), font9, drawBrush, new System.Drawing.Rectangle(80, i, 60, nr_randuri * 20), str1);
                        g.DrawString(((ArrayList)aux_reg[j])[2].ToString(), font9, drawBrush, new System.Drawing.Rectangle(140, i, 80, nr_randuri * 20), str1);
                        g.DrawString(((ArrayList)aux_reg[j])[3].ToString(), font9, drawBrush, new System.Drawing.Rectangle(220, i, 310, nr_randuri * 20), str);
                        g.DrawString(((ArrayList)aux_reg[j])[4].ToString(), font9, drawBrush, new System.Drawing.Rectangle(530, i, 70, nr_randuri * 20), str2);
                        g.DrawString(((ArrayList)aux_reg[j])[5].ToString(), font9, drawBrush, new System.Drawing.Rectangle(600, i, 70, nr_randuri * 20), str2);
                        g.DrawString(((ArrayList)aux_reg[j])[6].ToString(), font9, drawBrush, new System.Drawing.Rectangle(670, i, 80, nr_randuri * 20), str2);
                        i += nr_randuri * 20;
                        // Items 4 and 5 are added to the receipts and payments totals. A value
                        // Convert.ToDecimal cannot read, such as an empty cell, throws, is caught,
                        // and adds nothing.
                        try { rulaj_i += Convert.ToDecimal(((ArrayList)aux_reg[j])[4].ToString()); }
                        catch { }
                        try { rulaj_p += Convert.ToDecimal(((ArrayList)aux_reg[j])[5].ToString()); }
                        catch { }
                        // From y = 1020 on, any further row would reach 1040, so the page closes
                        // after this row. Here the totals already include row j, and printing
                        // resumes at j + 1.
                        if (i >= 1020)
                        {
                            if (DFe.MP.Length == 2) { rect1[0] = new System.Drawing.Rectangle(40, 1040, 710, 30); g.FillRectangle(drawBrushFactura, rect1[0]); }
                            g.DrawLine(p1, 40, 1040, 750, 1040);
                            g.DrawLine(p1, 40, 1070, 750, 1070);
                            g.DrawString("Report Rulaj", fontb11, drawBrush, new System.Drawing.Rectangle(220, 1040, 310, 20), str1);
                            g.DrawString(rulaj_i.ToString("0.00"), fontb11, drawBrush, new System.Drawing.Rectangle(530, 1040, 70, 30), str2);
                            g.DrawString(rulaj_p.ToString("0.00"), fontb11, drawBrush, new System.Drawing.Rectangle(600, 1040, 70, 30), str2);
                            index = j + 1;
                            e.HasMorePages = true;
                            return;
                        }
                    }
                }

                // This catches a page filled by an opening or closing row, which skip the checks
                // above. After a day switch j is -1, so index becomes 0 and the next page reloads
                // aux_reg for the new day.
                if (i >= 1040)
                {
                    if (DFe.MP.Length == 2) { rect1[0] = new System.Drawing.Rectangle(40, 1040, 710, 30); g.FillRectangle(drawBrushFactura, rect1[0]); }
                    g.DrawLine(p1, 40, 1040, 750, 1040);
                    g.DrawLine(p1, 40, 1070, 750, 1070);
                    g.DrawString("Report Rulaj", fontb11, drawBrush, new System.Drawing.Rectangle(220, 1040, 310, 20), str1);
                    g.DrawString(rulaj_i.ToString("0.00"), fontb11, drawBrush, new System.Drawing.Rectangle(530, 1040, 70, 30), str2);
                    g.DrawString(rulaj_p.ToString("0.00"), fontb11, drawBrush, new System.Drawing.Rectangle(600, 1040, 70, 30), str2);

                    index = j + 1;
                    e.HasMorePages = true;
                    return;
                }
            }

            // This is reached only when the last day's rows are done. Clearing the counters makes
            // the next print run start at the first day with zero totals, and HasMorePages stays
            // false, which ends the job.
            DispIndex = 0;
            index = 0;
            rulaj_p = rulaj_i = 0;

        }

        /// <summary>
        /// Draws one page of the ruled form, redrawing the frame, headings and ruled bands every
        /// time. The first slot at y = 200 is the 30-pixel report band, and the next slots are 21
        /// pixels each from 230 down to the totals band at 671. A page therefore holds at most 22
        /// rows, at 200, 230, 251 and so on up to 650.
        /// </summary>
        private void RegistruPrintZile_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font font8 = new Font("Arial", 8);
            Font font9 = new Font("Arial", 10);
            Font font7 = new Font("Times New Roman", 17);
            Font fontb = new Font("Arial", 11, FontStyle.Bold);
            Font fontReg = new Font("Arial", 12);
            Font fonti = new Font("Arial", 10, FontStyle.Italic);
            Graphics g = e.Graphics;

            SolidBrush drawBrush = new SolidBrush(Color.Black);
            Pen p1 = new Pen(drawBrush, 1);
            // Unlike the plain layout, these formats centre text vertically in its cell: str1 is
            // left and centred, str2 is right and centred, and str3 is centred both ways.
            StringFormat str = new StringFormat();
            str.Trimming = StringTrimming.EllipsisCharacter;
            str.FormatFlags = StringFormatFlags.LineLimit;
            str.Alignment = StringAlignment.Near;
            str.LineAlignment = StringAlignment.Near;
            StringFormat str1 = new StringFormat();
            str1.Trimming = StringTrimming.EllipsisCharacter;
            str1.FormatFlags = StringFormatFlags.LineLimit;
            str1.Alignment = StringAlignment.Near;
            str1.LineAlignment = StringAlignment.Center;
            StringFormat str2 = new StringFormat();
            str2.Trimming = StringTrimming.EllipsisCharacter;
            str2.FormatFlags = StringFormatFlags.LineLimit;
            str2.Alignment = StringAlignment.Far;
            str2.LineAlignment = StringAlignment.Center;
            StringFormat str3 = new StringFormat();
            str3.Trimming = StringTrimming.EllipsisCharacter;
            str3.FormatFlags = StringFormatFlags.LineLimit;
            str3.Alignment = StringAlignment.Center;
            str3.LineAlignment = StringAlignment.Center;
            StringFormat str4 = new StringFormat();
            str4.Trimming = StringTrimming.EllipsisCharacter;
            str4.FormatFlags = StringFormatFlags.DirectionVertical;
            str4.Alignment = StringAlignment.Center;
            str4.LineAlignment = StringAlignment.Center;
            if (index == 0) aux_reg = (ArrayList)Disp[DispIndex];
            // The frame does not depend on the data. It is an outer box from (90, 140) to (1090,
            // 740), with the account and date boxes above it at the right and the column boxes
            // inside.
            g.DrawRectangle(p1, new System.Drawing.Rectangle(90, 140, 1000, 600)); //cadru mare
            g.DrawRectangle(p1, new System.Drawing.Rectangle(890, 60, 200, 80));//cadru cont
            g.DrawRectangle(p1, new System.Drawing.Rectangle(1020, 60, 70, 40));//cadru cont
            g.DrawRectangle(p1, new System.Drawing.Rectangle(1020, 60, 70, 40));//cadru cont
            g.DrawString("Contul", font8, drawBrush, new System.Drawing.Rectangle(1020, 60, 70, 20), str3);
            g.DrawString("casa", font8, drawBrush, new System.Drawing.Rectangle(1020, 80, 70, 20), str3);
            g.DrawRectangle(p1, new System.Drawing.Rectangle(1020, 100, 70, 40));//cadru cont
            g.DrawString("5311", font8, drawBrush, new System.Drawing.Rectangle(1020, 100, 70, 40), str3);
            g.DrawRectangle(p1, new System.Drawing.Rectangle(890, 60, 130, 20));//cadru data
            g.DrawString("Data", font8, drawBrush, new System.Drawing.Rectangle(890, 60, 130, 20), str3);
            g.DrawRectangle(p1, new System.Drawing.Rectangle(933, 80, 43, 60));//cadru data
            // Only the Zi, Luna and An headings are drawn here; no date values are written into
            // these boxes.
            g.DrawString("Zi", font8, drawBrush, new System.Drawing.Rectangle(890, 80, 43, 20), str3);
            g.DrawString("Luna", font8, drawBrush, new System.Drawing.Rectangle(933, 80, 43, 20), str3);
            g.DrawString("An", font8, drawBrush, new System.Drawing.Rectangle(976, 80, 44, 20), str3);
            g.DrawString("14-4-7A", font8, drawBrush, new System.Drawing.Rectangle(1050, 740, 100, 20), str);
            // The band from 671 to 700 is where each page's carried receipts and payments totals
            // are written.
            g.DrawRectangle(p1, new System.Drawing.Rectangle(90, 671, 1000, 29)); //de reportat pagina
            g.DrawRectangle(p1, new System.Drawing.Rectangle(130, 140, 60, 60)); //cadru nr actului de casa
            g.DrawRectangle(p1, new System.Drawing.Rectangle(130, 230, 60, 441)); //cadru nr actului de casa
            g.DrawRectangle(p1, new System.Drawing.Rectangle(90, 200, 1000, 30)); //cadru DE REPORTAT
            g.DrawRectangle(p1, new System.Drawing.Rectangle(290, 140, 470, 60)); //cadru explicatii
            g.DrawRectangle(p1, new System.Drawing.Rectangle(290, 230, 470, 441)); //cadru explicatii
            g.DrawRectangle(p1, new System.Drawing.Rectangle(890, 140, 130, 560)); //cadru incasari/plati
            g.DrawLine(p1, 760, 200, 760, 230);//despartitura incasari/plati sus
            g.DrawLine(p1, 760, 671, 760, 700);//despartitura incasari/plati jos
            // The 21 rules at 230 + j * 21 run from 230 to 650, and with the band edge at 671 they
            // form 21 row bands of 21 pixels each.
            for (int j = 0; j < 21; j++) { g.DrawLine(p1, 90, 230 + j * 21, 1090, 230 + j * 21); }//linii totale
            g.DrawString("Nr. crt.", fontb, drawBrush, new System.Drawing.Rectangle(90, 140, 40, 60), str3);//coloana nr crt.
            g.DrawString("Nr. act casa", fontb, drawBrush, new System.Drawing.Rectangle(130, 140, 60, 60), str3);//col nr act casa
            g.DrawString("Nr. anexa", fontb, drawBrush, new System.Drawing.Rectangle(190, 140, 100, 60), str3);//col nr anexa
            g.DrawString("Explicatii", fontb, drawBrush, new System.Drawing.Rectangle(290, 140, 447, 60), str3);//col explicatii
            g.DrawString("Incasari", fontb, drawBrush, new System.Drawing.Rectangle(760, 140, 130, 60), str3);//col incasari
            g.DrawString("Plati", fontb, drawBrush, new System.Drawing.Rectangle(890, 140, 130, 60), str3);//col plati
            g.DrawString("Simbol cont", fontb, drawBrush, new System.Drawing.Rectangle(1020, 140, 70, 60), str3);//col simbol cont din plan de cont anaf
            g.DrawString("Report / Sold ziua precedenta", font9, drawBrush, new System.Drawing.Rectangle(90, 200, 300, 30), str1);//sold initial ziua
            g.DrawString("De reportat pagina / TOTAL", font9, drawBrush, new System.Drawing.Rectangle(90, 671, 300, 29), str1);//de reportat pagina
            g.DrawString("CASIER,", font9, drawBrush, new System.Drawing.Rectangle(130, 720, 160, 20), str3);
            g.DrawString("COMPARTIMENT FINANCIAR-CONTABIL,", font9, drawBrush, new System.Drawing.Rectangle(130, 700, 1000, 20), str3);
            g.DrawString(DFe.NumeFirma, font9, drawBrush, new System.Drawing.Rectangle(90, 60, 500, 20), str3);
            g.DrawString("(UNITATEA)", font9, drawBrush, new System.Drawing.Rectangle(90, 80, 500, 20), str3);
            g.DrawString("REGISTRU DE CASA", font7, drawBrush, new System.Drawing.Rectangle(290, 100, 600, 30), str3);





            //////print instrucitune///////
            int i = 200;
            for (int j = index; j < aux_reg.Count - 1; j++)
            {
                // As in the plain layout, only row 0 starting with SOLD INITIAL is the opening
                // balance. Here its text gets a Sold Initial prefix, and its balance (item 6) is
                // written right-aligned in the receipts column.
                if (j == 0 && ((ArrayList)aux_reg[j])[3].ToString().ToUpper().IndexOf("SOLD INITIAL") == 0)
                {
                    // i equals 200 only for the first row of a page, which gets the 30-pixel
                    // report band; any later slot is 21 pixels.
                    if (i == 200)
                    {
                        g.DrawString("Sold Initial " + ((ArrayList)aux_reg[j])[3].ToString(), fontb, drawBrush, new System.Drawing.Rectangle(290, i, 470, 30), str3);
                        g.DrawString(((ArrayList)aux_reg[j])[6].ToString(), fontReg, drawBrush, new System.Drawing.Rectangle(760, i, 130, 30), str2);
                        i += 30;
                    }
                    else
                    {
                        g.DrawString("Sold Initial " + ((ArrayList)aux_reg[j])[3].ToString(), fontb, drawBrush, new System.Drawing.Rectangle(290, i, 470, 21), str3);
                        g.DrawString(((ArrayList)aux_reg[j])[6].ToString(), fontReg, drawBrush, new System.Drawing.Rectangle(760, i, 130, 21), str2);
                        i += 21;
                    }
                }
                else if (j == aux_reg.Count - 2)
                {
                    // The slot for the RULAJ ZI line is sized by its position in the same way, and
                    // SOLD FINAL always takes the 21-pixel slot after it.
                    if (i == 200)
                    {
                        g.DrawString("RULAJ ZI", fontb, drawBrush, new System.Drawing.Rectangle(290, i, 470, 30), str1);
                        g.DrawString(rulaj_i.ToString("0.00"), fonti, drawBrush, new System.Drawing.Rectangle(760, i, 130, 30), str2);
                        g.DrawString(rulaj_p.ToString("0.00"), fonti, drawBrush, new System.Drawing.Rectangle(890, i, 130, 30), str2);
                        i += 30;
                    }
                    else
                    {
                        g.DrawString("RULAJ ZI", fontb, drawBrush, new System.Drawing.Rectangle(290, i, 470, 21), str1);
                        g.DrawString(rulaj_i.ToString("0.00"), fonti, drawBrush, new System.Drawing.Rectangle(760, i, 130, 21), str2);
                        g.DrawString(rulaj_p.ToString("0.00"), fonti, drawBrush, new System.Drawing.Rectangle(890, i, 130, 21), str2);
                        i += 21;
                    }
                    // i is not moved past the SOLD FINAL line unless another day follows. In that
                    // case 42 pixels cover this line plus one empty band.
                    g.DrawString("SOLD FINAL", fontb, drawBrush, new System.Drawing.Rectangle(290, i, 470, 21), str1);
                    g.DrawString(((ArrayList)aux_reg[j])[6].ToString(), fontb, drawBrush, new System.Drawing.Rectangle(760, i, 130, 21), str2);
                    // The move to the next day works as in the plain layout: turnovers restart,
                    // and j = -1 makes the loop resume at row 0 of the new day.
                    if (Disp.Count > DispIndex + 1)
                    {

                        DispIndex++;
                        index = 0;
                        rulaj_p = rulaj_i = 0;
                        aux_reg = (ArrayList)Disp[DispIndex];
                        j = -1;
                        i += 21; i += 21;
                    }
                }
                else
                {
                    // On a resumed page this line sits at i = 200, so it takes the 30-pixel band
                    // and pushes the row down to 230.
                    if (j != 0 && j == index)
                    {
                        g.DrawString("Report Rulaj", fontb, drawBrush, new System.Drawing.Rectangle(290, i, 470, 30), str3);
                        g.DrawString(rulaj_i.ToString("0.00"), fontReg, drawBrush, new System.Drawing.Rectangle(760, i, 130, 30), str2);
                        g.DrawString(rulaj_p.ToString("0.00"), fontReg, drawBrush, new System.Drawing.Rectangle(890, i, 130, 30), str2);
                        i += 30;
                    }
                    // The grid is full before this voucher: the carried totals go into the 671
                    // band and printing resumes at j. Resetting i has no effect, because i
                    // is reset to 200 on every call.
                    if (i >= 671)
                    {
                        g.DrawString(rulaj_i.ToString("0.00"), fontb, drawBrush, new System.Drawing.Rectangle(760, 671, 130, 29), str2);
                        g.DrawString(rulaj_p.ToString("0.00"), fontb, drawBrush, new System.Drawing.Rectangle(890, 671, 130, 29), str2);
                        index = j;
                        e.HasMorePages = true;
                        i = 200;
                        return;
                    }


                    // Only items 0 to 5 are printed, so the Simbol cont column and the balance
                    // stay empty for ordinary rows. Each row is one 21-pixel line, and longer text
                    // is cut off with an ellipsis.
                    g.DrawString(((ArrayList)aux_reg[j])[0].ToString(), font9, drawBrush, new System.Drawing.Rectangle(90, i, 40, 21), str3);
                    g.DrawString(((ArrayList)aux_reg[j])[1].ToString(), font9, drawBrush, new System.Drawing.Rectangle(130, i, 60, 21), str3);
                    g.DrawString(((ArrayList)aux_reg[j])[2].ToString(), font9, drawBrush, new System.Drawing.Rectangle(190, i, 100, 21), str1);
                    g.DrawString(((ArrayList)aux_reg[j])[3].ToString(), font9, drawBrush, new System.Drawing.Rectangle(290, i, 470, 21), str1);
                    g.DrawString(((ArrayList)aux_reg[j])[4].ToString(), font9, drawBrush, new System.Drawing.Rectangle(760, i, 130, 21), str2);
                    g.DrawString(((ArrayList)aux_reg[j])[5].ToString(), font9, drawBrush, new System.Drawing.Rectangle(890, i, 130, 21), str2);
                    // The step matches the slot heights: 30 pixels for the first slot and 21 for
                    // every slot after it.
                    if (i == 200) i += 30;
                    else i += 21;
                    // Turnovers add up as in the plain layout, and an amount that cannot be read
                    // adds nothing.
                    try { rulaj_i += Convert.ToDecimal(((ArrayList)aux_reg[j])[4].ToString()); }
                    catch { }
                    try { rulaj_p += Convert.ToDecimal(((ArrayList)aux_reg[j])[5].ToString()); }
                    catch { }
                    // The last slot starts at 650 and ends at 671. Once it is used, the totals,
                    // which include row j, go into the band and printing resumes at j + 1.
                    if (i >= 671)
                    {
                        g.DrawString(rulaj_i.ToString("0.00"), fontb, drawBrush, new System.Drawing.Rectangle(760, 671, 130, 29), str2);
                        g.DrawString(rulaj_p.ToString("0.00"), fontb, drawBrush, new System.Drawing.Rectangle(890, 671, 130, 29), str2);
                        index = j + 1;
                        e.HasMorePages = true;
                        return;
                    }
                }

                // The receipts and payments turnovers are written here when the opening or
                // closing rows filled the grid.
                if (i >= 671)
                {
                    g.DrawString(rulaj_i.ToString("0.00"), fontb, drawBrush, new System.Drawing.Rectangle(760, 671, 130, 29), str2);
                    g.DrawString(rulaj_p.ToString("0.00"), fontb, drawBrush, new System.Drawing.Rectangle(890, 671, 130, 29), str2);
                    // After a day switch j is -1, so index becomes 0 and the next page starts the
                    // new day from its first row.
                    index = j + 1;
                    e.HasMorePages = true;

                    return;
                }
            }

            // All days are printed, so the counters are cleared for the next run, and HasMorePages
            // stays false to end the job.
            DispIndex = 0;
            index = 0;
            rulaj_p = rulaj_i = 0;

        }
    }
}
