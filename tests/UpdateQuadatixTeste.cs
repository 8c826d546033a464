/*
 * Opens MessageBoxF dialogs non-modally, pumps the message loop once so Load has run, and then
 * inspects or clicks their private controls by name through Comun.Camp. The answer of a question
 * dialog comes back through the static GlobalClass.GlobalVar.
 */
using System.Windows.Forms;
using UpdateQuadatix;
using Xunit;

namespace Teste
{
	/// <summary>Dialogul de mesaj al actualizarii, prin propriul sau cod (sub Xvfb).</summary>
	public class UpdateQuadatixTeste
	{
		/// <summary>
		/// Show plus one DoEvents lets the dialog set control visibility before the assertions.
		/// </summary>
		static MessageBoxF Arata(MessageBoxF f) { f.Show(); Application.DoEvents(); return f; }

		[Theory]
		[InlineData("buttonDA", "DA")]
		[InlineData("buttonNU", "NU")]
		public void IntrebareaTip4IntoarceRaspunsul(string buton, string raspuns)
		{
			// Cleared so that an answer left over from an earlier test cannot satisfy the
			// assertion.
			GlobalClass.GlobalVar = "";
			var f = Arata(new MessageBoxF(4, "Actualizati ?", "Actualizare", ""));
			Assert.True(Comun.Camp<Button>(f, "buttonDA").Visible && Comun.Camp<Button>(f, "buttonNU").Visible);
			Comun.Camp<Button>(f, buton).PerformClick();
			Assert.Equal(raspuns, GlobalClass.GlobalVar);
			Assert.False(f.Visible);
		}

		[Fact]
		public void MesajulDeNouaRanduriTreceInCasetaCuDerulare()
		{
			var scurt = Arata(new MessageBoxF(1, "1\n2\n3\n4\n5\n6\n7\n8"));
			Assert.True(Comun.Camp<Label>(scurt, "MesajL").Visible);
			Assert.False(Comun.Camp<RichTextBox>(scurt, "MesT").Visible);
			// Eight lines stay in the label; a ninth switches the message to the scrolling
			// RichTextBox.
			var lung = Arata(new MessageBoxF(1, "1\n2\n3\n4\n5\n6\n7\n8\n9"));
			Assert.True(Comun.Camp<RichTextBox>(lung, "MesT").Visible);
			Assert.False(Comun.Camp<Label>(lung, "MesajL").Visible);
			scurt.Close(); lung.Close();
		}

		[Fact]
		public void EroareaFaraExplicatiiPrimesteSfatul()
		{
			var f = Arata(new MessageBoxF(3, "Eroare", "Titlu", ""));
			Assert.StartsWith("Ce puteti face ?", Comun.Camp<Label>(f, "ExpL").Text);
			var g = Arata(new MessageBoxF(3, "Eroare", "Titlu", "explicatia mea"));
			Assert.Equal("explicatia mea", Comun.Camp<Label>(g, "ExpL").Text);
			f.Close(); g.Close();
		}

		[Fact]
		public void ButonulDeExplicatiiMaresteFereastra()
		{
			var f = Arata(new MessageBoxF(0, "Atentie", "Titlu", "de ce"));
			Assert.True(f.Height < 410);
			// Before the click the height is below 410; picExp sets it to exactly 410 and hides
			// itself.
			Comun.Camp<Button>(f, "picExp").PerformClick();
			Assert.Equal(410, f.Height);
			Assert.False(Comun.Camp<Button>(f, "picExp").Visible);
			f.Close();
		}
	}
}
