namespace UpdateQuadatix
{
	/// <summary>
	/// Valoarea prin care MessageBoxF intoarce raspunsul ("DA" / "NU").
	/// </summary>
	public static class GlobalClass
	{
		public static string GlobalVar = "";
	}
}
