/*
 * Shows a product's stock ledger for one warehouse, or for every warehouse in turn, as a ListView
 * with a running balance, and prints it as a paged stock card. On load, UpdateG fills the
 * warehouse combo from the database and copies the product lists from GlobalClass caches into
 * parallel ArrayLists, whose positions match the items of ComboProd. Afiseaza works out which
 * warehouse and product to show and calls AfiseazaMagazie, which reads movements through the
 * Gestiune object `g` and adds rows. The print handler and the double-click handler then read
 * those rows back by column position, so the columns' order is shared between filling, printing
 * and opening the source document.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Summary description for FisaProdus.
	/// </summary>

    public class FisaProdus : System.Windows.Forms.Form
    {
        public System.Windows.Forms.ToolTip ToolTip1;
        /// <summary>
        /// Built in FisaProdus_Load only after UpdateG has run. AfiseazaMagazie reads stock through
        /// it, so no listing can be produced before Load has completed.
        /// </summary>
        public Gestiune g;
        private System.Windows.Forms.ContextMenu Meniu;
        public System.Windows.Forms.ListView Lista;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Item positions in this combo match the parallel product lists below, so SelectedIndex is
        /// used directly as an index into IdProd, CodProd, UMProd and the others.
        /// </summary>
        public DelayComboBox ComboProd;
        /// <summary>
        /// Item positions match IdG, which holds the warehouse Id for each name shown here.
        /// </summary>
        public System.Windows.Forms.ComboBox ComboG;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        /// <summary>
        /// CT and FT are kept mutually exclusive by their Click handlers. FT chooses which price
        /// fields AfiseazaMagazie writes into columns 5 to 8, and is checked on load.
        /// </summary>
        public System.Windows.Forms.CheckBox CT;
        public System.Windows.Forms.CheckBox FT;
        private System.Windows.Forms.CheckBox DECheck;
        private System.Windows.Forms.DateTimePicker DP1;
        private System.Windows.Forms.DateTimePicker DP2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox PanaCheck;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Button button26;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        /// <summary>
        /// Hidden list that ListaS fills and shows as a suggestion dropdown while the user types in
        /// either combo.
        /// </summary>
        public System.Windows.Forms.ListView ListaSugestii;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.ColumnHeader columnHeader23;

        /// <summary>
        /// Set by the caller before the form is shown. When not empty, Load selects the product
        /// whose IdProd matches and lists it at once. idgestiunesel, or failing that
        /// numegestiunesel, picks the warehouse by Id or by name.
        /// </summary>
        public string idprodsel = "";
        public string idgestiunesel = "";
        public string numegestiunesel = "";

        /// <summary>
        /// Suggestion helper shared by both combos. ListaSS rebinds it to the combo that received
        /// the key before Show is called.
        /// </summary>
        ListaS ss = new ListaS(null, null, "", "");

        /// <summary>
        /// Connection string handed to every MidBase query and to the document forms opened from
        /// the list.
        /// </summary>
        public string Conect="";

        /// <summary>
        /// Background colour applied to rows added when the list already has an odd number of rows,
        /// which gives alternating row shading.
        /// </summary>
        public System.Drawing.Color ListaC = Color.FromArgb(237, 243, 252);

        /// <summary>
        /// Company settings. IdFirma filters every query, nr_zec_cant sets the rounding of
        /// quantities, and DataExpirarii and LotProduse decide whether the expiry and lot columns
        /// are widened.
        /// </summary>
        public DateFirma DF = new DateFirma();

        // date privind produsele din nomenclator
        public ArrayList IdCatProd = new ArrayList(); // Id-ul categoriei

        /// <summary>
        /// Current user. AccesFer with a menu code, or tip 0, decides whether exports and document
        /// windows are allowed.
        /// </summary>
        public UserP Us = new UserP();

        // date privind gestiunile
        ArrayList IdG = new ArrayList();

        /// <summary>
        /// InitializeComponent must run first so that FindAllControls sees the finished control
        /// tree. Setting the static CheckForIllegalCrossThreadCalls to false turns off WinForms'
        /// cross-thread check for every control in the process, not only for this form.
        /// </summary>
        public FisaProdus()
		{
			InitializeComponent();
            Criptare cr = new Criptare();
            cr.FindAllControls(this);
            Control.CheckForIllegalCrossThreadCalls = false;
		}

        private void ButClose_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Parallel per-product lists: element i of each list describes the product at item i of
        /// ComboProd. UpdateG replaces them with copies of the GlobalClass caches, and
        /// UpdateComboProduse rebuilds several of them from the database, so any change to the
        /// combo items must keep every list aligned.
        /// </summary>
        public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(),
            CodProd = new ArrayList(), ValTT = new ArrayList(), ValProd = new ArrayList(), MonProd = new ArrayList(),
            TipProd = new ArrayList(),
            Obs1Prod = new ArrayList(),
            Obs2Prod = new ArrayList(),
            ValProdTVA = new ArrayList(),
            ValProd2 = new ArrayList(), ValTT2 = new ArrayList(),
            ValProd3 = new ArrayList(), ValTT3 = new ArrayList(),
            CotaTVA = new ArrayList(),
            IdPro4Cl = new ArrayList();
        /// <summary>
        /// Another per-product list, filled in step with the others and passed to SelectProd.
        /// </summary>
        public ArrayList CodProdP = new ArrayList();

        /// <summary>
        /// Header values for the printed stock card. Afiseaza sets them for each product it lists,
        /// so after an all-products listing they hold the last product shown.
        /// </summary>
        string NumeFirma = "", Magazia = "", NumeProdus = "", UM = "", Pret = "", Cod = "";
        /// <summary>
        /// Index of the first list row on the page being printed. PrintFisa_PrintPage advances it
        /// by 42 per page, and button7_Click resets it before each print pass.
        /// </summary>
        int Index = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only a right click opens the export and print context menu, at the cursor position
        /// inside the list.
        /// </summary>
        private void Lista_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                Meniu.Show(Lista, new Point(e.X, e.Y));
        }
        /// <summary>
        /// Exports the list to Excel. ExportFP receives the result of AccesFer("00") as NuAcces,
        /// and a message is shown only when ExportExcel returns a non-empty string.
        /// </summary>
        private void apartament_Click0(Object sender, System.EventArgs e)
        {
            ExportFP ex = new ExportFP();
            ex.NuAcces = Us.AccesFer("00");
            string x = ex.ExportExcel(Lista);
            if (x != "")
                new MessageBoxF(2, x, "Mesaj !!!").ShowDialog();
        }

        /// <summary>
        /// Delimited-text export with a comma separator. Unlike the Excel export, the returned
        /// message is always shown, even when it is empty.
        /// </summary>
        private void apartament_Click1(Object sender, System.EventArgs e)
        {
            ExportFP ex = new ExportFP();
            ex.NuAcces = Us.AccesFer("00");
            string x = ex.ExportFile(Lista, ",");
            new MessageBoxF(2, x, "Mesaj !!!").ShowDialog();
        }

        /// <summary>
        /// Same export as the CSV item, but with a pipe character as the separator.
        /// </summary>
        private void apartament_Click2(Object sender, System.EventArgs e)
        {
            ExportFP ex = new ExportFP();
            ex.NuAcces = Us.AccesFer("00");
            string x = ex.ExportFile(Lista, "|");
            new MessageBoxF(2, x, "Mesaj !!!").ShowDialog();
        }

        /// <summary>
        /// Same export, with an empty separator string passed to ExportFile.
        /// </summary>
        private void apartament_Click3(Object sender, System.EventArgs e)
        {
            ExportFP ex = new ExportFP();
            ex.NuAcces = Us.AccesFer("00");
            string x = ex.ExportFile(Lista, "");
            new MessageBoxF(2, x, "Mesaj !!!").ShowDialog();
        }
        /// <summary>
        /// Prints the list through ExportFP.PrintFile. The title joins the selected product's code,
        /// the product name, the current time and the warehouse name. When AccesFer("00") returns
        /// true, printing is refused with a message.
        /// </summary>
        private void apartament_Click4(Object sender, System.EventArgs e)
        {
            ExportFP ex = new ExportFP();
            // With no product selected the code stays empty and only the combo text appears in the
            // title.
            int iP = ComboProd.SelectedIndex;
            string Cod = "";
            if (iP != -1)
                Cod = CodProd[iP].ToString();
            if (Us.AccesFer("00"))
            {
                new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!", "ATENTIE !!!",
                    "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
            }
            else
            {
                string y = ex.PrintFile(Lista, "Fisa : " + Cod + "   " + ComboProd.Text + "        (" +
                    System.DateTime.Now.ToString("dd - MM - yyyy HH:mm:ss") + ")    Gestiune : " + ComboG.Text);
            }
        }
        /// <summary>
        /// Prepares the form. The order matters: the context menu is built, warehouses and products
        /// are loaded, `g` is created, and then any preselected product is shown.
        /// </summary>
        private void FisaProdus_Load(object sender, System.EventArgs e)
        {
            // Tooltip setup is wrapped so that a failure there does not stop the rest of Load.
            try
            {
                ToolTip1.SetToolTip(this.button2, "Se poate selecta un produs dupa mai multe criterii de cautare");
                ToolTip1.SetToolTip(this.button1, "Se afiseaza fisa de magazie a produsului selectat");
                ToolTip1.SetToolTip(this.button5, "Se printeaza la imprimanta fisa de magazie in formularul tipizat");
                ToolTip1.SetToolTip(this.button26, "Se inchide fereastra curenta \nsi se revine la meniul principal");
                ToolTip1.SetToolTip(this.button25, "Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
                ToolTip1.SetToolTip(this.Lista, "Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
            }
            catch
            {

            }
            // Columns 13 (expiry date) and 14 (lot) are created with zero width. They become
            // visible only when the matching company setting is not "0".
            if (DF.DataExpirarii != "0") Lista.Columns[13].Width = 90;
            if (DF.LotProduse != "0") Lista.Columns[14].Width = 90;

            DP1.Format = DateTimePickerFormat.Custom;
            DP1.CustomFormat = "dd - MM - yyyy";
            // Both date pickers start at today and stay disabled until DECheck or PanaCheck is
            // ticked. While disabled, Afiseaza passes the 1900-01-01 default instead of their
            // value.
            DP1.Value = System.DateTime.Now;

            DP2.Format = DateTimePickerFormat.Custom;
            DP2.CustomFormat = "dd - MM - yyyy";
            DP2.Value = System.DateTime.Now;

            DP1.Enabled = false;
            DP2.Enabled = false;


            // The price basis starts on FT. CT is not changed here, and only the Click handlers
            // keep the two boxes opposite.
            FT.CheckState = CheckState.Checked;


            // *** Meniu contextual

            Meniu = new ContextMenu();
            // The order in which the items are added fixes the MenuItems indexes used when the
            // handlers are attached below.
            Meniu.MenuItems.Add("Export in fisier Excel");
            Meniu.MenuItems.Add("Export in fisier (CSV)");
            Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
            Meniu.MenuItems.Add("Export in fisier Text");
            Meniu.MenuItems.Add("Printeaza");

            Meniu.MenuItems[0].Click += new System.EventHandler(apartament_Click0);
            Meniu.MenuItems[1].Click += new System.EventHandler(apartament_Click1);
            Meniu.MenuItems[2].Click += new System.EventHandler(apartament_Click2);
            Meniu.MenuItems[3].Click += new System.EventHandler(apartament_Click3);
            Meniu.MenuItems[4].Click += new System.EventHandler(apartament_Click4);

            // Attached in code, in addition to the handlers wired in InitializeComponent.
            Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(Lista_MouseDown);

            // Incarca combo produsele


            UpdateG();


            // Needs DF and Conect, which the caller sets before the form loads, together with the
            // company's decimal counts.
            g = new Gestiune(DF.IdFirma, Conect, DF.nr_zec, DF.nr_zec_cant);

            // Preselection applies only when a product Id was passed in. The warehouse is matched
            // by Id first and by name only if no Id was given.
            if (idprodsel.Length > 0)

            {
                if (idgestiunesel.Length > 0)
                {
                    // The loop does not stop at a match, so if several entries match, the last one
                    // is selected.
                    for (int i = 0; i < ComboG.Items.Count; i++)
                        if (IdG[i].ToString() == idgestiunesel) ComboG.SelectedIndex = i;
                }
                else if (numegestiunesel.Length > 0)
                {
                    for (int i = 0; i < ComboG.Items.Count; i++)
                        if (ComboG.Items[i].ToString() == numegestiunesel) ComboG.SelectedIndex = i;
                }

                // Maps the product Id back to a combo position through the parallel IdProd list.
                for (int i = 0; i < ComboProd.Items.Count; i++)
                    if (IdProd[i].ToString() == idprodsel) ComboProd.SelectedIndex = i;

                int sel = ComboG.SelectedIndex;
                // Clears the list and shows the preselected product. If no warehouse was matched,
                // every warehouse is listed.
                Afiseaza(true);
            }


        }

        private void button1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Fills the list for the current selection. With no warehouse selected, it loops over
        /// every warehouse: it selects each one, writes a green heading row, calls itself with
        /// sterge false so earlier rows stay, and adds an empty separator row. Afterwards the
        /// warehouse selection is cleared. With a warehouse selected, it lists one product, or all
        /// products after confirmation.
        /// </summary>
        private void Afiseaza(bool sterge)
        {
            if (sterge)
            {
                Lista.Items.Clear();
            }

            // 1900-01-01 is the default for both bounds. It is replaced only by the value of an
            // enabled date picker.
            DateTime d1 = new System.DateTime(1900, 1, 1);
            DateTime d2 = new System.DateTime(1900, 1, 1);

            // Selectarea gestiunii
            int selG = ComboG.SelectedIndex;

            // The recursive call runs with ComboG.SelectedIndex set to i, so it takes the
            // single-warehouse branch for that warehouse.
            if (selG == -1)
            {
                for (int i = 0; i < ComboG.Items.Count; i++)
                {
                    ComboG.SelectedIndex = i;
                    string[] s = new string[Lista.Columns.Count];

                    s[1] = "Gestiunea : ";
                    s[2] = ComboG.Text;

                    ListViewItem Item = new ListViewItem(s);
                    if (Lista.Items.Count % 2 == 1) Item.BackColor = ListaC;
                    Item.ForeColor = Color.Green;
                    Lista.Items.Add(Item);

                    Afiseaza(false);

                    s = new string[Lista.Columns.Count];
                    Item = new ListViewItem(s);
                    if (Lista.Items.Count % 2 == 1) Item.BackColor = ListaC;
                    Lista.Items.Add(Item);
                }
                // Restores the empty selection so that the next call again lists all warehouses.
                ComboG.SelectedIndex = -1;
                ComboG.Text = "";
            }
            else
            {
                bool Toate = false;
                int selP = ComboProd.SelectedIndex;
                if (selP == -1)
                {
                    // The answer to the dialog is read back from GlobalClass.GlobalVar. Clearing
                    // it first means a "DA" left from an earlier dialog cannot count as a yes
                    // here.
                    GlobalClass.GlobalVar = "";
                    new MessageBoxF(4, "Nu ati selectat nici un produs. Doriti afisarea fiselor de magazie pentru toate produsele din lista ???", "ATENTIE !!!",
                        "Daca apasati DA se vor afisa una dupa toate fisele de magazie a tuturor produselor din Nomenclator.\n\n" +
                        "Daca apasati NU atunci nu se va afisa nimic.").ShowDialog();
                    // Any answer other than "DA" ends the call without adding rows. The list has
                    // already been cleared if sterge was true.
                    if (GlobalClass.GlobalVar == "DA") Toate = true;
                    else return;
                }

                if (Toate)
                {
                    // Only products whose type string is "1" get a stock card. Each one gets a
                    // blank row and a green "Fisa Magazie" heading before its movements.
                    for (int i = 0; i < ComboProd.Items.Count; i++)
                        if (TipProd[i].ToString() == "1")
                        {
                            selP = i;
                            string[] s = new string[Lista.Columns.Count];
                            ListViewItem Item = new ListViewItem(s);
                            if (Lista.Items.Count % 2 == 1) Item.BackColor = ListaC;
                            Lista.Items.Add(Item);

                            s[1] = "Fisa Magazie";
                            s[2] = ComboProd.Items[i].ToString();

                            Item = new ListViewItem(s);
                            if (Lista.Items.Count % 2 == 1) Item.BackColor = ListaC;
                            Item.ForeColor = Color.Green;
                            Lista.Items.Add(Item);

                            NumeFirma = DF.NumeFirma;
                            Magazia = ComboG.Text;
                            NumeProdus = ComboProd.Items[i].ToString();
                            UM = UMProd[selP].ToString();
                            // If the sale price, with its commas and dots removed, equals "00000"
                            // (for example "0,0000" or "0.0000"), the price with VAT from ValTT is
                            // printed instead.
                            if (ValProd[selP].ToString().Replace(",", "").Replace(".", "") == "00000") Pret = ValTT[selP].ToString();
                            else Pret = ValProd[selP].ToString();
                            Cod = CodProd[selP].ToString();
                            if (DP1.Enabled) d1 = DP1.Value;
                            if (DP2.Enabled) d2 = DP2.Value;

                            AfiseazaMagazie(selP, selG, d1, d2);
                        }
                }
                else
                {
                    // A selected product whose type is not "1" produces no rows and no message.
                    if (TipProd[selP].ToString() == "1")
                    {
                        NumeFirma = DF.NumeFirma;
                        Magazia = ComboG.Text;
                        NumeProdus = ComboProd.Text;
                        UM = UMProd[selP].ToString();
                        if (ValProd[selP].ToString().Replace(",", "").Replace(".", "") == "00000") Pret = ValTT[selP].ToString();
                        else Pret = ValProd[selP].ToString();

                        Cod = CodProd[selP].ToString();
                        if (DP1.Enabled) d1 = DP1.Value;
                        if (DP2.Enabled) d2 = DP2.Value;
                        AfiseazaMagazie(selP, selG, d1, d2);
                    }
                }
            }
        }

        /// <summary>
        /// Lists one product's movements in one warehouse. GetStoc is asked for everything from
        /// 1900-01-01 up to d2, so the running balance Cant includes movements before d1. Those
        /// earlier movements are only summed, not shown. Type 0 adds its quantity, and every other
        /// type subtracts it.
        /// </summary>
        private void AfiseazaMagazie(int selP, int selG, DateTime d1, DateTime d2)
        {
            Criptare cr = new Criptare();

            // The result is indexed by the numeric product Id, so the element at position
            // int.Parse(IdProd) is taken as this product's list of ObStoc movements.
            ArrayList ProdP = g.GetStoc(IdProd[selP].ToString(), IdG[selG].ToString(), new System.DateTime(1900, 1, 1), d2, false);
            ArrayList P = new ArrayList();
            // If the Id does not parse or that position does not exist, P stays empty and no rows
            // are added, not even the opening balance row.
            try { P = (ArrayList)ProdP[int.Parse(IdProd[selP].ToString())]; }
            catch { }
            // Sorted with ComparaStoc before summing, so the running balance follows that order.
            P.Sort(new ComparaStoc());
            decimal Cant = 0;
            int Nr = 0;
            for (int i = 0; i < P.Count; i++)
            {
                decimal d = ((ObStoc)P[i]).Cantitate;
                if (((ObStoc)P[i]).Tip != 0) d = 0 - d;
                Cant = Cant + d;
                // Compares dates as strings. The row's Data is compared with d1 formatted
                // yyyyMMdd, which gives date order as long as Data uses the same fixed-width form.
                // With the 1900-01-01 default, every movement is shown.
                if (string.Compare(((ObStoc)P[i]).Data.ToString(), d1.ToString("yyyyMMdd")) >= 0)
                {
                    string[] s = new string[Lista.Columns.Count];
                    // Before the first shown movement, a grey opening-balance row shows Cant - d,
                    // the balance before this movement. Example: earlier movements +10 and -3,
                    // then a shown +5; Cant is 12 and d is 5, so the opening balance is 7.
                    if (Nr == 0)
                    {
                        s[2] = "Sold initial";
                        s[4] = cr.transf(Math.Round(Cant - d, DF.nr_zec_cant, MidpointRounding.AwayFromZero).ToString(), DF.nr_zec_cant);

                        ListViewItem Item1 = new ListViewItem(s);
                        if (Lista.Items.Count % 2 == 1) Item1.BackColor = ListaC;
                        Item1.ForeColor = Color.Gray;

                        Lista.Items.Add(Item1);
                        s = new string[Lista.Columns.Count];
                    }

                    Nr = Nr + 1;
                    s[0] = Nr.ToString() + ".";
                    try
                    {
                        // Rearranges Data from yyyyMMdd to dd-MM-yyyy using characters 6-7 for the
                        // day, 4-5 for the month and 0-3 for the year. A shorter value leaves the
                        // date cell empty.
                        s[1] = ((ObStoc)P[i]).Data.Substring(6, 2) + "-" + ((ObStoc)P[i]).Data.Substring(4, 2) + "-" + ((ObStoc)P[i]).Data.Substring(0, 4);
                    }
                    catch
                    {

                    }
                    // Type 0 rows also show DocIntrareNr in brackets after the document and
                    // partner names.
                    if (((ObStoc)P[i]).Tip == 0) s[2] = ((ObStoc)P[i]).Document + " - " + ((ObStoc)P[i]).Furnizor + " (" + ((ObStoc)P[i]).DocIntrareNr + ")";
                    else s[2] = ((ObStoc)P[i]).Document + " - " + ((ObStoc)P[i]).Furnizor;
                    // Column 3 holds the signed quantity, negative for outgoing types, and column
                    // 4 the running balance. Both are rounded half away from zero to nr_zec_cant
                    // places.
                    s[3] = cr.transf(Math.Round(d, DF.nr_zec_cant, MidpointRounding.AwayFromZero).ToString(), DF.nr_zec_cant);
                    s[4] = cr.transf(Math.Round(Cant, DF.nr_zec_cant, MidpointRounding.AwayFromZero).ToString(), DF.nr_zec_cant);

                    #region
                    // Price and value columns depend on the type: type 0 fills both entry (5-6)
                    // and exit (7-8), type 1 only exit, and types 2 and 3 only entry. FT picks the
                    // PUFT/VFT fields, otherwise PUCT/VCT are used.
                    if (((ObStoc)P[i]).Tip == 0)
                    {
                        if (FT.CheckState == CheckState.Checked)
                        {
                            s[5] = ((ObStoc)P[i]).PUFT_int.ToString();
                            s[6] = ((ObStoc)P[i]).VFT_int.ToString();
                            s[7] = ((ObStoc)P[i]).PUFT_ies.ToString();
                            s[8] = ((ObStoc)P[i]).VFT_ies.ToString();
                        }
                        else
                        {
                            s[5] = ((ObStoc)P[i]).PUCT_int.ToString();
                            s[6] = ((ObStoc)P[i]).VCT_int.ToString();
                            s[7] = ((ObStoc)P[i]).PUCT_ies.ToString();
                            s[8] = ((ObStoc)P[i]).VCT_ies.ToString();
                        }
                    }
                    else if (((ObStoc)P[i]).Tip == 1)
                    {
                        if (FT.CheckState == CheckState.Checked)
                        {
                            s[7] = ((ObStoc)P[i]).PUFT_ies.ToString();
                            s[8] = ((ObStoc)P[i]).VFT_ies.ToString();
                        }
                        else
                        {
                            s[7] = ((ObStoc)P[i]).PUCT_ies.ToString();
                            s[8] = ((ObStoc)P[i]).VCT_ies.ToString();
                        }
                    }
                    else if (((ObStoc)P[i]).Tip == 2 || ((ObStoc)P[i]).Tip == 3)
                    {
                        if (FT.CheckState == CheckState.Checked)
                        {
                            s[5] = ((ObStoc)P[i]).PUFT_int.ToString();
                            s[6] = ((ObStoc)P[i]).VFT_int.ToString();
                        }
                        else
                        {
                            s[5] = ((ObStoc)P[i]).PUCT_int.ToString();
                            s[6] = ((ObStoc)P[i]).VCT_int.ToString();
                        }
                    }
                    #endregion
                    #region
                    // Columns 11 and 12 hold the document number, with its text prefix removed,
                    // and a short document kind. The print routine uses them for the Numar and Fel
                    // columns, and the double-click handler dispatches on column 12.
                    if (((ObStoc)P[i]).Tip == 0)
                    {
                        try
                        {
                            s[11] = ((ObStoc)P[i]).Document.Replace("Nir nr. ", "");
                        }
                        catch
                        {

                        }
                        s[12] = "NIR";
                        s[13] = ((ObStoc)P[i]).DataScadenta.ToString();
                        s[14] = ((ObStoc)P[i]).LotProduse.ToString();
                    }
                    else if (((ObStoc)P[i]).Tip == 1)
                    {
                        // The checks are not exclusive. If a document text contains more than one
                        // prefix, the last matching check sets the number and kind. If none match,
                        // both columns stay empty.
                        if (((ObStoc)P[i]).Document.IndexOf("Factura ") >= 0)
                        {
                            s[11] = ((ObStoc)P[i]).Document.Replace("Factura ", "");
                            s[12] = "FF";
                        }
                        if (((ObStoc)P[i]).Document.IndexOf("Aviz nr. ") >= 0)
                        {
                            s[11] = ((ObStoc)P[i]).Document.Replace("Aviz nr. ", "");
                            s[12] = "AV";
                        }
                        if (((ObStoc)P[i]).Document.IndexOf("BF ") >= 0)
                        {
                            s[11] = ((ObStoc)P[i]).Document.Replace("BF ", "");
                            s[12] = "BF";
                        }

                    }
                    else if (((ObStoc)P[i]).Tip == 2)
                    {
                        try
                        {
                            s[11] = ((ObStoc)P[i]).Document.Replace("Bon nr. ", "");
                        }
                        catch
                        {

                        }
                        s[12] = "BC";
                    }
                    else if (((ObStoc)P[i]).Tip == 3)
                    {
                        if (((ObStoc)P[i]).Document.IndexOf("Rap nr. ") >= 0)
                        {
                            s[11] = ((ObStoc)P[i]).Document.Replace("Rap nr. ", "");
                            s[12] = "RAP";
                        }
                        if (((ObStoc)P[i]).Document.IndexOf("Aviz nr. ") >= 0)
                        {
                            s[11] = ((ObStoc)P[i]).Document.Replace("Aviz nr. ", "");
                            s[12] = "AV";
                        }
                    }
                    #endregion
                    // Column 15 keeps the source document Id. An empty value makes double-click do
                    // nothing for that row.
                    s[15] = ((ObStoc)P[i]).IdDoc;
                    ListViewItem Item = new ListViewItem(s);
                    if (Lista.Items.Count % 2 == 1) Item.BackColor = ListaC;
                    // Rows with a negative quantity, meaning every non-entry movement with a
                    // positive quantity, are drawn in red.
                    if (d < 0) Item.ForeColor = Color.Red;
                    Lista.Items.Add(Item);
                }
            }
        }

        /// <summary>
        /// Reloads the product combo and the per-product lists from the produse table for this
        /// company, restricted to type 1 and sorted by name ignoring case. Each result row adds one
        /// combo item and one element to every list, which keeps them aligned. ValProd2, ValTT2,
        /// ValProd3, ValTT3, CotaTVA and IdPro4Cl are not rebuilt here.
        /// </summary>
        public void UpdateComboProduse()
        {
            MidBase m=new MidBase(Conect);
            string sel = "";
            ArrayList arr = null;

            ComboProd.Items.Clear();
                ValProd = new ArrayList(); MonProd = new ArrayList(); UMProd = new ArrayList(); IdProd = new ArrayList(); TipProd = new ArrayList();
                Obs1Prod = new ArrayList(); Obs2Prod = new ArrayList(); CodProd = new ArrayList(); IdCatProd = new ArrayList();
                ValTT = new ArrayList(); CodProdP = new ArrayList();

                // DF.IdFirma is joined straight into the SQL text.
                sel = "select Nume,Val,Mon,UM,Id,Tip,Obs1,Obs2,Cod,IdCat,ValTVA,CodP from produse where IdFirma=" + DF.IdFirma + " and Tip=1 order by Nume collate nocase";

                arr = m.ExecSql(sel);
                
                for (int i = 0; i < arr.Count; i++)
                {
                    ComboProd.Items.Add(((ArrayList)arr[i])[0].ToString());
                    ValProd.Add(((ArrayList)arr[i])[1].ToString());
                    MonProd.Add(((ArrayList)arr[i])[2].ToString());
                    UMProd.Add(((ArrayList)arr[i])[3].ToString());
                    IdProd.Add(((ArrayList)arr[i])[4].ToString());
                    TipProd.Add(((ArrayList)arr[i])[5].ToString());
                    Obs1Prod.Add(((ArrayList)arr[i])[6].ToString());
                    Obs2Prod.Add(((ArrayList)arr[i])[7].ToString());
                    CodProd.Add(((ArrayList)arr[i])[8].ToString());
                    IdCatProd.Add(((ArrayList)arr[i])[9].ToString());
                    ValTT.Add(((ArrayList)arr[i])[10].ToString());
                    CodProdP.Add(((ArrayList)arr[i])[11].ToString());

                }
        }

        /// <summary>
        /// Loads warehouses into ComboG and IdG in matching order, then fills ComboProd and the
        /// per-product lists from the GlobalClass caches. The lists are copied into new ArrayLists,
        /// so later changes on this form do not touch the shared caches. Items are appended without
        /// clearing, so calling it twice would duplicate the entries.
        /// </summary>
        private void UpdateG()
        {
            
            MidBase m = new MidBase(Conect);
            string sel = "";
            ArrayList arr = null;

            sel = "select Nume,Id from nir_gestiune where IdFirma=" + DF.IdFirma + " order by Nume collate nocase";

            arr = m.ExecSql(sel);         
           
            for (int i = 0; i < arr.Count; i++)
            {
                ComboG.Items.Add(((ArrayList)arr[i])[0].ToString());
                IdG.Add(((ArrayList)arr[i])[1].ToString());

            }

            // A company with exactly one warehouse gets it preselected, so Afiseaza does not loop
            // over all warehouses.
            if (ComboG.Items.Count == 1) ComboG.SelectedIndex = 0;
            ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
            MonProd = new ArrayList(GlobalClass.GlobalMonProd);
            UMProd = new ArrayList(GlobalClass.GlobalUmProd);
            // IdProd is copied from GlobalIdPro4CL, the same source as IdPro4Cl, so both hold the
            // same Ids.
            IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
            TipProd = new ArrayList(GlobalClass.GlobalTipProd);
            Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
            Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
            CodProd = new ArrayList(GlobalClass.GlobalCodProd);
            ValProd = new ArrayList(GlobalClass.GlobalValProd);
            ValTT = new ArrayList(GlobalClass.GlobalValTT);
            ValProd2 = new ArrayList(GlobalClass.GlobalValProd2);
            ValTT2 = new ArrayList(GlobalClass.GlobalValTT2);
            ValProd3 = new ArrayList(GlobalClass.GlobalValProd3);
            ValTT3 = new ArrayList(GlobalClass.GlobalValTT3);
            CotaTVA = new ArrayList(GlobalClass.GlobalCotaTVA);
            IdPro4Cl = new ArrayList(GlobalClass.GlobalIdPro4CL);
            IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
            CodProdP = new ArrayList(GlobalClass.GlobalCodProdP);

        }
     
        private void button4_Click(object sender, System.EventArgs e)
        {

        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            
        }

        private void FT_CheckedChanged(object sender, System.EventArgs e)
        {
           

        }

        /// <summary>
        /// Keeps the price basis to exactly one box: checking FT unchecks CT, and unchecking FT
        /// checks CT. The list is redrawn only on the next display.
        /// </summary>
        private void FT_Click(object sender, System.EventArgs e)
        {
            if (FT.CheckState == CheckState.Checked) CT.CheckState = CheckState.Unchecked;
            else CT.CheckState = CheckState.Checked;
           

        }

        /// <summary>
        /// Mirror of FT_Click, so the two boxes always end in opposite states after a click.
        /// </summary>
        private void CT_Click(object sender, System.EventArgs e)
        {
            if (CT.CheckState == CheckState.Checked) FT.CheckState = CheckState.Unchecked;
            else FT.CheckState = CheckState.Checked;

        }
        /// <summary>
        /// Enter shows the selected product. If nothing is selected, the typed text is looked up as
        /// a product code. Any other key updates the suggestion list.
        /// </summary>
        private void ComboProd_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                if (ComboProd.SelectedIndex != -1) Afiseaza(true);
                else if (ComboProd.Text.Length > 0)
                {
                    MidBase m = new MidBase(Conect);
                    // Single quotes are doubled before the text is placed inside SQL string
                    // literals.
                    string s = ComboProd.Text.Replace("'", "''");
                    // Cod may hold several codes separated by semicolons. The four conditions
                    // match the whole field, the first, a middle, or the last code. Example: for
                    // Cod "A1;B2;C3", typing "B2" matches the pattern '%;B2;%'.
                    string sel = "select Nume,Cod,Id from produse where IdFirma=" + DF.IdFirma + " and (Cod='" + s + "' or Cod like '" + s + ";%' or Cod like '%;" + s + ";%' or Cod like '%;" + s + "')";
                    ArrayList arr = m.ExecSql(sel);
                    string nume = "";
                    string cod = "";
                    // Only the last matching row is kept. If there is no match, nume stays empty
                    // and nothing is displayed.
                    for (int i = 0; i < arr.Count; i++)
                    {
                        nume = ((ArrayList)arr[i])[0].ToString();
                        cod = ((ArrayList)arr[i])[1].ToString();
                    }
                    if (nume.Length > 0)
                    {
                        ComboProd.Text = nume;

                        for (int i = 0; i < ComboProd.Items.Count; i++)
                        {
                            // Selects the combo item whose name and CodProd both equal the found
                            // row. If no item qualifies, the selection stays at -1 and Afiseaza
                            // asks whether to list all products.
                            if (ComboProd.Items[i].ToString() == nume && cod == CodProd[i].ToString()) ComboProd.SelectedIndex = i;
                        }
                        Afiseaza(true);
                    }
                }
            }
            else
            {
                ss.ListaSS(ComboProd, ListaSugestii, "Produs", DF.SugCom, DF);
                ss.Show(e.KeyValue);
            }
        }

        private void ComboG_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter lists right away. With no warehouse selected, that means every warehouse.
            if (e.KeyValue == (int)Keys.Enter)
                Afiseaza(true);
            else
            {
                ss.ListaSS(ComboG, ListaSugestii, "", DF.SugCom);
                ss.Show(e.KeyValue);
            }
        }

        /// <summary>
        /// A new AutoCompleteCombo is created on each key press using the company's AutoCom
        /// setting.
        /// </summary>
        private void ComboProd_KeyPress(object sender, KeyPressEventArgs e)
        {
            AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
            a.AutoComplete(ComboProd, e);
        }

        private void ComboG_KeyPress(object sender, KeyPressEventArgs e)
        {
            AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
            a.AutoComplete(ComboG, e);
        }

        /// <summary>
        /// While unchecked, DP1 stays disabled and Afiseaza leaves the lower bound at 1900-01-01,
        /// so every movement is shown.
        /// </summary>
        private void DECheck_CheckedChanged(object sender, System.EventArgs e)
        {
            if (DECheck.CheckState == CheckState.Checked) DP1.Enabled = true;
            else DP1.Enabled = false;
        }

        /// <summary>
        /// While unchecked, DP2 stays disabled and the upper bound passed to GetStoc stays at
        /// 1900-01-01.
        /// </summary>
        private void PanaCheck_CheckedChanged(object sender, System.EventArgs e)
        {
	        if (PanaCheck.CheckState == CheckState.Checked) DP2.Enabled=true;
	        else DP2.Enabled=false;		


        }

        /// <summary>
        /// Draws one A4 page of the stock card: the header from the saved name, warehouse, code,
        /// unit and price fields, a grid of 42 rows of 20 units from y=250 to y=1090, and list rows
        /// starting at Index. It returns after the 42nd row with HasMorePages set, so the next call
        /// continues from the new Index.
        /// </summary>
        private void PrintFisa_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            Font f8 = new Font("Arial", 10);
            Font f10 = new Font("Arial", 8);
            Font f10b = new Font("Arial", 10, FontStyle.Bold);
            Font f12 = new Font("Arial", 12);
            Font f12b = new Font("Arial", 12, FontStyle.Bold);
            Font fFirma = new Font("Times New Roman", 20, FontStyle.Bold);

            Graphics g = e.Graphics;
            SolidBrush sb = new SolidBrush(Color.Black);
            Pen p1 = new Pen(sb, 1);
            Pen p2 = new Pen(sb, 2);

            StringFormat drawFormat = new StringFormat();
            drawFormat.Trimming = StringTrimming.EllipsisCharacter;
            drawFormat.FormatFlags = StringFormatFlags.LineLimit;
            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Near;

            StringFormat drawFormatCenter = new StringFormat();
            drawFormatCenter.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatCenter.FormatFlags = StringFormatFlags.LineLimit;
            drawFormatCenter.Alignment =StringAlignment.Center;
            drawFormatCenter.LineAlignment = StringAlignment.Center;

            StringFormat drawFormatR = new StringFormat();
            drawFormatR.Trimming = StringTrimming.EllipsisCharacter;
            drawFormatR.FormatFlags = StringFormatFlags.LineLimit;
            drawFormatR.Alignment = StringAlignment.Far;
            drawFormatR.LineAlignment = StringAlignment.Center;

            g.DrawString("Unitatea : ", f12, sb, new Rectangle(20, 30, 225, 20), drawFormatCenter);
            g.DrawString(NumeFirma, f12b, sb, new Rectangle(25, 50, 225, 40), drawFormatCenter);
            g.DrawString("FISA DE MAGAZIE", fFirma, sb, new Rectangle(245, 30, 300, 60), drawFormatCenter);
            // Index is always a multiple of 42, so Index / 42 + 1 is the page number. Example:
            // Index 84 gives page 3.
            int pag = Index / 42 + 1;
            g.DrawString("Pagina\n" + pag.ToString(), f12, sb, new Rectangle(545, 30, 225, 60), drawFormatCenter);
            
            g.DrawString("Magazia", f12, sb, new Rectangle(25, 90, 175, 20), drawFormat);
            g.DrawString(Magazia, f12, sb, new Rectangle(25, 110, 175, 35), drawFormat);
            
            g.DrawString("Materialul (produsul), sort, calitate, marca, profil, dimensiune", f12, sb, new Rectangle(200, 90, 550, 20), drawFormatCenter);
            g.DrawString(NumeProdus, f12, sb, new Rectangle(200, 110, 550, 40), drawFormatCenter);

            g.DrawString("Cod Produs\n" + Cod, f12, sb, new Rectangle(20, 150, 175, 60), drawFormatCenter);

            g.DrawString("UM", f12, sb, new Rectangle(195, 150, 105, 30), drawFormatCenter);
            g.DrawString(UM, f12, sb, new Rectangle(195, 180, 105, 30), drawFormatCenter);

            g.DrawString("Pret Unitar", f12, sb, new Rectangle(300, 150, 130, 30), drawFormatCenter);
            g.DrawString(Pret, f12, sb, new Rectangle(300, 180, 130, 30), drawFormatCenter);

            g.DrawRectangle(p2, new Rectangle(20, 30, 750, 1060));

            g.DrawString("14-3-8", f8, sb, new Rectangle(20, 1090, 750, 20), drawFormatR);

            g.DrawLine(p2, 20, 90, 770, 90);
            g.DrawLine(p2, 20, 150, 770, 150);
            g.DrawLine(p2, 20, 210, 770, 210);
            g.DrawLine(p2, 20, 250, 770, 250);

            g.DrawLine(p1, 20, 230, 300, 230);
            g.DrawLine(p1, 195, 180, 430, 180);

            g.DrawLine(p1, 300, 150, 300, 210);
            g.DrawLine(p1, 430, 150, 430, 210);

            g.DrawLine(p1, 140, 230, 140, 1090);
            g.DrawLine(p1, 220, 230, 220, 1090);

            g.DrawLine(p1, 300, 210, 300, 1090);
            g.DrawLine(p1, 430, 210, 430, 1090);

            g.DrawLine(p1, 560, 210, 560, 1090);

            g.DrawLine(p1, 690, 210, 690, 1090);



            g.DrawString("Document", f12, sb, new Rectangle(20, 210, 280, 20), drawFormatCenter);
            g.DrawString("Data", f12, sb, new Rectangle(20, 230, 120, 20), drawFormatCenter);
            g.DrawString("Numar", f12, sb, new Rectangle(140, 230, 80, 20), drawFormatCenter);
            g.DrawString("Fel", f12, sb, new Rectangle(220, 230, 80, 20), drawFormatCenter);


            g.DrawString("Intrari", f12, sb, new Rectangle(300, 210, 130, 40), drawFormatCenter);
            g.DrawString("Iesiri", f12, sb, new Rectangle(430, 210, 130, 40), drawFormatCenter);
            g.DrawString("Stoc", f12, sb, new Rectangle(560, 210, 130, 40), drawFormatCenter);
            g.DrawString("Data si semnatura de control", f10, sb, new Rectangle(690, 210, 80, 40), drawFormatCenter);

            g.DrawLine(p1, 245, 30, 245, 90);
            g.DrawLine(p1, 545, 30, 545, 90);
            g.DrawLine(p1, 195, 90, 195, 210);

            // The 42 horizontal lines start at y=250, 270, and so on up to 1070. The last row ends
            // at the frame bottom, 1090.
            for (int i = 0; i < 42; i++)
                g.DrawLine(p1, 20, 250 + i * 20, 770, 250 + i * 20);

            // Every list row is printed, including heading, separator and opening-balance rows.
            // Only subitems 1, 11, 12, 3 and 4 are used.
            for (int i = Index; i < Lista.Items.Count; i++)
            {
                g.DrawString(Lista.Items[i].SubItems[1].Text, f8, sb, new Rectangle(20, 250 + (i - Index) * 20, 120, 20), drawFormatCenter);
                g.DrawString(Lista.Items[i].SubItems[11].Text, f8, sb, new Rectangle(140, 250 + (i - Index) * 20, 80, 20), drawFormatCenter);
                g.DrawString(Lista.Items[i].SubItems[12].Text, f8, sb, new Rectangle(220, 250 + (i - Index) * 20, 80, 20), drawFormatCenter);

                string s = Lista.Items[i].SubItems[3].Text.ToString();
                // The sign decides the column: a quantity containing "-" is printed without it
                // under Iesiri at x=430, anything else under Intrari at x=300.
                if (s.IndexOf("-") >= 0)
                    g.DrawString(s.Replace("-", ""), f8, sb, new Rectangle(430, 250 + (i - Index) * 20, 120, 20), drawFormatR);
                else
                    g.DrawString(s.Replace("-", ""), f8, sb, new Rectangle(300, 250 + (i - Index) * 20, 120, 20), drawFormatR);

                g.DrawString(Lista.Items[i].SubItems[4].Text, f8, sb, new Rectangle(560, 250 + (i - Index) * 20, 120, 20), drawFormatR);

                // Because Index is a multiple of 42, (i + 1) % 42 == 0 marks the last row of the
                // page. If the rows run out first, HasMorePages stays false and printing ends.
                if ((i + 1) % 42 == 0)
                {
                    Index = i + 1;
                    e.HasMorePages = true;
                    return;
                }
            }

        }

        private void button5_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Closes the form, which raises FisaProdus_FormClosing.
        /// </summary>
        private void button26_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void button25_Click(object sender, System.EventArgs e)
        {
            new ManualUtilizare().Show("https://manual-host.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/stoc/fisa-produs-magazie/");

        }

        /// <summary>
        /// Prints the stock card and then shows a preview. Index is reset before both passes
        /// because each pass moves it to the end of the list. The preview opens after the print
        /// dialog whether or not the user confirmed printing.
        /// </summary>
        private void button7_Click(object sender, System.EventArgs e)
        {
            Index = 0;
            System.Drawing.Printing.PrintDocument MyDocument = new System.Drawing.Printing.PrintDocument();
            MyDocument.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            // Picks the first paper size whose Kind name is "A4". If none is found, the printer's
            // default size stays.
            for (int i = 0; i < MyDocument.PrinterSettings.PaperSizes.Count; i++)
                if (MyDocument.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    MyDocument.DefaultPageSettings.PaperSize = MyDocument.PrinterSettings.PaperSizes[i];
                    break;
                }
            MyDocument.DefaultPageSettings.Landscape = false;
            PrintPreviewDialog MyPrintPreviewDialog = new PrintPreviewDialog();
            MyDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintFisa_PrintPage);
            try
            {
                System.Windows.Forms.PrintDialog Prk = new PrintDialog();
                Prk.Document = MyDocument;
                // The document is sent to the printer only on OK. A printing error shows a message
                // and still lets the preview open.
                if (Prk.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        MyDocument.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }

                Index = 0;
                MyPrintPreviewDialog.FindForm().Text = "Printare Fisa de Magazie";
                MyPrintPreviewDialog.FindForm().WindowState = FormWindowState.Maximized;
                MyPrintPreviewDialog.Document = MyDocument;
                MyPrintPreviewDialog.ShowDialog();
            }
            catch
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
            }

        }

        /// <summary>
        /// Opens the product search window and gives it this form's combo, the per-product lists
        /// and the connection. The lists are passed as references, and SelectProd also gets this
        /// form as FP.
        /// </summary>
        private void button3_Click_1(object sender, System.EventArgs e)
        {
            SelectProd sp = new SelectProd();

            sp.CB = ComboProd;
            sp.MP = MonProd;
            sp.VP = ValProd;
            sp.UP = UMProd;
            sp.TipP = TipProd;
            sp.O1P = Obs1Prod;
            sp.O2P = Obs2Prod;
            sp.CodP = CodProd;
            sp.IdProd = IdProd;
            sp.IdCatProd = IdCatProd;
            sp.PCuTVA = ValTT;
            sp.CodPP = CodProdP;
            sp.Conect = Conect;
            sp.FP = this;
            sp.uu = Us;
            sp.ListaC = ListaC;
            sp.DF = DF;
            sp.Show();
        }

        private void button6_Click(object sender, System.EventArgs e)
        {
            Afiseaza(true);

        }

        /// <summary>
        /// Opens the source document of the double-clicked row. The window type is chosen from the
        /// kind in column 12, and the Id in column 15 is passed to it. Each window requires user
        /// type 0 or access to its own menu code. With no row selected, SelectedIndices[0] throws
        /// and the empty catch ignores it.
        /// </summary>
        private void Lista_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                int index = Lista.SelectedIndices[0];
                if (index >= 0)
                {
                    if (Lista.Items[index].SubItems[15].Text.Length > 0)
                    {
                        if (Lista.Items[index].SubItems[12].Text == "NIR")
                        {
                            // NIR rows whose document text starts with "NIR", ignoring case, open
                            // the NIR window. Other NIR rows open PvIntroducere.
                            if (Lista.Items[index].SubItems[2].Text.ToUpper().IndexOf("NIR") == 0)
                            {
                                if (Us.tip == 0 || Us.AccesFer("522"))
                                {
                                    NIR f = new NIR();
                                    f.Conect = Conect;
                                    f.Us = Us;
                                    f.DF = DF;
                                    f.IdN = Lista.Items[index].SubItems[15].Text;
                                    f.ShowDialog();
                                }
                                else
                                    MessageBox.Show(this, "Nu aveti acces la acest meniu !!!", "ATENTIE !!!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                if (Us.tip == 0 || Us.AccesFer("513"))
                                {
                                    PvIntroducere f = new PvIntroducere();
                                    f.DF = DF;
                                    f.Conect = Conect;
                                    f.Us = Us;
                                    f.ListaC = ListaC;
                                    f.IdPV = Lista.Items[index].SubItems[15].Text;
                                    f.ShowDialog();
                                }
                                else
                                    MessageBox.Show(this, "Nu aveti acces la acest meniu !!!", "ATENTIE !!!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else if (Lista.Items[index].SubItems[12].Text == "BC")
                        {
                            if (Us.tip == 0 || Us.AccesFer("532"))
                            {
                                BonConsum f = new BonConsum();
                                f.Conect = Conect;
                                f.Us = Us;
                                f.DF = DF;
                                f.ToolTip1 = ToolTip1;
                                f.IdB = Lista.Items[index].SubItems[15].Text;
                                f.ShowDialog();
                            }
                            else
                                MessageBox.Show(this, "Nu aveti acces la acest meniu !!!", "ATENTIE !!!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (Lista.Items[index].SubItems[12].Text == "AV" && Lista.Items[index].SubItems[2].Text.IndexOf("Transfer intre") > 0)
                        {
                            if (Us.tip == 0 || Us.AccesFer("572"))
                            {
                                AvizR f = new AvizR();
                                f.Conect = Conect;
                                f.Us = Us;
                                f.DF = DF;
                                f.ToolTip1 = ToolTip1;
                                f.IdR = Lista.Items[index].SubItems[15].Text;
                                f.ShowDialog();
                            }
                            else
                                MessageBox.Show(this, "Nu aveti acces la acest meniu !!!", "ATENTIE !!!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (Lista.Items[index].SubItems[12].Text == "RAP")
                        {
                            if (Us.tip == 0 || Us.AccesFer("562"))
                            {
                                ProductieR f = new ProductieR();
                                f.Conect = Conect;
                                f.Us = Us;
                                f.DF = DF;
                                f.IdR = Lista.Items[index].SubItems[15].Text;
                                f.ShowDialog();
                            }
                            else
                                MessageBox.Show(this, "Nu aveti acces la acest meniu !!!", "ATENTIE !!!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (Lista.Items[index].SubItems[12].Text == "FF" || Lista.Items[index].SubItems[12].Text == "BF" || Lista.Items[index].SubItems[12].Text == "AV")
                        {
                            if (Us.tip == 0 || Us.AccesFer("312"))
                            {
                                
                                Criptare c = new Criptare();
                                // FF, BF and other AV rows are shown through
                                // Criptare.AfiseazaFactura, which gets the current directory and
                                // the row colour.
                                c.AfiseazaFactura(Conect, DF, Lista.Items[index].SubItems[15].Text, Us, System.IO.Directory.GetCurrentDirectory(), ListaC);
                            }
                            else
                                MessageBox.Show(this, "Nu aveti acces la acest meniu !!!", "ATENTIE !!!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// When GlobalUpdateDate is "Update", asks the MDI sibling named "Fundal" to reload its
        /// data before this form closes. Without an MdiParent the access throws and the empty catch
        /// lets the form close anyway.
        /// </summary>
        private void FisaProdus_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (GlobalClass.GlobalUpdateDate == "Update")
            {
                try
                {
                    if (MdiParent.MdiChildren.Length != 0)
                    {
                        foreach (System.Windows.Forms.Form fo in MdiParent.MdiChildren)
                        {
                            if (fo.Name == "Fundal")
                            {
                                Fundal ff = (Fundal)fo;
                                ff.IncarcaDateProces();

                            }
                        }
                    }
                }
                catch
                {

                }
            }

        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed disposal, when disposing is true, releases the designer container. The
            // base class always runs.
            if( disposing )
            {
                if (components != null) 
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer setup. The order of the Lista columns fixes the subitem indexes used everywhere
        /// else: 0 Nr., 1 Data, 2 Document, 3 Cantitate, 4 Stoc, 5-8 entry and exit prices and
        /// values, 9-10 margin, 11 Nr Doc, 12 Fel, 13 expiry, 14 lot and 15 Id. Columns 9 to 15
        /// start with zero width.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FisaProdus));
            Lista = new System.Windows.Forms.ListView();
            columnHeader6 = new System.Windows.Forms.ColumnHeader();
            columnHeader15 = new System.Windows.Forms.ColumnHeader();
            columnHeader14 = new System.Windows.Forms.ColumnHeader();
            columnHeader13 = new System.Windows.Forms.ColumnHeader();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader7 = new System.Windows.Forms.ColumnHeader();
            columnHeader9 = new System.Windows.Forms.ColumnHeader();
            columnHeader11 = new System.Windows.Forms.ColumnHeader();
            columnHeader12 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            columnHeader17 = new System.Windows.Forms.ColumnHeader();
            columnHeader18 = new System.Windows.Forms.ColumnHeader();
            columnHeader23 = new System.Windows.Forms.ColumnHeader();
            groupBox1 = new System.Windows.Forms.GroupBox();
            button2 = new System.Windows.Forms.Button();
            ComboProd = new MimeDor.DelayComboBox(MimeDor.GlobalClass.GlobalNrSecundeDelay);
            ComboG = new System.Windows.Forms.ComboBox();
            label20 = new System.Windows.Forms.Label();
            CT = new System.Windows.Forms.CheckBox();
            FT = new System.Windows.Forms.CheckBox();
            DECheck = new System.Windows.Forms.CheckBox();
            DP1 = new System.Windows.Forms.DateTimePicker();
            DP2 = new System.Windows.Forms.DateTimePicker();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            PanaCheck = new System.Windows.Forms.CheckBox();
            button25 = new System.Windows.Forms.Button();
            button26 = new System.Windows.Forms.Button();
            button5 = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            ListaSugestii = new System.Windows.Forms.ListView();
            columnHeader8 = new System.Windows.Forms.ColumnHeader();
            columnHeader20 = new System.Windows.Forms.ColumnHeader();
            columnHeader16 = new System.Windows.Forms.ColumnHeader();
            columnHeader10 = new System.Windows.Forms.ColumnHeader();
            columnHeader19 = new System.Windows.Forms.ColumnHeader();
            columnHeader21 = new System.Windows.Forms.ColumnHeader();
            columnHeader22 = new System.Windows.Forms.ColumnHeader();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // Lista
            // 
            Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader6, columnHeader15, columnHeader14, columnHeader13, columnHeader1, columnHeader2, columnHeader4, columnHeader7, columnHeader9, columnHeader11, columnHeader12, columnHeader3, columnHeader5, columnHeader17, columnHeader18, columnHeader23 });
            Lista.FullRowSelect = true;
            Lista.GridLines = true;
            Lista.Location = new System.Drawing.Point(7, 74);
            Lista.Name = "Lista";
            Lista.Size = new System.Drawing.Size(819, 431);
            Lista.TabIndex = 243;
            Lista.UseCompatibleStateImageBehavior = false;
            Lista.View = System.Windows.Forms.View.Details;
            Lista.DoubleClick += Lista_DoubleClick;
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "Nr.";
            columnHeader6.Width = 32;
            // 
            // columnHeader15
            // 
            columnHeader15.Text = "Data";
            columnHeader15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader15.Width = 81;
            // 
            // columnHeader14
            // 
            columnHeader14.Text = "Document";
            columnHeader14.Width = 121;
            // 
            // columnHeader13
            // 
            columnHeader13.Text = "Cantitate";
            columnHeader13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader13.Width = 86;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Stoc";
            columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader1.Width = 64;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Pret Intrare";
            columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader2.Width = 100;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "Valoare";
            columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader4.Width = 100;
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "Pret Iesire";
            columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader7.Width = 100;
            // 
            // columnHeader9
            // 
            columnHeader9.Text = "Valoare Iesire";
            columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader9.Width = 100;
            // 
            // columnHeader11
            // 
            columnHeader11.Text = "Adaos Unitar";
            columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader11.Width = 0;
            // 
            // columnHeader12
            // 
            columnHeader12.Text = "Valoare Adaos";
            columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader12.Width = 0;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Nr Doc";
            columnHeader3.Width = 0;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "Fel";
            columnHeader5.Width = 0;
            // 
            // columnHeader17
            // 
            columnHeader17.Text = "Data Expirare";
            columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader17.Width = 0;
            // 
            // columnHeader18
            // 
            columnHeader18.Text = "Lot";
            columnHeader18.Width = 0;
            // 
            // columnHeader23
            // 
            columnHeader23.Text = "Id";
            columnHeader23.Width = 0;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            groupBox1.Controls.Add(button2);
            groupBox1.Controls.Add(ComboProd);
            groupBox1.Controls.Add(ComboG);
            groupBox1.Controls.Add(label20);
            groupBox1.Location = new System.Drawing.Point(8, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(347, 65);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            // 
            // button2
            // 
            button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            button2.Cursor = System.Windows.Forms.Cursors.Hand;
            button2.FlatAppearance.BorderSize = 0;
            button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button2.Location = new System.Drawing.Point(7, 13);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(80, 20);
            button2.TabIndex = 380;
            button2.UseVisualStyleBackColor = true;
            button2.Click += button3_Click_1;
            // 
            // ComboProd
            // 
            ComboProd.Location = new System.Drawing.Point(94, 12);
            ComboProd.MaxDropDownItems = 30;
            ComboProd.Name = "ComboProd";
            ComboProd.Size = new System.Drawing.Size(245, 21);
            ComboProd.TabIndex = 2;
            ComboProd.KeyPress += ComboProd_KeyPress;
            ComboProd.KeyUp += ComboProd_KeyUp;
            // 
            // ComboG
            // 
            ComboG.Location = new System.Drawing.Point(94, 36);
            ComboG.MaxDropDownItems = 30;
            ComboG.Name = "ComboG";
            ComboG.Size = new System.Drawing.Size(245, 21);
            ComboG.TabIndex = 226;
            ComboG.KeyPress += ComboG_KeyPress;
            ComboG.KeyUp += ComboG_KeyUp;
            // 
            // label20
            // 
            label20.ForeColor = System.Drawing.Color.RoyalBlue;
            label20.Location = new System.Drawing.Point(7, 33);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(79, 24);
            label20.TabIndex = 227;
            label20.Text = "Gestiunea";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CT
            // 
            CT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            CT.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            CT.Location = new System.Drawing.Point(376, 42);
            CT.Name = "CT";
            CT.Size = new System.Drawing.Size(82, 17);
            CT.TabIndex = 247;
            CT.Text = "cu TVA";
            CT.Click += CT_Click;
            // 
            // FT
            // 
            FT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            FT.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            FT.Location = new System.Drawing.Point(376, 19);
            FT.Name = "FT";
            FT.Size = new System.Drawing.Size(82, 17);
            FT.TabIndex = 246;
            FT.Text = "fara TVA";
            FT.CheckedChanged += FT_CheckedChanged;
            FT.Click += FT_Click;
            // 
            // DECheck
            // 
            DECheck.Anchor = System.Windows.Forms.AnchorStyles.Top;
            DECheck.AutoSize = true;
            DECheck.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            DECheck.ForeColor = System.Drawing.Color.Red;
            DECheck.Location = new System.Drawing.Point(492, 19);
            DECheck.Name = "DECheck";
            DECheck.Size = new System.Drawing.Size(15, 14);
            DECheck.TabIndex = 254;
            DECheck.UseVisualStyleBackColor = true;
            DECheck.CheckedChanged += DECheck_CheckedChanged;
            // 
            // DP1
            // 
            DP1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            DP1.Location = new System.Drawing.Point(556, 15);
            DP1.Name = "DP1";
            DP1.Size = new System.Drawing.Size(105, 20);
            DP1.TabIndex = 250;
            DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // DP2
            // 
            DP2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            DP2.Location = new System.Drawing.Point(556, 38);
            DP2.Name = "DP2";
            DP2.Size = new System.Drawing.Size(105, 20);
            DP2.TabIndex = 252;
            DP2.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // label18
            // 
            label18.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label18.ForeColor = System.Drawing.Color.RoyalBlue;
            label18.Location = new System.Drawing.Point(513, 16);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(41, 20);
            label18.TabIndex = 251;
            label18.Text = "De la";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            label19.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label19.ForeColor = System.Drawing.Color.RoyalBlue;
            label19.Location = new System.Drawing.Point(510, 37);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(62, 20);
            label19.TabIndex = 253;
            label19.Text = "pana la";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PanaCheck
            // 
            PanaCheck.Anchor = System.Windows.Forms.AnchorStyles.Top;
            PanaCheck.AutoSize = true;
            PanaCheck.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            PanaCheck.ForeColor = System.Drawing.Color.Red;
            PanaCheck.Location = new System.Drawing.Point(492, 42);
            PanaCheck.Name = "PanaCheck";
            PanaCheck.Size = new System.Drawing.Size(15, 14);
            PanaCheck.TabIndex = 255;
            PanaCheck.UseVisualStyleBackColor = true;
            PanaCheck.CheckedChanged += PanaCheck_CheckedChanged;
            // 
            // button25
            // 
            button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
            button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            button25.Cursor = System.Windows.Forms.Cursors.Hand;
            button25.FlatAppearance.BorderSize = 0;
            button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button25.Location = new System.Drawing.Point(630, 508);
            button25.Name = "button25";
            button25.Size = new System.Drawing.Size(100, 25);
            button25.TabIndex = 376;
            button25.UseVisualStyleBackColor = true;
            button25.Click += button25_Click;
            // 
            // button26
            // 
            button26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button26.BackgroundImage")));
            button26.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            button26.Cursor = System.Windows.Forms.Cursors.Hand;
            button26.FlatAppearance.BorderSize = 0;
            button26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button26.Location = new System.Drawing.Point(733, 508);
            button26.Name = "button26";
            button26.Size = new System.Drawing.Size(100, 25);
            button26.TabIndex = 375;
            button26.UseVisualStyleBackColor = true;
            button26.Click += button26_Click;
            // 
            // button5
            // 
            button5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button5.BackgroundImage")));
            button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            button5.Cursor = System.Windows.Forms.Cursors.Hand;
            button5.FlatAppearance.BorderSize = 0;
            button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button5.Location = new System.Drawing.Point(8, 510);
            button5.Name = "button5";
            button5.Size = new System.Drawing.Size(70, 20);
            button5.TabIndex = 377;
            button5.UseVisualStyleBackColor = true;
            button5.Click += button7_Click;
            // 
            // button1
            // 
            button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            button1.Cursor = System.Windows.Forms.Cursors.Hand;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button1.Location = new System.Drawing.Point(698, 24);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(130, 25);
            button1.TabIndex = 378;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button6_Click;
            // 
            // ListaSugestii
            // 
            ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader8, columnHeader20, columnHeader16, columnHeader10, columnHeader19, columnHeader21, columnHeader22 });
            ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ListaSugestii.FullRowSelect = true;
            ListaSugestii.GridLines = true;
            ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            ListaSugestii.Location = new System.Drawing.Point(817, 511);
            ListaSugestii.Name = "ListaSugestii";
            ListaSugestii.Size = new System.Drawing.Size(16, 23);
            ListaSugestii.TabIndex = 389;
            ListaSugestii.TabStop = false;
            ListaSugestii.UseCompatibleStateImageBehavior = false;
            ListaSugestii.View = System.Windows.Forms.View.Details;
            ListaSugestii.Visible = false;
            // 
            // columnHeader8
            // 
            columnHeader8.Width = 0;
            // 
            // columnHeader20
            // 
            columnHeader20.Text = "Stoc";
            columnHeader20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader20.Width = 30;
            // 
            // columnHeader16
            // 
            columnHeader16.Text = "Nume";
            columnHeader16.Width = 90;
            // 
            // columnHeader10
            // 
            columnHeader10.Text = "Pret";
            columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader10.Width = 30;
            // 
            // columnHeader19
            // 
            columnHeader19.Text = "SI";
            columnHeader19.Width = 0;
            // 
            // columnHeader21
            // 
            columnHeader21.Text = "Cod Ean";
            columnHeader21.Width = 90;
            // 
            // columnHeader22
            // 
            columnHeader22.Text = "Cod Produs";
            columnHeader22.Width = 90;
            // 
            // FisaProdus
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            ClientSize = new System.Drawing.Size(832, 534);
            Controls.Add(ListaSugestii);
            Controls.Add(button1);
            Controls.Add(button5);
            Controls.Add(button25);
            Controls.Add(button26);
            Controls.Add(PanaCheck);
            Controls.Add(DECheck);
            Controls.Add(DP1);
            Controls.Add(DP2);
            Controls.Add(label18);
            Controls.Add(label19);
            Controls.Add(CT);
            Controls.Add(FT);
            Controls.Add(groupBox1);
            Controls.Add(Lista);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "FisaProdus";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Fisa Produs (magazie)";
            FormClosing += FisaProdus_FormClosing;
            Load += FisaProdus_Load;
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
