/*
 * Turns the product rows of Lista into a fiscal receipt file for a cash register and hands it over
 * through the folder DF.BFDir. EuroCash910 writes semicolon-delimited records, then polls for up
 * to about 30 seconds for a file of the same name in the PRINTED subfolder and treats that as the
 * register's answer. TOTAL writes a fixed-width file framed by KARAT and END KARAT and starts
 * FPRWIN.EXE from the same folder on it. Both read the same row columns (quantity 3, name 1, net
 * unit price 4, net value 5, VAT 6, discount 11, tax code in the last column). ScoateRotunjiri
 * repeats TOTAL's arithmetic and writes the rounding difference back into the rows. On success
 * both print methods set ObsBon to "Tiparit" on FFF, BBB and BBB2 when they exist.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using TorviTor;

namespace MimeDor
{
	public partial class TiparesteBF : Form
	{
        /// <summary>
        /// Builds a semicolon-separated receipt: "01" sale records, "07" reduction records and "02"
        /// payment records, joined with CRLF. It writes the file, then waits for confirmation. Any
        /// unreadable quantity or value, negative quantity, or a "No" to a warning dialog sets
        /// label20 to the failure text and returns before anything is written.
        /// </summary>
        private void EuroCash910(decimal vcash, decimal vcard, decimal vtichet, decimal vcec)
        {
            AfiseazaLog("");
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            // The folder must exist before any record is built, because the same folder is used
            // both to write the receipt and to look for the confirmation file.
            bool OK = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + OK.ToString());
            if (OK == false)
            {
                if (DF.BFDir=="") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }
            else
            {
                AfiseazaLog("Se creeaza fisierul");
                string Text = "";
                // A configured header text, when present, is always the first record. The `Text ==
                // ""` checks below only decide whether a CRLF separator is needed before the next
                // record.
                if (DF.BFText.Length>0) Text = EuroCashImarteText5(DF.BFText, "19.00");
                decimal TotalBon=0;

                // The last two rows of Lista are never read as products. With fewer than two rows
                // the loop does not run and only payment records are written.
                for (int i = 0; i < Lista.Items.Count - 2; i++)
                {
                    decimal Mc = 0;
                    decimal Mv = 0;
                    decimal Discount = 0;

                    try
                    {
                        // Quantity is kept to 4 decimals because the "01" record prints it with
                        // the "0.0000" format.
                        Mc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 4, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    // Zero-quantity rows are skipped silently. A negative quantity stops the whole
                    // receipt; negative amounts are only accepted through the value check further
                    // down.
                    if (Mc == 0)
                    {
                        continue;
                    }
                    if (Mc < 0)
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    decimal Pc = 0;
                    // ';' is the field separator of the record, so it is removed from the name.
                    // The name is then cut to the 25-character field width.
                    string Den = Lista.Items[i].SubItems[1].Text.Replace(";", "");
                    if (Den.Length > 25) Den = Den.Substring(0, 25);
                    decimal CotaTVA = 0;
                    try
                    {
                        try
                        {
                            // The rate is first read from column 14 with any '%' removed. If that
                            // fails or gives 0, it is derived from VAT / net * 100. Example: net
                            // 100.00 and VAT 19.00 give 19. If both fail, the rate stays 0.
                            CotaTVA = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[14].Text.Replace("%", "")), 0, MidpointRounding.AwayFromZero);
                        }
                        catch
                        {
                        }
                        if (CotaTVA == 0) CotaTVA = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[i].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }

                    try
                    {
                        // The unit price uses the configured number of decimals DF.nr_zec. The
                        // line value is rounded to cents.
                        Pc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero);
                        Mv = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    try
                    {
                        // Adding the VAT column makes Mv the gross line value. If column 6 is
                        // unreadable, Mv stays net.
                        Mv += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }

                    try
                    {
                        Discount = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { }

                    // A negative gross value is printed as a reduction record, so the user must
                    // confirm it first.
                    if (Mv < 0)
                    {
                        DialogResult dr = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.Yes)
                        {
                        }
                        else
                        {
                            AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                    }

                    // The two-digit tax code written into each record comes from GetCotaTVA on the
                    // row's last column. The same code is reused by this row's discount record.
                    string cTva = GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[i].SubItems[6].Text, Lista.Items[i].SubItems[5].Text);

                    // A negative line becomes an "07" record for the absolute value, with a fixed
                    // quantity of 1 and no "01" sale record.
                    if (Mv < 0)
                    {
                        Mv = 0 - Mv;
                        // Amounts are formatted with the current culture and then ',' is replaced
                        // by '.', so the file always uses a period. Example: 12,5 becomes "12.50",
                        // padded to "00000000012.50".
                        if (Text=="") Text = "07;.             ;" + Mv.ToString("0.00").Replace(",", ".").PadLeft(14, '0') + ";000001.0000;" + cTva.ToString().PadLeft(2, '0') + ";" + CotaTVA.ToString("0.00").Replace(",", ".").PadLeft(5, '0') + ";" + Den.PadRight(25, ' ') + ";";
                        else Text = Text + "\r\n" + "07;.             ;" + Mv.ToString("0.00").Replace(",", ".").PadLeft(14, '0') + ";000001.0000;" + cTva.ToString().PadLeft(2, '0') + ";" + CotaTVA.ToString("0.00").Replace(",", ".").PadLeft(5, '0') + ";" + Den.PadRight(25, ' ') + ";";
                        if (DF.BFProd=="DA") Text = Text + "\r\n" + EuroCashImarteText5(Lista.Items[i].SubItems[1].Text.Replace(";", ""), "19.00");
                        TotalBon = TotalBon - Mv;
                    }
                    else
                    {
                        decimal Pv = 0;
                        // Unit price choice: with quantity 1 the gross value itself is the price.
                        // For the listed rates the net unit price is grossed up. Example: price
                        // 10.00 at 19% gives 10.00 * 119 / 100 = 11.90. Rate 0 keeps the net
                        // price, and any other rate falls back to gross / quantity.
                        if (Mc == 1) { Pv =Math.Round(Mv / Mc, 2, MidpointRounding.AwayFromZero); }
                        else {
                            if (CotaTVA == 24) {
                                Pv = Math.Round(Pc * 124 / 100, 2, MidpointRounding.AwayFromZero);
                            } else if (CotaTVA == 20) { 
                                Pv = Math.Round(Pc * 120 / 100, 2, MidpointRounding.AwayFromZero);
                            }else if (CotaTVA == 19){
                                Pv = Math.Round(Pc * 119 / 100, 2, MidpointRounding.AwayFromZero);
                            }else if (CotaTVA == 9){
                                Pv = Math.Round(Pc * 109 / 100, 2, MidpointRounding.AwayFromZero);
                            }else if (CotaTVA == 0){
                                Pv = Math.Round(Pc, 2, MidpointRounding.AwayFromZero);
                            }else Pv = Math.Round(Mv / Mc, 2, MidpointRounding.AwayFromZero);
                        }
                        // Quantity field example: 2.5 formats as "2.5000" and pads to
                        // "000002.5000", the same 11-character shape as the fixed "000001.0000" in
                        // "07" records.
                        if(Text=="") Text = "01;.             ;" + Pv.ToString("0.00").Replace(",", ".").PadLeft(14, '0') + ";" + Mc.ToString("0.0000").Replace(",", ".").PadLeft(11, '0') + ";" + cTva.ToString().PadLeft(2, '0') + ";" + CotaTVA.ToString("0.00").Replace(",", ".").PadLeft(5, '0') + ";" + Den.PadRight(25, ' ') + ";";
                        else Text = Text + "\r\n" + "01;.             ;" + Pv.ToString("0.00").Replace(",", ".").PadLeft(14, '0') + ";" + Mc.ToString("0.0000").Replace(",", ".").PadLeft(11, '0') + ";" + cTva.ToString().PadLeft(2, '0') + ";" + CotaTVA.ToString("0.00").Replace(",", ".").PadLeft(5, '0') + ";" + Den.PadRight(25, ' ') + ";";
                        if (DF.BFProd == "DA") Text = Text + "\r\n" + EuroCashImarteText5(Lista.Items[i].SubItems[1].Text.Replace(";", ""), CotaTVA.ToString("0.00").Replace(",", "."));
                        // The expected register total is quantity × price plus 0.0001, rounded to
                        // cents. Example: 12.3449 becomes 12.3450 and rounds away from zero to
                        // 12.35.
                        decimal value = Math.Round( Convert.ToDecimal(Mc * Pv) + Convert.ToDecimal("1") / Convert.ToDecimal("10000"), 2, MidpointRounding.AwayFromZero);
                        TotalBon = TotalBon + value;
                        // If the recomputed line total differs from the row's gross value (for
                        // example 3 × 3.33 = 9.99 against 10.00), the user sees the difference and
                        // can stop the print.
                        if (Mv != value)
                        {
                            decimal Difbon = value - Mv;
                            DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + Difbon.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                            if (dr == DialogResult.No)
                            {
                                AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                return;
                            }
                        }
                    }
                    // A per-row discount is written as its own "07" record right after the sale,
                    // with the row's tax code and rate and a fixed label.
                    if (Discount != 0)
                    {
                        Text = Text + "\r\n" + "07;.             ;" + Discount.ToString("0.00").Replace(",", ".").PadLeft(14, '0') + ";000001.0000;" + cTva.ToString().PadLeft(2, '0') + ";" + CotaTVA.ToString("0.00").Replace(",", ".").PadLeft(5, '0') + ";" + "Discount produs          ;";
                        TotalBon = TotalBon - Discount;
                    }
                }

                // For the ITHAKI register type an extra "NR BON" text record is added after all
                // product records.
                if (DF.BFCasa == "ITHAKI") Text = Text + "\r\n" + EuroCashImarteText5("NR BON", "19.00");
                // Cheque and voucher amounts are added to cash, so the file has at most two
                // payment records: type 1 for cash and type 80 for card. A zero amount writes no
                // payment record.
                vcash = vcash + vcec + vtichet;
                if (vcash != 0) Text = Text + "\r\n" + "02;1             ;" + vcash.ToString("0.00").Replace(",", ".").PadLeft(14, '0') + ";           ;  ;     ;                         ;";
                if (vcard != 0) Text = Text + "\r\n" + "02;80            ;" + vcard.ToString("0.00").Replace(",", ".").PadLeft(14, '0') + ";           ;  ;     ;                         ;";

                AfiseazaLog("Fisierul creeat : \n\n" + Text + "\n\n");

                // The timestamped name has one-second resolution. The same name is used under
                // PRINTED\ to recognise the register's answer.
                string fn = "BN" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                // The receipt is written directly into DF.BFDir. Confirmation is expected under
                // DF.BFDir\PRINTED with the same file name.
                string fp = DF.BFDir + "\\PRINTED\\" + fn;
                try
                {
                    fn = DF.BFDir + "/" + fn;
                    StreamWriter sw = new StreamWriter(@fn);
                    sw.Write(Text);
                    sw.Close();
                }
                catch
                {
                    AfiseazaLog("Eroare la salvarea fisierului : " + fn);
                    AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }

                // Polls once per second, up to 30 times, with Thread.Sleep on the calling thread.
                // Finding the file sets ct to 0, so the following decrement ends the loop.
                int ct = 30;
                bool exit = false;
                while (ct > 0)
                {
                    AfiseazaLog("Se asteapta " + ct.ToString() + " secunde raspunsul de la casa de marcat.");
                    Thread.Sleep(1000);
                    // Only the presence of the file is checked; its contents are not read.
                    if (File.Exists(fp))
                    {
                        exit = true;
                        AfiseazaLog("Raspuns casa de marcat.");
                        ct = 0;
                    }
                    ct--;
                }

                // Only a confirmed receipt marks the linked objects as printed and closes the
                // form. A timeout leaves the form open with the failure text.
                if (exit == true)
                {
                    AfiseazaLog("S-a tiparit bonul fiscal !!!");
                    label20.Text = "Printare reusita !!!";
                    AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");
                    // Each of the three references is updated only when it is set, so any of them
                    // may be null.
                    if (FFF != null) FFF.ObsBon = "Tiparit";
                    if (BBB != null) BBB.ObsBon = "Tiparit";
                    if (BBB2 != null) BBB2.ObsBon = "Tiparit";
                    Close();

                }
                else
                {
                    AfiseazaLog("Nu s-a putut printa bonul fiscal. Verificati daca este conectata casa de marcat !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                }
            }
        }

        /// <summary>
        /// Builds a fixed-width receipt framed by "KARAT" and "END KARAT" lines and saves it as
        /// BF&lt;timestamp&gt;.txt in DF.BFDir. It then starts FPRWIN.EXE with the file path and a
        /// serial/COM argument. Success is reported as soon as the process starts; the method does
        /// not wait for the printer.
        /// </summary>
        private void TOTAL(decimal vcash, decimal vcard, decimal vtichet, decimal vcec)
        {
            AfiseazaLog("");
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool OK = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + OK.ToString());
            if (OK == false)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }
            // FPRWIN.EXE must exist in the same folder, because it is launched later with the
            // written file as its argument.
            AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "\\FPRWIN.EXE");
            OK = File.Exists(DF.BFDir + "\\FPRWIN.EXE");
            AfiseazaLog("Exe - " + OK.ToString());
            if (OK == false)
            {
                AfiseazaLog("Nu se poate tipari bonul fiscal !!! Nu se gaseste executabilul FPRWIN.EXE");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }
            else
            {
                AfiseazaLog("Se creeaza fisierul");
                // The file always starts with the "KARAT" line. Header text and the client's
                // fiscal code, when given, follow as text lines produced by TotalImarteText5.
                string Text = "KARAT";
                if (DF.BFText.Length > 0) Text = Text + "\n" + TotalImarteText5(DF.BFText.ToUpper());
                // A code of "-" is treated the same as no code.
                if (CodT.Text.Length>0 && CodT.Text!="-")
                {
                    if (Text.Length == 0) Text = TotalImarteText5("CIF CLIENT\n"+CodT.Text.Replace(";", ""));
                    else Text = Text + "\n" + TotalImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", ""));
                }
                decimal TotalBon = 0;
                string v1 = "1";
                // When any tip is set, the receipt holds only a single "Bacsis" line and the
                // product rows are not read at all. TotalBon starts from the tip amount.
                if (bacsiscard + bacsiscash > 0)
                {
                    TotalBon = bacsiscash + bacsiscard;

                    string v2 = "0";
                    // Amounts are written in cents with no separator. Example: 12.50 becomes
                    // "1250" and pads to "00001250". The digits "000001000" match the quantity
                    // field of item lines, 1.000 in thousandths.
                    Text = Text + "\n" + "*" + "Bacsis".PadRight(24, ' ') + (bacsiscard+bacsiscash).ToString("0.00").Replace(".", "").Replace(",", "").PadLeft(8, '0') + "2" + "000001" + "000" + v2 + "00";
                }
                else
                {
                // As in EuroCash910, the last two rows of Lista are never treated as products.
                for (int i = 0; i < Lista.Items.Count - 2; i++)
                {
                    decimal Mc = 0;
                    decimal Mv = 0;
                    decimal Discount = 0;

                    try
                    {
                        Discount = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { }

                    try
                    {
                        // Quantity is rounded to 3 decimals here, matching the thousandths sent
                        // to the register.
                        Mc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    if (Mc == 0)
                    {
                        continue;
                    }
                    if (Mc < 0)
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    try
                    {
                        // Mv is the net value plus VAT, rounded to cents. A missing VAT column
                        // leaves it net.
                        Mv = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    try
                    {
                        Mv += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }

                    if (Mv < 0)
                    {
                        DialogResult dr = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.Yes)
                        {
                        }
                        else
                        {
                            AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                    }

                    // A negative line is sent as a "-" correction in cents. v1 is the tax group of
                    // the most recent positive item line, or "1" if none has been written yet.
                    if (Mv < 0)
                    {
                        Mv = Math.Round(Mv, 2, MidpointRounding.AwayFromZero);
                        int tmp1 = 0;
                        try
                        {
                            // Convert.ToInt32 overflowing for an extreme value is caught and stops
                            // the receipt.
                            tmp1 = Convert.ToInt32(-Mv * 100);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                        // This correction line has no text of its own; the product name is added
                        // after it only when DF.BFProd is "DA".
                        Text = Text + "\n" + "-" + tmp1.ToString().PadLeft(8, '0') + "2" + v1;
                        if (DF.BFProd == "DA") Text = Text + TotalImarteText5(Lista.Items[i].SubItems[1].Text.ToUpper());
                        TotalBon = TotalBon + Mv;
                    }
                    else
                    {
                        // The unit price is gross value / quantity rounded to cents and sent as
                        // whole cents. Example: 10.00 / 3 gives 3.33, sent as 333.
                        decimal Pv = Math.Round(Mv / Mc, 2, MidpointRounding.AwayFromZero);
                        int tmp1 = 0;
                        try
                        {
                            tmp1 = Convert.ToInt32(Pv * 100);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }

                        Mc = Math.Round(Mc, 3, MidpointRounding.AwayFromZero);
                        // Quantity is sent in thousandths. Example: 2.5 gives 2500, padded to 9
                        // digits as "000002500".
                        int Mc1 = Convert.ToInt32(Mc * 1000);

                        // '-' is removed as well as ';', and the name is cut to 24 characters, the
                        // width of the item name field.
                        string Den = Lista.Items[i].SubItems[1].Text.ToUpper().Replace(";", "").Replace("-", "");
                        if (Den.Length > 24) Den = Den.Substring(0, 24);

                        string vCota = GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[i].SubItems[6].Text, Lista.Items[i].SubItems[5].Text);

                        decimal CotaTVA = 0;
                        try
                        {
                            CotaTVA = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[i].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                        }
                        catch
                        {
                        }

                        // Remembering this row's tax group makes this row's discount line, and any
                        // later negative line, use the same group.
                        v1 = vCota;

                        // The department digit comes from GetDepartament on the product name, with
                        // "0" as the default.
                        string v2 = "0";
                        // #### MOD DEPARTAMENT
                        v2 = GetDepartament(Lista.Items[i].SubItems[1].Text.ToString(), "0");

                        // Item line layout: "*", 24-character name, 8-digit price in cents, "2",
                        // 9-digit quantity in thousandths, tax group, department, "0".
                        Text = Text + "\n" + "*" + Den.PadRight(24, ' ') + tmp1.ToString().PadLeft(8, '0') + "2" + Mc1.ToString().PadLeft(9, '0') + vCota + v2 + "0";
                        if (DF.BFProd == "DA") Text = Text + TotalImarteText5(Lista.Items[i].SubItems[1].Text.ToUpper().Replace(";", ""));

                        // The total the register will compute is thousandths × cents / 100000.
                        // Example: 3000 × 333 / 100000 = 9.99 against a row value of 10.00.
                        decimal value = Math.Round(Convert.ToDecimal(Mc1) * tmp1 / 100000, 2, MidpointRounding.AwayFromZero);
                        TotalBon = TotalBon + value;
                        // A mismatch shows the difference (value − Mv, here −0.01), and the user
                        // can stop the print.
                        if (Mv != value)
                        {
                            decimal Difbon = value - Mv;
                            DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + Difbon.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                            if (dr == DialogResult.No)
                            {
                                AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                return;
                            }
                        }
                    }
                    // A row discount becomes a "-" line in cents under the current v1 tax group.
                    // It is subtracted from TotalBon.
                    if (Discount != 0)
                    {
                        Discount = Math.Round(Discount, 2, MidpointRounding.AwayFromZero);
                        int tmp2 = 0;
                        try
                        {
                            tmp2 = Convert.ToInt32(Discount * 100);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                        Text = Text + "\n" + "-" + tmp2.ToString().PadLeft(8, '0') + "2" + v1;
                        TotalBon -= Discount;
                    }
                }
                }

                // Each non-card/ticket/cheque payment gets its own RQ line. ci counts only the
                // lines actually written, so the first non-zero payment is always RQ1. Example:
                // card 50.00 and cheque 20.00 give "RQ1CARD      000050002" and "RQ2CEC
                // 000020002".
                int ci=1;
                if (vcard != 0)
                {
                    Text = Text + "\n" + "RQ" + ci.ToString() + "CARD      " + vcard.ToString("0.00").Replace(",", "").Replace(".","").PadLeft(8, '0') + "2";
                    ci++;
                }
                if (vtichet != 0)
                {
                    Text = Text + "\n" + "RQ" + ci.ToString() + "TICHET    " + vtichet.ToString("0.00").Replace(",", "").Replace(".", "").PadLeft(8, '0') + "2";
                    ci++;
                }
                if (vcec != 0)
                {
                    Text = Text + "\n" + "RQ" + ci.ToString() + "CEC       " + vcec.ToString("0.00").Replace(",", "").Replace(".", "").PadLeft(8, '0') + "2";
                    ci++;
                }
                // The closing cash line is a fixed text; no parameter feeds it.
                Text = Text + "\nT0000010000 CASH ";
                
                Text = Text + "\nEND" + " KARAT";

                AfiseazaLog("Fisierul creeat : \n\n" + Text + "\n\n");

                string fn = "";
                try
                {
                    // The file name has one-second resolution and is written with a "/" separator
                    // into DF.BFDir.
                    fn = DF.BFDir + "/BF" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                    StreamWriter sw = new StreamWriter(@fn);
                    sw.Write(Text);
                    sw.Close();
                }
                catch
                {
                    AfiseazaLog("Eroare la salvarea fisierului : " + fn);
                    AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }

                string param = "";
                // The first line of file_arg.txt, when readable, supplies the whole serial/COM
                // argument string for FPRWIN.EXE.
                string pf = DF.BFDir + "/file_arg.txt";
                try
                {
                    StreamReader sr = new StreamReader(@pf);
                    param = " " + sr.ReadLine();
                    sr.Close();
                }
                catch
                {
                    param = "";
                    AfiseazaLog("Nu se gaseste fisierul cu serialul driverului si com-ul : " + pf + " se vor lua configurarile setate !!!");
                }
                if (param=="")
                {
                    // Fallback argument when the file cannot be read: serial DF.BFFprWinSerie or
                    // "0", then the COM port number. Example: "COM3" gives "3"; with no port set,
                    // "1" is used.
                    if (DF.BFFprWinSerie.Length>0)  param = " " + DF.BFFprWinSerie.ToString(); else  param = " 0";
                    if (DF.BFFprWinCom.Length>0) param = param + " " + DF.BFFprWinCom.Replace("COM",""); else param = param + " 1";
                }



                // The working directory is saved here and restored after the process starts, so
                // the form keeps its own directory whatever happens in between.
                string st2 = System.IO.Directory.GetCurrentDirectory();
                if (File.Exists(DF.BFDir + "\\FPRWIN.EXE"))
                {
                    AfiseazaLog(DF.BFDir + "\\FPRWIN.EXE " + fn + param);
                    System.Diagnostics.Process proc1 = new System.Diagnostics.Process();
                    proc1.StartInfo.FileName = DF.BFDir + "\\FPRWIN.EXE";
                    // The file path is quoted so folders with spaces stay one argument.
                    // Process.Start returns without waiting for FPRWIN.EXE to finish.
                    proc1.StartInfo.Arguments = "\"" + fn + "\"" + param;
                    proc1.Start();
                }

                System.IO.Directory.SetCurrentDirectory(st2);
                AfiseazaLog("S-a pornit tiparirea bonului fiscal !!!");
                // Success is reported once the process is started; the outcome of the print itself
                // is not checked here.
                label20.Text = "Printare reusita !!!";
                AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");
                if (FFF != null) FFF.ObsBon = "Tiparit";
                if (BBB != null) BBB.ObsBon = "Tiparit";
                if (BBB2 != null) BBB2.ObsBon = "Tiparit";
                // The form closes after printing only while button3 is hidden.
                if (!button3.Visible) Close();
            }
        }


        /// <summary>
        /// Repeats TOTAL's cents-and-thousandths arithmetic for each row. Where the register total
        /// would differ from the row's gross value, it raises the VAT column (6) by the difference
        /// and adds the same amount to the discount column (11). The row's gross total then equals
        /// what the register computes, and the added discount cancels it out.
        /// </summary>
        private void ScoateRotunjiri()
        {
            decimal TotalBon = 0;
            // The last two rows are excluded, matching the print loops.
            for (int i = 0; i < Lista.Items.Count - 2; i++)
            {
                decimal Mc = 0;
                decimal Mv = 0;
                decimal Discount = 0;
                
                try
                {
                    Mc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);
                }
                catch 
                {
                    // Unlike the print methods, an unreadable or zero quantity returns here. Every
                    // later row is then left unadjusted.
                    return;
                }
                if (Mc == 0)
                {
                    return;
                }
                // A negative quantity is made positive so the unit price arithmetic below still
                // applies.
                if (Mc < 0)
                {
                    Mc = 0 - Mc;
                }
                decimal Pc = 0;
                try
                {
                    Pc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero);
                    Mv = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    return;
                }
                
                try
                {
                    Mv += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                }
                
                try
                {
                    Discount = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch { }
                
                // Rows with a negative gross value are left unchanged.
                if (Mv < 0)
                {
                } else
                {
                    decimal CotaTVA = 0;
                    try
                    {
                        CotaTVA = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[i].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }
                    // Same rounding as TOTAL: price to cents, sent as whole cents, and quantity
                    // sent in thousandths.
                    decimal Pv = Math.Round(Mv / Mc, 2, MidpointRounding.AwayFromZero);
                    int tmp1 = 0;
                    try
                    {
                        tmp1 = Convert.ToInt32(Pv * 100);
                    }
                    catch
                    {
                        return;
                    }

                    int mc1 = Convert.ToInt32(Mc * 1000);

                    // Same register total as in TOTAL, computed as (cents / 100000) × thousandths
                    // and rounded to cents.
                    decimal value = Math.Round((Convert.ToDecimal(tmp1) / 100000) * Convert.ToDecimal(mc1), 2, MidpointRounding.AwayFromZero);

                    TotalBon = TotalBon + value;

                    if (Mv != value)
                    {
                        // If rounding pushed the price down, it is raised by one cent so the
                        // register total is not below the row value. Example: 10.00 / 3 gives 3.33
                        // < 3.3333, so the price becomes 3.34 and the total 3000 × 334 / 100000 =
                        // 10.02.
                        if (Pv - Mv / Mc < 0)
                        {
                            Pv = Pv + Convert.ToDecimal("1") / Convert.ToDecimal("100");
                            tmp1 = Convert.ToInt32(Pv * 100);
                            value = Math.Round((Convert.ToDecimal(tmp1) / 100000) * Convert.ToDecimal(mc1), 2, MidpointRounding.AwayFromZero);
                        }

                        decimal Difbon = value - Mv;

                        // The discount column becomes old discount + difference. With the example
                        // above, 0.02 is added, so a later TOTAL run prints 10.02 and a 0.02
                        // discount line.
                        Lista.Items[i].SubItems[11].Text = (Difbon + Discount).ToString();

                        try
                        {
                            // The VAT column grows by the same difference, so net + VAT equals the
                            // recomputed total. If column 6 is unreadable, only the discount
                            // column has been changed.
                            Lista.Items[i].SubItems[6].Text = (Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) + Difbon).ToString();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the register's cash drawer. Close and button1 stay disabled while the call runs
        /// and are re-enabled afterwards, whatever the outcome.
        /// </summary>
        private void TiparesteSertar()
        {
            label20.Show();
            ButClose.Enabled = false;
            button1.Enabled = false;

            // All supported DATECS names go to the same DatecsSertar call. Any other value of
            // DF.BFCasa only logs that the register is not configured and shows the failure text.
            if (DF.BFCasa == "DATECS" || DF.BFCasa == "DATECS (toate modelele)" || DF.BFCasa == "DATECS (discount)")
            {
                DatecsSertar();
            }
            else if (DF.BFCasa == "DATECS MP-55B")
            {
                DatecsSertar();
            }
            else if (DF.BFCasa == "DATECS MP-55 1")
            {
                DatecsSertar();
            }
            else if (DF.BFCasa == "DATECS MP-5000")
            {
                DatecsSertar();
            }
            else
            {
                AfiseazaLog("");
                AfiseazaLog("Nu este configurata corect casa de marcat !!!");
                // Nu este configurata casa de marcat
                label20.Text = "PRINTARE NEREUSITA !!!";
            }
            // Re-enabling runs after every branch, including the unconfigured one.
            ButClose.Enabled = true;
            button1.Enabled=true;
        }

	}
}
