/*
 * Shows a product picker that filters the caller's product list through the database and hands the
 * chosen row back by setting the SelectedIndex of the combo CB. The caller fills CB and the
 * parallel lists (MP, VP, UP, O1P, O2P, CodP, CodPP, TipP, PCuTVA, IdProd, IdCatProd), which share
 * one index, and may set one owner reference, from which Reafiseaza can refill them. On load an id
 * index sorted by product id is built from IdProd, and a background thread fills the filter
 * combos. Each filter change calls Afiseaza, which starts a new search thread running
 * AfiseazaProces: it builds a query from the filters, maps each returned id back to a list index
 * by binary search, and fills Lista on the window's thread. A double click or Enter on a row
 * copies its hidden index column into CB and disposes the window.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Threading;
using System.Collections.Generic;

namespace MimeDor
{
	/// <summary>
	/// Every row index taken from IdProd is also used on MP, UP, O1P, O2P, CodP, TipP and CB.Items
	/// without a guard, so these must be at least as long as IdProd; otherwise building a row
	/// throws and the whole search is dropped by its outer catch.
	/// </summary>
	public class SelectProd : System.Windows.Forms.Form
	{
      public ToolTip ToolTip1;
      /// <summary>
      /// "BD-NProduse" makes the search query the "BD" database and picks the only row by itself
      /// when exactly one matches; button6 clears it back to empty.
      /// </summary>
      public string BdCurenta = "";
      /// <summary>
      /// Its Items line up with the parallel lists, and the picked row's list index is written into
      /// its SelectedIndex.
      /// </summary>
      public ComboBox CB;
      /// <summary>
      /// Parallel lists indexed like CB.Items: MP fills the Moneda column, VP the rounded price
      /// without VAT, UP the UM column, O1P and O2P the two Observatii columns.
      /// </summary>
      public ArrayList MP;
      public ArrayList VP;
      public ArrayList UP;
      public ArrayList O1P;
      public ArrayList O2P;
      /// <summary>
      /// CodP fills the column headed Cod EAN, CodPP the one headed Cod Produs, and TipP "1" shows
      /// as "Produs", any other value as "Altceva".
      /// </summary>
      public ArrayList CodP;
      public ArrayList CodPP;
      public ArrayList TipP;
      /// <summary>
      /// PCuTVA fills the price-with-VAT column. IdProd holds product ids as strings, an empty one
      /// indexed as -1. IdCatProd holds category ids matched against IdCat.
      /// </summary>
      public ArrayList PCuTVA;
      public ArrayList IdProd;
      public ArrayList IdCatProd;
      /// <summary>
      /// Reused for the category loader started in Load and for every search thread started by
      /// Afiseaza.
      /// </summary>
      Thread thread;
      Thread threadcat;
      /// <summary>
      /// Two-int ArrayLists of [product id, list index], sorted by id with SimpleComparer.
      /// </summary>
      public ArrayList IdSel = new ArrayList();
      /// <summary>
      /// The ids of IdSel in the same order, so a BinarySearch position here is also the position
      /// of the matching pair in IdSel.
      /// </summary>
      public ArrayList IdSelId = new ArrayList();
      /// <summary>
      /// Category ids parallel to ComboCat.Items; position 0 is "-1" for the header item.
      /// </summary>
      ArrayList IdCat;
      /// <summary>
      /// Suggestion helper shared by the KeyUp handlers of the combos; it shows its results in
      /// ListaSugestii.
      /// </summary>
      ListaS ss = new ListaS(null, null, "", "");
      /// <summary>
      /// When not empty, the next search keeps only products whose id is in this list, and Load
      /// starts a search at once; each search run replaces it with an empty list.
      /// </summary>
      public ArrayList Iduri = new ArrayList();
      /// <summary>
      /// Background of rows at odd positions, counted from zero.
      /// </summary>
      public Color ListaC = Color.FromArgb(237, 243, 252);
      /// <summary>
      /// Bumped by every Afiseaza call; the newest search thread's name ends with this number.
      /// </summary>
      public int idproces = 0;
      Thread lastthread = null;
      /// <summary>
      /// Counts search runs that got as far as updating Lista.
      /// </summary>
      int afis = 0;
      public UserP uu = new UserP();
      public DateFirma DF = new DateFirma();
      /// <summary>
      /// Connection string handed to every MidBase and Gestiune created here.
      /// </summary>
      public string Conect = "";

      /// <summary>
      /// Owner references. Reafiseaza uses the first non-null one in the order below; FF also
      /// enables the price choice combo on load, and BF makes Load maximize the window with larger
      /// fonts.
      /// </summary>
      public Facturi FF = null;
      public Oferte OF = null;
      public BonConsum BC = null;
      public FisaProdus FP = null;
      public BonFiscalR BF = null;
      public NIR NIR = null;
      public ProductieR RP = null;
      public STOC ST = null;
      public JurnalV JV = null;
      public FisaBalanta BS = null;
      public CodBarePrint CodB = null;
      public AvizR AV = null;
      public Inventar IN = null;
      public Retetar RR = null;
      public Devize DV = null;
      public PvIntroducere PV = null;

		/// <summary>
		/// Built in SelectProd_Load; its five items map to the apartament_Click0 to
		/// apartament_Click4 handlers by position.
		/// </summary>
		private ContextMenu Meniu; 
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader5;
      private ColumnHeader columnHeader6;
      private ColumnHeader columnHeader7;
      private ColumnHeader columnHeader8;
      private ColumnHeader columnHeader9;
      private ColumnHeader columnHeader10;
      private GroupBox groupBox1;
      private ComboBox ComboCod;
      private ComboBox ComboObs2;
      private Label label10;
      private ComboBox ComboObs1;
      private Label label9;
      private Label label7;
      private ComboBox ComboTip;
      private Label label8;
      private ComboBox ComboMon;
      private Label label2;
      public TextBox ProdT;
      private Label label1;
      private ColumnHeader columnHeader11;
		private ComboBox SelPret;
		private Label label3;
      private ColumnHeader columnHeader12;
      private ComboBox ComboCat;
      private Label label4;
      private ColumnHeader columnHeader13;
      private Button button25;
      private Button button26;
      private Button button6;
      private Button button1;
      public CheckBox AS;
      private ColumnHeader columnHeader14;
      public ListView Lista;
      private ComboBox ComboCodP;
      private Label label5;
      public ListView ListaSugestii;
      private ColumnHeader columnHeader17;
      private ColumnHeader columnHeader20;
      private ColumnHeader columnHeader16;
      private ColumnHeader columnHeader18;
      private ColumnHeader columnHeader19;
      private ColumnHeader columnHeader15;
      private ColumnHeader columnHeader21;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

		public SelectProd()   
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();       
         // Called after InitializeComponent so that every control already exists when the form is
         // passed in.
         Criptare t = new Criptare();
         t.FindAllControls(this);

         // AfiseazaCat and AfiseazaProces run on background threads and fill combos and Lista on
         // the window's thread (Program.PeFereastra). This turns off the debug check that would
         // otherwise throw on the reads they still do from their own thread.
         Control.CheckForIllegalCrossThreadCalls = false;
		}
      private void ButClose_Click(object sender, System.EventArgs e)
      {
      }
      
      /// <summary>
      /// Exports Lista to an Excel file; the AccesFer("00") result is handed to the exporter as
      /// NuAcces, and a message appears only when the export returns a non-empty text.
      /// </summary>
      private void apartament_Click0(object Sender, EventArgs e)
      {
         ExportFP exp = new ExportFP();
         exp.NuAcces=uu.AccesFer("00");

         string s = exp.ExportExcel(Lista);

         if (s != "")
               {
                  new MessageBoxF(2, s, "Mesaj !!!").ShowDialog();
               } 
      }

      /// <summary>
      /// Exports Lista as comma-delimited text and shows whatever text the exporter returns, even
      /// an empty one.
      /// </summary>
      private void apartament_Click1(object Sender, EventArgs e)
      {
         ExportFP exp = new ExportFP();

         exp.NuAcces=uu.AccesFer("00");

         string s = exp.ExportFile(Lista, ","); 

         new MessageBoxF(2, s, "Mesaj !!!").ShowDialog();
      }

      /// <summary>
      /// Same as the CSV export but with a pipe as delimiter.
      /// </summary>
      private void apartament_Click2(object Sender, EventArgs e)
      {
         ExportFP exp = new ExportFP();

         exp.NuAcces=uu.AccesFer("00");

         string s = exp.ExportFile(Lista, "|");

         new MessageBoxF(2, s, "Mesaj !!!").ShowDialog();
      }

      /// <summary>
      /// Same export with an empty delimiter string.
      /// </summary>
      private void apartament_Click3(object Sender, EventArgs e)
      {
         ExportFP exp = new ExportFP();

         exp.NuAcces=uu.AccesFer("00");

         string s = exp.ExportFile(Lista, ""); 

         new MessageBoxF(2, s, "Mesaj !!!").ShowDialog();
      }

      /// <summary>
      /// Printing checks AccesFer("00") itself and stops with a message when it is true, before
      /// anything is printed; the title carries today's date as day-month-year.
      /// </summary>
      private void apartament_Click4(object Sender, EventArgs e)
      {
         ExportFP exp = new ExportFP();

         if (uu.AccesFer("00") == true)
         {
            new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!", "ATENTIE !!!", "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
            return;
         }

         string s = exp.PrintFile(Lista, "Lista produse (" +System.DateTime.Now.ToString("dd-MM-yyyy")+")");
      }
      
      private void Lista_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the right button opens Meniu, placed at the click point relative to Lista.
			if (e.Button == MouseButtons.Right)
			{
				Meniu.Show(Lista,new System.Drawing.Point(e.X,e.Y)); 
			}
		}

      private void SelectProd_Load(object sender, EventArgs e)
      { 
         // DisplayIndex only moves columns on screen; Columns indexes stay as created, and the
         // code below writes cells by those indexes (9 for the list index, 11 for stock).
         Lista.Columns[13].DisplayIndex=2;
         Lista.Columns[11].DisplayIndex=5;
         Lista.Columns[4].DisplayIndex=6;
         Lista.Columns[10].DisplayIndex=7;

         Lista.Columns[5].DisplayIndex = 8;
         Lista.Columns[6].DisplayIndex = 9;

         // Ticking AS here raises AS_CheckedChanged, which was wired in InitializeComponent, so
         // the stored setting is written again with '1'.
         if (DF.SPAfiseazaTotal == "1")AS.CheckState = CheckState.Checked;
         
         // Load does not wait for this thread, so the filter combos can still be empty while the
         // form is already shown.
         ThreadStart delegat = new ThreadStart(delegate { Program.PeFereastra(this, AfiseazaCat); });
         thread = new Thread(delegat);
         thread.IsBackground = true;
         thread.Start();
			
			
         // Order matters: the selected index goes straight into A.Tip, so index 1 "Produs" matches
         // TipP "1" and index 0 "Altceva" matches 0.
         ComboTip.Items.Add("Altceva");
         ComboTip.Items.Add("Produs");
         
         Meniu = new ContextMenu();
         Meniu.MenuItems.Add("Export in fisier Excel");
         Meniu.MenuItems.Add("Export in fisier (CSV)");
         Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
         Meniu.MenuItems.Add("Export in fisier Text");
         Meniu.MenuItems.Add("Printeaza"); 
			
         Meniu.MenuItems[0].Click += new EventHandler(apartament_Click0);
         Meniu.MenuItems[1].Click += new EventHandler(apartament_Click1);
         Meniu.MenuItems[2].Click += new EventHandler(apartament_Click2);
         Meniu.MenuItems[3].Click += new EventHandler(apartament_Click3);
         Meniu.MenuItems[4].Click += new EventHandler(apartament_Click4); 
			
         Lista.MouseDown += new MouseEventHandler(Lista_MouseDown);
	
         // The price choice is shown only with FF; its items are added before SelectedIndex is
         // set, and that assignment raises SelPret_SelectedIndexChanged, which writes the same
         // value back to FF.SelPret.
         if (FF == null)
         {
            label3.Hide();
            SelPret.Hide();
         }
         else
         {
				SelPret.Items.Add("Pret");
				SelPret.Items.Add("Pret 2");
				SelPret.Items.Add("Pret 3"); 
				SelPret.SelectedIndex = FF.SelPret;
         }		
         if (BF != null)
         {
            WindowState = FormWindowState.Maximized;
            ComboCat.Font = new System.Drawing.Font(ComboCat.Font.Name, 12);
				Lista.Font=new System.Drawing.Font(Lista.Font.Name, 12);
         }
         // Example: IdProd {"7", "", "3"} gives the pairs [7,0], [-1,1], [3,2]; after sorting
         // IdSel is [-1,1], [3,2], [7,0] and IdSelId is {-1, 3, 7}. A non-numeric id throws here
         // and ends Load.
         for (int i = 0; i < IdProd.Count; i++)
         {
            if (IdProd[i].ToString() == "") IdSel.Add(new ArrayList(new int[] { Convert.ToInt32("-1"), i }));
            else IdSel.Add(new ArrayList(new int[] { Convert.ToInt32(IdProd[i].ToString()), i }));
         }
         // BinarySearch in AfiseazaProces needs IdSelId in ascending order, so this sort must come
         // before IdSelId is filled.
         IdSel.Sort(new SimpleComparer());
         for (int i = 0; i < IdSel.Count; i++) IdSelId.Add((int)((ArrayList)IdSel[i])[0]);
         // Without preloaded ids the list stays empty until a filter changes or a search key is
         // pressed. The search runs once the id index above is built, as it looks ids up there.
         if (Iduri.Count > 0) Afiseaza();
      }

      /// <summary>
      /// Fills ComboCat with a header and the category tree, the two Observatii combos and the code
      /// combos from GlobalClass arrays, and ComboMon from the valute table. Any exception is
      /// swallowed, which can leave the later combos empty.
      /// </summary>
      private void AfiseazaCat()
      {
         try {
                  // Clearing the combo and replacing IdCat together keeps both lists aligned
                  // position by position.
                  ComboCat.Items.Clear();
                  IdCat = new ArrayList();

                  // The header sits at position 0 with id "-1", so choosing it filters on
                  // A.IdCat=-1.
                  ComboCat.Items.Add("Categorii Produse :");
                  IdCat.Add("-1");

                  // Categories whose IdCat is -1 are the roots of the tree.
                  AdaugaSubCat("-1", "");

                  MidBase b = new MidBase(Conect);

                  ComboObs1.Items.AddRange(GlobalClass.GlobalObs1ProdCombo);
                  ComboObs2.Items.AddRange(GlobalClass.GlobalObs2ProdCombo);

                  string SQLLK = "select Valuta from valute order by Valuta";
                  ArrayList rez = b.ExecSql(SQLLK);
                  // "RON" is added first, so it stays at position 0 ahead of the table values,
                  // which come ordered by Valuta.
                  ComboMon.Items.Add("RON");
                  for (int i = 0; i < rez.Count; i++)
                  {
                     ComboMon.Items.Add(((ArrayList)rez[i])[0].ToString());
                  }

                  ComboCod.Items.AddRange(GlobalClass.GlobalCodProdCombo);
                  ComboCodP.Items.AddRange(GlobalClass.GlobalCodProdPCombo);

            }
         catch
               {
         }
      }
      /// <summary>
      /// Adds the children of category cat depth first, each right after its parent, with the
      /// parent's label plus " - " plus its own name; a root "Food" becomes " - Food" and its child
      /// "Fruit" becomes " - Food - Fruit". It runs one query per category node.
      /// </summary>
      private void AdaugaSubCat(string cat, string nume)
      {
         MidBase b = new MidBase(Conect);

         // Children are ordered by name ignoring case; each new id is pushed to IdCat at the same
         // moment its label goes into ComboCat.
         string sqlus = "select Id,Nume from categorii_produse where IdCat=" + cat + " order by Nume collate nocase";
         ArrayList arrus = b.ExecSql(sqlus);

         for (int i = 0; i < arrus.Count; i++)
         {
            string str = nume + " - " + ((ArrayList)arrus[i])[1].ToString();

            ComboCat.Items.Add(str);
            IdCat.Add(((ArrayList)arrus[i])[0].ToString());

            AdaugaSubCat(((ArrayList)arrus[i])[0].ToString(), str);
         }
      }
      /// <summary>
      /// Starts a new search and tries to abort the previous one, ignoring any exception from that;
      /// an older run that keeps going is stopped by the name check in AfiseazaProces.
      /// </summary>
      public void Afiseaza()
      {
         if (lastthread != null)
         {
            try
            {
               lastthread.Abort();
            }
            catch
            {
            }
         }
         ThreadStart delegat = new ThreadStart(AfiseazaProces);

         thread = new Thread(delegat);

         thread.IsBackground = true;
         // The counter goes up before naming, so the third call names its thread "Quadatix3" and a
         // run still named "Quadatix2" then fails every check.
         idproces++;
         thread.Name = "Quadatix" + idproces.ToString();
         lastthread = thread;

         thread.Start();
      }
      /// <summary>
      /// Builds the query from the filters, matches each returned id to a list index, builds one
      /// row per match from the parallel lists, then replaces Lista on the window's thread and runs
      /// the follow-up steps. Any exception ends the run silently.
      /// </summary>
      public void AfiseazaProces()
      {
         try
         {
            // Rows are collected here and put into Lista in one AddRange at the end.
            List<ListViewItem> itm= new List<ListViewItem>();
            int nr = 0;
            char[] delimitator = new Char[] { ' ' };
            MidBase b = new MidBase(Conect);
            if (BdCurenta == "BD-NProduse") b.BDCurenta = "BD";
            // Every filter below is joined with "and", so a product must meet all filled-in
            // criteria.
            string sql = "select Id from produse A where IdFirma=" + DF.IdFirma;

            // The filter controls are read inside this delegate, on the window's thread.
            Program.PeFereastra(this, delegate {
            if (ProdT.Text.Length > 0)
            {
               // Each space-separated word must occur somewhere in Nume, in any order: "ab cd"
               // gives Nume like '%ab%' and Nume like '%cd%'. Two spaces in a row yield an empty
               // word, whose '%%' matches every name.
               string[] words = ProdT.Text.Split(delimitator);
               for (int k = 0; k < words.Length; k++)
                  sql = sql + " and A.Nume like '%" + words[k].Replace("'", "''") + "%'";
            }
            if (ComboCod.Text.Length > 0)sql = sql + " and A.Cod like '%" + ComboCod.Text.Replace("'", "''") + "%'";
            if (ComboCodP.Text.Length > 0)sql = sql + " and A.CodP like '%" + ComboCodP.Text.Replace("'", "''") + "%'";
            if (ComboObs1.Text.Length > 0) sql = sql + " and A.Obs1 like '%" + ComboObs1.Text.Replace("'", "''") + "%'";
            if (ComboObs2.Text.Length > 0) sql = sql + " and A.Obs2 like '%" + ComboObs2.Text.Replace("'", "''") + "%'";
            // Currency is an exact match, unlike the partial matches above.
            if (ComboMon.Text.Length > 0)sql = sql + " and A.Mon = '" + ComboMon.Text.Replace("'", "''") + "'";
            int cauta;
            cauta = ComboTip.SelectedIndex;
            // No selection (-1) adds no type filter; 0 or 1 is used directly as the Tip value.
            if (cauta >= 0) sql = sql + " and A.Tip=" + cauta;
            cauta = ComboCat.SelectedIndex;
            // The selected position is turned into a category id through IdCat; only products in
            // exactly that category match, not those in its subcategories.
            if (cauta >= 0) sql = sql + " and A.IdCat=" + IdCat[cauta].ToString();
            sql = sql + " order by A.Nume collate nocase";
            });
            // Each search runs on a thread named "Quadatix" plus the idproces value it was started
            // with. A later Afiseaza increments idproces, so an older run fails this check and
            // returns before touching Lista. The same check is repeated after the query, per row
            // and before each UI step, so a stale run stops at the next one.
            if (Thread.CurrentThread.Name != "Quadatix" + idproces) return;
            // Each result row is an ArrayList whose first value is the product Id.
            ArrayList rez = b.ExecSql(sql);
            if (Thread.CurrentThread.Name != "Quadatix" + idproces) return;

            for (int i = 0; i < rez.Count; i++)
            {
               if (Thread.CurrentThread.Name != "Quadatix" + idproces) return;
               // A negative result means the database returned an id not present in IdProd, and
               // that row is skipped; with duplicate ids in IdProd the search returns one of them.
               int kk = IdSelId.BinarySearch(Convert.ToInt32(((ArrayList)rez[i])[0].ToString()));
               if (kk >= 0)
               {
                  int sel=(int)((ArrayList)IdSel[kk])[1];

                  bool ad = true;      

                  // The Iduri restriction compares strings in a linear scan for every row.
                  if (ad==true && Iduri.Count > 0)
                  {
                     bool fost = false;
                     for (int j = 0; j < Iduri.Count; j++)
                     {
                        if (IdProd[sel].ToString() == Iduri[j].ToString()) fost = true;
                     }
                     if (fost == false)
                     {
                        ad = false;
                     }
                  }
                  if (ad)
                  {
                     string tip="";
                     if (TipP[sel].ToString() == "1") tip="Produs"; else tip="Altceva";
                     nr++;
                     string[] col = new string[Lista.Columns.Count];
                     // The number counts only rows actually added, with a trailing dot, such as
                     // "3.".
                     col[0] = nr.ToString() + ".";
                     col[1] = CodP[sel].ToString();
                     col[2] = CB.Items[sel].ToString();
                     col[3] = UP[sel].ToString();

                     // With nr_zec 2, a VP of "12.3456" shows as 12.35. A value that cannot be
                     // converted, or a zero price, leaves the cell empty.
                     decimal rezn;
                     rezn = 0;

                     try
                     {
                        rezn = Math.Round(Convert.ToDecimal(VP[sel].ToString()), DF.nr_zec);
                     }
                     catch
                     {
                     }

                     if (rezn != 0)
                        col[4] = rezn.ToString();
                     col[5] = MP[sel].ToString();
                     col[6] = O1P[sel].ToString();
                     col[7] = O2P[sel].ToString();
                     col[8] = tip;
                     // The list index goes into the zero-width "Sel" column; the selection
                     // handlers and AfiseazaStoc read it back from there.
                     col[9] = sel.ToString();
                     // A missing or shorter PCuTVA leaves this cell empty instead of dropping the
                     // row.
                     try
                     {
                        col[10] = PCuTVA[sel].ToString();
                     }
                     catch
                     {
                     }

                     try
                     {
                        // The label is looked up by a linear scan of IdCat and copied from
                        // ComboCat with its " - " path. An empty or "-1" category, or categories
                        // not loaded yet, leave the cell blank.
                        if (IdCatProd[sel].ToString() != "" && IdCatProd[sel].ToString() != "-1")
                        {
                           for (int l = 0; l < IdCat.Count; l++) if (IdCat[l].ToString() == IdCatProd[sel].ToString()) col[12] = ComboCat.Items[l].ToString();
                        }
                     }
                     catch
                     {
                     }

                     try
                     {
                        col[13] = CodPP[sel].ToString();
                     }
                     catch
                     {

                     }

                     if (Thread.CurrentThread.Name != "Quadatix" + idproces) return;
                     ListViewItem L = new ListViewItem(col);

                     // Checked before the row is added, so the second, fourth and later
                     // even-numbered rows get the shaded color.
                     if (itm.Count % 2 == 1) L.BackColor = ListaC;

                     itm.Add(L);
                  }
               }
            }
            afis++;
            // Mono: lista se umple si se deseneaza pe firul ferestrei; verificarile dupa numele firului raman pe firul cautarii
            Program.PeFereastra(this, delegate {
            // Clearing and refilling happen in one delegate, so Lista never shows old and new rows
            // together.
            Lista.Refresh();
            Lista.Items.Clear();
            if (itm.Count > 0)
            {
               Lista.Items.AddRange(itm.ToArray());
               Lista.View = View.Details;
            }
            });
            if (Thread.CurrentThread.Name != "Quadatix" + idproces) return;
            Program.PeFereastra(this, delegate {
            if (Lista.Items.Count < 20) button3_Click(null, null);
            // Focusing Lista and selecting the first row lets Enter pick it at once through
            // Lista_KeyUp.
            Lista.Focus();
            if (Lista.Items.Count > 0) Lista.Items[0].Selected = true;
            });
            // Reset after the rows are built, so an id restriction applies to one search only.
            Iduri = new ArrayList();
            // Stock is filled only while AS is ticked; unticked, the Stoc column keeps its
            // designer width of 0.
            if (AS.CheckState == CheckState.Checked)
            {
               if (Thread.CurrentThread.Name != "Quadatix" + idproces) return;
               Program.PeFereastra(this, AfiseazaStoc);
            }
            Program.PeFereastra(this, delegate {
            // In the "BD-NProduse" mode a single match is picked and the window closed without
            // user action.
            if (BdCurenta == "BD-NProduse")
            {
               if (Lista.Items.Count ==1)
               {
                  Lista_DoubleClickManual(0);
                  Close();
               }
            }
            });
         }
         catch
         {
         }
      }

      /// <summary>
      /// With nothing selected, SelectedIndices[0] throws and the outer catch leaves the window
      /// open.
      /// </summary>
      public void Lista_DoubleClick(object sender, System.EventArgs e)
      {
         try
         {
            
            int sel = Lista.SelectedIndices[0];
            if (sel != -1)
            {
               try
               {
                  // Resetting to -1 first makes CB raise SelectedIndexChanged even when the same
                  // product was already selected.
                  CB.SelectedIndex = -1;
                  CB.SelectedIndex = Convert.ToInt32(Lista.Items[sel].SubItems[9].Text.ToString());
               }
               catch
               {
               }
               // The window is disposed even if setting CB failed, so it closes with no choice
               // made.
               this.Dispose();
            }
            
         }
         catch
         {
         }
      }

      /// <summary>
      /// Same selection as Lista_DoubleClick for a given row position, but without closing; the
      /// caller closes the window.
      /// </summary>
      public void Lista_DoubleClickManual(int sel)
      {
         try
         {

            if (sel != -1)
            {
               try
               {
                  CB.SelectedIndex = -1;
                  CB.SelectedIndex = Convert.ToInt32(Lista.Items[sel].SubItems[9].Text.ToString());
               }
               catch
               {
               }
            }

         }
         catch
         {
         }
      } 
      private void Lista_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// The sorter is removed right after sorting so that later AddRange calls do not resort
			// rows.
			Lista.ListViewItemSorter = new ListViewItemComparer(e.Column);
			Lista.Sort(); 
			Lista.ListViewItemSorter = null;
			// The number column and row shading are redone in the new order; sorting moves rows
			// but keeps their old numbers and colors.
			for (int i = 0; i < Lista.Items.Count; i++)
			{
				int j = i + 1; 
				Lista.Items[i].SubItems[0].Text = j.ToString() + "."; 
				if (i % 2 == 1) Lista.Items[i].BackColor = ListaC;
				else Lista.Items[i].BackColor = Color.White;
			} 
		}

      private void button1_Click(object sender, System.EventArgs e)
		{
			
		}

      /// <summary>
      /// Reloads the product data, refills the lists from the first non-null owner, rebuilds the id
      /// index and searches again. Lists that a branch does not assign keep their previous
      /// contents: CodPP is set only for FF, OF and NIR, and PCuTVA is not set for AV and PV.
      /// </summary>
      public void Reafiseaza(bool bdmemory)
      {
         CitesteDate c = new CitesteDate();
         c.GetDateNomenclatorProduse(Conect, DF, bdmemory);
         // Stock is loaded only when both DF flags are "1", the same condition under which
         // AfiseazaStoc reads GlobalClass.GlobalStocProd.
         if (DF.SugComStoc == "1" && DF.SugCom == "1") c.GetDateStoc(Conect, DF);
         if (FF != null)
         {
            FF.UpdateComboProduse();
            CB = FF.ComboProd;
            // For FF and OF the lists are copied into new ArrayLists; the other owners' lists are
            // shared by reference, so changes on either side show in both.
            MP = new ArrayList(FF.MonProd);
            VP = new ArrayList(FF.ValProd);
            UP = new ArrayList(FF.UMProd);
            TipP = new ArrayList(FF.TipProd);
            O1P = new ArrayList(FF.Obs1Prod);
            O2P = new ArrayList(FF.Obs2Prod);
            CodP = new ArrayList(FF.CodProd);
            CodPP = new ArrayList(FF.CodProdP);
            PCuTVA = new ArrayList(FF.ValTT);
            IdProd = new ArrayList(FF.IdPro4Cl);  
            IdCatProd = new ArrayList(FF.IdCatProd);
         }
         else if (OF != null)
         {
            OF.UpdateComboProduse();
            // For OF, CB is not replaced; its items are reloaded from
            // GlobalClass.GlobalNumeProdCombo.
            CB.Items.Clear();
            CB.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
				MP = new ArrayList(OF.MonProd);
				VP = new ArrayList(OF.ValProd);
				UP = new ArrayList(OF.UMProd);
				TipP = new ArrayList(OF.TipProd);
				O1P = new ArrayList(OF.Obs1Prod);
				O2P = new ArrayList(OF.Obs2Prod);
				CodP = new ArrayList(OF.CodProd);
            CodPP = new ArrayList(OF.CodProdP);
            PCuTVA = new ArrayList(OF.ValTT);            
				IdProd = new ArrayList(OF.IdProd);
            IdCatProd = new ArrayList(OF.IdCatProd);
         }
         else if (BC != null)
         {
            BC.UpdateComboProduse();
            CB = BC.ComboProd;
            MP = BC.MonProd;
            VP = BC.ValProd;
            UP = BC.UMProd;
            TipP = BC.TipProd;
            O1P = BC.Obs1Prod;
            O2P = BC.Obs2Prod;
            CodP = BC.CodProdus;
            PCuTVA = BC.ValTT;
            IdProd = BC.IdProd;
            IdCatProd = BC.IdCatProd;
         }
         else if (FP != null)
         {
            FP.UpdateComboProduse();
            CB = FP.ComboProd;
            MP = FP.MonProd;
            VP = FP.ValProd;
            UP = FP.UMProd;
            TipP = FP.TipProd;
            O1P = FP.Obs1Prod;
            O2P = FP.Obs2Prod;
            CodP = FP.CodProd;
            PCuTVA = FP.ValTT;
            IdProd = FP.IdProd;
            IdCatProd = FP.IdCatProd;
         }
         else if (BS != null)
         {
            BS.UpdateComboProduse();
            CB = BS.ComboProd;
            MP = BS.MonProd;
            VP = BS.ValProd;
            UP = BS.UMProd;
            TipP = BS.TipProd;
            O1P = BS.Obs1Prod;
            O2P = BS.Obs2Prod;
            CodP = BS.CodProd;
            PCuTVA = BS.ValTT;
            IdProd = BS.IdProd;
            IdCatProd = BS.IdCatProd;
         }
         else if (NIR != null)
         {
            NIR.UpdateComboProduse();
            CB = NIR.ComboProd;
            MP = NIR.MonProd;
            VP = NIR.ValProd;
            UP = NIR.UMProd;
            TipP = NIR.TipProd;
            O1P = NIR.Obs1Prod;
            O2P = NIR.Obs2Prod;
            CodP = NIR.CodProd;
            CodPP = NIR.CodProdP;
            PCuTVA = NIR.ValProdTVA;
            IdProd = NIR.IdProd;
            IdCatProd = NIR.IdCatProd;
         }
         else if (ST != null)
         {
            ST.UpdateComboProduse();
            CB = ST.ComboProd;
            MP = ST.MonProd;
            VP = ST.ValProd;
            UP = ST.UMProd;
            TipP = ST.TipProd;
            O1P = ST.Obs1Prod;
            O2P = ST.Obs2Prod;
            CodP = ST.CodProd;
            PCuTVA = ST.ValTT;
            IdProd = ST.IdProd;
            IdCatProd = ST.IdCatProd;
         }
         else if (RP != null)
         {
            RP.UpdateProd();
            CB = RP.ComboProd;
            MP = RP.MonProd;
            VP = RP.ValProd;
            UP = RP.UMProd;
            TipP = RP.TipProd;
            O1P = RP.Obs1Prod;
            O2P = RP.Obs2Prod;
            CodP = RP.CodProd;
            PCuTVA = RP.ValTT;
            IdProd = RP.IdProd;
            IdCatProd = RP.IdCatProd;
         }
         else if (AV != null)
         {
            AV.UpdateProd();
            CB = AV.ComboProd;
            MP = AV.MonProd;
            VP = AV.ValProd;
            UP = AV.UMProd;
            TipP = AV.TipProd;
            O1P = AV.Obs1Prod;
            O2P = AV.Obs2Prod;
            CodP = AV.CodProd;
            IdProd = AV.IdProd;
            IdCatProd = AV.IdCatProd;
         }
         else if (DV != null)
         {
            DV.UpdateCombo();
            CB = DV.ComboProd;
            MP = DV.MonProd;
            VP = DV.ValProd;
            UP = DV.UMProd;
            TipP = DV.TipProd;
            O1P = DV.Obs1Prod;
            O2P = DV.Obs2Prod;
            CodP = DV.CodProd;
            PCuTVA = DV.ValTT;
            IdProd = DV.IdProd;
            IdCatProd = DV.IdCatProd;
         }
         else if (PV != null)
         {
            PV.UpdateProd();
            CB = PV.ComboProd;
            MP = PV.MonProd;
            VP = PV.ValProd;
            UP = PV.UMProd;
            TipP = PV.TipProd;
            O1P = PV.Obs1Prod;
            O2P = PV.Obs2Prod;
            CodP = PV.CodProd;
            IdProd = PV.IdProd;
            IdCatProd = PV.IdCatProd;
         }

         // Same index build as in Load; it must run after the lists are replaced, since the old
         // index points at old positions.
         IdSel = new ArrayList();
			IdSelId = new ArrayList();
         for (int i = 0; i < IdProd.Count; i++)
         {
            if (IdProd[i].ToString() == "") IdSel.Add(new ArrayList(new int[] { Convert.ToInt32("-1"), i }));
				else IdSel.Add(new ArrayList(new int[] { Convert.ToInt32(IdProd[i].ToString()), i }));
         }
         IdSel.Sort(new SimpleComparer());
         for (int i = 0; i < IdSel.Count; i++) IdSelId.Add((int)((ArrayList)IdSel[i])[0]);
         Afiseaza();
      }
      
		private void button2_Click(object sender, System.EventArgs e)
		{
		}

      private void ProdT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         // Enter always searches; other keys search only once the text has at least two
         // characters, and every such key starts a new search that replaces the running one.
         if (e.KeyValue == (int)Keys.Enter) Afiseaza();
         else if (ProdT.Text.Length > 1)Afiseaza();
         ProdT.Focus();
      }

      private void ComboCod_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         // Enter searches; any other key refreshes the suggestion list for this combo, passing the
         // key code to ss.
         if (e.KeyValue == (int)Keys.Enter) Afiseaza();
         else
         {
            ss.ListaSS(ComboCod, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
         }
      }
      private void ComboObs1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if (e.KeyValue == (int)Keys.Enter) Afiseaza();
         else 
         {
            ss.ListaSS(ComboObs1, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
         }
      }

      private void ComboObs2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if (e.KeyValue == (int)Keys.Enter) Afiseaza();
         else
         {
            ss.ListaSS(ComboObs2, ListaSugestii,"" ,DF.SugCom);
            ss.Show(e.KeyValue);
         }
      }

      /// <summary>
      /// Only Enter searches here; picking an item searches through ComboTip_SelectedIndexChanged.
      /// </summary>
      private void ComboTip_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if (e.KeyValue == (int)Keys.Enter) Afiseaza();
      }

      private void ComboMon_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if (e.KeyValue == (int)Keys.Enter) Afiseaza();
      }
      private void ComboCod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         // A new helper is created on every key press, configured by DF.AutoCom.
         AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
         a.AutoComplete(ComboCod, e);
      }

      private void ComboObs1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
         a.AutoComplete(ComboObs1, e);
      }

      private void ComboObs2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
         a.AutoComplete(ComboObs2, e);
      }

      private void ComboTip_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
         a.AutoComplete(ComboTip, e);
      }

      private void ComboMon_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
         a.AutoComplete(ComboMon, e);
      }


      private void SelPret_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         if (FF != null)
         {
            // No selection (-1) leaves FF.SelPret unchanged.
            int cauta = SelPret.SelectedIndex;
            if (cauta != -1) FF.SelPret = cauta;
         }
      }

      private void button3_Click(object sender, System.EventArgs e)
		{
			
		}

      private void button26_Click(object sender, System.EventArgs e)
      {
         // Closes without touching CB, so no product is chosen.
         this.Dispose();
      }

      private void button6_Click(object sender, System.EventArgs e)
      {
            // Leaving the "BD-NProduse" mode means the search uses the default database and no
            // longer picks a single match on its own.
            BdCurenta = "";
         Afiseaza();
      }

      private void button11_Click(object sender, System.EventArgs e)
		{
			
		}

      /// <summary>
      /// Makes the Stoc column visible and fills it for the rows in Lista, reading each row's list
      /// index from column 9. Rows whose index can't be read are skipped, and any other failure is
      /// swallowed.
      /// </summary>
      private void AfiseazaStoc()
      {
         try
         {
            Lista.Columns[11].Width = 60;

            // With both flags "1" stock comes from the cached GlobalClass.GlobalStocProd, indexed
            // like the lists; otherwise it is computed through Gestiune.
            if (DF.SugComStoc == "1" && DF.SugCom == "1")
            {
               for (int i = 0; i < Lista.Items.Count; i++)
               {
                     int sel = -1;
                     try
                     {
                        sel = Convert.ToInt32(Lista.Items[i].SubItems[9].Text.ToString());
                     }
                     catch
                     {
                     }
                     if (sel != -1)
                     {
                        Lista.Items[i].SubItems[11].Text = GlobalClass.GlobalStocProd[sel].ToString();
                     }
               }
            }
            else
            {
               Gestiune g = new Gestiune(DF.IdFirma, Conect, DF.nr_zec, DF.nr_zec_cant);
               MidBase br = new MidBase(Conect);
               // The stock data is fetched once and passed into every per-product calculation
               // below.
               ArrayList Stoc = g.GetStoc("-1", "-1", new DateTime(1900, 1, 1), new DateTime(1900, 1, 1), true);
               for (int i = 0; i < Lista.Items.Count; i++)
               {
                  int sel = -1;
                  try
                  {
                     sel = Convert.ToInt32(Lista.Items[i].SubItems[9].Text.ToString());
                  }
                  catch
                  {
                  }
                  if (sel != -1)
                  {
                     // Only rows whose TipP is "1" get a computed value; others keep an empty Stoc
                     // cell.
                     if (TipP[sel].ToString() == "1")
                     {
                        decimal are;
                        are = 0;
                        string IdProds = IdProd[sel].ToString();
                        ArrayList stp = g.StocCalculatTotal(IdProds, "-1", new DateTime(1900, 1, 1),
                           false, false, new DateTime(1900, 1, 1), Stoc, DF.STOCtip);
                        // Only entries with Tip 0 count: amounts 5 and 2.5 with Tip 0 plus one
                        // with Tip 1 show as 7.5.
                        for (int j = 0; j < stp.Count; j++)
                        {
                           if (((ObStoc)stp[j]).Tip == 0) are += ((ObStoc)stp[j]).CantitateRamasa;
                        }
                        Lista.Items[i].SubItems[11].Text = are.ToString();
                     }
                  }
               }
            }
         }
         catch
         {
         }
      }

      /// <summary>
      /// Opens the products window modally with this window as its FereastraS and SelectProdSel 1,
      /// passing on this window's connection, settings and list color.
      /// </summary>
      private void button1_Click_1(object sender, System.EventArgs e)
      {
         Produse cfp = new Produse(null);
         cfp.Conect = Conect;

         cfp.DF = DF;

         cfp.Us = uu;
         cfp.ListaC = ListaC;
         cfp.ToolTip1 = ToolTip1;

         cfp.SelectProdSel = 1;
         cfp.FereastraS = this;
         cfp.MinimizeBox = true;
         cfp.MaximizeBox = false;
         cfp.ShowInTaskbar = true;
         cfp.FormBorderStyle = FormBorderStyle.FixedDialog;
         cfp.WindowState = FormWindowState.Normal;
         cfp.ShowDialog();
      }

      private void Lista_KeyUp(object sender, KeyEventArgs e)
      {
         // Enter picks the first selected row found, like a double click, then disposes the
         // window.
         if (e.KeyValue == (int)Keys.Enter)
         {
            for (int i = 0; i < Lista.Items.Count; i++)
            {
               if (Lista.Items[i].Selected)
               {
                  try
                  {
                     int sel =i;
                     if (sel != -1)
                     {
                        try
                        {
                           CB.SelectedIndex = -1;
                           CB.SelectedIndex = Convert.ToInt32(Lista.Items[sel].SubItems[9].Text.ToString());
                        }
                        catch
                        {
                        }
                        this.Dispose();
                     }

                  }
                  catch
                  {
                  }               
               }
            }
         }
      }

      private void ComboCat_SelectedIndexChanged(object sender, EventArgs e)
      {
         Afiseaza();
      }

      private void AS_CheckedChanged(object sender, EventArgs e)
      {
         // The setting is always written to the "BD" database, whatever BdCurenta says.
         MidBase g = new MidBase(Conect);
         g.BDCurenta = "BD";
         // Stores the AS state for this firm as row IdVal 550 in date_firma: the old row is
         // deleted, then one with '1' or '0' is inserted. Toggling does not rerun the search, so
         // stock shows from the next search on.
         if (AS.CheckState == CheckState.Checked)
         {
               string sql = "delete from date_firma where IdVal in (550) and IdFirma=" + DF.IdFirma;
               bool rez = g.ExecSqlFara(sql);
               sql = "insert into date_firma (Valoare,IdVal,IdFirma) values ('1','550','" + DF.IdFirma + "')";
               rez = g.ExecSqlFara(sql);
         }
         else
         {
               string sql = "delete from date_firma where IdVal in (550) and IdFirma=" + DF.IdFirma;
               bool rez = g.ExecSqlFara(sql);
               sql = "insert into date_firma (Valoare,IdVal,IdFirma) values ('0','550','" + DF.IdFirma + "')";
               rez = g.ExecSqlFara(sql);
         }
      }

      /// <summary>
      /// Each filter combo change starts a new search.
      /// </summary>
      private void ComboCod_SelectedIndexChanged(object sender, EventArgs e)
      {
         Afiseaza();
      }

      private void ComboCodP_SelectedIndexChanged(object sender, EventArgs e)
      {
         Afiseaza();
      }

      private void ComboTip_SelectedIndexChanged(object sender, EventArgs e)
      {
         Afiseaza();
      }

      private void ComboObs1_SelectedIndexChanged(object sender, EventArgs e)
      {
         Afiseaza();
      }

      private void ComboObs2_SelectedIndexChanged(object sender, EventArgs e)
      {
         Afiseaza();
      }

      private void ComboMon_SelectedIndexChanged(object sender, EventArgs e)
      {
         Afiseaza();
      }

      private void ComboCodP_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         // Same as ComboCod_KeyUp, but this combo has no KeyPress autocomplete handler.
         if (e.KeyValue == (int)Keys.Enter)
         {
            Afiseaza();
         }
         else
         {
            ss.ListaSS(ComboCodP, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
         }
      }

      private void ComboCat_KeyUp(object sender, KeyEventArgs e)
      {
            // Every key, Enter included, only refreshes the suggestions; the category search runs
            // through ComboCat_SelectedIndexChanged.
            ss.ListaSS(ComboCat, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
      }

      private void button25_Click(object sender, EventArgs e)
      {
         // Opens the user manual page through ManualUtilizare.
         new ManualUtilizare().Show("https://vendor.example/manual-de-utilizare/");
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectProd));
         Lista = new System.Windows.Forms.ListView();
         columnHeader1 = new System.Windows.Forms.ColumnHeader();
         columnHeader6 = new System.Windows.Forms.ColumnHeader();
         columnHeader2 = new System.Windows.Forms.ColumnHeader();
         columnHeader4 = new System.Windows.Forms.ColumnHeader();
         columnHeader3 = new System.Windows.Forms.ColumnHeader();
         columnHeader5 = new System.Windows.Forms.ColumnHeader();
         columnHeader7 = new System.Windows.Forms.ColumnHeader();
         columnHeader8 = new System.Windows.Forms.ColumnHeader();
         columnHeader9 = new System.Windows.Forms.ColumnHeader();
         columnHeader10 = new System.Windows.Forms.ColumnHeader();
         columnHeader11 = new System.Windows.Forms.ColumnHeader();
         columnHeader12 = new System.Windows.Forms.ColumnHeader();
         columnHeader13 = new System.Windows.Forms.ColumnHeader();
         columnHeader14 = new System.Windows.Forms.ColumnHeader();
         groupBox1 = new System.Windows.Forms.GroupBox();
         ComboCodP = new System.Windows.Forms.ComboBox();
         label5 = new System.Windows.Forms.Label();
         button6 = new System.Windows.Forms.Button();
         ComboCat = new System.Windows.Forms.ComboBox();
         label4 = new System.Windows.Forms.Label();
         ProdT = new System.Windows.Forms.TextBox();
         label1 = new System.Windows.Forms.Label();
         ComboCod = new System.Windows.Forms.ComboBox();
         ComboObs2 = new System.Windows.Forms.ComboBox();
         label10 = new System.Windows.Forms.Label();
         ComboObs1 = new System.Windows.Forms.ComboBox();
         label9 = new System.Windows.Forms.Label();
         label7 = new System.Windows.Forms.Label();
         ComboTip = new System.Windows.Forms.ComboBox();
         label8 = new System.Windows.Forms.Label();
         ComboMon = new System.Windows.Forms.ComboBox();
         label2 = new System.Windows.Forms.Label();
         SelPret = new System.Windows.Forms.ComboBox();
         label3 = new System.Windows.Forms.Label();
         button25 = new System.Windows.Forms.Button();
         button26 = new System.Windows.Forms.Button();
         button1 = new System.Windows.Forms.Button();
         AS = new System.Windows.Forms.CheckBox();
         ListaSugestii = new System.Windows.Forms.ListView();
         columnHeader17 = new System.Windows.Forms.ColumnHeader();
         columnHeader20 = new System.Windows.Forms.ColumnHeader();
         columnHeader16 = new System.Windows.Forms.ColumnHeader();
         columnHeader18 = new System.Windows.Forms.ColumnHeader();
         columnHeader19 = new System.Windows.Forms.ColumnHeader();
         columnHeader15 = new System.Windows.Forms.ColumnHeader();
         columnHeader21 = new System.Windows.Forms.ColumnHeader();
         groupBox1.SuspendLayout();
         SuspendLayout();
         // 
         // Lista
         // 
         Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader6, columnHeader2, columnHeader4, columnHeader3, columnHeader5, columnHeader7, columnHeader8, columnHeader9, columnHeader10, columnHeader11, columnHeader12, columnHeader13, columnHeader14 });
         Lista.FullRowSelect = true;
         Lista.GridLines = true;
         Lista.HideSelection = false;
         Lista.Location = new System.Drawing.Point(6, 120);
         Lista.Name = "Lista";
         Lista.Size = new System.Drawing.Size(892, 363);
         Lista.TabIndex = 0;
         Lista.UseCompatibleStateImageBehavior = false;
         Lista.View = System.Windows.Forms.View.Details;
         Lista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(Lista_ColumnClick);
         Lista.DoubleClick += new System.EventHandler(Lista_DoubleClick);
         Lista.KeyUp += new System.Windows.Forms.KeyEventHandler(Lista_KeyUp);
         // 
         // columnHeader1
         // 
         columnHeader1.Text = "Nr.";
         columnHeader1.Width = 31;
         // 
         // columnHeader6
         // 
         columnHeader6.Text = "Cod EAN";
         columnHeader6.Width = 94;
         // 
         // columnHeader2
         // 
         columnHeader2.DisplayIndex = 3;
         columnHeader2.Text = "Nume Produs";
         columnHeader2.Width = 523;
         // 
         // columnHeader4
         // 
         columnHeader4.DisplayIndex = 4;
         columnHeader4.Text = "UM";
         columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         columnHeader4.Width = 55;
         // 
         // columnHeader3
         // 
         columnHeader3.DisplayIndex = 5;
         columnHeader3.Text = "Pret Fara Tva";
         columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         columnHeader3.Width = 86;
         // 
         // columnHeader5
         // 
         columnHeader5.DisplayIndex = 6;
         columnHeader5.Text = "Moneda";
         columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         columnHeader5.Width = 56;
         // 
         // columnHeader7
         // 
         columnHeader7.DisplayIndex = 7;
         columnHeader7.Text = "Observatii 1";
         columnHeader7.Width = 100;
         // 
         // columnHeader8
         // 
         columnHeader8.DisplayIndex = 8;
         columnHeader8.Text = "Observatii 2";
         columnHeader8.Width = 100;
         // 
         // columnHeader9
         // 
         columnHeader9.DisplayIndex = 9;
         columnHeader9.Text = "Tip";
         columnHeader9.Width = 64;
         // 
         // columnHeader10
         // 
         columnHeader10.DisplayIndex = 10;
         columnHeader10.Text = "Sel";
         columnHeader10.Width = 0;
         // 
         // columnHeader11
         // 
         columnHeader11.DisplayIndex = 11;
         columnHeader11.Text = "Pret Cu Tva";
         columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         columnHeader11.Width = 90;
         // 
         // columnHeader12
         // 
         columnHeader12.DisplayIndex = 12;
         columnHeader12.Text = "Stoc";
         columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         columnHeader12.Width = 0;
         // 
         // columnHeader13
         // 
         columnHeader13.DisplayIndex = 13;
         columnHeader13.Text = "Categorie Produse";
         columnHeader13.Width = 120;
         // 
         // columnHeader14
         // 
         columnHeader14.DisplayIndex = 2;
         columnHeader14.Text = "Cod Produs";
         columnHeader14.Width = 94;
         // 
         // groupBox1
         // 
         groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
         groupBox1.Controls.Add(ComboCodP);
         groupBox1.Controls.Add(label5);
         groupBox1.Controls.Add(button6);
         groupBox1.Controls.Add(ComboCat);
         groupBox1.Controls.Add(label4);
         groupBox1.Controls.Add(ProdT);
         groupBox1.Controls.Add(label1);
         groupBox1.Controls.Add(ComboCod);
         groupBox1.Controls.Add(ComboObs2);
         groupBox1.Controls.Add(label10);
         groupBox1.Controls.Add(ComboObs1);
         groupBox1.Controls.Add(label9);
         groupBox1.Controls.Add(label7);
         groupBox1.Controls.Add(ComboTip);
         groupBox1.Controls.Add(label8);
         groupBox1.Controls.Add(ComboMon);
         groupBox1.Controls.Add(label2);
         groupBox1.Location = new System.Drawing.Point(6, 2);
         groupBox1.Name = "groupBox1";
         groupBox1.Size = new System.Drawing.Size(892, 112);
         groupBox1.TabIndex = 122;
         groupBox1.TabStop = false;
         groupBox1.Text = "Criterii cautare";
         // 
         // ComboCodP
         // 
         ComboCodP.FormattingEnabled = true;
         ComboCodP.Location = new System.Drawing.Point(449, 34);
         ComboCodP.Name = "ComboCodP";
         ComboCodP.Size = new System.Drawing.Size(195, 21);
         ComboCodP.TabIndex = 3;
         ComboCodP.SelectedIndexChanged += new System.EventHandler(ComboCodP_SelectedIndexChanged);
         ComboCodP.KeyUp += new System.Windows.Forms.KeyEventHandler(ComboCodP_KeyUp);
         // 
         // label5
         // 
         label5.ForeColor = System.Drawing.Color.RoyalBlue;
         label5.Location = new System.Drawing.Point(446, 11);
         label5.Name = "label5";
         label5.Size = new System.Drawing.Size(196, 24);
         label5.TabIndex = 338;
         label5.Text = "Cod Produs";
         label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // button6
         // 
         button6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button6.BackgroundImage")));
         button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         button6.Cursor = System.Windows.Forms.Cursors.Hand;
         button6.FlatAppearance.BorderSize = 0;
         button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         button6.Location = new System.Drawing.Point(755, 32);
         button6.Name = "button6";
         button6.Size = new System.Drawing.Size(130, 25);
         button6.TabIndex = 9;
         button6.UseVisualStyleBackColor = true;
         button6.Click += new System.EventHandler(button6_Click);
         // 
         // ComboCat
         // 
         ComboCat.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
         ComboCat.FormattingEnabled = true;
         ComboCat.Location = new System.Drawing.Point(449, 77);
         ComboCat.Name = "ComboCat";
         ComboCat.Size = new System.Drawing.Size(300, 22);
         ComboCat.TabIndex = 7;
         ComboCat.SelectedIndexChanged += new System.EventHandler(ComboCat_SelectedIndexChanged);
         ComboCat.KeyUp += new System.Windows.Forms.KeyEventHandler(ComboCat_KeyUp);
         // 
         // label4
         // 
         label4.ForeColor = System.Drawing.Color.RoyalBlue;
         label4.Location = new System.Drawing.Point(446, 57);
         label4.Name = "label4";
         label4.Size = new System.Drawing.Size(303, 18);
         label4.TabIndex = 215;
         label4.Text = "Categorie Produse";
         label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // ProdT
         // 
         ProdT.Location = new System.Drawing.Point(6, 35);
         ProdT.Name = "ProdT";
         ProdT.Size = new System.Drawing.Size(244, 20);
         ProdT.TabIndex = 1;
         ProdT.KeyUp += new System.Windows.Forms.KeyEventHandler(ProdT_KeyUp);
         // 
         // label1
         // 
         label1.ForeColor = System.Drawing.Color.RoyalBlue;
         label1.Location = new System.Drawing.Point(6, 12);
         label1.Name = "label1";
         label1.Size = new System.Drawing.Size(244, 24);
         label1.TabIndex = 213;
         label1.Text = "Denumire Produs";
         label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // ComboCod
         // 
         ComboCod.FormattingEnabled = true;
         ComboCod.Location = new System.Drawing.Point(252, 34);
         ComboCod.Name = "ComboCod";
         ComboCod.Size = new System.Drawing.Size(195, 21);
         ComboCod.TabIndex = 2;
         ComboCod.SelectedIndexChanged += new System.EventHandler(ComboCod_SelectedIndexChanged);
         ComboCod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ComboCod_KeyPress);
         ComboCod.KeyUp += new System.Windows.Forms.KeyEventHandler(ComboCod_KeyUp);
         // 
         // ComboObs2
         // 
         ComboObs2.FormattingEnabled = true;
         ComboObs2.Location = new System.Drawing.Point(252, 77);
         ComboObs2.Name = "ComboObs2";
         ComboObs2.Size = new System.Drawing.Size(195, 21);
         ComboObs2.TabIndex = 6;
         ComboObs2.SelectedIndexChanged += new System.EventHandler(ComboObs2_SelectedIndexChanged);
         ComboObs2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ComboObs2_KeyPress);
         ComboObs2.KeyUp += new System.Windows.Forms.KeyEventHandler(ComboObs2_KeyUp);
         // 
         // label10
         // 
         label10.ForeColor = System.Drawing.Color.RoyalBlue;
         label10.Location = new System.Drawing.Point(251, 57);
         label10.Name = "label10";
         label10.Size = new System.Drawing.Size(196, 18);
         label10.TabIndex = 208;
         label10.Text = "Observatii 2";
         label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // ComboObs1
         // 
         ComboObs1.FormattingEnabled = true;
         ComboObs1.Location = new System.Drawing.Point(6, 77);
         ComboObs1.Name = "ComboObs1";
         ComboObs1.Size = new System.Drawing.Size(244, 21);
         ComboObs1.TabIndex = 5;
         ComboObs1.SelectedIndexChanged += new System.EventHandler(ComboObs1_SelectedIndexChanged);
         ComboObs1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ComboObs1_KeyPress);
         ComboObs1.KeyUp += new System.Windows.Forms.KeyEventHandler(ComboObs1_KeyUp);
         // 
         // label9
         // 
         label9.ForeColor = System.Drawing.Color.RoyalBlue;
         label9.Location = new System.Drawing.Point(9, 57);
         label9.Name = "label9";
         label9.Size = new System.Drawing.Size(241, 18);
         label9.TabIndex = 206;
         label9.Text = "Observatii 1";
         label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // label7
         // 
         label7.ForeColor = System.Drawing.Color.RoyalBlue;
         label7.Location = new System.Drawing.Point(251, 11);
         label7.Name = "label7";
         label7.Size = new System.Drawing.Size(196, 24);
         label7.TabIndex = 204;
         label7.Text = "Cod EAN";
         label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // ComboTip
         // 
         ComboTip.FormattingEnabled = true;
         ComboTip.Location = new System.Drawing.Point(646, 34);
         ComboTip.Name = "ComboTip";
         ComboTip.Size = new System.Drawing.Size(102, 21);
         ComboTip.TabIndex = 4;
         ComboTip.SelectedIndexChanged += new System.EventHandler(ComboTip_SelectedIndexChanged);
         ComboTip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ComboTip_KeyPress);
         ComboTip.KeyUp += new System.Windows.Forms.KeyEventHandler(ComboTip_KeyUp);
         // 
         // label8
         // 
         label8.ForeColor = System.Drawing.Color.RoyalBlue;
         label8.Location = new System.Drawing.Point(643, 11);
         label8.Name = "label8";
         label8.Size = new System.Drawing.Size(105, 24);
         label8.TabIndex = 202;
         label8.Text = "Tip";
         label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // ComboMon
         // 
         ComboMon.FormattingEnabled = true;
         ComboMon.Location = new System.Drawing.Point(751, 77);
         ComboMon.Name = "ComboMon";
         ComboMon.Size = new System.Drawing.Size(102, 21);
         ComboMon.TabIndex = 8;
         ComboMon.SelectedIndexChanged += new System.EventHandler(ComboMon_SelectedIndexChanged);
         ComboMon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ComboMon_KeyPress);
         ComboMon.KeyUp += new System.Windows.Forms.KeyEventHandler(ComboMon_KeyUp);
         // 
         // label2
         // 
         label2.ForeColor = System.Drawing.Color.RoyalBlue;
         label2.Location = new System.Drawing.Point(748, 57);
         label2.Name = "label2";
         label2.Size = new System.Drawing.Size(105, 18);
         label2.TabIndex = 200;
         label2.Text = "Moneda";
         label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // SelPret
         // 
         SelPret.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         SelPret.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
         SelPret.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         SelPret.FormattingEnabled = true;
         SelPret.Location = new System.Drawing.Point(394, 487);
         SelPret.Name = "SelPret";
         SelPret.Size = new System.Drawing.Size(96, 21);
         SelPret.TabIndex = 205;
         SelPret.SelectedIndexChanged += new System.EventHandler(SelPret_SelectedIndexChanged);
         // 
         // label3
         // 
         label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         label3.ForeColor = System.Drawing.Color.RoyalBlue;
         label3.Location = new System.Drawing.Point(256, 484);
         label3.Name = "label3";
         label3.Size = new System.Drawing.Size(132, 24);
         label3.TabIndex = 206;
         label3.Text = "Selecteaza Pret : ";
         label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // button25
         // 
         button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
         button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         button25.Cursor = System.Windows.Forms.Cursors.Hand;
         button25.FlatAppearance.BorderSize = 0;
         button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         button25.Location = new System.Drawing.Point(701, 485);
         button25.Name = "button25";
         button25.Size = new System.Drawing.Size(100, 25);
         button25.TabIndex = 354;
         button25.UseVisualStyleBackColor = true;
         button25.Click += new System.EventHandler(button25_Click);
         // 
         // button26
         // 
         button26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         button26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button26.BackgroundImage")));
         button26.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         button26.Cursor = System.Windows.Forms.Cursors.Hand;
         button26.FlatAppearance.BorderSize = 0;
         button26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         button26.Location = new System.Drawing.Point(804, 485);
         button26.Name = "button26";
         button26.Size = new System.Drawing.Size(100, 25);
         button26.TabIndex = 353;
         button26.UseVisualStyleBackColor = true;
         button26.Click += new System.EventHandler(button26_Click);
         // 
         // button1
         // 
         button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
         button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         button1.Cursor = System.Windows.Forms.Cursors.Hand;
         button1.FlatAppearance.BorderSize = 0;
         button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         button1.Location = new System.Drawing.Point(-1, 485);
         button1.Name = "button1";
         button1.Size = new System.Drawing.Size(250, 25);
         button1.TabIndex = 356;
         button1.UseVisualStyleBackColor = true;
         button1.Click += new System.EventHandler(button1_Click_1);
         // 
         // AS
         // 
         AS.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         AS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
         AS.Location = new System.Drawing.Point(510, 491);
         AS.Name = "AS";
         AS.Size = new System.Drawing.Size(143, 15);
         AS.TabIndex = 387;
         AS.TabStop = false;
         AS.Text = "Afiseaza Stoc";
         AS.CheckedChanged += new System.EventHandler(AS_CheckedChanged);
         // 
         // ListaSugestii
         // 
         ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader17, columnHeader20, columnHeader16, columnHeader18, columnHeader19, columnHeader15, columnHeader21 });
         ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
         ListaSugestii.FullRowSelect = true;
         ListaSugestii.GridLines = true;
         ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
         ListaSugestii.HideSelection = false;
         ListaSugestii.Location = new System.Drawing.Point(882, 487);
         ListaSugestii.Name = "ListaSugestii";
         ListaSugestii.Size = new System.Drawing.Size(16, 23);
         ListaSugestii.TabIndex = 389;
         ListaSugestii.TabStop = false;
         ListaSugestii.UseCompatibleStateImageBehavior = false;
         ListaSugestii.View = System.Windows.Forms.View.Details;
         ListaSugestii.Visible = false;
         // 
         // columnHeader17
         // 
         columnHeader17.Width = 0;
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
         // columnHeader18
         // 
         columnHeader18.Text = "Pret";
         columnHeader18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         columnHeader18.Width = 30;
         // 
         // columnHeader19
         // 
         columnHeader19.Text = "SI";
         columnHeader19.Width = 0;
         // 
         // columnHeader15
         // 
         columnHeader15.Text = "Cod Ean";
         columnHeader15.Width = 90;
         // 
         // columnHeader21
         // 
         columnHeader21.Text = "Cod Produs";
         columnHeader21.Width = 90;
         // 
         // SelectProd
         // 
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
         ClientSize = new System.Drawing.Size(905, 512);
         Controls.Add(ListaSugestii);
         Controls.Add(AS);
         Controls.Add(button1);
         Controls.Add(button25);
         Controls.Add(button26);
         Controls.Add(SelPret);
         Controls.Add(label3);
         Controls.Add(groupBox1);
         Controls.Add(Lista);
         Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         Name = "SelectProd";
         StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         Text = "Selecteaza Produs din Lista";
         Load += new System.EventHandler(SelectProd_Load);
         groupBox1.ResumeLayout(false);
         groupBox1.PerformLayout();
         ResumeLayout(false);
      }
		#endregion

		/// <summary>
		/// Orders [id, index] pairs by id only; the index is ignored, so pairs with equal ids may
		/// end up in either order.
		/// </summary>
		public class SimpleComparer : IComparer
		{
			int IComparer.Compare(Object x, Object y)
			{
				// [3,2] against [7,0] gives a negative value, so the id 3 pair sorts first.
				return ((int)(((ArrayList)x)[0])).CompareTo((int)(((ArrayList)y)[0]));
			}
		}
		#endregion
	}
}
