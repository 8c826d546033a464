/*
 * Prints invoices and receipts on A4 paper or on a thermal roll through System.Drawing.Printing.
 * Each public method builds a portrait PrintDocument and attaches one of the class's PrintPage
 * handlers, which does the drawing. The methods ending in Fara print straight to the default
 * printer. The others show a PrintDialog, print only on OK, and then open a PrintPreviewDialog
 * when PrintP is "1". The roll methods keep the document in the shared PrintDoc field and reset
 * the shared index field to 0 first, while the A4 methods use a local document and select the
 * printer's A4 paper entry.
 */
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using QRCoder;
using System;
using System.Data.SQLite;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace MimeDor
{
    public partial class PrintFactura
    {

        /// <summary>
        /// Prints A4 pages drawn by Pdoc1_PrintPage through the printer dialog, then decrements
        /// TiparireEx2 and, when PrintP is "1", opens a maximized preview of the same document.
        /// </summary>
        public void PrintA4_2_0()
        {
            int i;
            PrintDocument pd = new PrintDocument();
            // This only changes the printer settings' own default page. The later
            // pd.DefaultPageSettings.Landscape assignment sets orientation on the document's page
            // settings, which Print uses.
            pd.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            // Takes the first paper entry whose Kind name is "A4" and stops; for example, with
            // Letter, A4 and A5 listed, index 1 is chosen. If none matches, the printer's default
            // paper size stays in place.
            for (i = 0; i < pd.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pd.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pd.DefaultPageSettings.PaperSize = pd.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            pd.DefaultPageSettings.Landscape = false;
            try
            {
                PrintPreviewDialog ppd1 = new PrintPreviewDialog();
                // The handler is attached before either dialog, so the printed pages and the later
                // preview both come from Pdoc1_PrintPage.
                pd.PrintPage += new PrintPageEventHandler(Pdoc1_PrintPage);
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = pd;
                // Printing runs only when the user confirms; Cancel skips it, but the method still
                // goes on to the preview step below.
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        pd.Print();
                    }
                    catch
                    {
                        // A failure inside Print is reported here and does not stop the method, so
                        // the preview can still be offered after a failed print.
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }
                // The preview dialog is itself a Form, so FindForm returns the dialog and these
                // lines set its own title and maximized state.
                ppd1.FindForm().Text = "Printare Factura";
                ppd1.FindForm().WindowState = FormWindowState.Maximized;
                ppd1.Document = pd;
                // Decremented exactly once per call, whether the dialog was confirmed or cancelled
                // and whether printing failed, and always before the preview opens.
                TiparireEx2--;
                // Only the exact string "1" shows the preview, and any other value disposes the
                // dialog unshown. Showing it renders the document again through the same PrintPage
                // handler.
                if (PrintP == "1") ppd1.ShowDialog();
                else ppd1.Dispose();
            }
            catch (Exception)
            {
                // This catch covers failures outside the inner Print call, such as creating or
                // showing the dialogs, and shows the same message.
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
            }
        }

        /// <summary>
        /// Prints on the thermal roll with RolaPrintPage through the printer dialog and optional
        /// preview; no paper size is selected, so the printer's default paper is used.
        /// </summary>
        public void PrintRolaTermica()
        {
            // Resets the shared index field before a new document is built, so this print starts
            // at 0 rather than at a value left by an earlier call.
            index = 0;
            // PrintDoc is a class field and is replaced with a fresh document on each call, so
            // only one handler is attached to it.
            PrintDoc = new System.Drawing.Printing.PrintDocument();
            PrintDoc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            PrintDoc.DefaultPageSettings.Landscape = false;
            try
            {
                PrintPreviewDialog ppd1 = new PrintPreviewDialog();
                PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(RolaPrintPage);
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = PrintDoc;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Print fires RolaPrintPage for each page until the handler reports no
                        // more pages.
                        PrintDoc.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }
                ppd1.FindForm().Text = "Printare Factura";
                ppd1.FindForm().WindowState = FormWindowState.Maximized;
                ppd1.Document = PrintDoc;
                if (PrintP == "1") ppd1.ShowDialog();
                else ppd1.Dispose();
            }
            catch (Exception ex)
            {
                // Unlike the A4 methods, this catch passes the full exception text to MessageBoxF
                // as a fourth argument.
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "", "Eroare : \n" + ex.ToString()).ShowDialog();
            }
        }

        /// <summary>
        /// Same flow as PrintRolaTermica, but the pages are drawn by RolaPrintPageNC.
        /// </summary>
        public void PrintRolaTermicaNC()
        {
            index = 0;
            PrintDoc = new System.Drawing.Printing.PrintDocument();
            PrintDoc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            PrintDoc.DefaultPageSettings.Landscape = false;
            try
            {
                PrintPreviewDialog ppd1 = new PrintPreviewDialog();
                PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(RolaPrintPageNC);
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = PrintDoc;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        PrintDoc.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }
                ppd1.FindForm().Text = "Printare Factura";
                ppd1.FindForm().WindowState = FormWindowState.Maximized;
                ppd1.Document = PrintDoc;
                if (PrintP == "1") ppd1.ShowDialog();
                else ppd1.Dispose();
            }
            catch (Exception ex)
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "", "Eroare : \n" + ex.ToString()).ShowDialog();
            }
        }

        /// <summary>
        /// Same roll flow, drawn by RolaCHPrintPage, with the preview titled "Printare Chitanta"
        /// instead of "Printare Factura".
        /// </summary>
        public void PrintCHRolaTermica()
        {
            index = 0;
            PrintDoc = new System.Drawing.Printing.PrintDocument();
            PrintDoc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            PrintDoc.DefaultPageSettings.Landscape = false;
            try
            {
                PrintPreviewDialog ppd1 = new PrintPreviewDialog();
                PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(RolaCHPrintPage);
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = PrintDoc;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        PrintDoc.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }
                ppd1.FindForm().Text = "Printare Chitanta";
                ppd1.FindForm().WindowState = FormWindowState.Maximized;
                ppd1.Document = PrintDoc;
                if (PrintP == "1") ppd1.ShowDialog();
                else ppd1.Dispose();
            }
            catch (Exception ex)
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "", "Eroare : \n" + ex.ToString()).ShowDialog();
            }
        }

        /// <summary>
        /// Prints RolaCHPrintPage straight to the default printer with no dialog, no preview and no
        /// catch, so any exception from Print reaches the caller.
        /// </summary>
        public void PrintCHRolaTermicaFara()
        {
            index = 0;
            PrintDoc = new System.Drawing.Printing.PrintDocument();
            PrintDoc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            PrintDoc.DefaultPageSettings.Landscape = false;
            PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(RolaCHPrintPage);
            PrintDoc.Print();
        }

        /// <summary>
        /// Direct roll print with RolaPrintPage; it skips the dialogs and has no error handling,
        /// like PrintCHRolaTermicaFara.
        /// </summary>
        public void PrintRolaTermicaFara()
        {
            index = 0;
            PrintDoc = new System.Drawing.Printing.PrintDocument();
            PrintDoc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            PrintDoc.DefaultPageSettings.Landscape = false;
            PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(RolaPrintPage);
            PrintDoc.Print();
        }

        /// <summary>
        /// Direct roll print with RolaPrintPageNC, with no dialogs and no catch.
        /// </summary>
        public void PrintRolaTermicaNCFara()
        {
            index = 0;
            PrintDoc = new System.Drawing.Printing.PrintDocument();
            PrintDoc.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            PrintDoc.DefaultPageSettings.Landscape = false;
            PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(RolaPrintPageNC);
            PrintDoc.Print();
        }

        /// <summary>
        /// Chitante pe A4 (fara factura), cu dialogul imprimantei si previzualizare; suma 0 da
        /// chitante necompletate.
        /// </summary>
        public void PrintA4_0_2()
        {
            PrintDocument pd = new PrintDocument();
            // Same A4 search as the other A4 methods; if the printer lists no A4 entry, its
            // default paper is kept.
            for (int i = 0; i < pd.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pd.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pd.DefaultPageSettings.PaperSize = pd.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            pd.DefaultPageSettings.Landscape = false;
            // The handler depends on DFe.MP: a length of exactly 2 selects Pdoc4_PrintPageNew, and
            // any other length selects Pdoc4_PrintPage. This line runs before the try, so DFe.MP
            // must be non-null here, or the exception reaches the caller.
            if (DFe.MP.Length == 2) pd.PrintPage += new PrintPageEventHandler(Pdoc4_PrintPageNew);
            else pd.PrintPage += new PrintPageEventHandler(Pdoc4_PrintPage);
            try
            {
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = pd;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        pd.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }
                // The preview is created only after the print step, and it still runs if the
                // dialog was cancelled or printing failed.
                PrintPreviewDialog pp = new PrintPreviewDialog();
                pp.FindForm().Text = "Printare Chitanta";
                pp.FindForm().WindowState = FormWindowState.Maximized;
                pp.Document = pd;
                if (PrintP == "1") pp.ShowDialog();
                else pp.Dispose();
            }
            catch
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
            }
        }

        /// <summary>
        /// Prints A4 pages drawn by Print3_PrintPage through the printer dialog, then shows the
        /// preview titled "Printare Factura" when PrintP is "1". Unlike the Fara variant, it does
        /// not check DFe.MP.
        /// </summary>
        public void PrintA4_3_0()
        {
            int i;
            PrintDocument pd = new PrintDocument();
            pd.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            PrintPreviewDialog pp;
            for (i = 0; i < pd.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pd.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pd.DefaultPageSettings.PaperSize = pd.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            pd.DefaultPageSettings.Landscape = false;
            // The preview is constructed before the try block, so a failure here is not caught by
            // this method.
            pp = new PrintPreviewDialog();
            pd.PrintPage += new PrintPageEventHandler(Print3_PrintPage);
            try
            {
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = pd;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        pd.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }
                pp.FindForm().Text = "Printare Factura";
                pp.FindForm().WindowState = FormWindowState.Maximized;
                pp.Document = pd;
                if (PrintP == "1") pp.ShowDialog();
                else pp.Dispose();
            }
            catch
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
            }
        }


        /// <summary>
        /// Prints A4 to the default printer with no dialog or preview. A DFe.MP length of 2 selects
        /// Pdoc2_PrintPageNew, and any other length selects Print3_PrintPage.
        /// </summary>
        public void PrintA4_3_0Fara()
        {
            int i;
            PrintDocument pd = new PrintDocument();
            pd.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (i = 0; i < pd.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pd.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pd.DefaultPageSettings.PaperSize = pd.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            pd.DefaultPageSettings.Landscape = false;
            if (DFe.MP.Length == 2) pd.PrintPage += new PrintPageEventHandler(Pdoc2_PrintPageNew);
            else pd.PrintPage += new PrintPageEventHandler(Print3_PrintPage);
            // This call has no catch, so printer errors reach the caller.
            pd.Print();
        }

        /// <summary>
        /// Direct A4 print with no dialog or preview. A DFe.MP length of 2 selects
        /// Pdoc2_PrintPageNew, and any other length selects Pdoc1_PrintPage, which is the handler
        /// PrintA4_2_0 always uses.
        /// </summary>
        public void PrintA4_2_0Fara()
        {
            int i;
            PrintDocument pd = new PrintDocument();
            pd.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (i = 0; i < pd.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pd.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pd.DefaultPageSettings.PaperSize = pd.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            pd.DefaultPageSettings.Landscape = false;
            if (DFe.MP.Length == 2) pd.PrintPage += new PrintPageEventHandler(Pdoc2_PrintPageNew);
            else pd.PrintPage += new PrintPageEventHandler(Pdoc1_PrintPage);
            // Unlike PrintA4_2_0, this path leaves TiparireEx2 unchanged, and any exception from
            // Print reaches the caller.
            pd.Print();
        }

    }
}
