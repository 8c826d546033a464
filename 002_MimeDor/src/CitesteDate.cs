using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;

namespace MimeDor
{
	/// <summary>
	/// Incarca o data, in listele din GlobalClass, datele firmei pe care ferestrele le citesc des:
	/// agentii, nomenclatorul de produse si stocul (CitesteDate.Stoc.cs).
	/// </summary>
	public partial class CitesteDate
	{
		/// <summary>
		/// GlobalAgentiDate: cate un rand (Nume, Observatii, Id) pentru fiecare agent al firmei, dupa nume.
		/// </summary>
		public void GetDateAgenti(string Conect, DateFirma DF)
		{
			GlobalClass.GlobalAgentiDate = Citeste(Conect, "select Nume,Observatii,Id from agenti where IdFirma=@IdFirma order by Nume collate nocase", DF.IdFirma, true);
		}

		/// <summary>
		/// Produsele firmei, dupa nume, in listele paralele din GlobalClass (pozitia i = al i-lea nume din
		/// GlobalNumeProdCombo, pe care ferestrele il pun in combo-ul de produse). Listele ...Combo de coduri
		/// si observatii au valorile distincte, pentru combo-urile de cautare. bdmemory false citeste din
		/// fisier, true din copia din memorie cand aceasta este pornita.
		/// </summary>
		public void GetDateNomenclatorProduse(string Conect, DateFirma DF, bool bdmemory)
		{
			ArrayList p = Citeste(Conect, "select Nume,Id,Cod,CodP,UM,Mon,Tip,IdCat,CotaTVA,Obs1,Obs2,Val,ValTVA,Val2,Val2TVA,Val3,Val3TVA from produse where IdFirma=@IdFirma order by Nume collate nocase", DF.IdFirma, bdmemory);
			ArrayList[] l = new ArrayList[17];
			for (int j = 0; j < l.Length; j++) l[j] = new ArrayList();
			List<ProdusCombo> lista = new List<ProdusCombo>();
			int max = 0;
			for (int i = 0; i < p.Count; i++)
			{
				ArrayList r = (ArrayList)p[i];
				for (int j = 0; j < l.Length; j++) l[j].Add(r[j]);
				lista.Add(new ProdusCombo { Nume = r[0].ToString(), Cod = r[2].ToString(), CodP = r[3].ToString(), Index = i });
				int id;
				if (int.TryParse(r[1].ToString(), out id) && id > max) max = id;
			}
			GlobalClass.GlobalNumeProdCombo = l[0].ToArray();
			GlobalClass.GlobalIdProd = l[1];
			GlobalClass.GlobalIdPro4CL = new ArrayList(l[1]);
			GlobalClass.GlobalCodProd = l[2];
			GlobalClass.GlobalCodProdP = l[3];
			GlobalClass.GlobalUmProd = l[4];
			GlobalClass.GlobalMonProd = l[5];
			GlobalClass.GlobalTipProd = l[6];
			GlobalClass.GlobalIdCatProd = l[7];
			GlobalClass.GlobalCotaTVA = l[8];
			GlobalClass.GlobalObs1Prod = l[9];
			GlobalClass.GlobalObs2Prod = l[10];
			GlobalClass.GlobalValProd = l[11];
			GlobalClass.GlobalValTT = l[12];
			GlobalClass.GlobalValProd2 = l[13];
			GlobalClass.GlobalValTT2 = l[14];
			GlobalClass.GlobalValProd3 = l[15];
			GlobalClass.GlobalValTT3 = l[16];
			GlobalClass.GlobalListaProduseCombo = lista;
			GlobalClass.GlobalMaxIdProd = max;
			GlobalClass.GlobalCodProdCombo = Distincte(l[2]);
			GlobalClass.GlobalCodProdPCombo = Distincte(l[3]);
			GlobalClass.GlobalObs1ProdCombo = Distincte(l[9]);
			GlobalClass.GlobalObs2ProdCombo = Distincte(l[10]);
		}

		// valorile nevide distincte, ordonate fara diferenta de litere mari/mici
		private object[] Distincte(ArrayList a)
		{
			SortedSet<string> s = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (object o in a) if (o.ToString().Length > 0) s.Add(o.ToString());
			return new ArrayList(s).ToArray();
		}

		/// <summary>
		/// Randurile interogarii (valori text), cu IdFirma ca parametru, pe conexiunea pe care ar alege-o
		/// MidBase.ExecSql: copia din memorie daca memorie e true si copia e pornita, altfel fisierul.
		/// </summary>
		private ArrayList Citeste(string Conect, string sql, string IdFirma, bool memorie)
		{
			ArrayList rez = new ArrayList();
			MidBase mb = new MidBase(Conect);
			try
			{
				SQLiteConnection con;
				if (memorie && GlobalClass.GlobalConexiune_Memory == "1" && GlobalClass.GlobalSqliteMemory != null)
				{
					mb.DeschideBDMemory();
					con = GlobalClass.GlobalSqliteMemory;
				}
				else
				{
					mb.DeschideBD();
					con = GlobalClass.GlobalSqlite;
				}
				using (SQLiteCommand c = con.CreateCommand())
				{
					c.CommandText = sql;
					c.Parameters.AddWithValue("@IdFirma", IdFirma);
					using (SQLiteDataReader r = c.ExecuteReader())
						while (r.Read())
						{
							ArrayList rand = new ArrayList();
							for (int i = 0; i < r.FieldCount; i++) rand.Add(r[i].ToString());
							rez.Add(rand);
						}
				}
			}
			catch (Exception ex)
			{
				GlobalClass.GlobalErr = ex.Message;
			}
			mb.InchideBD(false);
			return rez;
		}
	}
}
