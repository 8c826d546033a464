/*
 * Holds one stock entry as a mutable record: a quantity and a remaining quantity, unit prices and
 * values on an "_int" side and an "_ies" side, and document, supplier, date, currency and lot
 * data. The constructors differ in which identifiers and extra fields they fill. Each constructor
 * that takes np and nc rounds the quantity to nc decimals, the unit prices to np decimals and the
 * four values to 2 decimals, all with midpoints rounded away from zero. After that rounding, the
 * remaining quantity is set to the rounded quantity. The copy constructor copies the stored values
 * as they are.
 */
using System;
using System.Collections;

namespace MimeDor
{
    public class ObStoc
    {
        public int Tip;
        public string Document;
        public decimal Cantitate;
        public decimal CantitateRamasa;
        public decimal PUFT_int;
        public decimal PUCT_int;
        public decimal VFT_int;
        public decimal VCT_int;
        public decimal PUFT_ies;
        public decimal PUCT_ies;
        public decimal VFT_ies;
        public decimal VCT_ies;
        public string MON_ies;
        public string Data;
        public string Furnizor;
        /// <summary>
        /// An untyped list, so any callers reading its items must cast them. Every constructor
        /// except the copy constructor gives the entry a new empty list.
        /// </summary>
        public ArrayList DocInt;
        public string DocIntrareTip;
        public string DocIntrareNr;
        public string IdG;
        public string IdProd;
        public string IdDoc;
        /// <summary>
        /// Defaults to false. Only the copy constructor changes it, taking the value from its
        /// source.
        /// </summary>
        public bool PMP_colorat = false;
        public string DataScadenta;
        /// <summary>
        /// Starts at 1. Only the constructor with the lot and rate text replaces it, and only when
        /// that text is non-empty.
        /// </summary>
        public decimal Curs = 1;
        public string Valuta = "";
        /// <summary>
        /// Stays 0 unless the entry is built by the constructor that takes nro or by the copy
        /// constructor.
        /// </summary>
        public int NrOrdine = 0;
        public string LotProduse;
        public string CotaTVAI = "";
        public string CotaTVAV = "";

        /// <summary>
        /// Sets Tip to -1. IdDoc, DocIntrareTip, DocIntrareNr, DataScadenta and LotProduse stay
        /// null here, whereas the other constructors set some of them to empty strings.
        /// </summary>
        public ObStoc()
        {
            IdG = "";
            Document = "";
            Cantitate = 0;
            PUFT_int = 0;
            PUCT_int = 0;
            VFT_int = 0;
            VCT_int = 0;
            PUFT_ies = 0;
            PUCT_ies = 0;
            VFT_ies = 0;
            VCT_ies = 0;
            MON_ies = "";
            Data = "";
            Furnizor = "";
            CantitateRamasa = 0;
            Tip = -1;
            DocInt = new ArrayList();
            IdProd = "";
        }

        /// <summary>
        /// Rounding example with np = 4 and nc = 2: a pu1 of 1.23455 becomes 1.2346, a cc of 3.335
        /// becomes 3.34, and a v1 of 10.005 becomes 10.01. The default banker's rounding would give
        /// 10.00 instead. IdProd and IdDoc are set to empty strings.
        /// </summary>
        public ObStoc(int tt, string doc, decimal cc, decimal pu1, decimal pu2, decimal v1, decimal v2, decimal pu1e, decimal pu2e, decimal v1e, decimal v2e, string mon, string dd, string ff, string idges, int np, int nc)
        {
            Tip = tt;
            IdG = idges;
            Document = doc;
            Cantitate = Math.Round(cc, nc, MidpointRounding.AwayFromZero);
            PUFT_int = Math.Round(pu1, np, MidpointRounding.AwayFromZero);
            PUCT_int = Math.Round(pu2, np, MidpointRounding.AwayFromZero);
            VFT_int = Math.Round(v1, 2, MidpointRounding.AwayFromZero);
            VCT_int = Math.Round(v2, 2, MidpointRounding.AwayFromZero);
            PUFT_ies = Math.Round(pu1e, np, MidpointRounding.AwayFromZero);
            PUCT_ies = Math.Round(pu2e, np, MidpointRounding.AwayFromZero);
            VFT_ies = Math.Round(v1e, 2, MidpointRounding.AwayFromZero);
            VCT_ies = Math.Round(v2e, 2, MidpointRounding.AwayFromZero);
            MON_ies = mon;
            Data = dd;
            Furnizor = ff;
            // Uses the rounded Cantitate rather than cc. This way the remaining quantity starts
            // exactly equal to the full quantity, with no leftover fraction from rounding.
            CantitateRamasa = Cantitate;
            DocInt = new ArrayList();
            IdProd = "";
            IdDoc = "";
            DocIntrareTip = "";
            DocIntrareNr = "";
        }

        /// <summary>
        /// Same rounding as the constructor without idp, but it also stores the product id. IdDoc
        /// is left null here.
        /// </summary>
        public ObStoc(string idp, int tt, string doc, decimal cc, decimal pu1, decimal pu2, decimal v1, decimal v2, decimal pu1e, decimal pu2e, decimal v1e, decimal v2e, string mon, string dd, string ff, string idges, int np, int nc)
        {
            Tip = tt;
            IdG = idges;
            Document = doc;
            Cantitate = Math.Round(cc, nc, MidpointRounding.AwayFromZero);
            PUFT_int = Math.Round(pu1, np, MidpointRounding.AwayFromZero);
            PUCT_int = Math.Round(pu2, np, MidpointRounding.AwayFromZero);
            VFT_int = Math.Round(v1, 2, MidpointRounding.AwayFromZero);
            VCT_int = Math.Round(v2, 2, MidpointRounding.AwayFromZero);
            PUFT_ies = Math.Round(pu1e, np, MidpointRounding.AwayFromZero);
            PUCT_ies = Math.Round(pu2e, np, MidpointRounding.AwayFromZero);
            VFT_ies = Math.Round(v1e, 2, MidpointRounding.AwayFromZero);
            VCT_ies = Math.Round(v2e, 2, MidpointRounding.AwayFromZero);
            MON_ies = mon;
            Data = dd;
            Furnizor = ff;
            CantitateRamasa = Cantitate;
            DocInt = new ArrayList();
            IdProd = idp;
            DocIntrareTip = "";
            DocIntrareNr = "";
        }

        /// <summary>
        /// Adds the entry document type and number, due date, lot, exchange rate text, currency and
        /// document id. curss must not be null, because its Length is read. An empty curss leaves
        /// Curs at 1.
        /// </summary>
        public ObStoc(string idp, int tt, string doc, decimal cc, decimal pu1, decimal pu2, decimal v1, decimal v2, decimal pu1e, decimal pu2e, decimal v1e, decimal v2e, string mon, string dd, string ff, string idges, int np, int nc, string td, string nd, string datas, string lot, string curss, string valutaa, string idd)
        {
            Tip = tt;
            IdG = idges;
            Document = doc;
            Cantitate = Math.Round(cc, nc, MidpointRounding.AwayFromZero);
            PUFT_int = Math.Round(pu1, np, MidpointRounding.AwayFromZero);
            PUCT_int = Math.Round(pu2, np, MidpointRounding.AwayFromZero);
            VFT_int = Math.Round(v1, 2, MidpointRounding.AwayFromZero);
            VCT_int = Math.Round(v2, 2, MidpointRounding.AwayFromZero);
            PUFT_ies = Math.Round(pu1e, np, MidpointRounding.AwayFromZero);
            PUCT_ies = Math.Round(pu2e, np, MidpointRounding.AwayFromZero);
            VFT_ies = Math.Round(v1e, 2, MidpointRounding.AwayFromZero);
            VCT_ies = Math.Round(v2e, 2, MidpointRounding.AwayFromZero);
            MON_ies = mon;
            Data = dd;
            Furnizor = ff;
            CantitateRamasa = Cantitate;
            DocInt = new ArrayList();
            IdProd = idp;
            IdDoc = idd;
            DocIntrareTip = td;
            DocIntrareNr = nd;
            DataScadenta = datas;
            LotProduse = lot;
            if (curss.Length > 0)
            {
                // Example: "4,9750" is turned into "4.9750" and read as 4.975.
                try
                {
                    // The decimal separator may be a dot or a comma, whatever the machine's regional
                    // settings. Text that cannot be parsed fails the whole entry instead of using a rate of 1.
                    Curs = Convert.ToDecimal(curss.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    // The original parse error is kept as the inner exception, and the message
                    // carries the rejected text.
                    throw new FormatException("Cursul nu se poate citi: " + curss, ex);
                }
            }
            // Valuta is stored whether or not a rate was given.
            Valuta = valutaa;
        }

        /// <summary>
        /// Copies every field from n without rounding again, so precision and CantitateRamasa come
        /// over exactly as they are.
        /// </summary>
        public ObStoc(ObStoc n)
        {
            Cantitate = n.Cantitate;
            CantitateRamasa = n.CantitateRamasa;
            Curs = n.Curs;
            Data = n.Data;
            DataScadenta = n.DataScadenta;
            // Shares the source's list instead of making a new one, so items added through either
            // entry show up in both.
            DocInt = n.DocInt;
            DocIntrareNr = n.DocIntrareNr;
            DocIntrareTip = n.DocIntrareTip;
            Document = n.Document;
            Furnizor = n.Furnizor;
            IdDoc = n.IdDoc;
            IdG = n.IdG;
            IdProd = n.IdProd;
            LotProduse = n.LotProduse;
            MON_ies = n.MON_ies;
            NrOrdine = n.NrOrdine;
            PMP_colorat = n.PMP_colorat;
            PUCT_ies = n.PUCT_ies;
            PUCT_int = n.PUCT_int;
            PUFT_ies = n.PUFT_ies;
            PUFT_int = n.PUFT_int;
            Tip = n.Tip;
            Valuta = n.Valuta;
            VCT_ies = n.VCT_ies;
            VCT_int = n.VCT_int;
            VFT_ies = n.VFT_ies;
            VFT_int = n.VFT_int;
        }

        /// <summary>
        /// Variant with a sequence number and a document id. It takes no due date, lot or rate, so
        /// Curs stays 1 and Valuta stays empty.
        /// </summary>
        public ObStoc(string idp, int tt, string doc, decimal cc, decimal pu1, decimal pu2, decimal v1, decimal v2, decimal pu1e, decimal pu2e, decimal v1e, decimal v2e, string mon, string dd, string ff, string idges, int np, int nc, int nro, string idd)
        {
            Tip = tt;
            IdG = idges;
            Document = doc;
            Cantitate = Math.Round(cc, nc, MidpointRounding.AwayFromZero);
            PUFT_int = Math.Round(pu1, np, MidpointRounding.AwayFromZero);
            PUCT_int = Math.Round(pu2, np, MidpointRounding.AwayFromZero);
            VFT_int = Math.Round(v1, 2, MidpointRounding.AwayFromZero);
            VCT_int = Math.Round(v2, 2, MidpointRounding.AwayFromZero);
            PUFT_ies = Math.Round(pu1e, np, MidpointRounding.AwayFromZero);
            PUCT_ies = Math.Round(pu2e, np, MidpointRounding.AwayFromZero);
            VFT_ies = Math.Round(v1e, 2, MidpointRounding.AwayFromZero);
            VCT_ies = Math.Round(v2e, 2, MidpointRounding.AwayFromZero);
            MON_ies = mon;
            Data = dd;
            Furnizor = ff;
            CantitateRamasa = Cantitate;
            DocInt = new ArrayList();
            IdProd = idp;
            IdDoc = idd;
            NrOrdine = nro;
            DocIntrareTip = "";
            DocIntrareNr = "";
        }

    }
}
