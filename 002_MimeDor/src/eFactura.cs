using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace MimeDor
{
	/// <summary>
	/// Clientul e-Factura (SPV): factura din baza de date ca XML UBL 2.1 dupa regulile CIUS-RO,
	/// trimiterea ei cu token-ul OAUTH, transformarea XML in PDF si token-ul luat de pe portalul de
	/// autorizare dupa hash. Adresele serverelor sunt in fisierul de setari al programului
	/// (appSettings eFacturaPortal, eFacturaApi, eFacturaPdf); implicit serverele reale.
	/// </summary>
	public class eFactura
	{
		// portalul din linkul de autorizare construit in DateFF
		public const string PortalImplicit = "https://api.invoice-portal.example";
		private string Conect;
		private DateFirma DF;
		private static readonly CultureInfo EN = CultureInfo.InvariantCulture;

		public eFactura(string Conect, DateFirma DF)
		{
			this.Conect = Conect;
			this.DF = DF;
		}

		/// <summary>
		/// Adresa unui server din appSettings-ul programului (Quadatix.exe.config); lipsa ei da serverul real.
		/// </summary>
		public static string Adresa(string nume, string implicit_)
		{
			try
			{
				KeyValueConfigurationElement e = ConfigurationManager.OpenExeConfiguration(typeof(eFactura).Assembly.Location).AppSettings.Settings[nume];
				if (e != null && e.Value.Length > 0) return e.Value.TrimEnd('/');
			}
			catch { }
			return implicit_;
		}

		/// <summary>
		/// Factura cu Id-ul dat ca XML UBL 2.1 / CIUS-RO. "" cand factura nu exista, "0" cand documentul
		/// nu este o factura de trimis (proforma, aviz, anulata).
		/// </summary>
		public string GetXmlFactura(string IdFactura)
		{
			ArrayList rf = Sql("select A.SerieFac,A.NrFac,A.An,A.Luna,A.Zi,A.AnS,A.LunaS,A.ZiS,A.Cumparator,A.CodFiscal,A.NrReg,A.Sediu,A.Judet,A.Oras,A.Mon,A.Obs,A.Status,B.Tara,B.Email,B.Tel1 from facturi A left join clienti B on A.IdCl=B.Id where A.Id=@p0 and A.IdFirma=@p1", IdFactura, DF.IdFirma);
			if (rf.Count == 0) return "";
			string[] F = (string[])((ArrayList)rf[0]).ToArray(typeof(string));
			// se trimit doar facturile emise (status 0, 1, 4, 7)
			if (F[16].Length != 1 || "0147".IndexOf(F[16]) < 0) return "0";

			ListaTari lt = new ListaTari();
			// tara cumparatorului: din fisa clientului, altfel dupa judet (judetele straine din ListaTari)
			string tara = F[17].Length == 2 ? F[17].ToUpper() : lt.GetIso2(F[17]);
			if (tara == "") tara = lt.GetIso2(lt.GetTaraJud(F[12]));
			if (tara == "") tara = "RO";
			bool faraTVA = DF.TVA == "Neplatitor de TVA";
			string mon = F[14].ToUpper() == "LEI" || F[14] == "" ? "RON" : F[14].ToUpper();
			string cm = " currencyID=\"" + mon + "\"";

			// codurile UN/ECE ale unitatilor de masura, din maparea ferestrei eFactura_um
			Dictionary<string, string> um = new Dictionary<string, string>();
			foreach (ArrayList r in Sql("select UM,Cod from eFactura_um where IdFirma=@p0", DF.IdFirma)) um[r[0].ToString().Trim().ToUpper()] = r[1].ToString();

			// unde merge fiecare camp al produsului (Obs1-4 din produse, codul EAN, codul produsului)
			string[] unde = { DF.eFacturaObs1, DF.eFacturaObs2, DF.eFacturaObs3, DF.eFacturaObs4, DF.eFacturaCodEAN, DF.eFacturaCodProdus };
			string[] liste = { DF.eFacturaObs1Lista, DF.eFacturaObs2Lista, DF.eFacturaObs3Lista, DF.eFacturaObs4Lista, DF.eFacturaCodEANLista, DF.eFacturaCodProdusLista };
			string[] numeCamp = { DF.CampObs1Nume, DF.CampObs2Nume, DF.CampObs3Nume, DF.CampObs4Nume, "Cod EAN", "Cod produs" };

			string linii = "", note = "";
			decimal totalNet = 0, totalTVA = 0;
			int nr = 0;
			// subtotalurile de TVA pe categorie si cota, in ordinea aparitiei
			List<string> chei = new List<string>();
			Dictionary<string, decimal[]> subt = new Dictionary<string, decimal[]>();
			Dictionary<string, string> motiv = new Dictionary<string, string>();
			ArrayList rp = Sql("select A.NumeProd,A.UM,A.Cantitate,A.Pret,A.ValTotal,A.ValTVA,A.Cod,A.CodP,A.TVA_text,A.CotaTVA,A.ValD,A.NumeDis,A.IdProd,A.IdG,B.Obs1,B.Obs2,B.Obs3,B.Obs4 from facturi_prod A left join produse B on B.Id=abs(A.IdProd) where A.IdFirma=@p0 and A.SerieFac=@p1 and A.NrFac=@p2 order by A.Id", DF.IdFirma, F[0], F[1]);
			foreach (ArrayList r in rp)
			{
				string[] P = (string[])r.ToArray(typeof(string));
				// randurile doar cu text (IdProd si IdG -2) devin note ale facturii
				if (P[12] == "-2" && P[13] == "-2") { note += E("cbc:Note", P[0]); continue; }
				decimal cant = Zec(P[2]), pret = Zec(P[3]), net = Rot(Zec(P[4])), tva = Rot(Zec(P[5])), dis = Rot(Zec(P[10]));
				decimal cota = P[9].Length > 0 ? Zec(P[9].Replace("%", "").Trim()) : (net != 0 ? Math.Round(tva / net * 100, 0, MidpointRounding.AwayFromZero) : 0);
				// discountul (ValD) e cu TVA: partea fara TVA scade din linie, restul din TVA, ca in D394
				decimal disNet = 0;
				if (dis != 0 && DF.Accize == "0")
				{
					disNet = Rot(dis / (1 + cota / 100));
					net -= disNet; tva -= dis - disNet;
				}
				string cat = Categorie(cota, P[8], tara);
				string cheie = cat + "|" + cota.ToString(EN);
				if (!subt.ContainsKey(cheie)) { chei.Add(cheie); subt[cheie] = new decimal[2]; motiv[cheie] = P[8]; }
				subt[cheie][0] += net; subt[cheie][1] += tva;
				totalNet += net; totalTVA += tva;
				// pretul nu poate fi negativ: la storno semnul trece pe cantitate
				if (pret < 0) { pret = -pret; cant = -cant; }

				string desc = "", cumparator = "", vanzator = "", standard = "", clase = "";
				string[] val = { P[14], P[15], P[16], P[17], P[6], P[7] };
				for (int i = 0; i < 6; i++)
				{
					if (val[i].Trim().Length == 0) continue;
					if (unde[i] == "CommodityClassification") clase += "<cac:CommodityClassification><cbc:ItemClassificationCode listID=\"" + X(liste[i]) + "\">" + X(val[i]) + "</cbc:ItemClassificationCode></cac:CommodityClassification>";
					else if (unde[i] == "BuyersItemIdentification" && cumparator == "") cumparator = "<cac:BuyersItemIdentification>" + E("cbc:ID", val[i]) + "</cac:BuyersItemIdentification>";
					else if (unde[i] == "SellersItemIdentification" && vanzator == "") vanzator = "<cac:SellersItemIdentification>" + E("cbc:ID", val[i]) + "</cac:SellersItemIdentification>";
					// codul standard (GTIN) cere schema 0160
					else if (unde[i] == "StandardItemIdentification" && standard == "") standard = "<cac:StandardItemIdentification><cbc:ID schemeID=\"0160\">" + X(val[i]) + "</cbc:ID></cac:StandardItemIdentification>";
					// "Desciption" este textul pe care il salveaza DateFF
					else if (unde[i] == "Desciption" || unde[i] == "Description") desc += (desc.Length > 0 ? "; " : "") + (numeCamp[i].Length > 0 ? numeCamp[i] + ": " : "") + val[i];
				}
				string cod;
				if (!um.TryGetValue(P[1].Trim().ToUpper(), out cod)) cod = P[1].Trim().ToUpper();
				linii += "\n<cac:InvoiceLine>" + E("cbc:ID", (++nr).ToString()) + "<cbc:InvoicedQuantity unitCode=\"" + X(cod) + "\">" + cant.ToString("0.######", EN) + "</cbc:InvoicedQuantity>"
					+ "<cbc:LineExtensionAmount" + cm + ">" + S(net) + "</cbc:LineExtensionAmount>"
					+ (disNet != 0 ? "<cac:AllowanceCharge><cbc:ChargeIndicator>false</cbc:ChargeIndicator>" + E("cbc:AllowanceChargeReason", P[11].Length > 0 ? P[11] : "Discount") + "<cbc:Amount" + cm + ">" + S(disNet) + "</cbc:Amount></cac:AllowanceCharge>" : "")
					+ "<cac:Item>" + (desc.Length > 0 ? E("cbc:Description", desc) : "") + E("cbc:Name", P[0]) + cumparator + vanzator + standard + clase
					+ "<cac:ClassifiedTaxCategory>" + E("cbc:ID", cat) + (cat != "O" ? E("cbc:Percent", cota.ToString("0.##", EN)) : "") + "<cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:ClassifiedTaxCategory></cac:Item>"
					+ "<cac:Price><cbc:PriceAmount" + cm + ">" + Math.Round(pret, 6).ToString("0.00####", EN) + "</cbc:PriceAmount></cac:Price></cac:InvoiceLine>";
			}

			string s = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" xmlns:cac=\"urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2\" xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\">";
			s += "\n<cbc:CustomizationID>urn:cen.eu:en16931:2017#compliant#urn:efactura.mfinante.ro:CIUS-RO:1.0.1</cbc:CustomizationID>";
			s += "\n" + E("cbc:ID", F[0] + F[1].PadLeft(DF.NrC, '0')) + E("cbc:IssueDate", Data(F[2], F[3], F[4]));
			if (Data(F[5], F[6], F[7]).Length > 0) s += E("cbc:DueDate", Data(F[5], F[6], F[7]));
			s += "\n<cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>";
			if (F[15].Trim().Length > 0) s += "\n" + E("cbc:Note", F[15]);
			if (DF.TvaIncasare != "0" && DF.TvaIncasare != "") s += "\n" + E("cbc:Note", "TVA la incasare");
			s += note + "\n" + E("cbc:DocumentCurrencyCode", mon);
			// la alta moneda TVA-ul se da si in lei, la cursul zilei facturii
			decimal curs = 0;
			if (mon != "RON")
			{
				ArrayList c = Sql("select Valoare from curs where Valuta=@p0 and An=@p1 and Luna=@p2 and Zi=@p3", F[14], F[2], F[3], F[4]);
				if (c.Count > 0) curs = Zec(((ArrayList)c[0])[0].ToString());
				if (curs != 0) s += E("cbc:TaxCurrencyCode", "RON");
			}

			// vanzatorul: firma curenta
			string codV = DF.Cod.ToUpper().Replace(" ", "");
			if (!faraTVA && codV.Length > 0 && char.IsDigit(codV[0])) codV = "RO" + codV;
			string contact = E("cbc:Name", DF.ContactNume) + E("cbc:Telephone", DF.ContactTelefon) + E("cbc:ElectronicMail", DF.ContactEmail);
			s += "\n<cac:AccountingSupplierParty><cac:Party>";
			if (DF.ContactIdFurnizor.Length > 0) s += "<cac:PartyIdentification><cbc:ID" + (DF.ContactSchemeId.Length > 0 ? " schemeID=\"" + X(DF.ContactSchemeId) + "\"" : "") + ">" + X(DF.ContactIdFurnizor) + "</cbc:ID></cac:PartyIdentification>";
			s += Parte(DF.NumeFirma, codV, DF.Reg, DF.Sediul, DF.Oras, DF.Judet, "RO", faraTVA, DF.Capital.Length > 0 ? "Capital social: " + DF.Capital : "", contact);
			s += "</cac:Party></cac:AccountingSupplierParty>";
			// cumparatorul: datele de pe factura, tara si contactul din fisa clientului
			s += "\n<cac:AccountingCustomerParty><cac:Party>";
			s += Parte(F[8], F[9].ToUpper().Replace(" ", ""), F[10], F[11], F[13], F[12], tara, faraTVA, "", E("cbc:Telephone", F[19]) + E("cbc:ElectronicMail", F[18]));
			s += "</cac:Party></cac:AccountingCustomerParty>";
			// livrarea intracomunitara cere data livrarii si tara de destinatie
			if (chei.Exists(k => k.StartsWith("K|")))
				s += "\n<cac:Delivery>" + E("cbc:ActualDeliveryDate", Data(F[2], F[3], F[4])) + "<cac:DeliveryLocation><cac:Address><cac:Country>" + E("cbc:IdentificationCode", tara) + "</cac:Country></cac:Address></cac:DeliveryLocation></cac:Delivery>";
			string iban = DF.Cont.ToUpper().Replace(" ", "").Replace(".", "");
			if (iban.Length > 0) s += "\n<cac:PaymentMeans><cbc:PaymentMeansCode>42</cbc:PaymentMeansCode><cac:PayeeFinancialAccount>" + E("cbc:ID", iban) + (DF.Banca.Length > 0 ? E("cbc:Name", DF.Banca) : "") + "</cac:PayeeFinancialAccount></cac:PaymentMeans>";

			s += "\n<cac:TaxTotal><cbc:TaxAmount" + cm + ">" + S(totalTVA) + "</cbc:TaxAmount>";
			foreach (string k in chei)
			{
				string cat = k.Substring(0, k.IndexOf('|'));
				s += "\n<cac:TaxSubtotal><cbc:TaxableAmount" + cm + ">" + S(subt[k][0]) + "</cbc:TaxableAmount><cbc:TaxAmount" + cm + ">" + S(subt[k][1]) + "</cbc:TaxAmount><cac:TaxCategory>" + E("cbc:ID", cat);
				if (cat != "O") s += E("cbc:Percent", Zec(k.Substring(k.IndexOf('|') + 1)).ToString("0.##", EN));
				// motivul scutirii, cerut pentru toate categoriile fara TVA in afara de Z
				if (cat == "E") s += E("cbc:TaxExemptionReason", motiv[k].Length > 0 ? motiv[k] : "Scutit de TVA");
				else if (cat != "S" && cat != "Z") s += E("cbc:TaxExemptionReasonCode", "VATEX-EU-" + (cat == "K" ? "IC" : cat));
				s += "<cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:TaxCategory></cac:TaxSubtotal>";
			}
			s += "</cac:TaxTotal>";
			if (curs != 0) s += "\n<cac:TaxTotal><cbc:TaxAmount currencyID=\"RON\">" + S(totalTVA * curs) + "</cbc:TaxAmount></cac:TaxTotal>";
			s += "\n<cac:LegalMonetaryTotal><cbc:LineExtensionAmount" + cm + ">" + S(totalNet) + "</cbc:LineExtensionAmount><cbc:TaxExclusiveAmount" + cm + ">" + S(totalNet) + "</cbc:TaxExclusiveAmount>"
				+ "<cbc:TaxInclusiveAmount" + cm + ">" + S(totalNet + totalTVA) + "</cbc:TaxInclusiveAmount><cbc:PayableAmount" + cm + ">" + S(totalNet + totalTVA) + "</cbc:PayableAmount></cac:LegalMonetaryTotal>";
			return s + linii + "\n</Invoice>";
		}

		/// <summary>
		/// Trimite XML-ul facturii in SPV cu token-ul OAUTH al firmei (Test sau DF.eFacturaTest: mediul de
		/// test). "OK" cand s-a primit indexul de incarcare, altfel textul erorii. Raspunsul se scrie in
		/// eFactura_loguri; la reusita XML-ul trimis intra in eFactura_xml (citite de PrintFactura).
		/// </summary>
		public string TrimiteFacturaXMLOAUTH(bool Test, string XML, string IdFactura, string Utilizator, string CodFiscal)
		{
			string rasp;
			try
			{
				DateTime v;
				if (DF.eFacturaToken.Length == 0 || !DateTime.TryParse(DF.eFacturaValabilitate, out v) || v < DateTime.Now)
					throw new Exception("Aplicatia nu este autorizata sau autorizarea a expirat (" + DF.eFacturaValabilitate + ")! Reautorizati aplicatia din Configurare - Date Firma : e-Factura.");
				string cif = "";
				foreach (char c in DF.Cod) if (char.IsDigit(c)) cif += c;
				// cumparatorul cu cod de alta tara (litere in fata, altele decat RO) este extern
				string cf = CodFiscal.ToUpper().Trim();
				bool ext = cf.Length > 1 && char.IsLetter(cf[0]) && char.IsLetter(cf[1]) && !cf.StartsWith("RO");
				string tip;
				string h = Encoding.UTF8.GetString(Cere(Adresa("eFacturaApi", "https://api.anaf.ro") + "/" + Mediu(Test) + "/FCTEL/rest/upload?standard=UBL&cif=" + cif + (ext ? "&extern=DA" : ""), XML, DF.eFacturaToken, out tip)).Trim();
				XmlDocument d = new XmlDocument();
				d.LoadXml(h);
				string index = d.DocumentElement.GetAttribute("index_incarcare");
				if (d.DocumentElement.GetAttribute("ExecutionStatus") != "0" || index.Length == 0)
				{
					string er = "";
					foreach (XmlElement e in d.GetElementsByTagName("Errors")) er += e.GetAttribute("errorMessage") + " ";
					throw new Exception("Factura a fost respinsa: " + er + h);
				}
				// raspunsul si XML-ul trimis, despartite de un rand gol (PrintFactura il ataseaza la PDF)
				string idXml = ((ArrayList)Sql("insert into eFactura_xml (RaspunsXML) values (@p0); select last_insert_rowid()", h.Replace("\n\n", "\n") + "\n\n" + XML)[0])[0].ToString();
				Sql("insert into eFactura_loguri (IdFac,Tip,Raspuns,IndexIncarcare,IdRequestXML,DataLog,UserL) values (@p0,'Raspuns factura IndexIncarcare OAUTH 2.0','ok',@p1,@p2,@p3,@p4)", IdFactura, index, idXml, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Utilizator);
				return "OK";
			}
			catch (Exception ex) { rasp = ex.Message; }
			Sql("insert into eFactura_loguri (IdFac,Tip,Raspuns,DataLog,UserL) values (@p0,'Raspuns factura IndexIncarcare OAUTH 2.0',@p1,@p2,@p3)", IdFactura, rasp, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Utilizator);
			return rasp;
		}

		/// <summary>
		/// Transforma XML-ul facturii in PDF-ul ANAF, salvat in DIR/Export/eFactura_SERIE_NUMAR.pdf.
		/// "OK" sau textul erorii (validarea esuata vine de la server ca text JSON).
		/// </summary>
		public string XMLtoPDF(bool Test, string XML, string Utilizator, string DIR)
		{
			string rasp = "OK";
			try
			{
				string tip;
				byte[] b = Cere(Adresa("eFacturaPdf", "https://webservicesp.anaf.ro") + "/" + Mediu(Test) + "/FCTEL/rest/transformare/FACT1", XML, "", out tip);
				if (tip.IndexOf("pdf") < 0) rasp = Encoding.UTF8.GetString(b);
				else
				{
					XmlDocument d = new XmlDocument();
					d.LoadXml(XML);
					string nume = d.GetElementsByTagName("cbc:ID")[0].InnerText;
					foreach (char c in Path.GetInvalidFileNameChars()) nume = nume.Replace(c, '_');
					Directory.CreateDirectory(DIR + "/Export");
					File.WriteAllBytes(DIR + "/Export/eFactura_" + nume + ".pdf", b);
				}
			}
			catch (Exception ex) { rasp = ex.Message; }
			Sql("insert into eFactura_loguri (Tip,Raspuns,DataLog,UserL) values ('Transformare XML in PDF',@p0,@p1,@p2)", rasp == "OK" ? "ok" : rasp, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Utilizator);
			return rasp;
		}

		/// <summary>
		/// Cere portalului token-ul dat pentru hash dupa autorizare si il pastreaza in randurile firmei
		/// (eFacturaHash 867, eFacturaToken 868, eFacturaValabilitate 869) si in DF. "OK", "NOK" cat
		/// timp autorizarea nu s-a facut, altfel textul erorii.
		/// </summary>
		public string GetTokenDupaHash(string hash)
		{
			try
			{
				string tip;
				string r = Encoding.UTF8.GetString(Cere(Adresa("eFacturaPortal", PortalImplicit) + "/web/token_anaf.php?hash=" + WebUtility.UrlEncode(hash), null, "", out tip)).Trim();
				if (r == "NOK") return r;
				Newtonsoft.Json.Linq.JObject j = Newtonsoft.Json.Linq.JObject.Parse(r);
				string token = (string)j["token"], valabilitate = (string)j["valabilitate"];
				Sql("delete from date_firma where IdVal in (867,868,869) and IdFirma=@p0", DF.IdFirma);
				Sql("insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,867,@p3),(@p1,868,@p3),(@p2,869,@p3)", hash, token, valabilitate, DF.IdFirma);
				DF.eFacturaHash = hash;
				DF.eFacturaToken = token;
				DF.eFacturaValabilitate = valabilitate;
				return "OK";
			}
			catch (Exception ex) { return ex.Message; }
		}

		// categoria de TVA a liniei (EN 16931): S cu cota, O neplatitor, AE taxare inversa, E scutit,
		// K livrare intracomunitara, G export, Z cota zero
		private string Categorie(decimal cota, string tvaText, string tara)
		{
			if (DF.TVA == "Neplatitor de TVA") return "O";
			if (cota != 0) return "S";
			string t = Fara(tvaText);
			if (t.IndexOf("INVERS") >= 0) return "AE";
			if (t.IndexOf("SCUTIT") >= 0) return "E";
			if (tara != "RO") return new ListaTari().IntracomunitarIso2(tara) ? "K" : "G";
			return "Z";
		}

		// partea (vanzator sau cumparator): adresa CIUS-RO, codul de TVA cand are prefix de tara, entitatea legala
		private string Parte(string nume, string cod, string reg, string sediu, string oras, string judet, string tara, bool faraTVA, string forma, string contact)
		{
			string jud = tara == "RO" ? Judet(judet) : judet;
			// in Bucuresti localitatea este sectorul: "Sector 3" da "SECTOR3"
			string o = Fara(oras).Replace(" ", "");
			if (jud == "RO-B" && o.IndexOf("SECTOR") >= 0 && o.Length >= o.IndexOf("SECTOR") + 7) oras = o.Substring(o.IndexOf("SECTOR"), 7);
			string s = "<cac:PostalAddress>" + E("cbc:StreetName", sediu) + E("cbc:CityName", oras) + (jud.Length > 0 ? E("cbc:CountrySubentity", jud) : "") + "<cac:Country>" + E("cbc:IdentificationCode", tara) + "</cac:Country></cac:PostalAddress>";
			if (!faraTVA && cod.Length > 2 && char.IsLetter(cod[0]) && char.IsLetter(cod[1]))
				s += "<cac:PartyTaxScheme>" + E("cbc:CompanyID", cod) + "<cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:PartyTaxScheme>";
			// identificatorul legal: nr. de inregistrare, altfel codul fara RO; persoana fizica fara cod are 13 zerouri
			string id = reg.Trim().Length > 0 ? reg.Trim() : (cod.StartsWith("RO") ? cod.Substring(2) : cod);
			s += "<cac:PartyLegalEntity>" + E("cbc:RegistrationName", nume) + E("cbc:CompanyID", id.Length > 0 ? id : "0000000000000") + (forma.Length > 0 ? E("cbc:CompanyLegalForm", forma) : "") + "</cac:PartyLegalEntity>";
			contact = contact.Replace("<cbc:Name></cbc:Name>", "").Replace("<cbc:Telephone></cbc:Telephone>", "").Replace("<cbc:ElectronicMail></cbc:ElectronicMail>", "");
			return s + (contact.Length > 0 ? "<cac:Contact>" + contact + "</cac:Contact>" : "");
		}

		// codul ISO 3166-2 al judetului (RO-CJ); Bucurestiul este RO-B
		private string Judet(string judet)
		{
			string j = Fara(judet).Replace("JUDETUL", "").Replace("JUD.", "").Replace(" ", "").Replace("-", "").Replace(".", "");
			if (j.IndexOf("BUCURESTI") >= 0 || j == "B") return "RO-B";
			foreach (string p in "AB ALBA,AR ARAD,AG ARGES,BC BACAU,BH BIHOR,BN BISTRITANASAUD,BT BOTOSANI,BR BRAILA,BV BRASOV,BZ BUZAU,CL CALARASI,CS CARASSEVERIN,CJ CLUJ,CT CONSTANTA,CV COVASNA,DB DAMBOVITA,DJ DOLJ,GL GALATI,GR GIURGIU,GJ GORJ,HR HARGHITA,HD HUNEDOARA,IL IALOMITA,IS IASI,IF ILFOV,MM MARAMURES,MH MEHEDINTI,MS MURES,NT NEAMT,OT OLT,PH PRAHOVA,SJ SALAJ,SM SATUMARE,SB SIBIU,SV SUCEAVA,TR TELEORMAN,TM TIMIS,TL TULCEA,VL VALCEA,VS VASLUI,VN VRANCEA".Split(','))
				if (j == p.Substring(3) || j == p.Substring(0, 2)) return "RO-" + p.Substring(0, 2);
			return judet;
		}

		private string Mediu(bool Test)
		{
			return Test || DF.eFacturaTest == "1" ? "test" : "prod";
		}

		// cererea HTTP (POST cand are corp); raspunsul ca octeti si tipul lui; codurile de eroare arunca
		private byte[] Cere(string url, string corp, string token, out string tip)
		{
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
			HttpWebRequest c = (HttpWebRequest)WebRequest.Create(url);
			c.Timeout = 60000;
			if (token.Length > 0) c.Headers["Authorization"] = "Bearer " + token;
			if (corp != null)
			{
				byte[] b = Encoding.UTF8.GetBytes(corp);
				c.Method = "POST";
				c.ContentType = "text/plain";
				using (Stream s = c.GetRequestStream()) s.Write(b, 0, b.Length);
			}
			HttpWebResponse r;
			try { r = (HttpWebResponse)c.GetResponse(); }
			catch (WebException e) when (e.Response != null) { r = (HttpWebResponse)e.Response; }
			using (r)
			using (MemoryStream m = new MemoryStream())
			{
				r.GetResponseStream().CopyTo(m);
				tip = r.ContentType ?? "";
				if ((int)r.StatusCode >= 400) throw new Exception("Eroare server " + (int)r.StatusCode + ": " + Encoding.UTF8.GetString(m.ToArray()));
				return m.ToArray();
			}
		}

		// interogare cu parametrii @p0, @p1...; randurile ca ArrayList de texte (numerele cu punct)
		internal ArrayList Sql(string sql, params object[] p)
		{
			ArrayList rez = new ArrayList();
			MidBase mb = new MidBase(Conect);
			mb.DeschideBD();
			using (SQLiteCommand c = GlobalClass.GlobalSqlite.CreateCommand())
			{
				c.CommandText = sql;
				for (int i = 0; i < p.Length; i++) c.Parameters.AddWithValue("@p" + i, p[i]);
				using (SQLiteDataReader r = c.ExecuteReader())
					while (r.Read())
					{
						ArrayList rd = new ArrayList();
						for (int i = 0; i < r.FieldCount; i++) rd.Add(Convert.ToString(r[i], EN));
						rez.Add(rd);
					}
			}
			mb.InchideBD(false);
			return rez;
		}

		private static string X(string s)
		{
			return SecurityElement.Escape(s ?? "").Replace("\r", "").Replace("\n", "&#10;");
		}

		private static string E(string tag, string val)
		{
			return "<" + tag + ">" + X(val.Trim()) + "</" + tag + ">";
		}

		private static decimal Zec(string s)
		{
			decimal d;
			return decimal.TryParse(s.Replace(",", "."), NumberStyles.Any, EN, out d) ? d : 0;
		}

		private static decimal Rot(decimal d)
		{
			return Math.Round(d, 2, MidpointRounding.AwayFromZero);
		}

		private static string S(decimal d)
		{
			return Rot(d).ToString("0.00", EN);
		}

		private static string Data(string an, string luna, string zi)
		{
			try { return new DateTime(Convert.ToInt32(an), Convert.ToInt32(luna), Convert.ToInt32(zi)).ToString("yyyy-MM-dd"); }
			catch { return ""; }
		}

		private static string Fara(string s)
		{
			return new Criptare().RemoveDiacritics((s ?? "").ToUpper());
		}
	}
}
