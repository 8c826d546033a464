/*
 * Moves invoice and receipt data between the database reached through Conect and files under DIR.
 * The export methods walk the rows of ListaFac, mostly re-query facturi and facturi_prod by series
 * and number, and write tab-, tilde-, comma- or fixed-width lines or DBF rows. ImportFacturi goes
 * the other way: it reads a tilde- or pipe-separated file, inserts invoice headers, the product
 * lines that must follow them, and receipts, and creates missing clients through VerificaCl. It
 * collects every message into one dialog at the end. A column click stores its index in
 * MeniuColNr, which the sort and subtotal menu handlers then hand to Criptare, while GetProdus,
 * NumarRanduri and VerificaChitanta measure product text against a 17-row limit.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Globalization;
using System.Security.Cryptography;
using System.Data.SQLite;



using System.Data.OleDb;

namespace MimeDor
{
    public partial class RFactura : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ContextMenu MeniuCol;
        private System.Windows.Forms.ListView ListaFac;
        private System.Windows.Forms.DateTimePicker DP1;
        private System.Windows.Forms.DateTimePicker DP2;
        private System.Windows.Forms.ColumnHeader Delegat;
        private System.Windows.Forms.GroupBox groupBox6;
        public DateFirma DF;
        public string Conect;
        public System.Drawing.Color ListaC;
        /// <summary>
        /// Index of the column last clicked in ListaFac, set by ListaFac_ColumnClick and read by
        /// the sort and subtotal handlers, so a menu action applies to the column that opened the
        /// menu.
        /// </summary>
        private int MeniuColNr;
        /// <summary>
        /// Passed to both subtotal helpers alongside MeniuColNr.
        /// </summary>
        private int MeniuColSortDupa;
        /// <summary>
        /// Base folder: the Export subfolder and the File\dbf.DBF template are resolved under it,
        /// and several methods make it the current directory before opening the database.
        /// </summary>
        public string DIR;
        public UserP uu;
        /// <summary>
        /// When true, ImportFacturi also inserts a receipt for each imported invoice header whose
        /// receipt series and number are both non-empty.
        /// </summary>
        public bool chitante;


        /// <summary>
        /// Writes a tab-separated file whose first line lists 36 titles: 27 invoice fields, 8
        /// product fields and a stock flag. Each product of each listed invoice gets one line, and
        /// only the first product line of an invoice carries the header values.
        /// </summary>
        private void ExportFacturi()
        {
            if (!Directory.Exists(this.DIR + "\\Export")) Directory.CreateDirectory(this.DIR + "\\Export");
            string nume = this.DIR + "\\Export\\ExportC_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
            StreamWriter s = new StreamWriter(nume, false);
            string rand = "Cumparator\tNrReg\tCodFiscal\tSediu\tJudet\tCont\tBanca\tVal Totala fara TVA\tVal TVA\tSerieFac\tNrFac\tAn\tLuna\tZi\tSerieChit\tNrChit\tStatus Factura\tDelegat\tAct\tPF\tMon\tTVA_text\tAn Scadent\tLuna Scadenta\tZi Scadenta\tObservatii\tModalitate de Plata\tNume Produs\tCod Produs\tUM\tCantitate\tPret\tValoare Totala\tValoare TVA\tTVA_text\tScade din stoc\t";
            s.WriteLine(rand);
            Directory.SetCurrentDirectory(this.DIR);
            MidBase MB = new MidBase(this.Conect);
            // The loop stops two rows before the end, so the last two rows of ListaFac are never
            // exported; with fewer than three rows the file holds only the title line.
            for (int j = 0; j < this.ListaFac.Items.Count - 2; j++)
            {
                string ser = this.ListaFac.Items[j].SubItems[1].Text.ToString();
                string nr = this.ListaFac.Items[j].SubItems[2].Text.ToString();
                string filtru = "";
                // Rows with an empty series or number are skipped, and nr goes into the query
                // unquoted, so it must be numeric text.
                if (ser != "" && nr != "")
                {

                    filtru = "select Cumparator,NrReg,CodFiscal,Sediu,Judet,Cont,Banca,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,SerieChit,NrChit,Status,Delegat,Act,PF,Mon,TVA_text,AnS,LunaS,ZiS,Obs,Plata from facturi where IdFirma=" + this.DF.IdFirma + " and SerieFac='" + ser.Replace("'", "''") + "' and NrFac=" + nr;

                    ArrayList array = MB.ExecSql(filtru);
                    for (int i = 0; i < array.Count; i++)
                    {
                        // antet factura
                        rand = "";
                        // rand_gol holds one tab per header column, so product lines after the
                        // first keep their product values under the same titles as the first line.
                        string rand_gol = "";
                        for (int k = 0; k < ((ArrayList)array[i]).Count; k++)
                        {
                            // Tabs are removed and newlines turned into spaces, so a stored value
                            // cannot split a field or a line of the output.
                            rand += ((ArrayList)array[i])[k].ToString().Replace("\t", "").Replace("\n", " ") + "\t";
                            rand_gol += "\t";
                        }
                        // produse factura
                        filtru = "select NumeProd,Cod,UM,Cantitate,Pret,ValTotal,ValTVA,TVA_text,IdProd from facturi_prod where IdFirma=" + this.DF.IdFirma + " and SerieFac='" + ser.Replace("'", "''") + "' and NrFac=" + nr;

                        ArrayList array2 = MB.ExecSql(filtru);
                        // Lines are written only inside the product loop, so an invoice with no
                        // product rows leaves nothing in the file, not even its header.
                        for (int z = 0; z < array2.Count; z++)
                        {
                            string rand_prod = rand_gol;
                            if (z == 0) rand_prod = rand;
                            // Count - 1 leaves out the last selected column, IdProd, which is
                            // written below as the stock flag instead of its raw value.
                            for (int k = 0; k < ((ArrayList)array2[z]).Count - 1; k++)
                                rand_prod += ((ArrayList)array2[z])[k].ToString().Replace("\t", "").Replace("\n", " ") + "\t";

                            int id_prod = 0;
                            // A non-numeric IdProd leaves id_prod at 0; for example IdProd "15"
                            // writes "DA" in the last column, while "0" or text that fails
                            // conversion writes an empty field.
                            try { id_prod = Convert.ToInt32(((ArrayList)array2[z])[8].ToString()); }
                            catch { }
                            if (id_prod > 0) rand_prod += "DA\t"; else rand_prod += "\t";
                            s.WriteLine(rand_prod);
                        }

                       }

                }



            }

            s.Close();
            new MessageBoxF(2, "S-au salvat facturile in fisierul " + nume, "Mesaj !!!").ShowDialog();

        }


        /// <summary>
        /// Writes a tilde-separated file in which each line starts with the current decimal
        /// separator. Every product line repeats the whole invoice header, then an empty field,
        /// then the product fields and a closing o1/o2 marker.
        /// </summary>
        private void ExportQuadaTixedona()
        {
            System.Globalization.CultureInfo CI = System.Globalization.CultureInfo.CurrentCulture;
            if (!Directory.Exists(this.DIR + "\\Export")) Directory.CreateDirectory(this.DIR + "\\Export");
            string eroare = "";
            string nume = this.DIR + "\\Export\\ExportSedona_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
            StreamWriter s = new StreamWriter(nume, false);

            Directory.SetCurrentDirectory(this.DIR);
            MidBase MB = new MidBase(this.Conect);
            for (int j = 0; j < this.ListaFac.Items.Count - 2; j++)
            {
                string ser = this.ListaFac.Items[j].SubItems[1].Text.ToString();
                string nr = this.ListaFac.Items[j].SubItems[2].Text.ToString();
                string filtru = "";
                if (ser != "" && nr != "")
                {

                    // The header query lists NrChit before SerieChit, the same order as the
                    // facturi insert in ImportFacturi.
                    filtru = "select Cumparator,NrReg,CodFiscal,Sediu,Judet,Cont,Banca,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,NrChit,SerieChit,Status,Delegat,Act,PF,Mon,TVA_text,AnS,LunaS,ZiS,Obs,Plata from facturi where IdFirma=" + this.DF.IdFirma + " and SerieFac='" + ser.Replace("'", "''") + "' and NrFac=" + nr;

                    ArrayList array = MB.ExecSql(filtru);
                    for (int i = 0; i < array.Count; i++)
                    {
                        // Fiscal codes that fail validation are only gathered for the final
                        // message; the invoice is still exported.
                        eroare += CodFiscalV(((ArrayList)array[i])[2].ToString(), ((ArrayList)array[i])[0].ToString());
                        // antet factura
                        string rand;
                        // The leading separator lets a reader know how decimals are written;
                        // ImportFacturi reads such a first field as val[0] and swaps it for its
                        // own culture separator.
                        rand = CI.NumberFormat.NumberDecimalSeparator + "~";
                        string semn = "";
                        // semn is the other separator, which gets stripped as a thousands mark;
                        // with a "," decimal culture a value "1.234,50" is written as "1234,50".
                        if (CI.NumberFormat.NumberDecimalSeparator == ".") semn = ",";
                        else if (CI.NumberFormat.NumberDecimalSeparator == ",") semn = ".";

                        for (int k = 0; k < ((ArrayList)array[i]).Count; k++)
                            rand += ((ArrayList)array[i])[k].ToString().Replace(semn, "").Replace("~", "").Replace("\n", " ") + "~";
                        string rand_gol = rand;
                        // produse factura
                        filtru = "select SerieFac,NrFac,NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA,TVA_text,Id,IdProd from facturi_prod where IdFirma=" + this.DF.IdFirma + " and SerieFac='" + ser.Replace("'", "''") + "' and NrFac=" + nr;
                        ArrayList array2 = MB.ExecSql(filtru);
                        for (int z = 0; z < array2.Count; z++)
                        {
                            // Adding "~" to a header that already ends in "~" leaves one empty
                            // field between the header and the product values.
                            rand = rand_gol + "~";
                            // Count - 2 leaves out Id and IdProd, the last two selected columns,
                            // so nine product fields are written.
                            for (int k = 0; k < ((ArrayList)array2[z]).Count - 2; k++)
                            {
                                if (k == 20 && ((ArrayList)array2[z])[k].ToString() == "")
                                    rand += "24%~";
                                else
                                rand += ((ArrayList)array2[z])[k].ToString().Replace(semn, "").Replace("~", "").Replace("\n", " ") + "~";
                            }
                            string modul = "o1";
                            // The last field is "o2" only when IdProd is exactly "-1"; every other
                            // value, empty included, gives "o1".
                            if (((ArrayList)array2[z])[10].ToString() == "-1") modul = "o2";
                            rand += modul + "~";
                            s.WriteLine(rand);
                        }
                    }
                }
            }
            s.Close();
            new MessageBoxF(2, "S-au salvat facturile in fisierul " + nume + "\n\n" + eroare, "Mesaj !!!").ShowDialog();

        }


        /// <summary>
        /// Writes a comma-separated line per listed invoice using only the text shown in ListaFac's
        /// columns, with text values wrapped in '#' and amounts forced to two decimals with a dot.
        /// </summary>
        private void ExportFacturiVio()
        {
            System.Globalization.CultureInfo CI = System.Globalization.CultureInfo.CurrentCulture;
            if (!Directory.Exists(this.DIR + "\\Export")) Directory.CreateDirectory(this.DIR + "\\Export");
            string nume = this.DIR + "\\Export\\ExportVioNet_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
            StreamWriter s = new StreamWriter(nume, false);
            Directory.SetCurrentDirectory(this.DIR);
            MidBase MB = new MidBase(this.Conect);
            for (int j = 0; j < this.ListaFac.Items.Count - 2; j++)
            {
                string ser = "#" + this.ListaFac.Items[j].SubItems[1].Text.ToString() + "#";
                string nr = this.ListaFac.Items[j].SubItems[2].Text.ToString();
                string data = "";
                // The date is cut by character position (year from 10-13, month from 5-6, day from
                // 0-1) and joined as year,month,day; text too short makes Substring throw and
                // leaves the field empty.
                try { data = this.ListaFac.Items[j].SubItems[3].Text.ToString().Substring(10, 4) + "," + this.ListaFac.Items[j].SubItems[3].Text.ToString().Substring(5, 2) + "," + this.ListaFac.Items[j].SubItems[3].Text.ToString().Substring(0, 2); }
                catch { }
                string dataL = "";
                try { dataL = this.ListaFac.Items[j].SubItems[22].Text.ToString().Substring(10, 4) + "," + this.ListaFac.Items[j].SubItems[22].Text.ToString().Substring(5, 2) + "," + this.ListaFac.Items[j].SubItems[22].Text.ToString().Substring(0, 2); }
                catch { }
                string cumparator = "#" + this.ListaFac.Items[j].SubItems[21].Text.ToString() + "#";
                string rand = "#" + this.ListaFac.Items[j].SubItems[10].Text.ToString() + "#,#" + this.ListaFac.Items[j].SubItems[8].Text.ToString() + "#,#" + this.ListaFac.Items[j].SubItems[9].Text.ToString() + "#,#" + this.ListaFac.Items[j].SubItems[11].Text.ToString() + "#,#" + this.ListaFac.Items[j].SubItems[12].Text.ToString() + "#,#" + this.ListaFac.Items[j].SubItems[13].Text.ToString() + "#,#" + this.ListaFac.Items[j].SubItems[14].Text.ToString();
                // When column 25 has text, the invoice's own series and number fill the last two
                // fields; otherwise columns 15 and 16 are used.
                if (this.ListaFac.Items[j].SubItems[25].Text.ToString().Length > 0)
                    rand += "#,#" + this.ListaFac.Items[j].SubItems[1].Text.ToString() + "#,#" + this.ListaFac.Items[j].SubItems[2].Text.ToString() + "#";
                else
                    rand += "#,#" + this.ListaFac.Items[j].SubItems[15].Text.ToString() + "#,#" + this.ListaFac.Items[j].SubItems[16].Text.ToString() + "#";
                string pj = "#PJ#";
                // The comparison is done on the upper-cased text, so any casing of "fizica" gives
                // #PF#; all other values give #PJ#.
                if (this.ListaFac.Items[j].SubItems[10].Text.ToString().ToUpper() == "FIZICA") pj = "#PF#";

                decimal totalva = 0;
                decimal val = 0;
                decimal val2 = 0;
                // Amounts are parsed with the current culture, and text that fails parsing becomes
                // 0; 1234.5 prints as "1234.50" whatever the culture, because "0.00" output has
                // its comma replaced by a dot.
                try { totalva = Convert.ToDecimal(this.ListaFac.Items[j].SubItems[4].Text.ToString()); }
                catch { }
                try { val = Convert.ToDecimal(this.ListaFac.Items[j].SubItems[5].Text.ToString()); }
                catch { }
                try { val2 = Convert.ToDecimal(this.ListaFac.Items[j].SubItems[6].Text.ToString()); }
                catch { }
                // Field order is series, number, date, due date, an empty field, the three
                // amounts, buyer, the fields built above, PF/PJ, then nine empty trailing fields.
                rand = ser + "," + nr + "," + data + "," + dataL + ",," + totalva.ToString("0.00").Replace(",", ".") + "," + val.ToString("0.00").Replace(",", ".") + "," + val2.ToString("0.00").Replace(",", ".") + "," + cumparator + "," + rand + "," + pj + ",,,,,,,,,";
                s.WriteLine(rand);
            }

            s.Close();
            new MessageBoxF(2, "S-au salvat facturile in fisierul " + nume, "Mesaj !!!").ShowDialog();

        }

        /// <summary>
        /// Creates a client for the current IdFirma only when no client there has the same fiscal
        /// code; if one exists it is left untouched even if the name or address differ.
        /// </summary>
        private void VerificaCl(string Cumparator, string NrReg, string CodFiscal, string Sediu, string Judet, string Cont, string Banca, string PF)
        {
            MidBase MB = new MidBase(this.Conect);
            string filtru = "select Id from clienti where CodFiscal='" + CodFiscal.Replace("'", "''") + "' and IdFirma=" + this.DF.IdFirma;
            ArrayList array = MB.ExecSql(filtru);
            if (array.Count > 0) { }
            else
            {
                filtru = "insert into clienti (Nume,CodFiscal,NrReg,Sediu,Judet,Cont,Banca,IdFirma,PF) values ('" + Cumparator.Replace("'", "''") + "','" + CodFiscal.Replace("'", "''") + "','" + NrReg.Replace("'", "''") + "','" + Sediu.Replace("'", "''") + "','" + Judet.Replace("'", "''") + "','" + Cont.Replace("'", "''") + "','" + Banca.Replace("'", "''") + "','" + this.DF.IdFirma + "','" + PF.Replace("'", "''") + "')";
                bool exec = MB.ExecSqlFara(filtru);
                if (exec)
                {
                    // The journal entry is written only after the insert succeeds, so a failed
                    // insert leaves no log line.
                    Jurnal.Adauga(DF.IdFirma, uu.nume, "Introducere client (automat din Import Facturi)", uu.nume + " a introdus clientul " + Cumparator + " in baza de date.", this.Conect);
                }

            }
        }

        /// <summary>
        /// Returns an empty string for a valid code, otherwise a message line starting with a
        /// newline, so callers can append results one after another.
        /// </summary>
        private string CodFiscalV(string cod, string nume)
        {
            // verificare cod fiscal
            string eroare = "";
            Criptare c = new Criptare();
            if (!c.CodFiscalValid(cod))
                eroare += "\nCod Fiscal invalid : " + cod + " - " + nume;
            return eroare;
        }

        /// <summary>
        /// Reads a file chosen by the user line by line. A 29-field tilde line is an invoice
        /// header, an 11- or 12-field tilde line is a product of the last inserted header, and an
        /// 11-field pipe line is a receipt. Any other line stops the import.
        /// </summary>
        private void ImportFacturi()
        {
            System.Globalization.CultureInfo CI = System.Globalization.CultureInfo.CurrentCulture;
            OpenFileDialog dlg = new OpenFileDialog();
            try
            {
                // If the dialog is cancelled FileName stays empty, File.Exists fails below and
                // nothing is imported.
                dlg.ShowDialog();
            }
            catch (Exception)
            {

            }
            MidBase MB = new MidBase(this.Conect);
            Directory.SetCurrentDirectory(this.DIR);
            if (File.Exists(dlg.FileName))
            {
                int facturi = 0;
                int facturi_i = 0;
                int chitante = 0;
                int chitante_i = 0;
                int numar = 0;
                // A first pass only counts lines, so groupBox6's caption can count down the lines
                // left while the second pass imports.
                StreamReader s2 = new StreamReader(dlg.FileName);
                string r2 = s2.ReadLine();
                while (r2 != null)
                {
                    numar++;
                    r2 = s2.ReadLine();
                }
                s2.Close();
                StreamReader s = new StreamReader(dlg.FileName);
                string rand = s.ReadLine();

                char[] delimitare = { '~' };
                char[] delimitare1 = { '|' };
                char[] d2 = { '-' };
                string eroate = "";
                string aux = "";
                while (rand != null)
                {
                    numar--;
                    groupBox6.Text = numar.ToString();

                    string[] val = rand.Split(delimitare);
                    for (int i = 0; i < val.Length; i++)
                    {
                        // Apostrophes become spaces before values are placed between quotes in the
                        // SQL text.
                        val[i] = val[i].Replace("'", " ").Replace("'", "''");
                    }

                    // In a header line val[0] is the decimal separator used by the file's numbers,
                    // and val[1] to val[27] follow the column order of the insert below.
                    if (val.Length == 29)
                    {
                        facturi++;
                        // NumarSql turns a non-numeric number into NULL, and NrFac=NULL matches no
                        // row, so such a header passes the duplicate check and goes on to the
                        // insert.
                        string filtru = "select Id from facturi where SerieFac='" + val[10] + "' and Nrfac=" + NumarSql(val[11]) + " and IdFirma=" + this.DF.IdFirma + "";
                        ArrayList array = MB.ExecSql(filtru);
                        if (array.Count == 0)
                        {
                            // Amounts get the file separator swapped for the current culture's; a
                            // file written with "." read under a "," culture turns "12.50" into
                            // "12,50".
                            filtru = "insert into facturi (Cumparator,NrReg,CodFiscal,Sediu,Judet,Cont,Banca,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,NrChit,SerieChit,Status,Delegat,Act,PF,Mon,IdFirma,TVA_text,AnS,LunaS,ZiS,Obs,Plata) values ('" + val[1] + "','" + val[2] + "','" + val[3] + "','" + val[4] + "','" + val[5] + "','" + val[6] + "','" + val[7] + "','" + val[8].Replace(val[0], CI.NumberFormat.NumberDecimalSeparator) + "','" + val[9].Replace(val[0], CI.NumberFormat.NumberDecimalSeparator) + "','" + val[10] + "','" + val[11] + "','" + val[12] + "','" + val[13] + "','" + val[14] + "','" + val[15] + "','" + val[16] + "','" + val[17] + "','" + val[18] + "','" + val[19] + "','" + val[20] + "','" + val[21] + "','" + this.DF.IdFirma + "','" + val[22] + "','" + val[23] + "','" + val[24] + "','" + val[25] + "','" + val[26] + "','" + val[27] + "')";
                            bool exec = MB.ExecSqlFara(filtru);
                            if (!exec)
                            {
                                eroate = eroate + "\nNu se poate introduce in baza de date factura " + val[10] + " " + val[11] + " !!! - EROARE baza de date !!!";
                            }
                            else
                            {
                                // The client check and fiscal-code message run only for headers
                                // that were actually inserted.
                                this.VerificaCl(val[1], val[2], val[3], val[4], val[5], val[6], val[7], val[20]);
                                eroate += this.CodFiscalV(val[3], val[1]);
                                facturi_i++;
                                // produsele
                                aux = val[10] + " " + val[11];
                                if (this.chitante)
                                {
                                    if (val[16] != "" && val[15] != "")
                                    {
                                        // The value is written as a SQL sum of the net and VAT
                                        // amounts with "." as separator. The description pads the
                                        // invoice number with zeros to DF.NrC digits, so with NrC
                                        // 6 the number "42" becomes "000042". A failed receipt
                                        // insert is not reported.
                                        filtru = "insert into chitante (Serie,Numar,An,Luna,Zi,Nume,Adresa,Valoare,Tip,Mon,IdFirma) values ('" + val[16] + "','" + val[15] + "','" + val[12] + "','" + val[13] + "','" + val[14] + "','" + val[1] + "','" + val[4] + " " + val[5] + "'," + NumarSql(val[8].Replace(val[0], ".")) + " + " + NumarSql(val[9].Replace(val[0], ".")) + ",'Contravaloare factura " + val[10].Replace("'", "''") + " " + val[11].PadLeft(this.DF.NrC, '0') + "','" + val[21] + "','" + this.DF.IdFirma + "')";
                                        MB.ExecSqlFara(filtru);
                                    }

                                }
                            }
                        }
                        else
                        {
                            eroate = eroate + "\nNu se poate introduce in baza de date factura " + val[10] + " " + val[11] + " deoarece ea exista deja in baza de date !!!";
                        }
                    }
                    else if ((val.Length == 11) || (val.Length == 12))
                    {
                         // Product lines carry the series and number in val[1] and val[2], and
                         // their amounts get the same separator swap as the header.
                         if (aux == val[1] + " " + val[2])
                            {
                            string filtru = "insert into facturi_prod (SerieFac,NrFac,NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA,IdFirma,TVA_text) values ('" + val[1] + "','" + val[2] + "','" + val[3] + "','" + val[4] + "','" + val[5].Replace(val[0], CI.NumberFormat.NumberDecimalSeparator) + "','" + val[6].Replace(val[0], CI.NumberFormat.NumberDecimalSeparator) + "','" + val[7].Replace(val[0], CI.NumberFormat.NumberDecimalSeparator) + "','" + val[8].Replace(val[0], CI.NumberFormat.NumberDecimalSeparator) + "','" + this.DF.IdFirma + "','" + val[9] + "')";
                            bool exec = MB.ExecSqlFara(filtru);
                            // A failed product insert ends the whole import at once; headers and
                            // products inserted before it stay in the database.
                            if (!exec)
                                {
                                    eroate = eroate + "\nNu se pot introduce in baza de date produsele de la factura " + val[1] + " " + val[2] + " !!!";
                                    s.Close();
                                    new MessageBoxF(1, eroate, "EROARE !!!").ShowDialog();
                                    return;
                                }

                            } else eroate += "\nProdus neintrodus factura : " + val[3];
                    }
                    else
                    {
                        // Lines that are neither header nor product are split again on '|' and
                        // treated as receipts when they give exactly 11 fields.
                        string[] val1 = rand.Split(delimitare1);
                        for (int i = 0; i < val1.Length; i++)
                        {
                            val1[i] = val1[i].Replace("'", "''");
                        }

                        if (val1.Length == 11)
                        {
                            chitante++;

                            // verificam daca exista chitanta
                            string filtru = "select Id from chitante where Serie='" + val1[0] + "' and Numar=" + NumarSql(val1[1]) + " and IdFirma=" + this.DF.IdFirma + "";
                            ArrayList array = MB.ExecSql(filtru);
                            if (array.Count == 0)
                            {
                                // The date field must split on '-' into day, month and year after
                                // spaces are removed; any other shape is reported and the receipt
                                // is skipped.
                                string[] val2 = val1[2].Replace(" ", "").Split(d2);
                                if (val2.Length == 3)
                                {
                                    // Receipts imported this way get Status '0', and their value
                                    // is stored as read, without separator conversion.
                                    filtru = "insert into chitante (Serie,Numar,An,Luna,Zi,Nume,Adresa,Valoare,Tip,IdFirma,Mon,Status,CodFiscal,NrReg) values ('" + val1[0] + "','" + val1[1] + "','" + val2[2] + "','" + val2[1] + "','" + val2[0] + "','" + val1[5] + "','" + val1[6] + "','" + val1[3] + "','" + val1[7] + "','" + this.DF.IdFirma + "','" + val1[4] + "','0','" + val1[8] + "','" + val1[9] + "')";
                                    bool exec1 = MB.ExecSqlFara(filtru);
                                    if (!exec1)
                                    {
                                        eroate = eroate + "\nNu se poate introduce in baza de date chitanta " + val1[0] + " " + val1[1] + " !!! - EROARE baza de date !!!";
                                    }
                                    else

                                    {
                                        chitante_i++;

                                    }
                                }
                                else
                                {
                                    eroate = eroate + "\nNu se poate introduce in baza de date chitanta " + val1[0] + " " + val1[1] + " deoarece are camp de data invalida !!!";
                                }
                            }
                            else
                            {
                                eroate = eroate + "\nNu se poate introduce in baza de date chitanta " + val1[0] + " " + val1[1] + " deoarece ea exista deja in baza de date !!!";
                            }


                        }
                        else
                        {
                            // One line in an unknown format aborts the rest of the file, and rows
                            // already inserted are kept.
                            new MessageBoxF(1, "S-a citit un rand care nu respecta formatul pentru import !!!", "EROARE !!!").ShowDialog();

                            s.Close();
                            return;
                        }
                    }

                    rand = s.ReadLine();
                }

                // Receipt counts appear in the summary only when the file had no invoice headers.
                if (facturi > 0) eroate = "S-a citit un fisier cu " + facturi + " facturi !!! S-au introdus " + facturi_i + " facturi !!!\n\n" + eroate;
                else if (chitante > 0) eroate = "S-a citit un fisier cu " + chitante + " chitante !!! S-au introdus " + chitante_i + " chitante !!!\n\n" + eroate;
                new MessageBoxF(2, eroate, "Mesaj !!!").ShowDialog();
                s.Close();


            }
        }






        /// <summary>
        /// Returns v unchanged when it holds only digits, '.', ',', '-' or spaces and no "--",
        /// otherwise the text NULL; for example "12" stays "12" while "12a" or "1--2" gives NULL.
        /// </summary>
        private static string NumarSql(string v)
        {
            if (v.Contains("--")) return "NULL";
            foreach (char c in v)
            {
                if ((c < '0' || c > '9') && c != '.' && c != ',' && c != '-' && c != ' ')
                    return "NULL";
            }
            return v;
        }

        private void button3_Click(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// Expects a three-item list with a client name first. When a client with that name, in any
        /// firm, has a non-empty AdresaL, it overwrites item 1 with it and clears item 2 in place.
        /// Lists of other sizes come back unchanged.
        /// </summary>
        private ArrayList VerificaAdresaLivrare(ArrayList aux)
        {
            // verificam daca el e client cu AdresaLivrare
            if (aux.Count != 3)
            {
                return aux;
            }
            else
            {
                MidBase MB = new MidBase(this.Conect);
                string filtru = "select AdresaL from clienti where Nume='" + aux[0].ToString().Replace("'", "''") + "'";
                string adresa = "";
                ArrayList array = MB.ExecSql(filtru);
                // If several clients share the name, the address of the last row returned wins.
                for (int i = 0; i < array.Count; i++)
                {
                    adresa = ((ArrayList)array[i])[0].ToString();
                }
                if (adresa.Length > 0)
                {
                    aux[1] = adresa;
                    aux[2] = "";
                }
                return aux;
            }
        }

        private void button8_Click(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// Appends fixed-width, comma-separated journal lines for each eligible row. The lines are
        /// a debit on 4111 plus the client code, a credit on 704, and a credit on 4427 only when
        /// the VAT is non-zero, all sharing the entry number srt.
        /// </summary>
        private void ExportFacturiCiel()
        {
            StreamWriter s = new StreamWriter(this.DIR + "/Export/" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "ExportCiel.txt", true);
            int srt = 1;
            int total = 156;
            for (int j = 0; j < this.ListaFac.Items.Count; j++)
            {
                // Only rows with a non-empty first column and black, red or gray text are
                // exported.
                if ((this.ListaFac.Items[j].SubItems[0].Text != "") && ((this.ListaFac.Items[j].ForeColor == System.Drawing.Color.Black) || (this.ListaFac.Items[j].ForeColor == System.Drawing.Color.Red) || (this.ListaFac.Items[j].ForeColor == System.Drawing.Color.Gray)))
                {
                    string rand = "";
                    string data = this.ListaFac.Items[j].SubItems[3].Text.ToString();
                    // Texts shorter than 14 characters give an empty date; longer ones are cut by
                    // position into yyyyMMdd.
                    if (data.Length >= 14)
                        data = data.Substring(10, 4) + data.Substring(5, 2) + data.Substring(0, 2);
                    else
                        data = "";

                    string cau = this.ListaFac.Items[j].SubItems[1].Text.ToString() + " " + this.ListaFac.Items[j].SubItems[2].Text.ToString();
                    string contcl = "CLIENTI";
                    // Commas are removed so an amount cannot add fields to the comma-separated
                    // line; "1,234.50" becomes "1234.50".
                    string vald = this.ListaFac.Items[j].SubItems[6].Text.ToString().Replace(",", "");
                    string valcs = this.ListaFac.Items[j].SubItems[4].Text.ToString().Replace(",", "");
                    string valtva = this.ListaFac.Items[j].SubItems[5].Text.ToString().Replace(",", "");
                    string lit = this.ListaFac.Items[j].SubItems[8].Text.ToString();
                    // The client code drops every R, O and space after upper-casing and is capped
                    // at 8 characters; "ro 1234" gives "1234".
                    string cl = this.ListaFac.Items[j].SubItems[10].Text.ToString().ToUpper().Replace("R", "").Replace("O", "").Replace(" ", "");
                    if (cl.Length > 8) cl = cl.Substring(0, 8);

                    // The name is cut to 34 characters so the padded field keeps its width.
                    if (lit.Length > 34) lit = lit.Substring(0, 34);
                    string gol = "    ";

                    rand = srt.ToString().PadRight(6, ' ') + ",JV ," + data + ",        ," + cau.PadRight(12, ' ') + ",4111" + cl.PadRight(8, ' ') + "," + lit.PadRight(34, ' ') + "," + vald.ToString().PadRight(19, ' ') + ",D,            ,      ," + lit.PadRight(30, ' ') + ",   ,          ,                ,                ,        ," + this.ListaFac.Items[j].SubItems[10].Text.ToUpper().Replace(" ", "") + "," + lit.PadRight(40, ' ') + "," + lit.PadRight(30, ' ') + "," + gol + ",";
                    s.WriteLine(rand.ToUpper());

                    contcl = "V. DIN LUCRARI SI SERVICII";
                    rand = srt.ToString().PadRight(6, ' ') + ",JV ," + data + ",        ," + cau.PadRight(12, ' ') + ",704        ," + lit.PadRight(34, ' ') + "," + valcs.ToString().PadRight(19, ' ') + ",C,            ,      ," + contcl.PadRight(30, ' ') + ",   ,          ,                ,                ,        ,        ," + contcl.PadRight(40, ' ') + ",                              ,8   ,";
                    s.WriteLine(rand.ToUpper());

                    contcl = "TVA COLECTATA";
                    // VAT text that fails to parse counts as 0, and no VAT line is written for
                    // that row.
                    decimal x = 0;
                    try { x = Convert.ToDecimal(valtva); }
                    catch { }
                    if (x != 0)
                    {
                        rand = srt.ToString().PadRight(6, ' ') + ",JV ," + data + ",        ," + cau.PadRight(12, ' ') + ",4427       ," + lit.PadRight(34, ' ') + "," + valtva.ToString().PadRight(19, ' ') + ",C,            ,      ," + contcl.PadRight(30, ' ') + ",   ,          ,                ,                ,        ,        ," + contcl.PadRight(40, ' ') + ",                              ,9   ,";
                        s.WriteLine(rand.ToUpper());
                    }

                    total++;

                    srt++;


                }
            }
            s.Close();
        }



        /// <summary>
        /// Copies the DBF template to Export under a name built from the DP1 and DP2 dates. It
        /// opens that folder through OLE DB and inserts one row per product of each listed invoice,
        /// stopping early only if the copy fails.
        /// </summary>
        private void ExportQuadaTixaga()
        {
            string cale = this.DIR + "\\Export";
            string nume = "\\IE_" + this.DP1.Value.ToString("dd-MM-yyyy") + "_" + this.DP2.Value.ToString("dd-MM-yyyy") + ".DBF";
            try
            {
                File.Copy(this.DIR + "\\File\\dbf.DBF", this.DIR + "\\Export\\" + nume, true);
            }
            catch
            {
                new MessageBoxF(3, "Nu se poate salva fisierul " + nume + " !!!", "EROARE !!!", "").ShowDialog();
                return;
            }
            OleDbConnection myConnection;
            myConnection = new OleDbConnection("Provider=VFPOLEDB.1;Data Source=" + cale);
            myConnection.Open();
            MidBase MB = new MidBase(this.Conect);
            for (int j = 0; j < this.ListaFac.Items.Count - 2; j++)
            {
                string ser = this.ListaFac.Items[j].SubItems[1].Text.ToString();
                string nr = this.ListaFac.Items[j].SubItems[2].Text.ToString();
                // The client code drops spaces and both cases of R and O, unlike the Ciel export,
                // which upper-cases first.
                string client = this.ListaFac.Items[j].SubItems[10].Text.ToString().Replace(" ", "").Replace("R", "").Replace("O", "").Replace("r", "").Replace("o", "");
                string data = "";
                // The date is rebuilt as month/day/year from fixed positions, the order in which
                // the insert passes it to CTOT.
                try { data = this.ListaFac.Items[j].SubItems[3].Text.ToString().Substring(5, 2) + "/" + this.ListaFac.Items[j].SubItems[3].Text.ToString().Substring(0, 2) + "/" + this.ListaFac.Items[j].SubItems[3].Text.ToString().Substring(10, 4); }
                catch { }
                string dataL = "";
                try { dataL = this.ListaFac.Items[j].SubItems[22].Text.ToString().Substring(5, 2) + "/" + this.ListaFac.Items[j].SubItems[22].Text.ToString().Substring(0, 2) + "/" + this.ListaFac.Items[j].SubItems[22].Text.ToString().Substring(10, 4); }
                catch { }
                if (ser != "" && nr != "")
                {
                    string filtru = "select Cod,NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA from facturi_prod where IdFirma=" + this.DF.IdFirma + " and SerieFac='" + ser.Replace("'", "''") + "' and NrFac=" + nr;
                    ArrayList array = MB.ExecSql(filtru);
                    for (int i = 0; i < array.Count; i++)
                    {
                        decimal cant = 0;
                        decimal tot = 0;
                        decimal tva = 0;
                        int procent = 0;

                        // procent is VAT over total times 100, rounded; total 100 and VAT 19 give
                        // 19. A zero total throws inside the try, which leaves procent at 0 while
                        // tot and tva keep their parsed values.
                        try { tot = Convert.ToDecimal(((ArrayList)array[i])[5].ToString()); tva = Convert.ToDecimal(((ArrayList)array[i])[6].ToString()); procent = Convert.ToInt32(Math.Round(tva / tot * Convert.ToDecimal("100"), 0)); }
                        catch { }
                        try { cant = Convert.ToDecimal(((ArrayList)array[i])[3].ToString()); }
                        catch { }
                        string filtru1 = "insert into " + cale + "\\" + nume + " (Nr_Iesire,Cod,Data,Scadent,Tip,Cod_Art,Den_Art,UM,Cantitate,TVA_ART,Valoare,Tva) values ('" + ser + " " + nr + "','" + client + "',CTOT('" + data + "'),CTOT('" + dataL + "'),'','" + ((ArrayList)array[i])[0].ToString() + "','" + ((ArrayList)array[i])[1].ToString() + "','" + ((ArrayList)array[i])[2].ToString() + "'," + cant.ToString("0.00") + "," + procent.ToString() + "," + tot.ToString("0.00") + "," + tva.ToString("0.00") + ")";
                        try
                        {
                            OleDbCommand OleDbcmd;
                            OleDbcmd = new OleDbCommand(filtru1, myConnection);
                            OleDbcmd.ExecuteReader();

                        }
                        catch (Exception e1)
                        {
                            // A failed row is shown in a dialog and the loop goes on with the next
                            // product.
                            new MessageBoxF(1, "Nu se poate introduce un rand in fisier !!!\n\n" + e1.ToString(), "ATENTIE !!!").ShowDialog();
                        }
                    }
                }
            }
            myConnection.Close();
        }

        /// <summary>
        /// Stores the clicked column, relabels the first two menu items with that column's title
        /// and opens the menu at the cursor; the try keeps a menu with fewer items from stopping
        /// it.
        /// </summary>
        private void ListaFac_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.MeniuColNr = e.Column;
            try
            {
                this.MeniuCol.MenuItems[0].Text = "Sorteza crescator raport dupa coloana selectata (" + this.ListaFac.Columns[e.Column].Text + ")";
                this.MeniuCol.MenuItems[1].Text = "Sorteza descrescator raport dupa coloana selectata (" + this.ListaFac.Columns[e.Column].Text + ")";

            }
            catch { }

            this.MeniuCol.Show(this, this.PointToClient(Cursor.Position));

        }

        /// <summary>
        /// Sorts ascending on the column stored by the last column click, using ListaC as the list
        /// colour.
        /// </summary>
        private void SorteazaRaport(object sender, EventArgs e)
        {
            Criptare Criptare = new Criptare();
            Criptare.SorteazaLista(this.ListaFac, this.MeniuColNr, this.ListaC);

        }

        /// <summary>
        /// Same as SorteazaRaport but descending.
        /// </summary>
        private void SorteazaDesRaport(object sender, EventArgs e)
        {
            Criptare Criptare = new Criptare();
            Criptare.SorteazaDesLista(this.ListaFac, this.MeniuColNr, this.ListaC);

        }


        /// <summary>
        /// Adds subtotals grouped by the stored column through Criptare.
        /// </summary>
        private void AdSubtotaluri(object sender, EventArgs e)
        {
            Criptare Criptare = new Criptare();
            Criptare.AdSubtotaluri(this.ListaFac, this.MeniuColNr, this.MeniuColSortDupa, this.ListaC);
        }

        private void AfSubtotaluri(object sender, EventArgs e)
        {
            Criptare Criptare = new Criptare();
            Criptare.AfSubtotaluri(this.ListaFac, this.MeniuColNr, this.MeniuColSortDupa, this.ListaC);
        }



        private void button6_Click(object sender, System.EventArgs e)
        {

        }
        private void button7_Click(object sender, System.EventArgs e)
        {

        }

        private void button9_Click(object sender, System.EventArgs e)
        {
        }

        private void groupBox1_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Builds display text for a product from the part of prod before the first '|'. Codes are
        /// put before or after it according to the four DF flags. With CodProdus "DA", cod "A1" and
        /// prod "Bolt|x", the result is "A1 Bolt".
        /// </summary>
        private string GetProdus(string prod, string cod, string alt_cod)
        {
            string prod1 = "";
            char[] d = { '|' };
            string cod_p = "";
            if (DF.CodProdus == "DA")
            {
                if (cod.Length > 0) cod_p = cod + " ";
            }
            if (DF.AltCodProdus == "DA")
            {
                if (alt_cod.Length > 0) cod_p += alt_cod + " ";
            }

            string[] val1 = prod.Split(d);
            if (val1.Length == 0) prod1 = cod_p + prod;
            else prod1 = cod_p + val1[0];

            cod_p = "";
            if (DF.CodProdusDupa == "DA")
            {
                if (cod.Length > 0) cod_p = " " + cod;
            }
            if (DF.AltCodProdusDupa == "DA")
            {
                if (alt_cod.Length > 0) cod_p += " " + alt_cod;
            }
            prod1 += cod_p;

            return prod1;
        }


        /// <summary>
        /// Measures text wrapped at width lung and divides its height by lat with integer division,
        /// plus one; a height of 45 with lat 20 gives 3, so every call yields at least 1.
        /// </summary>
        private int NumarRanduri(System.Drawing.Graphics g, Font F, string text, int lung, int lat)
        {
            SizeF mas = g.MeasureString(text, F, lung);
            int nr = System.Convert.ToInt32(mas.Height) / lat + 1;
            return nr;
        }


        /// <summary>
        /// Adds, for each product, the larger row count of its name and its column-5 text, then the
        /// rows of the observations text, whose width depends on the length of DF.MP. It reports
        /// true when the total fits in 17 rows, and any exception also returns true.
        /// </summary>
        private bool VerificaChitanta(ArrayList prod)
        {
            try
            {
                int rand = 0;
                System.Drawing.Graphics g = this.CreateGraphics();
                for (int i = 0; i < prod.Count; i++)
                {
                    rand += Math.Max(this.NumarRanduri(g, new Font("Arial", 7), GetProdus(((ArrayList)prod[i])[0].ToString(), ((ArrayList)prod[i])[6].ToString(), ((ArrayList)prod[i])[12].ToString()), 280, 20), this.NumarRanduri(g, new Font("Arial", 8, FontStyle.Bold), ((ArrayList)prod[i])[5].ToString(), 97, 20));
                }
                string sub_ob = "";
                if (DF.ObservatiiFactura == "1") sub_ob = DF.ObsSub;
                // Observations count only when ObservatiiFactura is "1"; otherwise an empty string
                // is measured, which still adds one row.
                if (this.DF.MP.Length > 1) rand += this.NumarRanduri(g, new Font("Arial", 7, FontStyle.Bold), sub_ob, 710, 20);
                else rand += this.NumarRanduri(g, new Font("Arial", 7, FontStyle.Bold), sub_ob, 283, 20);

                if (rand <= 17) return true;
                return false;
            }
            catch { return true; }
        }

        private void button10_Click(object sender, System.EventArgs e)
        {

        }

        private void button12_Click(object sender, EventArgs e)
        {
        }
    }




}
