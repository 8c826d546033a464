/*
 * Turns the rows of the Lista list view into a fiscal receipt command file in the DF.BFDir folder,
 * in one of two text formats, or sends a fixed one-line command through a second device path.
 * Partner200 and Euro50T read every row except the last two, convert quantities, values and
 * discounts into records, and add payment records from the amounts passed in. Euro50T then starts
 * an executable from DF.BFDir with the file as an argument, while DatecsSertar starts one of two
 * executables and polls for an answer for up to a minute. Every path reports progress through
 * AfiseazaLog, shows its outcome in label20 and records key outcomes with AdaugaLog. Any failure
 * returns early and leaves the form open; Partner200 and Euro50T close the form only after the
 * file has been written.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;

namespace MimeDor
{
    public partial class TiparesteBF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the whole receipt as text in WCont, with records separated by "\n", and writes it
        /// to a timestamped .inp file. The four parameters are amounts paid by each method; vcard
        /// and vcec go out as one payment record. Success is reported as soon as the file is
        /// written, and nothing waits for an answer from the device.
        /// </summary>
        private void Partner200(decimal vcash, decimal vcard, decimal vtichet, decimal vcec)
        {
            AfiseazaLog("");
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            // The folder check is the only gate before building the file; when it fails nothing is
            // written and the form stays open.
            bool vx = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + vx.ToString());
            if (vx == false)
            {
                // An empty DF.BFDir gets an extra warning so an unset folder can be told apart
                // from a configured folder that does not exist.
                if (DF.BFDir == "")
                    AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
            }
            else
            {
                AfiseazaLog("Se creeaza fisierul");
                string WCont = "";

                if (DF.BFText.Length > 0)
                {
                }

                decimal vvTotal = 0;
                // The bound of Count - 2 leaves out the last two rows, so with fewer than three
                // rows the loop body never runs and the file holds only the client code and
                // payment records.
                for (int t1 = 0; t1 < this.Lista.Items.Count - 2; t1++)
                {
                    decimal vvCant = 0;
                    decimal vvVal = 0;
                    decimal vvTVA = 0;
                    decimal vvPorc = 0;
                    try
                    {
                        // Column 3 is the quantity, rounded to 3 decimals; Convert.ToDecimal
                        // parses with the current culture, and a text that will not parse aborts
                        // the whole receipt before anything is written.
                        vvCant = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }

                    // A zero quantity skips only this line. The lines after it are still read.
                    if (vvCant == 0)
                        continue;

                    // A negative quantity needs confirmation; Yes flips the sign so the rest of
                    // the loop works with a positive quantity, and No aborts the receipt.
                    if (vvCant < 0)
                    {
                        DialogResult WRdc = default(DialogResult);
                        WRdc = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus la cantitate. In bonul fiscal se va introduce ca reducere.\n\n" + "Doriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (WRdc == System.Windows.Forms.DialogResult.Yes)
                            vvCant = 0 - vvCant;
                        else
                        {
                            AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                    }

                    try
                    {
                        // Columns 9 and 5 must both parse as decimals; a failure in either one
                        // aborts the receipt.
                        vvPorc = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[9].Text), 4, MidpointRounding.AwayFromZero);
                        vvVal = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                    try
                    {
                        // Column 6 is added to column 5 to give the line value, for example 10.00
                        // + 1.90 = 11.90; if column 6 does not parse, the value stays at column 5
                        // alone.
                        vvVal = vvVal + Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { }
                    try
                    {
                        // Column 11 falls back to 0 when it does not parse, and 0 means no extra
                        // ST/DV pair is written for this line below.
                        vvTVA = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch {}

                    // A negative line value needs confirmation; Yes goes on to the branch that
                    // writes it as an ST/DV pair, and No aborts the receipt.
                    if (vvVal < 0)
                    {
                        DialogResult WRdc = default(DialogResult);
                        WRdc = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\n" + "Doriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (WRdc == System.Windows.Forms.DialogResult.Yes)
                        {
                        }
                        else
                        {
                            AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                    }
                    // A negative value is written as an ST record and a DV record holding the
                    // absolute amount in hundredths, with no S record: -12.34 becomes
                    // "\nST;\nDV;1234;".
                    if (vvVal < 0)
                    {
                        int iVal3 = Convert.ToInt32(Math.Round(-vvVal, 2) * 100);
                        WCont += "\nST;\nDV;" + iVal3.ToString("0") + ";";
                    }
                    else
                    {
                        decimal vpp = 0;
                        try
                        {
                            vpp = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[6].Text) / Convert.ToDecimal(this.Lista.Items[t1].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                        }
                        catch { }
                        decimal vpv;

                        // Both branches compute the same unit price, the value divided by the
                        // quantity and rounded to 2 decimals: 11.90 / 3 = 3.9666... gives 3.97.
                        if (vvCant == 1)
                            vpv = Math.Round(vvVal / vvCant, 2, MidpointRounding.AwayFromZero);
                        else
                        {
                            vpv = Math.Round(vvVal / vvCant, 2, MidpointRounding.AwayFromZero);
                        }
                        int iVal1 = 0;
                        try
                        {
                            // The price is turned into hundredths, so 3.97 becomes 397; a value
                            // too large for Int32 aborts the receipt.
                            iVal1 = Convert.ToInt32(vpv * 100);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                        vvCant = Math.Round(vvCant, 3, MidpointRounding.AwayFromZero);
                        // The quantity is turned into thousandths, so 3 becomes 3000 and 1.5
                        // becomes 1500.
                        int iVal2 = Convert.ToInt32(vvCant * 1000);
                        // Semicolons are removed from the name because they separate the fields of
                        // a record; the result of ScoateCaractere is cut to 16 characters.
                        string tDenumire = this.Lista.Items[t1].SubItems[1].Text.Replace(";", "");
                        tDenumire = ScoateCaractere(tDenumire, '.');
                        if (tDenumire.Length > 16)
                            tDenumire = tDenumire.Substring(0, 16);

                        // The price digits are padded to at least three characters so the split
                        // below always has a whole part: 5 hundredths gives "005" and then "0.05".
                        string sPret1 = iVal1.ToString();
                        if (sPret1.Length == 2)
                            sPret1 = "0" + sPret1;
                        else if (sPret1.Length == 1)
                            sPret1 = "00" + sPret1;

                        string sPret = "";
                        try
                        {
                            // The dot added here is removed again when the record is built, so the
                            // field holds only the padded digits, for example "397" or "005"; if
                            // Substring throws, sPret stays empty.
                            sPret = sPret1.ToString().Substring(0, sPret1.ToString().Length - 2) + "." + sPret1.ToString().Substring(sPret1.ToString().Length - 2, 2);
                        }
                        catch { }

                        // The quantity digits are padded to at least four characters, so 500
                        // thousandths becomes "0500", then "0.500", and "0500" once the dot is
                        // removed in the record.
                        string sCant1 = iVal2.ToString();
                        if (sCant1.Length == 3)
                            sCant1 = "0" + sCant1;
                        else if (sCant1.Length == 2)
                            sCant1 = "00" + sCant1;
                        else if (sCant1.Length == 1)
                            sCant1 = "000" + sCant1;

                        string sCant = "";
                        try
                        {
                            sCant = sCant1.ToString().Substring(0, sCant1.ToString().Length - 3) + "." + sCant1.ToString().Substring(sCant1.ToString().Length - 3, 3);
                        }
                        catch { }

                        string sDep = "1";
                        // GetDepartament receives the product name from column 1 and "1" as its
                        // default, and its result replaces the "1" set on the line above.
                        sDep = GetDepartament(this.Lista.Items[t1].SubItems[1].Text.ToString(), "1");

                        // An S record holds the name, the quantity in thousandths, the price in
                        // hundredths and the department, for example "S;Bread;3000;397;1;"; only
                        // the first record starts without a newline.
                        if (WCont == "")
                        WCont = "S;" + tDenumire + ";" + sCant.ToString().Replace(",", "").Replace(".", "") + ";" + sPret.ToString().Replace(",", "").Replace(".", "") + ";" + sDep + ";";
                        else
                        WCont = WCont + "\nS;" + tDenumire + ";" + sCant.ToString().Replace(",", "").Replace(".", "") + ";" + sPret.ToString().Replace(",", "").Replace(".", "") + ";" + sDep + ";";

                        // The printed line value is recomputed from the integers as price times
                        // quantity: 397 / 100000 * 3000 = 11.91. Against a line value of 11.90,
                        // the user is shown a difference of 0.01 and can stop the receipt.
                        decimal vval = Math.Round(Convert.ToDecimal(iVal1) / 100000 * Convert.ToDecimal(iVal2), 2, MidpointRounding.AwayFromZero);
                        vvTotal = vvTotal + vval;
                        if (vvVal != vval)
                        {
                            decimal vsss = vval - vvVal;
                            DialogResult WRdc = default(DialogResult);
                            WRdc = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + vsss.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                            if (WRdc == System.Windows.Forms.DialogResult.No)
                            {
                                AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                                return;
                            }
                        }
                    }

                    // A nonzero column 11 adds another ST/DV pair after the line's own record,
                    // with the amount in hundredths: 2.50 becomes "DV;250;".
                    if (vvTVA != 0)
                    {
                        int iVal3 = Convert.ToInt32(Math.Round(vvTVA, 2) * 100);
                        WCont += "\nST;\nDV;" + iVal3.ToString("0") + ";";
                    }
                }

                // When CodT holds a code other than "-", four T records numbered 0 to 3 are added;
                // the last one holds the code without semicolons or dots, cut to 32 characters.
                if (CodT.Text.Length > 0 && CodT.Text != "-")
                {
                    string p2 = CodT.Text.Replace(";", "").Replace(".", "");
                    if (p2.Length > 32)
                        p2 = p2.Substring(0, 32);
                    WCont += "\nT;Cod;0;";
                    WCont += "\nT;fiscal;1;";
                    WCont += "\nT;client :;2;";
                    WCont += "\nT;" + p2 + ";3;";
                }

                // Each payment amount is formatted with two decimals and its separator removed,
                // which gives hundredths: 25.5 becomes "25.50" and then "2550". Type 1 is cash,
                // type 2 is card plus vcec, type 3 is vtichet, and a zero amount writes no record.
                if (vcash != 0)
                {
                    WCont += "\nP;1;" + vcash.ToString("0.00").Replace(",", "").Replace(".", "") + ";";
                }
                if (vcard + vcec != 0)
                {
                    WCont += "\nP;2;" + (vcard + vcec).ToString("0.00").Replace(",", "").Replace(".", "") + ";";
                }
                if (vtichet != 0)
                {
                    WCont += "\nP;3;" + vtichet.ToString("0.00").Replace(",", "").Replace(".", "") + ";";
                }

                // The line-ending change is done once at the end so that every record can be built
                // with "\n" alone, and the file gets "\r\n" between records.
                WCont = WCont.Replace("\n", "\r\n");
                AfiseazaLog("Fisierul creeat : \n\n" + WCont + "\n\n");

                string WNume = "";
                try
                {
                    // The file name is only precise to the second, so an existing file with the
                    // same name is deleted first; if the delete fails, that error is ignored and
                    // StreamWriter overwrites the file anyway.
                    WNume = DF.BFDir + "/BF" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".inp";
                    try
                    {
                        if (File.Exists(WNume) == true)
                            File.Delete(WNume);
                    }
                    catch { }
                    // Any exception while creating or writing the file is caught below and aborts
                    // with a failure status; the form then stays open.
                    StreamWriter SW = new StreamWriter(WNume);
                    SW.Write(WCont);
                    SW.Close();
                }
                catch
                {
                    AfiseazaLog("Eroare la salvarea fisierului : " + WNume);
                    AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                    return;
                }

                // Once the file has been written, success is reported right away without any reply
                // from the device.
                AfiseazaLog("S-a tiparit bonul fiscal !!!");
                label20.Text = "Printare reusita !!!";
                AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");

                // Each of FFF, BBB and BBB2 that is not null gets ObsBon set to "Tiparit" before
                // the form closes.
                if (FFF != null) FFF.ObsBon = "Tiparit";
                if (BBB != null) BBB.ObsBon = "Tiparit";
                if (BBB2 != null) BBB2.ObsBon = "Tiparit";

                this.Close();
            }
        }

        /// <summary>
        /// Builds a path under the executable's folder of the form Bonuri/year/month/day, with
        /// month and day not zero-padded, for example .../3/7 for 7 March. It tries to create the
        /// folder, and if that fails the error is swallowed and the same path is returned, so
        /// callers cannot tell whether the folder exists.
        /// </summary>
        private string BonuriDir()
        {
            string vv = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "//Bonuri//" + DateTime.Now.Year.ToString() + "//" + DateTime.Now.Month.ToString() + "//" + DateTime.Now.Day.ToString();
            try
            {
                if (!Directory.Exists(vv))
                    Directory.CreateDirectory(vv);
                return vv;
            }
            catch { return vv; }
        }

        /// <summary>
        /// Writes a fixed one-line command to a timestamped .inp file, starts whichever of two
        /// executables exists in DF.BFDir, then polls with DatecsNumarOK for up to 30 plus 30
        /// seconds. It never closes the form, whatever the result.
        /// </summary>
        private void DatecsSertar()
        {
            AfiseazaLog("");
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool vx = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + vx.ToString());
            if (vx == false)
            {
                if (DF.BFDir == "")
                    AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
            }
            else
            {
                AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "\\DatPrint.exe");
                // vx2 records whether the first executable exists; only when it is missing is the
                // second one checked, and if neither exists the file is still written but no
                // process is started.
                vx = File.Exists(DF.BFDir + "\\DatPrint.exe");
                AfiseazaLog("Exe - " + vx.ToString());
                bool vx2 = true;
                if (vx == false)
                {
                    vx2 = false;
                    AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "\\FPrint.exe");
                    vx = File.Exists(DF.BFDir + "\\FPrint.exe");
                    AfiseazaLog("Exe - " + vx.ToString());
                }

                AfiseazaLog("Se creeaza fisierul");
                string WCont = "T,1,______,_,__;0;;;;;";
                AfiseazaLog("Fisierul creeat : \n\n" + WCont + "\n\n");

                string WNume = "";
                // RNume is replaced by WNume once the file has been written, so both polling loops
                // pass the written .inp path to DatecsNumarOK.
                string RNume = DF.BFDir + "\\DATPRINT.OUT";
                try
                {
                    WNume = DF.BFDir + "/BF" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".inp";
                    StreamWriter SW = new StreamWriter(WNume);
                    SW.Write(WCont);
                    SW.Close();
                }
                catch
                {
                    AfiseazaLog("Eroare la salvarea fisierului : " + WNume);
                    AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                    return;
                }
                RNume = WNume;

                // The working directory is saved because the fallback executable receives only the
                // bare file name and must run from the file's folder; it is set back right after
                // Start, on both branches.
                string DDDD = Directory.GetCurrentDirectory();
                if (vx2 == true || File.Exists(DF.BFDir + "\\FPrint.exe"))
                {
                    System.Diagnostics.Process PP = new System.Diagnostics.Process();
                    PP.StartInfo.FileName = DF.BFDir + "\\DatPrint.exe";
                    // The first executable receives the full path in quotes, while the fallback
                    // receives just the file name and relies on the working directory being
                    // changed to the file's folder.
                    if (File.Exists(DF.BFDir + "\\DatPrint.exe") == false)
                    {
                        PP.StartInfo.FileName = DF.BFDir + "\\FPrint.exe";
                        PP.StartInfo.Arguments = Path.GetFileName(WNume);
                        Directory.SetCurrentDirectory(Path.GetDirectoryName(WNume));
                    }
                    else
                        PP.StartInfo.Arguments = "\"" + WNume + "\"";
                    PP.Start();
                }
                Directory.SetCurrentDirectory(DDDD);

                // The first wait takes up to 30 one-second Thread.Sleep calls on the calling
                // thread. An answer counts when the file still exists and DatecsNumarOK returns
                // nonzero, or when the file has disappeared on any pass after the first one, where
                // cnt is still 30. Setting cnt to 0 and then decrementing it ends the loop.
                int cnt = 30;
                bool ccc = false;
                while (cnt > 0)
                {
                    AfiseazaLog("Se asteapta " + cnt.ToString() + " secunde raspunsul de la casa de marcat.");
                    System.Threading.Thread.Sleep(1000);
                    if (File.Exists(WNume) == true)
                    {
                        int iii = DatecsNumarOK(RNume);
                        if (iii != 0)
                        {
                            ccc = true;
                            AfiseazaLog("Raspuns casa de marcat.");
                            cnt = 0;
                        }
                    }
                    else
                    {
                        if (cnt != 30)
                        {
                            ccc = true;
                            AfiseazaLog("Raspuns casa de marcat.");
                            cnt = 0;
                        }
                    }
                    cnt--;
                }

                // The second wait calls DatecsNumarOK for up to 30 more seconds and stops at the
                // first nonzero result; the loop always runs at least once, so the starting value
                // of -1 is never the one checked below.
                if (ccc == true)
                {
                    AfiseazaLog("Se asteapta tiparirea bonului fiscal !!!");
                    int ccct = 30;
                    int iii = -1;
                    while (ccct > 0)
                    {
                        System.Threading.Thread.Sleep(1000);
                        ccct--;
                        iii = DatecsNumarOK(RNume);
                        if (iii != 0)
                        {
                            break;
                        }
                    }
                    // A result of 1 from DatecsNumarOK, or no answer within 30 seconds, is reported
                    // as an incomplete print. Any other non-zero result counts as printed.
                    if (iii == 1 || iii == 0)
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
                    }
                }
                else
                {
                    // When the first loop gets no answer within 30 seconds, the failure is shown
                    // and logged with AfiseazaLog only; AdaugaLog is not called on this path.
                    AfiseazaLog("Nu s-a putut printa bonul fiscal. Verificati daca este conectata casa de marcat !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                }
            }
        }

        /// <summary>
        /// Builds a text receipt that uses dots as decimal separators, writes it to a timestamped
        /// .txt file in DF.BFDir and starts the executable found there with arguments pointing to
        /// that file. Success is reported once the process has started, and the form then closes
        /// without waiting for the process to exit.
        /// </summary>
        private void Euro50T(decimal vcash, decimal vcard, decimal vtichet, decimal vcec)
        {
            AfiseazaLog("");
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool vx = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + vx.ToString());
            if (vx == false)
            {
                if (DF.BFDir == "")
                    AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
            }
            else
            {
                AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "/Elcomm.exe");
                // The executable is checked before any rows are read, so when it is missing
                // nothing is written.
                vx = File.Exists(DF.BFDir + "\\Elcomm.exe");
                AfiseazaLog("Exe - " + vx.ToString());
                if (vx == false)
                {
                    AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                }
                else
                {
                    AfiseazaLog("Se creeaza fisierul");
                    string WCont = "";
                    decimal vvTotal = 0;
                    // As in Partner200, the last two rows are left out and rows with a zero
                    // quantity are skipped.
                    for (int t1 = 0; t1 < this.Lista.Items.Count - 2; t1++)
                    {
                        decimal vvCant = 0;
                        decimal vvVal = 0;
                        decimal vvPV = 0;
                        decimal vvTVA = 0;
                        try
                        {
                            vvCant = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }

                        if (vvCant == 0)
                            continue;

                        if (vvCant < 0)
                        {
                            DialogResult WRdc = default(DialogResult);
                            WRdc = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus la cantitate. In bonul fiscal se va introduce ca reducere.\n\n" + "Doriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                            if (WRdc == System.Windows.Forms.DialogResult.Yes)
                                vvCant = 0 - vvCant;
                            else
                            {
                                AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                return;
                            }
                        }

                        try
                        {
                            // Column 4 is rounded to DF.nr_zec decimals and, like column 5, must
                            // parse as a decimal or the receipt aborts.
                            vvPV = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero);
                            vvVal = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                        try
                        {
                            vvVal = vvVal + Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                        }
                        catch { }
                        try
                        {
                            vvTVA = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                        }
                        catch { }

                        if (vvVal < 0)
                        {
                            DialogResult WRdc = default(DialogResult);
                            WRdc = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\n" + "Doriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                            if (WRdc == System.Windows.Forms.DialogResult.Yes)
                            {
                            }
                            else
                            {
                                AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                return;
                            }
                        }
                        // A negative value becomes a "-V;" record with the absolute amount, so
                        // -12.34 is written as "-V;12.34". The sign is then restored so that
                        // vvTotal goes down by 12.34.
                        if (vvVal < 0)
                        {
                            vvVal = 0 - vvVal;
                            WCont = WCont + "\n-V;" + vvVal.ToString("0.00").Replace(",", ".");
                            vvVal = 0 - vvVal;
                            vvTotal += vvVal;
                        }
                        else
                        {
                            decimal vpp = 0;
                            try
                            {
                                vpp = Math.Round(Convert.ToDecimal(this.Lista.Items[t1].SubItems[6].Text) / Convert.ToDecimal(this.Lista.Items[t1].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                            }
                            catch { }
                            decimal vpv;

                            if (vvCant == 1)
                                vpv = Math.Round(vvVal / vvCant, 2, MidpointRounding.AwayFromZero);
                            else
                            {
                                vpv = Math.Round(vvVal / vvCant, 2, MidpointRounding.AwayFromZero);
                            }
                            // The quantity is rounded here to 2 decimals although it was read with
                            // 3, so 1.255 becomes 1.26 with MidpointRounding.AwayFromZero; the
                            // record and the check below both use this rounded quantity.
                            vvCant = Math.Round(vvCant, 2, MidpointRounding.AwayFromZero);
                            string tDenumire = this.Lista.Items[t1].SubItems[1].Text.Replace(";", "");
                            tDenumire = ScoateCaractere(tDenumire, '.');
                            if (tDenumire.Length > 18)
                                tDenumire = tDenumire.Substring(0, 18);

                            // GetCotaTVA receives the text of the last column, the default "1",
                            // and the column 6 and column 5 texts, and its result is written as
                            // the fourth field of the record.
                            string sCod1 = GetCotaTVA(this.Lista.Items[t1].SubItems[this.Lista.Columns.Count - 1].Text.ToString(), "1", this.Lista.Items[t1].SubItems[6].Text, this.Lista.Items[t1].SubItems[5].Text);

                            string sCod = "";
                            try
                            {
                                // The code is built from the letters and digits of column 2, which
                                // Char.IsLetterOrDigit accepts in any script, and is cut to 5
                                // characters; an exception leaves whatever was collected so far.
                                string temp = this.Lista.Items[t1].SubItems[2].Text;
                                for (int i = 0; i < temp.Length; i++)
                                    if (Char.IsLetterOrDigit(temp[i]))
                                        sCod += temp[i].ToString();
                                if (sCod.Length > 5)
                                    sCod = sCod.Substring(0, 5);
                            }
                            catch { }
                            // An SI record holds the name, unit price, the GetCotaTVA result,
                            // quantity, the literals "*" and "1", and the code, for example
                            // "SI;Bread;3.97;1;3.00;*;1;AB12". ToString("0.00") uses the current
                            // culture, and Replace turns a comma separator into a dot.
                            if (WCont == "")
                            WCont = "SI;" + tDenumire + ";" + vpv.ToString("0.00").Replace(",", ".") + ";" + sCod1 + ";" + vvCant.ToString("0.00").Replace(",", ".") + ";*;1;" + sCod;
                            else
                            WCont = WCont + "\nSI;" + tDenumire + ";" + vpv.ToString("0.00").Replace(",", ".") + ";" + sCod1 + ";" + vvCant.ToString("0.00").Replace(",", ".") + ";*;1;" + sCod;

                            // The printed value is the unit price times the rounded quantity: 3.97
                            // * 3.00 = 11.91. Against a line value of 11.90, the user is asked
                            // whether to go on with a 0.01 difference.
                            decimal vval = Math.Round(vpv * vvCant, 2, MidpointRounding.AwayFromZero);
                            vvTotal = vvTotal + vval;
                            if (vvVal != vval)
                            {
                                decimal vsss = vval - vvVal;
                                DialogResult WRdc = default(DialogResult);
                                WRdc = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + vsss.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                                if (WRdc == System.Windows.Forms.DialogResult.No)
                                {
                                    AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                    label20.Text = "PRINTARE NEREUSITA !!!";
                                    AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                                    return;
                                }
                            }
                        }

                        // A nonzero column 11 amount is written as a "-V;" record and subtracted
                        // from vvTotal; a negative amount is formatted with its minus sign, as
                        // "-V;-2.50".
                        if (vvTVA != 0)
                        {
                            WCont = WCont + "\n-V;" + vvTVA.ToString("0.00").Replace(",", ".");
                            vvTotal -= vvTVA;
                        }
                    }

                    // Card, vtichet and vcec each get their own PV record with a dotted
                    // two-decimal amount, and vtichet and vcec both use the "check" label. Cash is
                    // written last as a bare "PV" with no amount, and zero amounts write nothing.
                    if (vcard != 0)
                        WCont = WCont + "\nPV;" + vcard.ToString("0.00").Replace(",", ".") + ";card;national";
                    if (vtichet != 0)
                        WCont = WCont + "\nPV;" + vtichet.ToString("0.00").Replace(",", ".") + ";check;national";
                    if (vcec != 0)
                        WCont = WCont + "\nPV;" + vcec.ToString("0.00").Replace(",", ".") + ";check;national";
                    if (vcash != 0)
                        WCont += "\nPV";

                    AfiseazaLog("Fisierul creeat : \n\n" + WCont + "\n\n");

                    string WNume = "";
                    string NNume = "";
                    try
                    {
                        // NNume is kept apart from WNume so it can be put into the /file: argument
                        // later; a file with the same name from the same second is overwritten by
                        // StreamWriter.
                        NNume = "BF" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                        WNume = DF.BFDir + "/" + NNume;
                        StreamWriter SW = new StreamWriter(WNume);
                        SW.Write(WCont);
                        SW.Close();
                    }
                    catch
                    {
                        AfiseazaLog("Eroare la salvarea fisierului : " + WNume);
                        AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                        return;
                    }

                    // The working directory is saved and set back around Start, although this
                    // branch does not change it itself.
                    string DDDD = Directory.GetCurrentDirectory();
                    System.Diagnostics.Process PP = new System.Diagnostics.Process();
                    PP.StartInfo.FileName = DF.BFDir + "\\Elcomm.exe";
                    // The full file path is passed with /file:, quoted so a folder with spaces
                    // arrives whole.
                    PP.StartInfo.Arguments = "/receipt:registration:sale /file:\"" + DF.BFDir + "/" + NNume + "\"";
                    AfiseazaLog("S-a rulat linia de coamnda : \nElcomm.exe " + PP.StartInfo.Arguments);
                    PP.Start();
                    Directory.SetCurrentDirectory(DDDD);

                    // Process.Start returns without waiting for the executable to finish, so this
                    // status means the file was handed over, not that the receipt was printed.
                    AfiseazaLog("S-a trimis bonul fiscal la casa de marcat !!!");
                    label20.Text = "Printare reusita !!!";
                    AdaugaLog("BF : Printare OK", "S-a trimis bonul fiscal !!!");

                    // The form closes only on this path; every earlier return leaves it open with
                    // a failure status in label20.
                    Close();
                }
            }
        }
    }
}
