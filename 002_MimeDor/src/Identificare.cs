/*
 * Decides whether this installation may run, returning 1 to accept, 2 to reject, a negative number
 * of remaining trial days, or 3 to 7 when a database write or date parse fails. Identificare first
 * checks a decrypted licence line in firma.mid, then reads the encrypted Data1 (trial start and
 * day count) and Data2 (stored fingerprint) rows of the admin table. With no fingerprint stored it
 * runs the trial countdown. Otherwise it compares Data2 with GetHard's fingerprint, which is the
 * first disk's model, interface and serial followed by the executable's creation timestamp.
 * Rejections and some accepted mismatches are appended, encrypted line by line, to err.txt.
 */
using System;
using System.Collections;
using System.Management;
using System.IO;
using System.Windows.Forms;   

namespace MimeDor
{
	/// <summary>
	/// Holds one disk's model, interface type and serial number while GetHard builds the
	/// fingerprint.
	/// </summary>
	class HardDrive
	{
		private string model		= null;
		private string type			= null;
		private string serialNo		= null;
		public string Model
		{
			get{ return model;}
			set{ model = value;}
		}
		public string Type
		{
			get{ return type;}
			set{ type = value;}
		}
		public string SerialNo
		{
			get{ return serialNo;}
			set{ serialNo = value;}
		}
	}
	public class Ident
	{
		/// <summary>
		/// True when both fingerprints match up to the third '|' in h1, i.e. the "H" + model, type
		/// and serial part, ignoring the timestamp; false if h1 has fewer than three pipes or h2 is
		/// too short for the Substring.
		/// </summary>
		private bool AcelasiHard(string h1,string h2)
		{
			try
			{
				int poz = 0;
				int vb=0;
				for(int i=0;i<h1.Length;i++)
				{
					if(h1[i]=='|') vb++;
					if(vb==3){poz=i;break;}
				}

				if(poz>0)
					if(h1.Substring(0,poz)==h2.Substring(0,poz))
						return true;
			}
			catch
			{
				return false;
			}
			return false;
		}
		/// <summary>
		/// Overwrites the two characters at length-8 and length-7 with "xx" and compares the last
		/// 19 characters; for a trailing "yyyy-MM-dd HH:mm:ss" those are the hour digits, so
		/// timestamps differing only in hour match.
		/// </summary>
		private bool Stick(string h1,string h2)
		{
			try
			{
				h1=h1.Substring(0,h1.Length-8)+"xx"+h1.Substring(h1.Length-6,6);
				h2=h2.Substring(0,h2.Length-8)+"xx"+h2.Substring(h2.Length-6,6);
				if(h1.ToUpper().Substring(h1.Length-19,19)==
					h2.ToUpper().Substring(h2.Length-19,19))
					return true;
			}
			catch
			{
				return false;
			}
			return false;
		}
		public Ident()
		{
			
		}
		public int Identificare(string Conect,string DIR)
		{
			Criptare cript = new Criptare();
		
			string DIRECTOR=DIR;
			// The first line of conect.txt is a path ending in date.mid; removing that name leaves
			// the directory that holds firma.mid.
			if (System.IO.File.Exists(DIR + "\\conect.txt"))
			{
				System.IO.StreamReader readerr = new System.IO.StreamReader(DIR + "\\conect.txt");
				string conectiune = readerr.ReadLine();
				if (conectiune != null)
				{
					DIRECTOR = conectiune.Replace("date.mid", "");
				}
				readerr.Close();
			}

			if (System.IO.File.Exists(DIRECTOR+"/firma.mid"))
			{
				System.IO.StreamReader readerr = new System.IO.StreamReader(DIRECTOR + "/firma.mid");
				string str = readerr.ReadLine();
				string str1 = readerr.ReadLine();
				string str2 = readerr.ReadLine();
				string ident = cript.DeCript(str);
				readerr.Close();
				readerr.Dispose();

				// A decrypted first line starting with any of these prefixes accepts the program
				// at once, skipping every database check.
				if (ident.IndexOf("QUADATIX : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX STOC : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX EASY : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX MAGAZIN : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX SEDONA : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX NOTAR : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX  : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX STOC  : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX EASY  : ") == 0) return 1;
                if (ident.IndexOf("QUADATIX MAGAZIN  : ") == 0) return 1;
            }
			
			MidBase bbazaFact = new MidBase(Conect);
			string com="select Nume,Valoare from admin where Nume='Data1'";
			ArrayList aa = bbazaFact.ExecSql(com);
			string sql1 = "";
			string sql2="";
			
			// Data1 is taken only when non-empty; a missing row is inserted empty, and an insert
			// failure returns 3.
			for(int i=0;i<aa.Count;i++)
			{
				if(((ArrayList)aa[i])[0].ToString()=="Data1")
					if(((ArrayList)aa[i])[1].ToString().Length>0)
                        sql1 = ((ArrayList)aa[i])[1].ToString();

			}
			if(aa.Count==0)
			{
				com = "insert into admin (Nume,Valoare) values ('Data1','')";
				bool bb = bbazaFact.ExecSqlFara(com);
				if(!bb)
				{return 3;}
			}
			com="select Nume,Valoare from admin where Nume='Data2'";
			aa=bbazaFact.ExecSql(com);
			
			for(int i=0;i<aa.Count;i++)
			{
				if(((ArrayList)aa[i])[0].ToString()=="Data2")
					sql2=((ArrayList)aa[i])[1].ToString();
			}
			if(aa.Count==0)
			{
				com = "insert into admin (Nume,Valoare) values ('Data2','')";
				bool bb = bbazaFact.ExecSqlFara(com);
                if (!bb)
				{return 3;}
			}
			//trec prin criptare
			if(sql1.Length!=0)sql1 = cript.DeCript(sql1);
			if(sql2.Length!=0)sql2 = cript.DeCript(sql2);
			if(sql2=="")
			{
				// Neither a trial nor a fingerprint is stored: a trial starts only on a database
				// with no invoices; a non-zero count, or a failed count query (vb = 1), rejects.
				if(sql1=="")
				{
					com = "select count(*) from facturi";
					ArrayList fact = bbazaFact.ExecSql(com);
					int vb = 0;
					try
					{
						vb  = Convert.ToInt32(((ArrayList)fact[0])[0].ToString());
					}
					catch
					{
						vb = 1;
					}
					if(vb!=0)
						return 2;
					int zz = 30;
					// Data1 is stored as "yyyy-MM-dd NN": the date last checked and the days left,
					// starting at 30 and returned as -30.
					sql1 = DateTime.Now.ToString("yyyy-MM-dd")+" "+zz.ToString();
					sql1 = cript.Cript(sql1);
                    com = "update admin set Valoare='" + sql1.Replace("'", "''") + "' where Nume='Data1'";
					bool bb = bbazaFact.ExecSqlFara(com);
					if(!bb)
					{return 4;}
					return -zz;
				}
				else
				{
					DateTime dt = new DateTime();
					int zz =0;
					try
					{
						// Parses the fixed positions of "yyyy-MM-dd NN"; any malformed value
						// returns 5.
						dt = new DateTime(Convert.ToInt32(sql1.Substring(0,4)),Convert.ToInt32(sql1.Substring(5,2)),Convert.ToInt32(sql1.Substring(8,2)));
						zz = Convert.ToInt32(sql1.Substring(11,sql1.Length-11));
					}
					catch
					{
						return 5;
					}
					DateTime d = DateTime.Now;
					// A stored date later than today resets the count to "00" and rejects.
					if(d<dt)
					{
						string ss = DateTime.Now.ToString("yyyy-MM-dd")+" 00";
						ss = cript.Cript(ss);
                        com = "update admin set Valoare='" + ss.Replace("'", "''") + "' where Nume='Data1'";
						bool bb = bbazaFact.ExecSqlFara(com);
						if(!bb)
						{return 6;}
						return 2;
					}
					// Steps dt forward a day at a time, taking a day off zz each step, until day
					// and month match today. With a count of 30 saved three days ago, three steps
					// leave zz = 27; today's date and 27 are saved and -27 returned. Running below
					// zero rejects.
					while(true)
					{
						if(d.Day==dt.Day&&d.Month==dt.Month)
						{
							string str="";
							if(zz<10)str="0"+zz.ToString();
							else str=zz.ToString();
							string ss = DateTime.Now.ToString("yyyy-MM-dd")+" "+str;
							ss = cript.Cript(ss);
							com = "update admin set Valoare='"+ss.Replace("'", "''")+"' where Nume='Data1'";
							bool bb = bbazaFact.ExecSqlFara(com);
							if(!bb)
							{return 7;}
							return -zz;
						}
						else
						{
							zz--;
							dt = dt.AddDays(1);
						}
						if(zz<0)
						{
							return  2;
						}
					}
				}
			}
				
			string hard = GetHard().ToUpper();
			
            if (sql2.ToUpper() == hard.ToUpper())
                return 1;


			// Taken for a database on a UNC path, or when conect.txt sits in the current
			// directory; the executable beside the database is checked by its creation time
			// instead of the local fingerprint.
			if(Conect.IndexOf("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\\\\")==0 ||  File.Exists(Directory.GetCurrentDirectory()+"/conect.txt"))
			{
				string fisier = Conect.Replace("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=","");
				fisier = Conect.Replace("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=","");
				fisier = fisier.Replace(";Persist Security Info=True;Jet OLEDB:Database Password=<DB_PASSWORD>;","");
				fisier=fisier.Replace("date.mid","Quadatix.exe");
				string hardul = GetDataCreearii(fisier);
				
				string sqll2 ="";
				try
				{
					// Masks the hour in both values as Stick does; if either is too short, sqll2
					// stays empty.
					hardul = hardul.Substring(0,hardul.Length-8)+"xx"+hardul.Substring(hardul.Length-6,6);
					sqll2 = sql2.Substring(0,sql2.Length-8)+"xx"+sql2.Substring(sql2.Length-6,6);
				}
				catch
				{
				}
				// Accepts when the masked stored fingerprint contains the masked creation time of
				// the network executable.
				if(sqll2.IndexOf(hardul)>=0)
				{
					return 1;
				}
				else
				{
					DateTime d= DateTime.Now;
					StreamWriter w = new StreamWriter(Directory.GetCurrentDirectory()+"/err.txt",true);
					w.WriteLine();
					w.WriteLine(cript.Cript(d.Day.ToString()+"-"+d.Month.ToString()+"-"+d.Year.ToString()+" "+d.Hour.ToString()+":"+d.Minute.ToString()+":"+d.Second.ToString()));
					w.WriteLine(cript.Cript("S-a detectat retea : difera ora creearii fisierului"));
					w.WriteLine(cript.Cript("Data2 : "+sql2.ToUpper()));
					w.WriteLine(cript.Cript("Hard  : "+hard.ToUpper()));
					w.WriteLine(cript.Cript("dc  fisierului in retea  : "+hardul.ToUpper()));
					w.Close();
					return 2;
				}
			}
			else
			{
				bool verif=false;
				// Same length above 35: dropping the last 21 characters removes the 19-character
				// timestamp and the two before it, so only the disk part is compared; on a match
				// Data2 is overwritten with the current fingerprint and the change logged.
				if(sql2.Length==hard.Length && hard.Length>35)
				{
	
					if(sql2.ToUpper().Substring(0,sql2.Length-21)==hard.ToUpper().Substring(0,hard.Length-21))
					{
						com = "update admin set Valoare='" + cript.Cript(hard).Replace("'", "''") + "' where Nume='Data2'";
						bool cc = bbazaFact.ExecSqlFara(com);
						if(cc)
						{
							DateTime d= DateTime.Now;
							StreamWriter w = new StreamWriter(Directory.GetCurrentDirectory()+"/err.txt",true);
							w.WriteLine();
							w.WriteLine(cript.Cript(d.Day.ToString()+"-"+d.Month.ToString()+"-"+d.Year.ToString()+" "+d.Hour.ToString()+":"+d.Minute.ToString()+":"+d.Second.ToString()));
							w.WriteLine(cript.Cript("S-a detectat schimbarea directorului : difera ora creearii fisierului"));
							w.WriteLine(cript.Cript("Data2 : "+sql2.ToUpper()));
							w.WriteLine(cript.Cript("Hard  : "+hard.ToUpper()));
							w.WriteLine(cript.Cript("S-a corectat !!!"));
							w.Close();
							return 1;
						}
						else
						{return 2;}
					}
					else
					{verif=true;}
				}
				else
				{
					// Lengths differ: an equal disk part up to the third pipe is accepted and
					// logged; otherwise Stick's hour-insensitive timestamp match accepts without a
					// log.
					if(this.AcelasiHard(sql2.ToUpper(),hard.ToUpper()))
					{
						bool test=true;
						if(test)
						{
							DateTime d= DateTime.Now;
							StreamWriter w = new StreamWriter(Directory.GetCurrentDirectory()+"/err.txt",true);
							w.WriteLine();
							w.WriteLine(cript.Cript(d.Day.ToString()+"-"+d.Month.ToString()+"-"+d.Year.ToString()+" "+d.Hour.ToString()+":"+d.Minute.ToString()+":"+d.Second.ToString()));
							w.WriteLine(cript.Cript("S-a detectat acelasi hard (primul)"));
							w.WriteLine(cript.Cript("Data2 : "+sql2.ToUpper()));
							w.WriteLine(cript.Cript("Hard  : "+hard.ToUpper()));
							w.Close();
							return 1;
						}
						else
						{return 2;}
					}
					else
					{
						if(this.Stick(sql2.ToUpper(),hard.ToUpper()))
						{
							return 1;
						}
						else
						{
							verif=true;
						}
					}
				}
				if(verif)
				{
					DateTime d= DateTime.Now;
					StreamWriter w = new StreamWriter(Directory.GetCurrentDirectory()+"/err.txt",true);
					w.WriteLine();
					w.WriteLine(cript.Cript(d.Day.ToString()+"-"+d.Month.ToString()+"-"+d.Year.ToString()+" "+d.Hour.ToString()+":"+d.Minute.ToString()+":"+d.Second.ToString()));
					w.WriteLine(cript.Cript("Eroare la identificare program : "));
					w.WriteLine(cript.Cript("Data2 : "+sql2.ToUpper()));
					w.WriteLine(cript.Cript("Hard  : "+hard.ToUpper()));
					w.Close();
					return 2;
				}
				else
					return 1;
			}
		}

		/// <summary>
		/// Sums the character codes of str and adds serial as an integer, or 0 when serial is not
		/// numeric.
		/// </summary>
		public int GetId(string str,string serial)
		{
			int vb = 0;
			int n =0 ;
			try
			{
				n = Convert.ToInt32(serial);
			}
			catch
			{
			}
			int ii=0;
			while(ii<str.Length)
			{
				try
				{
					vb += Convert.ToInt32(Convert.ToChar(str[ii]));
				}
				catch
				{
				}
				ii++;
			}
			return vb+n;
		}
		/// <summary>
		/// Adds the codes of characters at even indexes, twice the first four digits of serial, and
		/// a random y from 1000 to 9998, then prefixes y. For hard "AB", serial "1234" and y =
		/// 5000: 65 + 2468 + 5000 = 7533, returning "50007533".
		/// </summary>
		public string GetN(string hard,string serial)
		{
			int x = 0;
			for(int i=0;i<hard.Length;i+=2)
				x += Convert.ToInt32(hard[i]);
			try
			{
				x += 2 * Convert.ToInt32(serial.Substring(0,4));
			}
			catch{}
			Random r = new Random();
			int y;
			y = r.Next(1000,9999);
			x+=y;
			return y.ToString()+x.ToString();
		}
		public string GetHard()
		{
			ArrayList alHardNDS	= new ArrayList();
			ManagementObjectSearcher searcherHardDrive = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
			try
			{
				foreach(ManagementObject mObj in searcherHardDrive.Get())
				{
					HardDrive myHD = new HardDrive();
					myHD.Model = mObj["Model"].ToString();
					myHD.Type  = mObj["InterfaceType"].ToString();
					alHardNDS.Add(myHD);
				}
			}
			catch{}
			// Serials are matched to drives by position; more media than drives throws on the
			// index and the catch ends the loop, leaving later drives' SerialNo null.
			searcherHardDrive = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
			int vb= 0;
			try
			{
				foreach(ManagementObject mObj in searcherHardDrive.Get())
				{
					HardDrive temp = (HardDrive)alHardNDS[vb];
					if(mObj["SerialNumber"]==null)
						temp.SerialNo="None";
					else
						temp.SerialNo=mObj["SerialNumber"].ToString();
					vb++;
				}
			}
			catch{}
			string hard = "H";
			// Only the first drive is used; with none found the result is just "H" plus the
			// timestamp.
			foreach(HardDrive myHD in alHardNDS)
			{
				hard += myHD.Model+" | "+myHD.Type+" | "+myHD.SerialNo+" | ";
				break;
			}
			// The cap is applied before the timestamp is added, so when the executable exists its
			// 19-character timestamp is always the tail that Stick and the length checks rely on.
			if(hard.Length>150)
				hard=hard.Substring(0,150);
			return hard + GetDataCreearii();
		}
		/// <summary>
		/// Returns the local creation time of Quadatix.exe in the current directory as "yyyy-MM-dd
		/// HH:mm:ss", or an empty string when the file is missing or unreadable.
		/// </summary>
		private string GetDataCreearii()
		{
			string @file= Directory.GetCurrentDirectory()+"/Quadatix.exe";
			if(File.Exists(@file))
			{
				try
				{
					DateTime time=File.GetCreationTime(@file);
					return time.ToString("yyyy-MM-dd HH:mm:ss");
				}
				catch
				{
					return "";
				}
			}
			else return "";
		}
		/// <summary>
		/// Same format for a given path; used for the executable beside a network database.
		/// </summary>
		private string GetDataCreearii(string @file)
		{
			if(File.Exists(@file))
			{
				try
				{
					DateTime time=File.GetCreationTime(@file);
					return time.ToString("yyyy-MM-dd HH:mm:ss");
				}
				catch
				{
					return "";
				}
			}
			else return "";
		}
	}
}
