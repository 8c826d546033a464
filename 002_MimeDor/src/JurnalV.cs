/*
 * Builds a per-line sales journal in a WinForms form. On load it fills the filter combos from the
 * database and from the shared GlobalClass arrays. Afiseaza then turns the chosen filters into one
 * SQL query over facturi_prod, joined to the invoice, agent, gestiune, product and category
 * tables, and adds one Lista row per invoice line. Every row is a string array addressed by fixed
 * column positions, and Afiseaza, Total, CreeazaHTML, the sort/subtotal handlers and the exports
 * all use the same positions. Total appends a blank row, a totals row and, when column 7 has a
 * total, a blue net-values row. JurnalV_Load must run first, because it fills the parallel lists
 * (IdG, IdCat, ClientiDate) that Afiseaza indexes by combo SelectedIndex.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using RKLib.ExportData;
using System.Net;

namespace MimeDor
{
	public class JurnalV : System.Windows.Forms.Form
	{
		private System.Threading.Thread thread;
		/// <summary>
		/// Column index last clicked in Lista_ColumnClick; it stays -1 until a header is clicked
		/// and is passed to the sort and subtotal helpers.
		/// </summary>
		private int MeniuColNr=-1; 
		/// <summary>
		/// Fixed column index 9 (the "De plata" column), passed to the subtotal helpers together
		/// with the clicked column.
		/// </summary>
		private int MeniuColSortDupa=9;
		//variabile necesare cautarii in vectori 
		public System.Windows.Forms.ToolTip ToolTip1;
		/// <summary>
		/// This list and the other product lists below are copied from GlobalClass in UpdateCombo,
		/// and they share indexes with the ComboProd items. They are handed as they are to the
		/// SelectProd form.
		/// </summary>
		public System.Collections.ArrayList ValProd=new System.Collections.ArrayList();
		public System.Collections.ArrayList ValTT=new System.Collections.ArrayList();
		public System.Collections.ArrayList MonProd=new System.Collections.ArrayList();
		public System.Collections.ArrayList UMProd=new System.Collections.ArrayList();
		public System.Collections.ArrayList IdProd=new System.Collections.ArrayList();
		public System.Collections.ArrayList Obs1Prod=new System.Collections.ArrayList();
		public System.Collections.ArrayList Obs2Prod=new System.Collections.ArrayList();
		public System.Collections.ArrayList CodProd=new System.Collections.ArrayList();
		public System.Collections.ArrayList TipProd=new System.Collections.ArrayList();
		/// <summary>
		/// One 14-string row per client, in the column order of the UpdateCump query, so element 9
		/// is the client Id; indexes match ComboCump.Items.
		/// </summary>
		public System.Collections.ArrayList ClientiDate=new System.Collections.ArrayList();
		public string Conect;
		public DateFirma DF;
		public System.Collections.ArrayList IdCatProd=new System.Collections.ArrayList();
		/// <summary>
		/// Gestiune Ids, parallel to ComboG.Items and to the Stc stock lists built in Afiseaza.
		/// </summary>
		private System.Collections.ArrayList IdG=new System.Collections.ArrayList();
		/// <summary>
		/// Category Ids, parallel to ComboCat.Items; entry 0 is "-1" for the blank item.
		/// </summary>
		private System.Collections.ArrayList IdCat=new System.Collections.ArrayList();
		/// <summary>
		/// Folder where CreeazaHTML writes the HTML report and total.txt.
		/// </summary>
		public string DIR="";
		private ContextMenu Meniu;
		private ContextMenu MeniuCol;
		private GroupBox groupBox2;
		private DateTimePicker DP1;
		private DateTimePicker DP2;
		private Label label18;
		private Label label19;
		private ListView Lista;
		private GroupBox groupBox1;
		private CheckBox AVC;
		private CheckBox PRT;
		private CheckBox FPP;
		private CheckBox PR;
		private CheckBox FA;
		private CheckBox FE;
		private CheckBox FP;
		public ComboBox ComboCump;
		public DelayComboBox ComboProd;
		private GroupBox groupBox3;
		private CheckBox BF;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		private ColumnHeader columnHeader7;
		private ColumnHeader columnHeader8;
		private ColumnHeader columnHeader9;
		private ColumnHeader columnHeader10;
		private ColumnHeader columnHeader11;
		private ColumnHeader columnHeader12;
		private ColumnHeader columnHeader13;
		private ColumnHeader columnHeader15;
		private ColumnHeader columnHeader14;
		private ColumnHeader columnHeader16;
		private Label label11;
		private ComboBox ComboVal;
		private GroupBox groupBox4;
		private ColumnHeader columnHeader17;
		private ColumnHeader columnHeader19;
		private ColumnHeader columnHeader21;
		private ColumnHeader columnHeader22;
		private ColumnHeader columnHeader23;
		private CheckBox PrC;
		private CheckBox PrIC;
		private ColumnHeader columnHeader18;
		private Button button25;
		private Button button26;
		private Button button5;
		private Button button7;
		private Button button2;
		private ColumnHeader columnHeader20;
		private ColumnHeader columnHeader24;
		private ComboBox ComboObs2;
		private Label label10;
		private Label label9;
		private ComboBox ComboObs1;
		/// <summary>
		/// Suggestion helper shared by every combo KeyUp handler; each call rebinds it to the combo
		/// being typed in.
		/// </summary>
		private ListaS ss=new ListaS(null,null,"","");
		private ColumnHeader columnHeader25;
		private ColumnHeader columnHeader26;
		private ColumnHeader columnHeader32;
		private ColumnHeader columnHeader33;
		private ColumnHeader columnHeader34;
		private ComboBox ComboCat;
		private Label label1;
		private ComboBox ComboLiv;
		private Label label13;
		private ColumnHeader columnHeader35;
		private ColumnHeader columnHeader36;
		public System.Windows.Forms.ListView ListaSugestii;
		private ColumnHeader columnHeader27;
		private ColumnHeader columnHeader28;
		private ColumnHeader columnHeader29;
		private ColumnHeader columnHeader30;
		private ColumnHeader columnHeader31;
		private ColumnHeader columnHeader37;
		private ColumnHeader columnHeader38;
		private ColumnHeader columnHeader39;
		private ComboBox ComboAg;
		private Label label2;
		private ColumnHeader columnHeader40;
		private ColumnHeader columnHeader41;
		private ColumnHeader columnHeader42;
		private ColumnHeader columnHeader43;
		public ComboBox ComboG;
		private Label label20;
		private ComboBox ComboD;
		private Label label3;
		private ColumnHeader columnHeader44;
		public ComboBox ComboTip;
		private Label label4;
		public ComboBox ComboCota;
		private Label label5;
		private ColumnHeader columnHeader45;
		private ComboBox ComboFur;
		private Label label6;
		private CheckBox SubCatC;
		private PictureBox pictureBox17;
		private GroupBox GB5;
		private PictureBox pictureBox1;
		private Label LabelNr;
		private Label LabelObs;
		private ProgressBar P2;
		/// <summary>
		/// Rebuilds the category combo from the root (IdCat -1), with a blank first entry so that
		/// no category is the default.
		/// </summary>
		private void AfiseazaCat()
		{
			ComboCat.Items.Clear();
			IdCat=new System.Collections.ArrayList();
			ComboCat.Items.Add("");//category
			IdCat.Add("-1");//category
			AdaugaSubCat("-1","");
		}
		/// <summary>
		/// Depth-first walk of categories_produse children. Each child is added as its parent's
		/// label plus " - " plus its name, so a child B of root A shows as " - A - B" right after "
		/// - A". Its Id goes into IdCat at the same index.
		/// </summary>
		private void AdaugaSubCat(string cat,string nume)
		{
			MidBase md=new MidBase(Conect);
			string comanda="select Id,Nume from categorii_produse where IdCat="+cat+" order by Nume collate nocase";
			System.Collections.ArrayList rasp=md.ExecSql(comanda);
			for(int k=0;k<rasp.Count;k++)
			{
				string num_cat=nume+" - "+((ArrayList)rasp[k])[1].ToString();
				ComboCat.Items.Add(num_cat);
				IdCat.Add(((ArrayList)rasp[k])[0].ToString());
				AdaugaSubCat(((ArrayList)rasp[k])[0].ToString(),num_cat);
			}
		}
		private System.ComponentModel.IContainer components = null;
		private ColumnHeader columnHeader46;
		private CheckBox BFP;
		/// <summary>
		/// InitializeComponent must run first so that Criptare.FindAllControls gets the fully built
		/// control tree.
		/// </summary>
		public JurnalV()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Criptare cr=new Criptare();
			cr.FindAllControls(this);
		}
		/// <summary>
		/// Loads every lookup list. It must run before Afiseaza, because IdG, IdCat and the product
		/// lists it fills are indexed by combo SelectedIndex there.
		/// </summary>
		private void UpdateCombo()
		{
			AfiseazaCat();
			MidBase md=new MidBase(Conect);		
			string comanda="";
			System.Collections.ArrayList rasp=null;
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd=new System.Collections.ArrayList(GlobalClass.GlobalMonProd);
			UMProd=new System.Collections.ArrayList(GlobalClass.GlobalUmProd);
			IdProd=new System.Collections.ArrayList(GlobalClass.GlobalIdProd);
			TipProd=new System.Collections.ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod=new System.Collections.ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod=new System.Collections.ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd=new System.Collections.ArrayList(GlobalClass.GlobalCodProd);
			ValProd=new System.Collections.ArrayList(GlobalClass.GlobalValProd);
			ValTT=new System.Collections.ArrayList(GlobalClass.GlobalValTT);
			IdCatProd=new System.Collections.ArrayList(GlobalClass.GlobalIdCatProd);
			// Clears the IdProd entry of type-"0" products, and of every product when DF.Stoc is
			// not "DA", before the list goes to SelectProd.
			for(int k=0;k<IdProd.Count;k++)
			{
				if(TipProd[k].ToString()=="0" || DF.Stoc!="DA") IdProd[k]="";
			}
			// Delivery-person names; Afiseaza matches them with a LIKE against UserL.
			for(int k=0;k<GlobalClass.GlobalListaUserLCombo.Count;k++)
			{
				ComboLiv.Items.Add(GlobalClass.GlobalListaUserLCombo[k].ToString());
			}
			// Obs1 and Obs2 values are grouped so that each distinct value appears once in its
			// combo.
			comanda="select Obs1 from produse where IdFirma="+DF.IdFirma+" group by Obs1 order by Obs1 collate nocase";
			rasp=md.ExecSql(comanda);
			for(int k=0;k<rasp.Count;k++)
			{
				ComboObs1.Items.Add(((ArrayList)rasp[k])[0].ToString());
			}
			comanda="select Obs2 from produse where IdFirma="+DF.IdFirma+" group by Obs2 order by Obs2 collate nocase";
			rasp=md.ExecSql(comanda);
			for(int k=0;k<rasp.Count;k++)
			{
				ComboObs2.Items.Add(((ArrayList)rasp[k])[0].ToString());
			}			
			comanda="select Valuta from valute order by Valuta";
			rasp=md.ExecSql(comanda);
			// RON is added ahead of the valute rows, so it is always the first currency offered.
			ComboVal.Items.Add("RON");
			for(int k=0;k<rasp.Count;k++)
			{
				ComboVal.Items.Add(((ArrayList)rasp[k])[0].ToString());
			}
			// Names go into ComboG and Ids into IdG in the same loop, which keeps the two aligned
			// by index.
			comanda="select Nume,Id from nir_gestiune where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			rasp=md.ExecSql(comanda);
			for(int k=0;k<rasp.Count;k++)
			{
				ComboG.Items.Add(((ArrayList)rasp[k])[0].ToString());
				IdG.Add(((ArrayList)rasp[k])[1].ToString());
			}
			comanda="select Nume from delegati where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			rasp=md.ExecSql(comanda);
			for(int k=0;k<rasp.Count;k++)
			{
				ComboD.Items.Add(((ArrayList)rasp[k])[0].ToString());
			}
			// Only the TVA column is shown; Afiseaza compares the chosen text against B.CotaTva.
			comanda="select Id,TVA from cote_tva order by TVA";
			rasp=md.ExecSql(comanda);
			for(int k=0;k<rasp.Count;k++)
			{
				ComboCota.Items.Add(((ArrayList)rasp[k])[1].ToString());
			}						
		}
		public UserP Us=new UserP();
		/// <summary>
		/// Reloads clients for the current firm. ComboCump.Items and ClientiDate are rebuilt in the
		/// same order, so a SelectedIndex can look up the client's Id at element 9.
		/// </summary>
		private void UpdateCump()
		{
			ComboCump.Items.Clear();
			ClientiDate.Clear(); 			
			MidBase md=new MidBase(Conect);		
			string comanda="";			
			comanda="select Nume,CodFiscal,NrReg,Sediu,Judet,Cont,Banca,PF,Email,Id,AdresaL,Tel1,Tel2,CodC from clienti where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			System.Collections.ArrayList rasp=md.ExecSql(comanda);
			string[] client=new string[rasp.Count];

			for(int k=0;k<rasp.Count;k++)
			{		
				// The names are collected into an array and added with a single AddRange after the
				// loop.
				client[k]=((ArrayList)rasp[k])[0].ToString();
				System.Collections.ArrayList Elem=new ArrayList();
				Elem.Add(((ArrayList)rasp[k])[0].ToString());
				Elem.Add(((ArrayList)rasp[k])[1].ToString());
				Elem.Add(((ArrayList)rasp[k])[2].ToString());
				Elem.Add(((ArrayList)rasp[k])[3].ToString());
				Elem.Add(((ArrayList)rasp[k])[4].ToString());
				Elem.Add(((ArrayList)rasp[k])[5].ToString());
				Elem.Add(((ArrayList)rasp[k])[6].ToString());
				Elem.Add(((ArrayList)rasp[k])[7].ToString());
				Elem.Add(((ArrayList)rasp[k])[8].ToString());
				Elem.Add(((ArrayList)rasp[k])[9].ToString());
				Elem.Add(((ArrayList)rasp[k])[10].ToString());
				Elem.Add(((ArrayList)rasp[k])[11].ToString());
				Elem.Add(((ArrayList)rasp[k])[12].ToString());
				Elem.Add(((ArrayList)rasp[k])[13].ToString());
				ClientiDate.Add(Elem);
			}
			ComboCump.Items.AddRange(client);
		}
		/// <summary>
		/// Supplier names only; Afiseaza compares the chosen name with the supplier names it gets
		/// from stock movements, not with an Id.
		/// </summary>
		private void UpdateFR()
		{
			MidBase md=new MidBase(Conect);		
			string comanda="";
			System.Collections.ArrayList rasp=null;
			ComboFur.Items.Clear();
			comanda="select Nume,AutoNr,Id from furnizori where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			rasp=md.ExecSql(comanda);
			for(int k=0;k<rasp.Count;k++)
			{
				ComboFur.Items.Add(((ArrayList)rasp[k])[0].ToString());
			}
		}
		/// <summary>
		/// Sets up the form before the first report: combos, column display order, default period
		/// and statuses, and both context menus.
		/// </summary>
		private void JurnalV_Load(object sender, System.EventArgs e)
		{
			// GB5 is the progress panel, shown only while Afiseaza runs.
			GB5.Hide();
			UpdateFR();
			try
			{
				ToolTip1.SetToolTip(button5,"Se afiseaza raportul dorit"); 
				ToolTip1.SetToolTip(button7,"Se cauta un client dupa mai multe criterii de cautare");
				ToolTip1.SetToolTip(button2,"Se cauta un produs dupa mai multe criterii de cautare");
				ToolTip1.SetToolTip(button26,"Se inchide fereastra curenta \nsi se revine la meniul principal"); 
				ToolTip1.SetToolTip(button25,"Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
				ToolTip1.SetToolTip(Lista,"Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
			}
			catch{}
			// Agent names come from GlobalAgentiDate in its own order, so Afiseaza can use
			// SelectedIndex to read the agent Id at element 2.
			ComboAg.Items.Clear();
			for(int i=0;i<GlobalClass.GlobalAgentiDate.Count;i++)
			{
				ComboAg.Items.Add(((ArrayList)GlobalClass.GlobalAgentiDate[i])[0].ToString());
			}
			// DisplayIndex only changes where a column is shown, for example Cod Produs (30) third
			// and TVA (23) eighth. Code still addresses SubItems by their Columns position.
			Lista.Columns[0].DisplayIndex=0;
			Lista.Columns[1].DisplayIndex=1;
			Lista.Columns[30].DisplayIndex=2;
			Lista.Columns[2].DisplayIndex=3;
			Lista.Columns[3].DisplayIndex=4;
			Lista.Columns[4].DisplayIndex=5;
			Lista.Columns[5].DisplayIndex=6;
			Lista.Columns[23].DisplayIndex=7;
			Lista.Columns[6].DisplayIndex=8;
			Lista.Columns[7].DisplayIndex=9;
			Lista.Columns[8].DisplayIndex=10;
			Lista.Columns[9].DisplayIndex=11;
			Lista.Columns[10].DisplayIndex=12;
			Lista.Columns[11].DisplayIndex=13;
			Lista.Columns[16].DisplayIndex=14;
			Lista.Columns[36].DisplayIndex=15;
			Lista.Columns[12].DisplayIndex=16;
			Lista.Columns[14].DisplayIndex=17;
			Lista.Columns[13].DisplayIndex=18;
			Lista.Columns[22].DisplayIndex=19;
			Lista.Columns[15].DisplayIndex=20;
			Lista.Columns[17].DisplayIndex=21;
			Lista.Columns[18].DisplayIndex=22;
			Lista.Columns[19].DisplayIndex=23;
			Lista.Columns[21].DisplayIndex=24;
			Lista.Columns[20].DisplayIndex=25;
			Lista.Columns[26].DisplayIndex=26;
			Lista.Columns[29].DisplayIndex=27;
			Lista.Columns[24].DisplayIndex=28;
			Lista.Columns[25].DisplayIndex=29;
			Lista.Columns[27].DisplayIndex=30;			
			Lista.Columns[28].DisplayIndex=31;
			Lista.Columns[31].DisplayIndex=32;
			Lista.Columns[32].DisplayIndex=33;
			Lista.Columns[33].DisplayIndex=34;
			Lista.Columns[34].DisplayIndex=35;			
			Lista.Columns[35].DisplayIndex=36;
			//modalitati TT
			ComboTip.Items.Add("Vanzare");
			// The ComboTip item order is fixed, because Afiseaza maps indexes 0–3 to quantity and
			// price sign conditions.
			ComboTip.Items.Add("Stornare");
			ComboTip.Items.Add("Vanzare - Stornare");
			ComboTip.Items.Add("Discount");
			// In excise mode columns 7 and 8 are relabelled. Afiseaza and Total then stop
			// subtracting column 7 from the amount due and from the net totals.
			if(DF.Accize=="1")
			{
				Lista.Columns[7].Text="Accize";
				Lista.Columns[8].Text="Tip Accize";
			}
			// The pickers default to the whole of today, from 00:00:00 to 23:59:59, and Afiseaza
			// treats both ends as inclusive.
			DP1.Format= DateTimePickerFormat.Custom;
			DP1.CustomFormat="dd - MM - yyyy    HH:mm:ss";
			try
			{
				DP1.Value=new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,0,0,0);
			}
			catch{}
			DP2.Format= DateTimePickerFormat.Custom;
			DP2.CustomFormat="dd - MM - yyyy    HH:mm:ss";
			try
			{
				DP2.Value=new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,23,59,59);
			}
			catch{}			
			// Emitted, paid, partly paid and both receipt kinds are checked by default; the other
			// statuses are opt-in.
			FE.CheckState=CheckState.Checked;
			FP.CheckState=CheckState.Checked;
			FPP.CheckState=CheckState.Checked;
			BF.CheckState=CheckState.Checked;
			BFP.CheckState=CheckState.Checked;
			// BFP is hidden when DF.BFProtocolActivare is not "DA". Afiseaza then ignores it and
			// BF alone controls status 7.
			if(DF.BFProtocolActivare!="DA") BFP.Visible=false;
			// The combos are filled after ComboTip and the pickers are set up, and before the
			// menus are created.
			UpdateCombo();
			UpdateCump();

			// Header menu. Each item works on the column stored in MeniuColNr by
			// Lista_ColumnClick.
			MeniuCol=new ContextMenu();
			MeniuCol.MenuItems.Add("Sorteza crescator raport dupa coloana selectata");
			MeniuCol.MenuItems.Add("Sorteza descrescator raport dupa coloana selectata");
			MeniuCol.MenuItems.Add("Adauga subtotaluri la raport");
			MeniuCol.MenuItems.Add("Afiseaza doar subtotaluri");
			MeniuCol.MenuItems[0].Click+=new System.EventHandler(SorteazaRaport);
			MeniuCol.MenuItems[1].Click+=new System.EventHandler(SorteazaDesRaport);
			MeniuCol.MenuItems[2].Click+=new System.EventHandler(AdSubtotaluri);
			MeniuCol.MenuItems[3].Click+=new System.EventHandler(AfSubtotaluri);

			this.Meniu=new ContextMenu();
			this.Meniu.MenuItems.Add("Export in fisier Excel");
			this.Meniu.MenuItems.Add("Export in fisier (CSV)");
			this.Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
			this.Meniu.MenuItems.Add("Export in fisier Text");
			this.Meniu.MenuItems.Add("Export in fisier PDF");
			this.Meniu.MenuItems.Add("Printeaza"); 
			// Items 0–3 map to the handlers with the same number. Item 5 (Printeaza) is wired to
			// apartament_Click4 and item 4 (PDF) to apartament_Click5.
			this.Meniu.MenuItems[0].Click+=new System.EventHandler(apartament_Click0);
			this.Meniu.MenuItems[1].Click+=new System.EventHandler(apartament_Click1);
			this.Meniu.MenuItems[2].Click+=new System.EventHandler(apartament_Click2);
			this.Meniu.MenuItems[3].Click+=new System.EventHandler(apartament_Click3);
			this.Meniu.MenuItems[5].Click+=new System.EventHandler(apartament_Click4);
			this.Meniu.MenuItems[4].Click+=new System.EventHandler(apartament_Click5);
		}
		/// <summary>
		/// Sorts ascending by the clicked column through Criptare.SorteazaLista.
		/// </summary>
		private void SorteazaRaport(object sender, System.EventArgs e)
		{
			if(Lista.Items.Count==0) return;
			// Removes a trailing row whose quantity cell is empty, which is how the blue
			// net-values row from Total looks. The totals row, which has a quantity, stays.
			if(Lista.Items[Lista.Items.Count-1].SubItems[3].Text.Length==0) Lista.Items[Lista.Items.Count-1].Remove();
			Criptare cr1=new Criptare();
			cr1.SorteazaLista(Lista,MeniuColNr,ListaC);
		}
		private void SorteazaDesRaport(object sender, System.EventArgs e)
		{
			if(Lista.Items.Count==0) return;
			if(Lista.Items[Lista.Items.Count-1].SubItems[3].Text.Length==0) Lista.Items[Lista.Items.Count-1].Remove();
			Criptare cr1=new Criptare();
			cr1.SorteazaDesLista(Lista,MeniuColNr,ListaC);
		}
		/// <summary>
		/// Each subtotal handler first removes the same trailing row, then passes the clicked
		/// column, column 9 and the stripe colour to Criptare.
		/// </summary>
		private void AdSubtotaluri(object sender, System.EventArgs e)
		{
			if(Lista.Items.Count==0) return;
			if(Lista.Items[Lista.Items.Count-1].SubItems[3].Text.Length==0) Lista.Items[Lista.Items.Count-1].Remove();
			Criptare cr1=new Criptare();
			cr1.AdSubtotaluri(Lista,MeniuColNr,MeniuColSortDupa,ListaC);
		}
		private void AfSubtotaluri(object sender, System.EventArgs e)
		{
			if(Lista.Items.Count==0) return;
			if(Lista.Items[Lista.Items.Count-1].SubItems[3].Text.Length==0) Lista.Items[Lista.Items.Count-1].Remove();
			Criptare cr1=new Criptare();
			cr1.AfSubtotaluri(Lista,MeniuColNr,MeniuColSortDupa,ListaC);
		}
		/// <summary>
		/// Stripe colour for alternate rows. It is also passed to the sort/subtotal helpers and to
		/// the child selection forms.
		/// </summary>
		public System.Drawing.Color ListaC=Color.FromArgb(237,243,252);
		#region tiparire
		/// <summary>
		/// Writes an HTML table of the first 10 Lista columns to DIR, named by today's date. It
		/// also writes a one-line tab-separated total.txt with the column 9 amounts summed by
		/// product group.
		/// </summary>
		private void CreeazaHTML()
		{
			// Eight group buckets, indexes 0–7, which match the labels written below.
			decimal[] cant=new decimal[8];
			for(int i=0;i<cant.Length;i++) cant[i]=0;
			//fisierul HTML
			StreamWriter sw=new StreamWriter(DIR+"/"+System.DateTime.Now.ToString("yyyy-MM-dd")+".html");
			// StreamWriter overwrites total.txt, so each call keeps only the latest line.
			StreamWriter sw2=new StreamWriter(DIR+"/"+"total.txt");
			sw.WriteLine("<html><body>Raport vanzari : "+DP1.Value.ToString("dd-MM-yyyy")+"   "+DP2.Value.ToString("dd-MM-yyyy")+"<br><br><table>");
			// Only columns 0–9 go to the HTML, ending with the amount-due column.
			int nre_col=10;
			sw.WriteLine("<tr>");
			for(int i=0;i<Lista.Columns.Count && i<nre_col;i++)
			{
				sw.WriteLine("<td><b>"+Lista.Columns[i].Text+"</b></td>");
			}
			sw.WriteLine("</tr>");
			for(int i=0;i<Lista.Items.Count;i++)
			{
				sw.WriteLine("<tr>");
				for(int j=0;j<Lista.Columns.Count && j<nre_col;j++)
				{
					sw.WriteLine("<td>"+Lista.Items[i].SubItems[j].Text+"</td>");
				}
				sw.WriteLine("</tr>");
				// Only numbered rows are summed, so the rows Total appends (the total row and, with
				// a discount, the net-values row after it) are not counted again.
				if(i<Lista.Items.Count-1 && Lista.Items[i].SubItems[0].Text.Length>0)
				{
					int cc=0;
					// The group index is the Obs1 value, as an integer, of the product whose
					// CodProd equals the row's EAN. When several products match, the last one that
					// parses wins, and rows with no match stay in group 0.
					for(int w=0;w<CodProd.Count;w++)
					{
						if(Lista.Items[i].SubItems[1].Text.Length>0) if(CodProd[w].ToString()==Lista.Items[i].SubItems[1].Text) 
							{
								try
								{
									cc=Convert.ToInt32(Obs1Prod[w].ToString());
								}
								catch{}
							}
					}
					try
					{
						// An Obs1 value outside 0–7 makes cant[cc] throw, and the catch leaves
						// that row out of every bucket.
						cant[cc]+=Convert.ToDecimal(Lista.Items[i].SubItems[9].Text);
					}
					catch{}					
				}
			}
			sw.WriteLine("</table><br><br><table>");
			// One HTML line per bucket: index, label and summed amount.
			for(int p=0;p<cant.Length;p++)
			{
				sw.WriteLine("<tr>");
				string nume="";
				if(p==0) nume="Altceva";
				else if(p==1) nume="Accesorii gsm";
				else if(p==2) nume="Incarcare electronica";
				else if(p==3) nume="Telefon mobil";
				else if(p==4) nume="Service gsm";
				else if(p==5) nume="Cartela";
				else if(p==6) nume="Card";
				else if(p==7) nume="Stick";
				sw.WriteLine("<td>"+p.ToString()+"</td><td>"+nume+"</td><td>"+cant[p].ToString()+"</td>");
				sw.WriteLine("</tr>");
			}
			// Groups 4, 6 and 7 are folded into group 0 before total.txt is written, so its line
			// has five amounts and their total. For example, 10 in each bucket gives 40 for group
			// 0 and 80 in all.
			cant[0]=cant[0]+cant[4]+cant[6]+cant[7];
			decimal t=cant[0]+cant[2]+cant[1]+cant[3]+cant[5];
			// Fields: year, month and day of DP1, then groups 2, 1, 3, 5, the folded group 0, and
			// the total.
			sw2.WriteLine(DP1.Value.Year.ToString()+"\t"+DP1.Value.Month.ToString()+"\t"+DP1.Value.Day.ToString()+"\t"+cant[2].ToString()+"\t"+cant[1].ToString()+"\t"+cant[3].ToString()+"\t"+cant[5].ToString()+"\t"+cant[0].ToString()+"\t"+t.ToString());

			sw.WriteLine("</table></body></html>");
			sw.Close();
			sw2.Close();
		}

		/// <summary>
		/// Regenerates the HTML and opens it by passing its path in DIR to explorer.exe.
		/// </summary>
		private void SelvanixVizualizare(object sender, System.EventArgs e)
		{
			CreeazaHTML();
			System.Diagnostics.Process IExplore;
			IExplore = new System.Diagnostics.Process();
			IExplore.StartInfo.FileName = @"explorer.exe";
			string sDirectory = Directory.GetCurrentDirectory();
			IExplore.StartInfo.Arguments =DIR+"\\"+System.DateTime.Now.ToString("yyyy-MM-dd")+".html";
			IExplore.Start();
		}
		/// <summary>
		/// Regenerates the report and uploads it with TrimiteFTP. When the period is a single day,
		/// it also uploads a per-day copy of total.txt to a second server.
		/// </summary>
		private void SelvanixTrimite(object sender, System.EventArgs e)
		{
			CreeazaHTML();
			System.IO.StreamReader sr=new System.IO.StreamReader(Directory.GetCurrentDirectory()+"/selvanix.txt");
			// The first two lines of selvanix.txt are read and discarded; the third holds the
			// first server address.
			string ftp1=sr.ReadLine();
			ftp1=sr.ReadLine();
			ftp1=sr.ReadLine();
			string user1=sr.ReadLine();
			string parola1=sr.ReadLine();
			string ftp2=sr.ReadLine();
			string user2=sr.ReadLine();
			string parola2=sr.ReadLine();
			string unitate=sr.ReadLine();
			//inchidem fisierul
			sr.Close();
			// The uploaded HTML is taken from the working directory.
			string fisier=Directory.GetCurrentDirectory()+"/"+System.DateTime.Now.ToString("yyyy-MM-dd")+".html";
			//metoda de trimitere prin FTP
			bool rez=TrimiteFTP(fisier,ftp1,user1,parola1);
			// Counts successful uploads for the final message.
			int trimise=0;
			if(rez) trimise++;
			// The second upload happens only when DP1 and DP2 fall on the same calendar day,
			// because total.txt describes a single day.
			if(DP1.Value.Day==DP2.Value.Day && DP1.Value.Month==DP2.Value.Month && DP1.Value.Year==DP2.Value.Year)
			{
				//copiez fisierul cu totaluri pe ziua selectata
				fisier=Directory.GetCurrentDirectory()+"/total.txt";
				// The copy's name is year_month_day_unit.txt; spaces in the unit name become
				// hyphens so the name holds no spaces.
				string s=Directory.GetCurrentDirectory()+"/"+DP1.Value.Year.ToString()+"_"+DP1.Value.Month.ToString()+"_"+DP1.Value.Day.ToString()+"_"+unitate.Replace(" ","-")+".txt";
				// File.Copy throws if the target already exists. Deleting the copy after the
				// upload keeps the next same-day run from hitting that.
				System.IO.File.Copy(fisier,s);
				bool rez2=TrimiteFTP(s,ftp2,user2,parola2);
				if(rez2) trimise++;
				System.IO.File.Delete(s);
			}
			// The count message appears only if the first upload succeeded.
			if(rez) new MessageBoxF(2,"S-au trimis "+trimise.ToString()+" rapoarte !!!","Mesaj !!!").ShowDialog();
		}
		/// <summary>
		/// Uploads one file to the folder URI ll; the remote name is the local file name. It
		/// returns false and shows the error text if opening the request stream or writing fails.
		/// </summary>
		private bool TrimiteFTP(String filename,string ll,string user,string pass)
		{
			bool rez=true;
			System.IO.FileInfo objFile = new System.IO.FileInfo (filename);
			string uri=ll+"/"+objFile.Name;
			FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri((ll+"/"+objFile.Name)));
			ftpRequest.Credentials = new System.Net.NetworkCredential (user, pass);
			// Each upload uses its own connection, which is not kept open afterwards.
			ftpRequest.KeepAlive = false;
			ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
			// Binary mode sends the bytes unchanged, so the HTML and text files are not altered by
			// line-ending conversion.
			ftpRequest.UseBinary =true;
			// ContentLength is the local file length, which announces the full size before
			// streaming.
			ftpRequest.ContentLength = objFile.Length;
			// The file is copied in 2048-byte chunks until Read returns 0 at end of file.
			int buffLength = 2048;
			byte[] buff = new byte[buffLength];
			int contentLen;
			System.IO.FileStream fs = objFile.OpenRead();
			try
			{
				System.IO.Stream strm = ftpRequest.GetRequestStream();
				contentLen = fs.Read (buff, 0, buffLength);
				while (contentLen != 0) 
				{
					strm.Write(buff, 0, contentLen);
					contentLen = fs.Read (buff, 0, buffLength);
				}
				strm.Close();
				fs.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show (ex.Message, "Upload Error");
				rez=false;
			}
			return rez;
		}
		#endregion
		private void ButClose_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Formats a value for display: zero gives an empty string, and other values are rounded to
		/// 2 decimals with decimal's default to-even rounding, so 2.345 becomes "2.34".
		/// </summary>
		private string Prel(decimal v)
		{
			if(v==0) return "";
			else
			{
				v=System.Math.Round(v+Convert.ToDecimal(0),2);
				return v.ToString();
			}
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			
		}
		/// <summary>
		/// Returns the Ids of every descendant of idcat in depth-first order, each child followed
		/// by its own subtree. A leaf category gives an empty list.
		/// </summary>
		private System.Collections.ArrayList AllSubCat(string idcat)
		{
			ArrayList rasp=new ArrayList();
			MidBase md=new MidBase(Conect);
			string comanda="select Id,Nume from categorii_produse where IdCat="+idcat+" order by Nume collate nocase";
			System.Collections.ArrayList rasp1=md.ExecSql(comanda);
			for(int k=0;k<rasp1.Count;k++)
			{
				rasp.Add(((ArrayList)rasp1[k])[0].ToString());
				ArrayList alte=AllSubCat(((ArrayList)rasp1[k])[0].ToString());
				for(int i=0;i<alte.Count;i++) rasp.Add(alte[i].ToString());
			}
			return rasp;
		}
		/// <summary>
		/// Builds and runs the journal query from the filters, then fills Lista row by row. With
		/// PrIC checked it also fills entry values from stock data, and with PrC checked the
		/// margins.
		/// </summary>
		private void Afiseaza()
		{
			// The filter panels and the button stay disabled while the report is built, and both
			// exits below turn them back on.
			LabelObs.Text="";
			LabelNr.Text="";
			groupBox4.Enabled=false;
			groupBox3.Enabled=false;
			groupBox2.Enabled=false;
			groupBox1.Enabled=false;
			button5.Enabled=false;
			P2.Hide();
			GB5.Show();
			// A supplier or gestiune filter forces PrIC on; the supplier filter can only keep rows
			// through the stock documents that PrIC loads.
			if(PrIC.CheckState!=CheckState.Checked)
			{
				if(ComboFur.Text.Length>0 || ComboG.Text.Length>0) PrIC.CheckState=CheckState.Checked;
			}
			Lista.Items.Clear();
			// A start after the end shows a message and restores the controls without querying.
			if(DP2.Value<DP1.Value) 
			{
				new MessageBoxF(1,"Nu ati selectat o perioada valida pentru Jurnalul de Vanzari !!!","Atentie !!!").ShowDialog();
				P2.Hide();
				LabelNr.Text="";
				Lista.EndUpdate();
				button5.Enabled=true;
				groupBox4.Enabled=true;
				groupBox3.Enabled=true;
				groupBox2.Enabled=true;
				groupBox1.Enabled=true;
				GB5.Hide();
			}
			else
			{
				MidBase md=new MidBase(Conect);
				// The period test compares the separate An, Luna, Zi, HH, MM, SS columns field by
				// field against each picker. The last branch uses >= for DP1 and <= for DP2, so
				// rows at the exact boundary seconds are included. Product rows are matched by Id,
				// or, when IdProd is -1, by name, code and CodP.
				string comanda=@"select A.SerieFac,A.NrFac,A.An,A.Luna,A.Zi,A.Status,A.Plata,ValCash,A.BF,Cumparator,SerieChit,A.Mon,CodFiscal,HH,MM,SS,Delegat,UserL,C.Nume,A.Id, B.Id,B.Cod,NumeProd,Cantitate,Pret,ValTotal,B.ValTVA,B.ValD,NumeDis,IdProd,IdG,B.CodP,D.Nume,B.CotaTVA,E.Obs1,E.Obs2,F.Nume,E.Kg*Cantitate from facturi_prod B left join facturi A on A.Id=B.IdFac left join agenti C on A.IdAg=C.Id left join nir_gestiune D on B.IdG=D.Id left join produse E on (E.Id = ABS(B.IdProd) and B.IdProd<>-1) or (B.IdProd=-1 and E.Id=(select Id from produse where Nume=B.NumeProd and Cod=B.Cod and CodP=B.CodP limit 1)) left join categorii_produse F on E.IdCat=F.Id where IdProd not in (-2) and (An>"+DP1.Value.Year.ToString()+" or (An="+DP1.Value.Year.ToString()+" and Luna>"+DP1.Value.Month.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi>"+DP1.Value.Day.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi="+DP1.Value.Day.ToString()+" and HH>"+DP1.Value.Hour.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi="+DP1.Value.Day.ToString()+" and HH="+DP1.Value.Hour.ToString()+" and MM>"+DP1.Value.Minute.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi="+DP1.Value.Day.ToString()+" and HH="+DP1.Value.Hour.ToString()+" and MM="+DP1.Value.Minute.ToString()+" and SS>="+DP1.Value.Second.ToString()+")) and (An<"+DP2.Value.Year.ToString()+" or (An="+DP2.Value.Year.ToString()+" and Luna<"+DP2.Value.Month.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi<"+DP2.Value.Day.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi="+DP2.Value.Day.ToString()+" and HH<"+DP2.Value.Hour.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi="+DP2.Value.Day.ToString()+" and HH="+DP2.Value.Hour.ToString()+" and MM<"+DP2.Value.Minute.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi="+DP2.Value.Day.ToString()+" and HH="+DP2.Value.Hour.ToString()+" and MM="+DP2.Value.Minute.ToString()+" and SS<="+DP2.Value.Second.ToString()+"))";
				// A client chosen from the list matches by IdCl, or by name for rows stored with
				// IdCl 0. Text typed freely matches Cumparator exactly.
				if(ComboCump.Text.Length>0)
				{
					// Single quotes in typed text are doubled to keep them inside the SQL string
					// literal. The same applies to every text filter below.
					int index=ComboCump.SelectedIndex;
					if(index==-1) 
						comanda=comanda+" and Cumparator = '"+ComboCump.Text.Replace("'","''")+"'";
					else comanda=comanda+" and (IdCl="+((ArrayList)ClientiDate[index])[9].ToString()+
						" or (IdCl=0 and Cumparator = '"+ComboCump.Text.Replace("'","''")+"'))";
				}
				if(ComboD.Text.Length>0) comanda=comanda+" and Delegat='"+ComboD.Text.Replace("'","''")+"'";
				// The list starts with 10 so that the IN clause stays well formed even when every
				// status box is unchecked. Each checked box then adds its status number.
				comanda+=" and Status in (10";
				if(FE.CheckState==CheckState.Checked) comanda+=",0";
				if(FP.CheckState==CheckState.Checked) comanda+=",1";
				if(FA.CheckState==CheckState.Checked) comanda+=",2";
				if(PR.CheckState==CheckState.Checked) comanda+=",3";
				if(FPP.CheckState==CheckState.Checked) comanda+=",4";
				if(PRT.CheckState==CheckState.Checked) comanda+=",5";
				if(AVC.CheckState==CheckState.Checked) comanda+=",6";
				// Status 7 is included when BF is checked, or when BFP is checked and visible.
				if(BF.CheckState==CheckState.Checked || (BFP.CheckState==CheckState.Checked && BFP.Visible)) comanda+=",7";
				comanda+=")";
				// When exactly one of BF and BFP is checked and BFP is visible, the BF column
				// narrows status 7 rows to exclude or keep only 'BF PROTOCOL'. With both checked,
				// every status 7 row passes.
				if(BF.CheckState==CheckState.Checked && BFP.CheckState==CheckState.Unchecked && BFP.Visible) 
				{
					comanda+=" and BF!='BF PROTOCOL'";
				}
				else if(BF.CheckState==CheckState.Unchecked && BFP.CheckState==CheckState.Checked && BFP.Visible)
				{
					comanda+=" and BF='BF PROTOCOL'";
				}
				if(ComboVal.Text.Length!=0) 
					comanda=comanda+" and A.Mon='"+ComboVal.Text.Replace("'","''")+"'";
				// The delivery-person filter is a substring match on UserL.
				if(ComboLiv.Text.Length>0) comanda=comanda+" and UserL like '%"+ComboLiv.Text.Replace("'","''")+"%'";
				try
				{
					int jj=ComboAg.SelectedIndex;
					// The agent Id is element 2 of the GlobalAgentiDate row at the same index as
					// the combo item.
					if(jj!=-1) comanda=comanda+" and IdAg="+((ArrayList)GlobalClass.GlobalAgentiDate[jj])[2].ToString();
				}
				catch{}
				// Running row number; it counts every query row, so rows later hidden by the
				// supplier filter leave gaps in the numbering.
				int c=0;
				Gestiune gst=new Gestiune(DF.IdFirma,Conect,DF.nr_zec,DF.nr_zec_cant);
				ArrayList Stc=new ArrayList();
				// Stock for each gestiune is loaded once, up to DP2, and stored in Stc at the same
				// index as IdG.
				if(PrIC.CheckState==CheckState.Checked)
				{
					LabelObs.Text="Se citesc datele despre stocuri produse !";
					for(int j=0;j<IdG.Count;j++)
					{
						ArrayList a=gst.GetStoc("-1",IdG[j].ToString(),new DateTime(1900,1,1),DP2.Value,false);
						Stc.Add(a);
					}
				}
				//pentru optimizare
				ArrayList[,] oSt=new ArrayList[GlobalClass.GlobalMaxIdProd+1,IdG.Count];
				//Filtrez dupa Produsul selectat	din ComboProd	
				if(ComboProd.Text.Length>0)
				{
					// A product picked from the list matches on E.Id, using GlobalIdPro4CL at the
					// index of the ComboProd item. Typed text matches NumeProd as a substring.
					int j=ComboProd.SelectedIndex;
					if(j==-1) 
					{
						comanda=comanda+" and NumeProd like '%"+ComboProd.Text.Replace("'","''")+"%'";
					}
					else
					{
						comanda=comanda+" and E.Id="+GlobalClass.GlobalIdPro4CL[j].ToString();
					}
				}
				if(ComboObs1.Text.Length>0)
				{
					// For Obs1 and Obs2, a listed value matches exactly and typed text matches as
					// a substring.
					int j=ComboObs1.SelectedIndex;
					if(j==-1) 
					{
						comanda=comanda+" and E.Obs1 like '%"+ComboObs1.Text.Replace("'","''")+"%'";
					}
					else
					{
						comanda=comanda+" and E.Obs1='"+ComboObs1.Text.Replace("'","''")+"'";
					}
				}
				if(ComboObs2.Text.Length>0)
				{
					int j=ComboObs2.SelectedIndex;
					if(j==-1) 
					{
						comanda=comanda+" and E.Obs2 like '%"+ComboObs2.Text.Replace("'","''")+"%'";
					}
					else
					{
						comanda=comanda+" and E.Obs2='"+ComboObs2.Text.Replace("'","''")+"'";
					}
				}
				// Only a category picked from the list filters. The parenthesis opened here is
				// closed below, after any subcategory ORs are appended.
				if(ComboCat.Text.Length>0 && ComboCat.SelectedIndex>=0)
				{
					try
					{
						comanda=comanda+" and (E.IdCat="+IdCat[ComboCat.SelectedIndex].ToString();
					}
					catch{}
					if(SubCatC.Checked)
					{
						// With subcategories on, every descendant Id from AllSubCat is ORed in, so
						// a whole branch matches.
						ArrayList alte=AllSubCat(IdCat[ComboCat.SelectedIndex].ToString());
						for(int i=0;i<alte.Count;i++) comanda=comanda+" or E.IdCat="+alte[i].ToString();
					}
					comanda+=")";
				}
				int ig=ComboG.SelectedIndex;
				int it=ComboTip.SelectedIndex;
				// ig indexes IdG, which is aligned with ComboG by UpdateCombo.
				if(ig>=0) comanda=comanda+" and IdG="+IdG[ig].ToString();
				if(it>=0)
				{
					// ComboTip 0: non-negative quantity and price; 1: negative quantity; 2: any
					// quantity with non-negative price; 3: negative price.
					if(it==0) comanda+=" and Cantitate>=0 and Pret>=0";
					else if(it==1) comanda+=" and Cantitate<0 and Pret>=0";
					else if(it==2) comanda+=" and Pret>=0";
					else if(it==3) comanda+=" and Pret<0";
				}
				if(ComboCota.Text.Length>0) comanda=comanda+" and B.CotaTva='"+ComboCota.Text.Replace("'","''")+"'";
				// Rows are ordered by time, then by document and line, so lines of one invoice
				// stay together.
				comanda=comanda+" and A.IdFirma="+DF.IdFirma+" order by An,Luna,Zi,HH,MM,SS,A.SerieFac,A.NrFac,B.Id";
				LabelObs.Text="Se citesc datele din baza de date !";
				System.Collections.ArrayList rasp=md.ExecSql(comanda);
				LabelObs.Text="Se afiseaza jurnalul de vanzari : ";
				// Refresh repaints the status text before the list fills.
				this.Refresh();
				P2.Value=0;
				// The bar is updated every 100 rows; i+1 never exceeds rasp.Count.
				P2.Maximum=rasp.Count;
				P2.Show();
				// Painting is suspended until EndUpdate, which runs after Total has appended its
				// rows.
				Lista.BeginUpdate();
				// Running totals indexed by the same column positions as Linie; Total reads them.
				decimal[] linie_total=new decimal[Lista.Columns.Count];
				for(int i=0;i<rasp.Count;i++)
				{
					if(i%100==0)
					{
						P2.Value=i+1;
					}
					// Each row is one string per Lista column. Cells never set stay null and show
					// empty.
					string[] Linie=new string[Lista.Columns.Count];
					c++;
					Linie[0]=c.ToString()+"."; 	
					// Query columns are mapped into fixed Lista positions; the column list in
					// InitializeComponent gives the header for each index.
					Linie[1]=((ArrayList)rasp[i])[21].ToString();
					Linie[30]=((ArrayList)rasp[i])[31].ToString();
					Linie[35]=((ArrayList)rasp[i])[32].ToString();
					Linie[36]=((ArrayList)rasp[i])[33].ToString();
					Linie[2]=((ArrayList)rasp[i])[22].ToString();
					//am pus try urile la convert pt ca unele erau null si imi dadea eroare
					decimal cant=0;
					// cant_final is reused below for the price and the row values once the
					// quantity is set.
					decimal cant_final=0;
					try
					{
						cant_final=cant=System.Math.Round(System.Convert.ToDecimal(((ArrayList)rasp[i])[23].ToString()),DF.nr_zec_cant);
					}
					catch{}
					// ajunge decides whether the row is shown and added to totals; a supplier
					// filter starts it false.
					bool ajunge=true;
					//daca efectuez filtrarea dupa furnizor afisez doar liniile care provin de la el
					if(ComboFur.Text.Length>0) ajunge=false;
					decimal valoare=0;
					if(PrIC.CheckState==CheckState.Checked)
					{
						// A product Id that fails to parse stays -2, and ii>0 below skips the
						// stock lookup for it and for -1, so such rows get no entry value.
						string Id=((ArrayList)rasp[i])[29].ToString();
						int ii=-2;
						try
						{
							ii=Convert.ToInt32(Id);
						}
						catch{}
						// This local IdG is the gestiune of the row and hides the IdG field, which
						// is reached as this.IdG below.
						string IdG=((ArrayList)rasp[i])[30].ToString();
						ArrayList st=new ArrayList();
						if(ii>0)
						{
							for(int bb=0;bb<this.IdG.Count;bb++)
							{
								if(this.IdG[bb].ToString()==IdG)
								{
									// oSt caches stock per product Id and gestiune index, sized
									// for Ids up to GlobalMaxIdProd. StocCalculatTotal runs only
									// the first time each pair is seen.
									if(oSt[ii,bb]==null)
									{
										oSt[ii,bb]=gst.StocCalculatTotal(Id,IdG,DP2.Value,false,true,DP1.Value,((ArrayList)Stc[bb]),DF.STOCtip);
									}
									// The row works on a new list built from the cached one and
									// drops it at the end of the row.
									st=new ArrayList(oSt[ii,bb]);
								}
							}
						}
						// Rebuilds the document label in the form the stock entries use:
						// "Factura", "Aviz nr." for status 6 or "BF" for status 7, then series and
						// number.
						string doc="Factura";
						if(((ArrayList)rasp[i])[5].ToString()=="6") doc="Aviz nr.";
						else if(((ArrayList)rasp[i])[5].ToString()=="7") doc="BF";
						doc+=" "+((ArrayList)rasp[i])[0].ToString()+" "+((ArrayList)rasp[i])[1].ToString();
						for(int k=0;k<st.Count;k++)
						{
							// An entry matches this line when its Tip is 1, its document label is
							// equal and its quantity equals the rounded line quantity. Only
							// entries with a non-zero entry value fill the cells.
							if(((ObStoc)st[k]).Tip==1) 
							{
								if(doc==((ObStoc)st[k]).Document && ((ObStoc)st[k]).Cantitate==cant)
								{
									if(((ObStoc)st[k]).VFT_int!=0 || ((ObStoc)st[k]).VCT_int!=0)
									{
										try
										{
											// Column 37 collects the distinct supplier names from
											// DocInt element 1, separated by " / ".
											for(int j=0;j<((ObStoc)st[k]).DocInt.Count;j++)
											{
												//reconstitui datele necesare
												try
												{
													if(j==0) Linie[37]=((ArrayList)((ObStoc)st[k]).DocInt[j])[1].ToString();
													else
													{
														if(Linie[37].ToString().IndexOf(((ArrayList)((ObStoc)st[k]).DocInt[j])[1].ToString())<0) Linie[37]=Linie[37]+" / "+((ArrayList)((ObStoc)st[k]).DocInt[j])[1].ToString();
													}
													// The supplier filter keeps the row when any of
													// those names equals the chosen supplier, ignoring
													// case.
													if(ComboFur.Text.Length>0) if(ComboFur.Text.ToUpper()==((ArrayList)((ObStoc)st[k]).DocInt[j])[1].ToString().ToUpper()) ajunge=true;
												}
												catch{}
											}
										}
										catch {}
										decimal val=0;
										// When several entries match, the last one decides columns
										// 17, 18 and 32–34.
										val=System.Math.Round(((ObStoc)st[k]).VFT_int,2);
										Linie[17]=val.ToString("0.00");
										val=System.Math.Round(((ObStoc)st[k]).VCT_int,2);
										Linie[18]=val.ToString("0.00");
										Linie[32]=((ObStoc)st[k]).Valuta;
										Linie[33]=((ObStoc)st[k]).Curs.ToString();
										decimal valv=0;
										try
										{
											// Entry value in the purchase currency is VCT_int
											// divided by Curs, rounded half away from zero. A zero
											// rate throws, and the value stays 0.00.
											valv=System.Math.Round(((ObStoc)st[k]).VCT_int/((ObStoc)st[k]).Curs,2,MidpointRounding.AwayFromZero);
										}
										catch{}
										Linie[34]=valv.ToString("0.00");
									}
								}
							}
						}
						st=null;
					}
					// Columns 17, 18 and 34 are filled together; on a row without a stock match
					// Linie[17] is null, the exception is caught, and the row adds nothing to
					// these three totals.
					try
					{
						if(Linie[17].Length>0)	if(ajunge)	linie_total[17]+=Convert.ToDecimal(Linie[17]);
						if(Linie[18].Length>0)	if(ajunge)	linie_total[18]+=Convert.ToDecimal(Linie[18]);
						if(Linie[34].Length>0)	if(ajunge)	linie_total[34]+=Convert.ToDecimal(Linie[34]);
					}
					catch{}
					// Quantity is shown with DF.nr_zec_cant decimals via Criptare.transf.
					Linie[3]=new Criptare().transf(cant,DF.nr_zec_cant);
					if(ajunge)	linie_total[3]+=cant;
					cant_final=0;
					valoare=0;
					try
					{
						// Unit price rounded to DF.nr_zec decimals.
						valoare=cant_final=System.Math.Round(System.Convert.ToDecimal(((ArrayList)rasp[i])[24].ToString()),DF.nr_zec);
					}
					catch{}
					Linie[4]=new Criptare().transf(cant_final,DF.nr_zec);
					try
					{
						// ValTotal is the value without TVA, and valoare keeps it for the TVA step
						// below.
						valoare=cant_final=System.Math.Round(System.Convert.ToDecimal(((ArrayList)rasp[i])[25].ToString()),DF.nr_zec);
					}
					catch{}
					Linie[5]=cant_final.ToString("0.00");
					if(ajunge)	linie_total[5]+=cant_final;
					cant_final=0;
					try
					{
						// Value with TVA is ValTVA plus ValTotal, and TVA is that sum minus
						// ValTotal. For ValTotal 30 and ValTVA 5.70: 35.70 and 5.70.
						cant_final=System.Convert.ToDecimal(((ArrayList)rasp[i])[26].ToString())+System.Convert.ToDecimal(((ArrayList)rasp[i])[25].ToString());
						valoare=cant_final-valoare;
					}
					catch{}
					Linie[6]=cant_final.ToString("0.00");
					if(ajunge)	linie_total[6]+=cant_final;
					Linie[23]=valoare.ToString("0.00");
					if(ajunge)	linie_total[23]+=valoare;
					try
					{
						// Outside excise mode the discount ValD is taken off the value with TVA to
						// give the amount due. With ValD 2: 35.70 - 2 = 33.70.
						if(DF.Accize!="1") cant_final-=System.Convert.ToDecimal(((ArrayList)rasp[i])[27].ToString());
					}
					catch{}
					Linie[7]=((ArrayList)rasp[i])[27].ToString();
					// Discount and excise values of "0" are not added to the column 7 total, so
					// Total can tell from a zero total that no discount or excise exists.
					if(((ArrayList)rasp[i])[27].ToString()!="0")
					{
						try
						{	
							if(ajunge)	linie_total[7]+=Convert.ToDecimal(Linie[7]);
						}
						catch{}
					}
					Linie[8]=((ArrayList)rasp[i])[28].ToString();
					Linie[9]=cant_final.ToString("0.00");
					if(ajunge)	linie_total[9]+=cant_final;
					Linie[12]=((ArrayList)rasp[i])[0].ToString()+" "+((ArrayList)rasp[i])[1].ToString();
					Linie[13]=((ArrayList)rasp[i])[9].ToString();
					Linie[22]=((ArrayList)rasp[i])[12].ToString();
					// Date and time cell, formatted dd - MM - yyyy  HH:mm:ss with zero padding.
					Linie[14]=((ArrayList)rasp[i])[4].ToString().PadLeft(2,'0')+" - "+((ArrayList)rasp[i])[3].ToString().PadLeft(2,'0')+" - "+((ArrayList)rasp[i])[2].ToString()+"  "+((ArrayList)rasp[i])[13].ToString().PadLeft(2,'0')+":"+((ArrayList)rasp[i])[14].ToString().PadLeft(2,'0')+":"+((ArrayList)rasp[i])[15].ToString().PadLeft(2,'0');
					Linie[15]=((ArrayList)rasp[i])[6].ToString();
					// The payment cell falls back to the invoice BF field when Plata is "BF" or
					// empty.
					if(Linie[15]=="BF" || Linie[15]=="") Linie[15]=((ArrayList)rasp[i])[8].ToString();
					Linie[16]=((ArrayList)rasp[i])[11].ToString();
					Linie[27]=((ArrayList)rasp[i])[16].ToString();
					Linie[28]=((ArrayList)rasp[i])[17].ToString();
					Linie[31]=((ArrayList)rasp[i])[18].ToString();
					Linie[24]=((ArrayList)rasp[i])[34].ToString();
					Linie[25]=((ArrayList)rasp[i])[35].ToString();
					Linie[29]=((ArrayList)rasp[i])[36].ToString();
					// Weight (Kg times quantity) is shown only when non-zero, and the hidden
					// weight column is widened to 90 the first time a value appears.
					if(((ArrayList)rasp[i])[37].ToString().Length>0)
					{
						try
						{
							if(System.Convert.ToDecimal(((ArrayList)rasp[i])[37].ToString())!=0)
								Linie[38]=((ArrayList)rasp[i])[37].ToString();
							if(Lista.Columns[38].Width==0)Lista.Columns[38].Width=90;
						}
						catch{}
					}
					//pentru valori de intrare
					if(PrC.CheckState==CheckState.Checked)
					{
						// Margin without TVA = column 5 - column 17, and margin with TVA = column
						// 6 - column 18. Convert.ToDecimal turns a null cell into 0, so a row with
						// no entry value shows its whole sale value as margin.
						decimal vv=0;
						try
						{
							vv=System.Convert.ToDecimal(Linie[5])-System.Convert.ToDecimal(Linie[17]);
							Linie[19]=vv.ToString("0.00");
							if(ajunge)	linie_total[19]+=vv;
						}
						catch{}
						vv=0;
						try
						{
							vv=System.Convert.ToDecimal(Linie[6])-System.Convert.ToDecimal(Linie[18]);
							Linie[20]=vv.ToString("0.00");
							if(ajunge)	linie_total[20]+=vv;
						}
						catch{}
						try
						{
							decimal v1=0;
							decimal v2=0;
							try
							{
								v1=System.Convert.ToDecimal(Linie[19]);
								v2=System.Convert.ToDecimal(Linie[17]);
							}
							catch{}
							// The percentage is margin over entry value; when either is zero no
							// percentage is shown. With 30.00 sold and 24.00 entry: 6.00 / 24.00 *
							// 100 = 25.00%.
							if(v1!=0 && v2!=0)
							{
								decimal n=0;
								try
								{
									n=System.Math.Round(v1/v2*System.Convert.ToDecimal("100"),2);
									Linie[21]=n.ToString("0.00")+"%";
								}
								catch{}							
							}
						}
						catch{}
						try
						{
							decimal v1=0;
							decimal v2=0;
							try
							{
								v1=System.Convert.ToDecimal(Linie[20]);
								v2=System.Convert.ToDecimal(Linie[18]);
							}
							catch{}
							if(v1!=0 && v2!=0)
							{
								decimal n=0;
								try
								{
									n=System.Math.Round(v1/v2*System.Convert.ToDecimal("100"),2);
									Linie[26]=n.ToString("0.00")+"%";
								}
								catch{}							
							}
						}
						catch{}
					}
					// Only kept rows are added; skipped rows still moved the progress bar and the
					// row number.
					if(ajunge)
					{
						ListViewItem item=new ListViewItem(Linie);
						item=new ListViewItem(Linie);
						// Stripes are based on the number of rows already in Lista, so
						// filtered-out rows don't break the alternation.
						if(Lista.Items.Count%2==1) item.BackColor=ListaC;
						// The text colour follows the status and matches the colour of that status
						// checkbox in groupBox1.
						if(((ArrayList)rasp[i])[5].ToString()=="0") item.ForeColor=System.Drawing.Color.Red;
						else if(((ArrayList)rasp[i])[5].ToString()=="1") item.ForeColor=System.Drawing.Color.Black;
						else if(((ArrayList)rasp[i])[5].ToString()=="2") item.ForeColor=System.Drawing.Color.Green;
						else if(((ArrayList)rasp[i])[5].ToString()=="3") item.ForeColor=System.Drawing.Color.Blue;
						else if(((ArrayList)rasp[i])[5].ToString()=="4") item.ForeColor=System.Drawing.Color.Gray;
						else if(((ArrayList)rasp[i])[5].ToString()=="5") item.ForeColor=System.Drawing.Color.DeepSkyBlue;
						else if(((ArrayList)rasp[i])[5].ToString()=="6") item.ForeColor=System.Drawing.Color.Maroon;
						else if(((ArrayList)rasp[i])[5].ToString()=="7") item.ForeColor=System.Drawing.Color.DarkViolet;
						Lista.Items.Add(item);
					}
				}
				P2.Hide();
				LabelNr.Text="";
				LabelObs.Text="Se afiseaza in lista jurnalul de vanzari ! Total";
				// Total runs inside BeginUpdate, so its rows appear together with the data.
				Total(linie_total);
				Lista.EndUpdate();
				// Each completed report is recorded through Jurnal.Adauga under the current user's
				// name.
				Jurnal.Adauga(DF.IdFirma,Us.nume,"Vizualizare Vanzari-Produse",Us.nume+" a vizualizat Vanzari-Produse.",Conect);
				button5.Enabled=true;
				groupBox4.Enabled=true;
				groupBox3.Enabled=true;
				groupBox2.Enabled=true;
				groupBox1.Enabled=true;
				GB5.Hide();
			}
		}
		/// <summary>
		/// Appends the summary rows: a blank row and a totals row filled from linie_total, plus a
		/// blue net-values row when column 7 has a total. Nothing is added to an empty list.
		/// </summary>
		private void Total(decimal[] linie_total)
		{
			if(Lista.Items.Count==0) return;
			string[] Linie=new string[Lista.Columns.Count];
			ListViewItem item=new ListViewItem(Linie);
			// The blank row separates data from totals; code that reads Lista.Items.Count-2 relies
			// on these two trailing rows.
			Lista.Items.Add(item);
			item=new ListViewItem(Linie);
			Lista.Items.Add(item);
			try
			{
				Lista.Items[Lista.Items.Count-1].SubItems[3].Text=new Criptare().transf(linie_total[3],DF.nr_zec_cant);
			}
			catch{}
			try
			{
				// The column 7 total is written only when non-zero. The empty cell then means no
				// net-values row is added below.
				if(linie_total[7]!=0) Lista.Items[Lista.Items.Count-1].SubItems[7].Text=linie_total[7].ToString("0.00");
			}
			catch{}
			try
			{
				Lista.Items[Lista.Items.Count-1].SubItems[5].Text=linie_total[5].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[6].Text=linie_total[6].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[9].Text=linie_total[9].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[11].Text=linie_total[11].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[17].Text=linie_total[17].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[18].Text=linie_total[18].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[19].Text=linie_total[19].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[20].Text=linie_total[20].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[23].Text=linie_total[23].ToString("0.00");
				Lista.Items[Lista.Items.Count-1].SubItems[34].Text=linie_total[34].ToString("0.00");
			}
			catch{}
			try
			{
				decimal v1=0;
				decimal v2=0;
				try
				{
					// The total margin percentages come from the totals row text, with the same
					// formula as each data row.
					if(Lista.Items[Lista.Items.Count-1].SubItems[19].Text.Length>0) decimal.TryParse(Lista.Items[Lista.Items.Count-1].SubItems[19].Text,out v1);
					if(Lista.Items[Lista.Items.Count-1].SubItems[17].Text.Length>0) decimal.TryParse(Lista.Items[Lista.Items.Count-1].SubItems[17].Text,out v2);
				}
				catch{}
				if(v1!=0 && v2!=0)
				{
					decimal n=0;
					try
					{
						n=System.Math.Round(v1/v2*System.Convert.ToDecimal("100"),2);
						Lista.Items[Lista.Items.Count-1].SubItems[21].Text=n.ToString("0.00")+"%";
					}
					catch{}							
				}
			}
			catch{}
			try
			{
				decimal v1=0;
				decimal v2=0;
				try
				{
					if(Lista.Items[Lista.Items.Count-1].SubItems[20].Text.Length>0) decimal.TryParse(Lista.Items[Lista.Items.Count-1].SubItems[20].Text,out v1);
					if(Lista.Items[Lista.Items.Count-1].SubItems[18].Text.Length>0) decimal.TryParse(Lista.Items[Lista.Items.Count-1].SubItems[18].Text,out v2);
				}
				catch{}
				if(v1!=0 && v2!=0)
				{
					decimal n=0;
					try
					{
						n=System.Math.Round(v1/v2*System.Convert.ToDecimal("100"),2);
						Lista.Items[Lista.Items.Count-1].SubItems[26].Text=n.ToString("0.00")+"%";
					}
					catch{}							
				}
			}
			catch{}
			decimal totalm=0;
			decimal totalim=0;
			decimal totaladaosm=0;
			// Recomputes the totals with discounts or excise taken out of the TVA base. Only rows
			// above the blank and totals rows are read.
			if(Lista.Items[Lista.Items.Count-1].SubItems[7].Text.Length>0)
			{
				for(int i=0;i<Lista.Items.Count-2;i++)
				{
					decimal cv=0;
					decimal cf=0;
					decimal cc=0;
					decimal ccc=0;
					if(Lista.Items[i].SubItems[7].Text.Length>0)
					{
						try
						{
							decimal.TryParse(Lista.Items[i].SubItems[7].Text,out cv);
						}
						catch{}
					}
					if(Lista.Items[i].SubItems[5].Text.Length>0)
					{
						try
						{
							decimal.TryParse(Lista.Items[i].SubItems[5].Text,out cf);
						}
						catch{}
					}
					if(Lista.Items[i].SubItems[23].Text.Length>0)
					{
						try
						{
							decimal.TryParse(Lista.Items[i].SubItems[23].Text,out cc);
						}
						catch{}
					}
					if(Lista.Items[i].SubItems[6].Text.Length>0)
					{
						try
						{
							decimal.TryParse(Lista.Items[i].SubItems[6].Text,out ccc);
						}
						catch{}
					}
					// Rows with no column 7 value, or any row in excise mode, add their value, TVA
					// and value with TVA unchanged.
					if(cv==0 || DF.Accize=="1")
					{
						totalm+=cf;
						totaladaosm+=cc;
						totalim+=ccc;
					}
					else
					{
						decimal proc=0;
						// proc is the row's effective TVA rate, TVA over value, rounded to a whole
						// percent.
						if(cf!=0) proc=System.Math.Round(cc/cf*System.Convert.ToDecimal("100"),0);
						// tAF is the part of the discount without TVA. For value 100, TVA 19,
						// discount 11.90: proc 19, tAF 11.90*100/119 = 10.00.
						decimal tAF=System.Math.Round((cv*System.Convert.ToDecimal("100"))/(System.Convert.ToDecimal("100")+proc),2,MidpointRounding.AwayFromZero);
						// Continuing the example: net value 100 - 10 = 90, TVA 19 - 11.90 + 10 =
						// 17.10, and value with TVA 119 - 11.90 = 107.10, which is 90 + 17.10.
						totalm=totalm+cf-tAF;
						totaladaosm=totaladaosm+cc-cv+tAF;
						totalim=totalim+ccc-cv;
					}
				}
				// The net-values row fills only columns 5, 23 and 6 and leaves its quantity cell
				// empty; the sort and subtotal handlers remove the last row when that cell is
				// empty.
				Linie=new string[Lista.Columns.Count];
				Linie[5]=totalm.ToString();
				Linie[23]=totaladaosm.ToString();
				Linie[6]=totalim.ToString();
				item=new ListViewItem(Linie);
				item.ForeColor=System.Drawing.Color.Blue;
				Lista.Items.Add(item);
			}
		}

		private void PVC_Click(object sender, System.EventArgs e)
		{
			
		}

		private void FTC_Click(object sender, System.EventArgs e)
		{
			
		}

		private void CTC_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// A right click on the list opens the export and print menu at the pointer.
		/// </summary>
		private void Lista_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Right)
			{
				this.Meniu.Show(Lista,new Point(e.X,e.Y)); 
			}
		}

		/// <summary>
		/// Excel export; the access flag from Us.AccesFer("00") is handed to ExportFP before
		/// exporting.
		/// </summary>
		private void apartament_Click0(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			exp.NuAcces=Us.AccesFer("00");
			string mesaj=exp.ExportExcel(Lista);
			if(mesaj!="") new MessageBoxF(2,mesaj,"Mesaj !!!").ShowDialog();
		}
		/// <summary>
		/// Writes the usual comma-separated export, then a second semicolon-separated file with
		/// eight fields per data row. Only the message from the first export is shown.
		/// </summary>
		private void apartament_Click1(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			exp.NuAcces=Us.AccesFer("00");
			//exportul normal
			string mesaj=exp.ExportFile(Lista,",");
			//export pentru programul de contabilitate
			ArrayList fis=new ArrayList();
			// The last two rows are skipped; they are the blank row and the totals row when no
			// net-values row was added.
			for(int i=0;i<Lista.Items.Count-2;i++)
			{
				ArrayList linie=new ArrayList();
				linie.Add(Lista.Items[i].SubItems[0].Text.ToString());//numar intrare
				linie.Add(Lista.Items[i].SubItems[2].Text.ToString());//denumire
				linie.Add(Lista.Items[i].SubItems[1].Text.ToString());//cod bare=cod de articol
				linie.Add(Lista.Items[i].SubItems[3].Text.ToString());//cantitate
				linie.Add(Lista.Items[i].SubItems[4].Text.ToString());//valoare
				decimal pret=0;
				try
				{
				// The unit price is the value with TVA divided by quantity, for example 35.70 / 3
				// = 11.90. A zero or unparsable quantity leaves it at 0.
				pret=Convert.ToDecimal(Lista.Items[i].SubItems[6].Text.ToString())/Convert.ToDecimal(Lista.Items[i].SubItems[3].Text.ToString());
				}
				catch{}
				linie.Add(pret.ToString());//pret
				linie.Add(Lista.Items[i].SubItems[4].Text.ToString());//valoare fara tva
				linie.Add(pret.ToString());//pret fara tva
				fis.Add(linie);
			}
			exp.ExportFile(fis,";");
			new MessageBoxF(2,mesaj,"Mesaj !!!").ShowDialog();
		}

		private void apartament_Click2(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			exp.NuAcces=Us.AccesFer("00");
			string mesaj=exp.ExportFile(Lista,"|");
			new MessageBoxF(2,mesaj,"Mesaj !!!").ShowDialog();
		}
		private void apartament_Click3(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			exp.NuAcces=Us.AccesFer("00");
			// An empty separator is the plain text variant of ExportFile.
			string mesaj=exp.ExportFile(Lista,"");			
			new MessageBoxF(2,mesaj,"Mesaj !!!").ShowDialog();
		}
		/// <summary>
		/// Print handler (menu item 5). When the access flag is set, it shows the refusal message
		/// and prints nothing.
		/// </summary>
		private void apartament_Click4(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			if(Us.AccesFer("00")) new MessageBoxF(3,"Nu aveti acces la exportul datelor !!!","ATENTIE !!!","Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
			else
			{
				string mesaj=exp.PrintFile(Lista,"Jurnal Vanzari : "+DP1.Value.ToString("dd.MM.yyyy")+" - "+DP2.Value.ToString("dd.MM.yyyy")+" - "+DF.NumeFirma+" - "+DF.Sediul);
			}
		}
		/// <summary>
		/// PDF export (menu item 4); it checks the same access flag first.
		/// </summary>
		private void apartament_Click5(object sender, System.EventArgs e)
		{
			
			if(Us.AccesFer("00"))
			{
				new MessageBoxF(3,"Nu aveti acces la exportul datelor !!!","ATENTIE !!!","Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
				return;
			}
			// The Moneda column is collapsed for the PDF and its width restored afterwards, so the
			// on-screen layout is unchanged.
			int Ww=Lista.Columns[16].Width;
			Lista.Columns[16].Width=0;
			ExportFP exp=new ExportFP();						 
			//export in PDF
			string mesaj=exp.ExportPDF(Lista,"Jurnal Vanzari : "+DP1.Value.ToString("dd.MM.yyyy")+" - "+DP2.Value.ToString("dd.MM.yyyy")+" - "+DF.NumeFirma+" - "+DF.Sediul,DF);
			Lista.Columns[16].Width=Ww;
			new MessageBoxF(2,mesaj,"Mesaj !!!").ShowDialog();
		}



		private void button10_Click(object sender, System.EventArgs e)
		{
		}
		private void button17_Click(object sender, System.EventArgs e)
		{
			
		}
		private void button1_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Autocomplete while typing, using DF.AutoCom.
		/// </summary>
		private void ComboProd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo comp=new AutoCompleteCombo(DF.AutoCom);
			comp.AutoComplete(ComboProd,e);
		}

		private void ComboCump_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo comp=new AutoCompleteCombo(DF.AutoCom);
			comp.AutoComplete(ComboCump,e);
		}

		/// <summary>
		/// Enter looks for a product whose CodProd equals the typed text and selects the item at
		/// that index, so a code picks the product by name. Any other key refreshes the suggestion
		/// list.
		/// </summary>
		private void ComboProd_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==(int)Keys.Enter)//enter=13
			{
				string cod="";
				if(ComboProd.Text.Length>0)cod=ComboProd.Text;
				if(cod.Length>0)	
					if(ComboProd.Text.Length>0)
					{
						for(int i=0;i<ComboProd.Items.Count;i++)
						{
							if(CodProd[i].ToString()==cod) ComboProd.SelectedIndex=i;
						}
					}
			}
			else
			{
				ss.ListaSS(ComboProd,ListaSugestii,"Produs",DF.SugCom,DF);
				ss.Show(e.KeyValue);
			}
		}

		/// <summary>
		/// Shows or hides the entry-value columns (17, 18, 32–34, 37). Unchecking also unchecks
		/// PrC, because the margins need the entry values.
		/// </summary>
		private void PrIC_CheckedChanged(object sender, System.EventArgs e)
		{
			if(PrIC.CheckState==CheckState.Checked) 
			{
				Lista.Columns[17].Width=120;
				Lista.Columns[18].Width=120;
				Lista.Columns[34].Width=90;
				Lista.Columns[33].Width=60;
				Lista.Columns[32].Width=60;
				Lista.Columns[37].Width=150;
			}
			else 
			{
				Lista.Columns[17].Width=0;
				Lista.Columns[18].Width=0;
				Lista.Columns[34].Width=0;
				Lista.Columns[33].Width=0;
				Lista.Columns[32].Width=0;
				Lista.Columns[37].Width=0;
				PrC.CheckState=CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Shows or hides the margin and margin-percentage columns, plus the supplier column 37.
		/// </summary>
		private void PrC_CheckedChanged(object sender, System.EventArgs e)
		{
			if(PrC.CheckState==CheckState.Checked) 
			{
				Lista.Columns[19].Width=90;
				Lista.Columns[20].Width=90;
				Lista.Columns[21].Width=90;
				Lista.Columns[26].Width=90;
				Lista.Columns[37].Width=150;
			}
			else 
			{
				Lista.Columns[19].Width=0;
				Lista.Columns[20].Width=0;
				Lista.Columns[21].Width=0;
				Lista.Columns[26].Width=0;
				Lista.Columns[37].Width=0;
			}
		}

		/// <summary>
		/// Enter treats the typed text as a client code (CodC), looks up the client name and
		/// selects the matching item. If several clients share the code, the last name returned
		/// wins.
		/// </summary>
		private void ComboCump_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==(int)Keys.Enter)//enter=13
			{
				if(ComboCump.Text.Length>0)
				{
					MidBase md=new MidBase(Conect);
					string comanda="select Nume from clienti where CodC='"+ComboCump.Text.Replace("'","''")+"' and IdFirma="+DF.IdFirma;
					System.Collections.ArrayList rasp=md.ExecSql(comanda);
					string nume="";
					for(int k=0;k<rasp.Count;k++)
					{
						nume=((ArrayList)rasp[k])[0].ToString();
					}
					if(nume!="")
					{
						for(int i=0;i<ComboCump.Items.Count;i++) if(ComboCump.Items[i].ToString()==nume) ComboCump.SelectedIndex=i;
					}
				}
			}
		}

		/// <summary>
		/// Closes the form by disposing it.
		/// </summary>
		private void button26_Click(object sender, System.EventArgs e)
		{
			Dispose();
		}

		/// <summary>
		/// Opens the user manual page for this report.
		/// </summary>
		private void button25_Click(object sender, System.EventArgs e)
		{
			ManualUtilizare mu=new ManualUtilizare();
			mu.Show("https://manual.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/rapoarte-2/raport-vanzari-produse/");
		}

		/// <summary>
		/// Wired to the report button (button5) in InitializeComponent; runs Afiseaza.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			Afiseaza();
		}

		/// <summary>
		/// Opens the client picker with ClientiDate and ComboCump, so a choice there can set this
		/// form's client combo.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
			SelectClient sL=new SelectClient();
			sL.ListaC=ListaC;
			sL.Clienti=ClientiDate;
			sL.CB=ComboCump;
			sL.JV=this;
			sL.DF=DF;			
			sL.Show();
		}

		/// <summary>
		/// Opens the product picker with the parallel product lists from UpdateCombo, the ComboProd
		/// to fill, and this form.
		/// </summary>
		private void button2_Click_1(object sender, System.EventArgs e)
		{
			SelectProd sL=new SelectProd();
			sL.CB=ComboProd;
			sL.MP=MonProd;
			sL.VP=ValProd;
			sL.UP=UMProd;
			sL.TipP=TipProd;
			sL.O1P=Obs1Prod;
			sL.IdProd=IdProd;
			sL.O2P=Obs2Prod;
			sL.CodP=CodProd;
			sL.PCuTVA=ValTT;
			sL.IdCatProd=IdCatProd;
			sL.Conect=Conect;
			sL.JV=this;
			sL.uu=Us;
			sL.ListaC=ListaC;
			sL.DF=DF;
			sL.Show();
		}

		/// <summary>
		/// Each of these KeyUp handlers rebinds the shared suggestion helper to its own combo and
		/// passes it the key pressed.
		/// </summary>
		private void ComboVal_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboVal,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);			
		}

		private void ComboObs1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboObs1,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);			
		}

		private void ComboObs2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboObs2,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);			
		}

		private void ComboCump_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboCump,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);			
		}

		private void Lista_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Clicking a header opens the column menu at the cursor instead of sorting directly, and
		/// stores the column for the menu handlers.
		/// </summary>
		private void Lista_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			MeniuColNr=e.Column;
			try
			{
				MeniuCol.MenuItems[0].Text="Sorteza crescator raport dupa coloana selectata ("+Lista.Columns[e.Column].Text+")";
				MeniuCol.MenuItems[1].Text="Sorteza descrescator raport dupa coloana selectata ("+Lista.Columns[e.Column].Text+")";
			}
			catch{}
			// The menu position is converted to form coordinates because the menu is shown on the
			// form, not on Lista.
			MeniuCol.Show(this,this.PointToClient(Cursor.Position)); 
		}

		private void groupBox3_Enter(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Enter in the category combo runs the report at once. The suggestion helper still gets
		/// the key afterwards.
		/// </summary>
		private void ComboCat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==(int)Keys.Enter) Afiseaza();
			ss.ListaSS(ComboCat,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard designer disposal: the components container is disposed only on an explicit
			// Dispose, before the base Form cleans up.
			if( disposing )
			{
				if (components != null) 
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
			this.ComboProd = new MimeDor.DelayComboBox(GlobalClass.GlobalNrSecundeDelay);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JurnalV));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.DP1 = new System.Windows.Forms.DateTimePicker();
			this.DP2 = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.Lista = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader39 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader40 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader41 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader42 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader43 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader44 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader45 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader46 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.AVC = new System.Windows.Forms.CheckBox();
			this.PRT = new System.Windows.Forms.CheckBox();
			this.FPP = new System.Windows.Forms.CheckBox();
			this.PR = new System.Windows.Forms.CheckBox();
			this.FA = new System.Windows.Forms.CheckBox();
			this.FE = new System.Windows.Forms.CheckBox();
			this.FP = new System.Windows.Forms.CheckBox();
			this.BF = new System.Windows.Forms.CheckBox();
			this.ComboCump = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.SubCatC = new System.Windows.Forms.CheckBox();
			this.ComboFur = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.ComboCota = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ComboTip = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ComboD = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ComboG = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.ComboAg = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ComboCat = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ComboLiv = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.ComboObs2 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.button7 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.ComboObs1 = new System.Windows.Forms.ComboBox();
			this.button2 = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.ComboVal = new System.Windows.Forms.ComboBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.PrC = new System.Windows.Forms.CheckBox();
			this.PrIC = new System.Windows.Forms.CheckBox();
			this.button25 = new System.Windows.Forms.Button();
			this.button26 = new System.Windows.Forms.Button();
			this.ListaSugestii = new System.Windows.Forms.ListView();
			this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader38 = new System.Windows.Forms.ColumnHeader();
			this.pictureBox17 = new System.Windows.Forms.PictureBox();
			this.GB5 = new System.Windows.Forms.GroupBox();
			this.P2 = new System.Windows.Forms.ProgressBar();
			this.LabelNr = new System.Windows.Forms.Label();
			this.LabelObs = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.BFP = new System.Windows.Forms.CheckBox();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
			this.GB5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// ComboProd
			// 
			this.ComboProd.Location = new System.Drawing.Point(120, 15);
			this.ComboProd.MaxDropDownItems = 30;
			this.ComboProd.Name = "ComboProd";
			this.ComboProd.Size = new System.Drawing.Size(219, 21);
			this.ComboProd.TabIndex = 16;
			this.ComboProd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboProd_KeyPress);
			this.ComboProd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboProd_KeyUp);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox2.Controls.Add(this.DP1);
			this.groupBox2.Controls.Add(this.DP2);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Location = new System.Drawing.Point(5, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(235, 82);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Perioada Jurnal";
			// 
			// DP1
			// 
			this.DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP1.Location = new System.Drawing.Point(54, 19);
			this.DP1.Name = "DP1";
			this.DP1.Size = new System.Drawing.Size(175, 20);
			this.DP1.TabIndex = 2;
			this.DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// DP2
			// 
			this.DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP2.Location = new System.Drawing.Point(54, 47);
			this.DP2.Name = "DP2";
			this.DP2.Size = new System.Drawing.Size(175, 20);
			this.DP2.TabIndex = 3;
			this.DP2.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label18.Location = new System.Drawing.Point(7, 19);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(42, 20);
			this.label18.TabIndex = 212;
			this.label18.Text = "De la";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label19.Location = new System.Drawing.Point(7, 47);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(50, 20);
			this.label19.TabIndex = 214;
			this.label19.Text = "pana la";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Lista
			// 
			this.Lista.AllowDrop = true;
			this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader12,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader13,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader14,
            this.columnHeader17,
            this.columnHeader19,
            this.columnHeader21,
            this.columnHeader22,
            this.columnHeader23,
            this.columnHeader18,
            this.columnHeader20,
            this.columnHeader24,
            this.columnHeader25,
            this.columnHeader26,
            this.columnHeader32,
            this.columnHeader33,
            this.columnHeader35,
            this.columnHeader34,
            this.columnHeader36,
            this.columnHeader39,
            this.columnHeader40,
            this.columnHeader41,
            this.columnHeader42,
            this.columnHeader43,
            this.columnHeader44,
            this.columnHeader45,
            this.columnHeader46});
			this.Lista.FullRowSelect = true;
			this.Lista.GridLines = true;
			this.Lista.HideSelection = false;
			this.Lista.Location = new System.Drawing.Point(4, 237);
			this.Lista.Name = "Lista";
			this.Lista.Size = new System.Drawing.Size(824, 277);
			this.Lista.TabIndex = 217;
			this.Lista.UseCompatibleStateImageBehavior = false;
			this.Lista.View = System.Windows.Forms.View.Details;
			this.Lista.Click += new System.EventHandler(this.Lista_Click);
			this.Lista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Lista_ColumnClick);
			this.Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lista_MouseDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Nr.";
			this.columnHeader1.Width = 47;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Cod EAN";
			this.columnHeader2.Width = 78;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Nume Produs";
			this.columnHeader3.Width = 298;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Cantitate";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 62;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Pret fara TVA";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 82;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Valoare fara TVA";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 102;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Valoare cu TVA";
			this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader7.Width = 102;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Discount";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader8.Width = 62;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "Tip Discount";
			this.columnHeader12.Width = 75;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "De plata";
			this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader9.Width = 70;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Achitat Cash";
			this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader10.Width = 0;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Achitat Card";
			this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader11.Width = 0;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "Nr. Document";
			this.columnHeader13.Width = 83;
			// 
			// columnHeader15
			// 
			this.columnHeader15.Text = "Nume Client";
			this.columnHeader15.Width = 157;
			// 
			// columnHeader16
			// 
			this.columnHeader16.Text = "Data";
			this.columnHeader16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader16.Width = 90;
			// 
			// columnHeader14
			// 
			this.columnHeader14.Text = "Modalitate Plata";
			this.columnHeader14.Width = 105;
			// 
			// columnHeader17
			// 
			this.columnHeader17.Text = "Moneda";
			this.columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// columnHeader19
			// 
			this.columnHeader19.Text = "Valoare Intrare fara TVA";
			this.columnHeader19.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader19.Width = 0;
			// 
			// columnHeader21
			// 
			this.columnHeader21.Text = "Valoare Intrare cu TVA";
			this.columnHeader21.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader21.Width = 0;
			// 
			// columnHeader22
			// 
			this.columnHeader22.Text = "Adaos fara TVA";
			this.columnHeader22.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader22.Width = 0;
			// 
			// columnHeader23
			// 
			this.columnHeader23.Text = "Adaos cu TVA";
			this.columnHeader23.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader23.Width = 0;
			// 
			// columnHeader18
			// 
			this.columnHeader18.Text = "Adaos  fara TVA %";
			this.columnHeader18.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader18.Width = 0;
			// 
			// columnHeader20
			// 
			this.columnHeader20.Text = "Cod Fiscal";
			this.columnHeader20.Width = 90;
			// 
			// columnHeader24
			// 
			this.columnHeader24.Text = "TVA";
			this.columnHeader24.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader24.Width = 90;
			// 
			// columnHeader25
			// 
			this.columnHeader25.Text = "Observatii 1";
			this.columnHeader25.Width = 90;
			// 
			// columnHeader26
			// 
			this.columnHeader26.Text = "Observatii 2";
			this.columnHeader26.Width = 90;
			// 
			// columnHeader32
			// 
			this.columnHeader32.Text = "Adaos  cu TVA %";
			this.columnHeader32.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader32.Width = 0;
			// 
			// columnHeader33
			// 
			this.columnHeader33.Text = "Delegat";
			this.columnHeader33.Width = 120;
			// 
			// columnHeader35
			// 
			this.columnHeader35.Text = "Persoana Livrare";
			this.columnHeader35.Width = 90;
			// 
			// columnHeader34
			// 
			this.columnHeader34.Text = "Categorie Produse";
			this.columnHeader34.Width = 90;
			// 
			// columnHeader36
			// 
			this.columnHeader36.Text = "Cod Produs";
			this.columnHeader36.Width = 72;
			// 
			// columnHeader39
			// 
			this.columnHeader39.Text = "Agent";
			this.columnHeader39.Width = 120;
			// 
			// columnHeader40
			// 
			this.columnHeader40.Text = "Valuta Achizitie";
			this.columnHeader40.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader40.Width = 0;
			// 
			// columnHeader41
			// 
			this.columnHeader41.Text = "Curs";
			this.columnHeader41.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader41.Width = 0;
			// 
			// columnHeader42
			// 
			this.columnHeader42.Text = "Valoare Achizitie Valuta";
			this.columnHeader42.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader42.Width = 0;
			// 
			// columnHeader43
			// 
			this.columnHeader43.Text = "Gestiune";
			this.columnHeader43.Width = 100;
			// 
			// columnHeader44
			// 
			this.columnHeader44.Text = "Cota TVA";
			this.columnHeader44.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader44.Width = 90;
			// 
			// columnHeader45
			// 
			this.columnHeader45.Text = "Furnizor";
			this.columnHeader45.Width = 0;
			// 
			// columnHeader46
			// 
			this.columnHeader46.Text = "Greutate (Kg)";
			this.columnHeader46.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader46.Width = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox1.Controls.Add(this.BFP);
			this.groupBox1.Controls.Add(this.AVC);
			this.groupBox1.Controls.Add(this.PRT);
			this.groupBox1.Controls.Add(this.FPP);
			this.groupBox1.Controls.Add(this.PR);
			this.groupBox1.Controls.Add(this.FA);
			this.groupBox1.Controls.Add(this.FE);
			this.groupBox1.Controls.Add(this.FP);
			this.groupBox1.Controls.Add(this.BF);
			this.groupBox1.Location = new System.Drawing.Point(438, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(388, 82);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Tip Factura";
			// 
			// AVC
			// 
			this.AVC.AutoSize = true;
			this.AVC.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AVC.ForeColor = System.Drawing.Color.Maroon;
			this.AVC.Location = new System.Drawing.Point(188, 52);
			this.AVC.Name = "AVC";
			this.AVC.Size = new System.Drawing.Size(174, 20);
			this.AVC.TabIndex = 14;
			this.AVC.Text = "Avize de insotire marfa";
			this.AVC.UseVisualStyleBackColor = true;
			// 
			// PRT
			// 
			this.PRT.AutoSize = true;
			this.PRT.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PRT.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.PRT.Location = new System.Drawing.Point(12, 52);
			this.PRT.Name = "PRT";
			this.PRT.Size = new System.Drawing.Size(173, 20);
			this.PRT.TabIndex = 11;
			this.PRT.Text = "Proforme Transformate";
			this.PRT.UseVisualStyleBackColor = true;
			// 
			// FPP
			// 
			this.FPP.AutoSize = true;
			this.FPP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FPP.ForeColor = System.Drawing.Color.Gray;
			this.FPP.Location = new System.Drawing.Point(253, 18);
			this.FPP.Name = "FPP";
			this.FPP.Size = new System.Drawing.Size(129, 20);
			this.FPP.TabIndex = 9;
			this.FPP.Text = "F. Partial Platite";
			this.FPP.UseVisualStyleBackColor = true;
			// 
			// PR
			// 
			this.PR.AutoSize = true;
			this.PR.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PR.ForeColor = System.Drawing.Color.Blue;
			this.PR.Location = new System.Drawing.Point(12, 35);
			this.PR.Name = "PR";
			this.PR.Size = new System.Drawing.Size(134, 20);
			this.PR.TabIndex = 10;
			this.PR.Text = "Facturi Proforme";
			this.PR.UseVisualStyleBackColor = true;
			// 
			// FA
			// 
			this.FA.AutoSize = true;
			this.FA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FA.ForeColor = System.Drawing.Color.Green;
			this.FA.Location = new System.Drawing.Point(253, 35);
			this.FA.Name = "FA";
			this.FA.Size = new System.Drawing.Size(124, 20);
			this.FA.TabIndex = 13;
			this.FA.Text = "Facturi Anulate";
			this.FA.UseVisualStyleBackColor = true;
			// 
			// FE
			// 
			this.FE.AutoSize = true;
			this.FE.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FE.ForeColor = System.Drawing.Color.Red;
			this.FE.Location = new System.Drawing.Point(12, 18);
			this.FE.Name = "FE";
			this.FE.Size = new System.Drawing.Size(113, 20);
			this.FE.TabIndex = 7;
			this.FE.Text = "Facturi Emise";
			this.FE.UseVisualStyleBackColor = true;
			// 
			// FP
			// 
			this.FP.AutoSize = true;
			this.FP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FP.ForeColor = System.Drawing.Color.Black;
			this.FP.Location = new System.Drawing.Point(131, 18);
			this.FP.Name = "FP";
			this.FP.Size = new System.Drawing.Size(116, 20);
			this.FP.TabIndex = 8;
			this.FP.Text = "Facturi Platite";
			this.FP.UseVisualStyleBackColor = true;
			// 
			// BF
			// 
			this.BF.AutoSize = true;
			this.BF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BF.ForeColor = System.Drawing.Color.DarkViolet;
			this.BF.Location = new System.Drawing.Point(206, 35);
			this.BF.Name = "BF";
			this.BF.Size = new System.Drawing.Size(44, 20);
			this.BF.TabIndex = 12;
			this.BF.Text = "BF";
			this.BF.UseVisualStyleBackColor = true;
			// 
			// ComboCump
			// 
			this.ComboCump.Location = new System.Drawing.Point(471, 16);
			this.ComboCump.MaxDropDownItems = 30;
			this.ComboCump.Name = "ComboCump";
			this.ComboCump.Size = new System.Drawing.Size(160, 21);
			this.ComboCump.TabIndex = 20;
			this.ComboCump.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboCump_KeyPress);
			this.ComboCump.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboCump_KeyDown);
			this.ComboCump.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboCump_KeyUp);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox3.Controls.Add(this.SubCatC);
			this.groupBox3.Controls.Add(this.ComboFur);
			this.groupBox3.Controls.Add(this.ComboProd);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.ComboCota);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.ComboTip);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.ComboD);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.ComboG);
			this.groupBox3.Controls.Add(this.label20);
			this.groupBox3.Controls.Add(this.ComboAg);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.ComboCat);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.ComboLiv);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.ComboObs2);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.button7);
			this.groupBox3.Controls.Add(this.button5);
			this.groupBox3.Controls.Add(this.ComboCump);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.ComboObs1);
			this.groupBox3.Controls.Add(this.button2);
			this.groupBox3.Location = new System.Drawing.Point(4, 91);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(822, 141);
			this.groupBox3.TabIndex = 15;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Selectie Client si Produs";
			this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
			// 
			// SubCatC
			// 
			this.SubCatC.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.SubCatC.AutoSize = true;
			this.SubCatC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.SubCatC.ForeColor = System.Drawing.Color.RoyalBlue;
			this.SubCatC.Location = new System.Drawing.Point(347, 109);
			this.SubCatC.Name = "SubCatC";
			this.SubCatC.Size = new System.Drawing.Size(83, 17);
			this.SubCatC.TabIndex = 402;
			this.SubCatC.Text = "subcategorii";
			this.SubCatC.UseVisualStyleBackColor = true;
			// 
			// ComboFur
			// 
			this.ComboFur.FormattingEnabled = true;
			this.ComboFur.Location = new System.Drawing.Point(120, 84);
			this.ComboFur.Name = "ComboFur";
			this.ComboFur.Size = new System.Drawing.Size(219, 21);
			this.ComboFur.TabIndex = 400;
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label6.Location = new System.Drawing.Point(55, 82);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(61, 24);
			this.label6.TabIndex = 401;
			this.label6.Text = "Furnizor :";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboCota
			// 
			this.ComboCota.Location = new System.Drawing.Point(696, 62);
			this.ComboCota.MaxDropDownItems = 30;
			this.ComboCota.Name = "ComboCota";
			this.ComboCota.Size = new System.Drawing.Size(123, 21);
			this.ComboCota.TabIndex = 398;
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label5.Location = new System.Drawing.Point(635, 60);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(62, 24);
			this.label5.TabIndex = 399;
			this.label5.Text = "Cota TVA :";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ComboTip
			// 
			this.ComboTip.Location = new System.Drawing.Point(696, 39);
			this.ComboTip.MaxDropDownItems = 30;
			this.ComboTip.Name = "ComboTip";
			this.ComboTip.Size = new System.Drawing.Size(123, 21);
			this.ComboTip.TabIndex = 396;
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label4.Location = new System.Drawing.Point(635, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 24);
			this.label4.TabIndex = 397;
			this.label4.Text = "Tip :";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ComboD
			// 
			this.ComboD.Location = new System.Drawing.Point(471, 85);
			this.ComboD.MaxDropDownItems = 30;
			this.ComboD.Name = "ComboD";
			this.ComboD.Size = new System.Drawing.Size(160, 21);
			this.ComboD.TabIndex = 23;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label3.Location = new System.Drawing.Point(356, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(105, 20);
			this.label3.TabIndex = 395;
			this.label3.Text = "Delegat :";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ComboG
			// 
			this.ComboG.Location = new System.Drawing.Point(696, 16);
			this.ComboG.MaxDropDownItems = 30;
			this.ComboG.Name = "ComboG";
			this.ComboG.Size = new System.Drawing.Size(123, 21);
			this.ComboG.TabIndex = 24;
			// 
			// label20
			// 
			this.label20.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label20.Location = new System.Drawing.Point(635, 13);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(62, 24);
			this.label20.TabIndex = 394;
			this.label20.Text = "Gestiunea :";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ComboAg
			// 
			this.ComboAg.Location = new System.Drawing.Point(471, 62);
			this.ComboAg.MaxDropDownItems = 30;
			this.ComboAg.Name = "ComboAg";
			this.ComboAg.Size = new System.Drawing.Size(160, 21);
			this.ComboAg.TabIndex = 22;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label2.Location = new System.Drawing.Point(363, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 20);
			this.label2.TabIndex = 391;
			this.label2.Text = "Agent :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ComboCat
			// 
			this.ComboCat.FormattingEnabled = true;
			this.ComboCat.Location = new System.Drawing.Point(120, 106);
			this.ComboCat.Name = "ComboCat";
			this.ComboCat.Size = new System.Drawing.Size(219, 21);
			this.ComboCat.TabIndex = 19;
			this.ComboCat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboCat_KeyUp);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label1.Location = new System.Drawing.Point(10, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 24);
			this.label1.TabIndex = 389;
			this.label1.Text = "Categorie Produse :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboLiv
			// 
			this.ComboLiv.Location = new System.Drawing.Point(471, 39);
			this.ComboLiv.MaxDropDownItems = 30;
			this.ComboLiv.Name = "ComboLiv";
			this.ComboLiv.Size = new System.Drawing.Size(160, 21);
			this.ComboLiv.TabIndex = 21;
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label13.Location = new System.Drawing.Point(363, 39);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(98, 20);
			this.label13.TabIndex = 387;
			this.label13.Text = "Persoana livrare :";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ComboObs2
			// 
			this.ComboObs2.FormattingEnabled = true;
			this.ComboObs2.Location = new System.Drawing.Point(120, 61);
			this.ComboObs2.Name = "ComboObs2";
			this.ComboObs2.Size = new System.Drawing.Size(219, 21);
			this.ComboObs2.TabIndex = 18;
			this.ComboObs2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboObs2_KeyUp);
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label10.Location = new System.Drawing.Point(41, 58);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(73, 24);
			this.label10.TabIndex = 385;
			this.label10.Text = "Observatii 2 :";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button7
			// 
			this.button7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button7.BackgroundImage")));
			this.button7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button7.FlatAppearance.BorderSize = 0;
			this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button7.Location = new System.Drawing.Point(344, 17);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(120, 20);
			this.button7.TabIndex = 381;
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// button5
			// 
			this.button5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button5.BackgroundImage")));
			this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button5.FlatAppearance.BorderSize = 0;
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button5.Location = new System.Drawing.Point(691, 108);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(130, 25);
			this.button5.TabIndex = 25;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button2_Click);
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label9.Location = new System.Drawing.Point(41, 35);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(75, 24);
			this.label9.TabIndex = 383;
			this.label9.Text = "Observatii 1 :";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboObs1
			// 
			this.ComboObs1.FormattingEnabled = true;
			this.ComboObs1.Location = new System.Drawing.Point(120, 38);
			this.ComboObs1.Name = "ComboObs1";
			this.ComboObs1.Size = new System.Drawing.Size(219, 21);
			this.ComboObs1.TabIndex = 17;
			this.ComboObs1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboObs1_KeyUp);
			// 
			// button2
			// 
			this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
			this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button2.FlatAppearance.BorderSize = 0;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Location = new System.Drawing.Point(23, 16);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 20);
			this.button2.TabIndex = 382;
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click_1);
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label11.Location = new System.Drawing.Point(9, 20);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(73, 20);
			this.label11.TabIndex = 234;
			this.label11.Text = "Moneda : ";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboVal
			// 
			this.ComboVal.Location = new System.Drawing.Point(88, 20);
			this.ComboVal.Name = "ComboVal";
			this.ComboVal.Size = new System.Drawing.Size(93, 21);
			this.ComboVal.TabIndex = 4;
			this.ComboVal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboVal_KeyUp);
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox4.Controls.Add(this.PrC);
			this.groupBox4.Controls.Add(this.PrIC);
			this.groupBox4.Controls.Add(this.label11);
			this.groupBox4.Controls.Add(this.ComboVal);
			this.groupBox4.Location = new System.Drawing.Point(244, 3);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(189, 82);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Alte Criterii";
			// 
			// PrC
			// 
			this.PrC.AutoSize = true;
			this.PrC.Location = new System.Drawing.Point(130, 52);
			this.PrC.Name = "PrC";
			this.PrC.Size = new System.Drawing.Size(56, 17);
			this.PrC.TabIndex = 6;
			this.PrC.Text = "Adaos";
			this.PrC.UseVisualStyleBackColor = true;
			this.PrC.CheckedChanged += new System.EventHandler(this.PrC_CheckedChanged);
			// 
			// PrIC
			// 
			this.PrIC.AutoSize = true;
			this.PrIC.Location = new System.Drawing.Point(7, 52);
			this.PrIC.Name = "PrIC";
			this.PrIC.Size = new System.Drawing.Size(95, 17);
			this.PrIC.TabIndex = 5;
			this.PrIC.Text = "Valoare Intrare";
			this.PrIC.UseVisualStyleBackColor = true;
			this.PrIC.CheckedChanged += new System.EventHandler(this.PrIC_CheckedChanged);
			// 
			// button25
			// 
			this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
			this.button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button25.FlatAppearance.BorderSize = 0;
			this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button25.Location = new System.Drawing.Point(631, 518);
			this.button25.Name = "button25";
			this.button25.Size = new System.Drawing.Size(100, 25);
			this.button25.TabIndex = 364;
			this.button25.UseVisualStyleBackColor = true;
			this.button25.Click += new System.EventHandler(this.button25_Click);
			// 
			// button26
			// 
			this.button26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button26.BackgroundImage")));
			this.button26.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button26.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button26.FlatAppearance.BorderSize = 0;
			this.button26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button26.Location = new System.Drawing.Point(734, 518);
			this.button26.Name = "button26";
			this.button26.Size = new System.Drawing.Size(100, 25);
			this.button26.TabIndex = 363;
			this.button26.UseVisualStyleBackColor = true;
			this.button26.Click += new System.EventHandler(this.button26_Click);
			// 
			// ListaSugestii
			// 
			this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader27,
            this.columnHeader28,
            this.columnHeader29,
            this.columnHeader30,
            this.columnHeader31,
            this.columnHeader37,
            this.columnHeader38});
			this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ListaSugestii.FullRowSelect = true;
			this.ListaSugestii.GridLines = true;
			this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ListaSugestii.HideSelection = false;
			this.ListaSugestii.Location = new System.Drawing.Point(818, 521);
			this.ListaSugestii.Name = "ListaSugestii";
			this.ListaSugestii.Size = new System.Drawing.Size(16, 23);
			this.ListaSugestii.TabIndex = 389;
			this.ListaSugestii.TabStop = false;
			this.ListaSugestii.UseCompatibleStateImageBehavior = false;
			this.ListaSugestii.View = System.Windows.Forms.View.Details;
			this.ListaSugestii.Visible = false;
			// 
			// columnHeader27
			// 
			this.columnHeader27.Width = 0;
			// 
			// columnHeader28
			// 
			this.columnHeader28.Text = "Stoc";
			this.columnHeader28.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader28.Width = 30;
			// 
			// columnHeader29
			// 
			this.columnHeader29.Text = "Nume";
			this.columnHeader29.Width = 90;
			// 
			// columnHeader30
			// 
			this.columnHeader30.Text = "Pret";
			this.columnHeader30.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader30.Width = 30;
			// 
			// columnHeader31
			// 
			this.columnHeader31.Text = "SI";
			this.columnHeader31.Width = 0;
			// 
			// columnHeader37
			// 
			this.columnHeader37.Text = "Cod Ean";
			this.columnHeader37.Width = 90;
			// 
			// columnHeader38
			// 
			this.columnHeader38.Text = "Cod Produs";
			this.columnHeader38.Width = 90;
			// 
			// pictureBox17
			// 
			this.pictureBox17.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBox17.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox17.BackgroundImage")));
			this.pictureBox17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox17.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox17.ErrorImage")));
			this.pictureBox17.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox17.InitialImage")));
			this.pictureBox17.Location = new System.Drawing.Point(0, 4);
			this.pictureBox17.Name = "pictureBox17";
			this.pictureBox17.Size = new System.Drawing.Size(660, 220);
			this.pictureBox17.TabIndex = 390;
			this.pictureBox17.TabStop = false;
			// 
			// GB5
			// 
			this.GB5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.GB5.Controls.Add(this.P2);
			this.GB5.Controls.Add(this.LabelNr);
			this.GB5.Controls.Add(this.LabelObs);
			this.GB5.Controls.Add(this.pictureBox1);
			this.GB5.Controls.Add(this.pictureBox17);
			this.GB5.Location = new System.Drawing.Point(82, 273);
			this.GB5.Name = "GB5";
			this.GB5.Size = new System.Drawing.Size(660, 220);
			this.GB5.TabIndex = 391;
			this.GB5.TabStop = false;
			// 
			// P2
			// 
			this.P2.ForeColor = System.Drawing.Color.DarkGreen;
			this.P2.Location = new System.Drawing.Point(109, 204);
			this.P2.Name = "P2";
			this.P2.Size = new System.Drawing.Size(545, 10);
			this.P2.TabIndex = 394;
			// 
			// LabelNr
			// 
			this.LabelNr.ForeColor = System.Drawing.Color.RoyalBlue;
			this.LabelNr.Location = new System.Drawing.Point(522, 167);
			this.LabelNr.Name = "LabelNr";
			this.LabelNr.Size = new System.Drawing.Size(126, 34);
			this.LabelNr.TabIndex = 393;
			this.LabelNr.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// LabelObs
			// 
			this.LabelObs.ForeColor = System.Drawing.Color.RoyalBlue;
			this.LabelObs.Location = new System.Drawing.Point(106, 167);
			this.LabelObs.Name = "LabelObs";
			this.LabelObs.Size = new System.Drawing.Size(410, 34);
			this.LabelObs.TabIndex = 392;
			this.LabelObs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImageLocation = "";
			this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
			this.pictureBox1.Location = new System.Drawing.Point(531, 110);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(134, 20);
			this.pictureBox1.TabIndex = 391;
			this.pictureBox1.TabStop = false;
			// 
			// BFP
			// 
			this.BFP.AutoSize = true;
			this.BFP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BFP.ForeColor = System.Drawing.Color.DarkViolet;
			this.BFP.Location = new System.Drawing.Point(150, 35);
			this.BFP.Name = "BFP";
			this.BFP.Size = new System.Drawing.Size(53, 20);
			this.BFP.TabIndex = 15;
			this.BFP.Text = "BFP";
			this.BFP.UseVisualStyleBackColor = true;
			// 
			// JurnalV
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			this.ClientSize = new System.Drawing.Size(832, 546);
			this.Controls.Add(this.GB5);
			this.Controls.Add(this.ListaSugestii);
			this.Controls.Add(this.button25);
			this.Controls.Add(this.button26);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.Lista);
			this.Controls.Add(this.groupBox2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "JurnalV";
			this.Text = "Vanzari - Produse";
			this.Load += new System.EventHandler(this.JurnalV_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
			this.GB5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
