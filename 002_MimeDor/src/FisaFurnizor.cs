/*
 * Shows a supplier account ledger in one currency, optionally limited to a period, with a running
 * balance on each row, or a summary with one balance per supplier. The ledger draws on supplier
 * invoices, on nir rows of type Factura Fiscala, and on alte_op rows, which count as payments. On
 * load, UpdateFur fills the supplier and currency combos and the parallel IdFurnizor list. The
 * show button runs Afiseaza, which calls AfiseazaClient once or twice per supplier and writes the
 * result into Lista. Printing, PDF saving and the context-menu exports all read back from Lista,
 * so they reflect whatever was last shown. The printer and PDF paths share the Index field, and
 * Conect and DF are read during Load, so they must be assigned before the form is shown.
 */
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System;

namespace MimeDor
{
    public class FisaFurnizor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by both combo KeyUp handlers, which hand it the combo being typed in.
        /// </summary>
        private ListaS ss = new ListaS(null,null,"","");
        public DateFirma DF = new DateFirma();
        /// <summary>
        /// Passed to every MidBase this form creates, both when loading the combos and in each
        /// AfiseazaClient call.
        /// </summary>
        public string Conect = "";
        public Color ListaC = Color.FromArgb(237, 243, 252);
        public string DIR = "";
        public UserP uu = new UserP();
        /// <summary>
        /// Supplier ids in the same order as the supplier names in ComboC, which begin at item 5
        /// after four report modes and a separator, so IdFurnizor[k - 5] belongs to
        /// ComboC.Items[k].
        /// </summary>
        public ArrayList IdFurnizor = new ArrayList();
        /// <summary>
        /// Index into Lista of the next row to draw; PrintFisa_PrintPage carries it between printed
        /// pages and PrintFisaPDF between PDF pages, and each sets it back to 0 when done.
        /// </summary>
        private int Index = 0;

        private ContextMenu Meniu;
        public ToolTip ToolTip1;
        private System.ComponentModel.IContainer components = null;
        private Button button2;
        private Button button8;
        private GroupBox groupBox1;
        private Button button11;
        private Button button5;
        private Button button1;
        private Label label11;
        private GroupBox groupBox2;
        private Button button12;
        private CheckBox CheckP;
        private DateTimePicker DP1;
        private DateTimePicker DP2;
        private Label label18;
        private Label label19;
        private ListView Lista;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader25;
        private ColumnHeader columnHeader26;
        private ColumnHeader columnHeader27;
        private ColumnHeader columnHeader28;
        private ColumnHeader columnHeader29;
        private ColumnHeader columnHeader1;
        private Label label7;
        private ColumnHeader columnHeader2;
        public ComboBox ComboMon;
        public ComboBox ComboC;
        public ListView ListaSugestii;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader21;
        private Button button30;

        public FisaFurnizor()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Criptare Cripteaza = new Criptare();
            Cripteaza.FindAllControls(this);
        }

        /// <summary>
        /// Sets up tooltips, date pickers and the list menu, then queries the database; the tooltip
        /// block is wrapped so a tooltip failure cannot stop the rest of the setup.
        /// </summary>
        private void FisaFurnizor_Load(object sender, System.EventArgs e)
        {
            try
            {
                ToolTip1.SetToolTip(this.button12, "Se reseteaza criteriile de cautare");
                ToolTip1.SetToolTip(this.button5, "Se afiseaza fisa furnizorului selectat");
                ToolTip1.SetToolTip(this.button1, "Se printeaza la imprimanta fisa furnizorului selectat");
                ToolTip1.SetToolTip(this.button11, "Se salveaza in PDF fisa furnizorului selectat");
                ToolTip1.SetToolTip(this.button8,"Se inchide fereastra curenta \nsi se revine la meniul principal");
                ToolTip1.SetToolTip(this.button2,"Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
                ToolTip1.SetToolTip(this.Lista,"Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
            }
            catch{}

            // Both pickers start at today; they only affect the report when CheckP is ticked, see
            // Afiseaza.
            DP1.Format = DateTimePickerFormat.Custom;
            DP1.CustomFormat = "dd - MM - yyyy";
            DP1.Value = DateTime.Now;

            DP2.Format = DateTimePickerFormat.Custom;
            DP2.CustomFormat = "dd - MM - yyyy";
            DP2.Value = DateTime.Now;

            // The five items are wired by position, so MenuItems[0] to [4] must keep this order to
            // match apartament_Click0 to apartament_Click4.
            Meniu = new ContextMenu();
            Meniu.MenuItems.Add("Export in fisier Excel");
            Meniu.MenuItems.Add("Export in fisier (CSV)");
            Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
            Meniu.MenuItems.Add("Export in fisier Text");
            Meniu.MenuItems.Add("Printeaza");
            Meniu.MenuItems[0].Click += new System.EventHandler(this.apartament_Click0);
            Meniu.MenuItems[1].Click += new System.EventHandler(this.apartament_Click1);
            Meniu.MenuItems[2].Click += new System.EventHandler(this.apartament_Click2);
            Meniu.MenuItems[3].Click += new System.EventHandler(this.apartament_Click3);
            Meniu.MenuItems[4].Click += new System.EventHandler(this.apartament_Click4);
            // The menu is not set as Lista's ContextMenu; it appears only through this handler on
            // a right-button press.
            Lista.MouseDown += new MouseEventHandler(this.listaClienti_MouseDown);

            // UpdateFur appends to the combos, so it runs once; a second call would add another
            // set of fixed entries after the suppliers and break the k - 5 pairing with
            // IdFurnizor.
            UpdateFur();
        }
        private void listaClienti_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the right button opens the menu, at the click point in Lista's coordinates.
            if (e.Button == MouseButtons.Right)
            {
                Meniu.Show(Lista, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Abort callback that Image.GetThumbnailImage requires in the logo scaling code; it just
        /// returns true.
        /// </summary>
        private bool Err()
        {
            return true;
        }


        #region UpdateFurnizori, AfiseazaFurnizori, AfiseazaFurnizor
        /// <summary>
        /// Fills ComboC with four report modes and a separator, then the company's suppliers, and
        /// fills ComboMon with RON followed by every currency in the valute table; Afiseaza
        /// switches on the mode indices 0 to 3.
        /// </summary>
        private void UpdateFur()
        {
            ComboC.Items.Add("Toate Fisele furnizorilor");
            ComboC.Items.Add("Toate Fisele furnizorilor cu sold pozitiv");
            ComboC.Items.Add("Soldurile furnizorilor");
            ComboC.Items.Add("Soldurile furnizorilor cu sold pozitiv");
            ComboC.Items.Add("--------------------");

            MidBase mb = new MidBase(Conect);
            // Suppliers are sorted by name ignoring case; each row is cast to ArrayList with the
            // name at 0 and the id at 1, and both lists grow in step so IdFurnizor position i
            // matches ComboC item i + 5.
            string sel = "select Nume,Id from furnizori where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
            ArrayList ff = mb.ExecSql(sel);
            for (int i = 0; i < ff.Count; i++)
            {
                ComboC.Items.Add(((ArrayList)ff[i])[0].ToString());
                IdFurnizor.Add(((ArrayList)ff[i])[1].ToString());
            }

            sel = "select Valuta from valute order by Valuta";
            ff = mb.ExecSql(sel);
            // RON is added ahead of the queried currencies and selected as the default.
            ComboMon.Items.Add("RON");
            for (int i = 0; i < ff.Count; i++)
            {
                ComboMon.Items.Add(((ArrayList)ff[i])[0].ToString());
            }
            ComboMon.Text = "RON";
        }
        #endregion


        /// <summary>
        /// Excel export; a message appears only when ExportExcel returns non-empty text.
        /// </summary>
        private void apartament_Click0(object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            // NuAcces receives uu.AccesFer("00"); apartament_Click4 treats a true result from the
            // same call as no access.
            exp.NuAcces = uu.AccesFer("00");
            string err = exp.ExportExcel(Lista);
            if (err != "") new MessageBoxF(2, err, "Mesaj !!!").ShowDialog();
           
        }
        /// <summary>
        /// Comma-delimited export; the text ExportFile returns is shown whether empty or not.
        /// </summary>
        private void apartament_Click1(object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            exp.NuAcces = uu.AccesFer("00");
            string err = exp.ExportFile(Lista, ",");
            new MessageBoxF(2, err, "Mesaj !!!").ShowDialog();
        }
        /// <summary>
        /// Same as the comma export but with a pipe as delimiter.
        /// </summary>
        private void apartament_Click2(object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            exp.NuAcces = uu.AccesFer("00");
            string err = exp.ExportFile(Lista, "|");
            new MessageBoxF(2, err, "Mesaj !!!").ShowDialog();
        }
        /// <summary>
        /// Same export call with an empty delimiter.
        /// </summary>
        private void apartament_Click3(object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            exp.NuAcces = uu.AccesFer("00");
            string err = exp.ExportFile(Lista, "");
            new MessageBoxF(2, err, "Mesaj !!!").ShowDialog();
        }
        /// <summary>
        /// Checks uu.AccesFer("00") directly: true shows the no-access dialog and prints nothing,
        /// otherwise Lista is printed with the selected supplier text in the title.
        /// </summary>
        private void apartament_Click4(object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();

            if (uu.AccesFer("00"))
                new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!", "ATENTIE !!!", "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
            else
            {
                string Adress = exp.PrintFile(Lista, "Fisa Furnizor : " + ComboC.Text);
            }
        }

        /// <summary>
        /// Closes the window by disposing the form.
        /// </summary>
        private void button8_Click(object sender, System.EventArgs e)
        {
            Dispose();
        }

        #region AfiseazaFurnizori, AfiseazaFurnizor
        /// <summary>
        /// Rebuilds Lista for the mode chosen in ComboC, between the picked dates or over the full
        /// span.
        /// </summary>
        private void Afiseaza()
        {
            // Without CheckP the range is this fixed wide span; its start year of 1900 is the
            // value AfiseazaClient tests to skip the opening-balance pass, so changing it here
            // means changing that test too.
            DateTime DP1 = new DateTime(1900, 1, 1);
            DateTime DP2 = new DateTime(9900, 1, 1);
            if (CheckP.Checked)
            {
                DP1 = this.DP1.Value;
                DP2 = this.DP2.Value;
            }

            // BeginUpdate holds redrawing until EndUpdate at the end, since a full ledger of every
            // supplier can add many rows.
            Lista.Items.Clear();
            Lista.BeginUpdate();
            int SI = ComboC.SelectedIndex;
            // Mode 0 shows the full ledger of every supplier, one after another. Items from 5 on
            // are supplier names, with quotes doubled because AfiseazaClient places the name
            // inside SQL string literals.
            if (SI == 0)
            {
                for (int i = 5; i < ComboC.Items.Count; i++)
                    AfiseazaClient(ComboC.Items[i].ToString().Replace("'", "''"), true, DP1, DP2);
            }
            else if (SI == 1)
            {
                // Mode 1 makes a first silent pass (afis false adds no rows) to get the balance,
                // and only suppliers above zero get a second, displayed pass.
                for (int i = 5; i < ComboC.Items.Count; i++)
                {
                    if (AfiseazaClient(ComboC.Items[i].ToString().Replace("'", "''"), false, DP1, DP2) > 0)
                        AfiseazaClient(ComboC.Items[i].ToString().Replace("'", "''"), true, DP1, DP2);
                }
            }
            else if (SI == 2)
            {
                // Mode 2 adds one summary row per supplier; poz = i - 4 numbers them from 1, since
                // the first supplier sits at item 5.
                for (int i = 5; i < ComboC.Items.Count; i++)
                {
                    int poz = i - 4;
                    decimal sold = AfiseazaClient(ComboC.Items[i].ToString().Replace("'", "''"), false, DP1, DP2);
                    // The balance goes into column 6 as plain decimal text, unlike the ledger
                    // rows, which use cv.transf; the name fills columns 1 and 7.
                    ListViewItem pirnd = new ListViewItem(new string[] { poz + ".", ComboC.Items[i].ToString().Replace("'", "''"), "", "", "", "", sold.ToString(), ComboC.Items[i].ToString().Replace("'", "''"), "" });
                    Lista.Items.Add(pirnd);
                }
            }
            else if (SI == 3)
            {
                // Mode 3 works like mode 2 but keeps only positive balances, numbered by their own
                // counter so the numbering has no gaps.
                int poz = 0;
                for (int i = 5; i < ComboC.Items.Count; i++)
                {
                    decimal sold = AfiseazaClient(ComboC.Items[i].ToString().Replace("'", "''"), false, DP1, DP2);
                    if (sold > 0)
                    {
                        poz++;
                        ListViewItem pirnd = new ListViewItem(new string[] { poz + ".", ComboC.Items[i].ToString().Replace("'", "''"), "", "", "", "", sold.ToString(), ComboC.Items[i].ToString().Replace("'", "''"), "" });
                        Lista.Items.Add(pirnd);
                    }
                }
            }
            else
            {
                // Any other index, including -1 for typed text and 4 for the separator, shows one
                // ledger for the combo text. Empty text leaves the supplier filters off in
                // AfiseazaClient, so all the company's suppliers land in one ledger.
                AfiseazaClient(ComboC.Text.ToString().Replace("'", "''"), true, DP1, DP2);
                // Scrolls to the last row, the blank row that ends the ledger.
                if (Lista.Items.Count > 0)
                    Lista.Items[Lista.Items.Count - 1].EnsureVisible();
            }
            Lista.EndUpdate();
        }

        /// <summary>
        /// Computes a supplier's balance in ComboMon's currency over dp1 to dp2. With afis true it
        /// also appends a green header with the opening balance, the document rows sorted with
        /// running balances, and a blank green row, then returns the closing running balance. With
        /// afis false it adds nothing and returns the opening balance plus the period's movements.
        /// numeC must arrive with its quotes doubled.
        /// </summary>
        public decimal AfiseazaClient(string numeC, bool afis, DateTime dp1, DateTime dp2)
        {
            int n = 0;
            decimal SF = 0;
            // When the range does not start in year 1900, a silent recursive call over everything
            // before dp1 gives the opening balance; that inner call starts in 1900, so it does not
            // recurse again.
            if (dp1.Year != 1900)
            {
                SF = AfiseazaClient(numeC, false, new DateTime(1900, 1, 1), dp1.AddDays(-1));
            }
            if (afis)
            {
                // Only columns 1 and 6 are set, so column 0 stays empty; button1_Click and
                // button11_Click rely on that empty first cell to tell a ledger from a summary.
                string[] linie = new string[Lista.Columns.Count];
                linie[1] = numeC;
                linie[6] = SF.ToString("0.00");
                ListViewItem pirnd = new ListViewItem(linie);
                pirnd.ForeColor = Color.Green;
                Lista.Items.Add(pirnd);
            }
            // nr is the index of the first document row; nr - 1 is the header, which seeds the
            // running balance below.
            int nr = Lista.Items.Count;
            MidBase mb = new MidBase(Conect);
            // Invoice rows with status 0, 1 or 2 for this company in the chosen currency; the
            // select's column positions 0 to 9 are what the loop indexes.
            string sel = "select B.Nume,A.Suma,A.Serie,'',A.An,A.Luna,A.Zi,A.Moneda,'',A.Status from facturi_furnizori A left join furnizori B on A.IdFr=B.Id where (A.Status=0 or A.Status=1 or A.Status=2) and A.IdFirma=" + DF.IdFirma + " and A.Moneda='" + ComboMon.Text.Replace("'", "''") + "'";

            string id = "0";
            // Maps the name back to its id by comparing with the un-doubled combo text; a name not
            // in the list keeps id 0.
            for (int k = 5; k < ComboC.Items.Count; k++)
                if (ComboC.Items[k].ToString() == numeC.Replace("''", "'")) id = IdFurnizor[k - 5].ToString();


            // An empty name adds no supplier filter, so every supplier's invoices are included.
            if (numeC != "")
            {
                sel = sel + " and IdFr=" + id;
            }
            // Filters on the separate year, month and day columns, inclusive at both ends. The
            // start test admits any later year, any later month of the start year, or the start
            // month from the start day, and the end test mirrors it. With a start of month 3, day
            // 15, rows dated month 3, day 14 fail and day 15 passes.
            sel = sel + " and (A.An>" + dp1.Year.ToString() + " or (A.An=" + dp1.Year.ToString() + " and A.Luna>" + dp1.Month.ToString() + ") or (A.An=" + dp1.Year.ToString() + " and A.Luna=" + dp1.Month.ToString() + " and A.Zi>=" + dp1.Day.ToString() + ")) and (A.An<" + dp2.Year.ToString() + " or (A.An=" + dp2.Year.ToString() + " and A.Luna<" + dp2.Month.ToString() + ") or (A.An=" + dp2.Year.ToString() + " and A.Luna=" + dp2.Month.ToString() + " and A.Zi<=" + dp2.Day.ToString() + "))";
            sel += " order by A.An,A.Luna,A.Zi";
            ArrayList ff = mb.ExecSql(sel);
            Criptare cv = new Criptare();
            for (int i = 0; i < ff.Count; i++)
            {
                string datap = ((ArrayList)ff[i])[4].ToString() + ((ArrayList)ff[i])[5].ToString().PadLeft(2, '0') + ((ArrayList)ff[i])[6].ToString().PadLeft(2, '0');
                string[] linie = new string[Lista.Columns.Count];
                linie[0] = "";
                // The date is shown as dd-MM-yyyy with day and month zero-padded; column 1 is the
                // column handed to the sorter below.
                linie[1] = ((ArrayList)ff[i])[6].ToString().PadLeft(2, '0') + "-" + ((ArrayList)ff[i])[5].ToString().PadLeft(2, '0') + "-" + ((ArrayList)ff[i])[4].ToString();
                linie[2] = "Factura";
                linie[3] = ((ArrayList)ff[i])[2].ToString() + " " + ((ArrayList)ff[i])[3].ToString();
                decimal valDoc = 0;
                // An amount that does not parse counts as 0, but the row is still listed.
                try
                {
                    valDoc = Convert.ToDecimal(((ArrayList)ff[i])[1].ToString());
                }
                catch { }
                // Column 4 holds the formatted amount, which the running-balance loop parses back
                // with Convert.ToDecimal.
                linie[4] = cv.transf(valDoc);
                // SF accumulates even when afis is false; that is how the silent calls get their
                // balance.
                SF += valDoc;
                linie[5] = ((ArrayList)ff[i])[7].ToString();
                linie[6] = "";
                linie[7] = ((ArrayList)ff[i])[0].ToString();
                if (afis)
                {
                    ListViewItem pirnd = new ListViewItem(linie);
                    Lista.Items.Add(pirnd);
                    n++;
                }
            }

            // nir rows have no currency column: the 'RON'='...' test returns rows only when
            // ComboMon is RON, and every row is labelled RON.
            sel = "select Furnizor,ValoareTVA,TipDoc,NrDoc,AnF,LunaF,ZiF,'RON',Nr from nir A where A.IdFirma="+DF.IdFirma+" and 'RON'='" + ComboMon.Text.Replace("'", "''") + "'";
            if (numeC != "")
            {
                // A nir row matches by id, or by its stored supplier name when its IdFr is 0;
                // numeC goes in with its quotes already doubled.
                sel = sel + " and ((IdFr=0 and Furnizor='"+numeC+"') or IdFr=" + id + ")";
            }
            sel = sel + " and (A.AnF>" + dp1.Year.ToString() + " or (A.AnF=" + dp1.Year.ToString() + " and A.LunaF>" + dp1.Month.ToString() + ") or (A.AnF=" + dp1.Year.ToString() + " and A.LunaF=" + dp1.Month.ToString() + " and A.ZiF>=" + dp1.Day.ToString() + ")) and (A.AnF<" + dp2.Year.ToString() + " or (A.AnF=" + dp2.Year.ToString() + " and A.LunaF<" + dp2.Month.ToString() + ") or (A.AnF=" + dp2.Year.ToString() + " and A.LunaF=" + dp2.Month.ToString() + " and A.ZiF<=" + dp2.Day.ToString() + "))";
            sel += " order by AnF,LunaF,ZiF";
            ff = mb.ExecSql(sel);
            for (int i = 0; i < ff.Count; i++)
            {
                // Only TipDoc Factura Fiscala rows are listed or added to the balance; all others
                // are skipped entirely.
                if (((ArrayList)ff[i])[2].ToString() == "Factura Fiscala")
                {
                    string datap = ((ArrayList)ff[i])[4].ToString() + ((ArrayList)ff[i])[5].ToString().PadLeft(2, '0') + ((ArrayList)ff[i])[6].ToString().PadLeft(2, '0');
                    string[] linie = new string[Lista.Columns.Count];
                    linie[0] = "";
                    linie[1] = ((ArrayList)ff[i])[6].ToString().PadLeft(2, '0') + "-" + ((ArrayList)ff[i])[5].ToString().PadLeft(2, '0') + "-" + ((ArrayList)ff[i])[4].ToString();
                    linie[2] = "Factura (Nir)";
                    linie[3] = ((ArrayList)ff[i])[3].ToString();
                    decimal valDoc = 0;
                    try
                    {
                        valDoc = Convert.ToDecimal(((ArrayList)ff[i])[1].ToString());
                    }
                    catch { }
                    linie[4] = cv.transf(valDoc);
                    SF += valDoc;
                    linie[5] = ((ArrayList)ff[i])[7].ToString();
                    linie[6] = "";
                    linie[7] = ((ArrayList)ff[i])[0].ToString();
                    linie[8] = "NIR " + ((ArrayList)ff[i])[8].ToString();
                    if (afis)
                    {
                        ListViewItem pirnd = new ListViewItem(linie);
                        Lista.Items.Add(pirnd);
                        n++;
                    }
                }
            }

            // alte_op rows are taken as payments, using the same currency, name or id, and date
            // filters as above.
            sel = "select Nume,Val,Tip,NrDoc,An,Luna,Zi,Moneda,Exp from alte_op A where A.IdFirma="+DF.IdFirma+" and A.Moneda='" + ComboMon.Text.Replace("'", "''") + "'";
            if (numeC != "")
            {
                sel = sel + " and ((IdFr=0 and Nume='" + numeC + "') or IdFr=" + id + ")";
            }
            sel = sel + " and (A.An>" + dp1.Year.ToString() + " or (A.An=" + dp1.Year.ToString() + " and A.Luna>" + dp1.Month.ToString() + ") or (A.An=" + dp1.Year.ToString() + " and A.Luna=" + dp1.Month.ToString() + " and A.Zi>=" + dp1.Day.ToString() + ")) and (A.An<" + dp2.Year.ToString() + " or (A.An=" + dp2.Year.ToString() + " and A.Luna<" + dp2.Month.ToString() + ") or (A.An=" + dp2.Year.ToString() + " and A.Luna=" + dp2.Month.ToString() + " and A.Zi<=" + dp2.Day.ToString() + "))";
            sel += " order by An,Luna,Zi";
            ff = mb.ExecSql(sel);
            for (int i = 0; i < ff.Count; i++)
            {
                string datap = ((ArrayList)ff[i])[4].ToString() + ((ArrayList)ff[i])[5].ToString().PadLeft(2, '0') + ((ArrayList)ff[i])[6].ToString().PadLeft(2, '0');
                string[] linie = new string[Lista.Columns.Count];
                linie[0] = "";
                linie[1] = ((ArrayList)ff[i])[6].ToString().PadLeft(2, '0') + "-" + ((ArrayList)ff[i])[5].ToString().PadLeft(2, '0') + "-" + ((ArrayList)ff[i])[4].ToString();
                linie[2] = "Plata Furnizor";
                linie[3] = ((ArrayList)ff[i])[2].ToString() + " " + ((ArrayList)ff[i])[3].ToString();
                decimal valDoc = 0;
                try
                {
                    // Amounts are negated, so a payment of 30 lowers the balance by 30; a value
                    // that does not parse gives 0.
                    valDoc = -Convert.ToDecimal(((ArrayList)ff[i])[1].ToString());
                }
                catch { }
                linie[4] = cv.transf(valDoc);
                SF += valDoc;
                linie[5] = ((ArrayList)ff[i])[7].ToString();
                linie[6] = "";
                linie[7] = ((ArrayList)ff[i])[0].ToString();
                linie[8] = ((ArrayList)ff[i])[8].ToString();
                if (afis)
                {
                    ListViewItem pirnd = new ListViewItem(linie);
                    // Payments are red, header and closing rows green, and invoices keep the
                    // default colour.
                    pirnd.ForeColor = Color.Red;
                    Lista.Items.Add(pirnd);
                    n++;
                }
            }

            
            // The sorter gets column 1 and the bounds nr and nr + n, which span exactly the rows
            // this call added. It is set back to null after Sort, because a non-null
            // ListViewItemSorter makes the ListView sort again whenever items are added.
            Lista.ListViewItemSorter = new ListViewItemComparer(1, nr, nr + n, true);
            Lista.Sort();
            Lista.ListViewItemSorter = null;
            
            if (!afis)
            {
                return SF;
            }
            else
            {
                // The running balance is rebuilt from the displayed rows after sorting, because SF
                // summed the three sources in query order. Example: header 100.00, then an invoice
                // of 50 and a payment of -30, give 150 and 120 in column 6, and 120 is returned.
                SF = 0;
                // nr - 1 is the header added above, so this guard always holds when afis is true;
                // a header with an empty column 6 seeds 0.
                if (nr - 1 >= 0)
                {
                    try
                    {
                        if (Lista.Items[nr - 1].SubItems[6].Text.Length > 0)
                        {
                            SF = Convert.ToDecimal(Lista.Items[nr-1].SubItems[6].Text);
                        }
                    }
                    catch { }
                }
                // Numbers rows from 1 and writes the balance after each row; the loop runs to the
                // end of Lista, which here is the last row this call added.
                for (int i = nr; i < Lista.Items.Count; i++)
                {
                    int poz = i + 1 - nr;
                    Lista.Items[i].SubItems[0].Text = poz.ToString() + ".";
                    try
                    {
                        SF += Convert.ToDecimal(Lista.Items[i].SubItems[4].Text.ToString());
                    }
                    catch { }
                    Lista.Items[i].SubItems[6].Text = cv.transf(SF);
                }
                
                // A blank green row closes the block; print and PDF read the final balance from
                // the row before it, at Count - 2.
                if (afis)
                {
                    string[] linie = new string[Lista.Columns.Count];
                    ListViewItem pirnd = new ListViewItem(linie);
                    pirnd.ForeColor = Color.Green;
                    Lista.Items.Add(pirnd);
                }
                return SF;
            }
        }
        #endregion
        /// <summary>
        /// Resets the criteria only; Lista keeps what was shown until the next Afiseaza.
        /// </summary>
        private void button12_Click(object sender, System.EventArgs e)
        {
            ComboMon.Text = "RON";
            ComboC.Text = "";
            CheckP.CheckState = CheckState.Unchecked;
        }

        private void button5_Click(object sender, System.EventArgs e)
        {
            Afiseaza();
        }
        /// <summary>
        /// Prints the ledger on screen; after the print dialog, the same document also opens in a
        /// maximized preview whether or not the user printed.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            bool ok = true;
            if (Lista.Items.Count == 0) ok = false;
            else
            {
                // A ledger starts with a header row whose column 0 is empty, while summaries start
                // with "1.", so summaries and an empty list are refused.
                if (Lista.Items[0].SubItems[0].Text != "") ok = false;
            }
            if(!ok) new MessageBoxF(3, "Pentru a printa o fisa trebuie sa selectati una !!!", "Selectati o fisa furnizor !!!", "Nu este afisata in lista nici o fisa. \nPentru a putea printa/salva in PDF o fisa trebuie selectata o fisa de furnizor.").ShowDialog();
            else
            {
                // Index restarts at 0 so the first page begins with the first row of Lista.
                Index = 0;
                PrintDocument myDocument = new PrintDocument();
                myDocument.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
                // Picks the first paper size whose Kind prints as A4; if there is none, the
                // printer's default size stays.
                for (int i = 0; i < myDocument.PrinterSettings.PaperSizes.Count; i++)
                    if (myDocument.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                    {
                        myDocument.DefaultPageSettings.PaperSize = myDocument.PrinterSettings.PaperSizes[i];
                        break;
                    }
                myDocument.DefaultPageSettings.Landscape = false;
                PrintPreviewDialog pr = new PrintPreviewDialog();
                myDocument.PrintPage += new PrintPageEventHandler(PrintFisa_PrintPage);

                try
                {
                    PrintDialog pd = new PrintDialog();
                    pd.Document = myDocument;
                    // Print runs only on OK; the preview below runs either way, and it starts from
                    // the top because PrintFisa_PrintPage sets Index back to 0 at the end of a
                    // job.
                    if (pd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            myDocument.Print();
                        }
                        catch
                        {
                            new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                        }
                    }
                    // Sets the preview window's caption and maximizes it before showing the same
                    // document.
                    pr.FindForm().Text = "Printare Fisa Furnizor";
                    pr.FindForm().WindowState = FormWindowState.Maximized;
                    pr.Document = myDocument;
                    pr.ShowDialog();
                }
                catch
                {
                    new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                }
            }
        }

        #region PrintFacturaFinala, DesenFacturaFinala
        /// <summary>
        /// Draws one printed page: the company block with an optional logo, the column headings,
        /// then up to 36 Lista rows, 20 units each, from y 330 to y 1030. The footer shows either a
        /// page balance with HasMorePages set, or the final balance.
        /// </summary>
        private void PrintFisa_PrintPage(object sender, PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            System.Drawing.Font fo7 = new System.Drawing.Font("Arial", 10);
            System.Drawing.Font fo8 = new System.Drawing.Font("Arial", 8);
            System.Drawing.Font fo9 = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
            System.Drawing.Font fo10 = new System.Drawing.Font("Arial", 12);
            System.Drawing.Font fo11 = new System.Drawing.Font("Arial", 12, FontStyle.Bold);
            System.Drawing.Font fo12 = new System.Drawing.Font("Times New Roman", 20, FontStyle.Bold);

            System.Drawing.Graphics g;
            g = e.Graphics;
            System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Pen blackPen = new System.Drawing.Pen(b, 1);
            System.Drawing.Pen blackPen1 = new System.Drawing.Pen(b, 2);
            System.Drawing.StringFormat drawFormat0 = new System.Drawing.StringFormat();
            drawFormat0.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            drawFormat0.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            drawFormat0.Alignment = System.Drawing.StringAlignment.Near;
            drawFormat0.LineAlignment = StringAlignment.Center;

            System.Drawing.StringFormat drawFormat1 = new System.Drawing.StringFormat();
            drawFormat1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            drawFormat1.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            drawFormat1.Alignment = StringAlignment.Center;
            drawFormat1.LineAlignment = StringAlignment.Center;

            System.Drawing.StringFormat drawFormat2 = new System.Drawing.StringFormat();
            drawFormat2.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            drawFormat2.FormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            drawFormat2.Alignment = StringAlignment.Far;
            drawFormat2.LineAlignment = StringAlignment.Center;

            bool img = false;
            // PG, the page total in the footer, assumes 36 rows per page: 40 rows give 40 / 36 + 1
            // = 2.
            int PG = Lista.Items.Count / 36 + 1;

            #region DateFurnizor
            try
            {
                // The logo folder is the first line of conect.txt in the current directory with
                // date.mid removed; without that file, the current directory itself is used.
                string DIR1 = System.IO.Directory.GetCurrentDirectory() + "/";
                if (System.IO.File.Exists(DIR1 + "\\conect.txt"))
                {
                    System.IO.StreamReader str = new System.IO.StreamReader(DIR1 + "\\conect.txt");
                    string line0 = str.ReadLine();
                    if (line0 != null)
                    {
                        DIR1 = line0.Replace("date.mid", "");
                    }
                    str.Close();
                }


                // Any failure reading or scaling the logo is swallowed, and the page prints
                // without it.
                if (System.IO.File.Exists(DIR1 + "File/" + DF.Sigla))
                {
                    System.Drawing.Image im = System.Drawing.Image.FromFile(DIR1 + "File/" + DF.Sigla);
                    // Shrinks the logo to at most 270 wide, then at most 150 high, keeping the
                    // ratio: 540 x 200 becomes 270 x 100 and stops, while 200 x 300 becomes 100 x
                    // 150.
                    if (im.Width > 270)
                    {
                        im = im.GetThumbnailImage(270, 270 * im.Height / im.Width, new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    if (im.Height > 150)
                    {
                        im = im.GetThumbnailImage(150 * im.Width / im.Height, 150, new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                    }
                    // The logo is right-aligned so that it ends at x 750, the table's right edge.
                    g.DrawImage(im, new Rectangle(750 - im.Width, 30, im.Width, im.Height));
                    img = true;
                }

            }
            catch { }

            // Company details block; Obs1 and Obs2 add a line only when they are not empty.
            string sirAntet = "C.I.F. : " + DF.Cod + "   Nr ord reg com : " + DF.Reg + "\nSediul : " + DF.Sediul + "   Judet : " + DF.Judet +
                    "\nCont : " + DF.Cont + "\nBanca : " + DF.Banca + "\nCapital Social : " + DF.Capital;
            if (DF.Obs1.Length > 0) sirAntet += "\n" + DF.Obs1;
            if (DF.Obs2.Length > 0) sirAntet += "\n" + DF.Obs2;

            g.DrawString(DF.NumeFirma.ToString(), fo9, b, new Rectangle(40, 20, 700, 20), drawFormat0);
            g.DrawString(sirAntet, fo7, b, new Rectangle(40, 36, 440, 190), drawFormat0);

            g.DrawString("Fisa Furnizor : " + ComboC.Text, fo11, b, new Rectangle(40, 240, 710, 30), drawFormat1);
            SolidBrush ba = new SolidBrush(Color.FromName(DF.CulFactura));
            Rectangle[] r = new Rectangle[1];
            // The shaded bands for the heading and footer, and later every odd row, are drawn only
            // when DF.MP has exactly two characters, in the colour named by DF.CulFactura.
            if (DF.MP.Length == 2)
            {
                r[0] = new Rectangle(40, 270, 710, 60);
                g.FillRectangle(ba, r[0]);
                r[0] = new Rectangle(40, 1050, 710, 20);
                g.FillRectangle(ba, r[0]);
            }
            g.DrawLine(blackPen, 40, 270, 750, 270);
            g.DrawLine(blackPen, 40, 330, 750, 330);
            g.DrawLine(blackPen, 40, 1050, 750, 1050);
            g.DrawLine(blackPen, 40, 1070, 750, 1070);

            // The heading columns at x 40, 100, 230, 360, 490, 590 and 650 match Lista columns 0
            // to 6; columns 7 and 8 are not printed.
            g.DrawString("Nr.\ncrt.", fo9, b, new Rectangle(40, 270, 60, 60), drawFormat1);
            g.DrawString("Data", fo9, b, new Rectangle(100, 270, 130, 60), drawFormat1);
            g.DrawString("Tip Document", fo9, b, new Rectangle(230, 270, 130, 60), drawFormat0);
            g.DrawString("Numar Document", fo9, b, new Rectangle(360, 270, 130, 60), drawFormat0);
            g.DrawString("Suma", fo9, b, new Rectangle(490, 270, 100, 60), drawFormat2);
            g.DrawString("Moneda", fo9, b, new Rectangle(590, 270, 60, 60), drawFormat1);
            g.DrawString("Sold", fo9, b, new Rectangle(650, 270, 100, 60), drawFormat2);
            g.DrawString("www.quadatix.ro", fo7, b, new Rectangle(40, 1070, 710, 20), drawFormat2);
            #endregion

            // Row i of the list lands at y 330 + (i - Index) * 20, so each page restarts at 330.
            for (int i = Index; i < Lista.Items.Count; i++)
            {
                if (i % 2 == 1)
                    if (DF.MP.Length == 2)
                    {
                        r[0] = new Rectangle(40, 330 + (i - Index) * 20, 710, 20);
                        g.FillRectangle(ba, r[0]);
                    }
                g.DrawString(Lista.Items[i].SubItems[0].Text.ToString(), fo7, b, new Rectangle(40, 330 + (i - Index) * 20, 60, 20), drawFormat1);
                g.DrawString(Lista.Items[i].SubItems[1].Text.ToString(), fo7, b, new Rectangle(100, 330 + (i - Index) * 20, 130, 20), drawFormat1);
                g.DrawString(Lista.Items[i].SubItems[2].Text.ToString(), fo7, b, new Rectangle(230, 330 + (i - Index) * 20, 130, 20), drawFormat0);
                g.DrawString(Lista.Items[i].SubItems[3].Text.ToString(), fo7, b, new Rectangle(360, 330 + (i - Index) * 20, 130, 20), drawFormat0);
                g.DrawString(Lista.Items[i].SubItems[4].Text.ToString(), fo7, b, new Rectangle(490, 330 + (i - Index) * 20, 100, 20), drawFormat2);
                g.DrawString(Lista.Items[i].SubItems[5].Text.ToString(), fo7, b, new Rectangle(590, 330 + (i - Index) * 20, 60, 20), drawFormat1);
                g.DrawString(Lista.Items[i].SubItems[6].Text.ToString(), fo7, b, new Rectangle(650, 330 + (i - Index) * 20, 100, 20), drawFormat2);
                // y 1030 is the 36th row on the page (i - Index = 35). Index moves past it, its
                // running balance becomes the page balance, and the page number is Index / 36: 36
                // / 36 = 1, then 72 / 36 = 2. HasMorePages asks for another call, which continues
                // from Index.
                if (330 + (i - Index) * 20 == 1030)
                {
                    Index = i + 1;
                    g.DrawString("Sold Pagina", fo7, b, new Rectangle(40, 1050, 100, 20), drawFormat1);
                    g.DrawString(Lista.Items[i].SubItems[6].Text.ToString(), fo7, b, new Rectangle(650, 1050, 100, 20), drawFormat2);

                    int npg = Index / 36;
                    g.DrawString("Pagina " + npg.ToString() + "/" + PG.ToString(), fo7, b, new Rectangle(40, 1070, 750, 20), drawFormat1);

                    e.HasMorePages = true;
                    return;
                }
            }
            // Reached only when the rows ran out on this page, so this page is numbered as the
            // last one.
            g.DrawString("Pagina " + PG.ToString() + "/" + PG.ToString(), fo7, b, new Rectangle(40, 1070, 750, 20), drawFormat1);
            g.DrawString("Sold Final", fo7, b, new Rectangle(40, 1050, 100, 20), drawFormat1);
            try
            {
                // Count - 2 skips the blank row that ends the ledger; with a single row the index
                // is -1, and the catch leaves the value out.
                if (Lista.Items.Count > 0)
                    g.DrawString(Lista.Items[Lista.Items.Count - 2].SubItems[6].Text.ToString(), fo7, b, new Rectangle(650, 1050, 100, 20), drawFormat2);
            }
            catch { }
            // Back to 0 so the preview, or a later job, starts at the first row.
            Index = 0;

        }
        #endregion


        /// <summary>
        /// Same check as button1_Click: only a ledger with its header row first can be saved as
        /// PDF.
        /// </summary>
        private void button11_Click(object sender, System.EventArgs e)
        {
            bool ok = true;
            if (Lista.Items.Count == 0) ok = false;
            else
            {
                if (Lista.Items[0].SubItems[0].Text != "") ok = false;
            }
            if (!ok) new MessageBoxF(3, "Pentru a printa o fisa trebuie sa selectati una !!!", "Selectati o fisa furnizor !!!", "Nu este afisata in lista nici o fisa. \nPentru a putea printa/salva in PDF o fisa trebuie selectata o fisa de furnizor.").ShowDialog();
            else PrintFisaPDF();
        }
        

        #region FromImageFunctie, FromBitmapFunctie, XColorFromName
        /// <summary>
        /// Converts a GDI+ image for PdfSharp by writing it as PNG into memory and loading an
        /// XImage from that stream.
        /// </summary>
        public PdfSharp.Drawing.XImage FromImageFunctie(System.Drawing.Image img)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            PdfSharp.Drawing.XImage ximg = PdfSharp.Drawing.XImage.FromStream(stream);

            return ximg;
        }

        /// <summary>
        /// Same PNG round trip, for a Bitmap.
        /// </summary>
        public PdfSharp.Drawing.XImage FromBitmapFunctie(System.Drawing.Bitmap bm)
        {
            System.Drawing.Image img = bm;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            PdfSharp.Drawing.XImage ximg = PdfSharp.Drawing.XImage.FromStream(stream);
            return ximg;
        }

        /// <summary>
        /// Resolves a colour name through System.Drawing and copies its ARGB value into an XColor;
        /// PrintFisaPDF uses it for the band colour in DF.CulFactura.
        /// </summary>
        public PdfSharp.Drawing.XColor XColorFromName(string numeculoare)
        {
            PdfSharp.Drawing.XColor xcl = PdfSharp.Drawing.XColor.FromArgb(Color.FromName(numeculoare).ToArgb());
            return xcl;
        }
        #endregion


        /// <summary>
        /// Builds the same layout as PrintFisa_PrintPage on A3 PDF pages, one loop pass per page,
        /// then asks where to save and returns the file name from the save dialog.
        /// </summary>
        public string PrintFisaPDF()
        {
            #region initializare document, page si graphics
            PdfSharp.Pdf.PdfDocument pdfdocument = new PdfSharp.Pdf.PdfDocument();
            pdfdocument.Info.Title = "Quadatix";
            pdfdocument.Info.Author = "VeldeVex IT Group";
            pdfdocument.Info.Subject = "Fisa Furnizor in format PDF";
            pdfdocument.Info.Keywords = "quadatix, factura, veldevex";

            // Index and Pagina restart at 0; the loop ends when a pass draws its rows without
            // reaching the page break.
            Index = 0;
            int Pagina = 0;
            bool NuGata = true;
            int PG = Lista.Items.Count / 36 + 1;
            while (NuGata)
            {
                int PagAnterioara = Pagina;
                PdfSharp.Pdf.PdfPage pdfpage = pdfdocument.AddPage();
                pdfpage.Size = PdfSharp.PageSize.A3;
                PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfpage);

                PdfSharp.Drawing.XSolidBrush blackBrush = new PdfSharp.Drawing.XSolidBrush(PdfSharp.Drawing.XColor.FromKnownColor(PdfSharp.Drawing.XKnownColor.Black));
                PdfSharp.Drawing.XPen pen = new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColor.FromKnownColor(PdfSharp.Drawing.XKnownColor.Black), 1);
                PdfSharp.Drawing.XPen pen1 = new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColor.FromKnownColor(PdfSharp.Drawing.XKnownColor.Black), 2);
                // pen1 is replaced by a pen in DF.CulFactura's colour, which FillPdf strokes line
                // by line to shade bands.
                pen1 = new PdfSharp.Drawing.XPen(XColorFromName(DF.CulFactura), 2);
                Rectangle[] r = new Rectangle[1];

                PdfSharp.Drawing.XFont font10 = new PdfSharp.Drawing.XFont("Arial", 12);
                PdfSharp.Drawing.XFont font8 = new PdfSharp.Drawing.XFont("Arial", 10);
                PdfSharp.Drawing.XFont font9 = new PdfSharp.Drawing.XFont("Arial", 12, PdfSharp.Drawing.XFontStyleEx.Bold);
                PdfSharp.Drawing.XFont font9b = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Bold);
                PdfSharp.Drawing.XFont font7 = new PdfSharp.Drawing.XFont("Arial", 10);
                PdfSharp.Drawing.XFont font11 = new PdfSharp.Drawing.XFont("Times New Roman", 16, PdfSharp.Drawing.XFontStyleEx.Bold);
                PdfSharp.Drawing.XStringFormat drawFormat0 = new PdfSharp.Drawing.XStringFormat();
                drawFormat0.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
                drawFormat0.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;

                PdfSharp.Drawing.XStringFormat drawFormat1 = new PdfSharp.Drawing.XStringFormat();
                drawFormat1.Alignment =PdfSharp.Drawing.XStringAlignment.Center;
                drawFormat1.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;

                PdfSharp.Drawing.XStringFormat drawFormat2 = new PdfSharp.Drawing.XStringFormat();
                drawFormat2.Alignment = PdfSharp.Drawing.XStringAlignment.Far;
                drawFormat2.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;

                #region fisier ar antet
                // Logo lookup and scaling work as in PrintFisa_PrintPage; any failure leaves the
                // page without a logo.
                try
                {
                    string DIR1 = System.IO.Directory.GetCurrentDirectory() + "/";
                    if (System.IO.File.Exists(DIR1 + "\\conect.txt"))
                    {
                        System.IO.StreamReader str = new System.IO.StreamReader(DIR1 + "\\conect.txt");
                        string line0 = str.ReadLine();
                        if (line0 != null)
                        {
                            DIR1 = line0.Replace("date.mid", "");
                        }
                        str.Close();
                    }

                    if (System.IO.File.Exists(DIR1 + "File/" + DF.Sigla))
                    {
                        System.Drawing.Image im = System.Drawing.Image.FromFile(DIR1 + "File/" + DF.Sigla);
                        if (im.Width > 270)
                        {
                            im = im.GetThumbnailImage(270, 270 * im.Height / im.Width, new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                        }
                        if (im.Height > 150)
                        {
                            im = im.GetThumbnailImage(150 * im.Width / im.Height, 150, new System.Drawing.Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                        }
                        // The scaled GDI+ image is converted to an XImage before drawing.
                        gfx.DrawImage(FromImageFunctie(im), new PdfSharp.Drawing.XRect(750 - im.Width, 30,im.Width, im.Height));
                    }
                }
                catch { }
                #endregion

                #region date firma
                string sirAntet = "C.I.F. : " + DF.Cod + "   Nr ord reg com : " + DF.Reg + "\nSediul : " + DF.Sediul + "   Judet : " + DF.Judet +
                    "\nCont : " + DF.Cont + "\nBanca : " + DF.Banca + "\nCapital Social : " + DF.Capital;
                if (DF.Obs1.Length > 0) sirAntet += "\n" + DF.Obs1;
                if (DF.Obs2.Length > 0) sirAntet += "\n" + DF.Obs2;
                gfx.DrawString(DF.NumeFirma.ToString(), font9, blackBrush, new PdfSharp.Drawing.XRect(40, 20, 700, 20), drawFormat0);
                // DrawMyString splits the company block at its line breaks and wraps words to the
                // 440 width.
                DrawMyString(sirAntet, font10, blackBrush, new PdfSharp.Drawing.XRect(40, 36, 440, 190), gfx, false);

                #region mijloc
                gfx.DrawString("Fisa Furnizor : " + ComboC.Text, font9, blackBrush, new PdfSharp.Drawing.XRect(40, 240, 710, 30), drawFormat1);

                if (DF.MP.Length == 2)
                {
                    r[0] = new Rectangle(40, 270, 710, 60);
                    FillPdf(r[0], pen1, gfx);

                    r[0] = new Rectangle(40, 1050, 710, 20);
                    FillPdf(r[0], pen1, gfx);

                }
                gfx.DrawLine(pen, 40, 270, 750, 270);
                gfx.DrawLine(pen, 40, 330, 750, 330);
                gfx.DrawLine(pen, 40, 1050, 750, 1050);
                gfx.DrawLine(pen, 40, 1070, 750, 1070);

                gfx.DrawString("Nr.\ncrt.", font9, blackBrush, new PdfSharp.Drawing.XRect(40, 270, 60, 60), drawFormat1);
                gfx.DrawString("Data", font9, blackBrush, new PdfSharp.Drawing.XRect(100, 270, 130, 60), drawFormat1);
                gfx.DrawString("Tip Document", font9, blackBrush, new PdfSharp.Drawing.XRect(230, 270, 130, 60), drawFormat0);
                gfx.DrawString("Numar Document", font9, blackBrush, new PdfSharp.Drawing.XRect(360, 270, 130, 60), drawFormat0);
                gfx.DrawString("Suma", font9, blackBrush, new PdfSharp.Drawing.XRect(490, 270, 100, 60), drawFormat2);
                gfx.DrawString("Moneda", font9, blackBrush, new PdfSharp.Drawing.XRect(590, 270, 60, 60), drawFormat1);
                gfx.DrawString("Sold", font9, blackBrush, new PdfSharp.Drawing.XRect(650, 270, 100, 60), drawFormat2);
                gfx.DrawString("www.quadatix.ro", font10, blackBrush, new PdfSharp.Drawing.XRect(40, 1070, 710, 20), drawFormat2);
                #endregion
                #endregion
                #region sfarsit





                // Rows sit at y 330 + (i - Index) * 20 as on the printer, but the page-break test
                // comes first. At y 1050 (i - Index = 36), nothing more is drawn, Index becomes i,
                // and row i - 1 gives the page balance. With 40 rows, page 1 draws rows 0 to 35
                // and breaks at 36; page 2 draws rows 36 to 39 and is the last.
                for (int i = Index; i < Lista.Items.Count; i++)
                {
                    if (330 + (i - Index) * 20 >= 1050)
                    {
                        Index = i;
                        Pagina++;
                        gfx.DrawString("Sold Pagina", font10, blackBrush, new PdfSharp.Drawing.XRect(40, 1050, 100, 20), drawFormat1);
                        gfx.DrawString(Lista.Items[i - 1].SubItems[6].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(650, 1050, 100, 20), drawFormat2);
                        gfx.DrawString("Pagina " + Pagina.ToString() + "/" + PG.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(40, 1070, 750, 20), drawFormat1);
                        gfx.DrawLine(pen, 40, 1050, 750, 1050);
                        gfx.DrawLine(pen, 40, 1070, 750, 1070);
                        break;
                    }
                    if (i % 2 == 1)
                        if (DF.MP.Length == 2)
                        {
                            r[0] = new Rectangle(40, 330 + (i - Index) * 20, 710, 20);
                            FillPdf(r[0], pen1, gfx);
                        }
                    gfx.DrawString(Lista.Items[i].SubItems[0].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(40, 330 + (i - Index) * 20, 60, 20), drawFormat1);
                    gfx.DrawString(Lista.Items[i].SubItems[1].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(100, 330 + (i - Index) * 20, 130, 20), drawFormat1);
                    gfx.DrawString(Lista.Items[i].SubItems[2].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(230, 330 + (i - Index) * 20, 130, 20), drawFormat0);
                    gfx.DrawString(Lista.Items[i].SubItems[3].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(360, 330 + (i - Index) * 20, 130, 20), drawFormat0);
                    gfx.DrawString(Lista.Items[i].SubItems[4].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(490, 330 + (i - Index) * 20, 100, 20), drawFormat2);
                    gfx.DrawString(Lista.Items[i].SubItems[5].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(590, 330 + (i - Index) * 20, 60, 20), drawFormat1);
                    gfx.DrawString(Lista.Items[i].SubItems[6].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(650, 330 + (i - Index) * 20, 100, 20), drawFormat2);
                }
                // An unchanged Pagina means no break happened, so this page holds the last rows
                // and gets the final balance and page number.
                if (PagAnterioara == Pagina)
                {
                    Pagina++;
                    gfx.DrawString("Pagina " + Pagina.ToString() + "/" + PG.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(40, 1070, 750, 20), drawFormat1);
                    gfx.DrawString("Sold Final", font10, blackBrush, new PdfSharp.Drawing.XRect(40, 1050, 100, 20), drawFormat1);
                    try
                    {
                        // As in the printer path, Count - 2 skips the blank closing row, and a
                        // one-row list falls into the catch.
                        if (Lista.Items.Count > 0)
                            gfx.DrawString(Lista.Items[Lista.Items.Count - 2].SubItems[6].Text.ToString(), font10, blackBrush, new PdfSharp.Drawing.XRect(650, 1050, 100, 20), drawFormat2);
                    }
                    catch { }
                    NuGata = false;
                }
                #endregion
            }
            #endregion
            #region Save
            // The proposed name is FisaFurnizor_ plus the company name without dots and with
            // spaces as underscores, passed through PathCorect; the dialog opens in the PDF folder
            // under the current directory.
            System.Windows.Forms.SaveFileDialog sareq = new SaveFileDialog();
            sareq.AddExtension = true;
            sareq.DefaultExt = "pdf";
            sareq.OverwritePrompt = true;
            sareq.ValidateNames = true;
            string str1 = System.Environment.CurrentDirectory;
            sareq.InitialDirectory = str1 + "\\PDF";
            sareq.FileName = PathCorect("FisaFurnizor_" + DF.NumeFirma.Replace(".", "").Replace(" ", "_") + ".pdf");
            if (sareq.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // A failed save shows an error message.
                    pdfdocument.Save(sareq.FileName);
                    new MessageBoxF(2, "Fisa furnizorului a fost salvata in format PDF.", "Quadatix").ShowDialog();
                }
                catch
                {
                    new MessageBoxF(3, "Fisa furnizorului nu a putut fi salvata in format PDF !!!", "ATENTIE !!!", "Verificati ca fisierul nu este deschis si ca aveti drept de scriere in folder.").ShowDialog();
                }
            }
            // The save dialog can change the process's current directory; it is set back because
            // the logo code finds conect.txt through the current directory.
            System.Environment.CurrentDirectory = str1;
            return sareq.FileName;
            #endregion
        }
                
        /// <summary>
        /// Shades r by drawing one horizontal line per unit, from r.Y + 1 to r.Y + r.Height - 1,
        /// with pen p; a height of 1 or less draws nothing.
        /// </summary>
        private void FillPdf(Rectangle r, PdfSharp.Drawing.XPen p, PdfSharp.Drawing.XGraphics x)
        {
            for (int i = 1; i < r.Height; i++)
                x.DrawLine(p, r.X, r.Y + i, r.X + r.Width, r.Y + i);
        }

        /// <summary>
        /// Splits s at \n into paragraphs and greedily packs space-separated words while the
        /// measured width stays within r.Width. Before drawing each line it moves down by that
        /// line's measured height plus 3, so the first line is drawn at r.Y plus its own height
        /// plus 3. With center true, each line shifts right by half the spare width, never below 0.
        /// </summary>
        private void DrawMyString(string s, PdfSharp.Drawing.XFont f, PdfSharp.Drawing.XBrush b, PdfSharp.Drawing.XRect r, PdfSharp.Drawing.XGraphics g, bool center)
        {
            PdfSharp.Drawing.XStringFormat drawFormat = new PdfSharp.Drawing.XStringFormat();
            drawFormat.LineAlignment = PdfSharp.Drawing.XLineAlignment.BaseLine;

            char[] spl = new char[] { '\n' };
            char[] spl1 = new char[] { ' ' };
            string[] parag = s.Split(spl);
            double y = 0;

            for (int i = 0; i < parag.Length; i++)
            {
                ArrayList sir = new ArrayList();
                string[] cuv = parag[i].Split(spl1);
                string temp = "";
                for (int k = 0; k < cuv.Length; k++)
                {
                    string temp1 = temp + cuv[k] + " ";
                    // When a word would overflow, the line so far is stored and the word starts
                    // the next line; a first word that is too wide on its own is stored alone as a
                    // line.
                    if (g.MeasureString(temp1, f).Width > r.Width)
                    {
                        if (k == 0) temp = temp1;
                        sir.Add(temp);
                        temp = cuv[k] + " ";
                        if (k == 0) temp = "";
                    }
                    else
                    {
                        temp = temp1;
                    }
                }
                // Each paragraph's last line is added here, so even an empty paragraph takes up
                // one line and moves y down.
                sir.Add(temp);
                for (int kk = 0; kk < sir.Count; kk++)
                {
                    y = y + g.MeasureString(sir[kk].ToString(), f).Height + 3;
                    double d = 0;
                    if (center)
                    {
                        d = (r.Width - g.MeasureString(sir[kk].ToString(), f).Width) / 2;
                        if (d < 0) d = 0;
                    }
                    g.DrawString(sir[kk].ToString(), f, b, d + r.X, r.Y + y);

                }
            }
        }

        /// <summary>
        /// Replaces every character listed in Path.InvalidPathChars with '_'; all other characters
        /// pass through unchanged.
        /// </summary>
        public string PathCorect(string pat)
        {
            for (int i = 0; i < System.IO.Path.InvalidPathChars.Length; i++)
            {
                pat = pat.Replace(System.IO.Path.InvalidPathChars[i], '_');
            }
            return pat;

        }
        /// <summary>
        /// On each key release, the combo, the hidden ListaSugestii and DF.SugCom are handed to ss,
        /// followed by the key value.
        /// </summary>
        private void ComboC_KeyUp(object sender, KeyEventArgs e)
        {
            ss.ListaSS(ComboC,ListaSugestii,"",DF.SugCom);
            ss.Show(e.KeyValue);
        }

        /// <summary>
        /// Same call for the currency combo, sharing the one ss instance and ListaSugestii.
        /// </summary>
        private void ComboMon_KeyUp(object sender, KeyEventArgs e)
        {
            ss.ListaSS(ComboMon,ListaSugestii,"",DF.SugCom);
            ss.Show(e.KeyValue);
        }

        /// <summary>
        /// Opens this window's page of the user manual through ManualUtilizare.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            ManualUtilizare ff = new ManualUtilizare();
            ff.Show("https://quadatix.ro/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/rapoarte-2/fisa-furnizor/");
        }

        /// <summary>
        /// When GlobalClass.GlobalUpdateDate is "Update", every MDI sibling named Fundal reloads
        /// through IncarcaDateProces; without an MDI parent, the null reference is caught and
        /// closing goes on.
        /// </summary>
        private void FisaFurnizor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (GlobalClass.GlobalUpdateDate == "Update")
            {
                try
                {
                    if (MdiParent.MdiChildren.Length != 0)
                    {
                        foreach (Form frm in MdiParent.MdiChildren)
                            if (frm.Name == "Fundal")
                            {
                                Fundal mF = (Fundal)frm;
                                mF.IncarcaDateProces();
                            }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Indices 0 to 4 are the report modes and the separator, so only a supplier entry opens
        /// SoldInitial, which receives Conect, this form and DF; Lista is not refreshed here.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            if (ComboC.SelectedIndex > 4)
            {
                SoldInitial fs = new SoldInitial();
                fs.Conect = Conect;
                fs.ferFr = this;
                fs.DF = DF;
                fs.Show();
            }
            else
                new MessageBoxF(3, "Nu ati selectat furnizorul pentru care doriti modificarea soldului !!!", "ATENTIE !!!").ShowDialog();
        }

        #region Dispose, InitializeComponent
        /// <summary>
        /// Designer disposal of components; the close button's Dispose() call reaches this overload
        /// with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Lista's nine columns (Nr., Data, Tip Doc, Nr. Doc, Suma, Moneda,
        /// Sold, Nume Furnizor, Observatii) are the indices 0 to 8 the rest of the form writes and
        /// reads. ListaSugestii starts hidden, and the fixed date-picker values set here are
        /// replaced with today in FisaFurnizor_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FisaFurnizor));
            this.button2 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button11 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.ComboMon = new System.Windows.Forms.ComboBox();
            this.ComboC = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button12 = new System.Windows.Forms.Button();
            this.CheckP = new System.Windows.Forms.CheckBox();
            this.DP1 = new System.Windows.Forms.DateTimePicker();
            this.DP2 = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.Lista = new System.Windows.Forms.ListView();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ListaSugestii = new System.Windows.Forms.ListView();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.button30 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(627, 550);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 25);
            this.button2.TabIndex = 369;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button8.BackgroundImage")));
            this.button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button8.FlatAppearance.BorderSize = 0;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Location = new System.Drawing.Point(730, 550);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(100, 25);
            this.button8.TabIndex = 368;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.button11);
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.ComboMon);
            this.groupBox1.Controls.Add(this.ComboC);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(6, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(821, 83);
            this.groupBox1.TabIndex = 371;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Criterii Cautare";
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label7.Location = new System.Drawing.Point(6, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 15);
            this.label7.TabIndex = 386;
            this.label7.Text = "Nume Furnizor :";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button11
            // 
            this.button11.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button11.BackgroundImage")));
            this.button11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button11.FlatAppearance.BorderSize = 0;
            this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button11.Location = new System.Drawing.Point(747, 32);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(70, 20);
            this.button11.TabIndex = 356;
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button5
            // 
            this.button5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button5.BackgroundImage")));
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Location = new System.Drawing.Point(689, 55);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(130, 25);
            this.button5.TabIndex = 381;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(744, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 20);
            this.button1.TabIndex = 355;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label11.Location = new System.Drawing.Point(7, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(82, 20);
            this.label11.TabIndex = 234;
            this.label11.Text = "Moneda :";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboMon
            // 
            this.ComboMon.Location = new System.Drawing.Point(132, 47);
            this.ComboMon.Name = "ComboMon";
            this.ComboMon.Size = new System.Drawing.Size(103, 21);
            this.ComboMon.TabIndex = 233;
            this.ComboMon.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboMon_KeyUp);
            // 
            // ComboC
            // 
            this.ComboC.Location = new System.Drawing.Point(132, 24);
            this.ComboC.MaxDropDownItems = 30;
            this.ComboC.Name = "ComboC";
            this.ComboC.Size = new System.Drawing.Size(216, 21);
            this.ComboC.TabIndex = 218;
            this.ComboC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboC_KeyUp);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button12);
            this.groupBox2.Controls.Add(this.CheckP);
            this.groupBox2.Controls.Add(this.DP1);
            this.groupBox2.Controls.Add(this.DP2);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Location = new System.Drawing.Point(353, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(337, 67);
            this.groupBox2.TabIndex = 215;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Data Situatie";
            // 
            // button12
            // 
            this.button12.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button12.BackgroundImage")));
            this.button12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button12.FlatAppearance.BorderSize = 0;
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button12.Location = new System.Drawing.Point(309, 46);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(16, 16);
            this.button12.TabIndex = 380;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // CheckP
            // 
            this.CheckP.Location = new System.Drawing.Point(14, 44);
            this.CheckP.Name = "CheckP";
            this.CheckP.Size = new System.Drawing.Size(273, 19);
            this.CheckP.TabIndex = 233;
            this.CheckP.Text = "Afiseaza situatia in perioada selectata";
            this.CheckP.UseVisualStyleBackColor = true;
            // 
            // DP1
            // 
            this.DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DP1.Location = new System.Drawing.Point(57, 19);
            this.DP1.Name = "DP1";
            this.DP1.Size = new System.Drawing.Size(112, 20);
            this.DP1.TabIndex = 211;
            this.DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // DP2
            // 
            this.DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DP2.Location = new System.Drawing.Point(218, 19);
            this.DP2.Name = "DP2";
            this.DP2.Size = new System.Drawing.Size(112, 20);
            this.DP2.TabIndex = 213;
            this.DP2.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // label18
            // 
            this.label18.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label18.Location = new System.Drawing.Point(11, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(48, 20);
            this.label18.TabIndex = 212;
            this.label18.Text = "De la";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label19.Location = new System.Drawing.Point(172, 19);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(48, 20);
            this.label19.TabIndex = 214;
            this.label19.Text = "pana la";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lista
            // 
            this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader19,
            this.columnHeader20,
            this.columnHeader25,
            this.columnHeader26,
            this.columnHeader27,
            this.columnHeader28,
            this.columnHeader29,
            this.columnHeader1,
            this.columnHeader2});
            this.Lista.FullRowSelect = true;
            this.Lista.GridLines = true;
            this.Lista.Location = new System.Drawing.Point(5, 91);
            this.Lista.Name = "Lista";
            this.Lista.Size = new System.Drawing.Size(822, 455);
            this.Lista.TabIndex = 370;
            this.Lista.UseCompatibleStateImageBehavior = false;
            this.Lista.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "Nr.";
            this.columnHeader19.Width = 34;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "Data";
            this.columnHeader20.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader20.Width = 99;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "Tip Doc";
            this.columnHeader25.Width = 110;
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "Nr. Doc";
            this.columnHeader26.Width = 96;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "Suma";
            this.columnHeader27.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader27.Width = 91;
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = "Moneda";
            this.columnHeader28.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader28.Width = 72;
            // 
            // columnHeader29
            // 
            this.columnHeader29.Text = "Sold";
            this.columnHeader29.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader29.Width = 93;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nume Furnizor";
            this.columnHeader1.Width = 201;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Observatii";
            this.columnHeader2.Width = 120;
            // 
            // ListaSugestii
            // 
            this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader17,
            this.columnHeader3,
            this.columnHeader16,
            this.columnHeader18,
            this.columnHeader4,
            this.columnHeader15,
            this.columnHeader21});
            this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListaSugestii.FullRowSelect = true;
            this.ListaSugestii.GridLines = true;
            this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListaSugestii.Location = new System.Drawing.Point(814, 552);
            this.ListaSugestii.Name = "ListaSugestii";
            this.ListaSugestii.Size = new System.Drawing.Size(16, 23);
            this.ListaSugestii.TabIndex = 389;
            this.ListaSugestii.TabStop = false;
            this.ListaSugestii.UseCompatibleStateImageBehavior = false;
            this.ListaSugestii.View = System.Windows.Forms.View.Details;
            this.ListaSugestii.Visible = false;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Width = 0;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Stoc";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 30;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Nume";
            this.columnHeader16.Width = 90;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Pret";
            this.columnHeader18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader18.Width = 30;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "SI";
            this.columnHeader4.Width = 0;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Cod Ean";
            this.columnHeader15.Width = 90;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "Cod Produs";
            this.columnHeader21.Width = 90;
            // 
            // button30
            // 
            this.button30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.button30.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button30.BackgroundImage")));
            this.button30.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button30.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button30.FlatAppearance.BorderSize = 0;
            this.button30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button30.Location = new System.Drawing.Point(6, 552);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(90, 20);
            this.button30.TabIndex = 393;
            this.button30.UseVisualStyleBackColor = true;
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // FisaFurnizor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(832, 578);
            this.Controls.Add(this.button30);
            this.Controls.Add(this.ListaSugestii);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Lista);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button8);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FisaFurnizor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fisa Furnizor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FisaFurnizor_FormClosing);
            this.Load += new System.EventHandler(this.FisaFurnizor_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
