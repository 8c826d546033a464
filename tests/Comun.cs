using System;
using System.IO;
using MimeDor;
using Xunit;

// Programul tine conexiunea la baza de date intr-un camp static: testele ruleaza pe rand.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Teste
{
	static class Comun
	{
		/// <summary>
		/// Un folder nou in care pornirea programului creeaza date.mid; intoarce folderul.
		/// </summary>
		public static string BazaNoua(out int rez)
		{
			string DIR = Path.Combine(Path.GetTempPath(), "mimedor_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(DIR);
			InchideBaza();
			rez = Program.Identifica(DIR);
			return DIR;
		}

		public static string BazaNoua() { int rez; return BazaNoua(out rez); }

		public static void InchideBaza()
		{
			if (GlobalClass.GlobalSqlite != null) GlobalClass.GlobalSqlite.Close();
			GlobalClass.GlobalSqlite = null;
		}
	}
}
