/*
 * A dialog that writes one chosen value into one chosen column for every row currently selected in
 * either a products list or a clients list. The caller sets p or cl before showing it, and p is
 * checked first, so product mode wins if both are set. On Load, ComboCamp gets the field captions
 * for that mode. Picking a field refills ComboTVA with suggested values for it. button5 maps the
 * caption's index to a column name and runs one UPDATE per selected row through MidBase, then
 * reports how many statements succeeded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MimeDor
{
    public class CotaDeTvaProduse : Form
    {
        private System.Windows.Forms.ComboBox ComboTVA;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ComboBox ComboCamp;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ListView ListaSugestii;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        /// <summary>
        /// Suggestion helper for ComboTVA. It starts unbound and is rebound to ComboTVA and
        /// ListaSugestii on every KeyUp, so the empty constructor arguments are never used for a
        /// lookup.
        /// </summary>
        private ListaS ss = new ListaS(null, null, "", "");

        /// <summary>
        /// Owner form in product mode. Load, button5_Click and the ComboTVA fillers read p.Lista,
        /// p.DF and p.Conect, so it must be assigned before the form is shown.
        /// </summary>
        public Produse p = null;
        /// <summary>
        /// Owner form in client mode, used only when p is null. Its listaClienti, DF and Conect are
        /// read the same way as p's members.
        /// </summary>
        public Clienti cl = null;

        /// <summary>
        /// Parallel to ComboTVA.Items while "Categorie Produs" is chosen: item j's category Id is
        /// IdCat[j], and entry 0 is the "-1" paired with the header line.
        /// </summary>
        private ArrayList IdCat = new ArrayList();
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CotaDeTvaProduse()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent so that every control created there already exists on
            // the form when FindAllControls receives it.
            Criptare Cr = new Criptare();
            Cr.FindAllControls(this);
        }

        /// <summary>
        /// The order of ComboCamp items here is the index contract that button5_Click and
        /// ComboCamp_SelectedIndexChanged decode. Adding or reordering a caption means changing
        /// both if-chains.
        /// </summary>
        private void CotaDeTvaProduse_Load(object sender, EventArgs e)
        {
            if (p != null)
            {
                ComboCamp.Items.Add("Nume Produs");
                ComboCamp.Items.Add("UM");
                ComboCamp.Items.Add("Pret fara TVA");
                ComboCamp.Items.Add("Pret cu TVA");
                ComboCamp.Items.Add("Pret 2 fara TVA");
                ComboCamp.Items.Add("Pret 2 cu TVA");
                ComboCamp.Items.Add("Pret 3 fara TVA");
                ComboCamp.Items.Add("Pret 3 cu TVA");
                ComboCamp.Items.Add("Moneda");
                ComboCamp.Items.Add("Cod EAN");
                ComboCamp.Items.Add("Cod Produs");
                ComboCamp.Items.Add("Observatii 1");
                ComboCamp.Items.Add("Observatii 2");
                ComboCamp.Items.Add("Tip Produs");
                ComboCamp.Items.Add("Cota de TVA");
                ComboCamp.Items.Add("Categorie Produs");
                ComboCamp.Items.Add("Observatii 3");
                ComboCamp.Items.Add("Observatii 4");
                // Appended last, so index 18 exists only when the Accize setting is "1"; otherwise
                // button5 never reaches its Accize branch.
                if (p.DF.Accize == "1") ComboCamp.Items.Add("Accize");

                int k = 0;
                // Counts selected rows only for the label. A count of zero disables nothing:
                // button5 still runs, changes no rows and reports 0.
                for (int i = 0; i < p.Lista.Items.Count; i++)
                    if (p.Lista.Items[i].Selected) k++;
                if (k != 0) label1.Text = "Ati selectat " + k.ToString() + " produse !!!";
                else label1.Text = "Nu ati selectat nici un produs !!!\nNu puteti modifica campurile produselor !!!";
            }
            else if (cl != null)
            {
                // Only client mode retitles the window; product mode keeps the designer title.
                Text = "Modificare date pentru clientii selectati";
                ComboCamp.Items.Add("Nume Client");
                ComboCamp.Items.Add("Cod Fiscal");
                ComboCamp.Items.Add("Nr Reg");
                ComboCamp.Items.Add("Sediu");
                ComboCamp.Items.Add("Judet");
                ComboCamp.Items.Add("Tara");
                ComboCamp.Items.Add("Cont");
                ComboCamp.Items.Add("Banca");
                ComboCamp.Items.Add("Tel 1");
                ComboCamp.Items.Add("Tel 2");
                ComboCamp.Items.Add("Observatii Factura");
                ComboCamp.Items.Add("Adresa Livrare");
                ComboCamp.Items.Add("Email");
                ComboCamp.Items.Add("Persoana");
                ComboCamp.Items.Add("Discount");
                ComboCamp.Items.Add("Data Scadenta");
                ComboCamp.Items.Add("Cod Client");
                int k = 0;
                for (int i = 0; i < cl.listaClienti.Items.Count; i++)
                    if (cl.listaClienti.Items[i].Selected) k++;
                if (k != 0) label1.Text = "Ati selectat " + k.ToString() + " clienti !!!";
                else label1.Text = "Nu ati selectat nici un client !!!\nNu puteti modifica campurile clientilor !!!";
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The value defaults to whatever is typed or picked in ComboTVA. The Tip, IdCat and PF
        /// branches replace it with a code. If no field is selected (index -1) or the category
        /// index is -1, camp stays empty, no SQL runs and the message reports 0.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            int k = 0;
            string camp = "";
            string val = ComboTVA.Text;
            if (p != null)
            {
                int i = ComboCamp.SelectedIndex;
                if (i == 0) camp = "Nume";
                else if (i == 1) camp = "UM";
                else if (i == 2) camp = "Val";
                else if (i == 3) camp = "ValTVA";
                else if (i == 4) camp = "Val2";
                else if (i == 5) camp = "Val2TVA";
                else if (i == 6) camp = "Val3";
                else if (i == 7) camp = "Val3TVA";
                else if (i == 8) camp = "Mon";
                else if (i == 9) camp = "Cod";
                else if (i == 10) camp = "CodP";
                else if (i == 11) camp = "Obs1";
                else if (i == 12) camp = "Obs2";
                else if (i == 13)
                {
                    // Maps the "Produs", "Altceva", "Inactiv" choices to 1, 0 and 2. Picking
                    // "Inactiv" (index 2) stores "2", and free text (SelectedIndex -1) falls back
                    // to 1.
                    int m = 1;
                    if (ComboTVA.SelectedIndex == 1) m = 0;
                    else if (ComboTVA.SelectedIndex == 2) m = 2;
                    val = m.ToString();
                    camp = "Tip";
                }
                else if (i == 14) camp = "CotaTVA";
                else if (i == 15)
                {
                    // SelectedIndex is -1 when the text was typed rather than picked. In that case
                    // no category Id can be looked up, camp stays empty and nothing is updated.
                    int j = ComboTVA.SelectedIndex;
                    if (j >= 0)
                    {
                        val = IdCat[j].ToString();
                        camp = "IdCat";
                    }
                }
                else if (i == 16) camp = "Obs3";
                else if (i == 17) camp = "Obs4";
                else if (i == 18)
                {
                    camp = "Accize";
                }

                if (camp.Length > 0)
                {
                    MidBase Mid = new MidBase(p.Conect);
                    for (int r = 0; r < p.Lista.Items.Count; r++)
                        if (p.Lista.Items[r].Selected)
                        {
                            // Column 6 of the product list supplies the row Id. Single quotes in
                            // the value are doubled, so O'Neil becomes 'O''Neil'. The column name
                            // comes only from the fixed mapping above, and every value, numeric
                            // ones included, is written as a quoted string.
                            string cmd = "update produse set " + camp + "='" + val.Replace("'", "''") + "' where Id=" + p.Lista.Items[r].SubItems[6].Text;
                            // Each row gets its own statement, and a false result only leaves that
                            // row out of k. Later rows are still attempted.
                            bool ok = Mid.ExecSqlFara(cmd);
                            if (ok == true)
                            {
                                k++;
                            }
                        }
                }
                // Shown in every case, including when no field was chosen or no row was selected,
                // so "0" covers all of those outcomes.
                new MessageBoxF(2, "S-au modificat " + k.ToString() + " produse !!!", "Mesaj !!!").ShowDialog();
            }
            else if (cl != null)
            {
                int i = ComboCamp.SelectedIndex;
                if (i == 0) camp = "Nume";
                else if (i == 1) camp = "CodFiscal";
                else if (i == 2) camp = "NrReg";
                else if (i == 3) camp = "Sediu";
                else if (i == 4) camp = "Judet";
                else if (i == 5) camp = "Tara";
                else if (i == 6) camp = "Cont";
                else if (i == 7) camp = "Banca";
                else if (i == 8) camp = "Tel1";
                else if (i == 9) camp = "Tel2";
                else if (i == 10) camp = "ObsF";
                else if (i == 11) camp = "AdresaL";
                else if (i == 12) camp = "Email";
                else if (i == 13)
                {
                    // Index 0 ("Fizica") stores "PF". Any other state, including "Juridica", no
                    // selection or typed text, stores "PJ".
                    camp = "PF";
                    if (ComboTVA.SelectedIndex == 0) val = "PF";
                    else val = "PJ";
                }
                else if (i == 14) camp = "Discount";
                else if (i == 15) camp = "NrZile";
                else if (i == 16) camp = "CodC";

                if (camp.Length > 0)
                {
                    MidBase Mid = new MidBase(cl.Conect);
                    for (int r = 0; r < cl.listaClienti.Items.Count; r++)
                        if (cl.listaClienti.Items[r].Selected)
                        {
                            // Column 8 of the client list supplies the row Id, and quoting follows
                            // the same rule as the product update.
                            string cmd = "update clienti set " + camp + "='" + val.Replace("'", "''") + "' where Id=" + cl.listaClienti.Items[r].SubItems[8].Text;
                            bool ok = Mid.ExecSqlFara(cmd);
                            if (ok == true)
                            {
                                k++;
                            }
                        }
                }
                new MessageBoxF(2, "S-au modificat " + k.ToString() + " clienti !!!", "Mesaj !!!").ShowDialog();
            }
        }

        /// <summary>
        /// Rebinds the suggestion helper to this combo with the owner's SugCom setting before each
        /// key is handled, then passes the key code to Show.
        /// </summary>
        private void ComboTVA_KeyUp(object sender, KeyEventArgs e)
        {
            if (p != null)
            {
                ss.ListaSS(ComboTVA, ListaSugestii,
                "", p.DF.SugCom);
                ss.Show(e.KeyValue);
            }
            else if (cl != null)
            {
                ss.ListaSS(ComboTVA, ListaSugestii,
                "", cl.DF.SugCom);
                ss.Show(e.KeyValue);
            }
        }

        /// <summary>
        /// Product mode only, because it reads p. It lists the rates in TVA order from column 1 of
        /// each row, then presets the text to the default rate in p.DF.TVA, which need not be one
        /// of the listed items.
        /// </summary>
        public void UpdateCote()
        {
            MidBase Mid = new MidBase(p.Conect);
            string cmd = "select Id,TVA from cote_tva order by TVA";
            ArrayList v = Mid.ExecSql(cmd);
            for (int i = 0; i < v.Count; i++)
            {
                ComboTVA.Items.Add(((ArrayList)v[i])[1].ToString());
            }
            ComboTVA.Text = p.DF.TVA;
        }

        private void AfiseazaCat()
        {
            // Clearing the items and rebuilding IdCat together keeps indexes aligned. The header
            // line at index 0 pairs with "-1", which is also the parent value of top-level
            // categories.
            ComboTVA.Items.Clear();
            IdCat = new ArrayList();
            ComboTVA.Items.Add("Categorii Produse :");
            IdCat.Add("-1");
            AdaugaSubCat("-1", "");
        }

        /// <summary>
        /// Depth-first walk of the category tree that adds each category and then, recursively, its
        /// children, so a parent always comes just before its subtree in both lists. Labels
        /// accumulate the path, for example " - Food" and then " - Food - Fruit". The walk ends
        /// only if the IdCat parent links contain no cycle.
        /// </summary>
        private void AdaugaSubCat(string cat, string nume)
        {
            MidBase Mid = new MidBase(p.Conect);
            // cat is always "-1" or an Id read back from this table, and the query is issued once
            // per category node.
            string cmd = "select Id,Nume from categorii_produse where IdCat=" + cat + " order by Nume collate nocase";
            ArrayList v = Mid.ExecSql(cmd);
            for (int i = 0; i < v.Count; i++)
            {
                string s = nume + " - " + ((ArrayList)v[i])[1].ToString();
                ComboTVA.Items.Add(s);
                IdCat.Add(((ArrayList)v[i])[0].ToString());
                AdaugaSubCat(((ArrayList)v[i])[0].ToString(), s);
            }
        }

        private void UpdateUM()
        {
            MidBase Mid = new MidBase(p.Conect);
            // GROUP BY gives each unit already used by a product once, sorted case-insensitively.
            string cmd = "select UM from produse group by UM order by UM collate nocase";
            ArrayList v = Mid.ExecSql(cmd);
            for (int i = 0; i < v.Count; i++)
            {
                ComboTVA.Items.Add(((ArrayList)v[i])[0].ToString());
            }
        }

        private void UpdateMon()
        {
            // "RON" is listed first, ahead of the currencies read from valute.
            ComboTVA.Items.Add("RON");
            MidBase Mid = new MidBase(p.Conect);
            string cmd = "select Valuta from valute order by Valuta";
            ArrayList v = Mid.ExecSql(cmd);
            for (int i = 0; i < v.Count; i++)
            {
                ComboTVA.Items.Add(((ArrayList)v[i])[0].ToString());
            }
        }

        /// <summary>
        /// Fixed county list offered for the client field at index 4 ("Judet"). Any other text can
        /// still be typed.
        /// </summary>
        private void UpdateJudete()
        {
            ComboTVA.Items.Add("ALBA");
            ComboTVA.Items.Add("ARGES");
            ComboTVA.Items.Add("ARAD");
            ComboTVA.Items.Add("BUCURESTI");
            ComboTVA.Items.Add("BACAU");
            ComboTVA.Items.Add("BIHOR");
            ComboTVA.Items.Add("BISTRITA-NASAUD");
            ComboTVA.Items.Add("BRAILA");
            ComboTVA.Items.Add("BOTOSANI");
            ComboTVA.Items.Add("BRASOV");
            ComboTVA.Items.Add("BUZAU");
            ComboTVA.Items.Add("CLUJ");
            ComboTVA.Items.Add("CALARASI");
            ComboTVA.Items.Add("CARAS-SEVERIN");
            ComboTVA.Items.Add("CONSTANTA");
            ComboTVA.Items.Add("COVASNA");
            ComboTVA.Items.Add("DAMBOVITA");
            ComboTVA.Items.Add("DOLJ");
            ComboTVA.Items.Add("GORJ");
            ComboTVA.Items.Add("GALATI");
            ComboTVA.Items.Add("GIURGIU");
            ComboTVA.Items.Add("HUNEDOARA");
            ComboTVA.Items.Add("HARGHITA");
            ComboTVA.Items.Add("IALOMITA");
            ComboTVA.Items.Add("IASI");
            ComboTVA.Items.Add("ILFOV");
            ComboTVA.Items.Add("MEHEDINTI");
            ComboTVA.Items.Add("MARAMURES");
            ComboTVA.Items.Add("MURES");
            ComboTVA.Items.Add("NEAMT");
            ComboTVA.Items.Add("OLT");
            ComboTVA.Items.Add("PRAHOVA");
            ComboTVA.Items.Add("SIBIU");
            ComboTVA.Items.Add("SALAJ");
            ComboTVA.Items.Add("SATU-MARE");
            ComboTVA.Items.Add("SUCEAVA");
            ComboTVA.Items.Add("TULCEA");
            ComboTVA.Items.Add("TIMIS");
            ComboTVA.Items.Add("TELEORMAN");
            ComboTVA.Items.Add("VALCEA");
            ComboTVA.Items.Add("VRANCEA");
            ComboTVA.Items.Add("VASLUI");
        }

        /// <summary>
        /// Every field change clears the suggestion items. Fields without a branch here get an
        /// empty list and take free text. The index numbers must match the captions added in Load
        /// for the current mode.
        /// </summary>
        private void ComboCamp_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = ComboCamp.SelectedIndex;
            ComboTVA.Items.Clear();
            if (p != null)
            {
                // Index 14 is "Cota de TVA" and index 15 is "Categorie Produs". The latter also
                // rebuilds IdCat, which button5 relies on.
                if (i == 14) UpdateCote();
                else if (i == 15) AfiseazaCat();
                else if (i == 1) UpdateUM();
                else if (i == 13)
                {
                    ComboTVA.Items.Add("Produs");
                    ComboTVA.Items.Add("Altceva");
                    ComboTVA.Items.Add("Inactiv");
                }
                else if (i == 11) ComboTVA.Items.AddRange(GlobalClass.GlobalObs1ProdCombo);
                else if (i == 12) ComboTVA.Items.AddRange(GlobalClass.GlobalObs2ProdCombo);
                else if (i == 8) UpdateMon();
                // Retitles the value prompt with the chosen caption. It is skipped for index -1,
                // which occurs when no item is selected.
                if (i != -1) label17.Text = "Introduceti : " + ComboCamp.Text;
            }
            else if (cl != null)
            {
                // In client mode only "Judet" (4) and "Persoana" (13) get preset choices, and the
                // order Fizica/Juridica matches the PF/PJ test in button5_Click.
                if (i == 4) UpdateJudete();
                else if (i == 13)
                {
                    ComboTVA.Items.Add("Fizica");
                    ComboTVA.Items.Add("Juridica");
                }
                if (i != -1) label17.Text = "Introduceti : " + ComboCamp.Text;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization, and base.Dispose always runs afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CotaDeTvaProduse));
            this.ComboTVA = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.ComboCamp = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ListaSugestii = new System.Windows.Forms.ListView();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // ComboTVA
            // 
            this.ComboTVA.FormattingEnabled = true;
            this.ComboTVA.Location = new System.Drawing.Point(185, 39);
            this.ComboTVA.Name = "ComboTVA";
            this.ComboTVA.Size = new System.Drawing.Size(183, 21);
            this.ComboTVA.TabIndex = 213;
            this.ComboTVA.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboTVA_KeyUp);
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label17.Location = new System.Drawing.Point(182, 12);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(186, 28);
            this.label17.TabIndex = 214;
            this.label17.Text = "Valoare Camp";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(9, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(483, 28);
            this.label1.TabIndex = 222;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button5
            // 
            this.button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button5.BackgroundImage")));
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Location = new System.Drawing.Point(369, 37);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(130, 25);
            this.button5.TabIndex = 337;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ComboCamp
            // 
            this.ComboCamp.FormattingEnabled = true;
            this.ComboCamp.Location = new System.Drawing.Point(12, 39);
            this.ComboCamp.Name = "ComboCamp";
            this.ComboCamp.Size = new System.Drawing.Size(168, 21);
            this.ComboCamp.TabIndex = 200;
            this.ComboCamp.SelectedIndexChanged += new System.EventHandler(this.ComboCamp_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(9, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 28);
            this.label2.TabIndex = 391;
            this.label2.Text = "Camp";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ListaSugestii
            // 
            this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader17,
            this.columnHeader20,
            this.columnHeader16,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader15,
            this.columnHeader21});
            this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListaSugestii.FullRowSelect = true;
            this.ListaSugestii.GridLines = true;
            this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListaSugestii.Location = new System.Drawing.Point(483, 107);
            this.ListaSugestii.Name = "ListaSugestii";
            this.ListaSugestii.Size = new System.Drawing.Size(16, 23);
            this.ListaSugestii.TabIndex = 392;
            this.ListaSugestii.TabStop = false;
            this.ListaSugestii.UseCompatibleStateImageBehavior = false;
            this.ListaSugestii.View = System.Windows.Forms.View.Details;
            this.ListaSugestii.Visible = false;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Width = 0;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "Stoc";
            this.columnHeader20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader20.Width = 30;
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
            // columnHeader19
            // 
            this.columnHeader19.Text = "SI";
            this.columnHeader19.Width = 0;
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
            // CotaDeTvaProduse
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(504, 126);
            this.Controls.Add(this.ListaSugestii);
            this.Controls.Add(this.ComboCamp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ComboTVA);
            this.Controls.Add(this.label17);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CotaDeTvaProduse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modificare date la produsele selectate";
            this.Load += new System.EventHandler(this.CotaDeTvaProduse_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
