using System;
using System.Collections.Generic;
using System.Data.SQLite;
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
		/// Hash nou pentru linkul de autorizare e-Factura al firmei cu codul cui (DateFF.CertificatEFactura): SHA-256 in hex
		/// peste cod si un Guid nou, altul la fiecare autorizare.
		/// </summary>
		public string eFacturaGetNewHash(string cui)
		{
			using (var sha = System.Security.Cryptography.SHA256.Create())
				return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(cui + Guid.NewGuid().ToString("N")))).Replace("-", "").ToLower();
		}

		/// <summary>
		/// Textul fara accente (é, ö, ő...): se scot ca diacriticele.
		/// </summary>
		public string RemoveAccents(string text)
		{
			return RemoveDiacritics(text);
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
			List<ListViewItem> s = r.OrderBy(li => li, Comparer<ListViewItem>.Create((x, y) => sens * Compara(x.SubItems[col].Text, y.SubItems[col].Text))).ToList();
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

		private int Compara(string a, string b)
		{
			decimal x, y;
			if (decimal.TryParse(a, out x) && decimal.TryParse(b, out y)) return x.CompareTo(y);
			return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Grupeaza randurile listei dupa coloana col (in grup dupa coloana dupa) si adauga dupa fiecare
		/// grup un rand "Subtotal" cu sumele coloanelor numerice. Randurile de la primul rand gol incolo
		/// (totalurile) raman la sfarsit.
		/// </summary>
		public void AdSubtotaluri(ListView Lista, int col, int dupa, Color ListaC)
		{
			Subtotaluri(Lista, col, dupa, ListaC, false);
		}

		/// <summary>
		/// Ca AdSubtotaluri, dar in lista raman doar randurile de subtotal (si totalurile de la sfarsit).
		/// </summary>
		public void AfSubtotaluri(ListView Lista, int col, int dupa, Color ListaC)
		{
			Subtotaluri(Lista, col, dupa, ListaC, true);
		}

		private void Subtotaluri(ListView Lista, int col, int dupa, Color ListaC, bool doar)
		{
			int n = 0;
			while (n < Lista.Items.Count && Lista.Items[n].Text + string.Join("", SubTexte(Lista.Items[n])) != "") n++;
			List<ListViewItem> r = new List<ListViewItem>();
			for (int i = 0; i < n; i++) r.Add(Lista.Items[i]);
			r.Sort((x, y) => { int c = Compara(x.SubItems[col].Text, y.SubItems[col].Text); if (c == 0 && dupa >= 0 && dupa < x.SubItems.Count) c = Compara(x.SubItems[dupa].Text, y.SubItems[dupa].Text); return c; });
			List<ListViewItem> rez = new List<ListViewItem>();
			for (int i = 0; i < r.Count; )
			{
				int j = i;
				string[] t = new string[Lista.Columns.Count];
				decimal[] sume = new decimal[t.Length];
				bool[] numar = new bool[t.Length];
				for (; j < r.Count && r[j].SubItems[col].Text == r[i].SubItems[col].Text; j++)
				{
					if (!doar) rez.Add(r[j]);
					for (int k = 0; k < t.Length && k < r[j].SubItems.Count; k++)
					{
						decimal d;
						if (k != col && decimal.TryParse(r[j].SubItems[k].Text, out d)) { sume[k] += d; numar[k] = true; }
					}
				}
				for (int k = 0; k < t.Length; k++) if (numar[k]) t[k] = sume[k].ToString();
				t[col] = "Subtotal " + r[i].SubItems[col].Text;
				ListViewItem s = new ListViewItem(t);
				s.Font = new Font(Lista.Font, FontStyle.Bold);
				rez.Add(s);
				i = j;
			}
			Lista.BeginUpdate();
			for (int i = 0; i < n; i++) Lista.Items.RemoveAt(0);
			for (int i = 0; i < rez.Count; i++)
			{
				rez[i].BackColor = i % 2 == 1 ? ListaC : Lista.BackColor;
				Lista.Items.Insert(i, rez[i]);
			}
			Lista.EndUpdate();
		}

		private IEnumerable<string> SubTexte(ListViewItem li)
		{
			foreach (ListViewItem.ListViewSubItem s in li.SubItems) yield return s.Text;
		}

		/// <summary>
		/// Deschide factura cu Id-ul dat (facturi.Id) in fereastra Facturi, ca registrul de facturi.
		/// </summary>
		public void AfiseazaFactura(string Conect, DateFirma DF, string IdFactura, UserP uu, string DIR, Color ListaC)
		{
			Facturi Fac = new Facturi();
			Fac.Conect = Conect;
			Fac.DF = DF;
			Fac.DIR = DIR;
			Fac.uu = uu;
			Fac.ListaC = ListaC;
			Fac.UserL.Text = uu.nume + "  " + uu.CNP;
			foreach (System.Collections.ArrayList r in new eFactura(Conect, DF).Sql("select SerieFac,NrFac from facturi where Id=@p0", IdFactura))
			{
				Fac.facturi_serie.Add(r[0]);
				Fac.facturi_nr.Add(r[1]);
			}
			Fac.ShowDialog();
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

		/// <summary>
		/// Cota TVA in procente intregi din TVA si valoarea fara TVA: (19, 100) da 19. Valoarea 0 arunca
		/// DivideByZeroException, pe care apelantii o prind.
		/// </summary>
		public decimal GetCTVA(decimal tva, decimal valoare)
		{
			return Math.Round(tva / valoare * 100, 0, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Casa de marcat accepta comenzi in afara bonului (sertarul, TiparesteBF.TiparesteSertar): modelele DATECS.
		/// </summary>
		public bool GetComenziCase(string casa)
		{
			return casa == "DATECS" || casa == "DATECS (toate modelele)" || casa == "DATECS (discount)" || casa == "DATECS MP-55B" || casa == "DATECS MP-55 1" || casa == "DATECS MP-5000";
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

		/// <summary>
		/// Raspunsul respins de e-Factura (XML-ul trimis si raspunsul) pentru asistenta: in locul serverului
		/// producatorului, se adauga in Log_eFactura_COD.txt din folderul curent (al programului).
		/// </summary>
		public void UploadLogEfactura(string text, string cod)
		{
			System.IO.File.AppendAllText("Log_eFactura_" + cod + ".txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\n" + text + "\n\n");
		}
	}
}
