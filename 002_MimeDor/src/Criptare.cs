using System;
using System.Collections.Generic;
using System.Data.SQLite;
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
		/// Suma scrisa pe documente: rotunjita la doua zecimale, cu despartirea miilor (1234.5 da "1,234.50").
		/// </summary>
		public string transf(decimal suma)
		{
			return Math.Round(suma, 2, MidpointRounding.AwayFromZero).ToString("N2");
		}

		/// <summary>
		/// Cursul monedei din tabela curs pentru ziua data; 0 cand ziua nu are curs.
		/// </summary>
		public decimal GetCurs(string Moneda, DateTime data, string Conect, DateFirma DF)
		{
			decimal Curs = 0;
			MidBase mb = new MidBase(Conect);
			mb.DeschideBD();
			using (SQLiteCommand c = GlobalClass.GlobalSqlite.CreateCommand())
			{
				c.CommandText = "select Valoare from curs where An=@p0 and Luna=@p1 and Zi=@p2 and Valuta=@p3";
				c.Parameters.AddWithValue("@p0", data.Year);
				c.Parameters.AddWithValue("@p1", data.Month);
				c.Parameters.AddWithValue("@p2", data.Day);
				c.Parameters.AddWithValue("@p3", Moneda);
				using (SQLiteDataReader r = c.ExecuteReader())
					while (r.Read())
						try { Curs = Convert.ToDecimal(r[0].ToString()); }
						catch { }
			}
			mb.InchideBD(false);
			return Curs;
		}
	}
}
