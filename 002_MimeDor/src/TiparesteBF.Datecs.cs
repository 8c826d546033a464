/*
 * Builds a fiscal-receipt command script for a cash register from the invoice rows in Lista,
 * writes it to a file in DF.BFDir and waits for the register's answer. Datecs checks the folder
 * and the printer executable, then appends lines in order: header text, client CIF, a "Bacsis"
 * line or the item lines with their percent adjustments and rounding-correction lines, and the
 * payment lines. The local running total valoare is shared by every step: percent amounts, payment
 * amounts and the non-negative check all depend on it. B55 selects the dialect, with 10 using
 * DAISY files and 3 using prices without a decimal point. The result is reported through label20,
 * AfiseazaLog and AdaugaLog.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;


namespace MimeDor
{
    public partial class TiparesteBF : Form
    {
        /// <summary>
        /// B55 selects the register dialect, and the five decimals are payment amounts per method.
        /// Every abort path returns before any file is written, except failures that come after the
        /// write.
        /// </summary>
        private void Datecs(int B55, decimal vcash, decimal vcard, decimal vtichet, decimal vcec, decimal valtap)
        {
            AfiseazaLog("");
            // Directory.Exists returns false for an empty path, so an unconfigured DF.BFDir ends
            // here with the extra warning.
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool exist = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + exist.ToString());
            if (exist == false)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }
            bool DatPrintExist = true;
            // For B55 10 only DPrint.exe is checked, and nothing is started for it later. For
            // other models DatPrint.exe is preferred and FPrint.exe is the fallback.
            if (B55 == 10)
            {
                AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "\\DPrint.exe");
                exist = File.Exists(DF.BFDir + "\\DPrint.exe");
                AfiseazaLog("Exe - " + exist.ToString());
            }
            else
            {
                AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "\\DatPrint.exe");
                exist = File.Exists(DF.BFDir + "\\DatPrint.exe");
                AfiseazaLog("Exe - " + exist.ToString());
                if (exist == false)
                {
                    // DatPrintExist is the only result carried forward. The launch step rechecks
                    // both executables on disk.
                    DatPrintExist = false;
                    AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "\\FPrint.exe");
                    exist = File.Exists(DF.BFDir + "\\FPrint.exe");
                    AfiseazaLog("Exe - " + exist.ToString());
                }
            }
            AfiseazaLog("Se creeaza fisierul");
            string text = "";
            // The configured header text is converted by the dialect's text helper before any sale
            // line, so it prints first on the receipt.
            if (DF.BFText.Length > 0)
            {
                if (B55 == 10) text = DAISYImarteText5(DF.BFText); else
                    text = DatecsImarteText5(DF.BFText);
            }
            // A "-" in CodT means no client. Semicolons are removed because ';' separates the
            // fields of every command line.
            if (CodT.Text.Length > 0 && CodT.Text != "-")
            {
                if (text.Length == 0)
                {
                    if (B55 == 10) text = DAISYImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", "")); else
                        text = DatecsImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", ""));
                }
                else
                {
                    if (B55 == 10) text = text + "\n" + DAISYImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", "")); else
                        text = text + "\n" + DatecsImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", ""));
                }
            }

            // Running total of the receipt as the register will compute it, built from the rounded
            // amounts actually written. Percent discounts, the card or ticket amount for a single
            // payment, and the negative-total check all read it.
            decimal valoare = 0;

            if (bacsiscard + bacsiscash > 0)
            {
                valoare = bacsiscard + bacsiscash;

                string dep = "1";
                // The department comes from GetDepartament with "1" as the default. The VAT code
                // is "3" when DF.BFCoteTva is "1", otherwise "1".
                dep = GetDepartament("Bacsis", "1");
                string cotatva = "1";
                if (DF.BFCoteTva == "1")
                {
                    cotatva = "3";
                }
                // Example: 5 card plus 2.5 cash writes "Bacsis;7.50;1.000;dep;1;cota;0;0;". Commas
                // are swapped for dots so the decimal separator does not depend on culture.
                if (text == "") text = "S,1,______,_,__;Bacsis;" + (bacsiscard + bacsiscash).ToString("0.00").Replace(",", ".") + ";" + (1).ToString("0.000").Replace(",", ".") + ";" + dep + ";1;" + cotatva + ";0;0;"; else
                    text = text + "\n" + "S,1,______,_,__;Bacsis;" + (bacsiscard + bacsiscash).ToString("0.00").Replace(",", ".") + ";" + (1).ToString("0.000").Replace(",", ".") + ";" + dep + ";1;" + cotatva + ";0;0;";
               
            }
            else
                

            for (int k = 0; k < Lista.Items.Count - 2; k++)
            {
                // qq is the quantity from column 3, bn is read from column 9, and bv is the row
                // value: column 5 plus column 6, each rounded to two decimals.
                decimal qq = 0;
                decimal bn = 0;
                decimal bv = 0;


                // An unreadable quantity aborts the whole receipt, not just this row.
                try
                {
                    qq = Math.Round(Convert.ToDecimal(Lista.Items[k].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                // A zero quantity skips only this row. The rows after it are still read.
                if (qq == 0)
                {
                    continue;
                }
                try
                {
                    bn = Math.Round(Convert.ToDecimal(Lista.Items[k].SubItems[9].Text), 4, MidpointRounding.AwayFromZero);
                    bv = Math.Round(Convert.ToDecimal(Lista.Items[k].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                // Column 6 is optional. If it fails to parse, bv keeps only the column 5 amount.
                try
                {
                    bv = bv + Math.Round(Convert.ToDecimal(Lista.Items[k].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch { }
                decimal  ip = 0;
                // ip comes from column 11 and stays 0 when it is missing or unparsable, which
                // means no per-row percent line.
                try
                {
                    ip = Math.Round(Convert.ToDecimal(Lista.Items[k].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch { }
                // A negative row value becomes a percent discount on the running total when the
                // quantity is positive, or when DF.BFStornareDatecsCaDiscount is "0". A negative
                // quantity under any other setting falls through and is written as a sale line.
                if (bv < 0 && (qq > 0 || DF.BFStornareDatecsCaDiscount == "0"))
                {
                    decimal proc = 0;
                    try
                    {
                        // The percent is the discount's share of the running total. Example:
                        // valoare 50.00 and bv -5.00 give 10.00. If valoare is 0, the decimal
                        // division throws, proc stays 0, and a 0% line is written.
                        proc = Math.Round(-bv / valoare * 100, 2, MidpointRounding.AwayFromZero);
                    }
                    catch { }
                    // The T line with "4" is written before the C line, and the C line's first
                    // field is 1 for B55 2 or 10 and 0 otherwise.
                    if (text == "") text = "T,1,______,_,__;4;;;;;"; else
                        text = text + "\n" + "T,1,______,_,__;4;;;;;";
                    if (B55 == 2 || B55 == 10) text = text + "\n" + "C,1,______,_,__;1;" + proc.ToString("0.00").Replace(",", ".") + ";;;;"; else
                        text = text + "\n" + "C,1,______,_,__;0;" + proc.ToString("0.00").Replace(",", ".") + ";;;;";
                    if (DF.BFProd == "DA")
                    {
                        if (B55 == 10) text = text + "\n" + DAISYImarteText5(Lista.Items[k].SubItems[1].Text.Replace(";", "")); else
                            text = text + "\n" + DatecsImarteText5(Lista.Items[k].SubItems[1].Text.Replace(";", ""));
                    }
                    // The amount the register is expected to take off is recomputed from the
                    // rounded percent. Example: valoare 30.00 and bv -1.00 give proc 3.33, so x is
                    // -1.00 and no correction is needed.
                    decimal x = Math.Round(-valoare * proc / 100, 2, MidpointRounding.AwayFromZero);
                    valoare = valoare + x;
                    // When the recomputed amount differs from the row value, the user can stop
                    // printing. Otherwise a "dif bon" line adds bv minus x back so valoare matches
                    // the invoice.
                    if (bv != x)
                    {
                        decimal dif = x - bv;
                        DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dif.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                            return;
                        }
                        dif = 0 - dif;
                        // Under setting "2" the correction is written as the opposite amount with
                        // quantity -1.000. Otherwise it is written as the amount itself with
                        // quantity 1.000. Both forms add the same value to valoare.
                        if (DF.BFStornareDatecsCaDiscount == "2")
                        {
                            dif = 0 - dif;
                            text = text + "\n" + "S,1,______,_,__;dif bon;" + dif.ToString("0.00").Replace(",", ".") + ";-1.000;1;1;1;0;0;";
                            dif = 0 - dif;
                        }
                        else
                            text = text + "\n" + "S,1,______,_,__;dif bon;" + dif.ToString("0.00").Replace(",", ".") + ";1.000;1;1;1;0;0;";
                        valoare = valoare + dif;
                    }
                }
                else
                {
                    decimal pret = 0;

                    decimal CotaTva = 0;
                    try
                    {
                        // The VAT rate comes from Criptare.GetCTVA using columns 6 and 5, and
                        // stays 0 when either column is unparsable.
                        CotaTva = Convert.ToDecimal(new Criptare().GetCTVA(Convert.ToDecimal(Lista.Items[k].SubItems[6].Text), Convert.ToDecimal(Lista.Items[k].SubItems[5].Text)));
                    }
                    catch { }
                    // In both branches the unit price written is bv divided by the quantity and
                    // rounded to two decimals.
                    if (qq == 1)
                    {
                        pret = Math.Round(bv / qq, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        decimal preu = 0;
                        preu = Math.Round(bn * (100 + CotaTva) / 100, 2, MidpointRounding.AwayFromZero);
                        pret = Math.Round(bv / qq, 2, MidpointRounding.AwayFromZero);
                    }

                    int pret2 = 0;
                    try
                    {
                        // The price is turned into integer hundredths, so an overflow here aborts
                        // the receipt. Example: 12.34 becomes 1234.
                        pret2 = Convert.ToInt32(pret * 100);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    // The quantity is turned into integer thousandths. Example: 1.5 becomes 1500.
                    decimal buc = Math.Round(qq, 3, MidpointRounding.AwayFromZero);
                    int buc2 = Convert.ToInt32(buc * 1000);
                    string denuemarfa = Lista.Items[k].SubItems[1].Text.Replace(";", "");
                    denuemarfa = ScoateCaractere(denuemarfa, '.');
                    // The product name is cut to 22 characters after ScoateCaractere has processed
                    // it.
                    if (denuemarfa.Length > 22) denuemarfa = denuemarfa.Substring(0, 22);

                    string pretP = "";
                    string bucP = "";

                    string pret3 = pret2.ToString();
                    // The hundredths are zero-padded to at least three digits and a dot is put
                    // before the last two. Example: 5 becomes "005", which gives "0.05", and 1234
                    // gives "12.34".
                    if (pret3.Length == 2) pret3 = "0" + pret3; else
                        if (pret3.Length == 1) pret3 = "00" + pret3;
                    try
                    {
                        pretP = pret3.ToString().Substring(0, pret3.ToString().Length - 2) + "." + pret3.ToString().Substring(pret3.ToString().Length - 2, 2);
                    }
                    catch { }
                    if (buc < 0)
                    {
                        // Only setting "1" negates the price and the thousandths together for a
                        // negative quantity. The amount formed later from both is negative either
                        // way.
                        if (DF.BFStornareDatecsCaDiscount == "1")
                        {
                            buc2 = 0 - buc2;
                            pretP = "-" + pretP;
                            pret2 = 0 - pret2;
                        }
                    }

                    string buc3 = buc2.ToString();
                    // The thousandths are padded to four digits and split before the last three.
                    // Example: 250 becomes "0250", which gives "0.250", and 1500 gives "1.500".
                    if (buc3.Length == 3) buc3 = "0" + buc3; else
                        if (buc3.Length == 2) buc3 = "00" + buc3; else
                            if (buc3.Length == 1) buc3 = "000" + buc3;
                    try
                    {
                        bucP = buc3.ToString().Substring(0, buc3.ToString().Length - 3) + "." + buc3.ToString().Substring(buc3.ToString().Length - 3, 3);
                    }
                    catch { }

                    string dep = "1";
                    dep = GetDepartament(Lista.Items[k].SubItems[1].Text.ToString(), "1");

                    // The VAT code is looked up from the row's last column with "1" as the
                    // default, and columns 6 and 5 are also passed in.
                    string cotatva = GetCotaTVA(Lista.Items[k].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[k].SubItems[6].Text, Lista.Items[k].SubItems[5].Text);

                    // Model 3 takes the price in hundredths without a dot, so "12.34" is written
                    // as "1234".
                    if (B55 == 3) pretP = pretP.Replace(".", "");
                    if (text == "") text = "S,1,______,_,__;" + denuemarfa + ";" + pretP.ToString() + ";" + bucP.ToString() + ";" + dep + ";1;" + cotatva + ";0;0;"; else
                        text = text + "\n" + "S,1,______,_,__;" + denuemarfa + ";" + pretP.ToString() + ";" + bucP.ToString() + ";" + dep + ";1;" + cotatva + ";0;0;";

                    // When DF.BFProd is "DA", the full product name is added as a text line after
                    // the sale line.
                    if (DF.BFProd == "DA") text = text + "\n" + (B55 == 10 ? DAISYImarteText5(Lista.Items[k].SubItems[1].Text.Replace(";", "")) : DatecsImarteText5(Lista.Items[k].SubItems[1].Text.Replace(";", "")));
                    // Hundredths times thousandths are divided by 100000 to give the line amount.
                    // Example: 1234 × 1500 / 100000 = 18.51.
                    decimal xxx = Math.Round(Convert.ToDecimal(pret2) / 100000 * Convert.ToDecimal(buc2), 2, MidpointRounding.AwayFromZero);
                    valoare = valoare + xxx;
                    // Once a row has been written, the running total must stay at zero or above.
                    // Otherwise the receipt is abandoned with a dialog and label20 is left
                    // unchanged.
                    if (valoare < 0)
                    {
                        new MessageBoxF(3, "Nu se poate tipari acest bon fiscal deoarece in orice moment valoarea pe bon trebuie sa fie pozitiva !\n\nDaca aveti pozitii in bon de retur ar fi bine sa le puneti la sfarsitul bonului !!!", "ATENTIE Valoare negativa in bonul fiscal !", "Daca aveti pozitii in bon de retur ar fi bine sa le puneti la sfarsitul bonului !!!").ShowDialog();
                        return;
                    }
                    // Example: bv 10.00 and a line amount of 9.99 write a "dif bon" line for 0.01
                    // with this item's department and VAT code, which brings valoare up by 0.01.
                    if (bv != xxx)
                    {
                        decimal dif = xxx - bv;
                        DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dif.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                            return;
                        }
                        dif = 0 - dif;
                        if (DF.BFStornareDatecsCaDiscount == "2")
                        {
                            dif = 0 - dif;

                            text = text + "\n" + "S,1,______,_,__;dif bon;" + dif.ToString("0.00").Replace(",", ".") + ";-1.000;" + dep + ";1;" + cotatva + ";0;0;";
                            dif = 0 - dif;
                        }
                        else
                            text = text + "\n" + "S,1,______,_,__;dif bon;" + dif.ToString("0.00").Replace(",", ".") + ";1.000;" + dep + ";1;" + cotatva + ";0;0;";
                        valoare = valoare + dif;
                    }
                }
                // A non-zero column 11 value adds a percent line that applies to this row. The
                // percent is ip relative to bv.
                if (ip != 0)
                {
                    decimal proc = 0;
                    try
                    {
                        // If bv is 0, the decimal division throws and proc stays 0.
                        proc = Math.Round(ip / bv * 100, 2, MidpointRounding.AwayFromZero);
                    }
                    catch { }
                    // The C line's first field follows the sign of the percent. For B55 2 or 10,
                    // negative gives 0 and positive gives 1. Other models use the reverse mapping.
                    // The percent written is always non-negative.
                    if (B55 == 2 || B55 == 10)
                    {
                        if (proc < 0)
                        {
                            proc = 0 - proc;
                            text = text + "\n" + "C,1,______,_,__;0;" + proc.ToString("0.00").Replace(",", ".") + ";;;;";
                        }
                        else text = text + "\n" + "C,1,______,_,__;1;" + proc.ToString("0.00").Replace(",", ".") + ";;;;";
                    }
                    else
                    {
                        if (proc < 0)
                        {
                            proc = 0 - proc;
                            text = text + "\n" + "C,1,______,_,__;1;" + proc.ToString("0.00").Replace(",", ".") + ";;;;";
                        }
                        else text = text + "\n" + "C,1,______,_,__;0;" + proc.ToString("0.00").Replace(",", ".") + ";;;;";
                    }
                    // x is taken from the absolute percent, and valoare is reduced by it.
                    decimal x = Math.Round(bv * proc / 100, 2, MidpointRounding.AwayFromZero);

                    valoare = valoare - x;
                    // A mismatch between ip and the recomputed x is handled like the other
                    // rounding checks: the user is asked, and a "dif bon" line in department 1
                    // with VAT code 1 is added.
                    if (ip != x)
                    {
                        decimal dif = x - ip;
                        DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dif.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                            return;
                        }
                        dif = 0 - dif;
                        if (DF.BFStornareDatecsCaDiscount == "2")
                        {
                            dif = 0 - dif;

                            text = text + "\n" + "S,1,______,_,__;dif bon;" + dif.ToString("0.00").Replace(",", ".") + ";-1.000;1;1;1;0;0;";
                            dif = 0 - dif;
                        }
                        else
                            text = text + "\n" + "S,1,______,_,__;dif bon;" + dif.ToString("0.00").Replace(",", ".") + ";1.000;1;1;1;0;0;";
                        valoare = valoare + dif;
                    }
                }
            }

            // Model 3 ends with a bare T line. Other models write one T line for each non-zero
            // payment method, in a fixed order.
            if (B55 == 3) text = text + "\n" + "T,1,______,_,__;"; else
            {
                if (vcash != 0)
                    if (vcard + vtichet + vcec + valtap == 0) text = text + "\n" + "T,1,______,_,__;" + DF.BFPlataCash + ";;;;;"; else
                        text = text + "\n" + "T,1,______,_,__;" + DF.BFPlataCash + ";" + vcash.ToString("0.00").Replace(",", ".") + ";;;;";
                if (vcard != 0)
                    if (vcash + vtichet + vcec + valtap == 0) text = text + "\n" + "T,1,______,_,__;" + DF.BFPlataCard + ";" + valoare.ToString("0.00").Replace(",", ".") + ";;;;"; else
                        text = text + "\n" + "T,1,______,_,__;" + DF.BFPlataCard + ";" + vcard.ToString("0.00").Replace(",", ".") + ";;;;";
                if (vtichet != 0)
                    if (vcash + vcard + vcec + valtap == 0) text = text + "\n" + "T,1,______,_,__;" + DF.BFPlataTichet + ";" + valoare.ToString("0.00").Replace(",", ".") + ";;;;"; else
                        text = text + "\n" + "T,1,______,_,__;" + DF.BFPlataTichet + ";" + vtichet.ToString("0.00").Replace(",", ".") + ";;;;";
                if (vcec != 0) text = text + "\n" + "T,1,______,_,__;" + DF.BFPlataCec + ";" + vcec.ToString("0.00").Replace(",", ".") + ";;;;";
                if (valtap != 0) text = text + "\n" + "T,1,______,_,__;" + DF.BFPlataAltaPlata + ";" + valtap.ToString("0.00").Replace(",", ".") + ";;;;";
            }

            // Every line in the written file ends with CRLF, including lines produced inside the
            // text helpers.
            text = text.Replace("\n", "\r\n");
            AfiseazaLog("Fisierul creeat : " + "\n\n" + text + "\n\n");
            string xnn;
            string cale = DF.BFDir + "\\DATPRINT.OUT";
            string fisierBon = "";

            string f = DF.BFDir;
            try
            {
                // The input file name has a resolution of seconds, and B55 10 always uses
                // DEFEXEC.TXT instead. A failed delete of an older file is ignored, and the write
                // that follows reports any real error.
                fisierBon = DF.BFDir + "/BF" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".inp";
                if (B55 == 10) fisierBon = DF.BFDir + "/DEFEXEC.TXT";
                try
                {
                    File.Delete(fisierBon);
                }
                catch
                {
                }
                StreamWriter sw1 = new StreamWriter(fisierBon);
                sw1.Write(text);
                sw1.Close();
            }
            catch
            {
                AfiseazaLog("Eroare la salvarea fisierului : " + fisierBon);
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                return;
            }
            // For the non-DAISY models the input file itself is the path passed to DatecsNumarOK.
            // B55 10 switches to DEFANSW.TXT below.
            cale = fisierBon;
            xnn = Directory.GetCurrentDirectory();
            if (B55 == 10)
            {
            }
            else
            {
                // DatPrint.exe gets the full quoted path. FPrint.exe gets only the file name, with
                // the working directory set to the file's folder. The directory is restored right
                // after the start.
                if (DatPrintExist || File.Exists(DF.BFDir + "\\FPrint.exe"))
                {
                    Process vv = new Process();
                    vv.StartInfo.FileName = DF.BFDir + "\\DatPrint.exe";

                    if (!File.Exists(DF.BFDir + "\\DatPrint.exe"))
                    {
                        vv.StartInfo.FileName = DF.BFDir + "\\FPrint.exe";
                        vv.StartInfo.Arguments = "\"" + Path.GetFileName(fisierBon) + "\"";
                        Directory.SetCurrentDirectory(Path.GetDirectoryName(fisierBon));
                    }
                    else
                        vv.StartInfo.Arguments = "\"" + fisierBon + "\"";
                    vv.Start();
                }
            }
            Directory.SetCurrentDirectory(xnn);
            if (B55 == 10) cale = DF.BFDir + "\\DEFANSW.TXT";
            int cc = 30;
            bool gasitDatePtCaUnFisierExistaVb6 = false;
            // Polls once a second for up to 30 seconds. An answer is either a non-zero
            // DatecsNumarOK result while the input file still exists, or the input file vanishing
            // after the first second. Setting cc to 0 before the decrement ends the loop.
            while (cc > 0)
            {
                AfiseazaLog("Se asteapta " + cc.ToString() + " secunde raspunsul de la casa de marcat.");
                System.Threading.Thread.Sleep(1000);
                if (File.Exists(fisierBon))
                {
                    int num = DatecsNumarOK(cale);
                    if (num != 0)
                    {
                        gasitDatePtCaUnFisierExistaVb6 = true;
                        AfiseazaLog("Raspuns casa de marcat.");
                        cc = 0;
                    }
                }
                else
                {
                    // A file that is missing on the very first check does not count as an answer.
                    if (!(cc == 30))
                    {
                        gasitDatePtCaUnFisierExistaVb6 = true;
                        AfiseazaLog("Raspuns casa de marcat.");
                        cc = 0;
                    }
                }
                cc--;
            }
            // Without any answer, the second wait is skipped and the receipt is reported as not
            // printed.
            if (gasitDatePtCaUnFisierExistaVb6)
            {
                AfiseazaLog("Se asteapta tiparirea bonului fiscal !!!");
                int maxi = 30;
                int mai = -1;
                // Leaves once DatecsNumarOK returns non-zero or after maxi one-second waits.
                while (maxi > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                    maxi--;
                    mai = DatecsNumarOK(cale);
                    if (mai != 0)
                    {
                        break;
                    }
                }
                // 1 means the register reported errors, and 0 means no answer in time. Any other
                // non-zero value counts as printed.
                if (mai == 1 || mai == 0)
                {
                    AfiseazaLog("S-au primit mesaje de eroare de la casa de marcat. E posibil sa nu se fi printat complet bonul fiscal !!!");
                    label20.Text = "PRINTARE INCOMPLETA !!!";
                    AdaugaLog("BF : PRINTARE INCOMPLETA", "S-au primit mesaje de eroare de la casa de marcat.");
                }
                else
                {
                    AfiseazaLog("S-a tiparit bonul fiscal !!!");
                    label20.Text = "Printare reusita !!!";
                    AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");
                    // A successful print marks ObsBon as "Tiparit" on each non-null FFF, BBB and
                    // BBB2, and closes the form when button3 is hidden.
                    if (FFF != null) FFF.ObsBon = "Tiparit";
                    if (BBB != null) BBB.ObsBon = "Tiparit";
                    if (BBB2 != null) BBB2.ObsBon = "Tiparit";
                    if (button3.Visible == false) Close();
                }
            }
            else
            {
                AfiseazaLog("Nu s-a putut printa bonul fiscal. Verificati daca este conectata casa de marcat !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                // The failure is written to AdaugaLog only when FFF is set.
                if (FFF != null) AdaugaLog("BF : Printare Nereusita", "Nu s-a putut printa bonul fiscal.");
            }
        }

        /// <summary>
        /// Cuts each '\n'-separated line into upper-cased P lines of at most 27 characters, with at
        /// most 10 lines for the whole text. Each output line ends with "\n". Example: a
        /// 60-character line gives pieces of 27, 27 and 6. Empty lines produce nothing, and empty
        /// input returns "".
        /// </summary>
        private string TextPublicitarDaisy(string text)
        {
            int NR_SEMNE = 27;
            string ss = text;
            string tt1 = "";
            int cc = 0;
            string[] fgg = ss.Split('\n');
            for (int hh = 0; hh < fgg.Length; hh++)
            {
                ss = fgg[hh];
                // cc is shared across all input lines, so once ten P lines exist the rest of the
                // text is dropped.
                while (ss.Length > 0 && cc < 10)
                {
                    cc++;
                    string tt = ss;
                    if (ss.Length > NR_SEMNE) tt = ss.Substring(0, NR_SEMNE);
                    tt1 = tt1 + "P,1,______,_,__;" + tt.ToUpper() + ";;;;;" + "\n";
                    if (ss == tt) ss = "";
                    else
                    {
                        // Cuts off the piece just written and goes around again with the remaining
                        // characters.
                        ss = ss.Substring(tt.Length, ss.Length - tt.Length);
                    }
                }
            }
            return tt1;
        }
    }
}
