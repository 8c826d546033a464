/*
 * Fetches exchange rates for each currency listed in the valute table and stores one value per day
 * and currency in the curs table. ActualizeazaCurs picks the previous working day and asks
 * ActualizeazaCursBNR to parse an XML rate feed for that date. If that finds nothing it retries
 * with a yearly feed, and then with a GetCurs.Curs lookup for a fixed set of codes. The two
 * methods also share the fields first, firstdate and firstmul: the caller resets them for each
 * currency, and the parser fills them with an earlier rate that the caller can offer the user.
 * Each rate found is raised by the percentage proc and rounded before its row is replaced.
 */
using System;
using System.Collections;
using System.Net;
using System.Xml;
using System.Globalization;

namespace MimeDor
{
    /// <summary>
    /// One instance carries the bnr flag across every currency and call, so a network failure early
    /// in a run silences all later feed lookups on the same object.
    /// </summary>
    public class CursAct
    {
        /// <summary>
        /// Passed unchanged to MidBase and to Criptare().GetCurs.
        /// </summary>
        String Con;
        /// <summary>
        /// Percentage added to every positive rate before it is stored; with proc 2, a rate of
        /// 4.975 becomes 4.975 * 102 / 100 = 5.0745.
        /// </summary>
        Decimal proc;
        /// <summary>
        /// Starts true and is cleared only when an exception escapes the request/response block;
        /// after that, ActualizeazaCursBNR returns 0 at once for the life of the instance.
        /// </summary>
        bool bnr=true;
        /// <summary>
        /// first, firstdate and firstmul hold the first rate in document order whose date is
        /// earlier than the one asked for, with its date and multiplier; they are set only while
        /// first is empty.
        /// </summary>
        String first = "";
        String firstdate = "";
        String firstmul = "1";
        public CursAct(String cc,Decimal pr)
        {
            Con=cc;
            proc = pr;
        }
        //BNR
        public double ActualizeazaCursBNR(DateTime dt,String mon,String xml)
        {
            // Returns the rate of currency mon for date dt divided by its multiplier, or 0 when no
            // matching value is found, the feed cannot be fetched, or the text does not parse.
            double valoare = 0;
            if (!bnr) return valoare;
            String nodeName="";
            String valuta = "";
            String data  = "";

            String bVa = "";
            String mul = "1";
            String mult = "1";
            // This is a process-wide setting, so it also applies to every later request made
            // anywhere in the program.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            CultureInfo cur = CultureInfo.CurrentCulture;
            try
            {
                WebRequest req = WebRequest.Create(xml);
                // Timeout in milliseconds; a timeout throws out of GetResponse into the outer
                // catch, which clears bnr.
                req.Timeout = 5000;
                using (WebResponse response = req.GetResponse())
                {
                    using (XmlReader reader = XmlReader.Create(response.GetResponseStream()))
                    {
                        try
                        {
                            if (reader != null)
                                while (reader.Read())
                                {
                                    switch (reader.NodeType)
                                    {
                                        case XmlNodeType.Element: // The node is an element.
                                            // Closing tags do nothing, so nodeName keeps the most
                                            // recently opened element's name until the next
                                            // element starts.
                                            nodeName = reader.Name;
                                            if (nodeName.ToLower() == "rate" && reader.AttributeCount > 0)
                                            {
                                                try
                                                {
                                                    valuta = "";
                                                    // GetAttribute returns null when the attribute is
                                                    // absent, and a null valuta never equals mon.
                                                    valuta = reader.GetAttribute("currency");
                                                    // mul goes back to "1" for every rate element, so a
                                                    // multiplier from an earlier element does not carry
                                                    // over.
                                                    mul = "1";
                                                }
                                                catch { }
                                                if (reader.AttributeCount >=2)
                                                {
                                                    try
                                                    {
                                                        mul = "1";
                                                        // If the attribute is missing this sets mul to null;
                                                        // the division later is then skipped because it
                                                        // checks for null.
                                                        mul = reader.GetAttribute("multiplier");
                                                    }
                                                    catch { }

                                                }
                                                
                                                
                                            }
                                            // The date attribute applies to every following rate
                                            // element until the next cube element replaces it.
                                            if (nodeName.ToLower() == "cube" && reader.AttributeCount > 0)
                                            {
                                                try
                                                {
                                                    data = "";
                                                    data = reader.GetAttribute("date");
                                                }
                                                catch { }

                                            }

                                            break;


                                        case XmlNodeType.CDATA:
                                            if (nodeName.ToLower() == "rate" && valuta == mon)
                                            {
                                                // Both sides are yyyy-MM-dd strings, so an exact
                                                // text match means the same day.
                                                if (data == dt.ToString("yyyy-MM-dd"))
                                                {
                                                    bVa = reader.Value.ToString();
                                                    mult = mul;

                                                }
                                            }
                                            break;
                                        case XmlNodeType.Text:
                                         
                                            if (nodeName.ToLower() == "rate"  && valuta == mon)
                                            {

                                                if (data == dt.ToString("yyyy-MM-dd"))
                                                {
                                                    bVa = reader.Value.ToString();
                                                    mult = mul;
                                                }
                                                else if (String.Compare(data.ToString(), dt.ToString("yyyy-MM-dd")) == -1)
                                                {
                                                    if (first == "")
                                                    {
                                                        first = reader.Value.ToString();
                                                        mult = mul;
                                                        firstmul = mul;
                                                        firstdate = data;
                                                    }
                                                }

                                            }

                                            break;
                                        case XmlNodeType.EndElement:
                                            break;
                                        case XmlNodeType.Attribute:

                                            break;

                                    }
                                }
                        }
                        catch
                        {
                        }
                    }
                }


            }
            catch (Exception)
            {
                // After this, later calls on this instance skip the network, including the
                // yearly-feed retry in ActualizeazaCurs.
                bnr = false;
            }

            // Example: bVa "2.1234" with multiplier "100" becomes 2,1234 in a comma culture, then
            // 0.021234. If the rate text fails to parse, valoare stays 0.
            if (bVa != "")
            {
                try
                {
                    bVa = bVa.Replace(".", cur.NumberFormat.NumberDecimalSeparator.ToString());
                    valoare = Convert.ToDouble(bVa);
                    if (mult != null) valoare /= Convert.ToDouble(mult);
                }
                catch { }
            }

            return valoare;
        }
        /// <summary>
        /// Goes through every currency in valute and writes that day's rate; each path shown
        /// returns 1.
        /// </summary>
        public int ActualizeazaCurs(DateTime dt)
        {
            MidBase myst = new MidBase(Con);
            String com = "select Valuta from valute";
            // Each row is used as an ArrayList whose element 0 is the currency code.
            ArrayList arl = myst.ExecSql(com);
            for (int i = 0; i < arl.Count; i++)
            {
                double valoare = 0;
                // Resetting these per currency keeps a previous currency's earlier rate from being
                // offered for this one.
                first = "";
                firstdate = "";
                firstmul = "1";
                // Looks up the day before dt and moves it back past weekends: for a Monday, the
                // Sunday shifts two days to Friday; for a Sunday, the Saturday shifts one day to
                // Friday.
                DateTime dt1 = dt.AddDays(-1);
                if (dt1.DayOfWeek.ToString() == "Sunday")
                    dt1 = dt1.AddDays(-2);
                if (dt1.DayOfWeek.ToString() == "Saturday")
                    dt1 = dt1.AddDays(-1);

                // The ten-day feed is tried first; the first fields are not reset before the
                // yearly retry, so an earlier rate found in the ten-day feed is the one kept.
                valoare = ActualizeazaCursBNR(dt1,((ArrayList)arl[i])[0].ToString().ToUpper(), "http://www.bnr.ro/nbrfxrates10days.xml");
                if (valoare == 0)
                {
                    
                    valoare = ActualizeazaCursBNR(dt1, ((ArrayList)arl[i])[0].ToString().ToUpper(), "http://www.bnr.ro/files/xml/years/nbrfxrates" + dt1.Year.ToString() + ".xml");
                        if (valoare == 0)
                        {
                            try
                            {
                                // This lookup uses dt minus one day without the weekend shift, and
                                // a code missing from the chain leaves valoare at 0.
                                MimeDor.GetCurs.Curs getCurs2 = new MimeDor.GetCurs.Curs();
                                if (((ArrayList)arl[i])[0].ToString().ToUpper() == "EUR") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.EUR);
                                else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "USD") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.USD);
                                else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "ATS") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.ATS); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "AUD") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.AUD); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "BEF") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.BEF); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "CAD") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.CAD); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "CHF") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.CHF); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "CZK") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.CZK);
                                else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "DEM") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.DEM); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "DKK") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.DKK); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "EGP") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.EGP);
                                else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "ESP") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.ESP); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "FIM") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.FIM); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "FRF") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.FRF); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "GBP") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.GBP); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "GRD") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.GRD);
                                else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "HUF") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.HUF); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "IEP") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.IEP); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "ITL") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.ITL); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "JPY") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.JPY); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "MDL") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.MDL);
                                else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "NLG") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.NLG); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "NOK") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.NOK); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "PLN") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.PLN); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "PTE") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.PTE); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "SEK") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.SEK);
                                else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "TRL") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.TRL); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "TRY") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.TRY); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "XAU") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.XAU); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "XDR") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.XDR); else if (((ArrayList)arl[i])[0].ToString().ToUpper() == "XEU") valoare = getCurs2.GetValue(dt.AddDays(-1), GetCurs.IDMoneda.XEU);
                        }
                        catch (WebException)
                        {
                            // The method returns here, so the remaining currencies are skipped and
                            // nothing is written for this one.
                            new MessageBoxF(3, "Nu se poate stabili legatura cu serverul de pe internet !!!", "EROARE !!!","Verificati conexiunea la internet !!!").ShowDialog();
                            return 1;
                            
                        }
                        catch (Exception)
                        {
                        }
                    }

                }
                // Only reached when every source returned 0 but a feed held a rate from an earlier
                // day.
                if (valoare == 0 && first!="")
                {
                    // GlobalVar is cleared before the dialog and read after it closes; only the
                    // value "DA" takes the earlier rate.
                    GlobalClass.GlobalVar = "";
                    new MessageBoxF(4, "Nu s-a gasit curs declarat de BNR pentru data de " + dt.ToString("dd-MM-yyyy") + "! " +
                        "\nDoriti preluarea ultimul curs declarat pe " + firstdate + " pentru moneda " + ((ArrayList)arl[i])[0].ToString() + " de  " + first + " ?","Preluare Curs","In zilele libere (nationale) BNR nu declara curs si astfel este valabil cursul cu o zi anterioara !!!").ShowDialog();
                    if (GlobalClass.GlobalVar == "DA")
                    {
                        try
                        {
                            CultureInfo cr = CultureInfo.CurrentCulture;
                            // Same conversion as in ActualizeazaCursBNR, using the multiplier
                            // saved with the earlier rate.
                            first = first.Replace(".", cr.NumberFormat.NumberDecimalSeparator.ToString());
                            valoare = Convert.ToDouble(first);
                            if (firstmul != null) valoare /= Convert.ToDouble(firstmul);

                        }
                        catch { }
                    }
                    
                   
                }
                // Deleting before the insert keeps at most one row per day and currency when the
                // update runs again. A row already stored is kept when no rate was found.
                if (valoare == 0 && new Criptare().GetCurs(((ArrayList)arl[i])[0].ToString(), dt, Con, null) != 0) continue;
                // Single quotes in the code are doubled so they cannot end the SQL literal.
                com = "delete from curs where An=" + dt.Year.ToString() + " and Luna=" + dt.Month.ToString() + " and Zi=" + dt.Day.ToString() +" and Valuta='" + ((ArrayList)arl[i])[0].ToString().Replace("'", "''")  +"'";
                myst.ExecSqlFara(com);
                // Only positive rates get the proc markup; the result is rounded to 4 decimals,
                // with midpoints rounded away from zero.
                if (valoare > 0) valoare = Math.Round(valoare * (Convert.ToDouble("100") + Convert.ToDouble(proc)) / Convert.ToDouble("100"), 4,MidpointRounding.AwayFromZero);
                // This row is written even when valoare is 0 if the day had no rate stored, so a
                // day with no rate is stored as 0.
                com = "insert into curs (An,Luna,Zi,Valuta,Valoare) values ('" + dt.Year.ToString() + "','" + dt.Month.ToString() + "','" + dt.Day.ToString() + "','" + ((ArrayList)arl[i])[0].ToString().Replace("'", "''") + "','" + valoare.ToString() + "')";
                // A failed insert shows an error, but the loop still goes on to the next currency
                // after the delete above has already removed the old row.
                bool rez = myst.ExecSqlFara(com);
                if (!rez)
                {
                    new MessageBoxF(3, "Nu se poate intoduce cursul in baza de date !!!", "EROARE !!!").ShowDialog();
                }
            }

            // Reached after all currencies are processed, whatever each one's outcome.
            return 1;
        }
    }
}
