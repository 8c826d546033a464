using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MimeDor
{
	// Ferestrele documentelor cu produse, asa cum le folosesc SelectProd, FisaProdus, RFactura si TiparesteBF.
	// Listele ...Prod sunt pe acelasi index ca ComboProd; UpdateComboProduse (UpdateCombo / UpdateProd) le reincarca,
	// impreuna cu ComboProd, din nomenclatorul pe care CitesteDate tocmai l-a citit in GlobalClass.

	/// <summary>
	/// Baza ferestrelor de mai jos: ComboProd si listele pe acelasi index, reincarcate de UpdateComboProduse.
	/// </summary>
	public class FereastraProduse : Form
	{
		public ComboBox ComboProd = new ComboBox();
		public ArrayList IdProd = new ArrayList(), UMProd = new ArrayList(), CodProd = new ArrayList(), CodProdP = new ArrayList(),
			ValProd = new ArrayList(), ValTT = new ArrayList(), MonProd = new ArrayList(), TipProd = new ArrayList(),
			Obs1Prod = new ArrayList(), Obs2Prod = new ArrayList(), IdCatProd = new ArrayList();

		public FereastraProduse(string titlu)
		{
			ComboProd.Dock = DockStyle.Top;
			Controls.Add(ComboProd);
			Text = titlu;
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
			ValTT = new ArrayList(GlobalClass.GlobalValTT);
			IdCatProd = new ArrayList(GlobalClass.GlobalIdCatProd);
		}
	}

	/// <summary>
	/// Factura: lista de produse, nivelul de pret ales in SelectProd si plata trimisa la casa de marcat (TiparesteBF).
	/// </summary>
	public class Facturi : FereastraProduse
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
		public ArrayList IdPro4Cl { get { return IdProd; } }

		public Facturi() : base("Factura")
		{
			UserL.Dock = DockStyle.Top;
			Controls.Add(UserL);
		}
	}

	/// <summary>
	/// NIR (nota de intrare receptie) cu Id-ul IdN; ValProdTVA este pretul cu TVA.
	/// </summary>
	public class NIR : FereastraProduse
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public string IdN = "";
		public ArrayList ValProdTVA { get { return ValTT; } }

		public NIR() : base("NIR") { }
	}

	/// <summary>
	/// Bon de consum cu Id-ul IdB.
	/// </summary>
	public class BonConsum : FereastraProduse
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public ToolTip ToolTip1;
		public string IdB = "";
		public ArrayList CodProdus { get { return CodProd; } }

		public BonConsum() : base("Bon de consum") { }
	}

	/// <summary>
	/// Proces verbal de introducere in stoc cu Id-ul IdPV.
	/// </summary>
	public class PvIntroducere : FereastraProduse
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public Color ListaC = Color.FromArgb(237, 243, 252);
		public string IdPV = "";

		public PvIntroducere() : base("Proces verbal de introducere") { }

		public void UpdateProd() { UpdateComboProduse(); }
	}

	/// <summary>
	/// Raport de productie cu Id-ul IdR.
	/// </summary>
	public class ProductieR : FereastraProduse
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public string IdR = "";

		public ProductieR() : base("Raport de productie") { }

		public void UpdateProd() { UpdateComboProduse(); }
	}

	/// <summary>
	/// Aviz de transfer intre gestiuni cu Id-ul IdR.
	/// </summary>
	public class AvizR : FereastraProduse
	{
		public string Conect = "";
		public DateFirma DF = new DateFirma();
		public UserP Us = new UserP();
		public ToolTip ToolTip1;
		public string IdR = "";

		public AvizR() : base("Aviz de transfer") { }

		public void UpdateProd() { UpdateComboProduse(); }
	}

	public class STOC : FereastraProduse
	{
		public STOC() : base("Stoc") { }
	}

	public class FisaBalanta : FereastraProduse
	{
		public FisaBalanta() : base("Balanta de stoc") { }
	}

	public class Devize : FereastraProduse
	{
		public Devize() : base("Deviz") { }

		public void UpdateCombo() { UpdateComboProduse(); }
	}

	/// <summary>
	/// Oferta: SelectProd umple singur combo-ul numelor, de aici ia doar listele (ComboProd ramane nefolosit).
	/// </summary>
	public class Oferte : FereastraProduse
	{
		public Oferte() : base("Oferta") { }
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
