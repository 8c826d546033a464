using System;
using UpdateQuadatix;

// Exemplu: intreaba ca un apelant (tip 4, DA / NU) si scrie raspunsul lasat in GlobalClass.GlobalVar.
static class Program
{
	[STAThread]
	static void Main()
	{
		new MessageBoxF(4, "Exista o versiune noua. Actualizati acum ?", "Actualizare", "Programul se inchide pe durata actualizarii.").ShowDialog();
		Console.WriteLine(GlobalClass.GlobalVar);
	}
}
