/*
 * Handles the buttons and key events of the RFactura invoice register. Most handlers scan the rows
 * of the ListaFac list view, take column values by fixed sub-item index and infer the document
 * kind from each row's ForeColor. They then hand the results to another form (Facturi,
 * PrintFactura, SMS_Form, ExportFacturi and others) or to the eFactura service. State shared
 * across handlers includes the company settings DF, the connection Conect, the data folder DIR,
 * the user uu and the suggestion helper ss. Handlers that change stored data call AfiseazaF(true)
 * afterwards to reload the list.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MimeDor;
using System.Collections;


namespace MimeDor
{
	public partial class RFactura : Form
	{
        /// <summary>
        /// Prints envelopes. The first entry of DatePrinter is always the company's own name, seat
        /// and county from DF, and every later entry is one recipient. Each entry is a three-item
        /// ArrayList built from sub-items 8, 11 and 12 and passed through VerificaAdresaLivrare.
        /// Rows whose sub-item 8 is empty are never printed.
        /// </summary>
        private void button11_Click_1(object sender, EventArgs e)
        {
            ArrayList DatePrinter = new ArrayList();
            ArrayList PlicuriP = new ArrayList();
            ArrayList DateP = new ArrayList();
            DateP.Add(DF.NumeFirma);
            DateP.Add(DF.Sediul);
            DateP.Add(DF.Judet);
            DatePrinter.Add(DateP);
            for (int i = 0; i < ListaFac.Items.Count; i++)
            {
                if (ListaFac.Items[i].Selected)
                {
                    if (ListaFac.Items[i].SubItems[8].Text.ToString().Length > 0)
                    {
                        DateP = new ArrayList();
                        DateP.Add(ListaFac.Items[i].SubItems[8].Text.ToString());
                        DateP.Add(ListaFac.Items[i].SubItems[11].Text.ToString());
                        DateP.Add(ListaFac.Items[i].SubItems[12].Text.ToString());
                        DateP = VerificaAdresaLivrare(DateP);
                        DatePrinter.Add(DateP);
                    }
                }
            }
            // A count of exactly 1 means only the sender entry was added, so no selected row had a
            // recipient. In that case every row with a non-empty sub-item 8 is added instead,
            // selected or not. The warning is shown after this collection and before printing.
            if (DatePrinter.Count == 1)
            {
                for (int i = 0; i < ListaFac.Items.Count; i++)
                {
                    if (ListaFac.Items[i].SubItems[8].Text.ToString().Length > 0)
                    {
                        DateP = new ArrayList();
                        DateP.Add(ListaFac.Items[i].SubItems[8].Text.ToString());
                        DateP.Add(ListaFac.Items[i].SubItems[11].Text.ToString());
                        DateP.Add(ListaFac.Items[i].SubItems[12].Text.ToString());
                        DateP = VerificaAdresaLivrare(DateP);
                        DatePrinter.Add(DateP);
                    }
                }
                MessageBoxF M = new MessageBoxF(1, "Nu s-a selectat nici o factura !!!\n Se va face printarea pe plicuri pentru toate facturile !!!","ATENTIE !!!");
                M.ShowDialog();
            }

            // PrintPlic receives the whole list, sender first. PrintP is set from DF.PrintPreview
            // and decides whether the output goes to preview.
            PrintFactura P = new PrintFactura();
            P.PrintP = DF.PrintPreview;
            P.DFe = DF;
            P.PrintPlic(DatePrinter);
          
        }
        /// <summary>
        /// Reloads the invoice list with the current filter values.
        /// </summary>
        private void button8_Click_1(object sender, EventArgs e)
        {
            AfiseazaF(true);
        }
        /// <summary>
        /// Clears every filter field. For the combo boxes, both the typed text and the selected
        /// index are reset, so neither a typed value nor a chosen item survives.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            CodFT.Text = "";
            ComboChit.Text = "";
            ComboChit.SelectedIndex = -1;
            ComboVal.Text = "";
            ComboVal.SelectedIndex = -1;
            ComboI.Text = "";
            ComboI.SelectedIndex = -1;
            ComboPers.Text = "";
            ComboPers.SelectedIndex = -1;
            Nr1T.Text = "";
            Nr2T.Text = "";
            Val1T.Text = "";
            Val2T.Text = "";
            ComboC.Text = "";
            ComboC.SelectedIndex = -1;
            DelegT.Text = "";
        }
        /// <summary>
        /// Opens client selection without blocking this form. SS.CB = ComboC gives the selector the
        /// combo box it is expected to fill, and the client list and data are passed in as they
        /// are.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            SelectClient SS = new SelectClient();
            SS.ListaC = ListaC;
            SS.Clienti = ClientiDate;
            SS.CB = ComboC;
            SS.DF = DF;
            SS.Show();
        }
        public void button26_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void button25_Click(object sender, System.EventArgs e)
        {
            ManualUtilizare M = new ManualUtilizare();
            M.Show("https://help.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/meniu-registru-operatiuni/registru-facturi-proforme-avize-bonuri-fiscale/");
        }
        /// <summary>
        /// Dates are formatted as yyyyMMdd for the export form. The dialog is modal, so AfiseazaF
        /// runs only after the export window closes and reflects any change it made.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            ExportFacturi EF = new ExportFacturi();
            EF.Conect = Conect;
            EF.D1 = DP1.Value.ToString("yyyyMMdd");
            EF.D2 = DP2.Value.ToString("yyyyMMdd");
            EF.DF = DF;
            EF.UserL = uu.nume;
            EF.uu = uu;
            EF.listafac = ListaFac;
            EF.ShowDialog();
            AfiseazaF(true);
        }
        /// <summary>
        /// TipImport "Facturi" selects the invoice import mode. Unlike the export, the list is not
        /// reloaded when this dialog closes.
        /// </summary>
        private void button6_Click_1(object sender, EventArgs e)
        {
            ImportDate I = new ImportDate();
            I.Conect = Conect;
            I.TipImport = "Facturi";
            I.DIR = DIR;
            I.DF = DF;
            I.uu = uu;
            I.ShowDialog();
        }
        /// <summary>
        /// Builds a new invoice from the selected documents. Only rows with both a series (sub-item
        /// 1) and a number (sub-item 2) are taken. facturi_nr and facturi_serie are filled in
        /// parallel, so index k in both refers to the same document.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            ArrayList  facturi_nr = new ArrayList();
            ArrayList facturi_serie = new ArrayList();
            bool AvizeDesc = false;
            bool FactDescX = false;
            bool DescPro = false;
            for (int i = 0; i < ListaFac.Items.Count; i++)
            {
                if (ListaFac.Items[i].Selected && ListaFac.Items[i].SubItems[1].Text != "" && ListaFac.Items[i].SubItems[2].Text != "")
                {
                    facturi_nr.Add(ListaFac.Items[i].SubItems[2].Text);
                    facturi_serie.Add(ListaFac.Items[i].SubItems[1].Text);
                    // Row colours flag the document kinds: Maroon or RosyBrown set AvizeDesc, Red,
                    // Black or Gray set FactDescX, and DarkViolet sets DescPro. A single matching
                    // row is enough to set each flag.
                    if (ListaFac.Items[i].ForeColor == Color.Maroon || ListaFac.Items[i].ForeColor == Color.RosyBrown) AvizeDesc = true;
                    if (ListaFac.Items[i].ForeColor == Color.Red || ListaFac.Items[i].ForeColor == Color.Black || ListaFac.Items[i].ForeColor == Color.Gray) FactDescX = true;
                    if (ListaFac.Items[i].ForeColor == Color.DarkViolet) DescPro = true;
                }
            }
            if (facturi_serie.Count == 0)
            {
                MessageBoxF M = new MessageBoxF(1, "Nu ati selectat nici o factura !!!\nAcest buton creeaza o factura noua cu produsele din facturile,avizele, proformele selectate." , "ATENTIE !!!");
                M.ShowDialog();
            }
            else
            {
                bool ABBF = true;
                // Because && binds tighter than ||, this reads as (STOCaviz "1" and Stoc "DA" and
                // AvizeDesc) or (Stoc "DA" and (FactDescX or DescPro)). For example, with Stoc
                // "DA", STOCaviz "0" and one Gray row selected, the second group is true and the
                // question is asked.
                if (DF.STOCaviz == "1" && DF.Stoc == "DA" && AvizeDesc||DF.Stoc=="DA" && (FactDescX|| DescPro))
                {
                    // GlobalVar is cleared before the dialog so that an earlier "DA" cannot be
                    // read as this answer. Any reply other than "DA" makes ABBF false.
                    GlobalClass.GlobalVar = "";
                    MessageBoxF g = new MessageBoxF(4,"Atentie !!! Vreti sa creeati o factura pe baza unor documente care s-au scazut din stoc.\n\nDoriti ca factura creeata sa se scada din stoc ???", "ATENTIE !!!");
                    g.ShowDialog();
                    if (GlobalClass.GlobalVar == "DA") 
                    {                        
                    }
                    else ABBF = false;
                }
                  
                Facturi Fac = new Facturi();
                Fac.Conect = Conect;
                Fac.DF = DF;
                Fac.DIR = DIR;
                Fac.ToolTip1 = ToolTip1;
                Fac.uu = uu;
                Fac.facturi_nr= facturi_nr;
                Fac.facturi_serie = facturi_serie;
                Fac.UserL.Text = uu.nume + "  " + uu.CNP;
                Fac.ListaC = ListaC;
                // ScadeDinStoc is only ever switched off here, never set to true, so Facturi keeps
                // its own default unless the user declined.
                if (!ABBF)
                {
                    Fac.ScadeDinStoc = false;
                }
                Fac.MinimizeBox = true;
                Fac.MaximizeBox = false;
                Fac.ShowInTaskbar = true;
                Fac.FormBorderStyle = FormBorderStyle.FixedDialog;
                Fac.ShowDialog();
            }
        }
        /// <summary>
        /// Builds a storno invoice from the selected documents. The selection rules match the merge
        /// button, but there is no stock question and no colour check.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            ArrayList facturi_nr = new ArrayList();
            ArrayList facturi_serie = new ArrayList();
            for (int i = 0; i < ListaFac.Items.Count; i++)
            {
                if (ListaFac.Items[i].Selected && ListaFac.Items[i].SubItems[1].Text != "" && ListaFac.Items[i].SubItems[2].Text != "")
                {
                    facturi_nr.Add(ListaFac.Items[i].SubItems[2].Text);
                    facturi_serie.Add(ListaFac.Items[i].SubItems[1].Text);
                }
            }
            if (facturi_serie.Count == 0)
            {
                MessageBoxF M = new MessageBoxF(1, "Nu ati selectat nici o factura !!!\nAcest buton creeaza o factura storno la produsele din facturile selectate.", "ATENTIE !!!");
                M.ShowDialog();
            }
            else
            {
                // The "_FS_" marker is appended after the numbers, so facturi_nr ends up holding
                // one more entry than facturi_serie. This extra entry is the only difference in
                // the data handed to Facturi compared with the merge button.
                facturi_nr.Add("_FS_");
                Facturi Fac = new Facturi();
                Fac.Conect = Conect;
                Fac.DF = DF; 
                Fac.ToolTip1 = ToolTip1;
                Fac.DIR = DIR;                
                Fac.uu = uu;
                Fac.facturi_nr = facturi_nr;
                Fac.facturi_serie = facturi_serie;
                Fac.UserL.Text = uu.nume + "  " + uu.CNP;
                Fac.ListaC = ListaC;
                Fac.MinimizeBox = true;
                Fac.MaximizeBox = false;
                Fac.ShowInTaskbar = true;
                Fac.FormBorderStyle = FormBorderStyle.FixedDialog;
                Fac.WindowState = FormWindowState.Normal;
                Fac.ShowDialog();
            }
        }
        /// <summary>
        /// The Export subfolder under DIR is created if it does not exist before both export
        /// routines run. The path is built by string concatenation with a backslash separator.
        /// </summary>
        private void label11_Click(object sender, System.EventArgs e)
        {
            if (!System.IO.Directory.Exists(DIR + "\\Export"))
                System.IO.Directory.CreateDirectory(DIR + "\\Export");
            ExportFacturiCiel();
            ExportQuadaTixaga();
        }
        /// <summary>
        /// Enter applies the filters. Any other key feeds the typed text to the suggestion list,
        /// with DF.SugCom passed through as the suggestion setting.
        /// </summary>
        private void DelegT_KeyUp_1(object sender, System.Windows.Forms.KeyEventArgs e)
        { 
            if (e.KeyValue == (int)Keys.Enter)
                AfiseazaF(true);
            else
            {
                ss.ListaSS(DelegT, ListaSugestii, "", DF.SugCom);
                ss.Show(e.KeyValue);
            }

        }
        private void ListaFac_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Counts the selected rows that have a non-empty first column. The loop stops two rows
        /// before the end, so the last two rows are never counted. The count, the list view itself
        /// and this form are passed to FacturaCreeaza, which works on the live selection.
        /// </summary>
        private void button7_Click_1(object sender, System.EventArgs e)
        {
            int nr = 0;
            for (int i = 0; i < ListaFac.Items.Count-2; i++)
            {
                if (ListaFac.Items[i].Selected && ListaFac.Items[i].SubItems[0].Text.Length > 0)
                {
                    nr++;
                }
            }
            if (nr == 0)
            {
                MessageBoxF M = new MessageBoxF(1, "Nu ati selectat nici o factura din lista !!!", "ATENTIE !!!");
                M.ShowDialog();
            }
            else
            {
                FacturaCreeaza Fac = new FacturaCreeaza();
                Fac.rf = this;
                Fac.Conect = Conect;
                Fac.DF = DF;
                Fac.ListaFac = ListaFac;
                Fac.nrs = nr;
                Fac.uu = uu;
                Fac.ShowDialog();
            }
        }
        /// <summary>
        /// Unlike DelegT, every key here, Enter included, only drives the suggestion list.
        /// </summary>
        private void ComboI_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            ss.ListaSS(ComboI, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
        }
        /// <summary>
        /// When GlobalUpdateDate is "Update", the MDI child named "Fundal" is asked to reload its
        /// process data before this form closes. Any exception is swallowed, including the one
        /// raised when the form has no MDI parent, so closing is never blocked by this refresh.
        /// </summary>
        private void RFactura_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (GlobalClass.GlobalUpdateDate == "Update")
            {
                try
                {
                    if (this.MdiParent.MdiChildren.Length > 0)
                    {
                        Form[] F = this.MdiParent.MdiChildren;
                        foreach (Form f in F)
                        {
                            if (f.Name == "Fundal")
                            {
                                Fundal F2 = (Fundal)f;
                                F2.IncarcaDateProces();
                            }
                        }
                    }
                }
                catch { }

            }
        }
        /// <summary>
        /// SMS sending requires a stored code exactly 14 characters long; any other length shows
        /// the purchase hint instead. Each selected row, excluding the last two, becomes one
        /// message list.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            if (DF.SMScod.Length == 14)
            {
                ArrayList ListaMesaje = new ArrayList();
                for (int i = 0; i < ListaFac.Items.Count - 2; i++)
                {
                    if (ListaFac.Items[i].Selected )
                    {
                        // Message layout: a "|" marker first, then sub-items 8, 1 and 2, then two
                        // dates cut to 10 characters after removing spaces (from sub-items 3 and
                        // 22), then sub-item 6.
                        ArrayList linii = new ArrayList();

                        String limita = "|";
                        linii.Add(limita);
                        linii.Add(ListaFac.Items[i].SubItems[8].Text);
                        linii.Add(ListaFac.Items[i].SubItems[1].Text);
                        linii.Add(ListaFac.Items[i].SubItems[2].Text);
                        try
                        {
                            // If the space-free text of sub-item 3 is shorter than 10 characters,
                            // Substring throws before the second date is added, and the catch
                            // drops both dates. If only sub-item 22 is short, just the first date
                            // is kept. A message therefore has 5, 6 or 7 entries.
                            linii.Add(ListaFac.Items[i].SubItems[3].Text.Replace(" ", "").Substring(0, 10));
                            linii.Add(ListaFac.Items[i].SubItems[22].Text.Replace(" ", "").Substring(0, 10));
                        }
                        catch { }
                        linii.Add(ListaFac.Items[i].SubItems[6].Text);

                        ListaMesaje.Add(linii);
                    }
                }
                if (ListaMesaje.Count == 0)
                    new MessageBoxF(1, "Trebuie sa selectati facturile dorite pentru a putea trimite SMS-uri !!!", "ATENTIE !!!").ShowDialog();
                else
                {
                    
                    SMS_Form F = new SMS_Form();
                    // The form gets a new ArrayList holding the same message lists, so changes to
                    // the outer list inside the form do not affect ListaMesaje.
                    F.ListaMesaje = new ArrayList(ListaMesaje);
                    F.Conect = Conect;
                    F.DF = DF;
                    F.uu = uu;
                    F.ShowDialog();
                }
            }
            else
            {
                MessageBoxF M = new MessageBoxF("Trimite SMS !!!", "Pentru a putea trimite SMS-uri trebuie sa achizitionati un Cod si sa-l introduceti la Configurare - Date Firma SMS !!!", 1, "");
                M.ShowDialog();
            }
        }
        private void ComboAg_KeyUp(object sender, KeyEventArgs e)
        {
            ss.ListaSS(ComboAg, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
        }
        /// <summary>
        /// Opens the cash operations window without blocking this form, passing only the company
        /// settings.
        /// </summary>
        private void button9_Click_1(object sender, System.EventArgs e)
        {
            OperatiuniCasa OC = new OperatiuniCasa();
            OC.DF = DF;
            OC.Show();
        }

        /// <summary>
        /// Sends the selected invoices to e-Factura. Three gates apply in order: a stored OAuth
        /// token, then access right "315" for users with tip 1, then at least one invoice shown in
        /// the list. Users of any other tip skip the access check.
        /// </summary>
        private void button12_Click_1(object sender, EventArgs e)
        {
            if(DF.eFacturaToken.Length == 0)
            {
                MessageBoxF M = new MessageBoxF(0, "Nu ati autorizat aplicatia Quadatix sa trimita e-Facturi !!!", "ATENTIE  !!!","Pentru a putea trimite e-Facturi trebuie sa autorizati aplicatia Quadatix cu ajutorul unui click de pe calculatorul cu semnatura digitala de acces la ANAF (SPV)!\n\n Acest lucru se realizaeaza din Configurare - Date Firma : e-Factura");
                M.ShowDialog();
            }
            else if(uu.tip == 1 && !uu.AccesFer("315"))
            {
                MessageBoxF M = new MessageBoxF(0, "Nu aveti acces la aceasta optiune !!!", "ATENTIE  !!!", "Pentru a modifca dreptuile de acces intrati la Configurare - Date Firma - modificare drepturi de acces");
                M.ShowDialog();
            }
            else
            {
               
                Criptare c = new Criptare();
                String XML = "";
                eFactura eF = new eFactura(Conect, DF);
                int NuSTrimis = 0;

                bool TrimitFac = false;
                // A list of exactly three rows is treated as holding a single invoice plus the two
                // trailing rows. That invoice is selected automatically so it can be sent without
                // the user clicking it. Fewer than three rows means no invoice at all, and the
                // handler returns.
                if (ListaFac.Items.Count == 3)
                {
                    try
                    {
                        ListaFac.Items[0].Selected = true;
                    }
                    catch
                    {
                    }
                }
                else if (ListaFac.Items.Count < 3)
                {
                    new MessageBoxF(3, "Nu ati selectat nici o factura!", "Atentie !!!", "Pentru a putea trimite prin API o factura trebuie sa afisati cel putin o factura dorita!").ShowDialog();
                        return;
                }
                int PrintErr = 0;
                int FactTrim = 0;
                string EroM = "";
                String Facturi = "";
                
                // Validation pass over the selected rows (excluding the last two) whose colour is
                // Red, Blue, Black or Gray. Missing fiscal code, seat, county or city, written as
                // "-" or empty, adds an error for that series and number. Rows of other colours
                // are not checked here.
                for (int i = 0; i < ListaFac.Items.Count-2; i++)
                {
                    if (ListaFac.Items[i].Selected || TrimitFac)
                    {

                        if (ListaFac.Items[i].ForeColor == Color.Red || ListaFac.Items[i].ForeColor == Color.Blue || ListaFac.Items[i].ForeColor == Color.Black || ListaFac.Items[i].ForeColor == Color.Gray)
                        { 

                            String Erori = "";
                            String SSerie = ListaFac.Items[i].SubItems[1].Text.ToString();
                            String SNr = ListaFac.Items[i].SubItems[2].Text.ToString();

                            if (ListaFac.Items[i].SubItems[10].Text.ToString() == "-" || ListaFac.Items[i].SubItems[10].Text.ToString() == "")
                                Erori += " Cod fiscal;";
                            if (ListaFac.Items[i].SubItems[11].Text.ToString() == "-" || ListaFac.Items[i].SubItems[11].Text.ToString() == "")
                                Erori += " Sediu;";
                            if (ListaFac.Items[i].SubItems[12].Text.ToString() == "-" || ListaFac.Items[i].SubItems[12].Text.ToString() == "")
                                Erori += " Judet;";
                            if (ListaFac.Items[i].SubItems[45].Text.ToString() == "-" || ListaFac.Items[i].SubItems[45].Text.ToString() == "")
                                Erori += " Oras;";
                            // For a county containing BUCURESTI once accents and diacritics are
                            // removed, the city must contain only a sector. "Sector 3" becomes
                            // "SECTOR 3" and then empty, so it passes. "Bucuresti Sector 3" leaves
                            // "BUCURESTI", which is not empty, so the row is flagged.
                            if (new Criptare().RemoveDiacritics(new Criptare().RemoveAccents(ListaFac.Items[i].SubItems[12].Text.ToString().ToUpper())).IndexOf("BUCURESTI") >= 0)
                            {
                                String Ora = ListaFac.Items[i].SubItems[45].Text.ToString().ToUpper().Replace("SECTOR 1", "").Replace("SECTOR1", "").Replace("SECTOR 2", "").Replace("SECTOR2", "").Replace("SECTOR 3", "").Replace("SECTOR3", "").Replace("SECTOR 4", "").Replace("SECTOR4", "").Replace("SECTOR 5", "").Replace("SECTOR5", "").Replace("SECTOR 6", "").Replace("SECTOR6", "").Replace(" ", "");
                                if (Ora.Length > 0)
                                {
                                    Erori += " Oras (SECTOR X);";
                                }

                            }
                            
                            if (Erori.Length > 0)
                                EroM +="\n - " + SSerie + " " + SNr + " :" + Erori;
                        }

                    }
                }
                // A single validation error blocks the whole batch. Nothing is sent until every
                // flagged row is corrected.
                if (EroM.Length > 0)
                {
                    new MessageBoxF(3, "Nu s-a trimis nici o factura deoarece exista campuri care nu sunt completate corect:\n" + EroM, "Atentie !!!","Pentru a putea trimite aceste facturi trebuie sa corectati campurile indicate!").ShowDialog();
                }
                else
                {
                    // Sending pass over all selected rows. Sub-item 39 identifies the invoice,
                    // sub-item 43 holds its status and sub-item 10 the fiscal code. A status
                    // starting with "TRIMIS" is counted in FactTrim and skipped, and rows without
                    // series or number are skipped silently.
                    for (int i = 0; i < ListaFac.Items.Count; i++)
                    {

                        if (ListaFac.Items[i].Selected || TrimitFac)
                        {

                            String SSerie = ListaFac.Items[i].SubItems[1].Text.ToString();
                            String SNr = ListaFac.Items[i].SubItems[2].Text.ToString();

                            String IndexF = ListaFac.Items[i].SubItems[39].Text.ToString();
                            string Strim= ListaFac.Items[i].SubItems[43].Text.ToString();
                            string CF = ListaFac.Items[i].SubItems[10].Text.ToString();

                            if (Strim.ToUpper().IndexOf("TRIMIS") == 0)
                                FactTrim = FactTrim + 1;
                            else if (SSerie != "" && SNr != "")
                            {
                                XML = eF.GetXmlFactura(IndexF);
                                // An empty XML string skips the row with no message, and "0" does
                                // the same through continue. Neither case is counted as sent or as
                                // failed.
                                if (XML == "") { }
                                else
                                {
                                    try
                                    {
                                        string RezTrim = "";
                                        if (XML == "0")
                                        {
                                            continue;
                                        }

                                        // Only the exact reply "OK" counts as a successful send.
                                        // Any other reply is uploaded to the log together with the
                                        // XML, under the company code with spaces removed, and
                                        // then sorted by its text.
                                        RezTrim = eF.TrimiteFacturaXMLOAUTH(false, XML, IndexF, uu.nume.ToString(), CF);
                                        if (RezTrim == "OK")
                                            NuSTrimis += 1;
                                        else
                                        {
                                            c.UploadLogEfactura(XML+"\n\n\n"+RezTrim, DF.Cod.Replace(" ", ""));

                                            // Name-resolution failures for the service host and
                                            // timeouts are only counted and reported as one
                                            // summary line. A secure-channel failure adds a hint
                                            // about the digital certificate. Other replies add
                                            // nothing to the message beyond the log upload.
                                            if (RezTrim.IndexOf("The remote name could not be resolved: 'webserviceapl.anaf.ro'") >= 0 || RezTrim.IndexOf("The operation has timed out") >= 0)
                                                PrintErr += 1;
                                            else if (RezTrim.IndexOf("Could not create SSL/TLS secure channel.") > 0)
                                            {
                                                EroM += "Nu se poate comunica securizat si trebuie sa verificati daca semnatura digitala atasata este corecta in sistemul ANAF!!! ";
                                            }
                                        }
                                    }
                                    catch (Exception ERR1)
                                    {
                                        EroM += ERR1.ToString() + " ";
                                    }
                                }

                            }
                        }
                    }
                    // The final message appends the connection-failure count and the already-sent
                    // count to the number sent. Exactly one invoice gets the singular wording. The
                    // list reloads only when at least one invoice was accepted, so the new
                    // statuses show.
                    if (PrintErr > 0)
                    {
                        EroM += "Nu s-a reusit conecatarea la serverul ANAF pentru " + PrintErr.ToString() + " facturi! ";
                    }
                    if (FactTrim > 0)
                    {
                        EroM += "Sunt (" + FactTrim.ToString() + ") facturi care au status \"Trimis\" si aceastea deja au fost incarcate o data si nu se mai pot trimite !!!";
                    }
                    if (NuSTrimis == 1)
                        new MessageBoxF(2, "S-a trimis o factura in SPV eFactura!\n" + EroM, "Rezultat trimitere facturi!").ShowDialog();
                    else
                        new MessageBoxF(2, "S-au trimis " + NuSTrimis.ToString() + " facturi in SPV eFactura!\n" + EroM, "Rezultat trimitere facturi!").ShowDialog();
                    if (NuSTrimis > 0)
                        AfiseazaF(true);
                }
            }
        }

        private void BF_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Converts the selected invoices' e-Factura XML to PDF in the authority's layout. The
        /// token check, the three-row auto-selection and the field validation behave as in the send
        /// button, but there is no access-right check.
        /// </summary>
        private void button15_Click_1(object sender, EventArgs e)
        {
            if (DF.eFacturaToken.Length == 0)
            {
                MessageBoxF M = new MessageBoxF(0, "Nu ati autorizat aplicatia Quadatix sa trimita e-Facturi !!!", "ATENTIE  !!!", "Pentru a putea trimite e-Facturi trebuie sa autorizati aplicatia Quadatix cu ajutorul unui click de pe calculatorul cu semnatura digitala de acces la ANAF (SPV)!\n\n Acest lucru se realizaeaza din Configurare - Date Firma : e-Factura");
                M.ShowDialog();
            }
            else
            {
                Criptare c = new Criptare();
                String XML = "";
                eFactura eF = new eFactura(Conect, DF);
                int NuSTrimis = 0;

                bool TrimitFac = false;
                if (ListaFac.Items.Count == 3)
                {
                    try
                    {
                        ListaFac.Items[0].Selected = true;
                    }
                    catch
                    {
                    }
                }
                else if (ListaFac.Items.Count < 3)
                {
                    new MessageBoxF(3, "Nu ati selectat nici o factura!", "Atentie !!!", "Pentru a putea printa in formatul ANAF o factura trebuie sa afisati cel putin o factura dorita!").ShowDialog();
                    return;
                }
                string EroP = "";
                string EroM = "";
                for (int i = 0; i < ListaFac.Items.Count-2; i++)
                {
                    if (ListaFac.Items[i].Selected || TrimitFac)
                    {

                        if (ListaFac.Items[i].ForeColor == Color.Red || ListaFac.Items[i].ForeColor == Color.Blue || ListaFac.Items[i].ForeColor == Color.Black || ListaFac.Items[i].ForeColor == Color.Gray)
                        {

                            String Erori = "";
                            String SSerie = ListaFac.Items[i].SubItems[1].Text.ToString();
                            String SNr = ListaFac.Items[i].SubItems[2].Text.ToString();

                            if (ListaFac.Items[i].SubItems[10].Text.ToString() == "-" || ListaFac.Items[i].SubItems[10].Text.ToString() == "")
                                Erori += " Cod fiscal;";
                            if (ListaFac.Items[i].SubItems[11].Text.ToString() == "-" || ListaFac.Items[i].SubItems[11].Text.ToString() == "")
                                Erori += " Sediu;";
                            if (ListaFac.Items[i].SubItems[12].Text.ToString() == "-" || ListaFac.Items[i].SubItems[12].Text.ToString() == "")
                                Erori += " Judet;";
                            if (ListaFac.Items[i].SubItems[45].Text.ToString() == "-" || ListaFac.Items[i].SubItems[45].Text.ToString() == "")
                                Erori += " Oras;";
                            if (new Criptare().RemoveDiacritics(new Criptare().RemoveAccents(ListaFac.Items[i].SubItems[12].Text.ToString().ToUpper())).IndexOf("BUCURESTI") >= 0)
                            {
                                String Ora = ListaFac.Items[i].SubItems[45].Text.ToString().ToUpper().Replace("SECTOR 1", "").Replace("SECTOR1", "").Replace("SECTOR 2", "").Replace("SECTOR2", "").Replace("SECTOR 3", "").Replace("SECTOR3", "").Replace("SECTOR 4", "").Replace("SECTOR4", "").Replace("SECTOR 5", "").Replace("SECTOR5", "").Replace("SECTOR 6", "").Replace("SECTOR6", "").Replace(" ", "");
                                if (Ora.Length > 0)
                                {
                                    Erori += " Oras (SECTOR X);";
                                }

                            }
                            if (Erori.Length > 0)
                                EroM +="\n - "+ SSerie + " "+SNr+" :" + Erori;
                        }

                    }
                }
                if (EroM.Length > 0)
                {
                    new MessageBoxF(3, "Nu s-a printat nici o factura deoarece exista campuri care nu sunt completate corect:\n" + EroM, "Atentie !!!", "Pentru a putea printa in formatul ANAF aceste facturi trebuie sa corectati campurile indicate!").ShowDialog();
                   
                }
                else
                {
                    // Unlike sending, this pass ignores the "TRIMIS" status and does not require
                    // series and number; every selected row's XML from sub-item 39 is converted.
                    // Empty or "0" XML is skipped.
                    for (int i = 0; i < ListaFac.Items.Count; i++)
                    {

                        if (ListaFac.Items[i].Selected || TrimitFac)
                        {
                            
                            String IndexF = ListaFac.Items[i].SubItems[39].Text.ToString();

                            XML = eF.GetXmlFactura(IndexF);
                            if (XML == "") { }
                            else
                            {
                                try
                                {
                                    if (XML == "0")
                                    {
                                        continue;
                                    }
                                    // XMLtoPDF receives DIR for its output. Any reply other than
                                    // "OK", and any exception, is collected in EroP. All
                                    // conversion errors are shown together in one message after
                                    // the loop.
                                    string RezTransf = eF.XMLtoPDF(false, XML, uu.nume.ToString(), DIR);
                                    if (RezTransf != "OK")
                                        EroP += RezTransf.ToString() + "\n";
                                    
                                }
                                catch (Exception ERR1)
                                {
                                    EroP += ERR1.ToString()+"\n";
                                }
                            }
                        }
                    }                    
                    if (EroP.Length>0)
                    {
                        new MessageBoxF(3, "Erori printare ANAF:\n" + EroP, "Atentie !!!", "Eroare!!!").ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Standard WinForms disposal: the designer's components container is released only on an
        /// explicit dispose, never from a finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
