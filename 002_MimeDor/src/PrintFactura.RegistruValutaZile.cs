/*
 * Draws cash register pages through two PrintDocument PrintPage handlers. One is a plain list
 * layout and the other a ruled form with a fixed grid. Both walk the registers in Disp, each an
 * ArrayList of row ArrayLists. They keep their place between pages in the shared fields DispIndex,
 * index and aux_reg, and carry the receipts and payments running totals in rulaj_i and rulaj_p.
 * Row 0 may open a register with a SOLD INITIAL balance, the second-to-last row closes it with the
 * day's turnover and final balance, and a following register continues on the same page. When a
 * page fills, the handler prints the carried totals, records where to resume and sets
 * HasMorePages; when the rows run out it resets the shared fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
 
namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Prints one page of the list layout: 20-unit rows from y 200 down to a footer band at
        /// 1040 to 1070, with signatures at 1070. Each call resumes at row index of register
        /// DispIndex. The loop bound Count - 1 leaves out the last element of aux_reg, and the
        /// element before it is handled as the closing balance row.
        /// </summary>
        private void RegistruPrintEZileValuta_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font fnt_mic = new Font("Arial", 8);
            Font fnt = new Font("Arial", 9);
            Font fnt_b = new Font("Arial", 10, FontStyle.Bold);
            Font fnt_titlu = new Font("Arial", 18, FontStyle.Bold);
            Font fnt_subtitlu = new Font("Arial",11, FontStyle.Bold);
            Font fnt_mare = new Font("Arial", 12);
            Font fnt_ital = new Font("Arial", 10, FontStyle.Italic);
            Graphics gr = e.Graphics;
            SolidBrush sbr_p = new SolidBrush(Color.Black);
            Pen pen = new Pen(sbr_p, 1);

            // The three formats differ only in horizontal alignment (left, centre, right); all
            // centre vertically and end clipped text with an ellipsis.
            StringFormat strF_l = new StringFormat();
            strF_l.Trimming = StringTrimming.EllipsisCharacter;
            strF_l.FormatFlags = StringFormatFlags.LineLimit;
            strF_l.Alignment = StringAlignment.Near;
            strF_l.LineAlignment = StringAlignment.Center;

            StringFormat strF_c = new StringFormat();
            strF_c.Trimming = StringTrimming.EllipsisCharacter;
            strF_c.FormatFlags = StringFormatFlags.LineLimit;
            strF_c.Alignment = StringAlignment.Center;
            strF_c.LineAlignment = StringAlignment.Center;

            StringFormat strF_r = new StringFormat();
            strF_r.Trimming = StringTrimming.EllipsisCharacter;
            strF_r.FormatFlags = StringFormatFlags.LineLimit;
            strF_r.Alignment = StringAlignment.Far;
            strF_r.LineAlignment = StringAlignment.Center;

            // aux_reg is reloaded only when a register starts at row 0; on a continuation page
            // (index > 0) it keeps the register the previous page was printing.
            if (index == 0) aux_reg = (ArrayList) Disp[DispIndex];


            // Imprimam antetul registrului
            gr.DrawString(DFe.NumeFirma, fnt_subtitlu, sbr_p, new Rectangle(40, 20, 710, 20), strF_l);
            gr.DrawString("C.I.F. : " + DFe.Cod + "  Nr ord reg com : " + DFe.Reg, fnt, sbr_p,
            new Rectangle(40, 40, 710, 20), strF_l);
            gr.DrawString("REGISTRU DE CASA", fnt_titlu, sbr_p, new Rectangle(40, 100, 710, 30), strF_c);


            // The brush colour comes by name from DFe.CulFactura and is used for the header band,
            // the alternate row shading and the footer band.
            Brush brush = new SolidBrush(Color.FromName(DFe.CulFactura));
            // creaza dreptunghiurile ce vor contine liniile colorate
            Rectangle[] recs = new Rectangle[1];
            // Shading is applied only when DFe.MP has exactly two characters; the same test guards
            // every fill below, so otherwise the page prints with rules only.
            if (DFe.MP.Length == 2)
            {
                recs[0] = new Rectangle(40, 140, 710, 60);
                gr.FillRectangle(brush, recs[0]);
            }

            gr.DrawLine(pen, 40, 140, 750, 140);
            gr.DrawLine(pen, 40, 200, 750, 200);

            gr.DrawString("Nr crt.", fnt_subtitlu, sbr_p,
           new Rectangle(40, 140, 40, 60), strF_c);
            gr.DrawString("Nr act casa", fnt_subtitlu, sbr_p,
           new Rectangle(80, 140, 60, 60), strF_c);
            gr.DrawString("Nr anexa", fnt_subtitlu, sbr_p,
           new Rectangle(140, 140, 80, 60), strF_c);
            gr.DrawString("Explicatii", fnt_subtitlu, sbr_p,
                new Rectangle(220, 140, 310, 60), strF_c);
            gr.DrawString("Incasari", fnt_subtitlu, sbr_p,
                new Rectangle(530, 140, 110, 60), strF_r);
            gr.DrawString("Plati", fnt_subtitlu, sbr_p,
                new Rectangle(640, 140, 110, 60), strF_r);

            // Both signature captions share one rectangle at y 1070; left and right alignment put
            // them at opposite ends of the line.
            gr.DrawString("Casier,", fnt, sbr_p,
                new Rectangle(40, 1070, 710, 20), strF_l);
            gr.DrawString("Compartiment Financiar-Contabil,", fnt, sbr_p,
                new Rectangle(40, 1070, 710, 20), strF_r);

            // line is the y of the next row. The loop bound is re-read on each pass, so after
            // switching to the next register it follows that register's row count.
            int line = 200;
            for(int i=index; i<aux_reg.Count-1; i++)
            {
                // subtotal sold initial 
                if (i==0 && ((ArrayList)aux_reg[i])[3].ToString().ToUpper().IndexOf("SOLD INITIAL") == 0)
                {
                    gr.DrawString("Report/Sold Ziua Precedenta", fnt_b, sbr_p,
                        new Rectangle(40, line, 250, 20), strF_l);
                    gr.DrawString(((ArrayList)aux_reg[i])[3].ToString(), fnt_b, sbr_p,
                        new Rectangle(220, line, 310, 20), strF_r);
                    gr.DrawString(((ArrayList)aux_reg[i])[6].ToString(), fnt_b, sbr_p,
                        new Rectangle(530, line, 110, 20), strF_r);
                    line += 20;
                }
                // subtotal sold final
                else if (i == aux_reg.Count - 2)
                {
                    gr.DrawString("RULAJ ZI", fnt_b, sbr_p,
                        new Rectangle(200, line, 310, 20), strF_c);

                    gr.DrawString(rulaj_i.ToString("0.00"), fnt_ital, sbr_p,
                        new Rectangle(530, line, 110, 20), strF_r);
                    gr.DrawString(rulaj_p.ToString("0.00"), fnt_ital, sbr_p,
                        new Rectangle(640, line, 110, 20), strF_r);

                    line += 20;
                    
                    gr.DrawString("SOLD FINAL", fnt_b, sbr_p,
                        new Rectangle(200, line, 310, 20), strF_c);
                    gr.DrawString(((ArrayList)aux_reg[i])[6].ToString(), fnt_b, sbr_p,
                        new Rectangle(530, line, 110, 20), strF_r);



                    // If another register follows, it starts on the same page with totals at zero,
                    // and i = -1 so the loop's i++ lands on its row 0. The first 20-unit step
                    // moves past SOLD FINAL and the second leaves a blank line. Otherwise the loop
                    // ends and the reset below runs.
                    if (Disp.Count > DispIndex + 1)
                    {
                        DispIndex++;
                        index = 0;
                        rulaj_p= rulaj_i = 0;

                        aux_reg = (ArrayList)Disp[DispIndex];
                        i = -1;
                        line += 20;
                        line += 20;
                    }

                }
                else
                {
                    // subtotal rulaj
                    if (i != 0 && i == index)
                    {
                        gr.DrawString("Report Rulaj", fnt_subtitlu, sbr_p,
                        new Rectangle(220, line, 310, 20), strF_c);

                        gr.DrawString(rulaj_i.ToString("0.00"), fnt_mare, sbr_p,
                            new Rectangle(530, line, 110, 20), strF_r);
                        gr.DrawString(rulaj_p.ToString("0.00"), fnt_mare, sbr_p,
                            new Rectangle(640, line, 110, 20), strF_r);

                        line += 20;
                    }

                    // Checked before the row is drawn, since the Report Rulaj line above may have
                    // moved the cursor to the limit; the carried totals then go into the footer
                    // band at 1040.
                    if (line >= 1020)
                    {
                        gr.DrawString("Report Rulaj", fnt_subtitlu, sbr_p,
                        new Rectangle(220, 1040, 310, 20), strF_c);

                        gr.DrawString(rulaj_i.ToString("0.00"), fnt_subtitlu, sbr_p,
                            new Rectangle(530, 1040, 110, 30), strF_r);
                        gr.DrawString(rulaj_p.ToString("0.00"), fnt_subtitlu, sbr_p,
                            new Rectangle(640, 1040, 110, 30), strF_r);

                        // The next page resumes at this row, which has not been printed yet.
                        index = i;
                        e.HasMorePages = true;
                        return;
                    }

                    #region alternare culoare fundal
                    if (DFe.MP.Length == 2)
                    {
                        // Shades rows whose y is an odd multiple of 20. With rows from 200, the
                        // row at 220 (220 / 20 = 11) is filled, 240 is not, and 260 is.
                        if ((line / 20) % 2 == 1)
                        {
                            recs[0] = new Rectangle(40, line, 710, 20);
                            gr.FillRectangle(brush, recs[0]);
                        }
                    }
                    #endregion

                    // Columns 0 to 5 fill the six table columns from Nr crt. to Plati, at the same
                    // x ranges as the header labels.
                    gr.DrawString(((ArrayList)aux_reg[i])[0].ToString(), fnt, sbr_p,
                        new Rectangle(40, line, 40, 20), strF_c);
                    gr.DrawString(((ArrayList)aux_reg[i])[1].ToString(), fnt, sbr_p,
                        new Rectangle(80, line, 60, 20), strF_c);
                    gr.DrawString(((ArrayList)aux_reg[i])[2].ToString(), fnt, sbr_p,
                        new Rectangle(140, line, 80, 20), strF_c);
                    gr.DrawString(((ArrayList)aux_reg[i])[3].ToString(), fnt, sbr_p,
                        new Rectangle(220, line, 310, 20), strF_l);
                    gr.DrawString(((ArrayList)aux_reg[i])[4].ToString(), fnt, sbr_p,
                        new Rectangle(530, line, 110, 20), strF_r);
                    gr.DrawString(((ArrayList)aux_reg[i])[5].ToString(), fnt, sbr_p,
                        new Rectangle(640, line, 110, 20), strF_r);
                    line += 20;

                    // Column 4 adds to the receipts total and column 5 to the payments total. A
                    // cell Convert.ToDecimal cannot parse, such as an empty one, adds nothing
                    // because its exception is swallowed.
                    try { rulaj_i += Convert.ToDecimal(((ArrayList)aux_reg[i])[4].ToString()); }
                    catch { }
                    try { rulaj_p += Convert.ToDecimal(((ArrayList)aux_reg[i])[5].ToString()); }
                    catch { }

                    // After the row, a cursor at 1020 or more closes the page with a footer band
                    // between two rules, and the next page resumes after this printed row. With no
                    // extra lines, rows fall at y 200 through 1000, 41 in all, before this trips.
                    if (line >= 1020)
                    {
                        if (DFe.MP.Length == 2)
                        {
                            recs[0] = new Rectangle(40, 1040, 710, 30);
                            gr.FillRectangle(brush, recs[0]);
                        }

                        gr.DrawLine(pen, 40, 1040, 750, 1040);
                        gr.DrawLine(pen, 40, 1070, 750, 1070);

                        gr.DrawString("Report Rulaj", fnt_subtitlu, sbr_p,
                            new Rectangle(220, 1040, 310, 20), strF_c);
                        gr.DrawString(rulaj_i.ToString("0.00"), fnt_subtitlu, sbr_p,
                            new Rectangle(530, 1040, 110, 30), strF_r);
                        gr.DrawString(rulaj_p.ToString("0.00"), fnt_subtitlu, sbr_p,
                            new Rectangle(640, 1040, 110, 30), strF_r);

                        index = i + 1;
                        e.HasMorePages = true;
                        return;
                    }

                }

                // Reached after the opening or closing balance branches, whose steps the checks
                // above do not see. The page is closed the same way and resumes at the next row.
                if (line >= 1040)
                {
                    if (DFe.MP.Length == 2)
                    {
                        recs[0] = new Rectangle(40, 1040, 710, 30);
                        gr.FillRectangle(brush, recs[0]);
                    }

                    gr.DrawLine(pen, 40, 1040, 750, 1040);
                    gr.DrawLine(pen, 40, 1070, 750, 1070);

                    gr.DrawString("Report Rulaj", fnt_subtitlu, sbr_p,
                        new Rectangle(220, 1040, 310, 20), strF_c);
                    gr.DrawString(rulaj_i.ToString("0.00"), fnt_subtitlu, sbr_p,
                        new Rectangle(530, 1040, 110, 30), strF_r);
                    gr.DrawString(rulaj_p.ToString("0.00"), fnt_subtitlu, sbr_p,
                        new Rectangle(640, 1040, 110, 30), strF_r);

                    index = i + 1;
                    e.HasMorePages = true;
                    return;
                }
            }

            // Reached when the loop runs out of rows without a page break; HasMorePages stays
            // unset, and position and totals reset so the next print job starts at the first
            // register.
            DispIndex = 0;
            index = 0;
            rulaj_p = rulaj_i = 0;
        }


        /// <summary>
        /// Prints one page of the ruled form layout. The form has a 30-unit carry-in row at 200 to
        /// 230, 21 grid slots of 21 units from 230 to 671, and a carry-out row at 671 to 700.
        /// Register and row traversal and the shared fields match the list handler; only the
        /// geometry, row steps and the 671 page limit differ.
        /// </summary>
        private void RegistruPrintZileValuta_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font fnt_mic = new Font("Arial", 8);
            Font fnt = new Font("Arial", 10);
            Font fnt_titlu = new Font("Times New Roman", 17);
            Font fnt_subtitlu = new Font("Arial", 11, FontStyle.Bold);
            Font fnt_mare = new Font("Arial", 12);
            Font fnt_ital = new Font("Arial", 10, FontStyle.Italic);
            Graphics gr = e.Graphics;
            SolidBrush sbr_p = new SolidBrush(Color.Black);
            Pen pen = new Pen(sbr_p, 1);

            // strF_l aligns top-left and strF_lc left with vertical centring; strF_r and strF_c
            // right-align or centre, also vertically centred.
            StringFormat strF_l = new StringFormat();
            strF_l.Trimming = StringTrimming.EllipsisCharacter;
            strF_l.FormatFlags = StringFormatFlags.LineLimit;
            strF_l.Alignment = StringAlignment.Near;
            strF_l.LineAlignment = StringAlignment.Near;

            StringFormat strF_lc = new StringFormat();
            strF_lc.Trimming = StringTrimming.EllipsisCharacter;
            strF_lc.FormatFlags = StringFormatFlags.LineLimit;
            strF_lc.Alignment = StringAlignment.Near;
            strF_lc.LineAlignment = StringAlignment.Center;

            StringFormat strF_r = new StringFormat();
            strF_r.Trimming = StringTrimming.EllipsisCharacter;
            strF_r.FormatFlags = StringFormatFlags.LineLimit;
            strF_r.Alignment = StringAlignment.Far;
            strF_r.LineAlignment = StringAlignment.Center;

            StringFormat strF_c = new StringFormat();
            strF_c.Trimming = StringTrimming.EllipsisCharacter;
            strF_c.FormatFlags = StringFormatFlags.LineLimit;
            strF_c.Alignment = StringAlignment.Center;
            strF_c.LineAlignment = StringAlignment.Center;

            StringFormat strF_vc = new StringFormat();
            strF_vc.Trimming = StringTrimming.EllipsisCharacter;
            strF_vc.FormatFlags = StringFormatFlags.DirectionVertical;
            strF_vc.Alignment = StringAlignment.Center;
            strF_vc.LineAlignment = StringAlignment.Center;


            // As in the list layout, aux_reg is loaded only when a register starts at row 0.
            if (index == 0) aux_reg = (ArrayList)Disp[DispIndex];


            //Conturul de sus
            gr.DrawRectangle(pen, new Rectangle(90, 140 , 1000, 600));
            // The top-right box holds a Data cell at x 890 to 1020 and a Contul casa cell at 1020
            // to 1090, each a heading over a value area ending at y 140.
            gr.DrawRectangle(pen, new Rectangle(890, 60, 200, 80));
            gr.DrawRectangle(pen, new Rectangle(1020, 60, 70, 40));
            gr.DrawRectangle(pen, new Rectangle(1020, 60, 70, 40));
            gr.DrawString("Contul", fnt_mic, sbr_p,
                    new Rectangle(1020, 60, 70, 20), strF_c);
            gr.DrawString("casa", fnt_mic, sbr_p,
                    new Rectangle(1020, 80, 70, 20), strF_c);
            gr.DrawRectangle(pen, new Rectangle(1020, 100, 70, 40));
            gr.DrawString("5311", fnt_mic, sbr_p,
                    new Rectangle(1020, 100, 70, 40), strF_c);

            gr.DrawRectangle(pen, new Rectangle(890, 60, 130, 20));
            gr.DrawString("Data", fnt_mic, sbr_p,
                    new Rectangle(890, 60, 130, 20), strF_c);
            // 130 / 3 is integer division, 43, so this 43-wide rectangle at x 933 draws the two
            // dividers splitting Data into Zi, Luna and An; An starts at 890 + 86.
            gr.DrawRectangle(pen, new Rectangle(890 + 130 / 3, 80, 43, 60));
            gr.DrawString("Zi", fnt_mic, sbr_p,
                    new Rectangle(890, 80, 43, 20), strF_c);
            gr.DrawString("Luna", fnt_mic, sbr_p,
                    new Rectangle(890 + 130 / 3, 80, 43, 20), strF_c);
            gr.DrawString("An", fnt_mic, sbr_p,
                    new Rectangle(890 + 260 / 3, 80, 44, 20), strF_c);
            


            gr.DrawString("14-4-7A", fnt_mic, sbr_p,
                    new Rectangle(1050, 740, 100, 20), strF_l);
            
            //Conturul de jos
            gr.DrawRectangle(pen, new Rectangle(90, 671, 1000, 29));
            //Conturul zona nr.
            gr.DrawRectangle(pen, new Rectangle(130, 140, 60, 60));
            // Zone outlines are drawn twice, around the heading band 140 to 200 and around the
            // body 230 to 671 (230 + 441). This leaves the carry-in row open so its label can span
            // across.
            gr.DrawRectangle(pen, new Rectangle(130, 230, 60, 441));
            //Primul tabel
            gr.DrawRectangle(pen, new Rectangle(90, 200, 1000, 30));
            //Conturul zona explicatii
            gr.DrawRectangle(pen, new Rectangle(290, 140, 470, 60));
            gr.DrawRectangle(pen, new Rectangle(290, 230, 470, 441));
            //Conturul zona plati
            gr.DrawRectangle(pen, new Rectangle(890, 140 , 130, 560));
            // Short verticals at x 760 mark the Incasari column in the carry-in and carry-out
            // rows, where the zone outlines are left open.
            gr.DrawLine(pen, 760, 200, 760, 230);
            gr.DrawLine(pen, 760, 671, 760, 700);




            // Rules at y = 230 + i * 21 for i = 0 to 20, the last at 650. With the frame line at
            // 671 this gives 21 slots on the 21-unit step that rows use.
            for (int i = 0; i < 21; i++)
            {
                gr.DrawLine(pen, 90, 230 + i * 21, 1090, 230 + i * 21);
            }
            gr.DrawString("Nr. crt.", fnt_subtitlu, sbr_p,
                        new Rectangle((90), 140, 40, 60), strF_c);
            gr.DrawString("Nr. act casa", fnt_subtitlu, sbr_p,
                        new Rectangle((130), 140, 60, 60), strF_c);
            gr.DrawString("Nr. anexa", fnt_subtitlu, sbr_p,
                        new Rectangle(190, 140, 100, 60), strF_c);

            gr.DrawString("Explicatii", fnt_subtitlu, sbr_p,
                new Rectangle(290, 140, 447, 60), strF_c);
            gr.DrawString("Incasari", fnt_subtitlu, sbr_p,
                new Rectangle(760, 140, 130, 60), strF_c);
            gr.DrawString("Plati", fnt_subtitlu, sbr_p,
                new Rectangle(890, 140, 130, 60), strF_c);
            //simbol cont
            gr.DrawString("Simbol cont", fnt_subtitlu, sbr_p,
                new Rectangle(1020, 140, 70, 60), strF_c);


            // These labels head the carry-in row at 200 and the carry-out row at 671; the loop
            // draws their amounts into the Incasari and Plati columns.
            gr.DrawString("Report / Sold ziua precedenta", fnt, sbr_p,
                    new Rectangle(90, 200, 300, 30), strF_lc);

            gr.DrawString("De reportat pagina / TOTAL", fnt, sbr_p,
                    new Rectangle(90, 671, 300, 29), strF_lc);

            gr.DrawString("CASIER,", fnt, sbr_p,
                    new Rectangle(130, 720 , 160, 20), strF_c);

            gr.DrawString("COMPARTIMENT FINANCIAR-CONTABIL,", fnt, sbr_p,
                    new Rectangle(130, 700, 1000, 20), strF_c);

            gr.DrawString(DFe.NumeFirma, fnt, sbr_p,
                    new Rectangle(90, 60, 500, 20), strF_c);

            gr.DrawString("(UNITATEA)", fnt, sbr_p,
                    new Rectangle(90, 80, 500, 20), strF_c);

            gr.DrawString("REGISTRU DE CASA", fnt_titlu, sbr_p,
                    new Rectangle(290, 100, 600, 30), strF_c);


            // line starts in the carry-in row; a row drawn at 200 steps 30 to reach the first grid
            // slot at 230, and any later row steps 21.
            int line = 200;
            for (int i = index; i < aux_reg.Count - 1; i++)
            {
                // subtotal sold initial 
                if (i == 0 && ((ArrayList)aux_reg[i])[3].ToString().ToUpper().IndexOf("SOLD INITIAL") == 0)
                {
                    // Opening balance row: it fills the carry-in row at the top of a page and a
                    // normal slot otherwise. The label is prefixed with Sold Initial and column 6
                    // goes under Incasari.
                    if (line == 200)
                    {
                        gr.DrawString("Sold Initial "+((ArrayList)aux_reg[i])[3].ToString(), fnt_subtitlu, sbr_p,
                            new Rectangle(290, line, 470, 30), strF_c);
                        gr.DrawString(((ArrayList)aux_reg[i])[6].ToString(), fnt_mare, sbr_p,
                            new Rectangle(760, line, 130, 30), strF_r);

                        line += 30;
                    }
                    else
                    {
                        gr.DrawString("Sold Initial " + ((ArrayList)aux_reg[i])[3].ToString(), fnt_subtitlu, sbr_p,
                            new Rectangle(290, line, 470, 21), strF_c);
                        gr.DrawString(((ArrayList)aux_reg[i])[6].ToString(), fnt_mare, sbr_p,
                            new Rectangle(760, line, 130, 21), strF_r);

                        line += 21;
                    }
                }
                // subtotal sold final
                else if (i == aux_reg.Count - 2)
                {
                    // Closing row: RULAJ ZI with the accumulated totals, sized to the carry-in row
                    // if it falls at 200, then SOLD FINAL with column 6 in the next slot without
                    // advancing line.
                    if (line == 200)
                    {
                        gr.DrawString("RULAJ ZI", fnt_subtitlu, sbr_p,
                            new Rectangle(290, line, 470, 30), strF_lc);

                        gr.DrawString(rulaj_i.ToString("0.00"), fnt_ital, sbr_p,
                            new Rectangle(760, line, 130, 30), strF_r);
                        gr.DrawString(rulaj_p.ToString("0.00"), fnt_ital, sbr_p,
                            new Rectangle(890, line, 130, 30), strF_r);

                        line += 30;
                    }
                    else
                    {
                        gr.DrawString("RULAJ ZI", fnt_subtitlu, sbr_p,
                            new Rectangle(290, line, 470, 21), strF_lc);

                        gr.DrawString(rulaj_i.ToString("0.00"), fnt_ital, sbr_p,
                            new Rectangle(760, line, 130, 21), strF_r);
                        gr.DrawString(rulaj_p.ToString("0.00"), fnt_ital, sbr_p,
                            new Rectangle(890, line, 130, 21), strF_r);

                        line += 21;
                    }

                    gr.DrawString("SOLD FINAL", fnt_subtitlu, sbr_p,
                        new Rectangle(290, line, 470, 21), strF_lc);
                    gr.DrawString(((ArrayList)aux_reg[i])[6].ToString(), fnt_subtitlu, sbr_p,
                        new Rectangle(760, line, 130, 21), strF_r);



                    // Same register switch as the list layout: the first 21-unit step moves past
                    // the SOLD FINAL line and the second leaves one blank slot.
                    if (Disp.Count > DispIndex + 1)
                    {
                        DispIndex++;
                        index = 0;
                        rulaj_p = 0;
                        rulaj_i = 0;

                        aux_reg = (ArrayList)Disp[DispIndex];
                        i = -1;
                        line += 21;
                        line += 21;
                    }

                }
                else
                {
                    // subtotal rulaj
                    if (i != 0 && i == index)
                    {
                        // Report Rulaj at the top of a continuation page uses a 30-unit height and
                        // step, so it fills the carry-in row and the first data row lands at 230.
                        gr.DrawString("Report Rulaj", fnt_subtitlu, sbr_p,
                        new Rectangle(290, line, 470, 30), strF_c);

                        gr.DrawString(rulaj_i.ToString("0.00"), fnt_mare, sbr_p,
                            new Rectangle(760, line, 130, 30), strF_r);
                        gr.DrawString(rulaj_p.ToString("0.00"), fnt_mare, sbr_p,
                            new Rectangle(890, line, 130, 30), strF_r);

                        line += 30;
                    }

                    

                    // Page break before the row: the carried totals go into the carry-out row at
                    // 671, beside the De reportat pagina / TOTAL label.
                    if (line >= 671)
                    {
                    gr.DrawString(rulaj_i.ToString("0.00"), fnt_subtitlu, sbr_p,
                            new Rectangle(760, 671, 130, 29), strF_r);
                        gr.DrawString(rulaj_p.ToString("0.00"), fnt_subtitlu, sbr_p,
                            new Rectangle(890, 671, 130, 29), strF_r);

                        // The next page resumes at this row, which has not been printed yet.
                        index = i;
                        e.HasMorePages = true;
                        line = 200;
                        return;
                    }

                    gr.DrawString(((ArrayList)aux_reg[i])[0].ToString(), fnt, sbr_p,
                        new Rectangle(90, line, 40, 21), strF_c);
                    gr.DrawString(((ArrayList)aux_reg[i])[1].ToString(), fnt, sbr_p,
                        new Rectangle(130, line, 60, 21), strF_c);
                    gr.DrawString(((ArrayList)aux_reg[i])[2].ToString(), fnt, sbr_p,
                        new Rectangle(190, line, 100, 21), strF_lc);
                    gr.DrawString(((ArrayList)aux_reg[i])[3].ToString(), fnt, sbr_p,
                        new Rectangle(290, line, 470, 21), strF_lc);
                    gr.DrawString(((ArrayList)aux_reg[i])[4].ToString(), fnt, sbr_p,
                        new Rectangle(760, line,130, 21), strF_r);
                    gr.DrawString(((ArrayList)aux_reg[i])[5].ToString(), fnt, sbr_p,
                        new Rectangle(890, line, 130, 21), strF_r);

                    // Keeps rows on the grid. A row at 200 steps 30 to 230 and later rows step 21,
                    // so without extra lines one row fits in the carry-in band plus 21 rows at 230
                    // through 650.
                    if (line == 200) line += 30;
                    else line += 21;


                    // Same accumulation as the list layout; unparseable cells in columns 4 and 5
                    // add nothing.
                    try { rulaj_i += Convert.ToDecimal(((ArrayList)aux_reg[i])[4].ToString()); }
                    catch { }
                    try { rulaj_p += Convert.ToDecimal(((ArrayList)aux_reg[i])[5].ToString()); }
                    catch { }

                    // Once the cursor reaches 671 the grid is full: the totals go into the
                    // carry-out row and the next page resumes after this row.
                    if (line >= 671)
                    {
                        gr.DrawString(rulaj_i.ToString("0.00"), fnt_subtitlu, sbr_p,
                            new Rectangle(760, 671, 130, 29), strF_r);
                        gr.DrawString(rulaj_p.ToString("0.00"), fnt_subtitlu, sbr_p,
                            new Rectangle(890, 671, 130, 29), strF_r);

                        index = i + 1;
                        e.HasMorePages = true;
                        return;
                    }

                }

                // Catches the cursor after the balance branches, which do not test the page limit
                // themselves.
                if (line >= 671)
                {
                    gr.DrawString(rulaj_i.ToString("0.00"), fnt_subtitlu, sbr_p,
                        new Rectangle(760, 671, 130, 29), strF_r);
                    gr.DrawString(rulaj_p.ToString("0.00"), fnt_subtitlu, sbr_p,
                        new Rectangle(890, 671, 130, 29), strF_r);

                    index = i + 1;
                    e.HasMorePages = true;
                    return;
                }
            }

            // Reset when the rows run out with no page break, so the next print job starts at the
            // first register with zero totals.
            DispIndex = 0;
            index = 0;
            rulaj_p = 0;
            rulaj_i = 0;
        }
    }
}
