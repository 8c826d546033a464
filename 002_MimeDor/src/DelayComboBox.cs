using System;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Combo de produse pentru liste mari: KeyUp (care refiltreaza lista de sugestii) ajunge la fereastra
	/// abia cand utilizatorul s-a oprit din tastat intarzierea data, si numai pentru ultima tasta.
	/// Enter trece imediat.
	/// </summary>
	public class DelayComboBox : ComboBox
	{
		// milisecunde (GlobalClass.GlobalNrSecundeDelay); 0 = fara intarziere
		public int Intarziere = 0;
		private Timer ceas = new Timer();
		private KeyEventArgs ultimaTasta = null;

		public DelayComboBox(int intarziere)
		{
			Intarziere = intarziere;
			ceas.Tick += new EventHandler(ceas_Tick);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			ceas.Stop();
			if (Intarziere <= 0 || e.KeyCode == Keys.Enter)
			{
				base.OnKeyUp(e);
				return;
			}
			ultimaTasta = e;
			ceas.Interval = Intarziere;
			ceas.Start();
		}

		private void ceas_Tick(object sender, EventArgs e)
		{
			ceas.Stop();
			base.OnKeyUp(ultimaTasta);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) ceas.Dispose();
			base.Dispose(disposing);
		}
	}
}
