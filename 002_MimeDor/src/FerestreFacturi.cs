using System.Collections;
using System.Windows.Forms;

namespace MimeDor
{
	// Ferestrele deschise din registrul de facturi (RFactura) si de la tiparirea bonului fiscal (TiparesteBF).

	/// <summary>
	/// Bon fiscal: TiparesteBF scrie aici plata trimisa la casa de marcat si rezultatul tiparirii (ObsBon).
	/// </summary>
	public class BonFiscalR : Form
	{
		public decimal BonFiscalCash = 0, BonFiscalCard = 0, BonFiscalCec = 0, BonFiscalTichet = 0, BonFiscalAltaP = 0;
		public string BonFiscalText = "", BonIdClient = "", ObsBon = "";

		public BonFiscalR()
		{
			Text = "Bon fiscal";
		}
	}

	/// <summary>
	/// Al doilea bon fiscal, fara client.
	/// </summary>
	public class BonFiscalR2 : Form
	{
		public decimal BonFiscalCash = 0, BonFiscalCard = 0, BonFiscalCec = 0, BonFiscalTichet = 0, BonFiscalAltaP = 0;
		public string BonFiscalText = "", ObsBon = "";

		public BonFiscalR2()
		{
			Text = "Bon fiscal";
		}
	}

	/// <summary>
	/// Exportul facturilor din listafac, intre D1 si D2 (yyyyMMdd), facut de utilizatorul UserL.
	/// </summary>
	public class ExportFacturi : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public string D1 = "", D2 = "", UserL = "";
		public ListView listafac;

		public ExportFacturi()
		{
			Text = "Export facturi";
		}
	}

	/// <summary>
	/// Crearea de facturi din cele nrs documente selectate in ListaFac a registrului rf.
	/// </summary>
	public class FacturaCreeaza : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public Form rf = null;
		public ListView ListaFac;
		public int nrs = 0;

		public FacturaCreeaza()
		{
			Text = "Creeaza facturi";
		}
	}

	/// <summary>
	/// Importul datelor de tipul TipImport ("Facturi").
	/// </summary>
	public class ImportDate : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public string DIR = "", TipImport = "";

		public ImportDate()
		{
			Text = "Import date";
		}
	}

	/// <summary>
	/// Operatiunile casei de marcat.
	/// </summary>
	public class OperatiuniCasa : Form
	{
		public DateFirma DF = new DateFirma();

		public OperatiuniCasa()
		{
			Text = "Operatiuni casa de marcat";
		}
	}

	/// <summary>
	/// Trimiterea SMS-urilor din ListaMesaje, cate unul pentru fiecare factura selectata.
	/// </summary>
	public class SMS_Form : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public ArrayList ListaMesaje = new ArrayList();

		public SMS_Form()
		{
			Text = "Trimite SMS";
		}
	}

	/// <summary>
	/// Alegerea modelului de factura al firmei d.
	/// </summary>
	public class SelModel : Form
	{
		public string Conect = "";
		public DateFirma d = new DateFirma();
		public UserP Us = new UserP();

		public SelModel()
		{
			Text = "Model factura";
		}
	}
}
