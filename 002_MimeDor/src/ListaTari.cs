/*
 * Maps country names, written in Romanian, to their two-letter and three-letter ISO 3166-1 codes,
 * and checks a two-letter code against a fixed set of countries. The constructor fills three
 * parallel lists, so that one index refers to the same country in all three. GetIso2 and GetIso3
 * search the name list and read the code at the index they find. GetListaString copies out the
 * names. GetTaraJud is separate from the lists: it matches a normalized region name against its
 * own table of pairs and returns the country that goes with it.
 */
using System;

namespace MimeDor
{
   /// <summary>
   /// Holds no state besides the three lists. Each instance builds its own copies in the
   /// constructor, so nothing is shared between instances.
   /// </summary>
   public class ListaTari
    {

        /// <summary>
        /// Country display names, one per entry. A name's index is the key into Iso2 and Iso3. The
        /// lists are public and mutable, so a caller that adds, removes or reorders entries here
        /// must make the same change in both code lists, or the lookups will return another
        /// country's codes.
        /// </summary>
        public System.Collections.ArrayList NumeTari = new System.Collections.ArrayList();
        /// <summary>
        /// Two-letter codes, parallel to NumeTari by index. For example, NumeTari[0] "Afganistan"
        /// pairs with Iso2[0] "AF".
        /// </summary>
        public System.Collections.ArrayList Iso2 = new System.Collections.ArrayList();
        /// <summary>
        /// Three-letter codes, parallel to NumeTari and Iso2 by index. For example, index 0 pairs
        /// "Afganistan", "AF" and "AFG".
        /// </summary>
        public System.Collections.ArrayList Iso3 = new System.Collections.ArrayList();

        /// <summary>
        /// Fills the three lists in one fixed order, 250 entries each. Only the order of Add calls
        /// links a name to its codes, so a new country has to be inserted at the same position in
        /// all three blocks.
        /// </summary>
        public ListaTari()
        {

        // Names block. This entry is index 0, and the position of every later entry sets its index
        // in the code blocks.
        NumeTari.Add("Afganistan");
        NumeTari.Add("Insulele Åland");
        NumeTari.Add("Albania");
        NumeTari.Add("Algeria");
        NumeTari.Add("Samoa americană");
        NumeTari.Add("Andorra");
        NumeTari.Add("Angola");
        NumeTari.Add("Anguilla");
        NumeTari.Add("Antarctica");
        NumeTari.Add("Antigua și Barbuda");
        NumeTari.Add("Argentina");
        NumeTari.Add("Armenia");
        NumeTari.Add("Aruba");
        NumeTari.Add("Australia");
        NumeTari.Add("Austria");
        NumeTari.Add("Azerbaidjan");
        NumeTari.Add("Bahamas");
        NumeTari.Add("Bahrain");
        NumeTari.Add("Bangladesh");
        NumeTari.Add("Barbados");
        NumeTari.Add("Belarus");
        NumeTari.Add("Belgia");
        NumeTari.Add("Belize");
        NumeTari.Add("Benin");
        NumeTari.Add("Bermude");
        NumeTari.Add("Bhutan");
        NumeTari.Add("Bolivia");
        NumeTari.Add("Insulele Bonaire, Sint Eustatius și Saba");
        NumeTari.Add("Bosnia și Herțegovina");
        NumeTari.Add("Botswana");
        NumeTari.Add("Insula Bouvet");
        NumeTari.Add("Brazilia");
        NumeTari.Add("Teritoriul Britanic din Oceanul Indian");
        NumeTari.Add("Brunei");
        NumeTari.Add("Bulgaria");
        NumeTari.Add("Burkina Faso");
        NumeTari.Add("Burundi");
        NumeTari.Add("Cambodgia");
        NumeTari.Add("Camerun");
        NumeTari.Add("Canada");
        NumeTari.Add("Curaçao");
        NumeTari.Add("Republica Capului Verde");
        NumeTari.Add("Insulele Cayman");
        NumeTari.Add("Republica Centrafricană");
        NumeTari.Add("Ciad");
        NumeTari.Add("Chile");
        NumeTari.Add("Republica Populară Chineză");
        NumeTari.Add("Insula Crăciunului");
        NumeTari.Add("Insulele Cocos");
        NumeTari.Add("Columbia");
        NumeTari.Add("Comore");
        NumeTari.Add("Congo");
        NumeTari.Add("Republica Democrată Congo");
        NumeTari.Add("Insulele Cook");
        NumeTari.Add("Costa Rica");
        NumeTari.Add("Coasta de Fildeș");
        NumeTari.Add("Croația");
        NumeTari.Add("Cuba");
        NumeTari.Add("Cipru");
        NumeTari.Add("Cehia");
        NumeTari.Add("Danemarca");
        NumeTari.Add("Djibouti");
        NumeTari.Add("Dominica");
        NumeTari.Add("Republica Dominicană");
        NumeTari.Add("Ecuador");
        NumeTari.Add("Egipt");
        NumeTari.Add("El Salvador");
        NumeTari.Add("Guineea Ecuatorială");
        NumeTari.Add("Eritreea");
        NumeTari.Add("Estonia");
        NumeTari.Add("Etiopia");
        NumeTari.Add("Insulele Falkland");
        NumeTari.Add("Insulele Feroe");
        NumeTari.Add("Fiji");
        NumeTari.Add("Finlanda");
        NumeTari.Add("Franța");
        NumeTari.Add("Guiana Franceză");
        NumeTari.Add("Polinezia franceză");
        NumeTari.Add("Teritoriile australe și antarctice franceze");
        NumeTari.Add("Gabon");
        NumeTari.Add("Gambia");
        NumeTari.Add("Georgia");
        NumeTari.Add("Germania");
        NumeTari.Add("Ghana");
        NumeTari.Add("Gibraltar");
        NumeTari.Add("Grecia");
        NumeTari.Add("Groenlanda");
        NumeTari.Add("Grenada");
        NumeTari.Add("Guadelupa");
        NumeTari.Add("Guam");
        NumeTari.Add("Guatemala");
        NumeTari.Add("Guernsey");
        NumeTari.Add("Guineea");
        NumeTari.Add("Guineea-Bissau");
        NumeTari.Add("Guyana");
        NumeTari.Add("Haiti");
        NumeTari.Add("Insula Heard și Insulele McDonald");
        NumeTari.Add("Vatican");
        NumeTari.Add("Honduras");
        NumeTari.Add("Hong Kong");
        NumeTari.Add("Ungaria");
        NumeTari.Add("Islanda");
        NumeTari.Add("India");
        NumeTari.Add("Indonezia");
        NumeTari.Add("Iran");
        NumeTari.Add("Irak");
        NumeTari.Add("Republica Irlanda");
        NumeTari.Add("Insula Man");
        NumeTari.Add("Israel");
        NumeTari.Add("Italia");
        NumeTari.Add("Jamaica");
        NumeTari.Add("Japonia");
        NumeTari.Add("Insula Jersey");
        NumeTari.Add("Iordania");
        NumeTari.Add("Kazahstan");
        NumeTari.Add("Kenya");
        NumeTari.Add("Kiribati");
        NumeTari.Add("Coreea de Nord");
        NumeTari.Add("Coreea de Sud");
        NumeTari.Add("Kuweit");
        NumeTari.Add("Kârgâzstan");
        NumeTari.Add("Laos");
        NumeTari.Add("Letonia");
        NumeTari.Add("Liban");
        NumeTari.Add("Lesotho");
        NumeTari.Add("Liberia");
        NumeTari.Add("Libia");
        NumeTari.Add("Liechtenstein");
        NumeTari.Add("Lituania");
        NumeTari.Add("Luxemburg");
        NumeTari.Add("Macao");
        NumeTari.Add("Republica Macedonia");
        NumeTari.Add("Madagascar");
        NumeTari.Add("Malawi");
        NumeTari.Add("Malaezia");
        NumeTari.Add("Maldive");
        NumeTari.Add("Mali");
        NumeTari.Add("Malta");
        NumeTari.Add("Insulele Marshall");
        NumeTari.Add("Martinica");
        NumeTari.Add("Mauritania");
        NumeTari.Add("Mauritius");
        NumeTari.Add("Mayotte");
        NumeTari.Add("Mexic");
        NumeTari.Add("Micronezia");
        NumeTari.Add("Republica Moldova");
        NumeTari.Add("Monaco");
        NumeTari.Add("Mongolia");
        NumeTari.Add("Muntenegru");
        NumeTari.Add("Montserrat");
        NumeTari.Add("Maroc");
        NumeTari.Add("Mozambic");
        NumeTari.Add("Myanmar");
        NumeTari.Add("Namibia");
        NumeTari.Add("Nauru");
        NumeTari.Add("Nepal");
        NumeTari.Add("Țările de Jos");
        NumeTari.Add("Antilele Olandeze");
        NumeTari.Add("Noua Caledonie");
        NumeTari.Add("Noua Zeelandă");
        NumeTari.Add("Nicaragua");
        NumeTari.Add("Niger");
        NumeTari.Add("Nigeria");
        NumeTari.Add("Niue");
        NumeTari.Add("Insula Norfolk");
        NumeTari.Add("Insulele Mariane de Nord");
        NumeTari.Add("Norvegia");
        NumeTari.Add("Oman");
        NumeTari.Add("Pakistan");
        NumeTari.Add("Palau");
        NumeTari.Add("Teritoriile Palestiniene Ocupate");
        NumeTari.Add("Panama");
        NumeTari.Add("Papua Noua Guinee");
        NumeTari.Add("Paraguay");
        NumeTari.Add("Peru");
        NumeTari.Add("Filipine");
        NumeTari.Add("Pitcairn");
        NumeTari.Add("Polonia");
        NumeTari.Add("Portugalia");
        NumeTari.Add("Puerto Rico");
        NumeTari.Add("Qatar");
        NumeTari.Add("Réunion");
        // This entry sits at index 182, so it reads Iso2[182] "RO" and Iso3[182] "ROU" in the
        // blocks below.
        NumeTari.Add("România");
        NumeTari.Add("Rusia");
        NumeTari.Add("Rwanda");
        NumeTari.Add("Saint Barthélemy");
        NumeTari.Add("Sfânta Elena");
        NumeTari.Add("Sfântul Kitts și Nevis");
        NumeTari.Add("Sfânta Lucia");
        NumeTari.Add("Sint Maarten (partea franceză)");
        NumeTari.Add("Sfântul Pierre și Miquelon");
        NumeTari.Add("Sfântul Vincent și Grenadine");
        NumeTari.Add("Samoa");
        NumeTari.Add("San Marino");
        NumeTari.Add("Sao Tome și Principe");
        NumeTari.Add("Arabia Saudită");
        NumeTari.Add("Senegal");
        NumeTari.Add("Serbia");
        NumeTari.Add("Seychelles");
        NumeTari.Add("Sierra Leone");
        NumeTari.Add("Singapore");
        NumeTari.Add("Sint Maarten (partea olandeză)");
        NumeTari.Add("Slovacia");
        NumeTari.Add("Slovenia");
        NumeTari.Add("Insulele Solomon");
        NumeTari.Add("Somalia");
        NumeTari.Add("Africa de Sud");
        NumeTari.Add("Georgia de Sud și Insulele Sandwich de Sud");
        NumeTari.Add("Spania");
        NumeTari.Add("Sri Lanka");
        NumeTari.Add("Sudan");
        NumeTari.Add("Sudanul de Sud");
        NumeTari.Add("Surinam");
        NumeTari.Add("Svalbard și Jan Mayen");
        NumeTari.Add("Swaziland");
        NumeTari.Add("Suedia");
        NumeTari.Add("Elveția");
        NumeTari.Add("Siria");
        NumeTari.Add("Taiwan");
        NumeTari.Add("Tadjikistan");
        NumeTari.Add("Tanzania");
        NumeTari.Add("Thailanda");
        NumeTari.Add("Timorul de Est");
        NumeTari.Add("Togo");
        NumeTari.Add("Tokelau");
        NumeTari.Add("Tonga");
        NumeTari.Add("Trinidad și Tobago");
        NumeTari.Add("Tunisia");
        NumeTari.Add("Turcia");
        NumeTari.Add("Turkmenistan");
        NumeTari.Add("Insulele Turks și Caicos");
        NumeTari.Add("Tuvalu");
        NumeTari.Add("Uganda");
        NumeTari.Add("Ucraina");
        NumeTari.Add("Emiratele Arabe Unite");
        NumeTari.Add("Regatul Unit");
        NumeTari.Add("Statele Unite ale Americii");
        NumeTari.Add("United States Minor Outlying Islands");
        NumeTari.Add("Uruguay");
        NumeTari.Add("Uzbekistan");
        NumeTari.Add("Vanuatu");
        NumeTari.Add("Venezuela");
        NumeTari.Add("Vietnam");
        NumeTari.Add("Insulele Virgine Britanice");
        NumeTari.Add("Insulele Virgine Americane");
        NumeTari.Add("Wallis și Futuna");
        NumeTari.Add("Sahara Occidentală");
        NumeTari.Add("Yemen");
        NumeTari.Add("Zambia");
        NumeTari.Add("Zimbabwe");


        // Two-letter block. It must follow the same order as the names block above, entry for
        // entry.
        Iso2.Add("AF");
        Iso2.Add("AX");
        Iso2.Add("AL");
        Iso2.Add("DZ");
        Iso2.Add("AS");
        Iso2.Add("AD");
        Iso2.Add("AO");
        Iso2.Add("AI");
        Iso2.Add("AQ");
        Iso2.Add("AG");
        Iso2.Add("AR");
        Iso2.Add("AM");
        Iso2.Add("AW");
        Iso2.Add("AU");
        Iso2.Add("AT");
        Iso2.Add("AZ");
        Iso2.Add("BS");
        Iso2.Add("BH");
        Iso2.Add("BD");
        Iso2.Add("BB");
        Iso2.Add("BY");
        Iso2.Add("BE");
        Iso2.Add("BZ");
        Iso2.Add("BJ");
        Iso2.Add("BM");
        Iso2.Add("BT");
        Iso2.Add("BO");
        Iso2.Add("BQ");
        Iso2.Add("BA");
        Iso2.Add("BW");
        Iso2.Add("BV");
        Iso2.Add("BR");
        Iso2.Add("IO");
        Iso2.Add("BN");
        Iso2.Add("BG");
        Iso2.Add("BF");
        Iso2.Add("BI");
        Iso2.Add("KH");
        Iso2.Add("CM");
        Iso2.Add("CA");
        Iso2.Add("CW");
        Iso2.Add("CV");
        Iso2.Add("KY");
        Iso2.Add("CF");
        Iso2.Add("TD");
        Iso2.Add("CL");
        Iso2.Add("CN");
        Iso2.Add("CX");
        Iso2.Add("CC");
        Iso2.Add("CO");
        Iso2.Add("KM");
        Iso2.Add("CG");
        Iso2.Add("CD");
        Iso2.Add("CK");
        Iso2.Add("CR");
        Iso2.Add("CI");
        Iso2.Add("HR");
        Iso2.Add("CU");
        Iso2.Add("CY");
        Iso2.Add("CZ");
        Iso2.Add("DK");
        Iso2.Add("DJ");
        Iso2.Add("DM");
        Iso2.Add("DO");
        Iso2.Add("EC");
        Iso2.Add("EG");
        Iso2.Add("SV");
        Iso2.Add("GQ");
        Iso2.Add("ER");
        Iso2.Add("EE");
        Iso2.Add("ET");
        Iso2.Add("FK");
        Iso2.Add("FO");
        Iso2.Add("FJ");
        Iso2.Add("FI");
        Iso2.Add("FR");
        Iso2.Add("GF");
        Iso2.Add("PF");
        Iso2.Add("TF");
        Iso2.Add("GA");
        Iso2.Add("GM");
        Iso2.Add("GE");
        Iso2.Add("DE");
        Iso2.Add("GH");
        Iso2.Add("GI");
        Iso2.Add("GR");
        Iso2.Add("GL");
        Iso2.Add("GD");
        Iso2.Add("GP");
        Iso2.Add("GU");
        Iso2.Add("GT");
        Iso2.Add("GG");
        Iso2.Add("GN");
        Iso2.Add("GW");
        Iso2.Add("GY");
        Iso2.Add("HT");
        Iso2.Add("HM");
        Iso2.Add("VA");
        Iso2.Add("HN");
        Iso2.Add("HK");
        Iso2.Add("HU");
        Iso2.Add("IS");
        Iso2.Add("IN");
        Iso2.Add("ID");
        Iso2.Add("IR");
        Iso2.Add("IQ");
        Iso2.Add("IE");
        Iso2.Add("IM");
        Iso2.Add("IL");
        Iso2.Add("IT");
        Iso2.Add("JM");
        Iso2.Add("JP");
        Iso2.Add("JE");
        Iso2.Add("JO");
        Iso2.Add("KZ");
        Iso2.Add("KE");
        Iso2.Add("KI");
        Iso2.Add("KP");
        Iso2.Add("KR");
        Iso2.Add("KW");
        Iso2.Add("KG");
        Iso2.Add("LA");
        Iso2.Add("LV");
        Iso2.Add("LB");
        Iso2.Add("LS");
        Iso2.Add("LR");
        Iso2.Add("LY");
        Iso2.Add("LI");
        Iso2.Add("LT");
        Iso2.Add("LU");
        Iso2.Add("MO");
        Iso2.Add("MK");
        Iso2.Add("MG");
        Iso2.Add("MW");
        Iso2.Add("MY");
        Iso2.Add("MV");
        Iso2.Add("ML");
        Iso2.Add("MT");
        Iso2.Add("MH");
        Iso2.Add("MQ");
        Iso2.Add("MR");
        Iso2.Add("MU");
        Iso2.Add("YT");
        Iso2.Add("MX");
        Iso2.Add("FM");
        Iso2.Add("MD");
        Iso2.Add("MC");
        Iso2.Add("MN");
        Iso2.Add("ME");
        Iso2.Add("MS");
        Iso2.Add("MA");
        Iso2.Add("MZ");
        Iso2.Add("MM");
        Iso2.Add("NA");
        Iso2.Add("NR");
        Iso2.Add("NP");
        Iso2.Add("NL");
        Iso2.Add("AN");
        Iso2.Add("NC");
        Iso2.Add("NZ");
        Iso2.Add("NI");
        Iso2.Add("NE");
        Iso2.Add("NG");
        Iso2.Add("NU");
        Iso2.Add("NF");
        Iso2.Add("MP");
        Iso2.Add("NO");
        Iso2.Add("OM");
        Iso2.Add("PK");
        Iso2.Add("PW");
        Iso2.Add("PS");
        Iso2.Add("PA");
        Iso2.Add("PG");
        Iso2.Add("PY");
        Iso2.Add("PE");
        Iso2.Add("PH");
        Iso2.Add("PN");
        Iso2.Add("PL");
        Iso2.Add("PT");
        Iso2.Add("PR");
        Iso2.Add("QA");
        Iso2.Add("RE");
        // Index 182, which pairs with "România" in the names block.
        Iso2.Add("RO");
        Iso2.Add("RU");
        Iso2.Add("RW");
        Iso2.Add("BL");
        Iso2.Add("SH");
        Iso2.Add("KN");
        Iso2.Add("LC");
        Iso2.Add("MF");
        Iso2.Add("PM");
        Iso2.Add("VC");
        Iso2.Add("WS");
        Iso2.Add("SM");
        Iso2.Add("ST");
        Iso2.Add("SA");
        Iso2.Add("SN");
        Iso2.Add("RS");
        Iso2.Add("SC");
        Iso2.Add("SL");
        Iso2.Add("SG");
        Iso2.Add("SX");
        Iso2.Add("SK");
        Iso2.Add("SI");
        Iso2.Add("SB");
        Iso2.Add("SO");
        Iso2.Add("ZA");
        Iso2.Add("GS");
        Iso2.Add("ES");
        Iso2.Add("LK");
        Iso2.Add("SD");
        Iso2.Add("SS");
        Iso2.Add("SR");
        Iso2.Add("SJ");
        Iso2.Add("SZ");
        Iso2.Add("SE");
        Iso2.Add("CH");
        Iso2.Add("SY");
        Iso2.Add("TW");
        Iso2.Add("TJ");
        Iso2.Add("TZ");
        Iso2.Add("TH");
        Iso2.Add("TL");
        Iso2.Add("TG");
        Iso2.Add("TK");
        Iso2.Add("TO");
        Iso2.Add("TT");
        Iso2.Add("TN");
        Iso2.Add("TR");
        Iso2.Add("TM");
        Iso2.Add("TC");
        Iso2.Add("TV");
        Iso2.Add("UG");
        Iso2.Add("UA");
        Iso2.Add("AE");
        Iso2.Add("GB");
        Iso2.Add("US");
        Iso2.Add("UM");
        Iso2.Add("UY");
        Iso2.Add("UZ");
        Iso2.Add("VU");
        Iso2.Add("VE");
        Iso2.Add("VN");
        Iso2.Add("VG");
        Iso2.Add("VI");
        Iso2.Add("WF");
        Iso2.Add("EH");
        Iso2.Add("YE");
        Iso2.Add("ZM");
        Iso2.Add("ZW");

        // Three-letter block, in the same order as the names and two-letter blocks.
        Iso3.Add("AFG");
        Iso3.Add("ALA");
        Iso3.Add("ALB");
        Iso3.Add("DZA");
        Iso3.Add("ASM");
        Iso3.Add("AND");
        Iso3.Add("AGO");
        Iso3.Add("AIA");
        Iso3.Add("ATA");
        Iso3.Add("ATG");
        Iso3.Add("ARG");
        Iso3.Add("ARM");
        Iso3.Add("ABW");
        Iso3.Add("AUS");
        Iso3.Add("AUT");
        Iso3.Add("AZE");
        Iso3.Add("BHS");
        Iso3.Add("BHR");
        Iso3.Add("BGD");
        Iso3.Add("BRB");
        Iso3.Add("BLR");
        Iso3.Add("BEL");
        Iso3.Add("BLZ");
        Iso3.Add("BEN");
        Iso3.Add("BMU");
        Iso3.Add("BTN");
        Iso3.Add("BOL");
        Iso3.Add("BES");
        Iso3.Add("BIH");
        Iso3.Add("BWA");
        Iso3.Add("BVT");
        Iso3.Add("BRA");
        Iso3.Add("IOT");
        Iso3.Add("BRN");
        Iso3.Add("BGR");
        Iso3.Add("BFA");
        Iso3.Add("BDI");
        Iso3.Add("KHM");
        Iso3.Add("CMR");
        Iso3.Add("CAN");
        Iso3.Add("CUW");
        Iso3.Add("CPV");
        Iso3.Add("CYM");
        Iso3.Add("CAF");
        Iso3.Add("TCD");
        Iso3.Add("CHL");
        Iso3.Add("CHN");
        Iso3.Add("CXR");
        Iso3.Add("CCK");
        Iso3.Add("COL");
        Iso3.Add("COM");
        Iso3.Add("COG");
        Iso3.Add("COD");
        Iso3.Add("COK");
        Iso3.Add("CRI");
        Iso3.Add("CIV");
        Iso3.Add("HRV");
        Iso3.Add("CUB");
        Iso3.Add("CYP");
        Iso3.Add("CZE");
        Iso3.Add("DNK");
        Iso3.Add("DJI");
        Iso3.Add("DMA");
        Iso3.Add("DOM");
        Iso3.Add("ECU");
        Iso3.Add("EGY");
        Iso3.Add("SLV");
        Iso3.Add("GNQ");
        Iso3.Add("ERI");
        Iso3.Add("EST");
        Iso3.Add("ETH");
        Iso3.Add("FLK");
        Iso3.Add("FRO");
        Iso3.Add("FJI");
        Iso3.Add("FIN");
        Iso3.Add("FRA");
        Iso3.Add("GUF");
        Iso3.Add("PYF");
        Iso3.Add("ATF");
        Iso3.Add("GAB");
        Iso3.Add("GMB");
        Iso3.Add("GEO");
        Iso3.Add("DEU");
        Iso3.Add("GHA");
        Iso3.Add("GIB");
        Iso3.Add("GRC");
        Iso3.Add("GRL");
        Iso3.Add("GRD");
        Iso3.Add("GLP");
        Iso3.Add("GUM");
        Iso3.Add("GTM");
        Iso3.Add("GGY");
        Iso3.Add("GIN");
        Iso3.Add("GNB");
        Iso3.Add("GUY");
        Iso3.Add("HTI");
        Iso3.Add("HMD");
        Iso3.Add("VAT");
        Iso3.Add("HND");
        Iso3.Add("HKG");
        Iso3.Add("HUN");
        Iso3.Add("ISL");
        Iso3.Add("IND");
        Iso3.Add("IDN");
        Iso3.Add("IRN");
        Iso3.Add("IRQ");
        Iso3.Add("IRL");
        Iso3.Add("IMN");
        Iso3.Add("ISR");
        Iso3.Add("ITA");
        Iso3.Add("JAM");
        Iso3.Add("JPN");
        Iso3.Add("JEY");
        Iso3.Add("JOR");
        Iso3.Add("KAZ");
        Iso3.Add("KEN");
        Iso3.Add("KIR");
        Iso3.Add("PRK");
        Iso3.Add("KOR");
        Iso3.Add("KWT");
        Iso3.Add("KGZ");
        Iso3.Add("LAO");
        Iso3.Add("LVA");
        Iso3.Add("LBN");
        Iso3.Add("LSO");
        Iso3.Add("LBR");
        Iso3.Add("LBY");
        Iso3.Add("LIE");
        Iso3.Add("LTU");
        Iso3.Add("LUX");
        Iso3.Add("MAC");
        Iso3.Add("MKD");
        Iso3.Add("MDG");
        Iso3.Add("MWI");
        Iso3.Add("MYS");
        Iso3.Add("MDV");
        Iso3.Add("MLI");
        Iso3.Add("MLT");
        Iso3.Add("MHL");
        Iso3.Add("MTQ");
        Iso3.Add("MRT");
        Iso3.Add("MUS");
        Iso3.Add("MYT");
        Iso3.Add("MEX");
        Iso3.Add("FSM");
        Iso3.Add("MDA");
        Iso3.Add("MCO");
        Iso3.Add("MNG");
        Iso3.Add("MNE");
        Iso3.Add("MSR");
        Iso3.Add("MAR");
        Iso3.Add("MOZ");
        Iso3.Add("MMR");
        Iso3.Add("NAM");
        Iso3.Add("NRU");
        Iso3.Add("NPL");
        Iso3.Add("NLD");
        Iso3.Add("ANT");
        Iso3.Add("NCL");
        Iso3.Add("NZL");
        Iso3.Add("NIC");
        Iso3.Add("NER");
        Iso3.Add("NGA");
        Iso3.Add("NIU");
        Iso3.Add("NFK");
        Iso3.Add("MNP");
        Iso3.Add("NOR");
        Iso3.Add("OMN");
        Iso3.Add("PAK");
        Iso3.Add("PLW");
        Iso3.Add("PSE");
        Iso3.Add("PAN");
        Iso3.Add("PNG");
        Iso3.Add("PRY");
        Iso3.Add("PER");
        Iso3.Add("PHL");
        Iso3.Add("PCN");
        Iso3.Add("POL");
        Iso3.Add("PRT");
        Iso3.Add("PRI");
        Iso3.Add("QAT");
        Iso3.Add("REU");
        // Index 182, which pairs with "România" and "RO".
        Iso3.Add("ROU");
        Iso3.Add("RUS");
        Iso3.Add("RWA");
        Iso3.Add("BLM");
        Iso3.Add("SHN");
        Iso3.Add("KNA");
        Iso3.Add("LCA");
        Iso3.Add("MAF");
        Iso3.Add("SPM");
        Iso3.Add("VCT");
        Iso3.Add("WSM");
        Iso3.Add("SMR");
        Iso3.Add("STP");
        Iso3.Add("SAU");
        Iso3.Add("SEN");
        Iso3.Add("SRB");
        Iso3.Add("SYC");
        Iso3.Add("SLE");
        Iso3.Add("SGP");
        Iso3.Add("SXM");
        Iso3.Add("SVK");
        Iso3.Add("SVN");
        Iso3.Add("SLB");
        Iso3.Add("SOM");
        Iso3.Add("ZAF");
        Iso3.Add("SGS");
        Iso3.Add("ESP");
        Iso3.Add("LKA");
        Iso3.Add("SDN");
        Iso3.Add("SSD");
        Iso3.Add("SUR");
        Iso3.Add("SJM");
        Iso3.Add("SWZ");
        Iso3.Add("SWE");
        Iso3.Add("CHE");
        Iso3.Add("SYR");
        Iso3.Add("TWN");
        Iso3.Add("TJK");
        Iso3.Add("TZA");
        Iso3.Add("THA");
        Iso3.Add("TLS");
        Iso3.Add("TGO");
        Iso3.Add("TKL");
        Iso3.Add("TON");
        Iso3.Add("TTO");
        Iso3.Add("TUN");
        Iso3.Add("TUR");
        Iso3.Add("TKM");
        Iso3.Add("TCA");
        Iso3.Add("TUV");
        Iso3.Add("UGA");
        Iso3.Add("UKR");
        Iso3.Add("ARE");
        Iso3.Add("GBR");
        Iso3.Add("USA");
        Iso3.Add("UMI");
        Iso3.Add("URY");
        Iso3.Add("UZB");
        Iso3.Add("VUT");
        Iso3.Add("VEN");
        Iso3.Add("VNM");
        Iso3.Add("VGB");
        Iso3.Add("VIR");
        Iso3.Add("WLF");
        Iso3.Add("ESH");
        Iso3.Add("YEM");
        Iso3.Add("ZMB");
        Iso3.Add("ZWE");

        }

        /// <summary>
        /// Returns the two-letter code for a country name by a linear search of NumeTari. Both
        /// sides are upper-cased with the current culture before the comparison, so "românia" finds
        /// index 182 and returns "RO". Spacing and diacritics must still match exactly. A null
        /// argument throws a NullReferenceException at the ToUpper call.
        /// </summary>
        public string GetIso2(string numetara)
        {
            // Returned when no name matches, so callers get an empty string rather than null for
            // an unknown country.
            string val = "";
            // Stops at the first match. The loop is bounded by NumeTari.Count, so Iso2 must hold
            // at least as many entries as NumeTari.
            for (int i = 0; i < NumeTari.Count; i++)
                if (numetara.ToUpper() == NumeTari[i].ToString().ToUpper())
                    return Iso2[i].ToString();
            // Reached only when the whole list has been searched without a match.
            return val;
        }
        /// <summary>
        /// Same search as GetIso2, but it reads the three-letter list at the index it finds. For
        /// example, "ROMÂNIA" upper-cases to the same text as the stored "România" and returns
        /// "ROU".
        /// </summary>
        public string GetIso3(string numetara)
        {
            // Empty-string result for a name that is not in the list.
            string val = "";
            // Linear search with a case-insensitive comparison that depends on the culture. Iso3
            // must be at least as long as NumeTari for the index to be valid.
            for (int i = 0; i < NumeTari.Count; i++)
                if (numetara.ToUpper() == NumeTari[i].ToString().ToUpper())
                    return Iso3[i].ToString();
            // No match was found.
            return val;
        }
        /// <summary>
        /// Copies the names into a new string array, in the same order as the lists. The array
        /// index therefore matches the NumeTari index, and a caller can use it for the code lists
        /// too. Changing the returned array does not change NumeTari.
        /// </summary>
        public string[] GetListaString()
        {
            // Sized from the current count, so the copy also includes entries that callers added
            // to NumeTari after construction.
            string[] val = new string[NumeTari.Count];

            // ToString is called on each element, and it throws if a caller has stored a null in
            // NumeTari.
            for (int i = 0; i < NumeTari.Count; i++)
                val[i] = NumeTari[i].ToString();

            // With the constructor's data this is a 250-element array that starts with
            // "Afganistan".
            return val;

        }


        /// <summary>
        /// Returns true when the argument equals one of 28 fixed two-letter codes, and false
        /// otherwise. The comparisons are ordinal and case-sensitive, so "ro" or " RO" return
        /// false. Callers should pass values taken from Iso2 or from GetIso2. A null argument
        /// returns false, because string equality with null does not throw. An unknown name gives
        /// "" from GetIso2, and "" also returns false here.
        /// </summary>
        public bool IntracomunitarIso2(string taraiso2)
        {

            
            // The checks run in sequence, and the first match returns. Their order does not change
            // the result.
            if (taraiso2=="RO")
                return true;
            if (taraiso2=="AT")
                return true;
            if (taraiso2=="BE")
                return true;
            if (taraiso2=="BG")
                return true;
            if (taraiso2=="CY")
                return true;
            if (taraiso2=="HR")
                return true;
            if (taraiso2=="DK")
                return true;
            if (taraiso2=="EE")
                return true;
            if (taraiso2=="FI")
                return true;
            if (taraiso2=="FR")
                return true;
            if (taraiso2=="DE")
                return true;
            // Greece is tested as "GR", the same code that the Iso2 list stores for "Grecia", so a
            // result from GetIso2 can be passed straight in.
            if (taraiso2=="GR")
                return true;
            if (taraiso2=="IE")
                return true;
            if (taraiso2=="IT")
                return true;
            if (taraiso2=="LV")
                return true;
            if (taraiso2=="LT")
                return true;
            if (taraiso2=="LU")
                return true;
            if (taraiso2=="MT")
                return true;
            if (taraiso2=="PL")
                return true;
            if (taraiso2=="PT")
                return true;
            if (taraiso2=="GB")
                return true;
            if (taraiso2=="CZ")
                return true;
            if (taraiso2=="SK")
                return true;
            if (taraiso2=="SI")
                return true;
            if (taraiso2=="ES")
                return true;
            if (taraiso2=="SE")
                return true;
            if (taraiso2=="NL")
                return true;
            if (taraiso2=="HU")
                return true;

            // Reached when none of the 28 codes matched.
            return false;
        }

        /// <summary>
        /// Looks up the country of a region name in a table built on each call. The table holds
        /// pairs of [region, country]. The input and each table region are normalized the same way:
        /// lower-cased, spaces and hyphens removed, then passed through Criptare.RemoveDiacritics.
        /// When the results are equal, the pair's country is returned. For example, "BARANYA"
        /// becomes "baranya", matches the first pair and returns "Ungaria". A null argument throws
        /// when ToLower is called on it.
        /// </summary>
        public string GetTaraJud(string judet)
        {

            // Result when no region matches. With this table the method returns either "Ungaria"
            // or "".
            string val = "";
            // Each element is a two-item ArrayList: index 0 holds the region name to compare, and
            // index 1 holds the country name returned on a match.
            var l = new System.Collections.ArrayList();

            // The table lists combined region names and also their separate parts, so both
            // "Borsod-Abaúj-Zemplén" and "Borsod" alone are matched.
            l.Add(new System.Collections.ArrayList() { "Baranya", "Ungaria" });          
            l.Add(new System.Collections.ArrayList() { "Bács-Kiskun", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Bács", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Kiskun", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Békés", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Borsod-Abaúj-Zemplén", "Ungaria" });
            // The input "Bor-sod" also matches this entry, because the hyphen is removed before
            // the comparison, giving "borsod" on both sides.
            l.Add(new System.Collections.ArrayList() { "Borsod", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Abaúj", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Zemplén", "Ungaria" });
            // The comparison is on whole strings, not substrings, so "budapest" matches only this
            // entry and not "Pest" further down.
            l.Add(new System.Collections.ArrayList() { "Budapest", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Csongrád-Csanád", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Csongrád", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Csanád", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Fejér", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Győr-Moson-Sopron", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Moson", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Győr", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Sopron", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Hajdú-Bihar", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Hajdú", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Bihar", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Heves", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Jász-Nagykun-Szolnok", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Jász", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Nagykun", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Szolnok", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Komárom-Esztergom", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Komárom", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Esztergom", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Nógrád", "Ungaria" });
            // The input must normalize to exactly "pest". Longer names that contain it, such as
            // "Budapest", do not match here.
            l.Add(new System.Collections.ArrayList() { "Pest", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Somogy", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Szabolcs-Szatmár-Bereg", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Szabolcs", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Szatmár", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Bereg", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Tolna", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Vas", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Veszprém", "Ungaria" });
            l.Add(new System.Collections.ArrayList() { "Zala", "Ungaria" });          
               
        
            // The loop has no break, so every pair is checked and the last match sets val. All
            // pairs here carry the same country, so the order of the pairs does not change the
            // result.
            for (int i = 0; i < l.Count; i++)
            {
                // Normalizes the table's region name. Removing spaces and hyphens before the
                // diacritics step means "Hajdú-Bihar" and "Hajdú Bihar" give the same text.
                string face = new Criptare().RemoveDiacritics(((System.Collections.ArrayList)l[i])[0].ToString().ToLower().Replace(" ", "").Replace("-", ""));
                // Normalizes the caller's input the same way as the table side. Only with
                // identical steps on both sides can the comparison match. The input is normalized
                // again on every iteration, with the same result each time.
                string pFace = new Criptare().RemoveDiacritics(judet.ToLower().Replace(" ", "").Replace("-", ""));
                // Ordinal equality of the two normalized strings. Everything that tolerates
                // differences in case, spacing, hyphens and accents happens in the normalization
                // above, not here.
                if (face==pFace)
                    val= ((System.Collections.ArrayList)l[i])[1].ToString();

             
            }

            // Returns the country of the last matching pair, or "" when nothing matched.
            return val;

        }






    }
}
