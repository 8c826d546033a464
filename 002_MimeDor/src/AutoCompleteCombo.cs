using System;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Completarea automata a unui combo din elementele lui, apelata din KeyPress la fiecare tasta.
	/// </summary>
	public class AutoCompleteCombo
	{
		// "1" = completarea este pornita (DF.AutoCom); altceva = combo-ul ramane cum l-a tastat utilizatorul
		public string Acces = "0";

		public AutoCompleteCombo(string acces)
		{
			Acces = acces;
		}

		/// <summary>
		/// Textul tastat pana acum plus tasta apasata alege primul element care incepe cu el (fara
		/// diferenta de litere mari/mici); restul elementului ramane selectat, ca tasta urmatoare sa-l
		/// inlocuiasca. Fara potrivire sau pe taste de control (Backspace, Enter) tasta ramane a combo-ului.
		/// </summary>
		public void AutoComplete(ComboBox C, KeyPressEventArgs e)
		{
			if (Acces != "1" || Char.IsControl(e.KeyChar)) return;
			string tastat = C.Text.Substring(0, C.SelectionStart) + e.KeyChar + C.Text.Substring(C.SelectionStart + C.SelectionLength);
			int i = C.FindString(tastat);
			if (i < 0) return;
			C.SelectedIndex = i;
			C.Text = C.Items[i].ToString();
			C.SelectionStart = tastat.Length;
			C.SelectionLength = C.Text.Length - tastat.Length;
			e.Handled = true;
		}
	}
}
