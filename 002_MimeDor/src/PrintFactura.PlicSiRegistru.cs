/*
 * Draws two kinds of printed pages: envelope pages, with an optional logo image plus sender and
 * recipient blocks, and cash register pages, made of a fixed ruled grid filled from lists of rows.
 * Both PrintPage handlers walk the shared list Disp through DispIndex. When another entry remains,
 * each handler sets HasMorePages and moves DispIndex on, so each entry starts a new page. The
 * register handler also keeps state between pages in index, aux_reg, rulaj_i and rulaj_p, which
 * are reset once an entry has been printed in full. Positions taken from DFe settings are
 * multiplied by 39215/10000 and rounded away from zero before drawing.
 */
using System;
using System.Collections;

using System.IO;
using System.Data.OleDb;

using System.Data.SQLite;

using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

using System.Drawing;
using SignInvoice;
using System.Drawing.Printing;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Prints one envelope page for the current Disp entry. Each of the logo, sender and
        /// recipient blocks is drawn only when its DFe "Apare" setting is exactly "1". The
        /// recipient comes from Disp[DispIndex], while the sender always comes from Disp[0].
        /// </summary>
        private void PlicPrint_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font font = new Font("Arial", 10.0F);
            Font bold_font = new Font("Arial", 10.0F, FontStyle.Bold);
            Graphics g = e.Graphics;

            SolidBrush br = new SolidBrush(Color.Black);
            Pen redPen = new Pen(br, 1);
            // stf1 anchors text to the top-left of its box. LineLimit shows only lines that fit
            // whole, and trimmed text ends with an ellipsis.
            System.Drawing.StringFormat stf1 = new System.Drawing.StringFormat();
            stf1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stf1.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stf1.Alignment = System.Drawing.StringAlignment.Near;
            stf1.LineAlignment = System.Drawing.StringAlignment.Near;

            System.Drawing.StringFormat stf2 = new System.Drawing.StringFormat();
            stf2.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stf2.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stf2.Alignment = System.Drawing.StringAlignment.Near;
            stf2.LineAlignment = System.Drawing.StringAlignment.Center;

            // DRAW SIGLA
            if (DFe.PlicSiglaApare == "1")
            {
                // A failure anywhere in the logo block, such as an unreadable file or a bad image,
                // is swallowed. The logo is then skipped, but the text blocks below are still
                // drawn.
                try
                {
                    // The base folder defaults to the working directory. A conect.txt found there
                    // can replace it.
                    string path = Directory.GetCurrentDirectory() + @"/";

                    if (File.Exists(path + @"\conect.txt"))
                    {
                        StreamReader fisier_citire = new StreamReader(path + @"\conect.txt");
                        string linie = fisier_citire.ReadLine();
                        if (linie != null)
                        {
                            // The first line of conect.txt, with "date.mid" removed, becomes the
                            // base folder, so "X\date.mid" yields "X\". An empty file leaves the
                            // working-directory path unchanged.
                            path = linie.Replace("date.mid", "");
                        }
                        fisier_citire.Close();
                    }


                    // The logo is the file named by DFe.Sigla inside the "File/" subfolder of the
                    // base folder. If it is absent, nothing is drawn.
                    if (File.Exists(path + @"File/" + @DFe.Sigla))
                    {
                        Image myImage = Image.FromFile(path + @"File/" + DFe.Sigla);
                        int h = (int)myImage.Height;
                        int w = (int)myImage.Width;
                        int x = 0, y = 0;
                        try
                        {
                            // For example, a PlicSiglaX of "10" gives 10 × 3.9215 = 39.215, which
                            // rounds to 39. A value that cannot be converted leaves x at 0 through
                            // the empty catch.
                            x = Convert.ToInt32(Math.Round((Convert.ToDecimal(DFe.PlicSiglaX) * Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
                        }
                        catch { }
                        try
                        {
                            y = Convert.ToInt32(Math.Round((Convert.ToDecimal(DFe.PlicSiglaY) * Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
                        }
                        catch { }
                        // The image is drawn at its own pixel size, with only its top-left corner
                        // scaled from the settings.
                        g.DrawImage(myImage, x, y, myImage.Width, myImage.Height);
                    }
                }
                catch { }
            }

            // A missing Disp entry or row field stops the remaining text silently. The
            // page-advance check after this block still runs, so printing moves on to the next
            // entry.
            try
            {
                // Each entry is an ArrayList whose fields 0, 1 and 2 feed the upper-cased bold
                // name, a text line and the "Judet" line.
                ArrayList rand = (ArrayList)Disp[DispIndex];

                // ExPEDITOR 
                if (DFe.PlicExApare == "1")
                {
                    // The same scaling as the logo, with 0 used for any value that cannot be
                    // converted.
                    int x = 0, y = 0;
                    try
                    {
                        x = Convert.ToInt32(Math.Round((Convert.ToDecimal(DFe.PlicExX) * Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
                    }
                    catch { }
                    try
                    {
                        y = Convert.ToInt32(Math.Round((Convert.ToDecimal(DFe.PlicExY) * Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
                    }
                    catch { }

                    // The label sits in a 90-wide box. The name sits beside it at x+90 and may
                    // take two lines (40 high). The other two fields start 40 lower, indented by
                    // 20.
                    g.DrawString("Expeditor : ", font, br, new System.Drawing.Rectangle(x, y, 90, 20), stf1);
                    // The sender is always read from Disp[0], so every envelope in the run shows
                    // the first entry as its sender.
                    g.DrawString(((ArrayList)Disp[0])[0].ToString().ToUpper(), bold_font, br, new System.Drawing.Rectangle(x + 90, y, 280, 40), stf1);
                    g.DrawString(((ArrayList)Disp[0])[1].ToString() + "\nJudet : " + ((ArrayList)Disp[0])[2].ToString(), font, br, new System.Drawing.Rectangle(x + 20, y + 40, 230, 80), stf1);
                }
                // DESTINATAR
                if (DFe.PlicDestApare == "1")
                {
                    int x = 0, y = 0;
                    try
                    {
                        x = Convert.ToInt32(Math.Round((Convert.ToDecimal(DFe.PlicDestX) * Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
                    }
                    catch { }
                    try
                    {
                        y = Convert.ToInt32(Math.Round((Convert.ToDecimal(DFe.PlicDestY) * Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000))), 0, MidpointRounding.AwayFromZero));
                    }
                    catch { }

                    g.DrawString("Destinatar : ", font, br, new System.Drawing.Rectangle(x, y, 90, 20), stf1);
                    // The recipient name box is 190 wide, against 280 for the sender, so long
                    // recipient names are cut off sooner.
                    g.DrawString(rand[0].ToString().ToUpper(), bold_font, br, new System.Drawing.Rectangle(x + 90, y, 190, 40), stf1);
                    g.DrawString(rand[1].ToString() + "\nJudet : " + rand[2].ToString(), font, br, new System.Drawing.Rectangle(x + 20, y + 40, 230, 80), stf1);
                }
            }
            catch { }

            // Another page is requested while entries remain. After the last envelope, DispIndex
            // stays on the last entry.
            if (Disp.Count > DispIndex + 1)
            {
                e.HasMorePages = true;
                DispIndex++;
            }
        }

        /// <summary>
        /// Prints one page of a cash register. Disp[DispIndex] is a list of rows, and each row is
        /// an ArrayList with fields 0 to 6. Row 0 may be an opening balance. Row Count-2 supplies
        /// the RULAJ ZI and SOLD FINAL lines. The loop stops before row Count-1, so that row is
        /// never drawn. An entry with more than 21 rows spans several pages. index holds the first
        /// row for the next page, and rulaj_i and rulaj_p carry the receipt and payment totals
        /// across pages.
        /// </summary>
        private void RegistruPrint_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font font = new Font("Arial", 8.0F);
            Font bold_font = new Font("Arial", 10.0F);
            Font mic_font = new Font("Arial", 7.0F);
            Font bold_font2 = new Font("Times New Roman", 17.0F);
            Font bold_font3 = new Font("Arial", 11.0F, FontStyle.Bold);
            Font bold_font4 = new Font("Arial", 12.0F);
            Font bold_font5 = new Font("Arial", 10.0F, FontStyle.Italic);
            Graphics g = e.Graphics;

            SolidBrush br = new SolidBrush(Color.Black);
            Pen redPen = new Pen(br, 1);
            // stf1 anchors text top-left. stf2 centres it vertically but keeps it on the left,
            // stf3 right-aligns amounts, and stf4 centres both ways.
            System.Drawing.StringFormat stf1 = new System.Drawing.StringFormat();
            stf1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stf1.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stf1.Alignment = System.Drawing.StringAlignment.Near;
            stf1.LineAlignment = System.Drawing.StringAlignment.Near;

            System.Drawing.StringFormat stf2 = new System.Drawing.StringFormat();
            stf2.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stf2.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stf2.Alignment = System.Drawing.StringAlignment.Near;
            stf2.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat stf3 = new System.Drawing.StringFormat();
            stf3.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stf3.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stf3.Alignment = System.Drawing.StringAlignment.Far;
            stf3.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat stf4 = new System.Drawing.StringFormat();
            stf4.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stf4.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            stf4.Alignment = System.Drawing.StringAlignment.Center;
            stf4.LineAlignment = System.Drawing.StringAlignment.Center;

            System.Drawing.StringFormat stf5 = new System.Drawing.StringFormat();
            stf5.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            stf5.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            stf5.Alignment = System.Drawing.StringAlignment.Center;
            stf5.LineAlignment = System.Drawing.StringAlignment.Center;

            //Draw Registru casa
            if (index == 0)
                aux_reg = (ArrayList)Disp[DispIndex];
            // aux_reg is taken from Disp only when index is 0, meaning at the start of an entry;
            // continuation pages reuse the same list. The grid spans 90 to 1090 across and 140 to
            // 740 down. Its header band runs 140–200, the carry row 200–230 and the total row
            // 671–700.
            g.DrawRectangle(redPen, new System.Drawing.Rectangle(90, 140, 1000, 600));
            // The top-right block holds the date boxes (Zi, Luna, An) and the account box, which
            // has the fixed text 5311.
            g.DrawRectangle(redPen, new System.Drawing.Rectangle(890, 60, 200, 80));

            g.DrawRectangle(redPen, new System.Drawing.Rectangle(1020, 60, 70, 40));
            g.DrawRectangle(redPen, new System.Drawing.Rectangle(1020, 60, 70, 40));
            g.DrawString("Contul", font, br, new System.Drawing.Rectangle(1020, 60, 70, 20), stf4);
            g.DrawString("casa", font, br, new System.Drawing.Rectangle(1020, 80, 70, 20), stf4);
            g.DrawRectangle(redPen, new System.Drawing.Rectangle(1020, 100, 70, 40));
            g.DrawString("5311", font, br, new System.Drawing.Rectangle(1020, 100, 70, 40), stf4);

            g.DrawRectangle(redPen, new System.Drawing.Rectangle(890, 60, 130, 20));
            g.DrawString("Data", font, br, new System.Drawing.Rectangle(890, 60, 130, 20), stf4);
            g.DrawRectangle(redPen, new System.Drawing.Rectangle(933, 80, 43, 60));
            g.DrawString("Zi", font, br, new System.Drawing.Rectangle(890, 80, 43, 20), stf4);
            g.DrawString("Luna", font, br, new System.Drawing.Rectangle(933, 80, 43, 20), stf4);
            g.DrawString("An", font, br, new System.Drawing.Rectangle(976, 80, 44, 20), stf4);
            g.DrawString("14-4-7A", font, br, new System.Drawing.Rectangle(1050, 740, 100, 20), stf1);

            g.DrawRectangle(redPen, new System.Drawing.Rectangle(90, 671, 1000, 29));
            g.DrawRectangle(redPen, new System.Drawing.Rectangle(130, 140, 60, 60));
            g.DrawRectangle(redPen, new System.Drawing.Rectangle(130, 230, 60, 441));

            g.DrawRectangle(redPen, new System.Drawing.Rectangle(90, 200, 1000, 30));

            g.DrawRectangle(redPen, new System.Drawing.Rectangle(290, 140, 470, 60));
            g.DrawRectangle(redPen, new System.Drawing.Rectangle(290, 230, 470, 441));

            g.DrawRectangle(redPen, new System.Drawing.Rectangle(890, 140, 130, 560));

            g.DrawLine(redPen, 760, 200, 760, 230);
            g.DrawLine(redPen, 760, 671, 760, 700);

            // The 21 lines from 230 to 650, spaced 21 apart, mark out the body rows above the
            // total row at 671. This spacing matches the 21-row page break used below.
            for (int i = 0; i < 21; i++)
            {
                g.DrawLine(redPen, 90, 230 + i * 21, 1090, 230 + i * 21);
            }

            g.DrawString("Nr. crt.", bold_font3, br, new System.Drawing.Rectangle(90, 140, 40, 60), stf4);
            g.DrawString("Nr. act casa", bold_font3, br, new System.Drawing.Rectangle(130, 140, 60, 60), stf4);
            g.DrawString("Nr. anexa", bold_font3, br, new System.Drawing.Rectangle(190, 140, 100, 60), stf4);
            g.DrawString("Explicatii", bold_font3, br, new System.Drawing.Rectangle(290, 140, 447, 60), stf4);
            g.DrawString("Incasari", bold_font3, br, new System.Drawing.Rectangle(760, 140, 130, 60), stf4);
            g.DrawString("Plati", bold_font3, br, new System.Drawing.Rectangle(890, 140, 130, 60), stf4);
            g.DrawString("Simbol cont", bold_font3, br, new System.Drawing.Rectangle(1020, 140, 70, 60), stf4);
            g.DrawString("Report / Sold ziua precedenta", bold_font, br, new System.Drawing.Rectangle(90, 200, 300, 30), stf2);
            g.DrawString("De reportat pagina / TOTAL", bold_font, br, new System.Drawing.Rectangle(90, 671, 300, 29), stf2);
            g.DrawString("CASIER,", bold_font, br, new System.Drawing.Rectangle(130, 720, 160, 20), stf4);
            g.DrawString("COMPARTIMENT FINANCIAR-CONTABIL,", bold_font, br, new System.Drawing.Rectangle(130, 700, 1000, 20), stf4);

            g.DrawString(DFe.NumeFirma, bold_font, br, new System.Drawing.Rectangle(90, 60, 500, 20), stf4);
            g.DrawString("(UNITATEA)", bold_font, br, new System.Drawing.Rectangle(90, 80, 500, 20), stf4);
            g.DrawString("REGISTRU DE CASA (" + DFe.Mon.ToUpper() + ")", bold_font2, br, new System.Drawing.Rectangle(290, 100, 600, 30), stf4);

            // inceput draw text
            for (int i = index; i < aux_reg.Count - 1; i++)
            {
                // Sold initial
                if (i == 0 && ((ArrayList)aux_reg[i])[3].ToString().ToUpper().IndexOf("SOLD INITIAL") == 0)
                {
                    // Row 0 counts as an opening balance when its field 3 starts with "SOLD
                    // INITIAL", in any letter case. Field 6 then goes in the Incasari column of
                    // the carry row. Row 0 is not added to the totals.
                    g.DrawString("Sold Initial", bold_font3, br, new System.Drawing.Rectangle(290, 200, 470, 30), stf4);
                    g.DrawString(((ArrayList)aux_reg[i])[6].ToString(), bold_font4, br, new System.Drawing.Rectangle(760, 200, 130, 30), stf3);
                    // The length check of at least 27 keeps Substring(23, 4) in range, since 23 +
                    // 4 = 27. The text at offsets 13, 18 and 23 fills the Zi, Luna and An boxes.
                    if (((ArrayList)aux_reg[i])[3].ToString().Length >= 27)
                    {
                        g.DrawString(((ArrayList)aux_reg[i])[3].ToString().Substring(13, 2), bold_font, br, new System.Drawing.Rectangle(890, 100, 43, 40), stf4);
                        g.DrawString(((ArrayList)aux_reg[i])[3].ToString().Substring(18, 2), bold_font, br, new System.Drawing.Rectangle(933, 100, 43, 40), stf4);
                        g.DrawString(((ArrayList)aux_reg[i])[3].ToString().Substring(23, 4), bold_font, br, new System.Drawing.Rectangle(976, 100, 44, 40), stf4);
                    }
                }
                else
                {
                    // Row Count-2 closes the entry. Its printed slot follows the last regular row,
                    // using the same offset as regular rows on pages after the first. Its field 6
                    // is printed as SOLD FINAL, one slot below RULAJ ZI.
                    if (i == aux_reg.Count - 2)
                    {
                        int aaa = 0;
                        if (index != 0)
                            aaa = 1;
                        // Liniile pct de rulaj si sold final
                        g.DrawString("RULAJ ZI", bold_font3, br, new System.Drawing.Rectangle(290, 209 + (i - index + aaa) * 21, 470, 21), stf2);
                        // RULAJ ZI shows the totals summed from the regular rows of the whole
                        // entry, including those on earlier pages.
                        g.DrawString(rulaj_i.ToString("0.00"), bold_font5, br, new System.Drawing.Rectangle(760, 209 + (i - index + aaa) * 21, 130, 21), stf3);
                        g.DrawString(rulaj_p.ToString("0.00"), bold_font5, br, new System.Drawing.Rectangle(890, 209 + (i - index + aaa) * 21, 130, 21), stf3);

                        g.DrawString("SOLD FINAL", bold_font3, br, new System.Drawing.Rectangle(290, 209 + (i - index + aaa) * 21 + 21, 470, 21), stf2);
                        g.DrawString(((ArrayList)aux_reg[i])[6].ToString(), bold_font3, br, new System.Drawing.Rectangle(760, 209 + (i - index + aaa) * 21 + 21, 130, 21), stf3);
                    }
                    else
                    {
                        //Text rand
                        int diff_index = 0;
                        // On continuation pages, the first row goes one slot lower. This keeps it
                        // out of the carry row at y 200–230 and puts it on the first body row at
                        // 230.
                        if (index != 0) diff_index = 1;

                        // On a continuation page, the carry row shows "Report Rulaj" with the
                        // totals so far. The date boxes are refilled from row 0 of the entry.
                        if (i != 0 && i == index)
                        {
                            g.DrawString("Report Rulaj", bold_font3, br, new System.Drawing.Rectangle(290, 200, 470, 30), stf4);
                            g.DrawString(rulaj_i.ToString("0.00"), bold_font4, br, new System.Drawing.Rectangle(760, 200, 130, 30), stf3);
                            g.DrawString(rulaj_p.ToString("0.00"), bold_font4, br, new System.Drawing.Rectangle(890, 200, 130, 30), stf3);
                            // Data pe nume Luna ani
                            if (((ArrayList)aux_reg[0])[3].ToString().Length >= 27)
                            {
                                g.DrawString(((ArrayList)aux_reg[0])[3].ToString().Substring(13, 2), bold_font, br, new System.Drawing.Rectangle(890, 100, 43, 40), stf4);
                                g.DrawString(((ArrayList)aux_reg[0])[3].ToString().Substring(18, 2), bold_font, br, new System.Drawing.Rectangle(933, 100, 43, 40), stf4);
                                g.DrawString(((ArrayList)aux_reg[0])[3].ToString().Substring(23, 4), bold_font, br, new System.Drawing.Rectangle(976, 100, 44, 40), stf4);
                            }
                        }

                        // Applies when the last regular row (Count-3) falls on a 21-row boundary.
                        // That row is then moved to the next page, so it prints together with
                        // RULAJ ZI and SOLD FINAL. The totals printed here do not yet include it.
                        // With Count 24, rows 1–20 print, then row 21 and the summary appear on
                        // page two.
                        if ((aux_reg.Count - 3) % 21 == 0 && i == (aux_reg.Count - 3) && i != index)
                        {
                            g.DrawString(rulaj_i.ToString("0.00"), bold_font3, br, new System.Drawing.Rectangle(760, 671, 130, 29), stf3);
                            g.DrawString(rulaj_p.ToString("0.00"), bold_font3, br, new System.Drawing.Rectangle(890, 671, 130, 29), stf3);
                            index = aux_reg.Count - 3;
                            e.HasMorePages = true;
                            return;
                        }

                        g.DrawString(((ArrayList)aux_reg[i])[0].ToString(), bold_font, br, new System.Drawing.Rectangle(90, 209 + (i - index + diff_index) * 21, 40, 21), stf4);
                        g.DrawString(((ArrayList)aux_reg[i])[1].ToString(), bold_font, br, new System.Drawing.Rectangle(130, 209 + (i - index + diff_index) * 21, 60, 21), stf4);

                        // When NumarRanduri returns anything other than 1 for the 10-point font in
                        // that box, the text is drawn in the 7-point mic_font instead.
                        if (NumarRanduri(g, bold_font, ((ArrayList)aux_reg[i])[2].ToString(), 100, 21) == 1)
                            g.DrawString(((ArrayList)aux_reg[i])[2].ToString(), bold_font, br, new System.Drawing.Rectangle(190, 209 + (i - index + diff_index) * 21, 100, 21), stf2);
                        else
                            g.DrawString(((ArrayList)aux_reg[i])[2].ToString(), mic_font, br, new System.Drawing.Rectangle(190, 209 + (i - index + diff_index) * 21, 100, 21), stf2);

                        if (NumarRanduri(g, bold_font, ((ArrayList)aux_reg[i])[3].ToString(), 470, 21) == 1)
                            g.DrawString(((ArrayList)aux_reg[i])[3].ToString(), bold_font, br, new System.Drawing.Rectangle(290, 209 + (i - index + diff_index) * 21, 470, 21), stf2);
                        else
                            g.DrawString(((ArrayList)aux_reg[i])[3].ToString(), mic_font, br, new System.Drawing.Rectangle(290, 209 + (i - index + diff_index) * 21, 470, 21), stf2);

                        // Fields 4 and 5 are printed exactly as stored, in the Incasari and Plati
                        // columns. Only the totals are reformatted to two decimals.
                        g.DrawString(((ArrayList)aux_reg[i])[4].ToString(), bold_font, br, new System.Drawing.Rectangle(760, 209 + (i - index + diff_index) * 21, 130, 21), stf3);
                        g.DrawString(((ArrayList)aux_reg[i])[5].ToString(), bold_font, br, new System.Drawing.Rectangle(890, 209 + (i - index + diff_index) * 21, 130, 21), stf3);

                        try
                        {
                            // Values that do not convert to decimal, such as blank text, are
                            // skipped and do not change the total. The conversion follows the
                            // current culture.
                            rulaj_i += Convert.ToDecimal(((ArrayList)aux_reg[i])[4].ToString());
                        }
                        catch { }
                        try
                        {
                            rulaj_p += Convert.ToDecimal(((ArrayList)aux_reg[i])[5].ToString());
                        }
                        catch { }

                        // Reportez pe alta pagina
                        if (i % 21 == 0 && index != i)
                        {
                            // The page breaks after a row whose number is a multiple of 21, unless
                            // that row opened the page. On page one, rows 1–21 print, the totals
                            // fill the total row, and index becomes 22. Page two then prints rows
                            // 22–42.
                            g.DrawString(rulaj_i.ToString("0.00"), bold_font3, br, new System.Drawing.Rectangle(760, 671, 130, 29), stf3);
                            g.DrawString(rulaj_p.ToString("0.00"), bold_font3, br, new System.Drawing.Rectangle(890, 671, 130, 29), stf3);
                            index = i + 1;
                            e.HasMorePages = true;
                            return;
                        }
                    }
                }
            }
            // Modificam pagina din document

            if (Disp.Count > DispIndex + 1)
            {
                // Once an entry ends, the next entry starts on a new page with a fresh row
                // position and zero totals.
                e.HasMorePages = true;
                DispIndex++;
                index = 0;
                rulaj_i = rulaj_p = 0;
            }
            else
            {
                // After the last entry, all state returns to zero, so a later print run starts
                // again from the first entry.
                DispIndex = 0;
                index = 0;
                rulaj_i = rulaj_p = 0;
            }
        }
    }
}
