/*
 * Loads one firm's settings into a single object that holds hundreds of public fields, each with a
 * declared default. GetDate reads every row of date_firma and keeps only the rows of the requested
 * firm, keyed by IdVal. It then walks the Harta table, which pairs each IdVal with a field name.
 * Through reflection it sets each listed field either to the converted stored value or back to the
 * default of a fresh instance. Finally it sets the licence date, taken from the end of the fifth
 * line of firma.mid, and leaves the 1900 default if anything in that step fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace MimeDor
{
    /// <summary>
    /// Datele (setarile) unei firme, citite din randurile ei din date_firma (IdFirma, IdVal, Valoare).
    /// Acelasi tip tine si datele unui client la printare (campurile le pune apelantul).
    /// </summary>
    public class DateFirma
    {
        /// <summary>
        /// Defaults to "1" but is overwritten by every GetDate call. It is compared as text against
        /// the first column of each date_firma row, so "1" and "01" count as different firms.
        /// </summary>
        public string IdFirma = "1";

        // texte
        public string NumeFirma = "", Reg = "", Cod = "", CIF = "", Sediul = "", Oras = "", Judet = "", Capital = "", TVA = "", Sigla = "",
            Cont = "", Banca = "", Cont1 = "", Banca1 = "", Cont2 = "", Banca2 = "", Cont3 = "", Banca3 = "",
            ContactNume = "", ContactTelefon = "", ContactEmail = "", ContactIdFurnizor = "", ContactSchemeId = "",
            Titlu = "", MonedaNationala = "", DPText = "", Obs1 = "", Obs2 = "", Obs3 = "", ObsSub = "", Obs3A = "", Obs3P = "",
            CursPeFactura = "", SalveazaProdusFactura = "", NirActualizeazaPret = "", STOCPrintareNirSfarsit = "", STOCpret23 = "",
            BackDirAlt = "", BackMb = "", CulFactura = "", Mon = "", P = "", MP = "",
            EmailSMTP = "", EmailAdresa = "", EmailPass = "", EmailPort = "", EmailText = "", EmailTitlu = "",
            DevizTitlu = "", DevizCP1 = "", DevizCP2 = "", DevizCP3 = "", DevizCP4 = "", DevizCP5 = "", DevizCP6 = "",
            DevizCD1 = "", DevizCD2 = "", DevizCD3 = "", DevizCD4 = "", DevizCD5 = "", DevizCD6 = "",
            DevizCJ1 = "", DevizCJ2 = "", DevizCJ3 = "", DevizCJ4 = "", DevizTextDateProdus = "",
            SMScod = "", SMStext1 = "", SMStext2 = "", SMStext3 = "",
            OfertaTitlu = "", OfertaC1 = "", OfertaC2 = "", OfertaC3 = "", OfertaC4 = "", OfertaC5 = "", OfertaC6 = "", OfertaObs = "",
            CampObs1Nume = "", CampObs2Nume = "", CampObs3Nume = "", CampObs4Nume = "",
            eFacturaObs1 = "", eFacturaObs2 = "", eFacturaObs3 = "", eFacturaObs4 = "", eFacturaCodEAN = "", eFacturaCodProdus = "",
            eFacturaObs1Lista = "", eFacturaObs2Lista = "", eFacturaObs3Lista = "", eFacturaObs4Lista = "", eFacturaCodEANLista = "", eFacturaCodProdusLista = "",
            CertificatDetalii = "", eFacturaHash = "", eFacturaToken = "", eFacturaValabilitate = "", eFacturaNrMinVerificare = "0",
            PlicDim = "", PlicDestX = "0", PlicDestY = "0", PlicExX = "0", PlicExY = "0", PlicSiglaX = "0", PlicSiglaY = "0",
            BFCasa = "", BFDir = "", BFProd = "", BFText = "", BFFprWinSerie = "", BFFprWinCom = "",
            BFCasa1 = "", BFDir1 = "", BFProd1 = "", BFText1 = "", BFFprWinSerie1 = "", BFFprWinCom1 = "",
            BFCasa2 = "", BFDir2 = "", BFProd2 = "", BFText2 = "", BFFprWinSerie2 = "", BFFprWinCom2 = "",
            BFCasa3 = "", BFDir3 = "", BFProd3 = "", BFText3 = "", BFFprWinSerie3 = "", BFFprWinCom3 = "",
            BFCoteTva = "", BFCoteTva1 = "", BFCoteTva2 = "", BFCoteTva3 = "", BFCoteTva4 = "", BFCoteTva5 = "", BFCoteTva6 = "", BFCoteTva7 = "",
            BFCoteTva11 = "", BFCoteTva21 = "", BFCoteTva31 = "", BFCoteTva41 = "", BFCoteTva51 = "", BFCoteTva61 = "", BFCoteTva71 = "",
            BFCoteTva12 = "", BFCoteTva22 = "", BFCoteTva32 = "", BFCoteTva42 = "", BFCoteTva52 = "", BFCoteTva62 = "", BFCoteTva72 = "",
            BFCoteTva13 = "", BFCoteTva23 = "", BFCoteTva33 = "", BFCoteTva43 = "", BFCoteTva53 = "", BFCoteTva63 = "", BFCoteTva73 = "",
            NCTitlu = "", NCTextSfarsit = "", CantarNume = "", CantarCom = "", ScannerSerialCom = "", AfModel = "", AfCom = "";

        // steaguri "1"/"0", coduri de index si DA/NU; implicit valoarea pe care o scrie fereastra cand nu e ales nimic
        public string TvaIncasare = "0", TvaSplit = "0", AparToateConturi = "0", ModPl = "0", DP = "0", QuadatixRO = "0", FaraQuadatix = "0",
            Accize = "0", AccizeTVA = "0", CursProdus = "0", PretCuTva = "0", ObservatiiFactura = "0", PrintCol = "0", DigiSign = "0",
            AfiseazaGreutate = "0", AfiseazaCantitate = "0", AfiseazaGreutateAviz = "0", AfiseazaCantitateAviz = "0",
            AfiseazaGreutatePrf = "0", AfiseazaCantitatePrf = "0", AvizTVA = "0", PrintF = "0", PrintC = "0",
            STOC0 = "0", STOCpret = "0", STOCnir = "0", STOCnirV = "0", STOCserii = "0", STOCseriiPrint = "0", STOCnirNr = "0",
            STOCfacturare = "0", STOCbonfiscal = "0", STOCaviz = "0", STOCtip = "0", STOCnegativ = "0", STOCretetar_mesaj = "0",
            NirPrintCod = "0", DataExpirarii = "0", LotProduse = "0",
            SelectTva = "0", AutoCom = "0", NirValoareFactura = "0", SugCom = "0", SugComStoc = "0", BifaPF = "0", BifaFactura = "0", BifaChitanta = "0",
            ConexiunePermanenta = "0", ConexiuneOptimizareBDMemory = "0", OptimizareStoc = "0", VanzareNomenclator = "0", VanzareFaraModificarePret = "0",
            EmailSSL = "0", EmailConfLiv = "0", EmailConfPr = "0", DevizFTVA = "0", DevizCodProdus = "0", eFacturaTest = "0", eFacturaBifaAPi = "0",
            PrintF2A4 = "0", PrintF1A4 = "0", PrintStA4 = "0", SPAfiseazaTotal = "0", AAC = "0",
            PlicDimLandscape = "0", PlicDestApare = "0", PlicExApare = "0", PlicSiglaApare = "0",
            NCTipAut = "0", NCfp = "0", NCAdresaL = "0", NCSiglaFactura = "0",
            Stoc = "NU", CodProdus = "NU", CodProdusDupa = "NU", AltCodProdus = "NU", AltCodProdusDupa = "NU", SdP = "NU", OraFacturii = "NU",
            AfisEcran = "NU", AfisExplicatii = "NU", AfiseazaGraficIntrare = "NU",
            BFTiparesteAutBF = "NU", BFProtocolActivare = "NU", BFRegCasa = "NU", BFRegCasaZ = "NU",
            StampSemn = "DA", GrupeazaProdusele = "DA", PrintPreview = "1", PrinteazaIndexIncarcare = "1", PersL = "0", ObservatiiFont = "7",
            BFStornareDatecsCaDiscount = "2", BFStornareDatecsCaDiscount1 = "2", BFStornareDatecsCaDiscount2 = "2", BFStornareDatecsCaDiscount3 = "2",
            BFPlataCash = "0", BFPlataCec = "0", BFPlataCard = "0", BFPlataTichet = "0", BFPlataAltaPlata = "0",
            BFPlataCash1 = "0", BFPlataCec1 = "0", BFPlataCard1 = "0", BFPlataTichet1 = "0", BFPlataAltaPlata1 = "0",
            BFPlataCash2 = "0", BFPlataCec2 = "0", BFPlataCard2 = "0", BFPlataTichet2 = "0", BFPlataAltaPlata2 = "0",
            BFPlataCash3 = "0", BFPlataCec3 = "0", BFPlataCard3 = "0", BFPlataTichet3 = "0", BFPlataAltaPlata3 = "0",
            BFPlataTichetLabel = "Tichet", BFPlataCecLabel = "Cec", BFPlataAltaPlataLabel = "Alta Plata", CantarZec = "3";

        // -1 inseamna "nesetat" (NrZileSc, nr_zec_pft_rotunjire); nrsecundedelay e in milisecunde
        public int NrC, NrZileSc = -1, nr_zec = 2, nr_zec_cant = 2, nr_zec_pft_rotunjire = -1, EmailZileS, nrsecundedelay = 300;
        /// <summary>
        /// Both decimals start at 0 and are filled from IdVal 45 and 99. Convert.ChangeType parses
        /// them with the current culture, so a stored "2.5" or "2,5" may fail under a culture that
        /// expects the other separator. A failed parse leaves 0.
        /// </summary>
        public decimal ProcentFidelizare, AAC_Proc;
        // anul 1900 = fara licenta; altfel data din firma.mid
        public DateTime DataLicenta = new DateTime(1900, 1, 1);
        // casutele formularului tipizat (Tip, Cod, x, y, lung, lat, FontNume, asez, FontSize, FontStil, PrintD) si textele fixe (Id, Text)
        public ArrayList Tipizat = new ArrayList(), TipizatFix = new ArrayList();

        // IdVal -> membru, pe ferestrele care le scriu
        static readonly string[] Harta = {
            // DateFF.2 pictureBox3_Click: date firma
            "1 NumeFirma", "2 Reg", "3 Cod", "399 CIF", "4 Sediul", "50001 Oras", "5 Judet", "6 Cont", "7 Banca", "8 Capital", "9 TVA", "10 Sigla",
            "400 TvaIncasare", "401 Cont1", "402 Banca1", "403 Cont2", "404 Banca2", "405 Cont3", "406 Banca3", "407 AparToateConturi", "408 TvaSplit",
            "409 ContactNume", "410 ContactTelefon", "411 ContactEmail", "412 ContactIdFurnizor", "413 ContactSchemeId",
            // DateFF.FirmeFacturaStoc button6_Click_1: factura
            "12 Titlu", "13 NrC", "14 Obs1", "16 ObsSub", "17 NrZileSc", "18 ModPl", "19 DP", "20 PrintF", "22 PrintCol", "23 DigiSign",
            "24 CodProdus", "25 SdP", "26 StampSemn", "27 OraFacturii", "29 PersL", "31 CursProdus", "32 ObservatiiFactura", "36 PretCuTva",
            "40 CodProdusDupa", "46 PrintC", "50 QuadatixRO", "50 FaraQuadatix", "51 DPText", "83 CursPeFactura", "84 SalveazaProdusFactura",
            "85 ObservatiiFont", "86 Accize", "87 AltCodProdus", "88 AltCodProdusDupa", "89 Obs3", "93 AccizeTVA", "94 MonedaNationala",
            "95 AfiseazaGreutate", "96 AfiseazaCantitate", "97 PrinteazaIndexIncarcare", "98 AAC", "99 AAC_Proc",
            // DateFF.FirmeFacturaStoc button5_Click_1: stoc
            "21 Stoc", "100 STOC0", "101 STOCpret", "102 STOCnir", "103 STOCnirV", "104 STOCserii", "105 STOCseriiPrint", "106 STOCnirNr",
            "107 STOCfacturare", "108 STOCaviz", "110 STOCbonfiscal", "111 STOCtip", "112 STOCnegativ", "113 NirPrintCod", "114 DataExpirarii",
            "115 LotProduse", "116 NirActualizeazaPret", "117 STOCPrintareNirSfarsit", "118 STOCretetar_mesaj", "119 STOCpret23",
            // DateFF.ProgramBlanco button11_Click_1: functionalitate program
            "28 nr_zec", "30 nr_zec_cant", "33 BifaPF", "34 BifaChitanta", "35 AutoCom", "37 BifaFactura", "38 SelectTva", "39 PrintPreview",
            "41 GrupeazaProdusele", "42 AfisEcran", "43 AfisExplicatii", "45 ProcentFidelizare", "47 SugCom", "48 BackMb", "49 SugComStoc",
            "70 OptimizareStoc", "71 VanzareNomenclator", "72 nr_zec_pft_rotunjire", "73 ConexiunePermanenta", "74 BackDirAlt",
            "75 VanzareFaraModificarePret", "76 nrsecundedelay", "77 ConexiuneOptimizareBDMemory", "78 NirValoareFactura",
            // DateFF.5: email (si Email.cs), devize, SMS, avize-proforme, oferte
            "500 EmailSMTP", "501 EmailAdresa", "502 EmailPass", "503 EmailPort", "504 EmailSSL", "505 EmailConfLiv", "506 EmailConfPr",
            "507 EmailZileS", "508 EmailText", "509 EmailTitlu",
            "600 DevizTitlu", "601 DevizCP1", "602 DevizCP2", "603 DevizCP3", "604 DevizCP4", "605 DevizCP5", "606 DevizCP6",
            "611 DevizCD1", "612 DevizCD2", "613 DevizCD3", "614 DevizCD4", "615 DevizCD5", "616 DevizCD6",
            "621 DevizCJ1", "622 DevizCJ2", "623 DevizCJ3", "624 DevizCJ4", "625 DevizFTVA", "626 DevizTextDateProdus", "627 DevizCodProdus",
            "700 SMScod", "701 SMStext1", "702 SMStext2", "703 SMStext3",
            "44 AvizTVA", "801 Obs3A", "802 Obs3P", "908 AfiseazaCantitateAviz", "909 AfiseazaGreutateAviz", "910 AfiseazaCantitatePrf", "911 AfiseazaGreutatePrf",
            "900 OfertaTitlu", "901 OfertaC1", "902 OfertaC2", "903 OfertaC3", "904 OfertaC4", "905 OfertaC5", "906 OfertaC6", "907 OfertaObs",
            // DateFF.CertificatEFactura: certificat (button29) si eFactura (button31); 867-869 sunt sterse de button37 (autorizarea)
            "898 CertificatDetalii", "866 eFacturaBifaAPi", "897 eFacturaTest", "893 CampObs1Nume", "894 CampObs2Nume", "895 CampObs3Nume", "896 CampObs4Nume",
            "881 eFacturaObs1", "882 eFacturaObs2", "883 eFacturaObs3", "884 eFacturaObs4", "885 eFacturaCodEAN", "886 eFacturaCodProdus",
            "871 eFacturaObs1Lista", "872 eFacturaObs2Lista", "873 eFacturaObs3Lista", "874 eFacturaObs4Lista", "875 eFacturaCodEANLista",
            "876 eFacturaCodProdusLista", "912 eFacturaNrMinVerificare", "867 eFacturaHash", "868 eFacturaToken", "869 eFacturaValabilitate",
            // ConfCASA.Salvare pictureBox3_Click: casa de marcat 1 (si copia ei ...1), 2, 3; cantar, afisaj, note de comanda
            "200 BFCasa", "201 BFDir", "202 BFProd", "203 BFText", "204 BFRegCasa", "206 BFPlataCash", "207 BFPlataCec", "208 BFPlataCard",
            "209 BFPlataTichet", "234 BFPlataAltaPlata", "214 BFFprWinSerie", "215 BFFprWinCom", "216 BFRegCasaZ", "218 BFStornareDatecsCaDiscount",
            "221 BFCoteTva1", "222 BFCoteTva2", "223 BFCoteTva3", "224 BFCoteTva4", "225 BFCoteTva5", "226 BFCoteTva6", "241 BFCoteTva7",
            "2001 BFCasa1", "2011 BFDir1", "2021 BFProd1", "2031 BFText1", "2061 BFPlataCash1", "2071 BFPlataCec1", "2081 BFPlataCard1",
            "2091 BFPlataTichet1", "2341 BFPlataAltaPlata1", "2141 BFFprWinSerie1", "2151 BFFprWinCom1", "2181 BFStornareDatecsCaDiscount1",
            "2211 BFCoteTva11", "2221 BFCoteTva21", "2231 BFCoteTva31", "2241 BFCoteTva41", "2251 BFCoteTva51", "2261 BFCoteTva61", "2411 BFCoteTva71",
            "2002 BFCasa2", "2012 BFDir2", "2022 BFProd2", "2032 BFText2", "2062 BFPlataCash2", "2072 BFPlataCec2", "2082 BFPlataCard2",
            "2092 BFPlataTichet2", "2342 BFPlataAltaPlata2", "2142 BFFprWinSerie2", "2152 BFFprWinCom2", "2182 BFStornareDatecsCaDiscount2",
            "2212 BFCoteTva12", "2222 BFCoteTva22", "2232 BFCoteTva32", "2242 BFCoteTva42", "2252 BFCoteTva52", "2262 BFCoteTva62", "2412 BFCoteTva72",
            "2003 BFCasa3", "2013 BFDir3", "2023 BFProd3", "2033 BFText3", "2063 BFPlataCash3", "2073 BFPlataCec3", "2083 BFPlataCard3",
            "2093 BFPlataTichet3", "2343 BFPlataAltaPlata3", "2143 BFFprWinSerie3", "2153 BFFprWinCom3", "2183 BFStornareDatecsCaDiscount3",
            "2213 BFCoteTva13", "2223 BFCoteTva23", "2233 BFCoteTva33", "2243 BFCoteTva43", "2253 BFCoteTva53", "2263 BFCoteTva63", "2413 BFCoteTva73",
            "210 CantarNume", "211 CantarCom", "212 AfModel", "213 AfCom", "217 CantarZec", "239 ScannerSerialCom",
            "228 NCTitlu", "229 NCTipAut", "233 NCfp", "238 NCAdresaL", "242 NCTextSfarsit", "248 NCSiglaFactura",
            "235 BFPlataTichetLabel", "236 BFPlataCecLabel", "237 BFPlataAltaPlataLabel", "240 BFTiparesteAutBF", "247 BFProtocolActivare",
            // ConfImg Update1/2/3, SelectProd AS_CheckedChanged, GraficeCriterii ComboAfis_CheckedChanged
            "90 PrintF2A4", "91 PrintF1A4", "92 PrintStA4", "550 SPAfiseazaTotal", "551 AfiseazaGraficIntrare",
            // ConfPlicuri button1_Click: plicuri
            "300 PlicDim", "301 PlicDimLandscape", "302 PlicExApare", "303 PlicExX", "304 PlicExY", "305 PlicDestApare", "306 PlicDestX",
            "307 PlicDestY", "308 PlicSiglaApare", "309 PlicSiglaX", "310 PlicSiglaY"
            // fara scriitor (raman la valoarea de la declarare): Obs2 (15 doar sters de DateFF.FirmeFacturaStoc), BFCoteTva (205 doar sters de ConfCASA.Salvare), CulFactura, MP, P, Mon, Tipizat, TipizatFix
        };

        /// <summary>
        /// Incarca setarile firmei IdFirma; un rand lipsa lasa valoarea implicita de la declarare.
        /// Cu GlobalClass.GlobalVar "BD" citeste din fisier, nu din copia din memorie.
        /// </summary>
        public void GetDate(string Conect, string IdFirma, string DIR)
        {
            // Stored first so the object records the firm it was loaded for, even if a later step
            // throws.
            this.IdFirma = IdFirma;
            // A new database object is built on each call from the connection string the caller
            // passes in.
            MidBase bd = new MidBase(Conect);
            // The global switch is copied onto this database object before any query runs, so it
            // shapes the select below.
            if (GlobalClass.GlobalVar == "BD") bd.BDCurenta = "BD";
            // toate randurile, filtrate aici pe firma (ExecSql nu primeste parametri)
            Dictionary<string, string> val = new Dictionary<string, string>();
            // Every firm's rows come back and are filtered here by comparing strings. If one firm
            // has the same IdVal twice, the later row in the returned order overwrites the earlier
            // one in the dictionary.
            foreach (ArrayList r in bd.ExecSql("select IdFirma,IdVal,Valoare from date_firma"))
                if (r[0].ToString() == IdFirma) val[r[1].ToString()] = r[2].ToString();
            // A fresh instance holds only the declared defaults. Taking each fallback value from
            // it, and not from this object, means a second GetDate on the same object does not
            // keep mapped values from the previous firm when the new firm lacks a row. Fields
            // missing from Harta, such as Tipizat or CulFactura, are never touched here.
            DateFirma imp = new DateFirma();
            // Harta lists two names under IdVal 50 (QuadatixRO and FaraQuadatix), so both fields
            // receive the same stored value.
            foreach (string h in Harta)
            {
                // Each entry is "IdVal FieldName", so "50001 Oras" gives p[0] = "50001" and p[1] =
                // "Oras". The IdVal is then looked up as exact text, not as a number.
                string[] p = h.Split(' ');
                // GetField with only a name finds public instance fields, which all Harta targets
                // are. The type comes from the field itself, so string, int and decimal entries
                // share one code path.
                var camp = typeof(DateFirma).GetField(p[1]);
                // The default for this field, used when the row is absent or cannot be converted.
                object v = camp.GetValue(imp);
                // Receives the stored text when the lookup succeeds.
                string s;
                // A conversion failure is swallowed so one bad value does not stop the rest. For
                // example, "" or "abc" stored for nr_zec (IdVal 28) fails to convert to int, and
                // nr_zec stays 2. A string field simply takes the stored text, even an empty one.
                if (val.TryGetValue(p[0], out s))
                    try { v = Convert.ChangeType(s, camp.FieldType); } catch { }
                // Runs for every entry, found or not, so each mapped field ends up either
                // converted or reset to its default.
                camp.SetValue(this, v);
            }
            // data licentei e la sfarsitul randului 5 din firma.mid (DateFF.2 il scrie: nume + yyyyMMdd)
            DataLicenta = imp.DataLicenta;
            // The licence date is reset to 1 Jan 1900 just above. Any failure in this block
            // (missing file, fewer than five lines, a decrypted text shorter than 8 characters, or
            // digits that are not a valid date) leaves it at that value.
            try
            {
                // Without conect.txt, firma.mid is looked for directly under DIR.
                string dm = DIR;
                // DIR is joined with a backslash here, but firma.mid below is joined with a
                // forward slash. Windows file APIs accept both.
                if (File.Exists(DIR + "\\conect.txt"))
                {
                    // Only the first line of conect.txt is used. An empty file leaves dm at DIR.
                    string[] c = File.ReadAllLines(DIR + "\\conect.txt");
                    // The first line is expected to be a path ending in date.mid. Removing that
                    // name keeps its folder. For example, "D:\Mid\date.mid" becomes "D:\Mid\", and
                    // the file read below is then "D:\Mid\/firma.mid". Every occurrence of
                    // "date.mid" in the line is removed, not only a trailing one.
                    if (c.Length > 0) dm = c[0].Replace("date.mid", "");
                }
                // Index 4 is the fifth line of firma.mid. That line alone goes through DeCript,
                // and the rest of the file is ignored.
                string r5 = new Criptare().DeCript(File.ReadAllLines(dm + "/firma.mid")[4]);
                // The last 8 characters are parsed as yyyyMMdd. For example, a decrypted line
                // ending in "20251231" gives 31 Dec 2025, and whatever comes before those 8
                // characters is ignored. A null provider means the current culture is used, which
                // does not change how plain digits are read.
                DataLicenta = DateTime.ParseExact(r5.Substring(r5.Length - 8), "yyyyMMdd", null);
            }
            catch { }
        }
    }
}
