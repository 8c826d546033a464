/*
 * Builds a window that lists VAT-bearing sales and purchase invoices of the current company
 * (DF.IdFirma), summed per cleaned fiscal code, for a chosen year and a semester, quarter, whole
 * year or month, and writes them to a comma-separated text file under Dir/Declaratia394. The load
 * handler fills the period and year combos. The display button runs AfisDec, which takes sales
 * from CreeazaA and purchases from CreeazaF; both query through MidBase and return rows of code,
 * name, total, base, VAT and invoice count. AfisDec puts sales rows, one blank separator row and
 * then purchase rows into Lista, and the export button's CreeazaDec reads the text back from
 * Lista, so the list must be displayed before it is exported. Every period filter depends on the
 * item order in ComboSem.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;

namespace MimeDor
{
	/// <summary>
	/// Form for declaration 394. DF, Conect, uu and Dir are public and read by the queries, journal
	/// entries and file paths, so they need their values before the form loads.
	/// </summary>
	public class D394 : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.ContextMenu Meniu;
		/// <summary>
		/// Company data. IdFirma filters every query, and Cod, NumeFirma, Judet, Sediul and Accize
		/// feed the file headers and the excise adjustment.
		/// </summary>
		public DateFirma DF=new DateFirma();
		/// <summary>
		/// Connection string handed to every MidBase instance and to Jurnal.Adauga.
		/// </summary>
		public string Conect="";		
		public System.Windows.Forms.ToolTip ToolTip1;
		private System.Windows.Forms.ListView Lista;
		private System.ComponentModel.IContainer components=null;
		private System.Windows.Forms.GroupBox GB2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ComboAn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox ComboSem;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		/// <summary>
		/// Background colour for every second list row, chosen from the list's current item count
		/// as rows are added.
		/// </summary>
		public System.Drawing.Color ListaC=System.Drawing.Color.FromArgb(237,243,252);
		public UserP uu=new UserP();
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Base folder; output files go into its Declaratia394 subfolder, which is created when it
		/// does not exist.
		/// </summary>
		public string Dir="";
		private System.Windows.Forms.Button button25;
		private System.Windows.Forms.Button button26;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.PictureBox P1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		/// <summary>
		/// Criptare.FindAllControls runs after InitializeComponent, so it receives the form with
		/// all its controls already created.
		/// </summary>
		public D394()
		{
			InitializeComponent();
			Criptare vv =new Criptare();
			vv.FindAllControls(this);
			// AfisDec and CreeazaDec are started from background threads and run on the window's
			// thread (Program.PeFereastra). This turns off the check that raises
			// InvalidOperationException for any other cross-thread access.
			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
			
		}

		private void ButClose_Click(object sender, System.EventArgs e)
		{

			
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
					
		}
		/// <summary>
		/// Buttons are re-enabled first, so the form starts ready for use even though the wait
		/// label and picture are visible in the designer.
		/// </summary>
		private void D394_Load(object sender, System.EventArgs e)
		{
			
			PicHide();
			try
			{
				ToolTip1.SetToolTip(this.button8,"Se afiseaza declaratia 394 pentru perioada selectata");
				ToolTip1.SetToolTip(this.button11,"Se creeaza fisierul txt pentru declaratia 394 pe perioada selectata");
				ToolTip1.SetToolTip(this.button1,"Se explica culorile inregistrarilor din lista");
				ToolTip1.SetToolTip(this.button26,"Se inchide fereastra curenta \nsi se revine la meniul principal");
				ToolTip1.SetToolTip(this.button25,"Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
				ToolTip1.SetToolTip(this.Lista,"Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");

			}
			catch{}
			// Item order is a contract: CreeazaA, CreeazaF and CreeazaDec map SelectedIndex 0-1 to
			// semesters, 2-5 to quarters, 6 to the whole year and 7-18 to months 1-12. Reordering
			// or inserting items here changes every filter.
			ComboSem.Items.Add("Sem. 1");
			ComboSem.Items.Add("Sem. 2");
			ComboSem.Items.Add("Trim. 1");
			ComboSem.Items.Add("Trim. 2");
			ComboSem.Items.Add("Trim. 3");
			ComboSem.Items.Add("Trim. 4");
			ComboSem.Items.Add("Anual");
			ComboSem.Items.Add("Ianuarie");
			ComboSem.Items.Add("Februarie");
			ComboSem.Items.Add("Martie");
			ComboSem.Items.Add("Aprilie");
			ComboSem.Items.Add("Mai");
			ComboSem.Items.Add("Iunie");
			ComboSem.Items.Add("Iulie");
			ComboSem.Items.Add("August");
			ComboSem.Items.Add("Septembrie");
			ComboSem.Items.Add("Octombrie");
			ComboSem.Items.Add("Noiembrie");
			ComboSem.Items.Add("Decembrie");

			MidBase BunNou=new MidBase(Conect);
			
			// The year list holds only the years that have sales invoices for this company, one
			// entry per year in ascending order.
			string Sql="select An from facturi where IdFirma="+DF.IdFirma+" group by An order by An";
			ArrayList A=BunNou.ExecSql(Sql);
			for(int i=0;i<A.Count;i++)
			{
				// ExecSql returns an ArrayList of rows, and each row is itself an ArrayList of
				// column values; column 0 here is An.
				ComboAn.Items.Add(((ArrayList)A[i])[0].ToString());
			}
			// The five menu items are bound by position to apartament_Click0..4, so both lists
			// must be kept in the same order.
			this.Meniu=new ContextMenu();
			
			this.Meniu.MenuItems.Add("Export in fisier Excel");
			this.Meniu.MenuItems.Add("Export in fisier (CSV)");
			this.Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
			this.Meniu.MenuItems.Add("Export in fisier Text");
			this.Meniu.MenuItems.Add("Printeaza");
			this.Meniu.MenuItems[0].Click += new System.EventHandler(this.apartament_Click0);
			this.Meniu.MenuItems[1].Click += new System.EventHandler(this.apartament_Click1);
			this.Meniu.MenuItems[2].Click += new System.EventHandler(this.apartament_Click2);
			this.Meniu.MenuItems[3].Click += new System.EventHandler(this.apartament_Click3);
			this.Meniu.MenuItems[4].Click += new System.EventHandler(this.apartament_Click4);
			

		}

		/// <summary>
		/// Upper-cases the code, then keeps only letters and digits. Example: "ro 123-45/" gives
		/// "RO12345". Null input would throw at ToUpper.
		/// </summary>
		private string CodFiscal(string cod)
		{
			cod=cod.ToUpper().Replace(" ","");
			string rez="";
			for(int i=0;i<cod.Length;i++)
			{
                if(Char.IsDigit(Convert.ToChar(cod[i])) || Char.IsLetter(Convert.ToChar(cod[i]))) rez+=Convert.ToString(Convert.ToChar(cod[i]));
			}
			
			return rez;
		}

		/// <summary>
		/// A year that does not parse leaves an at 0, so the queries filter on An=0 and return
		/// nothing rather than failing.
		/// </summary>
		private string AnSql()
		{
			int an;
			int.TryParse(ComboAn.Text.Trim(), out an);
			return an.ToString();
		}

        /// <summary>
        /// Returns one row per client fiscal code: [code, name, total, base, VAT, invoice count].
        /// On a missing period or year it shows a warning and returns an empty list, which callers
        /// treat as nothing to show.
        /// </summary>
        private ArrayList CreeazaA()
        {
            ArrayList rez = new ArrayList();
            int i = ComboSem.SelectedIndex;
            if (i == -1)
            {
                new MessageBoxF(1, "Nu ati selectat semestrul dorit / luna dorita !!!", "ATENTIE !!!").ShowDialog();
                return rez;
            }
            if (ComboAn.Text == "")
            {
                new MessageBoxF(1, "Nu ati selectat anul !!!", "ATENTIE !!!").ShowDialog();
                return rez;
            }
            MidBase BunNou = new MidBase(Conect);
            // Only legal-person invoices (PF='PJ') with status 0, 1, 4 or 7 are taken.
            string Sql = "select Cumparator,CodFiscal,SerieFac,NrFac,Status from facturi where IdFirma=" + DF.IdFirma + " and PF='PJ' and (Status=0 or Status=1 or Status=4 or Status=7) and An=" + AnSql();
            // Example: index 3 ("Trim. 2") adds Luna>=4 and Luna<=6; index 9 ("Martie") gives j=3
            // and adds Luna=3; index 6 adds no month filter.
            if (i == 0) Sql = Sql + " and Luna<7";
            else if (i == 1) Sql = Sql + " and Luna>6";
            else if (i == 2) Sql = Sql + " and Luna>=1 and Luna<=3";
            else if (i == 3) Sql = Sql + " and Luna>=4 and Luna<=6";
            else if (i == 4) Sql = Sql + " and Luna>=7 and Luna<=9";
            else if (i == 5) Sql = Sql + " and Luna>=10 and Luna<=12";
            else if (i == 6) { }
            else if (i > 6) { int j = i - 6; Sql = Sql + " and Luna=" + j.ToString() + ""; }
            ArrayList A = BunNou.ExecSql(Sql);
            for (int k = 0; k < A.Count; k++)
            {
				// Reset for each invoice, so only the first of its product lines that carries VAT
				// gets a count of 1 and the rest get 0. After merging, the last column therefore
				// counts invoices, not product lines.
				int contor = 1;

				if (CodFiscal(((ArrayList)A[k])[1].ToString()).Length == 0 && ((ArrayList)A[k])[4].ToString() == "7") // sare peste facturile storno cu CNP
				{ }
				else
				{
					// Reads the product lines of this invoice. Quotes in the series are doubled so
					// they stay inside the SQL string literal.
					Sql = "select ValTotal,ValTva,ValD from facturi_prod where SerieFac='" + ((ArrayList)A[k])[2].ToString().Replace("'", "''") + "' and NrFac=" + ((ArrayList)A[k])[3].ToString() + " and IdFirma=" + DF.IdFirma.ToString() + "";
					ArrayList B = BunNou.ExecSql(Sql);
					for (int l = 0; l < B.Count; l++)
					{
						ArrayList C1 = new ArrayList();
						C1.Add(CodFiscal(((ArrayList)A[k])[1].ToString()));
						bool NuExista = true;
						C1.Add(((ArrayList)A[k])[0].ToString());
						decimal vtot = 0;
						decimal vt = 0;
						decimal vd = 0;
						try
						{
							// A value that does not convert stops the assignments at that point.
							// Later amounts stay 0, and with a VAT of 0 the line is dropped below.
							vtot = Convert.ToDecimal(((ArrayList)B[l])[0].ToString());
							vt = Convert.ToDecimal(((ArrayList)B[l])[1].ToString());
							vd = Convert.ToDecimal(((ArrayList)B[l])[2].ToString());
						}
						catch { }
						// With excise recorded and DF.Accize set to "0", the excise net of VAT is
						// taken out of the base, and the VAT on it out of the VAT. Example: base
						// 100, VAT 19, excise 11.9: the rate rounds to 19, accize = 11.9/1.19 =
						// 10.00, base becomes 90 and VAT 19-(11.9-10) = 17.10.
						if (vd != 0 && DF.Accize == "0")
						{
							decimal tvai = Math.Round(vt / vtot * 100, 0, MidpointRounding.AwayFromZero);
							decimal accize = Math.Round(vd / ((Convert.ToDecimal("100") + tvai) / Convert.ToDecimal("100")), 2, MidpointRounding.AwayFromZero);
							vtot -= accize; vt -= vd - accize;
						}
						// Lines with zero VAT never reach the result, so clients with only
						// VAT-free lines are left out.
						if (vt != 0)
						{
							// Row layout [code, name, total, base, VAT, count]. AfisDec,
							// CreeazaDec_1 and CreeazaDecodl index these positions, and the merge
							// casts 2-4 to decimal and 5 to int.
							decimal Valoare = vtot + vt;
							C1.Add(Valoare);
							C1.Add(vtot); C1.Add(vt);
							if (contor == 1)
								C1.Add(contor--);
							else C1.Add(0);

							rez.Add(C1);
						}
					}
				}
            }
            // The merge below only combines neighbouring rows, so it needs the ComparaInt sort to
            // place rows with equal codes next to each other.
            ComparaInt nu = new ComparaInt();
            rez.Sort(nu);
            // Folds each run of equal codes into its first row by adding total, base, VAT and
            // count, then removing the next row. The while loop repeats until the neighbour
            // differs, and the index check stops it at the end of the list. The name kept is the
            // one on the first row of the run.
            for (int l = 0; l < rez.Count - 1; l++)
            {
                while (true)
                {
                    if (l < rez.Count - 1)
                    {
                        if (((ArrayList)rez[l])[0].ToString() == ((ArrayList)rez[l + 1])[0].ToString())
                        {
                            ((ArrayList)rez[l])[2] = ((decimal)((ArrayList)rez[l])[2] + (decimal)((ArrayList)rez[l + 1])[2]);
                            ((ArrayList)rez[l])[3] = ((decimal)((ArrayList)rez[l])[3] + (decimal)((ArrayList)rez[l + 1])[3]);
                            ((ArrayList)rez[l])[4] = ((decimal)((ArrayList)rez[l])[4] + (decimal)((ArrayList)rez[l + 1])[4]);
                            ((ArrayList)rez[l])[5] = ((int)((ArrayList)rez[l])[5] + (int)((ArrayList)rez[l + 1])[5]);
                            rez.RemoveAt(l + 1);
                        }
                        else break;
                    }
                    else break;
                }
            }
            return rez;
        }

        /// <summary>
        /// Same result layout and merging as CreeazaA, built from purchases. Each document counts
        /// as one invoice, and documents with zero VAT are dropped.
        /// </summary>
        private ArrayList CreeazaF() 
        {
            ArrayList rez = new ArrayList();
            int i = ComboSem.SelectedIndex;
            if (i == -1)
            {
                new MessageBoxF(1, "Nu ati selectat semestrul dorit / luna dorita !!!", "ATENTIE !!!").ShowDialog();
                return rez;
            }
            if (ComboAn.Text == "")
            {
                new MessageBoxF(1, "Nu ati selectat anul !!!", "ATENTIE !!!").ShowDialog();
                return rez;
            }
            MidBase BunNou = new MidBase(Conect);
            // Goods receipts that are fiscal invoices, excluding status 3. The VAT is taken as
            // ValoareTVA minus Valoare, so ValoareTVA is treated as the amount including VAT. The
            // left join lets a receipt without a supplier row still be read.
            string Sql = "select A.Furnizor,B.Cod,A.Valoare,A.ValoareTVA-A.Valoare from nir A left join furnizori B on A.IdFr=B.Id where A.IdFirma=" + DF.IdFirma + " and Status not in (3) and TipDoc='Factura Fiscala' and An=" + AnSql();
            if (i == 0) Sql = Sql + " and Luna<7";
            else if (i == 1) Sql = Sql + " and Luna>6";
            else if (i == 2) Sql = Sql + " and Luna>=1 and Luna<=3";
            else if (i == 3) Sql = Sql + " and Luna>=4 and Luna<=6";
            else if (i == 4) Sql = Sql + " and Luna>=7 and Luna<=9";
            else if (i == 5) Sql = Sql + " and Luna>=10 and Luna<=12";
            else if (i == 6) { }
            else if (i > 6) { int j = i - 6; Sql = Sql + " and Luna=" + j.ToString() + ""; }
            ArrayList A = BunNou.ExecSql(Sql);
            for (int k = 0; k < A.Count; k++)
            {
                ArrayList C1 = new ArrayList();
                C1.Add(CodFiscal(((ArrayList)A[k])[1].ToString()));
                bool NuExista = true;
                C1.Add(((ArrayList)A[k])[0].ToString());
                decimal vtot = 0;
                decimal vt = 0;
                try
                {
                    vtot = Convert.ToDecimal(((ArrayList)A[k])[2].ToString());
                    vt = Convert.ToDecimal(((ArrayList)A[k])[3].ToString());
                }
                catch { }
                if (vt != 0)
                {
                    decimal Valoare = vtot + vt;
                    C1.Add(Valoare);
                    C1.Add(vtot); C1.Add(vt);
                    C1.Add(1);
                    rez.Add(C1);
                }
            }
            // Second purchase source: supplier invoices, with the same status and period rules.
            // Their rows are appended to the receipt rows before the shared sort and merge, so one
            // supplier found in both tables ends up as one row.
            Sql = "select B.Nume,B.Cod,A.Val,A.Tva from facturi_furnizori A left join furnizori B on A.IdFr=B.Id where A.IdFirma=" + DF.IdFirma + " and Status not in (3) and An=" + AnSql();
            if (i == 0) Sql = Sql + " and Luna<7";
            else if (i == 1) Sql = Sql + " and Luna>6";
            else if (i == 2) Sql = Sql + " and Luna>=1 and Luna<=3";
            else if (i == 3) Sql = Sql + " and Luna>=4 and Luna<=6";
            else if (i == 4) Sql = Sql + " and Luna>=7 and Luna<=9";
            else if (i == 5) Sql = Sql + " and Luna>=10 and Luna<=12";
            else if (i == 6) { }
            else if (i > 6) { int j = i - 6; Sql = Sql + " and Luna=" + j.ToString() + ""; }
            A = BunNou.ExecSql(Sql);
            for (int k = 0; k < A.Count; k++)
            {
                ArrayList C1 = new ArrayList();
                C1.Add(CodFiscal(((ArrayList)A[k])[1].ToString()));
                bool NuExista = true;
                C1.Add(((ArrayList)A[k])[0].ToString());
                decimal vtot = 0;
                decimal vt = 0;
                try
                {
                    vtot = Convert.ToDecimal(((ArrayList)A[k])[2].ToString());
                    vt = Convert.ToDecimal(((ArrayList)A[k])[3].ToString());
                }
                catch { }
                if (vt != 0)
                {
                    decimal Valoare = vtot + vt;
                    C1.Add(Valoare);
                    C1.Add(vtot); C1.Add(vt);
                    C1.Add(1);
                    rez.Add(C1);
                }
            }
            ComparaInt nu=new ComparaInt();
            rez.Sort(nu);
            for(int l=0;l<rez.Count-1;l++)
            {
                while(true)
                {
                    if(l<rez.Count-1)
                    {
                        if(((ArrayList)rez[l])[0].ToString()==((ArrayList)rez[l+1])[0].ToString())
                        {
                            ((ArrayList)rez[l])[2]=((decimal)((ArrayList)rez[l])[2]+(decimal)((ArrayList)rez[l+1])[2]);
                            ((ArrayList)rez[l])[3]=((decimal)((ArrayList)rez[l])[3]+(decimal)((ArrayList)rez[l+1])[3]);
                            ((ArrayList)rez[l])[4]=((decimal)((ArrayList)rez[l])[4]+(decimal)((ArrayList)rez[l+1])[4]);
                            ((ArrayList)rez[l])[5]=((int)((ArrayList)rez[l])[5]+(int)((ArrayList)rez[l+1])[5]);
                            rez.RemoveAt(l+1);
                        }
                        else break;
                    }
                    else break;
                }
            }
            return rez;
		}

		private void button5_Click(object sender, System.EventArgs e)
		{

		}
		
		/// <summary>
		/// Runs through button8_Click. Numbering restarts at 1 after the blank row, and CreeazaDec
		/// relies on that empty Nr cell to tell sales from purchases.
		/// </summary>
		private void AfisDec()
		{
			PicShow();
			ArrayList A=CreeazaA();
            ArrayList B = CreeazaF();

			Criptare Sec=new Criptare();
			Lista.Items.Clear();
			// BeginUpdate/EndUpdate hold off repainting while many rows are added.
			Lista.BeginUpdate();
			
			for(int i=0;i<A.Count;i++)
			{
				int me=i+1;
				string[] s=new string[7];
				s[0]=me.ToString();s[1]=((ArrayList)A[i])[0].ToString();
				s[2]=((ArrayList)A[i])[1].ToString();s[3]=((ArrayList)A[i])[2].ToString();
                s[4] = ((ArrayList)A[i])[3].ToString(); ; s[5] = ((ArrayList)A[i])[4].ToString(); ; s[6] = ((ArrayList)A[i])[5].ToString(); ;
				
				ListViewItem li=new ListViewItem(s);
				// The colour is chosen from the count before the add. Example: with 1 row already
				// in the list, the second row gets ListaC.
				if(Lista.Items.Count%2==1) li.BackColor=ListaC;
				// Rows painted red are the ones CreeazaDec leaves out of the text file, so this
				// colour is also the export filter.
				if(Sec.CodFiscalValidD394(s[1])==false)
					li.ForeColor=Color.Red;
				Lista.Items.Add(li);
			}
            // Separator row with one empty string per column; its empty first cell marks where the
            // purchase rows begin.
            ListViewItem li1 = new ListViewItem(new string[Lista.Columns.Count]);
            if (Lista.Items.Count % 2 == 1) li1.BackColor = ListaC;
            Lista.Items.Add(li1);

            for (int i = 0; i < B.Count; i++)
            {
                int me = i + 1;
                string[] s = new string[7];
                s[0] = me.ToString(); s[1] = ((ArrayList)B[i])[0].ToString();
                s[2] = ((ArrayList)B[i])[1].ToString(); s[3] = ((ArrayList)B[i])[2].ToString();
                s[4] = ((ArrayList)B[i])[3].ToString(); ; s[5] = ((ArrayList)B[i])[4].ToString(); ; s[6] = ((ArrayList)B[i])[5].ToString(); ;

                ListViewItem li = new ListViewItem(s);
                if (Lista.Items.Count % 2 == 1) li.BackColor = ListaC;
                if (Sec.CodFiscalValidD394(s[1]) == false)
                    li.ForeColor = Color.Red;
                Lista.Items.Add(li);
            }
			Lista.EndUpdate();
			
			// The journal entry is written only when there were sales rows.
			if(A.Count>0) Jurnal.Adauga(DF.IdFirma,uu.nume,"Declaratia 394",uu.nume+" a listat declaratia pe "+ComboSem.Text.ToString()+" "+ComboAn.Text.ToString()+".",Conect);
			PicHide();
		}
		
		/// <summary>
		/// Disables both action buttons while a display or export runs, so neither can start again
		/// until PicHide.
		/// </summary>
		private void PicShow()
		{
			label3.Show();
			P1.Show();
			this.button11.Enabled=false;
			this.button8.Enabled=false;
		}
		private void PicHide()
		{
			label3.Hide();
			P1.Hide();
			this.button11.Enabled=true;
			this.button8.Enabled=true;
		}
		/// <summary>
		/// Exports the list to Excel. The flag from uu.AccesFer("00") is passed to ExportFP as
		/// NuAcces, and a message appears only when the export returns text.
		/// </summary>
		private void apartament_Click0(Object sender, System.EventArgs e)
		{
			ExportFP se=new ExportFP();
			se.NuAcces=uu.AccesFer("00");
			string mes=se.ExportExcel(this.Lista);
			if(mes!="") new MessageBoxF(2,mes,"Mesaj !!!").ShowDialog();
		}
		/// <summary>
		/// CSV export with a comma separator. Unlike the Excel export, the result message is always
		/// shown.
		/// </summary>
		private void apartament_Click1(Object sender, System.EventArgs e)
		{
			ExportFP se=new ExportFP();
			se.NuAcces=uu.AccesFer("00");
			string mes=se.ExportFile(this.Lista,",");
			new MessageBoxF(2,mes,"Mesaj !!!").ShowDialog();
		}
		/// <summary>
		/// Same export with a pipe separator.
		/// </summary>
		private void apartament_Click2(Object sender, System.EventArgs e)
		{
			ExportFP se=new ExportFP();
			se.NuAcces=uu.AccesFer("00");
			string mes=se.ExportFile(this.Lista,"|");
			new MessageBoxF(2,mes,"Mesaj !!!").ShowDialog();
		}
		/// <summary>
		/// Plain text export with an empty separator string.
		/// </summary>
		private void apartament_Click3(Object sender, System.EventArgs e)
		{
			ExportFP se=new ExportFP();
			se.NuAcces=uu.AccesFer("00");
			string mes=se.ExportFile(this.Lista,"");
			new MessageBoxF(2,mes,"Mesaj !!!").ShowDialog();
		}
		/// <summary>
		/// Printing is blocked with a message when AccesFer("00") is true; otherwise the list goes
		/// to PrintFile.
		/// </summary>
		private void apartament_Click4(Object sender, System.EventArgs e)
		{
			ExportFP se=new ExportFP();
			if(uu.AccesFer("00")) new MessageBoxF(3,"Nu aveti acces la exportul datelor !!!","ATENTIE !!!","Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
			else
			{
				string mes=se.PrintFile(this.Lista,"");
			}
		}
		

		private void Lista_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button==System.Windows.Forms.MouseButtons.Right)
			{
				// The context menu opens at the cursor position inside the list, only on
				// right-click.
				this.Meniu.Show(this.Lista,new Point(e.X,e.Y));
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Writes the declaration from what Lista currently shows, not from a new query. It needs
		/// AfisDec to have run for the same period and year.
		/// </summary>
		private void CreeazaDec()
		{
			if(this.Lista.Items.Count==0)
			{
				new MessageBoxF(1,"Nu este nici o inregistrare in lista !!!","ATENTIE !!!").ShowDialog();
				return;
			}
			PicShow();
			// Example: Dir "C:/X", year 2015, code "RO123" gives
			// C:/X/Declaratia394/394_2015_J123.txt. Every "RO" is removed from the code in the
			// name, and an existing file is overwritten.
			string aName=Dir+"/Declaratia394";
			if(!Directory.Exists(aName)) Directory.CreateDirectory(aName);
			string an=ComboAn.Text;
			string filename=aName+"/394_"+an+"_J"+CodFiscal(DF.Cod).Replace("RO","")+".txt";
			StreamWriter sw = new StreamWriter(filename);
			string per="";
			int k=ComboSem.SelectedIndex;
			// per is the last month of the chosen period. Example: "Trim. 3" gives 9, both
			// semester 2 and annual give 12, and "Mai" (index 11) gives 5.
			if(k==0) per="6";else if(k==1) per="12";else if(k==2) per="3";else if(k==3) per="6";else if(k==4) per="9";else if(k==5) per="12";else if(k==6) per="12";
			else if(k>6) per=(k-6).ToString();
			// Commas and # in the company texts become spaces, because commas separate fields and
			// # encloses text values in this format.
			string sir = "394," + per + "," + ComboAn.Text + ",##,##,##,##," + CodFiscal(DF.Cod) + ",#" + DF.NumeFirma.Replace(",", " ").Replace("#", " ") + "#,#" + DF.Judet.Replace(",", " ").Replace("#", " ") + " " + DF.Sediul.Replace(",", " ").Replace("#", " ") + "#,##,##,##";
			sw.WriteLine(sir);
			// Rows are tagged "L" until the blank separator row switches the tag to "A" for the
			// purchase rows after it.
			string caract = "L";
			for (int i = 0; i < Lista.Items.Count; i++)
			{
				if (Lista.Items[i].SubItems[0].Text.Length == 0)
					caract = "A";
				else
				{
					if (Lista.Items[i].ForeColor != System.Drawing.Color.Red)
					{
						// Fields written: tag, code without RO, name, invoice count, base, VAT.
						// The total column is not written. Commas become dots so decimals do not
						// split fields in cultures that use a decimal comma.
						sir = "#" + caract + "#," + Lista.Items[i].SubItems[1].Text.ToUpper().Replace("RO", "") + ",#" + Lista.Items[i].SubItems[2].Text + "#, " + Lista.Items[i].SubItems[6].Text.Replace(",", ".") + "," + Lista.Items[i].SubItems[4].Text.Replace(",", ".") + "," + Lista.Items[i].SubItems[5].Text.Replace(",", ".");
						sw.WriteLine(sir);
					}
				}
			}
			sw.Close();
			new MessageBoxF(2, "S-a creeat fisierul text cu declaratia (D394_XML_v203.pdf)!!!\n" + filename, "Mesaj !!!").ShowDialog();
			Jurnal.Adauga(DF.IdFirma, uu.nume, "Declaratia 394", uu.nume + " a salvat in TXT declaratia pe " + ComboSem.Text.ToString() + " " + ComboAn.Text.ToString() + ".", Conect);
			PicHide();
		}

		/// <summary>
		/// Variant output built directly from CreeazaA: a header with client count and base and VAT
		/// totals, one line per client, and then a second file from CreeazaDec_1. Nothing is
		/// written when there are no sales rows.
		/// </summary>
		private void CreeazaDecodl()
		{
			PicShow();
			string aName=Dir+"/Declaratia394";
			if(!Directory.Exists(aName)) Directory.CreateDirectory(aName);
			
            ArrayList ab = CreeazaA();
			if(ab.Count>0)
			{
				int k=ComboSem.SelectedIndex;
				k=k+1;
				string an="";
				// A four-digit year keeps its last two digits ("2015" gives "15"), a two-digit
				// year is kept as is, and any other length leaves an empty string.
				if(ComboAn.Text.Length==4) an=ComboAn.Text.Substring(2,2);
				else if(ComboAn.Text.Length==2) an=ComboAn.Text.Substring(0,2);
				string filename=aName+"/394_S"+k.ToString()+an+"_J"+CodFiscal(DF.Cod)+".txt";
				StreamWriter sw = new StreamWriter(filename);
				decimal tb=0;
				decimal tv=0;
				for(int i=0;i<ab.Count;i++)
				{
					// Unreadable amounts are skipped, so the totals cover only the values that
					// converted.
					try{tb+=System.Convert.ToDecimal(((ArrayList)ab[i])[3].ToString());}catch{}
					try{tv+=System.Convert.ToDecimal(((ArrayList)ab[i])[4].ToString());}catch{}
				}
				sw.WriteLine("394,"+CodFiscal(DF.Cod)+",#S"+k.ToString()+"#,"+ComboAn.Text+",#"+DF.NumeFirma.Replace(",", " ").Replace("#", " ")+"#,#"+DF.Judet.Replace(",", " ").Replace("#", " ")+" "+DF.Sediul.Replace(",", " ").Replace("#", " ")+"#,##,##,##,##,##,##,##,##,"+ab.Count.ToString()+","+tb.ToString().Replace(",",".")+","+tv.ToString().Replace(",",".")+",0,0");
				for(int i=0;i<ab.Count;i++)
                    sw.WriteLine("#L#," + ((ArrayList)ab[i])[0].ToString() + ",#" + ((ArrayList)ab[i])[1].ToString().Replace(",", ".") + "#," + ((ArrayList)ab[i])[3].ToString().Replace(",", ".") + "," + ((ArrayList)ab[i])[4].ToString().Replace(",", "."));
				
				sw.Close();
				
				Jurnal.Adauga(DF.IdFirma,uu.nume,"Declaratia 394",uu.nume+" a salvat in TXT declaratia pe "+ComboSem.Text.ToString()+" "+ComboAn.Text.ToString()+".",Conect);
				this.CreeazaDec_1();
			}
			
			PicHide();
		}

		/// <summary>
		/// Queries CreeazaA again and writes a file with the same name plus "_": a first line " 1 "
		/// below 1000 clients, otherwise " 2 ", then the header, a code/name block, the STOP1 and
		/// STOP2 markers, and a code/total/base/VAT block.
		/// </summary>
		private void CreeazaDec_1()
		{
			// When called from CreeazaDecodl, this PicHide re-enables the buttons before the outer
			// method finishes.
			PicShow();
			string aName=Dir+"/Declaratia394";
			if(!Directory.Exists(aName)) Directory.CreateDirectory(aName);
			
            ArrayList ab = CreeazaA();
			if(ab.Count>0)
			{
				int k=ComboSem.SelectedIndex;
				k=k+1;
				string an="";
				if(ComboAn.Text.Length==4) an=ComboAn.Text.Substring(2,2);
				else if(ComboAn.Text.Length==2) an=ComboAn.Text.Substring(0,2);
				string filename=aName+"/394_S"+k.ToString()+an+"_J"+CodFiscal(DF.Cod)+"_.txt";
				StreamWriter sw = new StreamWriter(filename);
				if(ab.Count<1000) sw.WriteLine(" 1 "); else sw.WriteLine(" 2 ");
				sw.WriteLine(ComboAn.Text+",#S"+k.ToString()+"#,##,##,"+CodFiscal(DF.Cod)+",#"+DF.NumeFirma.Replace(",", " ").Replace("#", " ")+"#,#"+DF.Judet.Replace(",", " ").Replace("#", " ")+" "+DF.Sediul.Replace(",", " ").Replace("#", " ")+"#,##,##,##,##,##,#RO#,,##,##,##,##,##");
				for (int i = 0; i < ab.Count; i++)
					sw.WriteLine(((ArrayList)ab[i])[0].ToString() + ",#" + ((ArrayList)ab[i])[1].ToString().Replace(",", " ").Replace("#", " ") + "#");
				sw.WriteLine("STOP1");
				sw.WriteLine("STOP2");
				for (int i = 0; i < ab.Count; i++)
					sw.WriteLine(((ArrayList)ab[i])[0].ToString() + "," + ((ArrayList)ab[i])[2].ToString().Replace(",", ".") + "," + ((ArrayList)ab[i])[3].ToString().Replace(",", ".") + "," + ((ArrayList)ab[i])[4].ToString().Replace(",", "."));
	
				sw.Close();
				new MessageBoxF(2, "S-a creeat fisierul text cu declaratia !!!\n" + filename, "Mesaj !!!").ShowDialog();
				Jurnal.Adauga(DF.IdFirma, uu.nume, "Declaratia 394", uu.nume + " a salvat in TXT declaratia pe " + ComboSem.Text.ToString() + " " + ComboAn.Text.ToString() + ".", Conect);
			}
			
			PicHide();
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			
		}

		private void label12_MouseHover(object sender, System.EventArgs e)
		{

		}

		private void label12_MouseLeave(object sender, System.EventArgs e)
		{

		}

		private void label12_Click(object sender, System.EventArgs e)
		{

					
		}

		/// <summary>
		/// Disposing the form closes the window.
		/// </summary>
		private void button26_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		private void button25_Click(object sender, System.EventArgs e)
		{
			ManualUtilizare mm = new ManualUtilizare();
			mm.Show("https://manual.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/rapoarte-2/declaratia-394/");
		
		}

		/// <summary>
		/// AfisDec is handed to Program.PeFereastra from a new thread marked IsBackground, so that
		/// thread does not keep the process alive when the application closes.
		/// </summary>
		private void button8_Click(object sender, System.EventArgs e)
		{
			Thread thrShow;
			ThreadStart delShow = new ThreadStart(delegate { Program.PeFereastra(this, AfisDec); });
			thrShow = new Thread(delShow);
			thrShow.IsBackground = true;
			thrShow.Start();
		}

		/// <summary>
		/// Starts the text export the same way as the display button.
		/// </summary>
		private void button11_Click(object sender, System.EventArgs e)
		{
			Thread thrShow;
			ThreadStart delShow = new ThreadStart(delegate { Program.PeFereastra(this, CreeazaDec); });
			thrShow = new Thread(delShow);
			thrShow.IsBackground = true;
			thrShow.Start();

		}

        /// <summary>
        /// Shows the meaning of the red and black rows, which matches the colours AfisDec sets and
        /// CreeazaDec filters on.
        /// </summary>
        private void button1_Click_1(object sender, System.EventArgs e)
        {
            new MessageBoxF(2, "Clientii colorati cu rosu sunt clientii care au un cod fiscal invalid (probabil e gresita o cifra sau e lipsa) si clientii care nu sunt platitori de TVA (care nu au RO in fata). \nClientii colorati cu negru sunt clienti care au un cod fiscal valid si sunt platitori de TVA si care apar in exportul declaratiei in fisier .txt (clienti cu rosu nu sunt exportati in fisierul .txt)", "ATENTIE !!!").ShowDialog();

        }


        /// <summary>
        /// Disposes the designer components container, if any, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout: seven list columns (Nr., code, name, total, base, VAT, invoice count)
		/// in the order AfisDec fills them, the criteria group, and the event wiring for the
		/// buttons, the list and the form load.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(D394));
            this.Lista = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.GB2 = new System.Windows.Forms.GroupBox();
            this.P1 = new System.Windows.Forms.PictureBox();
            this.button11 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ComboAn = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ComboSem = new System.Windows.Forms.ComboBox();
            this.button25 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.GB2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P1)).BeginInit();
            this.SuspendLayout();
            // 
            // Lista
            // 
            this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.Lista.FullRowSelect = true;
            this.Lista.GridLines = true;
            this.Lista.Location = new System.Drawing.Point(9, 106);
            this.Lista.Name = "Lista";
            this.Lista.Size = new System.Drawing.Size(815, 418);
            this.Lista.TabIndex = 222;
            this.Lista.UseCompatibleStateImageBehavior = false;
            this.Lista.View = System.Windows.Forms.View.Details;
            this.Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lista_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nr.";
            this.columnHeader1.Width = 36;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Cod Fiscal";
            this.columnHeader2.Width = 98;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Nume Client";
            this.columnHeader3.Width = 196;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Valoare Facturi";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 115;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Baza";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader5.Width = 115;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "TVA";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader6.Width = 115;
            // 
            // GB2
            // 
            this.GB2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.GB2.Controls.Add(this.P1);
            this.GB2.Controls.Add(this.button11);
            this.GB2.Controls.Add(this.button8);
            this.GB2.Controls.Add(this.label3);
            this.GB2.Controls.Add(this.label2);
            this.GB2.Controls.Add(this.ComboAn);
            this.GB2.Controls.Add(this.label1);
            this.GB2.Controls.Add(this.ComboSem);
            this.GB2.Location = new System.Drawing.Point(8, 3);
            this.GB2.Name = "GB2";
            this.GB2.Size = new System.Drawing.Size(817, 97);
            this.GB2.TabIndex = 224;
            this.GB2.TabStop = false;
            this.GB2.Text = "Criterii afisare Declaratie 394";
            // 
            // P1
            // 
            this.P1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.P1.Image = ((System.Drawing.Image)(resources.GetObject("P1.Image")));
            this.P1.InitialImage = ((System.Drawing.Image)(resources.GetObject("P1.InitialImage")));
            this.P1.Location = new System.Drawing.Point(530, 33);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(30, 32);
            this.P1.TabIndex = 360;
            this.P1.TabStop = false;
            // 
            // button11
            // 
            this.button11.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.button11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button11.BackgroundImage")));
            this.button11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button11.FlatAppearance.BorderSize = 0;
            this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button11.Location = new System.Drawing.Point(601, 32);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(200, 25);
            this.button11.TabIndex = 357;
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button8
            // 
            this.button8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button8.BackgroundImage")));
            this.button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button8.FlatAppearance.BorderSize = 0;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Location = new System.Drawing.Point(674, 63);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(130, 25);
            this.button8.TabIndex = 338;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(289, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(233, 74);
            this.label3.TabIndex = 246;
            this.label3.Text = "Asteptati !!! Se vor afisa clientii pentru Declaratia 394 !!!";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(4, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 20);
            this.label2.TabIndex = 225;
            this.label2.Text = "Anul";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboAn
            // 
            this.ComboAn.Location = new System.Drawing.Point(124, 54);
            this.ComboAn.Name = "ComboAn";
            this.ComboAn.Size = new System.Drawing.Size(143, 21);
            this.ComboAn.TabIndex = 224;
            this.ComboAn.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(4, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 20);
            this.label1.TabIndex = 215;
            this.label1.Text = "Semestrul / Luna";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboSem
            // 
            this.ComboSem.Location = new System.Drawing.Point(124, 27);
            this.ComboSem.MaxDropDownItems = 20;
            this.ComboSem.Name = "ComboSem";
            this.ComboSem.Size = new System.Drawing.Size(143, 21);
            this.ComboSem.TabIndex = 205;
            // 
            // button25
            // 
            this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
            this.button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button25.FlatAppearance.BorderSize = 0;
            this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button25.Location = new System.Drawing.Point(626, 528);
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
            this.button26.Location = new System.Drawing.Point(730, 528);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(100, 25);
            this.button26.TabIndex = 355;
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(11, 528);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(16, 16);
            this.button1.TabIndex = 357;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Numar Facturi";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader7.Width = 112;
            // 
            // D394
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(832, 558);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button25);
            this.Controls.Add(this.button26);
            this.Controls.Add(this.GB2);
            this.Controls.Add(this.Lista);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "D394";
            this.Text = "Declaratia 394";
            this.Load += new System.EventHandler(this.D394_Load);
            this.GB2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P1)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
