/*
 * This is the load and save logic of a company configuration form. On load it sets tooltips, fills
 * the combo boxes with fixed choices and with the currency names from the valute table, and writes
 * placeholder help text. It then calls the helper methods that read the stored settings, and
 * clears every ModTab flag. VerificaBaza tests that a database file accepts an insert and a
 * delete, and on success records the file's path in conect.txt. pictureBox3_Click rewrites the
 * company's date_firma rows as one batch. It also uses the folder named in conect.txt to rewrite
 * firma.mid when the company details change.
 */
using System;
using System.Management;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using RKLib.ExportData;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace MimeDor
{
	public partial class DateFF : System.Windows.Forms.Form
	{
        private void DateFF_Load(object sender, EventArgs e)
        {
            // Every tooltip call is inside a try with an empty catch, so a failure on any control
            // is swallowed and loading continues with UpdateImg.
            try
            {
                ToolTip1.SetToolTip(this.button12, "Se inchide fereastra curenta \nsi se revine la meniul principal");
                ToolTip1.SetToolTip(this.button1, "Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
                ToolTip1.SetToolTip(this.button2, "Se selecteaza o imagine *.jpg pentru sigla firmei ce va aparea pe facturi");
                ToolTip1.SetToolTip(this.pictureBox3, "Se salveaza datele introduse (Date Firma)");
                ToolTip1.SetToolTip(this.ComboF, "Se bifeaza in cazul in care doriti sa apara pe factura\ntoate conturile introduse");
                ToolTip1.SetToolTip(this.label21, "Se introduce titlul ce va aparea in Factura\n(se poate introduce 'Factura' sau 'Factura fiscala')");
                ToolTip1.SetToolTip(this.TitluT, "Se introduce titlul ce va aparea in Factura\n(se poate introduce 'Factura' sau 'Factura fiscala')");
                ToolTip1.SetToolTip(this.label18, "Se introduce numarul de cifre pentru numarul facturii\n(de exemplu daca se introduce 4 atunci numarul va aparea 0001");
                ToolTip1.SetToolTip(this.NrT, "Se introduce numarul de cifre pentru numarul facturii\n(de exemplu daca se introduce 4 atunci numarul va aparea 0001");
                ToolTip1.SetToolTip(this.Obs1T, "Acest text va aparea pe facturi dupa datele furnizorului\n(dupa datele dvs.)\n\nPuteti introduce informatii de contact : www, fax, email etc.");
                ToolTip1.SetToolTip(this.Obs3T, "Acest text va aparea pe facturi sub ultimul produs din factura\n(deasupra liniei de total)\n\nPuteti introduce orice fel de observatii despre penalitati, livrare, valabilitate, garantie etc.");
                ToolTip1.SetToolTip(this.Obs2T, "Acest text va aparea pe facturi dupa datele clientului\n(sub datele clientului in partea dreapta a facturii");
                ToolTip1.SetToolTip(this.ComboFF, "Selectati 'Tipizat' doar daca in imprimanta introduceti un tipizat\nsi programul va tipari doar informatiile configurate\n\nSelectati 'A4 blanco' daca in imprimanta introduceti o foaie A4 goala");
                ToolTip1.SetToolTip(this.ComboCC, "Selectati 'Tipizat' doar daca in imprimanta introduceti un tipizat\nsi programul va tipari doar informatiile configurate\n\nSelectati 'A4 blanco' daca in imprimanta introduceti o foaie A4 goala");
                ToolTip1.SetToolTip(this.SF, "Bifati doar daca doriti ca facturile sa fie salvate in PDF\ncu semnatura electronica de la DigiSign");
                ToolTip1.SetToolTip(this.button13, "Se pot configura imagini pe factura\nde ex. : fundal pentru tabel si poza cu semnatura si stampila");
                ToolTip1.SetToolTip(this.button14, "Se poate configura ca pe factura sa fie printat un cod de bare");
                ToolTip1.SetToolTip(this.button19, "Se configureaza plicurile care se printeaza din Registru/Facturi\n(plicuri cu adresa dvs. si adresa clientului)");
                ToolTip1.SetToolTip(this.button6, "Se salveaza datele introduse (Factura)");
                ToolTip1.SetToolTip(this.FS, "Se bifeaza daca se lucreaza cu STOCURILE\nsi daca doriti sa se scada din stoc produsele introduse in facturi");
                ToolTip1.SetToolTip(this.ComboGes, "Se selecteaza tipul de calcul al stocului (FIFO sau CPM)");
                ToolTip1.SetToolTip(this.ComboST0, "Selectati DA daca doriti ca in raportul de stoc sa apara toate produsele din Nomenclator Produse\nchiar daca ele au sau nu stoc");
                ToolTip1.SetToolTip(this.ComboPret, "Selectati de unde doriti sa va afiseze pretul de vanzare in factura :\n-puteti alege optiunea de pret de lista din Nomenclator Produse\n-sau puteti alege optiunea de NIR (pretul de vanzare introdus in fiecare NIR)");
                ToolTip1.SetToolTip(this.button5, "Se salveaza datele introduse (Stoc)");
                ToolTip1.SetToolTip(this.button9, "Se sterg stocurile din program\nse aduc stocurile la valoarea 0");
                ToolTip1.SetToolTip(this.button10, "Daca se doreste lucrul cu programul in retea\nse alege baza de date de pe server (fisierul date.mid)\n(de pe calculatorul principal unde se afla datele)");
                ToolTip1.SetToolTip(this.button8, "Se poate configura o casa de marcat la care\nsa se printeze bonurile fiscale introduse in program");
                ToolTip1.SetToolTip(this.button11, "Se salveaza datele introduse (Functionalitate Program)");
                ToolTip1.SetToolTip(this.button17, "Se salveaza datele introduse (Email)");
                ToolTip1.SetToolTip(this.button20, "Se salveaza datele introduse (SMS)");
                ToolTip1.SetToolTip(this.button18, "Se salveaza datele introduse (Devize)");
                ToolTip1.SetToolTip(this.button24, "Se salveaza datele introduse (Avize - Proforme)");
                ToolTip1.SetToolTip(this.button23, "Se salveaza datele introduse (Oferte)");
            }
            catch { }
            UpdateImg();

            // The same five strings fill all six combos, so each of them offers identical choices
            // in identical order.
            string[] V = new string[] { "CommodityClassification","BuyersItemIdentification", "SellersItemIdentification", "StandardItemIdentification", "Desciption" };
            ComboObs1.Items.AddRange(V);
            ComboObs2.Items.AddRange(V);
            ComboObs3.Items.AddRange(V);
            ComboObs4.Items.AddRange(V);
            ComboCodEAN.Items.AddRange(V);
            ComboCodProdus.Items.AddRange(V);
            // These three entries fill all six lists in the same order, so index 0 is the first
            // entry in every list.
            string[] W = new string[] { "CPV (B2G) 'STI'", "NC (B2B) 'TSP'", "Constructii noi 'ZZZ'"};
            ListaObs11.Items.AddRange(W);
            ListaObs22.Items.AddRange(W);
            ListaObs33.Items.AddRange(W);
            ListaObs44.Items.AddRange(W);
            ListaCodEANN.Items.AddRange(W);
            ListaCodProduss.Items.AddRange(W);

            // The fixed entries of ComboCursFactura are added before the currency loop, so they
            // stay at indexes 0 and 1 and the currencies follow from index 2.
            ComboAccizaTva.Items.Add("Cu TVA"); ComboAccizaTva.Items.Add("Fara TVA");
            ComboCursFactura.Items.Add("Doar cand este cazul"); ComboCursFactura.Items.Add("Deloc");
            ComboPFT.Items.Add("2"); ComboPFT.Items.Add("4");
            ComboNirSub.Items.Add("Nimic");ComboNirSub.Items.Add("Categorii Produse");

            // Each element of the ExecSql result is itself an ArrayList holding one row. Column 0
            // is Valuta, and the ORDER BY clause puts the currency names in sorted order after the
            // two fixed options.
            MidBase I = new MidBase(Conect);
            string q1 = "select Valuta from valute order by Valuta";
            ArrayList a1 = I.ExecSql(q1);
            for (int i = 0; i < a1.Count; i++)
            {
                ComboCursFactura.Items.Add(((ArrayList)a1[i])[0].ToString());
            }

            // The text is built by appending to ExL.Text one line at a time. Each line begins with
            // two newlines, so the placeholder descriptions appear spaced apart and below a blank
            // top.
            ExL.Text = "\n\n<#NumeFirma#>      - pentru numele firmei";
            ExL.Text += "\n\n<#DataScadenta#>   - pentru data scadenta a facturii";
            ExL.Text += "\n\n<#SerieFactura#>   - pentru seria facturii";
            ExL.Text += "\n\n<#NumarFactura#>   - pentru numarul facturii";
            ExL.Text += "\n\n<#DataFactura#>    - pentru data facturii";
            ExL.Text += "\n\n<#SumaFactura#>   - pentru suma de plata a facturii";

            // The SMS help label gets the same six placeholders, in the same order, as the email
            // label above.
            EXSMS.Text = "\n\n<#NumeFirma#>      - pentru numele firmei";
            EXSMS.Text += "\n\n<#DataScadenta#>   - pentru data scadenta a facturii";
            EXSMS.Text += "\n\n<#SerieFactura#>   - pentru seria facturii";
            EXSMS.Text += "\n\n<#NumarFactura#>   - pentru numarul facturii";
            EXSMS.Text += "\n\n<#DataFactura#>    - pentru data facturii";
            EXSMS.Text += "\n\n<#SumaFactura#>   - pentru suma de plata a facturii";

            // The split-VAT checkbox is hidden here, but pictureBox3_Click still reads its state
            // and saves it as "1" or "0" under IdVal 408.
            CheckCTvaSplit.Hide();

            ComboGes.Items.Add("FIFO - primul intrat este primul iesit");
            ComboGes.Items.Add("CPM  - cost mediu ponderat");
            ComboFF.Items.Add("A4 (blanco)");
            ComboFF.Items.Add("tipizat");
            ComboFF.Items.Add("Rola Termica");
            ComboCC.Items.Add("A4 (blanco)");
            ComboCC.Items.Add("tipizat");
            ComboCC.Items.Add("Rola Termica");

            UpdateJudete();

            // ComboZec offers 2 to 6 and ComboCant offers 0 to 6. Both start with the text "2".
            ComboZec.Items.Add("2"); ComboZec.Items.Add("3"); ComboZec.Items.Add("4");
            ComboZec.Items.Add("5"); ComboZec.Items.Add("6"); ComboZec.Text = "2";
            ComboCant.Items.Add("0"); ComboCant.Items.Add("1"); ComboCant.Items.Add("2");
            ComboCant.Items.Add("3"); ComboCant.Items.Add("4"); ComboCant.Items.Add("5"); ComboCant.Items.Add("6");
            ComboCant.Text = "2";
            ComboAct.Items.Add("Intreaba"); ComboAct.Items.Add("DA"); ComboAct.Items.Add("NU");
            ComboSalvProd.Items.Add("Intreaba"); ComboSalvProd.Items.Add("DA"); ComboSalvProd.Items.Add("NU");
            ComboPret23.Items.Add("DA"); ComboPret23.Items.Add("NU");
            ComboPers.Items.Add("Persoana Juridica"); ComboPers.Items.Add("Persoana Fizica");
            ComboFac.Items.Add("Factura Fiscala"); ComboFac.Items.Add("Factura Proforma");
            ComboFac.Items.Add("Aviz de insotire a marfii"); ComboFac.Items.Add("Bon Fiscal");
            ComboST0.Items.Add("NU"); ComboST0.Items.Add("DA");
            ComboRetetar.Items.Add("NU"); ComboRetetar.Items.Add("DA");
            ComboEx.Items.Add("NU"); ComboEx.Items.Add("DA"); ComboEx.Items.Add("DA cu printare pe Factura");
            ComboEx.Items.Add("DA cu printare pe NIR"); ComboEx.Items.Add("DA cu printare pe Factura si NIR si Bon Consum");
            ComboLot.Items.Add("NU"); ComboLot.Items.Add("DA");
            ComboLot.Items.Add("DA cu printare pe Factura");
            ComboLot.Items.Add("DA cu printare pe NIR"); 
            ComboLot.Items.Add("DA cu printare pe Factura si NIR si Bon Consum");
            ComboAviz.Items.Add("NU"); ComboAviz.Items.Add("DA");
            ComboNeg.Items.Add("NU"); ComboNeg.Items.Add("DA");
            ComboPrintS.Items.Add("NU"); ComboPrintS.Items.Add("DA");
            ComboAvizTVA.Items.Add("Fara TVA"); ComboAvizTVA.Items.Add("Cu TVA");
            ComboNirNr.Items.Add("toate gestiunile");
            ComboNirNr.Items.Add("pe fiecare gestiune in parte");
            ComboFacturare.Items.Add("toate gestiunile");
            ComboFacturare.Items.Add("gestiunea de facturare");
            ComboBonFiscal.Items.Add("toate gestiunile");
            ComboBonFiscal.Items.Add("gestiunea de facturare");
            ComboSer.Items.Add("NU"); ComboSer.Items.Add("DA");
            ComboPret.Items.Add("NIR - pret cu TVA");
            ComboPret.Items.Add("NIR - pret fara TVA");
            ComboPret.Items.Add("Nomenclator Produse");
            ComboNIR.Items.Add("Valoare Totala fara TVA * cota TVA");
            ComboNIR.Items.Add("Pret per bucata cu TVA * buc");
            ComboNIRV.Items.Add("Valoare Totala fara TVA * cota TVA");
            ComboNIRV.Items.Add("Pret per bucata cu TVA * buc");
            ComboNirPrint.Items.Add("Cod EAN");
            ComboNirPrint.Items.Add("Cod Produs");
            ComboNirPrint.Items.Add("Nimic");

            // GetBaza and the Update calls run only after every fixed list above has been filled,
            // so any item they look up in these combos already exists.
            GetBaza();

            UpdateFirme();
            UpdateTVA();
            UpdateDateFirma();
            // With STOC "NU" or "EASY", FS is forced unchecked and disabled. Stock deduction from
            // invoices therefore cannot be switched on from this form.
            if (this.STOC == "NU" || this.STOC == "EASY")
            {
                FS.Enabled = false;
                FS.CheckState = CheckState.Unchecked;
            }
            // "EASY" also disables button10, button8 and button14, which the tooltips describe as
            // choosing a network database, configuring a cash register and configuring an invoice
            // barcode.
            if (this.STOC == "EASY")
            {
                button10.Enabled = false;
                button8.Enabled = false;
                button14.Enabled = false;
            }
            // button7 and groupBox3 stay visible only when DataLicenta's year is 1900, trial is
            // false and firmamid is false. For example, year 1900 with trial false and firmamid
            // false gives !(true) || false, which is false, so nothing is hidden. Any other
            // combination hides them.
            if (!(mm.d.DataLicenta.Year == 1900 && mm.trial == false) || firmamid)
            {
                button7.Hide(); groupBox3.Hide();
            }
            // All modification flags are cleared after the loading calls, so the form opens with
            // no tab marked as changed. pictureBox3_Click clears ModTabDate again only after a
            // successful save.
            ModTabDate = false;
            ModTabFactura = false;
            ModTabStoc = false;
            ModTabPrg = false;
            ModTabEm = false;
            ModTabDeviz = false;
            ModTabSMS = false;
            ModTabAP = false;
            ModTabOF = false;
            AfiseazaListe();
        }
        private void IesireP_Click(object sender, System.EventArgs e)
        {
        }
        private void button6_Click(object sender, EventArgs e)
        {
        }
        private void button12_Click(object sender, EventArgs e)
        {
        }
        private void PFA_Click(object sender, EventArgs e)
        {
        }
        private void PFT_Click(object sender, EventArgs e)
        {
        }
        private void button9_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns true when the file at the given path accepts a write and a delete through a Jet
        /// 4.0 OLE DB connection, and in that case stores the path for later use.
        /// </summary>
        private bool VerificaBaza(string file)
        {
            string Conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + @";" +
                "Persist Security Info=True;Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;";
            MidBase db = new MidBase(Conn);
            // A placeholder row with Tip 'a' is inserted and then deleted. r1 is reassigned by the
            // delete, so the returned value reflects only whether the delete succeeded.
            string q1 = "insert into useri (Tip) values ('a')";
            bool r1 = db.ExecSqlFara(q1);
            q1 = "delete from useri where Tip='a'";
            r1 = db.ExecSqlFara(q1);
            // The StreamWriter is opened with append false, so conect.txt is overwritten and its
            // first line becomes this path. pictureBox3_Click reads that first line and strips
            // "date.mid" from it to find the folder for firma.mid.
            if (r1)
            {
                System.IO.StreamWriter fi = new System.IO.StreamWriter(DIR + @"\" + "conect" + ".txt", false);
                fi.WriteLine(file);
                fi.Close();
            }
            return r1;
        }
        private void button4_Click(object sender, EventArgs e)
        {
        }
        private void button10_Click(object sender, EventArgs e)
        {
        }
        private void button11_Click(object sender, EventArgs e)
        {
        }
        private void button1_Click(object sender, EventArgs e)
        {
        }
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            // Every query in this handler runs through this one MidBase instance, with BDCurenta
            // set to "BD" before the first call.
            MidBase bd = new MidBase(Conect);
            bd.BDCurenta = "BD";
            string q = "";
            // When firmamid is false, the digits of K.d.Cod and of the entered tax code are
            // compared. For example, "RO 12345" and "12345" both reduce to "12345" and count as
            // equal.
            if (!firmamid)
            {
                
                string q1 = ""; 
                string q2 = "";                

                for (int i = 0; i < K.d.Cod.Length; i++) if (Char.IsDigit(K.d.Cod[i])) q1 += K.d.Cod[i].ToString();
                for (int i = 0; i < CodFiscalT.Text.Length; i++) if (Char.IsDigit(CodFiscalT.Text[i])) q2 += CodFiscalT.Text[i].ToString();
                if (q1 != q2) 
                {
                    // The two admin values are matched by Nume. If the Data5 row is missing,
                    // IdPidAdr stays empty, which is not "-", so the report below still runs. Only
                    // a stored value of exactly "-" skips it.
                    q = "select Nume,Valoare from admin where Nume in ('Data5','Data6')";
                    string ProvAdr = ""; string IdPidAdr = "";
                    ArrayList dr = bd.ExecSql(q);
                    for (int i = 0; i < dr.Count; i++)
                    {
                        if (((ArrayList)dr[i])[0].ToString() == "Data5") IdPidAdr = ((ArrayList)dr[i])[1].ToString();
                        if (((ArrayList)dr[i])[0].ToString() == "Data6") ProvAdr = ((ArrayList)dr[i])[1].ToString();
                    }
                    if (IdPidAdr != "-")
                    {
                        // The row for ss_conf_firma holds the current time, the Data5 and Data6
                        // values, whatever AdrIp.GetIP returns, and the name and tax code with
                        // single quotes removed. Any exception here is swallowed, so the save
                        // continues.
                        try
                        {
                            PO AdrIp = new PO();
                            string q0 = "insert into ss_conf_firma (Data,IdP,Prov,Ip,NumeF,CodF) values (now(),'" + IdPidAdr.Replace("'", "") + "','" + ProvAdr.Replace("'", "") + "','" + AdrIp.GetIP() + "','" + NumeFT.Text.ToString().Replace("'", "") + "','" + CodFiscalT.Text.Replace("'", "") + "')";
                            AdrIp.DataInterogare(q0, 1);
                        }
                        catch { }
                    }
                }

            }

            Criptare cr = new Criptare();
            bool s = true;
            // The IdVal list covers every code this handler inserts below. If the delete fails, an
            // error is shown and nothing is inserted, so the existing rows are left in place.
            q = "delete from date_firma where IdVal in (1,2,3,4,5,50001,6,7,8,9,10,399,400,401,402,403,404,405,406,407,408,409,410,411,412,413) and IdFirma=" + IdFirma;
            bool r = bd.ExecSqlFara(q);
            if (!r)
            {
                new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
            }
            else
            {
                // Each inner ArrayList supplies @p0 (the value), @p1 (the IdVal code) and @p2
                // (IdFirma). The whole list and q are passed together to ExecSqlTransaction, and s
                // holds its single result.
                q = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
                ArrayList list = new ArrayList(); ArrayList list1 = new ArrayList();
                list1.AddRange(new string[] { NumeFT.Text.Replace("'", "''"), "1", IdFirma });
                list.Add(list1);
                list1 = new ArrayList();
                list1.AddRange(new string[] { NrRegT.Text.Replace("'", "''"), "2", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { CIFT.Text.Replace("'", "''"), "399", IdFirma });
                list.Add(list1);

                bool cfm = false;

                // When firmamid is true, the same digit-only comparison decides whether the tax
                // code may be saved. A mismatch shows a warning and leaves cfm false.
                if (firmamid)
                {
                    string q1 = ""; string q2 = "";

                    for (int i = 0; i < K.d.Cod.Length; i++) if (Char.IsDigit(K.d.Cod[i])) q1 += K.d.Cod[i].ToString();
                    for (int i = 0; i < CodFiscalT.Text.Length; i++) if (Char.IsDigit(CodFiscalT.Text[i])) q2 += CodFiscalT.Text[i].ToString();
                    if (q1 == q2)
                    {
                        cfm = true;
                    }
                    else new MessageBoxF(0, "Nu puteti modifica codul fiscal !!!", "ATENTIE !!!", "Licenta este oferita pentru codul fiscal : " + K.d.Cod.ToString() +
                        "\nNu se poate schimba codul fiscal pt. licenta dvs.\n\nDaca doriti puteti instala/achizitiona pe acelasi calculator inca un program Quadatix " +
                        "care sa functioneze pentru codul fiscal dorit de dvs.").ShowDialog();
                }
                // The tax code row (IdVal 3) is added only when firmamid is false or the digits
                // matched. Otherwise the else branch resets CodFiscalT to K.d.Cod and no row 3 is
                // queued.
                if (firmamid == false || cfm)
                {
                    list1 = new ArrayList();
                    list1.AddRange(new string[] { CodFiscalT.Text.Replace("'", "''"), "3", IdFirma });
                    list.Add(list1);
                    
                if (firmamid)
                    {
                        // This check uses exact string comparison, unlike the digit check above.
                        // "RO123" against a stored "123" therefore passes the digit check but
                        // still causes firma.mid to be rewritten.
                        if (K.d.NumeFirma != NumeFT.Text || CodFiscalT.Text != K.d.Cod || NrRegT.Text != K.d.Reg)
                        {
                            // The folder defaults to DIR. When conect.txt exists and has a first
                            // line, "date.mid" is removed from that line. For example,
                            // "D:\x\date.mid" becomes "D:\x\", and "/firma.mid" is then appended.
                            string DIA = DIR;
                            if (File.Exists(DIR + @"\" + "conect.txt"))
                            {
                                StreamReader siri = new StreamReader(DIR + @"\" + "conect.txt");
                                String ins1 = siri.ReadLine();
                                if (ins1 != null)
                                {
                                    DIA = ins1.Replace("date.mid", "");
                                }
                                siri.Close();
                            }
                            string FilePath = DIA + "/firma.mid";
                            // The prefix depends on K.STOC. A value outside the six listed ones
                            // leaves the prefix empty.
                            string MtstC = ""; 
                            if (K.STOC == "NU") MtstC = "QUADATIX : ";                            
                            else if (K.STOC == "DA") MtstC = "QUADATIX STOC : ";
                            else if (K.STOC == "EASY") MtstC = "QUADATIX EASY : ";
                            else if (K.STOC == "MAGAZIN") MtstC = "QUADATIX MAGAZIN : ";
                            else if (K.STOC == "SEDONA") MtstC = "QUADATIX SEDONA : ";
                            else if (K.STOC == "NOTAR") MtstC = "QUADATIX NOTAR : ";
                            string Alfa = NumeFT.Text; string Alfa1 = CodFiscalT.Text; string Alfa2 = NrRegT.Text;
                            try
                            {
                                // The file is overwritten with five lines, each passed through
                                // cr.Cript. They are: the prefix, GlobalModuleActive and the name;
                                // the tax code; the registration number; an empty string; and the
                                // name followed by the eight digits of DataLicenta in yyyyMMdd
                                // form. Write errors are swallowed.
                                StreamWriter fia = new StreamWriter(FilePath, false);                                

                                string qv = MtstC + GlobalClass.GlobalModuleActive + Alfa;            
                                string qv1 = Alfa1;
                                string qv2 = Alfa2;
                                string qv3 = "";
                                string qv4 = Alfa + K.d.DataLicenta.ToString("yyyyMMdd");
                                fia.WriteLine(cr.Cript(qv));
                                fia.WriteLine(cr.Cript(qv1));
                                fia.WriteLine(cr.Cript(qv2));
                                fia.WriteLine(cr.Cript(qv3));
                                fia.WriteLine(cr.Cript(qv4));

                                fia.Close();
                                fia.Dispose();
                            }
                            catch { }
                        }
                    }
                }
                else CodFiscalT.Text = K.d.Cod.ToString();

                list1 = new ArrayList();
                list1.AddRange(new string[] { SediuT.Text.Replace("'", "''"), "4", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { OrasT.Text.Replace("'", "''"), "50001", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { JudetT.Text.Replace("'", "''"), "5", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { CapT.Text.Replace("'", "''"), "8", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { ComboTVA.Text.Replace("'", "''"), "9", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { FileT.Text, "10", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { ContT.Text.Replace("'", "''"), "6", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { BancaT.Text.Replace("'", "''"), "7", IdFirma });
                list.Add(list1);

                // Checkbox states are stored as "1" when checked and "0" otherwise. IdVal 400
                // holds ChecTVA and 408 holds the hidden split-VAT box.
                string ch = "0";
                if (ChecTVA.CheckState == CheckState.Checked) ch = "1";
                list1 = new ArrayList();
                list1.AddRange(new string[] { ch.Replace("'", "''"), "400", IdFirma });
                list.Add(list1);

                ch = "0";
                if (CheckCTvaSplit.CheckState == CheckState.Checked) ch = "1";
                list1 = new ArrayList();
                list1.AddRange(new string[] { ch.Replace("'", "''"), "408", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { ContactNumeT.Text.Replace("'", "''"), "409", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { ContactTelefonT.Text.Replace("'", "''"), "410", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { ContactEmailT.Text.Replace("'", "''"), "411", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { IdFurnizorT.Text.Replace("'", "''"), "412", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { SchemeIdT.Text.Replace("'", "''"), "413", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { ContT1.Text.Replace("'", "''"), "401", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { BancaT1.Text.Replace("'", "''"), "402", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { ContT2.Text.Replace("'", "''"), "403", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { BancaT2.Text.Replace("'", "''"), "404", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { ContT3.Text.Replace("'", "''"), "405", IdFirma });
                list.Add(list1);

                list1 = new ArrayList();
                list1.AddRange(new string[] { BancaT3.Text.Replace("'", "''"), "406", IdFirma });
                list.Add(list1);

                // ComboF's state goes in under IdVal 407, the last row of the batch.
                string ch1 = "0";
                if (ComboF.CheckState == CheckState.Checked) ch1 = "1";
                list1 = new ArrayList();
                list1.AddRange(new string[] { ch1, "407", IdFirma });
                list.Add(list1);

                // Only a successful batch clears ModTabDate, writes the journal entry, confirms to
                // the user and copies the name into status bar panel 1. Exceptions in this block
                // are swallowed.
                s = bd.ExecSqlTransaction(list, q);
                try
                {
                    if (s == false)
                        new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                    else
                    {
                        ModTabDate = false;
                        Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - Date Firma", Utilizator.nume + " a modificat datele de configurare : date firma",Conect);
                        new MessageBoxF(2, "S-au introdus datele de configurare : date firma !!!", "Mesaj !!!").ShowDialog();
                        K.Bar1.Panels[1].Text = NumeFT.Text;
                    }
                }
                catch { }
                // GlobalVar is saved, set to "BD" for the K.d.GetDate reload and then restored, so
                // other code sees its earlier value afterwards. The reload runs whether or not the
                // batch succeeded.
                string gg5 = GlobalClass.GlobalVar;
                GlobalClass.GlobalVar = "BD";
                K.d.GetDate(Conect,IdFirma,DIR);
                GlobalClass.GlobalVar = gg5;
            }
        }
	}
}
