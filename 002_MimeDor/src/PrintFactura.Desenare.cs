/*
 * Draws invoice and receipt content onto two targets, choosing between a System.Drawing Graphics
 * and a PdfSharp XGraphics for every primitive through the shared PDF flag, and shifting every
 * coordinate by the shared xdep/ydep offsets. DeseneazaProduse lays out the product table from an
 * ArrayList of per-column lists: it measures rows with MasoaraVerticala, breaks pages when the
 * footer would be reached, and draws the footer totals. It can be run with afis false as a
 * measuring pass. DeseneazaChitanta draws a receipt from the same kind of list. The lower methods
 * are the shared text, line, rectangle and image helpers, which both layouts call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using static btnQuadatixOnline.RapoarteFacturaOnline;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Expects pr laid out as: pr[0] header captions, pr[1] second header row, pr[2] integer
        /// column weights, pr[3] horizontal alignments, pr[4] column Colors, pr[5] up to
        /// pr[Count-3] product rows, and pr[Count-1] footer totals per column. Rows are drawn from
        /// Math.Max(5, startindex). Returns 0 when there is nothing to lay out. On a page overflow
        /// it returns the last drawn row index plus one, or 1 if no row fit. Otherwise it returns
        /// the last row index drawn.
        /// </summary>
        int DeseneazaProduse(ArrayList pr, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf, int inaltime_scris, Color culoare_linii, string dir, int startindex, bool afis)
        {
            // The background is painted first so that the header band, lines and text are drawn on
            // top of it.
            if (afis == true) DeseneazaFundal2(dir, x, y, lungime, inaltime, g, gpdf);
            //Formatez textul, caut cele mai bune medii si desenez
            if (pr.Count <= 4) return 0;
            int lng = 0;
            // Weights that fail to parse are skipped, so they add nothing to the total weight.
            for (int j = 0; j < ((ArrayList)pr[2]).Count; j++)
            {
                try
                {
                    lng = lng + Convert.ToInt32(((ArrayList)pr[2])[j].ToString());
                }
                catch
                {
                }
            }
            try
            {
                // Turns the weight sum into pixels per weight unit using integer division. A sum
                // of 0 throws inside the try and leaves lng at 0. A width smaller than the sum
                // also gives 0. Both cases end the method at the next check.
                lng = Convert.ToInt32(lungime / lng);
            }
            catch
            {
            }
            if (lng == 0) return 0;
            // c[j] holds the right edge of column j, built cumulatively from x. For example, with
            // lungime 505 and weights 2,3,5, lng is 50 and c becomes x+100, x+250, x+500.
            int[] c = new int[((ArrayList)pr[2]).Count];
            int h = x;
            for (int j = 0; j < c.Length; j++)
            {
                h = c[j] = h + lng * Convert.ToInt32(((ArrayList)pr[2])[j].ToString());
            }
            // Moves the last right edge to the full width so the rounding remainder goes to the
            // last column; in the example, x+500 becomes x+505.
            c[c.Length - 1] = x + lungime;
            int d = 0, i = x;
            // d is the header text height: the tallest bold caption when wrapped to its own column
            // width. Column j spans from the previous edge i up to c[j].
            for (int j = 0; j < ((ArrayList)pr[0]).Count; j++)
            {
                d = Math.Max(d, MasoaraVerticala(((ArrayList)pr[0])[j].ToString(), inaltime_scris, true, c[j] - i, g, gpdf));
                i = c[j];
            }
            if (afis == true)
            {
                //Deseneaz zona de antet
                DeseneazaDreptunghiPlin(DFe.CulFactura, x, y, lungime, d + 25, g, gpdf);
                // The header band is d+25 tall. Captions use the top d pixels, pr[1] uses the
                // 15-pixel strip below them, and the column numbers use the last 10 pixels.
                DeseneazaLinie(1.0f, culoare_linii, x, y, x + lungime, y, g, gpdf);
                DeseneazaLinie(1.0f, culoare_linii, x, y + d + 25, x + lungime, y + d + 25, g, gpdf);
                DeseneazaLinie(1.0f, culoare_linii, x, y + d + 15, x + lungime, y + d + 15, g, gpdf);
            }
            //Deseneaz textul din antet
            int xf = 0;
            //Facturi externe
            int init = 0;
            i = x;
            for (int j = 0; j < c.Length; j++)
            {
                // Finds the second column that has a non-empty footer total, and sets xf to that
                // column's left edge minus x minus 180. The footer uses xf to place the TOTAL
                // labels (80 px) just left of that column and the grand-total value from it
                // onward. If fewer than two totals exist, xf stays 0.
                if (((ArrayList)pr[pr.Count - 1])[j].ToString().Length > 0 && xf == 0)
                {
                    init++;
                    if (init > 1) xf = (i - 100 - 80) - x;
                }
                if (afis == true)
                {
                    DeseneazaString(((ArrayList)pr[0])[j].ToString(), inaltime_scris,
                        (Color)((ArrayList)pr[4])[j], true, "sus", "centru", i, y, c[j] - i, d, g, gpdf);
                    DeseneazaString(((ArrayList)pr[1])[j].ToString(), inaltime_scris,
                        (Color)((ArrayList)pr[4])[j], true, "jos", "centru", i, y + d, c[j] - i, 15, g, gpdf);
                    // Prints the zero-based column index in a 6-point font under each header cell.
                    DeseneazaString(j.ToString(), 6, (Color)((ArrayList)pr[4])[j], false,
                        "centru", "centru", i, y + d + 15, c[j] - i, 10, g, gpdf);
                }
                i = c[j];
            }
            //Deseneaz zona de detalii
            h = y + d + 25;
            // The page counter advances only in the drawing pass, so a measuring pass with afis
            // false leaves pagina unchanged.
            int gf = 0; if (afis == true) pagina++;
            //Deseneaza liniile
            for (int j = Convert.ToInt32(Math.Max(5, startindex)); j < (pr.Count - 2); j++)
            {
                int k = 0;
                i = x;
                for (int l = 0; l < c.Length; l++)
                {
                    // k is the row height: the tallest wrapped cell in the row, which keeps all
                    // cells of one row aligned on the same baseline band.
                    k = Math.Max(k, MasoaraVerticala(((ArrayList)pr[j])[l].ToString(), inaltime_scris, false, c[l] - i, g, gpdf));
                    i = c[l];
                }
                // Keeps the 60-pixel footer plus one more row height free. For example, with y 0,
                // inaltime 1000 and k 20, a row starting at h is drawn only while h+20 is at most
                // 920.
                if (h + k > y + inaltime - 60 - k)
                {
                    if (afis)
                    {
                        //Deseneaz zona de footer
                        DeseneazaDreptunghiPlin(DFe.CulFactura, x, y + inaltime - 60, lungime, 60, g, gpdf);
                        // On an overflow page the stamp sits 10 pixels above the footer band. On
                        // the final page it is placed at the footer top.
                        DeseneazaStampila(dir, x, y + inaltime - 70, g, gpdf);
                        DeseneazaLinie(1.0f, culoare_linii, x, y + inaltime - 60, x + lungime, y + inaltime - 60, g, gpdf);
                        DeseneazaLinie(1.0f, culoare_linii, x, y + inaltime, x + lungime, y + inaltime, g, gpdf);
                    }
                    // gf is still the index of the last row that fit, so gf+1 is the index to pass
                    // as startindex on the next page.
                    return gf + 1;
                }
                //Deseneaz textul
                i = x;
                for (int l = 0; l < c.Length; l++)
                {
                    if (afis == true) DeseneazaString(((ArrayList)pr[j])[l].ToString(), inaltime_scris, (Color)((ArrayList)pr[4])[l],
                        false, "sus", ((ArrayList)pr[3])[l].ToString(), i, h + 1, c[l] - i, k, g, gpdf);
                    i = c[l];
                }
                // h advances by each drawn row, so after the loop it marks the top of the free
                // space above the footer.
                h = h + k;
                gf = j;
            }
            // A measuring pass ends here without drawing the footer, the observations or the
            // totals.
            if (afis == false) return gf;
            //Deseneaz zona de footer
            DeseneazaDreptunghiPlin(DFe.CulFactura, x, y + inaltime - 60, lungime, 60, g, gpdf);
            if (afis == true) DeseneazaStampila(dir, x, y + inaltime - 60, g, gpdf);
            DeseneazaLinie(1.0f, culoare_linii, x, y + inaltime - 60, x + lungime, y + inaltime - 60, g, gpdf);
            DeseneazaLinie(1.0f, culoare_linii, x, y + inaltime, x + lungime, y + inaltime, g, gpdf);
            //Deseneaz text in functie de tipul facturii
            if (DFe.DP == "1")
            {
                // The delegate block occupies the footer from x+100. When xf is set, its width
                // stops where the TOTAL labels begin; otherwise it is a fixed 200.
                DeseneazaString(FacturaExterna(DFe.DPText), inaltime_scris - 1, CuloareScrisFactura, false, "sus", "stanga", x, y + inaltime - 60, 100, 60, g, gpdf);
                string fff = FacturaExterna("Numele delegatului : ") + DFc.Obs1.ToString() + "\n" + FacturaExterna("Act delegat : ") + DFc.Obs2.ToString() + "\n\n" + FacturaExterna("Semnatura : ............");
                if (xf == 0) DeseneazaString(fff, inaltime_scris - 1, CuloareScrisFactura, false, "sus", "stanga", x + 100, y + inaltime - 60, 200, 60, g, gpdf);
                else DeseneazaString(fff, inaltime_scris - 1, CuloareScrisFactura, false, "sus", "stanga", x + 100, y + inaltime - 60, xf, 60, g, gpdf);
            }
            double jk = inaltime_scris;
            //Deseneaza text pentru observatii si informatii pe care trebuie sa le contina factura
            try
            {
                // Uses the configured observations font size when it parses, and falls back to the
                // table text size otherwise.
                jk = Convert.ToDouble(DFe.ObservatiiFont);
            }
            catch
            {
            }
            if (DFe.ObservatiiFactura == "1")
            {
                // The note is bottom-aligned in the gap between the last drawn row (h) and the
                // footer top. The document title selects which of the three texts is used.
                if(DFe.Titlu == "FACTURA PROFORMA") DeseneazaString(DFe.Obs3P, jk, CuloareScrisFactura, false, "jos", "stanga", x, h, lungime, (y + inaltime - h - 60), g, gpdf);
                else if (DFe.Titlu == "AVIZ DE INSOTIRE A MARFII") DeseneazaString(DFe.Obs3A, jk, CuloareScrisFactura, false, "jos", "stanga", x, h, lungime, (y + inaltime - h - 60), g, gpdf);
                else DeseneazaString(DFe.ObsSub, jk, CuloareScrisFactura, false, "jos", "stanga", x, h, lungime, (y + inaltime - h - 60), g, gpdf);
            }
            if (xf != 0)
            {
                // posD is the height of each footer line: 30 normally, or 15 when excise is on and
                // Total1+Total2 is non-zero. The 15 halves each footer row so the excise amounts
                // fit below the main values.
                int posD = 30;
                // CalculeazaDiscount runs just before Total1 and Total2 are read by the excise
                // checks below.
                CalculeazaDiscount();
                if (Total1 + Total2 != 0 && DFe.Accize == "1") posD = 15;
                //Totalul general
                DeseneazaString(FacturaExterna("TOTAL"),
                    inaltime_scris, CuloareScrisFactura, false, "centru", "stanga", x + 100 + xf, y + inaltime - 60, 80, posD, g, gpdf);
                DeseneazaString(FacturaExterna("TOTAL GENERAL"),
                    inaltime_scris + 1, CuloareScrisFactura, true, "centru", "stanga", x + 100 + xf, y + inaltime - 30, 90, posD, g, gpdf);
                if (Total2 + Total1 != 0 && DFe.Accize == "1")
                {
                    DeseneazaString(FacturaExterna("din care accize"),
                        inaltime_scris, Color.Gray, false, "centru", "stanga", x + 100 + xf, y + inaltime - 60 + posD, 80, posD, g, gpdf);
                    DeseneazaString(FacturaExterna("din care total accize"),
                        inaltime_scris, Color.Gray, false, "centru", "stanga", x + 100 + xf, y + inaltime - 30 + posD, 80, posD, g, gpdf);
                }
                // Divides the totals area into an upper line (per-column totals) and a lower line
                // (grand total).
                DeseneazaLinie(1.0f, culoare_linii, x + 100 + xf, y + inaltime - 30, x + lungime, y + inaltime - 30, g, gpdf);
                // Pun campurile solicitate in factura
                i = x; int pp = 0;
                for (int j = 0; j < c.Length; j++)
                {
                    if (((ArrayList)pr[pr.Count - 1])[j].ToString().Length > 0)
                    {
                        // The first non-empty total is the grand total. It is drawn on the lower
                        // line, starting at the second total column's left edge (x+180+xf) and
                        // running to the right edge of the table.
                        if (pp == 0)
                        {
                            pp++;
                            DeseneazaString(((ArrayList)pr[pr.Count - 1])[j].ToString(),
                                inaltime_scris,
                                (Color)((ArrayList)pr[4])[j], true, "centru", "centru",
                                x + 100 + 80 + xf, y + inaltime - 30, lungime - (180 + xf), posD, g, gpdf);
                            if (DFe.Accize == "1" && Total1 + Total2 != 0)
                                DeseneazaString((Total1 + Total2).ToString("0.00"),
                                    inaltime_scris,
                                    Color.Gray, true, "centru", "centru",
                                    x + 100 + 80 + xf, y + inaltime - 30 + posD, lungime - (180 + xf), posD, g, gpdf);
                        }
                        else
                        {
                            // Each later non-empty total is drawn in its own column on the upper
                            // line, using that column's alignment.
                            DeseneazaString(((ArrayList)pr[pr.Count - 1])[j].ToString(),
                                inaltime_scris,
                                (Color)((ArrayList)pr[4])[j], false, "centru", ((ArrayList)pr[3])[j].ToString(),
                                i, y + inaltime - 60, c[j] - i, posD, g, gpdf);
                            // Excise amounts appear in gray under the totals only for the last two
                            // columns: Total1 under the second-to-last and Total2 under the last.
                            if (Total1 != 0 && j == c.Length - 2 && DFe.Accize == "1")
                                DeseneazaString(Total1.ToString("0.00"),
                                    inaltime_scris, Color.Gray, false, "centru", ((ArrayList)pr[3])[j].ToString(), i,
                                    y + inaltime - 60 + posD, c[j] - i, posD, g, gpdf);
                            if (Total2 != 0 && j == c.Length - 1 && DFe.Accize == "1")
                                DeseneazaString(Total2.ToString("0.00"),
                                    inaltime_scris, Color.Gray, false, "centru", ((ArrayList)pr[3])[j].ToString(),
                                    i, y + inaltime - 60 + posD, c[j] - i, posD, g, gpdf);
                        }
                    }
                    i = c[j];
                }
            }
            return gf;
        }

        /// <summary>
        /// Draws a receipt: a 50-pixel header band from y+15 to y+65, a 15-pixel footer band, the
        /// issuer block on the left, the receipt number and date on the right, and the stamp at top
        /// right beside the payment text.
        /// </summary>
        void DeseneazaChitanta(ArrayList pr, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf, int inaltime_scris, Color culoare_linii, string dir)
        {
            //Formatez textul, caut cele mai bune medii si desenez
            Decimal suma = 0;
            // Takes the first value in pr[Count-1] that is non-zero and parses as a decimal once
            // the currency suffix is removed. Zero or unparseable values keep the scan going, and
            // with none found the amount stays 0.
            for (int j = 0; j < ((ArrayList)pr[pr.Count - 1]).Count; j++)
            {
                if (suma == 0)
                {
                    try
                    {
                        suma = Convert.ToDecimal(((ArrayList)pr[pr.Count - 1])[j].ToString().Replace(" " + DFe.Mon, ""));
                    }
                    catch
                    {
                    }
                }
            }
            //Deseneaz zona de antet
            DeseneazaDreptunghiPlin(DFe.CulFactura, x, y + 15, lungime, 50, g, gpdf);
            DeseneazaLinie(1.0f, culoare_linii, x, y + 15, x + lungime, y + 15, g, gpdf);
            DeseneazaLinie(1.0f, culoare_linii, x, y + 65, x + lungime, y + 65, g, gpdf);
            //Deseneaz zona de footer
            DeseneazaDreptunghiPlin(DFe.CulFactura, x, y + inaltime - 15, lungime, 15, g, gpdf);
            DeseneazaStampila(dir, x + lungime - 130, y + 85, g, gpdf);
            DeseneazaLinie(1.0f, culoare_linii, x, y + inaltime - 15, x + lungime, y + inaltime - 15, g, gpdf);
            DeseneazaLinie(1.0f, culoare_linii, x, y + inaltime, x + lungime, y + inaltime, g, gpdf);
            //Deseneaz textul
            string gg = FacturaExterna("Chitanta Nr : ") + SerieChit + " " + NumarChit.PadLeft(DFe.NrC, '0');
            // Measures the bold receipt number so that the right-hand header block is exactly that
            // width plus 20 pixels, flush with the right edge.
            int pae = MasoaraOrizontala(gg, inaltime_scris + 2, true, g, gpdf);
            DeseneazaString(gg, inaltime_scris + 2, CuloareScrisFactura, true, "centru", "centru", x + lungime - pae - 20, y + 15, pae + 20, 40, g, gpdf);
            DeseneazaString(FacturaExterna("Data : ") + DataC.ToString("dd - MM - yyyy"), inaltime_scris, CuloareScrisFactura, false, "jos", "centru", x + lungime - pae - 20, y + 15, pae + 20, 50, g, gpdf);
            // The height returned for the company name decides where the company details start and
            // how much of the 60-pixel block remains for them.
            int h = DeseneazaString(FacturaExterna("Unitatea : ") + DFe.NumeFirma, inaltime_scris, CuloareScrisFactura, true, "sus", "stanga", x, y + 15, 345, 60, g, gpdf);
            string ll = FacturaExterna("C.I.F. : ") + DFe.Cod + " " + FacturaExterna("Nr reg com : ") + DFe.Reg + " " + FacturaExterna("Capital social : ") + DFe.Capital + "\n" +
                FacturaExterna("Sediul : ") + DFe.Sediul + " " + DFe.Judet + "\n" + FacturaExterna("Cont : ") + DFe.Cont + " " +
                FacturaExterna("Banca : ") + DFe.Banca;
            DeseneazaString(ll, inaltime_scris, CuloareScrisFactura, false, "sus", "stanga", x, y + 15 + h, 345, 50 - h, g, gpdf);

            // The amount appears twice in the sentence: as c.transf(suma) followed by the
            // currency, and as TransfSuma(suma, DFe.Mon).
            Criptare c = new Criptare();
            string tt = "Am incasat de la : " + DFc.NumeFirma + " " + DFc.Cod + " " + DFc.Reg + " cu adresa : " + DFc.Sediul + " " + DFc.Judet +
                "\nsuma de : " + c.transf(suma) + " " + DFe.Mon + " " + TransfSuma(suma, DFe.Mon) + " reprezentand contravaloare factura " + SerieFac + " " + NumarFac.PadLeft(DFe.NrC, '0');
            // The width is lungime-150 so the text stays clear of the stamp drawn at
            // x+lungime-130.
            DeseneazaString(tt, inaltime_scris, CuloareScrisFactura, false, "sus", "stanga", x, y + 85, lungime - 150, inaltime - 85, g, gpdf);
            // The issuer line is printed only when UserL is not blank after removing spaces and
            // the DFe.PersL label is not "0".
            if (UserL.ToString().Replace(" ", "") != "" && DFe.PersL != "0")
                DeseneazaString(FacturaExterna(DFe.PersL) + " : " + UserL, inaltime_scris, CuloareScrisFactura, false, "centru", "stanga", x, y + inaltime - 15, lungime, 15, g, gpdf);
            if (DFe.StampSemn == "DA")
                DeseneazaString(FacturaExterna("Stampila si semnatura"), inaltime_scris, CuloareScrisFactura, false, "centru", "dreapta", x, y + inaltime - 15, lungime, 15, g, gpdf);
        }

        /// <summary>
        /// Returns the pixel height of text wrapped to width lungime, plus 2 pixels of padding. In
        /// PDF mode it sizes the text with DrawMyStringComplet inside a box at the origin that is
        /// 1000 high. In GDI mode it uses Graphics.MeasureString and truncates to int.
        /// </summary>
        int MasoaraVerticala(string text, double dim, bool bold, int lungime, Graphics g, XGraphics gpdf)
        {
            int gg = 0;
            if (PDF == true)
            {
                XFont f = new XFont(FontFactura, dim, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                if (bold == true) f = new XFont(FontFactura, dim, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XSolidBrush sb = new XSolidBrush(XColor.FromName(Color.Black.Name));
                gg = 2 + DrawMyStringComplet(text, f, sb,
                                    new XRect(0, 0, lungime, 1000), gpdf, "stanga", false);
            }
            else
            {
                Font f = new Font(FontFactura, (float)dim);
                if (bold == true) f = new Font(FontFactura, (float)dim, FontStyle.Bold);
                gg = (int)g.MeasureString(text, f, lungime).Height + 2;
            }
            return gg;
        }

        /// <summary>
        /// Returns the single-line width of text. The PDF result is rounded half away from zero;
        /// the GDI result is truncated, with a 10000-pixel layout width so wrapping does not affect
        /// the width.
        /// </summary>
        int MasoaraOrizontala(string text, double dim, bool bold, Graphics g, XGraphics gpdf)
        {
            int ff = 0;
            if (PDF == true)
            {
                XFont f = new XFont(FontFactura, dim, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                if (bold == true) f = new XFont(FontFactura, dim, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XSize x = gpdf.MeasureString(text, f);
                try
                {
                    ff = Convert.ToInt32(Math.Round(x.Width, 0, MidpointRounding.AwayFromZero));
                }
                catch
                {
                }
            }
            else
            {
                Font f = new Font(FontFactura, (float)dim);
                if (bold == true) f = new Font(FontFactura, (float)dim, FontStyle.Bold);
                ff = (int)g.MeasureString(text, f, 10000).Width;
            }
            return ff;
        }

        /// <summary>
        /// Draws text in the box (x, y, lungime, inaltime), shifted by xdep/ydep. Vertical
        /// alignment is "sus", "centru" or "jos" and horizontal is "stanga", "centru" or "dreapta".
        /// Any other value keeps the StringFormat default (top or left).
        /// </summary>
        int DeseneazaString(string text, double dim, Color culoare, bool bold, string verticala, string orizontala, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf)
        {
            int ff = 0;
            if (PDF)
            {
                XFont font = new XFont(FontFactura, dim, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
                if (bold) font = new XFont(FontFactura, dim, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.Unicode));
                XSolidBrush sb = new XSolidBrush(XColor.FromName(culoare.Name));
                // In PDF mode the returned height is whatever DrawMyStringPDF reports.
                ff = DrawMyStringPDF(text, font, sb,
                            new XRect(x + xdep, y + ydep, lungime, inaltime), gpdf, verticala, orizontala);
            }
            else
            {
                Font font = new Font(FontFactura, (float)dim);
                if (bold) font = new Font(FontFactura, (float)dim, FontStyle.Bold);
                StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.EllipsisCharacter;
                // LineLimit shows only whole lines that fit the box height, and EllipsisCharacter
                // marks text that was cut off.
                format.FormatFlags = StringFormatFlags.LineLimit;
                if (verticala == "sus") format.LineAlignment = StringAlignment.Near;
                else if (verticala == "centru") format.LineAlignment = StringAlignment.Center;
                else if (verticala == "jos") format.LineAlignment = StringAlignment.Far;
                if (orizontala == "stanga") format.Alignment = StringAlignment.Near;
                else if (orizontala == "centru") format.Alignment = StringAlignment.Center;
                else if (orizontala == "dreapta") format.Alignment = StringAlignment.Far;
                SolidBrush sb = new SolidBrush(culoare);
                g.DrawString(text, font, sb, new Rectangle(x + xdep, y + ydep, lungime, inaltime), format);
                // The returned height is the full wrapped height at width lungime, which can
                // exceed inaltime when the drawn text was clipped.
                ff = Convert.ToInt32(g.MeasureString(text, font, lungime).Height);
            }
            return ff;
        }

        void DeseneazaDreptungi(float grosime, Color culoare, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf)
        {
            if (PDF)
            {
                XPen pen = new XPen(XColorFromName(culoare.Name), grosime);
                gpdf.DrawRectangle(pen, x + xdep, y + ydep, lungime, inaltime);
            }
            else
            {
                SolidBrush s = new SolidBrush(culoare);
                Pen p = new Pen(s, grosime);
                g.DrawRectangle(p, x + xdep, y + ydep, lungime, inaltime);
            }
        }

        void DeseneazaLinie(float grosime, Color culoare, int x, int y, int x2, int y2, Graphics g, XGraphics gpdf)
        {
            if (PDF)
            {
                XPen pen = new XPen(XColorFromName(culoare.Name), grosime);
                gpdf.DrawLine(pen, x + xdep, y + ydep, x2 + xdep, y2 + ydep);
            }
            else
            {
                SolidBrush s = new SolidBrush(culoare);
                Pen p = new Pen(s, grosime);
                g.DrawLine(p, x + xdep, y + ydep, x2 + xdep, y2 + ydep);
            }
        }

        void DeseneazaDreptungiRotund(float grosime, Color culoare_contur, string culoare_plin, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf)
        {
            if (PDF)
            {
                XPen pen = new XPen(XColor.FromName(culoare_plin));
                XSolidBrush sb = new XSolidBrush(XColor.FromName(culoare_plin));
                // In PDF mode the rounded shape is filled with the fill colour, enlarged 2 pixels
                // on each side with corner radius 4. A plain filled rectangle enlarged by 1 pixel
                // is then laid over it.
                gpdf.DrawRoundedRectangle(pen, sb, x + xdep - 2, y + ydep - 2, lungime + 4, inaltime + 4, 4, 4);
                DeseneazaDreptunghiPlin(culoare_plin, x - 1, y - 1, lungime + 2, inaltime + 2, g, gpdf);
            }
            else
            {
                SolidBrush s = new SolidBrush(culoare_contur);
                Pen p = new Pen(s, grosime);
                // In GDI mode the fill is drawn first so the rounded outline in culoare_contur
                // ends up on top of it.
                DeseneazaDreptunghiPlin(culoare_plin, x - 1, y - 1, lungime + 2, inaltime + 2, g, gpdf);
                DrawRoundRect(g, p, x + xdep - 2, y + ydep - 2, lungime + 4, inaltime + 4, 4);
            }
        }

        /// <summary>
        /// The fill colour is given as a colour name, resolved by XColorFromName for PDF and by
        /// Color.FromName for GDI.
        /// </summary>
        void DeseneazaDreptunghiPlin(string culoare, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf)
        {
            if (PDF)
            {
                XPen pen = new XPen(XColorFromName(culoare));
                FillPdf(new Rectangle(x + xdep, y + ydep, lungime, inaltime), pen, gpdf);
            }
            else
            {
                Brush b = new SolidBrush(Color.FromName(culoare));
                Rectangle[] rs = new Rectangle[1];
                rs[0] = new Rectangle(x + xdep, y + ydep, lungime, inaltime);
                g.FillRectangles(b, rs);
            }
        }


        void DeseneazaFundal2(string dir, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf)
        {
            if (File.Exists(dir + "File/f2_" + DFe.IdFirma + ".jpg"))
            {
                // PrintF1A4 chooses where the background appears: "0" on both outputs, "1" only
                // when printing through GDI, "2" only in PDF. Any other value draws nothing.
                if (DFe.PrintF1A4 == "0" || ((DFe.PrintF1A4 == "1" && !PDF)
                                             || (DFe.PrintF1A4 == "2" && PDF)))
                {
                    Image im = Image.FromFile(dir + "File/f2_" + DFe.IdFirma + ".jpg");
                    // The image is copied into a Bitmap before drawing, and both objects are
                    // disposed right after drawing.
                    Bitmap bm = new Bitmap(im);
                    if (PDF)
                        gpdf.DrawImage(FromBitmapFunctie(bm), x + xdep, y + ydep, lungime, inaltime);
                    else
                        g.DrawImage(bm, x + xdep, y + ydep, lungime, inaltime);
                    bm.Dispose();
                    im.Dispose();
                }
            }
        }

        /// <summary>
        /// Same rules as DeseneazaFundal2, but it reads the f2__ image for a full page background.
        /// </summary>
        void DeseneazaFundalPagina(string dir, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf)
        {
            if (File.Exists(dir + "File/f2__" + DFe.IdFirma + ".jpg"))
            {
                if (DFe.PrintF1A4 == "0" || ((DFe.PrintF1A4 == "1" && !PDF)
                                             || (DFe.PrintF1A4 == "2" && PDF)))
                {
                    Image im = Image.FromFile(dir + "File/f2__" + DFe.IdFirma + ".jpg");
                    Bitmap bm = new Bitmap(im);
                    if (PDF)
                        gpdf.DrawImage(FromBitmapFunctie(bm), x + xdep, y + ydep, lungime, inaltime);
                    else
                        g.DrawImage(bm, x + xdep, y + ydep, lungime, inaltime);
                    im.Dispose();
                    bm.Dispose();
                }
            }

        }

        void DeseneazaFundal1(string dir, int x, int y, int lungime, int inaltime, Graphics g, XGraphics gpdf)
        {
            if (File.Exists(dir + "File/f1_" + DFe.IdFirma + ".jpg"))
            {
                // The f1_ background is gated by PrintF2A4, not PrintF1A4, using the same
                // "0"/"1"/"2" meanings.
                if (DFe.PrintF2A4 == "0" || ((DFe.PrintF2A4 == "1" && !PDF)
                                             || (DFe.PrintF2A4 == "2" && PDF)))
                {
                    Image im = Image.FromFile(dir + "File/f1_" + DFe.IdFirma + ".jpg");
                    Bitmap bm = new Bitmap(im);
                    if (PDF)
                        gpdf.DrawImage(FromBitmapFunctie(bm), x + xdep, y + ydep, lungime, inaltime);
                    else
                        g.DrawImage(bm, x + xdep, y + ydep, lungime, inaltime);
                    bm.Dispose();
                    im.Dispose();
                }
            }
        }

        void DeseneazaStampila(string dir, int x, int y, Graphics g, XGraphics gpdf)
        {
            if (File.Exists(dir + "File/st_" + DFe.IdFirma + ".jpg"))
            {
                // PrintStA4 uses the same "0"/"1"/"2" output choice as the background flags.
                if (DFe.PrintStA4 == "0" || ((DFe.PrintStA4 == "1" && !PDF)
                                             || (DFe.PrintStA4 == "2" && PDF)))
                {
                    float xfactor = 1;
                    Image im = Image.FromFile(dir + "File/st_" + DFe.IdFirma + ".jpg");
                    if (PDF)
                    {
                    }

                    else
                        g.DrawImage(im, x + xdep, y + ydep, im.Width * xfactor, im.Height * xfactor);
                    im.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns true only when the logo file exists and drawing completes; any exception is
        /// swallowed and gives false.
        /// </summary>
        bool DeseneazaSigla(string dir, int x, int y, int lungime, int inaltime, string asezare, Graphics g, XGraphics gpdf)
        {
            bool r = false;
            double xfactor = 1;
            try
            {
                if (File.Exists(dir + "File/" + DFe.Sigla))
                {
                    Image im = Image.FromFile(dir + "File/" + DFe.Sigla);
                    if (im.Width * xfactor > lungime)
                    {
                        // Scales down to fit the width first, then the height, keeping the aspect
                        // ratio. For example, a 400x200 logo in a 200x80 box becomes 200x100, then
                        // 160x80.
                        im = im.GetThumbnailImage(lungime, lungime * im.Height / im.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (im.Height * xfactor > inaltime)
                    {
                        im = im.GetThumbnailImage(inaltime * im.Width / im.Height, inaltime, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (PDF)
                    {
                        // The logo is always centred vertically. "centru" also centres it
                        // horizontally; any other value aligns it to the left edge.
                        if (asezare == "centru")
                            gpdf.DrawImage(FromImageFunctie(im), new XRect(x + xdep + (lungime - im.Width * xfactor) / 2, y + ydep + (inaltime - im.Height * xfactor) / 2, im.Width * xfactor, im.Height * xfactor));
                        else
                            gpdf.DrawImage(FromImageFunctie(im), new XRect(x + xdep, y + ydep + (inaltime - im.Height * xfactor) / 2, im.Width * xfactor, im.Height * xfactor));
                    }
                    else
                    {
                        if (asezare == "centru")
                            g.DrawImage(im, new Rectangle(x + xdep + (lungime - (int)(im.Width * xfactor)) / 2, y + ydep + (inaltime - (int)(im.Height * xfactor)) / 2, (int)(im.Width * xfactor), (int)(im.Height * xfactor)));
                        else
                            g.DrawImage(im, new Rectangle(x + xdep, y + ydep + (inaltime - (int)(im.Height * xfactor)) / 2, (int)(im.Width * xfactor), (int)(im.Height * xfactor)));
                    }
                    im.Dispose();
                    r = true;
                }
            }
            catch
            {
            }
            return r;
        }
    }
}
