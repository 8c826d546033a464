/*
 * Turns invoice data into a text payload and draws it as a QR code or a linear barcode, at a
 * position and size taken from CB. The two PrinteazaCodDeBareFactura overloads build the same
 * payload and differ only in the target: a PdfSharp XGraphics page, where the image first goes
 * through FromImageFunctie, or a System.Drawing Graphics surface. In PayPoint mode the payload
 * starts with a fixed 24-character numeric block, and CB.Cod is overwritten with "Code 128", so
 * that choice stays on CB for every later call. Drawing errors are swallowed and leave the area
 * blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp;
using BarcodeLib;
using Newtonsoft.Json;
using System.Data.SQLite;
using QRCoder;

namespace MimeDor {
    /// <summary>
    /// Clasa PrintFactura este responsabila de printarea facturii
    /// </summary>
    public partial class PrintFactura {
        /// <summary>
        ///Printeaza codurile de bare
        /// </summary>
        /// <param name="g">graphics-ul PDFsharp</param>

        private void PrinteazaCodDeBareFactura(XGraphics g, string suma, Int32 dep)
        {
            // Every CB coordinate and size is multiplied by this factor, 39215/10000 = 3.9215. The
            // dep offset is added after scaling, so dep itself is not scaled.
            decimal fs = Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000));
            string informatii = "";
            if (CB.PayPoint)
            {
                // The first 8 characters of the PayPoint block come from DFe.Cod: uppercased, with
                // spaces and every "RO" removed, left-padded with zeros and cut to 8. For example,
                // "RO 1234" gives "00001234".
                informatii = DFe.Cod.ToUpper().Replace(" ", "").Replace("RO", "").PadLeft(8, '0');
                if (informatii.Length > 8) informatii = informatii.Substring(0, 8);
                string e = "";
                // The next 10 characters are only the digits of DFc.Cod, kept to the first 10 and
                // left-padded with zeros. For example, "RO 987" gives "0000000987".
                for (int i = 0; i < DFc.Cod.Length; i++)
                    if (Char.IsDigit(DFc.Cod[i])) e += DFc.Cod[i];
                if (e.Length > 10) e = e.Substring(0, 10);
                // The last 6 characters come from the amount, with commas, dots, spaces and "RON"
                // stripped. For example, "123,45 RON" becomes "12345" and then "012345". This
                // reassigned suma is also what the CB.ST field appends below.
                suma = suma.Replace(",", "").Replace(".", "").Replace(" ", "").Replace("RON", "");
                if (suma.Length > 6) suma = suma.Substring(0, 6);
                informatii += e.PadLeft(10, '0') + suma.PadLeft(6, '0');
                // Code 128 replaces whatever symbology was configured, and the new value stays on
                // CB after this call.
                CB.Cod = "Code 128";
            }
            // A field is appended, after a space, only when its flag is exactly 1. The fields
            // always appear in this order.
            if (CB.SF == 1) informatii += " " + SerieFac;
            if (CB.NF == 1) informatii += " " + NumarFac;
            if (CB.Data == 1) informatii += " " + DataF.ToString("dd-MM-yyyy");
            if (CB.ST == 1) informatii += " " + suma;
            if (CB.Mon == 1) informatii += " " + DFe.Mon;
            if (CB.NC == 1) informatii += " " + DFc.NumeFirma;
            if (CB.CF == 1) informatii += " " + DFc.Cod;
            if (CB.NR == 1) informatii += " " + DFc.Reg;
            if (CB.OF == 1) informatii += " " + DFe.ObsSub;

            // In PayPoint mode every space is removed, including spaces inside appended values
            // such as DFc.NumeFirma, so the fields run together after the 24-character block.
            // Otherwise only the leading space added by the first field is dropped. The length
            // check keeps Substring from failing when no field was enabled.
            if (CB.PayPoint)
                informatii = informatii.Replace(" ", "");
            else
            {
                if (informatii.Length > 0)
                    informatii = informatii.Substring(1, informatii.Length - 1);
            }
            // The QR code uses error-correction level Q and 50 pixels per module. Only DrawImage
            // is inside the try, so an exception while generating the QR code reaches the caller.
            if (CB.Cod == "QRCode")
            {
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(informatii, QRCodeGenerator.ECCLevel.Q);
                QRCode qrCode = new QRCode(qrCodeData);
                Bitmap qrCodeImage = qrCode.GetGraphic(50);
                try
                {
                    // The rectangle values are rounded to whole numbers. For example, CX 10 gives
                    // 39.215, which rounds to 39, and CY 20 with dep 100 gives 78.43 + 100, which
                    // rounds to 178. Math.Round on a decimal rounds halves to even.
                    g.DrawImage(FromImageFunctie(qrCodeImage), new XRect(Convert.ToInt32(Math.Round((Decimal)CB.CX * fs, 0)),
                        Convert.ToInt32(Math.Round((Decimal)CB.CY * fs + (Decimal)dep, 0)),
                        Convert.ToInt32(Math.Round((Decimal)CB.LX * fs, 0)),
                        Convert.ToInt32(Math.Round((Decimal)CB.LY * fs, 0))));
                }
                catch (Exception) { }
            }
            else
            {
                // The configured name is mapped to a BarcodeLib type, and "UPC-A (Numbered)"
                // shares UPCA. Any name not listed, including "QRCode" variants spelled
                // differently or an empty string, leaves UNSPECIFIED, and then nothing is drawn.
                BarcodeLib.Barcode B = new BarcodeLib.Barcode();
                B.RawData = informatii;
                TYPE typecod = TYPE.UNSPECIFIED;
                switch (CB.Cod)
                {
                    case "UPC-A": typecod = TYPE.UPCA; break;
                    case "UPC-A (Numbered)": typecod = TYPE.UPCA; break;
                    case "UPC-E": typecod = TYPE.UPCE; break;
                    case "UPC 2 Digit Ext.": typecod = TYPE.UPC_SUPPLEMENTAL_2DIGIT; break;
                    case "UPC 5 Digit Ext.": typecod = TYPE.UPC_SUPPLEMENTAL_5DIGIT; break;
                    case "EAN-13": typecod = TYPE.EAN13; break;
                    case "JAN-13": typecod = TYPE.JAN13; break;
                    case "EAN-8": typecod = TYPE.EAN8; break;
                    case "ITF-14": typecod = TYPE.ITF14; break;
                    case "Codabar": typecod = TYPE.Codabar; break;
                    case "PostNet": typecod = TYPE.PostNet; break;
                    case "Bookland/ISBN": typecod = TYPE.BOOKLAND; break;
                    case "Code 11": typecod = TYPE.CODE11; break;
                    case "Code 39": typecod = TYPE.CODE39; break;
                    case "Code 39 Extended": typecod = TYPE.CODE39Extended; break;
                    case "Code 93": typecod = TYPE.CODE93; break;
                    case "LOGMARS": typecod = TYPE.LOGMARS; break;
                    case "MSI": typecod = TYPE.MSI_Mod10; break;
                    case "Interleaved 2 of 5": typecod = TYPE.Interleaved2of5; break;
                    case "Standard 2 of 5": typecod = TYPE.Standard2of5; break;
                    case "Code 128": typecod = TYPE.CODE128; break;
                    case "Code 128-A": typecod = TYPE.CODE128A; break;
                    case "Code 128-B": typecod = TYPE.CODE128B; break;
                    case "Code 128-C": typecod = TYPE.CODE128C; break;
                }
                try
                {
                    if (typecod != TYPE.UNSPECIFIED)
                    {
                        // IncludeLabel prints human-readable text under the bars. If Encode throws
                        // for a payload the chosen symbology rejects, or if drawing fails, the
                        // bare catch hides it and nothing appears.
                        B.IncludeLabel = true;
                        System.Drawing.Image img = B.Encode(typecod, B.RawData, System.Drawing.Color.Black, System.Drawing.Color.White);
                        // Convert.ToInt32 rounds the decimal directly, halves to even, so it gives
                        // the same whole numbers as the Math.Round calls in the QR branch.
                        g.DrawImage(FromImageFunctie(img), new XRect(Convert.ToInt32((Decimal)CB.CX * fs),
                            Convert.ToInt32((Decimal)CB.CY * fs + (Decimal)dep),
                            Convert.ToInt32((Decimal)CB.LX * fs),
                            Convert.ToInt32((Decimal)CB.LY * fs)));
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// Builds the same payload with the same layout as the XGraphics overload, but draws onto a
        /// System.Drawing Graphics. Any change to the payload or the placement has to be made in
        /// both overloads to keep their output identical.
        /// </summary>
        private void PrinteazaCodDeBareFactura(Graphics g, string suma, Int32 dep)
        {
            // This is the same 3.9215 scale factor, and dep is again added unscaled.
            decimal fs = Convert.ToDecimal(Convert.ToDecimal(39215) / Convert.ToDecimal(10000));
            string informatii = "";
            // This builds the same 24-character block (8 from DFe.Cod, 10 digits from DFc.Cod, 6
            // from the amount) and also forces CB.Cod to "Code 128".
            if (CB.PayPoint)
            {
                informatii = DFe.Cod.ToUpper().Replace(" ", "").Replace("RO", "").PadLeft(8, '0');
                if (informatii.Length > 8) informatii = informatii.Substring(0, 8);
                string e = "";
                for (int i = 0; i < DFc.Cod.Length; i++)
                    if (Char.IsDigit(DFc.Cod[i])) e += DFc.Cod[i];
                if (e.Length > 10) e = e.Substring(0, 10);
                suma = suma.Replace(",", "").Replace(".", "").Replace(" ", "").Replace("RON", "");
                if (suma.Length > 6) suma = suma.Substring(0, 6);
                informatii += e.PadLeft(10, '0') + suma.PadLeft(6, '0');
                CB.Cod = "Code 128";
            }
            // The fields, their order and the rule that a flag must equal 1 match the XGraphics
            // overload.
            if (CB.SF == 1) informatii += " " + SerieFac;
            if (CB.NF == 1) informatii += " " + NumarFac;
            if (CB.Data == 1) informatii += " " + DataF.ToString("dd-MM-yyyy");
            if (CB.ST == 1) informatii += " " + suma;
            if (CB.Mon == 1) informatii += " " + DFe.Mon;
            if (CB.NC == 1) informatii += " " + DFc.NumeFirma;
            if (CB.CF == 1) informatii += " " + DFc.Cod;
            if (CB.NR == 1) informatii += " " + DFc.Reg;
            if (CB.OF == 1) informatii += " " + DFe.ObsSub;

            // PayPoint removes all spaces. Otherwise only the leading separator is dropped,
            // guarded for an empty payload.
            if (CB.PayPoint)
                informatii = informatii.Replace(" ", "");
            else
            {
                if (informatii.Length > 0)
                    informatii = informatii.Substring(1, informatii.Length - 1);
            }
            // Level Q and 50 pixels per module, as above. Generation errors escape, while drawing
            // errors are swallowed.
            if (CB.Cod == "QRCode")
            {
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(informatii, QRCodeGenerator.ECCLevel.Q);
                QRCode qrCode = new QRCode(qrCodeData);
                Bitmap qrCodeImage = qrCode.GetGraphic(50);
                try
                {
                    // The Bitmap is drawn directly, without FromImageFunctie. The coordinates are
                    // converted with Convert.ToInt32, which rounds halves to even.
                    g.DrawImage(qrCodeImage, new System.Drawing.Rectangle(Convert.ToInt32((Decimal)CB.CX * fs), Convert.ToInt32((Decimal)CB.CY * fs + (Decimal)dep),
                        Convert.ToInt32((Decimal)CB.LX * fs),
                        Convert.ToInt32((Decimal)CB.LY * fs)));
                }
                catch (Exception) { }
            }
            else
            {
                BarcodeLib.Barcode B = new BarcodeLib.Barcode();
                B.RawData = informatii;
                TYPE typecod = TYPE.UNSPECIFIED;
                // Unknown names leave UNSPECIFIED and skip drawing.
                switch (CB.Cod)
                {
                    case "UPC-A": typecod = TYPE.UPCA; break;
                    case "UPC-A (Numbered)": typecod = TYPE.UPCA; break;
                    case "UPC-E": typecod = TYPE.UPCE; break;
                    case "UPC 2 Digit Ext.": typecod = TYPE.UPC_SUPPLEMENTAL_2DIGIT; break;
                    case "UPC 5 Digit Ext.": typecod = TYPE.UPC_SUPPLEMENTAL_5DIGIT; break;
                    case "EAN-13": typecod = TYPE.EAN13; break;
                    case "JAN-13": typecod = TYPE.JAN13; break;
                    case "EAN-8": typecod = TYPE.EAN8; break;
                    case "ITF-14": typecod = TYPE.ITF14; break;
                    case "Codabar": typecod = TYPE.Codabar; break;
                    case "PostNet": typecod = TYPE.PostNet; break;
                    case "Bookland/ISBN": typecod = TYPE.BOOKLAND; break;
                    case "Code 11": typecod = TYPE.CODE11; break;
                    case "Code 39": typecod = TYPE.CODE39; break;
                    case "Code 39 Extended": typecod = TYPE.CODE39Extended; break;
                    case "Code 93": typecod = TYPE.CODE93; break;
                    case "LOGMARS": typecod = TYPE.LOGMARS; break;
                    case "MSI": typecod = TYPE.MSI_Mod10; break;
                    case "Interleaved 2 of 5": typecod = TYPE.Interleaved2of5; break;
                    case "Standard 2 of 5": typecod = TYPE.Standard2of5; break;
                    case "Code 128": typecod = TYPE.CODE128; break;
                    case "Code 128-A": typecod = TYPE.CODE128A; break;
                    case "Code 128-B": typecod = TYPE.CODE128B; break;
                    case "Code 128-C": typecod = TYPE.CODE128C; break;
                }
                try
                {
                    if (typecod != TYPE.UNSPECIFIED)
                    {
                        // Encode failures for data the symbology rejects are swallowed by the bare
                        // catch, so the code area stays empty.
                        B.IncludeLabel = true;
                        System.Drawing.Image img = B.Encode(typecod, B.RawData, Color.Black, Color.White);
                        g.DrawImage(img, new System.Drawing.Rectangle(Convert.ToInt32((Decimal)CB.CX * fs), Convert.ToInt32((Decimal)CB.CY * fs + (Decimal)dep),
                            Convert.ToInt32((Decimal)CB.LX * fs),
                            Convert.ToInt32((Decimal)CB.LY * fs)));
                    }
                }
                catch { }
            }
        }
    }
}
