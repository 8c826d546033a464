using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Ajutoarele proiectului: cifrul reversibil al valorilor tinute ascunse (datele licentei din
	/// admin, liniile de log) si functiile comune ferestrelor.
	/// </summary>
	public class Criptare
	{
		// cheia cifrului; textul se face UTF-8, fiecare octet se combina cu cheia, rezultatul in Base64
		private static readonly byte[] Cheie = Encoding.UTF8.GetBytes("MimeDor-date.mid");

		public string Cript(string text)
		{
			byte[] b = Encoding.UTF8.GetBytes(text);
			for (int i = 0; i < b.Length; i++) b[i] ^= (byte)(Cheie[i % Cheie.Length] + i);
			return Convert.ToBase64String(b);
		}

		/// <summary>
		/// Inversul lui Cript; un text care nu a fost criptat da sirul gol.
		/// </summary>
		public string DeCript(string text)
		{
			byte[] b;
			try { b = Convert.FromBase64String(text); }
			catch { return ""; }
			for (int i = 0; i < b.Length; i++) b[i] ^= (byte)(Cheie[i % Cheie.Length] + i);
			return Encoding.UTF8.GetString(b);
		}

		/// <summary>
		/// Textul fara semnele diacritice (ă â î ș ț, ő, é...): literele raman, semnele se scot.
		/// </summary>
		public string RemoveDiacritics(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text.Normalize(NormalizationForm.FormD))
				if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark) sb.Append(c);
			return sb.ToString().Normalize(NormalizationForm.FormC);
		}

		/// <summary>
		/// Toate controalele ferestrei, cu cele din interiorul lor; se cheama dupa InitializeComponent.
		/// </summary>
		public List<Control> FindAllControls(Control parinte)
		{
			List<Control> lista = new List<Control>();
			foreach (Control c in parinte.Controls)
			{
				lista.Add(c);
				lista.AddRange(FindAllControls(c));
			}
			return lista;
		}

		/// <summary>
		/// Sorteaza crescator primele nr randuri ale listei dupa coloana col (numerele ca numere, restul
		/// ca text); randurile de dupa (totalurile) raman la sfarsit, randurile sortate se recoloreaza
		/// alternativ cu ListaC.
		/// </summary>
		public void SorteazaLista(ListView Lista, int col, Color ListaC, int nr = int.MaxValue)
		{
			Sorteaza(Lista, col, ListaC, nr, 1);
		}

		public void SorteazaDesLista(ListView Lista, int col, Color ListaC, int nr = int.MaxValue)
		{
			Sorteaza(Lista, col, ListaC, nr, -1);
		}

		private void Sorteaza(ListView Lista, int col, Color ListaC, int nr, int sens)
		{
			nr = Math.Min(nr, Lista.Items.Count);
			List<ListViewItem> r = new List<ListViewItem>();
			for (int i = 0; i < nr; i++) r.Add(Lista.Items[i]);
			// OrderBy pastreaza ordinea randurilor egale
			List<ListViewItem> s = r.OrderBy(li => li, Comparer<ListViewItem>.Create((x, y) =>
			{
				decimal a, b;
				string tx = x.SubItems[col].Text, ty = y.SubItems[col].Text;
				if (decimal.TryParse(tx, out a) && decimal.TryParse(ty, out b)) return sens * a.CompareTo(b);
				return sens * string.Compare(tx, ty, StringComparison.CurrentCultureIgnoreCase);
			})).ToList();
			Lista.BeginUpdate();
			foreach (ListViewItem li in r) Lista.Items.Remove(li);
			for (int i = 0; i < nr; i++)
			{
				s[i].BackColor = i % 2 == 1 ? ListaC : Lista.BackColor;
				Lista.Items.Insert(i, s[i]);
			}
			Lista.EndUpdate();
		}

		/// <summary>
		/// Suma de afisat in liste, cu 2 zecimale: 1234.5 da "1234.50" (se citeste inapoi cu Convert.ToDecimal).
		/// </summary>
		public string transf(decimal suma)
		{
			return suma.ToString("0.00");
		}

		/// <summary>
		/// Numarul din text cu nr zecimale: ("2.345", 2) da "2.35"; un text care nu e numar ramane cum e.
		/// </summary>
		public string transf(string suma, int nr)
		{
			decimal d;
			if (!decimal.TryParse(suma, out d)) return suma;
			return Math.Round(d, nr, MidpointRounding.AwayFromZero).ToString(nr > 0 ? "0." + new string('0', nr) : "0");
		}

		/// <summary>
		/// Codul fiscal (CUI) cu cifra de control corecta, cu sau fara "RO" in fata: 2-10 cifre, cheia 753217532
		/// aliniata la dreapta peste cifrele fara cea de control, suma*10 mod 11 (10 da 0) este ultima cifra.
		/// </summary>
		public bool CodFiscalValid(string cod)
		{
			cod = cod.ToUpper().Replace(" ", "");
			if (cod.StartsWith("RO")) cod = cod.Substring(2);
			if (cod.Length < 2 || cod.Length > 10) return false;
			foreach (char c in cod) if (!char.IsDigit(c)) return false;
			string cheie = "753217532", cif = cod.Substring(0, cod.Length - 1).PadLeft(9, '0');
			int s = 0;
			for (int i = 0; i < 9; i++) s += (cif[i] - '0') * (cheie[i] - '0');
			return (s * 10 % 11) % 10 == cod[cod.Length - 1] - '0';
		}

		/// <summary>
		/// Pentru declaratia 394: un cod valid al unui platitor de TVA ("RO" in fata).
		/// </summary>
		public bool CodFiscalValidD394(string cod)
		{
			return cod.ToUpper().StartsWith("RO") && CodFiscalValid(cod);
		}
	}
}
