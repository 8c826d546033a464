/*
 * These tests cover starting the program on an empty folder (an encrypted database and a 30-day
 * trial), the end of the trial through Program.Identifica, and the Criptare round trip. They also
 * check MidBase: reads, writes and the error left in GlobalClass.GlobalErr, amounts parsed under
 * ro-RO, and a batch rolled back when one of its rows fails. Each test gets its own database from
 * Comun.BazaNoua.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Pornirea programului si clasele lui de baza.</summary>
	public class MimeDorTeste
	{
		[Fact]
		public void PornireaPeFolderGolCreeazaBazaCriptataSiPerioadaDeProba()
		{
			int rez;
			string DIR = Comun.BazaNoua(out rez);
			Assert.Equal(-30, rez);
			Assert.True(File.Exists(DIR + "/date.mid"));
			// The program's connection is closed first so the file can be opened directly.
			Comun.InchideBaza();
			using (var c = new SQLiteConnection("Data Source=" + DIR + "/date.mid"))
			{
				c.Open();
				// A plain SQLite connection with no password cannot read the admin table.
				Assert.Throws<SQLiteException>(() => new SQLiteCommand("select count(*) from admin", c).ExecuteScalar());
			}
			using (Meniu m = Program.FereastraPrincipala(DIR, rez))
			{
				Assert.True(m.trial);
				Assert.Contains("30", m.Bar1.Panels[0].Text);
				Assert.Equal("Firma mea", m.Bar1.Panels[1].Text);
			}
		}

		[Fact]
		public void PerioadaDeProbaIncheiataOpresteProgramul()
		{
			string DIR = Comun.BazaNoua();
			// The trial start is stored encrypted in admin under Data1, as a date followed by "
			// 30". Setting it 31 days back makes Identifica return 2.
			string inceput = new Criptare().Cript(DateTime.Now.AddDays(-31).ToString("yyyy-MM-dd") + " 30");
			Assert.True(new MidBase(Program.GetConect(DIR)).ExecSqlFara("update admin set Valoare='" + inceput + "' where Nume='Data1'"));
			Assert.Equal(2, Program.Identifica(DIR));
		}

		[Fact]
		public void CriptareIntoarceTextul()
		{
			Criptare c = new Criptare();
			// The string mixes cedilla and comma diacritics with typographic and straight quotes.
			string text = "Societatea „Ăşţ” SRL: 'îâșț' \"ghilimele\"";
			Assert.NotEqual(text, c.Cript(text));
			Assert.Equal(text, c.DeCript(c.Cript(text)));
		}

		[Fact]
		public void MidBaseScrieCitesteSiRaporteazaEroarea()
		{
			MidBase mb = new MidBase(Program.GetConect(Comun.BazaNoua()));
			Assert.True(mb.ExecSqlFara("insert into admin (Nume,Valoare) values ('Test','abc')"));
			ArrayList a = mb.ExecSql("select Nume,Valoare from admin where Nume='Test'");
			Assert.Equal("abc", ((ArrayList)a[0])[1].ToString());
			// GlobalErr is cleared first, so the check sees only the message from the failing
			// insert.
			GlobalClass.GlobalErr = "";
			Assert.False(mb.ExecSqlFara("insert into tabela_inexistenta values (1)"));
			Assert.Contains("tabela_inexistenta", GlobalClass.GlobalErr);
		}

		// sub ro-RO punctul e separator de mii numai inaintea a trei cifre: suma scrisa cu punct zecimal ('12.50') ramane asa,
		// '1.234,56' devine 1234.56; in textul comenzii si in parametrii lotului
		[Fact]
		public void SumaCuPunctZecimalRamaneSubCulturaRomana()
		{
			CultureInfo c = CultureInfo.CurrentCulture;
			// The culture is put back in finally, so later tests in the process are not affected.
			CultureInfo.CurrentCulture = new CultureInfo("ro-RO");
			try
			{
				MidBase mb = new MidBase(Program.GetConect(Comun.BazaNoua()));
				Assert.True(mb.ExecSqlFara("insert into admin (Nume,Valoare) values ('A','12.50'),('B','1.234,56')"));
				Assert.True(mb.ExecSqlTransaction(new ArrayList { new ArrayList { "C", "12.50" }, new ArrayList { "D", "1.234,56" } }, "insert into admin (Nume,Valoare) values (@p0,@p1)"));
				Assert.Equal("12.50 1234.56 12.50 1234.56", string.Join(" ", mb.ExecSql("select Valoare from admin where Nume in ('A','B','C','D') order by Nume").Cast<ArrayList>().Select(r => r[0].ToString())));
			}
			finally { CultureInfo.CurrentCulture = c; }
		}

		// un rand care nu se scrie (Id dublat) anuleaza tot lotul; tranzactia nu ramane deschisa pentru lotul urmator
		[Fact]
		public void LotulCuUnRandGresitNuScrieNimic()
		{
			MidBase mb = new MidBase(Program.GetConect(Comun.BazaNoua()));
			string sql = "insert into date_firma (Id,Valoare,IdVal,IdFirma) values (@p0,@p1,@p2,@p3)";
			// Both rows use Id 900, so the second insert fails. The count of 0 shows the first row
			// was undone as well.
			Assert.False(mb.ExecSqlTransaction(new ArrayList { new ArrayList { "900", "a", "1", "1" }, new ArrayList { "900", "b", "2", "1" } }, sql));
			Assert.Equal("0", ((ArrayList)mb.ExecSql("select count(*) from date_firma where Id=900")[0])[0].ToString());
			// A new batch succeeds, so no transaction was left open.
			Assert.True(mb.ExecSqlTransaction(new ArrayList { new ArrayList { "901", "c", "3", "1" } }, sql));
		}
	}
}
