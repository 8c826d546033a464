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

		// folosite de eFactura (le incarca DateFirma completa)
		public string Cod = "", Reg = "", Sediul = "", Judet = "", Oras = "", Cont = "", Banca = "", Capital = "", TVA = "", TvaIncasare = "0", Accize = "0";
		public int NrC = 0;
		public string ContactNume = "", ContactTelefon = "", ContactEmail = "", ContactIdFurnizor = "", ContactSchemeId = "";
		public string CampObs1Nume = "", CampObs2Nume = "", CampObs3Nume = "", CampObs4Nume = "";
		public string eFacturaObs1 = "", eFacturaObs2 = "", eFacturaObs3 = "", eFacturaObs4 = "", eFacturaCodEAN = "", eFacturaCodProdus = "";
		public string eFacturaObs1Lista = "", eFacturaObs2Lista = "", eFacturaObs3Lista = "", eFacturaObs4Lista = "", eFacturaCodEANLista = "", eFacturaCodProdusLista = "";
		public string eFacturaTest = "0", eFacturaHash = "", eFacturaToken = "", eFacturaValabilitate = "";
	}
}
