using System;
using System.IO;

namespace MimeDor
{
	/// <summary>
	/// Punct de restaurare: o copie a bazei de date (date.mid, criptata ca ea) in folderul Backup al
	/// programului, facuta inainte de o operatie care sterge date (de ex. stergerea unei firme).
	/// </summary>
	public class Salveaza : IDisposable
	{
		// folderul programului (cel cu date.mid si Backup)
		public string DIR = "";

		/// <summary>
		/// Copiaza date.mid in DIR/Backup sub numele data_ora + nume (ex. "2024_03_03__14_05_09sters_firma").
		/// O copie nereusita nu opreste operatia care urmeaza.
		/// </summary>
		public void Restaurare(string nume)
		{
			try
			{
				Directory.CreateDirectory(DIR + "/Backup");
				File.Copy(DIR + "/date.mid", DIR + "/Backup/" + DateTime.Now.ToString("yyyy_MM_dd__HH_mm_ss") + nume);
			}
			catch
			{ }
		}

		// nu tine nimic deschis
		public void Dispose()
		{
		}
	}
}
