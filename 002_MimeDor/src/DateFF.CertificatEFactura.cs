/*
 * Handles the configuration form's maintenance and electronic-invoicing settings: wiping all
 * documents after backing up the database file, picking or removing a signing certificate, saving
 * invoicing options, and starting, checking or revoking portal authorization. Settings live as
 * rows in date_firma keyed by IdVal and IdFirma, and each save first deletes the affected IdVal
 * rows and then inserts fresh ones through one parameterized statement run as a transaction. After
 * a save, GlobalClass.GlobalVar is set to "BD" around K.d.GetDate so the shared company data
 * reloads, and its previous value is then restored. Confirmation dialogs report back through
 * GlobalClass.GlobalVar, so it is cleared before each ShowDialog and read afterwards.
 */
namespace MimeDor {
    using System;
    using System.Collections;
    using System.IO;
    using System.Management;
    using System.Net;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Windows.Forms;

    public partial class DateFF : Form {

        /// <summary>
        /// Puts the chosen folder path into DirAltT; cancelling the dialog leaves the text
        /// unchanged.
        /// </summary>
        private void button27_Click(object sender, EventArgs e) {
            FolderBrowserDialog openFileDialog1 = new FolderBrowserDialog();
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                DirAltT.Text = openFileDialog1.SelectedPath;
            }
        }

        private void button28_Click(object sender, EventArgs e) {                       // Stergere documente
            MessageBoxF f = new MessageBoxF("ATENTIE !!!", "Se vor sterge toate documentele din program. \n\nDoriti stergerea documentelor ??", 4, "Daca apasati pe 'DA' se vor sterge toate documentele (facturi, bonuri, niruri, etc.) si vor ramane doar configurarile si nomenclatoarele!\nDaca apasati pe 'NU' se va iesi din fereastra fara a sterge nimic.");
            // Cleared first so that a "DA" left behind by an earlier dialog cannot count as
            // confirmation here.
            GlobalClass.GlobalVar = "";
            f.ShowDialog();
            if (GlobalClass.GlobalVar == "DA") {
                string dd = DIR + "/date.mid";
                if (File.Exists(DIR + "\\conect.txt")) {
                    System.IO.StreamReader fd = new System.IO.StreamReader(DIR + "\\conect.txt");
                    string aasa = fd.ReadLine();
                    if (aasa != null) {
                        dd = aasa;
                    }
                }

                // make copy
                try {
                    // The timestamp format sorts by time, and "del" is appended to mark the copy
                    // as taken before a document wipe.
                    string aa = DateTime.Now.ToString("yyyy_MM_dd__HH_mm_ss");
                    string aDIR = DIR + "/Backup";
                    if (!Directory.Exists(aDIR))
                        Directory.CreateDirectory(aDIR);
                    // The first copy goes to DIR/Backup; the second goes to a Backup folder
                    // derived by stripping "date.mid" from the database path, so it sits beside
                    // the database only when the file has that name.
                    File.Copy(dd, aDIR + "/" + aa + "del");
                    string cadir = dd.Replace("date.mid", "") + "/Backup";
                    if (!Directory.Exists(cadir))
                        Directory.CreateDirectory(cadir);
                    File.Copy(dd, cadir + "/" + aa + "del");
                } catch {
                }
                // Each table is emptied by a separate ExecSql call on the same connection; the
                // returned list overwrites a each time and is never inspected, so a failure in one
                // statement does not stop the later ones.
                MidBase jj = new MidBase(Conect);
                string sql_caut = "";
                ArrayList a = new ArrayList();
                sql_caut = "delete from alte_op";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from bon";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from bon_prod";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from chitante";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from client_oper";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from devize";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from devize_prod";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from dispozitii";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from facturi_prod";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from facturi";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from facturi_inc_imp";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from facturi_furnizori";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from incasari_plati";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from jurnal";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from nir";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from nir_prod";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from nir_op";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from oferte";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from oferte_prod";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from raport_productie";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from raport_productie_prod";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from pv_modificare_pret";
                a = jj.ExecSql(sql_caut);
                sql_caut = "delete from pv_modificare_pret_prod";
                // The last table of the group goes through ExecSqlFara, and its result is ignored
                // as well.
                jj.ExecSqlFara(sql_caut);

                // The journal entry and the success message follow all the deletes, whatever their
                // individual outcome.
                Jurnal.Adauga(IdFirma, Utilizator.nume, "Stergere documente", Utilizator.nume + " a sters toate documentele din program.", Conect);

                new MessageBoxF(2, "S-au sters toate docuemntele din program !!!", "Mesaj !!!").ShowDialog();

                // These two tables are cleared only after the user dismisses the success message.
                sql_caut = "delete from optimizare_stoc";
                jj.ExecSqlFara(sql_caut);
                sql_caut = "delete from optimizare_stoc_prod";
                jj.ExecSqlFara(sql_caut);
            }
        }

        private void ComboRetetar_SelectedIndexChanged(object sender, EventArgs e) {
          
        }

        /// <summary>
        /// Opens the current user's certificate store and lets the user pick one certificate;
        /// cancelling returns an empty collection, which takes the else branch below.
        /// </summary>
        private void button29_Click(object sender, EventArgs e) {
            // salved date despre certificat
            X509Certificate2 cert = null;
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection col = X509Certificate2UI.SelectFromCollection(store.Certificates, null, null, X509SelectionFlag.SingleSelection);

            if (col.Count > 0) {
                cert = col[0];
                // The certificate is exported in DER form and Base64-encoded with line breaks, and
                // that text is stored under IdVal 899.
                string certstr = System.Convert.ToBase64String(cert.Export(X509ContentType.Cert), Base64FormattingOptions.InsertLineBreaks);
                string certvalo = "";
                try {
                    // The first line is the issuer's simple name (forIssuer true) and the second
                    // is the subject's; if either lookup throws, the stored value falls back to
                    // "DA", and either way it goes under IdVal 898.
                    certvalo = cert.GetNameInfo(X509NameType.SimpleName, true) + "\n" + cert.GetNameInfo(X509NameType.SimpleName, false);
                } catch {
                    certvalo = "DA";
                }
                MidBase jj = new MidBase(Conect);
                jj.BDCurenta = "BD";
                string sql_caut = "";
                Criptare s = new Criptare();
                bool ok = true;

                // The old pair is deleted first so that picking again replaces the rows instead of
                // duplicating them; if the delete fails, nothing is inserted.
                sql_caut = "delete from date_firma where IdVal in (898,899) and IdFirma=" + IdFirma;
                bool yy = jj.ExecSqlFara(sql_caut);
                if (yy != true) {
                    new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                } else {
                    // Each inner ArrayList binds @p0, @p1 and @p2 in order, so every row must list
                    // Valoare, IdVal and IdFirma in that sequence.
                    sql_caut = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
                    ArrayList a = new ArrayList();
                    ArrayList b = new ArrayList();
                    b.AddRange(new string[] { certstr, "899", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { certvalo, "898", IdFirma});
                    a.Add(b);    
                    if (certvalo.Length > 0) {
                        // The label is updated before the transaction runs, so it shows the new
                        // name even if the insert later fails.
                        label87.Text = certvalo;
                    }
                    ok = jj.ExecSqlTransaction(a, sql_caut);
                    // The try keeps a failure in the journal or the dialogs from skipping the data
                    // reload below.
                    try {
                        if (ok != true) new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                        else {
                             Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - eFactura", Utilizator.nume + " a modificat datele de configurare : eFactura", Conect);
                            new MessageBoxF(2, "S-au introdus datele de configurare : Selectie certificat !!!", "Mesaj !!!").ShowDialog();
                        }
                    } catch {
                    }
                    // The caller's GlobalVar is saved and restored around the reload, which needs
                    // it set to "BD".
                    string c2 = GlobalClass.GlobalVar;
                    GlobalClass.GlobalVar = "BD";
                    K.d.GetDate(Conect, IdFirma, DIR);
                    GlobalClass.GlobalVar = c2;                   
                }
            } else {
                new MessageBoxF(2, "Nu ati selectat nici un certificat (semnatura digitala)!", "Selectie certificat!").ShowDialog();
            }
        }

        /// <summary>
        /// Removes both certificate rows; on success it clears the name label and hides this
        /// button, while the select button stays visible.
        /// </summary>
        private void button30_Click(object sender, EventArgs e) {
            MidBase jj = new MidBase(Conect);
            jj.BDCurenta = "BD";
            string sql_caut = "";
            Criptare s = new Criptare();

            sql_caut = "delete from date_firma where IdVal in (898,899) and IdFirma=" + IdFirma;
            bool yy = jj.ExecSqlFara(sql_caut);
            if (yy != true) {
                new MessageBoxF(3, "Nu s-a sters corect certificatul !!!", "EROARE !!!").ShowDialog();
            } else {
                new MessageBoxF(1, "S-a sters certificatul !!!", "Mesaj !!!").ShowDialog();
                label87.Text = "";
                button30.Hide();
            }
        }

        /// <summary>
        /// Saves the invoicing options: the 19 IdVal values deleted here are exactly the 19 rows
        /// inserted below, so the delete-then-insert pair rewrites the whole set in one pass.
        /// </summary>
        private void button31_Click(object sender, EventArgs e) {
                MidBase jj = new MidBase(Conect);
                jj.BDCurenta = "BD";
                string sql_caut = "";
                Criptare s = new Criptare();
                bool ok = true;
                sql_caut = "delete from date_firma where IdVal in (866,871,872,873,874,875,876,881,882,883,884,885,886,893,894,895,896,897,912) and IdFirma=" + IdFirma;
                bool yy = jj.ExecSqlFara(sql_caut);
                if (yy != true) {
                    new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                } else {
                    sql_caut = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
                    int acc = 0;
                    // The checkbox is stored as "1" when checked and "0" otherwise.
                    if (ComboTest.Checked) acc = 1;
                    ArrayList a = new ArrayList();
                    ArrayList b = new ArrayList();
                    b.AddRange(new string[] { acc.ToString(), "897", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { CObs1T.Text, "893", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { CObs2T.Text, "894", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { CObs3T.Text, "895", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { CObs4T.Text, "896", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { ComboObs1.Text, "881", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { ComboObs2.Text, "882", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { ComboObs3.Text, "883", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { ComboObs4.Text, "884", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { ComboCodEAN.Text, "885", IdFirma});
                    a.Add(b);
                    b = new ArrayList();
                    b.AddRange(new string[] { ComboCodProdus.Text, "886", IdFirma});
                    a.Add(b);
                    // Each list's text is reduced to a short code when it contains a quoted
                    // marker, tested in the order STI, TSP, ZZZ with the first match winning; for
                    // example, text containing 'TSP' is stored as TSP, and text with no marker is
                    // stored unchanged.
                    string sst = "";
                    sst = ListaObs11.Text;
                    // The same three-way reduction repeats for each of the six lists, each under
                    // its own IdVal from 871 to 876.
                    if (sst.IndexOf("'STI'") >= 0) sst = "STI";
                    else
                    if (sst.IndexOf("'TSP'") >= 0) sst = "TSP";
                    else
                    if (sst.IndexOf("'ZZZ'") >= 0) sst = "ZZZ";
                    b = new ArrayList();
                    b.AddRange(new string[] { sst, "871", IdFirma});
                    a.Add(b);
                    sst = ListaObs22.Text;
                    if (sst.IndexOf("'STI'") >= 0) sst = "STI";
                    else
                    if (sst.IndexOf("'TSP'") >= 0) sst = "TSP";
                    else
                    if (sst.IndexOf("'ZZZ'") >= 0) sst = "ZZZ";
                    b = new ArrayList();
                    b.AddRange(new string[] { sst, "872", IdFirma});
                    a.Add(b);
                    sst = ListaObs33.Text;
                    if (sst.IndexOf("'STI'") >= 0) sst = "STI";
                    else
                    if (sst.IndexOf("'TSP'") >= 0) sst = "TSP";
                    else
                    if (sst.IndexOf("'ZZZ'") >= 0) sst = "ZZZ";
                    b = new ArrayList();
                    b.AddRange(new string[] { sst, "873", IdFirma});
                    a.Add(b);
                    sst = ListaObs44.Text;
                    if (sst.IndexOf("'STI'") >= 0) sst = "STI";
                    else
                    if (sst.IndexOf("'TSP'") >= 0) sst = "TSP";
                    else
                    if (sst.IndexOf("'ZZZ'") >= 0) sst = "ZZZ";
                    b = new ArrayList();
                    b.AddRange(new string[] { sst, "874", IdFirma});
                    a.Add(b);
                    sst = ListaCodEANN.Text;
                    if (sst.IndexOf("'STI'") >= 0) sst = "STI";
                    else
                    if (sst.IndexOf("'TSP'") >= 0) sst = "TSP";
                    else
                    if (sst.IndexOf("'ZZZ'") >= 0) sst = "ZZZ";
                    b = new ArrayList();
                    b.AddRange(new string[] { sst, "875", IdFirma});
                    a.Add(b);
                    sst = ListaCodProduss.Text;
                    if (sst.IndexOf("'STI'") >= 0) sst = "STI";
                    else
                    if (sst.IndexOf("'TSP'") >= 0) sst = "TSP";
                    else
                    if (sst.IndexOf("'ZZZ'") >= 0) sst = "ZZZ";
                    b = new ArrayList();
                    b.AddRange(new string[] { sst, "876", IdFirma});
                    a.Add(b);
                    string ccSemn = "0";
                    if (CheckApiSemnatura.CheckState == CheckState.Checked) ccSemn = "1";
                    b = new ArrayList();
                    b.AddRange(new string[] { ccSemn , "866", IdFirma});
                    a.Add(b);
                    // An empty box stores "0"; numeric text is normalized through an int parse, so
                    // "007" becomes "7", and text that is non-numeric or too large for Int32
                    // leaves "0".
                    string nrminEfact = "0";
                    if (NrMinEFacturaT.Text.Length > 0) {
                        try {
                            nrminEfact = Convert.ToInt32(NrMinEFacturaT.Text).ToString();
                        } catch {
                        }
                    }
                    b = new ArrayList();
                    b.AddRange(new string[] { nrminEfact, "912", IdFirma});
                    a.Add(b);                
                    // All 19 rows are inserted through one call with the shared insert statement,
                    // and its result decides between the error and success messages.
                    ok = jj.ExecSqlTransaction(a, sql_caut);
                    try {
                        if (ok != true) new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                        else {
                            Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - eFactura", Utilizator.nume + " a modificat datele de configurare : eFactura", Conect);
                            new MessageBoxF(2, "S-au introdus datele de configurare : eFactura !!!", "Mesaj !!!").ShowDialog();
                        }
                    } catch {
                    }
                    string c2 = GlobalClass.GlobalVar;
                    GlobalClass.GlobalVar = "BD";
                    K.d.GetDate(Conect, IdFirma, DIR);
                    GlobalClass.GlobalVar = c2;                    
                }
        }

        /// <summary>
        /// A click re-enables the observation text box.
        /// </summary>
        private void CObs1T_MouseClick(object sender, MouseEventArgs e) {
            CObs1T.Enabled = true;
        }

        /// <summary>
        /// All six combo boxes route their selection changes to the same AfiseazaListe refresh.
        /// </summary>
        private void ComboObs1_SelectedIndexChanged(object sender, EventArgs e) {
            AfiseazaListe();
        }

        private void ComboObs2_SelectedIndexChanged(object sender, EventArgs e) {
            AfiseazaListe();
        }

        private void ComboObs3_SelectedIndexChanged(object sender, EventArgs e) {
            AfiseazaListe();
        }

        private void ComboObs4_SelectedIndexChanged(object sender, EventArgs e) {
            AfiseazaListe();
        }

        private void ComboCodEAN_SelectedIndexChanged(object sender, EventArgs e) {
            AfiseazaListe();
        }

        private void ComboCodProdus_SelectedIndexChanged(object sender, EventArgs e) {
            AfiseazaListe();
        }

        /// <summary>
        /// The fiscal code is taken from K.d.Cod by upper-casing it and removing every R, O and
        /// space anywhere in it, so "RO 123" becomes "123".
        /// </summary>
        private void button33_Click(object sender, EventArgs e) {

            string cui = K.d.Cod.ToUpper().Replace("R", "").Replace("O", "").Replace(" ", "");
            // A new hash is generated for that code and is passed to the dialog both inside the
            // link and as NewHash.
            string hash = new Criptare().eFacturaGetNewHash(cui);
            // The company name is URL-encoded before being appended, so spaces and special
            // characters survive in the query string.
            string link = ("https://api.invoice-portal.example/web/authorize_anaf.php?hash=" + hash + "&cui=" + cui + "&firma=" + WebUtility.UrlEncode(K.d.NumeFirma.ToUpper()));
            AutorizareSPV f = new AutorizareSPV();
            f.Link_string = link;
            f.Conect = Conect;    
            f.IdFirma = IdFirma;
            f.NewHash = hash;
            f.ShowDialog();
            // The attempt is journaled after the dialog closes, whether or not authorization
            // succeeded, and K.menuItem5_Click then runs with null arguments.
            Jurnal.Adauga(IdFirma, Utilizator.nume, "Autorizare Aplicatie - eFactura", Utilizator.nume + " a incercat autorizarea aplicatiei pt. eFactura", Conect);
            K.menuItem5_Click(null, null);
        }

        private void button36_Click(object sender, EventArgs e) {

        }

        private void button32_Click(object sender, EventArgs e) {

        }

        private void button34_Click(object sender, EventArgs e) {
            // Runs the same authorization flow as button33.
            button33_Click(null, null);
        }

        /// <summary>
        /// Deletes the four authorization rows; on success the buttons return to the unauthorized
        /// layout, showing only the authorize button and clearing label92.
        /// </summary>
        private void button37_Click(object sender, EventArgs e) {
            MidBase jj = new MidBase(Conect);
            jj.BDCurenta = "BD";
            string sql_caut = "";
            sql_caut = "delete from date_firma where IdVal in (870,869,868,867) and IdFirma=" + IdFirma;
            bool yy = jj.ExecSqlFara(sql_caut);
            if (yy != true) {
                new MessageBoxF(3, "Nu s-au sters datele corect !!!", "EROARE !!!").ShowDialog();
            } else {
                new MessageBoxF(2, "S-au sters datele de autorizare : eFactura !!!", "Mesaj !!!").ShowDialog();
                Jurnal.Adauga(IdFirma, Utilizator.nume, "Stergere Autorizare Aplicatie - eFactura", Utilizator.nume + " a sters autorizarea aplicatiei pt. eFactura", Conect);
                button33.Show();
                button37.Hide();
                button35.Hide();
                button36.Hide();
                label92.Text = "";
            }
        }

        /// <summary>
        /// Checking the box shows both certificate buttons; unchecking it does not hide them again.
        /// </summary>
        private void CheckApiSemnatura_CheckedChanged(object sender, EventArgs e) {
            if (CheckApiSemnatura.Checked) {
                button29.Show();
                button30.Show();
            }
        }

        /// <summary>
        /// Opens the unit-of-measure window with the shared company data and the current user
        /// object.
        /// </summary>
        private void button38_Click(object sender, EventArgs e) {
            eFactura_um f = new eFactura_um();
            f.DF = K.d;
            f.uu = Us;
            f.ShowDialog();
        }

        private void textBox1_TextChanged(object sender, EventArgs e) {

        }

        private void label97_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Looks up the token stored for the saved hash and shows it together with the stored
        /// validity value.
        /// </summary>
        private void button35_Click(object sender, EventArgs e) {
            eFactura g = new eFactura(Conect, K.d);
            string au = g.GetTokenDupaHash(K.d.eFacturaHash);
            new MessageBoxF(2, "Autorizare: " + au.ToString() + "\nValabilitate: " + K.d.eFacturaValabilitate.ToString()).ShowDialog();
           
        }

        /// <summary>
        /// When the form is an MDI child and any tab's modified flag is set, closing first asks
        /// whether to save, and a "DA" answer runs the save handler of each modified tab in turn.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (this.MdiParent != null && ((ModTabDate || ModTabFactura || ModTabStoc || ModTabPrg || ModTabEm || ModTabDeviz || ModTabSMS || ModTabAP) || ModTabOF)) {
                    MessageBoxF f = new MessageBoxF("Salvare Date", "Ati modifcat datele de configurare\n si nu le-ati salvat !!!\n\nDoriti salvarea acestor date ???", 4, "Daca apasati pe 'DA' se vor salva datele modificate de dvs.\nDaca apasati pe 'NU' se va iesi din fereastra fara a salva");
                    GlobalClass.GlobalVar = "";
                    f.ShowDialog();
                    if (GlobalClass.GlobalVar == "DA") {
                        if (ModTabDate) pictureBox3_Click(null, null);
                        if (ModTabFactura) button6_Click_1(null, null);
                        if (ModTabStoc) button5_Click_1(null, null);
                        if (ModTabPrg) button11_Click_1(null, null);
                        if (ModTabEm) button17_Click(null, null);
                        if (ModTabDeviz) button18_Click(null, null);
                        if (ModTabSMS) button20_Click(null, null);
                        if (ModTabAP) button23_Click(null, null);
                        if (ModTabOF) button23_Click_1(null, null);
                    }
                }
                // Component disposal sits inside the same try, while base.Dispose runs after it,
                // so the base cleanup happens even if a save handler throws.
                if (disposing && (components != null)) {
                    components.Dispose();
                }
            } catch {

            }
            base.Dispose(disposing);
        }
    }
}
