/*
 * Turns the rows of the Lista list view into a fiscal-receipt command file, writes it into the
 * folder held in DF.BFDir and starts a driver executable from that folder to print it, in one of
 * two file formats chosen by which method is called. Both methods read the same columns of every
 * row except the last two, skip rows with zero quantity, abort on an unreadable quantity or price,
 * ask the user before printing a rounding difference, and add discount and payment lines after the
 * items. The first method has two layouts selected by econmedia and then checks the folder for a
 * response file for up to 30 tries. The second writes amounts as integer hundredths, ends with one
 * total-and-payment line and reports success as soon as the executable starts. Both report through
 * AfiseazaLog, AdaugaLog and label20, and on success set ObsBon on whichever of FFF, BBB and BBB2
 * is not null and close the form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using RKLib.ExportData;
using XML2DBF;
using System.Diagnostics;
using System.Data.OleDb;
using QRCoder;
using System.Dynamic;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;



namespace MimeDor
{
    public partial class TiparesteBF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds one text line per item ("S"), discount ("D") and payment ("P"), joined by "\n",
        /// writes the text to a file in DF.BFDir, starts the executable there with that file, and
        /// then waits for the register's answer. vcash, vcard, vtichet and vcec are the payment
        /// amounts. A zero amount writes no payment line. econmedia changes the line endings, the
        /// file name, the answer file and the number format.
        /// </summary>
        private void ACLAS(decimal vcash, decimal vcard, decimal vtichet, decimal vcec, bool econmedia)
        {
            AfiseazaLog("");
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);

            // verific daca exista directorul al ACLAS
            bool dir_exist = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + dir_exist.ToString());

            // A missing folder ends the method with only a log and the failure label. An empty
            // DF.BFDir gets an extra warning that the folder is not configured.
            if (dir_exist == false)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
            }
            else
            {
                AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + @"\aclas.exe");

                // verific daca exista aclas.exe
                dir_exist = File.Exists(DF.BFDir + @"\aclas.exe");
                // The result of this check is only logged. The file is still built and written,
                // and the wait for an answer still runs, even when the executable is absent.
                AfiseazaLog("Exe - " + dir_exist.ToString());

                // il construiesc
                AfiseazaLog("Se creeaza fisierul");
                // fisier gets no leading "\n" on its first line. Every later line is appended with
                // "\n" in front of it.
                string fisier = "";
                decimal suma_bf = 0;
                // The last two rows of the list are never read. Any early return below leaves
                // nothing written and nothing sent.
                for (int i = 0; i < Lista.Items.Count - 2; i++)
                {
                    decimal cantitatea = 0;
                    try
                    {
                        // Column 3 is the quantity, rounded to 2 decimals away from zero. For
                        // example, 1.235 becomes 1.24. Text that does not parse aborts the whole
                        // receipt.
                        cantitatea = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    // A zero quantity skips only this row. The rows after it are still read.
                    if (cantitatea == 0) { continue; }
                    // On Yes the sign is flipped, so the item line carries a positive quantity. On
                    // No the receipt is abandoned.
                    if (cantitatea < 0)
                    {
                        DialogResult dialogResult = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu"
                            + " minus la cantitate. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea"
                            + " bonului fiscal ???", "ATENTIE !!!",
                            MessageBoxButtons.YesNo);
                        if (dialogResult == DialogResult.Yes)
                        {
                            cantitatea = 0 - cantitatea;
                        }
                        else
                        {
                            AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                    }
                    decimal pretul_unitar;
                    decimal pretul = 0;
                    decimal reducea = 0;
                    try
                    {
                        // Column 4 is the unit price, kept to DF.nr_zec decimals. Column 5 is the
                        // line value, kept to 2 decimals. Failure on either aborts.
                        pretul_unitar = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero);
                        pretul = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }

                    try
                    {
                        // Column 6 is added to the value when it parses, so pretul is column 5
                        // plus column 6. A blank or unreadable column 6 leaves pretul as column 5
                        // alone.
                        pretul += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { }

                    //reducerea de pret
                    try
                    {
                        // Column 11 is a per-line discount. It stays 0 when the text does not
                        // parse.
                        reducea = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { }

                    // On Yes nothing changes here. The negative value is written as a "D" line
                    // just below.
                    if (pretul < 0)
                    {
                        DialogResult dialogResult = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu"
                            + " minus. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea"
                            + " bonului fiscal ???", "ATENTIE !!!",
                            MessageBoxButtons.YesNo);
                        if (dialogResult == DialogResult.Yes)
                        {
                        }
                        else
                        {
                            AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                    }

                    // A negative line total is written as a discount with its absolute value. For
                    // example, -5.00 becomes "D;5.00;1", or "D;5.00;" when econmedia is true. The
                    // comma-to-dot Replace keeps a dot as the separator under a culture that
                    // formats decimals with a comma.
                    if (pretul < 0)
                    {
                        decimal val_mic = 0 - pretul;
                        if (econmedia)
                        {
                            if (fisier == "") fisier = "D;" + val_mic.ToString("0.00").Replace(",", ".") + ";";
                            else fisier = fisier + "\nD;" + val_mic.ToString("0.00").Replace(",", ".") + ";";
                        }
                        else
                        {
                            if (fisier == "") fisier = "D;" + val_mic.ToString("0.00").Replace(",", ".") + ";1";
                            else fisier = fisier + "\nD;" + val_mic.ToString("0.00").Replace(",", ".") + ";1";
                        }
                        suma_bf = suma_bf + pretul;
                    }
                    else
                    {
                        decimal pretul_unitar_corect = 0;
                        decimal cotatva = 0;
                        try
                        {
                            // The rate is column 6 divided by column 5, as a whole percent. For
                            // example, 19.00 / 100.00 * 100 gives 19. A zero or unreadable column
                            // throws, the exception is swallowed, and cotatva stays 0.
                            cotatva = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[i].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                        }
                        catch { }

                        // With a quantity of exactly 1 the unit price is the whole line total.
                        // Otherwise it is rebuilt from the stored unit price for the known rates
                        // 19, 24, 9 and 0. Any other rate falls back to total / quantity. Example:
                        // unit 33.333, value 100.00 plus 19.00, quantity 3, rate 19 gives 33.333 *
                        // 119 / 100 = 39.66627, which rounds to 39.67.
                        if (cantitatea == 1)
                        {
                            pretul_unitar_corect = Math.Round(pretul / cantitatea, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            if (cotatva == 19)
                            {
                                pretul_unitar_corect = Math.Round(pretul_unitar * 119 / 100, 2, MidpointRounding.AwayFromZero);
                            }
                            else if (cotatva == 24)
                            {
                                pretul_unitar_corect = Math.Round(pretul_unitar * 124 / 100, 2, MidpointRounding.AwayFromZero);
                            }
                            else if (cotatva == 9)
                            {
                                pretul_unitar_corect = Math.Round(pretul_unitar * 109 / 100, 2, MidpointRounding.AwayFromZero);
                            }
                            else if (cotatva == 0)
                            {
                                // Math.Round without a MidpointRounding argument rounds halves to
                                // even, unlike the other branches, which round away from zero.
                                pretul_unitar_corect = Math.Round(pretul_unitar, 2);
                            }
                            else
                                pretul_unitar_corect = Math.Round(pretul / cantitatea, 2, MidpointRounding.AwayFromZero);
                        }

                        cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                        // Semicolons are removed because they separate the fields of a line. The
                        // name is then passed through ScoateCaractere with '.' and cut to at most
                        // 24 characters.
                        string denumire = Lista.Items[i].SubItems[1].Text.Replace(";", "");
                        denumire = ScoateCaractere(denumire, '.');
                        if (denumire.Length > 24) denumire = denumire.Substring(0, 24);
                        // GetCotaTVA receives the text of the last column, "1", and columns 6 and
                        // 5. The group it returns is written as the last field of the "S" line.
                        string grupatva = GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1",
                             Lista.Items[i].SubItems[6].Text, Lista.Items[i].SubItems[5].Text);
                        // The econmedia layout is "S;name;qty;price;group;". The other layout is
                        // "S;name;qty;price;;group", with an empty field before the group. The
                        // quantity always has 3 decimals and the price 2.
                        if (econmedia)
                        {
                            if (fisier == "") fisier = "S;" + denumire + ";" + cantitatea.ToString("0.000") + ";" + pretul_unitar_corect.ToString("0.00") + ";" + grupatva.ToString() + ";";
                            else fisier = fisier + "\nS;" + denumire + ";" + cantitatea.ToString("0.000") + ";" + pretul_unitar_corect.ToString("0.00") + ";" + grupatva.ToString() + ";";
                        }
                        else
                        {
                            if (fisier == "") fisier = "S;" + denumire + ";" + cantitatea.ToString("0.000") + ";" + pretul_unitar_corect.ToString("0.00") + ";;" + grupatva.ToString();
                            else fisier = fisier + "\nS;" + denumire + ";" + cantitatea.ToString("0.000") + ";" + pretul_unitar_corect.ToString("0.00") + ";;" + grupatva.ToString();
                        }
                        // The check value is the line as the register will compute it, unit price
                        // times quantity. Continuing the example, 39.67 * 3 = 119.01, which
                        // differs from pretul 119.00, so the user is asked about a difference of
                        // 0.01.
                        decimal pretul_corect = Math.Round(pretul_unitar_corect * cantitatea, 2, MidpointRounding.AwayFromZero);
                        suma_bf = suma_bf + pretul_corect;

                        if (pretul != pretul_corect)
                        {
                            decimal dif1 = pretul_corect - pretul;
                            DialogResult dialogResult = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta"
                                + " de " + dif1.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea"
                                + " bonului fiscal ???", "ATENTIE !!!",
                                MessageBoxButtons.YesNo);
                            // No abandons the receipt before anything is written.
                            if (dialogResult == DialogResult.No)
                            {
                                AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                                return;
                            }
                        }
                    }

                    //reducere pentru pretul
                    if (reducea != 0)
                    {
                        decimal red = reducea;
                        // A line discount ends with ";" for econmedia and with ";1" otherwise.
                        // The file already has a line by now, so the leading newline is
                        // safe.
                        if (econmedia) fisier = fisier + "\nD;" + red.ToString("0.00").Replace(",", ".") + ";";
                        else fisier = fisier + "\nD;" + red.ToString("0.00").Replace(",", ".") + ";1";
                        suma_bf = suma_bf - reducea;
                    }
                }

                // Payment codes: 0 is cash, 2 is card, 1 is tichet and 3 is vcec. The lines are
                // always in that order, after all items and discounts.
                if (vcash != 0)
                {
                    fisier = fisier + "\nP;0;" + vcash.ToString("0.00") + ";";
                }
                if (vcard != 0)
                {
                    fisier = fisier + "\nP;2;" + vcard.ToString("0.00") + ";";
                }
                if (vtichet != 0)
                {
                    fisier = fisier + "\nP;1;" + vtichet.ToString("0.00") + ";";
                }
                // plati in valuta
                if (vcec != 0)
                {
                    fisier = fisier + "\nP;3;" + vcec.ToString("0.00") + ";";
                }

                // facut fisierul
                if (econmedia) fisier = fisier.Replace(".", "").Replace(",", "");
                AfiseazaLog("Fisierul creeat : \n\n" + fisier + "\n\n");
                string nume_fisier = "";
                try
                {
                    // The econmedia file always has the same name, cashfile.inp, and is
                    // overwritten. The other mode names the file "BF" followed by
                    // year_month_day_hour_minute_second, so two receipts made in the same second
                    // share a name.
                    if (econmedia) nume_fisier = DF.BFDir + "/cashfile.inp";
                    else nume_fisier = DF.BFDir + "/BF" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                    // A failure creating or writing the file is caught below, logged, and ends the
                    // method.
                    StreamWriter writer1 = new StreamWriter(nume_fisier);
                    writer1.Write(fisier);
                    writer1.Close();
                }
                catch
                {
                    AfiseazaLog("Eroare la salvarea fisierului : " + nume_fisier);
                    AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                    return;
                }

                // trimit programul
                string audir = System.IO.Directory.GetCurrentDirectory();
                // The file path is quoted so a folder with spaces arrives as one argument. The
                // process is started and not waited on.
                if (File.Exists(DF.BFDir + @"\aclas.exe"))
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = DF.BFDir + @"\aclas.exe";
                    p.StartInfo.Arguments = "\"" + nume_fisier + "\"";
                    p.Start();
                }
                System.IO.Directory.SetCurrentDirectory(audir);

                AfiseazaLog("S-a trimis comanda de tiparire bon fiscal !!!");
                label20.Text = "Trimitere reusita !!!";
                AdaugaLog("BF : Trimitere OK", "S-a trimis bonul fiscal !!!");

                // verific daca mi-a facut bonul 
                int timp = 30;
                // Without econmedia the answer is a ".ok" file next to the ".txt" that was sent.
                // With econmedia it is erori.txt in the same folder. The file is deleted first so
                // a leftover from an earlier receipt is not read as this answer.
                string resp = nume_fisier.Replace(".txt", ".ok");
                if (econmedia) resp = nume_fisier.Replace("cashfile.inp", "erori.txt");
                try
                {
                    File.Delete(resp);
                }
                catch { }
                // There are at most 30 checks, each after a 1-second sleep, or a 2-second sleep
                // with econmedia. That is about 30 or 60 seconds in all.
                while (timp > 0)
                {
                    AfiseazaLog("Se asteapta " + timp.ToString() + " secunde raspunsul de la casa de marcat.");
                    if (econmedia) System.Threading.Thread.Sleep(2000);
                    else System.Threading.Thread.Sleep(1000);
                    // In econmedia mode success is the absence of erori.txt, the register's error
                    // file. Otherwise success needs the .ok file.
                    if ((!econmedia && File.Exists(resp)) || ((econmedia) && (!File.Exists(resp))))
                    {
                        AfiseazaLog("S-a tiparit bonul fiscal !!!");
                        label20.Text = "Printare reusita !!!";
                        AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");
                        // Success marks each of FFF, BBB and BBB2 that is not null and closes this
                        // form.
                        if (FFF != null) FFF.ObsBon = "Tiparit";
                        if (BBB != null) BBB.ObsBon = "Tiparit";
                        if (BBB2 != null) BBB2.ObsBon = "Tiparit";
                        Close();
                        return;
                    }
                    timp--;
                }

                // After the last try the form stays open with the "PRINTARE INCOMPLETA" label, and
                // the file is left in the folder.
                AfiseazaLog("Nu s-a primit raspuns de la casa de marcat !!!");
                label20.Text = "PRINTARE INCOMPLETA !!!";
                AdaugaLog("BF : PRINTARE INCOMPLETA", "Nu s-a primit raspuns de la casa de marcat !!!");
            }
        }

        /// <summary>
        /// Builds "q;..." command lines with amounts as integer hundredths and quantities as
        /// thousandths. It writes them to data_in.txt in DF.BFDir and starts the executable there.
        /// The payments are folded into one closing line. When cod is true, the code in column 7 is
        /// printed instead of the product name. No answer from the register is awaited.
        /// </summary>
        private void NOVITUS(decimal vcash, decimal vcard, decimal vtichet, decimal vcec, bool cod)
        {
            AfiseazaLog("");
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);

            // verific daca exista directorul al NOVITUS
            bool dir_exist = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + dir_exist.ToString());

            if (dir_exist == false)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
            }
            else
            {
                AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + @"\TANGODRV.EXE");

                // verific daca exista TANGODRV.EXE
                dir_exist = File.Exists(DF.BFDir + @"\TANGODRV.EXE");
                AfiseazaLog("Exe - " + dir_exist.ToString());

                // Here, unlike the other method, a missing executable stops the method before any
                // file is built.
                if (dir_exist == false)
                {
                    AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                }
                else
                {
                    // il construiesc
                    AfiseazaLog("Se creeaza fisierul");
                    string fisier = "";
                    // When DF.BFText is not empty, its text, passed through NovitusImarteText5,
                    // opens the file ahead of the items.
                    if (DF.BFText.Length > 0) fisier = NovitusImarteText5(DF.BFText);
                    decimal suma_bf = 0;
                    // suma_bf adds up the item values and subtracts discounts. It becomes the
                    // total on the closing "q;4" line.
                    for (int i = 0; i < Lista.Items.Count - 2; i++)
                    {
                        decimal cantitatea = 0;
                        try
                        {
                            // The quantity is kept to 3 decimals. A negative quantity is not asked
                            // about here. It later selects a "q;2" line instead of "q;1".
                            cantitatea = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                        // A zero quantity skips only this row.
                        if (cantitatea == 0) { continue; }
                        decimal pretul_unitar;
                        decimal pretul = 0;
                        decimal reducea = 0;
                        try
                        {
                            pretul_unitar = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero);
                            pretul = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }

                        try
                        {
                            pretul += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                        }
                        catch { }

                        //reducerea de pret
                        try
                        {
                            reducea = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                        }
                        catch { }

                        // A line only becomes a "q;8" entry when both its total and its unit price
                        // are negative. The amount is written as unsigned hundredths, so -7.50
                        // becomes "q;8;750;;", and the amount is subtracted from the running
                        // total.
                        if ((pretul < 0) && (pretul_unitar < 0))
                        {
                            pretul = 0 - pretul;
                            fisier = fisier + "\nq;8;" + pretul.ToString("0.00").Replace(",", ".").Replace(".", "") + ";;";
                            // When DF.BFProd is "DA", the product name, passed through
                            // NovitusImarteText5, follows the line.
                            if (DF.BFProd == "DA") fisier = fisier + "\n" + NovitusImarteText5(Lista.Items[i].SubItems[1].Text.Replace(";", ""));
                            suma_bf = suma_bf - pretul;
                        }
                        else
                        {
                            decimal pretul_unitar_corect = 0;
                            decimal cotatva = 0;
                            try
                            {
                                cotatva = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[i].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                            }
                            catch { }

                            // A positive quantity derives the unit price as total / quantity. Only
                            // a negative quantity rebuilds it from the rate (24, 9 or 0), and any
                            // other rate falls back to total / quantity.
                            if (cantitatea > 0)
                            {
                                pretul_unitar_corect = Math.Round(pretul / cantitatea, 2, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                if (cotatva == 24)
                                {
                                    pretul_unitar_corect = Math.Round(pretul_unitar * 124 / 100, 2, MidpointRounding.AwayFromZero);
                                }
                                else if (cotatva == 9)
                                {
                                    pretul_unitar_corect = Math.Round(pretul_unitar * 109 / 100, 2, MidpointRounding.AwayFromZero);
                                }
                                else if (cotatva == 0)
                                {
                                    pretul_unitar_corect = Math.Round(pretul_unitar, 2);
                                }
                                else
                                    pretul_unitar_corect = Math.Round(pretul / cantitatea, 2, MidpointRounding.AwayFromZero);
                            }

                            int pretunitcor = 0;
                            try
                            {
                                // The unit price becomes whole hundredths. For example, 12.50
                                // becomes 1250. The value already has 2 decimals, so this
                                // conversion does not round. A value too large for an int throws
                                // and aborts the receipt.
                                pretunitcor = Convert.ToInt32(pretul_unitar_corect * 100);
                            }
                            catch
                            {
                                AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                return;
                            }
                            cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                            // The quantity becomes whole thousandths. For example, 1.5 becomes
                            // 1500.
                            int cantcor = Convert.ToInt32(cantitatea * 1000);
                            string denumire = Lista.Items[i].SubItems[1].Text.Replace(";", "");
                            denumire = ScoateCaractere(denumire, '.');
                            // The name is cut to 18 characters. When cod is true it is replaced
                            // entirely by column 7, with semicolons removed and no length cut. An
                            // empty code asks whether to print anyway.
                            if (denumire.Length > 18) denumire = denumire.Substring(0, 18);
                            if (cod)
                            {
                                denumire = Lista.Items[i].SubItems[7].Text.Replace(";", "");
                                if (denumire == "")
                                {
                                    DialogResult dialogResult = MessageBox.Show(this, "Nu se gaseste codul pentru"
                                    + " produsul " + Lista.Items[i].SubItems[1].Text
                                    + ".\nDoriti totusi printarea"
                                    + " bonului fiscal ???", "ATENTIE !!!",
                                    MessageBoxButtons.YesNo);
                                    if (dialogResult == DialogResult.No)
                                    {
                                        AfiseazaLog("Printare bon fiscal oprita manual (nu exista cod produs) !!!");
                                        label20.Text = "PRINTARE NEREUSITA !!!";
                                        AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (nu exista cod produs) !!!");
                                        return;
                                    }
                                }
                            }

                            string pretunit = "";
                            string cant = "";
                            // Short values are padded to three digits before the dot is placed two
                            // digits from the right. For example, 5 becomes "005" and then "0.05",
                            // and 1250 becomes "12.50". The line below removes the dot again, so
                            // the written field is the padded hundredths, such as "005".
                            string punit = pretunitcor.ToString();
                            if (punit.Length == 2) punit = "0" + punit;
                            else if (punit.Length == 1) punit = "00" + punit;
                            try
                            {
                                pretunit = punit.ToString().Substring(0, punit.ToString().Length - 2) + "." + punit.ToString().Substring(punit.ToString().Length - 2, 2);
                            }
                            catch
                            {
                            }
                            // The quantity is padded to four digits and the dot placed three from
                            // the right. For example, 500 becomes "0500" and then "0.500". It is
                            // written without the dot as "0500".
                            string cantitate = cantcor.ToString();
                            if (cantitate.Length == 3) cantitate = "0" + cantitate;
                            else if (cantitate.Length == 2) cantitate = "00" + cantitate;
                            else if (cantitate.Length == 1) cantitate = "000" + cantitate;
                            try
                            { cant = cantitate.ToString().Substring(0, cantitate.ToString().Length - 3) + "." + cantitate.ToString().Substring(cantitate.ToString().Length - 3, 3); }
                            catch
                            {
                            }
                            string grupatva = GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", 
                                Lista.Items[i].SubItems[6].Text, Lista.Items[i].SubItems[5].Text);
                            // GetCotaTVA groups "1" to "6" become the letters "A" to "F". Any
                            // other value is written as returned.
                            if (grupatva == "1") grupatva = "A";
                            else if (grupatva == "2") grupatva = "B";
                            else if (grupatva == "3") grupatva = "C";
                            else if (grupatva == "4") grupatva = "D";
                            else if (grupatva == "5") grupatva = "E";
                            else if (grupatva == "6") grupatva = "F";
                            // Fields are type;name;group;unit price;quantity;value, followed by
                            // ";;". Minus signs are removed from the quantity and the value, so a
                            // negative quantity shows only as type 2. Example: 2 × 12.50 with
                            // value 25.00 in group A gives "q;1;NAME;A;1250;2000;2500;;".
                            if (cantitatea < 0)
                            {
                                if (fisier == "") fisier = "q;2;" + denumire + ";" + grupatva + ";" + pretunit.Replace(",", "").Replace(".", "") + ";" + cant.Replace(",", "").Replace(".", "").Replace("-", "") + ";" + pretul.ToString("0.00").Replace(",", "").Replace(".", "").Replace("-", "") + ";;";
                                else fisier = fisier + "\nq;2;" + denumire + ";" + grupatva + ";" + pretunit.Replace(",", "").Replace(".", "") + ";" + cant.Replace(",", "").Replace(".", "").Replace("-", "") + ";" + pretul.ToString("0.00").Replace(",", "").Replace(".", "").Replace("-", "") + ";;";
                            }
                            else
                            {
                                if (fisier == "") fisier = "q;1;" + denumire + ";" + grupatva + ";" + pretunit.Replace(",", "").Replace(".", "") + ";" + cant.Replace(",", "").Replace(".", "").Replace("-", "") + ";" + pretul.ToString("0.00").Replace(",", "").Replace(".", "").Replace("-", "") + ";;";
                                else fisier = fisier + "\nq;1;" + denumire + ";" + grupatva + ";" + pretunit.Replace(",", "").Replace(".", "") + ";" + cant.Replace(",", "").Replace(".", "").Replace("-", "") + ";" + pretul.ToString("0.00").Replace(",", "").Replace(".", "").Replace("-", "") + ";;";
                            }
                            if (DF.BFProd == "DA") fisier = fisier + "\n" + NovitusImarteText5(Lista.Items[i].SubItems[1].Text.Replace(";", ""));
                            // Thousandths times hundredths divided by 100000 gives currency. The
                            // added 0.0001 lowers the point at which rounding goes up. For
                            // example, 2000 * 1250 gives 25.0001, which rounds to 25.00, and 1500
                            // * 333 gives 4.995, then 4.9951, which rounds to 5.00.
                            decimal pretul_corect = Math.Round(((Convert.ToDecimal(cantcor) * pretunitcor) / 100000) + (Convert.ToDecimal("1") / Convert.ToDecimal("10000")), 2, MidpointRounding.AwayFromZero);
                            suma_bf = suma_bf + pretul_corect;
                            // A mismatch with the list value asks the user. No abandons the
                            // receipt before anything is written.
                            if (pretul != pretul_corect)
                            {
                                decimal dif1 = pretul_corect - pretul;
                                DialogResult dialogResult = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta"
                                    + " de " + dif1.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea"
                                    + " bonului fiscal ???", "ATENTIE !!!",
                                    MessageBoxButtons.YesNo);
                                if (dialogResult == DialogResult.No)
                                {
                                    AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                    label20.Text = "PRINTARE NEREUSITA !!!";
                                    AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                                    return;
                                }
                            }
                        }

                        //reducere pentru pretul
                        if (reducea != 0)
                        {
                            // The discount is written as unsigned hundredths on a "q;7" line and
                            // subtracted from the running total.
                            fisier = fisier + "\nq;7;" + reducea.ToString("0.00").Replace(",", ".").Replace(".", "") + ";;";
                            suma_bf = suma_bf - reducea;
                        }
                    }

                    // A client code in CodT, other than empty or "-", is added as a "CIF CLIENT"
                    // text block after the items.
                    if (CodT.Text.Length > 0 && CodT.Text != "-")
                    {
                        if (fisier.Length == 0) fisier = NovitusImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", ""));
                        else fisier = fisier + "\n" + NovitusImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", ""));
                    }

                    string b = "";
                    string c = "";
                    string d = "";

                    // vcec is folded into the tichet amount, so the closing line has only three
                    // payment fields. A zero amount leaves its field empty instead of writing
                    // "000".
                    vtichet = vtichet + vcec;
                    if (vcash != 0) b = vcash.ToString("0.00").Replace(",", ".").Replace(".", "");
                    if (vcard != 0) c = vcard.ToString("0.00").Replace(",", ".").Replace(".", "");
                    if (vtichet != 0) d = vtichet.ToString("0.00").Replace(",", ".").Replace(".", "");

                    // Layout: "q;4;total;cash;tichet+vcec;card;;;". Example: a total of 25.00 paid
                    // fully in cash gives "q;4;2500;2500;;;;;". The payments are not compared with
                    // suma_bf.
                    fisier = fisier + "\nq;4;" + suma_bf.ToString("0.00").Replace(",", ".").Replace(".", "")
                        + ";" + b.ToString() + ";" + d.ToString() + ";" + c.ToString() + ";;;";

                    // facut fisierul
                    AfiseazaLog("Fisierul creeat : \n\n" + fisier + "\n\n");
                    string nume_fisier = "";
                    string nume_fisier2 = "";
                    try
                    {
                        // The file name is always data_in.txt. Any earlier copy is deleted before
                        // writing. A failure here is logged and ends the method with nothing
                        // started.
                        nume_fisier = DF.BFDir + "/data_in.txt";
                        nume_fisier2 = "/data_in.txt";
                        File.Delete(nume_fisier);
                        StreamWriter writer1 = new StreamWriter(nume_fisier);
                        writer1.Write(fisier);
                        writer1.Close();
                    }
                    catch
                    {
                        AfiseazaLog("Eroare la salvarea fisierului : " + nume_fisier);
                        AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                        return;
                    }

                    // trimit programul
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = DF.BFDir + @"\TANGODRV.EXE";
                    // When a serial value or COM port is configured, the arguments are the serial
                    // value and " CP=" with "COM" removed, so COM3 becomes "CP=3". Otherwise the
                    // folder is passed with dp= and the file name follows.
                    if (DF.BFFprWinCom.Length > 0 || DF.BFFprWinSerie.Length > 0)
                    {
                        if (DF.BFFprWinSerie.Length > 0) p.StartInfo.Arguments = DF.BFFprWinSerie;
                        if (DF.BFFprWinCom.Length > 0) p.StartInfo.Arguments = p.StartInfo.Arguments + " CP=" + DF.BFFprWinCom.Replace("COM", "");
                    }
                    else
                    {
                        // nume_fisier2 keeps the leading slash and is given together with dp= and
                        // the folder, quoted so a folder with spaces arrives whole.
                        p.StartInfo.Arguments = "dp=\"" + DF.BFDir + "\" " + nume_fisier2;
                    }
                    // Success is logged, ObsBon is set and the form closes right after the start,
                    // without waiting for the process or checking any response file.
                    p.Start();

                    AfiseazaLog("S-a tiparit bonul fiscal !!!");
                    label20.Text = "Printare reusita !!!";
                    AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");
                    if (FFF != null) FFF.ObsBon = "Tiparit";
                    if (BBB != null) BBB.ObsBon = "Tiparit";
                    if (BBB2 != null) BBB2.ObsBon = "Tiparit";
                    Close();
                }
            }
        }
    }
}
