/*
 * Orders ListView rows in one of three ways, chosen by the constructor. With no range bound it
 * compares subitem texts of one column. Column 0 picks the special date-like branch that reads
 * subitem 1. With a range bound, only rows whose pre-sort index lies in start..bound-1 are
 * reordered, either by date-like text or numerically. The index snapshot is taken once and never
 * cleared, so each instance serves a single sort.
 */
using System.Windows.Forms;
using System.Collections;
using System;

namespace MimeDor {
	class ListViewItemComparer : IComparer {

		private int col;
		/// <summary>
		/// Exclusive upper bound of the reordered index range, and 0 selects the whole-list modes.
		/// </summary>
		private int nr_col;
		private int start;
		/// <summary>
		/// Within the range mode, picks date-like text ordering over numeric ordering.
		/// </summary>
		private bool data = false;
		// Each row's index before the sort, taken at the first comparison, while no row has moved.
		// Index itself changes as the sort moves rows.
		private Hashtable pozitie = null;

		public ListViewItemComparer() {
			start = 0;
			nr_col = 0;
			col = 0;
		}

		public ListViewItemComparer(int column) {
			start = 0;
			nr_col = 0;
			col = column;
		}

		public ListViewItemComparer(int column, int nrr) {
			start = 0;
			col = column;
			nr_col = nrr;
		}

		public ListViewItemComparer(int column, int st, int nrr, bool dd) {
			data = dd;
			start = st;
			col = column;
			nr_col = nrr;
		}

		public int Compare(object x, object y) {
			if (nr_col == 0) {
				// Selecting column 0 compares subitem 1, not subitem 0.
				if (col == 0) {
					string obj1 = ((ListViewItem)x).SubItems[1].Text;
					string obj2 = ((ListViewItem)y).SubItems[1].Text;

					// Only the first ten characters count, as in "31.01.2024 10:00" becoming
					// "20240131", so any time part is ignored.
					if (obj1.Length >= 10)
						obj1 = obj1.Substring(6, 4) + obj1.Substring(3, 2) + obj1.Substring(0, 2);
					if (obj2.Length >= 10)
						obj2 = obj2.Substring(6, 4) + obj2.Substring(3, 2) + obj2.Substring(0, 2);
					int ret = String.Compare(obj1, obj2);
					return ret;
				} else
					return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
			} else {
				// A pair with a row outside start..nr_col-1 keeps the order the rows had before the
				// sort, so the range stays the only part reordered.
				int px = Pozitie((ListViewItem)x), py = Pozitie((ListViewItem)y);
				if (px >= nr_col || py >= nr_col || px < start || py < start) {
					return px.CompareTo(py);
				} else {
					if (data) {
						string obj1 = ((ListViewItem)x).SubItems[col].Text;
						string obj2 = ((ListViewItem)y).SubItems[col].Text;

						if (obj1.Length >= 10)
							obj1 = obj1.Substring(6, 4) + obj1.Substring(3, 2) + obj1.Substring(0, 2);
						if (obj2.Length >= 10)
							obj2 = obj2.Substring(6, 4) + obj2.Substring(3, 2) + obj2.Substring(0, 2);
						int ret = String.Compare(obj1, obj2);
						return ret;
					} else {
						bool decimal_ok = true;
						decimal x1 = 0, y1 = 0;
						// Both texts are parsed in one try, so if either fails, such as "10"
						// against "n/a", the pair is compared as plain text.
						try {
							x1 = Convert.ToDecimal(((ListViewItem)x).SubItems[col].Text);
							y1 = Convert.ToDecimal(((ListViewItem)y).SubItems[col].Text);
						} catch {
							decimal_ok = false;
						}

						if (decimal_ok)
							return Decimal.Compare(x1, y1);
						else
							return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
					}
				}
			}
		}

		private int Pozitie(ListViewItem rand) {
			if (pozitie == null) {
				pozitie = new Hashtable();
				// The snapshot covers every item of the ListView that owns the first row compared.
				for (int i = 0; i < rand.ListView.Items.Count; i++)
					pozitie[rand.ListView.Items[i]] = i;
			}
			return (int)pozitie[rand];
		}
	}
}
