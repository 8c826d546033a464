using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MimeDor
{
	partial class RFactura
	{
		private System.ComponentModel.IContainer components = null;
		public ToolTip ToolTip1;
		// randurile clientilor (Nume, CodFiscal, NrReg, Sediu, Judet, Cont, Banca, PF, Email, Id, AdresaL, Tel1, Tel2, CodC)
		public ArrayList ClientiDate = new ArrayList();
		// button14 cere tiparirea bonului (randul BF) prin ListaFac_DoubleClick
		private bool TiparesteAutomaBF = false;
		private ListaS ss = new ListaS(null, null, "", "");
		public ListView ListaSugestii;
		private FlowLayoutPanel panouFiltre, panouButoane;
		private CheckBox DECheck, FE, FP, FPP, FA, PR, PRT, AVC, BF, CheckSc, DSC;
		private DateTimePicker DP4;
		private ComboBox ComboChit, ComboC, DelegT, ComboAg, ComboVal, ComboPers, ComboI;
		private TextBox Nr1T, Nr2T, Val1T, Val2T, CodFT;
		private Button button1, button2, button3, button4, button5, button6, button7, button8, button9, button10, button11,
			button12, button13, button14, button15, butonExcel, button16, button25, button26;
		private Label label11;

		// coloanele registrului; RFactura.* citesc: 1 serie, 2 numar, 3 data, 4-6 valori, 8-14 clientul, 15-16 chitanta,
		// 22 scadenta, 25 BF, 39 Id, 43 starea e-Factura, 45 orasul
		private static readonly string[] Coloane = { "Nr.:40", "Serie:50", "Numar:60", "Data:90", "Valoare:80", "TVA:70", "Total:80", "Moneda:50",
			"Client:180", "Nr. Reg. Com.:90", "Cod Fiscal:90", "Sediu:150", "Judet:80", "Cont:120", "Banca:100", "Serie Chitanta:60",
			"Nr. Chitanta:60", "Status:90", "Delegat:90", "Act:80", "PF:30", "Cod Client:60", "Scadenta:90", "TVA text:60", "Observatii:120",
			"BF:40", "Plata:70", "Utilizator:90", "Alte Obs.:100", "Punct de lucru:100", "Discount:60", "Cash:60", "Card:60", "Cec:60",
			"Tichet:60", "Ora:60", "Agent:90", "Emisa:50", "Tara:40", "Id:40", "Email:120", "Telefon:80", "Data e-Factura:110",
			"e-Factura:70", "Index incarcare:90", "Oras:90" };
		private static readonly string[] StareText = { "Emisa", "Incasata", "Anulata", "Proforma", "Incasata partial", "Proforma facturata", "Aviz", "Bon fiscal" };
		// culorile dupa Status, cum le citesc exporturile si trimiterile: facturi Black/Gray/Red (si Blue anulate),
		// proforme, avize Maroon, bonuri fiscale DarkViolet
		private static readonly Color[] StareCuloare = { Color.Black, Color.Gray, Color.Blue, Color.Green, Color.Red, Color.DarkGreen, Color.Maroon, Color.DarkViolet };

		public RFactura()
		{
			InitializeComponent();
			MeniuCol = new ContextMenu();
			MeniuCol.MenuItems.Add("Sorteza crescator raport dupa coloana selectata");
			MeniuCol.MenuItems.Add("Sorteza descrescator raport dupa coloana selectata");
			MeniuCol.MenuItems.Add("Adauga subtotaluri la raport");
			MeniuCol.MenuItems.Add("Afiseaza doar subtotaluri");
			MeniuCol.MenuItems[0].Click += new EventHandler(SorteazaRaport);
			MeniuCol.MenuItems[1].Click += new EventHandler(SorteazaDesRaport);
			MeniuCol.MenuItems[2].Click += new EventHandler(AdSubtotaluri);
			MeniuCol.MenuItems[3].Click += new EventHandler(AfSubtotaluri);
		}

		#region Metode
		private void RFactura_Load(object sender, EventArgs e)
		{
			eFactura bd = new eFactura(Conect, DF);
			ClientiDate = bd.Sql("select Nume,CodFiscal,NrReg,Sediu,Judet,Cont,Banca,PF,Email,Id,AdresaL,Tel1,Tel2,CodC from clienti where IdFirma=@p0 order by Nume collate nocase", DF.IdFirma);
			foreach (ArrayList r in ClientiDate) ComboC.Items.Add(r[0].ToString());
			// listele de alegere: agentii, delegatii si valorile din facturile firmei
			object[] surse = { ComboAg, "select Nume from agenti where IdFirma=@p0", DelegT, "select Nume from delegati where IdFirma=@p0",
				ComboChit, "select distinct SerieFac from facturi where IdFirma=@p0", ComboVal, "select distinct Mon from facturi where IdFirma=@p0",
				ComboPers, "select distinct PF from facturi where IdFirma=@p0", ComboI, "select distinct Plata from facturi where IdFirma=@p0" };
			for (int i = 0; i < surse.Length; i += 2)
				foreach (ArrayList r in bd.Sql((string)surse[i + 1], DF.IdFirma))
					if (r[0].ToString().Length > 0) ((ComboBox)surse[i]).Items.Add(r[0].ToString());
			DP1.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			DP2.Value = DateTime.Today;
			AfiseazaF(true);
		}

		/// <summary>
		/// Umple ListaFac cu documentele care trec de filtre (cate un rand, culoarea dupa Status), apoi un rand gol
		/// si randul TOTAL; buclele din RFactura.* se opresc inaintea ultimelor doua. mesaj: perioada gresita se anunta.
		/// </summary>
		private void AfiseazaF(bool mesaj)
		{
			if (DECheck.Checked && DP2.Value.Date < DP1.Value.Date)
			{
				if (mesaj) new MessageBoxF(1, "Nu ati selectat o perioada valida pentru registrul de facturi !!!", "Atentie !!!").ShowDialog();
				return;
			}
			ArrayList p = new ArrayList();
			p.Add(DF.IdFirma);
			string sql = "select A.Id,A.SerieFac,A.NrFac,A.An,A.Luna,A.Zi,A.ValTotala,A.ValTVA,A.ValD,A.Mon,A.Cumparator,A.NrReg,A.CodFiscal,A.Sediu,A.Judet,A.Cont," +
				"A.Banca,A.SerieChit,A.NrChit,A.Status,A.Delegat,A.Act,A.PF,C.CodC,A.AnS,A.LunaS,A.ZiS,A.TVA_text,A.Obs,A.BF,A.Plata,A.UserL,A.AlteObs,B.Nume," +
				"A.ValCash,A.ValCard,A.ValCec,A.ValTichet,A.HH,A.MM,A.SS,G.Nume,A.Emisa,C.Tara,C.Email,C.Tel1,E.D,E.IndexIncarcare,A.Oras from facturi A " +
				"left join clienti C on A.IdCl=C.Id left join agenti G on A.IdAg=G.Id left join clienti_puncte_de_lucru B on A.IdPunct=B.Id " +
				"left join (select IdFac,max(DataLog) D,IndexIncarcare from eFactura_loguri where Raspuns='ok' and IndexIncarcare<>'' group by IdFac) E on E.IdFac=A.Id " +
				"where A.IdFirma=@p0 and A.Status in (10";
			CheckBox[] tip = { FE, FP, FA, PR, FPP, PRT, AVC, BF };
			for (int i = 0; i < tip.Length; i++)
				if (tip[i].Checked) sql += "," + i;
			sql += ")";
			// filtrele completate: conditia si valoarea ei (parametru)
			object[] filtre = { DECheck.Checked ? (object)Zi(DP1.Value) : null, " and (A.An*10000+A.Luna*100+A.Zi)>=",
				DECheck.Checked ? (object)Zi(DP2.Value) : null, " and (A.An*10000+A.Luna*100+A.Zi)<=",
				CheckSc.Checked || DSC.Checked ? (object)Zi(DP4.Value) : null, " and (A.AnS*10000+A.LunaS*100+A.ZiS)<=",
				Numar(Nr1T.Text), " and A.NrFac>=", Numar(Nr2T.Text), " and A.NrFac<=",
				Numar(Val1T.Text), " and (A.ValTotala+A.ValTVA-A.ValD)>=", Numar(Val2T.Text), " and (A.ValTotala+A.ValTVA-A.ValD)<=",
				Valoare(ComboChit), " and A.SerieFac=", Valoare(ComboC), " and A.Cumparator=", Valoare(ComboAg), " and G.Nume=",
				Valoare(ComboVal), " and A.Mon=", Valoare(ComboPers), " and A.PF=", Valoare(ComboI), " and A.Plata=",
				CodFT.Text.Length > 0 ? "%" + CodFT.Text + "%" : null, " and A.CodFiscal like ", DelegT.Text.Length > 0 ? "%" + DelegT.Text + "%" : null, " and A.Delegat like " };
			for (int i = 0; i < filtre.Length; i += 2)
				if (filtre[i] != null)
				{
					sql += filtre[i + 1] + "@p" + p.Count;
					p.Add(filtre[i]);
				}
			sql += " order by A.An,A.Luna,A.Zi,A.SerieFac,A.NrFac";

			Criptare cr = new Criptare();
			decimal[] total = new decimal[4];
			ListaFac.BeginUpdate();
			ListaFac.Items.Clear();
			foreach (ArrayList r in new eFactura(Conect, DF).Sql(sql, p.ToArray()))
			{
				decimal[] v = new decimal[7];
				for (int k = 0; k < 3; k++) decimal.TryParse(r[6 + k].ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out v[k]);
				for (int k = 3; k < 7; k++) decimal.TryParse(r[31 + k].ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out v[k]);
				int stare = 0;
				int.TryParse(r[19].ToString(), out stare);
				string[] t = { (ListaFac.Items.Count + 1) + ".", S(r, 1), S(r, 2), Data(r, 5, 4, 3), cr.transf(v[0]), cr.transf(v[1]), cr.transf(v[0] + v[1] - v[2]),
					S(r, 9), S(r, 10), S(r, 11), S(r, 12), S(r, 13), S(r, 14), S(r, 15), S(r, 16), S(r, 17), S(r, 18),
					stare >= 0 && stare < StareText.Length ? StareText[stare] : S(r, 19), S(r, 20), S(r, 21), S(r, 22), S(r, 23), Data(r, 26, 25, 24),
					S(r, 27), S(r, 28), S(r, 29), S(r, 30), S(r, 31), S(r, 32), S(r, 33), cr.transf(v[2]), cr.transf(v[3]), cr.transf(v[4]), cr.transf(v[5]),
					cr.transf(v[6]), S(r, 38).PadLeft(2, '0') + ":" + S(r, 39).PadLeft(2, '0') + ":" + S(r, 40).PadLeft(2, '0'), S(r, 41), S(r, 42),
					S(r, 43), S(r, 0), S(r, 44), S(r, 45), S(r, 46), S(r, 47).Length > 0 ? "Trimis" : "", S(r, 47), S(r, 48) };
				ListViewItem li = new ListViewItem(t);
				li.ForeColor = stare >= 0 && stare < StareCuloare.Length ? StareCuloare[stare] : Color.Black;
				if (ListaFac.Items.Count % 2 == 1) li.BackColor = ListaC;
				ListaFac.Items.Add(li);
				total[0] += v[0]; total[1] += v[1]; total[2] += v[0] + v[1] - v[2]; total[3] += v[2];
			}
			string[] gol = new string[Coloane.Length], tot = new string[Coloane.Length];
			for (int i = 0; i < gol.Length; i++) gol[i] = tot[i] = "";
			tot[3] = "TOTAL";
			tot[4] = cr.transf(total[0]); tot[5] = cr.transf(total[1]); tot[6] = cr.transf(total[2]); tot[30] = cr.transf(total[3]);
			ListaFac.Items.Add(new ListViewItem(gol));
			ListViewItem lt = new ListViewItem(tot);
			lt.Font = new Font(ListaFac.Font, FontStyle.Bold);
			ListaFac.Items.Add(lt);
			ListaFac.EndUpdate();
		}

		private static string S(ArrayList r, int i)
		{
			return r[i].ToString();
		}

		// data din coloanele zi, luna, an: "dd - MM - yyyy" (exporturile taie ziua, luna si anul din pozitiile 0, 5, 10)
		private static string Data(ArrayList r, int zi, int luna, int an)
		{
			return r[an].ToString().Length == 0 ? "" : r[zi].ToString().PadLeft(2, '0') + " - " + r[luna].ToString().PadLeft(2, '0') + " - " + r[an].ToString();
		}

		private static object Zi(DateTime d)
		{
			return d.Year * 10000 + d.Month * 100 + d.Day;
		}

		private static object Numar(string t)
		{
			decimal d;
			return decimal.TryParse(t, out d) ? (object)d : null;
		}

		private static object Valoare(ComboBox c)
		{
			return c.Text.Length > 0 ? c.Text : null;
		}

		// dublu click pe un document (si tiparirea bonurilor din button14): documentul cu Id-ul din coloana 39 in fereastra Facturi
		private void ListaFac_DoubleClick(object sender, EventArgs e)
		{
			if (ListaFac.SelectedItems.Count > 0 && ListaFac.SelectedItems[0].SubItems[39].Text.Length > 0)
				new Criptare().AfiseazaFactura(Conect, DF, ListaFac.SelectedItems[0].SubItems[39].Text, uu, DIR, ListaC);
		}

		// exportul Excel al listei, ca apartament_Click0 din celelalte ferestre
		private void apartament_Click0(object sender, EventArgs e)
		{
			ExportFP ef = new ExportFP();
			ef.NuAcces = uu.AccesFer("00");
			new MessageBoxF(2, ef.ExportExcel(ListaFac), "Mesaj !!!").ShowDialog();
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolTip1 = new ToolTip(this.components);
			this.ListaFac = new ListView();
			this.ListaSugestii = new ListView();
			this.groupBox6 = new GroupBox();
			this.panouFiltre = new FlowLayoutPanel();
			this.panouButoane = new FlowLayoutPanel();
			this.DP1 = new DateTimePicker();
			this.DP2 = new DateTimePicker();
			this.DP4 = new DateTimePicker();
			this.SuspendLayout();
			// 
			// ListaFac
			// 
			this.ListaFac.Dock = DockStyle.Fill;
			this.ListaFac.View = View.Details;
			this.ListaFac.FullRowSelect = true;
			this.ListaFac.GridLines = true;
			this.ListaFac.HideSelection = false;
			this.ListaFac.Name = "ListaFac";
			foreach (string c in Coloane) this.ListaFac.Columns.Add(c.Split(':')[0], int.Parse(c.Split(':')[1]), HorizontalAlignment.Left);
			this.Delegat = this.ListaFac.Columns[18];
			this.ListaFac.ColumnClick += new ColumnClickEventHandler(this.ListaFac_ColumnClick);
			this.ListaFac.DoubleClick += new EventHandler(this.ListaFac_DoubleClick);
			this.ListaFac.SelectedIndexChanged += new EventHandler(this.ListaFac_SelectedIndexChanged);
			// 
			// ListaSugestii
			// 
			this.ListaSugestii.View = View.Details;
			this.ListaSugestii.FullRowSelect = true;
			this.ListaSugestii.HeaderStyle = ColumnHeaderStyle.None;
			this.ListaSugestii.Name = "ListaSugestii";
			this.ListaSugestii.Size = new Size(16, 23);
			this.ListaSugestii.Visible = false;
			// 
			// groupBox6: filtrele
			// 
			this.groupBox6.Dock = DockStyle.Top;
			this.groupBox6.Height = 150;
			this.groupBox6.Text = "Filtre";
			this.groupBox6.Controls.Add(this.panouFiltre);
			this.panouFiltre.Dock = DockStyle.Fill;
			this.DECheck = Bifa("Perioada", true);
			this.DECheck.CheckedChanged += new EventHandler(this.DECheck_CheckedChanged);
			this.panouFiltre.Controls.AddRange(new Control[] { this.DECheck, this.DP1, this.DP2 });
			this.ComboChit = Combo("Serie", 70);
			this.Nr1T = Caseta("Numar", 60);
			this.Nr2T = Caseta("-", 60);
			this.Val1T = Caseta("Valoare", 70);
			this.Val2T = Caseta("-", 70);
			this.ComboC = Combo("Client", 200);
			this.button1 = Buton("...", new EventHandler(this.button1_Click_1));
			this.button1.Width = 30;
			this.panouFiltre.Controls.Add(this.button1);
			this.CodFT = Caseta("Cod fiscal", 90);
			this.DelegT = Combo("Delegat", 110);
			this.ComboAg = Combo("Agent", 110);
			this.ComboVal = Combo("Moneda", 60);
			this.ComboPers = Combo("PF/PJ", 50);
			this.ComboI = Combo("Plata", 90);
			this.FE = Bifa("Emise", true);
			this.FP = Bifa("Incasate", true);
			this.FPP = Bifa("Incasate partial", true);
			this.FA = Bifa("Anulate", true);
			this.PR = Bifa("Proforme", true);
			this.PRT = Bifa("Proforme facturate", true);
			this.AVC = Bifa("Avize", true);
			this.BF = Bifa("Bonuri fiscale", true);
			this.BF.CheckedChanged += new EventHandler(this.BF_CheckedChanged);
			this.CheckSc = Bifa("Doar scadente la", false);
			this.CheckSc.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
			this.panouFiltre.Controls.Add(this.DP4);
			this.DSC = Bifa("Scadente (fara alte filtre)", false);
			this.DSC.CheckedChanged += new EventHandler(this.DSC_CheckedChanged);
			this.button8 = Buton("Afiseaza", new EventHandler(this.button8_Click_1));
			this.button5 = Buton("Sterge filtre", new EventHandler(this.button5_Click_1));
			this.panouFiltre.Controls.AddRange(new Control[] { this.button8, this.button5 });
			this.DP1.Width = this.DP2.Width = this.DP4.Width = 100;
			this.DP1.Format = this.DP2.Format = this.DP4.Format = DateTimePickerFormat.Short;
			this.ComboChit.KeyUp += new KeyEventHandler(this.ComboChit_KeyUp);
			this.Nr1T.KeyUp += new KeyEventHandler(this.Nr1T_KeyUp);
			this.Nr2T.KeyUp += new KeyEventHandler(this.Nr2T_KeyUp);
			this.Val1T.KeyUp += new KeyEventHandler(this.Val1T_KeyUp);
			this.Val2T.KeyUp += new KeyEventHandler(this.Val2T_KeyUp);
			this.ComboC.KeyUp += new KeyEventHandler(this.ComboC_KeyUp);
			this.ComboC.KeyPress += new KeyPressEventHandler(this.ComboC_KeyPress);
			this.DelegT.KeyUp += new KeyEventHandler(this.DelegT_KeyUp_1);
			this.ComboAg.KeyUp += new KeyEventHandler(this.ComboAg_KeyUp);
			this.ComboVal.KeyUp += new KeyEventHandler(this.ComboVal_KeyUp);
			this.ComboVal.KeyPress += new KeyPressEventHandler(this.ComboVal_KeyPress);
			this.ComboPers.KeyUp += new KeyEventHandler(this.ComboPers_KeyUp);
			this.ComboPers.KeyPress += new KeyPressEventHandler(this.ComboPers_KeyPress);
			this.ComboI.KeyUp += new KeyEventHandler(this.ComboI_KeyUp);
			// 
			// panouButoane: operatiile pe documentele selectate
			// 
			this.panouButoane.Dock = DockStyle.Bottom;
			this.panouButoane.Height = 64;
			this.button14 = Buton("Printeaza", new EventHandler(this.button14_Click));
			this.button13 = Buton("Salveaza PDF", new EventHandler(this.button13_Click));
			this.button10 = Buton("Trimite Email", new EventHandler(this.button10_Click_1));
			this.button11 = Buton("Plicuri", new EventHandler(this.button11_Click_1));
			this.button11.MouseDown += new MouseEventHandler(this.button11_MouseDown);
			this.button12 = Buton("Trimite e-Factura", new EventHandler(this.button12_Click_1));
			this.button15 = Buton("PDF ANAF", new EventHandler(this.button15_Click_1));
			this.butonExcel = Buton("Export Excel", new EventHandler(this.button15_Click));
			this.label11 = new Label();
			this.label11.Text = "Export Ciel / DBF";
			this.label11.AutoSize = true;
			this.label11.ForeColor = Color.RoyalBlue;
			this.label11.Cursor = Cursors.Hand;
			this.label11.Margin = new Padding(3, 8, 3, 3);
			this.label11.Click += new EventHandler(this.label11_Click);
			this.panouButoane.Controls.Add(this.label11);
			this.button4 = Buton("Export facturi", new EventHandler(this.button4_Click_1));
			this.button6 = Buton("Import facturi", new EventHandler(this.button6_Click_1));
			this.button3 = Buton("Factura din selectate", new EventHandler(this.button3_Click_1));
			this.button2 = Buton("Storno", new EventHandler(this.button2_Click_1));
			this.button7 = Buton("Creeaza facturi", new EventHandler(this.button7_Click_1));
			this.button9 = Buton("Operatiuni casa", new EventHandler(this.button9_Click_1));
			this.button16 = Buton("SMS", new EventHandler(this.button16_Click));
			this.button25 = Buton("Ajutor", new EventHandler(this.button25_Click));
			this.button26 = Buton("Inchide", new EventHandler(this.button26_Click));
			// 
			// RFactura
			// 
			this.ClientSize = new Size(1200, 700);
			this.Controls.Add(this.ListaFac);
			this.Controls.Add(this.ListaSugestii);
			this.Controls.Add(this.panouButoane);
			this.Controls.Add(this.groupBox6);
			this.Name = "RFactura";
			this.Text = "Registru facturi, proforme, avize, bonuri fiscale";
			this.Load += new EventHandler(this.RFactura_Load);
			this.FormClosing += new FormClosingEventHandler(this.RFactura_FormClosing);
			this.ResumeLayout(false);
		}

		// o eticheta si controlul ei in panoul filtrelor
		private T Camp<T>(string eticheta, T c, int latime) where T : Control
		{
			Label l = new Label();
			l.Text = eticheta;
			l.AutoSize = true;
			l.Margin = new Padding(6, 6, 0, 0);
			c.Width = latime;
			this.panouFiltre.Controls.Add(l);
			this.panouFiltre.Controls.Add(c);
			return c;
		}

		private ComboBox Combo(string eticheta, int latime)
		{
			return Camp(eticheta, new ComboBox(), latime);
		}

		private TextBox Caseta(string eticheta, int latime)
		{
			return Camp(eticheta, new TextBox(), latime);
		}

		private CheckBox Bifa(string text, bool bifat)
		{
			CheckBox c = new CheckBox();
			c.Text = text;
			c.AutoSize = true;
			c.Checked = bifat;
			this.panouFiltre.Controls.Add(c);
			return c;
		}

		private Button Buton(string text, EventHandler click)
		{
			Button b = new Button();
			b.Text = text;
			b.AutoSize = true;
			b.Click += click;
			this.panouButoane.Controls.Add(b);
			return b;
		}
	}
}
