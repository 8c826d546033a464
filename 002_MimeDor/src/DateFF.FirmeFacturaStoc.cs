/*
 * Deletes a company with its rows in many tables, adds a new company, copies a chosen file into a
 * File folder, and saves two groups of per-company settings into date_firma. Settings are stored
 * one row per IdVal, with the text in Valoare and the company in IdFirma. Each save first deletes
 * the IdVal keys it owns, then inserts fresh rows through one parameterized insert passed to
 * MidBase.ExecSqlTransaction. After a save, K.d.GetDate is called while GlobalClass.GlobalVar
 * briefly holds "BD". GlobalClass.GlobalVar is shared state: the delete handlers read it right
 * after their confirmation dialog closes.
 */
namespace MimeDor
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
	/// <summary>
	/// Descriere rezumată pentru DateFF.
	/// </summary>
	public partial class DateFF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Deletes the current company after a confirmation and then closes the form. Each table is
        /// cleared by its own ExecSqlFara call, and no result is checked, so later deletes still
        /// run when an earlier one returns false.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // Salveaza gets this form's DIR before Restaurare is called with "sters_firma". It is
            // disposed straight after, before the user is asked anything.
            Salveaza salveaza = new Salveaza {
                DIR = this.DIR
            };
            salveaza.Restaurare("sters_firma");
            salveaza.Dispose();
            // Clearing GlobalVar first means only a value set while the dialog below is open can
            // equal "DA". Without it, a "DA" left over from an earlier prompt would delete the
            // company without a fresh answer.
            GlobalClass.GlobalVar = "";
            new MessageBoxF(4, "Se vor sterge toate datele corespunzatoare firmei !!!\n\nDoriti stergerea firmei din baza de date ?", "Quadatix").ShowDialog();
            if (GlobalClass.GlobalVar == "DA")
            {
                // One MidBase on this.Conect is reused for every statement below. IdFirma is
                // concatenated as text, so a statement reads like "delete from facturi where
                // IdFirma=7".
                MidBase base2 = new MidBase(this.Conect);
                string cmdText = "delete from date_firma where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from chitante where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from facturi where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // facturi_prod can be cleared by IdFirma directly. Some tables further down hold
                // no IdFirma and can only be reached through their parent's Id.
                cmdText = "delete from facturi_prod where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from plaje where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from angajati where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from biletOrdin where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // The bon Ids must be read before bon itself is deleted. bon_prod rows are matched
                // by IdBon, and once the bon rows are gone their Ids can no longer be found.
                // ExecSql returns one ArrayList per row, and element 0 is the Id column.
                cmdText = "select Id from bon where IdFirma=" + this.IdFirma.ToString();
                ArrayList list = base2.ExecSql(cmdText);
                // One delete runs per bon. A company with 3 bons sends 3 bon_prod deletes and then
                // the single bon delete below. An empty list skips the loop.
                for (int i = 0; i < list.Count; i++)
                {
                    cmdText = "delete from bon_prod where IdBon=" + ((ArrayList) list[i])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                }
                cmdText = "delete from bon where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from clienti where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from client_oper where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from dispozitii where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // The company's jurnal rows are removed here. The Jurnal.Adauga call after the
                // deletes then writes a new entry under the same IdFirma, so one record of the
                // deletion remains.
                cmdText = "delete from jurnal where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // This follows the bon pattern: nir Ids are collected first so that nir_prod rows,
                // keyed by IdNir, can be removed before nir.
                cmdText = "select Id from nir where IdFirma=" + this.IdFirma.ToString();
                list = base2.ExecSql(cmdText);
                for (int j = 0; j < list.Count; j++)
                {
                    cmdText = "delete from nir_prod where IdNir=" + ((ArrayList) list[j])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                }
                cmdText = "delete from nir where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from nir_gestiune where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // Each product Id drives two deletes, from produseClient and from stoc_factura,
                // both keyed by IdProd. The produse rows themselves go only after the loop.
                cmdText = "select Id from produse where IdFirma=" + this.IdFirma.ToString();
                list = base2.ExecSql(cmdText);
                for (int k = 0; k < list.Count; k++)
                {
                    cmdText = "delete from produseClient where IdProd=" + ((ArrayList) list[k])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                    cmdText = "delete from stoc_factura where IdProd=" + ((ArrayList) list[k])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                }
                cmdText = "delete from produse where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // raport_productie_prod rows are keyed by IdRaport, so the report Ids are read and
                // their lines deleted before the reports.
                cmdText = "select Id from raport_productie where IdFirma=" + this.IdFirma.ToString();
                list = base2.ExecSql(cmdText);
                for (int m = 0; m < list.Count; m++)
                {
                    cmdText = "delete from raport_productie_prod where IdRaport=" + ((ArrayList) list[m])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                }
                cmdText = "delete from raport_productie where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from tipizat where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // This message appears before the journal entry is written and before the company
                // list is refreshed.
                new MessageBoxF(2, "Firma curenta a fost stearsa din baza de date!", "Quadatix").ShowDialog();
                Jurnal.Adauga(this.IdFirma, Utilizator.nume, "Stergere Firma", Utilizator.nume + " a sters firma din baza de date.", this.Conect);
                // UpdateFirme reloads the company list. Setting index 0 throws if the combo ends
                // up with no items, and the empty catch lets the form close anyway.
                this.UpdateFirme();
                try
                {
                    this.ComboFirme.SelectedIndex = 0;
                }
                catch
                {
                }
                // Close runs only after a confirmed delete. Any answer other than "DA" leaves the
                // form open and nothing deleted.
                base.Close();
            }
        }

        /// <summary>
        /// Runs the same confirmation and delete sequence as button7_Click, statement for
        /// statement, for a picture box. Any change to the tables or their order has to be made in
        /// both handlers to keep them alike.
        /// </summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            Salveaza salveaza = new Salveaza {
                DIR = this.DIR
            };
            salveaza.Restaurare("sters_firma");
            salveaza.Dispose();
            // As in button7_Click, GlobalVar is emptied so that only an answer given in this
            // dialog counts.
            GlobalClass.GlobalVar = "";
            new MessageBoxF(4, "Se vor sterge toate datele corespunzatoare firmei !!!\n\nDoriti stergerea firmei din baza de date ?", "Quadatix").ShowDialog();
            if (GlobalClass.GlobalVar == "DA")
            {
                MidBase base2 = new MidBase(this.Conect);
                string cmdText = "delete from date_firma where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from chitante where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from facturi where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from facturi_prod where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from plaje where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from angajati where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from biletOrdin where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // bon Ids are read before bon is deleted because bon_prod is matched by IdBon, not
                // IdFirma.
                cmdText = "select Id from bon where IdFirma=" + this.IdFirma.ToString();
                ArrayList list = base2.ExecSql(cmdText);
                for (int i = 0; i < list.Count; i++)
                {
                    cmdText = "delete from bon_prod where IdBon=" + ((ArrayList) list[i])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                }
                cmdText = "delete from bon where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from clienti where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from client_oper where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from dispozitii where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from jurnal where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "select Id from nir where IdFirma=" + this.IdFirma.ToString();
                list = base2.ExecSql(cmdText);
                for (int j = 0; j < list.Count; j++)
                {
                    cmdText = "delete from nir_prod where IdNir=" + ((ArrayList) list[j])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                }
                cmdText = "delete from nir where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from nir_gestiune where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                // Product Ids feed the produseClient and stoc_factura deletes before the produse
                // rows are removed.
                cmdText = "select Id from produse where IdFirma=" + this.IdFirma.ToString();
                list = base2.ExecSql(cmdText);
                for (int k = 0; k < list.Count; k++)
                {
                    cmdText = "delete from produseClient where IdProd=" + ((ArrayList) list[k])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                    cmdText = "delete from stoc_factura where IdProd=" + ((ArrayList) list[k])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                }
                cmdText = "delete from produse where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "select Id from raport_productie where IdFirma=" + this.IdFirma.ToString();
                list = base2.ExecSql(cmdText);
                for (int m = 0; m < list.Count; m++)
                {
                    cmdText = "delete from raport_productie_prod where IdRaport=" + ((ArrayList) list[m])[0].ToString();
                    base2.ExecSqlFara(cmdText);
                }
                cmdText = "delete from raport_productie where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                cmdText = "delete from tipizat where IdFirma=" + this.IdFirma.ToString();
                base2.ExecSqlFara(cmdText);
                new MessageBoxF(2, "Firma curenta a fost stearsa din baza de date!", "Quadatix").ShowDialog();
                // This entry is written after the jurnal rows for this IdFirma were deleted, so it
                // survives as the record of the deletion.
                Jurnal.Adauga(this.IdFirma, Utilizator.nume, "Stergere Firma", Utilizator.nume + " a sters firma din baza de date.", this.Conect);
                this.UpdateFirme();
                // Index 0 fails on an empty combo. The catch swallows that so base.Close still
                // runs.
                try
                {
                    this.ComboFirme.SelectedIndex = 0;
                }
                catch
                {
                }
                base.Close();
            }
        }

        /// <summary>
        /// Adds a company by name. It rejects an empty name and any name already stored under IdVal
        /// 1 for any company, then picks the next IdFirma and inserts the starting rows.
        /// </summary>
        private void button7_Click_1(object sender, EventArgs e)
        {
            // Only a fully empty box stops here. A name made of spaces passes this test.
            if (this.IntNumeF.Text == "")
            {
                new MessageBoxF(1, "Nu ati introdus numele firmei !!!", "ATENTIE !!!").ShowDialog();
            }
            else
            {
                string cmdText = "";
                MidBase base2 = new MidBase(this.Conect);
                // Doubling single quotes keeps a name that contains an apostrophe inside the SQL
                // string literal. The insert escapes the text the same way, so the duplicate check
                // and the stored value match.
                cmdText = "select Id from date_firma where IdVal=1 and Valoare='" + this.IntNumeF.Text.Replace("'", "''") + "'";
                ArrayList list = base2.ExecSql(cmdText);
                // Any matching row is enough, whatever company it belongs to.
                if (list.Count > 0)
                {
                    new MessageBoxF(1, "Exista aceasta firma in baza de date !!!", "ATENTIE !!!").ShowDialog();
                }
                else
                {
                    // num starts at 1 and is overwritten by max(IdFirma) when that value converts
                    // to an int. A missing or non-numeric value throws inside Convert and leaves
                    // num at 1. After num++ the new company gets max + 1: a max of 5 gives 6, and
                    // no convertible value gives 2.
                    int num = 1;
                    cmdText = "select max(IdFirma) from date_firma";
                    list = base2.ExecSql(cmdText);
                    for (int i = 0; i < list.Count; i++)
                    {
                        try
                        {
                            num = Convert.ToInt32(((ArrayList) list[i])[0].ToString());
                        }
                        catch
                        {
                        }
                    }
                    num++;
                    // The name is stored under IdVal 1, the key the duplicate check above
                    // searches.
                    cmdText = "insert into date_firma (IdVal,Valoare,IdFirma) values ('1','" + this.IntNumeF.Text.Replace("'", "''") + "','" + num.ToString() + "')";
                    bool flag = base2.ExecSqlFara(cmdText);
                    // Three more rows seed the new company: "FACTURA" under IdVal 12, "19%" under
                    // IdVal 9, and a nir_gestiune row named "Gestiune 1" with Fact 1. Their
                    // results are not read.
                    cmdText = "insert into date_firma (IdVal,Valoare,IdFirma) values ('12','FACTURA','" + num.ToString() + "')";
                    base2.ExecSqlFara(cmdText);
                    cmdText = "insert into date_firma (IdVal,Valoare,IdFirma) values ('9','19%','" + num.ToString() + "')";
                    base2.ExecSqlFara(cmdText);
                    cmdText = "insert into nir_gestiune (Nume,IdFirma,Fact) values ('Gestiune 1','" + num.ToString() + "','1')";
                    base2.ExecSqlFara(cmdText);
                    // flag comes from the name insert alone, so success is reported even if a
                    // seeding insert returned false.
                    if (flag)
                    {
                        // The journal entry is filed under company "0", not under num.
                        Jurnal.Adauga("0", Us.nume, "Introducere Firma noua", "S-a introdus firma " + this.IntNumeF.Text + ".", this.Conect);
                        new MessageBoxF(2, "S-a introdus firma in baza de date !!!", "ATENTIE !!!").ShowDialog();
                        // The box is cleared and the list refreshed only on success. On failure
                        // the typed name stays for another try.
                        this.IntNumeF.Text = "";
                        this.UpdateFirme();
                    }
                    else
                    {
                        new MessageBoxF(3, "Nu se poate introduce firma in baza de date !!!", "ATENTIE !!!").ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick any file, shows its bare name in FileT, and copies the file into a
        /// File folder under the data location. A file of the same name there is overwritten.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog dialog2 = new OpenFileDialog {
                InitialDirectory = @"c:\",
                Filter = "All|*.*"
            };
            // The dialog's result is not read; the existence check below decides instead. A cancel
            // leaves FileName empty, File.Exists returns false, and FileT keeps whatever it held.
            dialog2.ShowDialog();
            if (System.IO.File.Exists(dialog2.FileName))
            {
                this.FileT.Text = System.IO.Path.GetFileName(dialog2.FileName);
            }
            // The test is on FileT, which can still hold an earlier name after a cancel. In that
            // case File.Copy gets an empty source path and throws, and the catch below ignores it.
            if (this.FileT.Text != "")
            {
                // The base folder defaults to DIR. If conect.txt exists and has a first line, that
                // line with "date.mid" removed is used instead, so "D:\Date\date.mid" gives
                // "D:\Date\".
                string path = this.DIR;
                if (System.IO.File.Exists(this.DIR + @"\conect.txt"))
                {
                    System.IO.StreamReader input = new System.IO.StreamReader(this.DIR + @"\conect.txt");
                    string str2 = input.ReadLine();
                    if (str2 != null)
                    {
                        path = str2.Replace("date.mid", "");
                    }
                    input.Close();
                }
                try
                {
                    // The File folder is created on first use. A failure in CreateDirectory or
                    // Copy is swallowed without any message.
                    if (!System.IO.Directory.Exists(path + @"/File"))
                    {
                        System.IO.Directory.CreateDirectory(path + @"/File");
                    }
                    System.IO.File.Copy(dialog2.FileName, (path + @"/File/") + System.IO.Path.GetFileName(dialog2.FileName), true);
                }
                catch
                {
                }
            }
            // This runs whatever happened above. The file dialog can move the process's current
            // directory, and this puts it back to DIR.
            System.IO.Directory.SetCurrentDirectory(this.DIR);
        }

        /// <summary>
        /// Saves the invoice settings. It checks the digit count, collects 36 rows of Valoare,
        /// IdVal and IdFirma, deletes the stored values for those keys, and inserts the new rows
        /// with one ExecSqlTransaction call.
        /// </summary>
        private void button6_Click_1(object sender, EventArgs e)
        {
            MidBase mb = new MidBase(this.Conect) {
                BDCurenta = "BD"
            };
            string comanda = "";
            Criptare criptare = new Criptare();
            bool Ok = true;
            ArrayList Randuri = new ArrayList();
            ArrayList Rand = new ArrayList();
            // Each row in Randuri holds three strings in the order of the insert's columns
            // Valoare, IdVal and IdFirma, matching @p0, @p1 and @p2.
            comanda = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
            Rand = new ArrayList();
            // The title row is queued before any validation. If the digit count is rejected,
            // Randuri is simply dropped when the method returns.
            Rand.AddRange(new string[] { this.TitluT.Text.Replace("'", "''"), "12", this.IdFirma });
            Randuri.Add(Rand);
            // 0x3e8 is 1000 and 0x5dc is 1500. The text boxes themselves are shortened, so the
            // user sees the cut text. The cut happens before quotes are doubled, so 1000
            // characters that include two apostrophes become 1002.
            if (this.Obs1T.Text.Length > 0x3e8)
            {
                this.Obs1T.Text = this.Obs1T.Text.Substring(0, 0x3e8);
            }
            if (this.Obs2T.Text.Length > 0x3e8)
            {
                this.Obs2T.Text = this.Obs2T.Text.Substring(0, 0x3e8);
            }
            if (this.Obs3T.Text.Length > 0x5dc)
            {
                this.Obs3T.Text = this.Obs3T.Text.Substring(0, 0x5dc);
            }
            // A non-numeric digit count returns at this point, before anything is deleted or
            // inserted.
            int nrCifre = 0;
            // Convert.ToInt32 also fails on an empty box, so a blank digit count shows the same
            // error.
            try
            {
                nrCifre = Convert.ToInt32(this.NrT.Text);
            }
            catch
            {
                new MessageBoxF(1, "Nu ati introdus un numar valid la Numarul de cifre !!!", "ATENTIE !!!").ShowDialog();
                return;
            }
            // The valid range is 0 to 10 inclusive. Values outside it skip the delete and the
            // insert, so the stored settings stay.
            if ((nrCifre < 0) || (nrCifre > 10))
            {
                new MessageBoxF(1, "Nu ati introdus un numar valid la Numarul de cifre !!! Numarul de cifre poate sa fie intre 0 si 10 !!!", "ATENTIE !!!").ShowDialog();
            }
            else
            {
                Rand = new ArrayList();
                // The parsed int is stored, not the raw text, so input " 5" is saved as "5".
                Rand.AddRange(new string[] { nrCifre.ToString(), "13", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.MonNT.Text.Replace("'", "''"), "94", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.DPText.Text.Replace("'", "''"), "51", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.Obs1T.Text.Replace("'", "''"), "14", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.Obs2T.Text.Replace("'", "''"), "89", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.Obs3T.Text.Replace("'", "''"), "16", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.ComboCursFactura.Text.Replace("'", "''"), "83", this.IdFirma });
                Randuri.Add(Rand);
                // CursBNRC and CursBNRProcT go under IdVal 98 and 99, which the main delete list
                // leaves out. The separate parameterized delete further down clears those two
                // keys. CursBNRProcT is stored exactly as typed.
                Randuri.Add(new ArrayList { this.CursBNRC.Checked ? "1" : "0", "98", this.IdFirma });
                Randuri.Add(new ArrayList { this.CursBNRProcT.Text, "99", this.IdFirma });
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.ComboSalvProd.Text.Replace("'", "''"), "84", this.IdFirma });
                Randuri.Add(Rand);
                // zileScadenta stays -1 unless DS is checked and NrZileS parses as an int. DS
                // checked with "30" stores "30", while DS checked with "abc", or DS unchecked,
                // stores "-1".
                int zileScadenta = -1;
                int modPlata = 0;
                if (this.DS.CheckState == CheckState.Checked)
                {
                    try
                    {
                        zileScadenta = Convert.ToInt32(this.NrZileS.Text);
                    }
                    catch
                    {
                    }
                }
                // The checkbox tests in this method compare CheckState with Checked, so an
                // Indeterminate box counts as unchecked.
                if (this.MP.CheckState == CheckState.Checked)
                {
                    modPlata = 1;
                }
                string expeditie = "0";
                if (this.DP.CheckState == CheckState.Checked)
                {
                    expeditie = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { zileScadenta.ToString(), "17", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { modPlata.ToString(), "18", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { expeditie, "19", this.IdFirma });
                Randuri.Add(Rand);
                // optiuneCod is reused for four boxes and reset to "NU" before each one. It stores
                // "DA" or "NU" under IdVal 24, 40, 87 and 88.
                string optiuneCod = "NU";
                if (this.CodP.CheckState == CheckState.Checked)
                {
                    optiuneCod = "DA";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { optiuneCod, "24", this.IdFirma });
                Randuri.Add(Rand);
                optiuneCod = "NU";
                if (this.CodPD.CheckState == CheckState.Checked)
                {
                    optiuneCod = "DA";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { optiuneCod, "40", this.IdFirma });
                Randuri.Add(Rand);
                optiuneCod = "NU";
                if (this.AltCodP.CheckState == CheckState.Checked)
                {
                    optiuneCod = "DA";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { optiuneCod, "87", this.IdFirma });
                Randuri.Add(Rand);
                optiuneCod = "NU";
                if (this.AltCodPD.CheckState == CheckState.Checked)
                {
                    optiuneCod = "DA";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { optiuneCod, "88", this.IdFirma });
                Randuri.Add(Rand);
                // valoare is reset before every setting, so the value from the previous box cannot
                // carry over to the next row.
                string valoare = "NU";
                if (this.SdP.CheckState == CheckState.Checked)
                {
                    valoare = "DA";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "25", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "NU";
                if (this.SSCh.CheckState == CheckState.Checked)
                {
                    valoare = "DA";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "26", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "NU";
                if (this.OraC.CheckState == CheckState.Checked)
                {
                    valoare = "DA";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "27", this.IdFirma });
                Randuri.Add(Rand);
                // When PersLC is checked the raw PersL text is stored, even if it is empty.
                // Otherwise "0" is stored.
                valoare = "0";
                if (this.PersLC.CheckState == CheckState.Checked)
                {
                    valoare = this.PersL.Text;
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "29", this.IdFirma });
                Randuri.Add(Rand);
                // This flag is inverted: an unchecked ChQuadatix stores "1" and a checked one
                // stores "0".
                valoare = "0";
                if (this.ChQuadatix.CheckState == CheckState.Unchecked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "50", this.IdFirma });
                Randuri.Add(Rand);
                // The value falls back to "7" when FontObsT does not parse as a decimal in the
                // current culture. A parsed value is written back through decimal.ToString, so "8"
                // stays "8".
                valoare = "7";
                try
                {
                    valoare = Convert.ToDecimal(this.FontObsT.Text).ToString();
                }
                catch
                {
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "85", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.ComboAccize.CheckState == CheckState.Checked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "86", this.IdFirma });
                Randuri.Add(Rand);
                // Only index 1 stores "1". Index 0, any higher index and no selection (-1) all
                // store "0".
                valoare = "0";
                if (this.ComboAccizaTva.SelectedIndex == 1)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "93", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.CursC.CheckState == CheckState.Checked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "31", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.ComboPTVA.CheckState == CheckState.Checked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "36", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.ObsF.CheckState == CheckState.Checked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "32", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.ColC.CheckState == CheckState.Checked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "22", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.SF.CheckState == CheckState.Checked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "23", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.GreutateC.CheckState == CheckState.Checked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "95", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.CantitateC.CheckState == CheckState.Checked)
                {
                    valoare = "1";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "96", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                // Index 1 and 2 map to "1" and "2". No selection (-1), index 0 and any other index
                // store "0". ComboCC below uses the same mapping.
                if (this.ComboFF.SelectedIndex == 1)
                {
                    valoare = "1";
                }
                else if (this.ComboFF.SelectedIndex == 2)
                {
                    valoare = "2";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "20", this.IdFirma });
                Randuri.Add(Rand);
                valoare = "0";
                if (this.ComboCC.SelectedIndex == 1)
                {
                    valoare = "1";
                }
                else if (this.ComboCC.SelectedIndex == 2)
                {
                    valoare = "2";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "46", this.IdFirma });
                Randuri.Add(Rand);
                // Unlike the boxes above, this one defaults to "1" and only Unchecked stores "0",
                // so an Indeterminate box stores "1".
                valoare = "1";
                if (this.IndexIncarcareC.CheckState == CheckState.Unchecked)
                {
                    valoare = "0";
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "97", this.IdFirma });
                Randuri.Add(Rand);
                // The delete runs on its own, outside the transaction below, once every value has
                // been read. If it succeeds and the transaction fails, the company is left without
                // these rows until the next successful save.
                string sterge = "delete from date_firma where IdVal in (12,13,14,15,16,17,18,19,20,22,23,24,25,26,27,29,31,32,36,40,46,51,50,83,84,85,86,87,88,89,93,94,95,96,97) and IdFirma=" + this.IdFirma;
                if (!mb.ExecSqlFara(sterge))
                {
                    Ok = false;
                }
                // actualizarea automata a cursului BNR si procentul ei (98, 99)
                mb.ExecSqlTransaction(new ArrayList { new ArrayList { this.IdFirma } }, "delete from date_firma where IdVal in (98,99) and IdFirma=@p0");
                // Ok is replaced here, so the outcome of the earlier delete does not affect the
                // message shown.
                Ok = mb.ExecSqlTransaction(Randuri, comanda);
                // The try covers both the message and Jurnal.Adauga. An exception in either is
                // swallowed, and the reload below still runs.
                try
                {
                    if (!Ok)
                    {
                        new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                    }
                    else
                    {
                        // ModTabFactura is cleared only after a successful insert. A failed save
                        // leaves it set.
                        this.ModTabFactura = false;
                        Jurnal.Adauga(this.IdFirma, Utilizator.nume, "Modificare Configurare - Factura", Utilizator.nume + " a modificat datele de configurare : factura", this.Conect);
                        new MessageBoxF(2, "S-au introdus datele de configurare : factura !!!", "Mesaj !!!").ShowDialog();
                    }
                }
                catch
                {
                }
                // GlobalVar holds "BD" only around the K.d.GetDate call. The earlier value is
                // restored afterwards, so whatever it held before this save is kept.
                string globalVar = GlobalClass.GlobalVar;
                GlobalClass.GlobalVar = "BD";
                K.d.GetDate(this.Conect, this.IdFirma, this.DIR);
                GlobalClass.GlobalVar = globalVar;
            }
        }

        /// <summary>
        /// Saves the stock settings as 20 rows under IdVal 21, 100 to 108 and 110 to 119, the same
        /// 20 keys the opening delete removes. Unlike the invoice save, a failed delete stops here
        /// with an error and nothing is inserted.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            MidBase mb = new MidBase(this.Conect) {
                BDCurenta = "BD"
            };
            string comanda = "";
            Criptare criptare = new Criptare();
            bool Ok = true;
            comanda = "delete from date_firma where IdVal in (21,100,101,102,103,104,105,106,107,108,110,111,112,113,114,115,116,117,118,119) and IdFirma=" + this.IdFirma;
            // UpdateDate is set before the delete runs, so it is true even when the save fails.
            this.UpdateDate = true;
            if (!mb.ExecSqlFara(comanda))
            {
                Ok = false;
                new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
            }
            else
            {
                comanda = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
                string scadeStoc = "NU";
                if (this.FS.CheckState == CheckState.Checked)
                {
                    scadeStoc = "DA";
                }
                ArrayList Randuri = new ArrayList();
                ArrayList Rand = new ArrayList();
                Rand.AddRange(new string[] { scadeStoc, "21", this.IdFirma });
                Randuri.Add(Rand);
                // For each combo the selected index is stored as text. No selection (-1) stores
                // "0", the same as the first item.
                int selectedIndex = this.ComboST0.SelectedIndex;
                string valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "100", this.IdFirma });
                Randuri.Add(Rand);
                // ComboPret swaps two indexes: index 1 stores "2" and index 2 stores "1". Any
                // other index is stored as itself, so 0 gives "0" and 3 gives "3".
                selectedIndex = this.ComboPret.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                    if (selectedIndex == 1)
                    {
                        valoare = "2";
                    }
                    if (selectedIndex == 2)
                    {
                        valoare = "1";
                    }
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "101", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboNIR.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "102", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboNIRV.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "103", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboSer.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "104", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboPrintS.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "105", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboNirNr.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "106", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboFacturare.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "107", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboBonFiscal.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                // Rows need not follow IdVal order, because each one carries its own key. Here 110
                // is queued before 108.
                Rand.AddRange(new string[] { valoare, "110", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboAviz.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "108", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboGes.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "111", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboNeg.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "112", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboNirPrint.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "113", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboEx.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "114", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboLot.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "115", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                // These three combos store their text rather than an index. Single quotes are
                // removed entirely, not doubled as in the invoice save.
                Rand.AddRange(new string[] { this.ComboAct.Text.Replace("'", ""), "116", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.ComboNirSub.Text.Replace("'", ""), "117", this.IdFirma });
                Randuri.Add(Rand);
                Rand = new ArrayList();
                Rand.AddRange(new string[] { this.ComboPret23.Text.Replace("'", ""), "119", this.IdFirma });
                Randuri.Add(Rand);
                selectedIndex = this.ComboRetetar.SelectedIndex;
                valoare = "0";
                if (selectedIndex != -1)
                {
                    valoare = selectedIndex.ToString();
                }
                Rand = new ArrayList();
                Rand.AddRange(new string[] { valoare, "118", this.IdFirma });
                Randuri.Add(Rand);
                // All 20 inserts go in one call. Only its boolean result decides the message and
                // whether ModTabStoc is cleared.
                Ok = mb.ExecSqlTransaction(Randuri, comanda);
                try
                {
                    if (!Ok)
                    {
                        new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                    }
                    else
                    {
                        this.ModTabStoc = false;
                        Jurnal.Adauga(this.IdFirma, Utilizator.nume, "Modificare Configurare - Stoc", Utilizator.nume + " a modificat datele de configurare : stoc", this.Conect);
                        new MessageBoxF(2, "S-au introdus datele de configurare : stoc !!!", "Mesaj !!!").ShowDialog();
                    }
                }
                catch
                {
                }
                // As in the invoice save, GlobalVar holds "BD" only for the K.d.GetDate call and
                // is then restored.
                string globalVar = GlobalClass.GlobalVar;
                GlobalClass.GlobalVar = "BD";
                K.d.GetDate(this.Conect, this.IdFirma, this.DIR);
                GlobalClass.GlobalVar = globalVar;
            }
        }


        private void tabPage3_Click(object sender, EventArgs e)
        {
        }

        private void button9_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each change handler from here to the end only sets ModTabDate. TextChanged also fires
        /// when code assigns Text, so loading stored values into these boxes sets the flag too.
        /// Nothing in this file clears ModTabDate.
        /// </summary>
        private void NumeFT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void NrRegT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void CodFiscalT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void SediuT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void JudetT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void CapT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        /// <summary>
        /// SelectedIndexChanged fires for any change of selection, including one made by code.
        /// </summary>
        private void ComboTVA_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        /// <summary>
        /// FileT also changes when button2_Click_1 shows a picked file name, so choosing a file
        /// sets ModTabDate as well.
        /// </summary>
        private void FileT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void ContT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void BancaT_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void ContT1_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void BancaT1_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void ContT2_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void BancaT2_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void ContT3_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        private void BancaT3_TextChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }

        /// <summary>
        /// This handler is on CheckedChanged, so toggling the box in either direction sets the
        /// flag.
        /// </summary>
        private void ComboF_CheckedChanged(object sender, EventArgs e)
        {
            this.ModTabDate = true;
        }
    }
}
