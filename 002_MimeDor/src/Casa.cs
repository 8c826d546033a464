/*
 * Builds a day-by-day ledger of cash movements from several database tables, then shows it in a
 * list, exports it or prints it. For each day starting at DP1, while that day is earlier than DP2,
 * SoldZi computes an opening total through getSold from every record dated before that day. It
 * then adds one row per movement of that day with a running total, and closes with a final-total
 * row and an all-empty row. For the "In Valuta" choice, SoldZiValuta builds a wider,
 * multi-currency version of the same rows instead. CalcReg and CalcRegValuta turn the rows into
 * ListView items, while PrintReg, PrintRegPDF and PrintRegValuta pass the per-day row lists to
 * PrintFactura. Each query runs through a fresh MidBase built from Conect, and the currency list
 * that UpdateMon fills ("RON" first, "In Valuta" last) defines the currency columns of the
 * multi-currency paths.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

namespace MimeDor
{
	/// <summary>
	/// The report methods read the date pickers, the currency combo and the print-mode check boxes
	/// directly each time they run, so no report parameters are cached between clicks.
	/// </summary>
	public class Casa : System.Windows.Forms.Form
    {
		/// <summary>
		/// Connection string given to every MidBase, to CursAct and to SoldInitial; UpdateMon
		/// already queries with it during Casa_Load, so it has to be assigned before the form is
		/// shown.
		/// </summary>
		public string Conect;
        /// <summary>
        /// Read by the movement queries through IdFirma and by the flag checks on BFRegCasa,
        /// BFRegCasaZ, Accize and AAC, and handed to the print, autocomplete and SoldInitial code;
        /// it has to be assigned before any report button or combo key handler runs.
        /// </summary>
        public DateFirma DF;
        /// <summary>
        /// Built in Casa_Load; its items are bound by index 0 to 4 to apartament_Click0 through
        /// apartament_Click4, so changing the order of the items means changing the bindings too.
        /// </summary>
        private System.Windows.Forms.ContextMenu Meniu;
        private System.Threading.Thread thread;
        private System.Collections.ArrayList Monede;
        /// <summary>
        /// Created once with the form and reused by ComboMon_KeyUp on every key release.
        /// </summary>
        ListaS ss = new ListaS(null,null, "","");
        public System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.ListView Lista;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        public System.Windows.Forms.DateTimePicker DP2;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.DateTimePicker DP1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox ComboMon;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.PictureBox P1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox PrintT;
        private System.Windows.Forms.CheckBox PrintE;
        private System.Windows.Forms.CheckBox PrintM;
        private System.Windows.Forms.CheckBox PrintO;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Button button26;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.CheckBox CheckZile;
        public System.Windows.Forms.ListView ListaSugestii;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The result of its AccesFer("00") is handed to ExportFP as NuAcces by the file export
        /// handlers, and apartament_Click4 tests the same result itself before printing.
        /// </summary>
        public UserP uu = new UserP();
        /// <summary>
        /// Background for every odd-indexed list row; parity is counted over all items already in
        /// the list, so the stripes continue from one day to the next.
        /// </summary>
        public Color ListaC = Color.FromArgb(237, 243, 252);
        private GroupBox groupBox1;
        private Button button30;

        public Casa()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so that FindAllControls receives the form with every
			// child control already created.
			Criptare c = new Criptare();
			c.FindAllControls(this);
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
		}

        private void button4_Click(object sender, System.EventArgs e)
        {
        }

        private void ButClose_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Fills ComboMon with "RON", then each Valuta of table valute in sorted order, then "In
        /// Valuta", and selects index 0. The multi-currency code treats items 1 to Count-2 as the
        /// foreign currencies, so this order must hold: with valute holding EUR and USD the items
        /// are RON, EUR, USD, In Valuta and the currency indices are 1 and 2. Each call appends,
        /// and the only caller is Casa_Load.
        /// </summary>
        private void UpdateMon()
        {
            MidBase MB=new MidBase(Conect);
            string CmdMon="select Valuta from valute order by Valuta";
            ArrayList Mon1=MB.ExecSql(CmdMon);
            ComboMon.Items.Add("RON");
            for (int i=0;i<Mon1.Count;i++)
            {
                // Each result row is an ArrayList of column values, and column 0 holds Valuta.
                ComboMon.Items.Add(((ArrayList)Mon1[i])[0].ToString());
            }
            ComboMon.Items.Add("In Valuta");
            // Moving from no selection to index 0 raises ComboMon_SelectedIndexChanged, which
            // enables PrintE and PrintM for "RON".
            ComboMon.SelectedIndex=0;
        }

        /// <summary>
        /// Shows the waiting label, the picture and their group box and disables button1 and
        /// button2; PicHide undoes each of these. Every report method calls PicShow before its day
        /// loop and PicHide after it.
        /// </summary>
        private void PicShow()
        {
            label2.Show();
            P1.Show();
            groupBox1.Show();
            button1.Enabled=false;
            button2.Enabled=false;
        }

        private void PicHide()
        {
            label2.Hide();
            P1.Hide();
            groupBox1.Hide();
            button1.Enabled = true;
            button2.Enabled = true;
        }

        private void Casa_Load(object sender, System.EventArgs e)
        {
            // The tooltip setup sits in its own empty catch, so a failure there does not stop the
            // default values and the context menu below from being set up.
            try
            {
                ToolTip1.SetToolTip(button26, "Se inchide fereastra curenta \nsi se revine la meniul principal");
                ToolTip1.SetToolTip(button25, "Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
                ToolTip1.SetToolTip(Lista, "Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
                ToolTip1.SetToolTip(button3, "Se salveaza in PDF registrul de casa");
                ToolTip1.SetToolTip(button2, "Se printeaza la imprimanta registrul de casa");
                ToolTip1.SetToolTip(button1, "Se afiseaza registrul de casa selectat");
                ToolTip1.SetToolTip(button30, "Se configureaza soldul de casa la o anumita data");
            }
            catch { }
            label2.Text = "Asteptati !!!\nSe va afisa registrul de casa !!!";
            // The form starts with the waiting indicator hidden and the show and print buttons
            // enabled.
            this.PicHide();
            // PrintT and PrintO start checked; their click handlers keep each of the PrintT/PrintE
            // and PrintO/PrintM pairs with one box checked.
            this.PrintT.CheckState = CheckState.Checked;
            this.PrintO.CheckState = CheckState.Checked;
            this.DP1.Format = DateTimePickerFormat.Custom;
            this.DP1.CustomFormat = "dd - MM - yyyy";
            this.DP1.Value = System.DateTime.Now;
            this.DP2.Format = DateTimePickerFormat.Custom;
            this.DP2.CustomFormat = "dd - MM - yyyy";
            // DP2 is set ten seconds past DP1, so the report loops, which run while the day cursor
            // is earlier than DP2, cover today exactly once with these defaults.
            this.DP2.Value = System.DateTime.Now.AddSeconds(10);
            UpdateMon();
            // The handlers are attached by index in the following lines, so the position of each
            // Add must match apartament_Click0 to apartament_Click4: Excel, comma file, pipe file,
            // plain text, print.
            this.Meniu = new System.Windows.Forms.ContextMenu();
            this.Meniu.MenuItems.Add("Export in fisier Excel");
            this.Meniu.MenuItems.Add("Export in fisier (CSV)");
            this.Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
            this.Meniu.MenuItems.Add("Export in fisier Text");
            this.Meniu.MenuItems.Add("Printeaza");
            this.Meniu.MenuItems[0].Click += new System.EventHandler(apartament_Click0);
            this.Meniu.MenuItems[1].Click += new System.EventHandler(apartament_Click1);
            this.Meniu.MenuItems[2].Click += new System.EventHandler(apartament_Click2);
            this.Meniu.MenuItems[3].Click += new System.EventHandler(apartament_Click3);
            this.Meniu.MenuItems[4].Click += new System.EventHandler(apartament_Click4);
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling backslashes and single
        /// quotes, and returns null unchanged. Example: a'b\c becomes a''b\\c.
        /// </summary>
        private static string TextSql(string s)
        {
            if (s == null)
                return s;
            return s.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Returns the running total of currency mon as it stood at the start of day dd, by summing
        /// the records dated strictly before dd across five tables. The date test compares year,
        /// month and day in order: for day 15 of month 3 of year Y it keeps An&lt;Y, or An=Y with
        /// Luna&lt;3, or An=Y, Luna=3 with Zi&lt;15. Each SUM returns one row; when nothing matches
        /// its value is empty, Convert.ToDecimal throws, and the empty catch leaves the total as it
        /// was.
        /// </summary>
        private decimal getSold(System.DateTime dd,string mon)
        {
            mon = TextSql(mon);
            decimal sold = new decimal();
            MidBase MB = new MidBase(Conect);
            // The dispozitii query comes first because its result is assigned, not added: sold
            // becomes the negated sum of Plata times Suma, and moving this step later would
            // discard the sums computed before it.
            string Comanda = "select sum(Plata*Suma) from dispozitii where IdFirma=" + DF.IdFirma + " and Mon='" + mon.ToString() + "' and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + "))";
            ArrayList Date = MB.ExecSql(Comanda);
            int k = 0;
            while (k < Date.Count)
            {
                try
                {
                    sold = -Convert.ToDecimal(((ArrayList)Date[k])[0].ToString());
                }
                catch { };
                k++;
            }
            // Chitante rows count only with Status 0 and are added with their sign, so a negative
            // Valoare lowers the total.
            Comanda = "select sum(Valoare) from chitante where IdFirma=" + DF.IdFirma + " and Mon='" + mon.ToString() + "' and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + ")) and Status=0";
            Date = MB.ExecSql(Comanda);
            int i = 0;
            while (i < Date.Count)
            {
                try
                {
                    sold = sold + Convert.ToDecimal(((ArrayList)Date[i])[0].ToString());
                }
                catch { };
                i++;
            }
            // Invoice amounts count only when DF.BFRegCasa or DF.BFRegCasaZ is "DA"; for BF values
            // 'BF' and 'BF CASH' the full ValTVA + ValTotala is used, with ValD subtracted unless
            // DF.Accize is "1".
            if (DF.BFRegCasa.ToString() == "DA" || DF.BFRegCasaZ.ToString() == "DA")
            {
                if(DF.Accize=="1")
                    Comanda = "select sum(ValTVA + ValTotala) from facturi where IdFirma=" + DF.IdFirma + " and BF in ('BF','BF CASH') and Mon='" + mon.ToString() + "' and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + ")) and (Status=0 or Status=1 or Status=4 or Status=7)";
                else Comanda = "select sum(ValTVA + ValTotala - ValD) from facturi where IdFirma=" + DF.IdFirma + " and BF in ('BF','BF CASH') and Mon='" + mon.ToString() + "' and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + ")) and (Status=0 or Status=1 or Status=4 or Status=7)";
                Date = MB.ExecSql(Comanda);
                int j = 0;
                while (j < Date.Count)
                {
                    try
                    {
                        sold = sold + Convert.ToDecimal(((ArrayList)Date[j])[0].ToString());
                    }
                    catch { };
                    j++;
                }
            }

            // For facturi rows whose BF is neither 'BF' nor 'BF CASH' only ValCash is added, so
            // with the block above no invoice row is counted twice; both blocks accept Status 0,
            // 1, 4 or 7 only.
            if (DF.BFRegCasa.ToString() == "DA" || DF.BFRegCasaZ.ToString() == "DA")
            {
                Comanda = "select sum(ValCash) from facturi where IdFirma=" + DF.IdFirma + " and BF not in ('BF','BF CASH') and Mon='" + mon.ToString() + "' and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + ")) and (Status=0 or Status=1 or Status=4 or Status=7)";
                Date = MB.ExecSql(Comanda);
                int j = 0;
                while (j < Date.Count)
                {
                    try
                    {
                        sold = sold + Convert.ToDecimal(((ArrayList)Date[j])[0].ToString());
                    }
                    catch { };
                    j++;
                }
            }

            // Client operations of type 'Cash' are added with their sign; this table names its
            // currency column Moneda, not Mon.
            Comanda = "select sum(Suma) from client_oper where IdFirma=" + DF.IdFirma + " and Moneda='" + mon + "' and TipDoc='Cash' and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + "))";
            Date = MB.ExecSql(Comanda);
            int l = 0;
            while (l < Date.Count)
            {
                try
                {
                    sold = sold + Convert.ToDecimal(((ArrayList)Date[l])[0].ToString());
                }
                catch { };
                l++;
            }
            // Alte_op amounts are subtracted, so a positive Val lowers the total and a negative
            // Val raises it.
            Comanda = "select sum(Val) from alte_op where IdFirma=" + DF.IdFirma + " and Moneda='" + mon + "' and Tip='Cash' and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + "))";
            Date = MB.ExecSql(Comanda);
            int m = 0;
            while (m < Date.Count)
            {
                try
                {
                    sold = sold - Convert.ToDecimal(((ArrayList)Date[m])[0].ToString());
                }
                catch { };
                m++;
            }
            return sold;
        }

        /// <summary>
        /// Returns the rows of one day for one currency, each an ArrayList of cells: number, type
        /// code, document number, explanation, amount in, amount out, running total and a trailing
        /// extra cell. "In Valuta" is routed to SoldZiValuta, which uses a wider layout. The first
        /// row carries the opening total in seven cells, then come the movements grouped by source
        /// table, then the final-total row and an all-empty row, so a day without movements yields
        /// exactly three rows, the count CalcReg and PrintReg test.
        /// </summary>
        public  ArrayList SoldZi(System.DateTime dd, string mon)
        {
            if (mon == "In Valuta")
            {
                return SoldZiValuta(dd);
            }
            else
            {
                ArrayList ALL = new ArrayList();
                // getSold escapes mon itself, so it receives the raw value; the escaped copy made
                // below is for this method's own queries.
                decimal sold = getSold(dd, mon);
                mon = TextSql(mon);
                ArrayList A=new ArrayList();
                // i numbers the movement rows of the day from 1; it is raised before each row is
                // built and lowered again when a row is dropped, so the visible numbers stay
                // consecutive.
                int i = 0;
                ArrayList L1 = new ArrayList();
                L1.Add("");
                L1.Add("");
                L1.Add("");
                L1.Add("Sold Initial " + dd.ToString("dd - MM - yyyy"));
                L1.Add("");
                L1.Add("");
                L1.Add(sold.ToString("0.00"));
                ALL.Add(L1);
                MidBase MB = new MidBase(Conect);
                decimal Plati = new decimal();
                decimal Incas = new decimal();
                string Comanda = "select Serie,Numar,Valoare,Tip,Nume from chitante where IdFirma=" + DF.IdFirma + " and Mon='" + mon + "' and Status=0 and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by Serie,Numar";
                 A = MB.ExecSql(Comanda);
                for (int j = 0; j < A.Count; j++)
                {
                    decimal val = new decimal();
                    try
                    {
                        // Amounts are rounded to two places with midpoints away from zero before
                        // they reach the running total: 10.005 becomes 10.01 and -10.005 becomes
                        // -10.01.
                        val = System.Math.Round(Convert.ToDecimal(((ArrayList)A[j])[2].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { };
                    i++;
                    L1 = new ArrayList();
                    L1.Add(i.ToString() + ".");
                    // The running total moves by the signed amount; the sign afterwards only picks
                    // the column the amount is shown in.
                    sold += val;
                    L1.Add("CH");
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[1].ToString());
                    L1.Add(((ArrayList)A[j])[3].ToString() + " - " + ((ArrayList)A[j])[4].ToString());
                    // A non-negative chitante amount goes to the in column and Incas; a negative
                    // one is negated and goes to the out column and Plati, so -25.50 is shown as
                    // 25.50 under out.
                    if (val >= 0)
                    {
                        Incas = Incas + val;
                        L1.Add(val.ToString("0.00"));
                        L1.Add("");
                    }
                    else
                    {
                        val = 0 - val;
                        Plati = Plati + val;
                        L1.Add("");
                        L1.Add(val.ToString("0.00"));
                    }
                    L1.Add(sold.ToString("0.00"));
                    L1.Add("");
                    ALL.Add(L1);
                }
                // Invoice rows are read here with BF like 'BF%' and only when one of the two flags
                // is "DA".
                if (DF.BFRegCasa == "DA" || DF.BFRegCasaZ == "DA")
                {
                    if (DF.Accize == "1")
                        Comanda = "select Plata,ValTva+ValTotala,SerieFac,NrFac,Cumparator,Status,BF,ValCash,B.Nume,ValCard,ValCec,ValTichet from facturi A left join incasari_plati B on A.IdIncasare=B.Id where A.IdFirma=" + DF.IdFirma + " and BF like 'BF%' and Mon='" + mon + "' and (Status=0 or Status=1 or Status=4 or Status=7) and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by SerieFac,NrFac";
                    else Comanda = "select Plata,ValTva+ValTotala-ValD,SerieFac,NrFac,Cumparator,Status,BF,ValCash,B.Nume,ValCard,ValCec,ValTichet from facturi A left join incasari_plati B on A.IdIncasare=B.Id where A.IdFirma=" + DF.IdFirma + " and BF like 'BF%' and Mon='" + mon + "' and (Status=0 or Status=1 or Status=4 or Status=7) and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by SerieFac,NrFac";
                    A = MB.ExecSql(Comanda);
                    decimal totalbf = new decimal();
                    for (int j = 0; j < A.Count; j++)
                    {
                        decimal val = new decimal();
                        try
                        {
                            // val starts as the rounded invoice total; for BF values other than
                            // exactly 'BF' or 'BF CASH' it is replaced by the rounded ValCash, and
                            // if ValCash can't be converted the total is kept.
                            val = System.Math.Round(Convert.ToDecimal(((ArrayList)A[j])[1].ToString()), 2, MidpointRounding.AwayFromZero);
                        }
                        catch { };
                        try
                        {
                            decimal cash = System.Math.Round(Convert.ToDecimal(((ArrayList)A[j])[7].ToString()), 2, MidpointRounding.AwayFromZero);
                            if (((ArrayList)A[j])[6].ToString() != "BF" && ((ArrayList)A[j])[6].ToString() != "BF CASH")
                                val = cash;
                        }
                        catch { };
                        // Zero amounts produce no row. When DF.BFRegCasaZ is "DA" the amounts are
                        // only summed into totalbf; otherwise each one becomes its own BF row
                        // whose last cell is the name joined from incasari_plati.
                        if (val != 0)
                        {
                            if (DF.BFRegCasaZ == "DA")
                                totalbf = totalbf + val;
                            else
                            {
                                i++;
                                L1 = new ArrayList();
                                L1.Add(i.ToString() + ".");
                                sold += val;
                                Incas = Incas + val;
                                L1.Add("BF");
                                L1.Add(((ArrayList)A[j])[0].ToString());
                                // Status 7 rows are described by the buyer name only, all others
                                // by invoice series, number and buyer.
                                if (((ArrayList)A[j])[5].ToString() == "7")
                                    L1.Add("Bon Fiscal " + ((ArrayList)A[j])[4].ToString());
                                else
                                    L1.Add("Fact. " + ((ArrayList)A[j])[2].ToString() + " " + ((ArrayList)A[j])[3].ToString() + " - " + ((ArrayList)A[j])[4].ToString());
                                L1.Add(val.ToString("0.00"));
                                L1.Add("");
                                L1.Add(sold.ToString("0.00"));
                                L1.Add(((ArrayList)A[j])[8].ToString());
                                ALL.Add(L1);
                            }
                        }
                    }
                    // The summed row is added once, after all invoices of the day, only when the
                    // sum is not zero, and it carries no document number.
                    if (totalbf != 0 && DF.BFRegCasaZ == "DA")
                    {
                        decimal val = totalbf;
                        i++;
                        L1 = new ArrayList();
                        L1.Add(i.ToString() + ".");
                        sold += val;
                        Incas = Incas + val;
                        L1.Add("BF");
                        L1.Add("");
                        L1.Add("Total vanzari casa de marcat (raport Z - cash)");
                        L1.Add(val.ToString("0.00"));
                        L1.Add("");
                        L1.Add(sold.ToString("0.00"));
                        L1.Add("");
                        ALL.Add(L1);

                    }
                }

                // Dispozitii are read once and copied into B1 because A is reused for client_oper;
                // rows that raise the total are written in the first pass here and rows that lower
                // it in a second pass after client_oper, which fixes their order within the day.
                Comanda = "select A.Nume,Plata,Suma,Exp,TipAct,NrAct,B.Nume from dispozitii A left join incasari_plati B on A.IdIncPl=B.Id where A.IdFirma=" + DF.IdFirma + " and Mon='" + mon + "' and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by Plata,An,Luna,Zi,A.Id";
                A = MB.ExecSql(Comanda);
                ArrayList B1=new ArrayList(A);
                for (int j = 0; j < A.Count; j++)
                {
                    decimal val = new decimal();
                    try
                    {
                        val = System.Math.Round(Convert.ToDecimal(((ArrayList)A[j])[2].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { };
                    i++;
                    L1 = new ArrayList();
                    L1.Add(i.ToString() + ".");
                    // TipAct decides what this pass does: 1, 5 with Plata not "1", 6, 9 and 10 are
                    // added to the running total and Incas, while 0, 2, 3, 4, 7, 8, 11 and 5 with
                    // Plata "1" leave the row without cells for the second pass.
                    if (((ArrayList)A[j])[4].ToString() == "0")
                    {
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "1")
                    {
                        sold += val;
                        Incas = Incas + val;
                        L1.Add("DI");
                        L1.Add(((ArrayList)A[j])[5].ToString());
                        L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                        L1.Add(val.ToString("0.00"));
                        L1.Add("");
                        L1.Add(sold.ToString("0.00"));
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "5" && ((ArrayList)A[j])[1].ToString() != "1")
                    {
                        sold += val;
                        Incas = Incas + val;
                        L1.Add("OI");
                        L1.Add(((ArrayList)A[j])[5].ToString());
                        L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                        L1.Add(val.ToString("0.00"));
                        L1.Add("");
                        L1.Add(sold.ToString("0.00"));
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "2" || ((ArrayList)A[j])[4].ToString() == "4" || ((ArrayList)A[j])[4].ToString() == "5" || ((ArrayList)A[j])[4].ToString() == "7" || ((ArrayList)A[j])[4].ToString() == "8")
                    {
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "3")
                    {
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "6" || ((ArrayList)A[j])[4].ToString() == "9")
                    {
                        sold += val;
                        Incas = Incas + val;
                        // Type 6 is labelled CH and type 9 BF; both count as incoming.
                        if (((ArrayList)A[j])[4].ToString() == "6")
                            L1.Add("CH");
                        else L1.Add("BF");
                        L1.Add(((ArrayList)A[j])[5].ToString());
                        L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                        L1.Add(val.ToString("0.00"));
                        L1.Add("");
                        L1.Add(sold.ToString("0.00"));
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "10")
                    {
                        sold += val;
                        Incas = Incas + val;
                        L1.Add("");
                        L1.Add(((ArrayList)A[j])[5].ToString());
                        L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                        L1.Add(val.ToString("0.00"));
                        L1.Add("");
                        L1.Add(sold.ToString("0.00"));
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "11")
                    {
                    }
                    // Every row gets the joined name appended, so a skipped row ends with two
                    // cells and the Count > 3 test drops it and gives its number back, while a
                    // filled row has eight cells.
                    L1.Add(((ArrayList)A[j])[6].ToString());
                    if (L1.Count > 3)
                        ALL.Add(L1);
                    else
                        i--;
                }

                // Client_oper cash rows sit between the two dispozitii passes; a non-negative Suma
                // is shown as incoming, and a negative one is negated into the out column while
                // the running total moves by the signed value.
                Comanda = "select TipDoc,NrDoc,Suma,Obs,Nume from client_oper where IdFirma=" + DF.IdFirma + " and Moneda='" + mon + "' and TipDoc='Cash' and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by NrDoc";
                A = MB.ExecSql(Comanda);
                for (int j = 0; j < A.Count; j++)
                {
                    decimal val = new decimal();
                    try
                    {
                        val = System.Math.Round(Convert.ToDecimal(((ArrayList)A[j])[2].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { };
                    i++;
                    L1 = new ArrayList();
                    L1.Add(i.ToString() + ".");
                    sold += val;
                    L1.Add("Cash");
                    L1.Add(((ArrayList)A[j])[1].ToString());
                    L1.Add(((ArrayList)A[j])[4].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                    if (val >= 0)
                    {
                        L1.Add(val.ToString("0.00"));
                        L1.Add("");
                        Incas = Incas + val;
                    }
                    else
                    {
                        val = 0 - val;
                        L1.Add("");
                        L1.Add(val.ToString("0.00"));
                        Plati = Plati + val;
                    }
                    L1.Add(sold.ToString("0.00"));
                    L1.Add("");
                    ALL.Add(L1);
                }

                // Second pass over the saved dispozitii rows: TipAct 0, 2, 3, 4, 7, 8, 11 and 5
                // with Plata "1" are subtracted from the running total and added to Plati, and
                // every type handled in the first pass is dropped here by the same Count > 3 rule.
                A = new ArrayList(B1);
                for (int j = 0; j < A.Count; j++)
                {
                    decimal plata = new decimal();
                    try
                    {
                        plata = System.Math.Round(Convert.ToDecimal(((ArrayList)A[j])[2].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { };
                    i++;
                    L1 = new ArrayList();
                    L1.Add(i.ToString() + ".");
                    if (((ArrayList)A[j])[4].ToString() == "0")
                    {
                        sold = sold - plata;
                        Plati = Plati + plata;
                        L1.Add("DP");
                        L1.Add(((ArrayList)A[j])[5].ToString());
                        L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                        L1.Add("");
                        L1.Add(plata.ToString("0.00"));
                        L1.Add(sold.ToString("0.00"));
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "1")
                    {
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "5" && ((ArrayList)A[j])[1].ToString() != "1")
                    {
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "2" || ((ArrayList)A[j])[4].ToString() == "4" || ((ArrayList)A[j])[4].ToString() == "5" || ((ArrayList)A[j])[4].ToString() == "7" || ((ArrayList)A[j])[4].ToString() == "8")
                    {
                        sold = sold - plata;
                        Plati = Plati + plata;
                        // The type code only picks the label; a 5 reaches this branch only with
                        // Plata "1", because the earlier test takes every other 5.
                        if (((ArrayList)A[j])[4].ToString() == "2")
                            L1.Add("BF");
                        else if (((ArrayList)A[j])[4].ToString() == "4")
                            L1.Add("SP");
                        else if (((ArrayList)A[j])[4].ToString() == "5")
                            L1.Add("OI");
                        else if (((ArrayList)A[j])[4].ToString() == "7")
                            L1.Add("FD");
                        else if (((ArrayList)A[j])[4].ToString() == "8")
                            L1.Add("FV");
                        L1.Add(((ArrayList)A[j])[5].ToString());
                        L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                        L1.Add("");
                        L1.Add(plata.ToString("0.00"));
                        L1.Add(sold.ToString("0.00"));
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "3")
                    {
                        sold = sold - plata;
                        Plati = Plati + plata;
                        L1.Add("CH");
                        L1.Add(((ArrayList)A[j])[5].ToString());
                        L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                        L1.Add("");
                        L1.Add(plata.ToString("0.00"));
                        L1.Add(sold.ToString("0.00"));
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "6" || ((ArrayList)A[j])[4].ToString() == "9")
                    {
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "10")
                    {
                    }
                    else if (((ArrayList)A[j])[4].ToString() == "11")
                    {
                        sold = sold - plata;
                        Plati = Plati + plata;
                        L1.Add("");
                        L1.Add(((ArrayList)A[j])[5].ToString());
                        L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                        L1.Add("");
                        L1.Add(plata.ToString("0.00"));
                        L1.Add(sold.ToString("0.00"));
                    }
                    L1.Add(((ArrayList)A[j])[6].ToString());
                    if (L1.Count > 3)
                        ALL.Add(L1);
                    else
                        i--;
                }

                // Alte_op amounts are subtracted from the running total, the reverse of
                // client_oper, so a negative Val is shown as incoming and a positive one as
                // outgoing.
                Comanda = "select Tip,NrDoc,Val,Exp,Nume from alte_op where IdFirma=" + DF.IdFirma + " and Moneda='" + mon + "' and Tip='Cash' and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by NrDoc";
                A = MB.ExecSql(Comanda);
                for (int j = 0; j < A.Count; j++)
                {
                    decimal plata = new decimal();
                    try
                    {
                        plata = System.Math.Round(Convert.ToDecimal(((ArrayList)A[j])[2].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                    catch { };
                    i++;
                    L1 = new ArrayList();
                    L1.Add(i.ToString() + ".");
                    sold = sold - plata;
                    L1.Add("Cash");
                    L1.Add(((ArrayList)A[j])[1].ToString());
                    L1.Add(((ArrayList)A[j])[4].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                    if (plata < 0)
                    {
                        plata = 0 - plata;
                        L1.Add(plata.ToString("0.00"));
                        L1.Add("");
                        Incas = Incas + plata;
                    }
                    else
                    {
                        L1.Add("");
                        L1.Add(plata.ToString("0.00"));
                        Plati = Plati + plata;
                    }
                    L1.Add(sold.ToString("0.00"));
                    L1.Add("");
                    ALL.Add(L1);
                }

                // Final row: cells 4 and 5 hold the day's totals Incas and Plati and cell 6 the
                // closing running total. Example: an opening of 100.00, one chitante of 50.00 and
                // one type 0 dispozitie of 30.00 give 50.00, 30.00 and 120.00.
                L1 = new ArrayList();
                L1.Add("");
                L1.Add("");
                L1.Add("");
                L1.Add("Sold Final " + dd.ToString("dd - MM - yyyy"));
                L1.Add(Incas.ToString("0.00"));
                L1.Add(Plati.ToString("0.00"));
                L1.Add(sold.ToString("0.00"));
                L1.Add("");
                ALL.Add(L1);
                // The all-empty row belongs to the layout: the display code colours row Count-2,
                // which is the final row, and the day filters count this row too.
                L1 = new ArrayList();
                L1.Add("");
                L1.Add("");
                L1.Add("");
                L1.Add("");
                L1.Add("");
                L1.Add("");
                L1.Add("");
                L1.Add("");
                ALL.Add(L1);
                return ALL;
            }
        }

        /// <summary>
        /// Reads the value from table curs for currency Moneda on day dd, keeping the last row when
        /// several match, and returns 0 when nothing converts. Only when the first query returns no
        /// rows and DF.AAC is "1" does it build CursAct from Conect and DF.AAC_Proc, call
        /// ActualizeazaCurs(dd) and query once more; a row that exists but can't be converted does
        /// not lead to that second attempt.
        /// </summary>
        private decimal GetCurs(System.DateTime dd, string Moneda)
        {
            Moneda = TextSql(Moneda);
            MidBase MB = new MidBase(Conect);
            string Comanda = "select Valoare from curs where An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " and Valuta='" + Moneda + "'";
            ArrayList Date = MB.ExecSql(Comanda);
            decimal Curs = new decimal();
            int k = 0;
            while (k < Date.Count)
            {
                try
                {
                    Curs = Convert.ToDecimal(((ArrayList)Date[k])[0].ToString());
                }
                catch { };
                k++;
            }
            if (Date.Count == 0)
            {
                if (DF.AAC.ToString() == "1")
                {
                    CursAct ca = new CursAct(this.Conect, this.DF.AAC_Proc);
                    ca.ActualizeazaCurs(dd);
                    Comanda = "select Valoare from curs where An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " and Valuta='" + Moneda + "'";
                    ArrayList Date1 = MB.ExecSql(Comanda);
                    int i = 0;
                    while (i < Date1.Count)
                    {
                        try
                        {
                            Curs = Convert.ToDecimal(((ArrayList)Date1[i])[0].ToString());
                        }
                        catch { };
                        i++;
                    }
                }
            }
            return Curs;
        }

        /// <summary>
        /// Finds the latest day strictly before dd that has a non-RON record in chitante with
        /// Status 0, in dispozitii, or in facturi with BF exactly 'BF' when either flag is "DA".
        /// Each query is ordered newest first, so only its first row is read, and the latest of
        /// these dates wins. Without any such record the fixed early default of d is returned, and
        /// a row whose year, month and day don't form a valid date is ignored by the empty catch.
        /// </summary>
        private DateTime DataUltimeiOperatiiValuta(System.DateTime dd)
        {
            System.DateTime d = new System.DateTime(1900, 1, 1);
            MidBase MB = new MidBase(Conect);
            string Comanda = "select An,luna,Zi from chitante where IdFirma=" + DF.IdFirma + " and Mon not in ('RON') and Status=0 and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + ")) order by An desc,Luna desc,Zi desc";
            ArrayList Date = MB.ExecSql(Comanda);
            if (Date.Count > 0)
            {
                try
                {
                    System.DateTime dnou = new System.DateTime(Convert.ToInt32(((ArrayList)Date[0])[0].ToString()), Convert.ToInt32(((ArrayList)Date[0])[1].ToString()), Convert.ToInt32(((ArrayList)Date[0])[2].ToString()));
                    if (dnou > d)
                        d = dnou;
                }
                catch { };
            }
            if (DF.BFRegCasa == "DA" || DF.BFRegCasaZ.ToString() == "DA")
            {
                Comanda = "select An,luna,Zi from facturi where IdFirma=" + DF.IdFirma + " and BF='BF' and Mon not in ('RON') and (Status=0 or Status=1 or Status=4 or Status=7) and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + ")) order by An desc,Luna desc,Zi desc";
                Date = MB.ExecSql(Comanda);
                if (Date.Count > 0)
                {
                    try
                    {
                        System.DateTime dnou = new System.DateTime(Convert.ToInt32(((ArrayList)Date[0])[0].ToString()), Convert.ToInt32(((ArrayList)Date[0])[1].ToString()), Convert.ToInt32(((ArrayList)Date[0])[2].ToString()));
                        if (dnou > d)
                            d = dnou;
                    }
                    catch { };
                }
            }
            Comanda = "select An,Luna,Zi from dispozitii where IdFirma=" + DF.IdFirma + " and Mon not in ('RON') and (An<" + dd.Year.ToString() + " or (An=" + dd.Year.ToString() + " and Luna<" + dd.Month.ToString() + ") or (An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi<" + dd.Day.ToString() + ")) order by An desc,Luna desc,Zi desc";
            Date = MB.ExecSql(Comanda);
            if (Date.Count > 0)
            {
                try
                {
                    System.DateTime dnou = new System.DateTime(Convert.ToInt32(((ArrayList)Date[0])[0].ToString()), Convert.ToInt32(((ArrayList)Date[0])[1].ToString()), Convert.ToInt32(((ArrayList)Date[0])[2].ToString()));
                    if (dnou > d)
                        d = dnou;
                }
                catch { };
            }
            return d;
        }

        /// <summary>
        /// Builds the multi-currency rows of one day. The currencies are ComboMon items 1 to
        /// Count-2, and every row has four leading cells, then three cells per currency (in, out,
        /// rate), then three trailing cells: this row's value in RON, the running RON total and an
        /// extra text. Per-currency state sits in four lists indexed k-1: Cursuri holds the day
        /// rates, Solduri the running amounts, Incasari and Plati the day totals. Each movement
        /// converts its amount at the day's rate, rounded to two places, and moves pronou, the
        /// running RON total.
        /// </summary>
        private ArrayList SoldZiValuta(System.DateTime dd)
        {
            ArrayList ALL = new ArrayList();
            ArrayList Cursuri = new ArrayList();
            ArrayList Solduri = new ArrayList();
            ArrayList Incasari = new ArrayList();
            ArrayList Plati = new ArrayList();
            Criptare cr = new Criptare();
            // GetCurs runs once per currency here; a missing rate becomes 0, which makes every RON
            // value of that currency zero for this day.
            for (int k = 1; k < ComboMon.Items.Count - 1; k++)
            {
                Cursuri.Add(GetCurs(dd, ComboMon.Items[k].ToString()));
                // The day totals start as the string "0"; the day-total row leaves the rate cell
                // blank only for entries that still hold that text.
                Incasari.Add("0");
                Plati.Add("0");
            }
            int i = 0;
            decimal pronou = 0, ronincas = 0;
            ArrayList L1 = new ArrayList();
            L1.Add("");
            L1.Add("");
            L1.Add("");
            L1.Add("Sold Initial " + dd.ToString("dd - MM - yyyy"));
            for (int k = 1; k < ComboMon.Items.Count - 1; k++)
            {
                // The opening amount per currency comes from getSold; pronou values it at the rate
                // of the latest earlier day with a foreign-currency record, and ronincas values it
                // at today's rate.
                decimal sold = getSold(dd, ComboMon.Items[k].ToString());
                Solduri.Add(sold);
                L1.Add(cr.transf(sold.ToString(),2));
                L1.Add("");
                decimal Curs = GetCurs(DataUltimeiOperatiiValuta(dd), ComboMon.Items[k].ToString());
                L1.Add(Cursuri[k - 1].ToString().ToString());
                // Each product is rounded on its own before it is summed: 100 units at 4.9 and at
                // 5.0 add 490.00 to pronou and 500.00 to ronincas.
                pronou = pronou + System.Math.Round(Curs * sold, 2, MidpointRounding.AwayFromZero);
                ronincas = ronincas + System.Math.Round((decimal)Cursuri[k - 1] * sold, 2, MidpointRounding.AwayFromZero);
            }
            // Both trailing RON cells of the opening row hold the valuation at the earlier rate.
            L1.Add(cr.transf(pronou.ToString(),2));
            L1.Add(cr.transf(pronou.ToString(),2));
            L1.Add("");
            ALL.Add(L1);
            L1 = new ArrayList();
            L1.Add("");
            L1.Add("");
            L1.Add("");
            // The second row restates the opening at today's rates: its RON value is ronincas
            // minus pronou, 10.00 in the example above, and its running total is ronincas, which
            // then becomes the starting pronou for the day's movements.
            L1.Add("Diferente curs zi precedenta");
            for (int k = 1; k < ComboMon.Items.Count - 1; k++)
            {
                decimal sold = getSold(dd, ComboMon.Items[k].ToString());
                L1.Add("");
                L1.Add("");
                L1.Add("");
            }
            pronou = ronincas - pronou;
            L1.Add(cr.transf(pronou.ToString(), 2));
            pronou = ronincas;
            L1.Add(cr.transf(pronou.ToString(), 2));
            L1.Add("");
            ALL.Add(L1);
            MidBase MB = new MidBase(Conect);
            string Comanda = "select Serie,Numar,Valoare,Tip,Nume,Mon from chitante where IdFirma=" + DF.IdFirma + " and Mon not in ('RON') and Status=0 and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by Serie,Numar";
            ArrayList A = MB.ExecSql(Comanda);
            // Foreign-currency chitante keep their amount unrounded and only the RON product is
            // rounded; a row whose currency isn't in ComboMon still becomes a row, with blank
            // currency cells and a RON value of 0.
            for (int j = 0; j < A.Count; j++)
            {
                decimal val = new decimal();
                try
                {
                    val = Convert.ToDecimal(((ArrayList)A[j])[2].ToString());
                }
                catch { };
                i++;
                L1 = new ArrayList();
                L1.Add(i.ToString() + ".");
                L1.Add("CH");
                L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[1].ToString());
                L1.Add(((ArrayList)A[j])[3].ToString() + " - " + ((ArrayList)A[j])[4].ToString());
                decimal ron = new decimal();
                for (int k = 1; k < ComboMon.Items.Count - 1; k++)
                {
                    // Only the column group whose currency matches the record is filled; the other
                    // groups get three empty cells each, which keeps every row aligned with the
                    // columns.
                    if (ComboMon.Items[k].ToString() == ((ArrayList)A[j])[5].ToString())
                    {
                        ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                        pronou = pronou + ron;
                        Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) + val;
                        if (val >= 0)
                        {
                            Incasari[k - 1] = Convert.ToDecimal(Incasari[k - 1].ToString()) + val;
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add("");
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else
                        {
                            val = 0 - val;
                            Plati[k - 1] = Convert.ToDecimal(Plati[k - 1].ToString()) + val;
                            L1.Add("");
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                    }
                    else
                    {
                        L1.Add("");
                        L1.Add("");
                        L1.Add("");
                    }
                }
                L1.Add(cr.transf(ron.ToString(),2));
                L1.Add(cr.transf(pronou,2));
                L1.Add("");
                ALL.Add(L1);
            }

            // Invoices here require BF to be exactly 'BF', never switch to ValCash, and always
            // count as incoming.
            if (DF.BFRegCasa == "DA" || DF.BFRegCasaZ == "DA")
            {
                if (DF.Accize == "1")
                    Comanda = "select Plata,ValTva+ValTotala,SerieFac,NrFac,Cumparator,Status,Mon,B.Nume from facturi A left join incasari_plati B on A.IdIncasare=B.Id where A.IdFirma=" + DF.IdFirma + " and BF='BF' and Mon not in ('RON') and (Status=0 or Status=1 or Status=4 or Status=7) and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by SerieFac,NrFac";
                else Comanda = "select Plata,ValTva+ValTotala-ValD,SerieFac,NrFac,Cumparator,Status,Mon,B.Nume from facturi A left join incasari_plati B on A.IdIncasare=B.Id where A.IdFirma=" + DF.IdFirma + " and BF='BF' and Mon not in ('RON') and (Status=0 or Status=1 or Status=4 or Status=7) and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by SerieFac,NrFac";
                A = MB.ExecSql(Comanda);
                for (int j = 0; j < A.Count; j++)
                {
                    decimal ron = new decimal(); 
                    decimal val = new decimal();
                    try
                    {
                        val = Convert.ToDecimal(((ArrayList)A[j])[1].ToString());
                    }
                    catch { };
                    i++;
                    L1 = new ArrayList();
                    L1.Add(i.ToString() + ".");
                    L1.Add("BF");
                    L1.Add(((ArrayList)A[j])[0].ToString());
                    if (((ArrayList)A[j])[5].ToString() == "7")
                        L1.Add("Bon Fiscal " + ((ArrayList)A[j])[4].ToString());
                    else
                        L1.Add("Fact. " + ((ArrayList)A[j])[2].ToString() + " " + ((ArrayList)A[j])[3].ToString() + " - " + ((ArrayList)A[j])[4].ToString());
                    for (int k = 1; k < ComboMon.Items.Count - 1; k++)
                    {
                        if (ComboMon.Items[k].ToString() == ((ArrayList)A[j])[6].ToString())
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou + ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) + val;
                            Incasari[k - 1] = Convert.ToDecimal(Incasari[k - 1].ToString()) + val;
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add("");
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else
                        {
                            L1.Add("");
                            L1.Add("");
                            L1.Add("");
                        }
                    }
                    L1.Add(cr.transf(ron.ToString(),2));
                    L1.Add(cr.transf(pronou,2));
                    // The last cell is the name joined from incasari_plati.
                    L1.Add(((ArrayList)A[j])[7].ToString());
                    ALL.Add(L1);
                }
            }

            // Dispozitii are handled in one pass ordered by Plata: TipAct first picks the label,
            // then the amount moves the matching currency group by the same rules as SoldZi, with
            // 1, 5 with Plata not "1", 6, 9 and 10 adding and 0, 2, 3, 4, 7, 8, 11 and 5 with
            // Plata "1" subtracting.
            Comanda = "select A.Nume,Plata,Suma,Exp,TipAct,NrAct,Mon,B.Nume from dispozitii A left join incasari_plati B on A.IdIncPl=B.Id where A.IdFirma=" + DF.IdFirma + " and Mon not in ('RON') and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by Plata";
            A = MB.ExecSql(Comanda);
            for (int j = 0; j < A.Count; j++)
            {
                decimal val = new decimal();
                try
                {
                    val = Convert.ToDecimal(((ArrayList)A[j])[2].ToString());
                }
                catch { };
                i++;
                L1 = new ArrayList();
                L1.Add(i.ToString() + ".");
                if (((ArrayList)A[j])[4].ToString() == "0")
                {
                    L1.Add("DP");
                    L1.Add(((ArrayList)A[j])[5].ToString());
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                }
                else if (((ArrayList)A[j])[4].ToString() == "1")
                {
                    L1.Add("DI");
                    L1.Add(((ArrayList)A[j])[5].ToString());
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                }
                else if (((ArrayList)A[j])[4].ToString() == "5" && ((ArrayList)A[j])[1].ToString() != "1")
                {
                    L1.Add("OI");
                    L1.Add(((ArrayList)A[j])[5].ToString());
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                }
                else if (((ArrayList)A[j])[4].ToString() == "2" || ((ArrayList)A[j])[4].ToString() == "4" || ((ArrayList)A[j])[4].ToString() == "5" || ((ArrayList)A[j])[4].ToString() == "7" || ((ArrayList)A[j])[4].ToString() == "8")
                {
                    if (((ArrayList)A[j])[4].ToString() == "2")
                        L1.Add("BF");
                    else if (((ArrayList)A[j])[4].ToString() == "4")
                        L1.Add("SP");
                    else if (((ArrayList)A[j])[4].ToString() == "5")
                        L1.Add("OI");
                    else if (((ArrayList)A[j])[4].ToString() == "7")
                        L1.Add("FD");
                    else if (((ArrayList)A[j])[4].ToString() == "8")
                        L1.Add("FV");
                    L1.Add(((ArrayList)A[j])[5].ToString());
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                }
                else if (((ArrayList)A[j])[4].ToString() == "3")
                {
                    L1.Add("CH");
                    L1.Add(((ArrayList)A[j])[5].ToString());
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                }
                else if (((ArrayList)A[j])[4].ToString() == "6" || ((ArrayList)A[j])[4].ToString() == "9")
                {
                    if (((ArrayList)A[j])[4].ToString() == "6")
                        L1.Add("CH");
                    else L1.Add("BF");
                    L1.Add(((ArrayList)A[j])[5].ToString());
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                }
                else if (((ArrayList)A[j])[4].ToString() == "10")
                {
                    L1.Add("");
                    L1.Add(((ArrayList)A[j])[5].ToString());
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                }
                else if (((ArrayList)A[j])[4].ToString() == "11")
                {
                    L1.Add("");
                    L1.Add(((ArrayList)A[j])[5].ToString());
                    L1.Add(((ArrayList)A[j])[0].ToString() + " - " + ((ArrayList)A[j])[3].ToString());
                }
                // ron stays 0 when no currency matches, so the RON cell shows zero and pronou does
                // not move.
                decimal ron = new decimal();
                for (int k = 1; k < ComboMon.Items.Count - 1; k++)
                {
                    if (ComboMon.Items[k].ToString() == ((ArrayList)A[j])[6].ToString())
                    {
                        if (((ArrayList)A[j])[4].ToString() == "0")
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou - ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) - val;
                            Plati[k - 1] = Convert.ToDecimal(Plati[k - 1].ToString()) + val;
                            L1.Add("");
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else if (((ArrayList)A[j])[4].ToString() == "1")
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou + ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) + val;
                            Incasari[k - 1] = Convert.ToDecimal(Incasari[k - 1].ToString()) + val;
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add("");
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else if (((ArrayList)A[j])[4].ToString() == "5" && ((ArrayList)A[j])[1].ToString() != "1")
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou + ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) + val;
                            Incasari[k - 1] = Convert.ToDecimal(Incasari[k - 1].ToString()) + val;
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add("");
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else if (((ArrayList)A[j])[4].ToString() == "2" || ((ArrayList)A[j])[4].ToString() == "4" || ((ArrayList)A[j])[4].ToString() == "5" || ((ArrayList)A[j])[4].ToString() == "7" || ((ArrayList)A[j])[4].ToString() == "8")
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou - ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) - val;
                            Plati[k - 1] = Convert.ToDecimal(Plati[k - 1].ToString()) + val;
                            L1.Add("");
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else if (((ArrayList)A[j])[4].ToString() == "3")
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou - ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) - val;
                            Plati[k - 1] = Convert.ToDecimal(Plati[k - 1].ToString()) + val;
                            L1.Add("");
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else if (((ArrayList)A[j])[4].ToString() == "6" || ((ArrayList)A[j])[4].ToString() == "9")
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou + ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) + val;
                            Incasari[k - 1] = Convert.ToDecimal(Incasari[k - 1].ToString()) + val;
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add("");
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else if (((ArrayList)A[j])[4].ToString() == "10")
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou + ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) + val;
                            Incasari[k - 1] = Convert.ToDecimal(Incasari[k - 1].ToString()) + val;
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add("");
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else if (((ArrayList)A[j])[4].ToString() == "11")
                        {
                            ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                            pronou = pronou - ron;
                            Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) - val;
                            Plati[k - 1] = Convert.ToDecimal(Plati[k - 1].ToString()) + val;
                            L1.Add("");
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                    }
                    else
                    {
                        L1.Add("");
                        L1.Add("");
                        L1.Add("");
                    }
                }
                L1.Add(cr.transf(ron.ToString(),2));
                L1.Add(cr.transf(pronou,2));
                L1.Add(((ArrayList)A[j])[7].ToString());
                ALL.Add(L1);
            }

            // Client_oper cash rows select an empty literal in place of an explanation, so cell 3
            // shows only Nume; a negative Suma is negated into the out cell, while pronou and
            // Solduri move by the signed amount.
            Comanda = "select TipDoc,NrDoc,Suma,'',Nume,Moneda from client_oper where IdFirma=" + DF.IdFirma + " and Moneda not in ('RON') and TipDoc='Cash' and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by NrDoc";
            A = MB.ExecSql(Comanda);
            for (int j = 0; j < A.Count; j++)
            {
                decimal val = new decimal();
                try
                {
                    val = Convert.ToDecimal(((ArrayList)A[j])[2].ToString());
                }
                catch { };
                i++;
                L1 = new ArrayList();
                L1.Add(i.ToString() + ".");
                L1.Add("Cash");
                L1.Add(((ArrayList)A[j])[1].ToString());
                L1.Add(((ArrayList)A[j])[4].ToString());
                decimal ron = new decimal();
                for (int k = 1; k < ComboMon.Items.Count - 1; k++)
                {
                    if (ComboMon.Items[k].ToString() == ((ArrayList)A[j])[5].ToString())
                    {
                        ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                        pronou = pronou + ron;
                        Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) + val;
                        if (val >= 0)
                        {
                            Incasari[k - 1] = Convert.ToDecimal(Incasari[k - 1].ToString()) + val;
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add("");
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else
                        {
                            val = 0 - val;
                            Plati[k - 1] = Convert.ToDecimal(Plati[k - 1].ToString()) + val;
                            L1.Add("");
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                    }
                    else
                    {
                        L1.Add("");
                        L1.Add("");
                        L1.Add("");
                    }
                }
                L1.Add(cr.transf(ron.ToString(),2));
                L1.Add(cr.transf(pronou,2));
                L1.Add("");
                ALL.Add(L1);
            }

            // Alte_op rows are subtracted from both Solduri and pronou; a negative Val is shown as
            // incoming and a positive one as outgoing.
            Comanda = "select Tip,NrDoc,Val,'',Nume,Moneda from alte_op where IdFirma=" + DF.IdFirma + " and Moneda not in ('RON') and Tip='Cash' and An=" + dd.Year.ToString() + " and Luna=" + dd.Month.ToString() + " and Zi=" + dd.Day.ToString() + " order by NrDoc";
            A = MB.ExecSql(Comanda);
            for (int j = 0; j < A.Count; j++)
            {
                decimal val = new decimal();
                try
                {
                    val = Convert.ToDecimal(((ArrayList)A[j])[2].ToString());
                }
                catch { };
                i++;
                L1 = new ArrayList();
                L1.Add(i.ToString() + ".");
                L1.Add("Cash");
                L1.Add(((ArrayList)A[j])[1].ToString());
                L1.Add(((ArrayList)A[j])[4].ToString());
                decimal ron = new decimal();
                for (int k = 1; k < ComboMon.Items.Count - 1; k++)
                {
                    if (ComboMon.Items[k].ToString() == ((ArrayList)A[j])[5].ToString())
                    {
                        ron = System.Math.Round((decimal)Cursuri[k - 1] * val, 2, MidpointRounding.AwayFromZero);
                        pronou = pronou - ron;
                        Solduri[k - 1] = Convert.ToDecimal(Solduri[k - 1].ToString()) - val;
                        if (val < 0)
                        {
                            val = 0 - val;
                            Incasari[k - 1] = Convert.ToDecimal(Incasari[k - 1].ToString()) + val;
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add("");
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                        else
                        {
                            Plati[k - 1] = Convert.ToDecimal(Plati[k - 1].ToString()) + val;
                            L1.Add("");
                            L1.Add(cr.transf(val.ToString("0.00"),2));
                            L1.Add(Cursuri[k - 1].ToString());
                        }
                    }
                    else
                    {
                        L1.Add("");
                        L1.Add("");
                        L1.Add("");
                    }
                }
                L1.Add(cr.transf(ron.ToString(),2));
                L1.Add(cr.transf(pronou,2));
                L1.Add("");
                ALL.Add(L1);
            }

            // Day-total row: per currency the summed in and out amounts, plus the day's rate when
            // either of them is no longer the untouched "0".
            L1 = new ArrayList();
            L1.Add("");
            L1.Add("");
            L1.Add("");
            L1.Add("Rulaj Zi " + dd.ToString("dd - MM - yyyy"));
            for (int k = 1; k < ComboMon.Items.Count - 1; k++)
            {
                L1.Add(cr.transf(Incasari[k - 1].ToString(),2));
                L1.Add(cr.transf(Plati[k - 1].ToString(),2));
                if (Incasari[k - 1].ToString() != "0" || Plati[k - 1].ToString() != "0")
                    L1.Add(Cursuri[k - 1].ToString());
                else
                    L1.Add("");
            }
            L1.Add("");
            L1.Add("");
            L1.Add("");
            ALL.Add(L1);
            // Closing row: per currency the running amount from Solduri, then the final running
            // RON total in the second trailing cell.
            L1 = new ArrayList();
            L1.Add("");
            L1.Add("");
            L1.Add("");
            L1.Add("Sold Final " + dd.ToString("dd - MM - yyyy"));
            for (int k = 1; k < ComboMon.Items.Count - 1; k++)
            {
                L1.Add(cr.transf(Solduri[k - 1].ToString(),2));
                L1.Add("");
                L1.Add("");
            }
            L1.Add("");
            L1.Add(cr.transf(pronou.ToString(),2));
            L1.Add("");
            ALL.Add(L1);
            // Closing all-empty row; a day without movements therefore yields five rows (two
            // opening rows, day totals, closing, empty), which is why CalcRegValuta and
            // PrintRegValuta keep only days with more than five.
            L1 = new ArrayList();
            L1.Add("");
            L1.Add("");
            L1.Add("");
            L1.Add("");
            for (int k = 1; k < ComboMon.Items.Count - 1; k++)
            {
                L1.Add("");
                L1.Add("");
                L1.Add("");
            }
            L1.Add("");
            L1.Add("");
            L1.Add("");
            ALL.Add(L1);
            return ALL;
        }

        /// <summary>
        /// Exports the rows currently in Lista; NuAcces is set from AccesFer("00") before the call,
        /// and a message appears only when ExportExcel returns non-empty text.
        /// </summary>
        private void apartament_Click0(object sender, System.EventArgs e)
        {
            ExportFP EFP = new ExportFP();
            EFP.NuAcces = uu.AccesFer("00");
            string er = EFP.ExportExcel(Lista);
            if (er != "")
                new MessageBoxF(2, er, "Mesaj !!!").ShowDialog();
        }

        /// <summary>
        /// Comma-separated export; unlike the Excel item, the returned text is always shown in a
        /// dialog.
        /// </summary>
        private void apartament_Click1(object sender, System.EventArgs e)
        {
            ExportFP EFP = new ExportFP();
            EFP.NuAcces = uu.AccesFer("00");
            string er = EFP.ExportFile(Lista, ",");
            new MessageBoxF(2, er, "Mesaj !!!").ShowDialog();
        }

        /// <summary>
        /// Same as the comma export, with the pipe character as separator.
        /// </summary>
        private void apartament_Click2(object sender, System.EventArgs e)
        {
            ExportFP EFP = new ExportFP();
            EFP.NuAcces = uu.AccesFer("00");
            string er = EFP.ExportFile(Lista, "|");
            new MessageBoxF(2, er, "Mesaj !!!").ShowDialog();
        }

        /// <summary>
        /// Third file export; it differs from the other two only in its separator argument.
        /// </summary>
        private void apartament_Click3(object sender, System.EventArgs e)
        {
            ExportFP EFP = new ExportFP();
            EFP.NuAcces = uu.AccesFer("00");
            string er = EFP.ExportFile(Lista, "");
            new MessageBoxF(2, er, "Mesaj !!!").ShowDialog();
        }

        /// <summary>
        /// Print checks AccesFer("00") itself: when it returns true an explanatory dialog is shown
        /// instead of printing.
        /// </summary>
        private void apartament_Click4(object sender, System.EventArgs e)
        {
            ExportFP EFP = new ExportFP();
            if (uu.AccesFer("00"))
                new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!", "ATENTIE !!!", "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
            else
            {
                string er = EFP.PrintFile(Lista, "REGISTRUL DE CASA");
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Fills Lista with the single-currency register for each day from DP1 while the day is
        /// earlier than DP2, or hands over to CalcRegValuta for "In Valuta". The designer columns
        /// are replaced by seven fixed ones, and BeginUpdate and EndUpdate wrap the filling so the
        /// list is redrawn once at the end.
        /// </summary>
        private void CalcReg()
        {
            this.Lista.Items.Clear();
            if (this.ComboMon.Text == "In Valuta")
            {
                this.CalcRegValuta();
            } else
            {
                this.PicShow();
                this.Lista.BeginUpdate();
                this.Lista.Items.Clear();
                this.Lista.Columns.Clear();
                this.Lista.Columns.Add("Nr.", 35, HorizontalAlignment.Left);
                this.Lista.Columns.Add("Tip Act", 55, HorizontalAlignment.Center);
                this.Lista.Columns.Add("Nr Act", 67, HorizontalAlignment.Center);
                this.Lista.Columns.Add("Explicatii", 289, HorizontalAlignment.Left);
                this.Lista.Columns.Add("Incasari", 80, HorizontalAlignment.Right);
                this.Lista.Columns.Add("Plati", 80, HorizontalAlignment.Right);
                this.Lista.Columns.Add("Sold", 80, HorizontalAlignment.Right);
                System.DateTime d1 = this.DP1.Value;
                Criptare c = new Criptare();
                // i2 is the row-count threshold: SoldZi always returns at least three rows, so
                // with CheckZile unchecked only days with movements (more than three rows) are
                // shown, and with it checked (threshold 0) every day is shown.
                int i2 = 3;
                if (this.CheckZile.CheckState == CheckState.Checked) i2 = 0;
                while (d1 < this.DP2.Value)
                {
                    ArrayList Col;
                    // Only values other than "In Valuta" reach this call, so SoldZi takes its
                    // single-currency path.
                    Col = this.SoldZi(d1, this.ComboMon.Text.ToString());
                    if (Col.Count > i2)
                    {
                        for (int i = 0; i < Col.Count; i++)
                        {
                            ListViewItem Item;
                            string[] Vect = new string[8];
                            Vect[0] = ((ArrayList)Col[i])[0].ToString();
                            Vect[1] = ((ArrayList)Col[i])[1].ToString();
                            Vect[2] = ((ArrayList)Col[i])[2].ToString();
                            Vect[3] = ((ArrayList)Col[i])[3].ToString();
                            // The amount cells 4 to 6 go through c.transf with 2 before display;
                            // the other cells are copied as text.
                            Vect[4] = c.transf(((ArrayList)Col[i])[4].ToString(), 2);
                            Vect[5] = c.transf(((ArrayList)Col[i])[5].ToString(), 2);
                            Vect[6] =  c.transf(((ArrayList)Col[i])[6].ToString(), 2);
                            // The opening row has only seven cells, so reading cell 7 throws for
                            // it and Vect[7] stays null.
                            try
                            {
                                Vect[7] = ((ArrayList)Col[i])[7].ToString();
                            }
                            catch { };
                            Item = new ListViewItem(Vect);
                            // Parity is taken from the items already in the list, so the stripes
                            // run on across day boundaries.
                            if (this.Lista.Items.Count % 2 == 1)
                                Item.BackColor = this.ListaC;
                            // Row 0 of each day, the opening, is red, and row Count-2, the final
                            // total just before the empty row, is blue.
                            if (i == 0)
                                Item.ForeColor = Color.Red;
                            if (i == Col.Count - 2)
                                Item.ForeColor = Color.Blue;
                            this.Lista.Items.Add(Item);
                        }
                    }
                    // AddDays keeps the time of day, so the loop runs once per calendar day, and
                    // when DP1 equals DP2 it does not run at all.
                    d1 = d1.AddDays(1);
                }
                this.PicHide();
                this.Lista.EndUpdate();
            }
        }

        /// <summary>
        /// Multi-currency form of CalcReg: it builds four fixed columns, three per foreign currency
        /// and two RON columns, then copies into each item only as many cells as there are columns,
        /// which leaves out the extra text cell of every row. Days without movements are always
        /// skipped here through the five-row test, whatever CheckZile says. ComboMon.Text is "In
        /// Valuta" on this path, so SoldZi hands each day to SoldZiValuta.
        /// </summary>
        private void CalcRegValuta()
        {   
            PicShow();
            Lista.Items.Clear();
            this.Lista.Columns.Clear();
            this.Lista.Columns.Add("Nr.", 35, HorizontalAlignment.Left);
            this.Lista.Columns.Add("Tip Act", 55, HorizontalAlignment.Center);
            this.Lista.Columns.Add("Nr Act", 67, HorizontalAlignment.Center);
            this.Lista.Columns.Add("Explicatii", 229, HorizontalAlignment.Left);
            for (int i = 1; i < ComboMon.Items.Count - 1; i++)
            {
                this.Lista.Columns.Add("Incasari " + ComboMon.Items[i].ToString(), 80, HorizontalAlignment.Right);
                this.Lista.Columns.Add("Plati " + ComboMon.Items[i].ToString(), 80, HorizontalAlignment.Right);
                this.Lista.Columns.Add("Curs " + ComboMon.Items[i].ToString(), 50, HorizontalAlignment.Right);
            }
            this.Lista.Columns.Add("Contravaloare RON", 80, HorizontalAlignment.Right);
            this.Lista.Columns.Add("Sold RON", 80, HorizontalAlignment.Right);

            System.DateTime d1 = this.DP1.Value;
            while (d1 < this.DP2.Value)
            {
                ArrayList Col;
                Col = this.SoldZi(d1, this.ComboMon.Text.ToString());
                if (Col.Count > 5)
                {
                    for (int i = 0; i < Col.Count; i++)
                    {
                        ListViewItem Item;
                        string[] Vect = new string[Lista.Columns.Count];
                        for (int j = 0; j < Lista.Columns.Count; j++)
                        {
                            // A cell missing from a row leaves Vect[j] null instead of stopping
                            // the fill.
                            try
                            {
                                Vect[j] = ((ArrayList)Col[i])[j].ToString();
                            }
                            catch { };
                        }
                        Item = new ListViewItem(Vect);
                        if (this.Lista.Items.Count % 2 == 1)
                            Item.BackColor = this.ListaC;
                        if (i == 0)
                            Item.ForeColor = Color.Red;
                        // The blue row at Count-2 is the closing row produced by SoldZiValuta.
                        if (i == Col.Count - 2)
                            Item.ForeColor = Color.Blue;
                        this.Lista.Items.Add(Item);
                    }
                }
                d1 = d1.AddDays(1);
            }
            this.PicHide();
        }

        /// <summary>
        /// A right click on the list opens the export and print menu at the cursor position.
        /// </summary>
        private void Lista_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Meniu.Show(this.Lista, new Point(e.X, e.Y));
            }
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Collects the SoldZi rows of each day into Col, one entry per day, and passes them to
        /// PrintFactura.PrintReg; "In Valuta" goes to PrintRegValuta instead. The day filter
        /// matches CalcReg, and nothing is printed when no day qualifies.
        /// </summary>
        private void PrintReg()
        {
            if (ComboMon.Text == "In Valuta")
            {
                PrintRegValuta();
            }
            else
            {
                PicShow();
                DateTime d1 = DP1.Value;
                ArrayList Col = new ArrayList();
                while (d1 < this.DP2.Value)
                {
                    ArrayList Col1 = SoldZi(d1, ComboMon.Text.ToString());
                    // && binds tighter than ||, so this reads as (checked and at least three rows)
                    // or (unchecked and more than three rows).
                    if (Col1.Count >= 3 && CheckZile.Checked || Col1.Count > 3 && !CheckZile.Checked)
                    {
                        Col.Add(Col1);
                    }
                    d1 = d1.AddDays(1);
                }
                if (Col.Count > 0)
                {
                    PrintFactura PF = new PrintFactura();
                    PF.PrintP = DF.PrintPreview;
                    PF.DFe = DF;
                    // Mon is set to the combo text on the object passed as DFe, right before
                    // printing.
                    PF.DFe.Mon = ComboMon.Text;
                    // tipo is 2 when PrintM is checked and 1 otherwise; the second argument to
                    // PrintReg is 0 when PrintT is checked and 1 otherwise.
                    int tipo = 1;
                    if (PrintM.CheckState == CheckState.Checked)
                        tipo = 2;
                    if (PrintT.CheckState == CheckState.Checked)
                        PF.PrintReg(Col, 0, tipo);
                    else PF.PrintReg(Col, 1, tipo);
                }
                PicHide();
            }
        }

        /// <summary>
        /// Collects the days as PrintReg does and hands them to PrintFactura.PrintRegPDF; the
        /// second argument is fixed at 1, and only PrintM affects tipo.
        /// </summary>
        private void PrintRegPDF()
        {
            PicShow();
            DateTime d1 = DP1.Value;
            ArrayList Col = new ArrayList();
            while (d1 < DP2.Value)
            {
                ArrayList Col1 = SoldZi(d1, ComboMon.Text.ToString());
                if (Col1.Count >= 3 && CheckZile.Checked || Col1.Count > 3 && !CheckZile.Checked)
                {
                    Col.Add(Col1);
                }
                d1 = d1.AddDays(1);
            }
            if (Col.Count > 0)
            {
                PrintFactura PF = new PrintFactura();
                PF.PrintP = DF.PrintPreview;
                PF.DFe = DF;
                int tipo = 1;
                if (PrintM.CheckState == CheckState.Checked)
                    tipo = 2;
                PF.PrintRegPDF(Col, 1, tipo);
            }
            PicHide();
        }

        /// <summary>
        /// Calls SoldZiValuta directly for each day, keeps only days with more than five rows, and
        /// fills ListaMon with the foreign currencies in ComboMon order (items 1 to Count-2), so
        /// the printed column groups follow the same order as the cells of each row.
        /// </summary>
        private void PrintRegValuta()
        {
            PicShow();
            DateTime d1 = DP1.Value;
            ArrayList Col = new ArrayList();
            while (d1 < this.DP2.Value)
            {
                ArrayList Col1 = SoldZiValuta(d1);
                if (Col1.Count > 5)
                {
                    Col.Add(Col1);
                }
                d1 = d1.AddDays(1);
            }
            if (Col.Count > 0)
            {
                PrintFactura PF = new PrintFactura();
                PF.PrintP = DF.PrintPreview;
                PF.DFe = DF;
                int tipo = 1;
                if (PrintM.CheckState == CheckState.Checked)
                    tipo = 2;
                for (int k = 1; k < this.ComboMon.Items.Count - 1; k++)
                {
                    PF.ListaMon.Add(ComboMon.Items[k].ToString());
                }
                if (PrintT.CheckState == CheckState.Checked)
                    PF.PrintRegValuta(Col, 0, tipo);
                else PF.PrintRegValuta(Col, 1, tipo);
            }
            PicHide();
        }

        /// <summary>
        /// Each key press builds a new AutoCompleteCombo from DF.AutoCom and lets it handle that
        /// keystroke in ComboMon.
        /// </summary>
        private void ComboMon_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            AutoCompleteCombo AA = new AutoCompleteCombo(DF.AutoCom);
            AA.AutoComplete(ComboMon, e);
        }

        /// <summary>
        /// PrintT and PrintE behave as a pair with one box checked: a click on PrintT sets PrintE
        /// to the opposite state, and while PrintE is disabled (the "In Valuta" case) PrintT is
        /// forced back to checked.
        /// </summary>
        private void PrintT_Click(object sender, System.EventArgs e)
        {
            if (PrintE.Enabled)
            {
                if (PrintT.CheckState == CheckState.Checked)
                    PrintE.CheckState = CheckState.Unchecked;
                else PrintE.CheckState = CheckState.Checked;
            }
            else PrintT.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Mirror of PrintT_Click; a disabled PrintE raises no click, so nothing needs forcing
        /// here.
        /// </summary>
        private void PrintE_Click(object sender, System.EventArgs e)
        {
            if (PrintE.CheckState == CheckState.Checked)
                PrintT.CheckState = CheckState.Unchecked;
            else PrintT.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// Same pairing for PrintO and PrintM, which choose tipo 1 or 2 in the print methods.
        /// </summary>
        private void PrintO_Click(object sender, System.EventArgs e)
        {
            if (PrintM.Enabled)
            {
                if (PrintO.CheckState == CheckState.Checked)
                    PrintM.CheckState = CheckState.Unchecked;
                else PrintM.CheckState = CheckState.Checked;
            }
            else PrintO.CheckState = CheckState.Checked;
        }

        private void PrintM_Click(object sender, System.EventArgs e)
        {
            if (PrintM.CheckState == CheckState.Checked)
                PrintO.CheckState = CheckState.Unchecked;
            else PrintO.CheckState = CheckState.Checked;
        }

        /// <summary>
        /// For "In Valuta", PrintE and PrintM are disabled and the pairs reset to PrintT and
        /// PrintO, so PrintRegValuta always receives 0 and tipo 1 for this choice. Any other
        /// currency enables both boxes again without changing which ones are checked.
        /// </summary>
        private void ComboMon_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ComboMon.Text == "In Valuta")
            {
                PrintE.Enabled = false;
                PrintM.Enabled = false;
                PrintT.CheckState = CheckState.Checked;
                PrintO.CheckState = CheckState.Checked;
                PrintE.CheckState = CheckState.Unchecked;
                PrintM.CheckState = CheckState.Unchecked;
            }
            else
            {
                PrintE.Enabled = true;
                PrintM.Enabled = true;
            }
        }


        private void button3_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Bound to button2 in InitializeComponent; it rejects a range in which DP2 is earlier than
        /// DP1, time of day included, and otherwise prints.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            if (DP2.Value < DP1.Value)
            {
                new MessageBoxF(0, "Ati selectat niste date eronate !!!", "ATENTIE !!!", "Trebuie sa selectati ca data de inceput sa fie mai mica sau egala cu data de sfarsit !!!").ShowDialog();
            }
            else PrintReg();
        }

        /// <summary>
        /// Bound to button3; it applies the same date check and then produces the PDF.
        /// </summary>
        private void button11_Click(object sender, System.EventArgs e)
        {
            if (DP2.Value < DP1.Value)
            {
                new MessageBoxF(0, "Ati selectat niste date eronate !!!", "ATENTIE !!!", "Trebuie sa selectati ca data de inceput sa fie mai mica sau egala cu data de sfarsit !!!").ShowDialog();
            }
            else PrintRegPDF();
        }

        /// <summary>
        /// Bound to button1; it applies the same date check and then fills the list.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            if (DP2.Value < DP1.Value)
            {
                new MessageBoxF(0, "Ati selectat niste date eronate !!!", "ATENTIE !!!", "Trebuie sa selectati ca data de inceput sa fie mai mica sau egala cu data de sfarsit !!!").ShowDialog();
            }
            else CalcReg();
        }

        /// <summary>
        /// Disposing the form also closes it.
        /// </summary>
        private void button26_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
        }

        private void button25_Click(object sender, System.EventArgs e)
        {
            ManualUtilizare MU = new ManualUtilizare();
            MU.Show("https://docs.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/rapoarte-2/registru-de-casa/vizualizare-registru-de-casa/");
        }

        /// <summary>
        /// Releases the designer's component container when disposing, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The eight columns created here are replaced by CalcReg or CalcRegValuta
        /// on the first display, and button1, button2 and button3 are bound to button5_Click,
        /// button6_Click and button11_Click, not to their same-named handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Casa));
            this.Lista = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.DP2 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.DP1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ComboMon = new System.Windows.Forms.ComboBox();
            this.P1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.PrintT = new System.Windows.Forms.CheckBox();
            this.PrintE = new System.Windows.Forms.CheckBox();
            this.PrintM = new System.Windows.Forms.CheckBox();
            this.PrintO = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button25 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.CheckZile = new System.Windows.Forms.CheckBox();
            this.ListaSugestii = new System.Windows.Forms.ListView();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button30 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.P1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lista
            // 
            this.Lista.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader7,
            this.columnHeader6,
            this.columnHeader8});
            this.Lista.FullRowSelect = true;
            this.Lista.GridLines = true;
            this.Lista.Location = new System.Drawing.Point(7, 97);
            this.Lista.Name = "Lista";
            this.Lista.Size = new System.Drawing.Size(819, 389);
            this.Lista.TabIndex = 226;
            this.Lista.UseCompatibleStateImageBehavior = false;
            this.Lista.View = System.Windows.Forms.View.Details;
            this.Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lista_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nr.";
            this.columnHeader1.Width = 35;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Tip Act";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 74;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Nr Act";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 88;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Explicatii";
            this.columnHeader4.Width = 289;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Incasari";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader5.Width = 100;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Plati";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader7.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Sold";
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader6.Width = 100;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Tip Incasare/Plata";
            this.columnHeader8.Width = 140;
            // 
            // DP2
            // 
            this.DP2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DP2.Location = new System.Drawing.Point(101, 28);
            this.DP2.Name = "DP2";
            this.DP2.Size = new System.Drawing.Size(121, 20);
            this.DP2.TabIndex = 236;
            this.DP2.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.Location = new System.Drawing.Point(10, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 20);
            this.label4.TabIndex = 235;
            this.label4.Text = "Data intre";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DP1
            // 
            this.DP1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DP1.Location = new System.Drawing.Point(101, 5);
            this.DP1.Name = "DP1";
            this.DP1.Size = new System.Drawing.Size(121, 20);
            this.DP1.TabIndex = 234;
            this.DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(13, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 20);
            this.label1.TabIndex = 237;
            this.label1.Text = "si";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label9.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label9.Location = new System.Drawing.Point(14, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(82, 24);
            this.label9.TabIndex = 240;
            this.label9.Text = "Moneda";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboMon
            // 
            this.ComboMon.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ComboMon.Location = new System.Drawing.Point(101, 51);
            this.ComboMon.Name = "ComboMon";
            this.ComboMon.Size = new System.Drawing.Size(121, 21);
            this.ComboMon.TabIndex = 239;
            this.ComboMon.SelectedIndexChanged += new System.EventHandler(this.ComboMon_SelectedIndexChanged);
            this.ComboMon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboMon_KeyPress);
            this.ComboMon.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboMon_KeyUp);
            // 
            // P1
            // 
            this.P1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.P1.BackColor = System.Drawing.Color.Transparent;
            this.P1.Image = ((System.Drawing.Image)(resources.GetObject("P1.Image")));
            this.P1.InitialImage = ((System.Drawing.Image)(resources.GetObject("P1.InitialImage")));
            this.P1.Location = new System.Drawing.Point(258, 22);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(37, 39);
            this.P1.TabIndex = 241;
            this.P1.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(241, 50);
            this.label2.TabIndex = 243;
            this.label2.Text = "Se va afisa registrul de casa !!!";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrintT
            // 
            this.PrintT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PrintT.Location = new System.Drawing.Point(560, 17);
            this.PrintT.Name = "PrintT";
            this.PrintT.Size = new System.Drawing.Size(119, 15);
            this.PrintT.TabIndex = 245;
            this.PrintT.Text = "Tipizat, formular";
            this.PrintT.UseVisualStyleBackColor = true;
            this.PrintT.Click += new System.EventHandler(this.PrintT_Click);
            // 
            // PrintE
            // 
            this.PrintE.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PrintE.Location = new System.Drawing.Point(560, 32);
            this.PrintE.Name = "PrintE";
            this.PrintE.Size = new System.Drawing.Size(119, 15);
            this.PrintE.TabIndex = 246;
            this.PrintE.Text = "Economic";
            this.PrintE.UseVisualStyleBackColor = true;
            this.PrintE.Click += new System.EventHandler(this.PrintE_Click);
            // 
            // PrintM
            // 
            this.PrintM.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PrintM.Location = new System.Drawing.Point(707, 32);
            this.PrintM.Name = "PrintM";
            this.PrintM.Size = new System.Drawing.Size(119, 15);
            this.PrintM.TabIndex = 248;
            this.PrintM.Text = "Mai multe zile";
            this.PrintM.UseVisualStyleBackColor = true;
            this.PrintM.Click += new System.EventHandler(this.PrintM_Click);
            // 
            // PrintO
            // 
            this.PrintO.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PrintO.Location = new System.Drawing.Point(707, 17);
            this.PrintO.Name = "PrintO";
            this.PrintO.Size = new System.Drawing.Size(119, 15);
            this.PrintO.TabIndex = 247;
            this.PrintO.Text = "O singura zi";
            this.PrintO.UseVisualStyleBackColor = true;
            this.PrintO.Click += new System.EventHandler(this.PrintO_Click);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Location = new System.Drawing.Point(558, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 16);
            this.label3.TabIndex = 249;
            this.label3.Text = "Mod Printare";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label5.Location = new System.Drawing.Point(692, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(133, 16);
            this.label5.TabIndex = 250;
            this.label5.Text = "Printeaza pe o pagina";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button3
            // 
            this.button3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3.BackgroundImage")));
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(567, 51);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(70, 20);
            this.button3.TabIndex = 356;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button11_Click);
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(565, 72);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 20);
            this.button2.TabIndex = 355;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button6_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(699, 67);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(130, 25);
            this.button1.TabIndex = 379;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button5_Click);
            // 
            // button25
            // 
            this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
            this.button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button25.FlatAppearance.BorderSize = 0;
            this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button25.Location = new System.Drawing.Point(630, 489);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(100, 25);
            this.button25.TabIndex = 381;
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // button26
            // 
            this.button26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button26.BackgroundImage")));
            this.button26.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button26.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button26.FlatAppearance.BorderSize = 0;
            this.button26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button26.Location = new System.Drawing.Point(733, 489);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(100, 25);
            this.button26.TabIndex = 380;
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // CheckZile
            // 
            this.CheckZile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CheckZile.Location = new System.Drawing.Point(7, 77);
            this.CheckZile.Name = "CheckZile";
            this.CheckZile.Size = new System.Drawing.Size(315, 15);
            this.CheckZile.TabIndex = 382;
            this.CheckZile.Text = "Afiseaza si zilele in care nu exista operatii";
            this.CheckZile.UseVisualStyleBackColor = true;
            // 
            // ListaSugestii
            // 
            this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader17,
            this.columnHeader20,
            this.columnHeader16,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader15,
            this.columnHeader21});
            this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListaSugestii.FullRowSelect = true;
            this.ListaSugestii.GridLines = true;
            this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListaSugestii.Location = new System.Drawing.Point(817, 492);
            this.ListaSugestii.Name = "ListaSugestii";
            this.ListaSugestii.Size = new System.Drawing.Size(16, 23);
            this.ListaSugestii.TabIndex = 389;
            this.ListaSugestii.TabStop = false;
            this.ListaSugestii.UseCompatibleStateImageBehavior = false;
            this.ListaSugestii.View = System.Windows.Forms.View.Details;
            this.ListaSugestii.Visible = false;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Width = 0;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "Stoc";
            this.columnHeader20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader20.Width = 30;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Nume";
            this.columnHeader16.Width = 90;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Pret";
            this.columnHeader18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader18.Width = 30;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "SI";
            this.columnHeader19.Width = 0;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Cod Ean";
            this.columnHeader15.Width = 90;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "Cod Produs";
            this.columnHeader21.Width = 90;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.P1);
            this.groupBox1.Location = new System.Drawing.Point(228, -1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(317, 78);
            this.groupBox1.TabIndex = 390;
            this.groupBox1.TabStop = false;
            // 
            // button30
            // 
            this.button30.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button30.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button30.BackgroundImage")));
            this.button30.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button30.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button30.FlatAppearance.BorderSize = 0;
            this.button30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button30.Location = new System.Drawing.Point(8, 490);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(90, 20);
            this.button30.TabIndex = 391;
            this.button30.UseVisualStyleBackColor = true;
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // Casa
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(832, 515);
            this.Controls.Add(this.button30);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ListaSugestii);
            this.Controls.Add(this.CheckZile);
            this.Controls.Add(this.button25);
            this.Controls.Add(this.button26);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PrintM);
            this.Controls.Add(this.PrintO);
            this.Controls.Add(this.PrintE);
            this.Controls.Add(this.PrintT);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ComboMon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DP2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.DP1);
            this.Controls.Add(this.Lista);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Casa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registrul de Casa";
            this.Load += new System.EventHandler(this.Casa_Load);
            ((System.ComponentModel.ISupportInitialize)(this.P1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// On each key release ss.ListaSS receives ComboMon, the initially hidden ListaSugestii and
        /// DF.SugCom, and only after that does ss.Show get the key code.
        /// </summary>
        private void ComboMon_KeyUp(object sender, KeyEventArgs e)
        {
            ss.ListaSS(ComboMon, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
        }

        /// <summary>
        /// Opens SoldInitial without blocking, passing the same connection, this form as fer and
        /// DF, so this form stays usable while it is open.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            SoldInitial SI = new SoldInitial();
            SI.Conect = Conect;
            SI.fer = this;
            SI.DF = DF;
            SI.Show();
        }
    }
}
