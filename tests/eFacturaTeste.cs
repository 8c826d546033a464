/*
 * Builds the company rows and one invoice with two lines in a database made by Comun.BazaNoua,
 * then exercises eFactura: GetXmlFactura produces the UBL invoice XML, TrimiteFacturaXMLOAUTH
 * sends it to the SPV server at ServerSPV's address, and XMLtoPDF converts it. The AutorizareSPV
 * and eFactura_um forms write the authorization and unit-code rows that eFactura later reads.
 * Authorization state lives both in date_firma rows 867 to 869 and in the DF fields, and sending
 * needs a token obtained first through Autorizeaza. xUnit builds a new instance per test, so the
 * constructor's inserts and a new server are set up for every test; Dispose stops the server and
 * closes the database.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using MimeDor;
using Xunit;

namespace Teste
{
	/// <summary>
	/// e-Factura: XML-ul UBL / CIUS-RO al unei facturi, trimiterea in SPV si PDF-ul ANAF, pe
	/// inlocuitorul stubs/ServerSPV.py pornit pe un port liber 127.0.0.1 (adresele scrise in setarile
	/// programului, Quadatix.exe.config).
	/// </summary>
	public class eFacturaTeste : IDisposable
	{
		/// <summary>
		/// Every element below the Invoice root must be in one of the cac or cbc namespaces; the
		/// root itself is in inv.
		/// </summary>
		static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
		static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
		static readonly XNamespace inv = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
		// ordinea elementelor de pe primul nivel din schema UBL 2.1 Invoice
		static readonly string[] OrdineUBL = ("UBLExtensions UBLVersionID CustomizationID ProfileID ProfileExecutionID ID CopyIndicator UUID IssueDate IssueTime DueDate InvoiceTypeCode Note TaxPointDate DocumentCurrencyCode TaxCurrencyCode PricingCurrencyCode PaymentCurrencyCode PaymentAlternativeCurrencyCode AccountingCostCode AccountingCost LineCountNumeric BuyerReference InvoicePeriod OrderReference BillingReference DespatchDocumentReference ReceiptDocumentReference StatementDocumentReference OriginatorDocumentReference ContractDocumentReference AdditionalDocumentReference ProjectReference Signature AccountingSupplierParty AccountingCustomerParty PayeeParty BuyerCustomerParty SellerSupplierParty TaxRepresentativeParty Delivery DeliveryTerms PaymentMeans PaymentTerms PrepaidPayment AllowanceCharge TaxExchangeRate PricingExchangeRate PaymentExchangeRate PaymentAlternativeExchangeRate TaxTotal WithholdingTaxTotal LegalMonetaryTotal InvoiceLine").Split(' ');

		/// <summary>
		/// One server per test; its Adresa is the base of the authorization links and the address
		/// the program is expected to call.
		/// </summary>
		readonly ServerSPV server = new ServerSPV();
		/// <summary>
		/// IdFac is kept as text because it is concatenated straight into the SQL of later queries.
		/// </summary>
		string Conect, IdFac;
		DateFirma DF;

		public eFacturaTeste()
		{
			string DIR = Comun.BazaNoua();
			Conect = Program.GetConect(DIR);
			MidBase mb = new MidBase(Conect);
			// vanzatorul: randurile firmei in date_firma (IdVal, valoare), citite de DateFirma
			ArrayList rd = new ArrayList();
			// Each pair is (IdVal, value), but rd.Add puts the value first because the insert's
			// parameters are ordered Valoare, IdVal, IdFirma.
			foreach (string[] v in new[] { new[] { "2", "J12/34/2020" }, new[] { "3", "12345678" }, new[] { "4", "Str. Lunga 1" }, new[] { "50001", "Cluj-Napoca" }, new[] { "5", "Cluj" },
				new[] { "6", "RO49 AAAA 1B31 0075 9384 0000" }, new[] { "7", "Banca X" }, new[] { "8", "200" }, new[] { "9", "Cota TVA : 19%" }, new[] { "13", "4" },
				new[] { "886", "SellersItemIdentification" }, new[] { "885", "StandardItemIdentification" }, new[] { "881", "CommodityClassification" }, new[] { "871", "TSP" } })
				rd.Add(new ArrayList { v[1], v[0], "1" });
			mb.ExecSqlTransaction(rd, "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)");
			DF = new DateFirma();
			// DF is loaded only after the insert so that it reads the seller rows just written.
			DF.GetDate(Conect, "1", DIR);
			// factura ca la importul din RFactura: cumparator din Ungaria (judetul Pest), doua cote
			mb.ExecSqlFara("insert into facturi (Cumparator,NrReg,CodFiscal,Sediu,Judet,Oras,Cont,Banca,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,Status,PF,Mon,IdFirma,AnS,LunaS,ZiS,Obs) values ('Pesti Kft','','HU12345678','Fo utca 2','Pest','Budapest','','','130','19','FX','42','2024','3','5','0','PJ','RON','1','2024','4','4','Plata in 30 de zile')");
			IdFac = ((ArrayList)mb.ExecSql("select Id from facturi where SerieFac='FX' and NrFac=42")[0])[0].ToString();
			// Product 7's Obs1 value is expected later as the last item identifier of the Laptop
			// line.
			mb.ExecSqlFara("insert into produse (Id,Nume,IdFirma,Obs1) values (7,'Laptop','1','84713000')");
			mb.ExecSqlFara("insert into facturi_prod (IdFac,SerieFac,NrFac,NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA,IdFirma,TVA_text,CotaTVA,Cod,CodP,IdProd) values (" + IdFac + ",'FX','42','Laptop','buc','2','50','100','19','1','','19%','5941234567890','P-01','7')");
			// The second line has IdProd -1, an empty CotaTVA and ValTVA 0, so it becomes the 0%
			// subtotal.
			mb.ExecSqlFara("insert into facturi_prod (IdFac,SerieFac,NrFac,NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA,IdFirma,TVA_text,CotaTVA,Cod,CodP,IdProd) values (" + IdFac + ",'FX','42','Cafea','Kg','3','10','30','0','1','','','','','-1')");
			// The codes are keyed by upper-case units, while the invoice lines use "buc" and "Kg";
			// the XML test still expects H87 and KGM.
			mb.ExecSqlFara("insert into eFactura_um (IdFirma,UM,Cod) values ('1','BUC','H87'),('1','KG','KGM')");
		}

		public void Dispose()
		{
			// The server is stopped before the database is closed.
			server.Dispose();
			Comun.InchideBaza();
		}

		// autorizarea pe portal (ce face utilizatorul cu linkul) si token-ul luat dupa hash
		string Autorizeaza()
		{
			// A new random hash is unknown to the server, so the first lookup must answer NOK.
			string hash = Guid.NewGuid().ToString("N");
			Assert.Equal("NOK", new eFactura(Conect, DF).GetTokenDupaHash(hash));
			// Plays the user opening the portal link; after this request the same hash yields a
			// token.
			new WebClient().DownloadString(server.Adresa + "/web/authorize_anaf.php?hash=" + hash + "&cui=12345678&firma=FIRMA");
			Assert.Equal("OK", new eFactura(Conect, DF).GetTokenDupaHash(hash));
			return hash;
		}

		/// <summary>
		/// Walks a chain of child elements; a missing element makes the walk throw, which fails the
		/// calling test.
		/// </summary>
		static string V(XElement e, params XName[] cale)
		{
			foreach (XName n in cale) e = e.Element(n);
			return e.Value;
		}

		[Fact]
		public void GetXmlFacturaDaFacturaUBLCuTotaluriCoteSiParti()
		{
			XDocument d = XDocument.Parse(new eFactura(Conect, DF).GetXmlFactura(IdFac));
			XElement f = d.Root;
			Assert.Equal(inv + "Invoice", f.Name);
			// elementele de pe primul nivel sunt din schema UBL 2.1, in ordinea ei; restul in cac/cbc
			int[] poz = f.Elements().Select(e => Array.IndexOf(OrdineUBL, e.Name.LocalName)).ToArray();
			Assert.DoesNotContain(-1, poz);
			Assert.Equal(poz.OrderBy(p => p), poz);
			// Descendants leaves out the root, which is checked separately against inv.
			Assert.All(f.Descendants(), e => Assert.Contains(e.Name.Namespace, new[] { cac, cbc }));
			Assert.Equal("urn:cen.eu:en16931:2017#compliant#urn:efactura.mfinante.ro:CIUS-RO:1.0.1", V(f, cbc + "CustomizationID"));
			// The ID joins the series with the number padded to four digits: FX and 42 give
			// FX0042; DueDate comes from the AnS, LunaS and ZiS columns.
			Assert.Equal(new[] { "FX0042", "2024-03-05", "2024-04-04", "380", "RON" }, new[] { "ID", "IssueDate", "DueDate", "InvoiceTypeCode", "DocumentCurrencyCode" }.Select(n => V(f, cbc + n)));

			XElement v = f.Element(cac + "AccountingSupplierParty").Element(cac + "Party");
			// The seller's county Cluj becomes the code RO-CJ, and its tax number gets the RO
			// prefix.
			Assert.Equal(new[] { "RO-CJ", "RO", "RO12345678", "J12/34/2020" }, new[] { V(v, cac + "PostalAddress", cbc + "CountrySubentity"), V(v, cac + "PostalAddress", cac + "Country", cbc + "IdentificationCode"), V(v, cac + "PartyTaxScheme", cbc + "CompanyID"), V(v, cac + "PartyLegalEntity", cbc + "CompanyID") });
			XElement c = f.Element(cac + "AccountingCustomerParty").Element(cac + "Party");
			Assert.Equal(new[] { "Pesti Kft", "HU", "HU12345678", "Budapest" }, new[] { V(c, cac + "PartyLegalEntity", cbc + "RegistrationName"), V(c, cac + "PostalAddress", cac + "Country", cbc + "IdentificationCode"), V(c, cac + "PartyTaxScheme", cbc + "CompanyID"), V(c, cac + "PostalAddress", cbc + "CityName") });
			Assert.Equal("HU", V(f, cac + "Delivery", cac + "DeliveryLocation", cac + "Address", cac + "Country", cbc + "IdentificationCode"));

			// TVA pe cote: 19% standard, 0% livrare intracomunitara (cumparator din UE)
			XElement t = f.Element(cac + "TaxTotal");
			Assert.Equal("19.00", V(t, cbc + "TaxAmount"));
			// Each TaxSubtotal is flattened to "ID Percent Taxable Tax ReasonCode"; a missing
			// reason code casts to null and joins as empty, leaving the trailing space on the 19%
			// entry.
			Assert.Equal(new[] { "S 19 100.00 19.00 ", "K 0 30.00 0.00 VATEX-EU-IC" }, t.Elements(cac + "TaxSubtotal").Select(s => V(s, cac + "TaxCategory", cbc + "ID") + " " + V(s, cac + "TaxCategory", cbc + "Percent") + " " + V(s, cbc + "TaxableAmount") + " " + V(s, cbc + "TaxAmount") + " " + (string)s.Element(cac + "TaxCategory").Element(cbc + "TaxExemptionReasonCode")));
			XElement m = f.Element(cac + "LegalMonetaryTotal");
			// The tax-inclusive and payable amounts are 130.00 + 19.00 = 149.00.
			Assert.Equal(new[] { "130.00", "130.00", "149.00", "149.00" }, new[] { "LineExtensionAmount", "TaxExclusiveAmount", "TaxInclusiveAmount", "PayableAmount" }.Select(n => V(m, cbc + n)));

			XElement[] l = f.Elements(cac + "InvoiceLine").ToArray();
			Assert.Equal(2, l.Length);
			// Each line is flattened to quantity, unit code, line amount, price, name and then the
			// item identifiers in document order; the Cafea line has none.
			Assert.Equal(new[] { "2 H87 100.00 50.00 Laptop P-01 5941234567890 84713000", "3 KGM 30.00 10.00 Cafea" }, l.Select(x => string.Join(" ", new[] { V(x, cbc + "InvoicedQuantity"), (string)x.Element(cbc + "InvoicedQuantity").Attribute("unitCode"), V(x, cbc + "LineExtensionAmount"), V(x, cac + "Price", cbc + "PriceAmount"), V(x, cac + "Item", cbc + "Name") }.Concat(x.Element(cac + "Item").Elements().Where(e => e.Name.LocalName.EndsWith("Identification") || e.Name.LocalName == "CommodityClassification").Select(e => e.Value)))));
			Assert.Equal("0160", (string)l[0].Element(cac + "Item").Element(cac + "StandardItemIdentification").Element(cbc + "ID").Attribute("schemeID"));
			// The listID TSP comes from the date_firma row 871 inserted in the constructor.
			Assert.Equal("TSP", (string)l[0].Descendants(cbc + "ItemClassificationCode").Single().Attribute("listID"));
		}

		// categoria de TVA a liniei fara TVA si adresa cumparatorului, dupa firma, textul TVA, judet, oras si tara clientului
		[Theory]
		[InlineData("Cota TVA : 19%", "", "Zurich", "Zurich", "Elveția", "G VATEX-EU-G CH Zurich Zurich")]
		[InlineData("Cota TVA : 19%", "Taxare inversa", "București", "Sector 3", "", "AE VATEX-EU-AE RO RO-B SECTOR3")]
		[InlineData("Cota TVA : 19%", "Scutit art. 292", "jud. Ilfov", "Otopeni", "România", "E Scutit art. 292 RO RO-IF Otopeni")]
		[InlineData("Cota TVA : 19%", "", "Satu-Mare", "Carei", "", "Z  RO RO-SM Carei")]
		[InlineData("Neplatitor de TVA", "", "Cluj", "Dej", "", "O VATEX-EU-O RO RO-CJ Dej")]
		public void GetXmlFacturaAlegeCategoriaTVASiAdresaCIUSRO(string tva, string tvaText, string judet, string oras, string tara, string asteptat)
		{
			// DF.TVA is set directly rather than reloaded, so only this eFactura instance sees the
			// changed status.
			DF.TVA = tva;
			MidBase mb = new MidBase(Conect);
			mb.ExecSqlFara("insert into clienti (Id,Nume,Tara) values (5,'Client','" + tara + "')");
			mb.ExecSqlFara("update facturi set IdCl=5,Judet='" + judet + "',Oras='" + oras + "' where Id=" + IdFac);
			mb.ExecSqlFara("update facturi_prod set TVA_text='" + tvaText + "' where NumeProd='Cafea'");
			XElement f = XDocument.Parse(new eFactura(Conect, DF).GetXmlFactura(IdFac)).Root;
			// k is the last TaxCategory in document order, which in each case here is the category
			// of the Cafea line's subtotal; a is the buyer's single postal address.
			XElement k = f.Descendants(cac + "TaxCategory").Last(), a = f.Element(cac + "AccountingCustomerParty").Descendants(cac + "PostalAddress").Single();
			// The reason code falls back to the reason text, so "Scutit art. 292" yields category
			// E with that text, and an empty text with a RO buyer yields Z with nothing between.
			Assert.Equal(asteptat, string.Join(" ", V(k, cbc + "ID"), (string)k.Element(cbc + "TaxExemptionReasonCode") ?? (string)k.Element(cbc + "TaxExemptionReason"), V(a, cac + "Country", cbc + "IdentificationCode"), V(a, cbc + "CountrySubentity"), V(a, cbc + "CityName")));
			// neplatitorul nu are cod de TVA, nici cumparatorul lui
			Assert.Equal(tva == "Neplatitor de TVA" ? 0 : 2, f.Descendants(cac + "PartyTaxScheme").Count());
		}

		[Fact]
		public void TrimiteFacturaXMLOAUTHIntoarceIndexulSiIlScrieUndeIlCitestePrintFactura()
		{
			string hash = Autorizeaza();
			// Rows 867, 868 and 869, in IdVal order, hold the hash, the token and its validity,
			// and must match the DF fields.
			Assert.Equal(new[] { hash, DF.eFacturaToken, DF.eFacturaValabilitate }, new MidBase(Conect).ExecSql("select Valoare from date_firma where IdVal in (867,868,869) and IdFirma=1 order by IdVal").Cast<ArrayList>().Select(r => r[0].ToString()));
			eFactura e = new eFactura(Conect, DF);
			string xml = e.GetXmlFactura(IdFac);
			Assert.Equal("OK", e.TrimiteFacturaXMLOAUTH(false, xml, IdFac, "ana", "HU12345678"));
			// interogarea din PrintFactura.AdaugaXML
			ArrayList a = new MidBase(Conect).ExecSql("select A.IdDescarcare,B.RaspunsXML,A.IndexIncarcare from eFactura_loguri A left join eFactura_xml B on A.IdRequestXML=B.Id where A.IdFac=" + IdFac + " and A.Tip in ('Raspuns factura IndexIncarcare OAUTH 2.0','Raspuns factura IndexIncarcare') and A.Raspuns='ok' order by A.DataLog desc");
			Assert.Single(a);
			string index = ((ArrayList)a[0])[2].ToString();
			Assert.Matches("^[0-9]+$", index);
			// RaspunsXML holds the server reply and the sent XML separated by a blank line; the
			// reply carries the same index_incarcare value as the log row.
			string[] rr = ((ArrayList)a[0])[1].ToString().Split(new[] { "\n\n" }, StringSplitOptions.None);
			Assert.Contains("index_incarcare=\"" + index + "\"", rr[0]);
			Assert.Equal(xml, rr[1]);
		}

		[Theory]
		[InlineData("", 10, "nu este autorizata")]
		[InlineData("token-vechi", -1, "a expirat")]
		[InlineData("token-necunoscut", 10, "Eroare server 401")]
		[InlineData(null, 10, "respinsa")]
		public void TrimiteFacturaXMLOAUTHRefuzaFaraTokenValidSauXMLGresit(string token, int zile, string eroare)
		{
			string xml = new eFactura(Conect, DF).GetXmlFactura(IdFac);
			// null: token bun, XML stricat (serverul raspunde ExecutionStatus 1)
			if (token == null) { Autorizeaza(); xml = xml.Substring(0, 200); }
			else { DF.eFacturaToken = token; DF.eFacturaValabilitate = DateTime.Now.AddDays(zile).ToString("yyyy-MM-dd HH:mm:ss"); }
			string r = new eFactura(Conect, DF).TrimiteFacturaXMLOAUTH(false, xml, IdFac, "ana", "HU12345678");
			Assert.Contains(eroare, r);
			// Each refusal writes exactly one log row whose Raspuns equals the returned text and
			// whose IndexIncarcare stays empty.
			ArrayList a = new MidBase(Conect).ExecSql("select Raspuns,IndexIncarcare from eFactura_loguri where IdFac=" + IdFac);
			Assert.Equal(r, ((ArrayList)a.Cast<ArrayList>().Single())[0].ToString());
			Assert.Equal("", ((ArrayList)a[0])[1].ToString());
		}

		static void Apasa(Form f, string buton)
		{
			Comun.Camp<Button>(f, buton).PerformClick();
		}

		/// <summary>
		/// Returns "IdVal Valoare" strings for the authorization rows, ordered by IdVal, so missing
		/// rows show up as a shorter array.
		/// </summary>
		static string[] Autorizare(string Conect)
		{
			return new MidBase(Conect).ExecSql("select IdVal,Valoare from date_firma where IdVal in (867,868,869) and IdFirma=1 order by IdVal").Cast<ArrayList>().Select(r => r[0] + " " + r[1]).ToArray();
		}

		[Fact]
		public void AutorizareSPVPastreazaHashulSiDupaConfirmareTokenul()
		{
			string hash = Guid.NewGuid().ToString("N");
			AutorizareSPV f = new AutorizareSPV();
			f.Link_string = eFactura.PortalImplicit + "/web/authorize_anaf.php?hash=" + hash + "&cui=12345678&firma=FIRMA";
			f.Conect = Conect;
			f.IdFirma = "1";
			// The form fields are set before Show, which already stores the hash as row 867.
			f.NewHash = hash;
			using (Dialoguri d = new Dialoguri())
			{
				f.Show();
				Assert.Equal(new[] { "867 " + hash }, Autorizare(Conect));
				// confirmarea inainte de autorizare lasa firma in asteptare
				Apasa(f, "button2");
				// Only the hash row exists; no token or validity row has been written yet.
				Assert.Equal(new[] { "867 " + hash }, Autorizare(Conect));
				// utilizatorul deschide linkul (la portalul din setari) si autorizeaza
				string link = Comun.Camp<TextBox>(f, "LinkT").Text;
				// The link starts with server.Adresa although Link_string was built from
				// eFactura.PortalImplicit.
				Assert.StartsWith(server.Adresa + "/web/authorize_anaf.php?hash=" + hash, link);
				new WebClient().DownloadString(link);
				Apasa(f, "button2");
				// Dialoguri captured both confirmations: the first before authorization, the
				// second after it.
				Assert.Equal(2, d.Mesaje.Count);
				Assert.Contains("nu s-a facut inca", d.Mesaje[0]);
				Assert.Contains("a fost autorizata", d.Mesaje[1]);
			}
			// DF is reloaded so that the comparison uses the token and validity the form saved.
			DF.GetDate(Conect, "1", "");
			Assert.Equal(new[] { "867 " + hash, "868 " + DF.eFacturaToken, "869 " + DF.eFacturaValabilitate }, Autorizare(Conect));
			// The saved validity is more than 80 days ahead.
			Assert.True(DateTime.Parse(DF.eFacturaValabilitate) > DateTime.Now.AddDays(80));
		}

		[Fact]
		public void eFactura_umSalveazaCodurileFolositeDeGetXmlFactura()
		{
			eFactura_um f = new eFactura_um();
			f.DF = DF;
			// DF and uu are set before Show because the form's loading reads them.
			f.uu = new UserP();
			DataGridView g = Comun.Camp<DataGridView>(f, "Lista");
			using (new Dialoguri())
			{
				f.Show();
				// fiecare UM folosita, o data, cu codul ei
				Assert.Equal(new[] { "BUC H87", "KG KGM" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
				g.Rows[0].Cells[1].Value = "";
				// BUC gets an empty code and KG a lower-case code.
				g.Rows[1].Cells[1].Value = "tne";
				Apasa(f, "button1");
			}
			f.Close();
			// The expected values show that the typed code is used upper-cased (tne becomes TNE)
			// and that the blank mapping leaves the unit name in capitals.
			XElement x = XDocument.Parse(new eFactura(Conect, DF).GetXmlFactura(IdFac)).Root;
			// nemapata, unitatea trece asa cum e scrisa
			Assert.Equal(new[] { "BUC", "TNE" }, x.Descendants(cbc + "InvoicedQuantity").Select(q => (string)q.Attribute("unitCode")));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void XMLtoPDFSalveazaPdfulFacuteDinXMLSauIntoarceEroarea(bool bun)
		{
			// DIR is not created here; on success XMLtoPDF creates its Export subfolder.
			string DIR = Path.Combine(Path.GetTempPath(), "efactura_" + Guid.NewGuid().ToString("N"));
			string xml = new eFactura(Conect, DF).GetXmlFactura(IdFac);
			// The XML cut to 200 characters is not well-formed, which the server rejects.
			string r = new eFactura(Conect, DF).XMLtoPDF(false, bun ? xml : xml.Substring(0, 200), "ana", DIR);
			if (bun)
			{
				Assert.Equal("OK", r);
				// The file name is eFactura_ followed by the invoice ID, FX0042.
				byte[] b = File.ReadAllBytes(DIR + "/Export/eFactura_FX0042.pdf");
				Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(b, 0, 4));
				Assert.Contains("Pesti Kft", System.Text.Encoding.ASCII.GetString(b));
			}
			else
			{
				Assert.Contains("nok", r);
				// A rejected conversion leaves no Export folder behind.
				Assert.False(Directory.Exists(DIR + "/Export"));
			}
		}
	}
}
