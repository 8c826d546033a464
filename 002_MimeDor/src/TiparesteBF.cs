/*
 * Prints a fiscal receipt from the rows of a ListView. Load reads the total from the last row,
 * fills the payment and client combos, drops rows with no quantity, and can start printing at once
 * through button6_Click. EltradeA100 and ELKA turn the rows into a text file in DF.BFDir, in two
 * different layouts. Both stop whenever rounding would change a line's value and the user
 * declines, and both report the outcome in label20 and in the log. EltradeA100 then polls for the
 * register's .rep/.err answer files and waits for the .BON file to disappear before it marks FFF,
 * BBB and BBB2 as printed. AfiseazaLog shows each log line on the form and appends it to a monthly
 * file, while PeFereastra, the hiding Close and the nested label and MessageBox types move UI work
 * from a worker thread onto the form's thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace MimeDor
{
    public partial class TiparesteBF : Form
    {
        private bool ApasatClickTipareste = false;
        /// <summary>
        /// Rows of the receipt: column 1 is the item name, 3 the quantity, 5 the value with column
        /// 6 added to it, 11 a discount value read by EltradeA100, and the last column goes to
        /// GetCotaTVA. The last two rows are never treated as items, and Load reads the total from
        /// column 2 of the very last row.
        /// </summary>
        public ListView Lista;
        private Thread thread;
        /// <summary>
        /// Client id to preselect in CodTCombo; "0" means none, and then CodT shows
        /// CodFiscalClientBON instead.
        /// </summary>
        public string IdClient = "0";
        /// <summary>
        /// Tip amounts: when their sum is above zero, EltradeA100 prints a single tip line and no
        /// item rows.
        /// </summary>
        private decimal bacsiscash = 0;
        private decimal bacsiscard = 0;
        private string[] auxclientcod;

        /// <summary>
        /// Path of the last .BON file EltradeA100 wrote; reset to empty only when that file is
        /// deleted because no .rep answer came.
        /// </summary>
        private string fisier_desters = "";

        /// <summary>
        /// Firm settings; Load and both print methods dereference it without a null check, so it
        /// must be set before the form is shown.
        /// </summary>
        public DateFirma DF = null;
        public string CodFiscalClientBON = "";

        /// <summary>
        /// Root folder of the log files; TiparesteLog writes under DIR/LogCasa.
        /// </summary>
        public string DIR = "";
        /// <summary>
        /// Documents whose ObsBon becomes "Tiparit" after a successful print; each may be null.
        /// FFF.BonFiscalText also preselects the payment type in Load.
        /// </summary>
        public Facturi FFF = null;
        public BonFiscalR BBB = null;
        public BonFiscalR2 BBB2 = null;

        public string Conect = "";

        private string uu = "";

        private Label label20;
        private Label label1;
        private RichTextBox LogT;
        public ComboBox ComboPlata;

        private GroupBox groupBox1;
        public TextBox CashT;
        private Button button1;
        private Button ButClose;
        private GroupBox groupBox2;
        private Button button2;
        private Label BFL;
        private Label RestL;
        public TextBox BFT;
        private Label label3;
        public TextBox CecT;
        public TextBox TichetT;
        public TextBox CardT;
        private Button button63;
        private Label label7;

        /// <summary>
        /// Receipt total from the last list row, rounded to two decimals; stays 0 when that row
        /// can't be read.
        /// </summary>
        private decimal TB = 0;
        private bool mutex = false;
        private Button button44;
        private Button button45;
        private Button button46;
        private Button button41;
        private Button button42;
        private Button button43;
        private Button button20;
        private Button button21;
        private Button button31;
        private Button button32;
        private Button button47;
        private Button button54;
        private Button button3;
        private Button button4;
        /// <summary>
        /// When true, Load starts printing by itself as soon as a payment type is selected.
        /// </summary>
        public bool TiparesteAutomat = true;
        public TextBox AltaPT;
        private ComboBox CodTCombo;
        public ListView ListaSugestii;
        private ColumnHeader columnHeader32;
        private ColumnHeader columnHeader33;
        private ColumnHeader columnHeader34;
        private ColumnHeader columnHeader35;
        private ColumnHeader columnHeader36;
        private ColumnHeader columnHeader37;
        private ColumnHeader columnHeader38;
        private Label CodT;
        private Label label9;
        private Button button10;
        private Button button9;
        private Button button8;
        private Button button7;
        private Button button6;
        private Button button5;
        private Button button11;

        /// <summary>
        /// StabilireFocus checks these flags in a fixed order and focuses the box of the first one
        /// that is true.
        /// </summary>
        bool ButonCash = true;
        bool ButonCard = false;
        bool ButonCec = false;
        bool ButonTichet = false;
        bool ButonAltaP = false;
        bool ButonCod = false;
        bool ButonRest = false;

        ListaS ss = new ListaS(null, null, "", "");

        public UserP Us = new UserP();

        private System.ComponentModel.IContainer components = null;

        public TiparesteBF()
        {
            InitializeComponent();
            Criptare cr = new Criptare();
            cr.FindAllControls(this);

            // This static flag turns off the cross-thread access check for every control in the
            // process, not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void ButClose_Click(object sender, EventArgs e)
        {
        }

        private void StabilireFocus()
        {
            // Card wins over cash when both flags are set, because the chain stops at the first
            // true flag; with none set, focus stays where it is.
            if (this.ButonCard == true)
            {
                this.CardT.Focus();
            }
            else if (this.ButonCash == true)
            {
                this.CashT.Focus();
            }
            else if (this.ButonCec == true)
            {
                this.CecT.Focus();
            }
            else if (this.ButonTichet == true)
            {
                this.TichetT.Focus();
            }
            else if (this.ButonRest == true)
            {
                this.BFT.Focus();
            }
            else if (this.ButonCod == true)
            {
                this.CodTCombo.Focus();
                // Puts the caret after the client code already typed, so typing continues at the
                // end.
                this.CodTCombo.SelectionStart = this.CodTCombo.Text.Length;
            }
            else if (this.ButonAltaP == true)
            {
                this.AltaPT.Focus();
            }
        }

        private void TiparesteBF_Load(object sender, EventArgs e)
        {
            // These lines run outside any try, so Load throws if DF was not set.
            button7.Text = DF.BFPlataTichetLabel;
            button8.Text = DF.BFPlataCecLabel;
            button9.Text = DF.BFPlataAltaPlataLabel;

            Criptare cNew = new Criptare();
            // button63 is shown only when GetComenziCase returns true for DF.BFCasa; otherwise it
            // keeps its designer visibility.
            if (cNew.GetComenziCase(DF.BFCasa) == true)
            {
                this.button63.Show();
            }

            try
            {
                // The total is column 2 of the last row, rounded away from zero: 12.345 becomes
                // 12.35. An empty list or unreadable text lands in the empty catch, leaving TB at
                // 0, BFT untouched and CalculRest not run.
                TB = Math.Round(Convert.ToDecimal(Lista.Items[Lista.Items.Count - 1].SubItems[2].Text), 2, MidpointRounding.AwayFromZero);
                BFT.Text = TB.ToString();
                CalculRest();

            }
            catch
            {
            }
            // The insertion order fixes the indices that SelectedIndex and the print methods rely
            // on: 0 cash, 1 card, 2 ticket, 3 cec, 4 other. Protocol sits at 5 only when enabled,
            // which moves "In cont client" from 5 to 6, hence IndexOf for those two below.
            ComboPlata.Items.Add("Plata in numerar");
            ComboPlata.Items.Add("Plata cu card");
            ComboPlata.Items.Add("Plata cu " + DF.BFPlataTichetLabel);
            ComboPlata.Items.Add("Plata cu " + DF.BFPlataCecLabel);
            ComboPlata.Items.Add("Plata cu " + DF.BFPlataAltaPlataLabel);
            if (DF.BFProtocolActivare == "DA")
            {
                ComboPlata.Items.Add("Protocol");
            }
            else
            {
                button10.Enabled = false;
            }
            ComboPlata.Items.Add("In cont client");
            this.label20.Hide();
            if (FFF != null)
            {
                // Known BonFiscalText values select a single payment type; any other value leaves
                // the selection alone and fills all five amount boxes with FFF's amounts instead.
                if (FFF.BonFiscalText == "BF")
                    ComboPlata.SelectedIndex = 0;
                else if (FFF.BonFiscalText == "BF CEC")
                    ComboPlata.SelectedIndex = 3;
                else if (FFF.BonFiscalText == "BF CARD")
                    ComboPlata.SelectedIndex = 1;
                else if (FFF.BonFiscalText == "BF TICHET")
                    ComboPlata.SelectedIndex = 2;
                else if (FFF.BonFiscalText == "BF PROTOCOL")
                    ComboPlata.SelectedIndex = ComboPlata.Items.IndexOf("Protocol");
                else if (FFF.BonFiscalText == "BF IN CONT CLIENT")
                    ComboPlata.SelectedIndex = ComboPlata.Items.IndexOf("In cont client");
                else if (FFF.BonFiscalText == "BF ALTAP")
                    ComboPlata.SelectedIndex = 4;
                else
                {
                    CashT.Text = FFF.BonFiscalCash.ToString();
                    CardT.Text = FFF.BonFiscalCard.ToString();
                    TichetT.Text = FFF.BonFiscalTichet.ToString();
                    CecT.Text = FFF.BonFiscalCec.ToString();
                    AltaPT.Text = FFF.BonFiscalAltaP.ToString();
                }
            }
            // Starting at Count - 3 keeps the last two rows, and walking downward means Remove
            // never shifts a row not yet checked. A row is dropped when its quantity column is
            // empty.
            for (int i = Lista.Items.Count - 3; i >= 0; i--)
            {
                if (Lista.Items[i].SubItems[3].Text.Length == 0)
                    Lista.Items[i].Remove();
            }

            CalculModPlata(5);
            button1.Focus();
            // Maps the combo's current text back to its index; with no matching item the index is
            // left as it was.
            for (int i = 0; i < ComboPlata.Items.Count; i++)
                if (ComboPlata.Text == ComboPlata.Items[i].ToString())
                    ComboPlata.SelectedIndex = i;

            CodTCombo.Items.Clear();
            CodTCombo.BeginUpdate();
            // Codes come from column 0 of every client row in GlobalClass.GlobalClientiDate, in
            // the same order, so combo index i is client row i, which the match below depends on.
            string[] auxTableFields = new string[GlobalClass.GlobalClientiDate.Count];
            for (int i = 0; i < GlobalClass.GlobalClientiDate.Count; i++)
                auxTableFields[i] = ((System.Collections.ArrayList)GlobalClass.GlobalClientiDate[i])[0].ToString();
            CodTCombo.Items.AddRange(auxTableFields);
            CodTCombo.EndUpdate();
            if (IdClient != "0")
            {
                // Column 9 holds the id compared with IdClient; setting i to Count ends the loop
                // at the first match.
                for (int i = 0; i < GlobalClass.GlobalClientiDate.Count; i++)
                    if (IdClient == ((System.Collections.ArrayList)GlobalClass.GlobalClientiDate[i])[9].ToString())
                    {
                        CodTCombo.SelectedIndex = i;
                        i = GlobalClass.GlobalClientiDate.Count;
                        if (FFF != null)
                        {
                            // When FFF is set and CodT already holds more than one character, the
                            // client combo is locked.
                            if (CodT.Text.Length > 1 && CodT.Text.Length > 1)
                                CodTCombo.Enabled = false;
                        }
                    }
            }
            else
                CodT.Text = CodFiscalClientBON;

            // Printing starts only after CodTCombo is filled and CodT holds the client code.
            if (ComboPlata.SelectedIndex != -1 && TiparesteAutomat == true)
                button6_Click(null, null);
        }

        /// <summary>
        /// Shows BFT minus BFL in RestL: BFT 100 and BFL 87.50 give 12.50. An unparseable BFL
        /// counts as 0, and an unparseable BFT takes BFL's value, so the difference is 0. A result
        /// of zero or less shows "-" and hides button3, which EltradeA100 checks before closing the
        /// form.
        /// </summary>
        private void CalculRest()
        {
            decimal tw = 0;
            try
            {
                tw = Convert.ToDecimal(BFL.Text);
            }
            catch
            {
            }

            decimal tw2 = tw;
            try
            {
                tw2 = Math.Round(Convert.ToDecimal(BFT.Text), 2, MidpointRounding.AwayFromZero);
            }
            catch
            {
            }

            decimal rest = Math.Round(tw2 - tw, 2, MidpointRounding.AwayFromZero);
            if (rest <= 0)
            {
                RestL.Text = "-";
                button3.Hide();
            }
            else
            {
                RestL.Text = rest.ToString();
            }
        }

        /// <summary>
        /// Appends one line to DIR/LogCasa/logCasa&lt;year&gt;_&lt;month&gt;.txt, creating the
        /// folder first; the month has no leading zero, so March gives _3. Every failure, including
        /// a non-string argument, is swallowed.
        /// </summary>
        void TiparesteLog(object logo)
        {
            try
            {
                string log = (string)logo;
                try
                {
                    if (!Directory.Exists(DIR + @"/LogCasa/"))
                        Directory.CreateDirectory(DIR + @"/LogCasa/");
                    StreamWriter sw = new StreamWriter(DIR + @"/LogCasa/logCasa" +
                                                            DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString() + ".txt", true);
                    sw.WriteLine(log);
                    sw.Close();
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        // Tipareste ruleaza pe firul lui: ce schimba in fereastra (si inchiderea ei, la iesirile lui) trece pe firul
        // ferestrei, fiindca sub Mono doua fire care deseneaza deodata opresc programul (Xlib); fereastra deja inchisa nu
        // mai primeste nimic. Pornit din Load, firul asteapta fereastra afisata: Mono ar face schimbarile trimise lui
        // in timp ce inca isi creeaza controalele.
        readonly ManualResetEvent afisata = new ManualResetEvent(false);

        /// <summary>
        /// From a worker thread the action is only queued with BeginInvoke, and this returns before
        /// it runs; on the form's own thread it runs at once. BeginInvoke throws when the window
        /// handle does not exist or is gone; that exception is swallowed and the action is dropped.
        /// </summary>
        void PeFereastra(MethodInvoker a)
        {
            try { if (InvokeRequired) BeginInvoke(a); else a(); }
            catch { }
        }

        /// <summary>
        /// Hides Form.Close only for calls made through a TiparesteBF reference, such as the one in
        /// EltradeA100; code holding the form as a plain Form still calls the base method directly.
        /// </summary>
        new void Close()
        {
            PeFereastra(base.Close);
        }

        // Caile de refuz ale lui Tipareste scriu label20 si deschid MessageBox.Show(this, …) de pe firul lui: sub Mono,
        // pe firul ferestrei (Program.PeFereastra), care raspunde apoi firului.
        class EtichetaPeFereastra : Label
        {
            /// <summary>
            /// Only the setter is moved: base.Text is set inside the delegate, using the form found
            /// by FindForm, or the label itself while it has no form. The getter reads on the
            /// calling thread.
            /// </summary>
            public override string Text
            {
                get { return base.Text; }
                set { Program.PeFereastra((Control)FindForm() ?? this, delegate { base.Text = value; }); }
            }
        }

        /// <summary>
        /// Inside TiparesteBF this name hides System.Windows.Forms.MessageBox, so every
        /// MessageBox.Show(this, ...) in the print methods goes through Program.PeFereastra;
        /// MessageBoxF dialogs are not affected.
        /// </summary>
        static class MessageBox
        {
            public static DialogResult Show(IWin32Window f, string text, string titlu = "", MessageBoxButtons b = MessageBoxButtons.OK)
            {
                // r is filled by the delegate; the caller sees the user's button only if
                // Program.PeFereastra has run it by the time it returns, and DialogResult.None
                // otherwise.
                DialogResult r = DialogResult.None;
                Program.PeFereastra((Control)f, delegate { r = System.Windows.Forms.MessageBox.Show(f, text, titlu, b); });
                return r;
            }
        }

        private void AfiseazaLogFile(string file)
        {
            try
            {
                // Adds the whole file to the log after a newline so it starts on its own line; a
                // missing file or read error adds nothing.
                if (File.Exists(file))
                {
                    StreamReader sr = new StreamReader(file);
                    AfiseazaLog("\n" + sr.ReadToEnd());
                }
            }
            catch
            {
            }
        }

        void AfiseazaLog(string log)
        {
            try
            {
                // Tipareste ruleaza pe alt fir: textul se scrie pe firul ferestrei (Mono nu rabda altfel)
                if (InvokeRequired) { BeginInvoke(new Action<string>(AfiseazaLog), log); return; }
                // An empty message becomes a separator line with no timestamp; anything else gets
                // a day-month-year and time prefix.
                if (log == "")
                    log = "---------------------------------------------";
                else
                    log = DateTime.Now.ToString("dd - MM - yyyy HH:mm:ss") + "  - " + log;
                // label1 shows only the latest line, while LogT keeps them all.
                label1.Text = log;
                LogT.Text = LogT.Text + log + "\n";
                // Each line gets its own background thread for the file append, so this method
                // does not wait on disk and the thread does not keep the process alive at exit.
                Thread th = new Thread(new ParameterizedThreadStart(this.TiparesteLog));
                th.IsBackground = true;
                th.Start(log);
            }
            catch
            {
            }
        }

        public void AdaugaLog(string tip, string actiune)
        {
            // Passes the firm id from DF, uu and the connection string Conect to Jurnal.Adauga;
            // called after a successful print.
            Jurnal.Adauga(DF.IdFirma, uu, tip, actiune, Conect);
        }

        #region Tiparire

        /// <summary>
        /// Lines starting with ':' are free text, '%' lines are items or tips with '^'-separated
        /// fields, and '#' lines are discounts and payments. Prices are sent ×100 and quantities
        /// ×1000. Any unreadable or negative value, or a declined rounding prompt, stops with
        /// PRINTARE NEREUSITA in label20 before any file is written.
        /// </summary>
        void EltradeA100(decimal vcash, decimal vcard, decimal vtichet, decimal vcec)
        {
            AfiseazaLog("");

            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool ExistaDirector = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + ExistaDirector.ToString());
          
            // A missing or unconfigured folder stops here, and nothing is written.
            if (ExistaDirector == false)
            {
                if (DF.BFDir == "")
                    AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            AfiseazaLog("Se creeaza fisierul");

            string text = ":" + DF.BFText;

            // CodT is added as a client code line unless it is empty or "-". With no DF.BFText,
            // the lone leading ':' is replaced, so no empty text line is printed.
            if (CodT.Text.Length > 0 && CodT.Text != "-")
            {
                if (text == ":")
                    text = ":CIF CLIENT\n:" + CodT.Text;
                else
                    text = text + "\n:CIF CLIENT\n:" + CodT.Text;
            }

            // SelectedIndex doubles as the payment code appended to each line; 0 (cash) and -1
            // leave that field off.
            int fctplata = ComboPlata.SelectedIndex;

            decimal b2 = 0;
            // With tips, only one line is printed: item 1, quantity 1000 (1.000), tax code "3",
            // and the amount with its separator removed, so 12.50 becomes 1250. Item rows are not
            // read at all in this case, and b2 starts at the tip sum.
            if (bacsiscard + bacsiscash > 0)
            {
                b2 = bacsiscash + bacsiscard;

                string cota = "3";

                if (fctplata > 0)
                    text = text + "\n%1^Bacsis^" + (bacsiscard + bacsiscash).ToString("0.00").Replace(",", "").Replace(".", "") + "^1000^" + cota.ToString() + "^00^00^" + fctplata.ToString();
                else
                    text = text + "\n%1^Bacsis^" + (bacsiscard + bacsiscash).ToString("0.00").Replace(",", "").Replace(".", "") + "^1000^" + cota.ToString() + "^";

            }
            else
            {


                // Count - 2 skips the last two rows, the ones Load kept aside.
                for (int i = 0; i < Lista.Items.Count - 2; i++)
                {
                    decimal cantit = 0;
                    decimal pa = 0;
                    decimal pa2 = 0;
                    try
                    {
                        // Rounded to three decimals because the quantity is later sent in
                        // thousandths.
                        cantit = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 3, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }

                    // A zero quantity skips only this row. The rows after it are still read.
                    if (cantit == 0)
                    {
                        continue;
                    }

                    if (cantit < 0)
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }

                    try
                    {
                        pa = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                        AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }

                    try
                    {
                        // Column 6 is optional: an unreadable value simply adds nothing to pa.
                        pa += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }

                    try
                    {
                        // Optional discount value for this row; it reads as 0 when missing.
                        pa2 = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text), 2, MidpointRounding.AwayFromZero);
                    }
                    catch
                    {
                    }

                    // A negative row becomes a percent discount on what b2 has accumulated so far,
                    // after a MessageBoxF confirmation that reports "DA" through
                    // GlobalClass.GlobalVar.
                    if (pa < 0)
                    {
                        GlobalClass.GlobalVar = "";
                        new MessageBoxF(4, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???",
                                                                            "ATENTIE !!!").ShowDialog();
                        if (GlobalClass.GlobalVar == "DA")
                        {
                            decimal pRed = 0;
                            try
                            {
                                // Example: earlier rows total b2 = 50.00 and pa = -5.00, giving
                                // pRed 10.00, written "#S-1000". When b2 is still 0 the division
                                // throws, pRed stays 0, and the result is "#S-0000".
                                pRed = Math.Round(-pa / b2 * 100, 2, MidpointRounding.AwayFromZero);
                            }
                            catch
                            {
                            }
                            string pRedStr = pRed.ToString("00.00").Replace(",", "").Replace(".", "");
                            // A percent of 100 or more formats as five digits (100.00 gives 10000)
                            // and is refused; so is a negative one, whose minus sign also
                            // lengthens the text.
                            if (pRedStr.Length != 4)
                            {
                                AfiseazaLog("Printare bon fiscal oprita (procent reducere mai mare de 100%) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                return;
                            }
                            text = text + "\n#S-" + pRedStr;
                            if (DF.BFProd == "DA")
                                text = text + "\n:" + Lista.Items[i].SubItems[1].Text.Replace("^", "");
                            // The register's own result for the discount is recomputed and added
                            // to b2; in the example above, -5.00 equals pa and no prompt appears.
                            decimal newBaN = Math.Round(-b2 * pRed / 100, 2, MidpointRounding.AwayFromZero);
                            b2 = b2 + newBaN;
                            if (pa != newBaN)
                            {
                                decimal AA = newBaN - pa;
                                DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + AA.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???",
                                                                "ATENTIE !!!", MessageBoxButtons.YesNo);
                                if (dr == DialogResult.No)
                                {
                                    AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                    label20.Text = "PRINTARE NEREUSITA !!!";
                                    return;
                                }
                            }
                        }
                        else
                        {
                            AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                    }
                    else
                    {
                        // The unit price is value over quantity, rounded to two decimals and sent
                        // ×100. Example: pa 10.00 for quantity 3 gives 3.33, p00 333 and cantFin
                        // 3000. The register then bills 3000 × 333 / 1000 / 100 = 9.99, so the
                        // prompt reports a difference of -0.01.
                        decimal pFin = Math.Round(pa / cantit, 2, MidpointRounding.AwayFromZero);
                        int p00 = 0;
                        try
                        {
                            // pFin has two decimals, so pFin * 100 is whole; only a value beyond
                            // int range fails here.
                            p00 = Convert.ToInt32(pFin * 100);
                        }
                        catch
                        {
                            AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                        cantit = Math.Round(cantit, 3, MidpointRounding.AwayFromZero);
                        int cantFin = Convert.ToInt32(cantit * 1000);
                        // The item number is the row position, so rows skipped for zero quantity
                        // leave gaps in the numbering.
                        int nrArt = i + 1;
                        decimal dd = 0;
                        try
                        {
                            dd = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text) / Convert.ToDecimal(Lista.Items[i].SubItems[5].Text) * 100, 0, MidpointRounding.AwayFromZero);
                        }
                        catch
                        {
                        }
                        // GetCotaTVA gets the last column's text, "1", and columns 6 and 5; a
                        // numeric result is lowered by one, and any other result is used as
                        // returned.
                        string cota = GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count - 1].Text.ToString(), "1", Lista.Items[i].SubItems[6].Text, Lista.Items[i].SubItems[5].Text);
                        try
                        {
                            cota = (Convert.ToInt32(cota) - 1).ToString();
                        }
                        catch
                        {
                        }

                        // Field order: number, name with '^' removed since '^' separates fields,
                        // price ×100 padded to at least two digits (5 gives 05), quantity ×1000,
                        // tax code, then the payment code for non-cash types only.
                        if (fctplata > 0)
                            text = text + "\n%" + nrArt.ToString() + "^" + Lista.Items[i].SubItems[1].Text.Replace("^", "") + "^" + p00.ToString().PadLeft(2, '0') + "^" + cantFin.ToString() + "^" + cota.ToString() + "^00^00^" + fctplata.ToString();
                        else
                            text = text + "\n%" + nrArt.ToString() + "^" + Lista.Items[i].SubItems[1].Text.Replace("^", "") + "^" + p00.ToString().PadLeft(2, '0') + "^" + cantFin.ToString() + "^" + cota.ToString() + "^";

                        // When DF.BFProd is "DA", the name is also repeated as a free text line.
                        if (DF.BFProd == "DA")
                            text = text + "\n:" + Lista.Items[i].SubItems[1].Text.Replace("^", "");
                        decimal newBA = Math.Round(Convert.ToDecimal(cantFin) * p00 / 1000 / 100, 2, MidpointRounding.AwayFromZero);
                        b2 = b2 + newBA;
                        if (pa != newBA)
                        {
                            decimal AA = newBA - pa;
                            DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + AA.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???",
                                                            "ATENTIE !!!", MessageBoxButtons.YesNo);
                            if (dr == DialogResult.No)
                            {
                                AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                return;
                            }
                        }
                    }

                    // A row discount is turned into a percent of the row value: pa 20.00 with pa2
                    // 2.00 gives 10.00, written "#P-1000", and b2 drops by 2.00. A negative
                    // percent is written with "#P+". If pa is 0 the division throws and pRed stays
                    // 0.
                    if (pa2 != 0)
                    {
                        decimal pRed = 0;
                        try
                        {
                            pRed = Math.Round(pa2 / pa * 100, 2, MidpointRounding.AwayFromZero);
                        }
                        catch
                        {
                        }
                        // Only the size of the percent is formatted here; its sign picks the P- or
                        // P+ form below.
                        string pRedStr = Math.Abs(pRed).ToString("00.00").Replace(",", "").Replace(".", "");
                        if (pRedStr.Length != 4)
                        {
                            AfiseazaLog("Printare bon fiscal oprita (procent reducere mai mare de 100%) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                        if (pRed < 0)
                        {
                            pRed = 0 - pRed;
                            text = text + "\n#P+" + pRedStr;
                        }
                        else
                            text = text + "\n#P-" + pRedStr;
                        decimal newBaN2 = Math.Round(pa * pRed / 100, 2, MidpointRounding.AwayFromZero);
                        b2 = b2 - newBaN2;
                        if (pa2 != newBaN2)
                        {
                            decimal AA = newBaN2 - pa2;
                            DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + AA.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???",
                                                            "ATENTIE !!!", MessageBoxButtons.YesNo);
                            if (dr == DialogResult.No)
                            {
                                AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                                label20.Text = "PRINTARE NEREUSITA !!!";
                                return;
                            }
                        }
                    }
                }
            }
            // Cec payment is counted as cash from here on.
            vcash = vcec + vcash;

            // Without card or ticket amounts, a single "#E1" with no amount pays everything in
            // cash. Otherwise ticket (#E3) and card (#E2) go first with their amounts, commas
            // removed, and a bare "#E1" follows when cash is also used.
            if (vcard == 0 && vtichet == 0)
            {
                text = text + "\n#E1";
            }
            else
            {
                if (vtichet != 0)
                    text = text + "\n#E3" + vtichet.ToString("0.00").Replace(",", "");
                if (vcard != 0)
                    text = text + "\n#E2" + vcard.ToString("0.00").Replace(",", "");
                if (vcash != 0)
                    text = text + "\n#E1";
            }

            AfiseazaLog("Fisierul creeat : \n\n" + text + "\n\n");

            string file = "";
            try
            {             
                // The name is BF plus the time to the second, with the .BON extension; the
                // register's answer is expected beside it as .rep or .err with the same name.
                file = DF.BFDir + @"/BF" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".BON";
                StreamWriter sw = new StreamWriter(file);
                sw.Write(text);
                sw.Close();
                fisier_desters = file;
            }
            catch
            {
                AfiseazaLog("Eroare la salvarea fisierului : " + file);
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            string file2 = file.Replace(".BON", ".rep");
            string file3 = file.Replace(".BON", ".err");
            // Waits up to 15 one-second steps. Either answer file sets sw1 to 0, and the decrement
            // after it makes sw1 -1, which ends the loop.
            int sw1 = 15;
            bool rezultat = false;
            bool rezultat_eroare = false;
            while (sw1 > 0)
            {

                AfiseazaLog("Se asteapta " + sw1.ToString() + " secunde raspunsul de la casa de marcat.");
                Thread.Sleep(1 * 1000);

                if (File.Exists(file2))
                {
                    rezultat = true;
                    AfiseazaLog("Raspuns casa de marcat.");
                    sw1 = 0;
                }

                if (File.Exists(file3))
                {
                    rezultat_eroare = true;
                    AfiseazaLog("Raspuns casa de marcat. ERR");
                    sw1 = 0;
                }
                sw1--;
            }



            // Only a .rep answer leads on; an .err file alone ends the wait early but falls into
            // the failure branch, like no answer at all.
            if (rezultat == true)
            {
                AfiseazaLog("Se asteapta tiparirea bonului fiscal !!!");
                // After .rep, up to 30 more seconds for the .BON file to disappear, which counts
                // as printed; if it is still there, it is deleted and the print counts as failed.
                int sw = 30;
                while (true)
                {
                    Thread.Sleep(1 * 1000);
                    sw--;
                    if (File.Exists(file) == false || sw <= 0)
                    {
                        break;
                    }
                }
                if (File.Exists(file))
                {
                    AfiseazaLog("Se sterge fisierul ...");
                    try
                    { 
                        File.Delete(file);
                    }
                    catch { }
                    AfiseazaLog("Nu s-a putut printa bonul fiscal. Verificati daca este conectata casa de marcat !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                }
                else
                {
                    AfiseazaLog("S-a tiparit bonul fiscal !!!");
                    label20.Text = "Printare reusita !!!";
                    AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");
                    if (this.FFF != null)
                        FFF.ObsBon = "Tiparit";
                    if (this.BBB != null)
                        BBB.ObsBon = "Tiparit";
                    if (this.BBB2 != null)
                        BBB2.ObsBon = "Tiparit";
                    // Closes only when button3 is hidden, which CalculRest does when RestL shows
                    // "-"; this Close goes through PeFereastra.
                    if (button3.Visible == false)
                        Close();
                }
            }
            else
            {
                // With no .rep answer, the request file is removed, and fisier_desters is cleared
                // only if the delete succeeds.
                AfiseazaLog("Se sterge fisierul ...");
                try
                {
                    File.Delete(file);
                    fisier_desters = "";
                }catch { }
                AfiseazaLog("Nu s-a putut printa bonul fiscal. Verificati daca este conectata casa de marcat !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
            }
        }

        /// <summary>
        /// Writes the receipt as comma-separated lines starting with "-,": an optional quoted
        /// header from DF.BFText, one item line per row, and a closing payment line. Unlike
        /// EltradeA100, it waits for no answer: saving the file counts as a successful print, and
        /// the form stays open. With tip "VAL", the "-," prefixes are stripped and the file name is
        /// fixed.
        /// </summary>
        void ELKA(decimal vcash, decimal vcard, decimal vtichet, decimal vcec, string tip)
        {
            AfiseazaLog("");

            AfiseazaLog("Se verifica existenta directorului ... " + DF.BFDir);
            bool ExistaDirector = Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - " + ExistaDirector.ToString());
          
            if (ExistaDirector == false)
            {
                if (DF.BFDir == "")
                    AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            AfiseazaLog("Se creeaza fisierul");

            string text = "";
            // Each line of DF.BFText is quoted separately, so "A\nB" becomes -,"A" then "B" on the
            // next line.
            if (DF.BFText.Length > 0)
                text = "-,\"" + DF.BFText.Replace("\n", "\"\n\"") + "\"";

            decimal pt = 0;

            for (int i = 0; i < Lista.Items.Count - 2; i++)
            {
                decimal cantit = 0;
                decimal pa = 0;

                try
                {
                    // The quantity is kept to two decimals here, not three as in EltradeA100.
                    cantit = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }

                if (cantit == 0)
                {
                    continue;
                }

                if (cantit < 0)
                {
                    AfiseazaLog("S-a oprit printarea bonului fiscal (cantitate negativa) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }

                try
                {
                    pa = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                    AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                    label20.Text = "PRINTARE NEREUSITA !!!";
                    return;
                }

                try
                {
                    pa += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2, MidpointRounding.AwayFromZero);
                }
                catch
                {
                }


                // A negative row, once confirmed, becomes a "V" line with the value ×100 and its
                // sign, so -5.00 is written as -500; no percent is computed.
                if (pa < 0)
                {
                    DialogResult dr = MessageBox.Show(this, "Atentie !!! S-a detectat o linie cu minus. In bonul fiscal se va introduce ca reducere.\n\nDoriti printarea bonului fiscal ???",
                                                                        "ATENTIE !!!", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        text = text + "\n-,-,V," + pa.ToString("0.00").Replace(".", "").Replace(",", "");
                        if (DF.BFProd == "DA")
                            text = text + "\n-,\"" + Lista.Items[i].SubItems[1].Text.Replace("\"", "").Replace("\n", "\"\n\"") + "\"";
                        pt -= pa;
                    }
                    else
                    {
                        AfiseazaLog("S-a oprit printarea bonului fiscal (valoare negativa) !!!");
                        label20.Text = "PRINTARE NEREUSITA !!!";
                        return;
                    }
                }
                else
                {
                    // Example: pa 7.50 for quantity 1.5 gives pFin 5.00, sent as "500". The
                    // quantity ×10 with two decimals loses its separator, so 1.5 becomes 15.00 and
                    // then "1500", i.e. thousandths. A single leading zero is dropped from each
                    // field: quantity 0.05 gives "050", which is sent as "50".
                    decimal pFin = Math.Round(pa / cantit, 2, MidpointRounding.AwayFromZero);
                    cantit = Math.Round(cantit * 10, 2, MidpointRounding.AwayFromZero);
                    string cFin = cantit.ToString("0.00").Replace(",", "").Replace(".", "");
                    if (cFin.Length > 0) if (cFin[0] == '0') cFin = cFin.Substring(1, cFin.Length - 1);
                    string pFinS = pFin.ToString("0.00").Replace(",", "").Replace(".", "");
                    if (pFinS.Length > 0) if (pFinS[0] == '0') pFinS = pFinS.Substring(1, pFinS.Length - 1);
                    int nrArt = i + 1;
                    string denr = Lista.Items[i].SubItems[1].Text.Replace("\"", "").Replace("\n", "");
                    // Names lose quotes and newlines and are cut to 12 characters on the item
                    // line; the full name can follow as a free text line when DF.BFProd is "DA".
                    if (denr.Length > 12) denr = denr.Substring(0, 12);
                    // The first line written gets no leading newline, so the file never starts
                    // with an empty line.
                    if (text == "")
                        text = text + "-,1,1,\"" + denr + "\"," + pFinS.ToString().Replace(",", "").Replace(".", "") + "," + cFin.ToString().Replace(",", "").Replace(".", "") + ",1,1,+0000";
                    else
                        text = text + "\n-,1,1,\"" + denr + "\"," + pFinS.ToString().Replace(",", "").Replace(".", "") + "," + cFin.ToString().Replace(",", "").Replace(".", "") + ",1,1,+0000";
                    if (DF.BFProd == "DA")
                        text = text + "\n-,\"" + Lista.Items[i].SubItems[1].Text.Replace("\"", "").Replace("\n", "\"\n\"") + "\"";
                    // Recomputes what the register bills from the figures sent: 15.00 / 10 × 5.00
                    // = 7.50, which equals pa, so no prompt appears.
                    decimal newBA = Math.Round(Convert.ToDecimal(cantit / 10 * pFin), 2, MidpointRounding.AwayFromZero);
                    pt += newBA;
                    if (pa != newBA)
                    {
                        decimal AA = newBA - pa;
                        DialogResult dr = MessageBox.Show(this, "Se pare ca pe bonul fiscal va fi o diferenta de " + AA.ToString() + " din cauza rotunjirilor.\nDoriti totusi printarea bonului fiscal ???",
                                                            "ATENTIE !!!", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                        {
                            AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                            label20.Text = "PRINTARE NEREUSITA !!!";
                            return;
                        }
                    }
                }
            }

            int FctPlata = ComboPlata.SelectedIndex;

            // No selected payment type is sent as 0; the index goes into the closing line
            // "-,<index>,0".
            if (FctPlata == -1) FctPlata = 0;

            text = text + "\n-," + FctPlata.ToString() + ",0";
            // Lines end in CR LF in the saved file.
            text = text.Replace("\n", "\r\n");

            if (tip == "VAL")
            {
                // VAL form: drops "-," from the start of every line after the first, then from the
                // first line if it is there. Quoted header continuation lines start with a quote
                // and are left unchanged.
                text = text.Replace("\r\n-,", "\r\n");
                if (text.Length > 2)
                {
                    if (text[0] == '-' && text[1] == ',') text = text.Substring(2, text.Length - 2);
                }
            }

            AfiseazaLog("Fisierul creeat : \n\n" + text + "\n\n");
            string file = "";
            try
            {
                file = DF.BFDir + @"/BF" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                // VAL output always goes to 1.txt in DF.BFDir, replacing any earlier one; other
                // output gets a BF timestamp .txt name.
                if (tip == "VAL")
                    file = DF.BFDir + @"/1.txt";
                StreamWriter sw = new StreamWriter(file);
                sw.Write(text);
                sw.Close();
            }
            catch
            {
                AfiseazaLog("Eroare la salvarea fisierului : " + file);
                AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
                label20.Text = "PRINTARE NEREUSITA !!!";
                return;
            }

            // Success is reported as soon as the file is saved, and the attached documents are
            // marked printed; the form is not closed here.
            AfiseazaLog("S-a salvat fisierul cu bonul fiscal !!!");
            label20.Text = "Printare reusita !!!";
            AdaugaLog("BF : Printare OK", "S-a tiparit bonul fiscal !!!");
            if (this.FFF != null)
                FFF.ObsBon = "Tiparit";
            if (this.BBB != null)
                BBB.ObsBon = "Tiparit";
            if (this.BBB2 != null)
                BBB2.ObsBon = "Tiparit";
        }

        /// <summary>
        /// Lays text out as five fields. Each input line is cut into pieces of at most 16
        /// characters, and the first five pieces pass through ScoateCaractere with '.', each
        /// followed by ';', after the fixed prefix "P,1,______,_,__;". Missing pieces are padded
        /// with bare ';', so five fields are always present. Example: a 20-character line and a
        /// 3-character line give pieces of 16, 4 and 3 characters, then two empty fields.
        /// </summary>
        string DatecsImarteText5(string text)
        {
            string otext = "";
            string[] linii = text.Split('\n');
            ArrayList linii2 = new ArrayList();
            for (int i = 0; i < linii.Length; i++)
            {
                // A line of exactly 16 characters stays one piece, and 32 characters give two; an
                // empty line still yields one empty piece.
                while (true)
                {
                    if (linii[i].Length > 16)
                    {
                        linii2.Add(linii[i].Substring(0, 16));
                        linii[i] = linii[i].Substring(16, linii[i].Length - 16);
                    }
                    else
                    {
                        linii2.Add(linii[i]);
                        break;
                    }
                }
            }
            for (int i = 0; i < linii2.Count && i < 5; i++)
            {
                // The prefix is set before the first piece only; Split always returns at least one
                // line, so it is always written.
                if (i == 0)
                    otext = "P,1,______,_,__;";
                otext = otext + ScoateCaractere(linii2[i].ToString(), '.') + ";";
            }
            for (int i = linii2.Count; i < 5; i++)
                otext = otext + ";";
            return otext;
        }

        #endregion
    }
}
