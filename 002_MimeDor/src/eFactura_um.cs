/*
 * Shows every unit of measure used by the firm and lets the user type a UN/ECE code for each, then
 * saves the mapping. DF must be set before the form loads, because both loading and saving filter
 * by DF.IdFirma. Each step opens its own eFactura on the current folder's connection and runs its
 * queries through eFactura.Sql.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MimeDor
{
	/// <summary>
	/// Maparea unitatilor de masura ale programului (din facturi si produse) pe codurile UN/ECE cerute
	/// de e-Factura (buc = H87, kg = KGM...), tabela eFactura_um a firmei; o foloseste GetXmlFactura.
	/// </summary>
	public class eFactura_um : Form
	{
		public DateFirma DF;
		public UserP uu;
		private DataGridView Lista;
		private Button button1;

		public eFactura_um()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.Lista = new DataGridView();
			this.button1 = new Button();
			this.Lista.Location = new Point(12, 12);
			this.Lista.Size = new Size(400, 360);
			this.Lista.AllowUserToAddRows = false;
			this.Lista.AllowUserToDeleteRows = false;
			this.Lista.Columns.Add("UM", "UM din program");
			this.Lista.Columns.Add("Cod", "Cod UN/ECE");
			this.Lista.Columns[0].ReadOnly = true;
			this.Lista.Columns[0].Width = 180;
			this.Lista.Columns[1].Width = 150;
			this.button1.Location = new Point(262, 380);
			this.button1.Size = new Size(150, 28);
			this.button1.Text = "Salveaza";
			this.button1.Click += new EventHandler(this.button1_Click);
			this.Controls.AddRange(new Control[] { this.Lista, this.button1 });
			this.ClientSize = new Size(424, 420);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "e-Factura - unitati de masura";
			this.Load += new EventHandler(this.eFactura_um_Load);
		}

		// baza programului (folderul curent), la care e deja legata conexiunea
		private eFactura Baza()
		{
			return new eFactura(Program.GetConect(Directory.GetCurrentDirectory()), DF);
		}

		/// <summary>
		/// Units are grouped by trimmed uppercase text, so "buc" and "BUC " make one row. max(Cod)
		/// picks the stored code over the empty placeholders taken from invoices and products.
		/// </summary>
		private void eFactura_um_Load(object sender, EventArgs e)
		{
			// fiecare UM folosita o data, cu codul ei daca e mapata
			foreach (ArrayList r in Baza().Sql("select UM,max(Cod) from (select UM,Cod from eFactura_um where IdFirma=@p0 union select UM,'' from facturi_prod where IdFirma=@p0 union select UM,'' from produse where IdFirma=@p0) where trim(UM)<>'' group by upper(trim(UM)) order by upper(trim(UM))", DF.IdFirma))
				Lista.Rows.Add(r[0].ToString().Trim(), r[1].ToString());
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Commits the cell still being edited, so its value is read by the loop below.
			Lista.EndEdit();
			eFactura b = Baza();
			// Every row of the firm is deleted first and only filled codes are inserted again, so
			// a cleared cell removes that unit's mapping.
			b.Sql("delete from eFactura_um where IdFirma=@p0", DF.IdFirma);
			foreach (DataGridViewRow r in Lista.Rows)
				if (Convert.ToString(r.Cells[1].Value).Trim().Length > 0)
					b.Sql("insert into eFactura_um (IdFirma,UM,Cod) values (@p0,@p1,@p2)", DF.IdFirma, r.Cells[0].Value.ToString(), Convert.ToString(r.Cells[1].Value).Trim().ToUpper());
			new MessageBoxF(2, "S-au salvat codurile unitatilor de masura pentru e-Factura !!!", "Mesaj !!!").ShowDialog();
		}
	}
}
