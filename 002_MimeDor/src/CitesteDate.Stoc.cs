using System;
using System.Collections;

namespace MimeDor
{
	public partial class CitesteDate
	{
		/// <summary>
		/// GlobalStocProd / GlobalStocProdPretCuTva pe pozitiile nomenclatorului (GlobalIdPro4CL, incarcat
		/// inainte): cantitatea ramasa in stoc a fiecarui produs de Tip "1" (celelalte 0), calculata de
		/// Gestiune ca in SelectProd.AfiseazaStoc, si pretul de vanzare cu TVA al primului lot ramas.
		/// </summary>
		public void GetDateStoc(string Conect, DateFirma DF)
		{
			Gestiune g = new Gestiune(DF.IdFirma, Conect, DF.nr_zec, DF.nr_zec_cant);
			ArrayList Stoc = g.GetStoc("-1", "-1", new DateTime(1900, 1, 1), new DateTime(1900, 1, 1), true);
			ArrayList cant = new ArrayList(), pret = new ArrayList();
			for (int i = 0; i < GlobalClass.GlobalIdPro4CL.Count; i++)
			{
				decimal are = 0, pcv = 0;
				if (GlobalClass.GlobalTipProd[i].ToString() == "1")
					foreach (ObStoc o in g.StocCalculatTotal(GlobalClass.GlobalIdPro4CL[i].ToString(), "-1", new DateTime(1900, 1, 1), false, false, new DateTime(1900, 1, 1), Stoc, DF.STOCtip))
						if (o.Tip == 0)
						{
							are += o.CantitateRamasa;
							if (pcv == 0 && o.CantitateRamasa != 0) pcv = o.PUCT_ies;
						}
				cant.Add(are);
				pret.Add(pcv);
			}
			GlobalClass.GlobalStocProd = cant;
			GlobalClass.GlobalStocProdPretCuTva = pret;
		}
	}
}
