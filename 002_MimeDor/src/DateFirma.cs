using System.Data.SQLite;

namespace MimeDor
{
	/// <summary>
	/// Datele firmei curente, citite din randurile ei din date_firma (IdFirma, IdVal, Valoare).
	/// </summary>
	public class DateFirma
	{
		public string IdFirma = "1";
		public string NumeFirma = "";	// IdVal 1

		public void GetDate(string Conect, string IdFirma, string DIR)
		{
			this.IdFirma = IdFirma;
			MidBase mb = new MidBase(Conect);
			mb.DeschideBD();
			using (SQLiteCommand c = GlobalClass.GlobalSqlite.CreateCommand())
			{
				c.CommandText = "select IdVal,Valoare from date_firma where IdFirma=@p0";
				c.Parameters.AddWithValue("@p0", IdFirma);
				using (SQLiteDataReader r = c.ExecuteReader())
					while (r.Read())
						if (r[0].ToString() == "1") NumeFirma = r[1].ToString();
			}
			mb.InchideBD(false);
		}

		// campuri citite de ExportFP (antetul PDF) si ListaS (pretul din lista de produse)
		public string Cod = "";
		public string Reg = "";
		public string Stoc = "";
		public string STOCpret = "";
	}
}
