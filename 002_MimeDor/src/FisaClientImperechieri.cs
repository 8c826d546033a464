/*
 * Builds one client's statement in one currency from invoices, fiscal receipts, receipts and other
 * client operations, as display rows with a running balance. It also keeps the pairings between
 * invoice-side and payment-side documents in the facturi_inc_imp table. AfiseazaOperatiuniClient
 * fills the shared lists OperatiuniFacturi, OperatiuniIncasari, ListaItems and Imperechieri and
 * sets IdClient, Mon and NumeClient. The re-pairing methods then read that state, so
 * AfiseazaOperatiuniClient has to run first. Callers work out each pairing amount, usually as the
 * smaller of what the two documents still have free, and write it through Imperechiere; the delete
 * methods clear pairings per client or per document. ActualizeazaStatusFactura and
 * ImperechiazaFacturaStorno set invoice statuses from the paired sums.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace MimeDor
{
    /// <summary>
    /// Each instance works on one client at a time: IdClient, once set, scopes every pairing insert
    /// and delete, and the Verifica methods only fill it when it is empty, so reusing an instance
    /// for another client needs IdClient changed first.
    /// </summary>
    public class FisaClientImperechieri  /*imperecheri globale facturi/incasari*/
    {
        //operatiunile client
        public ArrayList OperatiuniFacturi = new ArrayList();
        /// <summary>
        /// Payment-side rows: receipts, client operations, fiscal-receipt counterparts and stornos
        /// whose signed value is zero or negative, plus invoices with a negative value.
        /// </summary>
        public ArrayList OperatiuniIncasari = new ArrayList();
        /// <summary>
        /// Raw facturi_inc_imp rows (IdFact, TipFact, IdIncasare, TipIncasare, Suma) for the
        /// client, newest first; filled only when AfiseazaOperatiuniClient runs with afis set.
        /// </summary>
        public ArrayList Imperechieri = new ArrayList();
        /// <summary>
        /// Display rows in query order: invoices with their fiscal-receipt rows, then receipts,
        /// then client operations; the opening-balance row sits at index 0 only when afis is true,
        /// which the pairing lookup relies on by starting its search at index 1.
        /// </summary>
        public List<ListViewItem> ListaItems = new List<ListViewItem>();
        /// <summary>
        /// Width of every row array; columns up to index 19 are written, and subitems up to 19 are
        /// read and edited later, so it must stay at least 20.
        /// </summary>
        public int NrColoane = 20;

        public string Conect = "";
        /// <summary>
        /// Client id as text; it always passes through ValoareNumerica before reaching SQL, so a
        /// non-numeric value becomes NULL and the IdCl filters match no rows.
        /// </summary>
        public string IdClient = ""; //id 
        public string NumeClient = "";
        public string Mon = "";
        /// <summary>
        /// Company settings: IdFirma scopes every facturi, chitante and client_oper query, while
        /// Accize, ProcentFidelizare, TvaSplit and NrC change the statement columns and the number
        /// matching.
        /// </summary>
        public DateFirma DF = null;
        /// <summary>
        /// User name written to the journal when ActualizeazaStatusFactura changes a status.
        /// </summary>
        private string numeuser = "";

        /// <summary>
        /// Only stores the connection string, company data and user; IdClient stays empty until a
        /// statement is loaded or a Verifica method takes the client from the first matching
        /// document.
        /// </summary>
        public FisaClientImperechieri(string conect, DateFirma df, string user)
        {
            Conect = conect;
            OperatiuniFacturi = new ArrayList();
            OperatiuniIncasari = new ArrayList();
            DF = df;
            numeuser = user;
        }
        
        
        //imperecheaza factura cu chitanta emisa pe ea
        public void VerificaFacturaCuChitanta(string seriefac, string nrfac, string seriechit, string nrchit)
        {
            // Pairs one invoice, found by series and number, with its receipt: the receipt series
            // stored on the invoice must equal seriechit, its stored receipt number must occur
            // inside nrchit, and the receipt must have the same client, currency and number, a
            // value equal to the invoice total after discount, and Status 0.
            MidBase D = new MidBase(Conect);
            D.BDCurenta = "BD";

            // Columns read below by index: 0 Status, 1 total plus VAT minus discount, 2 currency,
            // 3 client id, 4 and 5 the receipt series and number noted on the invoice, 6 invoice
            // id.
            string sqlcom = "select Status,ValTotala + ValTVA - ValD,Mon,IdCl,SerieChit,NrChit,Id from facturi where IdFirma=" + DF.IdFirma + " and Status in (0,1,4) and SerieFac='" + seriefac.Replace("'", "''") + "' and NrFac=" + ValoareNumerica(nrfac);
            ArrayList Rez = D.ExecSql(sqlcom);
            for (int i = 0; i < Rez.Count; i++)
            {
                // The number test is a substring check on nrchit, so a stored 12 also matches a
                // given 0012 or 112, while the series must match exactly.
                if ((((ArrayList)Rez[i])[4]).ToString() == seriechit && nrchit.IndexOf((((ArrayList)Rez[i])[5]).ToString())>=0)
                {
                    if (IdClient == "") IdClient = ((ArrayList)Rez[i])[3].ToString(); //factura este atribuita primului client pana se verifica Fisa-Client

                    // Valoare is compared with the invoice total as quoted text, so both must be
                    // written the same way, for example 150.00 against 150.00, for the receipt to
                    // be found.
                    sqlcom = "select Id from chitante where IdFirma=" + DF.IdFirma + " and IdCl=" + ((ArrayList)Rez[i])[3].ToString() + " and Mon='" + ((ArrayList)Rez[i])[2].ToString() + "' and Serie='" + seriechit.Replace("'", "''") + "' and Numar=" + ValoareNumerica(nrchit) + " and Valoare='" + ((ArrayList)Rez[i])[1].ToString() + "' and Status=0";
                    ArrayList Rez2 = D.ExecSql(sqlcom);
                    for (int j = 0; j < Rez2.Count; j++)
                    {
                        // An existing pairing of exactly this invoice, receipt and amount means
                        // nothing more is done for this receipt.
                        sqlcom = "select Id from facturi_inc_imp where IdFact=" + ((ArrayList)Rez[i])[6].ToString() + " and TipFact='FF' and IdIncasare=" + ((ArrayList)Rez2[j])[0].ToString() + " and TipIncasare='CH' and Suma='" + ((ArrayList)Rez[i])[1].ToString() + "'";
                        ArrayList Rez44 = D.ExecSql(sqlcom);
                        if (Rez44.Count == 0)
                        {
                            decimal suma = 0;
                            try { suma = Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString()); } catch { }
                            if (suma > 0)
                            {
                                // Both documents lose all earlier pairings before the single
                                // full-amount pairing is inserted, so the new row replaces earlier
                                // splits instead of adding to them.
                                StergeImperechieriClientIdTip(((ArrayList)Rez[i])[6].ToString(), "FF");
                                StergeImperechieriClientIdTip(((ArrayList)Rez2[j])[0].ToString(), "CH");
                                Imperechiere(((ArrayList)Rez[i])[6].ToString(), "FF", ((ArrayList)Rez2[j])[0].ToString(), "CH", suma);
                            }
                        }
                    }
                    
                    
                }
            }
        }

        //imperecheaza facturile storno cu celelalte facturi din lista, apoi incasarea cu facturile
        public void VerificaListaFacturiCuChitanta(ArrayList seriefac, ArrayList nrfac, string id_inc, string incasare_tip)
        {
            // Spreads one payment over a list of invoices given as parallel series and number
            // lists: first each storno in the list is offset against the other listed invoices,
            // then the payment covers what remains, in list order.
            MidBase D = new MidBase(Conect);
            D.BDCurenta = "BD";

            // A chitante row is read only while its Status is 0; with incasare_tip INC the payment
            // comes from client_oper instead, and both queries return id, amount, currency and
            // client in the same column order.
            string sqlcom = "select Id,Valoare,Mon,IdCl from chitante where Status=0 and IdFirma=" + DF.IdFirma + " and Id=" + ValoareNumerica(id_inc);
            if (incasare_tip == "INC")
                sqlcom = "select Id,Suma,Moneda,IdCl from client_oper where IdFirma=" + DF.IdFirma + " and Id=" + ValoareNumerica(id_inc);
            
            ArrayList Rez = D.ExecSql(sqlcom);
            for (int i = 0; i < Rez.Count; i++)
            {
                if (IdClient == "") IdClient = ((ArrayList)Rez[i])[3].ToString(); //factura este atribuita primului client pana se verifica Fisa-Client

                decimal suma_rez_inc = 0;
                try { suma_rez_inc = Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString()); }
                catch { }

                if (suma_rez_inc > 0)
                {
                    // Only the payment's own earlier pairings are removed; the invoices' pairings
                    // with other payments stay and reduce each invoice's free amount through the
                    // paired-sum subquery.
                    StergeImperechieriClientIdTip(((ArrayList)Rez[i])[0].ToString(), incasare_tip);

                    // dth holds, per listed invoice and in list order, [total after discount,
                    // invoice id, amount already paired]; an invoice the query does not find
                    // leaves an empty entry, reading it later throws inside a try, and that
                    // invoice is skipped.
                    ArrayList dth = new ArrayList();
                    for (int j = 0; j < seriefac.Count; j++)
                    {
                        // The subquery gives the amount already paired on each invoice, on either side, so a
                        // storno counts what it has already spread. With no pairings it comes back empty and
                        // is stored as "0" below.
                        sqlcom = "select Status,ValTotala + ValTVA - ValD,Id,(select sum(Suma) from facturi_inc_imp B where (B.IdFact=A.Id or (B.IdIncasare=A.Id and B.TipIncasare='FF'))) from facturi A where IdFirma=" + DF.IdFirma + " and IdCl=" + ValoareNumerica(IdClient) + " and Mon='" + ((ArrayList)Rez[i])[2].ToString().Replace("'", "''") + "' and Status in (0,1,4) and SerieFac='" + seriefac[j].ToString().Replace("'","''") + "' and NrFac=" + ValoareNumerica(nrfac[j].ToString());
                        ArrayList Rezzz = D.ExecSql(sqlcom);
                        // When several rows match one series and number, only the last is kept in
                        // fac.
                        ArrayList fac = new ArrayList();
                        for (int k = 0; k < Rezzz.Count; k++)
                        {
                            fac = new ArrayList();
                            if (((ArrayList)Rezzz[k])[1].ToString().Length == 0) fac.Add("0"); else
                            fac.Add(((ArrayList)Rezzz[k])[1].ToString());

                            fac.Add(((ArrayList)Rezzz[k])[2].ToString());

                            if (((ArrayList)Rezzz[k])[3].ToString().Length == 0) fac.Add("0"); else
                            fac.Add(((ArrayList)Rezzz[k])[3].ToString());
                        }
                        dth.Add(fac);
                    }

                    for (int k = 0; k < seriefac.Count; k++)
                    {
                        try
                        {
                            //caut facturile storno (valoare negativa) si le imperechez cu celelalte facturi
                            if (((ArrayList)dth[k])[0].ToString().IndexOf('-') == 0)
                            {
                                // need is the absolute storno total minus what the storno has
                                // already paired; a total of -100 with 30 paired leaves 70 to
                                // offset.
                                decimal numar_sa_implineasca = Convert.ToDecimal(((ArrayList)dth[k])[0].ToString().Replace("-", "")) - Convert.ToDecimal(((ArrayList)dth[k])[2].ToString());

                                //-for:aici verific/imperechiez
                                for (int l = 0; l < seriefac.Count; l++)
                                {
                                    if (l != k)
                                    {
                                        decimal suma_rez_i = 0;
                                        decimal suma_rez_i2 = 0;
                                        try
                                        {
                                            suma_rez_i2 = Convert.ToDecimal(((ArrayList)dth[l])[2].ToString());
                                            // Free amount of the other invoice, clamped at zero;
                                            // another storno has a negative total, gets zero, and
                                            // so is never used as an offset target.
                                            suma_rez_i = Convert.ToDecimal(((ArrayList)dth[l])[0].ToString()) - suma_rez_i2;
                                            if (suma_rez_i < 0) suma_rez_i = 0;
                                        }
                                        catch { }

                                        //daca se poate realiza imperecherea si daca se poate actualizeaza totalul factura incasari
                                        if (suma_rez_i > 0 && numar_sa_implineasca > 0) //se impereche numai daca mai sunt sume libere
                                        {
                                            decimal asig = Math.Min(numar_sa_implineasca, suma_rez_i);
                                            // The ordinary invoice is recorded on the invoice side
                                            // and the storno on the payment side, both with type
                                            // FF.
                                            Imperechiere(((ArrayList)dth[l])[1].ToString(), "FF", ((ArrayList)dth[k])[1].ToString(), "FF", asig);
                                            // The target's paired amount is raised as well, so the
                                            // payment loop below sees only what the storno left
                                            // free; a storno of -100 against invoices of 60 and 80
                                            // pairs 60 and then 40, leaving 0 and 40 for the
                                            // payment.
                                            numar_sa_implineasca -= asig;

                                            ((ArrayList)dth[l])[2] = suma_rez_i2+asig;
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                    }

                    //aici verific/imperechiez

                    for (int j = 0; j < seriefac.Count; j++)
                    {
                        try
                        {
                            // suma_rez_inc is the payment amount still unspent; once it reaches
                            // zero the rest of the list is passed over.
                            if (suma_rez_inc > 0)
                            {
                                decimal suma_rez_i = 0;
                                try
                                {
                                    // Stornos come out negative here and are clamped to zero, so
                                    // the payment never goes to them.
                                    suma_rez_i = Convert.ToDecimal(((ArrayList)dth[j])[0].ToString()) - Convert.ToDecimal(((ArrayList)dth[j])[2].ToString());
                                    if (suma_rez_i < 0) suma_rez_i = 0;
                                }
                                catch { }

                                //daca se poate realiza imperecherea si daca se poate actualizeaza totalul factura incasari
                                if (suma_rez_i > 0) //se impereche numai daca mai sunt sume libere
                                {
                                    // A payment of 100 over invoices with 60 and 70 free pairs 60
                                    // and then 40, leaving the second invoice 30 short.
                                    decimal asig = Math.Min(suma_rez_inc, suma_rez_i);
                                    Imperechiere(((ArrayList)dth[j])[1].ToString(), "FF", ((ArrayList)Rez[i])[0].ToString(), incasare_tip, asig);
                                    suma_rez_inc -= asig;
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        //-------------------

        //Actualizeaza statusul facturii in functie de suma imperecheata
        public void ActualizeazaStatusFactura(string id, string tip, string operatiunea, string seriefac, string nrfac)
        {
            // Only invoices of type FF carry a status here; any other type returns before any
            // query.
            if (tip != "FF") return;
            string stare = "0";
            
            MidBase D = new MidBase(Conect);
            D.BDCurenta = "BD";

            string sqlcom = "select Status,ValTotala + ValTVA - ValD,SerieFac,NrFac from facturi where IdFirma=" + DF.IdFirma + " and Id=" + ValoareNumerica(id);
            // With no id the invoice is found by series and number instead, and the extra fifth
            // column supplies its id.
            if (id.Length == 0) 
                sqlcom = "select Status,ValTotala + ValTVA - ValD,SerieFac,NrFac,Id from facturi where IdFirma=" + DF.IdFirma + " and SerieFac='" + seriefac.Replace("'", "''") + "' and NrFac=" + ValoareNumerica(nrfac);
            
            ArrayList Rez = D.ExecSql(sqlcom);
            for (int i = 0; i < Rez.Count; i++)
            {
                decimal valt = 0;
                try
                {
                    valt = Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString());
                    // A storno's negative total is made positive so it is compared with its paired
                    // sum like any other invoice.
                    if (valt < 0) valt = 0 - valt;
                }
                catch { }

                if (id.Length == 0) id = ((ArrayList)Rez[i])[4].ToString();
                
                // An invoice whose total is zero or does not parse keeps its status.
                if (valt != 0)
                {
                    decimal valimp = 0;

                    // Pairings count on either side, so a storno paired as a payment is covered
                    // too; the filter also requires IdClient, which must already hold this
                    // invoice's client.
                    sqlcom = "select sum(Suma) from facturi_inc_imp where IdCl=" + ValoareNumerica(IdClient) + " and ((IdFact=" + ValoareNumerica(id) + " and TipFact='" + tip.Replace("'", "''") + "') or (IdIncasare=" + ValoareNumerica(id) + " and TipIncasare='" + tip.Replace("'", "''") + "'))";
                    ArrayList R2 = D.ExecSql(sqlcom);
                    for (int j = 0; j < Rez.Count; j++)
                    {
                        try
                        {
                            valimp += Convert.ToDecimal(((ArrayList)R2[j])[0].ToString());
                        }
                        catch { }
                    }

                    // Status rule: 0 when nothing is paired, 4 when partly paired, 1 when paired
                    // at or above the total; a total of 500 with 200 paired gives 4, and with 500
                    // paired gives 1.
                    if (valimp <= 0) stare="0";
                    else if (valimp < valt) stare = "4";
                    else stare = "1";
                    // The update runs only when the status actually changes, and the journal entry
                    // is written only when that update succeeds.
                    if (stare != ((ArrayList)Rez[i])[0].ToString())
                    {
                        sqlcom = "update facturi set Status=" + stare + " where Id=" + ValoareNumerica(id);
                        bool cs = D.ExecSqlFara(sqlcom);
                        if (cs)
                        {
                            Jurnal.Adauga(DF.IdFirma, numeuser, "Modificat Status Factura", "S-a modificat statusul facturii " + ((ArrayList)Rez[i])[2].ToString() + " " + ((ArrayList)Rez[i])[3].ToString() + " automat la operatiunea : " + operatiunea, Conect);
                        }
                    }
                }
            }
        }
                
        //Afiseaza operatiunile client
        public decimal AfiseazaOperatiuniClient(string NumeC, string IdC, bool afis, DateTime DP1Value, DateTime DP2Value, string mon, decimal sold_initial, bool bdmemory)
        {
            // Builds the statement for one client and currency between two dates and returns the
            // closing balance, which is sold_initial plus each row's signed value from column 4;
            // an opening balance of 100, an invoice of 250 and a receipt of 300 give 50.
            Criptare C = new Criptare();
            // These fields are overwritten here and stay set for the pairing methods called
            // afterwards.
            IdClient = IdC;
            NumeClient = NumeC;
            Mon = mon;

            decimal SoldInitial = sold_initial;

            OperatiuniFacturi = new ArrayList();
            OperatiuniIncasari = new ArrayList();
            Imperechieri = new ArrayList();

            ListaItems = new List<ListViewItem>();

            // Columns: 1 date, 2 kind, 3 series and number, 4 signed value, 5 currency, 7 name, 8
            // notes, 9 loyalty discount, 11 due date, 12 status, 13 and 14 net and VAT, 15 pairing
            // text, 16 document id, 17 document type, 18 linked row indexes, 19 amount still
            // unpaired without sign.
            string[] ele = new string[NrColoane];
            for (int i = 0; i < NrColoane; i++) ele[i] = "";
            ele[0] = "";
            ele[1] = "";
            ele[7] = NumeC;
            // The Sold label is skipped for the sentinel start year that
            // ReImperecheazaFacturiIncasariRamase passes for an open-ended statement.
            if (DP1Value.Year!=1900) ele[2] = "Sold " + DP1Value.ToString("dd-MM-yyyy");
            ele[3] = "";
            ele[4] = C.transf(sold_initial);
            ele[5] = mon;
            ListViewItem it;

            if (afis)
            {
                it = new ListViewItem(ele);
                it.ForeColor = System.Drawing.Color.Green;
                ListaItems.Add(it);
            }
            // The opening row always goes into OperatiuniFacturi; its empty type column keeps
            // ReImperecheazaFacturiIncasari from pairing it.
            OperatiuniFacturi.Add(ele);

                MidBase D = new MidBase(Conect);
                // With bdmemory true BDCurenta is not set here, whereas the two Verifica methods
                // and ActualizeazaStatusFactura set it to BD.
                if (!bdmemory)
                    D.BDCurenta = "BD";             
                //a patra interogare - obtin datele despre facturi

                string sqlcom = "select Cumparator,ValTotala + ValTVA - ValD,SerieFac,NrFac,An,Luna,Zi,Mon,BF,Status,ValD,Obs,AnS,LunaS,ZiS,ValTotala,ValTVA,Id from facturi where (Status=0 or Status=1 or Status=4 or Status=7) and IdFirma=" + DF.IdFirma + " and Mon='" + Mon.Replace("'", "''") + "'";
                    // With Accize set to 1 the value ignores ValD, so the statement shows total
                    // plus VAT before discount.
                    if (DF.Accize=="1") sqlcom = "select Cumparator,ValTotala + ValTVA,SerieFac,NrFac,An,Luna,Zi,Mon,BF,Status,ValD,Obs,AnS,LunaS,ZiS,ValTotala,ValTVA,Id from facturi where (Status=0 or Status=1 or Status=4 or Status=7) and IdFirma=" + DF.IdFirma + " and Mon='" + Mon.Replace("'", "''") + "'";
                    // Invoices in status 0, 1, 4 and 7 are listed for this client and currency;
                    // the two date clauses compare year, then month, then day, and include both
                    // end days, so a row in the start month passes only with a day at or after the
                    // start day.
                    sqlcom += " and IdCl=" + ValoareNumerica(IdClient);

                //de la...
                        sqlcom += " and (An>" + DP1Value.Year.ToString() + " or (An=" + DP1Value.Year.ToString() + " and Luna>" + DP1Value.Month.ToString() + ") or (An=" + DP1Value.Year.ToString() + " and Luna=" + DP1Value.Month.ToString() + " and Zi>=" + DP1Value.Day.ToString() + "))";
                //pana la...
                    sqlcom += " and (An<" + DP2Value.Year.ToString() + " or (An=" + DP2Value.Year.ToString() + " and Luna<" + DP2Value.Month.ToString() + ") or (An=" + DP2Value.Year.ToString() + " and Luna=" + DP2Value.Month.ToString() + " and Zi<=" + DP2Value.Day.ToString() + "))";

                // Sorting by date and then number keeps the invoices chronological; receipts and
                // client operations follow later as separate blocks, each sorted by date.
                sqlcom += " order by An,Luna,Zi,NrFac";

                ArrayList Rez = D.ExecSql(sqlcom);
                for (int i = 0; i < Rez.Count; i++)
                {
                    decimal discountfid = 0;

                    decimal valv = 0;
                    decimal vald = 0;
                    // Loyalty column: with a percentage set and no stored discount it is that
                    // percentage of the value, rounded half away from zero to two decimals, so 5
                    // percent of 123.45 gives 6.17; a stored discount is shown negated instead.
                    if (DF.ProcentFidelizare != 0)
                    {
                        try { valv = Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString()); }
                        catch { }
                        try { vald = Convert.ToDecimal(((ArrayList)Rez[i])[10].ToString()); }
                        catch { }

                        if (vald == 0)
                        {
                            discountfid = Math.Round((valv * (decimal)DF.ProcentFidelizare) / Convert.ToDecimal("100"), 2, MidpointRounding.AwayFromZero);
                        }
                        else if (vald > 0) //discount 
                        {
                            discountfid = 0 - vald;
                        }
                    }

                    // Status 7 rows are shown as stornos: value negated, red, type BF in column
                    // 17, and no due date or status columns.
                    if (((ArrayList)Rez[i])[9].ToString() == "7") //STORNO
                    {
                        ele = new string[NrColoane];
                        ele[0] = "";
                        ele[1] = ((ArrayList)Rez[i])[6].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[5].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[4].ToString();
                        ele[2] = "BF";
                        ele[3] = ((ArrayList)Rez[i])[2].ToString() + " " + ((ArrayList)Rez[i])[3].ToString();
                        decimal vals = 0;
                        try { vals = -Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString()); }
                        catch { }
                        ele[4] = C.transf(vals);
                        // Column 19 starts as the full amount without sign and is reduced later by
                        // every pairing found for the row.
                        ele[19] = vals.ToString("0.00").Replace("-","");

                        SoldInitial += vals;
                        ele[5] = ((ArrayList)Rez[i])[7].ToString();
                        ele[6] = "";
                        ele[7] = ((ArrayList)Rez[i])[0].ToString();
                        ele[8] = ((ArrayList)Rez[i])[8].ToString() + " " + ((ArrayList)Rez[i])[11].ToString();
                        if (discountfid != 0) ele[9] = C.transf(discountfid);
                        if (DF.TvaSplit != "0")
                        {
                            ele[13] = ((ArrayList)Rez[i])[15].ToString();
                            ele[14] = ((ArrayList)Rez[i])[16].ToString();
                        }
                        ele[16] = ((ArrayList)Rez[i])[17].ToString();
                        ele[17] = "BF";

                        if (afis)
                        {
                            it = new ListViewItem(ele);
                            it.ForeColor = System.Drawing.Color.Red;
                            ListaItems.Add(it);
                        }
                        // The row goes to the payment side when its negated value is zero or
                        // negative, otherwise to the invoice side.
                        if (vals <= 0) OperatiuniIncasari.Add(ele); else
                        OperatiuniFacturi.Add(ele);
                    }
                    else
                    {
                        ele = new string[NrColoane];
                        ele[0] = "";
                        ele[1] = ((ArrayList)Rez[i])[6].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[5].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[4].ToString();
                        ele[2] = "Factura";
                        ele[3] = ((ArrayList)Rez[i])[2].ToString() + " " + ((ArrayList)Rez[i])[3].ToString();
                        decimal vals = 0;
                        try { vals = Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString()); }
                        catch { }
                        ele[4] = C.transf(vals);

                        // An invoice with BF in its BF column starts with nothing to pair, since
                        // the fiscal-receipt row added below settles it.
                        if (((ArrayList)Rez[i])[8].ToString().IndexOf("BF") >= 0)
                        {
                            ele[19] = 0.ToString("0.00").Replace("-", "");
                        }
                        else
                            ele[19] = vals.ToString("0.00").Replace("-", "");

                        SoldInitial += vals;
                        ele[5] = ((ArrayList)Rez[i])[7].ToString();
                        ele[6] = "";
                        ele[7] = ((ArrayList)Rez[i])[0].ToString();
                        ele[8] = ((ArrayList)Rez[i])[8].ToString() + " " + ((ArrayList)Rez[i])[11].ToString();
                        if (discountfid != 0) ele[9] = C.transf(discountfid);

                        ele[11] = ((ArrayList)Rez[i])[14].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[13].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[12].ToString();
                        ele[12] = ((ArrayList)Rez[i])[9].ToString();

                        if (DF.TvaSplit != "0")
                        {
                            ele[13] = ((ArrayList)Rez[i])[15].ToString();
                            ele[14] = ((ArrayList)Rez[i])[16].ToString();
                        }

                        ele[16] = ((ArrayList)Rez[i])[17].ToString();
                        ele[17] = "FF";

                        // Column 15 starts with BF for such invoices, before any pairing text is
                        // appended.
                        if (((ArrayList)Rez[i])[8].ToString().IndexOf("BF") >= 0)
                        {
                            ele[15] = "BF";
                        }

                        if (afis)
                        {
                            it = new ListViewItem(ele);
                            ListaItems.Add(it);
                        }
                        // An invoice with a negative value goes to the payment side.
                        if (vals >= 0) OperatiuniFacturi.Add(ele); else
                        OperatiuniIncasari.Add(ele);

                        // For a BF invoice a second Bon Fiscal row with the negated value follows,
                        // so the balance nets to zero: an invoice of 150 adds 150 and the BFF row
                        // takes 150 off.
                        if (((ArrayList)Rez[i])[8].ToString().IndexOf("BF")>=0)
                        {
                            ele = new string[NrColoane];
                            ele[0] = "";
                            ele[1] = ((ArrayList)Rez[i])[6].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[5].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[4].ToString();
                            ele[2] = "Bon Fiscal";
                            ele[3] = ((ArrayList)Rez[i])[2].ToString() + " " + ((ArrayList)Rez[i])[3].ToString();
                            vals = 0;
                            try{ vals = -Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString()); }
                            catch { }
                            ele[4] = C.transf(vals);

                            // The BFF row also has nothing left to pair, and its column 15 names
                            // the invoice it settles.
                            ele[19] = 0.ToString("0.00");

                            SoldInitial += vals;
                            ele[5] = ((ArrayList)Rez[i])[7].ToString();
                            ele[6] = "";
                            ele[7] = ((ArrayList)Rez[i])[0].ToString();
                            ele[8] = ((ArrayList)Rez[i])[8].ToString() + " " + ((ArrayList)Rez[i])[11].ToString(); 
                            ele[16] = ((ArrayList)Rez[i])[17].ToString();
                            ele[17] = "BFF";
                            ele[15] = ((ArrayList)Rez[i])[2].ToString() + " " + ((ArrayList)Rez[i])[3].ToString() + ";";


                            if (afis)
                            {
                                it = new ListViewItem(ele);
                                it.ForeColor = System.Drawing.Color.Red;
                                ListaItems.Add(it);
                            }
                            if (vals <= 0) OperatiuniIncasari.Add(ele); else OperatiuniFacturi.Add(ele);
                        }
                    }
                }


                //a cincea interogare - obtin datele despre ch clienti
                sqlcom = "select Nume,Valoare,Serie,Numar,An,Luna,Zi,Mon,Tip,Id from chitante where Status not in (1) and IdFirma=" + DF.IdFirma + " and Mon='" + Mon.Replace("'", "''") + "'";
                sqlcom += " and IdCl=" + ValoareNumerica(IdClient);

                //de la...
                    sqlcom += " and (An>" + DP1Value.Year.ToString() + " or (An=" + DP1Value.Year.ToString() + " and Luna>" + DP1Value.Month.ToString() + ") or (An=" + DP1Value.Year.ToString() + " and Luna=" + DP1Value.Month.ToString() + " and Zi>=" + DP1Value.Day.ToString() + "))";
                //pana la...
                    sqlcom += " and (An<" + DP2Value.Year.ToString() + " or (An=" + DP2Value.Year.ToString() + " and Luna<" + DP2Value.Month.ToString() + ") or (An=" + DP2Value.Year.ToString() + " and Luna=" + DP2Value.Month.ToString() + " and Zi<=" + DP2Value.Day.ToString() + "))";

                sqlcom += " order by An,Luna,Zi";
                Rez = D.ExecSql(sqlcom);
                for (int i = 0; i < Rez.Count; i++)
                {
                    ele = new string[NrColoane];
                    ele[0] = "";
                    ele[1] = ((ArrayList)Rez[i])[6].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[5].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[4].ToString();
                    ele[2] = "Chitanta";
                    ele[3] = ((ArrayList)Rez[i])[2].ToString() + " " + ((ArrayList)Rez[i])[3].ToString();
                    decimal vals = 0;
                    try { vals = -Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString()); }
                    catch { }
                    ele[4] = C.transf(vals);
                    ele[19] = vals.ToString("0.00").Replace("-", "");

                    SoldInitial += vals;
                    ele[5] = ((ArrayList)Rez[i])[7].ToString();
                    ele[6] = "";
                    ele[7] = ((ArrayList)Rez[i])[0].ToString();
                    ele[8] = ((ArrayList)Rez[i])[8].ToString();
                    ele[16] = ((ArrayList)Rez[i])[9].ToString();
                    ele[17] = "CH";

                    if (afis)
                    {
                        it = new ListViewItem(ele);
                        it.ForeColor = System.Drawing.Color.Red;
                        ListaItems.Add(it);
                    }
                    if (vals <= 0) OperatiuniIncasari.Add(ele); else
                    OperatiuniFacturi.Add(ele);
                }

                //a sasea interogare - obtin datele despre OPERATIUNI CLIENTI
                sqlcom = "select Nume,Suma,TipDoc,NrDoc,An,Luna,Zi,Moneda,Obs,Id from client_oper where IdFirma=" + DF.IdFirma + " and Moneda='" + Mon.Replace("'", "''") + "'";
                sqlcom += " and IdCl=" + ValoareNumerica(IdClient);

                //de la...
                    sqlcom += " and (An>" + DP1Value.Year.ToString() + " or (An=" + DP1Value.Year.ToString() + " and Luna>" + DP1Value.Month.ToString() + ") or (An=" + DP1Value.Year.ToString() + " and Luna=" + DP1Value.Month.ToString() + " and Zi>=" + DP1Value.Day.ToString() + "))";
                //pana la...
                    sqlcom += " and (An<" + DP2Value.Year.ToString() + " or (An=" + DP2Value.Year.ToString() + " and Luna<" + DP2Value.Month.ToString() + ") or (An=" + DP2Value.Year.ToString() + " and Luna=" + DP2Value.Month.ToString() + " and Zi<=" + DP2Value.Day.ToString() + "))";

                sqlcom += " order by An,Luna,Zi";
                Rez = D.ExecSql(sqlcom);
                for (int i = 0; i < Rez.Count; i++)
                {
                    ele = new string[NrColoane];
                    ele[0] = "";
                    ele[1] = ((ArrayList)Rez[i])[6].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[5].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Rez[i])[4].ToString();
                    ele[2] = ((ArrayList)Rez[i])[2].ToString();
                    ele[3] = ((ArrayList)Rez[i])[3].ToString();
                    decimal vals = 0;
                    try { vals = -Convert.ToDecimal(((ArrayList)Rez[i])[1].ToString()); }
                    catch { }
                    ele[4] = C.transf(vals);
                    ele[19] = vals.ToString("0.00").Replace("-", "");
                    SoldInitial += vals;
                    ele[5] = ((ArrayList)Rez[i])[7].ToString();
                    ele[6] = "";
                    ele[7] = ((ArrayList)Rez[i])[0].ToString();
                    ele[8] = ((ArrayList)Rez[i])[8].ToString();
                    ele[16] = ((ArrayList)Rez[i])[9].ToString();
                    ele[17] = "INC";

                    if (afis)
                    {
                        it = new ListViewItem(ele);
                        // Operations whose negated value is negative show red and the others blue;
                        // a Suma of -80 becomes 80, shows blue and goes to the invoice side.
                        if (vals < 0) it.ForeColor = System.Drawing.Color.Red;
                        else it.ForeColor = System.Drawing.Color.Blue;
                        ListaItems.Add(it);
                    }
                    if (vals <= 0) OperatiuniIncasari.Add(ele); else
                    OperatiuniFacturi.Add(ele);
                }
            

            if (afis)
            {
                // Column 18 starts with the row's own index; indexes of linked rows are appended
                // after it, each followed by a semicolon.
                for (int i = 0; i < ListaItems.Count; i++) ListaItems[i].SubItems[18].Text = i.ToString() + ";";

                //imperecherile cu acest client
                string sqlg = "select IdFact,TipFact,IdIncasare,TipIncasare,Suma from facturi_inc_imp where IdCl="+ValoareNumerica(IdClient)+" order by Id desc";
                Imperechieri = D.ExecSql(sqlg);

                for (int i = 0; i < Imperechieri.Count; i++)
                {
                    //salveaza in imperechieri indice factura-incasare 
                    int poz_fact=-1;
                    int poz_inc=-1;
                    // The search starts at 1 to skip the opening row, and each document is located
                    // by both its type in column 17 and its id in column 16, since the ids come
                    // from different tables.
                    for (int j = 1; j < ListaItems.Count; j++)
                    {
                        if (poz_fact == -1)
                        {
                            //caut in lista pozitia facturii imperechiate ... de la facturile_inc_imp aflam atat id-ul doc cat si tipul 
                            if (ListaItems[j].SubItems[17].Text == ((ArrayList)Imperechieri[i])[1].ToString() && ListaItems[j].SubItems[16].Text == ((ArrayList)Imperechieri[i])[0].ToString())
                                poz_fact = j;
                            if (poz_fact != -1 && poz_inc != -1) j = Imperechieri.Count;
                        }
                        if (poz_inc == -1)
                        {
                            //caut in lista pozitia incasarii imperechiate
                            if (ListaItems[j].SubItems[17].Text == ((ArrayList)Imperechieri[i])[3].ToString() && ListaItems[j].SubItems[16].Text == ((ArrayList)Imperechieri[i])[2].ToString())
                                poz_inc = j;
                            if (poz_fact != -1 && poz_inc != -1) j = Imperechieri.Count;
                        }
                    }

                    // When both sides are listed, each row gets the other's series and number and
                    // row index appended, and both unpaired amounts drop by the paired sum; an
                    // invoice at 300.00 paired for 120 then shows 180.00.
                    if (poz_fact != -1 && poz_inc != -1)
                    {
                        ListaItems[poz_inc].SubItems[15].Text = ListaItems[poz_inc].SubItems[15].Text+" "+ListaItems[poz_fact].SubItems[3].Text + ";";
                        ListaItems[poz_inc].SubItems[18].Text = ListaItems[poz_inc].SubItems[18].Text + poz_fact.ToString() + ";";

                        ListaItems[poz_fact].SubItems[15].Text = ListaItems[poz_fact].SubItems[15].Text + " " + ListaItems[poz_inc].SubItems[3].Text + ";";
                        ListaItems[poz_fact].SubItems[18].Text = ListaItems[poz_fact].SubItems[18].Text + poz_inc.ToString() + ";";
                        
                        try
                        {
                            decimal imperechiat = Convert.ToDecimal(((ArrayList)Imperechieri[i])[4].ToString());

                            decimal  total = Convert.ToDecimal(ListaItems[poz_fact].SubItems[19].Text) - imperechiat;
                            ListaItems[poz_fact].SubItems[19].Text = total.ToString("0.00");

                            total = Convert.ToDecimal(ListaItems[poz_inc].SubItems[19].Text) - imperechiat;
                            ListaItems[poz_inc].SubItems[19].Text = total.ToString("0.00");
                        }
                        catch { }
                    }
                    else
                        if (poz_fact == -1 && poz_inc != -1)
                        {
                            // A pairing whose payment row is listed but whose invoice side is not
                            // gets SI appended to the payment's pairing text.
                            ListaItems[poz_inc].SubItems[15].Text = ListaItems[poz_inc].SubItems[15].Text + " SI";
                        }                   
                }
            }
            // The balance includes every listed row, whether or not afis is set.
            return SoldInitial;
        }

        /// <summary>
        /// Inserts one pairing for IdClient, writing every value as a quoted literal, and returns
        /// what ExecSqlFara reports; it checks neither existing pairings nor amounts, so callers
        /// delete or compute first.
        /// </summary>
        public bool Imperechiere(string factura_id, string factura_tip, string incasare_id, string incasare_tip, decimal suma)
        {
            MidBase D = new MidBase(Conect);
            string sqlcom = "insert into facturi_inc_imp (IdFact,TipFact,IdIncasare,TipIncasare,Suma,IdCl) values ('" + factura_id.Replace("'", "''") + "','" + factura_tip.Replace("'", "''") + "','" + incasare_id.Replace("'", "''") + "','" + incasare_tip.Replace("'", "''") + "','" + suma.ToString() + "','"+IdClient.Replace("'", "''")+"')";
            return D.ExecSqlFara(sqlcom);
        }

        //sterge toate imperecherile clientului
        public bool StergeImperechieriClient()
        {
            // Deletes every pairing of the current client in all currencies; with a non-numeric
            // IdClient the filter becomes IdCl=NULL, which in SQL matches no row.
            MidBase D = new MidBase(Conect);
            string sqlcom = "delete from facturi_inc_imp where IdCl=" + ValoareNumerica(IdClient);
            return D.ExecSqlFara(sqlcom);
        }

        //sterge imperecherile unui document al clientului
        public bool StergeImperechieriClientIdTip(string id, string tip)
        {
            // Deletes the pairings in which the document appears on either side, limited to the
            // current client.
            MidBase D = new MidBase(Conect);
            string sqlcom = "delete from facturi_inc_imp where ((IdFact=" + ValoareNumerica(id) + " and TipFact='" + tip.Replace("'", "''") + "') or (IdIncasare=" + ValoareNumerica(id) + " and TipIncasare='" + tip.Replace("'", "''") + "')) and IdCl=" + ValoareNumerica(IdClient);
            return D.ExecSqlFara(sqlcom);
        }

        /// <summary>
        /// Counts digit characters, so AB 123 gives 3; used to require at least one digit in an
        /// invoice's series and number text.
        /// </summary>
        private int Numere(string text)
        {
            int nr = 0;
            for (int i = 0; i < text.Length; i++) if (Char.IsDigit(text[i])) nr++;
            return nr;
        }

        /// <summary>
        /// Returns the trimmed text as a plain integer for SQL, or the literal NULL when it is null
        /// or not an integer: 007 surrounded by spaces gives 7, -5 gives -5, and 12a gives NULL.
        /// </summary>
        private static string ValoareNumerica(string valoare)
        {
            long numar;
            if (valoare != null && long.TryParse(valoare.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out numar))
                return numar.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }

        //imperecheaza factura storno cu facturile stornate
        public void ImperechiazaFacturaStorno(string idfacturastorno, string valoarefacturass, ArrayList facturi_serie, ArrayList facturi_numar, string IdCl)
        {
            // Spreads a storno's value over the listed invoices of client IdCl in list order,
            // recording each invoice on the invoice side and the storno on the payment side, and
            // updates the statuses of both.
            IdClient = IdCl;

            bool altfacturi = false;

            MidBase D = new MidBase(Conect);

            decimal val = 0;
            try
            {
                // The storno value is negated, so a storno of -300 gives 300 to spread; a zero or
                // unparsable value returns at once.
                val = 0 - Convert.ToDecimal(valoarefacturass);
            }
            catch { }

            if (val == 0) return;
            //-
            string sqlcom = "";

            for (int i = 0; i < facturi_serie.Count; i++)
            {
                if (val > 0)
                {
                    sqlcom = "select Id,ValTotala+ValTVA-ValD from facturi where IdFirma=" + DF.IdFirma + " and Status in (0,1,4,7) and IdCl="+ValoareNumerica(IdClient)+" and SerieFac='"+facturi_serie[i].ToString().Replace("'", "''")+"' and NrFac="+ValoareNumerica(facturi_numar[i].ToString());
                    ArrayList Rez = D.ExecSql(sqlcom);
                    // Only an exact single match is used; a series and number that is missing or
                    // ambiguous is skipped.
                    if (Rez.Count == 1)
                    {
                        // Only pairings where this invoice is on the invoice side are summed.
                        sqlcom = "select sum(Suma) from facturi_inc_imp where IdFact="+((ArrayList)Rez[0])[0].ToString();
                        ArrayList R2 = D.ExecSql(sqlcom);
                        decimal valimp = 0;

                        for (int j = 0; j < Rez.Count; j++)
                        {
                            try
                            {
                                valimp += Convert.ToDecimal(((ArrayList)R2[j])[0].ToString());
                            }
                            catch { }
                        }
                        try
                        {
                            // sd is the invoice's free amount; the storno covers all of it and
                            // sets status 1, or covers only what is left of val and sets status 4.
                            decimal sd = Convert.ToDecimal(((ArrayList)Rez[0])[1].ToString()) - valimp;
                            if (sd > 0)
                            {
                                string stare = "1";
                                if (val < sd){
                                    sd = val;
                                    stare = "4"; //partial
                                }
                                Imperechiere(((ArrayList)Rez[0])[0].ToString(), "FF", idfacturastorno, "FF", sd);
                                altfacturi = true;
                                val -= sd;

                                sqlcom = "update facturi set Status=" + stare + " where Id=" + ((ArrayList)Rez[0])[0].ToString();
                                D.ExecSqlFara(sqlcom);
                            }
                        }
                        catch { }
                    }
                }

                // After each invoice the storno's own status is set: 1 once fully spread, 4 while
                // part is spread and part remains; 300 over free amounts of 200 and 250 pairs 200
                // (status 1), then 100 (status 4), and the storno ends at 1.
                if (val == 0)
                {
                    sqlcom = "update facturi set Status=1 where Id=" + ValoareNumerica(idfacturastorno);
                    D.ExecSqlFara(sqlcom);
                }
                else if (val > 0 && altfacturi)
                {
                    sqlcom = "update facturi set Status=4 where Id=" + ValoareNumerica(idfacturastorno);
                    D.ExecSqlFara(sqlcom);
                }
            }
        }


        /// <summary>
        /// Keeps existing pairings and pairs only what is left: it reloads the full statement for
        /// mon, matches leftover invoice-side amounts greedily against leftover payment-side
        /// amounts, and can refresh every invoice status afterwards.
        /// </summary>
        public int ReImperecheazaFacturiIncasariRamase(string mon, bool statusfactura)
        {
            int imp = 0; //imperecheri

            // The full date range, zero opening balance and afis true rebuild ListaItems with
            // column 19 already reduced by the stored pairings.
            AfiseazaOperatiuniClient(NumeClient, IdClient, true, new DateTime(1900, 1, 1), DateTime.Now.AddYears(1), mon, 0, false); //afiseaza OperatiuniClient,operatiunilefacturi+incasari

            
            ArrayList Facturi = new ArrayList();
            ArrayList IncasariRamase = new ArrayList();

            bool fact = true; //Facturi,IncasariRamase
            // fact is true when the invoice side has no more rows than the payment side, so the
            // membership scan below runs over the shorter list; a row found in OperatiuniFacturi
            // by type and id goes to Facturi and the rest to IncasariRamase.
            if (OperatiuniFacturi.Count > OperatiuniIncasari.Count) fact = false;

            ArrayList idFacturi = new ArrayList();

            for (int i = 0; i < ListaItems.Count; i++)
            {
                if (statusfactura)
                {
                    // Every FF invoice is collected for the status refresh, including those
                    // already fully paired.
                    if (ListaItems[i].SubItems[17].Text == "FF") idFacturi.Add(ListaItems[i].SubItems[16].Text);
                }

                decimal Val_i = 0;
                try
                {
                    Val_i = Convert.ToDecimal(ListaItems[i].SubItems[19].Text);
                }
                catch { }


                // Rows whose column 19 reads zero or is empty, such as the opening row, are left
                // out.
                if (Val_i != 0)
                {
                    ArrayList s = new ArrayList();
                    // Each kept row is copied as its subitem texts, so the amounts below are
                    // reduced on the copy while ListaItems stays unchanged.
                    for (int j = 0; j < ListaItems[i].SubItems.Count; j++)
                        s.Add(ListaItems[i].SubItems[j].Text);

                    bool a = true;
                    if (fact)
                    {
                        bool exista = false;
                        for (int j = 0; j < OperatiuniFacturi.Count; j++)
                        {
                            if (ListaItems[i].SubItems[17].Text == ((string[])OperatiuniFacturi[j])[17].ToString() && ListaItems[i].SubItems[16].Text == ((string[])OperatiuniFacturi[j])[16].ToString())
                            {
                                exista = true;
                                j = OperatiuniFacturi.Count;
                            }
                        }
                        if (!exista) a = false;
                    }
                    else
                    {
                        bool exista = false;
                        for (int j = 0; j < OperatiuniIncasari.Count; j++)
                        {
                            if (ListaItems[i].SubItems[17].Text == ((string[])OperatiuniIncasari[j])[17].ToString() && ListaItems[i].SubItems[16].Text == ((string[])OperatiuniIncasari[j])[16].ToString())
                            {
                                exista = true;
                                j = OperatiuniIncasari.Count;
                            }
                        }
                        if (exista) a = false;
                    }

                    if (a)
                    {
                        Facturi.Add(s);
                    }
                    else
                    {
                        IncasariRamase.Add(s);
                    }
                }

            }

            for (int i = 0; i < Facturi.Count; i++)
            {
                decimal totf = 0;
                try
                {
                    if (((ArrayList)Facturi[i])[19].ToString().Length > 0) totf = Convert.ToDecimal(((ArrayList)Facturi[i])[19].ToString());
                }
                catch { }


                if (totf != 0)
                {
                    // Each invoice takes from the remaining payments in list order until its
                    // amount is used; an invoice of 100 against payments of 30 and 90 pairs 30 and
                    // then 70, leaving 20 on the second payment for later invoices.
                    for (int j = 0; j < IncasariRamase.Count; j++)
                    {
                        if (totf > 0)
                        {
                            decimal toti = 0;
                            try
                            {
                                if (((ArrayList)IncasariRamase[j])[19].ToString().Length > 0) toti = Convert.ToDecimal(((ArrayList)IncasariRamase[j])[19].ToString());
                            }
                            catch { }

                            if (toti != 0)
                            {
                                decimal sum = Math.Min(totf, toti);
                                // The running amounts drop only when the insert succeeds.
                                if (Imperechiere(((ArrayList)Facturi[i])[16].ToString(), ((ArrayList)Facturi[i])[17].ToString(), ((ArrayList)IncasariRamase[j])[16].ToString(), ((ArrayList)IncasariRamase[j])[17].ToString(), sum))
                                {
                                    totf -= sum;
                                    toti -= sum;
                                }
                            }

                            // A used-up payment has its amount cleared to an empty string, which
                            // the length check above then reads as zero.
                            if (toti > 0) { ((ArrayList)IncasariRamase[j])[19] = toti.ToString("0.00"); }
                            else { ((ArrayList)IncasariRamase[j])[19] = ""; }
                        }

                    }
                }

                if (totf > 0) { ((ArrayList)Facturi[i])[19] = totf.ToString("0.00"); }
                else ((ArrayList)Facturi[i])[19] = "";

            }

            if (statusfactura)
            {
                // Statuses are recalculated from the stored pairings, with IdClient as set by the
                // reload.
                for (int i=0;i<idFacturi.Count;i++) ActualizeazaStatusFactura(idFacturi[i].ToString(), "FF","Imperechiere Facturi-Incasari automat din Fisa Client","","");
            }

            return imp;
        }


        /// <summary>
        /// Rebuilds all pairings of the client from scratch by finding invoice numbers in the
        /// payments' notes; it reads OperatiuniFacturi and OperatiuniIncasari, so
        /// AfiseazaOperatiuniClient must run first for the same client and currency, and it returns
        /// the number of pairings inserted.
        /// </summary>
        public int ReImperecheazaFacturiIncasari()
        {
            //imperechiaza facturile cu incasarile
            //sterge si imperecheeaza facturile bazandu-se pe textul incasarilor
            int imp = 0;

            // All the client's pairings, in every currency, are deleted first; if that fails
            // nothing is paired and 0 is returned.
            if (!StergeImperechieriClient()) return imp; //sterge imperechierile din tabel doar la nivel de client   
            else
            {
                ArrayList Facturi = new ArrayList(); //facturi
                ArrayList DatasetIncasari = new ArrayList(); //incasari
                ArrayList SumaIncasari = new ArrayList(); //suma ramasa a incasarilor

                for (int j = 0; j < OperatiuniFacturi.Count; j++)
                {
                    // Invoice-side text is the uppercased series and number from column 3, for
                    // example AB 45.
                    Facturi.Add(((string[])OperatiuniFacturi[j])[3].ToString().ToUpper());
                }

                for (int j = 0; j < OperatiuniIncasari.Count; j++)
                {
                    // Payment notes are uppercased and stripped of storno, la, contravaloare,
                    // factura, facturi and all spaces, so Contravaloare factura AB 00045 becomes
                    // AB00045.
                    DatasetIncasari.Add(((string[])OperatiuniIncasari[j])[8].ToString().ToUpper().Replace("STORNO", "").Replace(" LA ", "").Replace("CONTRAVALOARE", "").Replace("FACTURA","").Replace("FACTURI","").Replace(" ",""));
                    // The remaining amount of each payment starts as its column 4 value with the
                    // sign flipped back to positive.
                    SumaIncasari.Add(0 - Convert.ToDecimal(((string[])OperatiuniIncasari[j])[4].ToString()));
                }

                for (int i = 0; i < OperatiuniFacturi.Count; i++)
                {
                    decimal suma = 0;
                    try
                    {
                        suma = Convert.ToDecimal(((string[])OperatiuniFacturi[i])[4].ToString());
                    }
                    catch { }

                    char[] delim = { ' ' };
                    // Rows with an empty type, such as the opening balance, are never paired.
                    if (((string[])OperatiuniFacturi[i])[17].ToString().Length > 0)
                    {
                        for (int j = 0; j < OperatiuniIncasari.Count; j++)
                        {
                            if ((decimal)SumaIncasari[j] > 0) //daca are valoare
                            {
                                // Only texts with at least one digit are matched.
                                if (Numere(Facturi[i].ToString()) >= 1)
                                {
                                    string[] items = Facturi[i].ToString().Split(delim);
                                    bool permit = false;
                                    string ag = "";
                                    string an = "";
                                    // The last space-separated token is taken as the number and
                                    // the others, joined without spaces, as the series.
                                    for (int k = 0; k < items.Length; k++)
                                    {
                                        if (k == items.Length - 1) an = items[k];
                                        else
                                            if (k == 0) ag = items[k];
                                            else ag += items[k];
                                    }

                                    // Three forms are searched in the note: series plus number,
                                    // series plus number left-padded with zeros to DF.NrC digits,
                                    // and the whole text without spaces; with NrC 5, AB 45 is
                                    // found as AB45 or AB00045.
                                    if (DatasetIncasari[j].ToString().IndexOf(ag.ToUpper() + an.ToUpper()) >= 0)
                                        permit = true;
                                    else 
                                        if (DatasetIncasari[j].ToString().IndexOf(ag.ToUpper() + an.ToUpper().PadLeft(DF.NrC, '0')) >= 0)
                                            permit = true;

                                    else if (DatasetIncasari[j].ToString().IndexOf(Facturi[i].ToString().Replace(" ","")) >= 0)
                                        permit = true;

                                    if (permit)
                                    {
                                        decimal zs = 0;
                                        try
                                        {
                                            zs = (decimal)SumaIncasari[j];
                                        }
                                        catch { }
                                        if (zs > 0)
                                        {
                                            // When the invoice can absorb the payment's whole
                                            // remainder, the payment is used up; otherwise the
                                            // invoice's remainder is paired and the invoice is
                                            // finished, which ends its scan; an invoice of 100
                                            // against matching payments of 40 and 90 pairs 40,
                                            // then 60, leaving 30 on the second payment.
                                            if (suma >= zs)
                                            {
                                                suma -= zs;
                                                SumaIncasari[j] = (decimal)SumaIncasari[j] - zs;
                                                if (Imperechiere(((string[])OperatiuniFacturi[i])[16].ToString(), ((string[])OperatiuniFacturi[i])[17].ToString(), ((string[])OperatiuniIncasari[j])[16].ToString(), ((string[])OperatiuniIncasari[j])[17].ToString(), zs)) imp++;
                                            }
                                            else
                                            {
                                                SumaIncasari[j] = (decimal)SumaIncasari[j] - suma;
                                                if (Imperechiere(((string[])OperatiuniFacturi[i])[16].ToString(), ((string[])OperatiuniFacturi[i])[17].ToString(), ((string[])OperatiuniIncasari[j])[16].ToString(), ((string[])OperatiuniIncasari[j])[17].ToString(), suma)) imp++;
                                                suma = 0;
                                            }


                                            if (suma == 0) j = OperatiuniIncasari.Count;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // imp counts only inserts that succeeded.
                return imp;
            } //else
        }//ReImperecheaza

    }//class
}//namespace
