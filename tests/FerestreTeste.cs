/*
 * Checks that UpdateComboProduse on Facturi, NIR and BonConsum copies the global product names
 * into each form's ComboProd and the global lists into the form's lists, keeping each entry at the
 * same index as its name. The globals are saved first and restored in finally, so other tests keep
 * their values.
 */
using System.Collections;
using System.Windows.Forms;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Ferestrele pe care SelectProd le reincarca dupa ce CitesteDate a citit nomenclatorul.</summary>
	public class FerestreTeste
	{
		[Fact]
		public void ActualizareaPuneNomenclatorulInComboSiListelePeAcelasiIndex()
		{
			object[] nume = GlobalClass.GlobalNumeProdCombo;
			ArrayList id = GlobalClass.GlobalIdPro4CL, val = GlobalClass.GlobalValTT, cod = GlobalClass.GlobalCodProd;
			try
			{
				GlobalClass.GlobalNumeProdCombo = new object[] { "Ciment", "Var" };
				GlobalClass.GlobalIdPro4CL = new ArrayList { "7", "3" };
				GlobalClass.GlobalValTT = new ArrayList { "11.90", "5.95" };
				GlobalClass.GlobalCodProd = new ArrayList { "C1", "V1" };
				Facturi f = new Facturi();
				// The stale item shows that the combo is replaced, not appended to.
				f.ComboProd.Items.Add("vechi");
				f.UpdateComboProduse();
				NIR n = new NIR();
				n.UpdateComboProduse();
				BonConsum b = new BonConsum();
				b.UpdateComboProduse();
				foreach (ComboBox c in new ComboBox[] { f.ComboProd, n.ComboProd, b.ComboProd })
					Assert.Equal(new object[] { "Ciment", "Var" }, new ArrayList(c.Items).ToArray());
				// Index 1 in every list belongs to "Var", the second name.
				Assert.Equal("3", f.IdPro4Cl[1]);
				Assert.Equal("5.95", n.ValProdTVA[1]);
				Assert.Equal("V1", b.CodProdus[1]);
			}
			finally
			{
				GlobalClass.GlobalNumeProdCombo = nume;
				GlobalClass.GlobalIdPro4CL = id; GlobalClass.GlobalValTT = val; GlobalClass.GlobalCodProd = cod;
			}
		}
	}
}
