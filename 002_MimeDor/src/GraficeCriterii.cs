/*
 * Shows a form for choosing sales search criteria and turns the choices into a SQL condition
 * fragment. On load it fills its combo boxes from database queries and from lists held in
 * GlobalClass. Most lists stay index-aligned with a parallel id source, so a picked item maps to
 * an id. On confirm, button1_Click resets GlobalClass.GlobalVar, appends one " and ..." clause per
 * filled criterion, and closes the form. DF and Conect must be set before the form loads, because
 * every query reads them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace MimeDor
{
	/// <summary>
	/// Summary description for Grafice_Criterii.
	/// </summary>
	public class GraficeCriterii : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.GroupBox groupBox1;
		private DelayComboBox ComboProd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ComboObs2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox ComboObs1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox ComboCat;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox JudetT;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox ComboClient;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox ComboI;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.ComboBox ComboAg;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox ComboDelegat;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox ComboP;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button5;
		/// <summary>
		/// Suggestion helper shared by every combo; each KeyUp handler points it at its own combo
		/// before use.
		/// </summary>
		private ListaS ss=new ListaS(null,null,"","");
		public DateFirma DF=new DateFirma();
		public string Conect="";
		/// <summary>
		/// Ids of the listed payment types, index-aligned with ComboI.Items, filled by
		/// UpdateIncasare.
		/// </summary>
		ArrayList IdInc=new ArrayList();
		/// <summary>
		/// Category ids index-aligned with ComboCat.Items; entry 0 is "-1" for the blank first
		/// item.
		/// </summary>
		ArrayList IdCat=new ArrayList();
		public ListView ListaSugestii;
		private System.Windows.Forms.ColumnHeader columnHeader32;
		private System.Windows.Forms.ColumnHeader columnHeader33;
		private System.Windows.Forms.ColumnHeader columnHeader34;
		private System.Windows.Forms.ColumnHeader columnHeader35;
		private System.Windows.Forms.ColumnHeader columnHeader36;
		private System.Windows.Forms.ColumnHeader columnHeader37;
		private System.Windows.Forms.ColumnHeader columnHeader38;
		private System.Windows.Forms.CheckBox ComboAfis;
		private System.ComponentModel.IContainer components = null;

		public GraficeCriterii()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the form directly instead of calling Close, so no criteria are written.
		/// </summary>
		private void button8_Click(object sender, System.EventArgs e)
		{
			Dispose();
		}

		private void GraficeCriterii_Load(object sender, System.EventArgs e)
		{
			// Checking the box here raises ComboAfis_CheckedChanged, which rewrites the stored
			// value as DA.
			if (DF.AfiseazaGraficIntrare=="DA") ComboAfis.CheckState=CheckState.Checked;
			UpdateJudete();
			UpdateIncasare();
		}

		/// <summary>
		/// Fills every criteria list except the counties. Items are added in the order of their
		/// source, so ComboI, ComboAg, ComboClient, ComboCat and ComboProd indexes can later be
		/// used to look up ids.
		/// </summary>
		private void UpdateIncasare()
		{						
			MidBase A=new MidBase(Conect);	
			string ssql;		
			ssql="select Nume,Tip,Id from incasari_plati where IdFirma="+DF.IdFirma;	
			// Only rows with Tip=0 are listed; Id (column 2) is kept in IdInc at the same index as
			// the name.
			ssql+=" and Tip=0 order by Nume collate nocase";																							
			ArrayList nr=A.ExecSql(ssql);				
			IdInc=new ArrayList();
			ComboI.Items.Clear();
			for (int i=0;i<nr.Count;i++)
			{				
				ComboI.Items.Add(((ArrayList)nr[i])[0].ToString());	
				IdInc.Add(((ArrayList)nr[i])[2].ToString());
			}
			// With no payment types the field and its label are hidden; SelectedIndex then stays
			// -1, so no payment filter is added.
			if (ComboI.Items.Count==0) 
			{
				ComboI.Hide();
				label25.Hide();
			}
		
			ComboAg.Items.Clear();
			for (int i=0;i<GlobalClass.GlobalAgentiDate.Count;i++) 
				ComboAg.Items.Add(((ArrayList)GlobalClass.GlobalAgentiDate[i])[0].ToString());	
			if (ComboAg.Items.Count==0) 
			{
				ComboAg.Hide();
				label26.Hide();
			}

			// These lists are appended without clearing first, so they rely on this method running
			// once per form.
			for (int i=0;i<GlobalClass.GlobalListaUserLCombo.Count;i++)
			{
				ComboP.Items.Add(GlobalClass.GlobalListaUserLCombo[i].ToString());
			}
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			ComboObs1.Items.AddRange(GlobalClass.GlobalObs1ProdCombo);
			ComboObs2.Items.AddRange(GlobalClass.GlobalObs2ProdCombo);
			AfiseazaCat();
			ssql="select Nume from delegati where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			nr=A.ExecSql(ssql);
			for (int i=0;i<nr.Count;i++)
			{
				ComboDelegat.Items.Add(((ArrayList)nr[i])[0].ToString());
			}			
			for (int i=0;i<GlobalClass.GlobalClientiDate.Count;i++)
				ComboClient.Items.Add(((ArrayList)GlobalClass.GlobalClientiDate[i])[0].ToString());
		}

		/// <summary>
		/// Rebuilds the category list as a flattened tree: a blank entry, then every category
		/// reached from IdCat=-1, in depth-first order.
		/// </summary>
		private void AfiseazaCat()
		{
			ComboCat.Items.Clear();
			IdCat=new ArrayList();
			ComboCat.Items.Add("");
			IdCat.Add("-1");
			AdaugaSubCat("-1","");			
		}

		/// <summary>
		/// Recursively adds the children of category cat. Each name carries its parent's prefix:
		/// with nume "" and a child X, the entry is " - X"; a grandchild Y under it becomes " - X -
		/// Y". Its id goes to IdCat at the same index. Each level runs its own query.
		/// </summary>
		private void AdaugaSubCat(string cat,string nume)
		{
			MidBase A=new MidBase(Conect);
			string ssql="select Id,Nume from categorii_produse where IdCat="+cat+" order by Nume collate nocase";
			ArrayList nr=A.ExecSql(ssql);
			for (int i=0;i<nr.Count;i++)
			{
				string nm=nume+" - "+((ArrayList)nr[i])[1].ToString();
				ComboCat.Items.Add(nm);
				IdCat.Add(((ArrayList)nr[i])[0].ToString());
				AdaugaSubCat(((ArrayList)nr[i])[0].ToString(),nm);
			}
		}

		/// <summary>
		/// Fills the county list with a fixed set of names that are not read from the database.
		/// </summary>
		private void UpdateJudete()
		{
			JudetT.Items.Add("ALBA");
			JudetT.Items.Add("ARGES");
			JudetT.Items.Add("ARAD");			
			JudetT.Items.Add("BUCURESTI");			
			JudetT.Items.Add("BACAU");
			JudetT.Items.Add("BIHOR");
			JudetT.Items.Add("BISTRITA-NASAUD");
			JudetT.Items.Add("BRAILA");
			JudetT.Items.Add("BOTOSANI");			
			JudetT.Items.Add("BRASOV");
			JudetT.Items.Add("BUZAU");
			JudetT.Items.Add("CLUJ");
			JudetT.Items.Add("CALARASI");			
			JudetT.Items.Add("CARAS-SEVERIN");
			JudetT.Items.Add("CONSTANTA");
			JudetT.Items.Add("COVASNA");			
			JudetT.Items.Add("DAMBOVITA");
			JudetT.Items.Add("DOLJ");			
			JudetT.Items.Add("GORJ");
			JudetT.Items.Add("GALATI");
			JudetT.Items.Add("GIURGIU");			
			JudetT.Items.Add("HUNEDOARA");
			JudetT.Items.Add("HARGHITA");			
			JudetT.Items.Add("IALOMITA");
			JudetT.Items.Add("IASI");
			JudetT.Items.Add("ILFOV");			
			JudetT.Items.Add("MEHEDINTI");
			JudetT.Items.Add("MARAMURES");
			JudetT.Items.Add("MURES");			
			JudetT.Items.Add("NEAMT");
			JudetT.Items.Add("OLT");
			JudetT.Items.Add("PRAHOVA");
			JudetT.Items.Add("SIBIU");			
			JudetT.Items.Add("SALAJ");
			JudetT.Items.Add("SATU-MARE");
			JudetT.Items.Add("SUCEAVA");
			JudetT.Items.Add("TULCEA");
			JudetT.Items.Add("TIMIS");
			JudetT.Items.Add("TELEORMAN");
			JudetT.Items.Add("VALCEA");
			JudetT.Items.Add("VRANCEA");
			JudetT.Items.Add("VASLUI");			
		}

		/// <summary>
		/// Empties every field. ComboAg and ComboI are also read by SelectedIndex, so it is reset
		/// to -1 there as well, which drops their filters.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			ComboClient.Text="";
			JudetT.Text="";
			ComboProd.Text="";
			ComboCat.Text="";
			ComboObs1.Text="";
			ComboObs2.Text="";
			ComboDelegat.Text="";
			ComboAg.Text="";
			ComboAg.SelectedIndex=-1;
			ComboP.Text="";
			ComboI.Text="";						
			ComboI.SelectedIndex=-1;
		}

		/// <summary>
		/// Builds the filter. A text-filled field gives a substring LIKE match when the text was
		/// typed, and an exact or id match when it was picked from the list. Single quotes are
		/// doubled so the text stays inside the SQL literal. Table aliases A, B and F must exist in
		/// the query that uses GlobalVar.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{			
			GlobalClass.GlobalVar="";
			if (ComboClient.Text!="") 						
			{		
				// A picked client matches on the id in column 9 of its GlobalClientiDate row, or
				// on rows with IdCl=0 whose Cumparator equals the name exactly.
				int pozh=ComboClient.SelectedIndex;
				if (pozh==-1) GlobalClass.GlobalVar+=" and A.Cumparator like '%"+ComboClient.Text.ToString().Replace("'","''") + "%'";							
				else
				{
					GlobalClass.GlobalVar+=" and (A.IdCl="+((ArrayList)GlobalClass.GlobalClientiDate[pozh])[9].ToString();						
					GlobalClass.GlobalVar+=" or (A.IdCl=0 and A.Cumparator = '"+ComboClient.Text.ToString().Replace("'","''") + "'))";							
				}
			}						
			if (JudetT.Text.Length>0) GlobalClass.GlobalVar+=" and A.Judet='" + JudetT.Text.Replace("'","''")+"'";			
			if (ComboProd.Text!="") 						
			{		
				int pozh=ComboProd.SelectedIndex;
				if (pozh==-1) GlobalClass.GlobalVar+=" and B.NumeProd like '%" + ComboProd.Text.ToString().Replace("'","''")+"%'";			
				else
				{
					// The product id comes from GlobalIdProd at the combo index, so it depends on
					// that list being aligned with GlobalNumeProdCombo; a row whose NumeProd
					// equals the picked name also matches.
					GlobalClass.GlobalVar+=" and (B.IdProd="+GlobalClass.GlobalIdProd[pozh].ToString();						
					GlobalClass.GlobalVar+=" or B.NumeProd='"+ComboProd.Text.ToString().Replace("'","''") + "')";							
				}
			}						
			// A category is matched only when picked from the list; typed text that matches no
			// item adds no category filter. Index 0 is the blank entry and adds no filter either.
			int poz=ComboCat.SelectedIndex;
			if (poz>0) GlobalClass.GlobalVar+=" and F.IdCat="+IdCat[poz].ToString();
			if (ComboObs1.Text!="") 						
			{		
				int pozh=ComboObs1.SelectedIndex;
				if (pozh==-1) GlobalClass.GlobalVar+=" and F.Obs1 like '%"+ComboObs1.Text.ToString().Replace("'","''") + "%'";							
				else
				{
					// A picked observation value is compared exactly; typed text above uses a LIKE
					// substring instead.
					GlobalClass.GlobalVar+=" and F.Obs1='"+ComboObs1.Text.ToString().Replace("'","''") + "'";							
				}
			}			
			if (ComboObs2.Text!="") 						
			{		
				int pozh=ComboObs2.SelectedIndex;
				if (pozh==-1) GlobalClass.GlobalVar+=" and F.Obs2 like '%"+ComboObs2.Text.ToString().Replace("'","''") + "%'";							
				else
				{
					GlobalClass.GlobalVar+=" and F.Obs2='"+ComboObs2.Text.ToString().Replace("'","''") + "'";							
				}
			}			
			// User and delegate are always compared as exact text, whether typed or picked.
			if (ComboP.Text.Length>0) GlobalClass.GlobalVar+=" and A.UserL='" + ComboP.Text.Replace("'","''")+"'";			
			if (ComboDelegat.Text.Length>0) GlobalClass.GlobalVar+=" and A.Delegat='" + ComboDelegat.Text.Replace("'","''")+"'";			
			poz=ComboAg.SelectedIndex;
			// The agent filter is index-based; typed text that matches no item leaves
			// SelectedIndex at -1 and adds nothing. The id is column 2 of the agent row.
			if (poz>=0) GlobalClass.GlobalVar+=" and A.IdAg="+((ArrayList)GlobalClass.GlobalAgentiDate[poz])[2].ToString();			
			poz=ComboI.SelectedIndex;
			if (poz>=0) GlobalClass.GlobalVar+=" and A.IdInc="+IdInc[poz].ToString();						
			Close();
		}

		/// <summary>
		/// Every KeyUp handler below follows this pattern: ss is rebound to the combo that received
		/// the key, then Show gets the key code. One hidden ListaSugestii list serves all fields.
		/// </summary>
		private void ComboClient_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboClient,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void JudetT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(JudetT,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboProd_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboProd,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboCat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboCat,ListaSugestii,"",DF.SugCom);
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

		private void ComboP_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboP,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboDelegat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboDelegat,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboAg_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboAg,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		private void ComboI_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ss.ListaSS(ComboI,ListaSugestii,"",DF.SugCom);
			ss.Show(e.KeyValue);
		}

		/// <summary>
		/// Stores the checkbox state as DA or NU under IdVal 551 for this firm. The delete runs
		/// first, so each change leaves one row instead of adding another.
		/// </summary>
		private void ComboAfis_CheckedChanged(object sender, System.EventArgs e)
		{
			MidBase A=new MidBase(Conect);	
			string ssql;	
			if (ComboAfis.CheckState==CheckState.Checked)
			{												
				ssql="delete from date_firma where IdVal in (551) and IdFirma="+DF.IdFirma;					
				A.ExecSqlFara(ssql);		
				ssql="insert into date_firma (Valoare,IdVal,IdFirma) values ('DA','551','"+DF.IdFirma+"')";							
				A.ExecSqlFara(ssql);												
			}		
			else
			{															
				ssql="delete from date_firma where IdVal in (551) and IdFirma="+DF.IdFirma;					
				A.ExecSqlFara(ssql);		
				ssql="insert into date_firma (Valoare,IdVal,IdFirma) values ('NU','551','"+DF.IdFirma+"')";							
				A.ExecSqlFara(ssql);												
			}

		}

		
		#region Windows Form Designer generated code
		/// <summary>
		/// Releases the designer container, then the base form.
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

		/// <summary>
		/// Designer layout. ComboProd is the only custom combo and is built with
		/// GlobalClass.GlobalNrSecundeDelay. ListaSugestii starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraficeCriterii));
			this.button8 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ComboObs2 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ComboObs1 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ComboCat = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ComboProd = new MimeDor.DelayComboBox(GlobalClass.GlobalNrSecundeDelay);
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.JudetT = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.ComboClient = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.ComboI = new System.Windows.Forms.ComboBox();
			this.label25 = new System.Windows.Forms.Label();
			this.ComboAg = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.ComboDelegat = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.ComboP = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.ListaSugestii = new System.Windows.Forms.ListView();
			this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader38 = new System.Windows.Forms.ColumnHeader();
			this.ComboAfis = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// button8
			// 
			this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button8.BackgroundImage")));
			this.button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button8.FlatAppearance.BorderSize = 0;
			this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button8.Location = new System.Drawing.Point(513, 405);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(100, 25);
			this.button8.TabIndex = 367;
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox1.Controls.Add(this.ComboObs2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.ComboObs1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.ComboCat);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.ComboProd);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(12, 93);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(594, 111);
			this.groupBox1.TabIndex = 368;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Produs";
			// 
			// ComboObs2
			// 
			this.ComboObs2.Location = new System.Drawing.Point(298, 79);
			this.ComboObs2.MaxDropDownItems = 30;
			this.ComboObs2.Name = "ComboObs2";
			this.ComboObs2.Size = new System.Drawing.Size(287, 21);
			this.ComboObs2.TabIndex = 384;
			this.ComboObs2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboObs2_KeyUp);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label3.Location = new System.Drawing.Point(300, 59);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(284, 18);
			this.label3.TabIndex = 383;
			this.label3.Text = "Observatii 2";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// ComboObs1
			// 
			this.ComboObs1.Location = new System.Drawing.Point(6, 79);
			this.ComboObs1.MaxDropDownItems = 30;
			this.ComboObs1.Name = "ComboObs1";
			this.ComboObs1.Size = new System.Drawing.Size(287, 21);
			this.ComboObs1.TabIndex = 382;
			this.ComboObs1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboObs1_KeyUp);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label4.Location = new System.Drawing.Point(8, 59);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(284, 18);
			this.label4.TabIndex = 381;
			this.label4.Text = "Observatii 1";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// ComboCat
			// 
			this.ComboCat.Location = new System.Drawing.Point(299, 37);
			this.ComboCat.MaxDropDownItems = 30;
			this.ComboCat.Name = "ComboCat";
			this.ComboCat.Size = new System.Drawing.Size(287, 21);
			this.ComboCat.TabIndex = 380;
			this.ComboCat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboCat_KeyUp);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label1.Location = new System.Drawing.Point(301, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(284, 18);
			this.label1.TabIndex = 379;
			this.label1.Text = "Categorie Produs";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// ComboProd
			// 
			this.ComboProd.Location = new System.Drawing.Point(7, 37);
			this.ComboProd.MaxDropDownItems = 30;
			this.ComboProd.Name = "ComboProd";
			this.ComboProd.Size = new System.Drawing.Size(287, 21);
			this.ComboProd.TabIndex = 378;
			this.ComboProd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboProd_KeyUp);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label2.Location = new System.Drawing.Point(9, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(284, 18);
			this.label2.TabIndex = 377;
			this.label2.Text = "Nume Produs";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox2.Controls.Add(this.JudetT);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.ComboClient);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(594, 71);
			this.groupBox2.TabIndex = 385;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Client";
			// 
			// JudetT
			// 
			this.JudetT.Location = new System.Drawing.Point(299, 37);
			this.JudetT.MaxDropDownItems = 30;
			this.JudetT.Name = "JudetT";
			this.JudetT.Size = new System.Drawing.Size(287, 21);
			this.JudetT.TabIndex = 380;
			this.JudetT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.JudetT_KeyUp);
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label7.Location = new System.Drawing.Point(301, 17);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(284, 18);
			this.label7.TabIndex = 379;
			this.label7.Text = "Judet";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// ComboClient
			// 
			this.ComboClient.Location = new System.Drawing.Point(7, 37);
			this.ComboClient.MaxDropDownItems = 30;
			this.ComboClient.Name = "ComboClient";
			this.ComboClient.Size = new System.Drawing.Size(287, 21);
			this.ComboClient.TabIndex = 378;
			this.ComboClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboClient_KeyUp);
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label8.Location = new System.Drawing.Point(9, 17);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(284, 18);
			this.label8.TabIndex = 377;
			this.label8.Text = "Nume Client";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox3.Controls.Add(this.ComboI);
			this.groupBox3.Controls.Add(this.label25);
			this.groupBox3.Controls.Add(this.ComboAg);
			this.groupBox3.Controls.Add(this.label26);
			this.groupBox3.Controls.Add(this.ComboDelegat);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.ComboP);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Location = new System.Drawing.Point(12, 214);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(594, 111);
			this.groupBox3.TabIndex = 386;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Alte criterii";
			// 
			// ComboI
			// 
			this.ComboI.Location = new System.Drawing.Point(298, 79);
			this.ComboI.MaxDropDownItems = 30;
			this.ComboI.Name = "ComboI";
			this.ComboI.Size = new System.Drawing.Size(287, 21);
			this.ComboI.TabIndex = 384;
			this.ComboI.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboI_KeyUp);
			// 
			// label25
			// 
			this.label25.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label25.Location = new System.Drawing.Point(300, 59);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(284, 18);
			this.label25.TabIndex = 383;
			this.label25.Text = "Tip Incasare";
			this.label25.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// ComboAg
			// 
			this.ComboAg.Location = new System.Drawing.Point(6, 79);
			this.ComboAg.MaxDropDownItems = 30;
			this.ComboAg.Name = "ComboAg";
			this.ComboAg.Size = new System.Drawing.Size(287, 21);
			this.ComboAg.TabIndex = 382;
			this.ComboAg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboAg_KeyUp);
			// 
			// label26
			// 
			this.label26.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label26.Location = new System.Drawing.Point(8, 59);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(284, 18);
			this.label26.TabIndex = 381;
			this.label26.Text = "Agent";
			this.label26.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// ComboDelegat
			// 
			this.ComboDelegat.Location = new System.Drawing.Point(299, 37);
			this.ComboDelegat.MaxDropDownItems = 30;
			this.ComboDelegat.Name = "ComboDelegat";
			this.ComboDelegat.Size = new System.Drawing.Size(287, 21);
			this.ComboDelegat.TabIndex = 380;
			this.ComboDelegat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboDelegat_KeyUp);
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label9.Location = new System.Drawing.Point(301, 17);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(284, 18);
			this.label9.TabIndex = 379;
			this.label9.Text = "Delegat";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// ComboP
			// 
			this.ComboP.Location = new System.Drawing.Point(7, 37);
			this.ComboP.MaxDropDownItems = 30;
			this.ComboP.Name = "ComboP";
			this.ComboP.Size = new System.Drawing.Size(287, 21);
			this.ComboP.TabIndex = 378;
			this.ComboP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboP_KeyUp);
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label10.Location = new System.Drawing.Point(9, 17);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(284, 18);
			this.label10.TabIndex = 377;
			this.label10.Text = "Persoana livrare (user)";
			this.label10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
			this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(246, 360);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(130, 25);
			this.button1.TabIndex = 387;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button5
			// 
			this.button5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button5.BackgroundImage")));
			this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button5.FlatAppearance.BorderSize = 0;
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button5.Location = new System.Drawing.Point(223, 364);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(16, 16);
			this.button5.TabIndex = 388;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// ListaSugestii
			// 
			this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader32,
            this.columnHeader33,
            this.columnHeader34,
            this.columnHeader35,
            this.columnHeader36,
            this.columnHeader37,
            this.columnHeader38});
			this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ListaSugestii.FullRowSelect = true;
			this.ListaSugestii.GridLines = true;
			this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ListaSugestii.Location = new System.Drawing.Point(589, 405);
			this.ListaSugestii.Name = "ListaSugestii";
			this.ListaSugestii.Size = new System.Drawing.Size(33, 28);
			this.ListaSugestii.TabIndex = 392;
			this.ListaSugestii.TabStop = false;
			this.ListaSugestii.UseCompatibleStateImageBehavior = false;
			this.ListaSugestii.View = System.Windows.Forms.View.Details;
			this.ListaSugestii.Visible = false;
			// 
			// columnHeader32
			// 
			this.columnHeader32.Width = 0;
			// 
			// columnHeader33
			// 
			this.columnHeader33.Text = "Stoc";
			this.columnHeader33.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader33.Width = 30;
			// 
			// columnHeader34
			// 
			this.columnHeader34.Text = "Nume";
			this.columnHeader34.Width = 90;
			// 
			// columnHeader35
			// 
			this.columnHeader35.Text = "Pret";
			this.columnHeader35.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader35.Width = 30;
			// 
			// columnHeader36
			// 
			this.columnHeader36.Text = "SI";
			this.columnHeader36.Width = 0;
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
			// ComboAfis
			// 
			this.ComboAfis.AutoSize = true;
			this.ComboAfis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ComboAfis.ForeColor = System.Drawing.Color.RoyalBlue;
			this.ComboAfis.Location = new System.Drawing.Point(24, 413);
			this.ComboAfis.Name = "ComboAfis";
			this.ComboAfis.Size = new System.Drawing.Size(164, 17);
			this.ComboAfis.TabIndex = 393;
			this.ComboAfis.Text = "Afiseaza la intrare in fereastra";
			this.ComboAfis.UseVisualStyleBackColor = true;
			this.ComboAfis.CheckedChanged += new System.EventHandler(this.ComboAfis_CheckedChanged);
			// 
			// GraficeCriterii
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			this.ClientSize = new System.Drawing.Size(618, 435);
			this.Controls.Add(this.ComboAfis);
			this.Controls.Add(this.ListaSugestii);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button8);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "GraficeCriterii";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Criterii de cautare : vanzari";
			this.Load += new System.EventHandler(this.GraficeCriterii_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
