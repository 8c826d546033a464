using System;
using System.IO;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Fereastra principala: containerul MDI al ferestrelor programului, cu meniul si bara de stare
	/// (panoul 0 perioada de proba, panoul 1 numele firmei).
	/// </summary>
	public class Meniu : Form
	{
		public string Conect = "";
		public string DIR = "";
		public DateFirma d = new DateFirma();
		public UserP user = new UserP();
		// true cat timp programul este in perioada de proba
		public bool trial = false;
		// varianta programului (NU, DA, EASY, MAGAZIN, SEDONA, NOTAR): DA este programul cu stocuri
		public string STOC = "DA";
		// firma curenta, schimbata din DateFF
		public string IdFirma = "";
		public StatusBar Bar1;
		public ToolTip ToolTip1 = new ToolTip();
		// panoul cu numele firmei (Bar1.Panels[1])
		public StatusBarPanel Panel3;
		private MainMenu mainMenu1;
		private MenuItem menuItem5;
		private MenuItem menuIesire;
		private MenuItem menuEFacturaUM;

		public Meniu()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new MainMenu();
			this.menuItem5 = new MenuItem("Date firma", new EventHandler(this.menuItem5_Click));
			this.menuIesire = new MenuItem("Iesire", new EventHandler(this.menuIesire_Click));
			// rapoarte si configurari
			this.mainMenu1.MenuItems.Add("Jurnal cumparari", new EventHandler(this.menuJurnalCumparari_Click));
			this.mainMenu1.MenuItems.Add("Declaratia 394", new EventHandler(this.menuD394_Click));
			this.mainMenu1.MenuItems.Add("Fisa furnizor", new EventHandler(this.menuFisaFurnizor_Click));
			this.mainMenu1.MenuItems.Add("Grafice", new EventHandler(this.menuGrafice_Click));
			this.mainMenu1.MenuItems.Add("Facturi externe", new EventHandler(this.menuFacturiEx_Click));
			this.menuEFacturaUM = new MenuItem("e-Factura UM", new EventHandler(this.menuEFacturaUM_Click));
			this.mainMenu1.MenuItems.Add(this.menuItem5);
			this.mainMenu1.MenuItems.Add(this.menuEFacturaUM);
			this.mainMenu1.MenuItems.Add(this.menuIesire);
			this.mainMenu1.MenuItems.Add("Agenti", new EventHandler(this.menuAgenti_Click));
			this.mainMenu1.MenuItems.Add("Angajati", new EventHandler(this.menuAngajati_Click));
			this.mainMenu1.MenuItems.Add("Cota TVA produse", new EventHandler(this.menuCotaTva_Click));
			this.mainMenu1.MenuItems.Add("Stergere licenta", new EventHandler(this.menuDeInreg_Click));
			// stocul si furnizorii, vanzarile
			this.mainMenu1.MenuItems.Add("Stoc", new MenuItem[] {
				new MenuItem("Fisa produs", new EventHandler(this.menuFisaProdus_Click)),
				new MenuItem("Intrari/iesiri stoc", new EventHandler(this.menuIntrariIesiri_Click)),
				new MenuItem("Evidenta furnizori marfa", new EventHandler(this.menuEvidentaFur_Click)),
				new MenuItem("Facturi furnizori si plati", new EventHandler(this.menuFacturiFurnizori_Click)),
				new MenuItem("Jurnal vanzari", new EventHandler(this.menuJurnalV_Click)) });
			// casa
			this.mainMenu1.MenuItems.Add("Casa", new MenuItem[] {
				new MenuItem("Registru de casa", new EventHandler(this.menuCasa_Click)),
				new MenuItem("Dispozitii de plata/incasare", new EventHandler(this.menuDispozitie_Click)),
				new MenuItem("Bilete la ordin", new EventHandler(this.menuBileteOrdin_Click)),
				new MenuItem("Jurnal incasari si plati", new EventHandler(this.menuJurnalIncasariPlati_Click)) });
			this.Bar1 = new StatusBar();
			this.Bar1.ShowPanels = true;
			this.Bar1.Panels.Add(new StatusBarPanel() { AutoSize = StatusBarPanelAutoSize.Contents });
			this.Panel3 = new StatusBarPanel() { AutoSize = StatusBarPanelAutoSize.Spring };
			this.Bar1.Panels.Add(this.Panel3);
			this.Controls.Add(this.Bar1);
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Name = "Meniu";
			this.Text = "MimeDor";
			this.WindowState = FormWindowState.Maximized;
			this.Load += new EventHandler(this.Meniu_Load);
		}

		// fundalul cu datele firmei, primul copil MDI
		private void Meniu_Load(object sender, EventArgs e)
		{
			// nomenclatorul de produse, din care isi iau listele ferestrele de stoc
			new CitesteDate().GetDateNomenclatorProduse(Conect, d, false);
			Fundal f = new Fundal();
			f.Conect = Conect;
			f.DF = d;
			f.DIR = DIR;
			f.MdiParent = this;
			f.Show();
		}

		private void menuJurnalCumparari_Click(object sender, EventArgs e)
		{
			JurnalCumparari f = new JurnalCumparari();
			f.Conect = Conect;
			f.DF = d;
			f.Us = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		private void menuD394_Click(object sender, EventArgs e)
		{
			D394 f = new D394();
			f.Conect = Conect;
			f.DF = d;
			f.uu = user;
			f.Dir = DIR;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		private void menuFisaFurnizor_Click(object sender, EventArgs e)
		{
			FisaFurnizor f = new FisaFurnizor();
			f.Conect = Conect;
			f.DF = d;
			f.uu = user;
			f.DIR = DIR;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		// criteriile graficelor: filtrul ales ramane in GlobalClass.GlobalVar
		private void menuGrafice_Click(object sender, EventArgs e)
		{
			GraficeCriterii f = new GraficeCriterii();
			f.Conect = Conect;
			f.DF = d;
			f.MdiParent = this;
			f.Show();
		}

		private void menuFacturiEx_Click(object sender, EventArgs e)
		{
			FacturiEx f = new FacturiEx();
			f.Conect = Conect;
			f.DF = d;
			f.uu = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		// Date firma; DateFF il cheama si dupa autorizarea e-Factura
		public void menuItem5_Click(object sender, EventArgs e)
		{
			DateFF f = new DateFF();
			f.Conect = Conect;
			f.IdFirma = d.IdFirma;
			f.DIR = DIR;
			f.K = f.mm = this;
			f.Us = f.Utilizator = user;
			f.STOC = STOC;
			// licenta pe firma din firma.mid: codul fiscal ramane al licentei
			f.firmamid = File.Exists(DIR + "/firma.mid");
			f.MdiParent = this;
			f.Show();
		}

		private void menuIesire_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void menuEFacturaUM_Click(object sender, EventArgs e)
		{
			eFactura_um f = new eFactura_um();
			f.DF = d;
			f.uu = user;
			f.ShowDialog();
		}

		private void menuAgenti_Click(object sender, EventArgs e)
		{
			Agenti f = new Agenti();
			f.Conect = Conect;
			f.DF = d;
			f.DIR = DIR;
			f.uu = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		private void menuAngajati_Click(object sender, EventArgs e)
		{
			Angajati f = new Angajati();
			f.Conect = Conect;
			f.DF = d;
			f.uu = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		// produsele firmei intr-o fereastra Produse (Id-ul in coloana 6, unde il citeste CotaDeTvaProduse);
		// click dreapta pe produsele selectate deschide CotaDeTvaProduse pentru ele
		private void menuCotaTva_Click(object sender, EventArgs e)
		{
			Produse p = new Produse(null);
			p.Conect = Conect;
			p.DF = d;
			p.Us = user;
			p.ToolTip1 = ToolTip1;
			p.Text = "Cota TVA produse";
			p.Width = 730;
			p.Lista.View = View.Details;
			p.Lista.FullRowSelect = true;
			p.Lista.HideSelection = false;
			foreach (string c in new string[] { "Nume", "UM", "Pret fara TVA", "Pret cu TVA", "Moneda", "Cota TVA", "Id" }) p.Lista.Columns.Add(c, 100);
			EventHandler citeste = delegate
			{
				new CitesteDate().GetDateNomenclatorProduse(Conect, d, false);
				p.Lista.Items.Clear();
				for (int i = 0; i < GlobalClass.GlobalNumeProdCombo.Length; i++)
					p.Lista.Items.Add(new ListViewItem(new string[] { GlobalClass.GlobalNumeProdCombo[i].ToString(), GlobalClass.GlobalUmProd[i].ToString(), GlobalClass.GlobalValProd[i].ToString(), GlobalClass.GlobalValTT[i].ToString(), GlobalClass.GlobalMonProd[i].ToString(), GlobalClass.GlobalCotaTVA[i].ToString(), GlobalClass.GlobalIdProd[i].ToString() }));
			};
			citeste(null, null);
			p.Lista.ContextMenu = new ContextMenu();
			p.Lista.ContextMenu.MenuItems.Add("Modificare date la produsele selectate", delegate
			{
				CotaDeTvaProduse f = new CotaDeTvaProduse();
				f.p = p;
				f.ShowDialog();
				citeste(null, null);
			});
			p.MdiParent = this;
			p.Show();
		}

		private void menuDeInreg_Click(object sender, EventArgs e)
		{
			DeInreg f = new DeInreg();
			f.Conect = Conect;
			f.MdiParent = this;
			f.Show();
		}

		private void menuFisaProdus_Click(object sender, EventArgs e)
		{
			FisaProdus f = new FisaProdus();
			f.Conect = Conect;
			f.DF = d;
			f.Us = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		private void menuIntrariIesiri_Click(object sender, EventArgs e)
		{
			IntrariIesiriSTOC f = new IntrariIesiriSTOC();
			f.K = this;
			f.Conect = Conect;
			f.DF = d;
			f.Us = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		private void menuEvidentaFur_Click(object sender, EventArgs e)
		{
			EvidentaFur f = new EvidentaFur();
			f.Conect = Conect;
			f.DF = d;
			f.Us = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		// facturile furnizorilor; suma celor selectate trece in plata din k (PlatiFurnizori)
		private void menuFacturiFurnizori_Click(object sender, EventArgs e)
		{
			FacturiFurnizoriPlati f = new FacturiFurnizoriPlati();
			f.Conect = Conect;
			f.DF = d;
			f.uu = user;
			f.MdiParent = this;
			f.Show();
		}

		private void menuJurnalV_Click(object sender, EventArgs e)
		{
			JurnalV f = new JurnalV();
			f.Conect = Conect;
			f.DF = d;
			f.DIR = DIR;
			f.Us = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}
	

		private void menuCasa_Click(object sender, EventArgs e)
		{
			Casa f = new Casa();
			f.Conect = Conect;
			f.DF = d;
			f.uu = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		private void menuDispozitie_Click(object sender, EventArgs e)
		{
			Dispozitie f = new Dispozitie();
			f.Conect = Conect;
			f.DF = d;
			f.uu = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		private void menuBileteOrdin_Click(object sender, EventArgs e)
		{
			BileteOrdin f = new BileteOrdin();
			f.Conect = Conect;
			f.DF = d;
			f.Us = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}

		private void menuJurnalIncasariPlati_Click(object sender, EventArgs e)
		{
			Jurnal_Incasari_Plati f = new Jurnal_Incasari_Plati();
			f.Conect = Conect;
			f.DF = d;
			f.Us = user;
			f.ToolTip1 = ToolTip1;
			f.MdiParent = this;
			f.Show();
		}
	}
}
