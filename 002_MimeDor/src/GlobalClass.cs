using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;

namespace MimeDor
{
	/// <summary>
	/// Valorile comune ale programului: conexiunile la baza de date, optiunile lor, ultima eroare,
	/// raspunsul ferestrelor de dialog si listele incarcate o data (produse, clienti, agenti, stoc).
	/// </summary>
	public static class GlobalClass
	{
		// raspunsul ferestrelor (MessageBoxF "DA"/"NU", filtre, cai alese)
		public static string GlobalVar = "";
		// ultima eroare a bazei de date (MidBase)
		public static string GlobalErr = "";
		// conexiunea la fisier si copia din memorie
		public static SQLiteConnection GlobalSqlite = null;
		public static SQLiteConnection GlobalSqliteMemory = null;
		// "1" = activ
		public static string GlobalConexiune_Permanenta = "0";
		public static string GlobalConexiune_Memory = "0";
		public static string GlobalConexiune_Memory_citire = "0";
		public static string GlobalConexiune_FisierRandom = "";
		// "Update" cand datele firmei s-au schimbat si fundalul trebuie reincarcat
		public static string GlobalUpdateDate = "";
		public static string GlobalModuleActive = "";
		// intarzierea listelor DelayComboBox, in milisecunde
		public static int GlobalNrSecundeDelay = 0;

		// nomenclatorul de produse, toate listele pe acelasi index
		public static int GlobalMaxIdProd = 0;
		public static ArrayList GlobalIdProd = new ArrayList();
		public static ArrayList GlobalIdPro4CL = new ArrayList();
		public static ArrayList GlobalCodProd = new ArrayList();
		public static ArrayList GlobalCodProdP = new ArrayList();
		public static ArrayList GlobalUmProd = new ArrayList();
		public static ArrayList GlobalMonProd = new ArrayList();
		public static ArrayList GlobalTipProd = new ArrayList();
		public static ArrayList GlobalIdCatProd = new ArrayList();
		public static ArrayList GlobalCotaTVA = new ArrayList();
		public static ArrayList GlobalObs1Prod = new ArrayList();
		public static ArrayList GlobalObs2Prod = new ArrayList();
		public static ArrayList GlobalValProd = new ArrayList();
		public static ArrayList GlobalValProd2 = new ArrayList();
		public static ArrayList GlobalValProd3 = new ArrayList();
		public static ArrayList GlobalValTT = new ArrayList();
		public static ArrayList GlobalValTT2 = new ArrayList();
		public static ArrayList GlobalValTT3 = new ArrayList();
		public static ArrayList GlobalStocProd = new ArrayList();
		public static ArrayList GlobalStocProdPretCuTva = new ArrayList();
		public static object[] GlobalNumeProdCombo = new object[0];
		public static object[] GlobalCodProdCombo = new object[0];
		public static object[] GlobalCodProdPCombo = new object[0];
		public static object[] GlobalObs1ProdCombo = new object[0];
		public static object[] GlobalObs2ProdCombo = new object[0];
		public static List<ProdusCombo> GlobalListaProduseCombo = new List<ProdusCombo>();
		public static ArrayList GlobalListaNC8 = new ArrayList();
		public static ArrayList GlobalListaCPV = new ArrayList();

		// clienti, agenti, utilizatori (randuri ArrayList)
		public static ArrayList GlobalClientiDate = new ArrayList();
		public static ArrayList GlobalAgentiDate = new ArrayList();
		public static ArrayList GlobalListaUserLCombo = new ArrayList();
	}

	/// <summary>
	/// Un produs din lista de cautare (ListaS): numele, codurile si pozitia lui in listele de mai sus.
	/// </summary>
	public class ProdusCombo
	{
		public string Nume = "";
		public string Cod = "";
		public string CodP = "";
		public int Index;
	}
}
