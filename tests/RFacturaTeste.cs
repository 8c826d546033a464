using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>
	/// Registrul de facturi (RFactura) deschis din meniul programului, pe documentele din martie 2024 scrise ca la
	/// importul din registru: FX 1 (emisa, doua produse), PF 1 (proforma), FX 2 (incasata); FX 3 e in aprilie.
	/// </summary>
	public class RFacturaTeste : IDisposable
	{
		readonly CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
		readonly string vechi = Directory.GetCurrentDirectory();
		readonly string DIR, Conect;
		readonly Meniu m;
		readonly RFactura f;
		readonly ListView lista;

		public RFacturaTeste()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Comun.Fonturi();
			int rez;
			DIR = Comun.BazaNoua(out rez);
			Directory.SetCurrentDirectory(DIR);
			Conect = Program.GetConect(DIR);
			MidBase mb = new MidBase(Conect);
			foreach (string[] v in new[] { new[] { "1", "Firma Test SRL" }, new[] { "2", "J12/34/2020" }, new[] { "3", "12345678" }, new[] { "4", "Str. Lunga 1" },
				new[] { "50001", "Cluj-Napoca" }, new[] { "5", "Cluj" }, new[] { "6", "RO49AAAA1B31007593840000" }, new[] { "7", "Banca X" }, new[] { "9", "Cota TVA : 19%" } })
				mb.ExecSqlFara("insert into date_firma (Valoare,IdVal,IdFirma) values ('" + v[1] + "','" + v[0] + "','1')");
			mb.ExecSqlFara("insert into clienti (Nume,CodFiscal,NrReg,Sediu,Judet,Cont,Banca,IdFirma,PF,Email) values ('Alfa SRL','RO14399840','J12/1/2001','Str. Mare 2','Cluj','RO11','BT','1','PJ','client@example.com')");
			mb.ExecSqlFara("insert into clienti (Nume,CodFiscal,NrReg,Sediu,Judet,Cont,Banca,IdFirma,PF) values ('Beta SRL','RO18547290','J40/2/2005','Bd. Unirii 3','Bucuresti','RO22','BCR','1','PJ')");
			Document("FX", 1, 5, 3, 0, "Alfa SRL", "Cluj-Napoca", new object[] { "Laptop", "buc", 2, 50 }, new object[] { "Cafea", "kg", 3, 10 });
			Document("PF", 1, 10, 3, 3, "Beta SRL", "Sector 1", new object[] { "Birou", "buc", 1, 50 });
			Document("FX", 2, 20, 3, 1, "Beta SRL", "Sector 1", new object[] { "Monitor", "buc", 1, 200 });
			Document("FX", 3, 2, 4, 0, "Alfa SRL", "Cluj-Napoca", new object[] { "Laptop", "buc", 1, 50 });
			// sablonul exportului DBF, din folderul programului
			Directory.CreateDirectory(DIR + "/File");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "File", "dbf.DBF"), DIR + "/File/dbf.DBF");

			m = Program.FereastraPrincipala(DIR, rez);
			m.Show();
			f = Comun.Deschide<RFactura>(m, "Registru facturi");
			lista = Camp<ListView>("ListaFac");
			Camp<DateTimePicker>("DP1").Value = new DateTime(2024, 3, 1);
			Camp<DateTimePicker>("DP2").Value = new DateTime(2024, 3, 31);
			Apasa("button8");
		}

		public void Dispose()
		{
			m.Dispose();
			Comun.InchideBaza();
			Directory.SetCurrentDirectory(vechi);
			Thread.CurrentThread.CurrentCulture = cultura;
		}

		// documentul cu liniile lui (nume, UM, cantitate, pret; TVA 19%), ca insert-urile din ImportFacturi
		void Document(string serie, int nr, int zi, int luna, int status, string client, string oras, params object[][] linii)
		{
			MidBase mb = new MidBase(Conect);
			decimal val = linii.Sum(l => Convert.ToDecimal(l[2]) * Convert.ToDecimal(l[3]));
			ArrayList c = (ArrayList)mb.ExecSql("select Id,CodFiscal,NrReg,Sediu,Judet,Cont,Banca from clienti where Nume='" + client + "'")[0];
			mb.ExecSqlFara("insert into facturi (Cumparator,NrReg,CodFiscal,Sediu,Judet,Oras,Cont,Banca,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,Status,PF,Mon,IdFirma,TVA_text,AnS,LunaS,ZiS,Plata,IdCl) values ('" +
				client + "','" + c[2] + "','" + c[1] + "','" + c[3] + "','" + c[4] + "','" + oras + "','" + c[5] + "','" + c[6] + "','" + val + "','" + val * 0.19m + "','" + serie + "','" + nr + "','2024','" + luna + "','" + zi +
				"','" + status + "','PJ','RON','1','19%','2024','" + (luna + 1) + "','" + zi + "','OP','" + c[0] + "')");
			string id = ((ArrayList)mb.ExecSql("select max(Id) from facturi")[0])[0].ToString();
			foreach (object[] l in linii)
			{
				decimal v = Convert.ToDecimal(l[2]) * Convert.ToDecimal(l[3]);
				mb.ExecSqlFara("insert into facturi_prod (IdFac,SerieFac,NrFac,NumeProd,Cod,UM,Cantitate,Pret,ValTotal,ValTVA,IdFirma,TVA_text,CotaTVA) values (" + id + ",'" + serie + "','" + nr + "','" +
					l[0] + "','C-" + l[0] + "','" + l[1] + "','" + l[2] + "','" + l[3] + "','" + v + "','" + v * 0.19m + "','1','','19%')");
			}
		}

		T Camp<T>(string nume) => Comun.Camp<T>(f, nume);

		void Apasa(string buton) => Camp<Button>(buton).PerformClick();

		void Selecteaza(params string[] documente)
		{
			foreach (ListViewItem li in lista.Items) li.Selected = documente.Contains(li.SubItems[1].Text + " " + li.SubItems[2].Text);
		}

		string[] Randuri() => lista.Items.Cast<ListViewItem>().Select(li => string.Join("|", li.SubItems[1].Text, li.SubItems[2].Text, li.SubItems[3].Text, li.SubItems[4].Text, li.SubItems[5].Text, li.SubItems[6].Text, li.SubItems[8].Text, li.ForeColor.Name)).ToArray();

		// ferestrele (altele decat mesajele) deschise modal de a: inchise pe loc sau date lui fereastra; mesajele in d
		List<Form> Ferestre(Dialoguri d, Action a, Action<Form> fereastra = null)
		{
			List<Form> vazute = new List<Form>();
			d.Alta = x => { vazute.Add(x); if (fereastra != null) fereastra(x); else x.Close(); };
			a();
			return vazute;
		}

		// dialogul de salvare al primului PDF (PrintFactura): fisierul F_... in DIR, apoi Save
		void SalveazaIn(Form x)
		{
			x.Controls.OfType<ComboBox>().First(c => c.Text.StartsWith("F_")).Text = Path.Combine(DIR, "F_FX_1.pdf");
			x.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
		}

		// PDF-ul salvat de button13 (Salvare PDF) pentru FX 1, in folderul spus in mesaj
		string SalveazaPdf()
		{
			Selecteaza("FX 1");
			using (Dialoguri d = new Dialoguri())
			{
				Ferestre(d, () => Apasa("button13"), SalveazaIn);
				Assert.Equal(new[] { "Factura a fost salvata in format PDF.", "S-au salvat 1 facturi in PDF in directorul\n" + DIR }, d.Mesaje);
			}
			return Path.Combine(DIR, "F_FX_1.pdf");
		}

		[Fact]
		public void AfisareaUneiPerioadeArataDocumenteleEiSiRandulDeTotal()
		{
			Assert.Equal(new[] { "FX|1|05 - 03 - 2024|130.00|24.70|154.70|Alfa SRL|Black", "PF|1|10 - 03 - 2024|50.00|9.50|59.50|Beta SRL|Green",
				"FX|2|20 - 03 - 2024|200.00|38.00|238.00|Beta SRL|Gray", "|||||||WindowText", "||TOTAL|380.00|72.20|452.20||WindowText" }, Randuri());
			Assert.Equal("05 - 04 - 2024", lista.Items[0].SubItems[22].Text);
			// proformele nebifate si un client ales
			Camp<CheckBox>("PR").Checked = false;
			Camp<ComboBox>("ComboC").Text = "Beta SRL";
			Apasa("button8");
			Assert.Equal(new[] { "FX|2|20 - 03 - 2024|200.00|38.00|238.00|Beta SRL|Gray", "|||||||WindowText", "||TOTAL|200.00|38.00|238.00||WindowText" }, Randuri());
		}

		[Fact]
		public void ExportulScrieNotaContabilaCielSiLiniileDocumentelorInCopiaSablonuluiDbf()
		{
			using (Dialoguri d = new Dialoguri())
			{
				typeof(RFactura).GetMethod("label11_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
				Assert.Empty(d.Mesaje);
			}
			// nota contabila Ciel: proforma nu intra, doar facturile (negru, rosu, gri)
			string[] r = File.ReadAllLines(Directory.GetFiles(DIR + "/Export", "*ExportCiel.txt").Single());
			Assert.Equal(6, r.Length);
			Assert.Equal("1     ,JV ,20240305,        ,FX 1        ,411114399840,ALFA SRL                          ,154.70             ,D,            ,      ,ALFA SRL                      ,   ,          ,                ,                ,        ,RO14399840,ALFA SRL                                ,ALFA SRL                      ,    ,", r[0]);
			Assert.Equal("1     ,JV ,20240305,        ,FX 1        ,704        ,ALFA SRL                          ,130.00             ,C,            ,      ,V. DIN LUCRARI SI SERVICII    ,   ,          ,                ,                ,        ,        ,V. DIN LUCRARI SI SERVICII              ,                              ,8   ,", r[1]);
			Assert.Equal("1     ,JV ,20240305,        ,FX 1        ,4427       ,ALFA SRL                          ,24.70              ,C,            ,      ,TVA COLECTATA                 ,   ,          ,                ,                ,        ,        ,TVA COLECTATA                           ,                              ,9   ,", r[2]);
			Assert.StartsWith("2     ,JV ,20240320,        ,FX 2        ,411118547290,BETA SRL", r[3]);
			// DBF: liniile tuturor documentelor, in copia sablonului
			var (campuri, randuri) = Comun.CitesteDbf(DIR + "/Export/IE_01-03-2024_31-03-2024.DBF");
			int[] col = new[] { "NR_IESIRE", "COD", "DATA", "SCADENT", "COD_ART", "DEN_ART", "UM", "CANTITATE", "TVA_ART", "VALOARE", "TVA" }.Select(c => Array.FindIndex(campuri, k => k.StartsWith(c + " "))).ToArray();
			Assert.Equal(new[] { "FX 1|14399840|20240305|20240405|C-Laptop|Laptop|buc|2.00|19|100.00|19.00", "FX 1|14399840|20240305|20240405|C-Cafea|Cafea|kg|3.00|19|30.00|5.70",
				"PF 1|18547290|20240310|20240410|C-Birou|Birou|buc|1.00|19|50.00|9.50", "FX 2|18547290|20240320|20240420|C-Monitor|Monitor|buc|1.00|19|200.00|38.00" },
				randuri.Select(x => string.Join("|", col.Select(c => x[c].Trim()))));
		}

		[Fact]
		public void SalvareaPdfScrieFacturaSelectata()
		{
			string pdf = SalveazaPdf();
			string text = Comun.Ruleaza("pdftotext", "\"" + pdf + "\" -");
			Assert.Contains("Alfa SRL", text);
			Assert.Contains("Laptop", text);
			Assert.False(File.Exists(pdf + ".p7m"));
		}

		const string CheieDScurt = @"-----BEGIN PRIVATE KEY-----
MIICdgIBADANBgkqhkiG9w0BAQEFAASCAmAwggJcAgEAAoGBAM2UTcIrm7k2IHQt
iK6xYoDxVYuz3B2o0m1Lx000JB6qcgDwXLtncK37CMAJ1XfrQUWkEY3M+gZF8l4j
VfHVz+CAOMpUvq/4D7IA4t2QhqUUi8pkl4wPxfN7YikQONDavU97rCJ6Aft26Hul
/Vr15d6hU8JFzphkZtw10SF6L9eLAgMBAAECf2ubNRhtuxU3P8WQD/tg3i6gJCb7
/juIIp0TDT9cC4wBq6rSJbfybQikXfAnNZWPjprlRkry/+xIsJSV6marhCMOqWRg
ysQkyLngrTwgkBMVi/SicMZBARUzAoApLwVCc7WpFWuQnmhR7DJjDmMikdruEP+q
SY9HMrJs5vaLkuECQQDtz2P18Sqkp8tKuBxl9vEVsDE81Tbhx0XQ2FtgF+A4gYIj
HGq+SgMhEnCW0wmXAUyOL5cKbcG/PGXLXRq2vPOpAkEA3U3LjE0+wxIuC14fJyCC
/5TV8YKBtCYni8tVAPh5VtLJT2dxt9LE3sHzitxrwGhpAC/ElJ90Ic7PBA4H0bTy
EwJBANdq9BvHeF9q98YZfPAIf16sGg4G/g4LmvyR4EPtnNjSx/XSOgdht+/vajnV
tWwqaxSpm2KBBe6bYYKUNiyugPECQQCiNBoD/L4KtnF/LX6B7Cd38vwYpwIwK2MC
6IamTniJNbgNdhF4nYhkiR3bYpGrlhuX4msgT/sLqIw9OZdrkkd3AkEAySTSqIpr
p8rMbXfS03GoAPD5tIYRucuY4xU9Lsy5zWJHjqkP2T8bUAC2OL7wuV9nSq7Sx55w
HVqx3Gta5ickRg==
-----END PRIVATE KEY-----";

		[Fact]
		public void SemnaturaP7mSeVerificaCuCertificatulUtilizatorului()
		{
			// certificatul utilizatorului (cheia si certificatul) in depozitul lui, cum il pune certmgr; exponentul privat
			// al cheii are un octet mai putin decat modulul: Mono (BTLS) nu o da singur certificatului din depozit
			string c = Path.Combine(DIR, "cert");
			File.WriteAllText(c + ".key", CheieDScurt);
			Assert.NotNull(Comun.Ruleaza("openssl", "req -x509 -new -key " + c + ".key -out " + c + ".pem -days 2 -subj /CN=RFacturaTeste"));
			Assert.NotNull(Comun.Ruleaza("openssl", "pkcs12 -export -inkey " + c + ".key -in " + c + ".pem -out " + c + ".pfx -passout pass:t -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1"));
			X509Certificate2 cert = new X509Certificate2(c + ".pem");
			try
			{
				// certmgr iese cu 0 si cand nu reuseste
				Assert.Contains("1 certificate(s) added", Comun.Ruleaza("certmgr", "-add -c -p t My " + c + ".pfx"));
				Assert.Contains("1 keys(s) imported", Comun.Ruleaza("certmgr", "-importKey -c -p t My " + c + ".pfx"));
				m.d.DigiSign = "1";
				string pdf = SalveazaPdf();
				SignedCms s = new SignedCms();
				s.Decode(File.ReadAllBytes(pdf + ".p7m"));
				s.CheckSignature(true);
				Assert.Equal(cert.Thumbprint, s.SignerInfos[0].Certificate.Thumbprint);
				Assert.Equal(File.ReadAllBytes(pdf), s.ContentInfo.Content);
			}
			finally
			{
				// certmgr sterge certificatul dupa "Unique Hash"-ul din lista lui, unde seria e scrisa cu octetii in ordinea
				// GetSerialNumber (invers fata de SerialNumber); cheia adusa de -importKey ramane in perechile de chei ale
				// utilizatorului (~/.config/.mono/keypairs) si se sterge dupa modulul ei
				string[] l = Comun.Ruleaza("certmgr", "-list -c My").Split('\n');
				int i = Array.FindIndex(l, r => r.Contains("Serial Number: " + BitConverter.ToString(cert.GetSerialNumber()).Replace("-", "")));
				if (i >= 0) Comun.Ruleaza("certmgr", "-del -c My " + l.Skip(i).First(r => r.Contains("Unique Hash:")).Split(':')[1].Trim());
				string modul = Convert.ToBase64String(((RSA)cert.PublicKey.Key).ExportParameters(false).Modulus);
				string chei = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "keypairs");
				foreach (string k in Directory.Exists(chei) ? Directory.GetFiles(chei) : new string[0])
					if (File.ReadAllText(k).Contains(modul)) File.Delete(k);
			}
		}

		[Fact]
		public void EmailulTrimiteFacturaPdfLaServerulSmtpAlFirmei()
		{
			int port = Comun.PortLiber();
			Process sink = Process.Start(new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:" + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			try
			{
				for (int i = 0; i < 100; i++)
					try { new TcpClient("127.0.0.1", port).Close(); break; }
					catch (SocketException) { Thread.Sleep(50); }
				m.d.EmailSMTP = "127.0.0.1";
				m.d.EmailPort = port.ToString();
				m.d.EmailAdresa = "firma@example.com";
				Selecteaza("FX 1");
				using (Dialoguri d = new Dialoguri())
				{
					// in fereastra Email: Trimite (button1), apoi inchiderea (button3)
					List<Form> e = Ferestre(d, () => Apasa("button10"), x =>
					{
						if (!(x is Email)) SalveazaIn(x);
						else foreach (string b in new[] { "button1", "button3" })
							Comun.Camp<Button>(x, b).PerformClick();
					});
					Assert.IsType<Email>(e.Last());
					// Email s-a inchis cu Dispose(): registrul ramane folosibil
					Application.RaiseIdle(EventArgs.Empty);
					Assert.True(f.Enabled && m.Enabled);
					Assert.Equal(new[] { "Factura a fost salvata in format PDF.", "S-a trimis mail catre client@example.com !!!", "S-au trimis prin mail si s-au salvat 1 facturi in PDF in directorul\n" + DIR }, d.Mesaje);
				}
				// mesajul, cum il scrie serverul: antetul si PDF-ul atasat
				StringBuilder s = new StringBuilder();
				Task t = Task.Run(() => { string l; while ((l = sink.StandardOutput.ReadLine()) != null && !l.Contains("END MESSAGE")) s.AppendLine(l); });
				Assert.True(t.Wait(10000));
				string mesaj = s.ToString();
				Assert.Contains("From: firma@example.com", mesaj);
				Assert.Contains("To: client@example.com", mesaj);
				Assert.Contains("Subject: FACTURA FX 1  Alfa SRL", mesaj);
				Assert.Matches("content-disposition: attachment; filename=.*\\.pdf", mesaj.ToLower());
			}
			finally
			{
				sink.Kill();
				sink.WaitForExit();
			}
		}

		// la imprimanta (dialogul ei, apoi previzualizarea inchisa): textele facturii pe randurile lor
		[Fact]
		public void PrintareaFacturiiLaImprimantaPoartaTexteleEi()
		{
			Selecteaza("FX 1");
			string[] vechi = Comun.PdfVechi();
			Assert.Equal(new[] { "S-au printat 1 facturi." }, Comun.CuDialoguri(() => Apasa("button14")));
			string t = Regex.Replace(Comun.LaImprimanta(vechi, "Laptop", "-layout"), @"\s+", " ");
			Assert.Contains("Furnizor : Firma Test SRL Cumparator : Alfa SRL C.I.F. : 12345678 C.I.F. : RO14399840", t);
			Assert.Contains("1. Laptop buc 2 50 100 19 2. Cafea kg 3 10 30 5.7 TOTAL 130.00 24.70 TOTAL GENERAL 154.70 RON", t);
		}

		// Date firma > Plicuri (ConfPlicuri): expeditorul si destinatarul apar, la pozitiile date in mm; "Plicuri" pe doua
		// facturi tipareste cate un plic pentru fiecare client, cu firma ca expeditor
		[Fact]
		public void PlicurileSeTiparescCuSetarileSalvateInDateFirma()
		{
			string[] mesaje = Comun.Apasa(Comun.Deschide<DateFF>(m, "Date firma"), "button19", alta: w =>
			{
				Comun.Camp<CheckBox>(w, "ExApare").Checked = true;
				Comun.Camp<TextBox>(w, "ExX").Text = "10";
				Comun.Camp<TextBox>(w, "ExY").Text = "15";
				Comun.Camp<CheckBox>(w, "DestApare").Checked = true;
				Comun.Camp<TextBox>(w, "DestX").Text = "100";
				Comun.Camp<TextBox>(w, "DestY").Text = "60";
				Comun.Camp<Button>(w, "button1").PerformClick();
				w.Close();
			});
			Assert.Equal(new[] { "S-au introdus datele de configurare : plicuri !!!" }, mesaje);
			Assert.Equal("1|100|60", m.d.PlicDestApare + "|" + m.d.PlicDestX + "|" + m.d.PlicDestY);
			Selecteaza("FX 1", "FX 2");
			string[] vechi = Comun.PdfVechi();
			Assert.Empty(Comun.CuDialoguri(() => Apasa("button11")));
			// pe fiecare pagina (plic): cuvintele cu pozitia lor in puncte; 1 mm = 3.9215 sutimi de inch = 2.8235 puncte
			string[] pagini = Comun.LaImprimanta(vechi, "Destinatar", "-bbox").Split(new[] { "<page " }, StringSplitOptions.None).Skip(1).ToArray();
			Assert.Equal(2, pagini.Length);
			string[] clienti = { "ALFA SRL Str. Mare 2 Judet : Cluj", "BETA SRL Bd. Unirii 3 Judet : Bucuresti" };
			for (int i = 0; i < 2; i++)
			{
				var cuvinte = Regex.Matches(pagini[i], "xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\"[^>]*>([^<]*)<").Cast<Match>()
					.Select(c => (x: double.Parse(c.Groups[1].Value, CultureInfo.InvariantCulture), y: double.Parse(c.Groups[2].Value, CultureInfo.InvariantCulture), t: c.Groups[3].Value)).ToList();
				var ex = cuvinte.First(c => c.t == "Expeditor");
				var dest = cuvinte.First(c => c.t == "Destinatar");
				Assert.InRange(ex.x, 27, 29.5);
				Assert.InRange(ex.y, 41.5, 43.5);
				Assert.InRange(dest.x, 281, 283.5);
				Assert.InRange(dest.y, 168, 170.5);
				string text = string.Join(" ", cuvinte.OrderBy(c => Math.Round(c.y)).ThenBy(c => c.x).Select(c => c.t));
				Assert.Contains("Expeditor : FIRMA TEST SRL Str. Lunga 1 Judet : Cluj", text);
				Assert.Contains("Destinatar : " + clienti[i], text);
			}
		}

		[Fact]
		public void TrimitereaEFacturaPastreazaIndexulIncarcariiInRegistru()
		{
			using (ServerSPV server = new ServerSPV())
			{
				// autorizarea firmei pe portal si token-ul dupa hash
				string hash = Guid.NewGuid().ToString("N");
				new WebClient().DownloadString(server.Adresa + "/web/authorize_anaf.php?hash=" + hash + "&cui=12345678&firma=FIRMA");
				Assert.Equal("OK", new eFactura(Conect, m.d).GetTokenDupaHash(hash));
				Selecteaza("FX 1");
				using (Dialoguri d = new Dialoguri())
				{
					Apasa("button12");
					Assert.Equal("S-a trimis o factura in SPV eFactura!\n", d.Mesaje.Single());
				}
				string index = ((ArrayList)new MidBase(Conect).ExecSql("select IndexIncarcare from eFactura_loguri where Raspuns='ok'")[0])[0].ToString();
				Assert.NotEqual("", index);
				Assert.Equal(new[] { "Trimis", index }, new[] { lista.Items[0].SubItems[43].Text, lista.Items[0].SubItems[44].Text });
			}
		}

		[Theory]
		[InlineData("button13", "Nu ati selectat nici o factura !!!")]
		[InlineData("button14", "Nu ati selectat nici o factura !!!")]
		[InlineData("button10", "Nu ati selectat nici o factura !!!")]
		[InlineData("button3", "Nu ati selectat nici o factura !!!\nAcest buton creeaza o factura noua")]
		[InlineData("button2", "Nu ati selectat nici o factura !!!\nAcest buton creeaza o factura storno")]
		[InlineData("button7", "Nu ati selectat nici o factura din lista !!!")]
		public void FaraDocumentSelectatSpuneSiNuDeschideNimic(string buton, string mesaj)
		{
			Selecteaza();
			using (Dialoguri d = new Dialoguri())
			{
				Assert.Empty(Ferestre(d, () => Apasa(buton)));
				Assert.StartsWith(mesaj, d.Mesaje.Single());
			}
		}

		[Theory]
		[InlineData("button2", "1 2 _FS_")]
		[InlineData("button3", "1 2")]
		public void FacturaDinSelectateStornoCuMarcajulFS(string buton, string numere)
		{
			Selecteaza("FX 1", "FX 2");
			Facturi fac;
			using (Dialoguri d = new Dialoguri())
				fac = (Facturi)Ferestre(d, () => Apasa(buton)).Single();
			Assert.Equal(numere, string.Join(" ", fac.facturi_nr.Cast<string>()));
			Assert.Equal(new[] { "FX", "FX" }, fac.facturi_serie.Cast<string>());
		}
	}
}
