/*
 * Builds a fresh database per test with two NIR receipts for product 1, writes invoices as raw
 * SQL, and checks the stock movements Gestiune derives from them. GetStoc gathers the lots per
 * product, and StocCalculatTotal runs them through FIFO ("0") or average cost ("1") to give the
 * cost of each exit and the lots left. The tests cover a date limit, several products, a sale
 * beyond stock, a reversal and a proforma. Ramas sums the remaining lots the way the stock screens
 * do.
 */
using System;
using System.Collections;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>Stocul (Gestiune): intrari NIR si iesiri pe facturi, dupa metoda firmei.</summary>
	public class GestiuneTeste
	{
		/// <summary>
		/// Passed as a date to mean no limit; Ramas also passes true to GetStoc when it gets this
		/// value.
		/// </summary>
		static readonly DateTime Nelimitat = new DateTime(1900, 1, 1);
		MidBase mb;
		Gestiune g;

		// baza noua cu doua NIR-uri pe produsul 1, gestiunea 1: 10 buc la 5 (5.95 cu TVA), apoi 10 buc la 8 (9.52)
		void Baza()
		{
			string Conect = Program.GetConect(Comun.BazaNoua());
			mb = new MidBase(Conect);
			g = new Gestiune("1", Conect, 2, 2);
			Nir("1", "2024", "1", "10", "Furnizor A", "1", "10", "5", "5.95");
			Nir("2", "2024", "2", "10", "Furnizor B", "1", "10", "8", "9.52");
		}

		// ca in DateFF.ProgramBlanco: antetul nir, apoi linia nir_prod
		void Nir(string nr, string an, string luna, string zi, string furnizor, string idprod, string cant, string pf, string pc)
		{
			// The returned id links the nir_prod line to this header.
			string id = mb.ExecSqlFaraID("insert into nir (Nr,An,Luna,Zi,Furnizor,Auto,TipDoc,NrDoc,Valoare,IdFirma,IdG,ValoareTva) values ('" + nr + "','" + an + "','" + luna + "','" + zi + "','" + furnizor + "','-','Factura Fiscala','F" + nr + "','0','1','1','0')", "nir");
			decimal c = decimal.Parse(cant), f = decimal.Parse(pf), t = decimal.Parse(pc);
			// The derived values for NIR 1 are: TVAU 5.95 - 5 = 0.95, ValoareUF 10 x 5 = 50 and
			// ValoareUC 10 x 5.95 = 59.50. The sale price is always 12 + 2.28 = 14.28, and CantD,
			// CantR and CantRamasa all start at the received quantity.
			Assert.True(mb.ExecSqlFara("insert into nir_prod (IdNir,IdProd,UM,PretUF,TVAU,PretUC,ValoareUF,ValoareUC,Mon,PretVF,TVAV,PretVC,ValoareVF,ValoareVC,CantD,CantR,CantRamasa) values ('" + id + "','" + idprod + "','buc','" + pf + "','" + (t - f) + "','" + pc + "','" + (c * f) + "','" + (c * t) + "','RON','12','2.28','14.28','" + (c * 12) + "','" + (c * 14.28m) + "','" + cant + "','" + cant + "','" + cant + "')"));
		}

		void Factura(string status, string nr, string data, string cant)
		{
			decimal c = decimal.Parse(cant);
			// The date is "yyyyMMdd", so "20240310" gives An 2024, Luna 03 and Zi 10.
			string id = mb.ExecSqlFaraID("insert into facturi (SerieFac,NrFac,An,Luna,Zi,Status,Cumparator,Mon,IdFirma) values ('FA','" + nr + "','" + data.Substring(0, 4) + "','" + data.Substring(4, 2) + "','" + data.Substring(6, 2) + "','" + status + "','Client','RON','1')", "facturi");
			// The line is priced at 12 plus 2.28 VAT per unit: 15 units give a ValTotal of 180,
			// which is the VFT_ies expected below.
			Assert.True(mb.ExecSqlFara("insert into facturi_prod (IdFac,IdProd,IdG,Cantitate,Pret,ValTotal,ValTVA) values ('" + id + "','1','1','" + cant + "','12','" + (c * 12) + "','" + (c * 2.28m) + "')"));
		}

		// loturile ramase (ca SelectProd si DateFF.ProgramBlanco): cantitatea si valoarea fara TVA
		decimal[] Ramas(DateTime pana, string STOCtip)
		{
			ArrayList st = g.GetStoc("-1", "-1", Nelimitat, pana, pana == Nelimitat);
			decimal[] r = new decimal[2];
			// Only entry lots (Tip 0) may remain; their leftover quantity and value without VAT
			// are added up.
			foreach (ObStoc o in g.StocCalculatTotal("1", "-1", pana, false, false, Nelimitat, st, STOCtip))
			{
				Assert.Equal(0, o.Tip);
				r[0] += o.CantitateRamasa;
				r[1] += o.VFT_int;
			}
			return r;
		}

		/// <summary>
		/// FIFO: 10 x 5 + 5 x 8 = 90, or 59.50 + 5 x 9.52 = 107.10 with VAT. CPM: 130 / 20 = 6.50 x
		/// 15 = 97.50, and 7.735 x 15 = 116.025, rounded to 116.03.
		/// </summary>
		[Theory]
		[InlineData("0", 90.00, 107.10, 40.00)]	// FIFO: 10 x 5 + 5 x 8; raman 5 x 8
		[InlineData("1", 97.50, 116.03, 32.50)]	// CPM: mediu 130 / 20 = 6.50 (154.70 / 20 = 7.735 cu TVA)
		public void DouaIntrariSiOIesireDupaMetodaStocului(string STOCtip, double costF, double costC, double ramasF)
		{
			Baza();
			Factura("0", "1", "20240310", "15");
			// ca IntrariIesiriSTOC: perioada de la 1 februarie; primul NIR conteaza la cost, dar nu se listeaza
			DateTime pana = new DateTime(2024, 12, 31);
			// Starting on 1 February hides NIR 1 (January) from the listing, but its lot still
			// feeds the exit cost.
			ArrayList m = g.StocCalculatTotal("1", "-1", pana, false, true, new DateTime(2024, 2, 1), g.GetStoc("-1", "-1", Nelimitat, pana, false), STOCtip);
			Assert.Equal(2, m.Count);
			Assert.Equal("Nir nr. 2", ((ObStoc)m[0]).Document);
			ObStoc ies = (ObStoc)m[1];
			Assert.Equal("Factura FA 1", ies.Document);
			Assert.Equal(1, ies.Tip);
			Assert.Equal(15m, ies.Cantitate);
			Assert.Equal((decimal)costF, ies.VFT_int);
			Assert.Equal((decimal)costC, ies.VCT_int);
			Assert.Equal(180m, ies.VFT_ies);
			// DocInt lists the lots the exit drew from, in order, with the supplier at index 1.
			Assert.Equal("Furnizor A", ((ArrayList)ies.DocInt[0])[1]);
			Assert.Equal("Furnizor B", ((ArrayList)ies.DocInt[1])[1]);
			Assert.Equal(new decimal[] { 5, (decimal)ramasF }, Ramas(Nelimitat, STOCtip));
		}

		[Fact]
		public void LimitaDeDataLasaAfaraMiscarileUlterioare()
		{
			Baza();
			Factura("0", "1", "20240310", "15");
			DateTime pana = new DateTime(2024, 2, 28);
			// With the limit at 28 February both receipts count and the March invoice does not: 20
			// units worth 10 x 5 + 10 x 8 = 130 remain.
			Assert.Equal(2, ((ArrayList)g.GetStoc("1", "-1", Nelimitat, pana, false)[1]).Count);
			Assert.Equal(new decimal[] { 20, 130 }, Ramas(pana, "0"));
		}

		[Fact]
		public void ToateProduseleAuFiecareIntrareaLor()
		{
			Baza();
			Nir("3", "2024", "2", "11", "Furnizor C", "2", "4", "3", "3.57");
			ArrayList st = g.GetStoc("-1", "-1", Nelimitat, Nelimitat, true);
			// The outer list is indexed by product id: st[1] holds product 1's two lots and st[2]
			// holds product 2's.
			Assert.Equal(new decimal[] { 10, 10 }, new decimal[] { ((ObStoc)((ArrayList)st[1])[0]).Cantitate, ((ObStoc)((ArrayList)st[1])[1]).Cantitate });
			ObStoc o = (ObStoc)((ArrayList)st[2])[0];
			Assert.Equal(new object[] { "2", 0, 4m, 3m, "Nir nr. 3", "Furnizor C" }, new object[] { o.IdProd, o.Tip, o.Cantitate, o.PUFT_int, o.Document, o.Furnizor });
			Assert.Empty((ArrayList)g.GetStoc("2", "-1", Nelimitat, Nelimitat, false)[1]);
		}

		/// <summary>
		/// The 20 January sale of 15 with only 10 in stock leaves 5 x 8 = 40. Reversing 3 at a cost
		/// of 90 / 15 = 6 leaves 5 + 3 = 8 units worth 40 + 18 = 58. A proforma (status 3) leaves
		/// 20 units and 130 untouched.
		/// </summary>
		[Theory]
		[InlineData("0", "20240120", "0", 5, 40.00)]	// vandut 15 din 10: lipsa de 5 se scade din NIR-ul urmator
		[InlineData("0", "20240310", "-3", 8, 58.00)]	// stornare 3: revin la costul iesirii (90 / 15 = 6)
		[InlineData("3", "20240310", "0", 20, 130.00)]	// proforma nu scade din stoc
		public void StocNegativStornareSiProforma(string status, string data, string storno, int cant, double valoare)
		{
			Baza();
			Factura(status, "1", data, "15");
			if (storno != "0") Factura(status, "2", "20240320", storno);
			Assert.Equal(new decimal[] { cant, (decimal)valoare }, Ramas(Nelimitat, "0"));
		}
	}
}
