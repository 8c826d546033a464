// Inlocuitor al casei de marcat pe care TiparesteBF o comanda prin CasaDeMarcat (modelele din FunctieBonFiscal:
// ACTIVA, TREMOL, DAISY eXpert SX, ELTRADE, FISCALNET, ...): nu exista aparat; fiecare bon primit se scrie rand cu
// rand in "bon N.txt" (N = numarul bonului) in dosarul dat la deschiderea conexiunii (BFDir), iar raspunsurile
// incep cu "OK", cum le asteapta apelantul.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MimeDor
{
	public class CasaDeMarcat
	{
		private string model, dosar = "", raspuns = "";
		// randurile bonului deschis; null cand nu e niciun bon deschis
		private List<string> bon = null;
		private decimal total = 0;

		public CasaDeMarcat(string model)
		{
			this.model = model;
		}

		private static string S(decimal d, string format) { return d.ToString(format, CultureInfo.InvariantCulture); }

		public string DeschideConexiune(string com, string serie, string dir)
		{
			dosar = dir.Length > 0 ? dir : Environment.CurrentDirectory;
			if (!Directory.Exists(dosar)) return "Eroare : nu exista dosarul " + dosar;
			return "OK " + model + " " + com + " " + serie;
		}

		public string DeschideBonFiscal(string nume, string cod, string cui, string prenume, string cif)
		{
			if (bon != null) return "Eroare : exista un bon deschis";
			bon = new List<string> { "BON FISCAL;" + model };
			total = 0;
			if (cod.Length > 0) bon.Add("CLIENT;" + nume + ";" + cod + ";" + cui + ";" + prenume + ";" + cif);
			return "OK";
		}

		public string TiparesteTextPublicitar(string text)
		{
			if (bon == null) return "Eroare : nu este bon deschis";
			foreach (string r in text.Replace("\r", "").Split('\n')) bon.Add("TEXT;" + r);
			return "OK";
		}

		public string VanzareProdus(string nume, string um, decimal pret, decimal cant, string dep, string cota, decimal valoare, string cod, decimal totalBon, string cotaText)
		{
			if (bon == null) return "Eroare : nu este bon deschis";
			decimal v = Math.Round(pret * cant, 2, MidpointRounding.AwayFromZero);
			total += v;
			bon.Add("VANZARE;" + nume + ";" + um + ";" + S(pret, "0.00") + ";" + S(cant, "0.000") + ";" + S(v, "0.00") + ";" + dep + ";" + cota + ";" + cod);
			return "OK";
		}

		public string Discount(decimal suma, string cota, decimal totalBon)
		{
			if (bon == null) return "Eroare : nu este bon deschis";
			total -= suma;
			bon.Add("DISCOUNT;" + S(suma, "0.00") + ";" + cota);
			return "OK";
		}

		/// <summary>
		/// Plata pe modalitati (suma si codul de plata din setari).
		/// </summary>
		public string InchideBon(decimal cash, string codCash, decimal card, string codCard, decimal tichet, string codTichet, decimal cec, string codCec, decimal altap, string codAltaP)
		{
			if (bon == null) return "Eroare : nu este bon deschis";
			bon.Add("TOTAL;" + S(total, "0.00"));
			decimal[] sume = { cash, card, tichet, cec, altap };
			string[] coduri = { codCash, codCard, codTichet, codCec, codAltaP };
			for (int i = 0; i < sume.Length; i++)
				if (sume[i] != 0) bon.Add("PLATA;" + coduri[i] + ";" + S(sume[i], "0.00"));
			return "OK";
		}

		/// <summary>
		/// Bonul inchis se scrie in fisier; raspunsul casei (numarul bonului) se citeste apoi cu RapunsCasa.
		/// </summary>
		public string TrimiteBon()
		{
			if (bon == null) return "Eroare : nu este bon de trimis";
			int nr = Directory.GetFiles(dosar, "bon *.txt").Length + 1;
			File.WriteAllLines(Path.Combine(dosar, "bon " + nr + ".txt"), bon);
			bon = null;
			raspuns = "OK bon " + nr;
			return "OK";
		}

		public string RapunsCasa()
		{
			string r = raspuns;
			raspuns = "";
			return r;
		}

		public string AnuleazaBonDeschis()
		{
			bon = null;
			return "OK";
		}

		public string InchideConexiune(string com)
		{
			return "OK";
		}
	}
}
