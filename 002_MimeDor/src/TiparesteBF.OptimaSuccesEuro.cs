/*
 * Turns the item rows of the Lista list view into a semicolon-separated fiscal receipt and saves
 * it as a text file in the folder DF.BFDir, in one of three layouts. OptimaCR and SuccesM only
 * write the file, while Euro also checks for Comm2A.exe and file_arg.txt and then starts that
 * program with the saved file's path. All three follow the same order. They check the folder and
 * read each row's quantity, value, column 6 and decont columns. They add one record per item, then
 * one record per nonzero payment amount, and finally log, set label20 and close the form. An
 * unreadable quantity or value, or a prompt answered No, returns before anything is written,
 * leaving label20 showing failure and the form open.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MimeDor
{
    public partial class TiparesteBF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes item prices and quantities as digit strings with the decimal separator stripped.
        /// Payment records carry the DF.BFPlataCash, DF.BFPlataCard, DF.BFPlataTichet and
        /// DF.BFPlataCec codes. The four amounts are not compared with the item total, and each
        /// nonzero one becomes its own record in the order vcash, vcard, vtichet, vcec.
        /// </summary>
        private void OptimaCR(decimal vcash, decimal vcard, decimal vtichet, decimal vcec)
        {
            AfiseazaLog("");
            //Se verifica existenta directorului 
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            // An empty DF.BFDir also fails here, because Directory.Exists returns false for an
            // empty path, and the next branch adds the extra message for that case.
            bool file = System.IO.Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + file.ToString());
            if (!file)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                // label20 carries the visible outcome, and each failure path in this method sets
                // it before returning without closing the form.
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            //Exista executabilul
            AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "/QCommDRV.exe");
            // The result is only logged. The empty block lets the receipt go on when QCommDRV.exe
            // is missing, and this method never starts it.
            file = System.IO.File.Exists(DF.BFDir + "\\QCommDRV.exe");
            AfiseazaLog("Exe - " + file.ToString());
            if (!file)
            {
            }
            //Se creeaza fisierul
            AfiseazaLog("Se creeaza fisierul");
            string BonFiscal = "";

            // A CodT of "-" counts as absent. When a code is present, the text from
            // OptimaImarteText5 for "Cod fiscal" and the code starts the file.
            if (CodT.Text.Length > 0 && CodT.Text != "-")
            {
                BonFiscal = OptimaImarteText5("Cod fiscal\n" + CodT.Text);
            }

            // DF.BFText goes after the fiscal code text, or starts the file when there is none,
            // and the length check keeps a leading newline off this part.
            if (DF.BFText.Length > 0) if (BonFiscal.Length > 0) BonFiscal = BonFiscal + "\n" + OptimaImarteText5(DF.BFText); else BonFiscal = OptimaImarteText5(DF.BFText);
            // totalincasat adds each item's control value and each negative row total, and
            // subtracts each decont.
            decimal totalincasat = 0;
            // The bound stops two rows short of Lista.Items.Count, so the last two rows are never
            // read, and a list with fewer than three rows yields no item records.
            for (int ii = 0; ii < Lista.Items.Count - 2; ii++)
            {
                decimal cant = 0;
                try
                {
                    // Column 3 is parsed with the current culture and rounded to three decimals,
                    // with halves going away from zero, e.g. 1.2345 → 1.235.
                    cant = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[3].Text), 3, MidpointRounding.AwayFromZero); //cantitate
                }
                catch
                {
                    // One unparsable quantity aborts the whole receipt, including rows already
                    // handled. Nothing has been saved at this point.
                    AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                // A zero quantity skips only this row. The rows after it are still read.
                if (cant == 0)
                {
                    continue;
                }
                if (cant < 0)
                {
                    // Only a Yes lets a negative quantity through. Its sign is then flipped so the
                    // record gets a positive quantity, while valoare keeps its own sign.
                    DialogResult rspuns = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus la cantitate. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                    if (rspuns == DialogResult.Yes)
                    {
                        cant = 0 - cant;
                    }
                    else
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                }
                decimal pret = 0;
                decimal valoare = 0;
                decimal decont = 0;
                try
                {
                    // pret is rounded to DF.nr_zec decimals and must parse, or the receipt aborts.
                    pret = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero); //pret unitar
                    valoare = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[5].Text), 2, MidpointRounding.AwayFromZero); //valoare
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                try
                {
                    // Column 6, marked tva, is added to the rounded column 5 total. If column 6 is
                    // unreadable, the total stays at column 5 alone.
                    valoare = valoare + Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[6].Text), 2, MidpointRounding.AwayFromZero); //tva
                }
                catch { }
                try
                {
                    // Column 11 falls back to zero when it is unreadable or absent, since an index
                    // past the last subitem also lands in the catch, so such rows get no decont
                    // record.
                    decont = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[11].Text), 2, MidpointRounding.AwayFromZero); //decont
                }
                catch { }

                // A negative row total becomes a "7;" record carrying its absolute value as
                // digits, e.g. -12.50 → "1250". The sign is restored afterwards, so totalincasat
                // drops by 12.50.
                if (valoare < 0)
                {
                    valoare = 0 - valoare;
                    BonFiscal = BonFiscal + "\n7;1;0;1;0;" + valoare.ToString("0.00").Replace(",", "").Replace(".", "") + ";1";
                    // When DF.BFProd is "DA", the product name with semicolons removed follows as
                    // text produced by OptimaImarteText5.
                    if (DF.BFProd == "DA") BonFiscal = BonFiscal + "\n" + OptimaImarteText5(Lista.Items[ii].SubItems[1].Text.Replace(";", ""));
                    valoare = 0 - valoare;
                    totalincasat += valoare;
                }
                else
                {
                    decimal pretcutva = 0;
                    decimal cotat = 0;
                    try
                    {
                        // cotat is column 6 divided by column 5 as a whole percentage, e.g. 1.90 /
                        // 10.00 → 19. A zero or unreadable column 5 leaves it at 0.
                        cotat = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[ii].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }

                    // The unit price sent is derived from the total, not from pret: valoare / cant
                    // rounded to two decimals, e.g. 10.00 / 3 → 3.33.
                    if (cant == 1)
                        pretcutva = Math.Round(valoare / cant, 2, MidpointRounding.AwayFromZero);
                    else
                        pretcutva = Math.Round(valoare / cant, 2, MidpointRounding.AwayFromZero);

                    // cant has at most three decimals from the earlier rounding. The record writes
                    // it with five decimals and the separator stripped, e.g. 1.5 → "150000".
                    cant = Math.Round(cant, 5, MidpointRounding.AwayFromZero);

                    // Semicolons are removed because they separate fields in every record, and the
                    // name is then cut to 18 characters.
                    string denumire = Lista.Items[ii].SubItems[1].Text.Replace(";", "");
                    denumire = ScoateCaractere(denumire, '.');
                    if (denumire.Length > 18) denumire = denumire.Substring(0, 18);
                    // The VAT code comes from GetCotaTVA, given the last column's text, "1", and
                    // the texts of columns 6 and 5.
                    string cotatva = GetCotaTVA(Lista.Items[ii].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[ii].SubItems[6].Text, Lista.Items[ii].SubItems[5].Text);
                    // A DF.TVA of "NEPLATITOR DE TVA" in any letter case forces the code to "7",
                    // whatever GetCotaTVA returned.
                    if (DF.TVA.ToUpper() == "NEPLATITOR DE TVA") cotatva = "7";
                    string codproduscasa = "";
                    try
                    {
                        string cod = Lista.Items[ii].SubItems[2].Text;
                        // Only the letters and digits of column 2 are kept, up to five of them,
                        // e.g. "AB-12/345" → "AB123".
                        for (int iic = 0; iic < cod.Length; iic++) if (Char.IsLetterOrDigit(cod[iic])) codproduscasa += cod[iic].ToString();
                        if (codproduscasa.Length > 5) codproduscasa = codproduscasa.Substring(0, 5);
                    }
                    catch { }
                    // The fields are "1", name, "1", VAT code, price digits and quantity digits.
                    // Both "," and "." are stripped, so the output is the same under either
                    // culture, e.g. 3.33 → "333". The empty check keeps a first record from
                    // starting with a newline.
                    if (BonFiscal == "") BonFiscal = "1;" + denumire + ";1;" + cotatva + ";" + pretcutva.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + cant.ToString("0.00000").Replace(",", "").Replace(".", ""); else BonFiscal = BonFiscal + "\n" + "1;" + denumire + ";1;" + cotatva + ";" + pretcutva.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + cant.ToString("0.00000").Replace(",", "").Replace(".", "");
                    // contrlval multiplies the sent price back by the quantity, e.g. 3.33 × 3 →
                    // 9.99, to get the amount the line will show.
                    decimal contrlval = Math.Round(pretcutva * cant, 2, MidpointRounding.AwayFromZero);
                    totalincasat += contrlval;
                    // When this differs from valoare, e.g. 9.99 against 10.00 gives −0.01, the
                    // user chooses. No aborts and also writes an AdaugaLog entry.
                    if (valoare != contrlval)
                    {
                        decimal dif = contrlval - valoare;
                        DialogResult raspuns = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dif.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (raspuns == DialogResult.No) //nu vrea
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                            return;
                        }
                    }
                }

                // A nonzero decont adds another "7;" record with its amount as digits and lowers
                // totalincasat. This runs after both the negative and the positive branch.
                if (decont != 0)
                {
                    BonFiscal = BonFiscal + "\n7;1;0;1;0;" + decont.ToString("0.00").Replace(",", "").Replace(".", "") + ";1";
                    totalincasat -= decont;
                }
            }
            // Each nonzero amount adds a "5;" record holding the amount's digits and the DF code
            // for that kind. Zero amounts add no line.
            if (vcash != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vcash.ToString("0.00").Replace(",", "").Replace(".", "") + ";"+ DF.BFPlataCash + ";1;0";
            }
            if (vcard != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vcard.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + DF.BFPlataCard + ";1;0";
            }
            if (vtichet != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vtichet.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + DF.BFPlataTichet + ";1;0";
            }
            if (vcec != 0) BonFiscal = BonFiscal + "\n" + "5;" + vcec.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + DF.BFPlataCec + ";1;0";

            AfiseazaLog("Fisierul creeat : \n\n" + BonFiscal + "\n\n");

            string fisier = "";
            string fisiersalvat = "";
            try
            {
                // The name uses local time to the second, so two receipts saved in the same second
                // share a path and the later write replaces the earlier file.
                fisier = DF.BFDir + "/ONLINE_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".TXT";
                // StreamWriter uses its default UTF-8 encoding, and lines in this layout are
                // separated by "\n" alone.
                System.IO.StreamWriter writer = new System.IO.StreamWriter(fisier);
                writer.Write(BonFiscal);
                writer.Close();
            }
            catch
            {
                // A failed save also writes an AdaugaLog entry. The form stays open so the attempt
                // can be repeated.
                AfiseazaLog("Eroare la salvarea fisierului : " + fisier);
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                return;
            }
            string patruba = System.IO.Directory.GetCurrentDirectory();

            // Reaching this point means only that the file was saved. No program is started here
            // and nothing is read back from the register.
            AfiseazaLog("S-a trimis bonul fiscal la casa de marcat !!!");
            label20.Text = "Printare reusita !!!";
            AdaugaLog("BF : Printare OK", "S-a trimis bonul fiscal !!!");
            // The form closes only after a successful save.
            this.Close();


        }

        /// <summary>
        /// Reads the rows exactly as OptimaCR does but uses another layout. The text opens with a
        /// "0;1;0;1" header, quantities keep a dot separator, and all line breaks become "\r\n"
        /// before saving.
        /// </summary>
        private void SuccesM(decimal vcash, decimal vcard, decimal vtichet, decimal vcec)
        {
            AfiseazaLog("");
            //Se verifica existenta directorului 
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool file = System.IO.Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + file.ToString());
            if (!file)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            //Se creeaza fisierul
            AfiseazaLog("Se creeaza fisierul");
            // Without a CodT, the file opens with this fixed header line.
            string BonFiscal = "0;1;0;1";

            if (CodT.Text.Length > 0 && CodT.Text != "-")
            {

                string codT = "";
                // Any exception from reading CodTCombo.Text leaves codT empty, and the "40;"
                // record is still written with an empty field.
                try
                {
                    codT = CodTCombo.Text;
                }
                catch { }
                // With a CodT, a "40;" record comes first, holding the combo text and the code
                // with spaces removed, followed by the header with a trailing "I" field.
                BonFiscal = "40;" + codT + ";" + CodT.Text.Replace(" ", "") + "; \n0;1;0;1;I";
            }
            // BonFiscal already holds the header here, so DF.BFText is joined after a newline.
            if (DF.BFText.Length > 0) BonFiscal = BonFiscal + "\n" + OptimaImarteText5(DF.BFText);
            decimal totalincasat = 0;
            // Same bound as OptimaCR: the final two rows of Lista are left out.
            for (int ii = 0; ii < Lista.Items.Count - 2; ii++)
            {
                decimal cant = 0;
                try
                {
                    cant = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[3].Text), 3, MidpointRounding.AwayFromZero); //cantitate
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                if (cant == 0)
                {
                    continue;
                }
                if (cant < 0)
                {
                    DialogResult rspuns = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus la cantitate. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                    if (rspuns == DialogResult.Yes)
                    {
                        cant = 0 - cant;
                    }
                    else
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                }
                decimal pret = 0;
                decimal valoare = 0;
                decimal decont = 0;
                try
                {
                    pret = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero); //pret unitar
                    valoare = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[5].Text), 2, MidpointRounding.AwayFromZero); //valoare
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                try
                {
                    valoare = valoare + Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[6].Text), 2, MidpointRounding.AwayFromZero); //tva
                }
                catch { }
                try
                {
                    decont = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[11].Text), 2, MidpointRounding.AwayFromZero); //decont
                }
                catch { }

                if (valoare < 0)
                {
                    valoare = 0 - valoare;
                    // Negative row totals here use the "7;1;1;1;0;" prefix, while the decont
                    // record below keeps "7;1;0;1;0;".
                    BonFiscal = BonFiscal + "\n7;1;1;1;0;" + valoare.ToString("0.00").Replace(",", "").Replace(".", "") + ";1";
                    if (DF.BFProd == "DA") BonFiscal = BonFiscal + "\n" + OptimaImarteText5(Lista.Items[ii].SubItems[1].Text.Replace(";", ""));
                    valoare = 0 - valoare;
                    totalincasat += valoare;
                }
                else
                {
                    decimal pretcutva = 0;
                    decimal cotat = 0;
                    try
                    {
                        cotat = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[ii].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }

                    if (cant == 1)
                        pretcutva = Math.Round(valoare / cant, 2, MidpointRounding.AwayFromZero);
                    else
                        pretcutva = Math.Round(valoare / cant, 2, MidpointRounding.AwayFromZero);

                    cant = Math.Round(cant, 5, MidpointRounding.AwayFromZero);

                    string denumire = Lista.Items[ii].SubItems[1].Text.Replace(";", "");
                    denumire = ScoateCaractere(denumire, '.');
                    if (denumire.Length > 18) denumire = denumire.Substring(0, 18);
                    string cotatva = GetCotaTVA(Lista.Items[ii].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[ii].SubItems[6].Text, Lista.Items[ii].SubItems[5].Text);
                    if (DF.TVA.ToUpper() == "NEPLATITOR DE TVA") cotatva = "7";
                    string codproduscasa = "";
                    try
                    {
                        string cod = Lista.Items[ii].SubItems[2].Text;
                        for (int iic = 0; iic < cod.Length; iic++) if (Char.IsLetterOrDigit(cod[iic])) codproduscasa += cod[iic].ToString();
                        if (codproduscasa.Length > 5) codproduscasa = codproduscasa.Substring(0, 5);
                    }
                    catch { }
                    // The quantity is written with three decimals and any comma turned into a dot,
                    // so 1.5 → "1.500" under either culture. The price still has its separator
                    // stripped (3.33 → "333").
                    if (BonFiscal == "") BonFiscal = "1;" + denumire + ";1;" + cotatva + ";" + pretcutva.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + cant.ToString("0.000").Replace(",", "."); else BonFiscal = BonFiscal + "\n" + "1;" + denumire + ";1;" + cotatva + ";" + pretcutva.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + cant.ToString("0.000").Replace(",", ".");
                    // Same control check as OptimaCR: 3.33 × 3 → 9.99 against a 10.00 total brings
                    // up the prompt.
                    decimal contrlval = Math.Round(pretcutva * cant, 2, MidpointRounding.AwayFromZero);
                    totalincasat += contrlval;
                    if (valoare != contrlval)
                    {
                        decimal dif = contrlval - valoare;
                        DialogResult raspuns = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dif.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (raspuns == DialogResult.No) //nu vrea
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                            return;
                        }
                    }
                }

                if (decont != 0)
                {
                    BonFiscal = BonFiscal + "\n7;1;0;1;0;" + decont.ToString("0.00").Replace(",", "").Replace(".", "") + ";1";
                    totalincasat -= decont;
                }
            }
            if (vcash != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vcash.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + DF.BFPlataCash + ";1;0";
            }
            if (vcard != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vcard.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + DF.BFPlataCard + ";1;0";
            }
            if (vtichet != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vtichet.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + DF.BFPlataTichet + ";1;0";
            }
            if (vcec != 0) BonFiscal = BonFiscal + "\n" + "5;" + vcec.ToString("0.00").Replace(",", "").Replace(".", "") + ";" + DF.BFPlataCec + ";1;0";

            // The conversion runs on the finished text, so the header, the "40;" record and every
            // appended record all end in "\r\n", and the log below shows the text as saved.
            BonFiscal = BonFiscal.Replace("\n", "\r\n");
            AfiseazaLog("Fisierul creeat : \n\n" + BonFiscal + "\n\n");

            string fisier = "";
            string fisiersalvat = "";
            try
            {
                // Uses the same ONLINE_ timestamp name as OptimaCR, with the same one-second
                // granularity.
                fisier = DF.BFDir + "/ONLINE_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".TXT";
                System.IO.StreamWriter writer = new System.IO.StreamWriter(fisier);
                writer.Write(BonFiscal);
                writer.Close();
            }
            catch
            {
                AfiseazaLog("Eroare la salvarea fisierului : " + fisier);
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                return;
            }
            string patruba = System.IO.Directory.GetCurrentDirectory();

            AfiseazaLog("S-a trimis bonul fiscal la casa de marcat !!!");
            label20.Text = "Printare reusita !!!";
            AdaugaLog("BF : Printare OK", "S-a trimis bonul fiscal !!!");
            // The form closes only after a successful save.
            this.Close();
        }

        /// <summary>
        /// Sends prices and quantities as integers in hundredths, uses fixed payment codes, and
        /// after saving starts Comm2A.exe with the file's path. It therefore needs both the
        /// executable and file_arg.txt in DF.BFDir. model only changes the scale of the quantity.
        /// </summary>
        private void Euro(decimal vcash, decimal vcard, decimal vtichet, decimal vcec, string model)
        {
            AfiseazaLog("");
            //Se verifica existenta directorului 
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool file = System.IO.Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + file.ToString());
            if (!file)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            //Exista executabilul
            AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "/Comm2A.exe");
            // A missing Comm2A.exe stops the receipt here, because this method launches it later.
            file = System.IO.File.Exists(DF.BFDir + "\\Comm2A.exe");
            AfiseazaLog("Exe - " + file.ToString());
            if (!file)
            {
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }
            //Exista fisierul de configurare
            AfiseazaLog("Se verifica existenta fisierului de configurare ... " + DF.BFDir + "/file_arg.txt");
            file = System.IO.File.Exists(DF.BFDir + "\\file_arg.txt");
            AfiseazaLog("txt - " + file.ToString());
            if (!file)
            {
                AfiseazaLog("Nu se gaseste fisierul de configurare : " + DF.BFDir + "/file_arg.txt\nIn acest fisier trebuie sa fie paramatrii liniei de comanda fara parametri de tip fisier (bon si eroare). De ex. :\n/ro /t /com:1 /speed:38400 /ecr:30 /num:1 /o:81");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }
            //se citeste fisierul de configurare
            string fisierconfig = "";
            // Only the first line of file_arg.txt is used. If opening or reading throws,
            // fisierconfig stays empty and the check below stops the receipt.
            try
            {
                System.IO.StreamReader objReader = new System.IO.StreamReader(DF.BFDir + "/file_arg.txt");
                fisierconfig = objReader.ReadLine();
                objReader.Close();
            }
            catch
            {
            }
            if (fisierconfig == "")
            {
                AfiseazaLog("Nu se gaseste nimic in fisierul de configurare : " + DF.BFDir + "/file_arg.txt");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            //Se creeaza fisierul
            AfiseazaLog("Se creeaza fisierul");
            string BonFiscal = "";
            // This layout has no fiscal code record, and DF.BFText, passed through
            // EuroImarteText5, is the only opening text.
            if (DF.BFText.Length > 0) BonFiscal = EuroImarteText5(DF.BFText);
            decimal totalincasat = 0;
            for (int ii = 0; ii < Lista.Items.Count - 2; ii++)
            {
                decimal cant = 0;
                try
                {
                    cant = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[3].Text), 3, MidpointRounding.AwayFromZero); //cantitate
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                if (cant == 0)
                {
                    continue;
                }
                if (cant < 0)
                {
                    DialogResult rspuns = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus la cantitate. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                    if (rspuns == DialogResult.Yes)
                    {
                        cant = 0 - cant;
                    }
                    else
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                }
                decimal pret = 0;
                decimal valoare = 0;
                decimal decont = 0;
                try
                {
                    pret = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero); //pret unitar
                    valoare = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[5].Text), 2, MidpointRounding.AwayFromZero); //valoare
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                try
                {
                    valoare = valoare + Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[6].Text), 2, MidpointRounding.AwayFromZero); //tva
                }
                catch { }
                try
                {
                    decont = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[11].Text), 2, MidpointRounding.AwayFromZero); //decont
                }
                catch { }
                // Any negative row total asks for confirmation too, after the quantity prompt, so
                // a row with both a negative quantity and a negative total is asked about twice.
                if (valoare < 0)
                {
                    DialogResult rspuns = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                    if (rspuns == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                }
                if (valoare < 0)
                {
                    valoare = 0 - valoare;
                    BonFiscal = BonFiscal + "\n7;1;1;1;0;" + valoare.ToString("0.00").Replace(",", "").Replace(".", "") + ";1";
                    if (DF.BFProd == "DA") BonFiscal = BonFiscal + "\n" + EuroImarteText5(Lista.Items[ii].SubItems[1].Text.Replace(";", ""));
                    valoare = 0 - valoare;
                    totalincasat += valoare;
                }
                else
                {
                    decimal pretcutva = 0;
                    decimal cotat = 0;
                    try
                    {
                        cotat = Math.Round(Convert.ToDecimal(Lista.Items[ii].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[ii].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }

                    if (cant == 1)
                        pretcutva = Math.Round(valoare / cant, 2, MidpointRounding.AwayFromZero);
                    else
                        pretcutva = Math.Round(valoare / cant, 2, MidpointRounding.AwayFromZero);
                    // pcutva is the price in hundredths. pretcutva has two decimals, so ×100 is a
                    // whole number, e.g. 3.33 → 333. A value too large for int makes the
                    // conversion throw, and the receipt aborts.
                    int pcutva = 0;
                    try
                    {
                        pcutva = Convert.ToInt32(pretcutva * 100);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }

                    // The quantity is cut to two decimals, e.g. 1.255 → 1.26, then sent as an
                    // integer: ×100 gives 126, or ×1000 gives 1260 when model is exactly "EURO
                    // (Comm2A.exe) c*10".
                    cant = Math.Round(cant, 2, MidpointRounding.AwayFromZero);
                    int kilogram = Convert.ToInt32(cant * 100);
                    if (model == "EURO (Comm2A.exe) c*10") kilogram = Convert.ToInt32(cant * 1000);

                    string denumire = Lista.Items[ii].SubItems[1].Text.Replace(";", "");
                    denumire = ScoateCaractere(denumire, '.');
                    // Names may be 20 characters long in this layout.
                    if (denumire.Length > 20) denumire = denumire.Substring(0, 20);
                    string depart = "1";
                    // There is no "NEPLATITOR DE TVA" override here, so GetCotaTVA's code is sent
                    // as returned.
                    string cotatva = GetCotaTVA(Lista.Items[ii].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[ii].SubItems[6].Text, Lista.Items[ii].SubItems[5].Text);
                    // The fields are "1", name, "1", "1", VAT code, price in hundredths, scaled
                    // quantity, "0" and "1". The empty check keeps a first record from starting
                    // with a newline.
                    if (BonFiscal == "") BonFiscal = "1;" + denumire + ";1;1;" + cotatva + ";" + pcutva.ToString() + ";" + kilogram.ToString() + ";0;1";
                    else BonFiscal = BonFiscal + "\n" + "1;" + denumire + ";1;1;" + cotatva + ";" + pcutva.ToString() + ";" + kilogram.ToString() + ";0;1";

                    // With BFProd "DA", the name is repeated as text after every item record, not
                    // only after negative rows.
                    if (DF.BFProd == "DA") BonFiscal = BonFiscal + "\n" + EuroImarteText5(Lista.Items[ii].SubItems[1].Text.Replace(";", ""));

                    // The check uses the two-decimal quantity, so rounding cant can also cause a
                    // difference. For example, total 5.00 and cant 1.255 give a price of 3.98 and
                    // a quantity of 1.26, and 398 × 1.26 / 100 → 5.01 brings up the prompt.
                    decimal contrlval = Math.Round(Convert.ToDecimal(pcutva) * Convert.ToDecimal(cant) / 100, 2, MidpointRounding.AwayFromZero);
                    totalincasat += contrlval;
                    if (valoare != contrlval)
                    {
                        decimal dif = contrlval - valoare;
                        DialogResult raspuns = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dif.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (raspuns == DialogResult.No) //nu vrea
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");
                            return;
                        }
                    }
                }

                // The decont record here uses "7;1;1;1;0;" and is also followed by the name when
                // BFProd is "DA".
                if (decont != 0)
                {
                    BonFiscal = BonFiscal + "\n7;1;1;1;0;" + decont.ToString("0.00").Replace(",", "").Replace(".", "") + ";1";
                    if (DF.BFProd == "DA") BonFiscal = BonFiscal + "\n" + EuroImarteText5(Lista.Items[ii].SubItems[1].Text.Replace(";", ""));
                    totalincasat -= decont;
                }
            }
            // Payment codes are fixed: 0 for vcash, 1 for vcard, and 2 for both vtichet and vcec.
            // The DF.BFPlata settings are not read.
            if (vcash != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vcash.ToString("0.00").Replace(",", "").Replace(".", "") + ";0;0;0";
            }
            if (vcard != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vcard.ToString("0.00").Replace(",", "").Replace(".", "") + ";1;0;0";
            }
            if (vtichet != 0)
            {
                BonFiscal = BonFiscal + "\n" + "5;" + vtichet.ToString("0.00").Replace(",", "").Replace(".", "") + ";2;0;0";
            }
            if (vcec != 0) BonFiscal = BonFiscal + "\n" + "5;" + vcec.ToString("0.00").Replace(",", "").Replace(".", "") + ";2;0;0";

            AfiseazaLog("Fisierul creeat : \n\n" + BonFiscal + "\n\n");

            string fisier = "";
            string fisiersalvat = "";
            try
            {
                // The bare file name is kept in fisiersalvat because the command line builds both
                // the data path and the .err path from it.
                fisiersalvat = "BF" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                fisier = DF.BFDir + "/" + fisiersalvat;
                System.IO.StreamWriter writer = new System.IO.StreamWriter(fisier);
                writer.Write(BonFiscal);
                writer.Close();
            }
            catch
            {
                AfiseazaLog("Eroare la salvarea fisierului : " + fisier);
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");
                return;
            }
            // The working directory read before the launch is set back right after Start.
            string patruba = System.IO.Directory.GetCurrentDirectory();
            System.Diagnostics.Process var = new System.Diagnostics.Process();
            var.StartInfo.FileName = DF.BFDir + "\\Comm2A.exe";
            // The first line of file_arg.txt supplies the port and model switches. The receipt and
            // error file paths are added here, quoted so a folder with spaces arrives whole, and the
            // error file has the receipt's name with .err in place of .txt.
            var.StartInfo.Arguments = fisierconfig + " /data_file:\"" + DF.BFDir + "/" + fisiersalvat + "\" /err_file:\"" + DF.BFDir + "/" + fisiersalvat.Replace(".txt", ".err") + "\"";
            AfiseazaLog("S-a rulat linia de comanda : \nComm2A.exe " + var.StartInfo.Arguments);
            // Start returns once the program is launched. The method does not wait for Comm2A.exe
            // or read its .err file, so the success message below means only that the program was
            // started.
            var.Start();
            System.IO.Directory.SetCurrentDirectory(patruba);

            AfiseazaLog("S-a trimis bonul fiscal la casa de marcat !!!");
            label20.Text = "Printare reusita !!!";
            AdaugaLog("BF : Printare OK", "S-a trimis bonul fiscal !!!");
            // The form closes once the program has been started.
            this.Close();
        }
    }
}
