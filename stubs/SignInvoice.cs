// Inlocuitor al bibliotecii SignInvoice (semnarea facturilor PDF): semnatura PKCS#7 (.p7m) cu certificatul utilizatorului din depozitul Windows / Mono (CurrentUser\My).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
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
				foreach (X509Certificate2 c in depozit.Certificates.Cast<X509Certificate2>().Select(CuCheieMono))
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

		/// <summary>
		/// Mono (BTLS) lasa fara cheie privata certificatul din depozit a carui cheie RSA are un parametru privat mai scurt
		/// decat lungimea lui (de exemplu exponentul D fata de modul, cam la un certificat din 12): Mono il completeaza cu
		/// zerouri in fata, iar BoringSSL nu primeste un INTEGER astfel codat. Cheia e totusi in perechile de chei ale
		/// utilizatorului (certmgr -importKey), in containerul numit dupa amprenta Mono.Security a certificatului: se da
		/// certificatului fara acele zerouri. In .NET, sau fara pereche de chei, ramane certificatul dat.
		/// </summary>
		static X509Certificate2 CuCheieMono(X509Certificate2 c)
		{
			Type t = Type.GetType("Mono.Security.X509.X509Certificate, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
			if (c.HasPrivateKey || t == null) return c;
			byte[] amprenta = (byte[])t.GetProperty("Hash").GetValue(Activator.CreateInstance(t, c.RawData), null);
			RSAParameters p;
			try { p = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = BitConverter.ToString(amprenta).Replace("-", ""), Flags = CspProviderFlags.UseExistingKey }).ExportParameters(true); }
			catch (CryptographicException) { return c; }
			Func<byte[], byte[]> scurt = b => b.SkipWhile(x => x == 0).ToArray();
			p.D = scurt(p.D); p.DP = scurt(p.DP); p.DQ = scurt(p.DQ); p.InverseQ = scurt(p.InverseQ);
			return c.CopyWithPrivateKey(new CheieRSA { p = p });
		}

		// cheia RSA cu parametrii ei asa cum sunt dati
		class CheieRSA : RSA
		{
			public RSAParameters p;
			public override RSAParameters ExportParameters(bool privat) { return p; }
			public override void ImportParameters(RSAParameters p) { this.p = p; }
		}
	}
}
