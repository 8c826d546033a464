using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MimeDor
{
	// Ferestrele deschise din configurare (DateFF, ConfImg).

	/// <summary>
	/// Alegerea imaginii de fundal a facturii (AA "A4" sau "A5"): calea fisierului ales ramane in
	/// GlobalClass.GlobalVar, de unde o ia ConfImg.
	/// </summary>
	public class AlegeFundal : Form
	{
		public string AA = "";

		public AlegeFundal()
		{
			Text = "Alege fundal";
			Shown += new System.EventHandler(AlegeFundal_Shown);
		}

		private void AlegeFundal_Shown(object sender, System.EventArgs e)
		{
			OpenFileDialog o = new OpenFileDialog();
			o.Title = "Fundal " + AA;
			o.Filter = "All|*.jpg";
			// folderul curent este folderul programului (DIR)
			o.RestoreDirectory = true;
			if (o.ShowDialog(this) == DialogResult.OK) GlobalClass.GlobalVar = o.FileName;
			Close();
		}
	}

	/// <summary>
	/// Configurarea codurilor de bare, deschisa din DateFF (FerDateF).
	/// </summary>
	public class ConfBare : Form
	{
		public string Conect = "", DIR = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public Form FerDateF = null;

		public ConfBare()
		{
			Text = "Configurare coduri de bare";
		}
	}

	/// <summary>
	/// Configurarea plicurilor, deschisa din DateFF (FerDateF): ce tipareste PrintFactura.PlicPrint_PrintPage
	/// (expeditorul, destinatarul si sigla, fiecare cu "Apare" si pozitia in mm) si marimea plicului (PlicDim, numele
	/// PaperKind al unei hartii a imprimantei) cu orientarea lui; salvate in date_firma (IdVal 300-310).
	/// </summary>
	public class ConfPlicuri : Form
	{
		public string Conect = "", DIR = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public Form FerDateF = null;

		private CheckBox ExApare, DestApare, SiglaApare, Landscape;
		private TextBox ExX, ExY, DestX, DestY, SiglaX, SiglaY;
		private ComboBox ComboDim;
		private Button button1;

		public ConfPlicuri()
		{
			Text = "Configurare plicuri";
			Size = new System.Drawing.Size(880, 430);
			Panel p = new Panel { Dock = DockStyle.Fill };
			Controls.Add(p);
			GroupBox g = Asezare.Grup(p, "Expeditor", 90);
			ExApare = Asezare.C(g, null, new CheckBox { Text = "Apare" }, 420);
			ExX = Asezare.C(g, "X (mm) :", new TextBox()); ExY = Asezare.C(g, "Y (mm) :", new TextBox());
			g = Asezare.Grup(p, "Destinatar", 90);
			DestApare = Asezare.C(g, null, new CheckBox { Text = "Apare" }, 420);
			DestX = Asezare.C(g, "X (mm) :", new TextBox()); DestY = Asezare.C(g, "Y (mm) :", new TextBox());
			g = Asezare.Grup(p, "Sigla", 90);
			SiglaApare = Asezare.C(g, null, new CheckBox { Text = "Apare" }, 420);
			SiglaX = Asezare.C(g, "X (mm) :", new TextBox()); SiglaY = Asezare.C(g, "Y (mm) :", new TextBox());
			ComboDim = Asezare.C(p, "Marime plic :", new ComboBox());
			Landscape = Asezare.C(p, null, new CheckBox { Text = "Orientare landscape" });
			button1 = Asezare.B(this, "Salveaza", button1_Click);
			Load += new System.EventHandler(ConfPlicuri_Load);
		}

		private void ConfPlicuri_Load(object sender, System.EventArgs e)
		{
			// marimile pe care PrintPlic le gaseste: hartiile imprimantei, dupa numele PaperKind
			foreach (PaperSize h in new PrinterSettings().PaperSizes)
				if (h.Kind != PaperKind.Custom && !ComboDim.Items.Contains(h.Kind.ToString())) ComboDim.Items.Add(h.Kind.ToString());
			ExApare.Checked = DF.PlicExApare == "1"; ExX.Text = DF.PlicExX; ExY.Text = DF.PlicExY;
			DestApare.Checked = DF.PlicDestApare == "1"; DestX.Text = DF.PlicDestX; DestY.Text = DF.PlicDestY;
			SiglaApare.Checked = DF.PlicSiglaApare == "1"; SiglaX.Text = DF.PlicSiglaX; SiglaY.Text = DF.PlicSiglaY;
			ComboDim.Text = DF.PlicDim;
			Landscape.Checked = DF.PlicDimLandscape == "1";
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			MidBase mb = new MidBase(Conect) { BDCurenta = "BD" };
			mb.ExecSqlTransaction(new ArrayList { new ArrayList { DF.IdFirma } }, "delete from date_firma where IdVal between 300 and 310 and IdFirma=@p0");
			ArrayList r = new ArrayList();
			string[] v = { ComboDim.Text, Landscape.Checked ? "1" : "0", ExApare.Checked ? "1" : "0", ExX.Text, ExY.Text,
				DestApare.Checked ? "1" : "0", DestX.Text, DestY.Text, SiglaApare.Checked ? "1" : "0", SiglaX.Text, SiglaY.Text };
			for (int i = 0; i < v.Length; i++) r.Add(new ArrayList { v[i], (300 + i).ToString(), DF.IdFirma });
			if (!mb.ExecSqlTransaction(r, "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)"))
				new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
			else new MessageBoxF(2, "S-au introdus datele de configurare : plicuri !!!", "Mesaj !!!").ShowDialog();
			// datele firmei din DateFF (FerDateF) le iau din fisier, ca dupa celelalte salvari din DateFF
			string gv = GlobalClass.GlobalVar;
			GlobalClass.GlobalVar = "BD";
			DF.GetDate(Conect, DF.IdFirma, DIR);
			GlobalClass.GlobalVar = gv;
		}
	}

	/// <summary>
	/// Proiectarea tiparirii facturii pe datele firmei; AAA "0" sau "1" dupa butonul din DateFF.
	/// </summary>
	public class PrintFacturaEx : Form
	{
		public string Conect = "", AAA = "";
		public DateFirma DF = new DateFirma();
		public Form k = null;

		public PrintFacturaEx()
		{
			Text = "Tiparire factura";
		}
	}
}
