/*
 * Shows one firm's agents in a list, each with the names of the clients linked to it, and lets the
 * user add, rename and delete agents, open a client-linking dialog, sort by a column, and export
 * or print the list. Afiseaza fills the list from two queries joined in memory. Inserts, edits and
 * deletes change the list in place and do not reload it. IdA and SelectLine are set together by a
 * double-click and act as the edit mode: button4 is visible only while they are set, and any
 * selection change clears them. CitesteDate.GetDateAgenti reloads agent data with Conect and DF
 * before the linking dialog opens and again when the form closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Web.Services;

namespace MimeDor
{
	public class Agenti : System.Windows.Forms.Form
	{
        /// <summary>
        /// Not created in this form. If it is left null, the try in Agenti_Load swallows the
        /// failure and only the hints are lost. The same instance is handed to the linking dialog.
        /// </summary>
        public System.Windows.Forms.ToolTip ToolTip1;
        /// <summary>
        /// Supplies the user name written to the journal. AccesFer("00") returning true means
        /// export and print are refused.
        /// </summary>
        public UserP uu = new UserP();
        /// <summary>
        /// Connection string passed to MidBase, Jurnal and CitesteDate. It must be set before the
        /// form loads, because Agenti_Load queries the database at once.
        /// </summary>
        public string Conect = "";
        /// <summary>
        /// IdFirma limits every agent query and insert to one firm.
        /// </summary>
        public DateFirma DF = new DateFirma();
        public string DIR = "";
        /// <summary>
        /// Background for alternate rows, also passed to the sorter so rows can be striped again
        /// after sorting.
        /// </summary>
        public Color ListaC = Color.FromArgb(237, 243, 252);

        private System.Windows.Forms.ContextMenu Meniu;
        private System.Windows.Forms.ContextMenu MeniuCol;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Button button26;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox ObsT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox NumeT;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListView Lista;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader Clienti;
        private System.Windows.Forms.ColumnHeader Id;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Id of the agent being edited, or empty when not editing. It is concatenated straight
        /// into the update and duplicate-check SQL.
        /// </summary>
        private string IdA = "";
        /// <summary>
        /// List index of the row being edited, or -1, so a successful update can change that row
        /// without a reload.
        /// </summary>
        private int SelectLine = -1;
        /// <summary>
        /// Column last clicked in the header, read by the two sort handlers.
        /// </summary>
        private int MeniuColNr = -1;

        private System.ComponentModel.IContainer components = null;

        public Agenti()
		{
			InitializeComponent();
		}

		private void button26_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Sets tooltips, builds both context menus, hides the modify button so only "add" is
		/// offered, then fills the list.
		/// </summary>
		private void Agenti_Load(object sender, System.EventArgs e)
		{
			try
			{
				ToolTip1.SetToolTip(this.button3, "Se introduce un agent in baza de date \ndupa ce au fost completate campurile cerute.");
				ToolTip1.SetToolTip(this.button4, "Se modifica un agent in baza de date \ndupa ce au fost completate campurile cerute.");
                ToolTip1.SetToolTip(this.button12, "Se asociaza un client pentru un agent\n(si atunci cand se face o factura la selectia clientului\nse va selecta automat agentul respectiv).");
				ToolTip1.SetToolTip(this.button1, "Se sterg agentii selectati.\nSelectia multipla se realizeaza cu CTRL+click pe agentul dorit.");
				ToolTip1.SetToolTip(this.button26, "Se inchide fereastra curenta \nsi se revine la meniul principal");
				ToolTip1.SetToolTip(this.button25, "Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
				ToolTip1.SetToolTip(this.Lista, "Cu Dublu click pe un rand se pot modifca datele agentului respectiv\n\nCu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
			}
			catch{}

			// Item 0 sorts ascending and item 1 descending. Lista_ColumnClick rewrites their text
			// to show the chosen column.
			MeniuCol = new ContextMenu();
			MeniuCol.MenuItems.Add("Sorteza crescator raport dupa coloana selectata");
			MeniuCol.MenuItems.Add("Sorteza descrescator raport dupa coloana selectata");
			MeniuCol.MenuItems[0].Click += new System.EventHandler(SorteazaRaport);
			MeniuCol.MenuItems[1].Click += new System.EventHandler(SorteazaDesRaport);

			// Item order must match the handlers below: 0 Excel, 1 comma, 2 pipe, 3 plain text, 4
			// print.
			this.Meniu = new ContextMenu();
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

			button4.Hide();

			Afiseaza();
		}

        /// <summary>
        /// Sorting is delegated to Criptare with the clicked column, the stripe colour and the row
        /// count. The menu only opens from a header click, so MeniuColNr is already set.
        /// </summary>
        private void SorteazaRaport(Object sender, System.EventArgs e)
        {
            Criptare d = new Criptare();
            d.SorteazaLista(Lista, MeniuColNr, ListaC, Lista.Items.Count);
        }
        private void SorteazaDesRaport(Object sender, System.EventArgs e)
        {
            Criptare d = new Criptare();
            d.SorteazaDesLista(Lista, MeniuColNr, ListaC, Lista.Items.Count);
        }

		/// <summary>
		/// Rebuilds the list. Row columns are 0 running number such as "1.", 1 name, 2
		/// observations, 3 linked client names, 4 hidden Id (width 0).
		/// </summary>
		public void Afiseaza()
		{
			Lista.Items.Clear();
			Lista.BeginUpdate();

			    MidBase mm = new MidBase(Conect);
				// Every agent-client link is read once. The names are matched to agents in memory
				// by IdAg.
				string comanda = "select A.IdAg,B.Nume from agenti_clienti A left join clienti B on A.IdCl=B.Id order by IdAg";
				ArrayList al2 = mm.ExecSql(comanda);

				// Agents are sorted by name, ignoring case.
				comanda = "select Id,Nume,Observatii from agenti where IdFirma=" + DF.IdFirma + " order by Nume collate nocase";
				ArrayList al = mm.ExecSql(comanda);
				for (int n = 0; n < al.Count; n++)
				{
					string[] items = new string[Lista.Columns.Count];
					
					items[1] = ((ArrayList)al[n])[1].ToString();
					items[2] = ((ArrayList)al[n])[2].ToString();
					// Appends each client linked to this agent, each followed by "; ". For
					// example, an agent with two links gets "Ana; Dan; ". An agent with no links
					// keeps a null cell.
					for (int i = 0; i < al2.Count; i++) { if (((ArrayList)al2[i])[0].ToString() == ((ArrayList)al[n])[0].ToString()) items[3] = items[3] + ((ArrayList)al2[i])[1].ToString() + "; "; }
					items[4] = ((ArrayList)al[n])[0].ToString();
					// Numbering comes from rows already added, so the n-th agent gets "n.".
					items[0] = (Lista.Items.Count + 1).ToString() + ".";
					ListViewItem li = new ListViewItem(items);
					// Odd indexes are shaded. The first row (count 0) stays plain and the second
					// (count 1) gets ListaC.
					if (Lista.Items.Count % 2 == 1) li.BackColor = ListaC;
					Lista.Items.Add(li);
				}
			
			Lista.EndUpdate();
		}

		/// <summary>
		/// Adds an agent. It rejects an empty name, then an exact name already used in this firm,
		/// then inserts and logs. Single quotes are doubled before the text goes into SQL.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			if (NumeT.Text.Length == 0)
			{
				MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Nu ati introdus numele agentului !!!", title: "ATENTIE !!!", mesaj: "Pentru a putea introduce un Agent in baza de date trebuie sa introduceti numele acestuia in campul respectiv !!!");
				frmMessageBox.ShowDialog();
			}
			else
			{
				
					MidBase mm = new MidBase(Conect);
					string comanda = "select Id from agenti where Nume='" + NumeT.Text.Replace("'", "''") + "' and IdFirma=" + DF.IdFirma;
					ArrayList al = mm.ExecSql(comanda);
					if (al.Count > 0)
					{
						MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Exista deja acest agent in baza de date !!!", title: "ATENTIE !!!", mesaj: "Pentru a putea introduce un Agent in baza de date trebuie ca acest nume introdus sa nu existe in baza de date !!!\n\nVa rugam introduceti alt nume !!!");
						frmMessageBox.ShowDialog();
					}
					else
					{
						
							comanda = "insert into agenti (Nume,Observatii,IdFirma) values ('" + NumeT.Text.Replace("'", "''") + "','" + ObsT.Text.Replace("'", "''") + "','" + DF.IdFirma + "')";
							// Returns "NOK" on failure. Any other value is treated as the new Id
							// and stored in the hidden column.
							string rasp = mm.ExecSqlFaraID(comanda, "agenti");
							if (rasp != "NOK")
							{
								MessageBoxF frmMessageBox = new MessageBoxF(numar: 2, text: "S-a introdus agentul in baza de date !!!", title: "Mesaj !!!");
								frmMessageBox.ShowDialog();

								Jurnal.Adauga(idf:DF.IdFirma, user:uu.nume, actiune:"Introducere agent", mesaj:uu.nume + " a introdus agentul : " + NumeT.Text, mysql:Conect);

								// The new row goes at the end without reloading, so it is not in
								// name order and shows no clients until the next Afiseaza.
								try
								{
									string[] items = new string[Lista.Columns.Count];

									items[1] = NumeT.Text;
									items[2] = ObsT.Text;
									items[3] = "";
									items[4] = rasp;
									items[0] = (Lista.Items.Count + 1).ToString() + ".";
									ListViewItem li = new ListViewItem(items);
									if (Lista.Items.Count % 2 == 1) li.BackColor = ListaC;
									Lista.Items.Add(li);
									Lista.SelectedItems.Clear();
									Lista.Items[Lista.Items.Count - 1].Selected = true;
									Lista.Items[Lista.Items.Count - 1].EnsureVisible();
									Lista.Focus();
								}
								catch{}

								NumeT.Text = "";
								ObsT.Text = "";
							}
							else
							{
								MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Nu se poate introduce agentul in baza de date !!!", title: "Mesaj !!!");
								frmMessageBox.ShowDialog();
							}
						
					}
				
			}
		}

		/// <summary>
		/// Saves a rename or observation change for the agent chosen by double-click.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			if (IdA == "")
			{
				MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Nu ati selectat nici un agent pentru modificare !!!", title: "ATENTIE !!!", mesaj: "Trebuie sa selectati un Agent !!!");
				frmMessageBox.ShowDialog();
			}
			else if (NumeT.Text.Length==0)
			{
				MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Nu ati introdus numele agentului !!!", title: "ATENTIE !!!", mesaj: "Trebuie sa introduceti numele agentului pentru modificare !!!");
				frmMessageBox.ShowDialog();
			}
			else
			{
				
					MidBase mm = new MidBase(Conect);
					// "Id not in (IdA)" keeps the agent's own current name from counting as a
					// duplicate.
					string comanda = "select Id from agenti where Nume='" + NumeT.Text.Replace("'", "''") + "' and Id not in (" + IdA + ") and IdFirma=" + DF.IdFirma;
					ArrayList al = mm.ExecSql(comanda);
					if (al.Count > 0)
					{
						MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Exista deja acest agent in baza de date !!!", title: "ATENTIE !!!", mesaj: "Trebuie sa introduceti alt nume de agent deoarece el exista deja in baza de date !!!");
						frmMessageBox.ShowDialog();
					}
					else
					{
						comanda = "update agenti set Nume='" + NumeT.Text.Replace("'", "''") + "',Observatii='" + ObsT.Text.Replace("'", "''") + "' where Id=" + IdA;
						bool rasp = mm.ExecSqlFara(comanda);
						if (rasp)
						{
							MessageBoxF frmMessageBox = new MessageBoxF(numar: 2, text: "S-a modificat agentul in baza de date !!!", title: "Mesaj !!!");
							frmMessageBox.ShowDialog();

							Jurnal.Adauga(idf:DF.IdFirma, user:uu.nume, actiune:"Modificare agent", mesaj:uu.nume + " a modificat agentul : " + NumeT.Text, mysql:Conect);

							// With a known row, only the name and observation cells change.
							// Otherwise the whole list is reloaded.
							if (SelectLine > -1)
							{
								try
								{
									Lista.Items[SelectLine].SubItems[1].Text = NumeT.Text;
									Lista.Items[SelectLine].SubItems[2].Text = ObsT.Text;
									Lista.SelectedItems.Clear();
									Lista.Items[SelectLine].Selected = true;
									Lista.Items[SelectLine].EnsureVisible();
									Lista.Focus();
								}
								catch{}
							}
							else
							{
								Afiseaza();
							}

							// Clears the fields and leaves edit mode, hiding the modify button
							// again.
							NumeT.Text = "";
							ObsT.Text = "";
							IdA = "";
							SelectLine = -1;
							button4.Hide();
						}
						else
						{
							MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Nu se poate modifica agentul in baza de date !!!", title: "Mesaj !!!");
							frmMessageBox.ShowDialog();
						}
					}
				
			}
		}

		/// <summary>
		/// SelectedIndices[0] throws when nothing is selected. The catch then resets edit mode like
		/// the empty-Id path does.
		/// </summary>
		private void Lista_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				int q = Lista.SelectedIndices[0];
				if (q >= 0)
				{
					// A row without a hidden Id cannot be edited.
					if (Lista.Items[q].SubItems[4].Text.Length > 0)
					{
						IdA = Lista.Items[q].SubItems[4].Text;
						SelectLine = q;
						NumeT.Text = Lista.Items[q].SubItems[1].Text;
						ObsT.Text = Lista.Items[q].SubItems[2].Text;
						button4.Show();
						return;
					}
				}
				IdA = "";
				SelectLine = -1;
				button4.Hide();
			}
			catch
			{
				IdA = "";
				SelectLine = -1;
				button4.Hide();
			}
		}

		/// <summary>
		/// Any selection change cancels a pending edit and clears the fields. Only the most
		/// recently double-clicked row can therefore be modified.
		/// </summary>
		private void Lista_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (IdA.Length > 0)
			{
				IdA = "";
				SelectLine = -1;
				button4.Hide();
				NumeT.Text = ObsT.Text = "";
			}
		}

		/// <summary>
		/// Records the column and shows the sort menu at the cursor, converted to form coordinates.
		/// The try keeps a missing column from stopping the menu.
		/// </summary>
		private void Lista_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			MeniuColNr = e.Column;
			try
			{
				MeniuCol.MenuItems[0].Text = "Sorteza crescator raport dupa coloana selectata (" + Lista.Columns[e.Column].Text + ")";
				MeniuCol.MenuItems[1].Text = "Sorteza descrescator raport dupa coloana selectata (" + Lista.Columns[e.Column].Text + ")";
			}
			catch{}
			MeniuCol.Show(this, this.PointToClient(Cursor.Position));
		}

		/// <summary>
		/// Each export handler passes the refusal flag from AccesFer("00") to ExportFP and shows
		/// whatever message the export returns.
		/// </summary>
		private void apartament_Click0(System.Object sender, System.EventArgs e)
		{
			ExportFP ef = new ExportFP();
			ef.NuAcces = uu.AccesFer("00");
			string rasp = ef.ExportExcel(Lista);
			MessageBoxF frmMessageBox = new MessageBoxF(numar: 2, text: rasp, title: "Mesaj !!!");
			frmMessageBox.ShowDialog();
		}

		private void apartament_Click1(System.Object sender, System.EventArgs e)
		{
			ExportFP ef = new ExportFP();
			ef.NuAcces = uu.AccesFer("00");
			// "," gives CSV, "|" a pipe-separated file, and "" (Click3) plain text.
			string rasp = ef.ExportFile(Lista, ",");
			MessageBoxF frmMessageBox = new MessageBoxF(numar: 2, text: rasp, title: "Mesaj !!!");
			frmMessageBox.ShowDialog();
		}

		private void apartament_Click2(System.Object sender, System.EventArgs e)
		{
			ExportFP ef = new ExportFP();
			ef.NuAcces = uu.AccesFer("00");
			string rasp = ef.ExportFile(Lista, "|");
			MessageBoxF frmMessageBox = new MessageBoxF(numar: 2, text: rasp, title: "Mesaj !!!");
			frmMessageBox.ShowDialog();
		}

		private void apartament_Click3(System.Object sender, System.EventArgs e)
		{
			ExportFP ef = new ExportFP();
			ef.NuAcces = uu.AccesFer("00");
			string rasp = ef.ExportFile(Lista, "");
			MessageBoxF frmMessageBox = new MessageBoxF(numar: 2, text: rasp, title: "Mesaj !!!");
			frmMessageBox.ShowDialog();
		}

		/// <summary>
		/// Printing checks access itself: a true AccesFer("00") shows a refusal and nothing is
		/// printed.
		/// </summary>
		private void apartament_Click4(System.Object sender, System.EventArgs e)
		{
			ExportFP ef = new ExportFP();
			if (uu.AccesFer("00")) { MessageBoxF frmMessageBox = new MessageBoxF(numar: 2, text: "Nu aveti acces la exportul datelor !!!", title: "ATENTIE !!!"); frmMessageBox.ShowDialog(); }
			else
			{
				string Rasp = ef.PrintFile(Lista, "Lista Agenti");
			}
		}

		/// <summary>
		/// Only the right button opens the export menu, placed at the mouse point inside Lista.
		/// </summary>
		private void Lista_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Right)
			{
			    this.Meniu.Show(Lista, new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Reloads agent data before opening the linking dialog modally. The dialog gets the shared
		/// connection, firm, tooltip, user and this form as ag.
		/// </summary>
		private void button12_Click(object sender, System.EventArgs e)
		{
			CitesteDate cd = new CitesteDate();
			cd.GetDateAgenti(Conect, DF);

			Agenti_Clienti a_c = new Agenti_Clienti();
			a_c.Conect=Conect;
			a_c.DF=DF;
			a_c.ToolTip1=ToolTip1;
			a_c.uu=uu;
			a_c.ag=this;
			a_c.ShowDialog();
		}

		/// <summary>
		/// Deletes every selected agent and then its client links, in one statement each.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			int nrsterse = 0;
			// Starting with "0" keeps the IN list valid and shows whether anything was picked. For
			// example, selected Ids 4 and 9 give "0,4,9", and no selection leaves "0".
			string selectii = "0";
			for (int i=0;i<Lista.Items.Count;i++) if (Lista.Items[i].Selected)
			{
				selectii=selectii+","+Lista.Items[i].SubItems[4].Text;
				nrsterse++;
			}
			if (selectii != "0")
			{
				
					string comanda = "delete from agenti where Id in (" + selectii + ")";
					MidBase mm = new MidBase(Conect);
					bool rasp = mm.ExecSqlFara(comanda);
					if (rasp)
					{
						// Links are removed only after the agents are deleted. The result of this
						// second statement is not checked.
						comanda = "delete from agenti_clienti where IdAg in (" + selectii + ")";
						mm.ExecSqlFara(comanda);

						MessageBoxF frmMessageBox = new MessageBoxF(numar: 2, text: "S-au sters " + nrsterse.ToString() + " agenti !!!", title: "Mesaj !!!");
						frmMessageBox.ShowDialog();

						Jurnal.Adauga(idf:DF.IdFirma, user:uu.nume, actiune:"Stergere Agenti", mesaj:uu.nume + " a sters " + nrsterse.ToString() + " agenti !!!", mysql:Conect);

						// Removal runs backwards so deleting a row does not shift the indexes
						// still to be visited.
						for (int i=Lista.Items.Count-1;i>=0;i--)
						{
							if(Lista.Items[i].Selected) Lista.Items.RemoveAt(i);
						}
						// Renumbers the first column as i+1 after the gaps left by deletion.
						for (int i = Lista.Items.Count - 1; i >= 0; i--) Lista.Items[i].SubItems[0].Text = (i + 1).ToString();
						Lista.Focus();
					}
					else
					{
						MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Nu se pot sterge agentii din baza de date !!!", title: "Atentie !!!");
						frmMessageBox.ShowDialog();
					}
				
			}
			else 
			{
				MessageBoxF frmMessageBox = new MessageBoxF(numar: 3, text: "Nu ati selectat nici o inregistrare !!!", title: "Atentie !!!", mesaj: "Trebuie sa selectati minim un agent pentru stergere !!!");
				frmMessageBox.ShowDialog();
			}
		}

		/// <summary>
		/// Reloads agent data through CitesteDate with the current connection and firm after any
		/// changes made here.
		/// </summary>
		private void Agenti_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			CitesteDate cd = new CitesteDate();
			cd.GetDateAgenti(Conect, DF);
		}

        /// <summary>
        /// Opens the user-manual page for this window.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            ManualUtilizare fmu = new ManualUtilizare();
            fmu.Show("https://www.manual-program.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/meniu-nomenclator/agenti/");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Disposes designer components only on an explicit dispose, then lets the base form
			// release its own resources.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Agenti));
            this.button25 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ObsT = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.NumeT = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.Lista = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.Clienti = new System.Windows.Forms.ColumnHeader();
            this.Id = new System.Windows.Forms.ColumnHeader();
            this.button12 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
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
            this.button25.Location = new System.Drawing.Point(618, 580);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(100, 25);
            this.button25.TabIndex = 358;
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
            this.button26.Location = new System.Drawing.Point(722, 580);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(100, 25);
            this.button26.TabIndex = 357;
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.ObsT);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.NumeT);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Location = new System.Drawing.Point(7, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(809, 52);
            this.groupBox1.TabIndex = 359;
            this.groupBox1.TabStop = false;
            // 
            // ObsT
            // 
            this.ObsT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ObsT.Location = new System.Drawing.Point(351, 21);
            this.ObsT.Name = "ObsT";
            this.ObsT.Size = new System.Drawing.Size(316, 20);
            this.ObsT.TabIndex = 344;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(271, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 20);
            this.label1.TabIndex = 345;
            this.label1.Text = "Observatii : ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NumeT
            // 
            this.NumeT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.NumeT.Location = new System.Drawing.Point(86, 21);
            this.NumeT.Name = "NumeT";
            this.NumeT.Size = new System.Drawing.Size(180, 20);
            this.NumeT.TabIndex = 342;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label11.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label11.Location = new System.Drawing.Point(6, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(74, 20);
            this.label11.TabIndex = 343;
            this.label11.Text = "Nume : ";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button4
            // 
            this.button4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button4.BackgroundImage")));
            this.button4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Location = new System.Drawing.Point(673, 18);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(130, 25);
            this.button4.TabIndex = 341;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3.BackgroundImage")));
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(673, 19);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(130, 25);
            this.button3.TabIndex = 340;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Lista
            // 
            this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader1,
            this.Clienti,
            this.Id});
            this.Lista.FullRowSelect = true;
            this.Lista.GridLines = true;
            this.Lista.HideSelection = false;
            this.Lista.Location = new System.Drawing.Point(7, 60);
            this.Lista.Name = "Lista";
            this.Lista.Size = new System.Drawing.Size(809, 514);
            this.Lista.TabIndex = 360;
            this.Lista.UseCompatibleStateImageBehavior = false;
            this.Lista.View = System.Windows.Forms.View.Details;
            this.Lista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Lista_ColumnClick);
            this.Lista.SelectedIndexChanged += new System.EventHandler(this.Lista_SelectedIndexChanged);
            this.Lista.DoubleClick += new System.EventHandler(this.Lista_DoubleClick);
            this.Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lista_MouseDown);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nr.";
            this.columnHeader2.Width = 31;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Nume";
            this.columnHeader3.Width = 231;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Observatii";
            this.columnHeader1.Width = 238;
            // 
            // Clienti
            // 
            this.Clienti.Text = "Clienti";
            this.Clienti.Width = 279;
            // 
            // Id
            // 
            this.Id.Text = "Id";
            this.Id.Width = 0;
            // 
            // button12
            // 
            this.button12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.button12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button12.BackgroundImage")));
            this.button12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button12.FlatAppearance.BorderSize = 0;
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button12.Location = new System.Drawing.Point(212, 583);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(140, 20);
            this.button12.TabIndex = 365;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(6, 580);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(200, 25);
            this.button1.TabIndex = 366;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Agenti
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(824, 608);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.Lista);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button25);
            this.Controls.Add(this.button26);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Agenti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Agenti";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Agenti_FormClosing);
            this.Load += new System.EventHandler(this.Agenti_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
