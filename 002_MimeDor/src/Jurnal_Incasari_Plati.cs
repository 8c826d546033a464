/*
 * Builds and prints a receipts-and-payments journal for one company (DF.IdFirma) over a date range
 * chosen in two pickers. Afiseaza queries four tables through MidBase and turns each cash or bank
 * movement into a seven-element row keyed by a yyyyMMdd string. Along the way it converts non-RON
 * amounts through CalculeazaVal and can strip VAT, then sorts the rows and fills Lista, ending
 * with a totals row. Lista is then the only source for the right-click exports and for the
 * paginated A4 print, whose page handler resumes across calls through the shared index and pag
 * fields. The caller must set DF, Us and Conect before the form is used, since loading, every
 * query and every export read them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace MimeDor
{
	public class Jurnal_Incasari_Plati : System.Windows.Forms.Form
	{
		/// <summary>
		/// Right-click menu over Lista; it is created in Load, and the MouseDown handler that shows
		/// it is attached there too, so it exists before it can be shown.
		/// </summary>
		private ContextMenu Meniu;
		/// <summary>
		/// Access checker; the export handlers ask it AccesFer("00"), and a true answer is treated
		/// as export being denied.
		/// </summary>
		public UserP Us;
        /// <summary>
        /// Company data: IdFirma filters every query, TVA drives the VAT option, AAC and AAC_Proc
        /// control the exchange-rate refresh, and the name, codes and address head each printed
        /// page.
        /// </summary>
        public DateFirma DF;
        public System.Windows.Forms.ToolTip ToolTip1;
		private System.Windows.Forms.Button button25;
		private System.Windows.Forms.Button button26;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.DateTimePicker DP1;
		private System.Windows.Forms.DateTimePicker DP2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView Lista;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.GroupBox GB2;
		private System.Windows.Forms.RadioButton FaraTVA;
		private System.Windows.Forms.RadioButton CuTva;
		/// <summary>
		/// Background for every second row in Lista, applied to data rows and to the trailing blank
		/// and totals rows alike.
		/// </summary>
		public Color ListaC = Color.FromArgb(237, 243, 252);
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// index is the first Lista row the next printed page starts with, and pag the last page
		/// number printed; the page handler advances both, and button6 resets them before each
		/// print and preview run.
		/// </summary>
		public int index = 0;
		public int pag = 0;
		/// <summary>
		/// Connection string handed to every MidBase and to CursAct.
		/// </summary>
		public String Conect = "";

		/// <summary>
		/// Criptare gets the form only after InitializeComponent, so every designer control already
		/// exists when FindAllControls is called.
		/// </summary>
		public Jurnal_Incasari_Plati()
		{
			InitializeComponent();
			Criptare Cp = new Criptare();
            Cp.FindAllControls(this);
		}

		/// <summary>
		/// Closes the window by disposing it.
		/// </summary>
		private void button26_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		/// <summary>
		/// Sets up tooltips, the VAT option, the date pickers and the export menu; Lista stays
		/// empty until button1 runs Afiseaza.
		/// </summary>
		private void Jurnal_Incasari_Plati_Load(object sender, System.EventArgs e)
		{
			// Tooltip failures are swallowed so they never stop the rest of the setup.
			try{
				ToolTip1.SetToolTip(this.button6,"Se printeaza jurnalul la imprimanta");
				ToolTip1.SetToolTip(this.button1,"Se afiseaza jurnalul pentru perioada selectata");
				ToolTip1.SetToolTip(this.button26,"Se inchide fereastra curenta \nsi se revine la meniul principal");
				ToolTip1.SetToolTip(this.button25,"Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
				ToolTip1.SetToolTip(this.Lista,"Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
			}
			catch{
			}
			decimal Tva=0;
			try
			{
				// TVA may carry a percent sign, e.g. "19%" gives 19; a missing DF or text that
				// does not parse leaves Tva at 0.
				Tva=Convert.ToDecimal(DF.TVA.ToString().Replace("%",""));
			}
			catch
			{}
			// With no VAT rate there is nothing to strip, so the Cu/Fara TVA choice is hidden;
			// CuTva is still checked, so FaraTVA stays false and amounts are shown as stored.
			if(Tva == 0)
				GB2.Hide();
			CuTva.Checked = true;
			// Both pickers show day - month - year and start on today, so the first display covers
			// a single day.
			DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			DP1.CustomFormat = "dd - MM - yyyy" ;
			DP1.Value = DateTime.Now;
			DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			DP2.CustomFormat = "dd - MM - yyyy" ;
			DP2.Value = DateTime.Now;
			// The handlers are bound by position, so the order of these Add calls must match
			// apartament_Click0 to apartament_Click4.
			this.Meniu = new ContextMenu();
			this.Meniu.MenuItems.Add("Export in fisier Excel");
			this.Meniu.MenuItems.Add("Export in fisier (CSV)");
			this.Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
			this.Meniu.MenuItems.Add("Export in fisier Text");
			this.Meniu.MenuItems.Add("Printeaza");
			this.Meniu.MenuItems[0].Click += new System.EventHandler (this.apartament_Click0);
			this.Meniu.MenuItems[1].Click += new System.EventHandler (this.apartament_Click1);
			this.Meniu.MenuItems[2].Click += new System.EventHandler (this.apartament_Click2);
			this.Meniu.MenuItems[3].Click += new System.EventHandler (this.apartament_Click3);
			this.Meniu.MenuItems[4].Click += new System.EventHandler (this.apartament_Click4);
			Lista.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.listaClienti_MouseDown);
		}

		/// <summary>
		/// Only the right button opens the menu, placed at the click point in Lista's own
		/// coordinates.
		/// </summary>
		private void listaClienti_MouseDown(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				
				this.Meniu.Show(this.Lista, new Point(e.X , e.Y));
				
			}
			
		}

		/// <summary>
		/// Exports whatever Lista holds, blank and TOTAL rows included; ExportFP receives the
		/// denial flag, and a non-empty returned text is shown as a message.
		/// </summary>
		private void apartament_Click0(object sender, System.EventArgs e)
		{
			ExportFP Export=new ExportFP();
			Export.NuAcces=Us.AccesFer("00");
			String Rest=Export.ExportExcel(Lista);
			if(Rest!="")
			{
				MessageBoxF MesajF=new MessageBoxF(2,Rest);
				MesajF.ShowDialog();
			}
		}

		/// <summary>
		/// Comma-separated export; the returned text is always shown, even when it is empty.
		/// </summary>
		private void apartament_Click1(object sender, System.EventArgs e)
		{
			ExportFP Export=new ExportFP();
			Export.NuAcces=Us.AccesFer("00");
			String Rasp = Export.ExportFile(Lista,",");
			MessageBoxF Mesaj = new MessageBoxF(2,Rasp,"Mesaj !!!");
			Mesaj.ShowDialog();
		}

		/// <summary>
		/// Same as the comma export but with a pipe separator.
		/// </summary>
		private void apartament_Click2(object sender, System.EventArgs e)
		{
			ExportFP Export=new ExportFP();
			Export.NuAcces=Us.AccesFer("00");
			String Rasp = Export.ExportFile(Lista,"|");
			MessageBoxF Mesaj = new MessageBoxF(2,Rasp,"Mesaj !!!");
			Mesaj.ShowDialog();
		}

		/// <summary>
		/// Text export, passing an empty separator to ExportFile.
		/// </summary>
		private void apartament_Click3(object sender, System.EventArgs e)
		{
			ExportFP Export=new ExportFP();
			Export.NuAcces=Us.AccesFer("00");
			String Rasp = Export.ExportFile(Lista,"");
			MessageBoxF Mesaj = new MessageBoxF(2,Rasp,"Mesaj !!!");
			Mesaj.ShowDialog();
		}
		
		/// <summary>
		/// Printing checks access here instead of through NuAcces: a true AccesFer("00") shows the
		/// refusal and nothing is printed; the text PrintFile returns is not displayed.
		/// </summary>
		private void apartament_Click4(object sender, System.EventArgs e)
		{
			ExportFP Export=new ExportFP();
			if(Us.AccesFer("00"))
				new MessageBoxF(3,"Nu aveti acces la exportul datelor !!!","ATENTIE !!!","Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
			else
			{
				String Rasp=Export.PrintFile(Lista,"Registrul de Incasari - Plati");
			}
		}

		/// <summary>
		/// Rebuilds the journal for the current pickers and VAT choice; changing either has no
		/// effect on Lista until this is clicked again.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Afiseaza();
		}

		/// <summary>
		/// Converts an amount in currency mon to RON with the rate stored in the curs table for the
		/// day data, a yyyyMMdd string built by Afiseaza. Example: val "100", mon "EUR" and a
		/// stored rate of 4.9321 give "493.21". With no usable rate the input returns as text with
		/// its currency, e.g. "100 EUR", which the totals loop cannot parse and so leaves out of
		/// the sums.
		/// </summary>
		private String CalculeazaVal(String val,String mon,String data)
		{
			MidBase MyMidB = new MidBase(Conect);
			String an="0";
			String luna="0";
			String zi="0";
			Decimal Curs=0;
			DateTime DataF=new DateTime(1900,1,1);
			try
			{
				// A date shorter than eight characters or not numeric leaves the parts at "0" and
				// DataF at its initial value; the parts go unquoted into the SQL, so "03" is read
				// as the number 3.
				an=data.Substring(0,4);
				luna=data.Substring(4,2);
				zi=data.Substring(6,2);
				DataF=new DateTime(Convert.ToInt32(an),Convert.ToInt32(luna),Convert.ToInt32(zi));
			}
			catch
			{}
			// Single quotes in the currency code are doubled so it stays inside one SQL string
			// literal; null becomes empty.
			String MonSql=(mon ?? "").Replace("'","''");
			String SqlValuta="select Valoare from curs where An="+an+" and Luna="+luna+" and Zi="+zi+" and Valuta='"+MonSql+"'";
			ArrayList Rezult = MyMidB.ExecSql(SqlValuta);
			// If several rows match, the last one that parses sets Curs; rows that do not parse
			// leave Curs as it was.
			for (int i = 0; i < Rezult.Count; i++)
			{
				try
				{
					Curs=Convert.ToDecimal(((ArrayList)Rezult[i])[0].ToString());
				}
				catch{}
			}
			// When no rate row exists and DF.AAC is "1", CursAct is asked to update rates for that
			// day and the same query runs once more; a rate still missing falls through with Curs
			// at 0.
			if(Rezult.Count==0)
			{
				if(DF.AAC.ToString()=="1")
				{
					CursAct CurAct=new CursAct(Conect,DF.AAC_Proc);
					CurAct.ActualizeazaCurs(DataF);
					SqlValuta="select Valoare from curs where An="+an+" and Luna="+luna+" and Zi="+zi+" and Valuta='"+MonSql+"'";
					ArrayList Rezult2 = MyMidB.ExecSql(SqlValuta);
					for (int i = 0; i < Rezult2.Count; i++)
					{
						try
						{
							Curs=Convert.ToDecimal(((ArrayList)Rezult2[i])[0].ToString());
						}
						catch{}
					}
				}
			}
			// Curs 0 means no rate was found, so the amount comes back unconverted with its
			// currency appended.
			if(Curs==0)
				return val+" "+mon;
			else
			{
				// Rounds to two decimals with halves away from zero, e.g. 12.34525 becomes 12.35.
				Curs=Math.Round(Curs*Convert.ToDecimal(val),2,MidpointRounding.AwayFromZero);
				return Curs.ToString("0.00");
			}
		}

		/// <summary>
		/// Gathers rows from four queries in Val as seven-element lists: yyyyMMdd key, document,
		/// operation text, then cash receipts, bank receipts, cash payments and bank payments, with
		/// "-" in empty amount slots. Val is then sorted on the key, turned into numbered ListView
		/// items and closed by a blank row and a TOTAL row.
		/// </summary>
		private void Afiseaza()
		{
			// EndUpdate at the end pairs with this call; the item-building loop has its own catch,
			// so a failure there still reaches it.
			Lista.Items.Clear();
			Lista.BeginUpdate();
			decimal Tva=0;
			try
			{
				// Same parse as in Load; a Tva of 0 turns off the Fara TVA division for receipts
				// and operations.
				Tva=Convert.ToDecimal(DF.TVA.ToString().Replace("%",""));
			}
			catch
			{}
			ArrayList Val = new ArrayList();
			MidBase MyMidB = new MidBase(Conect);
			// Receipts with Status 0 for this company; each one becomes a cash-receipt row.
			String SqlDeviz="select Serie,Numar,An,Luna,Zi,Nume,Tip,Valoare,Mon from chitante where IdFirma="+DF.IdFirma+" and Status=0";
			// Inclusive range on the split date columns: a row passes the start test if its year
			// is later, or the year is equal and the month later, or year and month are equal and
			// the day is at least the start day; the end test mirrors this with earlier values.
			// The other three queries repeat the same filter.
			SqlDeviz+=" and (An>"+DP1.Value.Year.ToString()+" or (An="+DP1.Value.Year.ToString()+" and Luna>"+DP1.Value.Month.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi>="+DP1.Value.Day.ToString()+")) and (An<"+DP2.Value.Year.ToString()+" or (An="+DP2.Value.Year.ToString()+" and Luna<"+DP2.Value.Month.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi<="+DP2.Value.Day.ToString()+"))";
			SqlDeviz+=" order by An,Luna,Zi,Serie,Numar";
			ArrayList Rezult = MyMidB.ExecSql(SqlDeviz);
			for (int i = 0; i < Rezult.Count; i++)
			{
				ArrayList Linie = new ArrayList();
				// Month and day are zero-padded, so 3 and 5 become "03" and "05"; every key then
				// has eight characters and can be cut back into day, month and year by position.
				Linie.Add(((ArrayList)Rezult[i])[2].ToString()+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[4].ToString().PadLeft(2,'0'));
				Linie.Add("Chitanta : "+((ArrayList)Rezult[i])[0].ToString()+" "+((ArrayList)Rezult[i])[1].ToString());
				Linie.Add(((ArrayList)Rezult[i])[6].ToString()+" - "+((ArrayList)Rezult[i])[5].ToString());
				String ValTemp="";
				if(((ArrayList)Rezult[i])[8].ToString()=="RON")
					ValTemp=((ArrayList)Rezult[i])[7].ToString();
				else
					ValTemp=CalculeazaVal(((ArrayList)Rezult[i])[7].ToString(),((ArrayList)Rezult[i])[8].ToString(),((ArrayList)Rezult[i])[2].ToString()+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[4].ToString().PadLeft(2,'0'));
				// Fara TVA divides by one plus the rate, e.g. 119 with Tva 19 gives 119 / 1.19 =
				// 100.00; an unconverted "100 EUR" fails the parse and is kept as it is.
				if(FaraTVA.Checked)	
				{
					try
					{	if(Tva > 0)
						{
							ValTemp=Math.Round(Convert.ToDecimal(ValTemp)/((Convert.ToDecimal("100")+Tva)/Convert.ToDecimal("100")),2,MidpointRounding.AwayFromZero).ToString("0.00");
						}
					}
					catch{}
				}
				// Receipt amounts always go to the cash-receipt slot.
				Linie.Add(ValTemp);
				Linie.Add("-");
				Linie.Add("-");
				Linie.Add("-");
				Val.Add(Linie);
			}
			// Invoices paid at least partly through ValCash, ValCec, ValTichet or ValCard, in
			// statuses 0, 1, 4 and 7. The first three are summed into one figure in column 6,
			// ValCard stays apart in column 8, and ValTotala comes in column 9 for the Fara TVA
			// split.
			SqlDeviz="select Cumparator,An,Luna,Zi,'BF',NrFac,ValCash+ValCec+ValTichet,Mon,ValCard,ValTotala,ValTVA from facturi where (ValCash>0 or ValCard>0 or ValCec>0 or ValTichet>0) and Status in (0,1,4,7) and IdFirma="+DF.IdFirma+" and (An>"+DP1.Value.Year.ToString()+" or (An="+DP1.Value.Year.ToString()+" and Luna>"+DP1.Value.Month.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi>="+DP1.Value.Day.ToString()+")) and (An<"+DP2.Value.Year.ToString()+" or (An="+DP2.Value.Year.ToString()+" and Luna<"+DP2.Value.Month.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi<="+DP2.Value.Day.ToString()+")) order by An,Luna,Zi";
			Rezult = MyMidB.ExecSql(SqlDeviz);
			for (int i = 0; i < Rezult.Count; i++)
			{
				ArrayList Linie = new ArrayList();
				Linie.Add(((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
				Linie.Add(((ArrayList)Rezult[i])[4].ToString()+" : "+((ArrayList)Rezult[i])[5].ToString());
				Linie.Add(((ArrayList)Rezult[i])[0].ToString());
				decimal Cash=0;
				decimal Card=0;
				decimal Total=0;
				decimal Tva2=0;
				// Each amount parses on its own; a missing or bad value becomes 0, so an invoice
				// paid only by card yields just a bank row.
				try
				{
					Cash=Convert.ToDecimal(((ArrayList)Rezult[i])[6].ToString());
				}
				catch{}
				try
				{
					Card=Convert.ToDecimal(((ArrayList)Rezult[i])[8].ToString());
				}
				catch{}
				try
				{
					Total=Convert.ToDecimal(((ArrayList)Rezult[i])[9].ToString());
				}
				catch{}
				try
				{
					Tva2=Convert.ToDecimal(((ArrayList)Rezult[i])[10].ToString());
				}
				catch{}
				// Placeholders for the four amount slots; the cash and card branches overwrite
				// them below.
				Linie.Add("0");
				Linie.Add("-");
				Linie.Add("-");
				Linie.Add("-");
				// One invoice can yield two rows: the cash part under cash receipts and the card
				// part under bank receipts, sharing date, document and customer.
				if(Cash>0)
				{
					String ValTemp=Cash.ToString();
					if(((ArrayList)Rezult[i])[7].ToString()=="RON")
						ValTemp=Cash.ToString();
					else
						ValTemp=CalculeazaVal(Cash.ToString(),((ArrayList)Rezult[i])[7].ToString(),((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
					if(FaraTVA.Checked)	
					{
						try
						{
							// Splits ValTotala by the payment's share. Example: Total 200, Cash
							// 30, Card 70 gives 60.00 on the cash row. The converted value computed
							// above is scaled the same way.
							ValTemp=Math.Round(Convert.ToDecimal(ValTemp)*Total/(Card+Cash),2,MidpointRounding.AwayFromZero).ToString("0.00");
						}
						catch{}
					}
					Linie[3]=ValTemp;
					Linie[4]="-";
					Linie[5]="-";
					Linie[6]="-";
					// A copy is added because Linie is reused for the card row below; adding Linie
					// itself would let the card branch overwrite this row's amounts.
					Val.Add(new ArrayList(Linie));
				}

				if(Card>0)
				{
					String ValTemp=Card.ToString();
					if(((ArrayList)Rezult[i])[7].ToString()=="RON")
						ValTemp=Card.ToString();
					else
						ValTemp=CalculeazaVal(Card.ToString(),((ArrayList)Rezult[i])[7].ToString(),((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
					if(FaraTVA.Checked)	
					{
						try
						{
							// Same share-of-total scaling as on the cash row.
							ValTemp=Math.Round(Convert.ToDecimal(ValTemp)*Total/(Card+Cash),2,MidpointRounding.AwayFromZero).ToString("0.00");
						}
						catch{}
					}
					Linie[4]=ValTemp;
					Linie[3]="-";
					Linie[5]="-";
					Linie[6]="-";
					Val.Add(new ArrayList(Linie));
				}
			}
			// Customer operations: TipDoc "Cash" becomes a cash receipt and "Banca" a bank
			// receipt; any other TipDoc value adds no row.
			SqlDeviz="select Nume,An,Luna,Zi,TipDoc,NrDoc,Suma,Moneda from client_oper where IdFirma="+DF.IdFirma+" and (An>"+DP1.Value.Year.ToString()+" or (An="+DP1.Value.Year.ToString()+" and Luna>"+DP1.Value.Month.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi>="+DP1.Value.Day.ToString()+")) and (An<"+DP2.Value.Year.ToString()+" or (An="+DP2.Value.Year.ToString()+" and Luna<"+DP2.Value.Month.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi<="+DP2.Value.Day.ToString()+")) order by An,Luna,Zi";
			Rezult = MyMidB.ExecSql(SqlDeviz);
			for (int i = 0; i < Rezult.Count; i++)
			{
				ArrayList Linie = new ArrayList();
				Linie.Add(((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
				Linie.Add(((ArrayList)Rezult[i])[4].ToString()+" : "+((ArrayList)Rezult[i])[5].ToString());
				Linie.Add(((ArrayList)Rezult[i])[0].ToString());
				if(((ArrayList)Rezult[i])[4].ToString()=="Cash")
				{
					String ValTemp="";
					if(((ArrayList)Rezult[i])[7].ToString()=="RON")
						ValTemp=((ArrayList)Rezult[i])[6].ToString();
					else
						ValTemp=CalculeazaVal(((ArrayList)Rezult[i])[6].ToString(),((ArrayList)Rezult[i])[7].ToString(),((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
					if(FaraTVA.Checked)	
					{
						try
						{
							if(Tva > 0)
							{
								ValTemp=Math.Round(Convert.ToDecimal(ValTemp)/((Convert.ToDecimal("100")+Tva)/Convert.ToDecimal("100")),2,MidpointRounding.AwayFromZero).ToString("0.00");
							}
						}
						catch{}
					}
					Linie.Add(ValTemp);
					Linie.Add("-");
					Linie.Add("-");
					Linie.Add("-");
					Val.Add(Linie);
				}
				else
					if(((ArrayList)Rezult[i])[4].ToString()=="Banca")
					{
						// This "-" fills the cash-receipt slot so the amount lands in the
						// bank-receipt slot, with the two payment slots added after it.
						Linie.Add("-");
						String ValTemp="";
						if(((ArrayList)Rezult[i])[7].ToString()=="RON")
							ValTemp=((ArrayList)Rezult[i])[6].ToString();
						else
							ValTemp=CalculeazaVal(((ArrayList)Rezult[i])[6].ToString(),((ArrayList)Rezult[i])[7].ToString(),((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
						if(FaraTVA.Checked)	
						{
							try
							{
								if(Tva > 0)
								{
									ValTemp=Math.Round(Convert.ToDecimal(ValTemp)/((Convert.ToDecimal("100")+Tva)/Convert.ToDecimal("100")),2,MidpointRounding.AwayFromZero).ToString("0.00");
								}
							}
							catch{}
						}
						Linie.Add(ValTemp);
						Linie.Add("-");
						Linie.Add("-");
						Val.Add(Linie);
					}
			}
			// Other operations go to the payment side: Tip "Cash" as a cash payment and "Banca" as
			// a bank payment; other Tip values are dropped.
			SqlDeviz="select Nume,An,Luna,Zi,Tip,NrDoc,Val,Moneda,Exp from alte_op where IdFirma="+DF.IdFirma+" and (An>"+DP1.Value.Year.ToString()+" or (An="+DP1.Value.Year.ToString()+" and Luna>"+DP1.Value.Month.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi>="+DP1.Value.Day.ToString()+")) and (An<"+DP2.Value.Year.ToString()+" or (An="+DP2.Value.Year.ToString()+" and Luna<"+DP2.Value.Month.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi<="+DP2.Value.Day.ToString()+")) order by An,Luna,Zi";
			Rezult = MyMidB.ExecSql(SqlDeviz);
			for (int i = 0; i < Rezult.Count; i++)
			{
				ArrayList Linie = new ArrayList();
				Linie.Add(((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
				Linie.Add(((ArrayList)Rezult[i])[4].ToString()+" : "+((ArrayList)Rezult[i])[5].ToString());
				Linie.Add(((ArrayList)Rezult[i])[0].ToString());
				// Both receipt slots get "-" up front, so the branches below differ only in which
				// payment slot holds the amount.
				Linie.Add("-");
				Linie.Add("-");
				if(((ArrayList)Rezult[i])[4].ToString()=="Cash")
				{
					String ValTemp="";
					if(((ArrayList)Rezult[i])[7].ToString()=="RON")
						ValTemp=((ArrayList)Rezult[i])[6].ToString();
					else
						ValTemp=CalculeazaVal(((ArrayList)Rezult[i])[6].ToString(),((ArrayList)Rezult[i])[7].ToString(),((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
					if(FaraTVA.Checked)	
					{
						try
						{
							if(Tva > 0)
							{
								ValTemp=Math.Round(Convert.ToDecimal(ValTemp)/((Convert.ToDecimal("100")+Tva)/Convert.ToDecimal("100")),2,MidpointRounding.AwayFromZero).ToString("0.00");
							}
						}
						catch{}
					}
					Linie.Add(ValTemp);
					Linie.Add("-");
					Val.Add(Linie);
				}
				else
					if(((ArrayList)Rezult[i])[4].ToString()=="Banca")
					{
						Linie.Add("-");
						String ValTemp="";
						if(((ArrayList)Rezult[i])[7].ToString()=="RON")
							ValTemp=((ArrayList)Rezult[i])[6].ToString();
						else
							ValTemp=CalculeazaVal(((ArrayList)Rezult[i])[6].ToString(),((ArrayList)Rezult[i])[7].ToString(),((ArrayList)Rezult[i])[1].ToString()+((ArrayList)Rezult[i])[2].ToString().PadLeft(2,'0')+((ArrayList)Rezult[i])[3].ToString().PadLeft(2,'0'));
						if(FaraTVA.Checked)	
						{
							try
							{
								if(Tva > 0)
								{
									ValTemp=Math.Round(Convert.ToDecimal(ValTemp)/((Convert.ToDecimal("100")+Tva)/Convert.ToDecimal("100")),2,MidpointRounding.AwayFromZero).ToString("0.00");
								}
							}
							catch{}
						}
						Linie.Add(ValTemp);
						Val.Add(Linie);
					}
			}
			// Each query is ordered on its own, so the merged list is sorted again with
			// ArrayItemComparer given element 0, the yyyyMMdd key.
			Val.Sort(new ArrayItemComparer(0));
			try
			{
				decimal Stot2=0;
				decimal Stot3=0;
				decimal Stot4=0;
				decimal Stot5=0;
				// Turns each Val row into a ListView item numbered from 1 and sums the four amount
				// columns.
				for(int i=0;i<Val.Count;i++)
				{
					int j=i+1;
					String[] V = new String[Lista.Columns.Count];
					V[0]=j.ToString()+".";
					try
					{
						// Cuts the key back into "dd - MM - yyyy", the pickers' layout; a key too
						// short leaves the date cell null.
						V[1]=((ArrayList)Val[i])[0].ToString().Substring(6,2)+" - "+((ArrayList)Val[i])[0].ToString().Substring(4,2)+" - "+((ArrayList)Val[i])[0].ToString().Substring(0,4);
					}
					catch{}
					V[2]=((ArrayList)Val[i])[1].ToString();
					V[3]=((ArrayList)Val[i])[2].ToString();
					V[4]=((ArrayList)Val[i])[3].ToString();
					V[5]=((ArrayList)Val[i])[4].ToString();
					V[6]=((ArrayList)Val[i])[5].ToString();
					V[7]=((ArrayList)Val[i])[6].ToString();
					ListViewItem Item = new ListViewItem(V);
					// Shading depends on how many items are already in the list, so every second
					// row gets ListaC.
					if ((Lista.Items.Count % 2)==1) Item.BackColor=ListaC;
					Lista.Items.Add(Item);
					try
					{
						// Slots holding "-" are skipped, and text that does not parse, such as an
						// unconverted "100 EUR", is left out of the total through the catch.
						if(V[4]!="-")
							Stot2+=Convert.ToDecimal(V[4]);
					}
					catch{}
					try
					{
						if(V[5]!="-")
							Stot3+=Convert.ToDecimal(V[5]);
					}
					catch{}
					try
					{
						if(V[6]!="-")
							Stot4+=Convert.ToDecimal(V[6]);
					}
					catch{}
					try
					{
						if(V[7]!="-")
							Stot5+=Convert.ToDecimal(V[7]);
					}
					catch{}
				}
				// Totals are added only when at least one row was shown. Item3 is built from V3
				// before any element is set and serves as a separator; the sums are written into
				// V3 afterwards, and a second item built from it carries TOTAL.
				if(Lista.Items.Count!=0)
				{
					String[] V3 = new String[Lista.Columns.Count];
					ListViewItem Item3 = new ListViewItem(V3);
					if ((Lista.Items.Count % 2)==1) Item3.BackColor=ListaC;
					Lista.Items.Add(Item3);
					V3[3]="TOTAL";
					V3[4]=Stot2.ToString("0.00");
					V3[5]=Stot3.ToString("0.00");
					V3[6]=Stot4.ToString("0.00");
					V3[7]=Stot5.ToString("0.00");
					ListViewItem Item = new ListViewItem(V3);
					if ((Lista.Items.Count % 2)==1) Item.BackColor=ListaC;
					Lista.Items.Add(Item);
				}
			}
			catch
			{}
			Lista.EndUpdate();
		}

		/// <summary>
		/// Prints the journal on A4 portrait, then shows a preview of the same document. index and
		/// pag are reset first because the page handler continues from them, and reset again after
		/// Print has moved them so the preview starts at page 1.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			index=0;
			pag=0;
			PrintDocument docToPrint1 = new PrintDocument();
			docToPrint1.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape=false;
			// Takes the first paper size whose Kind is A4; if there is none the printer's default
			// size stays.
			for(int i=0;i<docToPrint1.PrinterSettings.PaperSizes.Count;i++)
				if(docToPrint1.PrinterSettings.PaperSizes[i].Kind.ToString()=="A4")
				{
					docToPrint1.DefaultPageSettings.PaperSize = docToPrint1.PrinterSettings.PaperSizes[i];
					break;
				}
			docToPrint1.DefaultPageSettings.Landscape=false;
			PrintPreviewDialog MyPP2 = new PrintPreviewDialog();
			docToPrint1.PrintPage+=new PrintPageEventHandler(this.Pdoc2_PrintPageNew);
			try
			{
				PrintDialog MyPD2 = new PrintDialog();
				MyPD2.Document=docToPrint1;
				// The preview opens whether or not the print dialog was confirmed, and a failed
				// print shows a message but still goes on to it.
				if(MyPD2.ShowDialog()==DialogResult.OK)
				{
					try
					{
						docToPrint1.Print();
					}
					catch
					{
						new MessageBoxF(3,"A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.","").ShowDialog();
					}
				}
				index=0;
				pag=0;
				MyPP2.FindForm().Text="Printare Jurnal Incasari-Plati";
				MyPP2.FindForm().WindowState = FormWindowState.Maximized;
				MyPP2.Document=docToPrint1;
				MyPP2.ShowDialog();
			}
			catch
			{
				new MessageBoxF(3,"A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.","").ShowDialog();
			}
		}

		/// <summary>
		/// Draws one page: company header, title and column grid every time, then Lista rows from
		/// index until the next row would pass y 1080. At that point it closes the frame, prints
		/// the page number, stores the row to resume from and asks for another page. Lista's blank
		/// and TOTAL rows are printed like data rows.
		/// </summary>
		private void Pdoc2_PrintPageNew(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Program.TiparireMono runs first with the same arguments, before anything is drawn.
			Program.TiparireMono(sender, e);
			System.Drawing.Font printFont = new Font("Arial", 9);
			System.Drawing.Font printFont2 = new Font("Arial", 8);
			System.Drawing.Font printFont3 = new Font("Arial", 9,FontStyle.Bold);
			System.Drawing.Font printFont4 = new Font("Arial", 13,FontStyle.Bold);
			System.Drawing.Graphics g = e.Graphics;
			System.Drawing.SolidBrush bBlack = new SolidBrush(Color.Black);
			System.Drawing.Pen Pen1 = new Pen(bBlack,1);
			System.Drawing.Pen Pen2 = new Pen(bBlack,2);
			System.Drawing.Brush FontColor = new SolidBrush(Color.FromName(DF.CulFactura));
			System.Drawing.StringFormat aleft = new StringFormat();
			aleft.Trimming=StringTrimming.EllipsisCharacter;
			aleft.FormatFlags=StringFormatFlags.LineLimit;
			aleft.Alignment=StringAlignment.Near;
			aleft.LineAlignment= StringAlignment.Near;
			System.Drawing.StringFormat aright = new StringFormat();
			aright.Trimming=StringTrimming.EllipsisCharacter;
			aright.FormatFlags=StringFormatFlags.LineLimit;
			aright.Alignment=StringAlignment.Far;
			aright.LineAlignment= StringAlignment.Near;
			System.Drawing.StringFormat cright = new StringFormat();
			cright.Trimming=StringTrimming.EllipsisCharacter;
			cright.FormatFlags=StringFormatFlags.LineLimit;
			cright.Alignment=StringAlignment.Far;
			cright.LineAlignment= StringAlignment.Center;
			System.Drawing.StringFormat mid= new StringFormat();
			mid.Trimming=StringTrimming.EllipsisCharacter;
			mid.FormatFlags=StringFormatFlags.LineLimit;
			mid.Alignment=StringAlignment.Center;
			mid.LineAlignment= StringAlignment.Center;
			System.Drawing.StringFormat alcenter = new StringFormat();
			alcenter.Trimming=StringTrimming.EllipsisCharacter;
			alcenter.FormatFlags=StringFormatFlags.LineLimit;
			alcenter.Alignment=StringAlignment.Near;
			alcenter.LineAlignment= StringAlignment.Center;
			g.DrawString(DF.NumeFirma.ToString(),printFont4,bBlack,new Rectangle(40,20,760,30),aleft);
			g.DrawString(DF.Cod+"\n"+DF.Reg+"\n"+DF.Sediul+"\nJudet : "+DF.Judet,printFont,bBlack,new Rectangle(40,50,350,100),aleft);
			g.DrawString("Registrul - Jurnal de Incasari si Plati",printFont4,bBlack,new Rectangle(40,150,730,20),mid);
			// Header grid: x positions 40, 80, 160, 290, 490, 560, 630, 700 and 770 bound the
			// columns numbered 0 to 7 under the captions, and the row loop uses the same edges.
			g.DrawRectangle(Pen2, new Rectangle(40,190,730,80));
			g.DrawRectangle(Pen1, new Rectangle(40,190,40,60));
			g.DrawString("Nr. Crt.",printFont3,bBlack,new Rectangle(40,190,40,60),mid);
			g.DrawRectangle(Pen1, new Rectangle(40,250,40,20));
			g.DrawString("0",printFont3,bBlack,new Rectangle(40,250,40,20),mid);
			g.DrawRectangle(Pen1, new Rectangle(80,190,80,60));
			g.DrawString("Data",printFont3,bBlack,new Rectangle(80,190,80,60),mid);
			g.DrawRectangle(Pen1, new Rectangle(80,250,80,20));
			g.DrawString("1",printFont3,bBlack,new Rectangle(80,250,80,20),mid);
			g.DrawRectangle(Pen1, new Rectangle(160,190,130,60));
			g.DrawString("Documentul\n(fel, numar)",printFont3,bBlack,new Rectangle(160,190,130,60),mid);
			g.DrawRectangle(Pen1, new Rectangle(160,250,130,20));
			g.DrawString("2",printFont3,bBlack,new Rectangle(160,250,130,20),mid);
			g.DrawRectangle(Pen1, new Rectangle(290,190,200,60));
			g.DrawString("Felul Operatiunii\n(explicatii)",printFont3,bBlack,new Rectangle(290,190,200,60),mid);
			g.DrawRectangle(Pen1, new Rectangle(290,250,200,20));
			g.DrawString("3",printFont3,bBlack,new Rectangle(290,250,200,20),mid);
			g.DrawRectangle(Pen1, new Rectangle(490,190,140,30));
			g.DrawString("Incasari",printFont3,bBlack,new Rectangle(490,190,140,30),mid);
			g.DrawRectangle(Pen1, new Rectangle(490,220,70,30));
			g.DrawString("Numerar",printFont3,bBlack,new Rectangle(490,220,70,30),mid);
			g.DrawRectangle(Pen1, new Rectangle(490,250,70,20));
			g.DrawString("4",printFont3,bBlack,new Rectangle(490,250,70,20),mid);
			g.DrawRectangle(Pen1, new Rectangle(560,220,70,30));
			g.DrawString("Banca",printFont3,bBlack,new Rectangle(560,220,70,30),mid);
			g.DrawRectangle(Pen1, new Rectangle(560,250,70,20));
			g.DrawString("5",printFont3,bBlack,new Rectangle(560,250,70,20),mid);
			g.DrawRectangle(Pen1, new Rectangle(630,190,140,30));
			g.DrawString("Plati",printFont3,bBlack,new Rectangle(630,190,140,30),mid);
			g.DrawRectangle(Pen1, new Rectangle(630,220,70,30));
			g.DrawString("Numerar",printFont3,bBlack,new Rectangle(630,220,70,30),mid);
			g.DrawRectangle(Pen1, new Rectangle(630,250,70,20));
			g.DrawString("6",printFont3,bBlack,new Rectangle(630,250,70,20),mid);
			g.DrawRectangle(Pen1, new Rectangle(700,220,70,30));
			g.DrawString("Banca",printFont3,bBlack,new Rectangle(700,220,70,30),mid);
			g.DrawRectangle(Pen1, new Rectangle(700,250,70,20));
			g.DrawString("7",printFont3,bBlack,new Rectangle(700,250,70,20),mid);
			// Rows start under the header grid at y 270.
			int pozY=270;
			for(int i=index;i<Lista.Items.Count;i++)
			{
				// Height is the larger of 20 and the wrapped height of the document and operation
				// texts measured at their column widths 130 and 200, so long text makes the row
				// taller.
				int Inalt=20;
				String Text = Lista.Items[i].SubItems[2].Text.ToString();
				SizeF Size = g.MeasureString(Text,printFont,130,aleft);
				try
				{
					Inalt=Math.Max(Inalt, (int)Size.Height);
				}
				catch{}
				Text = Lista.Items[i].SubItems[3].Text.ToString();
				Size = g.MeasureString(Text,printFont,200,aleft);
				try
				{
					Inalt=Math.Max(Inalt, (int)Size.Height);
				}
				catch{}
				// A row that would end past y 1080 moves to the next page: index keeps i so that
				// row is drawn first there, and the frame covers only the rows already drawn.
				if(pozY+Inalt>1080)
				{
					g.DrawRectangle(Pen2, new Rectangle(40,270,730,pozY-270));
					pag++;
					g.DrawString("- "+pag.ToString()+" -",printFont3,bBlack,new Rectangle(40,pozY,730,20),mid);
					g.DrawString("14-1-1/b",printFont3,bBlack,new Rectangle(40,pozY,730,20),cright);
					index=i;
					e.HasMorePages = true;
					return;
				}
				g.DrawRectangle(Pen1, new Rectangle(40,pozY,40,Inalt));
				g.DrawString(Lista.Items[i].SubItems[0].Text,printFont,bBlack,new Rectangle(40,pozY,40,Inalt),mid);
				g.DrawRectangle(Pen1, new Rectangle(80,pozY,80,Inalt));
				// Spaces are removed so "dd - MM - yyyy" fits the 80-wide date cell as dd-MM-yyyy.
				g.DrawString(Lista.Items[i].SubItems[1].Text.Replace(" ",""),printFont,bBlack,new Rectangle(80,pozY,80,Inalt),mid);
				g.DrawRectangle(Pen1, new Rectangle(160,pozY,130,Inalt));
				g.DrawString(Lista.Items[i].SubItems[2].Text,printFont,bBlack,new Rectangle(160,pozY,130,Inalt),alcenter);
				g.DrawRectangle(Pen1, new Rectangle(290,pozY,200,Inalt));
				g.DrawString(Lista.Items[i].SubItems[3].Text,printFont,bBlack,new Rectangle(290,pozY,200,Inalt),alcenter);
				g.DrawRectangle(Pen1, new Rectangle(490,pozY,70,Inalt));
				g.DrawString(Lista.Items[i].SubItems[4].Text,printFont,bBlack,new Rectangle(490,pozY,70,Inalt),cright);
				g.DrawRectangle(Pen1, new Rectangle(560,pozY,70,Inalt));
				g.DrawString(Lista.Items[i].SubItems[5].Text,printFont,bBlack,new Rectangle(560,pozY,70,Inalt),cright);
				g.DrawRectangle(Pen1, new Rectangle(630,pozY,70,Inalt));
				g.DrawString(Lista.Items[i].SubItems[6].Text,printFont,bBlack,new Rectangle(630,pozY,70,Inalt),cright);
				g.DrawRectangle(Pen1, new Rectangle(700,pozY,70,Inalt));
				g.DrawString(Lista.Items[i].SubItems[7].Text,printFont,bBlack,new Rectangle(700,pozY,70,Inalt),cright);
				pozY+=Inalt;
			}
			// On the last page the frame is stretched to y 1080 even when rows end earlier, so
			// every page has the same frame height.
			pozY=1080;
			g.DrawRectangle(Pen2, new Rectangle(40,270,730,pozY-270));
			pag++;
			g.DrawString("- "+pag.ToString()+" -",printFont3,bBlack,new Rectangle(40,pozY,730,20),mid);
			g.DrawString("14-1-1/b",printFont3,bBlack,new Rectangle(40,pozY,730,20),cright);
		}

		/// <summary>
		/// Opens the user manual at the page for this window.
		/// </summary>
		private void button25_Click(object sender, System.EventArgs e)
		{
			new ManualUtilizare().Show(@"https://manual.example/rapoarte/jurnal-incasari-plati/");
		}

		/// <summary>
		/// Disposes designer components when called with disposing true, as it is when button26
		/// calls Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// Lista's columns are added with columnHeader7 before columnHeader6, giving Nr, Data,
		/// document, operation, cash receipts, bank receipts, cash payments, bank payments: the
		/// order in which Afiseaza fills V[0] to V[7] and the print handler reads SubItems 0 to 7.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jurnal_Incasari_Plati));
			this.button25 = new System.Windows.Forms.Button();
			this.button26 = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.DP1 = new System.Windows.Forms.DateTimePicker();
			this.DP2 = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.Lista = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.button6 = new System.Windows.Forms.Button();
			this.GB2 = new System.Windows.Forms.GroupBox();
			this.FaraTVA = new System.Windows.Forms.RadioButton();
			this.CuTva = new System.Windows.Forms.RadioButton();
			this.groupBox2.SuspendLayout();
			this.GB2.SuspendLayout();
			this.SuspendLayout();
			// 
			// button25
			// 
			this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
			this.button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button25.FlatAppearance.BorderSize = 0;
			this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button25.Location = new System.Drawing.Point(619, 592);
			this.button25.Name = "button25";
			this.button25.Size = new System.Drawing.Size(100, 25);
			this.button25.TabIndex = 356;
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
			this.button26.Location = new System.Drawing.Point(722, 592);
			this.button26.Name = "button26";
			this.button26.Size = new System.Drawing.Size(100, 25);
			this.button26.TabIndex = 355;
			this.button26.UseVisualStyleBackColor = true;
			this.button26.Click += new System.EventHandler(this.button26_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.DP1);
			this.groupBox2.Controls.Add(this.DP2);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Location = new System.Drawing.Point(7, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(214, 76);
			this.groupBox2.TabIndex = 357;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Perioada Jurnal";
			// 
			// DP1
			// 
			this.DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP1.Location = new System.Drawing.Point(65, 19);
			this.DP1.Name = "DP1";
			this.DP1.Size = new System.Drawing.Size(128, 20);
			this.DP1.TabIndex = 211;
			this.DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// DP2
			// 
			this.DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP2.Location = new System.Drawing.Point(65, 47);
			this.DP2.Name = "DP2";
			this.DP2.Size = new System.Drawing.Size(128, 20);
			this.DP2.TabIndex = 213;
			this.DP2.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label18.Location = new System.Drawing.Point(24, 19);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(41, 20);
			this.label18.TabIndex = 212;
			this.label18.Text = "De la";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label19.Location = new System.Drawing.Point(14, 47);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(62, 20);
			this.label19.TabIndex = 214;
			this.label19.Text = "pana la";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
			this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(693, 58);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(130, 25);
			this.button1.TabIndex = 381;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Lista
			// 
			this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader7,
            this.columnHeader6,
            this.columnHeader8});
			this.Lista.FullRowSelect = true;
			this.Lista.GridLines = true;
			this.Lista.Location = new System.Drawing.Point(7, 87);
			this.Lista.Name = "Lista";
			this.Lista.Size = new System.Drawing.Size(812, 499);
			this.Lista.TabIndex = 380;
			this.Lista.UseCompatibleStateImageBehavior = false;
			this.Lista.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Nr.";
			this.columnHeader1.Width = 31;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Data";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 90;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Documentul -fel,numar-";
			this.columnHeader3.Width = 135;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Felul operatiunii -explicatii-";
			this.columnHeader4.Width = 186;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Incasari Numerar";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 100;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Incasari Banca";
			this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader7.Width = 100;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Plati Numerar";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 80;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Plati Banca";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader8.Width = 80;
			// 
			// button6
			// 
			this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button6.BackgroundImage")));
			this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button6.FlatAppearance.BorderSize = 0;
			this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button6.Location = new System.Drawing.Point(7, 592);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(70, 20);
			this.button6.TabIndex = 382;
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// GB2
			// 
			this.GB2.Controls.Add(this.FaraTVA);
			this.GB2.Controls.Add(this.CuTva);
			this.GB2.Location = new System.Drawing.Point(227, 6);
			this.GB2.Name = "GB2";
			this.GB2.Size = new System.Drawing.Size(137, 77);
			this.GB2.TabIndex = 383;
			this.GB2.TabStop = false;
			// 
			// FaraTVA
			// 
			this.FaraTVA.AutoSize = true;
			this.FaraTVA.Location = new System.Drawing.Point(37, 47);
			this.FaraTVA.Name = "FaraTVA";
			this.FaraTVA.Size = new System.Drawing.Size(70, 17);
			this.FaraTVA.TabIndex = 1;
			this.FaraTVA.TabStop = true;
			this.FaraTVA.Text = "Fara TVA";
			this.FaraTVA.UseVisualStyleBackColor = true;
			// 
			// CuTva
			// 
			this.CuTva.AutoSize = true;
			this.CuTva.Location = new System.Drawing.Point(37, 24);
			this.CuTva.Name = "CuTva";
			this.CuTva.Size = new System.Drawing.Size(62, 17);
			this.CuTva.TabIndex = 0;
			this.CuTva.TabStop = true;
			this.CuTva.Text = "Cu TVA";
			this.CuTva.UseVisualStyleBackColor = true;
			// 
			// Jurnal_Incasari_Plati
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.ClientSize = new System.Drawing.Size(824, 619);
			this.Controls.Add(this.GB2);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.Lista);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.button25);
			this.Controls.Add(this.button26);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Jurnal_Incasari_Plati";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Jurnal Incasari-Plati";
			this.Load += new System.EventHandler(this.Jurnal_Incasari_Plati_Load);
			this.groupBox2.ResumeLayout(false);
			this.GB2.ResumeLayout(false);
			this.GB2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
