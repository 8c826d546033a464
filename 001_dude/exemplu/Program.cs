using System;
using System.IO;
using System.Threading;
using TorviTor;

// Exemplu: casa de marcat prin LAN (inlocuitorul din stubs/). Descarca fisierele ANAF pe Z 1-3 in dosarul dat
// (care devine dosarul casei), tipareste bonul din fisierul dat si raportul X; scripturile raman in jurnal.txt.
static class Program
{
	static void Asteapta() { while (DUDEService.IsInCommand()) Thread.Sleep(50); }

	[STAThread]
	static void Main(string[] args)
	{
		if (args.Length < 2) { Console.WriteLine("Folosire: Exemplu.exe <fisier bon> <dosar>"); return; }
		Directory.CreateDirectory(args[1]);
		DUDEService.SetLANAddress("127.0.0.1");
		DUDEService.SetLANPort(3999);
		Console.WriteLine("Legatura LAN: " + DUDEService.OpenLANConnection());
		DUDEService.DownloadANAFFilesByZ(1, 3, args[1], false); Asteapta();
		Console.WriteLine("Bon trimis: " + DUDEService.PrintBonFile(args[0])); Asteapta();
		DUDEService.RaportX(); Asteapta();
		DUDEService.StopCOMServer();
		foreach (var f in Directory.GetFiles(args[1])) Console.WriteLine(f);
	}
}
