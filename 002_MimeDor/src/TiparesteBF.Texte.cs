/*
 * Turns free-form text into command lines for several fiscal printer protocols. Each
 * text-formatting method splits the text on '\n', cuts every piece into fixed-width chunks and
 * wraps each chunk in a protocol-specific prefix and suffix; all except the non-fiscal one emit at
 * most five chunks. The helpers strip characters that the command syntax cannot carry, map a
 * receipt VAT rate onto one of the seven slots configured in DF, look up a product's department
 * through MidBase, and grade a printer result file by its OK answers.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.SQLite;

namespace MimeDor
{
    public partial class TiparesteBF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Uses 16-character chunks, so a 40-character line becomes chunks of 16, 16 and 8. A line
        /// of exactly 16 stays whole, with no empty chunk after it. Empty text still yields one
        /// command with empty text, because Split returns one empty piece. A trailing '\r' is
        /// dropped by ScoateCaractere, since it is neither a letter nor a digit.
        /// </summary>
        private string DAISYImarteText5(string text)
        {
            string rezultat = "";
            string[] buc = text.Split('\n');
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            for (int i = 0; i < buc.Length; i++)
            {
                // Each pass moves the first 16 characters into the list and keeps the rest in
                // buc[i] until at most 16 remain.
                while (true)
                {
                    if (buc[i].Length > 16)
                    {
                        al.Add(buc[i].Substring(0, 16));
                        buc[i] = buc[i].Substring(16, buc[i].Length - 16);
                    }
                    else
                    {
                        al.Add(buc[i]);
                        break;
                    }
                }
            }
            // The limit of five counts chunks, not input lines. One long line can use all five,
            // and later lines are then dropped.
            for (int i = 0; i < al.Count && i < 5; i++)
            {
                if (i == 0)
                    rezultat = rezultat + @"P,1,______,_,__;" + ScoateCaractere(al[i].ToString(), '.') + ";;;;;";
                else
                    rezultat = rezultat + "\n" + @"P,1,______,_,__;" + ScoateCaractere(al[i].ToString(), '.') + ";;;;;";
            }
            return rezultat;
        }

        /// <summary>
        /// Unlike the other formatters, it has no chunk limit, uses 42-character chunks and ends
        /// every command, the last included, with "\r\n". The header flag switches between two
        /// fixed field patterns after the text.
        /// </summary>
        private string DudeTextNefiscal(string textb, bool header)
        {
            string rezultat = "";
            int nrCar = 42;
            string[] bufai = textb.Split('\n');
            for (int b = 0; b < bufai.Length; b++)
            {
                bool ddd = false;
                // Brackets and braces are replaced first, so the text cannot contain the '[' and
                // ']' that make up the "[\t]" separators.
                string bufaie = DudeScoateCaractere(bufai[b]);
                while (!ddd)
                {
                    string mareBuc = "";
                    if (bufaie.Length <= nrCar) mareBuc = bufaie; else mareBuc = bufaie.Substring(0, nrCar);
                    if (header)
                        rezultat = rezultat + "54," + mareBuc + "[\t]1[\t]1[\t]1[\t]1[\t]1[\t][\t]" + "\r\n";
                    else
                        rezultat = rezultat + "54," + mareBuc + "[\t]1[\t][\t][\t][\t]1[\t][\t]" + "\r\n";

                    // The loop stops only once fewer than 42 characters remain. A piece of exactly
                    // 84 characters therefore gives chunks of 42, 42 and an empty one, three
                    // commands in all.
                    if (bufaie.Length < nrCar) ddd = true; else bufaie = bufaie.Substring(nrCar, bufaie.Length - nrCar);
                    
                }
            }

            return rezultat;
        }
        /// <summary>
        /// Same chunking with a width of 20 and a fixed suffix of eight fields. The first chunk
        /// assigns rezultat rather than appending, which gives the same result because rezultat is
        /// still empty.
        /// </summary>
        private string EuroImarteText5(string text)
        {
            //for Euroland NANO
            string rezultat = "";
            string[] buc = text.Split('\n');
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            for (int i = 0; i < buc.Length; i++)
            {
                while (true)
                {
                    if (buc[i].Length > 20)
                    {
                        al.Add(buc[i].Substring(0, 20));
                        buc[i] = buc[i].Substring(20, buc[i].Length - 20);
                    }
                    else
                    {
                        al.Add(buc[i]);
                        break;
                    }
                }
            }
            for (int i = 0; i < al.Count && i < 5; i++)
            {
                if (i == 0)
                    rezultat = "1;" + ScoateCaractere(al[i].ToString(), '.') + ";8;1;1;1;1;0;1";
                else
                    rezultat = rezultat + "\n" + "1;" + ScoateCaractere(al[i].ToString(), '.') + ";8;1;1;1;1;0;1";
            }
            return rezultat;
        }
        /// <summary>
        /// Width 18; each line is only "2;" followed by the filtered chunk, with no suffix.
        /// </summary>
        private string OptimaImarteText5(string text)
        {
            //for Optima
            string rezultat = "";
            string[] buc = text.Split('\n');
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            for (int i = 0; i < buc.Length; i++)
            {
                while (true)
                {
                    if (buc[i].Length > 18)
                    {
                        al.Add(buc[i].Substring(0, 18));
                        buc[i] = buc[i].Substring(18, buc[i].Length - 18);
                    }
                    else
                    {
                        al.Add(buc[i]);
                        break;
                    }
                }
            }
            for (int i = 0; i < al.Count && i < 5; i++)
            {
                if (i == 0)
                    rezultat = "2;" + ScoateCaractere(al[i].ToString(), '.') + "";
                else
                    rezultat = rezultat + "\n" + "2;" + ScoateCaractere(al[i].ToString(), '.') + "";
            }
            return rezultat;
        }
        /// <summary>
        /// Width 16; each chunk becomes "P;" plus the filtered text plus a closing ";".
        /// </summary>
        private string OrgtechImarteText5(string text)
        {
            ;
            string rezultat = "";
            string[] buc = text.Split('\n');
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            for (int i = 0; i < buc.Length; i++)
            {
                while (true)
                {
                    if (buc[i].Length > 16)
                    {
                        al.Add(buc[i].Substring(0, 16));
                        buc[i] = buc[i].Substring(16, buc[i].Length - 16);
                    }
                    else
                    {
                        al.Add(buc[i]);
                        break;
                    }
                }
            }
            for (int i = 0; i < al.Count && i < 5; i++)
            {
                if (i == 0)
                    rezultat = "P;"; else rezultat += "\nP;";
                rezultat += ScoateCaractere(al[i].ToString(), '.') + ";";
            }
            return rezultat;
        }

        /// <summary>
        /// Passes ';' as the extra character to ScoateCaractere, so semicolons in the text survive
        /// into the command. By contrast, the other filtering formatters pass '.', which is kept
        /// anyway.
        /// </summary>
        private string NovitusImarteText5(string text)
        {
            ;
            string rezultat = "";
            string[] buc = text.Split('\n');
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            for (int i = 0; i < buc.Length; i++)
            {
                while (true)
                {
                    if (buc[i].Length > 16)
                    {
                        al.Add(buc[i].Substring(0, 16));
                        buc[i] = buc[i].Substring(16, buc[i].Length - 16);
                    }
                    else
                    {
                        al.Add(buc[i]);
                        break;
                    }
                }
            }
            for (int i = 0; i < al.Count && i < 5; i++)
            {
                if (i == 0)
                    rezultat = "q;E;"; else rezultat += "\nq;E;";
                rezultat += ScoateCaractere(al[i].ToString(),';') + ";;";
            }
            return rezultat;
        }

        /// <summary>
        /// Width 25. The chunk text is not filtered, so a '\r' from "\r\n" input stays in the last
        /// chunk. Each chunk is right-padded with spaces to exactly 25 characters, for example a
        /// 10-character chunk gets 15 spaces. Price and quantity are fixed fields, and tva is
        /// inserted as given.
        /// </summary>
        private string EuroCashImarteText5(string text, string tva)
        {

            string rezultat = "";
            string[] buc = text.Split('\n');
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            for (int i = 0; i < buc.Length; i++)
            {
                while (true)
                {
                    if (buc[i].Length > 25)
                    {
                        al.Add(buc[i].Substring(0, 25));
                        buc[i] = buc[i].Substring(25, buc[i].Length - 25);
                    }
                    else
                    {
                        al.Add(buc[i]);
                        break;
                    }
                }
            }
            for (int i = 0; i < al.Count && i < 5; i++)
            {
                if (i == 0)
                    rezultat = rezultat + @"03;" + @".             " + @";00000000000.01;000001.0000;01;" + tva + ";" + al[i].ToString().PadRight(25, ' ') + ";";
                else
                    rezultat = rezultat + "\n" + @"03;" + @".             " + @";00000000000.01;000001.0000;01;" + tva + ";" + al[i].ToString().PadRight(25, ' ') + ";";

            }
            return rezultat;
        }

        private string TotalImarteText5(string text)
        {

            string rezultat = "";
            // Hyphens are removed before splitting, so they do not count toward the 16-character
            // width.
            string[] buc = text.Replace("-", "").Split('\n');
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            for (int i = 0; i < buc.Length; i++)
            {
                while (true)
                {
                    if (buc[i].Length > 16)
                    {
                        al.Add(buc[i].Substring(0, 16));
                        buc[i] = buc[i].Substring(16, buc[i].Length - 16);
                    }
                    else
                    {
                        al.Add(buc[i]);
                        break;
                    }
                }
            }
            for (int i = 0; i < al.Count && i < 5; i++)
            {
                // Every chunk is prefixed with "\n", so a non-empty result starts with a newline.
                // The chunk text is not filtered.
                rezultat = rezultat + "\n" + @"P" + al[i].ToString();
            }
            return rezultat;
        }

        /// <summary>
        /// Only lines of at least 16 characters are counted; shorter lines count neither as total
        /// nor as OK. A file holding only short lines therefore returns 0.
        /// </summary>
        private int DatecsNumarOK(string file)
        {
            /*
             * Intoarce :   0-fara ok   1-ok partial      2-ok
             */
            int total=0, totalok=0;
            // A missing file or any read error returns 0, the same as a file with no OK line.
            try
            {
                if (!File.Exists(file))
                    return 0;
                StreamReader f = new StreamReader(file);
                string l = f.ReadLine();

                while (l != null)
                {
                    if (l.Length >= 16)
                    {
                        total++;
                        // A line counts as OK if "OK" appears at offset 13 or 14, if ",OK;"
                        // appears after the first character, or if the line starts with "G,". The
                        // checks ignore case.
                        if (l.Substring(13, 2).ToUpper() == "OK" || l.Substring(14, 2).ToUpper() == "OK" || l.ToUpper().IndexOf(",OK;") > 0 || l.ToUpper().IndexOf("G,") == 0)
                            totalok++;
                    }
                    l = f.ReadLine();
                }
                f.Close();
                if (totalok == 0) return 0;
                if (total == totalok) return 2;
                return 1;

            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the configured slot ("1" to "7") whose rate equals the receipt rate, or def when
        /// no slot matches.
        /// </summary>
        private string GetCotaTVA(string ctva, string def, string vtva, string vval)
        {/*
         * descriere : ctva - nr de tva din bon , def - tva default daca nu gasesste echivalenta lui in formula sus , vtva - val tva , vval - fara tva
         * Intoarce : define din config.ini in functie de echivalenta lui ctva 
         * Returneaza un numar intre 1 si 7
         */
            string cota= def;
            if (ctva.Length > 0)
            {
                ctva = ctva.Replace("%", "").ToUpper();
            }
            else
            {
                // With no explicit rate, the rate is derived as tax / net × 100, rounded half away
                // from zero. For example, tax 9.5 on net 50 gives 19. Parsing follows the current
                // culture.
                decimal vtva_d = 0;
                decimal vval_d = 0;
                decimal rez = 0;
                try
                {
                    vtva_d = Convert.ToDecimal(vtva);
                }
                catch { }
                // A tax that is zero or unparsable means rate "0". If the net is zero or
                // unparsable, the division or parse throws and ctva stays empty.
                if (vtva_d == 0) ctva = "0";
                else
                {
                    try
                    {
                        vval_d = Convert.ToDecimal(vval);
                        rez = Math.Round((vtva_d / vval_d) * Convert.ToDecimal("100"), 0, MidpointRounding.AwayFromZero);
                        ctva = rez.ToString();

                    }
                    catch { }
                }

            }
            // Mode "0" ignores the rate entirely and always uses slot 1.
            if (DF.BFCoteTva == "0") return "1";
            if (DF.BFCoteTva == "1")
            {
                int cic=0;
                try
                {
                    // Non-integer text such as "19.5" fails Convert.ToInt32, leaves cic at 0 and
                    // becomes rate "0".
                    cic = Convert.ToInt32(ctva);
                }
                catch { }
                // In mode "1", rates 17 and 18 are folded into 19, and 7, 8 and 9 into 9. Other
                // integers keep their text.
                if (cic == 0) ctva = "0";
                else if (cic == 18 || cic == 17) ctva = "19";
                else switch (cic)
                    {
                        case 9:
                        case 8:
                        case 7:
                            ctva = "9";
                            break;
                    }

            }
            
            // The first pass compares the text as it is, with '%' removed and uppercased on both
            // sides. Lower-numbered slots win when two slots hold the same rate.
            if (DF.BFCoteTva1.ToUpper().Replace("%", "") == ctva) return "1";
            if (DF.BFCoteTva2.ToUpper().Replace("%", "") == ctva) return "2";
            if (DF.BFCoteTva3.ToUpper().Replace("%", "") == ctva) return "3";
            if (DF.BFCoteTva4.ToUpper().Replace("%", "") == ctva) return "4";
            if (DF.BFCoteTva5.ToUpper().Replace("%", "") == ctva) return "5";
            if (DF.BFCoteTva6.ToUpper().Replace("%", "") == ctva) return "6";
            if (DF.BFCoteTva7.ToUpper().Replace("%", "") == ctva) return "7";
            decimal dcic = 0;
            try
            {
                // The second pass normalizes the text through an integer, so "09" becomes "9".
                // Unparsable text becomes "0" and can then match a slot configured as 0.
                dcic = Convert.ToInt32(ctva);
            }
            catch { }
            ctva = dcic.ToString();
            if (DF.BFCoteTva1.ToUpper().Replace("%", "") == ctva) return "1";
            if (DF.BFCoteTva2.ToUpper().Replace("%", "") == ctva) return "2";
            if (DF.BFCoteTva3.ToUpper().Replace("%", "") == ctva) return "3";
            if (DF.BFCoteTva4.ToUpper().Replace("%", "") == ctva) return "4";
            if (DF.BFCoteTva5.ToUpper().Replace("%", "") == ctva) return "5";
            if (DF.BFCoteTva6.ToUpper().Replace("%", "") == ctva) return "6";
            if (DF.BFCoteTva7.ToUpper().Replace("%", "") == ctva) return "7";
            return cota;
        }
        /// <summary>
        /// Looks up the department of the product's category by product name. An empty id or no
        /// matching rows returns def.
        /// </summary>
        private string GetDepartament(string id, string def)
        {
            string cota = def;
            if (id.Length > 0)
            {
                MidBase MB = new MidBase(Conect);
                // Single quotes are doubled so that a name such as O'Neil stays inside the SQL
                // string literal.
                string cSql = "select B.Dep from produse A left join categorii_produse B on A.IdCat=B.Id where A.Nume='" + id.Replace("'","''") + "'";
                System.Collections.ArrayList AL = MB.ExecSql(cSql);
                // Rows whose value is "0" or empty are skipped, and among the rest the last row
                // wins.
                for (int i = 0; i < AL.Count; i++)
                    if (((System.Collections.ArrayList)AL[i])[0].ToString() != "0" && ((System.Collections.ArrayList)AL[i])[0].ToString() != "")
                        cota = ((System.Collections.ArrayList)AL[i])[0].ToString();
                
            }
            return cota;
        }
        /// <summary>
        /// Keeps letters and digits in any script, so accented letters pass, plus '.', space, '_',
        /// '%' and the given character c. Everything else is dropped, including '\r', ',' and ';'
        /// unless one of them is c.
        /// </summary>
        private string ScoateCaractere(string mes,char c)
        {
            
                
                string aa = "";
                for (int i = 0; i < mes.Length; i++)
                {
                    if (char.IsLetterOrDigit(mes[i]) || mes[i] == '.' || mes[i] == ' ' || mes[i] == '_' || mes[i] == '%' || mes[i] == c)
                    {
                        aa += Convert.ToString(mes[i]);
                    }
                }
                
                return aa;
            
        }
        /// <summary>
        /// Only swaps brackets and braces for parentheses; the loop then copies every character
        /// unchanged, so no character is removed.
        /// </summary>
        private string DudeScoateCaractere(string mes)
        {
            string aa = "";
            mes = mes.Replace("[", "(").Replace("]", ")").Replace("{", "(").Replace("}", ")");
            for (int i = 0; i < mes.Length; i++)
            {
                    aa += Convert.ToString(mes[i]);
                
            }

            return aa;

        }
    }
}
