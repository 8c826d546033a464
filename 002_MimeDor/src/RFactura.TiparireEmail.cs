/*
 * Prints or emails the invoices selected in ListaFac, as part of the RFactura form. For each
 * selected entry, the series and number come from the list item. The invoice header and product
 * lines are loaded through MidBase and turned into a table of string rows, which always ends with
 * a blank row and a totals row. The shared DF settings Titlu, ObsSub, Obs3A, Obs3P and TVA (and
 * Cod when printing) are changed for each invoice and put back after the PrintFactura or Email
 * step, so they must be saved before and restored after it. button14_Click picks a print layout
 * from DF.PrintF, DF.MP and the line count; button10_Click_1 saves a PDF, may sign it, and opens
 * an Email dialog per invoice.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace MimeDor
{
    public partial class RFactura : Form
    {
        #region Members

        /// <summary>
        /// Header query used for printing, read later by index: 0 to 6 buyer details, 11 to 13
        /// issue year, month and day, 14 and 15 receipt number and series, 16 Status, 17 and 18
        /// Delegat and Act, 19 PF, 20 Mon, 21 TVA_text, 22 to 24 due year, month and day, 25 Obs,
        /// 26 Plata, 27 UserL, 28 AlteObs, 29 and 30 the work point name and address from the left
        /// join, 31 Emisa and 32 Oras. Adding or reordering columns shifts every one of these
        /// indexes.
        /// </summary>
        private const string QUERY_FACTURI = "SELECT Cumparator, NrReg, CodFiscal, Sediu, Judet, Cont, Banca, ValTotala, " +
                                    "ValTVA, SerieFac, NrFac, An, Luna, Zi, NrChit, SerieChit, Status, Delegat, Act, " +
                                    "PF, Mon, TVA_text, AnS, LunaS, ZiS, Obs, Plata, UserL, AlteObs, B.Nume, B.Adresa, " +
                                    "Emisa, Oras " +
                                    "FROM facturi A " +
                                    "LEFT JOIN clienti_puncte_de_lucru B ON A.IdPunct=B.Id " +
                                    "WHERE IdFirma={0} AND SerieFac='{1}' AND NrFac={2}";
        /// <summary>
        /// Header query for the email handler: the same first 28 columns as QUERY_FACTURI (indexes
        /// 0 to 27), without the work point join, AlteObs, Emisa or Oras. Code reading its rows
        /// must stay below index 28.
        /// </summary>
        private const string QUERY_FACTURI_PREVIEW_PRINT = "SELECT Cumparator, NrReg, CodFiscal, Sediu, Judet, Cont, Banca, ValTotala, " +
                                    "ValTVA, SerieFac, NrFac, An, Luna, Zi, NrChit, SerieChit, Status, Delegat, Act, " +
                                    "PF, Mon, TVA_text, AnS, LunaS, ZiS, Obs, Plata, UserL " +
                                    "FROM facturi " +
                                    "WHERE IdFirma={0} AND SerieFac='{1}' AND NrFac={2}";
        /// <summary>
        /// The two empty literals hold positions 8 and 9, so ValD stays at index 10 and NumeDis at
        /// 11. This matches the index-driven copy loop that both handlers share.
        /// </summary>
        private const string QUERY_FACTURI_PRODUSE = "SELECT NumeProd, UM, Cantitate, Pret, ValTotal, ValTVA, Cod, " +
                                    "TVA_text, '', '', ValD, NumeDis " +
                                    "FROM facturi_prod " +
                                    "WHERE IdFirma={0} AND SerieFac='{1}' AND NrFac={2}";
        /// <summary>
        /// Same twelve columns plus CodP, CotaTVA, IdProd and IdG at 12 to 15. IdProd and IdG both
        /// equal to "-2" mark a text-only line, and CotaTVA drives the per-rate subtotals.
        /// </summary>
        private const string QUERY_FACTURI_PRODUSE2 = "SELECT NumeProd, UM, Cantitate, Pret, ValTotal, ValTVA, Cod, " +
                                    "TVA_text, '', '', ValD, NumeDis, CodP, CotaTVA, IdProd, IdG " +
                                    "FROM facturi_prod " +
                                    "WHERE IdFirma={0} AND SerieFac='{1}' AND NrFac={2}";

        #endregion

        /// <summary>
        /// Prints every selected invoice. Receipt entries are handed to ListaFac_DoubleClick. Other
        /// entries are loaded from the database, converted into rows and sent to one of the
        /// PrintFactura layouts. C1 counts invoice header rows handled and C2 receipts, and both
        /// feed the closing message.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            // ExecSql returns one ArrayList per result row, each an ArrayList of column values in
            // select order, which is why every read below casts and indexes by position.
            MidBase mb = new MidBase(this.Conect);
            string QUERY = "";

            // C1 grows per header row returned by the query, not per list item, so a selected
            // entry without a matching row adds nothing.
            int C1 = 0;
            int C2 = 0;
            // K is used only to turn the three totals into text through transf.
            Criptare K = new Criptare();

            // Passed to PrintFactura as the file name; this handler never assigns it, so it stays
            // empty.
            string denFisier = "";

            // The bound Count - 2 leaves the last two list items out of the scan. With two or
            // fewer items the loop does not run and the 'none selected' warning is shown.
            for (int j = 0; j < ListaFac.Items.Count - 2; j++)
            {
                if (ListaFac.Items[j].Selected)
                {
                    // Subitem 1 holds the series and subitem 2 the number; if either is empty and
                    // the entry is not a receipt, it is skipped.
                    string SF = ListaFac.Items[j].SubItems[1].Text.ToString();
                    string NF = ListaFac.Items[j].SubItems[2].Text.ToString();
                    // A receipt needs both a series starting with BF and the DarkViolet item
                    // colour; a BF series in any other colour goes down the invoice path.
                    if (SF.IndexOf("BF") == 0 && ListaFac.Items[j].ForeColor == Color.DarkViolet)
                    {
                        // TiparesteAutomaBF is true only for the duration of the
                        // ListaFac_DoubleClick call and is reset right after it, so the flag does
                        // not stay set for later double clicks.
                        TiparesteAutomaBF = true;
                        ListaFac_DoubleClick(null, null);
                        C2++;
                        TiparesteAutomaBF = false;
                    }
                    else if (SF != "" && NF != "")
                    {
                        #region Date Firma

                        long nrFac;
                        // A number that does not parse as an integer under the invariant culture
                        // skips the entry silently and is not counted. Parsing to long also means
                        // only a numeric value reaches the NrFac position of the query.
                        if (!long.TryParse(NF, NumberStyles.Integer, CultureInfo.InvariantCulture, out nrFac)) continue;

                        // The series is the only text value placed inside quotes, and doubling its
                        // apostrophes keeps it inside that literal; for example O'A is sent as
                        // 'O''A'.
                        QUERY = String.Format(CultureInfo.InvariantCulture, QUERY_FACTURI, this.DF.IdFirma, SF.Replace("'", "''"), nrFac);
                        ArrayList facturiDate = mb.ExecSql(QUERY);

                        // Normally one header row per series and number. If several come back,
                        // each is printed and counted, with the same product lines.
                        for (int i = 0; i < facturiDate.Count; i++)
                        {
                            C1++;
                            // The product query depends only on firm, series and number, so each
                            // header row in this loop gets identical lines.
                            QUERY = String.Format(CultureInfo.InvariantCulture, QUERY_FACTURI_PRODUSE2, this.DF.IdFirma, SF.Replace("'", "''"), nrFac);
                            ArrayList ProdDate = mb.ExecSql(QUERY);
                            ArrayList rows = new ArrayList();
                            // z1 numbers real product lines only; text lines do not advance it, so
                            // the numbering 1., 2., ... continues across them.
                            int z1 = 0;

                            // Running sums for the totals row: net value (ValTotal), VAT (ValTVA)
                            // and discount (ValD). A value that does not convert is left out
                            // instead of stopping the invoice.
                            var pretTotal = 0M;
                            var pretTVA = 0M;
                            var discountTotal = 0M;

                            ArrayList row = new ArrayList();
                            for (int j1 = 0; j1 < ProdDate.Count; j1++)
                            {
                                // A text line shows only NumeProd, in cell 1. It gets no number
                                // and adds nothing to the totals.
                                if (((ArrayList)ProdDate[j1])[14].ToString() == "-2" && ((ArrayList)ProdDate[j1])[15].ToString() == "-2")
                                {
                                    row = new ArrayList();
                                    row.Add("");
                                    row.Add(((ArrayList)ProdDate[j1])[0].ToString());
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    row.Add("");
                                    // The text row has 17 cells, one more than a product row; the
                                    // code here reads no index above 14, so the extra cell is not
                                    // consulted.
                                    rows.Add(row);
                                    continue;
                                }



                                z1++;
                                ArrayList row1 = new ArrayList();
                                // Cell 0 is the line number with a trailing dot, and cells 1 to 14
                                // hold query columns 0 to 13. Each column therefore sits one index
                                // higher in the row: ValTotal (column 4) is row1[5], ValTVA
                                // row1[6], ValD row1[11] and CotaTVA row1[14].
                                row1.Add(z1.ToString() + ".");
                                for (int j2 = 0; j2 < 14; j2++)
                                {
                                    // Quantity (column 2) and unit price (column 3) are parsed
                                    // with the current culture, and an unconvertible value becomes
                                    // 0.
                                    if (j2 == 3 || j2 == 2)
                                    {
                                        decimal val1 = 0;
                                        try
                                        {
                                            val1 = Convert.ToDecimal(((ArrayList)ProdDate[j1])[j2].ToString());
                                        }
                                        catch
                                        {
                                        }
                                        // Rounding is half away from zero, so with DF.nr_zec 2 a
                                        // price of 1.005 becomes 1.01 and 1.004 becomes 1.00;
                                        // quantity uses DF.nr_zec_cant the same way.
                                        if (j2 == 3) val1 = Math.Round(val1, this.DF.nr_zec, MidpointRounding.AwayFromZero);
                                        if (j2 == 2) val1 = Math.Round(val1, this.DF.nr_zec_cant, MidpointRounding.AwayFromZero);
                                        row1.Add(val1.ToString());
                                    }
                                    else if (j2 == 4)
                                    {
                                        // The net value is copied as text unchanged; only its
                                        // numeric form adds to pretTotal.
                                        row1.Add(((ArrayList)ProdDate[j1])[j2].ToString());
                                        try
                                        {
                                            pretTotal = pretTotal + Convert.ToDecimal(((ArrayList)ProdDate[j1])[j2].ToString());
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else if (j2 == 5)
                                    {
                                        // When TVA_text is filled, it replaces the VAT amount in
                                        // the cell and the amount stays out of pretTVA. The VAT
                                        // total therefore covers only lines without such text.
                                        if (((ArrayList)ProdDate[j1])[7].ToString().Length > 0) row1.Add(((ArrayList)ProdDate[j1])[7].ToString());
                                        else
                                        {
                                            row1.Add(((ArrayList)ProdDate[j1])[j2].ToString());
                                            try
                                            {
                                                pretTVA = pretTVA + Convert.ToDecimal(((ArrayList)ProdDate[j1])[j2].ToString());
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if (j2 == 10)
                                    {
                                        // The discount is shown as stored and summed into
                                        // discountTotal, which the grand total subtracts.
                                        row1.Add(((ArrayList)ProdDate[j1])[j2].ToString());
                                        try
                                        {
                                            discountTotal = discountTotal + Convert.ToDecimal(((ArrayList)ProdDate[j1])[j2].ToString());
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else row1.Add(((ArrayList)ProdDate[j1])[j2].ToString());
                                }
                                // A fixed "0" closes the product row at index 15.
                                row1.Add("0");
                                rows.Add(row1);
                            }

                            // A blank row and the totals row always end the table. Later loops
                            // bounded by rows.Count - 2 skip exactly these two, and rows holds at
                            // least two entries even for an invoice without lines.
                            row = new ArrayList();
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            rows.Add(row);

                            row = new ArrayList();

                            row.Add("");
                            row.Add("");
                            // Grand total is net plus VAT minus discount, for example 100 + 19 - 5
                            // = 114, placed in cell 2. Net, VAT and discount go to cells 5, 6 and
                            // 11, the same cells as in the product rows.
                            row.Add(K.transf(pretTotal + pretTVA - discountTotal));
                            row.Add("");
                            row.Add("");
                            row.Add(K.transf(pretTotal));
                            row.Add(K.transf(pretTVA));
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add(K.transf(discountTotal));
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            rows.Add(row);

                            #endregion

                            #region Date Factura

                            // DF2 and TVA keep the shared title and VAT text so they can be put
                            // back after printing.
                            string DF2 = "";
                            string TVA = this.DF.TVA;
                            DateFirma DFirma = new DateFirma();

                            // The invoice's own VAT text (column 21) labels the rate on the
                            // document.
                            DFirma.TVA = "Cota TVA : " + ((ArrayList)facturiDate[i])[21].ToString();
                            DF2 = this.DF.Titlu;
                            // Status (column 16) chooses the document title: 3 or 5 proforma, 6
                            // delivery note, 7 fiscal receipt. Status 2 keeps the title and sets
                            // DFirma.ObsSub to "A", and any other value prints with the title
                            // unchanged.
                            if (((ArrayList)facturiDate[i])[16].ToString() == "3" || ((ArrayList)facturiDate[i])[16].ToString() == "5")
                            {
                                DF2 = this.DF.Titlu;
                                this.DF.Titlu = "FACTURA PROFORMA";
                            }
                            else if (((ArrayList)facturiDate[i])[16].ToString() == "6")
                            {
                                DF2 = this.DF.Titlu;
                                this.DF.Titlu = "AVIZ DE INSOTIRE A MARFII";
                                // When DF.AvizTVA is "0", a delivery note is printed without VAT.
                                // Cell 6 of every row, totals included, becomes "0", and the grand
                                // total takes the net total from cell 5; for example, 119.00
                                // becomes 100.00.
                                if (this.DF.AvizTVA == "0")
                                {
                                    this.DF.TVA = "Neplatitor de TVA";
                                    for (int j5 = 0; j5 < rows.Count; j5++)
                                    {
                                        ((ArrayList)rows[j5])[6] = ("0");
                                    }
                                    ((ArrayList)rows[rows.Count - 1])[2] = ((ArrayList)rows[rows.Count - 1])[5];
                                }
                            }
                            else if (((ArrayList)facturiDate[i])[16].ToString() == "7")
                            {
                                DF2 = this.DF.Titlu;
                                this.DF.Titlu = "BON FISCAL";
                            }
                            else if (((ArrayList)facturiDate[i])[16].ToString() == "2")
                            {
                                DFirma.ObsSub = "A";
                            }

                            // Buyer details come from the invoice header, not from the client
                            // list, so they print as they were stored with the invoice.
                            DFirma.NumeFirma = ((ArrayList)facturiDate[i])[0].ToString();
                            DFirma.Reg = ((ArrayList)facturiDate[i])[1].ToString();
                            DFirma.Cod = ((ArrayList)facturiDate[i])[2].ToString();
                            DFirma.Sediul = ((ArrayList)facturiDate[i])[3].ToString();
                            DFirma.Judet = ((ArrayList)facturiDate[i])[4].ToString();
                            DFirma.Oras = ((ArrayList)facturiDate[i])[32].ToString();
                            DFirma.Cont = ((ArrayList)facturiDate[i])[5].ToString();
                            DFirma.Banca = ((ArrayList)facturiDate[i])[6].ToString();
                            DFirma.Obs1 = ((ArrayList)facturiDate[i])[17].ToString();
                            DFirma.Obs2 = ((ArrayList)facturiDate[i])[18].ToString();
                            // When the invoice has a work point (column 29 non-empty), Obs3 shows
                            // its name and address, with AlteObs on a further line if present.
                            // Otherwise Obs3 is just AlteObs.
                            if (((ArrayList)facturiDate[i])[29].ToString().Length > 0)
                            {
                                DFirma.Obs3 = "Punct de lucru : " + ((ArrayList)facturiDate[i])[29].ToString() + "\nAdresa : " + ((ArrayList)facturiDate[i])[30].ToString();
                                if (((ArrayList)facturiDate[i])[28].ToString().Length > 0) DFirma.Obs3 = DFirma.Obs3 + "\n" + ((ArrayList)facturiDate[i])[28].ToString();
                            }
                            else DFirma.Obs3 = ((ArrayList)facturiDate[i])[28].ToString();
                            // Finds the first client in ClientiDate whose name equals the buyer
                            // name and, if its column 10 is set, appends it as the delivery
                            // address under Banca. Setting j4 to the count ends the loop at that
                            // first match.
                            for (int j4 = 0; j4 < ClientiDate.Count; j4++)
                            {
                                if (((ArrayList)ClientiDate[j4])[0].ToString() == DFirma.NumeFirma)
                                {
                                    if (((ArrayList)ClientiDate[j4])[10].ToString().Length > 0) DFirma.Banca = DFirma.Banca + "\nAdresa livrare : " + ((ArrayList)ClientiDate[j4])[10].ToString();
                                    j4 = ClientiDate.Count;
                                }
                            }
                            // P and Mon are written to DF per invoice and are not restored
                            // afterwards; each invoice sets them anew.
                            this.DF.P = ((ArrayList)facturiDate[i])[19].ToString();
                            // Every occurrence of RON in the stored currency is replaced by
                            // DF.MonedaNationala.
                            this.DF.Mon = ((ArrayList)facturiDate[i])[20].ToString().Replace("RON", this.DF.MonedaNationala);
                            DFirma.MP = ((ArrayList)facturiDate[i])[26].ToString();
                            // Due date text built from ZiS, LunaS and AnS, with day and month
                            // padded to two digits; day 5 and month 3 give 05 - 03 - followed by
                            // the year as stored.
                            DFirma.DP = ((ArrayList)facturiDate[i])[24].ToString().PadLeft(2, '0') + " - " + ((ArrayList)facturiDate[i])[23].ToString().PadLeft(2, '0') + " - " + ((ArrayList)facturiDate[i])[22].ToString();
                            // These values are saved because the next lines append the invoice's
                            // Obs (column 25) to them and may swap Cod; all are put back after
                            // printing.
                            string OA = this.DF.ObsSub;
                            string OA3 = this.DF.Obs3A;
                            string OP3 = this.DF.Obs3P;
                            string COD = this.DF.Cod;
                            // Each of the three observation fields gets a space and the invoice
                            // note appended, so an empty note leaves a trailing space.
                            this.DF.ObsSub = this.DF.ObsSub + " " + ((ArrayList)facturiDate[i])[25].ToString();
                            this.DF.Obs3A = this.DF.Obs3A + " " + ((ArrayList)facturiDate[i])[25].ToString();
                            this.DF.Obs3P = this.DF.Obs3P + " " + ((ArrayList)facturiDate[i])[25].ToString();
                            // When Emisa is "CIF", the printed company code becomes DF.CIF for
                            // this invoice only.
                            if (((ArrayList)facturiDate[i])[31].ToString() == "CIF") this.DF.Cod = this.DF.CIF;
                            // If year, month or day do not form a valid date, the default DateTime
                            // is kept. The same value is passed as both dates to PrintFactura.
                            DateTime dataEmis = new DateTime();
                            try
                            {
                                dataEmis = new DateTime(Convert.ToInt32(((ArrayList)facturiDate[i])[11].ToString()), Convert.ToInt32(((ArrayList)facturiDate[i])[12].ToString()), Convert.ToInt32(((ArrayList)facturiDate[i])[13].ToString()));
                            }
                            catch
                            {
                            }

                            // The per-rate breakdown runs unless DF.TVA equals "Neplatitor de
                            // tva"; the string comparison is exact and case-sensitive.
                            if (this.DF.TVA != "Neplatitor de tva")
                            {
                                ArrayList TaxPercentage = new ArrayList();
                                ArrayList PretProdFaraTVA = new ArrayList();
                                ArrayList PretTVAProd = new ArrayList();

                                // Set when any numbered row (cell 0 not empty) has no rate in cell
                                // 14. In that case no grouping is done and no subtotal rows are
                                // added.
                                bool HasSameTaxPercentage = false;

                                for (int j6 = 0; j6 < rows.Count - 2; j6++)
                                {
                                    if (((ArrayList)rows[j6])[14].ToString().Length == 0 && ((ArrayList)rows[j6])[0].ToString().Length != 0) HasSameTaxPercentage = true;
                                }

                                if (!HasSameTaxPercentage)
                                {
                                    // Groups numbered rows by rate, ignoring any % sign, so "19%"
                                    // and "19" share a group. Each row's net (cell 5) and VAT
                                    // (cell 6) are added to its group; a cell 6 holding TVA_text
                                    // fails to convert and adds nothing.
                                    for (int j7 = 0; j7 < rows.Count - 2; j7++)
                                    {
                                        if (((ArrayList)rows[j7])[0].ToString().Length != 0)
                                        {
                                            bool Gasit = false;
                                            // Keys stay distinct once % is stripped, so at most
                                            // one entry matches a row.
                                            for (int j8 = 0; j8 < TaxPercentage.Count; j8++)
                                            {
                                                if (TaxPercentage[j8].ToString().Replace("%", "") == ((ArrayList)rows[j7])[14].ToString().Replace("%", ""))
                                                {
                                                    Gasit = true;
                                                    try
                                                    {
                                                        PretProdFaraTVA[j8] = (decimal)PretProdFaraTVA[j8] + Convert.ToDecimal(((ArrayList)rows[j7])[5].ToString());
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    try
                                                    {
                                                        PretTVAProd[j8] = (decimal)PretTVAProd[j8] + Convert.ToDecimal(((ArrayList)rows[j7])[6].ToString());
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            if (!Gasit)
                                            {
                                                // A new rate starts a group with this row's values,
                                                // using 0 where a value does not convert.
                                                TaxPercentage.Add(((ArrayList)rows[j7])[14].ToString());
                                                try
                                                {
                                                    PretTVAProd.Add(Convert.ToDecimal(((ArrayList)rows[j7])[6].ToString()));
                                                }
                                                catch
                                                {
                                                    PretTVAProd.Add(0M);
                                                }
                                                try
                                                {
                                                    PretProdFaraTVA.Add(Convert.ToDecimal(((ArrayList)rows[j7])[5].ToString()));
                                                }
                                                catch
                                                {
                                                    PretProdFaraTVA.Add(0M);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Subtotals appear only with at least two distinct rates; a
                                // single-rate invoice keeps its plain layout.
                                if (TaxPercentage.Count > 1)
                                {
                                    // A row whose VAT cell differs from its rate gets the rate
                                    // appended in brackets; for example, 19.00 with rate 19%
                                    // becomes 19.00 (19%). Blank and text rows hold empty strings
                                    // in both cells and stay unchanged.
                                    for (int j9 = 0; j9 < rows.Count - 2; j9++)
                                    {
                                        if (((ArrayList)rows[j9])[6].ToString() != ((ArrayList)rows[j9])[14].ToString()) ((ArrayList)rows[j9])[6] = ((ArrayList)rows[j9])[6]?.ToString() + " (" + ((ArrayList)rows[j9])[14]?.ToString() + ")";
                                    }
                                    // One subtotal row per rate, labelled in cell 4, with net and
                                    // VAT formatted to two decimals in cells 5 and 6. Inserting at
                                    // rows.Count - 2 each time places them in group order, just
                                    // above the blank and totals rows.
                                    for (int j10 = 0; j10 < TaxPercentage.Count; j10++)
                                    {
                                        ArrayList row1 = new ArrayList();
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("Subtotal (" + TaxPercentage[j10].ToString() + ")");
                                        try
                                        {
                                            row1.Add(Convert.ToDecimal(PretProdFaraTVA[j10]).ToString("0.00"));
                                        }
                                        catch
                                        {
                                            row1.Add("");
                                        }
                                        try
                                        {
                                            row1.Add(Convert.ToDecimal(PretTVAProd[j10]).ToString("0.00"));
                                        }
                                        catch
                                        {
                                            row1.Add("");
                                        }
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        row1.Add("");
                                        rows.Insert(rows.Count - 2, row1);
                                    }
                                }
                            }
                            // At this point rows always holds the two trailing rows, so the block
                            // runs for each header row.
                            if (rows.Count >= 2)
                            {
                                // The currency is appended after two spaces only when the grand
                                // total text has no space in it, so text already carrying a space
                                // is left alone.
                                if (((ArrayList)rows[rows.Count - 1])[2].ToString().IndexOf(' ') < 0) ((ArrayList)rows[rows.Count - 1])[2] = ((ArrayList)rows[rows.Count - 1])[2].ToString() + "  " + DF.Mon;
                                // After the number come the receipt series (column 15) and receipt
                                // number (column 14), the issue date twice, UserL (column 27) and
                                // the empty file name.
                                var PF = new PrintFactura(DF, DFirma, rows, SF, NF, ((ArrayList)facturiDate[i])[15].ToString(), ((ArrayList)facturiDate[i])[14].ToString(), dataEmis, dataEmis, ((ArrayList)facturiDate[i])[27].ToString(), denFisier);
                                // The preview flag and the CB connection and firm id are set
                                // before any print method runs.
                                PF.PrintP = this.DF.PrintPreview;
                                PF.CB.Conect = Conect;
                                PF.CB.IdFirma = this.DF.IdFirma;
                                // DF.PrintF picks the output: "0" the A4 layouts chosen by DF.MP,
                                // "1" the Tipizat layouts, "2" the thermal roll. Any other value
                                // prints nothing and writes no journal entry.
                                if (this.DF.PrintF == "0")
                                {
                                    // The layout follows DF.MP, not the invoice's Plata value in
                                    // DFirma.MP. Any six-character DF.MP takes this branch before
                                    // the families below are tested, and prints through
                                    // FacturaFara with PDF off.
                                    if (this.DF.MP.Length == 6)
                                    {
                                        // chitanta is set only when VerificaChitanta accepts the
                                        // product lines; otherwise it is left as PrintFactura has
                                        // it.
                                        if (VerificaChitanta(ProdDate)) PF.chitanta = true;
                                        PF.PDF = false;
                                        PF.FacturaFara();
                                    }
                                    else if ((this.DF.MP == "1" || this.DF.MP == "" || this.DF.MP == "11" || this.DF.MP == "111" || this.DF.MP == "1111" || this.DF.MP == "11111" || this.DF.MP == "111111") && ProdDate.Count <= 8)
                                    {
                                        // In the 1-family with up to 8 product lines (text lines
                                        // included), a receipt series uses VerificaRanduri(70,
                                        // ProdDate, 194), and no series uses VerificaRanduri(97,
                                        // ProdDate, 280). A result of 6 or less selects
                                        // PrintA4_2_2Fara or PrintA4_2_0Fara; a higher result
                                        // selects PrintA4_1_1Fara or PrintA4_1_0Fara.
                                        if (((ArrayList)facturiDate[i])[15].ToString().Length > 0)
                                        {
                                            if (VerificaRanduri(70, ProdDate, 194) <= 6) PF.PrintA4_2_2Fara();
                                            else PF.PrintA4_1_1Fara();
                                        }
                                        else
                                        {
                                            if (VerificaRanduri(97, ProdDate, 280) <= 6) PF.PrintA4_2_0Fara();
                                            else PF.PrintA4_1_0Fara();
                                        }
                                    }
                                    else if ((this.DF.MP == "1" || this.DF.MP == "" || this.DF.MP == "11" || this.DF.MP == "111" || this.DF.MP == "1111" || this.DF.MP == "11111" || this.DF.MP == "111111") && ProdDate.Count > 8)
                                    {
                                        // With more than 8 lines, _1_1 is used only when there is
                                        // a receipt series and VerificaChitanta accepts the lines;
                                        // otherwise _1_0.
                                        if (((ArrayList)facturiDate[i])[15].ToString().Length > 0)
                                        {
                                            if (VerificaChitanta(ProdDate)) PF.PrintA4_1_1Fara();
                                            else PF.PrintA4_1_0Fara();
                                        }
                                        else PF.PrintA4_1_0Fara();
                                    }
                                    else if (this.DF.MP == "2" || this.DF.MP == "12" || this.DF.MP == "112" || this.DF.MP == "1112" || this.DF.MP == "11112" || this.DF.MP == "111112")
                                    {
                                        // The 2-family applies the same receipt rule whatever the
                                        // number of lines.
                                        if (((ArrayList)facturiDate[i])[15].ToString().Length > 0)
                                        {
                                            if (VerificaChitanta(ProdDate)) PF.PrintA4_1_1Fara();
                                            else PF.PrintA4_1_0Fara();
                                        }
                                        else PF.PrintA4_1_0Fara();
                                    }
                                    else if (this.DF.MP == "3" || this.DF.MP == "13" || this.DF.MP == "113" || this.DF.MP == "1113" || this.DF.MP == "11113" || this.DF.MP == "111113")
                                    {
                                        // The 3-family never uses a receipt layout. Up to 8 lines
                                        // with a result of 6 or less give PrintA4_2_0Fara;
                                        // anything else gives PrintA4_1_0Fara.
                                        if (ProdDate.Count <= 8)
                                        {
                                            if (VerificaRanduri(97, ProdDate, 280) <= 6) PF.PrintA4_2_0Fara();
                                            else PF.PrintA4_1_0Fara();
                                        }
                                        else PF.PrintA4_1_0Fara();
                                    }
                                    else if (this.DF.MP == "4" || this.DF.MP == "14" || this.DF.MP == "114" || this.DF.MP == "1114" || this.DF.MP == "11114" || this.DF.MP == "111114")
                                    {
                                        // The 4-family always uses PrintA4_1_0Fara.
                                        PF.PrintA4_1_0Fara();
                                    }
                                    else if (this.DF.MP == "5" || this.DF.MP == "15" || this.DF.MP == "115" || this.DF.MP == "1115" || this.DF.MP == "11115" || this.DF.MP == "111115")
                                    {

                                        // The 5-family steps by size. Up to 5 lines give
                                        // PrintA4_3_0Fara when the result is 3 or less and
                                        // PrintA4_2_0Fara otherwise. For 6 to 8 lines the
                                        // 6-or-less rule applies, and above 8 lines
                                        // PrintA4_1_0Fara is used. For example, 7 lines with
                                        // result 4 give PrintA4_2_0Fara.
                                        if (ProdDate.Count <= 5)
                                        {
                                            if (VerificaRanduri(97, ProdDate, 280) <= 3) PF.PrintA4_3_0Fara();
                                            else PF.PrintA4_2_0Fara();
                                        }
                                        else if (ProdDate.Count <= 8)
                                        {
                                            if (VerificaRanduri(97, ProdDate, 280) <= 6) PF.PrintA4_2_0Fara();
                                            else PF.PrintA4_1_0Fara();
                                        }
                                        else PF.PrintA4_1_0Fara();
                                    }
                                    // Written for every PrintF "0" invoice, even when DF.MP
                                    // matches none of the families and no layout method ran.
                                    Jurnal.Adauga(this.DF.IdFirma, uu.nume, "Printare factura", uu.nume + " a printat factura " + SF + " " + NF + ".", Conect);

                                }
                                else if (this.DF.PrintF == "1")
                                {
                                    // For DF.MP "", "2" or "4", a receipt series selects
                                    // PrintTipizat_1_0Fara and its absence PrintTipizat_1_1Fara;
                                    // every other MP uses the A5 variant.
                                    if (this.DF.MP == "" || this.DF.MP == "2" || this.DF.MP == "4")
                                    {
                                        if (((ArrayList)facturiDate[i])[15].ToString().Length > 0)
                                        {
                                            PF.PrintTipizat_1_0Fara();
                                        }
                                        else
                                        {
                                            PF.PrintTipizat_1_1Fara();
                                        }
                                    }
                                    else PF.PrintTipizat_1_0A5Fara();
                                    Jurnal.Adauga(this.DF.IdFirma, uu.nume, "Printare factura Tipizat", uu.nume + " a printat factura " + SF + " " + NF + ".", Conect);
                                }
                                else if (this.DF.PrintF == "2")
                                {
                                    PF.PrintRolaTermicaFara();
                                    // Each print medium logs under its own action name with the
                                    // same user, series and number text.
                                    Jurnal.Adauga(this.DF.IdFirma, uu.nume, "Printare factura pe rola", uu.nume + " a printat factura " + SF + " " + NF + ".", Conect);
                                }
                            }

                            #endregion

                            // Puts back the shared DF values saved before this invoice, so the
                            // next selected invoice and the form see the saved values again.
                            this.DF.Titlu = DF2;
                            this.DF.ObsSub = OA;
                            this.DF.Obs3A = OA3;
                            this.DF.Obs3P = OP3;
                            this.DF.TVA = TVA;
                            this.DF.Cod = COD;
                        }
                    }
                }
            }
            // Invoices and receipts are reported separately. If nothing was handled, including
            // when every entry was skipped for a bad number, the selection warning is shown.
            if (C1 + C2 >= 1)
            {
                if (C2 == 0) new MessageBoxF(2, "S-au printat " + C1.ToString() + " facturi.", "Mesaj !!!").ShowDialog();
                else new MessageBoxF(2, "S-au printat " + C1.ToString() + " facturi si " + C2.ToString() + " bonuri.", "Mesaj !!!").ShowDialog();
            }
            else new MessageBoxF(1, "Nu ati selectat nici o factura !!!", "ATENTIE !!!").ShowDialog();
        }

        /// <summary>
        /// Forwards the click to apartament_Click0 with null sender and arguments.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            apartament_Click0(null, null);
        }

        /// <summary>
        /// Saves each selected invoice as a PDF and opens a modal Email dialog for it, one per
        /// invoice. Unlike button14_Click, it has no receipt path, text-only lines, per-rate
        /// subtotals or delivery-note VAT handling, and it uses the shorter header and product
        /// queries.
        /// </summary>
        private void button10_Click_1(object sender, EventArgs e)
        {
            MidBase mb = new MidBase(this.Conect);
            string QUERY = "";

            int C1 = 0;
            Criptare K = new Criptare();

            // Receives the PDF path returned by the PDF_PrintA4 methods. It carries over between
            // invoices, and its last value names the folder in the final message.
            string denFisier = "";

            #region Date Firma
            // Same scan as in button14_Click: the last two list items are never considered.
            for (int j = 0; j < ListaFac.Items.Count - 2; j++)
            {
                if (ListaFac.Items[j].Selected)
                {
                    string SF = ListaFac.Items[j].SubItems[1].Text.ToString();
                    string NF = ListaFac.Items[j].SubItems[2].Text.ToString();
                    if (SF != "" && NF != "")
                    {
                        long nrFac;
                        // Same rule as when printing: an unparsable number skips the entry without
                        // counting it.
                        if (!long.TryParse(NF, NumberStyles.Integer, CultureInfo.InvariantCulture, out nrFac)) continue;

                        QUERY = String.Format(CultureInfo.InvariantCulture, QUERY_FACTURI_PREVIEW_PRINT, this.DF.IdFirma, SF.Replace("'", "''"), nrFac);

                        // Header positions read here stop at 27, within this query's 28 columns.
                        ArrayList facturiDate = mb.ExecSql(QUERY);
                        for (int i = 0; i < facturiDate.Count; i++)
                        {
                            C1++;

                            QUERY = String.Format(CultureInfo.InvariantCulture, QUERY_FACTURI_PRODUSE, this.DF.IdFirma, SF.Replace("'", "''"), nrFac);

                            // Every product line is numbered here, since this query has no IdProd
                            // or IdG to mark text lines.
                            ArrayList ProdDate = mb.ExecSql(QUERY);
                            ArrayList rows = new ArrayList();
                            int z1 = 0;

                            var pretTotal = 0M;
                            var pretTVA = 0M;
                            var discountTotal = 0M;

                            for (int j1 = 0; j1 < ProdDate.Count; j1++)
                            {
                                z1++;
                                ArrayList row1 = new ArrayList();
                                row1.Add(z1.ToString() + ".");
                                // Cells 1 to 12 take product columns 0 to 11, with the same
                                // rounding and summing as in button14_Click. An empty cell 13 and
                                // "0" at 14 follow, so rows here are 15 cells long and hold no
                                // rate.
                                for (int j2 = 0; j2 < 12; j2++)
                                {
                                    if (j2 == 3 || j2 == 2)
                                    {
                                        decimal val1 = 0;
                                        try
                                        {
                                            val1 = Convert.ToDecimal(((ArrayList)ProdDate[j1])[j2].ToString());
                                        }
                                        catch
                                        {
                                        }
                                        if (j2 == 3) val1 = Math.Round(val1, this.DF.nr_zec, MidpointRounding.AwayFromZero);
                                        if (j2 == 2) val1 = Math.Round(val1, this.DF.nr_zec_cant, MidpointRounding.AwayFromZero);
                                        row1.Add(val1.ToString());
                                    }
                                    else if (j2 == 4)
                                    {
                                        row1.Add(((ArrayList)ProdDate[j1])[j2].ToString());
                                        try
                                        {
                                            pretTotal = pretTotal + Convert.ToDecimal(((ArrayList)ProdDate[j1])[j2].ToString());
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else if (j2 == 5)
                                    {
                                        if (((ArrayList)ProdDate[j1])[7].ToString().Length > 0) row1.Add(((ArrayList)ProdDate[j1])[7].ToString());
                                        else
                                        {
                                            row1.Add(((ArrayList)ProdDate[j1])[j2].ToString());
                                            try
                                            {
                                                pretTVA = pretTVA + Convert.ToDecimal(((ArrayList)ProdDate[j1])[j2].ToString());
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else if (j2 == 10)
                                    {
                                        row1.Add(((ArrayList)ProdDate[j1])[j2].ToString());
                                        try
                                        {
                                            discountTotal = discountTotal + Convert.ToDecimal(((ArrayList)ProdDate[j1])[j2].ToString());
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else row1.Add(((ArrayList)ProdDate[j1])[j2].ToString());
                                }
                                row1.Add("");
                                row1.Add("0");
                                rows.Add(row1);
                            }

                            // A blank row (16 cells) and the totals row (15 cells) close the
                            // table, with net plus VAT minus discount in cell 2.
                            ArrayList row = new ArrayList();
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            rows.Add(row);

                            row = new ArrayList();
                            row.Add("");
                            row.Add("");
                            row.Add(K.transf(pretTotal + pretTVA - discountTotal));
                            row.Add("");
                            row.Add("");
                            row.Add(K.transf(pretTotal));
                            row.Add(K.transf(pretTVA));
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            row.Add(K.transf(discountTotal));
                            row.Add("");
                            row.Add("");
                            row.Add("");
                            rows.Add(row);

                            #endregion

                            #region Date Factura



                            string DF2 = "";
                            string TVA = this.DF.TVA;
                            DateFirma DFirma = new DateFirma();
                            DF2 = this.DF.Titlu;
                            // Only status 3 gets the proforma title here. Status 5 keeps the
                            // normal title, and status 6 does not zero the VAT.
                            if (((ArrayList)facturiDate[i])[16].ToString() == "3")
                            {
                                DF2 = this.DF.Titlu;
                                this.DF.Titlu = "FACTURA PROFORMA";
                            }
                            else if (((ArrayList)facturiDate[i])[16].ToString() == "6")
                            {
                                DF2 = this.DF.Titlu;
                                this.DF.Titlu = "AVIZ DE INSOTIRE A MARFII";
                            }
                            else if (((ArrayList)facturiDate[i])[16].ToString() == "7")
                            {
                                DF2 = this.DF.Titlu;
                                this.DF.Titlu = "BON FISCAL";
                            }
                            else if (((ArrayList)facturiDate[i])[16].ToString() == "2")
                            {
                                // Status 2 sets the buyer-side ObsSub to "A", as when printing.
                                DFirma.ObsSub = "A";
                            }

                            DFirma.NumeFirma = ((ArrayList)facturiDate[i])[0].ToString();
                            DFirma.Reg = ((ArrayList)facturiDate[i])[1].ToString();
                            DFirma.Cod = ((ArrayList)facturiDate[i])[2].ToString();
                            DFirma.Sediul = ((ArrayList)facturiDate[i])[3].ToString();
                            DFirma.Judet = ((ArrayList)facturiDate[i])[4].ToString();
                            DFirma.Cont = ((ArrayList)facturiDate[i])[5].ToString();
                            DFirma.Banca = ((ArrayList)facturiDate[i])[6].ToString();
                            DFirma.Obs1 = ((ArrayList)facturiDate[i])[17].ToString();
                            DFirma.Obs2 = ((ArrayList)facturiDate[i])[18].ToString();
                            this.DF.P = ((ArrayList)facturiDate[i])[19].ToString();
                            // The currency is used exactly as stored, without the RON replacement
                            // done when printing.
                            this.DF.Mon = ((ArrayList)facturiDate[i])[20].ToString();
                            DFirma.TVA = "Cota TVA : " + ((ArrayList)facturiDate[i])[21].ToString();
                            DFirma.MP = ((ArrayList)facturiDate[i])[26].ToString();
                            // Due date text is built as when printing: day and month padded to two
                            // digits, then the year as stored.
                            DFirma.DP = ((ArrayList)facturiDate[i])[24].ToString().PadLeft(2, '0') + " - " + ((ArrayList)facturiDate[i])[23].ToString().PadLeft(2, '0') + " - " + ((ArrayList)facturiDate[i])[22].ToString();
                            string OA = this.DF.ObsSub;
                            string OA3 = this.DF.Obs3A;
                            string OP3 = this.DF.Obs3P;
                            // Saved and appended like the print path; Cod is not changed here, so
                            // it is not saved.
                            this.DF.ObsSub = this.DF.ObsSub + " " + ((ArrayList)facturiDate[i])[25].ToString();
                            this.DF.Obs3A = this.DF.Obs3A + " " + ((ArrayList)facturiDate[i])[25].ToString();
                            this.DF.Obs3P = this.DF.Obs3P + " " + ((ArrayList)facturiDate[i])[25].ToString();
                            DateTime dataEmis = new DateTime();
                            try
                            {
                                dataEmis = new DateTime(Convert.ToInt32(((ArrayList)facturiDate[i])[11].ToString()), Convert.ToInt32(((ArrayList)facturiDate[i])[12].ToString()), Convert.ToInt32(((ArrayList)facturiDate[i])[13].ToString()));
                            }
                            catch
                            {
                            }
                            // rows always holds the two trailing rows, so a PDF is produced for
                            // each header row.
                            if (rows.Count >= 2)
                            {
                                var pf = new PrintFactura(DF, DFirma, rows, SF, NF, ((ArrayList)facturiDate[i])[15].ToString(), ((ArrayList)facturiDate[i])[14].ToString(), dataEmis, dataEmis, ((ArrayList)facturiDate[i])[27].ToString(), denFisier);
                                pf.PrintP = this.DF.PrintPreview;
                                pf.CB.Conect = Conect;
                                pf.CB.IdFirma = this.DF.IdFirma;
                                // A receipt PDF layout is possible only for DF.MP "1", "", "2",
                                // "11", "111", "12" or "112", with a receipt series accepted by
                                // VerificaChitanta; everything else uses PDF_PrintA4_1_0.
                                if (this.DF.MP == "1" || this.DF.MP == "" || this.DF.MP == "2" || this.DF.MP == "11" || this.DF.MP == "111" || this.DF.MP == "12" || this.DF.MP == "112")
                                {

                                    if (((ArrayList)facturiDate[i])[15].ToString().Length > 0)
                                    {
                                        if (VerificaChitanta(ProdDate)) denFisier = pf.PDF_PrintA4_1_1();
                                        else denFisier = pf.PDF_PrintA4_1_0();
                                    }
                                    else denFisier = pf.PDF_PrintA4_1_0();
                                }
                                else
                                {
                                    denFisier = pf.PDF_PrintA4_1_0();
                                }
                                // Logged after the PDF call, whichever layout produced it.
                                Jurnal.Adauga(this.DF.IdFirma, uu.nume, "Salvare PDF", uu.nume + " a salvat in PDF factura " + SF + " " + NF + ".", Conect);
                            }

                            // With DF.DigiSign "1" and the PDF on disk, SignInvoice is constructed
                            // with the PDF path and a target path ending in .p7m (F.pdf gives
                            // F.pdf.p7m). The instance is not used afterwards, so whatever it does
                            // happens in its constructor.
                            if (this.DF.DigiSign == "1")
                                if (File.Exists(denFisier))
                                {
                                    var signfile = new SignInvoice.SignInvoice(true, denFisier, denFisier + ".p7m");
                                }

                            #endregion

                            // The dialog gets the connection, the user, DIR, the PDF path and the
                            // shared DF. ShowDialog blocks, so the next invoice waits until this
                            // dialog is closed.
                            Email E = new Email();
                            E.Conect = Conect;
                            E.Us = uu;
                            E.DIR = DIR;
                            E.Fis = denFisier;

                            E.DF = this.DF;
                            // The subject reads the title before DF is restored below, so a
                            // proforma, delivery note or receipt carries that title.
                            E.subiect = this.DF.Titlu + " " + SF + " " + NF + "  " + DFirma.NumeFirma;
                            E.Firma = DFirma.NumeFirma;
                            E.ShowDialog();
                            // Restoring after the dialog closes keeps the per-invoice values in DF
                            // while the dialog, which was given DF, is open.
                            this.DF.Titlu = DF2;
                            this.DF.ObsSub = OA;
                            this.DF.Obs3A = OA3;
                            this.DF.Obs3P = OP3;
                            this.DF.TVA = TVA;
                        }
                    }
                }
            }
            // The message names the folder of the last saved PDF; when no path was returned,
            // nothing follows the text.
            if (C1 >= 1)
            {
                new MessageBoxF(2, "S-au trimis prin mail si s-au salvat " + C1.ToString() + " facturi in PDF in directorul\n" + (denFisier == "" ? "" : Path.GetDirectoryName(denFisier)), "Mesaj !!!").ShowDialog();
            }
            else new MessageBoxF(1, "Nu ati selectat nici o factura !!!", "ATENTIE !!!").ShowDialog();
        }
    }
}
