using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Lista clientilor; CotaDeTvaProduse modifica clientii selectati in listaClienti (Id-ul in coloana 8).
	/// </summary>
	public class Clienti : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public ListView listaClienti = new ListView();

		public Clienti()
		{
			listaClienti.Dock = DockStyle.Fill;
			Controls.Add(listaClienti);
			Text = "Clienti";
		}
	}

	/// <summary>
	/// Asocierea clientilor cu agentii, deschisa din fereastra Agenti (ag).
	/// </summary>
	public class Agenti_Clienti : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public ToolTip ToolTip1;
		public Form ag = null;

		public Agenti_Clienti()
		{
			Text = "Agenti - Clienti";
		}
	}

	/// <summary>
	/// Alegerea unui client din Clienti (randurile ClientiDate ale apelantului) in combo-ul CB al apelantului
	/// (RFactura, JurnalV prin JV).
	/// </summary>
	public class SelectClient : Form
	{
		public DateFirma DF = new DateFirma();
		public Color ListaC = Color.FromArgb(237, 243, 252);
		public ArrayList Clienti = new ArrayList();
		public ComboBox CB;
		public Form JV = null;

		public SelectClient()
		{
			Text = "Selectie client";
		}
	}

	/// <summary>
	/// Soldul initial al unui client (din Casa, fer) sau furnizor (din FisaFurnizor, ferFr).
	/// </summary>
	public class SoldInitial : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public Form fer = null, ferFr = null;

		public SoldInitial()
		{
			Text = "Sold initial";
		}
	}

	/// <summary>
	/// Plata facturilor de la furnizori: FacturiFurnizoriPlati scrie suma in SumaT, explicatia in ObsT si
	/// facturile platite (serie, suma, Id) in listele FacturiPl...
	/// </summary>
	public class PlatiFurnizori : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public ArrayList FacturiPlSerie = new ArrayList(), FacturiPlSuma = new ArrayList(), FacturiPlId = new ArrayList();
		public TextBox SumaT = new TextBox(), ObsT = new TextBox();

		public PlatiFurnizori()
		{
			SumaT.Dock = ObsT.Dock = DockStyle.Top;
			Controls.AddRange(new Control[] { ObsT, SumaT });
			Text = "Plati furnizori";
		}
	}
}
