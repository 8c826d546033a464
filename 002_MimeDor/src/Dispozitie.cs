/*
 * Records, lists, prints, exports and deletes cash operations (payment and receipt dispositions,
 * fiscal receipts, deposit slips and similar acts) stored in the dispozitii table for the company
 * in DF. On load it fills the entry and search combo boxes from the angajati, valute, clienti,
 * furnizori and incasari_plati tables, then Afiseaza runs a filtered select and rebuilds Lista.
 * Several ArrayLists are kept index-aligned with a control: IdDisp with the data rows of Lista,
 * BiAng and FunctieAng with ComboAng, IdIncPl with ComboIP and IdIncPlC with ComboIPC, so delete,
 * edit and insert look up ids by position. Conect and DF must be assigned before the form is
 * shown, because Load already queries the database with them. The ComboAct index is the TipAct
 * code stored in the database, and it also fixes the sign stored in Plata.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace MimeDor
{
	public class Dispozitie : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection value passed to every MidBase and to Jurnal.Adauga.
		/// </summary>
		public string Conect;
		/// <summary>
		/// Company data: IdFirma scopes every query, and the form also reads the print, suggestion,
		/// autocomplete and licence settings from it.
		/// </summary>
		public DateFirma DF;
		/// <summary>
		/// Suggestion-list helper shared by all KeyUp handlers; each call re-targets it to the
		/// control that raised the event.
		/// </summary>
		ListaS ss = new ListaS(null,null,"","");
		private System.Windows.Forms.ContextMenu Meniu;
		/// <summary>
		/// Current user; AccesFer("00") decides whether export and print are refused, and nume is
		/// written to the journal.
		/// </summary>
		public UserP uu = new UserP();
		public System.Windows.Forms.ToolTip ToolTip1;
		/// <summary>
		/// Background for alternate rows in Lista.
		/// </summary>
		public System.Drawing.Color ListaC = System.Drawing.Color.FromArgb(237,243,252);
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox SumaT;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.ComboBox ComboAng;
		private System.Windows.Forms.Label label17;
		public System.Windows.Forms.DateTimePicker DP1;
		private System.Windows.Forms.ListView Lista;
		/// <summary>
		/// Database Id of each data row in Lista, at the same index; the blank and TOTAL rows have
		/// no entry.
		/// </summary>
		private System.Collections.ArrayList IdDisp=new System.Collections.ArrayList();
		/// <summary>
		/// BI value of each employee, at the same index as the item in ComboAng.
		/// </summary>
		private System.Collections.ArrayList BiAng=new System.Collections.ArrayList();
		/// <summary>
		/// Function of each employee, aligned with ComboAng the same way as BiAng.
		/// </summary>
		private System.Collections.ArrayList FunctieAng = new System.Collections.ArrayList();
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.DateTimePicker DP1C;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.ComboBox ComboAngC;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox Suma1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		public System.Windows.Forms.TextBox Suma2;
		public System.Windows.Forms.DateTimePicker DP2C;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox ComboMon;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox ComboMonC;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		public System.Windows.Forms.TextBox NrActT;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox ComboAct;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox ComboActC;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ComboBox ExpT;
		private System.Windows.Forms.ComboBox ExpTC;
		public System.Windows.Forms.CheckBox PrintA4;
		public System.Windows.Forms.CheckBox PrintA5;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button button32;
		private System.Windows.Forms.ComboBox ComboIP;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// Ids of incasari_plati rows, aligned with the current items of ComboIP; rebuilt by
		/// ComboIncPl.
		/// </summary>
		private System.Collections.ArrayList IdIncPl = new System.Collections.ArrayList();
		private System.Windows.Forms.ComboBox ComboIPC;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Ids of incasari_plati rows, aligned with ComboIPC; filled once in UpdateAng.
		/// </summary>
		private System.Collections.ArrayList IdIncPlC = new System.Collections.ArrayList();
		public System.Windows.Forms.ListView ListaSugestii;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader20;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader21;
		private System.Windows.Forms.CheckBox CheckD;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.ComponentModel.IContainer components = null;

		public Dispozitie()
		{
			InitializeComponent();
			Criptare cr = new Criptare();
			cr.FindAllControls(this);
		}

		private void ButClose_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Reloads ComboIP with the income/expense categories that match the selected act type and,
		/// for acts 0 and 1, proposes the next act number. Indices 1, 5, 6, 9 and 10 are receipt
		/// acts and show only Tip 0 categories; every other selected index shows Tip 1; no
		/// selection shows both.
		/// </summary>
		private void ComboIncPl()
		{
			MidBase mi = new MidBase(Conect);
			mi.BDCurenta="BD";
			string where="";
			// Same receipt indices as the sign switch in button30_Click, so the category list and
			// the stored Plata sign agree.
			switch(ComboAct.SelectedIndex)
			{
				case -1: break;
				case 1: where="0";break;
				case 5: where="0";break;
				case 6: where="0";break;
				case 9: where="0";break;
				case 10: where="0";break;
				default: where="1";break;
			}
	
			// Ordering by Tip puts all "Incasare" entries before "Plata" ones, and IdIncPl is
			// rebuilt in step so ComboIP.SelectedIndex maps straight to an Id.
			string sql="select Nume,Tip,Id from incasari_plati where IdFirma="+DF.IdFirma;
			if(where!="")
				sql+=" and Tip="+where;
			sql+=" order by Tip,Nume collate nocase";

			ArrayList t2=new ArrayList();
			t2=mi.ExecSql(sql);
			IdIncPl=new ArrayList();
			ComboIP.Items.Clear();
			for(int i=0;i<t2.Count;i++)
			{
				string tip="";
				if(((ArrayList)t2[i])[1].ToString()=="0") tip="Incasare";
				else tip="Plata";

				ComboIP.Items.Add(tip+" - "+((ArrayList)t2[i])[0].ToString());
				IdIncPl.Add(((ArrayList)t2[i])[2].ToString());
			}

			// Only dispositions (index 0 and 1) get an automatic number, counted per company, per
			// year of DP1 and per TipAct.
			if(ComboAct.SelectedIndex==0 || ComboAct.SelectedIndex==1)
			{
				sql="select NrAct from dispozitii where IdFirma="+DF.IdFirma+" and An="+DP1.Value.Year.ToString();
				if(ComboAct.SelectedIndex==0)
					sql+=" and TipAct=0";
				else
					sql+=" and TipAct=1";

				// Takes the largest numeric NrAct; blank and non-numeric values are skipped by the
				// empty catch. Example: stored "3", "7", "" and "A2" give 7, so 8 is proposed.
				// With no rows the result is 1.
				int nract=0;
				t2=mi.ExecSql(sql);
				for(int i=0;i<t2.Count;i++)
				{
					try
					{
						if(((ArrayList)t2[i])[0].ToString().Length>0)
						{
							int a=Convert.ToInt32(((ArrayList)t2[i])[0].ToString());
							if(a>nract)
								nract=a;
						}
					}
					catch
					{
					}
				}
				nract++;
				NrActT.Text=nract.ToString();
			}
		}

		/// <summary>
		/// Sets tooltips, fills the combo boxes, sets the date pickers to today, builds the
		/// export/print context menu and shows the first list.
		/// </summary>
		private void Dispozitie_Load(object sender, System.EventArgs e)
		{	
			// Tooltip setup failures are ignored so the form still loads.
			try
			{
				ToolTip1.SetToolTip(button1,"Se introduce inregistrarea in baza de date");
				ToolTip1.SetToolTip(button6,"Se sterg din lista inregistrarile selectate");
				ToolTip1.SetToolTip(button3,"Se afiseaza inregistrarile care indeplinesc criteriile de cautare");
				ToolTip1.SetToolTip(button4,"Se reseteaza criteriile de cautare");
				ToolTip1.SetToolTip(button5,"Se printeaza dispozitia de plata/incasare selectata");
				ToolTip1.SetToolTip(button10,"Se inchide fereastra curenta \nsi se revine la meniul principal");
				ToolTip1.SetToolTip(button9,"Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
				ToolTip1.SetToolTip(Lista,"Cu Dublu click pe un rand se printeaza dispozitia respectiva\n\n"+
					"Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
			}
			catch
			{
			}

			// Introdu datele
			ComboIncPl();
			// The order of these items defines the TipAct codes 0 to 11 stored in the database and
			// decoded in Afiseaza and button32_Click; ComboActC must keep the same order.
			// ComboIncPl above ran with ComboAct still empty, so ComboIP starts with every
			// category.
			ComboAct.Items.Add("Dispozitie de Plata");
			ComboAct.Items.Add("Dispozitie de Incasare");
			ComboAct.Items.Add("Bon Fiscal (plata)");
			ComboAct.Items.Add("Chitanta Fiscala (plata)");
			ComboAct.Items.Add("Stat de Plata");
			ComboAct.Items.Add("Ordin de Incasare");
			ComboAct.Items.Add("Chitanta Fiscala (incasare)");
			ComboAct.Items.Add("Foaie de Depunere");
			ComboAct.Items.Add("Foaie de Varsamant");
			ComboAct.Items.Add("Bon Fiscal (incasare)");
			ComboAct.Items.Add("Alta Incasare");
			ComboAct.Items.Add("Alta Plata");

			// Cauta
			ComboActC.Items.Add("Dispozitie de Plata");
			ComboActC.Items.Add("Dispozitie de Incasare");
			ComboActC.Items.Add("Bon Fiscal (plata)");
			ComboActC.Items.Add("Chitanta Fiscala (plata)");
			ComboActC.Items.Add("Stat de Plata");
			ComboActC.Items.Add("Ordin de Incasare");
			ComboActC.Items.Add("Chitanta Fiscala (incasare)");
			ComboActC.Items.Add("Foaie de Depunere");
			ComboActC.Items.Add("Foaie de Varsamant");
			ComboActC.Items.Add("Bon Fiscal (incasare)");
			ComboActC.Items.Add("Alta Incasare");
			ComboActC.Items.Add("Alta Plata");

			// DP1 is the document date; DP1C and DP2C are the inclusive search range, so with the
			// designer's CheckD checked the first list shows only today's operations.
			DP1.Format = DateTimePickerFormat.Custom;
			DP1.CustomFormat="dd - MM - yyyy";
			DP1.Value =System.DateTime.Now;

			DP1C.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			DP1C.CustomFormat="dd - MM - yyyy";
			DP1C.Value =System.DateTime.Now;

			DP2C.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			DP2C.CustomFormat="dd - MM - yyyy";
			DP2C.Value =System.DateTime.Now;

			// Actualizez
			UpdateAng();

			// Item positions 0 to 4 match the handlers apartament_Click0 to apartament_Click4; the
			// menu is shown by Lista_MouseDown.
			Meniu = new ContextMenu();
			Meniu.MenuItems.Add("Export in fisier Excel");
			Meniu.MenuItems.Add("Export in fisier (CSV)");
			Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
			Meniu.MenuItems.Add("Export in fisier Text");
			Meniu.MenuItems.Add("Printeaza");
			Meniu.MenuItems[0].Click+=new System.EventHandler(apartament_Click0);
			Meniu.MenuItems[1].Click+=new System.EventHandler(apartament_Click1);
			Meniu.MenuItems[2].Click+=new System.EventHandler(apartament_Click2);
			Meniu.MenuItems[3].Click+=new System.EventHandler(apartament_Click3);
			Meniu.MenuItems[4].Click+=new System.EventHandler(apartament_Click4);

			// With no categories defined, both category pickers and their labels are hidden.
			if(ComboIPC.Items.Count==0)
			{
				label14.Hide();ComboIPC.Hide();
				label13.Hide();ComboIP.Hide();
			}

			// Afisez
			Afiseaza(true);
		}

		/// <summary>
		/// Fills both entry and search combos from the employee, currency, client and supplier
		/// tables, plus ComboIPC from all categories. It appends without clearing, so a second call
		/// would duplicate items and break the index alignment with BiAng, FunctieAng and IdIncPlC.
		/// </summary>
		private void UpdateAng()
		{
			MidBase mi = new MidBase(Conect);

			string sql="select Nume,Bi,Functie from angajati where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			ArrayList t2=new ArrayList();
			t2=mi.ExecSql(sql);

			// Employee name, BI and function are added at the same position, which button30_Click
			// relies on when reading BiAng[ang] and FunctieAng[ang].
			for(int i=0;i<t2.Count;i++)
			{
				ComboAng.Items.Add(((ArrayList)t2[i])[0].ToString());
				ComboAngC.Items.Add(((ArrayList)t2[i])[0].ToString());

				BiAng.Add(((ArrayList)t2[i])[1].ToString());
				FunctieAng.Add(((ArrayList)t2[i])[2].ToString());
			}

			sql="select Valuta from valute order by Valuta";
			t2=mi.ExecSql(sql);

			// RON is always item 0 and is preselected for entry; the valute rows follow.
			ComboMon.Items.Add("RON");
			ComboMonC.Items.Add("RON");
			for(int i=0;i<t2.Count;i++)
			{
				ComboMon.Items.Add(((ArrayList)t2[i])[0].ToString());
				ComboMonC.Items.Add(((ArrayList)t2[i])[0].ToString());
			}
			ComboMon.SelectedIndex=0;

			// Client names, then supplier names, become suggestions for the explanation fields.
			sql="select Nume from clienti where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			t2=mi.ExecSql(sql);
			for(int i=0;i<t2.Count;i++)
			{
				ExpT.Items.Add(((ArrayList)t2[i])[0].ToString());
				ExpTC.Items.Add(((ArrayList)t2[i])[0].ToString());
			}

			sql="select Nume from furnizori where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			t2=mi.ExecSql(sql);
			for(int i=0;i<t2.Count;i++)
			{
				ExpT.Items.Add(((ArrayList)t2[i])[0].ToString());
				ExpTC.Items.Add(((ArrayList)t2[i])[0].ToString());
			}

			// Unlike ComboIncPl this is not filtered by Tip, so the search can pick any category.
			sql="select Nume,Tip,Id from incasari_plati where IdFirma="+DF.IdFirma+" order by Tip,Nume collate nocase";
			t2=mi.ExecSql(sql);
			for(int i=0;i<t2.Count;i++)
			{
				string tip="";
				if(((ArrayList)t2[i])[1].ToString()=="0") tip="Incasare";
				else tip="Plata";

				ComboIPC.Items.Add(tip+" - "+((ArrayList)t2[i])[0].ToString());
				IdIncPlC.Add(((ArrayList)t2[i])[2].ToString());
			}

		}
		
		private void PlC_Click(object sender, System.EventArgs e)
		{
		
		}

		private void IncC_Click(object sender, System.EventArgs e)
		{
		
		}

		private void PlCC_Click(object sender, System.EventArgs e)
		{
		
		}

		private void IncCC_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Clears employee, act type, amounts and explanation and sets both search dates to today;
		/// currency, category and the CheckD date switch keep their state.
		/// </summary>
		private void ResetC()
		{
			ComboAngC.SelectedIndex=-1;
			ComboAngC.Text="";
			ComboActC.SelectedIndex=-1;
			ComboActC.Text="";
			DP1C.Value =System.DateTime.Now;
			DP2C.Value =System.DateTime.Now;
			Suma1.Text="";
			Suma2.Text="";
			ExpTC.Text="";
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds Lista from dispozitii joined to incasari_plati, applying each search criterion
		/// that is set. Text criteria double single quotes before being embedded; the explanation
		/// matches as a substring with like. A TOTAL row follows the data when any row exists.
		/// </summary>
		private void Afiseaza(bool bdmemory)
		{
			IdDisp=new ArrayList();

			// Curat lista
			Lista.Items.Clear();
			Lista.BeginUpdate();

			// Se creaza clasa pentru SQL
			MidBase mi = new MidBase(Conect);
			// bdmemory false (after insert, delete or edit) sets BDCurenta to "BD" as the write
			// paths do. With CheckD checked the date clause compares (An, Luna, Zi) in order,
			// inclusive at both ends: with start day 15 of month 3 and end day 10 of month 4 of
			// the same year, a row on day 20 of month 3 passes through "Luna=3 and Zi>=15", and
			// one on day 11 of month 4 fails.
			if(!bdmemory)
				mi.BDCurenta="BD";
			//Selectez datele
			string sql="select A.Nume,Plata,An,Luna,Zi,Suma,Exp,Mon,A.Id,Bi,Functie,TipAct,NrAct,B.Nume from dispozitii A left join incasari_plati B on A.IdIncPl=B.Id where A.IdFirma="+DF.IdFirma;
			
			// Data
			if(CheckD.Checked)
				sql+=" and (An>"+DP1C.Value.Year.ToString()+" or (An="+DP1C.Value.Year.ToString()+" and Luna>"+
					DP1C.Value.Month.ToString()+")"+
					" or (An="+DP1C.Value.Year.ToString()+" and Luna="+DP1C.Value.Month.ToString()+" and Zi>="+
					DP1C.Value.Day.ToString()+")) and"+
					" (An<"+DP2C.Value.Year.ToString()+" or (An="+DP2C.Value.Year.ToString()+" and Luna<"+
					DP2C.Value.Month.ToString()+")"+
					" or (An="+DP2C.Value.Year.ToString()+" and Luna="+DP2C.Value.Month.ToString()+" and Zi<="+
					DP2C.Value.Day.ToString()+"))";

			// Tip Incasare/Plata
			int k = ComboIPC.SelectedIndex;
			// The ComboIPC index maps to its Id through IdIncPlC.
			if(k!=-1)
			{
				sql+=" and IdIncPl="+IdIncPlC[k].ToString();
			}

			//Moneda
			if(ComboMonC.SelectedIndex!=-1)
				sql+=" and Mon='"+ComboMonC.Text.Replace("'","''")+"'";

			//Angajat
			if(ComboAngC.SelectedIndex!=-1)
				sql+=" and A.Nume='"+ComboAngC.Text.Replace("'","''")+"'";

			//Tip act
			if(ComboActC.SelectedIndex!=-1)
				sql+=" and TipAct="+ComboActC.SelectedIndex.ToString();

			//Explicatii
			if(ExpTC.Text!="")
				sql+=" and Exp like '%"+ExpTC.Text.Replace("'","''")+"%'";

			// Suma 1
			if(Suma1.Text!="")
			{
				// A bound that does not convert to decimal is dropped without a message, so the
				// search runs without it.
				try
				{
					decimal a=Convert.ToDecimal(Suma1.Text);
					sql+=" and Suma>="+a.ToString();
				}
				catch
				{
				}
			}

			// Suma 2
			if(Suma2.Text!="")
			{
				try
				{
					decimal a=Convert.ToDecimal(Suma2.Text);
					sql+=" and Suma<="+a.ToString();
				}
				catch
				{
				}
			}

			// Chronological order; within a day, receipts (Plata -1) come before payments (Plata
			// 1).
			sql+=" order by An,Luna,Zi,Plata,A.Id";
			ArrayList t2=new ArrayList();
			t2=mi.ExecSql(sql);

			// Adds every converted Suma whatever its sign flag or currency, so the TOTAL mixes
			// receipts, payments and currencies.
			decimal suma=0;
			for(int i=0;i<t2.Count;i++)
			{
				int nr=i+1;
				string [] subitem_text = new string[Lista.Columns.Count];
				// Subitem positions follow the Lista column order: Nr, Tip Act, Nr Act, Nume,
				// Data, Suma, Moneda, Explicatii, Tip Incasare/Plata, Functia, BI.
				subitem_text[0]=nr.ToString()+".";

				// Decodes TipAct into a short code. Codes 3 and 6 both show "CH" and are told
				// apart by the red colour; codes 9 to 11 get no code, so those rows cannot be
				// printed or mapped back by button32_Click.
				if(((ArrayList)t2[i])[11].ToString()=="0") subitem_text[1] = "DP";
				else if(((ArrayList)t2[i])[11].ToString()=="1") subitem_text[1] = "DI";
				else if(((ArrayList)t2[i])[11].ToString()=="2") subitem_text[1] = "BF";
				else if(((ArrayList)t2[i])[11].ToString()=="3") subitem_text[1] = "CH";
				else if(((ArrayList)t2[i])[11].ToString()=="4") subitem_text[1] = "SP";
				else if(((ArrayList)t2[i])[11].ToString()=="5") subitem_text[1] = "OI";
				else if(((ArrayList)t2[i])[11].ToString()=="6") subitem_text[1] = "CH";
				else if(((ArrayList)t2[i])[11].ToString()=="7") subitem_text[1] = "FD";
				else if(((ArrayList)t2[i])[11].ToString()=="8") subitem_text[1] = "FV";
				// Column 12 of the result is NrAct and column 0 is A.Nume.
				subitem_text[2] = ((ArrayList)t2[i])[12].ToString();
				subitem_text[3] = ((ArrayList)t2[i])[0].ToString();
				// Date shown as dd-MM-yyyy with zero padding, e.g. Zi 5, Luna 3 become "05-03-"
				// plus the year; button32_Click parses this exact layout by position.
				subitem_text[4] = ((ArrayList)t2[i])[4].ToString().PadLeft(2,'0')+"-"+((ArrayList)t2[i])[3].ToString().PadLeft(2,'0')+"-"+((ArrayList)t2[i])[2].ToString();
				subitem_text[5] = ((ArrayList)t2[i])[5].ToString();
				// Non-numeric amounts are still shown but left out of the total.
				try
				{
					suma+=Convert.ToDecimal(((ArrayList)t2[i])[5].ToString());
				}
				catch
				{
				}
				subitem_text[7] = ((ArrayList)t2[i])[6].ToString();
				subitem_text[6] = ((ArrayList)t2[i])[7].ToString();
				subitem_text[10] = ((ArrayList)t2[i])[9].ToString();
				subitem_text[8] = ((ArrayList)t2[i])[13].ToString();
				subitem_text[9] = ((ArrayList)t2[i])[10].ToString();

				// Kept at the same index as the row added below, so Lista row i maps to IdDisp[i].
				IdDisp.Add(((ArrayList)t2[i])[8].ToString());

				//Colorez
				ListViewItem item2 = new ListViewItem(subitem_text);
				// Count before the add is the new row's index, so odd rows get the tint.
				if(Lista.Items.Count%2==1)
					item2.BackColor=ListaC;
				// Plata "1" marks payments (positive sign); button32_Click uses this red colour to
				// choose between the two "CH" types and between the "Plata" and "Incasare"
				// prefixes.
				if(((ArrayList)t2[i])[1].ToString()=="1")
					item2.ForeColor=Color.Red;

				Lista.Items.Add(item2);
			}

			// A blank row and a TOTAL row are appended, which is why delete and edit loop only to
			// Count-2.
			if(Lista.Items.Count>0)
			{
				// The same array is reused: the blank row is built from it before TOTAL and the
				// sum are written into it.
				string [] nimic = new string[Lista.Columns.Count];
				ListViewItem ni = new ListViewItem(nimic);
				if(Lista.Items.Count%2==1)
					ni.BackColor=ListaC;
				Lista.Items.Add(ni);

				nimic[3]="TOTAL";
				nimic[5]=suma.ToString();
				ni = new ListViewItem(nimic);
				if(Lista.Items.Count%2==1)
					ni.BackColor=ListaC;
				Lista.Items.Add(ni);
			}

			Lista.EndUpdate();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Excel export; NuAcces is set from AccesFer("00") and a message appears only when a
		/// non-empty text comes back.
		/// </summary>
		private void apartament_Click0(object sender, EventArgs e)
		{
			ExportFP expo=new ExportFP();
			expo.NuAcces=uu.AccesFer("00");
			string s=expo.ExportExcel(Lista);
			if(s!="")
				new MessageBoxF(2,s,"Mesaj !!!").ShowDialog();
		}

		/// <summary>
		/// Comma-separated export; the handlers below differ only in the separator passed ("|" or
		/// none) and always show the returned text.
		/// </summary>
		private void apartament_Click1(object sender, EventArgs e)
		{
			ExportFP expo=new ExportFP();
			expo.NuAcces=uu.AccesFer("00");
			string s=expo.ExportFile(Lista,",");
			new MessageBoxF(2,s,"Mesaj !!!").ShowDialog();
		}

		private void apartament_Click2(object sender, EventArgs e)
		{
			ExportFP expo=new ExportFP();
			expo.NuAcces=uu.AccesFer("00");
			string s=expo.ExportFile(Lista,"|");
			new MessageBoxF(2,s,"Mesaj !!!").ShowDialog();
		}

		private void apartament_Click3(object sender, EventArgs e)
		{
			ExportFP expo=new ExportFP();
			expo.NuAcces=uu.AccesFer("00");
			string s=expo.ExportFile(Lista,"");
			new MessageBoxF(2,s,"Mesaj !!!").ShowDialog();
		}

		private void apartament_Click4(object sender, EventArgs e)
		{
			ExportFP expo=new ExportFP();
			// A true AccesFer("00") refuses printing with a message; otherwise the whole list is
			// printed.
			if(uu.AccesFer("00"))
				new MessageBoxF(3,"Nu aveti acces la exportul datelor !!!","ATENTIE !!!",
					"Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
			else
			{
				string s=expo.PrintFile(Lista,"");
			}
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Only the right button opens the export/print menu, at the cursor position inside Lista.
		/// </summary>
		private void Lista_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{		
				Meniu.Show(Lista, new Point(e.X, e.Y));
			}
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Prints the double-clicked row if it is a DP or DI. With no selection SelectedIndices[0]
		/// throws and the empty catch ends the handler silently.
		/// </summary>
		private void Lista_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				int i = Lista.SelectedIndices[0];
				if(i!=-1)
				{
					ArrayList t2=new ArrayList();
					int k=i;
					// The nine values are added in the fixed order the print routine reads: type,
					// date, name, function, BI, explanation, sum, currency, act number.
					if(Lista.Items[k].SubItems[1].Text.ToString()=="DP"||
						Lista.Items[k].SubItems[1].Text.ToString()=="DI")
					{
						ArrayList t=new ArrayList();
						t.Add(Lista.Items[k].SubItems[1].Text.ToString()); //Plata sau incasare
						t.Add(Lista.Items[k].SubItems[4].Text.ToString()); //Data
						t.Add(Lista.Items[k].SubItems[3].Text.ToString()); //Angajat
						t.Add(Lista.Items[k].SubItems[9].Text.ToString()); //Functia
						t.Add(Lista.Items[k].SubItems[10].Text.ToString()); //Bi
						t.Add(Lista.Items[k].SubItems[7].Text.ToString()); //Explicatii
						t.Add(Lista.Items[k].SubItems[5].Text.ToString()); //Suma
						t.Add(Lista.Items[k].SubItems[6].Text.ToString()); //Moneda
						t.Add(Lista.Items[k].SubItems[2].Text.ToString()); //NrAct
						t2.Add(t);
					}
					if(t2.Count==0)
					{
						new MessageBoxF(1,"Nu ati selectat nici o dispozitie pentru printare !!!","ATENTIE !!!").ShowDialog();
						return;
					}
					PrintFactura f = new PrintFactura();

					f.PrintP=DF.PrintPreview;
					f.DFe=DF;


					// The checkbox named PrintA4 (labelled "A5" in the designer) selects PrintDisp
					// when checked; otherwise PrintDispA4 is used.
					if(PrintA4.CheckState==CheckState.Checked)
						f.PrintDisp(t2);
					else
						f.PrintDispA4(t2);
				}
			}
			catch
			{
			}
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Keeps the two paper checkboxes opposite. Setting PrintA5 raises its own handler, which
		/// writes PrintA4's current state back, so no further change event fires and the chain
		/// stops.
		/// </summary>
		private void PrintA4_CheckedChanged(object sender, System.EventArgs e)
		{
			if(PrintA4.CheckState==CheckState.Unchecked)
				PrintA5.CheckState=CheckState.Checked;
			else
				PrintA5.CheckState=CheckState.Unchecked;
		}

		private void PrintA5_CheckedChanged(object sender, System.EventArgs e)
		{
			if(PrintA5.CheckState==CheckState.Unchecked)
				PrintA4.CheckState=CheckState.Checked;
			else
				PrintA4.CheckState=CheckState.Unchecked;
		}

		/// <summary>
		/// Enter runs the search from memory; any other key refreshes the suggestion list for this
		/// box. The other search KeyUp handlers follow the same pattern.
		/// </summary>
		private void ComboAngC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==(int)Keys.Enter)
				Afiseaza(true);
			else
			{
				ss.ListaSS(ComboAngC,ListaSugestii,"",DF.SugCom);
				ss.Show(e.KeyValue);
			}
		}

		private void ComboActC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==(int)Keys.Enter)
				Afiseaza(true);
			else
			{
				ss.ListaSS(ComboActC,ListaSugestii,"",DF.SugCom);
				ss.Show(e.KeyValue);
			}
		}

		/// <summary>
		/// Virgula processes the key first, then Enter runs the search.
		/// </summary>
		private void Suma1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender, e);

			if(e.KeyValue==(int)Keys.Enter)
				Afiseaza(true);
		}

		private void Suma2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender, e);

			if(e.KeyValue==(int)Keys.Enter)
				Afiseaza(true);
		}

		private void ComboMonC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==(int)Keys.Enter)
				Afiseaza(true);
			else
			{
				ss.ListaSS(ComboMonC,ListaSugestii,"",DF.SugCom);
				ss.Show(e.KeyValue);
			}
		}

		private void ExpTC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue==(int)Keys.Enter)
				Afiseaza(true);
			else
			{
				ss.ListaSS(ExpTC,ListaSugestii,"",DF.SugCom);
				ss.Show(e.KeyValue);
			}
		}

		/// <summary>
		/// A new AutoCompleteCombo with DF.AutoCom is made for each key press; the other KeyPress
		/// handlers do the same for their own box.
		/// </summary>
		private void ComboAng_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
			a.AutoComplete(ComboAng, e);
		}

		private void ComboAct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
			a.AutoComplete(ComboAct, e);
		}

		private void ComboMon_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
			a.AutoComplete(ComboMon, e);
		}

		private void ExpT_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
			a.AutoComplete(ExpT, e);
		}

		private void ComboAngC_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
			a.AutoComplete(ComboAngC, e);
		}

		private void ComboMonC_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
			a.AutoComplete(ComboMonC, e);
		}

		private void ExpTC_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			AutoCompleteCombo a = new AutoCompleteCombo(DF.AutoCom);
			a.AutoComplete(ExpTC, e);
		}

		/// <summary>
		/// When DataLicenta's year is not 1900, the document date may be at most one day after
		/// DataLicenta; a later date shows a message and is replaced by DataLicenta minus one day.
		/// </summary>
		private void DP1_ValueChanged(object sender, EventArgs e)
		{
			if(DF.DataLicenta.Year!=1900)
			{
				if(DP1.Value.AddDays(-1)<=DF.DataLicenta)
				{
						
				}
				else
				{
					new MessageBoxF(0,"Licenta este expirata de la data de "+DF.DataLicenta.ToString("dd-MM-yyyy")+".\nNu puteti modifca data !!!","ATENTIE !!!",
						"Nu se poate selecta data documentului mai mare decat data pana la care mai este valabila licenta programului !!!").ShowDialog();
					// This assignment raises ValueChanged again, but the new value passes the
					// check, so it does not loop.
					DP1.Value=DF.DataLicenta.AddDays(-1);
				}
			}
		}

		/// <summary>
		/// Disposing the form closes the window.
		/// </summary>
		private void button10_Click(object sender, System.EventArgs e)
		{
			this.Dispose();	
		}

		private void button9_Click(object sender, System.EventArgs e)
		{
			ManualUtilizare ma = new ManualUtilizare();
			ma.Show("https://manual.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/rapoarte-2/registru-de-casa/operatiuni-casa/");
		}

		/// <summary>
		/// Add button: validates the entry fields in order (amount, currency, explanation, act
		/// type, act number where required), inserts one dispozitii row, logs it and refreshes the
		/// list; any failed check shows a message and returns without writing.
		/// </summary>
		private void button30_Click(object sender, System.EventArgs e)
		{
			int ang=ComboAng.SelectedIndex;

			decimal suma=0;
			// An empty amount is rejected before conversion is tried.
			if(SumaT.Text=="")
			{
				new MessageBoxF(1,"Nu ati introdus suma !!!","ATENTIE !!!").ShowDialog();
				return;
			}
			else
			{
				try
				{
					suma=Convert.ToDecimal(SumaT.Text);
				}
				catch
				{
					new MessageBoxF(1,"Nu ati introdus o suma valida !!!","ATENTIE !!!").ShowDialog();
					return;
				}
				// Negative amounts are stored positive; direction is kept only in the Plata sign,
				// e.g. -50 is stored as Suma 50.
				if(suma<0)
				{
					suma=-suma;
					new MessageBoxF(1,"Ati introdus o suma negativa. Se va introduce in baza de date cu semnul schimbat !!!","ATENTIE !!!").ShowDialog();
				}
			}
			
			// Only the selection index is checked; the stored currency is ComboMon.Text.
			int mon=ComboMon.SelectedIndex;
			if(mon==-1)
			{
				new MessageBoxF(1,"Nu ati selectat moneda !!!","ATENTIE !!!").ShowDialog();
				return;
			}

			if(ExpT.Text=="")
			{
				new MessageBoxF(1,"Nu ati introdus nici o explicatie !!!","ATENTIE !!!").ShowDialog();
				return;
			}

			if(ComboAct.SelectedIndex==-1)
			{
				new MessageBoxF(1,"Nu ati selectat tipul actului de casa !!!","ATENTIE !!!").ShowDialog();
				return;
			}
			else
			{
				// Fiscal receipts (2, 3), receipt order (5) and fiscal receipt for income (6) need
				// a document number; other types may leave it empty.
				switch(ComboAct.SelectedIndex)
				{
					case 2:
					case 3:
					case 5:
					case 6:
						if(NrActT.Text=="")
						{
							new MessageBoxF(1,"Pentru bon fiscal, chitanta fiscala si ordin de incasare "+
								"trebuie sa introduceti si numarul actului !!!","ATENTIE !!!").ShowDialog();
							return;
						}
						break;
					default:
						break;
				}
			}

			// Introduc Datele

			if(ComboAng.Text.Length>250)
				ComboAng.Text=ComboAng.Text.Substring(0,250);
			// Names, explanation and act number are cut to 250 characters before being written.
			if(ExpT.Text.Length>250)
				ExpT.Text=ExpT.Text.Substring(0,250);
			if(NrActT.Text.Length>250)
				NrActT.Text=NrActT.Text.Substring(0,250);

			// Receipt-type acts get Plata -1 and all others +1. Example: index 5 stores -1, index
			// 4 stores 1.
			int semn=1;
			switch(ComboAct.SelectedIndex)
			{
				case 1: semn=-1;break;
				case 5: semn=-1;break;
				case 6: semn=-1;break;
				case 9: semn=-1;break;
				case 10: semn=-1;break;
				default:break;
			}



			// With no category chosen the row stores IdIncPl 0, which the left join in Afiseaza
			// leaves without a category name.
			string idincpl="0";
			int r=ComboIP.SelectedIndex;
			if(r!=-1)
			{
				try
				{
					idincpl=IdIncPl[r].ToString();
				}
				catch
				{
				}
			}

			// Codul pentru bi si functie
			string FCod="";
			string BiCod="";
			// BI and function are taken only for a name picked from the list; a typed name not in
			// ComboAng gives index -1 and both stay empty.
			if(ang!=-1)
			{
				try
				{
					BiCod=BiAng[ang].ToString();
				}
				catch
				{
				}
			}
			if(ang!=-1)
			{
				// Gasesc functia
				try
				{
					FCod=FunctieAng[ang].ToString();
				}
				catch
				{
				}
			}


			MidBase mi = new MidBase(Conect);
			mi.BDCurenta="BD";
			// Every value, numbers included, is written as a quoted string; text fields double
			// their single quotes.
			string sql="insert into dispozitii (Nume,Plata,An,Luna,Zi,Suma,Exp,IdFirma,Mon,Bi,Functie,TipAct,NrAct,IdIncPl) values "+
				"('"+ComboAng.Text.Replace("'","''")+"','"+semn.ToString()+"','"+DP1.Value.Year.ToString()+"','"+DP1.Value.Month.ToString()+"','"+DP1.Value.Day.ToString()+"','"+
				suma.ToString()+"','"+ExpT.Text.Replace("'","''")+"','"+DF.IdFirma+"','"+ComboMon.Text.Replace("'","''")+"','"+BiCod+"','"+FCod+"','"+
				ComboAct.SelectedIndex.ToString()+"','"+NrActT.Text.Replace("'","''")+"','"+idincpl+"')";
			// ExecSqlFara's boolean result decides between the success path and the error message.
			bool da=mi.ExecSqlFara(sql);	
			if(da)
			{
				new MessageBoxF(2,"S-a introdus operatiunea din casa in baza de date !!!","ATENTIE !!!").ShowDialog();
				Jurnal.Adauga(DF.IdFirma, uu.nume,"Introdus Dispozitie", uu.nume+" a introdus o dipozitie in data de "+DP1.Value.ToString("dd-MM-yyyy"), Conect);

				// Setting ComboAct.SelectedIndex to -1 raises ComboIncPl, which reloads ComboIP
				// with every category.
				ComboAng.SelectedIndex=-1;
				ComboAng.Text="";
				ComboIP.SelectedIndex=-1;
				ComboIP.Text="";
				SumaT.Text="";
				ExpT.Text="";
				NrActT.Text="";
				ComboAct.SelectedIndex=-1;
				ComboAct.Text="";

				// Reset criterii de cautare
				ResetC();
				// Both search dates are set to the document date so the new row appears in the
				// refreshed list.
				DP1C.Value=DP2C.Value=DP1.Value;

				// Afisez
				Afiseaza(false);
			}
			else
			{
				new MessageBoxF(3,"Nu s-a putut introduce operatiunea din casa in baza de date !!!","ATENTIE !!!").ShowDialog();
			}
		}

		/// <summary>
		/// Delete button: deletes every selected data row by its IdDisp id, counts the deletes that
		/// succeed, reports the count, logs only when it is above zero and refreshes the list.
		/// </summary>
		private void button31_Click(object sender, System.EventArgs e)
		{
			MidBase mi = new MidBase(Conect);
			int dd=0;
			// Count-2 excludes the blank and TOTAL rows; with an empty list the bound is negative
			// and nothing runs.
			for(int i=0;i<Lista.Items.Count-2;i++)
			{
				if(Lista.Items[i].Selected)
				{
					string sql="delete from dispozitii where Id="+IdDisp[i].ToString();
					bool da=mi.ExecSqlFara(sql);
					if(da)
						dd++;
				}
			}
			new MessageBoxF(2,"S-au sters "+dd.ToString()+" operatii din lista !!!","ATENTIE !!!").ShowDialog();
			if(dd>0)
				Jurnal.Adauga(DF.IdFirma, uu.nume,"Stergere operatii casa", uu.nume+" a sters "+dd.ToString()+" operatii din baza de date.", Conect);
			Afiseaza(false);
		}

		private void button4_Click_1(object sender, System.EventArgs e)
		{
			ResetC();
		}

		private void button2_Click_1(object sender, System.EventArgs e)
		{
			Afiseaza(true);
		}

		/// <summary>
		/// Print button: collects every selected DP or DI row in the same nine-value order as
		/// Lista_DoubleClick; other types are skipped, and with none collected it warns and stops.
		/// </summary>
		private void button2_Click_2(object sender, System.EventArgs e)
		{
			ArrayList t2=new ArrayList();
			for(int i=0;i<Lista.Items.Count;i++)
			{
				if(Lista.Items[i].Selected)
				{
					if(Lista.Items[i].SubItems[1].Text.ToString()=="DP"||
						Lista.Items[i].SubItems[1].Text.ToString()=="DI")
					{
						ArrayList t=new ArrayList();
						t.Add(Lista.Items[i].SubItems[1].Text.ToString()); //Plata sau incasare
						t.Add(Lista.Items[i].SubItems[4].Text.ToString()); //Data
						t.Add(Lista.Items[i].SubItems[3].Text.ToString()); //Angajat
						t.Add(Lista.Items[i].SubItems[9].Text.ToString()); //Functia
						t.Add(Lista.Items[i].SubItems[10].Text.ToString()); //Bi
						t.Add(Lista.Items[i].SubItems[7].Text.ToString()); //Explicatii
						t.Add(Lista.Items[i].SubItems[5].Text.ToString()); //Suma
						t.Add(Lista.Items[i].SubItems[6].Text.ToString()); //Moneda
						t.Add(Lista.Items[i].SubItems[2].Text.ToString()); //NrAct
						t2.Add(t);
					}
				}
			}
			if(t2.Count==0)
			{
				new MessageBoxF(1,"Nu ati selectat nici o dispozitie pentru printare !!!","ATENTIE !!!").ShowDialog();
				return;
			}
			

			PrintFactura f = new PrintFactura();

			f.PrintP=DF.PrintPreview;
			f.DFe=DF;

			// Paper format is chosen as in Lista_DoubleClick.
			if(PrintA4.CheckState==CheckState.Checked)
				f.PrintDisp(t2);
			else
				f.PrintDispA4(t2);
		}

		/// <summary>
		/// Changing the act type reloads the matching categories and may overwrite NrActT with a
		/// new number.
		/// </summary>
		private void ComboAct_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboIncPl();
		}

		private void ComboActC_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Entry combos only refresh suggestions; Enter does not start a search here.
		/// </summary>
		private void ComboAng_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboAng,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboMon_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboMon,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ExpT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ExpT,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboIP_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboIP,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboAct_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboAct,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboIPC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboIPC,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void SumaT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender, e);
		}

		/// <summary>
		/// The pickers are enabled only while the date criterion applies; Afiseaza reads CheckD
		/// itself.
		/// </summary>
		private void CheckD_CheckedChanged(object sender, EventArgs e)
		{
			if(CheckD.CheckState==CheckState.Checked)
			{
				DP1C.Enabled=true;
				DP2C.Enabled=true;
			}
			else
			{
				DP1C.Enabled=false;
				DP2C.Enabled=false;
			}
		}

		/// <summary>
		/// Edit button: copies the first selected data row back into the entry fields, deletes that
		/// row from the database at once and refreshes; the operation returns only if the user adds
		/// it again.
		/// </summary>
		private void button32_Click(object sender, EventArgs e)
		{
			MidBase mi = new MidBase(Conect);

			// Stergere operatii
			for(int i=0;i<Lista.Items.Count-2;i++)
			{
				if(Lista.Items[i].Selected)
				{
					ComboAng.Text=Lista.Items[i].SubItems[3].Text;
					// Maps the short code back to a ComboAct index; a red "CH" is the payment
					// receipt (3), any other "CH" is 6. This assignment runs ComboIncPl, so the
					// act number and category are set after it and are not overwritten.
					if(Lista.Items[i].SubItems[1].Text=="DP")
						ComboAct.SelectedIndex=0;
					else if(Lista.Items[i].SubItems[1].Text=="DI")
						ComboAct.SelectedIndex=1;
					else if(Lista.Items[i].SubItems[1].Text=="BF")
						ComboAct.SelectedIndex=2;
					else if(Lista.Items[i].SubItems[1].Text=="CH" && Lista.Items[i].ForeColor==Color.Red)
						ComboAct.SelectedIndex=3;
					else if(Lista.Items[i].SubItems[1].Text=="SP")
						ComboAct.SelectedIndex=4;
					else if(Lista.Items[i].SubItems[1].Text=="OI")
						ComboAct.SelectedIndex=5;
					else if(Lista.Items[i].SubItems[1].Text=="CH")
						ComboAct.SelectedIndex=6;
					else if(Lista.Items[i].SubItems[1].Text=="FD")
						ComboAct.SelectedIndex=7;
					else if(Lista.Items[i].SubItems[1].Text=="FV")
						ComboAct.SelectedIndex=8;

					// Amount, currency, explanation and act number are copied from the Suma,
					// Moneda, Explicatii and Nr Act columns.
					SumaT.Text=Lista.Items[i].SubItems[5].Text;
					ComboMon.Text=Lista.Items[i].SubItems[6].Text;
					ExpT.Text=Lista.Items[i].SubItems[7].Text;
					NrActT.Text=Lista.Items[i].SubItems[2].Text;

					// The category prefix is chosen by the row's colour: red rows are payments.
					if(Lista.Items[i].SubItems[8].Text.Length>0)
					{
						if(Lista.Items[i].ForeColor==Color.Red)
						{
							ComboIP.Text="Plata - "+Lista.Items[i].SubItems[8].Text;
						}
						else
						{
							ComboIP.Text="Incasare - "+Lista.Items[i].SubItems[8].Text;
						}
					}
	
					// Rebuilds the date from the dd-MM-yyyy text; setting DP1 runs the licence
					// check, and a parse failure leaves DP1 unchanged.
					try
					{
						DP1.Text="";
						DP1.Value=new System.DateTime(Convert.ToInt32(Lista.Items[i].SubItems[4].Text.Substring(6,4)),
							Convert.ToInt32(Lista.Items[i].SubItems[4].Text.Substring(3,2)),
							Convert.ToInt32(Lista.Items[i].SubItems[4].Text.Substring(0,2)));
					}
					catch
					{
					}

					// Delete goes through IdDisp by the same row index.
					string sql="delete from dispozitii where Id="+IdDisp[i].ToString();
					mi.ExecSqlFara(sql);
					// Pushing i past the end stops the loop, so only the first selected row is
					// edited.
					i=Lista.Items.Count;
				}
			}
			Afiseaza(false);
		}

		/// <summary>
		/// Disposes the designer components, then the form itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The image buttons are wired by field: button1 to button30_Click (add),
		/// button6 to button31_Click (delete), button32 to edit, button3 to button2_Click_1
		/// (search), button4 to button4_Click_1 (reset) and button5 to button2_Click_2 (print). The
		/// Functia and BI columns have width 0; they are hidden but carry the data used by
		/// printing.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dispozitie));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button32 = new System.Windows.Forms.Button();
			this.ComboIP = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.button6 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.ExpT = new System.Windows.Forms.ComboBox();
			this.NrActT = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.ComboAct = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.ComboMon = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.DP1 = new System.Windows.Forms.DateTimePicker();
			this.ComboAng = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SumaT = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.Lista = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.CheckD = new System.Windows.Forms.CheckBox();
			this.ComboIPC = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.ExpTC = new System.Windows.Forms.ComboBox();
			this.ComboActC = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.ComboMonC = new System.Windows.Forms.ComboBox();
			this.Suma2 = new System.Windows.Forms.TextBox();
			this.DP2C = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.DP1C = new System.Windows.Forms.DateTimePicker();
			this.ComboAngC = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.Suma1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.PrintA4 = new System.Windows.Forms.CheckBox();
			this.PrintA5 = new System.Windows.Forms.CheckBox();
			this.button9 = new System.Windows.Forms.Button();
			this.button10 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.ListaSugestii = new System.Windows.Forms.ListView();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox1.Controls.Add(this.button32);
			this.groupBox1.Controls.Add(this.ComboIP);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.button6);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.ExpT);
			this.groupBox1.Controls.Add(this.NrActT);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.ComboAct);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.ComboMon);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.DP1);
			this.groupBox1.Controls.Add(this.ComboAng);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.SumaT);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(11, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(809, 111);
			this.groupBox1.TabIndex = 224;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Introducere operatiune casa";
			// 
			// button32
			// 
			this.button32.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.button32.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button32.BackgroundImage")));
			this.button32.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button32.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button32.FlatAppearance.BorderSize = 0;
			this.button32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button32.Location = new System.Drawing.Point(505, 85);
			this.button32.Name = "button32";
			this.button32.Size = new System.Drawing.Size(90, 20);
			this.button32.TabIndex = 370;
			this.button32.UseVisualStyleBackColor = true;
			this.button32.Click += new System.EventHandler(this.button32_Click);
			// 
			// ComboIP
			// 
			this.ComboIP.FormattingEnabled = true;
			this.ComboIP.Location = new System.Drawing.Point(612, 59);
			this.ComboIP.MaxDropDownItems = 20;
			this.ComboIP.Name = "ComboIP";
			this.ComboIP.Size = new System.Drawing.Size(192, 21);
			this.ComboIP.TabIndex = 369;
			this.ComboIP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboIP_KeyUp);
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label13.Location = new System.Drawing.Point(427, 60);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(179, 21);
			this.label13.TabIndex = 368;
			this.label13.Text = "Tip Incasare / Plata  ";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// button6
			// 
			this.button6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button6.BackgroundImage")));
			this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button6.FlatAppearance.BorderSize = 0;
			this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button6.Location = new System.Drawing.Point(613, 85);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(90, 20);
			this.button6.TabIndex = 367;
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button31_Click);
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
			this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(713, 85);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 20);
			this.button1.TabIndex = 366;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button30_Click);
			// 
			// ExpT
			// 
			this.ExpT.Location = new System.Drawing.Point(482, 35);
			this.ExpT.MaxDropDownItems = 40;
			this.ExpT.Name = "ExpT";
			this.ExpT.Size = new System.Drawing.Size(322, 21);
			this.ExpT.TabIndex = 238;
			this.ExpT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExpT_KeyPress);
			this.ExpT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ExpT_KeyUp);
			// 
			// NrActT
			// 
			this.NrActT.Location = new System.Drawing.Point(359, 59);
			this.NrActT.Name = "NrActT";
			this.NrActT.Size = new System.Drawing.Size(64, 20);
			this.NrActT.TabIndex = 236;
			// 
			// label12
			// 
			this.label12.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label12.Location = new System.Drawing.Point(240, 61);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(113, 21);
			this.label12.TabIndex = 237;
			this.label12.Text = "Doc / Nr. Act";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ComboAct
			// 
			this.ComboAct.FormattingEnabled = true;
			this.ComboAct.Location = new System.Drawing.Point(68, 59);
			this.ComboAct.MaxDropDownItems = 20;
			this.ComboAct.Name = "ComboAct";
			this.ComboAct.Size = new System.Drawing.Size(168, 21);
			this.ComboAct.TabIndex = 235;
			this.ComboAct.SelectedIndexChanged += new System.EventHandler(this.ComboAct_SelectedIndexChanged);
			this.ComboAct.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboAct_KeyPress);
			this.ComboAct.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboAct_KeyUp);
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label10.Location = new System.Drawing.Point(13, 61);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(50, 21);
			this.label10.TabIndex = 234;
			this.label10.Text = "Tip Act";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label8.Location = new System.Drawing.Point(422, 14);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 20);
			this.label8.TabIndex = 233;
			this.label8.Text = "Moneda";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ComboMon
			// 
			this.ComboMon.Location = new System.Drawing.Point(426, 35);
			this.ComboMon.Name = "ComboMon";
			this.ComboMon.Size = new System.Drawing.Size(54, 21);
			this.ComboMon.TabIndex = 232;
			this.ComboMon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboMon_KeyPress);
			this.ComboMon.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboMon_KeyUp);
			// 
			// label17
			// 
			this.label17.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label17.Location = new System.Drawing.Point(240, 14);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(115, 20);
			this.label17.TabIndex = 227;
			this.label17.Text = "Data";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DP1
			// 
			this.DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP1.Location = new System.Drawing.Point(240, 35);
			this.DP1.Name = "DP1";
			this.DP1.Size = new System.Drawing.Size(115, 20);
			this.DP1.TabIndex = 226;
			this.DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			this.DP1.ValueChanged += new System.EventHandler(this.DP1_ValueChanged);
			// 
			// ComboAng
			// 
			this.ComboAng.FormattingEnabled = true;
			this.ComboAng.Location = new System.Drawing.Point(12, 35);
			this.ComboAng.Name = "ComboAng";
			this.ComboAng.Size = new System.Drawing.Size(224, 21);
			this.ComboAng.TabIndex = 225;
			this.ComboAng.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboAng_KeyPress);
			this.ComboAng.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboAng_KeyUp);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label3.Location = new System.Drawing.Point(481, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(321, 20);
			this.label3.TabIndex = 190;
			this.label3.Text = "Explicatii";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SumaT
			// 
			this.SumaT.Location = new System.Drawing.Point(359, 35);
			this.SumaT.Name = "SumaT";
			this.SumaT.Size = new System.Drawing.Size(64, 20);
			this.SumaT.TabIndex = 187;
			this.SumaT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SumaT_KeyUp);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label2.Location = new System.Drawing.Point(359, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 20);
			this.label2.TabIndex = 188;
			this.label2.Text = "Suma";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label1.Location = new System.Drawing.Point(9, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(227, 20);
			this.label1.TabIndex = 186;
			this.label1.Text = "Introduceti clientul / angajatul";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Lista
			// 
			this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader10,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader7,
				this.columnHeader6,
				this.columnHeader8,
				this.columnHeader9,
				this.columnHeader11});
			this.Lista.FullRowSelect = true;
			this.Lista.GridLines = true;
			this.Lista.Location = new System.Drawing.Point(12, 239);
			this.Lista.Name = "Lista";
			this.Lista.Size = new System.Drawing.Size(810, 247);
			this.Lista.TabIndex = 225;
			this.Lista.UseCompatibleStateImageBehavior = false;
			this.Lista.View = System.Windows.Forms.View.Details;
			this.Lista.DoubleClick += new System.EventHandler(this.Lista_DoubleClick);
			this.Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lista_MouseDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Nr.";
			this.columnHeader1.Width = 28;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Tip Act";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 64;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Nr Act";
			this.columnHeader10.Width = 82;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Nume Angajat";
			this.columnHeader3.Width = 196;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Data";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader4.Width = 98;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Suma";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 78;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Moneda";
			this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader7.Width = 54;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Explicatii";
			this.columnHeader6.Width = 199;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Tip Incasare/Plata";
			this.columnHeader8.Width = 120;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Functia";
			this.columnHeader9.Width = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox2.Controls.Add(this.CheckD);
			this.groupBox2.Controls.Add(this.ComboIPC);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.button3);
			this.groupBox2.Controls.Add(this.button4);
			this.groupBox2.Controls.Add(this.ExpTC);
			this.groupBox2.Controls.Add(this.ComboActC);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.ComboMonC);
			this.groupBox2.Controls.Add(this.Suma2);
			this.groupBox2.Controls.Add(this.DP2C);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.DP1C);
			this.groupBox2.Controls.Add(this.ComboAngC);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.Suma1);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Location = new System.Drawing.Point(12, 122);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(809, 111);
			this.groupBox2.TabIndex = 233;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Criterii de cautare";
			// 
			// CheckD
			// 
			this.CheckD.AutoSize = true;
			this.CheckD.Checked = true;
			this.CheckD.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CheckD.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CheckD.ForeColor = System.Drawing.Color.Red;
			this.CheckD.Location = new System.Drawing.Point(241, 15);
			this.CheckD.Name = "CheckD";
			this.CheckD.Size = new System.Drawing.Size(15, 14);
			this.CheckD.TabIndex = 381;
			this.CheckD.UseVisualStyleBackColor = true;
			this.CheckD.CheckedChanged += new System.EventHandler(this.CheckD_CheckedChanged);
			// 
			// ComboIPC
			// 
			this.ComboIPC.FormattingEnabled = true;
			this.ComboIPC.Location = new System.Drawing.Point(611, 58);
			this.ComboIPC.MaxDropDownItems = 20;
			this.ComboIPC.Name = "ComboIPC";
			this.ComboIPC.Size = new System.Drawing.Size(192, 21);
			this.ComboIPC.TabIndex = 371;
			this.ComboIPC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboIPC_KeyUp);
			// 
			// label14
			// 
			this.label14.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label14.Location = new System.Drawing.Point(426, 59);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(179, 21);
			this.label14.TabIndex = 370;
			this.label14.Text = "Tip Incasare / Plata  ";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// button3
			// 
			this.button3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3.BackgroundImage")));
			this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button3.FlatAppearance.BorderSize = 0;
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button3.Location = new System.Drawing.Point(677, 82);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(130, 25);
			this.button3.TabIndex = 379;
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button2_Click_1);
			// 
			// button4
			// 
			this.button4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.button4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button4.BackgroundImage")));
			this.button4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button4.FlatAppearance.BorderSize = 0;
			this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button4.Location = new System.Drawing.Point(652, 86);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(16, 16);
			this.button4.TabIndex = 368;
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click_1);
			// 
			// ExpTC
			// 
			this.ExpTC.Location = new System.Drawing.Point(481, 34);
			this.ExpTC.MaxDropDownItems = 40;
			this.ExpTC.Name = "ExpTC";
			this.ExpTC.Size = new System.Drawing.Size(322, 21);
			this.ExpTC.TabIndex = 239;
			this.ExpTC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExpTC_KeyPress);
			this.ExpTC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ExpTC_KeyUp);
			// 
			// ComboActC
			// 
			this.ComboActC.FormattingEnabled = true;
			this.ComboActC.Location = new System.Drawing.Point(68, 58);
			this.ComboActC.MaxDropDownItems = 20;
			this.ComboActC.Name = "ComboActC";
			this.ComboActC.Size = new System.Drawing.Size(168, 21);
			this.ComboActC.TabIndex = 237;
			this.ComboActC.SelectedIndexChanged += new System.EventHandler(this.ComboActC_SelectedIndexChanged);
			this.ComboActC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboActC_KeyUp);
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label11.Location = new System.Drawing.Point(12, 58);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(50, 21);
			this.label11.TabIndex = 236;
			this.label11.Text = "Tip Act";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label9.Location = new System.Drawing.Point(421, 11);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 20);
			this.label9.TabIndex = 237;
			this.label9.Text = "Moneda";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ComboMonC
			// 
			this.ComboMonC.Location = new System.Drawing.Point(425, 34);
			this.ComboMonC.Name = "ComboMonC";
			this.ComboMonC.Size = new System.Drawing.Size(54, 21);
			this.ComboMonC.TabIndex = 236;
			this.ComboMonC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboMonC_KeyPress);
			this.ComboMonC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboMonC_KeyUp);
			// 
			// Suma2
			// 
			this.Suma2.Location = new System.Drawing.Point(359, 58);
			this.Suma2.Name = "Suma2";
			this.Suma2.Size = new System.Drawing.Size(63, 20);
			this.Suma2.TabIndex = 234;
			this.Suma2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Suma2_KeyUp);
			// 
			// DP2C
			// 
			this.DP2C.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP2C.Location = new System.Drawing.Point(240, 58);
			this.DP2C.Name = "DP2C";
			this.DP2C.Size = new System.Drawing.Size(115, 20);
			this.DP2C.TabIndex = 233;
			this.DP2C.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label4.Location = new System.Drawing.Point(239, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(116, 20);
			this.label4.TabIndex = 227;
			this.label4.Text = "Data intre";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DP1C
			// 
			this.DP1C.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP1C.Location = new System.Drawing.Point(240, 34);
			this.DP1C.Name = "DP1C";
			this.DP1C.Size = new System.Drawing.Size(115, 20);
			this.DP1C.TabIndex = 226;
			this.DP1C.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			this.DP1C.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
			// 
			// ComboAngC
			// 
			this.ComboAngC.FormattingEnabled = true;
			this.ComboAngC.Location = new System.Drawing.Point(12, 34);
			this.ComboAngC.Name = "ComboAngC";
			this.ComboAngC.Size = new System.Drawing.Size(224, 21);
			this.ComboAngC.TabIndex = 225;
			this.ComboAngC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboAngC_KeyPress);
			this.ComboAngC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboAngC_KeyUp);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label5.Location = new System.Drawing.Point(482, 11);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(319, 20);
			this.label5.TabIndex = 190;
			this.label5.Text = "Explicatii";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Suma1
			// 
			this.Suma1.Location = new System.Drawing.Point(359, 34);
			this.Suma1.Name = "Suma1";
			this.Suma1.Size = new System.Drawing.Size(63, 20);
			this.Suma1.TabIndex = 187;
			this.Suma1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Suma1_KeyUp);
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label6.Location = new System.Drawing.Point(359, 11);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(63, 20);
			this.label6.TabIndex = 188;
			this.label6.Text = "Suma intre";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label7.Location = new System.Drawing.Point(9, 14);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(227, 21);
			this.label7.TabIndex = 186;
			this.label7.Text = "Selectati angajatul";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PrintA4
			// 
			this.PrintA4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PrintA4.Checked = true;
			this.PrintA4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.PrintA4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PrintA4.Location = new System.Drawing.Point(88, 488);
			this.PrintA4.Name = "PrintA4";
			this.PrintA4.Size = new System.Drawing.Size(53, 16);
			this.PrintA4.TabIndex = 236;
			this.PrintA4.Text = "A5";
			this.PrintA4.CheckedChanged += new System.EventHandler(this.PrintA4_CheckedChanged);
			// 
			// PrintA5
			// 
			this.PrintA5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PrintA5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PrintA5.Location = new System.Drawing.Point(88, 505);
			this.PrintA5.Name = "PrintA5";
			this.PrintA5.Size = new System.Drawing.Size(53, 16);
			this.PrintA5.TabIndex = 237;
			this.PrintA5.Text = "A4";
			this.PrintA5.CheckedChanged += new System.EventHandler(this.PrintA5_CheckedChanged);
			// 
			// button9
			// 
			this.button9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button9.BackgroundImage")));
			this.button9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button9.FlatAppearance.BorderSize = 0;
			this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button9.Location = new System.Drawing.Point(625, 493);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(100, 25);
			this.button9.TabIndex = 337;
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// button10
			// 
			this.button10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button10.BackgroundImage")));
			this.button10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button10.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button10.FlatAppearance.BorderSize = 0;
			this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button10.Location = new System.Drawing.Point(728, 493);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(100, 25);
			this.button10.TabIndex = 336;
			this.button10.UseVisualStyleBackColor = true;
			this.button10.Click += new System.EventHandler(this.button10_Click);
			// 
			// button5
			// 
			this.button5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button5.BackgroundImage")));
			this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button5.FlatAppearance.BorderSize = 0;
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button5.Location = new System.Drawing.Point(12, 496);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(70, 20);
			this.button5.TabIndex = 364;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button2_Click_2);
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
			this.ListaSugestii.Location = new System.Drawing.Point(812, 496);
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
			// columnHeader11
			// 
			this.columnHeader11.Text = "BI";
			this.columnHeader11.Width = 0;
			// 
			// Dispozitie
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			this.ClientSize = new System.Drawing.Size(832, 521);
			this.Controls.Add(this.ListaSugestii);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button9);
			this.Controls.Add(this.button10);
			this.Controls.Add(this.PrintA4);
			this.Controls.Add(this.PrintA5);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.Lista);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "Dispozitie";
			this.Text = "Dispozitie de Plata / Incasare & Bon / Chitanta Fiscala ";
			this.Load += new System.EventHandler(this.Dispozitie_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
