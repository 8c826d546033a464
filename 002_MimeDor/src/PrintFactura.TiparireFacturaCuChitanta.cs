/*
 * Prints an invoice on A4 portrait paper through System.Drawing.Printing, picking the page-drawing
 * handler from the length of DFe.MP. Both methods build the same PrintDocument: they select the
 * printer's A4 paper entry, force portrait, and attach one PrintPage handler. PrintA4_1_1 lets the
 * user choose a printer in a PrintDialog before printing, then can show a maximized preview of the
 * same document when PrintP is "1". PrintA4_1_1Fara sends the document straight to the default
 * printer with no dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfSharp.Pdf;

using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf.Security;




using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Security.Permissions;
using TorviTor;

using System.Diagnostics.Eventing.Reader;
using System.Security.Policy;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.VisualStyles;
using static System.Net.Mime.MediaTypeNames;

using System.Data.SQLite;

using QRCoder;
using System.Timers;
using System.Web.Services;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Sql;
using System.Data.SqlTypes;


using Newtonsoft.Json.Bson;

using Newtonsoft.Json.Converters;

using Newtonsoft.Json.Schema;

using Newtonsoft.Json.Serialization;

using System.Web.UI;

using System.Net.Mail;
using System.Net.Configuration;



using ICSharpCode.SharpZipLib.Zip;

using Microsoft.Win32;
using System.Security.Principal;
using System.Web.UI.WebControls;
using System.Management;
using System.Management.Instrumentation;

using System.Security;
using System.Runtime.Remoting.Channels;


using Font = System.Drawing.Font;


namespace MimeDor
{
    public partial class PrintFactura
    {

        public void PrintA4_1_1()
        {
            PrintDocument pdoc3 = new PrintDocument();
            pdoc3.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false; //mod landscape             
            // Takes the first entry in the printer's paper list whose kind is A4. If none matches,
            // the printer's default paper size stays in place.
            for (int i = 0; i < pdoc3.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pdoc3.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pdoc3.DefaultPageSettings.PaperSize = pdoc3.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            // Portrait is set on the document's own page settings as well as on the printer
            // settings above.
            pdoc3.DefaultPageSettings.Landscape = false; //mod landscape
            PrintPreviewDialog dialog3 = new PrintPreviewDialog();
            // Exactly one page handler is attached, chosen by the length of DFe.MP. A length of 0
            // or 1 uses Pdoc3_PrintPage, and each length from 2 to 5 has its own handler, so a
            // length of 3 renders through Pdoc33_PrintPageNew.
            if (
               DFe.MP.Length == 1 || DFe.MP.Length == 0
            )
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc3_PrintPage);
            }
            else if
                (DFe.MP.Length == 2)
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc3_PrintPageNew);
            }
            else if (DFe.MP.Length == 3)
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc33_PrintPageNew);
            }
            else if (DFe.MP.Length == 4)
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc333_PrintPageNew);
            }
            else if (DFe.MP.Length == 5)
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc3333_PrintPageNew);
            }
            try
            {
                PrintDialog dlgSettings = new PrintDialog();

                dlgSettings.Document = pdoc3;
                // The document is printed only when the user confirms the dialog. The chosen
                // printer is stored in pdoc3's printer settings, so the preview below uses it too.
                if (dlgSettings.ShowDialog() == DialogResult.OK)
                {
                    // This inner catch reports a failed print without leaving the method, so the
                    // preview step still runs.
                    try
                    {
                        pdoc3.Print();
                    }
                    catch (Exception ex)
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview !", "Eroare !!!", ex.ToString()).ShowDialog();

                    }
                }


                // FindForm returns the preview dialog itself, since it is a Form, so these lines
                // set the title and maximize the preview window.
                dialog3.FindForm().Text = "Printare Factura";
                dialog3.FindForm().WindowState = FormWindowState.Maximized;

                // The preview draws its pages by running the same PrintPage handler again, whether
                // or not the print step above ran.
                dialog3.Document = pdoc3;

                // The preview appears only when PrintP is the string "1". Otherwise the unused
                // dialog is disposed.
                if (PrintP == "1")
                {
                    dialog3.ShowDialog();
                }
                else dialog3.Dispose();
            }
            catch (Exception ex)
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview !", "Eroare !!!", ex.ToString()).ShowDialog();

            }
        }


        /// <summary>
        /// Builds the same A4 portrait document as PrintA4_1_1 but prints it without asking the
        /// user anything.
        /// </summary>
        public void PrintA4_1_1Fara()
        {
            PrintDocument pdoc3 = new PrintDocument();
            pdoc3.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false; //mod landscape             
            for (int i = 0; i < pdoc3.PrinterSettings.PaperSizes.Count; i++)
            {
                if (pdoc3.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    pdoc3.DefaultPageSettings.PaperSize = pdoc3.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            pdoc3.DefaultPageSettings.Landscape = false; //mod landscape

            // Uses the same handler choice by DFe.MP length as PrintA4_1_1.
            if (
               DFe.MP.Length == 1 || DFe.MP.Length == 0
            )
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc3_PrintPage);
            }
            else if
                (DFe.MP.Length == 2)
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc3_PrintPageNew);
            }
            else if (DFe.MP.Length == 3)
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc33_PrintPageNew);
            }
            else if (DFe.MP.Length == 4)
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc333_PrintPageNew);
            }
            else if (DFe.MP.Length == 5)
            {
                pdoc3.PrintPage += new PrintPageEventHandler(Pdoc3333_PrintPageNew);
            }
            // Printing starts at once on the default printer. There is no dialog, preview or
            // try/catch here, so a printer error reaches the caller.
            pdoc3.Print();

        }
    }


}
