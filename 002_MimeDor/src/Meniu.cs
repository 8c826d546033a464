using System;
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
		public StatusBar Bar1;
		public ToolTip ToolTip1 = new ToolTip();
		private MainMenu mainMenu1;
		private MenuItem menuIesire;
		private MenuItem menuEFacturaUM;

		public Meniu()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new MainMenu();
			this.menuIesire = new MenuItem("Iesire", new EventHandler(this.menuIesire_Click));
			this.menuEFacturaUM = new MenuItem("e-Factura UM", new EventHandler(this.menuEFacturaUM_Click));
			this.mainMenu1.MenuItems.Add(this.menuEFacturaUM);
			// casa
			this.mainMenu1.MenuItems.Add("Bilete la ordin", new EventHandler(this.menuBileteOrdin_Click));
			this.mainMenu1.MenuItems.Add("Jurnal incasari si plati", new EventHandler(this.menuJurnalIncasariPlati_Click));
			this.mainMenu1.MenuItems.Add(this.menuIesire);
			this.Bar1 = new StatusBar();
			this.Bar1.ShowPanels = true;
			this.Bar1.Panels.Add(new StatusBarPanel() { AutoSize = StatusBarPanelAutoSize.Contents });
			this.Bar1.Panels.Add(new StatusBarPanel() { AutoSize = StatusBarPanelAutoSize.Spring });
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
			Fundal f = new Fundal();
			f.Conect = Conect;
			f.DF = d;
			f.DIR = DIR;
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
