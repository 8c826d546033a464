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
	/// Configurarea plicurilor, deschisa din DateFF (FerDateF).
	/// </summary>
	public class ConfPlicuri : Form
	{
		public string Conect = "", DIR = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public Form FerDateF = null;

		public ConfPlicuri()
		{
			Text = "Configurare plicuri";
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
