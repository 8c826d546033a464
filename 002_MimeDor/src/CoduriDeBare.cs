/*
 * Loads and saves one model's settings for one company as name/value rows in the codbare table.
 * Load selects the rows for IdFirma and a model id and copies each recognised name into the
 * matching field. Salveaza deletes that company's rows for the current Model, then writes every
 * field back as its own row. Conect and IdFirma must be assigned before Load is called, while
 * Salveaza takes both as arguments. Every text value placed in the SQL passes through Escape
 * first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace MimeDor
{
	public class CoduriDeBare
	{
		/// <summary>
		/// Stays -1 until Load runs with a company set; Salveaza writes rows under whatever Model
		/// holds.
		/// </summary>
		public int Model = -1;
		public int CX = 0;
		public int CY = 0;
		public int LX = 0;
		public int LY = 0;
		public int PD = 0;
		public string Cod = "";
		public int SF = 0;
		public int NF = 0;
		public int Data = 0;
		public int ST = 0;
		public int Mon = 0;
		public int NC = 0;
		public int CF = 0;
		public int NR = 0;
		public int OF = 0;
		public int PC = 0;
		public string Conect = "";
		/// <summary>
		/// The value "-1" makes Load return at once, without querying or changing Model.
		/// </summary>
		public string IdFirma = "-1";
		public bool PayPoint = false;
		public CoduriDeBare()
		{
		}

		public void Load(int IdMod)
		{
			if(IdFirma=="-1") return ;
			Model=IdMod;
			MidBase ob=new MidBase(Conect);
			ob.BDCurenta="BD";
			String Query="select Nume,Valoare from codbare where IdFirma='"+Escape(IdFirma)+"' and IdMod="+Model.ToString();
			// Each element is itself an ArrayList whose index 0 holds Nume and index 1 holds
			// Valoare, following the column order of the select.
			ArrayList List=ob.ExecSql(Query);
			for(Int32 i=0; i<List.Count; i++)
			{
				// Rows whose name matches none of the branches are skipped. If a name appears
				// twice, the later row overwrites the earlier one.
				if(((ArrayList)List[i])[0].ToString()=="CX")
				{
					// A value that does not parse, such as "abc" or "", throws inside the try and
					// is swallowed, so the field keeps its previous value; "12" gives 12.
					try
					{
						CX=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="CY")
				{
					try
					{
						CY=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="LX")
				{
					try
					{
						LX=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="LY")
				{
					try
					{
						LY=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="PD")
				{
					try
					{
						PD=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="Cod")
				{
					// Cod is the only value copied as text, with no parsing.
					Cod=((ArrayList)List[i])[1].ToString();
				}
				else if(((ArrayList)List[i])[0].ToString()=="SF")
				{
					try
					{
						SF=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="NF")
				{
					try
					{
						NF=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="Data")
				{
					try
					{
						Data=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="ST")
				{
					try
					{
						ST=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="Mon")
				{
					try
					{
						Mon=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="NC")
				{
					try
					{
						NC=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="CF")
				{
					try
					{
						CF=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="NR")
				{
					try
					{
						NR=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="OF")
				{
					try
					{
						OF=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="PC")
				{
					try
					{
						PC=Convert.ToInt32(((ArrayList)List[i])[1].ToString());
					}
					catch{}
				}
				else if(((ArrayList)List[i])[0].ToString()=="PayPoint")
				{
					try
					{
						// Only the exact text "True" sets the flag. "true", "1" or anything else
						// clears it, which matches the "True"/"False" strings that Salveaza
						// writes.
						if(((ArrayList)List[i])[1].ToString()=="True") PayPoint=true;
						else PayPoint=false;
					}
					catch{}
				}
			}
		}// End of Load(...)


		/// <summary>
		/// The Conect and IdFirma parameters hide the fields of the same name, but Model still
		/// comes from the field. Returns 1 only when the delete and all inserts succeed, otherwise
		/// 0.
		/// </summary>
		public Int32 Salveaza(String Conect,String IdFirma)
		{
			MidBase ob=new MidBase(Conect);
			ob.BDCurenta="BD";
			String Query="delete from codbare where IdFirma='"+Escape(IdFirma)+"' and IdMod="+Model.ToString();
			Boolean a=ob.ExecSqlFara(Query);
			// A failed delete stops before any insert is attempted.
			if(a==false)
			{
				return 0;
			}
			else
			{
				Int32 Val=0;
				Val+=IntroduVal(Conect,IdFirma,Model,"CX",CX.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"CY",CY.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"LX",LX.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"LY",LY.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"PD",PD.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"Cod",Cod.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"SF",SF.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"NF",NF.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"Data",Data.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"ST",ST.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"Mon",Mon.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"NC",NC.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"CF",CF.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"NR",NR.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"OF",OF.ToString());
				Val+=IntroduVal(Conect,IdFirma,Model,"PC",PC.ToString());
				if(PayPoint) Val+=IntroduVal(Conect,IdFirma,Model,"PayPoint","True");
				else Val+=IntroduVal(Conect,IdFirma,Model,"PayPoint","False");
				// 17 is the 16 CX..PC values plus the PayPoint row, one success counted for each
				// insert.
				if(Val==17) return 1;
				else return 0;
			}
		}// End Of Salveaza(...)

		/// <summary>
		/// Returns 1 or 0 so that Salveaza can sum the results into a success count.
		/// </summary>
		private Int32 IntroduVal(String Conect,String IdFirma,Int32 IdMod, String Nume, String Val)
		{
			MidBase ob=new MidBase(Conect);
			ob.BDCurenta="BD";
			// IdMod is quoted as text here, while Load and the delete compare it unquoted.
			String Query="insert into codbare (IdFirma,IdMod,Nume,Valoare) values ('"+Escape(IdFirma)+"','"+IdMod.ToString()+"','"+Escape(Nume)+"','"+Escape(Val)+"')";
			Boolean a=ob.ExecSqlFara(Query);
			if(a==false)
			{
				return 0;
			}
			else return 1;
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside its SQL literal, for example a'b
		/// becomes a''b. A null value is returned as is, and concatenating it into the query yields
		/// an empty string.
		/// </summary>
		private static String Escape(String Val)
		{
			if(Val==null) return Val;
			return Val.Replace("'","''");
		}

	} // End Of Class CoduriDeBare
} // End Of Namespace
