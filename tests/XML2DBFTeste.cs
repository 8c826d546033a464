using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using XML2DBF;
using Xunit;

namespace Teste
{
	/// <summary>Exporturile DBFConverter, citite inapoi din fisierele .dbf scrise prin inlocuitorul OleDb.</summary>
	public class XML2DBFTeste
	{
		// Cititor mic: campurile ca "NUME Tlat.zec" si randurile ca texte, dupa verificarea antetului
		static (string[] campuri, List<string[]> randuri) Citeste(string fisier)
		{
			byte[] b = File.ReadAllBytes(fisier);
			int n = BitConverter.ToInt32(b, 4), h = BitConverter.ToUInt16(b, 8), l = BitConverter.ToUInt16(b, 10);
			Assert.Equal(3, b[0]);
			Assert.Equal(0x0D, b[h - 1]);
			Assert.Equal(h + n * l + 1, b.Length);
			Assert.Equal(0x1A, b[b.Length - 1]);
			var campuri = new List<string>();
			var lat = new List<int>();
			for (int p = 32; p < h - 1; p += 32)
			{
				campuri.Add(Encoding.ASCII.GetString(b, p, 11).TrimEnd('\0') + " " + (char)b[p + 11] + b[p + 16] + "." + b[p + 17]);
				lat.Add(b[p + 16]);
			}
			Assert.Equal(l, 1 + lat.Sum());
			var randuri = new List<string[]>();
			for (int r = 0; r < n; r++)
			{
				int o = h + r * l + 1;
				Assert.Equal((byte)' ', b[o - 1]);
				randuri.Add(lat.Select(w => { o += w; return Encoding.GetEncoding(1250).GetString(b, o - w, w); }).ToArray());
			}
			return (campuri.ToArray(), randuri);
		}

		static string Dosar() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dbf_" + Guid.NewGuid().ToString("N"))).FullName;

		static void Exporta(string metoda, ArrayList randuri, string nume) =>
			typeof(DBFConverter).GetMethod(metoda).Invoke(null, new object[] { randuri, nume });

		[Theory]
		[InlineData("CreateAndInsertBonuriConsum")]
		[InlineData("CreateAndInsertProceseVerbale")]
		public void ExportulSeCitesteInapoiDinDbf(string metoda)
		{
			DBFConverter.SetPath(Dosar());
			Exporta(metoda, new ArrayList {
				new ArrayList { "BC1", "2024-03-15", "G1", "Depozit", "P001", "Faina alba", "kg", "12.5", "Materii", "43.75", "Brutarie" },
				new ArrayList { "BC2", "2024-03-18", "", "", "P002", "Drojdie", "buc", "3", "", "4.2", "" } }, "BONURI");
			var (campuri, randuri) = Citeste(Path.Combine(DBFConverter.GetPath(), "BONURI.dbf"));
			Assert.Equal("NR C10.0,DATA D8.0,GESTIUNE C4.0,DEN_GEST C36.0,COD C16.0,DENUMIRE C60.0,UM C5.0,CANTITATE N14.3,DEN_TIP C36.0,VALOARE N15.2,GRUPA C16.0", string.Join(",", campuri));
			Assert.Equal("12.500".PadLeft(14), randuri[0][7]);
			Assert.Equal(new[] {
				"BC1|20240315|G1|Depozit|P001|Faina alba|kg|12.500|Materii|43.75|Brutarie",
				"BC2|20240318|||P002|Drojdie|buc|3.000||4.20|" }, randuri.Select(r => string.Join("|", r.Select(v => v.Trim()))));
		}

		[Fact]
		public void SetPathHotarasteUndeAjungeFisierul()
		{
			string a = Dosar(), b = Dosar();
			DBFConverter.SetPath(a);
			DBFConverter.CreateAndInsertBonuriConsum(new ArrayList(), "T");
			Assert.True(File.Exists(Path.Combine(a, "T.dbf")));
			Assert.False(File.Exists(Path.Combine(b, "T.dbf")));
			DBFConverter.SetPath(b);
			DBFConverter.CreateAndInsertBonuriConsum(new ArrayList(), "T");
			Assert.True(File.Exists(Path.Combine(b, "T.dbf")));
		}

		// Fiecare export: o celula numerica ce nu se citeste da 0, o data ce nu se citeste da DateTime.MinValue
		[Theory]
		[InlineData("CreateAndInsertFurnizori")]
		[InlineData("CreateAndInsertClienti")]
		[InlineData("CreateAndInsertArticole")]
		[InlineData("CreateAndInsertArticoleContabile")]
		[InlineData("CreateAndInsertIntrari")]
		[InlineData("CreateAndInsertIesiri")]
		[InlineData("CreateAndInsertBonuriConsum")]
		[InlineData("CreateAndInsertProceseVerbale")]
		[InlineData("CreateAndInsertIntrariValuta")]
		[InlineData("CreateAndInsertIesiriValuta")]
		public void CelulaNumericaNecititaSalveaza0(string metoda)
		{
			DBFConverter.SetPath(Dosar());
			Exporta(metoda, new ArrayList { new ArrayList(Enumerable.Repeat("x", 26).ToArray()) }, "T");
			var (campuri, randuri) = Citeste(Path.Combine(DBFConverter.GetPath(), "T.dbf"));
			Assert.Single(randuri);
			for (int i = 0; i < campuri.Length; i++)
			{
				char tip = campuri[i].Split(' ')[1][0];
				Assert.Equal(tip == 'C' ? "x" : tip == 'D' ? "00010101" : "0", tip == 'N' ? decimal.Parse(randuri[0][i]).ToString("0") : randuri[0][i].Trim());
			}
		}

		[Fact]
		public void RandulCuPreaPutineCeluleOpresteExportul()
		{
			DBFConverter.SetPath(Dosar());
			var plin = new ArrayList(Enumerable.Repeat("1", 17).ToArray());
			Assert.Throws<ArgumentOutOfRangeException>(() => DBFConverter.CreateAndInsertFurnizori(new ArrayList { plin, plin.GetRange(0, 16) }, "F"));
			Assert.Single(Citeste(Path.Combine(DBFConverter.GetPath(), "F.dbf")).randuri);
		}

		// INSERT-ul scris de RFactura.ExportQuadaTixaga, cu CTOT, adauga la copia unui tabel existent
		[Fact]
		public void InsertulCuCtotAdaugaLaFisierulExistent()
		{
			string dir = Dosar();
			DBFConverter.SetPath(Directory.CreateDirectory(Path.Combine(dir, "File")).FullName);
			DBFConverter.CreateAndInsertIesiri(new ArrayList { new ArrayList(Enumerable.Repeat("1", 19).ToArray()) }, "dbf.DBF");
			Directory.CreateDirectory(Path.Combine(dir, "Export"));
			File.Copy(Path.Combine(dir, "File", "dbf.DBF"), Path.Combine(dir, "Export", "IE_01-03-2024_31-03-2024.DBF"));
			string cale = dir + "\\Export", nume = "\\IE_01-03-2024_31-03-2024.DBF";
			var con = new OleDbConnection("Provider=VFPOLEDB.1;Data Source=" + cale);
			con.Open();
			new OleDbCommand("insert into " + cale + "\\" + nume + " (Nr_Iesire,Cod,Data,Scadent,Tip,Cod_Art,Den_Art,UM,Cantitate,TVA_ART,Valoare,Tva) values ('FA 12','12345678',CTOT('03/15/2024'),CTOT(''),'','P1','Cafea','buc',2.00,19,100.00,19.00)", con).ExecuteReader();
			con.Close();
			var randuri = Citeste(Path.Combine(dir, "Export", "IE_01-03-2024_31-03-2024.DBF")).randuri;
			Assert.Equal(2, randuri.Count);
			Assert.Equal("1", randuri[0][0].Trim());
			Assert.Equal("FA 12|12345|20240315||||||P1|Cafea|buc|2.000||19|100.00|19.00|||", string.Join("|", randuri[1].Select(v => v.Trim())));
		}
	}
}
