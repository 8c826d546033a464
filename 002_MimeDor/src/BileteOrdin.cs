/*
 * Manages bilete la ordin: rows in the biletOrdin table, each tied to one firm through DF.IdFirma.
 * On load the form sets up tooltips, the export/print context menu and the date pickers, then
 * UpdateCombo fills the pick lists from the database. The add button (button6_Click) validates the
 * entry fields, inserts a row and refreshes. The delete button (button5_Click) removes the
 * selected rows by their hidden Id. The search button calls Afiseaza, which lists the matching
 * notes with a running balance and a total. Conect and DF are read by every query, so the caller
 * must set them before the form loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
namespace MimeDor
{
	public class BileteOrdin : System.Windows.Forms.Form
	{
		private ContextMenu Meniu;
		public System.Windows.Forms.ToolTip ToolTip1;
		private System.Windows.Forms.ListView Lista;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.TextBox SumaT;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox ComboTip;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox ComboBanca;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox ComboMon;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.DateTimePicker DS;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.DateTimePicker D2;
		private System.Windows.Forms.ComboBox ComboTipC;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox ComboBancaC;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox ComboMonC;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox ComboC;
		private System.Windows.Forms.ComboBox ComboCC;
		public System.Windows.Forms.DateTimePicker D1;
		public System.Windows.Forms.TextBox SoldT;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button25;
		private System.Windows.Forms.Button button26;
		public System.Windows.Forms.ListView ListaSugestii;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader20;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader21;
		/// <summary>
		/// One suggestion helper is shared by every KeyUp handler; each handler first rebinds it
		/// with ListaSS to the combo that raised the event, then calls Show.
		/// </summary>
		private ListaS ss=new ListaS(null,null,"","");
		/// <summary>
		/// Connection string handed to each new MidBase. It is empty by default, and UpdateCombo
		/// already queries during Load, so it must be assigned before the form is shown.
		/// </summary>
		public string Conect="";
		/// <summary>
		/// Background colour for alternate rows. It is applied when Lista.Items.Count is odd just
		/// before an item is added, so rows 1, 3, 5 (zero-based) are tinted.
		/// </summary>
		public Color ListaC=Color.FromArgb(237, 243, 252);
		/// <summary>
		/// IdFirma scopes every select, insert and filter to one firm; AutoCom and SugCom are
		/// passed to the autocompletion and suggestion helpers.
		/// </summary>
		public DateFirma DF=new DateFirma();   
		/// <summary>
		/// Its AccesFer("00") result decides export and print access in the context-menu handlers.
		/// </summary>
		public UserP Us=new UserP();   
		private System.ComponentModel.IContainer components = null;



		/// <summary>
		/// InitializeComponent must run first, because FindAllControls walks controls that exist
		/// only after it has created them.
		/// </summary>
		public BileteOrdin()
		{
            InitializeComponent();
			Criptare a=new Criptare();
			a.FindAllControls(this);
		}


        private void BileteOrdin_Load(object sender, EventArgs e)
		{
				ToolTip1.SetToolTip(button26,"Se inchide fereastra curenta \nsi se revine la meniul principal");
				ToolTip1.SetToolTip(button25,"Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");

				ToolTip1.SetToolTip(Lista,"Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
				ToolTip1.SetToolTip(button3,"Se sterg din baza de date biletele selectate");
				ToolTip1.SetToolTip(button1,"Se introduce in baza de date un bilet la ordin nou");
				ToolTip1.SetToolTip(button2,"Se afiseaza biletele la ordin care indeplinesc criteriile selectate");

				// The menu handlers are attached by position, so items must stay in this Add
				// order: index 0 to 4 map to apartament_Click0 to apartament_Click4.
				this.Meniu = new ContextMenu();
				this.Meniu.MenuItems.Add("Export in fisier Excel");
				this.Meniu.MenuItems.Add("Export in fisier (CSV)");
				this.Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
				this.Meniu.MenuItems.Add("Export in fisier Text");
				this.Meniu.MenuItems.Add("Printeaza");
				this.Meniu.MenuItems[0].Click += new System.EventHandler(apartament_Click0);
				this.Meniu.MenuItems[1].Click += new System.EventHandler(apartament_Click1);
				this.Meniu.MenuItems[2].Click += new System.EventHandler(apartament_Click2);
				this.Meniu.MenuItems[3].Click += new System.EventHandler(apartament_Click3);
				this.Meniu.MenuItems[4].Click += new System.EventHandler(apartament_Click4);

                // The index matters, not the text: 0 is Incasare and 1 is Plata. The insert stores
                // ComboTip.SelectedIndex as Tip, the search filters on ComboTipC.SelectedIndex,
                // and Afiseaza reads "0" as Incasare, so reordering these items would change the
                // meaning of stored rows.
                ComboTip.Items.Add("Incasare");
                ComboTip.Items.Add("Plata");
                ComboTipC.Items.Add("Incasare");
                ComboTipC.Items.Add("Plata");

				// All three pickers use the same day - month - year format and start at today, so
				// the initial search range D1..D2 covers a single day.
				DS.Format=DateTimePickerFormat.Custom;
				DS.CustomFormat="dd - MM - yyyy";
				DS.Value=System.DateTime.Now;


				D1.Format=DateTimePickerFormat.Custom;
				D1.CustomFormat="dd - MM - yyyy";
				D1.Value=System.DateTime.Now;

				D2.Format=DateTimePickerFormat.Custom;
				D2.CustomFormat="dd - MM - yyyy";
				D2.Value=System.DateTime.Now;

                
				// Runs after the Tip items are added and needs Conect and DF already set.
				UpdateCombo();
		}


		/// <summary>
		/// Rebuilds the currency, bank and client lists. Every value goes into both the entry combo
		/// and its search twin, so the two always offer the same choices.
		/// </summary>
		private void UpdateCombo()
		{
			ComboMon.Items.Clear();
			ComboMonC.Items.Clear();

			  // RON is added before the query, so it is index 0 and the default even when the
			  // valute table returns no rows.
			  ComboMon.Items.Add("RON");
			  ComboMon.SelectedIndex=0;
			    ComboMonC.Items.Add("RON");
			   ComboMonC.SelectedIndex=0;
			  
			 MidBase sql=new MidBase(Conect);
			 string tt="select Valuta from valute order by Valuta";
			 ArrayList aa=sql.ExecSql(tt);
			 for(int k=0;k<aa.Count;k++) 
			 {
			    ComboMon.Items.Add(((ArrayList)aa[k])[0].ToString());
			    ComboMonC.Items.Add(((ArrayList)aa[k])[0].ToString());
			 }

			 ComboBanca.Items.Clear();
			 ComboBancaC.Items.Clear();
			 // group by yields each distinct bank name once, taken only from this firm's existing
			 // notes; collate nocase sorts the names ignoring letter case.
			 tt="select Banca from biletOrdin where IdFirma="+ DF.IdFirma+" group by Banca order by Banca collate nocase";  
			 aa=sql.ExecSql(tt);
			 for(int k=0;k<aa.Count;k++) 
			 {
			     ComboBanca.Items.Add(((ArrayList)aa[k])[0].ToString());
			     ComboBancaC.Items.Add(((ArrayList)aa[k])[0].ToString());
			 }


			 ComboC.Items.Clear();
			 ComboCC.Items.Clear();
			 tt="select Client from biletOrdin where IdFirma="+ DF.IdFirma+" group by Client order by Client collate nocase";  
			 aa=sql.ExecSql(tt);
			 for(int k=0;k<aa.Count;k++) 
			 {
			     ComboC.Items.Add(((ArrayList)aa[k])[0].ToString());
			     ComboCC.Items.Add(((ArrayList)aa[k])[0].ToString());
			 }
		}

        private void ButClose_Click(object sender, EventArgs e)
		{
					 
		}

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
					 
		}


		/// <summary>
		/// Rebuilds Lista from the search criteria. Rows are listed by due date, and each row
		/// updates a running balance that starts from SoldT; a blank spacer row and a TOTAL row are
		/// appended when anything was shown.
		/// </summary>
		private void Afiseaza()
		{
			Lista.Items.Clear();
			MidBase sql=new MidBase(Conect);
			string t="select Banca,Suma,Mon,Tip,AnS,LunaS,ZiS,Client,Id from biletOrdin where IdFirma="+ DF.IdFirma;

            // An empty combo adds no filter. Single quotes are doubled so the text stays inside
            // the SQL literal; bank and currency must match exactly.
            if (ComboBancaC.Text.Length > 0) t=t+" and Banca='"+ComboBancaC.Text.Replace("'","''")+"'";
            if (ComboMonC.Text.Length > 0) t=t+" and Mon='"+ComboMonC.Text.Replace("'","''")+"'";
            // Filters on the index rather than the text, because Tip is stored as 0 or 1.
            if (ComboTipC.SelectedIndex != -1) t=t+" and Tip="+ComboTipC.SelectedIndex.ToString();

			// The due date is stored as three integer columns, so each bound is written as a
			// year/month/day comparison and both ends are inclusive. For example, with D1 on day
			// 15 of month 3 of year Y, rows in year Y+1, in month 4 of Y, or on day 15 or later of
			// month 3 of Y match, but day 14 of month 3 does not.
			t=t+" and (AnS>"+D1.Value.Year.ToString()+" or (AnS="+D1.Value.Year.ToString()+" and LunaS>"+D1.Value.Month.ToString()+") or (AnS="+D1.Value.Year.ToString()+" and LunaS="+D1.Value.Month.ToString()+" and ZiS>="+ D1.Value.Day.ToString() +")) and (AnS<"+D2.Value.Year.ToString()+" or (AnS="+D2.Value.Year.ToString()+" and LunaS<"+D2.Value.Month.ToString()+") or (AnS="+D2.Value.Year.ToString()+" and LunaS="+D2.Value.Month.ToString()+" and ZiS<="+ D2.Value.Day.ToString() +"))";

            // Unlike bank and currency, the client filter is a substring match.
            if (ComboCC.Text != "") t=t+" and Client like '%"+ ComboCC.Text.Replace("'","''") +"%'";


			// Sorting by due date first makes the running balance follow chronological order.
			t=t + " order by AnS,LunaS,ZiS,Banca,Client,Id";
			ArrayList aa=sql.ExecSql(t);
			int i=0;
			decimal stt=0;
			Lista.BeginUpdate();
			for(int k=0;k<aa.Count;k++) 
				{          
					i++;

					string [] values = new string[8];
					// The opening-balance row is considered only while handling the first result
					// row, so it never appears when the query returns nothing. Empty, unparseable
					// or zero SoldT produces no row and leaves the balance at 0.
					if (k==0)
					{
						decimal stti=0;
						if (SoldT.Text != "")
						{
							try{
							    // Rounded to two decimals with halves away from zero, so 10.005
							    // becomes 10.01.
							    stt=stti=Math.Round(Convert.ToDecimal(SoldT.Text), 2,MidpointRounding.AwayFromZero);
							}
							catch{}
						}
                        if (stti != 0)
                        {
                            values[1] = "Sold Initial"; values[2] = stti.ToString();
                            ListViewItem listViewItemi = new ListViewItem(values);
                            if (Lista.Items.Count % 2 == 1) listViewItemi.BackColor = ListaC;
                            Lista.Items.Add(listViewItemi);
                        }
					}

					// i counts only database rows, so the opening-balance row carries no number.
					values[0]=i.ToString()+".";
					values[1]=((ArrayList)aa[k])[0].ToString();
					values[2]=((ArrayList)aa[k])[1].ToString();
					values[3]=((ArrayList)aa[k])[2].ToString();
					
						// Tip "0" adds the amount to the balance and any other value subtracts it.
						// An amount that fails to parse is skipped in the balance, but its row is
						// still shown.
						if (((ArrayList)aa[k])[3].ToString()=="0")
						{
							values[6]="Incasare";
							try{
								stt+=Convert.ToDecimal(((ArrayList)aa[k])[1].ToString());
							}
							catch{}
						}
						else
						{
						      
							try{
							    stt-=Convert.ToDecimal(((ArrayList)aa[k])[1].ToString());
								}
							catch{    }
							values[6]="Plata";
							// Payments are shown with a "- " prefix; the underlying Suma text is
							// unchanged.
							values[2]="- "+values[2];
						}

					// Rebuilds the due date as zero-padded "dd - MM - yyyy", matching the pickers:
					// day 5 of month 3 shows as "05 - 03 - " followed by the year.
					values[5]=((ArrayList)aa[k])[6].ToString().PadLeft(2, '0')+" - "+((ArrayList)aa[k])[5].ToString().PadLeft(2, '0')+" - "+((ArrayList)aa[k])[4].ToString();
					values[4]=((ArrayList)aa[k])[7].ToString();
					// Column 7 is the zero-width Id column that the delete handler reads.
					values[7]=((ArrayList)aa[k])[8].ToString();
					 
					ListViewItem listViewItem = new ListViewItem(values);
					if (Lista.Items.Count % 2 == 1) listViewItem.BackColor=ListaC;
					if (values[6]=="Incasare")
						listViewItem.ForeColor=Color.Blue;
					else
						listViewItem.ForeColor=Color.Red;

					Lista.Items.Add(listViewItem);
				}

			// Worked example: SoldT 100, one Incasare of 50 and one Plata of 30 give a TOTAL of
			// 120, formatted by Criptare.transf.
			if (Lista.Items.Count > 0)
			{
			Criptare a=new Criptare();
			string [] values1 = new string[8];
			// The spacer item is built from values1 before any of its cells are filled, so it
			// shows blank; the TOTAL item is then constructed from the filled array.
			ListViewItem listViewItem1 = new ListViewItem(values1);				
            if (Lista.Items.Count % 2 == 1) listViewItem1.BackColor = ListaC;
            Lista.Items.Add(listViewItem1);
			values1[1]="TOTAL";
			values1[2]=a.transf(Convert.ToDecimal(stt));
			listViewItem1 = new ListViewItem(values1);
            if (Lista.Items.Count % 2 == 1) listViewItem1.BackColor = ListaC;
            Lista.Items.Add(listViewItem1);		
	
			}
			Lista.EndUpdate();
		}

		private void button1_Click(object sender, EventArgs e)
		{
	
		}

		private void ComboMon_SelectedIndexChanged(object sender, EventArgs e)
		{
				
		}

		private void button2_Click(object sender, EventArgs e)
		{
				  		
		}

		private void dateTimePicker1_ValueChanged_1(object sender, EventArgs e)
		{
					
		}



		/// <summary>
		/// The export helper receives the access flag and returns a message, which is shown only
		/// when non-empty.
		/// </summary>
		private void apartament_Click0(object sender, EventArgs e)
		{
			ExportFP Exp=new ExportFP();
			Exp.NuAcces=Us.AccesFer("00");
			string Mesaj=Exp.ExportExcel(Lista);
			if (Mesaj!="")
				new MessageBoxF( 2,Mesaj , "Mesaj !!!").ShowDialog();
		}

		private void apartament_Click1(object sender, EventArgs e)
		{
			ExportFP Exp=new ExportFP();
		    Exp.NuAcces=Us.AccesFer("00");//Printare
			// The separator argument selects the format: "," here, "|" for the pipe export and ""
			// for plain text. These three handlers always show the returned message.
			string Mesaj=Exp.ExportFile(Lista,",");
			new MessageBoxF( 2,Mesaj , "Mesaj !!!").ShowDialog();
		}

		private void apartament_Click2(object sender, EventArgs e)
		{
			ExportFP Exp=new ExportFP();
			Exp.NuAcces=Us.AccesFer("00");//Printare
			string Mesaj=Exp.ExportFile(Lista,"|");
			new MessageBoxF( 2,Mesaj , "Mesaj !!!").ShowDialog();
		}

		private void apartament_Click3(object sender, EventArgs e)
		{
			ExportFP Exp=new ExportFP();
			Exp.NuAcces=Us.AccesFer("00");//Printare
			string Mesaj=Exp.ExportFile(Lista,"");
			new MessageBoxF( 2,Mesaj , "Mesaj !!!").ShowDialog();
		}
		private void apartament_Click4(object sender, EventArgs e)
		{
			ExportFP Exp=new ExportFP();
			// A true result from AccesFer means access is denied (it is the value assigned to
			// NuAcces above), so printing is refused with an explanation.
			if (Us.AccesFer("00"))//Printare
			{
				new MessageBoxF( 3,"Nu aveti acces la exportul datelor !!!", "ATENTIE !!!","Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
			}
			else
			{
				string mesaj=Exp.PrintFile(Lista,"");
			}
		}

		private void Lista_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Opens the export menu at the cursor, in coordinates relative to Lista.
				Meniu.Show(Lista, new Point(e.X, e.Y));
			}

		}

		private void button3_Click(object sender, EventArgs e)
		{

		}

		private void button4_Click(object sender, EventArgs e)
		{
			
		}

		private void ComboBanca_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A new autocompletion helper is created on every keypress, with DF.AutoCom passed in;
			// the other KeyPress handlers follow the same pattern for their own combos.
			AutoCompleteCombo aa= new AutoCompleteCombo(DF.AutoCom);
			aa.AutoComplete(ComboBanca,e);			  		 
		}

		private void ComboMon_KeyPress(object sender, KeyPressEventArgs e)
		{
			AutoCompleteCombo aa= new AutoCompleteCombo(DF.AutoCom);
			aa.AutoComplete(ComboMon,e);	
		}

		private void ComboTip_KeyPress(object sender, KeyPressEventArgs e)
		{
			AutoCompleteCombo aa= new AutoCompleteCombo(DF.AutoCom);
			aa.AutoComplete(ComboTip,e);	
		}

		private void ComboBancaC_KeyPress(object sender, KeyPressEventArgs e)
		{
			AutoCompleteCombo aa= new AutoCompleteCombo(DF.AutoCom);
			aa.AutoComplete(ComboBancaC,e);	
		}

		private void ComboMonC_KeyPress(object sender, KeyPressEventArgs e)
		{
			AutoCompleteCombo aa= new AutoCompleteCombo(DF.AutoCom);
			aa.AutoComplete(ComboMonC,e);	
		}

		private void ComboCC_KeyPress(object sender, KeyPressEventArgs e)
		{
			AutoCompleteCombo aa= new AutoCompleteCombo(DF.AutoCom);
			aa.AutoComplete(ComboCC,e);			
		}

		private void ComboTipC_KeyPress(object sender, KeyPressEventArgs e)
		{
			AutoCompleteCombo aa= new AutoCompleteCombo(DF.AutoCom);
			aa.AutoComplete(ComboTipC,e);	
		}

		/// <summary>
		/// Click handler for button1 (add). It checks bank, amount, type and client in that order,
		/// and the first failure shows a message and returns without touching the database.
		/// </summary>
		private void button6_Click(object sender, EventArgs e)
		{
            if (ComboBanca.Text == "")
            {
                new MessageBoxF(1, "Nu ati introdus numele bancii !!!", "ATENTIE !!!").ShowDialog();
                return;
            }

            if (SumaT.Text == "")
            {
                new MessageBoxF(1, "Nu ati introdus suma !!!", "ATENTIE !!!").ShowDialog();
                return;
            }

			decimal SD=0;
			try{	
			    // The amount is rounded to two decimals before insertion; text that does not
			    // convert is rejected.
			    SD=Math.Round(Convert.ToDecimal(SumaT.Text), 2,MidpointRounding.AwayFromZero);
				}
			catch{
				new MessageBoxF( 1,"Nu ati introdus o suma valida !!!", "ATENTIE !!!").ShowDialog();
                return;
			    }

			// TT is the Tip index that will be stored: 0 or 1, or -1 when nothing is selected.
			int TT=ComboTip.SelectedIndex ;
			if (TT==-1) { new MessageBoxF( 1,"Nu ati introdus numele bancii !!!", "ATENTIE !!!").ShowDialog(); return;}
			
			if (ComboC.Text == "") { new MessageBoxF( 1,"Nu ati introdus numele clientului !!!", "ATENTIE !!!").ShowDialog(); return;}
			// The quote-doubled text is written back into ComboC and used as-is in the insert,
			// while bank and currency are escaped inline in the statement.
			ComboC.Text=ComboC.Text.Replace("'","''");
			if (ComboC.Text.Length > 250) ComboC.Text=ComboC.Text.Substring(0,250);

			MidBase sql=new MidBase(Conect);
			// DS is split into year, month and day columns, the same layout Afiseaza filters and
			// sorts on.
			String t="insert into biletOrdin (Banca,Suma,Mon,Tip,AnS,LunaS,ZiS,IdFirma,Client) values ('"+ComboBanca.Text.Replace("'","''")+"','"+SD.ToString()+"','"+ComboMon.Text.Replace("'","''")+"','"+TT.ToString()+"','"+DS.Value.Year.ToString()+"','"+DS.Value.Month.ToString()+"','"+DS.Value.Day.ToString()+"','"+DF.IdFirma+"','"+ComboC.Text.ToString()+"')";
			Boolean ok=sql.ExecSqlFara(t);
			if (ok)
			{
				new MessageBoxF(2,"S-a introdus biletul la ordin in baza de date !!!", "Mesaj !!!").ShowDialog();
				// The lists are reloaded only when the bank name was typed rather than picked, so
				// a new bank appears in both bank combos.
				if (ComboBanca.SelectedIndex==-1)
					UpdateCombo();

			    ComboBanca.Text="";
				SumaT.Text="";
				ComboTip.Text="";
				ComboC.Text="";
				// The refresh reuses whatever search criteria are currently set in the lower group
				// box.
				Afiseaza();
			}
			else
			{
				new MessageBoxF(3,"Nu se poate introduce biletul la ordin !!!", "ATENTIE !!!").ShowDialog();
			}
					
		}

		/// <summary>
		/// Click handler for button3 (delete). It issues one delete per selected row, using the
		/// hidden Id in SubItems[7]; k counts only statements that ExecSqlFara reports as
		/// succeeded. The list is then rebuilt.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			int k=0;
			MidBase sql=new MidBase(Conect);
			string mm="";
			for(int i=0;i<Lista.Items.Count;i++)
			{
				if (Lista.Items[i].Selected)
				{
					mm="delete from biletOrdin where Id="+Lista.Items[i].SubItems[7].Text;
					Boolean ok=sql.ExecSqlFara(mm);
					if(ok) 
						k++;
				     
				}
			}		
			new MessageBoxF(2,"S-au sters "+k+" bilete la ordin !!!", "Mesaj !!!").ShowDialog();
			Afiseaza();
		}

        private void button5_Click_1(object sender, EventArgs e)
		{
			// Click handler for button2 (search).
			Afiseaza();
		}

		private void button26_Click(object sender, EventArgs e)
		{
			// Disposing closes the form.
			Dispose();
		}

		private void button25_Click(object sender, EventArgs e)
		{
			ManualUtilizare manualWindow=new ManualUtilizare();
            manualWindow.Show("https://manual.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/");
		}

		private void ComboBanca_KeyUp(object sender, KeyEventArgs e)
		{
			// Rebinds the shared suggestion helper to this combo and passes it the key code; the
			// KeyUp handlers below do the same for their own combos.
			ss.ListaSS(ComboBanca ,ListaSugestii ,"" ,DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboMon_KeyUp(object sender, KeyEventArgs e)
		{
			ss.ListaSS(ComboMon ,ListaSugestii ,"" ,DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboC_KeyUp(object sender, KeyEventArgs e)
		{
			ss.ListaSS(ComboC ,ListaSugestii ,"" ,DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboTip_KeyUp(object sender, KeyEventArgs e)
		{
			ss.ListaSS(ComboTip ,ListaSugestii ,"" ,DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboBancaC_KeyUp(object sender, KeyEventArgs e)
		{
			ss.ListaSS(ComboBancaC ,ListaSugestii ,"" ,DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboMonC_KeyUp(object sender, KeyEventArgs e)
		{
			ss.ListaSS(ComboMonC ,ListaSugestii ,"" ,DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboCC_KeyUp(object sender, KeyEventArgs e)
		{
			ss.ListaSS(ComboCC ,ListaSugestii ,"" ,DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboTipC_KeyUp(object sender, KeyEventArgs e)
		{
			ss.ListaSS(ComboTipC ,ListaSugestii ,"" ,DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void SumaT_KeyUp(object sender, KeyEventArgs e)
		{

			Criptare cp=new Criptare();
			// Both amount boxes (SumaT here, SoldT below) run Criptare.Virgula on every key
			// release.
			cp.Virgula(SumaT,e);
		}

		private void SoldT_KeyUp(object sender, KeyEventArgs e)
		{

			Criptare cp=new Criptare();
			cp.Virgula(SoldT,e);
		}
		// ============================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BileteOrdin));
            this.Lista = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ComboC = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DS = new System.Windows.Forms.DateTimePicker();
            this.SumaT = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ComboTip = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ComboBanca = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ComboMon = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.SoldT = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.D1 = new System.Windows.Forms.DateTimePicker();
            this.ComboCC = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.D2 = new System.Windows.Forms.DateTimePicker();
            this.ComboTipC = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ComboBancaC = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ComboMonC = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.button25 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.ListaSugestii = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lista
            // 
            this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18});
            this.Lista.FullRowSelect = true;
            this.Lista.GridLines = true;
            this.Lista.Location = new System.Drawing.Point(5, 132);
            this.Lista.Name = "Lista";
            this.Lista.Size = new System.Drawing.Size(823, 396);
            this.Lista.TabIndex = 223;
            this.Lista.UseCompatibleStateImageBehavior = false;
            this.Lista.View = System.Windows.Forms.View.Details;
            this.Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lista_MouseDown);
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Nr.";
            this.columnHeader11.Width = 31;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Banca";
            this.columnHeader12.Width = 216;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Suma";
            this.columnHeader13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader13.Width = 75;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Moneda";
            this.columnHeader14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader14.Width = 58;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Nume Client";
            this.columnHeader15.Width = 224;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Data Scadenta";
            this.columnHeader16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader16.Width = 105;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Tip";
            this.columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader17.Width = 87;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Id";
            this.columnHeader18.Width = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.ComboC);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.DS);
            this.groupBox1.Controls.Add(this.SumaT);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.ComboTip);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.ComboBanca);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.ComboMon);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(5, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(823, 60);
            this.groupBox1.TabIndex = 222;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Date Bilete";
            // 
            // button3
            // 
            this.button3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3.BackgroundImage")));
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(706, 13);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 20);
            this.button3.TabIndex = 372;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button5_Click);
            // 
            // ComboC
            // 
            this.ComboC.FormattingEnabled = true;
            this.ComboC.Location = new System.Drawing.Point(339, 35);
            this.ComboC.Name = "ComboC";
            this.ComboC.Size = new System.Drawing.Size(154, 21);
            this.ComboC.TabIndex = 215;
            this.ComboC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboC_KeyUp);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(705, 36);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 20);
            this.button1.TabIndex = 371;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button6_Click);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Location = new System.Drawing.Point(483, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 21);
            this.label3.TabIndex = 214;
            this.label3.Text = "Data Scadenta";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(336, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 21);
            this.label1.TabIndex = 213;
            this.label1.Text = "Nume Client";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DS
            // 
            this.DS.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DS.Location = new System.Drawing.Point(494, 35);
            this.DS.Name = "DS";
            this.DS.Size = new System.Drawing.Size(109, 20);
            this.DS.TabIndex = 212;
            this.DS.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            this.DS.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // SumaT
            // 
            this.SumaT.Location = new System.Drawing.Point(232, 35);
            this.SumaT.Name = "SumaT";
            this.SumaT.Size = new System.Drawing.Size(55, 20);
            this.SumaT.TabIndex = 4;
            this.SumaT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SumaT_KeyUp);
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label11.Location = new System.Drawing.Point(232, 12);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 19);
            this.label11.TabIndex = 201;
            this.label11.Text = "Suma";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboTip
            // 
            this.ComboTip.FormattingEnabled = true;
            this.ComboTip.Location = new System.Drawing.Point(604, 35);
            this.ComboTip.Name = "ComboTip";
            this.ComboTip.Size = new System.Drawing.Size(76, 21);
            this.ComboTip.TabIndex = 9;
            this.ComboTip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboTip_KeyPress);
            this.ComboTip.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboTip_KeyUp);
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label8.Location = new System.Drawing.Point(606, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 21);
            this.label8.TabIndex = 192;
            this.label8.Text = "Tip";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboBanca
            // 
            this.ComboBanca.FormattingEnabled = true;
            this.ComboBanca.Location = new System.Drawing.Point(7, 35);
            this.ComboBanca.Name = "ComboBanca";
            this.ComboBanca.Size = new System.Drawing.Size(223, 21);
            this.ComboBanca.TabIndex = 2;
            this.ComboBanca.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBanca_KeyPress);
            this.ComboBanca.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboBanca_KeyUp);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label6.Location = new System.Drawing.Point(6, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(224, 21);
            this.label6.TabIndex = 190;
            this.label6.Text = "Banca";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboMon
            // 
            this.ComboMon.FormattingEnabled = true;
            this.ComboMon.Location = new System.Drawing.Point(288, 35);
            this.ComboMon.Name = "ComboMon";
            this.ComboMon.Size = new System.Drawing.Size(50, 21);
            this.ComboMon.TabIndex = 5;
            this.ComboMon.SelectedIndexChanged += new System.EventHandler(this.ComboMon_SelectedIndexChanged);
            this.ComboMon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboMon_KeyPress);
            this.ComboMon.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboMon_KeyUp);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(285, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 21);
            this.label2.TabIndex = 186;
            this.label2.Text = "Moneda";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.SoldT);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.D1);
            this.groupBox2.Controls.Add(this.ComboCC);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.D2);
            this.groupBox2.Controls.Add(this.ComboTipC);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.ComboBancaC);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.ComboMonC);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Location = new System.Drawing.Point(5, 66);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(823, 60);
            this.groupBox2.TabIndex = 223;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Criterii Cautare";
            // 
            // button2
            // 
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(687, 33);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(130, 25);
            this.button2.TabIndex = 373;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // SoldT
            // 
            this.SoldT.Location = new System.Drawing.Point(3, 35);
            this.SoldT.Name = "SoldT";
            this.SoldT.Size = new System.Drawing.Size(46, 20);
            this.SoldT.TabIndex = 216;
            this.SoldT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SoldT_KeyUp);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.Location = new System.Drawing.Point(3, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 23);
            this.label4.TabIndex = 217;
            this.label4.Tag = "";
            this.label4.Text = "Sold";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // D1
            // 
            this.D1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.D1.Location = new System.Drawing.Point(496, 13);
            this.D1.Name = "D1";
            this.D1.Size = new System.Drawing.Size(109, 20);
            this.D1.TabIndex = 217;
            this.D1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // ComboCC
            // 
            this.ComboCC.FormattingEnabled = true;
            this.ComboCC.Location = new System.Drawing.Point(282, 35);
            this.ComboCC.Name = "ComboCC";
            this.ComboCC.Size = new System.Drawing.Size(213, 21);
            this.ComboCC.TabIndex = 216;
            this.ComboCC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboCC_KeyPress);
            this.ComboCC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboCC_KeyUp);
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label5.Location = new System.Drawing.Point(279, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(216, 21);
            this.label5.TabIndex = 213;
            this.label5.Text = "Nume Client";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // D2
            // 
            this.D2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.D2.Location = new System.Drawing.Point(496, 35);
            this.D2.Name = "D2";
            this.D2.Size = new System.Drawing.Size(109, 20);
            this.D2.TabIndex = 212;
            this.D2.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            this.D2.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged_1);
            // 
            // ComboTipC
            // 
            this.ComboTipC.FormattingEnabled = true;
            this.ComboTipC.Location = new System.Drawing.Point(606, 35);
            this.ComboTipC.Name = "ComboTipC";
            this.ComboTipC.Size = new System.Drawing.Size(76, 21);
            this.ComboTipC.TabIndex = 9;
            this.ComboTipC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboTipC_KeyPress);
            this.ComboTipC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboTipC_KeyUp);
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label9.Location = new System.Drawing.Point(608, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 21);
            this.label9.TabIndex = 192;
            this.label9.Text = "Tip";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboBancaC
            // 
            this.ComboBancaC.FormattingEnabled = true;
            this.ComboBancaC.Location = new System.Drawing.Point(50, 35);
            this.ComboBancaC.Name = "ComboBancaC";
            this.ComboBancaC.Size = new System.Drawing.Size(180, 21);
            this.ComboBancaC.TabIndex = 2;
            this.ComboBancaC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBancaC_KeyPress);
            this.ComboBancaC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboBancaC_KeyUp);
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label10.Location = new System.Drawing.Point(49, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(181, 21);
            this.label10.TabIndex = 190;
            this.label10.Text = "Banca";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboMonC
            // 
            this.ComboMonC.FormattingEnabled = true;
            this.ComboMonC.Location = new System.Drawing.Point(231, 35);
            this.ComboMonC.Name = "ComboMonC";
            this.ComboMonC.Size = new System.Drawing.Size(50, 21);
            this.ComboMonC.TabIndex = 5;
            this.ComboMonC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboMonC_KeyPress);
            this.ComboMonC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboMonC_KeyUp);
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label12.Location = new System.Drawing.Point(228, 12);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 21);
            this.label12.TabIndex = 186;
            this.label12.Text = "Moneda";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button25
            // 
            this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
            this.button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button25.FlatAppearance.BorderSize = 0;
            this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button25.Location = new System.Drawing.Point(630, 530);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(100, 25);
            this.button25.TabIndex = 366;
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
            this.button26.Location = new System.Drawing.Point(734, 530);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(100, 25);
            this.button26.TabIndex = 365;
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // ListaSugestii
            // 
            this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader20,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader19,
            this.columnHeader4,
            this.columnHeader21});
            this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListaSugestii.FullRowSelect = true;
            this.ListaSugestii.GridLines = true;
            this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListaSugestii.Location = new System.Drawing.Point(818, 534);
            this.ListaSugestii.Name = "ListaSugestii";
            this.ListaSugestii.Size = new System.Drawing.Size(16, 23);
            this.ListaSugestii.TabIndex = 389;
            this.ListaSugestii.TabStop = false;
            this.ListaSugestii.UseCompatibleStateImageBehavior = false;
            this.ListaSugestii.View = System.Windows.Forms.View.Details;
            this.ListaSugestii.Visible = false;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 0;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "Stoc";
            this.columnHeader20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader20.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nume";
            this.columnHeader2.Width = 90;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Pret";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 30;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "SI";
            this.columnHeader19.Width = 0;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Cod Ean";
            this.columnHeader4.Width = 90;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "Cod Produs";
            this.columnHeader21.Width = 90;
            // 
            // BileteOrdin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(832, 556);
            this.Controls.Add(this.ListaSugestii);
            this.Controls.Add(this.button25);
            this.Controls.Add(this.button26);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.Lista);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BileteOrdin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gestiune Bilete la Ordin";
            this.Load += new System.EventHandler(this.BileteOrdin_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
