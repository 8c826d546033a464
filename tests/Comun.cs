using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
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

		/// <summary>
		/// Programul pornit ca de Main pe o baza noua: fereastra principala afisata.
		/// </summary>
		public static Meniu Porneste()
		{
			int rez;
			string DIR = BazaNoua(out rez);
			Meniu m = Program.FereastraPrincipala(DIR, rez);
			m.Show();
			return m;
		}

		/// <summary>
		/// Apasa intrarea din meniul principal si intoarce fereastra deschisa de ea.
		/// </summary>
		public static T Deschide<T>(Meniu m, string intrare) where T : Form
		{
			Apasa(m.Menu.MenuItems, intrare);
			return (T)Array.FindLast(m.MdiChildren, f => f is T);
		}

		static void Apasa(Menu.MenuItemCollection meniu, string intrare)
		{
			foreach (MenuItem mi in meniu) if (mi.Text == intrare) mi.PerformClick(); else Apasa(mi.MenuItems, intrare);
		}

		/// <summary>
		/// Apasa butonul ferestrei ca utilizatorul (cu pagina lui aleasa); raspunde la mesaje (Dialoguri) si le intoarce.
		/// </summary>
		public static string[] Apasa(object f, string buton, string raspuns = "picOk", Action<Form> alta = null)
		{
			Button b = Camp<Button>(f, buton);
			for (Control c = b; c != null; c = c.Parent)
				if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
			using (Dialoguri d = new Dialoguri(raspuns) { Alta = alta })
			{
				b.PerformClick();
				return d.Mesaje.ToArray();
			}
		}

		/// <summary>
		/// Controlul ferestrei cu numele dat (din designer).
		/// </summary>
		public static T Control<T>(Control f, string nume) where T : Control
		{
			return (T)f.Controls.Find(nume, true)[0];
		}

		/// <summary>
		/// Campul obiectului cu numele dat (controalele din designer sunt private); null cand lipseste.
		/// </summary>
		public static T Camp<T>(object o, string nume)
		{
			return (T)o.GetType().GetField(nume, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(o);
		}

		/// <summary>
		/// Tabelul .dbf: campurile ca "NUME Tlat.zec" si randurile ca texte, dupa verificarea antetului.
		/// </summary>
		public static (string[] campuri, List<string[]> randuri) CitesteDbf(string fisier)
		{
			byte[] b = File.ReadAllBytes(fisier);
			int n = BitConverter.ToInt32(b, 4), h = BitConverter.ToUInt16(b, 8), l = BitConverter.ToUInt16(b, 10);
			Assert.Equal(3, b[0]);
			Assert.Equal(0x0D, b[h - 1]);
			Assert.Equal(h + n * l + 1, b.Length);
			Assert.Equal(0x1A, b[b.Length - 1]);
			var campuri = new List<string>();
			var lat = new List<int>();
			for (int p = 32; p < h - 1; p += 32)
			{
				campuri.Add(Encoding.ASCII.GetString(b, p, 11).TrimEnd('\0') + " " + (char)b[p + 11] + b[p + 16] + "." + b[p + 17]);
				lat.Add(b[p + 16]);
			}
			Assert.Equal(l, 1 + lat.Sum());
			var randuri = new List<string[]>();
			for (int r = 0; r < n; r++)
			{
				int o = h + r * l + 1;
				Assert.Equal((byte)' ', b[o - 1]);
				randuri.Add(lat.Select(w => { o += w; return Encoding.GetEncoding(1250).GetString(b, o - w, w); }).ToArray());
			}
			return (campuri.ToArray(), randuri);
		}

		/// <summary>
		/// Fonturile PDF-urilor, ca la pornirea programului (Main).
		/// </summary>
		public static void Fonturi()
		{
			if (PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver == null)
				PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
		}

		/// <summary>
		/// Ruleaza a raspunzand ferestrelor modale ca utilizatorul: dialogul imprimantei si al salvarii cu butonul lor
		/// implicit, previzualizarea o inchide; intoarce mesajele vazute (erorile de tiparire ar aparea acolo).
		/// </summary>
		public static List<string> CuDialoguri(Action a)
		{
			EventHandler h = (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (f.Visible && f.Modal && !f.GetType().Name.Contains("MessageBox"))
					{
						if (f.AcceptButton != null) ((Button)f.AcceptButton).PerformClick(); else f.Close();
						return;
					}
			};
			Dialoguri d = new Dialoguri();
			Application.Idle += h;
			try { a(); }
			finally { Application.Idle -= h; d.Dispose(); }
			return d.Mesaje;
		}

		// lasa ferestrele sa lucreze pana la conditie (firele de fundal ale rapoartelor, ce fac ele in fereastra trece pe firul ei)
		public static void Asteapta(Func<bool> gata)
		{
			DateTime t = DateTime.Now;
			while (!gata())
			{
				Assert.True(DateTime.Now - t < TimeSpan.FromSeconds(60), "timp depasit");
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		/// <summary>
		/// Ruleaza a cu un xdg-open al testului primul in PATH (scrie adresa primita si iese cu eroare, ca fara browser);
		/// intoarce adresa.
		/// </summary>
		public static string XdgOpen(Action a)
		{
			string d = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "xdg_" + Guid.NewGuid().ToString("N"))).FullName;
			File.WriteAllText(d + "/xdg-open", "#!/bin/sh\necho \"$@\" > " + d + "/url\nexit 3\n");
			Ruleaza("chmod", "+x " + d + "/xdg-open");
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", d + ":" + path);
			try { a(); }
			finally { Environment.SetEnvironmentVariable("PATH", path); }
			for (int i = 0; i < 200 && !File.Exists(d + "/url"); i++) Thread.Sleep(50);
			return File.ReadAllText(d + "/url").Trim();
		}

		/// <summary>
		/// Un port liber pe 127.0.0.1.
		/// </summary>
		public static int PortLiber()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>
		/// Iesirea programului rulat; null cand nu reuseste.
		/// </summary>
		public static string Ruleaza(string program, string argumente)
		{
			Process p = Process.Start(new ProcessStartInfo(program, argumente) { UseShellExecute = false, RedirectStandardOutput = true });
			string iesire = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return p.ExitCode == 0 ? iesire : null;
		}

		/// <summary>
		/// Imprimanta PDF (cups-pdf) scrie in ~/PDF: fisierele de acolo dinaintea tiparirii.
		/// </summary>
		public static string[] PdfVechi()
		{
			return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF")).GetFiles().Select(f => f.FullName).ToArray();
		}

		/// <summary>
		/// Textul (pdftotext cu optiunile date) PDF-ului nou din ~/PDF care contine "caut"; null dupa 60 s.
		/// </summary>
		public static string LaImprimanta(string[] inainte, string caut, string optiuni = "")
		{
			for (Stopwatch t = Stopwatch.StartNew(); t.Elapsed.TotalSeconds < 60; Thread.Sleep(200))
				foreach (string f in PdfVechi().Except(inainte))
				{
					string text = Ruleaza("pdftotext", optiuni + " \"" + f + "\" -");
					if (text != null && text.Contains(caut)) return text;
				}
			return null;
		}
	}

	/// <summary>
	/// Raspunde, cat timp exista, la ferestrele de mesaj pe care codul le deschide modal: la MessageBoxF apasa
	/// butonul dat ("picOk", "buttonDA", "buttonNU"; daca nu e vizibil, picOk), iar MessageBox-ul Mono il inchide.
	/// Mesajele vazute raman in Mesaje.
	/// </summary>
	sealed class Dialoguri : IDisposable
	{
		public readonly List<string> Mesaje = new List<string>();
		// pasul testului pentru celelalte ferestre modale: rulat o data pe fereastra, din bucla de mesaje,
		// ca sa poata deschide la randul lui mesaje
		public Action<Form> Alta;
		readonly List<Form> vazute = new List<Form>();
		readonly string buton;

		// si la fiecare 10 ms: sub Mono, o fereastra modala deschisa dintr-un DoEvents (de un fir, pe firul ferestrei) nu da Idle
		readonly System.Windows.Forms.Timer ceas = new System.Windows.Forms.Timer { Interval = 10 };

		public Dialoguri(string buton = "picOk")
		{
			this.buton = buton;
			Application.Idle += Raspunde;
			ceas.Tick += Raspunde;
			ceas.Start();
		}

		void Raspunde(object s, EventArgs e)
		{
			foreach (Form f in Application.OpenForms)
			{
				if (!f.Visible || !f.Modal || f.InvokeRequired) continue;
				if (f is MimeDor.MessageBoxF)
				{
					Mesaje.Add(Comun.Camp<Label>(f, "MesajL").Text);
					Button b = Comun.Camp<Button>(f, buton);
					if (!b.Visible) b = Comun.Camp<Button>(f, "picOk");
					if (b.Visible) b.PerformClick(); else f.Close();
				}
				else if (f.GetType().Name.Contains("MessageBox"))
				{
					Mesaje.Add((Comun.Camp<object>(f, "msgbox_text") ?? f.Text).ToString());
					f.Close();
				}
				else if (Alta != null && !vazute.Contains(f))
				{
					vazute.Add(f);
					f.BeginInvoke(Alta, f);
				}
				else continue;
				return;
			}
		}

		public void Dispose()
		{
			Application.Idle -= Raspunde;
			ceas.Dispose();
		}
	}

	/// <summary>
	/// Inlocuitorul stubs/ServerSPV.py pornit pe un port liber 127.0.0.1, cu adresele e-Factura din setarile programului
	/// (Quadatix.exe.config) duse la el; Dispose pune adresele la loc si opreste serverul.
	/// </summary>
	sealed class ServerSPV : IDisposable
	{
		public readonly string Adresa;
		readonly Process server;
		readonly Configuration setari = ConfigurationManager.OpenExeConfiguration(typeof(MimeDor.eFactura).Assembly.Location);
		static readonly string[] Chei = { "eFacturaPortal", "eFacturaApi", "eFacturaPdf" };
		readonly string[] vechi;

		public ServerSPV()
		{
			string rad = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(rad, "stubs", "ServerSPV.py"))) rad = Path.GetDirectoryName(rad.TrimEnd('/'));
			int port = Comun.PortLiber();
			server = Process.Start(new ProcessStartInfo("python3", Path.Combine(rad, "stubs", "ServerSPV.py") + " " + port) { UseShellExecute = false, RedirectStandardOutput = true });
			Assert.StartsWith("ServerSPV pe", server.StandardOutput.ReadLine());
			Adresa = "http://127.0.0.1:" + port;
			vechi = Chei.Select(k => setari.AppSettings.Settings[k].Value).ToArray();
			foreach (string k in Chei) setari.AppSettings.Settings[k].Value = Adresa;
			setari.Save();
		}

		public void Dispose()
		{
			for (int i = 0; i < Chei.Length; i++) setari.AppSettings.Settings[Chei[i]].Value = vechi[i];
			setari.Save();
			server.Kill();
			server.WaitForExit();
		}
	}
}
