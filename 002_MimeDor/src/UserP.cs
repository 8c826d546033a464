namespace MimeDor
{
	/// <summary>
	/// Utilizatorul care lucreaza in program. Nu exista tabela de utilizatori si nici fereastra de
	/// logare: la pornire utilizatorul este cel al calculatorului, administrator (tip 0), fara interdictii.
	/// </summary>
	public class UserP
	{
		public string nume = "";
		public string CNP = "";
		public int tip = 0;
		// casa de marcat folosita: "Casa1", "Casa2", "Casa3"
		public string Casa = "";

		/// <summary>
		/// true inseamna ca accesul la meniul cu acest cod este interzis.
		/// </summary>
		public bool AccesFer(string cod)
		{
			return false;
		}
	}
}
