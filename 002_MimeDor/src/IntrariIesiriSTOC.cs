/*
 * Builds a report of stock entries and exits, one row per document movement, for products whose
 * TipProd is "1". The rows cover the range chosen in DP1 and DP2 and are narrowed by gestiune,
 * product, category (optionally with all its subcategories) and document-type checkboxes. Load
 * fills the gestiune and category combos from the database and copies the product lists from
 * GlobalClass into parallel ArrayLists that line up by index with ComboProd.Items. The display
 * button starts a background thread that hands Afiseaza to Program.PeFereastra; Afiseaza asks a
 * Gestiune for each product's movements, adds a row per kept movement, then appends a blank row
 * and two total rows. Right-clicking the list offers export and print, and clicking a column
 * header offers sorting and subtotals through Criptare.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Management;
using Microsoft.Win32;
using System.Threading;
namespace MimeDor
{
	public class IntrariIesiriSTOC : System.Windows.Forms.Form
	{
        #region Declarari

        public ToolTip ToolTip1;
        public Meniu K;
        /// <summary>
        /// Holds the background thread started by button6_Click; each click replaces the reference
        /// with a new thread.
        /// </summary>
        public Thread thread;

        /// <summary>
        /// Created in Load, but Afiseaza declares a local Gestiune with the same name, so the
        /// report is computed with that local instance rather than this field.
        /// </summary>
        public Gestiune g;

        /// <summary>
        /// Export and print menu, shown when Lista is right-clicked; its five items are wired in
        /// Load to apartament_Click0 through apartament_Click4 in that order.
        /// </summary>
        private ContextMenu Meniu ;
        /// <summary>
        /// Sort and subtotal menu, shown by Lista_ColumnClick; its items act on the column stored
        /// in MeniuColNr.
        /// </summary>
        private ContextMenu MeniuCol ;

        /// <summary>
        /// One ListaS instance shared by the three KeyUp handlers; each handler passes its own
        /// combo together with ListaSugestii.
        /// </summary>
        private ListaS ss = new ListaS(null,null,"","");

        /// <summary>
        /// Connection string handed to every MidBase and Gestiune created here; Load already
        /// queries with it, so its value when the form loads is the one the combos are filled from.
        /// </summary>
        public string Conect = "";


        /// <summary>
        /// Kept hidden (Visible is false and it is 16 by 23 pixels) and passed to ss as the list
        /// that receives suggestions.
        /// </summary>
        public ListView ListaSugestii;
        private ColumnHeader columnHeader23;
        private ColumnHeader columnHeader24;
        private ColumnHeader columnHeader25;
        private ColumnHeader columnHeader26;
        private ColumnHeader columnHeader27;
        private ColumnHeader columnHeader33;
        private ColumnHeader columnHeader34;

        /// <summary>
        /// Background colour for every second row, also passed to the Criptare sort and subtotal
        /// helpers so that rows they rearrange can be recoloured.
        /// </summary>
        public Color ListaC = System.Drawing.Color.FromArgb(237,243,252);
        public DateFirma DF = new DateFirma();

        public UserP Us = new UserP();


        /// <summary>
        /// Database Ids of the gestiuni, in the same order as ComboG.Items; Afiseaza maps the
        /// selected index to an Id and maps each row's IdG back to a name through it.
        /// </summary>
        ArrayList IdG = new ArrayList();
        /// <summary>
        /// IdCatProd and the lists below are indexed by product position j, which must match the
        /// index of the same product in ComboProd.Items; UpdateG fills them all from GlobalClass in
        /// one step to keep them aligned.
        /// </summary>
        public ArrayList IdCatProd = new ArrayList();

        /// <summary>
        /// Category Ids parallel to ComboCat.Items; position 0 always holds "-1" for the blank
        /// first item.
        /// </summary>
        ArrayList IdCat = new ArrayList();
        public ArrayList IdProd = new ArrayList();
        public ArrayList UMProd = new ArrayList();
        public ArrayList CodProd = new ArrayList();
        public ArrayList CodProdP = new ArrayList();
        public ArrayList ValProd = new ArrayList();
        public ArrayList MonProd = new ArrayList();
        public ArrayList TipProd = new ArrayList();
        public ArrayList Obs1Prod = new ArrayList();
        public ArrayList Obs2Prod = new ArrayList();
        public ArrayList ValTT = new ArrayList();

        /// <summary>
        /// MeniuColNr is the column last clicked and stays -1 until a header is clicked;
        /// MeniuColSortDupa is fixed at 4, the index of the "Cantitate Stoc" column in Lista.
        /// </summary>
        private int MeniuColNr = -1, MeniuColSortDupa = 4;

        #endregion
        private Button button25;
        private Button button26;
        private GroupBox groupBox1;
        private Button button1;
        public DelayComboBox ComboProd;
        public ListView Lista;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader32;
        private Button button6;
        private DateTimePicker DP1;
        private DateTimePicker DP2;
        private Label label18;
        private Label label19;
        private ColumnHeader columnHeader40;
        private ColumnHeader columnHeader41;
        private ColumnHeader columnHeader42;
        private ColumnHeader columnHeader43;
        private ColumnHeader columnHeader44;
        private CheckBox SubCatC;
        private ComboBox ComboCat;
        private Label label3;
        public ComboBox ComboG;
        private Label label20;
        private Label label1;
        private Label label2;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader4;
        private CheckBox BonCH;
        private CheckBox RapCH;
        private CheckBox BFCH;
        private CheckBox AvizCH;
        private CheckBox FacturaCH;
        private CheckBox PVCH;
        private CheckBox NirCH;
        private IContainer components = null;

		/// <summary>
		/// Only builds the controls; the database reads and menu setup wait for the Load event.
		/// </summary>
		public IntrariIesiriSTOC()
		{

			InitializeComponent();
		}

        /// <summary>
        /// Runs once when the form is shown: formats the date pickers, fills the combos, builds
        /// both context menus and widens the optional columns.
        /// </summary>
        private void IntrariIesiriSTOC_Load(object sender, EventArgs e) 
        {

            // Format and CustomFormat are set again here with the day-month-year pattern that
            // apartament_Click4 also uses for the print title.
            DP1.Format = DateTimePickerFormat.Custom;
            DP1.CustomFormat = "dd - MM - yyyy";
            DP1.Value = DateTime.Now;

            DP2.Format = DateTimePickerFormat.Custom;
            DP2.CustomFormat = "dd - MM - yyyy";
            DP2.Value = DateTime.Now;

            // The field g is created before UpdateG, though UpdateG itself does not use it.
            g = new Gestiune(DF.IdFirma, Conect, DF.nr_zec,DF.nr_zec_cant);
            UpdateG();

            Meniu = new ContextMenu();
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
            // The right-click handler is attached here rather than in InitializeComponent, so
            // Meniu already exists before it can be shown.
            Lista.MouseDown +=new MouseEventHandler(Lista_MouseDown);


            MeniuCol = new ContextMenu();
            MeniuCol.MenuItems.Add("Sorteza crescator raport dupa coloana selectata");
            MeniuCol.MenuItems.Add("Sorteza descrescator raport dupa coloana selectata");
            MeniuCol.MenuItems.Add("Adauga subtotaluri la raport");
            MeniuCol.MenuItems.Add("Afiseaza doar subtotaluri");
            MeniuCol.MenuItems[0].Click += new System.EventHandler(SorteazaRaport);
            MeniuCol.MenuItems[1].Click += new System.EventHandler(SorteazaDesRaport);
            MeniuCol.MenuItems[2].Click += new System.EventHandler(AdSubtotaluri);
            MeniuCol.MenuItems[3].Click += new System.EventHandler(AfSubtotaluri);
            // Columns 17 (Data Expirarii) and 16 (Lot Produse) are created with width 0, which
            // hides them; they are widened to 120 only when the matching DF value is not "0".
            if (DF.DataExpirarii != "0") {
                Lista.Columns[17].Width = 120;
            }
            if (DF.LotProduse != "0") Lista.Columns[16].Width = 120;
        }
        /// <summary>
        /// Sorts ascending by the clicked column; Afiseaza appends three trailing rows (one blank,
        /// two totals), which matches the item count minus three passed as the last argument.
        /// </summary>
        private void SorteazaRaport(Object sender, System.EventArgs e) 
        {
            Criptare c = new Criptare();
            c.SorteazaLista(Lista, MeniuColNr, ListaC, Lista.Items.Count-3);
        }
        /// <summary>
        /// Same as SorteazaRaport but descending, with the same count-minus-three argument.
        /// </summary>
        private void SorteazaDesRaport(Object sender, System.EventArgs e)
        {
            Criptare c = new Criptare();
            c.SorteazaDesLista(Lista, MeniuColNr, ListaC, Lista.Items.Count-3);
        }
        /// <summary>
        /// Passes both the clicked column and column 4 (quantity) to Criptare.AdSubtotaluri.
        /// </summary>
        private void AdSubtotaluri(Object sender, System.EventArgs e)
        {
            Criptare c = new Criptare();
            c.AdSubtotaluri(Lista, MeniuColNr, MeniuColSortDupa, ListaC);
        }
        /// <summary>
        /// Same arguments as AdSubtotaluri, but calls Criptare.AfSubtotaluri.
        /// </summary>
        private void AfSubtotaluri(Object sender, System.EventArgs e)
        {
            Criptare c = new Criptare();
            c.AfSubtotaluri(Lista, MeniuColNr, MeniuColSortDupa, ListaC);
        }
        /// <summary>
        /// Disposing the form closes it and releases its controls through the Dispose override
        /// below.
        /// </summary>
        private void button26_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
        }
        /// <summary>
        /// Opens a ManualUtilizare window on a fixed help page.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            ManualUtilizare f = new ManualUtilizare();
            f.Show("https://manual.example/manual-de-utilizare/");
        }
        /// <summary>
        /// Runs the report off the UI thread: the new thread calls Program.PeFereastra with this
        /// form and Afiseaza. IsBackground is set so the thread does not keep the process alive
        /// when the application exits.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            ThreadStart s = new ThreadStart(delegate { Program.PeFereastra(this, Afiseaza); });
            thread = new Thread(s);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Rebuilds ComboCat and IdCat together so their indexes stay paired. Example: a root
        /// category A (Id 5) with child B (Id 9) gives items "", " - A", " - A - B" and Ids "-1",
        /// "5", "9".
        /// </summary>
        private void AfiseazaCat()
        {
            ComboCat.Items.Clear();
            IdCat = new ArrayList();
            ComboCat.Items.Add("");
            IdCat.Add("-1");
            AdaugaSubCat("-1", "");
        }
        /// <summary>
        /// Adds the children of category cat in name order, depth-first: each child is listed, then
        /// its own subtree is added before the next sibling. The shown name is the parent's path
        /// plus " - " and the child's name. Recursion ends at categories that have no children.
        /// </summary>
        private void AdaugaSubCat(string cat, string nume)
        {
            MidBase b = new MidBase(Conect);
            string tabela = "select Id,Nume from categorii_produse where IdCat=" + cat + " order by Nume collate nocase";
            ArrayList cats = b.ExecSql(tabela);
            for (int i = 0; i < cats.Count; i++)
            {
                string num = nume + " - " + ((ArrayList)cats[i])[1].ToString();
                ComboCat.Items.Add(num);
                IdCat.Add(((ArrayList)cats[i])[0].ToString());
                AdaugaSubCat(((ArrayList)cats[i])[0].ToString(), num);
            }
        }
        /// <summary>
        /// Fills the category combo first, then the gestiune combo, then the product data.
        /// </summary>
        private void UpdateG()
        {
            AfiseazaCat();
            MidBase b = new MidBase(Conect);
            string tabela = "";
            ArrayList gestiuni = null;            
            // Note the column order Nume, Id: index 0 goes to the combo text and index 1 to IdG.
            tabela = "select Nume,Id from nir_gestiune where IdFirma=" + DF.IdFirma + " order by Nume collate nocase";
            gestiuni = b.ExecSql(tabela);
            // ComboG and IdG are appended to without being cleared; in this file UpdateG runs only
            // from Load.
            for (int i = 0; i < gestiuni.Count; i++) 
            {
                ComboG.Items.Add(((ArrayList)gestiuni[i])[0].ToString());
                IdG.Add(((ArrayList)gestiuni[i])[1].ToString());
            }
            // With exactly one gestiune it is preselected, so Afiseaza filters by it without the
            // user choosing.
            if (ComboG.Items.Count == 1) ComboG.SelectedIndex = 0;

            // Product names and the lists below come from GlobalClass in the same order, which
            // keeps ComboProd.Items[j] and IdProd[j] describing the same product; new
            // ArrayList(collection) gives the form its own list objects.
            ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
            MonProd = new ArrayList(GlobalClass.GlobalMonProd);
            UMProd = new ArrayList(GlobalClass.GlobalUmProd);
            IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
            TipProd = new ArrayList(GlobalClass.GlobalTipProd);
            Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
            Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
            CodProd = new ArrayList(GlobalClass.GlobalCodProd);
            ValProd = new ArrayList(GlobalClass.GlobalValProd);
            ValTT = new ArrayList(GlobalClass.GlobalValTT);
            IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
            CodProdP = new ArrayList(GlobalClass.GlobalCodProdP);
        }
        /// <summary>
        /// Returns the Ids of every descendant of idcat, depth-first and in name order, without
        /// idcat itself. Example: 5 has children 9 and 10, and 9 has child 12; the result is 9, 12,
        /// 10. A category with no children gives an empty list.
        /// </summary>
        private ArrayList AllSubCat(string idcat)
        {
            ArrayList lista = new ArrayList();
            MidBase b = new MidBase(Conect);
            string tabela = "select Id,Nume from categorii_produse where IdCat=" + idcat + " order by Nume collate nocase";
            ArrayList cats = b.ExecSql(tabela);
            for (int i = 0; i < cats.Count; i++) 
            {
                lista.Add(((ArrayList)cats[i])[0].ToString());
                ArrayList lista2 = AllSubCat(((ArrayList)cats[i])[0].ToString());
                for (int j = 0; j < lista2.Count; j++) lista.Add(lista2[j].ToString());
            }
            return lista;
        }
        #region Meniu
        /// <summary>
        /// Only the right button opens Meniu, placed at the click point in Lista's coordinates.
        /// </summary>
        private void Lista_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button==MouseButtons.Right) 
            {
                Meniu.Show(Lista,new Point(e.X,e.Y));
            }
        }
        /// <summary>
        /// Excel export. NuAcces is set from Us.AccesFer("00"), the same check that
        /// apartament_Click4 treats as "no export access" when it is true. A message appears only
        /// when ExportExcel returns non-empty text.
        /// </summary>
        private void apartament_Click0(System.Object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            exp.NuAcces = Us.AccesFer("00");
            string a = exp.ExportExcel(Lista);
            if (a != "") new MessageBoxF(2, a, "Mesaj !!!").ShowDialog();
        }
        /// <summary>
        /// Comma-delimited export; unlike the Excel item, the returned text is always shown, even
        /// when empty.
        /// </summary>
        private void apartament_Click1(System.Object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            exp.NuAcces = Us.AccesFer("00");
            string rs = exp.ExportFile(Lista, ",");
            new MessageBoxF(2,rs,"Mesaj !!!").ShowDialog() ;
        }
        /// <summary>
        /// Same as the CSV item but with a pipe as the delimiter.
        /// </summary>
        private void apartament_Click2(System.Object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            exp.NuAcces = Us.AccesFer("00");
            string rs = exp.ExportFile(Lista, "|");
            new MessageBoxF(2,rs,"Mesaj !!!").ShowDialog() ;
        }
        /// <summary>
        /// Text export: an empty delimiter is passed to ExportFile.
        /// </summary>
        private void apartament_Click3(System.Object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            exp.NuAcces = Us.AccesFer("00");
            string rs = exp.ExportFile(Lista, "");
            new MessageBoxF(2, rs, "Mesaj !!!").ShowDialog() ;
        }
        /// <summary>
        /// Print. The title joins the two dates and, when one is chosen, the gestiune name; when
        /// Us.AccesFer("00") is true a warning is shown instead of printing.
        /// </summary>
        private void apartament_Click4(System.Object sender, System.EventArgs e)
        {
            ExportFP exp = new ExportFP();
            string gest = "Intrari - Iesiri Stocuri " + DP1.Value.ToString("dd - MM - yyyy") +
                 " : " + DP2.Value.ToString("dd - MM - yyyy");
            if (ComboG.Text.Length > 0) gest = gest + "   " + ComboG.Text;
           
            if (Us.AccesFer("00"))
                new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!", "ATENTIE !!!",
                    "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog() ;
            else
            {
                string rs = exp.PrintFile(Lista, gest);
            }
        }
        #endregion
        /// <summary>
        /// Builds the report rows. It reads the filters, resolves category and gestiune Ids, then
        /// walks every product index, keeping stock-type products that pass the product and
        /// category filters. It keeps each movement whose document type is checked, and adds it to
        /// the running totals of its kind.
        /// </summary>
        private void Afiseaza()
        {
            // The button is disabled for the whole run and both branches below enable it again at
            // their end, which stops a second run from being started during a long calculation.
            button6.Enabled = false;
            label1.Text = "ASTEPTATI !!! Se calculeaza balanta de stocuri !!!";
            // Value includes the time of day, so the whole DateTime values are compared.
            if (DP1.Value > DP2.Value)
            {
                new MessageBoxF(1, "Ati selectat data de inceput mai mare ca data de sfarsit !!!", "ATENTIE !!!").ShowDialog() ;
                label1.Text = "";
                button6.Enabled = true;
            }
            else
            {

                Lista.Items.Clear();
                ArrayList cat = new ArrayList();
                // An empty category text means no category filter. Typed text that matches no item
                // leaves SelectedIndex at -1, the lookup throws, the catch swallows it and cat
                // stays empty, so no category filter is applied either.
                if (ComboCat.Text != "") 
                {
                    try
                    {
                        cat.Add(IdCat[ComboCat.SelectedIndex].ToString());
                    }
                    catch { }
                }
                // Subcategories are added only when one category was resolved. Example: choosing
                // Id 5 with descendants 9, 12 and 10 gives cat = 5, 9, 12, 10.
                if (SubCatC.Checked)
                {
                    if (cat.Count == 1)
                    {
                        ArrayList lista = AllSubCat(cat[0].ToString());
                        for (int i = 0; i < lista.Count; i++) cat.Add(lista[i].ToString());
                    }
                }



                Criptare c = new Criptare();
                // A fresh Gestiune for each run, under a local name that hides the field g.
                Gestiune g = new Gestiune(DF.IdFirma, Conect,DF.nr_zec,DF.nr_zec_cant);
                // -1 (nothing selected, or typed text that matches no item) means all products;
                // otherwise it is the index j of the single product to report.
                int id = ComboProd.SelectedIndex;
                int idg = ComboG.SelectedIndex;
                string ig = "-1";
                // "-1" is passed when no gestiune is selected; otherwise the Id at the same
                // position in IdG.
                if (idg != -1) ig = IdG[idg].ToString();

                ArrayList st2 = new ArrayList();

                // The list from GetStoc, which starts at a fixed early date and ends at DP2, is
                // fetched only when all products are reported; with a single product an empty list
                // goes to StocCalculatTotal.
                if (id == -1)
                {
                    st2 = g.GetStoc("-1", ig, new DateTime(1900, 1, 1), DP2.Value, false);
                }

                // Totals: the i prefix collects "Intrare" rows and the s prefix "Iesire" rows, cI
                // and cE collect quantities. They add unrounded values; rounding happens only when
                // the total rows are written.
                decimal iFTint, iFTies, iCTint, iCTies, cI, cE;
                decimal sFTint, sFTies, sCTint, sCTies;

                iFTint = 0;
                iCTint = 0;
                iFTies = 0;
                iCTies = 0;
                cI = 0;
                cE = 0;
                sFTint = 0;
                sCTint = 0;
                sFTies = 0;
                sCTies = 0;
                // Redrawing is suspended while rows are added and resumes at EndUpdate after the
                // loop.
                Lista.BeginUpdate();
                for (int j = 0; j < IdProd.Count; j++)
                {
                    // Progress as total then current index; for 250 products the first pass shows
                    // "250 / 0".
                    label2.Text = IdProd.Count.ToString() + " / " + j.ToString();
                    if (TipProd[j].ToString() == "1")
                    {
                        // Because ComboProd indexes match the parallel lists, id == j selects
                        // exactly the chosen product.
                        if (id == -1 || id == j) 
                        {
                            bool apartine = true;
                            // A product is kept only if its IdCatProd equals one of the Ids in
                            // cat. Example: cat = 5, 9, 12; a product in 12 is kept, one in 7 is
                            // skipped.
                            if (cat.Count>0)
                            {
                                bool apartine2 = false;
                                for (int jj = 0; jj < cat.Count; jj++)
                                {
                                    if (cat[jj].ToString() == IdCatProd[j].ToString()) apartine2 = true;
                                }
                                if (!apartine2) apartine = false;
                            }
                            if (apartine)
                            {
                                ArrayList stoc = g.StocCalculatTotal(IdProd[j].ToString(), ig, DP2.Value, false, true, DP1.Value, st2, DF.STOCtip);
                                if (stoc.Count > 0)
                                {
                                    for (int i = 0; i < stoc.Count; i++)
                                    {
                                        // Movements with Tip -2 produce no row and add nothing to
                                        // the totals.
                                        if (((ObStoc)stoc[i]).Tip == -2)
                                        {

                                        }
                                        else
                                        {
                                            string[] s = new string[Lista.Columns.Count];
                                            // Numbering counts only rows already in the list, so
                                            // skipped movements leave no gaps; the number is used
                                            // only if the row passes the filter below.
                                            int Nrp = Lista.Items.Count + 1;
                                            s[13] = ((ObStoc)stoc[i]).Document;
                                            string ss = s[13];
                                            bool ok = false;
                                            // IndexOf(...) == 0 tests that the document text
                                            // starts with the prefix; a movement whose document
                                            // matches none of the seven prefixes is never shown,
                                            // even with every box checked.
                                            if (ss.IndexOf("Nir") == 0 && NirCH.Checked) ok = true;
                                            if (ss.IndexOf("Bon") == 0 && BonCH.Checked) ok = true;
                                            if (ss.IndexOf("Factura") == 0 && FacturaCH.Checked) ok = true;
                                            if (ss.IndexOf("Rap") == 0 && RapCH.Checked) ok = true;
                                            if (ss.IndexOf("PV") == 0 && PVCH.Checked) ok = true;
                                            if (ss.IndexOf("Aviz") == 0 && AvizCH.Checked) ok = true;
                                            if (ss.IndexOf("BF") == 0 && BFCH.Checked) ok = true;
                                            if (ok)
                                            {
                                                s[0] = Nrp.ToString() + ".";
                                                s[1] = CodProd[j].ToString();
                                                s[2] = CodProdP[j].ToString();
                                                s[3] = ComboProd.Items[j].ToString();
                                                s[4] = ((ObStoc)stoc[i]).Cantitate.ToString();
                                                s[5] = UMProd[j].ToString();
                                                // Values are rounded to two decimals away from zero
                                                // before c.transf formats them: 12.345 becomes 12.35
                                                // and -12.345 becomes -12.35. The quantity in s[4]
                                                // is shown unrounded.
                                                s[6] = c.transf(Math.Round(((ObStoc)stoc[i]).VFT_int, 2, MidpointRounding.AwayFromZero));
                                                s[7] = c.transf(Math.Round(((ObStoc)stoc[i]).VCT_int, 2, MidpointRounding.AwayFromZero));
                                                s[8] = c.transf(Math.Round(((ObStoc)stoc[i]).VFT_ies, 2, MidpointRounding.AwayFromZero));
                                                s[9] = c.transf(Math.Round(((ObStoc)stoc[i]).VCT_ies, 2, MidpointRounding.AwayFromZero));
                                                s[10] = ((ObStoc)stoc[i]).MON_ies.ToString();
                                                // Finds the gestiune name for the row's IdG; setting
                                                // k to the item count ends the loop after the first
                                                // match, and no match leaves column 11 empty.
                                                for (int k = 0; k < ComboG.Items.Count; k++) if (IdG[k].ToString() == ((ObStoc)stoc[i]).IdG.ToString())
                                                    {
                                                        s[11] = ComboG.Items[k].ToString();
                                                        k = ComboG.Items.Count;
                                                    }
                                                // Tip 0 is an entry; any other Tip that reaches here
                                                // (not -2) is counted as an exit.
                                                if (((ObStoc)stoc[i]).Tip == 0)
                                                {
                                                    s[12] = "Intrare";
                                                    cI += ((ObStoc)stoc[i]).Cantitate;
                                                    iFTint += ((ObStoc)stoc[i]).VFT_int;
                                                    iCTint += ((ObStoc)stoc[i]).VCT_int;
                                                    iFTies += ((ObStoc)stoc[i]).VFT_ies;
                                                    iCTies += ((ObStoc)stoc[i]).VCT_ies;
                                                }
                                                else
                                                {
                                                    s[12] = "Iesire";
                                                    cE += ((ObStoc)stoc[i]).Cantitate;
                                                    sFTint += ((ObStoc)stoc[i]).VFT_int;
                                                    sCTint += ((ObStoc)stoc[i]).VCT_int;
                                                    sFTies += ((ObStoc)stoc[i]).VFT_ies;
                                                    sCTies += ((ObStoc)stoc[i]).VCT_ies;
                                                }
                                                // An 8-character Data in year-month-day order
                                                // becomes day-month-year with dashes; any other
                                                // length leaves the Data column empty.
                                                if (((ObStoc)stoc[i]).Data.ToString().Length == 8) s[14] = ((ObStoc)stoc[i]).Data.Substring(6, 2) + "-" + ((ObStoc)stoc[i]).Data.Substring(4, 2) + "-" + ((ObStoc)stoc[i]).Data.Substring(0, 4);
                                                s[15] = ((ObStoc)stoc[i]).Furnizor;
                                                // Rows whose document starts with "PV " show no
                                                // client or supplier; the length check keeps
                                                // Substring(0, 3) in range.
                                                if (s[13].Length > 3)
                                                {
                                                    if (s[13].Substring(0, 3) == "PV ") s[15] = "";
                                                }
                                                // Entry rows carry their own lot and expiry date,
                                                // and the expiry is shown only when it is exactly 10
                                                // characters long.
                                                if (s[12] == "Intrare")
                                                {
                                                    s[16] = ((ObStoc)stoc[i]).LotProduse;
                                                    if (((ObStoc)stoc[i]).DataScadenta != null)
                                                        if (((ObStoc)stoc[i]).DataScadenta.ToString().Length == 10)
                                                        {
                                                            s[17] = ((ObStoc)stoc[i]).DataScadenta;
                                                        }
                                                }
                                                else
                                                {
                                                    // Exit rows list the lots (index 5) and expiry dates
                                                    // (index 6) of each DocInt element, separated by
                                                    // ";", so two elements with lots L1 and L2 give
                                                    // "L1;L2". An element that throws on lookup is
                                                    // skipped by the catch.
                                                    for (int k = 0; k < ((ObStoc)stoc[i]).DocInt.Count; k++)
                                                    {
                                                        try
                                                        {
                                                            s[16] = s[16] + ((ArrayList)((ObStoc)stoc[i]).DocInt[k])[5].ToString();
                                                            s[17] = s[17] + ((ArrayList)((ObStoc)stoc[i]).DocInt[k])[6].ToString();
                                                            if (k < ((ObStoc)stoc[i]).DocInt.Count - 1)
                                                            {
                                                                s[16] = s[16] + ";";
                                                                s[17] = s[17] + ";";
                                                            }
                                                        }
                                                        catch { }
                                                    }

                                                }

                                                ListViewItem it = new ListViewItem(s);
                                                // Even row numbers get the ListaC background, giving
                                                // alternating stripes.
                                                if (Nrp % 2 == 0) it.BackColor = ListaC;
                                                // Exit rows are drawn in red.
                                                if (s[12] == "Iesire") it.ForeColor = Color.Red;
                                                Lista.Items.Add(it);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                Lista.EndUpdate();
                // The blank row and the two total rows are added only when at least one movement
                // row exists, and the view is logged in the Jurnal only then.
                if (Lista.Items.Count > 0)
                {
                    // A blank separator row; the same array s is then filled in for both total
                    // rows.
                    string[] s = new string[Lista.Columns.Count];
                    ListViewItem it = new ListViewItem(s);
                    // Stripe colour for the trailing rows follows the current item count,
                    // continuing the alternation.
                    if (Lista.Items.Count % 2 == 1) it.BackColor = ListaC;
                    Lista.Items.Add(it);
                    s[1] = "TOTAL";
                    s[2] = "Intrare";
                    s[4] = c.transf(Math.Round(cI, 2, MidpointRounding.AwayFromZero));
                    s[6] = c.transf(Math.Round(iFTint, 2, MidpointRounding.AwayFromZero));
                    s[7] = c.transf(Math.Round(iCTint, 2, MidpointRounding.AwayFromZero));
                    s[8] = c.transf(Math.Round(iFTies, 2, MidpointRounding.AwayFromZero));
                    s[9] = c.transf(Math.Round(iCTies, 2, MidpointRounding.AwayFromZero));
                    it = new ListViewItem(s);
                    if (Lista.Items.Count % 2 == 1) it.BackColor = ListaC;
                    Lista.Items.Add(it);

                    // The exit total writes the same positions (1, 2, 4 and 6 to 9) as the entry
                    // total, so no entry value is left in this row.
                    s[1] = "TOTAL";
                    s[2] = "Iesire";
                    s[4] = c.transf(Math.Round(cE, 2, MidpointRounding.AwayFromZero));
                    s[6] = c.transf(Math.Round(sFTint, 2, MidpointRounding.AwayFromZero));
                    s[7] = c.transf(Math.Round(sCTint, 2, MidpointRounding.AwayFromZero));
                    s[8] = c.transf(Math.Round(sFTies, 2, MidpointRounding.AwayFromZero));
                    s[9] = c.transf(Math.Round(sCTies, 2, MidpointRounding.AwayFromZero));
                    it = new ListViewItem(s);
                    if (Lista.Items.Count % 2 == 1) it.BackColor = ListaC;
                    it.ForeColor = Color.Red;
                    Lista.Items.Add(it);

                    Jurnal.Adauga(DF.IdFirma, Us.nume, "Vizualizare Intrari-Iesiri stocuri", Us.nume + " a vizualizat balanta de stocuri", Conect);
                }
                // Clears the status and progress labels and re-enables the display button.
                label1.Text = "";
                label2.Text = "";
                button6.Enabled = true;
            }
        }
        /// <summary>
        /// Stores the clicked column for the MeniuCol handlers, puts its title into the two sort
        /// items, and shows the menu at the cursor in form coordinates.
        /// </summary>
        private void Lista_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            MeniuColNr = e.Column;
            try
            {
                MeniuCol.MenuItems[0].Text = "Sorteza crescator raport dupa coloana selectata (" + Lista.Columns[e.Column].Text + ")";
                MeniuCol.MenuItems[1].Text = "Sorteza descrescator raport dupa coloana selectata (" + Lista.Columns[e.Column].Text + ")";
            }
            catch { }
            MeniuCol.Show(this, this.PointToClient(Cursor.Position));

        }
        /// <summary>
        /// Enter runs Afiseaza directly on the calling thread, not through the background thread
        /// used by button6; every key, Enter included, is then passed to ss for suggestions.
        /// </summary>
        private void ComboCat_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter) Afiseaza();
            ss.ListaSS(ComboCat, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
        }
        /// <summary>
        /// Same pattern as ComboCat_KeyUp, with the gestiune combo.
        /// </summary>
        private void ComboG_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter) Afiseaza();
            ss.ListaSS(ComboG, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
        }
        /// <summary>
        /// Same pattern as ComboCat_KeyUp, with the product combo.
        /// </summary>
        private void ComboProd_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter) Afiseaza();
            ss.ListaSS(ComboProd, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
        }
		/// <summary>
		/// Standard designer pattern: the components container is released only on an explicit
		/// dispose, then the base form cleans up its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
		}


		#region Cod generat de Windows Form Designer
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntrariIesiriSTOC));
            ComboProd = new DelayComboBox(GlobalClass.GlobalNrSecundeDelay);
            ListaSugestii = new ListView();
            columnHeader23 = new ColumnHeader();
            columnHeader24 = new ColumnHeader();
            columnHeader25 = new ColumnHeader();
            columnHeader26 = new ColumnHeader();
            columnHeader27 = new ColumnHeader();
            columnHeader33 = new ColumnHeader();
            columnHeader34 = new ColumnHeader();
            button25 = new Button();
            button26 = new Button();
            groupBox1 = new GroupBox();
            BonCH = new CheckBox();
            RapCH = new CheckBox();
            BFCH = new CheckBox();
            AvizCH = new CheckBox();
            FacturaCH = new CheckBox();
            PVCH = new CheckBox();
            NirCH = new CheckBox();
            SubCatC = new CheckBox();
            ComboCat = new ComboBox();
            label3 = new Label();
            ComboG = new ComboBox();
            label20 = new Label();
            DP1 = new DateTimePicker();
            DP2 = new DateTimePicker();
            label18 = new Label();
            label19 = new Label();
            button1 = new Button();
            Lista = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader32 = new ColumnHeader();
            columnHeader11 = new ColumnHeader();
            columnHeader13 = new ColumnHeader();
            columnHeader22 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            columnHeader7 = new ColumnHeader();
            columnHeader16 = new ColumnHeader();
            columnHeader17 = new ColumnHeader();
            columnHeader8 = new ColumnHeader();
            columnHeader40 = new ColumnHeader();
            columnHeader41 = new ColumnHeader();
            columnHeader42 = new ColumnHeader();
            columnHeader43 = new ColumnHeader();
            columnHeader44 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            button6 = new Button();
            label1 = new Label();
            label2 = new Label();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ComboProd
            // 
            this.ComboProd.Location = new Point(280, 22);
            this.ComboProd.MaxDropDownItems = 30;
            this.ComboProd.Name = "ComboProd";
            this.ComboProd.Size = new Size(325, 21);
            this.ComboProd.TabIndex = 1;
            this.ComboProd.KeyUp += new KeyEventHandler(this.ComboProd_KeyUp);
            // 
            // ListaSugestii
            // 
            this.ListaSugestii.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ListaSugestii.Columns.AddRange(new ColumnHeader[] { this.columnHeader23, this.columnHeader24, this.columnHeader25, this.columnHeader26, this.columnHeader27, this.columnHeader33, this.columnHeader34 });
            this.ListaSugestii.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ListaSugestii.FullRowSelect = true;
            this.ListaSugestii.GridLines = true;
            this.ListaSugestii.HeaderStyle = ColumnHeaderStyle.None;
            this.ListaSugestii.HideSelection = false;
            this.ListaSugestii.Location = new Point(976, 697);
            this.ListaSugestii.Name = "ListaSugestii";
            this.ListaSugestii.Size = new Size(16, 23);
            this.ListaSugestii.TabIndex = 394;
            this.ListaSugestii.TabStop = false;
            this.ListaSugestii.UseCompatibleStateImageBehavior = false;
            this.ListaSugestii.View = View.Details;
            this.ListaSugestii.Visible = false;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Width = 0;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "Stoc";
            this.columnHeader24.TextAlign = HorizontalAlignment.Right;
            this.columnHeader24.Width = 30;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "Nume";
            this.columnHeader25.Width = 90;
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "Pret";
            this.columnHeader26.TextAlign = HorizontalAlignment.Right;
            this.columnHeader26.Width = 30;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "SI";
            this.columnHeader27.Width = 0;
            // 
            // columnHeader33
            // 
            this.columnHeader33.Text = "Cod Ean";
            this.columnHeader33.Width = 90;
            // 
            // columnHeader34
            // 
            this.columnHeader34.Text = "Cod Produs";
            this.columnHeader34.Width = 90;
            // 
            // button25
            // 
            this.button25.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button25.BackgroundImage = (Image)resources.GetObject("button25.BackgroundImage");
            this.button25.BackgroundImageLayout = ImageLayout.None;
            this.button25.Cursor = Cursors.Hand;
            this.button25.FlatAppearance.BorderSize = 0;
            this.button25.FlatStyle = FlatStyle.Flat;
            this.button25.Location = new Point(793, 692);
            this.button25.Name = "button25";
            this.button25.Size = new Size(100, 25);
            this.button25.TabIndex = 393;
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new EventHandler(this.button25_Click);
            // 
            // button26
            // 
            this.button26.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button26.BackgroundImage = (Image)resources.GetObject("button26.BackgroundImage");
            this.button26.BackgroundImageLayout = ImageLayout.None;
            this.button26.Cursor = Cursors.Hand;
            this.button26.FlatAppearance.BorderSize = 0;
            this.button26.FlatStyle = FlatStyle.Flat;
            this.button26.Location = new Point(896, 692);
            this.button26.Name = "button26";
            this.button26.Size = new Size(100, 25);
            this.button26.TabIndex = 392;
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new EventHandler(this.button26_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.BonCH);
            this.groupBox1.Controls.Add(this.RapCH);
            this.groupBox1.Controls.Add(this.BFCH);
            this.groupBox1.Controls.Add(this.AvizCH);
            this.groupBox1.Controls.Add(this.FacturaCH);
            this.groupBox1.Controls.Add(this.PVCH);
            this.groupBox1.Controls.Add(this.NirCH);
            this.groupBox1.Controls.Add(this.SubCatC);
            this.groupBox1.Controls.Add(this.ComboCat);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ComboG);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.DP1);
            this.groupBox1.Controls.Add(this.DP2);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.ComboProd);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(848, 113);
            this.groupBox1.TabIndex = 390;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Criterii Cautare";
            // 
            // BonCH
            // 
            this.BonCH.CheckAlign = ContentAlignment.TopLeft;
            this.BonCH.Checked = true;
            this.BonCH.CheckState = CheckState.Checked;
            this.BonCH.Location = new Point(699, 47);
            this.BonCH.Name = "BonCH";
            this.BonCH.Size = new Size(92, 19);
            this.BonCH.TabIndex = 408;
            this.BonCH.Text = "Bon consum";
            this.BonCH.UseVisualStyleBackColor = true;
            // 
            // RapCH
            // 
            this.RapCH.CheckAlign = ContentAlignment.TopLeft;
            this.RapCH.Checked = true;
            this.RapCH.CheckState = CheckState.Checked;
            this.RapCH.Location = new Point(619, 47);
            this.RapCH.Name = "RapCH";
            this.RapCH.Size = new Size(80, 19);
            this.RapCH.TabIndex = 407;
            this.RapCH.Text = "Rap. prod";
            this.RapCH.UseVisualStyleBackColor = true;
            // 
            // BFCH
            // 
            this.BFCH.CheckAlign = ContentAlignment.TopLeft;
            this.BFCH.Checked = true;
            this.BFCH.CheckState = CheckState.Checked;
            this.BFCH.Location = new Point(769, 69);
            this.BFCH.Name = "BFCH";
            this.BFCH.Size = new Size(73, 19);
            this.BFCH.TabIndex = 406;
            this.BFCH.Text = "Bon fiscal";
            this.BFCH.UseVisualStyleBackColor = true;
            // 
            // AvizCH
            // 
            this.AvizCH.CheckAlign = ContentAlignment.TopLeft;
            this.AvizCH.Checked = true;
            this.AvizCH.CheckState = CheckState.Checked;
            this.AvizCH.Location = new Point(699, 69);
            this.AvizCH.Name = "AvizCH";
            this.AvizCH.Size = new Size(80, 19);
            this.AvizCH.TabIndex = 405;
            this.AvizCH.Text = "Aviz";
            this.AvizCH.UseVisualStyleBackColor = true;
            // 
            // FacturaCH
            // 
            this.FacturaCH.CheckAlign = ContentAlignment.TopLeft;
            this.FacturaCH.Checked = true;
            this.FacturaCH.CheckState = CheckState.Checked;
            this.FacturaCH.Location = new Point(619, 69);
            this.FacturaCH.Name = "FacturaCH";
            this.FacturaCH.Size = new Size(80, 19);
            this.FacturaCH.TabIndex = 404;
            this.FacturaCH.Text = "Factura";
            this.FacturaCH.UseVisualStyleBackColor = true;
            // 
            // PVCH
            // 
            this.PVCH.CheckAlign = ContentAlignment.TopLeft;
            this.PVCH.Checked = true;
            this.PVCH.CheckState = CheckState.Checked;
            this.PVCH.Location = new Point(699, 25);
            this.PVCH.Name = "PVCH";
            this.PVCH.Size = new Size(80, 19);
            this.PVCH.TabIndex = 403;
            this.PVCH.Text = "PV";
            this.PVCH.UseVisualStyleBackColor = true;
            // 
            // NirCH
            // 
            this.NirCH.CheckAlign = ContentAlignment.TopLeft;
            this.NirCH.Checked = true;
            this.NirCH.CheckState = CheckState.Checked;
            this.NirCH.Location = new Point(619, 25);
            this.NirCH.Name = "NirCH";
            this.NirCH.Size = new Size(80, 19);
            this.NirCH.TabIndex = 402;
            this.NirCH.Text = "Nir";
            this.NirCH.UseVisualStyleBackColor = true;
            // 
            // SubCatC
            // 
            this.SubCatC.Anchor = AnchorStyles.Top;
            this.SubCatC.AutoSize = true;
            this.SubCatC.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.SubCatC.ForeColor = Color.RoyalBlue;
            this.SubCatC.Location = new Point(280, 93);
            this.SubCatC.Name = "SubCatC";
            this.SubCatC.Size = new Size(97, 20);
            this.SubCatC.TabIndex = 401;
            this.SubCatC.Text = "subcategorii";
            this.SubCatC.UseVisualStyleBackColor = true;
            // 
            // ComboCat
            // 
            this.ComboCat.Anchor = AnchorStyles.Top;
            this.ComboCat.FormattingEnabled = true;
            this.ComboCat.Location = new Point(280, 68);
            this.ComboCat.Name = "ComboCat";
            this.ComboCat.Size = new Size(325, 21);
            this.ComboCat.TabIndex = 400;
            this.ComboCat.KeyUp += new KeyEventHandler(this.ComboCat_KeyUp);
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top;
            this.label3.ForeColor = Color.RoyalBlue;
            this.label3.Location = new Point(182, 65);
            this.label3.Name = "label3";
            this.label3.Size = new Size(79, 24);
            this.label3.TabIndex = 399;
            this.label3.Text = "Categorie : ";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ComboG
            // 
            this.ComboG.Location = new Point(280, 45);
            this.ComboG.MaxDropDownItems = 30;
            this.ComboG.Name = "ComboG";
            this.ComboG.Size = new Size(325, 21);
            this.ComboG.TabIndex = 397;
            this.ComboG.KeyUp += new KeyEventHandler(this.ComboG_KeyUp);
            // 
            // label20
            // 
            this.label20.ForeColor = Color.RoyalBlue;
            this.label20.Location = new Point(182, 43);
            this.label20.Name = "label20";
            this.label20.Size = new Size(79, 24);
            this.label20.TabIndex = 398;
            this.label20.Text = "Gestiunea : ";
            this.label20.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DP1
            // 
            this.DP1.Anchor = AnchorStyles.Top;
            this.DP1.Format = DateTimePickerFormat.Custom;
            this.DP1.Location = new Point(60, 22);
            this.DP1.Name = "DP1";
            this.DP1.Size = new Size(105, 20);
            this.DP1.TabIndex = 380;
            this.DP1.Value = new DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // DP2
            // 
            this.DP2.Anchor = AnchorStyles.Top;
            this.DP2.Format = DateTimePickerFormat.Custom;
            this.DP2.Location = new Point(60, 45);
            this.DP2.Name = "DP2";
            this.DP2.Size = new Size(105, 20);
            this.DP2.TabIndex = 382;
            this.DP2.Value = new DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // label18
            // 
            this.label18.Anchor = AnchorStyles.Top;
            this.label18.ForeColor = Color.RoyalBlue;
            this.label18.Location = new Point(17, 23);
            this.label18.Name = "label18";
            this.label18.Size = new Size(41, 20);
            this.label18.TabIndex = 381;
            this.label18.Text = "De la";
            this.label18.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.Anchor = AnchorStyles.Top;
            this.label19.ForeColor = Color.RoyalBlue;
            this.label19.Location = new Point(14, 44);
            this.label19.Name = "label19";
            this.label19.Size = new Size(62, 20);
            this.label19.TabIndex = 383;
            this.label19.Text = "pana la";
            this.label19.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.BackgroundImage = (Image)resources.GetObject("button1.BackgroundImage");
            this.button1.BackgroundImageLayout = ImageLayout.None;
            this.button1.Cursor = Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(181, 23);
            this.button1.Name = "button1";
            this.button1.Size = new Size(80, 20);
            this.button1.TabIndex = 379;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // Lista
            // 
            this.Lista.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Lista.BackColor = SystemColors.Window;
            this.Lista.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader3, this.columnHeader32, this.columnHeader11, this.columnHeader13, this.columnHeader22, this.columnHeader6, this.columnHeader7, this.columnHeader16, this.columnHeader17, this.columnHeader8, this.columnHeader40, this.columnHeader41, this.columnHeader42, this.columnHeader43, this.columnHeader44, this.columnHeader2, this.columnHeader4 });
            this.Lista.FullRowSelect = true;
            this.Lista.GridLines = true;
            this.Lista.HideSelection = false;
            this.Lista.Location = new Point(12, 131);
            this.Lista.Name = "Lista";
            this.Lista.Size = new Size(980, 556);
            this.Lista.TabIndex = 391;
            this.Lista.UseCompatibleStateImageBehavior = false;
            this.Lista.View = View.Details;
            this.Lista.ColumnClick += new ColumnClickEventHandler(this.Lista_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nr.";
            this.columnHeader1.Width = 38;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Cod EAN";
            this.columnHeader3.Width = 68;
            // 
            // columnHeader32
            // 
            this.columnHeader32.Text = "Cod Produs";
            this.columnHeader32.Width = 70;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Nume Produs";
            this.columnHeader11.Width = 239;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Cantitate Stoc";
            this.columnHeader13.TextAlign = HorizontalAlignment.Center;
            this.columnHeader13.Width = 88;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "UM";
            this.columnHeader22.TextAlign = HorizontalAlignment.Center;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Valoare Achizitie (fara TVA)";
            this.columnHeader6.TextAlign = HorizontalAlignment.Right;
            this.columnHeader6.Width = 130;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Valoare (cu TVA)";
            this.columnHeader7.TextAlign = HorizontalAlignment.Right;
            this.columnHeader7.Width = 130;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Valoare Vanzare";
            this.columnHeader16.TextAlign = HorizontalAlignment.Right;
            this.columnHeader16.Width = 130;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Valoare (cu TVA)";
            this.columnHeader17.TextAlign = HorizontalAlignment.Right;
            this.columnHeader17.Width = 130;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Moneda";
            this.columnHeader8.TextAlign = HorizontalAlignment.Center;
            this.columnHeader8.Width = 50;
            // 
            // columnHeader40
            // 
            this.columnHeader40.Text = "Gestiune";
            this.columnHeader40.Width = 130;
            // 
            // columnHeader41
            // 
            this.columnHeader41.Text = "Tip Doc";
            this.columnHeader41.TextAlign = HorizontalAlignment.Center;
            this.columnHeader41.Width = 100;
            // 
            // columnHeader42
            // 
            this.columnHeader42.Text = "Serie/Nr";
            this.columnHeader42.Width = 100;
            // 
            // columnHeader43
            // 
            this.columnHeader43.Text = "Data";
            this.columnHeader43.TextAlign = HorizontalAlignment.Center;
            this.columnHeader43.Width = 90;
            // 
            // columnHeader44
            // 
            this.columnHeader44.Text = "Client/Furnizor";
            this.columnHeader44.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Lot Produse";
            this.columnHeader2.TextAlign = HorizontalAlignment.Center;
            this.columnHeader2.Width = 0;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Data Expirarii";
            this.columnHeader4.TextAlign = HorizontalAlignment.Center;
            this.columnHeader4.Width = 0;
            // 
            // button6
            // 
            this.button6.Anchor = AnchorStyles.Top;
            this.button6.BackgroundImage = (Image)resources.GetObject("button6.BackgroundImage");
            this.button6.BackgroundImageLayout = ImageLayout.None;
            this.button6.Cursor = Cursors.Hand;
            this.button6.FlatAppearance.BorderSize = 0;
            this.button6.FlatStyle = FlatStyle.Flat;
            this.button6.Location = new Point(866, 86);
            this.button6.Name = "button6";
            this.button6.Size = new Size(130, 25);
            this.button6.TabIndex = 395;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.ForeColor = Color.RoyalBlue;
            this.label1.Location = new Point(12, 697);
            this.label1.Name = "label1";
            this.label1.Size = new Size(319, 24);
            this.label1.TabIndex = 396;
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.ForeColor = Color.RoyalBlue;
            this.label2.Location = new Point(337, 697);
            this.label2.Name = "label2";
            this.label2.Size = new Size(112, 24);
            this.label2.TabIndex = 397;
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // IntrariIesiriSTOC
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(213, 228, 248);
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.ListaSugestii);
            this.Controls.Add(this.button25);
            this.Controls.Add(this.button26);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Lista);
            this.Name = "IntrariIesiriSTOC";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Intrari - Iesiri STOC";
            this.Load += new EventHandler(this.IntrariIesiriSTOC_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
