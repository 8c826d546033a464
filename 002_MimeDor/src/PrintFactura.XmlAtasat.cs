/*
 * Builds the XML e-invoice for the current invoice and embeds invoice XML files into a PDF.
 * FisierXMLBT concatenates one string from the seller fields in DFe, the buyer fields in DFc and
 * the rows of Lista, then returns it as UTF-8 bytes. In Lista, every row except the last two is an
 * item line, and the final row holds the invoice totals. AdaugaXML looks up the newest successful
 * upload log for IdFac and sets IndexIncarcare from it. It then embeds the stored response XML and
 * its signature into the PDF, or embeds XML from eFactura when no log row exists.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Media;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BarcodeLib;
using TorviTor;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using QRCoder;
using RKLib.ExportData;
using SignInvoice;
namespace MimeDor
{
    public partial class PrintFactura
    {
        //formatare factura electronica in format XML
        private byte[] FisierXMLBT()
        {
            // The prolog is assigned before the try block, but the catch below overwrites retf
            // with an empty string. So any failure returns empty content, not a partial document.
            string retf = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            Criptare cripta = new Criptare();
            // Any exception while building discards the XML written so far, and empty content
            // is returned instead.
            try
            {
                retf += "\n<Invoice xmlns=\"https://app.einvoice.example/embedded_invoice.xsd\">";

                retf += "\n<invoiceData>";
                // The number is padded with zeros to DFe.NrC digits after the series. For example,
                // SerieFac "AB", NumarFac "45" and NrC 5 give "AB00045". PadLeft never shortens a
                // number that is already longer.
                retf += "\n<invoiceNumber>" + SerieFac + NumarFac.PadLeft(DFe.NrC, '0') + "</invoiceNumber>";
                retf += "\n<invoiceType>SalesInvoice</invoiceType>";
                retf += "\n<currencyCode>" + DFe.Mon + "</currencyCode>";
                retf += "\n</invoiceData>";

                retf += "\n<invoiceReference/>";

                retf += "\n<invoiceHeader>";
                retf += "\n<supplierData>";
                // Free-text values such as names and address lines pass through
                // SpecialCaractereXML. Codes, registration numbers, the county and the currency
                // are inserted as they are.
                retf += "\n<supplierName>" + SpecialCaractereXML(DFe.NumeFirma.ToString()) + "</supplierName>";
                retf += "\n<supplierIDs>";
                // The tax code is upper-cased and stripped of spaces. The same value fills both
                // taxNumber and taxNumberEU.
                retf += "\n<taxNumber>" + DFe.Cod.ToUpper().Replace(" ", "") + "</taxNumber>"; // CUI vanzator
                retf += "\n<taxNumberEU>" + DFe.Cod.ToUpper().Replace(" ", "") + "</taxNumberEU>"; // CUI vanzator
                retf += "\n<registrationNumber>" + DFe.Reg + "</registrationNumber>"; // Nr inregistrare Reg al vanzatorului
                retf += "\n<internalID/>"; // lasam necompletat
                retf += "\n</supplierIDs>";
                retf += "\n<supplierAddress>"; // Adresa firmei vanzator
                retf += "\n<detailedAddress>";
                retf += "\n<country/>";
                retf += "\n<zipCode/>";
                retf += "\n<city/>"; // lasam necompletat
                retf += "\n<addressLines>";
                // Newlines in the registered address are replaced with spaces so the address fits
                // on one element line.
                retf += "\n<addressLine1>" + SpecialCaractereXML(DFe.Sediul.Replace("\n", " ")) + "</addressLine1>";
                retf += "\n<addressLine2>" + DFe.Judet + "</addressLine2>";
                retf += "\n</addressLines>"; // Sediul firmei
                retf += "\n</detailedAddress>";
                retf += "\n<simpleAddress>";
                retf += "\n<addressLine1>" + SpecialCaractereXML(DFe.Sediul.Replace("\n", " ")) + "</addressLine1>";
                // Only this simple supplier address prefixes the county with "Judet: ". The
                // detailed supplier address above writes the bare county, while both customer
                // addresses below use the prefix.
                retf += "\n<addressLine2>Judet: " + DFe.Judet + "</addressLine2>";
                retf += "\n</simpleAddress>";
                retf += "\n</supplierAddress>";
                retf += "\n<bankInformation>";
                // Banci is called with the name of the wanted field plus the account and bank
                // values. The same pair of calls fills the SWIFT code and is repeated for the
                // customer.
                retf += "\n<bankName>" + Banci("NumeBanca", DFe.Cont, DFe.Banca) + "</bankName>"; // Banca vanzatorului
                retf += "\n<SWIFTCode>" + Banci("Swift", DFe.Cont, DFe.Banca) + "</SWIFTCode>"; // SWIFT code al vanzatorului
                retf += "\n<formatCode>IBAN</formatCode>";
                // The IBAN is upper-cased with spaces and dots removed, so "ro49 aaaa.1b31"
                // becomes "RO49AAAA1B31".
                retf += "\n<bankAccount>" + DFe.Cont.ToUpper().Replace(" ", "").Replace(".", "") + "</bankAccount>"; // Cont IBAN al vanzatorului
                retf += "\n<accountCurrency>" + DFe.Mon + "</accountCurrency>";
                retf += "\n</bankInformation>";

                retf += "\n</supplierData>";

                retf += "\n<customerData>";
                retf += "\n<customerName>" + SpecialCaractereXML(DFc.NumeFirma.ToString()) + "</customerName>"; // Numele clientului
                retf += "\n<customerIDs>";
                retf += "\n<taxNumber>" + DFc.Cod.ToUpper().Replace(" ", "") + "</taxNumber>"; // CUI client
                retf += "\n<taxNumberEU>" + DFc.Cod.ToUpper().Replace(" ", "") + "</taxNumberEU>"; // CUI client
                retf += "\n<registrationNumber>" + DFc.Reg + "</registrationNumber>"; // Nr inregistrare Reg al clientului
                retf += "\n<internalID></internalID>";
                retf += "\n</customerIDs>";
                retf += "\n<customerAddress>"; // Adresa clientului
                retf += "\n<detailedAddress>";
                retf += "\n<country/>";
                retf += "\n<zipCode/>";
                retf += "\n<city/>"; // lasam necompletat
                retf += "\n<addressLines>";
                retf += "\n<addressLine1>" + SpecialCaractereXML(DFc.Sediul.Replace("\n", " ")) + "</addressLine1>";
                retf += "\n<addressLine2>Judet: " + DFc.Judet + "</addressLine2>";
                retf += "\n</addressLines>"; // Sediul clientului
                retf += "\n</detailedAddress>";
                retf += "\n<simpleAddress>";
                retf += "\n<addressLine1>" + SpecialCaractereXML(DFc.Sediul.Replace("\n", " ")) + "</addressLine1>";
                retf += "\n<addressLine2>Judet: " + DFc.Judet + "</addressLine2>";
                retf += "\n</simpleAddress>";
                retf += "\n</customerAddress>";
                retf += "\n<bankInformation>";
                retf += "\n<bankName>" + Banci("NumeBanca", DFc.Cont, DFc.Banca) + "</bankName>"; // Banca clientului
                retf += "\n<SWIFTCode>" + Banci("Swift", DFc.Cont, DFc.Banca) + "</SWIFTCode>"; // SWIFT code al clientului
                retf += "\n<formatCode>IBAN</formatCode>";
                retf += "\n<bankAccount>" + DFc.Cont.ToUpper().Replace(" ", "").Replace(".", "") + "</bankAccount>"; // Cont IBAN al clientului
                // The customer's account currency is also taken from DFe.Mon, the invoice
                // currency, not from a DFc field.
                retf += "\n<accountCurrency>" + DFe.Mon + "</accountCurrency>";
                retf += "\n</bankInformation>";
                retf += "\n</customerData>";

                retf += "\n<invoiceDetail>";
                retf += "\n<exchangeRate>1</exchangeRate>"; // Lasam campul asta intotdeauna setat la 1
                retf += "\n<paymentMethod>transfer</paymentMethod>"; // Transfer bancar
                retf += "\n<invoicePeriod/>"; // Perioada acoperita de factura, lasata necompletata
                retf += "\n<issueDate>" + DataF.ToString("yyyy-MM-dd") + "</issueDate>"; // Data emiterii facturii
                retf += "\n<taxpointDate>" + DataF.ToString("yyyy-MM-dd") + "</taxpointDate>";
                // DP is read by fixed positions: characters 0–1, 5–6 and 10–13 are reordered into
                // year-month-day. A value shaped like "dd / MM / yyyy" fits these offsets. A
                // shorter value throws inside the inner try and leaves dueDate empty.
                string Scad = ""; try { Scad = DFc.DP.Substring(10, 4) + "-" + DFc.DP.Substring(5, 2) + "-" + DFc.DP.Substring(0, 2); } catch { }
                retf += "\n<dueDate>" + Scad + "</dueDate>"; // Data scadentei
                retf += "\n<additionalData>";
                retf += "\n<dataName>capital</dataName>";
                retf += "\n<dataDescription>Capital social</dataDescription>";
                string Capital = "";
                // Only the digits before the first '.' or ',' of the capital are kept, and all
                // other characters are dropped. For example, "200 lei" gives "200" and "200,50"
                // also gives "200".
                for (int i = 0; i < DFe.Capital.ToString().Length; i++)
                {
                    if (char.IsDigit(DFe.Capital[i])) Capital += DFe.Capital[i].ToString();
                    // Setting i to the length ends the loop at the first decimal or thousands
                    // separator.
                    if (DFe.Capital[i].ToString() == "." || DFe.Capital[i].ToString() == ",") i = DFe.Capital.Length;
                }
                retf += "\n<dataValue>" + Capital + "</dataValue>";


                retf += "\n</additionalData>";
                retf += "\n</invoiceDetail>";
                retf += "\n</invoiceHeader>";

                retf += "\n<invoiceLines>"; // Pentru fiecare linie din factura se creeaza un bloc <invoiceLine>
                // The last two rows of Lista are not written as invoice lines; the final one is
                // read later as the totals row. Rows whose first column is empty are skipped here
                // and in the VAT grouping below.
                for (int i = 0; i < Lista.Count - 2; i++)
                {
                    if (((ArrayList)Lista[i])[0].ToString().Length > 0)
                    {
                        retf += "\n<invoiceLine>";
                        // Dots and spaces are removed from the row label, so "1." becomes "1".
                        retf += "\n<lineNumber>" + ((ArrayList)Lista[i])[0].ToString().Replace(".", "").Replace(" ", "") + "</lineNumber>"; // Numar linie
                        retf += "\n<itemID></itemID>"; // Lasam necompletat
                        // GetProdus builds the item name from several columns of the row,
                        // including quantity (3), net (5) and VAT (6). The result is escaped like
                        // the other free-text values.
                        retf += "\n<itemName>" + SpecialCaractereXML(GetProdus(((ArrayList)Lista[i])[0].ToString(), ((ArrayList)Lista[i])[1].ToString(), ((ArrayList)Lista[i])[7].ToString(), ((ArrayList)Lista[i])[13].ToString(),((ArrayList)Lista[i])[3].ToString(), ((ArrayList)Lista[i])[5].ToString(), ((ArrayList)Lista[i])[6].ToString())) + "</itemName>"; // Denumire produs
                        // Quantity and unit price go through Numar6zecEngleza. Discount and money
                        // amounts go through NumarEngleza, and gross amounts through
                        // SumaNumarEngleza.
                        retf += "\n<qty>" + Numar6zecEngleza(((ArrayList)Lista[i])[3].ToString()) + "</qty>"; // Cantitate vanduta 
                        retf += "\n<unitCode>" + SpecialCaractereXML(((ArrayList)Lista[i])[2].ToString()) + "</unitCode>"; // UM
                        // Column 9 is used as the unit price when it is not empty; otherwise
                        // column 4 is used.
                        if (((ArrayList)Lista[i])[9].ToString().Length > 0) retf += "\n<unitPrice>" + Numar6zecEngleza(((ArrayList)Lista[i])[9].ToString()) + "</unitPrice>"; // Pret unitar
                        else retf += "\n<unitPrice>" + Numar6zecEngleza(((ArrayList)Lista[i])[4].ToString()) + "</unitPrice>"; // Pret unitar
                        retf += "\n<vat>"; // Detalii TVA la nivel de linie
                        retf += "\n<vatName>" + SpecialCaractereXML(((ArrayList)Lista[i])[14].ToString()) + "</vatName>"; // Cota TVA a liniei
                        // The rate text from column 14 loses spaces and '%' and is rounded half
                        // away from zero to an integer. For example, "19 %" gives 19. Text that
                        // cannot be parsed leaves the percent at 0 instead of failing the invoice.
                        int ri = 0; try { ri = System.Convert.ToInt32(Math.Round(Convert.ToDecimal(((ArrayList)Lista[i])[14].ToString().Replace(" ", "").Replace("%","")), 0, MidpointRounding.AwayFromZero)); } catch { }
                        retf += "\n<vatPercent>" + ri.ToString() + "</vatPercent>"; // Nivel de TVA in procente, de ex: 0,5 sau 9 sau 20 etc
                        retf += "\n</vat>";
                        // A discountInformation block is always written. It holds the value from
                        // column 11 and the description from column 12, or empty elements when
                        // column 11 is empty.
                        if (((ArrayList)Lista[i])[11].ToString().Length > 0)
                        {
                            retf += "\n<discountInformation>";
                            retf += "\n<discountPercent />";
                            retf += "\n<discountValue>" + NumarEngleza(((ArrayList)Lista[i])[11].ToString()) + "</discountValue>";
                            retf += "\n<discountDescription>" + SpecialCaractereXML(((ArrayList)Lista[i])[12].ToString()) + "</discountDescription>";
                            retf += "\n</discountInformation>";
                        }
                        else
                        {
                            retf += "\n<discountInformation>";
                            retf += "\n<discountPercent />";
                            retf += "\n<discountValue />"; // Daca nu se completeaza, este lasata liber
                            retf += "\n<discountDescription />"; // Daca nu se completeaza, este lasata liber
                            retf += "\n</discountInformation>";
                        }
                        retf += "\n<lineAmount>";
                        retf += "\n<netAmount>" + NumarEngleza(((ArrayList)Lista[i])[5].ToString()) + "</netAmount>"; // Suma in valoare neta a liniei
                        retf += "\n<vatAmount>" + NumarEngleza(((ArrayList)Lista[i])[6].ToString()) + "</vatAmount>"; // Suma de TVA a liniei
                        // Gross is computed by SumaNumarEngleza from the VAT (column 6) and net
                        // (column 5) texts, not read from a column.
                        retf += "\n<grossAmount>" + SumaNumarEngleza(((ArrayList)Lista[i])[6].ToString(), ((ArrayList)Lista[i])[5].ToString()) + "</grossAmount>"; // Suma in valoare bruta a liniei
                        retf += "\n</lineAmount>";
                        retf += "\n</invoiceLine>";
                    }
                }
                retf += "\n</invoiceLines>";

                // These three lists run in parallel: index k holds one distinct VAT rate text, its
                // summed net amount and its summed VAT. Each new rate appends exactly one entry to
                // all three, which keeps the indexes aligned.
                ArrayList TipuriTVA = new ArrayList();
                ArrayList Totalfara = new ArrayList();
                ArrayList Totaltva = new ArrayList();
                for (int i = 0; i < Lista.Count - 2; i++)
                {
                    if (((ArrayList)Lista[i])[0].ToString().Length > 0)
                    {
                        bool Gasit = false;
                        // The VAT text is cut at its first space, so "19 RON" is summed as "19". A
                        // space at position 0 does not trigger the cut.
                        string Val = ((ArrayList)Lista[i])[6].ToString();
                        int iii = Val.IndexOf(' ');
                        if (iii > 0) Val = Val.Substring(0, iii).Replace(" ", "");
                        for (int k = 0; k < TipuriTVA.Count; k++)
                        {
                            // Rate texts are compared with '%' removed, so "19%" and "19" fall
                            // into the same bucket.
                            if (TipuriTVA[k].ToString().Replace("%", "") == ((ArrayList)Lista[i])[14].ToString().Replace("%", ""))
                            {
                                Gasit = true;
                                try
                                {
                                    // A row whose net or VAT text cannot be converted leaves that
                                    // bucket's total unchanged. The invoice is still produced.
                                    Totalfara[k] = ((decimal)Totalfara[k] + Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString()));
                                }
                                catch { }
                                try
                                {
                                    Totaltva[k] = ((decimal)Totaltva[k] + Convert.ToDecimal(Val));
                                }
                                catch { }
                            }
                        }
                        // The first row with a given rate opens its bucket. A value that cannot be
                        // converted is stored as 0, so the three lists still grow together.
                        if (!Gasit)
                        {
                            TipuriTVA.Add(((ArrayList)Lista[i])[14].ToString());
                            try
                            {
                                Totaltva.Add(Convert.ToDecimal(Val));
                            }
                            catch
                            {
                                Totaltva.Add(Convert.ToDecimal("0"));
                            }
                            try
                            {
                                Totalfara.Add(Convert.ToDecimal(((ArrayList)Lista[i])[5].ToString()));
                            }
                            catch
                            {
                                Totalfara.Add(Convert.ToDecimal("0"));
                            }
                        }
                    }
                }
                retf += "\n<invoiceSummary>";
                // One vatDetails block is written per bucket, in the order each rate first
                // appeared among the lines.
                for (int i = 0; i < TipuriTVA.Count; i++)
                {
                    retf += "\n<vatDetails>";
                    retf += "\n<vatName>" + TipuriTVA[i].ToString() + "</vatName>";

                    // The rate is rounded the same way as the per-line vatPercent, so "9 %" gives
                    // 9 and unparseable text gives 0.
                    int ri = 0; try { ri = System.Convert.ToInt32(Math.Round(Convert.ToDecimal(TipuriTVA[i].ToString().Replace(" ", "").Replace("%", "")), 0, MidpointRounding.AwayFromZero)); } catch { }
                    retf += "\n<vatRate>" + ri.ToString() + "</vatRate>";
                    retf += "\n<amountsByVat>";
                    retf += "\n<netAmount>" + NumarEngleza(Totalfara[i].ToString()) + "</netAmount>"; // Valoare neta pe cota de TVA
                    retf += "\n<vatAmount>" + NumarEngleza(Totaltva[i].ToString()) + "</vatAmount>"; // Valoare TVA pe cota de TVA
                    // Per-rate gross is recomputed from the summed net and VAT, not added up from
                    // the line gross values.
                    retf += "\n<grossAmount>" + SumaNumarEngleza(Totalfara[i].ToString(), Totaltva[i].ToString()) + "</grossAmount>"; // Valoare bruta pe cota de TVA
                    retf += "\n</amountsByVat>";
                    retf += "\n</vatDetails>";
                }

                retf += "\n<invoiceAmount>"; // Aici sunt totalurile facturii
                // Invoice totals come from the last row of Lista: net from column 5 and VAT from
                // column 6. Gross is again their sum through SumaNumarEngleza.
                retf += "\n<netAmount>" + NumarEngleza(((ArrayList)Lista[Lista.Count - 1])[5].ToString()) + "</netAmount>"; // Valoare neta a facturii
                retf += "\n<vatAmount>" + NumarEngleza(((ArrayList)Lista[Lista.Count - 1])[6].ToString()) + "</vatAmount>"; // Valoare TVA a facturii daca exista
                retf += "\n<grossAmount>" + SumaNumarEngleza(((ArrayList)Lista[Lista.Count - 1])[6].ToString(), ((ArrayList)Lista[Lista.Count - 1])[5].ToString()) + "</grossAmount>"; // Valoare bruta a facturii
                retf += "\n</invoiceAmount>";

                retf += "\n<invoiceTotal>"; // Aici este totalul facturii
                // The invoice-level discount comes from column 11 of the totals row. Its
                // description is always left empty, unlike the line-level blocks.
                if (((ArrayList)Lista[Lista.Count - 1])[11].ToString().Length > 0)
                {
                    retf += "\n<discountInformation>";
                    retf += "\n<discountPercent/>";
                    retf += "\n<discountValue>" + NumarEngleza(((ArrayList)Lista[Lista.Count - 1])[11].ToString()) + "</discountValue>";
                    retf += "\n<discountDescription/>"; // Daca nu se completeaza, este lasata liber
                    retf += "\n</discountInformation>";
                }
                else
                {
                    retf += "\n<discountInformation>";
                    retf += "\n<discountPercent/>";
                    retf += "\n<discountValue/>"; // Daca nu se completeaza, este lasata liber
                    retf += "\n<discountDescription/>"; // Daca nu se completeaza, este lasata liber
                    retf += "\n</discountInformation>";
                }


                // The payable amount is read from column 2 of the totals row, not recomputed from
                // net, VAT or discount.
                retf += "\n<payableAmount>" + NumarEngleza(((ArrayList)Lista[Lista.Count - 1])[2].ToString()) + "</payableAmount>"; // Valoare totala de plata a facturii

                retf += "\n</invoiceTotal>";

                retf += "\n</invoiceSummary>";
                retf += "\n<invoiceNotes>";
                retf += "\n</invoiceNotes>";
                retf += "\n</Invoice>";
            }
            catch { retf = ""; }
            try
            {
                return Encoding.UTF8.GetBytes(retf);
            }
            catch { return Encoding.UTF8.GetBytes(""); }
        }
        //transforma culoarea text in culoarea xcolor daca numele ei exista
        public XColor XColorFromName(string numeculoare)
        {
            // A name that is not a known color gives a Color whose ARGB value is 0, so the XColor
            // is transparent black and no error is raised.
            XColor xc = XColor.FromArgb(Color.FromName(numeculoare).ToArgb());
            return xc;
        }
        //adauga la factura PDF fisierul XML si semnatura pentru eFactura
        private void AdaugaXML(PdfDocument document)
        {
            // Without an invoice id there is nothing to look up, so nothing is embedded.
            if (IdFac == "") return;
            // A null document still runs the lookup when DFe.PrinteazaIndexIncarcare is not "0",
            // only to set IndexIncarcare. Embedding is skipped in that case.
            if (document == null && DFe.PrinteazaIndexIncarcare == "0") return;
            long idFacNumeric;
            // Only an id that parses as a long is put into the query text, in its numeric form.
            if (!long.TryParse(IdFac, out idFacNumeric)) return;
            //gaseste indexul de incarcare din baza de date din tabela loguri
            MidBase b = new MidBase(Conect);
            // Successful upload-response logs of both listed types are joined with their stored
            // response XML and ordered newest first.
            string s = "select A.IdDescarcare,B.RaspunsXML,A.IndexIncarcare from eFactura_loguri A left join eFactura_xml B on A.IdRequestXML=B.Id where A.IdFac=" + idFacNumeric.ToString() + " and A.Tip in ('Raspuns factura IndexIncarcare OAUTH 2.0','Raspuns factura IndexIncarcare') and A.Raspuns='ok' order by A.DataLog desc";
            ArrayList a = b.ExecSql(s);
            // The loop returns at the end of its first pass, so only the newest matching log is
            // used. That row also sets IndexIncarcare.
            for (int i = 0; i < a.Count; i++)
            {
                string idd = ((ArrayList)a[i])[0].ToString();
                string raspxml = ((ArrayList)a[i])[1].ToString();
                IndexIncarcare = ((ArrayList)a[i])[2].ToString();
                // When the log has no download id, "xml_eFactura" is used as the base of both
                // embedded file names.
                if (idd.Length == 0) idd = "xml_eFactura";
                // The stored response is split on blank lines. Part 1 is embedded as the invoice
                // XML and part 2 as the signature; part 0 and any later parts are ignored. A
                // failure while embedding either part is caught so that the PDF is still produced.
                string[] rr = raspxml.Split(new string[] { "\n\n" }, StringSplitOptions.None);
                for (int ii = 1; ii < rr.Length; ii++)
                {
                    if (ii == 1)
                    {
                        try
                        {
                            if (document != null)
                                document.AddEmbeddedFile(idd + ".xml", new MemoryStream(System.Text.Encoding.UTF8.GetBytes(rr[ii].ToString())));
                        }
                        catch { }
                    }
                    else if (ii == 2)
                    {
                        try
                        {
                            if (document != null)
                                document.AddEmbeddedFile("semnatura_" + idd + ".xml", new MemoryStream(System.Text.Encoding.UTF8.GetBytes(rr[ii].ToString())));
                        }
                        catch { }
                    }
                }
                return;
            }
            // This branch runs only when no log row matched, because a match returns inside the
            // loop. The invoice XML is then obtained from eFactura.GetXmlFactura.
            if (a.Count == 0)
            {
                eFactura e = new eFactura(this.Conect, this.DFe);
                string xml = e.GetXmlFactura(IdFac);
                try
                {
                    // The file name is built from series and number, so SerieFac "AB" and NumarFac
                    // "45" give "xml_eFactura_AB_45.xml". Any failure while embedding is caught
                    // and leaves the PDF without the file.
                    string fis = "xml_eFactura_" + SerieFac.ToString() + "_" + NumarFac.ToString() + ".xml";
                    document.AddEmbeddedFile(fis, new MemoryStream(Encoding.UTF8.GetBytes(xml.ToString())));
                }
                catch { }
            }
        }
    }
}
