// Inlocuitor al bibliotecii SignInvoice (semnarea facturilor PDF): semnatura PKCS#7 (.p7m) cu certificatul utilizatorului din depozitul Windows / Mono (CurrentUser\My).
using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace SignInvoice
{
	public class SignInvoice
	{
		/// <summary>
		/// Semneaza fisierul in iesire (.p7m); cuFisier: fisierul intra in semnatura (ca la .p7m), altfel
		/// semnatura e detasata. Certificatul: primul valabil, cu cheie privata, din depozitul utilizatorului.
		/// </summary>
		public SignInvoice(bool cuFisier, string fisier, string iesire)
		{
			X509Store depozit = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			depozit.Open(OpenFlags.ReadOnly);
			try
			{
				foreach (X509Certificate2 c in depozit.Certificates)
					if (c.HasPrivateKey && c.NotBefore <= DateTime.Now && c.NotAfter >= DateTime.Now)
					{
						SignedCms s = new SignedCms(new ContentInfo(File.ReadAllBytes(fisier)), !cuFisier);
						s.ComputeSignature(new CmsSigner(c));
						File.WriteAllBytes(iesire, s.Encode());
						return;
					}
				throw new InvalidOperationException("Nu exista un certificat cu cheie privata in depozitul utilizatorului.");
			}
			finally
			{
				depozit.Close();
			}
		}
	}
}
