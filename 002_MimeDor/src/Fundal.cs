using System;
using System.Drawing;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Fundalul ferestrei principale: copilul MDI numit "Fundal", deschis la pornire, cu datele firmei
	/// curente. Ferestrele care schimba datele firmei il cauta dupa nume si ii cer IncarcaDateProces.
	/// </summary>
	public class Fundal : Form
	{
		public string Conect = "";
		public string DIR = "";
		public DateFirma DF = new DateFirma();
		private Label NumeFirmaL;

		public Fundal()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.NumeFirmaL = new Label();
			this.NumeFirmaL.Dock = DockStyle.Top;
			this.NumeFirmaL.Font = new Font("Arial", 20F, FontStyle.Bold);
			this.NumeFirmaL.Height = 60;
			this.NumeFirmaL.TextAlign = ContentAlignment.MiddleCenter;
			this.Controls.Add(this.NumeFirmaL);
			this.ControlBox = false;
			this.Dock = DockStyle.Fill;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "Fundal";
			this.ShowInTaskbar = false;
			this.Text = "";
			this.Load += new EventHandler(this.Fundal_Load);
		}

		private void Fundal_Load(object sender, EventArgs e)
		{
			IncarcaDateProces();
		}

		/// <summary>
		/// Reciteste datele firmei din baza de date (DF este chiar DateFirma ferestrei principale) si le
		/// afiseaza; cererea de reincarcare (GlobalUpdateDate "Update") este astfel indeplinita.
		/// </summary>
		public void IncarcaDateProces()
		{
			DF.GetDate(Conect, DF.IdFirma, DIR);
			NumeFirmaL.Text = DF.NumeFirma;
			GlobalClass.GlobalUpdateDate = "";
		}
	}
}
