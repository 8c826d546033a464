using System;
using System.Collections;

namespace MimeDor
{
    /// <summary>
    /// Stocul firmei: miscarile fiecarui produs (intrari din NIR, iesiri din facturi, avize si
    /// bonuri fiscale) si calculul lor dupa metoda firmei (STOCtip "0" FIFO, altfel CPM).
    /// </summary>
    public class Gestiune
    {
        private string IdFirma;
        private string Conect;
        private int nr_zec;
        private int nr_zec_cant;

        public Gestiune(string IdFirma, string Conect, int nr_zec, int nr_zec_cant)
        {
            this.IdFirma = IdFirma;
            this.Conect = Conect;
            this.nr_zec = nr_zec;
            this.nr_zec_cant = nr_zec_cant;
        }

        /// <summary>
        /// Miscarile de stoc, ca lista indexata dupa Id-ul produsului (la fiecare Id un ArrayList de
        /// ObStoc: Tip 0 intrare NIR, Tip 1 iesire pe factura/aviz/BF). "-1" inseamna toate produsele
        /// sau toate gestiunile, anul 1900 nicio limita de data. StocCurent (true la stocul de acum,
        /// in DateFF si SelectProd) nu schimba ce se citeste.
        /// </summary>
        public ArrayList GetStoc(string IdProdus, string IdGestiune, DateTime DeLa, DateTime PanaLa, bool StocCurent)
        {
            MidBase mb = new MidBase(Conect);
            ArrayList miscari = new ArrayList();
            // firma, produsul, gestiunea si datele se aleg mai jos, in cod: interogarile nu primesc valori
            foreach (ArrayList r in mb.ExecSql("select A.Id,A.IdFirma,B.IdProd,A.IdG,A.An,A.Luna,A.Zi,A.Nr,B.CantR,B.PretUF,B.PretUC,B.ValoareUF,B.ValoareUC,B.PretVF,B.PretVC,B.ValoareVF,B.ValoareVC,B.Mon,A.Furnizor,A.TipDoc,A.NrDoc from nir A,nir_prod B where A.Id=B.IdNir"))
                if (r[1].ToString() == IdFirma) miscari.Add(new ObStoc(r[2].ToString(), 0, "Nir nr. " + r[7], Zec(r[8]), Zec(r[9]), Zec(r[10]), Zec(r[11]), Zec(r[12]), Zec(r[13]), Zec(r[14]), Zec(r[15]), Zec(r[16]), r[17].ToString(), Data(r), r[18].ToString(), r[3].ToString(), nr_zec, nr_zec_cant, r[19].ToString(), r[20].ToString(), "", "", "", r[17].ToString(), r[0].ToString()));
            // din stoc ies facturile emise, platite, partial platite, avizele (6) si bonurile fiscale (7)
            foreach (ArrayList r in mb.ExecSql("select A.Id,A.IdFirma,B.IdProd,B.IdG,A.An,A.Luna,A.Zi,A.Status,B.Cantitate,B.Pret,B.ValTotal,B.ValTVA,A.SerieFac,A.NrFac,A.Mon,A.Cumparator from facturi A,facturi_prod B where A.Id=B.IdFac and A.Status in (0,1,4,6,7)"))
            {
                if (r[1].ToString() != IdFirma) continue;
                string doc = r[7].ToString() == "6" ? "Aviz nr." : r[7].ToString() == "7" ? "BF" : "Factura";
                decimal cant = Zec(r[8]), vct = Zec(r[10]) + Zec(r[11]);
                miscari.Add(new ObStoc(r[2].ToString(), 1, doc + " " + r[12] + " " + r[13], cant, 0, 0, 0, 0, Zec(r[9]), cant != 0 ? vct / cant : 0, Zec(r[10]), vct, r[14].ToString(), Data(r), r[15].ToString(), r[3].ToString(), nr_zec, nr_zec_cant, "", "", "", "", "", "", r[0].ToString()));
            }
            ArrayList rez = new ArrayList();
            foreach (ObStoc o in miscari)
            {
                int id = 0;
                int.TryParse(o.IdProd, out id);
                // liniile fara produs (IdProd -1 sau negativ) nu sunt in stoc
                if (id <= 0) continue;
                if (IdProdus != "-1" && o.IdProd != IdProdus) continue;
                if (IdGestiune != "-1" && o.IdG != IdGestiune) continue;
                if (DeLa.Year > 1900 && string.Compare(o.Data, DeLa.ToString("yyyyMMdd")) < 0) continue;
                if (PanaLa.Year > 1900 && string.Compare(o.Data, PanaLa.ToString("yyyyMMdd")) > 0) continue;
                o.NrOrdine = int.Parse(o.IdDoc);
                while (rez.Count <= id) rez.Add(new ArrayList());
                ((ArrayList)rez[id]).Add(o);
            }
            return rez;
        }

        /// <summary>
        /// Calculeaza stocul unui produs din miscarile date de GetStoc (daca lista e goala le citeste
        /// aici), pe fiecare gestiune, pana la PanaLa. Detaliat false: loturile ramase (Tip 0, cu
        /// CantitateRamasa si valorile ei). Detaliat true: miscarile de la DeLa incolo, iesirile cu
        /// valoarea de intrare (VFT_int, VCT_int) si in DocInt loturile din care au iesit
        /// [document, furnizor, valoare fara TVA, cu TVA, cantitate, lot, data expirarii].
        /// Optiune e false la toti apelantii si nu schimba calculul.
        /// </summary>
        public ArrayList StocCalculatTotal(string IdProdus, string IdGestiune, DateTime PanaLa, bool Optiune, bool Detaliat, DateTime DeLa, ArrayList Miscari, string STOCtip)
        {
            if (Miscari.Count == 0) Miscari = GetStoc(IdProdus, IdGestiune, new DateTime(1900, 1, 1), PanaLa, false);
            bool cpm = STOCtip != "0";
            int id = -1;
            int.TryParse(IdProdus, out id);
            // se lucreaza pe copii: aceeasi lista de miscari serveste mai multe calcule
            ArrayList P = new ArrayList();
            if (id >= 0 && id < Miscari.Count)
                foreach (ObStoc o in (ArrayList)Miscari[id])
                    if ((IdGestiune == "-1" || o.IdG == IdGestiune) && (PanaLa.Year <= 1900 || string.Compare(o.Data, PanaLa.ToString("yyyyMMdd")) <= 0))
                    {
                        ObStoc c = new ObStoc(o);
                        c.DocInt = new ArrayList();
                        P.Add(c);
                    }
            P.Sort(new ComparaStoc());

            Hashtable stari = new Hashtable();
            ArrayList gest = new ArrayList();
            foreach (ObStoc o in P)
            {
                Stare s = (Stare)stari[o.IdG];
                if (s == null)
                {
                    s = new Stare();
                    stari[o.IdG] = s;
                    gest.Add(o.IdG);
                }
                decimal q = Math.Abs(o.Cantitate);
                if (q == 0) continue;
                if ((o.Tip == 0) == (o.Cantitate > 0))
                {
                    // intra in stoc: NIR, sau retur de la client (iesire cu cantitate negativa) la costul ultimei iesiri
                    ObStoc lot = o;
                    if (o.Tip != 0)
                    {
                        o.PUFT_int = s.UltimF;
                        o.PUCT_int = s.UltimC;
                        o.VFT_int = -Rot(q * s.UltimF);
                        o.VCT_int = -Rot(q * s.UltimC);
                        lot = new ObStoc(o);
                        lot.Tip = 0;
                        lot.VFT_int = -o.VFT_int;
                        lot.VCT_int = -o.VCT_int;
                    }
                    lot.CantitateRamasa = q;
                    s.Loturi.Add(lot);
                    s.Cant += q;
                    s.ValF += lot.VFT_int;
                    s.ValC += lot.VCT_int;
                    s.UltimF = lot.PUFT_int;
                    s.UltimC = lot.PUCT_int;
                    // stocul negativ de dinainte se acopera din aceasta intrare
                    decimal t = Math.Min(s.Lipsa, q);
                    lot.CantitateRamasa -= t;
                    s.Lipsa -= t;
                }
                else
                {
                    // iese din stoc: loturile se consuma in ordinea intrarii; CPM le evalueaza la costul mediu
                    decimal mF = s.Cant > 0 ? s.ValF / s.Cant : s.UltimF;
                    decimal mC = s.Cant > 0 ? s.ValC / s.Cant : s.UltimC;
                    decimal rest = q, vf = 0, vc = 0;
                    foreach (ObStoc lot in s.Loturi)
                    {
                        decimal t = Math.Min(rest, lot.CantitateRamasa);
                        if (t <= 0) continue;
                        lot.CantitateRamasa -= t;
                        rest -= t;
                        decimal f = cpm ? mF : lot.PUFT_int, c = cpm ? mC : lot.PUCT_int;
                        vf += t * f;
                        vc += t * c;
                        o.DocInt.Add(new ArrayList(new object[] { lot.Document, lot.Furnizor, Rot(t * f), Rot(t * c), t, lot.LotProduse, lot.DataScadenta }));
                        o.Valuta = lot.Valuta;
                        o.Curs = lot.Curs;
                    }
                    // fara stoc (stoc negativ): restul la ultimul cost, scazut din intrarile urmatoare
                    vf += rest * (cpm ? mF : s.UltimF);
                    vc += rest * (cpm ? mC : s.UltimC);
                    s.Lipsa += rest;
                    vf = Rot(vf);
                    vc = Rot(vc);
                    s.Cant -= q;
                    if (o.Tip == 0)
                    {
                        // NIR cu cantitate negativa (retur la furnizor): iese cu valoarea din document
                        s.ValF += o.VFT_int;
                        s.ValC += o.VCT_int;
                    }
                    else
                    {
                        s.ValF -= vf;
                        s.ValC -= vc;
                        s.UltimF = vf / q;
                        s.UltimC = vc / q;
                        o.PUFT_int = Math.Round(vf / q, nr_zec, MidpointRounding.AwayFromZero);
                        o.PUCT_int = Math.Round(vc / q, nr_zec, MidpointRounding.AwayFromZero);
                        o.VFT_int = vf;
                        o.VCT_int = vc;
                    }
                }
            }

            ArrayList rez = new ArrayList();
            if (Detaliat)
            {
                foreach (ObStoc o in P)
                    if (DeLa.Year <= 1900 || string.Compare(o.Data, DeLa.ToString("yyyyMMdd")) >= 0) rez.Add(o);
                return rez;
            }
            foreach (string g in gest)
            {
                Stare s = (Stare)stari[g];
                foreach (ObStoc lot in s.Loturi)
                {
                    if (lot.CantitateRamasa <= 0) continue;
                    ObStoc r = new ObStoc(lot);
                    if (cpm && s.Cant > 0)
                    {
                        r.PUFT_int = Math.Round(s.ValF / s.Cant, nr_zec, MidpointRounding.AwayFromZero);
                        r.PUCT_int = Math.Round(s.ValC / s.Cant, nr_zec, MidpointRounding.AwayFromZero);
                    }
                    decimal cr = r.CantitateRamasa;
                    r.VFT_int = Rot(cr * (cpm && s.Cant > 0 ? s.ValF / s.Cant : r.PUFT_int));
                    r.VCT_int = Rot(cr * (cpm && s.Cant > 0 ? s.ValC / s.Cant : r.PUCT_int));
                    r.VFT_ies = Rot(cr * r.PUFT_ies);
                    r.VCT_ies = Rot(cr * r.PUCT_ies);
                    rez.Add(r);
                }
            }
            return rez;
        }

        // starea stocului unui produs intr-o gestiune
        private class Stare
        {
            public ArrayList Loturi = new ArrayList();
            public decimal Cant, ValF, ValC, UltimF, UltimC, Lipsa;
        }

        private decimal Rot(decimal v)
        {
            return Math.Round(v, 2, MidpointRounding.AwayFromZero);
        }

        private decimal Zec(object v)
        {
            try { return Convert.ToDecimal(v.ToString()); }
            catch { return 0; }
        }

        // data documentului ca yyyyMMdd din An, Luna, Zi (coloanele 4-6)
        private string Data(ArrayList r)
        {
            return r[4].ToString() + r[5].ToString().PadLeft(2, '0') + r[6].ToString().PadLeft(2, '0');
        }
    }
}
