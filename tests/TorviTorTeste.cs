using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using dude;
using TorviTor;
using Xunit;

namespace Teste
{
	/// <summary>TorviTor prin DUDEService, ca la apelanti, cu inlocuitorul driverului DUDE (stubs/).</summary>
	public class TorviTorTeste : IDisposable
	{
		/// <summary>
		/// Each command line in the journal ends with the platform newline, so an expected script
		/// such as "...\n56\n" is compared as that text plus NL.
		/// </summary>
		static readonly string NL = Environment.NewLine;
		/// <summary>
		/// Reads the non-public static field serv; if the field is renamed, GetField returns null
		/// and this getter throws instead of failing an assertion.
		/// </summary>
		static DriverDUDE Casa => (DriverDUDE)typeof(DUDEService).GetField("serv", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets its own uniquely named
		/// folder.
		/// </summary>
		readonly string dosar = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "casa" + Guid.NewGuid().ToString("N"))).FullName;
		/// <summary>
		/// Returns "" when nothing has been written, so tests that expect nothing sent compare with
		/// "" and need no file-existence check.
		/// </summary>
		string Jurnal => File.Exists(Path.Combine(dosar, "jurnal.txt")) ? File.ReadAllText(Path.Combine(dosar, "jurnal.txt")) : "";
		/// <summary>
		/// Collects the text of every file whose name starts with "ANAF " in folder d; the tests
		/// expect exactly one such file.
		/// </summary>
		static string[] Descarcate(string d) => Directory.GetFiles(d, "ANAF *").Select(File.ReadAllText).ToArray();

		// Ca TiparesteBF.DaisyExpertDude: adresa, portul, apoi legatura LAN.
		static bool Conecteaza() { DUDEService.SetLANAddress("127.0.0.1"); DUDEService.SetLANPort(3999); return DUDEService.OpenLANConnection(); }

		// Asteapta firul din pool, intreband starea (cel mult 5 s).
		static void Asteapta() { for (int i = 0; i < 500 && DUDEService.IsInCommand(); i++) Thread.Sleep(10); Assert.False(DUDEService.IsInCommand()); }

		/// <summary>
		/// Connects before setting the download path; the result of Conecteaza is ignored here and
		/// checked only in LegaturaLANConecteazaCasa.
		/// </summary>
		public TorviTorTeste() { Conecteaza(); Casa.set_Download_Path(dosar); }
		/// <summary>
		/// Recursive delete, because a download test creates a subfolder inside dosar.
		/// </summary>
		public void Dispose() => Directory.Delete(dosar, true);

		[Fact]
		public void LegaturaLANConecteazaCasa()
		{
			// Stops the server first so connected_ToDevice is false, which proves that Conecteaza
			// opens the link again.
			DUDEService.StopCOMServer();
			Assert.False(Casa.connected_ToDevice);
			Assert.True(Conecteaza());
			Assert.True(Casa.connected_ToDevice);
		}

		// Ca TiparesteBF: InitSybedorFiscal("LAN") cu adresa si portul puse deschide legatura, nu doar o presupune.
		[Fact]
		public void InitLANCuAdresaSiPortulPuseConecteazaCasa()
		{
			DUDEService.StopCOMServer();
			DUDEService.SetLANAddress("127.0.0.1");
			DUDEService.SetLANPort(3999);
			// InitSybedorFiscal("LAN") has to pick up the address and port set just before it.
			Assert.True(DUDEService.InitSybedorFiscal("LAN"));
			Assert.True(Casa.connected_ToDevice);
		}

		[Theory]
		[InlineData("48,1[\t]0001[\t]1[\t][\t][\t]\n56\n", true)]
		[InlineData("", false)]
		public void FisierulBonuluiAjungeLaCasa(string bon, bool trimis)
		{
			// In the empty case PrintBonFile must return false and nothing may reach the journal.
			File.WriteAllText(Path.Combine(dosar, "bon.txt"), bon);
			Assert.Equal(trimis, DUDEService.PrintBonFile(Path.Combine(dosar, "bon.txt")));
			Asteapta();
			Assert.Equal(trimis ? bon + NL : "", Jurnal);
		}

		[Theory]
		[InlineData("X")]
		[InlineData("Z")]
		public void RaportulTrimiteLiniaLui(string raport)
		{
			// The expected journal line is "69," followed by the report letter, for example
			// "69,X[\t]" for RaportX.
			if (raport == "X") DUDEService.RaportX(); else DUDEService.RaportZ();
			Asteapta();
			Assert.Equal("69," + raport + "[\t]" + NL, Jurnal);
		}

		[Fact]
		public void DescarcareaANAFPeZScrieIntervalulInDosarulDat()
		{
			var anaf = Directory.CreateDirectory(Path.Combine(dosar, "anaf")).FullName;
			// The range 12 to 15 produces one file whose text is "Z 12 - 15".
			DUDEService.DownloadANAFFilesByZ(12, 15, anaf, false);
			Asteapta();
			Assert.Equal(new[] { "Z 12 - 15" + NL }, Descarcate(anaf));
		}

		// Dosarul lipsa: eroarea driverului ramane pe firul din pool (codul de eroare), nu opreste programul.
		[Fact]
		public void DescarcareaANAFInDosarLipsaSemnaleazaEroarea()
		{
			// The folder is neither created nor reported through an exception; the failure shows
			// only as error_Code -1 after the pool thread ends.
			DUDEService.DownloadANAFFilesByZ(12, 15, Path.Combine(dosar, "lipsa"), false);
			Asteapta();
			Assert.False(Directory.Exists(Path.Combine(dosar, "lipsa")));
			Assert.Equal(-1, typeof(DUDEService).GetField("error_Code", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		}

		[Theory]
		[InlineData(false, "05-03-24 14:30:00 - 06-03-24 08:00:05")]
		[InlineData(true, "05-03-24 14:30:00 DST - 06-03-24 08:00:05 DST")]
		public void DescarcareaANAFPeDateTrimiteDatelePeFormatulCasei(bool dst, string interval)
		{
			// The casa expects the four-digit year cut to two digits, and when dst is true " DST"
			// follows each bound.
			DUDEService.DownloadANAFFilesByDate("05-03-2024 14:30:00", "06-03-2024 08:00:05", dst, dosar, false);
			Asteapta();
			Assert.Equal(new[] { interval + NL }, Descarcate(dosar));
		}

		// "COM": porturile de aici nu se numesc COMn, deci cautarea automata nu gaseste niciunul.
		[Theory]
		[InlineData("USB")]
		[InlineData("COM")]
		public void InitFaraLegaturaCunoscutaIntoarceFals(string tip) => Assert.False(DUDEService.InitSybedorFiscal(tip));

		[Fact]
		public void ScriptulEsteRefuzatCatTimpRuleazaAltaComanda()
		{
			var inCommand = typeof(DUDEService).GetField("inCommand", BindingFlags.NonPublic | BindingFlags.Static);
			// Forces the busy flag; the finally block clears it again so later tests are not
			// refused as well.
			inCommand.SetValue(null, true);
			try { Assert.False(DUDEService.ExecuteScript("69,X[\t]")); }
			finally { inCommand.SetValue(null, false); }
			// A refused script writes nothing to the journal.
			Assert.Equal("", Jurnal);
		}
	}
}
