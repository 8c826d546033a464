/*
 * Sets up the print jobs whose preview titles name invoices, cash registers, dispositions and
 * envelopes, and supplies the text helpers used on those pages: amounts spelled out in Romanian
 * words, product labels, exchange-rate text, and discount or excise totals. The constructors copy
 * the two DateFirma records (DFe, DFc), the row list Lista, and the series, numbers and dates into
 * fields. Each Print* method then picks a paper size and orientation, resets the per-job counters
 * (DispIndex, index, rulaj_i, rulaj_p, Rulaj) and attaches exactly one PrintPage handler. Every
 * interactive Print* method shows a PrintDialog and prints on OK, then shows a maximized preview
 * of the same PrintDocument only when PrintP is "1". Litere and Sute convert numbers to words
 * together, and TransfSuma builds the bracketed amount phrase on top of them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// DFe supplies the settings read throughout this code (Accize, CursPeFactura, PlicDim, MP,
        /// PretCuTva and others), and FacturaExterna appends the city to the Sediul of both DFe and
        /// DFc in place.
        /// </summary>
        public DateFirma DFe;
        public DateFirma DFc;
        /// <summary>
        /// Each element is itself an ArrayList of columns; the helpers read columns 1, 5, 6 and 11,
        /// and CalculeazaDiscount leaves out the last two elements.
        /// </summary>
        public ArrayList Lista;
        public string SerieFac;
        public string SerieChit;
        public string NumarFac;
        public string NumarChit;
        public DateTime DataF;
        public DateTime DataC;
        /// <summary>
        /// Stays 0 with the two invoice constructors; only the third constructor sets it from its
        /// val_chit argument.
        /// </summary>
        public decimal Val_Chit;
        public string Repr;
        public string UserL;

        private PrintDocument PrintDoc;
        /// <summary>
        /// Holds the list passed to the latest PrintPlic, PrintReg, PrintRegValuta, PrintDisp or
        /// PrintDispA4 call; DispIndex is set to 1 by PrintPlic and to 0 by the others before the
        /// handler is attached.
        /// </summary>
        private ArrayList Disp;
        private ArrayList aux_reg;

        public PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument();
        public Boolean chitanta = false;
        public Boolean PDF = false;
        public int selcont = 0;
        public int pagina = 0;
        public string Conect = "";
        public CoduriDeBare CB = new CoduriDeBare();
        /// <summary>
        /// The number of entries in ListaMon sets how many slots PrintRegValuta allocates in Rulaj;
        /// Rulaj is rebuilt at the start of each of those jobs.
        /// </summary>
        public ArrayList ListaMon = new ArrayList();
        public ArrayList Rulaj = new ArrayList();

        /// <summary>
        /// Remains 0 unless the third constructor manages to parse its curs argument as a decimal.
        /// </summary>
        public decimal cursv = 0;
        public string FontFactura = "Arial";
        public Color CuloareScrisFactura = Color.Black;
        /// <summary>
        /// fmo is used for System.Drawing output and fmop for PDFsharp output. The constructors
        /// resize both from DFe.ObservatiiFont, so the 7 and 8 point starting sizes remain only
        /// when that parse fails or the parameterless constructor is used.
        /// </summary>
        public Font fmo = new Font("Arial", 7.0f); // font observatii
        public XFont fmop = new XFont("Arial", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode)); // font observatii
        public string IdFac = "";

        public string IndexIncarcare = "";
        private int DispIndex = 0;
        private int index = 0;
        /// <summary>
        /// Zeroed together with index by PrintReg and PrintRegValuta before the handler is
        /// attached, so each register job starts its sums from zero.
        /// </summary>
        private decimal rulaj_i = 0;
        private decimal rulaj_p = 0;

        private int Culoare = 0; //culoare textul facturii !!!
        /// <summary>
        /// Decremented once by PrintA4_2_2 between printing and the preview step, whether or not
        /// printing succeeded.
        /// </summary>
        private int TiparireEx2 = 0;
        /// <summary>
        /// When this equals "1", the Print* methods show the preview dialog after the print dialog;
        /// with any other value the preview is disposed without being shown.
        /// </summary>
        public string PrintP = "1";
        /// <summary>
        /// Ex1 and Ex2 are parallel lists of search and replacement text used by FacturaExterna;
        /// Ex2 needs at least as many entries as Ex1, because entries are paired by index.
        /// </summary>
        public ArrayList Ex1 = new ArrayList();
        public ArrayList Ex2 = new ArrayList();
        public string DirectorPDF = "";
        /// <summary>
        /// Total1 and Total2 are written only by CalculeazaDiscount; its comments trace a worked
        /// example.
        /// </summary>
        private decimal Total1 = 0;
        private decimal Total2 = 0;
        int xdep = 0;
        int ydep = 0;
        /// <summary>
        /// Builds an invoice job. Val_Chit is forced to 0. The observations fonts are resized from
        /// DFe.ObservatiiFont; a null DFe, text that does not convert, or a size that Font rejects
        /// (such as 0) is swallowed by the catch.
        /// </summary>
        public PrintFactura(DateFirma a1, DateFirma a2, ArrayList a, string sf, string nf, string sc, string nc, DateTime dt, DateTime dtc, string uu)
        {
            DFe = new DateFirma();
            DFe = a1;
            DFc = new DateFirma();
            DFc = a2;
            Lista = a;
            SerieFac = sf;
            NumarFac = nf;
            SerieChit = sc;
            NumarChit = nc;
            DataF = dt;
            DataC = dtc;
            Val_Chit = 0;
            UserL = uu;
            try
            {
                float sizeFont = (float)Convert.ToDouble(DFe.ObservatiiFont);
                fmo = new Font("Arial", sizeFont); // font observatii
                fmop = new XFont("Arial", (double)sizeFont, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode)); // font observatii
            }
            catch
            { }
        }
        /// <summary>
        /// Same steps as the first constructor, and additionally stores DirectorPDF.
        /// </summary>
        public PrintFactura(DateFirma a1, DateFirma a2, ArrayList a, string sf, string nf, string sc, string nc, DateTime dt, DateTime dtc, string uu, string directorPDF)
        {
            DFe = new DateFirma();
            DFe = a1;
            DFc = new DateFirma();
            DFc = a2;
            Lista = a;
            SerieFac = sf;
            NumarFac = nf;
            SerieChit = sc;
            NumarChit = nc;
            DataF = dt;
            DataC = dtc;
            Val_Chit = 0;
            UserL = uu;
            DirectorPDF = directorPDF;
            try
            {
                float sizeFont = (float)Convert.ToDouble(DFe.ObservatiiFont);
                fmo = new Font("Arial", sizeFont); // font observatii
                fmop = new XFont("Arial", (double)sizeFont, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode)); // font observatii
            }
            catch
            { }
        }
        /// <summary>
        /// Builds a job with no rows: Lista is null, so GetCurs, CalculeazaDiscount and
        /// PrintA4_2_2's column lookup would fail on this instance. Series and number of the
        /// invoice are empty, and DataF and DataC both take dtc.
        /// </summary>
        public PrintFactura(DateFirma a1, DateFirma a2, decimal val_chit, string sc, string nc, DateTime dtc, string rep, string uu, string curs)
        {
            DFe = new DateFirma();
            DFe = a1;
            DFc = new DateFirma();
            DFc = a2;
            Lista = null;
            SerieFac = "";
            NumarFac = "";
            SerieChit = sc;
            NumarChit = nc;
            DataF = dtc;
            DataC = dtc;
            Val_Chit = val_chit;
            Repr = rep;
            UserL = uu;
            try
            {
                // Parsed with the current culture; empty or unparseable text is swallowed and
                // leaves cursv at 0.
                cursv = Convert.ToDecimal(curs);
            }
            catch
            { }
        }
        public PrintFactura()
        { }

        /// <summary>
        /// Searches the printer's paper sizes for the one whose PaperKind name equals DFe.PlicDim;
        /// if none matches, the printer's default size stays. Orientation is landscape only when
        /// DFe.PlicDimLandscape is exactly "1".
        /// </summary>
        public void PrintPlic(ArrayList disp)
        {
            DispIndex = 1;
            Disp = disp;
            PrintDocument PrintDoc1 = new PrintDocument();
            PrintDoc1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (int i = 0; i < PrintDoc1.PrinterSettings.PaperSizes.Count; i++)
            {
                // Sizes are matched by Kind.ToString(), so the setting must hold an enum name such
                // as "A4"; every custom size reports the single name "Custom", so the first custom
                // size listed is the one taken.
                if (PrintDoc1.PrinterSettings.PaperSizes[i].Kind.ToString() == DFe.PlicDim)
                {
                    PrintDoc1.DefaultPageSettings.PaperSize = PrintDoc1.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            
            if (DFe.PlicDimLandscape == "1")
                PrintDoc1.DefaultPageSettings.Landscape = true;
            else
                PrintDoc1.DefaultPageSettings.Landscape = false;
            // The preview is created up front so that the same PrintDoc1, with its handler already
            // attached, serves both the printer and the preview.
            PrintPreviewDialog pp = new PrintPreviewDialog();
            PrintDoc1.PrintPage += new PrintPageEventHandler(PlicPrint_PrintPage);
            try
            {
                PrintDialog pd = new PrintDialog();
                pd.Document = PrintDoc1;
                DialogResult result = pd.ShowDialog();
                // Cancelling the dialog skips printing, but execution still continues to the
                // preview step below.
                if (result == DialogResult.OK)
                {
                    try
                    {
                        // A printing failure is reported through MessageBoxF and does not prevent
                        // the preview step that follows.
                        PrintDoc1.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }

                }
                // PrintPreviewDialog is itself a Form, so FindForm returns the dialog, and these
                // lines set its own caption and window state.
                pp.FindForm().Text = "Printare Plicuri";
                pp.FindForm().WindowState = FormWindowState.Maximized;
                pp.Document = PrintDoc1;
                if (PrintP == "1")
                    pp.ShowDialog();
                else
                {
                    pp.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // Reached by exceptions from the print dialog or from preview setup; the full
                // exception text is appended to the message.
                MessageBox.Show("A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.\n\n" + ex.ToString() + "", "EROARE !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Prints the cash-register report on A4. A tip of 0 means landscape with the handlers
        /// without "E" in their names, and any other tip means portrait with the "E" variants.
        /// DispIndex, index and both rulaj sums are reset first.
        /// </summary>
        public void PrintReg(ArrayList disp, int tip, int zile)
        {
            DispIndex = 0;
            index = 0;
            Disp = disp;
            rulaj_i = rulaj_p = 0;
            PrintDocument PrintDoc1 = new PrintDocument();
            PrintDoc1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (int i = 0; i < PrintDoc1.PrinterSettings.PaperSizes.Count; i++)
            {
                if (PrintDoc1.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    PrintDoc1.DefaultPageSettings.PaperSize = PrintDoc1.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            if (tip == 0)
                PrintDoc1.DefaultPageSettings.Landscape = true;
            else
                PrintDoc1.DefaultPageSettings.Landscape = false;
            PrintPreviewDialog pp = new PrintPreviewDialog();
            // Handler choice: zile 1 with tip 0 gives RegistruPrint_PrintPage, and zile 1 with any
            // other tip gives RegistruPrintE_PrintPage. Any other zile with tip 0 gives
            // RegistruPrintZile_PrintPage, and otherwise RegistruPrintEZile_PrintPage.
            if (zile == 1)
            {
                if (tip == 0)
                    PrintDoc1.PrintPage += new PrintPageEventHandler(RegistruPrint_PrintPage);
                else
                    PrintDoc1.PrintPage += new PrintPageEventHandler(RegistruPrintE_PrintPage);
            }
            else
            {
                if (tip == 0)
                    PrintDoc1.PrintPage += new PrintPageEventHandler(RegistruPrintZile_PrintPage);
                else
                    PrintDoc1.PrintPage += new PrintPageEventHandler(RegistruPrintEZile_PrintPage);
            }
            try
            {
                PrintDialog pd = new PrintDialog();
                pd.Document = PrintDoc1;
                DialogResult result = pd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        PrintDoc1.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }

                }
                pp.FindForm().Text = "Printare Registru de Casa";
                pp.FindForm().WindowState = FormWindowState.Maximized;
                pp.Document = PrintDoc1;
                if (PrintP == "1")
                {
                    pp.ShowDialog();

                }
                else
                    pp.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.\n\n" + ex.ToString() + "", "EROARE !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Same flow and the same tip and zile mapping as PrintReg, but attaches the Valuta
        /// handlers and prepares the Rulaj slots first.
        /// </summary>
        public void PrintRegValuta(ArrayList disp, int tip, int zile)
        {
            DispIndex = 0;
            index = 0;
            Disp = disp;
            rulaj_i = rulaj_p = 0;
            PrintDocument PrintDoc1 = new PrintDocument();
            PrintDoc1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (int i = 0; i < PrintDoc1.PrinterSettings.PaperSizes.Count; i++)
            {
                if (PrintDoc1.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    PrintDoc1.DefaultPageSettings.PaperSize = PrintDoc1.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            if (tip == 0)
                PrintDoc1.DefaultPageSettings.Landscape = true;
            else
                PrintDoc1.DefaultPageSettings.Landscape = false;
            // Rulaj gets two zero slots for each ListaMon entry plus one trailing slot; for
            // example, 3 currencies give 7 slots. The values are boxed decimals, so readers must
            // unbox them as decimal.
            Rulaj = new ArrayList();
            for (int i = 0; i < ListaMon.Count; i++)
            {
                Rulaj.Add((decimal)0);
                Rulaj.Add((decimal)0);
            }
            Rulaj.Add((decimal)0);

            PrintPreviewDialog pp = new PrintPreviewDialog();
            if (zile == 1)
            {
                if (tip == 0)
                    PrintDoc1.PrintPage += new PrintPageEventHandler(RegistruPrintValuta_PrintPage);
                else
                    PrintDoc1.PrintPage += new PrintPageEventHandler(RegistruPrintEValuta_PrintPage);
            }
            else
            {
                if (tip == 0)
                    PrintDoc1.PrintPage += new PrintPageEventHandler(RegistruPrintZileValuta_PrintPage);
                else
                    PrintDoc1.PrintPage += new PrintPageEventHandler(RegistruPrintEZileValuta_PrintPage);
            }
            try
            {
                PrintDialog pd = new PrintDialog();
                pd.Document = PrintDoc1;
                DialogResult result = pd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        PrintDoc1.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }

                }
                pp.FindForm().Text = "Printare Registru de Casa";
                pp.FindForm().WindowState = FormWindowState.Maximized;
                pp.Document = PrintDoc1;
                if (PrintP == "1")
                {
                    pp.ShowDialog();
                }
                else
                {
                    pp.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.\n\n" + ex.ToString() + "", "EROARE !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// Prints a disposition on portrait A4 using DispozitiePrint_PrintPage. Unlike PrintPlic
        /// and the register methods, its outer catch shows MessageBoxF without the exception
        /// details.
        /// </summary>
        public void PrintDisp(ArrayList disp)
        {

            DispIndex = 0;
            Disp = disp;
            PrintDocument PrintDoc1 = new PrintDocument();
            PrintDoc1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (int i = 0; i < PrintDoc1.PrinterSettings.PaperSizes.Count; i++)
            {
                if (PrintDoc1.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    PrintDoc1.DefaultPageSettings.PaperSize = PrintDoc1.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            PrintDoc1.DefaultPageSettings.Landscape = false;
            PrintPreviewDialog pp = new PrintPreviewDialog();
            PrintDoc1.PrintPage += new PrintPageEventHandler(DispozitiePrint_PrintPage);
            try
            {
                PrintDialog pd = new PrintDialog();
                pd.Document = PrintDoc1;
                DialogResult result = pd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        PrintDoc1.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }

                }
                pp.FindForm().Text = "Printare Dispozitie";
                pp.FindForm().WindowState = FormWindowState.Maximized;
                pp.Document = PrintDoc1;
                if (PrintP == "1")
                    pp.ShowDialog();
                else
                {
                    pp.Dispose();
                }
            }
            catch
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
            }

        }

        /// <summary>
        /// Same flow as PrintDisp, but attaches DispozitiePrintA4_PrintPage.
        /// </summary>
        public void PrintDispA4(ArrayList disp)
        {
            DispIndex = 0;
            Disp = disp;
            PrintDocument PrintDoc1 = new PrintDocument();
            PrintDoc1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (int i = 0; i < PrintDoc1.PrinterSettings.PaperSizes.Count; i++)
            {
                if (PrintDoc1.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    PrintDoc1.DefaultPageSettings.PaperSize = PrintDoc1.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            PrintDoc1.DefaultPageSettings.Landscape = false;
            PrintPreviewDialog pp = new PrintPreviewDialog();
            PrintDoc1.PrintPage += new PrintPageEventHandler(DispozitiePrintA4_PrintPage);
            try
            {
                PrintDialog pd = new PrintDialog();
                pd.Document = PrintDoc1;
                DialogResult result = pd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        PrintDoc1.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }

                }
                pp.FindForm().Text = "Printare Dispozitie";
                pp.FindForm().WindowState = FormWindowState.Maximized;
                pp.Document = PrintDoc1;
                if (PrintP == "1")
                    pp.ShowDialog();
                else
                {
                    pp.Dispose();
                }
            }
            catch
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
            }

        }
        /// <summary>
        /// Reads column 11 of the last Lista row. A nonzero value shows a message and hands over to
        /// PrintA4_2_0. A zero value, or a value that cannot be read, prints a portrait A4 job with
        /// Pdoc_PrintPage.
        /// </summary>
        public void PrintA4_2_2()
        {
            decimal accizetxt = 0;
            try
            {
                // The first attempt parses the whole cell with the current culture, for example
                // "0" gives 0 and "12.50" gives 12.50.
                accizetxt = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString());
            }
            catch
            {
                try
                {
                    // The second attempt handles cells such as "12.50 x" by parsing only the text
                    // before the first space. If Lista is empty or null, both reads throw, the
                    // exceptions are swallowed, and accizetxt stays 0.
                    if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
                    {
                        try
                        {
                            accizetxt = Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList)Lista[Lista.Count - 1])[11].ToString().IndexOf(' ')));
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
            if (accizetxt != 0)
            {
                // The wording depends on DFe.Accize: "1" gives the excise message and any other
                // value gives the discount message. Both paths then fall back to PrintA4_2_0.
                if (DFe.Accize == "1")
                    MessageBox.Show("Nu se poate tipari modelul cu 2 facturi si 2 chitante atunci cand avem coloana de accize. Se vor tipari doar 2 facturi !!!", "Mesaj !!!");
                else
                    MessageBox.Show("Nu se poate tipari modelul cu 2 facturi si 2 chitante atunci cand avem coloana de discount. Se vor tipari doar 2 facturi !!!", "Mesaj !!!");
                PrintA4_2_0();
            }
            else
            {
                PrintDocument PrintDoc1 = new PrintDocument();
                PrintDoc1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
                for (int i = 0; i < PrintDoc1.PrinterSettings.PaperSizes.Count; i++)
                {
                    if (PrintDoc1.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                    {
                        PrintDoc1.DefaultPageSettings.PaperSize = PrintDoc1.PrinterSettings.PaperSizes[i];
                        break;
                    }
                }
                PrintDoc1.DefaultPageSettings.Landscape = false;
                PrintPreviewDialog pp = new PrintPreviewDialog();
                PrintDoc1.PrintPage += new PrintPageEventHandler(Pdoc_PrintPage);
                try
                {
                    PrintDialog pd = new PrintDialog();
                    pd.Document = PrintDoc1;
                    DialogResult result = pd.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        try
                        {
                            PrintDoc1.Print();
                        }
                        catch
                        {
                            new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                        }

                    }
                    pp.FindForm().Text = "Printare Factura";
                    pp.FindForm().WindowState = FormWindowState.Maximized;
                    pp.Document = PrintDoc1;
                    TiparireEx2--;
                    if (PrintP == "1")
                        pp.ShowDialog();
                    else
                    {
                        pp.Dispose();
                    }
                }
                catch
                {
                    new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                }
            }
        }
        /// <summary>
        /// Prints at once on the printer set in a new PrintDocument's default settings, with no
        /// dialog and no preview. The handler depends on DFe.MP.Length: 2 gives Pdoc3_PrintPageNew,
        /// 3 gives Pdoc33_PrintPageNew, and any other length gives Pdoc_PrintPage. Exceptions from
        /// Print are not caught here and reach the caller.
        /// </summary>
        public void PrintA4_2_2Fara()
        {
            PrintDocument PrintDoc1 = new PrintDocument();
            PrintDoc1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (int i = 0; i < PrintDoc1.PrinterSettings.PaperSizes.Count; i++)
            {
                if (PrintDoc1.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    PrintDoc1.DefaultPageSettings.PaperSize = PrintDoc1.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            PrintDoc1.DefaultPageSettings.Landscape = false;
            if (DFe.MP.Length == 2)
                PrintDoc1.PrintPage += new PrintPageEventHandler(Pdoc3_PrintPageNew);
            else if (DFe.MP.Length == 3)
                PrintDoc1.PrintPage += new PrintPageEventHandler(Pdoc33_PrintPageNew);
            else
                PrintDoc1.PrintPage += new PrintPageEventHandler(Pdoc_PrintPage);
            PrintDoc1.Print();
        }
        /// <summary>
        /// Builds the product label as [cod ][alt_cod ] + text before the first '|' + [ cod][
        /// alt_cod]; each code appears only when its DA flag is set and it is non-empty. For
        /// example, prod "Masa|x" with cod "A1" and only CodProdus set gives "A1 Masa". An empty
        /// prod is returned unchanged.
        /// </summary>
        private string GetProdus(string nrcrt, string prod, string cod, string alt_cod, string c, string vf, string vt)
        {
            if (prod.Length == 0)
                return prod;
            else
            {
                // The price suffix is added only when PretCuTva is "1" and nrcrt is non-empty. For
                // example, vf "100", vt "24 (x)" and c "3": vt is cut to "24", then (100+24)/3
                // rounds to 41.33 and prod becomes "Masa|x (41.33)". Any conversion failure or a c
                // of 0 leaves the suffix as " (0)".
                if (DFe.PretCuTva == "1" && nrcrt.Length != 0)
                {
                    decimal preturiCuTva = 0;
                    try
                    {
                        try
                        {
                            if (vt.IndexOf(" ") > 0)
                            {
                                string[] sir = vt.ToString().Split(' ');
                                if (sir.Length != 0)
                                    vt = sir[0];
                            }
                        }
                        catch { }
                        preturiCuTva = Math.Round((Convert.ToDecimal(vf) + Convert.ToDecimal(vt)) / Convert.ToDecimal(c), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { }
                    prod = prod + " (" + preturiCuTva.ToString() + ")";
                }
                string ret = "";
                char[] car = { '|' };
                string ss = "";
                if (DFe.CodProdus == "DA")
                {
                    if (cod.Length > 0)
                        ss = cod + " ";
                }
                if (DFe.AltCodProdus == "DA")
                {
                    if (alt_cod.Length > 0)
                        ss = ss + alt_cod + " ";
                }
                // Only the part before the first '|' is kept, so a suffix appended after a '|' in
                // prod is dropped here.
                string[] s = prod.Split(car);
                if (s.Length == 0)
                    ret = ss + prod;
                else
                    ret = ss + s[0];
                ss = "";
                if (DFe.CodProdusDupa == "DA")
                {
                    if (cod.Length > 0)
                        ss = " " + cod;
                }
                if (DFe.AltCodProdusDupa == "DA")
                {
                    if (alt_cod.Length > 0)
                        ss = ss + " " + alt_cod;
                }
                ret = ret + ss;
                // The two-character sequence backslash followed by n in stored text becomes a real
                // line break.
                ret = ret.Replace("\\n", "\n");
                return ret;
            }
        }
        /// <summary>
        /// Returns the exchange-rate text for the invoice. It is collected from the rows, or taken
        /// from DFc.AAC as a fallback, and DFe.CursPeFactura can suppress it or replace it with a
        /// database lookup.
        /// </summary>
        private string GetCurs(ArrayList a)
        {
            string curs = "";
            char[] sep = { '|' };

            for (int i = 0; i < a.Count; i++)
            {
                // Column 1 is split on '|'. Only rows with exactly one '|' contribute the text
                // after it, a value already contained in curs is not added again, and each added
                // value is preceded by four spaces.
                string[] s = ((ArrayList)Lista[i])[1].ToString().Split(sep);
                if (s.Length == 2)
                    if (curs.IndexOf(s[1]) == -1)
                        curs = curs + "    " + s[1];
            }
            // When no row supplied a rate, a non-empty DFc.AAC other than "0" becomes the text.
            // Titles containing PROFORMA or AVIZ, in any letter case, return empty instead.
            if (curs == "" && DFc.AAC.Length > 0)
            {
                if (DFc.AAC != "0")
                    curs = DFc.AAC;
                if (DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0 || DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
                    return "";

            }
            // "Deloc" always returns empty, and "Doar cand este cazul" keeps whatever was
            // collected above. Any other value is treated as a currency code and looked up in the
            // curs table.
            if (DFe.CursPeFactura == "Deloc")
                return "";
            else if (DFe.CursPeFactura == "Doar cand este cazul")
            {
            }
            else
            {
                MidBase MB = new MidBase(CB.Conect);
                // The lookup uses the day, month and year of DataF, and only the first row is
                // used, giving "1 <currency> = <Valoare>". With no rows, the collected curs is
                // returned instead.
                string sql = "select Valoare from curs where Valuta='" + DFe.CursPeFactura.ToString().Replace("'", "''") + "' and An=" + DataF.Year.ToString() + " and Luna=" + DataF.Month.ToString() + " and Zi=" + DataF.Day.ToString();
                ArrayList rez = MB.ExecSql(sql);
                for (int i = 0; i < rez.Count; i++)
                    return "1 " + DFe.CursPeFactura + " = " + ((ArrayList)rez[i])[0].ToString();
            }
            return curs;
        }
        /// <summary>
        /// Spells out an amount in words, for example 1234.56 with mon "RON" gives "(o mie doua
        /// sute treizecisipatru RON si cincizecisiase bani)". Zero gives an empty string, and
        /// negative amounts are prefixed with "minus ".
        /// </summary>
        private string TransfSuma(decimal tot, string mon)
        {
            if (tot == 0)
                return "";
            string text = "";
            if (tot < 0)
            {
                text = "minus ";
                tot = -tot;
            }
            // j is the fractional part of the amount rounded to cents, so bani is a whole number
            // from 0 to 99.
            decimal j = Math.Round(tot, 2, MidpointRounding.AwayFromZero) % 1;
            int bani = 0;
            try
            {
                bani = Convert.ToInt32(j * 100);
            }
            catch
            { }
            // j is subtracted from the unrounded tot, and Convert.ToInt32 then rounds what
            // remains. For example, 10.005 rounds to 10.01, so j is 0.01, tot becomes 9.995, and
            // the result is 10 with 1 ban.
            if (j != 0)
                tot -= j;
            int leii = 0;
            try
            {
                // An amount beyond the int range makes the conversion throw; the exception is
                // swallowed and the whole-unit part becomes 0.
                leii = Convert.ToInt32(tot);
            }
            catch
            { }
            if (bani == 0)
                return "(" + text + Litere(leii.ToString()) + " " + mon + ")";
            else
            {
                string suma = "(" + text + Litere(leii.ToString()) + " " + mon + " si " + Litere(bani.ToString()) + " bani)";
                // For any currency other than DFe.MonedaNationala the fractional unit is written
                // as "centi" instead of "bani".
                if (mon != DFe.MonedaNationala)
                    suma = "(" + text + Litere(leii.ToString()) + " " + mon + " si " + Litere(bani.ToString()) + " centi)";
                return suma;
            }
        }
        /// <summary>
        /// Adjusts a label before it is printed. Accize "1" renames the discount labels to excise
        /// labels. Then the first Ex1 entry found inside the text has all its occurrences replaced
        /// by the Ex2 entry at the same index, and no further pairs are tried.
        /// </summary>
        private string FacturaExterna(string text)
        {
            // Changes DFc.Sediul and DFe.Sediul on the shared records. The city is appended only
            // when it is missing, so repeated calls add it once. An empty Oras always counts as
            // present.
            if (DFc.Sediul.IndexOf(DFc.Oras) < 0)
                DFc.Sediul = DFc.Sediul + ", " + DFc.Oras;
            if (DFe.Sediul.IndexOf(DFe.Oras) < 0)
                DFe.Sediul = DFe.Sediul + ", " + DFe.Oras;
            if (DFe.Accize == "1" && (text == "Discount" || text == "Dis count"))
                text = "Din care accize";
            if (DFe.Accize == "1" && text == "Discount unitar")
                text = "Din care acciza unitara";
            if (Ex1.Count == 0)
                return text;
            else
            {
                string retur = text;
                for (int i = 0; i < Ex1.Count; i++)
                    if (retur.IndexOf(Ex1[i].ToString()) >= 0)
                        return retur = retur.Replace(Ex1[i].ToString(), Ex2[i].ToString());
                return retur;
            }
        }
        /// <summary>
        /// Strips a trailing bracketed part from a label. Text with a '|' after position 0 is cut
        /// before the '|' and then before the last '('. Otherwise the text is cut before the last
        /// '(' only when it ends in ')' or ') '.
        /// </summary>
        private string ScoateCurs(string text)
        {
            string ret = text;
            if (text.Length == 0)
                return ret;
            else
            {
                if (text.IndexOf('|') > 0) //Primul caz Vreau sa tai cursul! *(BNR) 3.4464 RON*
                {
                    try
                    {
                        // Each cut also drops the character in front of the delimiter, usually a
                        // space. For example, "Ab (c) |d" becomes "Ab (c)" and then "Ab". If there
                        // is no '(', the second Substring throws, the exception is swallowed, and
                        // the first cut is kept.
                        ret = ret.Substring(0, text.IndexOf('|') - 1);
                        ret = ret.Substring(0, ret.LastIndexOf('(') - 1);
                    }
                    catch { }
                }
                else
                {
                    if (text.LastIndexOf(")") == text.Length - 1 || (text.LastIndexOf(")") == text.Length - 2 && text[text.Length - 1] == ' '))
                    {
                        ret = ret.Substring(0, ret.LastIndexOf('(') - 1);//"Masini Slefuit *(TVA 24% inclus) (2333.25)* 1129
                    }
                }
                return ret;
            }
        }
        /// <summary>
        /// Fills Total1 and Total2 from the rows, using columns 5 and 6 and the reduction in column
        /// 11. In excise mode it turns them into the excise share instead. An exception stops the
        /// loop and leaves whatever was accumulated.
        /// </summary>
        private void CalculeazaDiscount()
        {
            Total1 = Total2 = 0;
            try
            {
                decimal total = 0;
                decimal totalS1 = 0;
                decimal totalS2 = 0;
                // The last two elements of Lista are not product rows here, and rows with an empty
                // column 1 are skipped.
                for (int i = 0; i < Lista.Count - 2; i++)
                {
                    if (((ArrayList)Lista[i])[1].ToString().Length > 0)
                    {
                        decimal v1 = 0, v2 = 0, v3 = 0;
                        try
                        {
                            v1 = Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString()); //PU fara TVA initial
                        }
                        catch { }
                        try
                        {
                            // Column 6 may carry trailing text after a space; only the first token
                            // is parsed.
                            if (((ArrayList)Lista[i])[6].ToString().IndexOf(" ") > 0)
                            {
                                string[] sir = ((ArrayList)Lista[i])[6].ToString().Split(' ');
                                if (sir.Length != 0)
                                    v2 = Convert.ToDecimal(sir[0]);
                            }
                            else
                                v2 = Convert.ToDecimal(((ArrayList)Lista[i])[6].ToString()); //PU cu TVA initial
                        }
                        catch { }
                        totalS1 += v1;
                        totalS2 += v2;
                        try
                        {
                            v3 = Convert.ToDecimal(((ArrayList)Lista[i])[11].ToString()); //PU Reducere/Accize initial
                        }
                        catch { }
                        // total is the reference sum v1 + v2 - v3 over all rows; it is used below
                        // to absorb rounding differences.
                        total = total + v1 + v2 - v3;
                        if (v3 == 0)
                        {
                            Total1 += v1;
                            Total2 += v2;
                        }
                        else
                        {
                            decimal aux1 = 0, aux2 = 0;
                            try
                            {
                                if (v1 != 0)
                                {
                                    // The reduction is split using the row's rate. For example, v1
                                    // 100, v2 19 and v3 11.90 give a rate of 19, aux1 =
                                    // 11.90/119*100 = 10.00 and aux2 = 1.90, so 90 is added to
                                    // Total1 and 17.10 to Total2.
                                    decimal tva = Math.Round((v2 / v1) * 100, 0, MidpointRounding.AwayFromZero);
                                    aux1 = Math.Round((v3 / (100 + tva)) * 100, 2, MidpointRounding.AwayFromZero);
                                    aux2 = v3 - aux1;
                                }
                            }
                            catch { }
                            Total1 += v1 - aux1; // din totalul fara TVA scad reducerea !!!
                            Total2 += v2 - aux2;
                        }
                    }
                }
                // If the rounded split differs from total, the whole difference is put into Total2
                // so that Total1 + Total2 always equals total.
                if (total != Total1 + Total2)
                    Total2 = total - Total1;
                // In excise mode each total becomes the original sum minus the reduced sum. With
                // AccizeTVA "1" both parts are merged into Total1 and Total2 becomes 0.
                if (DFe.Accize == "1")
                {
                    Total1 = totalS1 - Total1;
                    Total2 = totalS2 - Total2;
                    if (DFe.AccizeTVA == "1")
                    {
                        Total1 = Total1 + Total2;
                        Total2 = 0;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Spells out 0 to 999 with a trailing space, and returns an empty string for 0. t selects
        /// the form of 2 in the units digit: 0 gives "doua" (used before sute, mii and milioane)
        /// and 1 gives "doi". For example, Sute(234,0) gives "doua sute treizecisipatru ".
        /// </summary>
        private string Sute(int zz, int t)
        {
            // For zz = 234: s = 2, z = 3 and u = 4.
            int s = zz / 100;
            int z = zz / 10 % 10;
            int u = zz % 10;

            string sir = "";

            if (s != 0)
            {
                if (s == 1) sir += "o suta ";
                else
                {
                    if (s == 2) sir += "doua ";
                    else if (s == 3) sir += "trei ";
                    else if (s == 4) sir += "patru ";
                    else if (s == 5) sir += "cinci ";
                    else if (s == 6) sir += "sase ";
                    else if (s == 7) sir += "sapte ";
                    else if (s == 8) sir += "opt ";
                    else if (s == 9) sir += "noua ";

                    sir += "sute ";
                }
            }

            // A tens digit of 1 produces the whole teen word from u, so the units block below is
            // skipped when z is 1.
            if (z != 0)
            {
                if (z == 1)
                {
                    if (u == 0) sir += "zece ";
                    else if (u == 1) sir += "unsprezece ";
                    else if (u == 2) sir += "doisprezece ";
                    else if (u == 3) sir += "treisprezece ";
                    else if (u == 4) sir += "patrusprezece ";
                    else if (u == 5) sir += "cincisprezece ";
                    else if (u == 6) sir += "sasesprezece ";
                    else if (u == 7) sir += "saptesprezece ";
                    else if (u == 8) sir += "optsprezece ";
                    else if (u == 9) sir += "nouasprezece ";
                }
                else
                {
                    // These tens words carry no trailing space because the units suffix that
                    // follows is joined directly, as in "douazeci" + "sidoi ".
                    if (z == 2) sir += "douazeci";
                    else if (z == 3) sir += "treizeci";
                    else if (z == 4) sir += "patruzeci";
                    else if (z == 5) sir += "cincizeci";
                    else if (z == 6) sir += "saizeci";
                    else if (z == 7) sir += "saptezeci";
                    else if (z == 8) sir += "optzeci";
                    else if (z == 9) sir += "nouazeci";
                }
            }

            if (u != 0)
            {
                if (z != 1)
                {
                    if (z != 0)
                    {
                        if (u == 1) sir += "siunu ";
                        else if (u == 2)
                        {
                            if (t == 0) sir += "sidoua ";
                            else sir += "sidoi ";
                        }
                        else if (u == 3) sir += "sitrei ";
                        else if (u == 4) sir += "sipatru ";
                        else if (u == 5) sir += "sicinci ";
                        else if (u == 6) sir += "sisase ";
                        else if (u == 7) sir += "sisapte ";
                        else if (u == 8) sir += "siopt ";
                        else if (u == 9) sir += "sinoua ";
                    }
                    else
                    {
                        if (u == 1) sir += "unu ";
                        else if (u == 2)
                        {
                            if (t == 0) sir += "doua ";
                            else sir += "doi ";
                        }
                        else if (u == 3) sir += "trei ";
                        else if (u == 4) sir += "patru ";
                        else if (u == 5) sir += "cinci ";
                        else if (u == 6) sir += "sase ";
                        else if (u == 7) sir += "sapte ";
                        else if (u == 8) sir += "opt ";
                        else if (u == 9) sir += "noua ";
                    }
                }
            }
            return sir;
        }
        /// <summary>
        /// Spells out a whole number by reading the millions, thousands and units groups, so the
        /// words cover 0 to 999,999,999. Text that does not parse as an int gives an empty string.
        /// </summary>
        private string Litere(string suma)
        {
            int s1 = 0;
            try
            {
                s1 = Convert.ToInt32(suma);
            }
            catch
            {
                return "";
            }

            // For 1234567: sutu1 is 567, sutu2 is 1234 % 1000 = 234, s1 becomes 1234, and sutu3 is
            // 1.
            int sutu1 = s1 % 1000;
            int sutu2 = s1 / 1000 % 1000;
            s1 /= 1000;
            int sutu3 = s1 / 1000 % 1000;
            string sir = "";

            if (sutu3 != 0)
            {
                // A group equal to exactly 1 uses the special forms "un milion", "o mie" and
                // "unu". Other groups call Sute, with t = 0 for millions and thousands and t = 1
                // for the final group.
                if (sutu3 == 1) sir += "un milion ";
                else
                    sir = sir + Sute(sutu3, 0) + " milioane ";
            }

            if (sutu2 != 0)
            {
                if (sutu2 == 1) sir += "o mie ";
                else
                    sir = sir + Sute(sutu2, 0) + " mii ";

            }

            if (sutu1 != 0)
            {
                if (sutu1 == 1) sir += "unu";
                else
                    sir += Sute(sutu1, 1);
            }

            return sir;
        }
    }
}
