using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
		/// Controlul ferestrei cu numele dat (din designer).
		/// </summary>
		public static T Control<T>(Control f, string nume) where T : Control
		{
			return (T)f.Controls.Find(nume, true)[0];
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

		public Dialoguri(string buton = "picOk")
		{
			this.buton = buton;
			Application.Idle += Raspunde;
		}

		static object Camp(Form f, string nume) => f.GetType().GetField(nume, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);

		void Raspunde(object s, EventArgs e)
		{
			foreach (Form f in Application.OpenForms)
			{
				if (!f.Visible || !f.Modal) continue;
				if (f is MimeDor.MessageBoxF)
				{
					Mesaje.Add(((Label)Camp(f, "MesajL")).Text);
					Button b = (Button)Camp(f, buton);
					if (!b.Visible) b = (Button)Camp(f, "picOk");
					if (b.Visible) b.PerformClick(); else f.Close();
				}
				else if (f.GetType().Name.Contains("MessageBox"))
				{
					Mesaje.Add((Camp(f, "msgbox_text") ?? f.Text).ToString());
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
		}
	}
}
