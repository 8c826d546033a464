/*
 * Turns the rows of the Lista invoice grid into a fiscal receipt command file for one of two cash
 * register clients, writes it into DF.BFDir and starts that client on it. CARAT and ORGTECH read
 * the same columns: 3 is the quantity, 5 and 6 are parts of the line value, 11 is an extra
 * deduction, and the last column gives the VAT code. Both skip the last two rows and keep a
 * running Total that is checked against each line, so the user can confirm or cancel when rounding
 * creates a difference. Both report progress through AfiseazaLog and AdaugaLog and show the
 * outcome in label20. CARAT starts ClientCarat.exe and closes the form right after, while ORGTECH
 * starts vsu.exe and then waits for a .log answer from the register, closing the form only on a
 * successful answer.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using TorviTor;
using System.Threading;

namespace MimeDor
{
    public partial class TiparesteBF : Form
    {
        /// <summary>
        /// Builds a text command file and hands it to ClientCarat.exe without waiting for any
        /// answer. The file holds a 7000 header, one sale line per product, discount lines, payment
        /// lines, and the close and drawer commands. Every failure sets label20 to the failure text
        /// and returns with the form still open; only the success path closes the form. vcash is
        /// never written to the file, so cash is whatever remains after the card, ticket and vcec
        /// payment lines.
        /// </summary>
        private void CARAT(Decimal vcash, Decimal vcard, Decimal vtichet, Decimal vcec)
        {
            AfiseazaLog("");
            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            // Directory.Exists returns false for an empty path, so an unconfigured DF.BFDir fails
            // here and also gets the extra warning below.
            bool h = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + h.ToString());
            if (h == false)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "\\ClientCarat.exe");
            // Without the client executable nothing is written and the print stops here.
            h = System.IO.File.Exists(DF.BFDir + "\\ClientCarat.exe");
            AfiseazaLog("Exe - " + h.ToString());
            if (h == false)
            {
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }


            AfiseazaLog("Se creeaza fisierul");
            // Each later command is prefixed with CRLF, so lines are appended without a trailing
            // separator until the end block.
            string S = "7000\r\n";
            decimal Total = 0;
            // The last two list rows are never sent. A row with zero quantity is skipped, and
            // the rows after it are still read.
            for (int i = 0; i < Lista.Items.Count - 2; i++)
            {
                decimal cc = 0;
                try
                {
                    // Any parse failure in the quantity aborts the whole receipt instead of
                    // skipping the row.
                    cc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                if (cc == 0)
                {
                    continue;
                }
                // In this method a negative quantity always stops the print; ORGTECH instead
                // offers to flip its sign.
                if (cc < 0)
                {

                    AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                decimal pf = 0;
                decimal vv = 0;
                try
                {
                    // Both column 4 and column 5 must parse, or the receipt aborts before anything
                    // is written.
                    pf = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[4].Text), DF.nr_zec, MidpointRounding.AwayFromZero);
                    vv = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                try
                {
                    // Column 6 is added to the line value; when it is blank or not a number, the
                    // catch leaves vv at the column 5 value alone. Example: 100.00 and 19.00 give
                    // vv = 119.00.
                    vv += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch { }

                decimal cif_part = 0;

                try
                {
                    // A blank or unparsable column 11 leaves cif_part at 0, so no extra discount
                    // line is written for this row.
                    cif_part = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch { }

                if (vv < 0)
                {
                    DialogResult dlr = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);

                    // Answering Yes falls through to the discount branch below; any other answer
                    // stops the print.
                    if (dlr == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                }




                // A negative line becomes a percentage discount on the running Total of the lines
                // already sent. Example: Total 50.00 and vv -5.00 give Procent 10.00, ll -5.00 and
                // a new Total of 45.00. When Total is 0 the division throws, the catch leaves
                // Procent at 0, and a 0.00 percent discount is written.
                if (vv < 0)
                {
                    decimal Procent = 0;




                    try { Procent = Math.Round((-vv / Total) * 100, 2, MidpointRounding.AwayFromZero); }
                    catch { }
                    // ToString uses the current culture, so replacing the comma keeps the decimal
                    // separator a dot on any locale; every amount in both methods is formatted
                    // this way.
                    S = S + "\r\nreducere#" + Procent.ToString("0.00").Replace(",", ".") + "#1";
                    decimal ll = Math.Round((-Total) * Procent / 100, 2, MidpointRounding.AwayFromZero);
                    Total += ll;
                    // ll is the discount the register will actually apply. Any mismatch with vv
                    // comes from rounding Procent to 2 decimals, and the user decides whether to
                    // print anyway.
                    if (vv != ll)
                    {
                        decimal dl = ll - vv;
                        DialogResult dlr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dl.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dlr == DialogResult.No)
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");


                            return;
                        }



                    }
                }
                else
                {
                    decimal Redresare = 0;
                    try { Redresare = Math.Round((Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) / (Convert.ToDecimal(Lista.Items[i].SubItems[5].Text)) * 100), 0, MidpointRounding.AwayFromZero); }
                    catch { }

                    // The VAT code comes from GetCotaTVA on the last column. When the result is an
                    // integer it is lowered by one for this register; otherwise it is sent as
                    // returned.
                    string Cod_fis = GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[i].SubItems[6].Text, Lista.Items[i].SubItems[5].Text);
                    try { Cod_fis = (Convert.ToInt32(Cod_fis) - 1).ToString(); } catch { }


                    decimal vvafter = 0;
                    if (cc == 1)
                    {
                        // The register takes a unit price and a quantity, so the line value is
                        // divided back into a 2-decimal unit price. Example: vv 10.00 and cc 3
                        // give 3.33, which multiplies back to 9.99 and raises the prompt below
                        // with a difference of -0.01.
                        vvafter = Math.Round(vv / cc, 2, MidpointRounding.AwayFromZero);
                    }
                    else { vvafter = Math.Round(vv / cc, 2, MidpointRounding.AwayFromZero); }
                    // The quantity is rounded to 2 decimals only after the unit price was computed
                    // from the 3-decimal value. Example: 1.255 is sent as 1.26 because rounding is
                    // away from zero.
                    cc = Math.Round(cc, 2, MidpointRounding.AwayFromZero);



                    // The name is cut to 22 characters after semicolons are removed and
                    // ScoateCaractere is applied with '.'.
                    string Producttext = Lista.Items[i].SubItems[1].Text.Replace(";", "");
                    Producttext = ScoateCaractere(Producttext, '.');
                    if (Producttext.Length > 22) Producttext = Producttext.Substring(0, 22);

                    S = S + "\r\nvanzaredupatext#" + Producttext + "#" + vvafter.ToString("0.00").Replace(",", ".") + "#" + cc.ToString("0.00").Replace(",", ".") + "#" + Cod_fis.ToString();
                    // lll is what the register will total for this line. Adding it, and not vv, to
                    // Total makes later percentage discounts work from the amounts actually sent.
                    decimal lll = Math.Round(vvafter * cc, 2, MidpointRounding.AwayFromZero);
                    Total += lll;
                    if (vv != lll)
                    {
                        decimal dl = lll - vv;
                        DialogResult dlr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dl.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dlr == DialogResult.No)
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");

                            return;
                        }
                    }
                }

                // The column 11 amount becomes a percent discount of this line alone, written
                // right after its sale line with last field 0 (the negative-line discount uses 1).
                // Example: vv 20.00 and cif_part 3.00 give 15.00 percent and ll 3.00. If vv is 0
                // the division throws and 0.00 percent is written.
                if (cif_part != 0)
                {
                    decimal Procent = 0;
                    try { Procent = Math.Round((cif_part / vv) * 100, 2, MidpointRounding.AwayFromZero); } catch { }
                    S = S + "\r\nreducere#" + Procent.ToString("0.00").Replace(",", ".") + "#0";
                    decimal ll = Math.Round((vv * Procent / 100), 2, MidpointRounding.AwayFromZero);
                    Total -= ll;
                    if (cif_part != ll)
                    {
                        decimal dl = ll - cif_part;
                        DialogResult dlr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dl.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);

                        if (dlr == DialogResult.No)
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");

                            return;
                        }
                    }
                }
            }
            // The empty line closes the sale section. Payment lines follow only for nonzero
            // amounts, numbered 1, 2 and 3 for card, ticket and vcec.
            S = S + "\r\n";
            if (vcard != 0)
                S = S + "\r\nplata#1#;" + vcard.ToString("0.00").Replace(",", ".");
            if (vtichet != 0)
                S = S + "\r\nplata#2#;" + vtichet.ToString("0.00").Replace(",", ".");
            if (vcec != 0)
                S = S + "\r\nplata#3#;" + vcec.ToString("0.00").Replace(",", ".");

            // The inchidebon and deschidesertar commands always end the file, each after an empty
            // line.
            S = S + "\r\n\r\ninchidebon";
            S = S + "\r\n\r\ndeschidesertar";
            

            AfiseazaLog("Fisierul creeat : \n\n" + S + "\n\n");
            string filebon = "";
            string filerez = "";
            try
            {
            }
            catch { }
            try
            {
                // The file name carries the current time to the second; StreamWriter creates the
                // file or overwrites one with the same name.
                filebon = DF.BFDir + "/BF" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                filerez = filebon + "-rez.txt";
                StreamWriter SW = new StreamWriter(filebon);
                SW.Write(S);
                SW.Close();
            }
            catch
            {
                AfiseazaLog("Eroare la salvarea fisierului : " + filebon);
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");

                return;
            }

            // The working directory is saved here and restored right after the client start.
            string RetDir = System.IO.Directory.GetCurrentDirectory();


            System.Diagnostics.Process d = new System.Diagnostics.Process();
            d.StartInfo.FileName = DF.BFDir + "\\ClientCarat.exe";
            d.StartInfo.Arguments = "\"" + filebon + "\"";
            // Process.Start returns once the client is launched. Nothing waits for it or reads a
            // result, so the success text below only means the file was handed over.
            d.Start();

            System.IO.Directory.SetCurrentDirectory(RetDir);


            AfiseazaLog("S-a trimis bonul fiscal la casa de marcat !!!");
            label20.Text = "Printare reusita !!!";
            AdaugaLog("BF : Printare OK", "S-a trimis bonul fiscal !!!");

            // Closing the form is the last step of the success path.
            Close();
        }

        /// <summary>
        /// Builds a semicolon-separated .bon file of S sale lines, D discount lines and T payment
        /// lines, starts vsu.exe when present, then polls up to 30 seconds for a .log answer beside
        /// the file. When ori is 100, amounts are sent in hundredths with no separator (12.50
        /// becomes 1250); any other ori sends them as decimals with a dot. casam chooses the launch
        /// arguments and loosens the success rule for PARTNER 500.
        /// </summary>
        private void ORGTECH(int ori, Decimal vcash, Decimal vcard, Decimal vtichet, Decimal vcec, String casam)
        {
            AfiseazaLog("");

            // First pass: each row needs a digit-only product code, taken from column 7, else
            // column 8, else column 0 with dots removed, and only the digits of that cell are
            // kept. The result is written back into column 7, so the list itself changes even if a
            // later check aborts.
            for (int i = 0; i < Lista.Items.Count - 2; i++)
            {
                String aa = Lista.Items[i].SubItems[7].Text.Replace(";", "");
                String bb = "";
                for (int j = 0; j < aa.Length; j++) if (Char.IsDigit(aa[j])) bb += aa[j].ToString();
                if (bb == "")
                {
                    aa = Lista.Items[i].SubItems[8].Text.Replace(";", "");
                    bb = "";
                    for (int j = 0; j < aa.Length; j++) if (Char.IsDigit(aa[j])) bb += aa[j].ToString();
                }
                if (bb == "")
                {
                    aa = Lista.Items[i].SubItems[0].Text.Replace(".", "");
                    bb = "";
                    for (int j = 0; j < aa.Length; j++) if (Char.IsDigit(aa[j])) bb += aa[j].ToString();
                }
                // A row without digits is allowed only when column 5 or column 6 contains a minus
                // sign. Otherwise the print stops before any file exists.
                if (bb == "" && Lista.Items[i].SubItems[6].Text.IndexOf('-') == -1 && Lista.Items[i].SubItems[5].Text.IndexOf('-') == -1)
                {
                    MessageBox.Show(this, "Pentru a putea tipari bon la casa de marcat trebuie ca fiecare produs sa aiba un cod de produs unic format din maxim 14 cifre.", "ATENTIE !!!");
                    AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                Lista.Items[i].SubItems[7].Text = bb;
            }





            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool h = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + h.ToString());
            if (h == false)
            {
                if (DF.BFDir == "") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            AfiseazaLog("Se verifica existenta executabilul ... " + DF.BFDir + "\\vsu.exe");
            // A missing executable is only logged here: the file is still written, and the launch
            // below is skipped.
            h = System.IO.File.Exists(DF.BFDir + "\\vsu.exe");
            AfiseazaLog("Exe - " + h.ToString());

            AfiseazaLog("Se creeaza fisierul");
            String S = "";
            // Optional header text and the client fiscal code come before the first sale line; a
            // CodT of "" or "-" means no client code.
            if (DF.BFText.Length > 0) S = OrgtechImarteText5(DF.BFText);
            if (CodT.Text.Length > 0 && CodT.Text != "-")
            {
                if (S.Length == 0)
                {
                    S = OrgtechImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", ""));
                }
                else
                {
                    S = S + "\n" + OrgtechImarteText5("CIF CLIENT\n" + CodT.Text.Replace(";", ""));
                }
            }

            decimal Total = 0;
            for (int i = 0; i < Lista.Items.Count - 2; i++)
            {
                decimal cc = 0;
                try
                {
                    // Quantity is kept to 3 decimals here, matching the thousandths sent to the
                    // register.
                    cc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);

                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                if (cc == 0)
                {
                    continue;
                }
                if (cc < 0)
                {
                    DialogResult dlr = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus la cantitate. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                    if (dlr == DialogResult.Yes)
                    {
                        // On Yes the quantity is made positive, so the row goes out as an ordinary
                        // sale unless its value is negative too.
                        cc = 0 - cc;
                    }
                    else
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                }
                decimal cl = 0;
                decimal vv = 0;
                try
                {
                    // Column 9 must parse as a number, or the whole print aborts.
                    cl = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[9].Text), 4, MidpointRounding.AwayFromZero);
                    vv = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }
                try
                {
                    vv += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch { }
                decimal cif_part = 0;
                try
                {
                    cif_part = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch { }
                if (vv < 0)
                {
                    DialogResult dlr = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);

                    if (dlr == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                }

                // A negative line is sent as its absolute value on a D;8 line. Example: vv -12.50
                // gives "D;8;1250;" with ori 100 and "D;8;12.50;" otherwise. Total drops by the
                // full value, with no percent step as in CARAT.
                if (vv < 0)
                {
                    decimal vvv = 0 - vv;
                    if (ori == 100)
                    {
                        // The empty-S test keeps a leading newline off the file when no header or
                        // client line came first.
                        if (S == "")
                            S = "D;8;" + vvv.ToString("0.00").Replace(",", ".").Replace(".", "") + ";";
                        else
                            S = S + "\nD;8;" + vvv.ToString("0.00").Replace(",", ".").Replace(".", "") + ";";

                    }
                    else
                    {
                        if (S == "")
                            S = "D;8;" + vvv.ToString("0.00").Replace(",", ".") + ";";
                        else
                            S = S + "\nD;8;" + vvv.ToString("0.00").Replace(",", ".") + ";";
                    }
                    // When DF.BFProd is "DA", the product name follows its line as extra text from
                    // OrgtechImarteText5.
                    if (DF.BFProd == "DA") S = S + "\n" + OrgtechImarteText5(Lista.Items[i].SubItems[1].Text.Replace(";", ""));

                    Total += vv;
                }
                else
                {
                    decimal Redresare = 0;
                    try { Redresare = Math.Round((Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) / (Convert.ToDecimal(Lista.Items[i].SubItems[5].Text)) * 100), 0, MidpointRounding.AwayFromZero); }
                    catch { }
                    // Unit price is rounded to 2 decimals and quantity to 3. Here the GetCotaTVA
                    // code is sent without the minus one that CARAT applies.
                    decimal vvv = Math.Round(vv / cc, 2, MidpointRounding.AwayFromZero);
                    cc = Math.Round(cc, 3, MidpointRounding.AwayFromZero);
                    string Producttext = Lista.Items[i].SubItems[1].Text.Replace(";", "");
                    Producttext = ScoateCaractere(Producttext, '.');
                    if (Producttext.Length > 22) Producttext = Producttext.Substring(0, 22);
                    String depTown = "1";

                    String Cod_fis = GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[i].SubItems[6].Text, Lista.Items[i].SubItems[5].Text);

                    // Column 7 already holds digits from the first pass; this filter and the
                    // 14-digit cut form the code field. A row that passed with an empty code but
                    // has a non-negative value is sent with an empty code.
                    String AA = Lista.Items[i].SubItems[7].Text.Replace(";", "");
                    String BB = "";
                    for (int j = 0; j < AA.Length; j++) if (Char.IsDigit(AA[j])) BB += AA[j].ToString();
                    AA = BB;
                    if (AA.Length > 14) AA = AA.Substring(0, 14);

                    // Fields are code, name, unit price, quantity, depTown ("1"), 1, and the VAT
                    // code. With ori 100 the price is in hundredths (3.33 becomes 333), while the
                    // quantity always keeps 3 decimals with a dot.
                    if (ori == 100)
                    {
                        if (S == "")
                            S = "S;" + AA + ";" + Producttext + ";" + vvv.ToString("0.00").Replace(",", ".").Replace(".", "") + ";" + cc.ToString("0.000").Replace(",", ".") + ";" + depTown + ";1;" + Cod_fis + ";;";
                        else
                            S = S + "\nS;" + AA + ";" + Producttext + ";" + vvv.ToString("0.00").Replace(",", ".").Replace(".", "") + ";" + cc.ToString("0.000").Replace(",", ".") + ";" + depTown + ";1;" + Cod_fis + ";;";

                    }
                    else
                    {
                        if (S == "")
                            S = "S;" + AA + ";" + Producttext + ";" + vvv.ToString("0.00").Replace(",", ".") + ";" + cc.ToString("0.000").Replace(",", ".") + ";" + depTown + ";1;" + Cod_fis + ";;";
                        else
                            S = S + "\nS;" + AA + ";" + Producttext + ";" + vvv.ToString("0.00").Replace(",", ".") + ";" + cc.ToString("0.000").Replace(",", ".") + ";" + depTown + ";1;" + Cod_fis + ";;";

                    }
                    if (DF.BFProd == "DA") S = S + "\n" + OrgtechImarteText5(Lista.Items[i].SubItems[1].Text.Replace(";", ""));

                    // As in CARAT, lll is the register's own price-times-quantity. Any difference
                    // from vv is shown, and the user can stop the print.
                    decimal lll = Math.Round(vvv * cc, 2, MidpointRounding.AwayFromZero);
                    Total += lll;
                    if (vv != lll)
                    {
                        decimal dl = lll - vv;
                        DialogResult dlr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + dl.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???", "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dlr == DialogResult.No)
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            AdaugaLog("BF : Printare Nereusita", "Printare bon fiscal oprita manual (diferenta total) !!!");

                            return;
                        }
                    }


                }
                // The column 11 amount is sent directly as a D;0 amount, not as a percent, and
                // subtracted from Total.
                if (cif_part != 0)
                {
                    decimal vvv = cif_part;
                    if (ori == 100)
                        S = S + "\nD;0;" + vvv.ToString("0.00").Replace(",", ".").Replace(".", "") + ";";
                    else
                        S = S + "\nD;0;" + vvv.ToString("0.00").Replace(",", ".") + ";";
                    Total -= cif_part;
                }
            }

            // The payments are forced to add up to Total by putting the whole difference on cash.
            // Example: Total 100.00, card 30.00 and cash 65.00 make vcash 70.00; when the sum
            // already equals Total, nothing changes.
            if ((vcash + vcard + vtichet + vcec) != Total)
                vcash = vcash + Total - vcash - vcard - vtichet - vcec;

            if (vcash != 0)
            {
                // Payment types are 1 for cash, 3 for both card and ticket, and 2 for vcec; each
                // line is written only when its amount is nonzero.
                if (ori == 100) S = S + "\nT;1;" + vcash.ToString("0.00").Replace(",", ".").Replace(".", "") + ";;";
                else S = S + "\nT;1;" + vcash.ToString("0.00").Replace(",", ".") + ";;";
            }
            if (vcard != 0)
            {
                if (ori == 100) S = S + "\nT;3;" + vcard.ToString("0.00").Replace(",", ".").Replace(".", "") + ";;";
                else S = S + "\nT;3;" + vcard.ToString("0.00").Replace(",", ".") + ";;";
            }
            if (vtichet != 0)
            {
                if (ori == 100) S = S + "\nT;3;" + vtichet.ToString("0.00").Replace(",", ".").Replace(".", "") + ";;";
                else S = S + "\nT;3;" + vtichet.ToString("0.00").Replace(",", ".") + ";;";
            }
            if (vcec != 0)
            {
                if (ori == 100) S = S + "\nT;2;" + vcec.ToString("0.00").Replace(",", ".").Replace(".", "") + ";;";
                else S = S + "\nT;2;" + vcec.ToString("0.00").Replace(",", ".") + ";;";
            }
            AfiseazaLog("Fisierul creeat : \n\n" + S + "\n\n");
            String file = "";
            try
            {
                // The register's answer is expected at this same path with ".log" appended.
                file = DF.BFDir + "/BF" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".bon";
                StreamWriter SW = new StreamWriter(file);
                SW.Write(S);
                SW.Close();
            }
            catch
            {
                AfiseazaLog("Eroare la salvarea fisierului : " + file);
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                AdaugaLog("BF : Printare Nereusita", "Eroare la salvarea fisierului.");

                return;
            }

            String RetDir = System.IO.Directory.GetCurrentDirectory();
            if (System.IO.File.Exists(DF.BFDir + "\\vsu.exe") == true)
            {
                System.Diagnostics.Process d = new System.Diagnostics.Process();
                d.StartInfo.FileName = DF.BFDir + "\\vsu.exe";
                // PARTNER 500 takes the path after /file in quotes. Other clients get the path
                // alone, in quotes.
                if (casam == "PARTNER 500 (vsu)")
                    d.StartInfo.Arguments = "/file \"" + file + "\"";
                else
                    d.StartInfo.Arguments = "\"" + file + "\"";
                d.Start();
            }
            System.IO.Directory.SetCurrentDirectory(RetDir);

            // This success text marks only the hand-over; the polling loop below decides the
            // printed result.
            AfiseazaLog("S-a trimis comanda de tiparire bon fiscal !!!");
            label20.Text = "Trimitere reusita !!!";
            AdaugaLog("BF : Trimitere OK", "S-a trimis bonul fiscal !!!");

            // The loop makes up to 30 checks one second apart. Thread.Sleep blocks the calling
            // thread, so when that is the UI thread the form processes no messages during the
            // wait.
            int i_1 = 30;
            bool ggg = false;
            String barfile = file + ".log";
            while (i_1 > 0)
            {
                AfiseazaLog("Se asteapta " + i_1.ToString() + " secunde raspunsul de la casa de marcat.");
                Thread.Sleep(1000);
                // For PARTNER 500 the existence check is bypassed, but opening a missing file
                // throws. The catch swallows that and every other read error, so the wait
                // continues until the log can be read.
                if (System.IO.File.Exists(barfile) == true || casam == "PARTNER 500 (vsu)")
                {
                    try
                    {
                        StreamReader s_q = new StreamReader(barfile);
                        String ss = s_q.ReadLine();
                        // Success needs ";0x0;" after the first character of the first line, or
                        // for PARTNER 500 any line at all. An empty log makes ReadLine return
                        // null, the IndexOf call throws, and the wait goes on.
                        if (ss.IndexOf(";0x0;") > 0 || casam == "PARTNER 500 (vsu)")
                        {
                            s_q.Close();
                            AfiseazaLog("S-a tiparit bonul fiscal !!!");
                            label20.Text = "Printare reusita !!!";
                            AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");
                            // Each of FFF, BBB and BBB2 that is set gets ObsBon marked "Tiparit"
                            // before the form closes.
                            if (FFF != null) FFF.ObsBon = "Tiparit";
                            if (BBB != null) BBB.ObsBon = "Tiparit";
                            if (BBB2 != null) BBB2.ObsBon = "Tiparit";
                            Close();


                            return;
                        }
                        // Any other first line counts as an error: it and the next line are
                        // logged, and the method returns at once with the form left open, without
                        // using the rest of the 30 seconds.
                        ss = ss + "\n" + s_q.ReadLine();
                        s_q.Close();
                        AfiseazaLog("S-au primit mesaje de eroare de la casa de marcat.\n" + ss);
                        label20.Text = "PRINTARE INCOMPLETA !!!";
                        AdaugaLog("BF : PRINTARE INCOMPLETA", "S-au primit mesaje de eroare de la casa de marcat : \n" + ss);

                        return;


                    }
                    catch { }
                }
                i_1--;
            }
            // After 30 checks without a readable answer, the print is marked incomplete and the
            // form stays open.
            AfiseazaLog("Nu s-a primit raspuns de la casa de marcat !!!");
            label20.Text = "PRINTARE INCOMPLETA !!!";
            AdaugaLog("BF : PRINTARE INCOMPLETA", "Nu s-a primit raspuns de la casa de marcat !!!");
        }
    }
}
