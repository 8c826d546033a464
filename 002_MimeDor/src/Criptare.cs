using System;
using System.Collections.Generic;
using System.Globalization;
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
		/// Numarul ca text pentru liste, cu zec zecimale (2 daca lipseste); un text care nu e numar ramane cum e.
		/// </summary>
		public string transf(decimal v, int zec = 2)
		{
			return Math.Round(v, zec, MidpointRounding.AwayFromZero).ToString("F" + zec);
		}

		public string transf(string v, int zec)
		{
			decimal d;
			return decimal.TryParse(v, out d) ? transf(d, zec) : v;
		}

		/// <summary>
		/// La tastarea unei sume: virgula sau punctul devin separatorul zecimal al sistemului, ca suma
		/// sa se citeasca cu Convert.ToDecimal; cursorul ramane la locul lui.
		/// </summary>
		public void Virgula(TextBox t, KeyEventArgs e)
		{
			string sep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			string text = t.Text.Replace(",", sep).Replace(".", sep);
			if (text == t.Text) return;
			int poz = t.SelectionStart;
			t.Text = text;
			t.SelectionStart = poz;
		}
	}
}
