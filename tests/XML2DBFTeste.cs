/*
 * Calls the static export methods of DBFConverter by name through reflection, passing a list of
 * rows where each row is an ArrayList of string cells, then reads the written .dbf back with
 * Comun.CitesteDbf, which returns field descriptors and row values. SetPath sets a static output
 * folder, so each test first points it at a fresh temporary folder and later reads back through
 * GetPath. The tests cover field layout, number and date formatting under another culture,
 * unreadable cells and rows that are too short.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using XML2DBF;
using Xunit;

namespace Teste
{
	/// <summary>Exporturile DBFConverter, citite inapoi din fisierele .dbf scrise prin inlocuitorul OleDb.</summary>
	public class XML2DBFTeste
	{
		static string Dosar() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dbf_" + Guid.NewGuid().ToString("N"))).FullName;

		/// <summary>
		/// Invoke wraps any thrown exception in TargetInvocationException, so the test that expects
		/// an exception calls the export method directly instead.
		/// </summary>
		static void Exporta(string metoda, ArrayList randuri, string nume) =>
			typeof(DBFConverter).GetMethod(metoda).Invoke(null, new object[] { randuri, nume });

		[Theory]
		[InlineData("CreateAndInsertBonuriConsum")]
		[InlineData("CreateAndInsertProceseVerbale")]
		[InlineData("CreateAndInsertBonuriConsum", "ro-RO")]	// virgula zecimala, punctul separa miile: "12.5" ramane 12.5
		public void ExportulSeCitesteInapoiDinDbf(string metoda, string cultura = null)
		{
			DBFConverter.SetPath(Dosar());
			// The culture is saved and restored in finally so that later tests running on the same
			// thread keep the original culture.
			CultureInfo c = Thread.CurrentThread.CurrentCulture;
			if (cultura != null) Thread.CurrentThread.CurrentCulture = new CultureInfo(cultura);
			try
			{
				Exporta(metoda, new ArrayList {
					new ArrayList { "BC1", "2024-03-15", "G1", "Depozit", "P001", "Faina alba", "kg", "12.5", "Materii", "43.75", "Brutarie" },
					new ArrayList { "BC2", "2024-03-18", "", "", "P002", "Drojdie", "buc", "3", "", "4.2", "" } }, "BONURI");
			}
			finally { Thread.CurrentThread.CurrentCulture = c; }
			var (campuri, randuri) = Comun.CitesteDbf(Path.Combine(DBFConverter.GetPath(), "BONURI.dbf"));
			// Each descriptor is "NAME Tlen.dec"; CANTITATE N14.3 means "12.5" is stored as
			// "12.500" right-aligned in 14 characters, which the next assertion checks untrimmed.
			Assert.Equal("NR C10.0,DATA D8.0,GESTIUNE C4.0,DEN_GEST C36.0,COD C16.0,DENUMIRE C60.0,UM C5.0,CANTITATE N14.3,DEN_TIP C36.0,VALOARE N15.2,GRUPA C16.0", string.Join(",", campuri));
			Assert.Equal("12.500".PadLeft(14), randuri[0][7]);
			// Dates come back as yyyyMMdd, empty text cells stay empty, and "4.2" in the VALOARE
			// N15.2 field reads back as "4.20".
			Assert.Equal(new[] {
				"BC1|20240315|G1|Depozit|P001|Faina alba|kg|12.500|Materii|43.75|Brutarie",
				"BC2|20240318|||P002|Drojdie|buc|3.000||4.20|" }, randuri.Select(r => string.Join("|", r.Select(v => v.Trim()))));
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
			// Twenty-six cells cover every exporter's column count; each cell "x" is unreadable as
			// a number or a date.
			Exporta(metoda, new ArrayList { new ArrayList(Enumerable.Repeat("x", 26).ToArray()) }, "T");
			var (campuri, randuri) = Comun.CitesteDbf(Path.Combine(DBFConverter.GetPath(), "T.dbf"));
			Assert.Single(randuri);
			for (int i = 0; i < campuri.Length; i++)
			{
				// The second token of a descriptor starts with the type letter C, D or N.
				char tip = campuri[i].Split(' ')[1][0];
				// Numbers are parsed and formatted "0" so that a padded "0.000" compares as "0";
				// "00010101" is DateTime.MinValue written as yyyyMMdd.
				Assert.Equal(tip == 'C' ? "x" : tip == 'D' ? "00010101" : "0", tip == 'N' ? decimal.Parse(randuri[0][i]).ToString("0") : randuri[0][i].Trim());
			}
		}

		[Fact]
		public void RandulCuPreaPutineCeluleOpresteExportul()
		{
			DBFConverter.SetPath(Dosar());
			var plin = new ArrayList(Enumerable.Repeat("1", 17).ToArray());
			// The second row has 16 cells where 17 are read, so the export throws while indexing
			// that row.
			Assert.Throws<ArgumentOutOfRangeException>(() => DBFConverter.CreateAndInsertFurnizori(new ArrayList { plin, plin.GetRange(0, 16) }, "F"));
			// The first, complete row was already written before the exception, so the file holds
			// exactly one row.
			Assert.Single(Comun.CitesteDbf(Path.Combine(DBFConverter.GetPath(), "F.dbf")).randuri);
		}
	}
}
