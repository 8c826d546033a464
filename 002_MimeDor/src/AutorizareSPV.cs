/*
 * Shows the SPV authorization link, rewritten to the portal set in the program settings, and can
 * open it in the browser. On load it replaces the company's stored values under IdVal 867-869 with
 * the new hash under 867. Confirming asks eFactura for a token by that hash: "OK" shows the
 * validity and closes, "NOK" means not yet authorized, and anything else is shown as an error.
 * Conect, IdFirma, NewHash and Link_string must be set before Show, since Load reads them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Autorizarea aplicatiei in SPV: arata si deschide linkul de autorizare, pastreaza hash-ul la firma
	/// (autorizare inceputa) si, cand utilizatorul confirma, ia token-ul pentru NewHash si il salveaza
	/// (eFacturaHash, eFacturaToken, eFacturaValabilitate).
	/// </summary>
	public class AutorizareSPV : Form
	{
		public string Link_string = "";
		public string Conect = "";
		public string IdFirma = "";
		public string NewHash = "";
		private Label label1;
		private TextBox LinkT;
		private Button button1;
		private Button button2;

		public AutorizareSPV()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.LinkT = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.label1.Location = new Point(12, 12);
			this.label1.Size = new Size(560, 56);
			this.label1.Text = "Deschideti linkul de mai jos pe calculatorul cu semnatura digitala de acces in SPV si autorizati aplicatia.\nDupa autorizare apasati 'Am autorizat'.";
			this.LinkT.Location = new Point(12, 72);
			this.LinkT.Size = new Size(560, 20);
			this.LinkT.ReadOnly = true;
			this.button1.Location = new Point(12, 104);
			this.button1.Size = new Size(150, 28);
			this.button1.Text = "Deschide linkul";
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button2.Location = new Point(422, 104);
			this.button2.Size = new Size(150, 28);
			this.button2.Text = "Am autorizat";
			this.button2.Click += new EventHandler(this.button2_Click);
			this.Controls.AddRange(new Control[] { this.label1, this.LinkT, this.button1, this.button2 });
			this.ClientSize = new Size(584, 144);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Autorizare aplicatie e-Factura (SPV)";
			this.Load += new EventHandler(this.AutorizareSPV_Load);
		}

		private void AutorizareSPV_Load(object sender, EventArgs e)
		{
			// linkul merge la portalul din setarile programului
			LinkT.Text = Link_string.Replace(eFactura.PortalImplicit, eFactura.Adresa("eFacturaPortal", eFactura.PortalImplicit));
			// hash-ul nou inlocuieste autorizarea veche: pana la confirmare firma asteapta autorizarea
			DateFirma d = new DateFirma();
			d.IdFirma = IdFirma;
			eFactura ef = new eFactura(Conect, d);
			// Deleting all three ids before the insert leaves only the new hash row for the
			// company.
			ef.Sql("delete from date_firma where IdVal in (867,868,869) and IdFirma=@p0", IdFirma);
			ef.Sql("insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,867,@p1)", NewHash, IdFirma);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			try { System.Diagnostics.Process.Start(LinkT.Text); }
			catch { new MessageBoxF(3, "Nu s-a putut deschide linkul: copiati-l in browser !!!", "ATENTIE !!!").ShowDialog(); }
		}

		private void button2_Click(object sender, EventArgs e)
		{
			DateFirma d = new DateFirma();
			d.IdFirma = IdFirma;
			string r = new eFactura(Conect, d).GetTokenDupaHash(NewHash);
			if (r == "OK")
			{
				// The validity shown is read from d after GetTokenDupaHash returns.
				new MessageBoxF(2, "Aplicatia a fost autorizata sa trimita facturi in sistemul RO e-Factura.\nValabilitate pana la: " + d.eFacturaValabilitate, "Mesaj !!!").ShowDialog();
				Close();
			}
			else if (r == "NOK")
				new MessageBoxF(3, "Autorizarea nu s-a facut inca: deschideti linkul si autorizati aplicatia !!!", "ATENTIE !!!").ShowDialog();
			else
				new MessageBoxF(3, "Eroare la autorizare: " + r, "EROARE !!!").ShowDialog();
		}
	}
}
