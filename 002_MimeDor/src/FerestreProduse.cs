using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MimeDor
{
	// Ferestrele documentelor cu produse, asa cum le folosesc SelectProd, FisaProdus, RFactura si TiparesteBF.
	// Listele ...Prod sunt pe acelasi index ca ComboProd; UpdateComboProduse / UpdateCombo / UpdateProd le reincarca,
	// impreuna cu ComboProd, din nomenclatorul pe care CitesteDate tocmai l-a citit in GlobalClass.

	/// <summary>
	/// Factura: lista de produse, nivelul de pret ales in SelectProd si plata trimisa la casa de marcat (TiparesteBF).
	/// </summary>
	public class Facturi : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP uu = new UserP();
		public string DIR = "";
		public ToolTip ToolTip1;
		public Color ListaC = Color.FromArgb(237, 243, 252);
		// facturile din care se creeaza factura (RFactura); "_FS_" la sfarsitul numerelor cere storno
		public ArrayList facturi_nr = new ArrayList(), facturi_serie = new ArrayList();
		// false: factura nu se scade din stoc
		public bool ScadeDinStoc = true;
		// 0 Pret, 1 Pret 2, 2 Pret 3
		public int SelPret = 0;
		// plata bonului fiscal si rezultatul tiparirii
		public decimal BonFiscalCash = 0, BonFiscalCard = 0, BonFiscalCec = 0, BonFiscalTichet = 0, BonFiscalAltaP = 0;
		public string BonFiscalText = "", BonIdClient = "", ObsBon = "";
		public Label UserL = new Label();
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdPro4Cl = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), CodProdP = new ArrayList(),
			ValProd = new ArrayList(), ValTT = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(),
			Obs1Prod = new ArrayList(), Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public Facturi()
		{
			ComboProd.Dock = UserL.Dock = DockStyle.Top;
			Controls.AddRange(new Control[] { UserL, ComboProd });
			Text = "Factura";
		}

		public void UpdateComboProduse()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdPro4Cl = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			CodProdP = new ArrayList(GlobalClass.GlobalCodProdP);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			ValTT = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// NIR (nota de intrare receptie) cu Id-ul IdN; ValProdTVA este pretul cu TVA.
	/// </summary>
	public class NIR : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public string IdN = "";
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), CodProdP = new ArrayList(),
			ValProd = new ArrayList(), ValProdTVA = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(),
			Obs1Prod = new ArrayList(), Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public NIR()
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = "NIR";
		}

		public void UpdateComboProduse()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			CodProdP = new ArrayList(GlobalClass.GlobalCodProdP);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			ValProdTVA = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Bon de consum cu Id-ul IdB.
	/// </summary>
	public class BonConsum : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public ToolTip ToolTip1;
		public string IdB = "";
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProdus = new ArrayList(), ValProd = new ArrayList(),
			ValTT = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(), Obs1Prod = new ArrayList(),
			Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public BonConsum()
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = "Bon de consum";
		}

		public void UpdateComboProduse()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProdus = new ArrayList(GlobalClass.GlobalCodProd);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			ValTT = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Proces verbal de introducere in stoc cu Id-ul IdPV.
	/// </summary>
	public class PvIntroducere : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public Color ListaC = Color.FromArgb(237, 243, 252);
		public string IdPV = "";
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), ValProd = new ArrayList(),
			MonProd = new ArrayList(), TipProd = new ArrayList(), Obs1Prod = new ArrayList(), Obs2Prod = new ArrayList(),
			IdCatProd = new ArrayList();

		public PvIntroducere()
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = "Proces verbal de introducere";
		}

		public void UpdateProd()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Raport de productie cu Id-ul IdR.
	/// </summary>
	public class ProductieR : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public string IdR = "";
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), ValProd = new ArrayList(),
			ValTT = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(), Obs1Prod = new ArrayList(),
			Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public ProductieR()
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = "Raport de productie";
		}

		public void UpdateProd()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			ValTT = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Aviz de transfer intre gestiuni cu Id-ul IdR.
	/// </summary>
	public class AvizR : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public ToolTip ToolTip1;
		public string IdR = "";
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), ValProd = new ArrayList(),
			MonProd = new ArrayList(), TipProd = new ArrayList(), Obs1Prod = new ArrayList(), Obs2Prod = new ArrayList(),
			IdCatProd = new ArrayList();

		public AvizR()
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = "Aviz de transfer";
		}

		public void UpdateProd()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Stocul.
	/// </summary>
	public class STOC : Form
	{
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), ValProd = new ArrayList(),
			ValTT = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(), Obs1Prod = new ArrayList(),
			Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public STOC()
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = "Stoc";
		}

		public void UpdateComboProduse()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			ValTT = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Fisa / balanta de stoc.
	/// </summary>
	public class FisaBalanta : Form
	{
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), ValProd = new ArrayList(),
			ValTT = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(), Obs1Prod = new ArrayList(),
			Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public FisaBalanta()
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = "Balanta de stoc";
		}

		public void UpdateComboProduse()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			ValTT = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Deviz.
	/// </summary>
	public class Devize : Form
	{
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), ValProd = new ArrayList(),
			ValTT = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(), Obs1Prod = new ArrayList(),
			Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public Devize()
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = "Deviz";
		}

		public void UpdateCombo()
		{
			ComboProd.Items.Clear();
			ComboProd.Items.AddRange(GlobalClass.GlobalNumeProdCombo);
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			ValTT = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Oferta: SelectProd umple singur combo-ul numelor, de aici ia doar listele.
	/// </summary>
	public class Oferte : Form
	{
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), CodProdP = new ArrayList(),
			ValProd = new ArrayList(), ValTT = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(),
			Obs1Prod = new ArrayList(), Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public Oferte()
		{
			Text = "Oferta";
		}

		public void UpdateComboProduse()
		{
			MonProd = new ArrayList(GlobalClass.GlobalMonProd);
			UMProd = new ArrayList(GlobalClass.GlobalUmProd);
			IdProd = new ArrayList(GlobalClass.GlobalIdPro4CL);
			TipProd = new ArrayList(GlobalClass.GlobalTipProd);
			Obs1Prod = new ArrayList(GlobalClass.GlobalObs1Prod);
			Obs2Prod = new ArrayList(GlobalClass.GlobalObs2Prod);
			CodProd = new ArrayList(GlobalClass.GlobalCodProd);
			CodProdP = new ArrayList(GlobalClass.GlobalCodProdP);
			ValProd = new ArrayList(GlobalClass.GlobalValProd);
			ValTT = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Nomenclatorul de produse; CotaDeTvaProduse modifica produsele selectate in Lista (Id-ul in coloana 6).
	/// Deschis din SelectProd (SelectProdSel 1, FereastraS fereastra de selectie).
	/// </summary>
	public class Produse : Form
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public ToolTip ToolTip1;
		public Color ListaC = Color.FromArgb(237, 243, 252);
		public int SelectProdSel = 0;
		public Form FereastraS = null;
		public ListView Lista = new ListView();

		// SelectProd trimite null; fereastra de selectie vine prin FereastraS
		public Produse(Form fer)
		{
			Lista.Dock = DockStyle.Fill;
			Controls.Add(Lista);
			Text = "Produse";
		}
	}

	// ferestre pe care SelectProd doar le poate avea ca apelant
	public class CodBarePrint : Form { }
	public class Inventar : Form { }
	public class Retetar : Form { }
}
