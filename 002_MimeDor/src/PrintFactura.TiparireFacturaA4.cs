/*
 * Prints an invoice on portrait A4 paper. Each method builds a PrintDocument, takes the first
 * printer paper size whose kind is A4, and attaches one page handler chosen by the length of
 * DFe.MP. PrintA4_1_0 lets the user pick a printer, can then show a maximized preview, and reports
 * errors in a MessageBoxF dialog. PrintA4_1_0Fara sends the job straight to the default printer
 * with no dialog and no error handling.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Management;
using System.Net.Mail;
using Microsoft.Win32;
using System.Windows.Forms.VisualStyles;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using RKLib.ExportData;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using MimeDor;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace MimeDor
{
    public partial class PrintFactura
    {
        public void PrintA4_1_0()
        {
            // index and pagina are instance fields, so they would keep values from an earlier job
            // unless cleared here.
            index = 0;
            pagina = 0;
            PrintDocument pdoc2 = new PrintDocument();
            pdoc2.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            // Kind.ToString() yields the PaperKind name, so only sizes of kind A4 match. The loop
            // stops at the first match. If none matches, the printer's default paper stays.
            for (int i = 0; i < pdoc2.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pdoc2.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pdoc2.DefaultPageSettings.PaperSize = pdoc2.PrinterSettings.PaperSizes[i];
                    break;
                }
            }

            // This sets Landscape on the document's own page settings. The earlier line set it on
            // the printer settings' default page settings.
            pdoc2.DefaultPageSettings.Landscape = false;
            PrintPreviewDialog pr = new PrintPreviewDialog();
            // The handler is picked by array length. For example, three entries attach
            // Pdoc22_PrintPageNew, and zero or one attach Pdoc2_PrintPage. Lengths above five
            // attach no handler.
            if (DFe.MP.Length == 2)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc2_PrintPageNew);
            else if (DFe.MP.Length == 3)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc22_PrintPageNew);
            else if (DFe.MP.Length == 1 || DFe.MP.Length==0)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc2_PrintPage);
            else if(DFe.MP.Length==4)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc222_PrintPageNew);
            else if (DFe.MP.Length == 5)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc2222_PrintPageNew);

            try
            {
                System.Windows.Forms.PrintDialog pd = new System.Windows.Forms.PrintDialog();
                pd.Document = pdoc2;
                // Assigning Document before showing the dialog applies the chosen printer to
                // pdoc2. Printing runs only when the user confirms with OK.
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    // A print failure is reported here, and the method still goes on to the
                    // preview step.
                    try
                    {
                        pdoc2.Print();
                    }
                    catch (Exception er)
                    {
                        new MessageBoxF(
                                3,
                                "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview !",
                                "Eroare !!!",
                                er.ToString()
                                ).ShowDialog();
                    }
                }
                // The preview reuses the same document and handlers, so the pages are rendered
                // again.
                pr.FindForm().Text = "Printare Factura";
                pr.FindForm().WindowState = System.Windows.Forms.FormWindowState.Maximized;
                pr.Document = pdoc2;
                // Only when PrintP is "1" is the preview shown. Otherwise the dialog is disposed
                // unseen.
                if (PrintP == "1")
                    pr.ShowDialog();
                else
                    pr.Dispose();

            }
            catch (Exception er)
            {
                // Catches failures from the print dialog or the preview.
                new MessageBoxF(
                        3,
                        "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview !",
                        "Eroare !!!",
                        er.ToString()
                        ).ShowDialog();
            }
        }
        public void PrintA4_1_0Fara()
        {
            index = 0;
            pagina = 0;
            PrintDocument pdoc2 = new PrintDocument();

            pdoc2.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (int i = 0; i < pdoc2.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pdoc2.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pdoc2.DefaultPageSettings.PaperSize = pdoc2.PrinterSettings.PaperSizes[i];
                    break;
                }
            }

            pdoc2.DefaultPageSettings.Landscape = false;

            // Uses the same length-to-handler mapping as PrintA4_1_0.
            if (DFe.MP.Length == 2)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc2_PrintPageNew);
            else if (DFe.MP.Length == 3)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc22_PrintPageNew);
            else if (DFe.MP.Length == 1 || DFe.MP.Length==0)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc2_PrintPage);
            else if (DFe.MP.Length == 4)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc222_PrintPageNew);
            else if (DFe.MP.Length == 5)
                pdoc2.PrintPage += new PrintPageEventHandler(Pdoc2222_PrintPageNew);
            // No dialog or catch wraps this call, so exceptions from printing reach the caller.
            pdoc2.Print();
        }
    }
}
