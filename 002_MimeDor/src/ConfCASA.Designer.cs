using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace MimeDor
{
    partial class ConfCASA
    {
        // fereastra DateFF care a deschis-o: conexiunea, firma, utilizatorul, K.d
        public DateFF FerDateF;
        private System.ComponentModel.IContainer components = null;
        private ComboBox ComboCasa, ComboDir, ComboProd, ComboText, ComboFac, ComboStornare, ComboCash, ComboCard, ComboCec, ComboTichet, ComboAltaP,
            ComboSerieFPRWin, ComboComFPRWin, ComboCota1, ComboCota2, ComboCota3, ComboCota4, ComboCota5, ComboCota6, ComboCota7,
            ComboCasa2, ComboDir2, ComboProd2, ComboText2, ComboStornare2, ComboCash2, ComboCard2, ComboCec2, ComboTichet2, ComboAltaP2,
            ComboSerieFPRWin2, ComboComFPRWin2, Combo2Cota1, Combo2Cota2, Combo2Cota3, Combo2Cota4, Combo2Cota5, Combo2Cota6, Combo2Cota7,
            ComboCasa3, ComboDir3, ComboProd3, ComboText3, ComboStornare3, ComboCash3, ComboCard3, ComboCec3, ComboTichet3, ComboAltaP3,
            ComboSerieFPRWin3, ComboComFPRWin3, Combo3Cota1, Combo3Cota2, Combo3Cota3, Combo3Cota4, Combo3Cota5, Combo3Cota6, Combo3Cota7,
            ComboCantar, ComboCantarZec, ComboCom, ComboScannerSerial, ComboAf, ComboAfSer;
        private TextBox MPTichetL, MPCecL, MPAltaPL, MPTichetL2, MPCecL2, MPAltaPL2, MPTichetL3, MPCecL3, MPAltaPL3, NumeNotaC, NoteDeComandaSfarsit;
        private CheckBox PrinteazaAutBF, BFProtocol, ScadeReg, ScadeZ, CheckTipNC, CheckNCfp, CheckAdresaL, CheckSiglaFactura;
        private GroupBox GB2, GB3, GB22, GB32, GB23, GB33;
        private Label label10, label13, label14, label23;
        private Button pictureBox3, button1, button2, button4, button5, button6, button7;

        public ConfCASA()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            TabControl tab = new TabControl { Dock = DockStyle.Fill };
            this.Controls.Add(tab);
            // casa de marcat 1: modelul, folderul bonurilor, codurile de plata (GB2), legatura (GB3)
            TabPage p = Asezare.Pagina(tab, "Casa de marcat 1");
            ComboCasa = Asezare.C(p, "Model :", new ComboBox(), 220); ComboCasa.SelectedIndexChanged += ComboCasa_SelectedIndexChanged; ComboCasa.KeyPress += ComboCasa_KeyPress;
            ComboDir = Asezare.C(p, "Folder bonuri :", new ComboBox(), 220); ComboDir.SelectedIndexChanged += ComboDir_SelectedIndexChanged; ComboDir.KeyPress += ComboDir_KeyPress;
            ComboProd = Asezare.C(p, "Departament :", new ComboBox()); ComboProd.KeyPress += ComboProd_KeyPress;
            ComboText = Asezare.C(p, "Text pe bon :", new ComboBox(), 220);
            ComboFac = Asezare.C(p, null, new ComboBox());
            button5 = Asezare.C(p, null, new Button());
            ComboCota1 = Asezare.C(p, "Cota TVA 1 :", new ComboBox()); ComboCota2 = Asezare.C(p, "Cota TVA 2 :", new ComboBox());
            ComboCota3 = Asezare.C(p, "Cota TVA 3 :", new ComboBox()); ComboCota4 = Asezare.C(p, "Cota TVA 4 :", new ComboBox());
            ComboCota5 = Asezare.C(p, "Cota TVA 5 :", new ComboBox()); ComboCota6 = Asezare.C(p, "Cota TVA 6 :", new ComboBox());
            ComboCota7 = Asezare.C(p, "Cota TVA 7 :", new ComboBox());
            label13 = new Label { Text = "Stornare :", AutoSize = true };
            ComboStornare = Asezare.C(p, label13, new ComboBox());
            GB2 = Asezare.Grup(p, "Coduri de plata", 130);
            ComboCash = Asezare.C(GB2, "Numerar :", new ComboBox()); ComboCard = Asezare.C(GB2, "Card :", new ComboBox());
            ComboCec = Asezare.C(GB2, "Cec :", new ComboBox()); MPCecL = Asezare.C(GB2, "Nume cec :", new TextBox());
            ComboTichet = Asezare.C(GB2, "Tichet :", new ComboBox()); MPTichetL = Asezare.C(GB2, "Nume tichet :", new TextBox());
            ComboAltaP = Asezare.C(GB2, "Alta plata :", new ComboBox()); MPAltaPL = Asezare.C(GB2, "Nume alta plata :", new TextBox());
            GB3 = Asezare.Grup(p, "Legatura cu casa de marcat (port COM sau adresa IP)", 60);
            label14 = new Label { Text = "BaudRate / Port", AutoSize = true };
            ComboSerieFPRWin = Asezare.C(GB3, label14, new ComboBox()); ComboComFPRWin = Asezare.C(GB3, "COM / IP :", new ComboBox());
            button7 = Asezare.C(GB3, null, new Button());
            PrinteazaAutBF = Asezare.C(p, null, new CheckBox { Text = "Tipareste automat bonul fiscal" });
            BFProtocol = Asezare.C(p, null, new CheckBox { Text = "Protocol de activare" });
            ScadeReg = Asezare.C(p, null, new CheckBox { Text = "Bonurile in registrul de casa" });
            ScadeZ = Asezare.C(p, null, new CheckBox { Text = "Raportul Z in registrul de casa" });
            button2 = Asezare.B(p, "Test conexiune", button2_Click);
            button4 = Asezare.B(p, "Raport X", button4_Click);
            button6 = Asezare.B(p, "", null);
            // casele 2 si 3: aceleasi setari
            p = Asezare.Pagina(tab, "Casa de marcat 2");
            ComboCasa2 = Asezare.C(p, "Model :", new ComboBox(), 220); ComboDir2 = Asezare.C(p, "Folder bonuri :", new ComboBox(), 220);
            ComboProd2 = Asezare.C(p, "Departament :", new ComboBox()); ComboText2 = Asezare.C(p, "Text pe bon :", new ComboBox(), 220);
            Combo2Cota1 = Asezare.C(p, "Cota TVA 1 :", new ComboBox()); Combo2Cota2 = Asezare.C(p, "Cota TVA 2 :", new ComboBox());
            Combo2Cota3 = Asezare.C(p, "Cota TVA 3 :", new ComboBox()); Combo2Cota4 = Asezare.C(p, "Cota TVA 4 :", new ComboBox());
            Combo2Cota5 = Asezare.C(p, "Cota TVA 5 :", new ComboBox()); Combo2Cota6 = Asezare.C(p, "Cota TVA 6 :", new ComboBox());
            Combo2Cota7 = Asezare.C(p, "Cota TVA 7 :", new ComboBox()); ComboStornare2 = Asezare.C(p, "Stornare :", new ComboBox());
            GB22 = Asezare.Grup(p, "Coduri de plata", 130);
            ComboCash2 = Asezare.C(GB22, "Numerar :", new ComboBox()); ComboCard2 = Asezare.C(GB22, "Card :", new ComboBox());
            ComboCec2 = Asezare.C(GB22, "Cec :", new ComboBox()); MPCecL2 = Asezare.C(GB22, "Nume cec :", new TextBox());
            ComboTichet2 = Asezare.C(GB22, "Tichet :", new ComboBox()); MPTichetL2 = Asezare.C(GB22, "Nume tichet :", new TextBox());
            ComboAltaP2 = Asezare.C(GB22, "Alta plata :", new ComboBox()); MPAltaPL2 = Asezare.C(GB22, "Nume alta plata :", new TextBox());
            GB32 = Asezare.Grup(p, "Legatura cu casa de marcat (port COM sau adresa IP)", 60);
            ComboSerieFPRWin2 = Asezare.C(GB32, "BaudRate / Port", new ComboBox()); ComboComFPRWin2 = Asezare.C(GB32, "COM / IP :", new ComboBox());
            p = Asezare.Pagina(tab, "Casa de marcat 3");
            ComboCasa3 = Asezare.C(p, "Model :", new ComboBox(), 220); ComboDir3 = Asezare.C(p, "Folder bonuri :", new ComboBox(), 220);
            ComboProd3 = Asezare.C(p, "Departament :", new ComboBox()); ComboText3 = Asezare.C(p, "Text pe bon :", new ComboBox(), 220);
            Combo3Cota1 = Asezare.C(p, "Cota TVA 1 :", new ComboBox()); Combo3Cota2 = Asezare.C(p, "Cota TVA 2 :", new ComboBox());
            Combo3Cota3 = Asezare.C(p, "Cota TVA 3 :", new ComboBox()); Combo3Cota4 = Asezare.C(p, "Cota TVA 4 :", new ComboBox());
            Combo3Cota5 = Asezare.C(p, "Cota TVA 5 :", new ComboBox()); Combo3Cota6 = Asezare.C(p, "Cota TVA 6 :", new ComboBox());
            Combo3Cota7 = Asezare.C(p, "Cota TVA 7 :", new ComboBox()); ComboStornare3 = Asezare.C(p, "Stornare :", new ComboBox());
            GB23 = Asezare.Grup(p, "Coduri de plata", 130);
            ComboCash3 = Asezare.C(GB23, "Numerar :", new ComboBox()); ComboCard3 = Asezare.C(GB23, "Card :", new ComboBox());
            ComboCec3 = Asezare.C(GB23, "Cec :", new ComboBox()); MPCecL3 = Asezare.C(GB23, "Nume cec :", new TextBox());
            ComboTichet3 = Asezare.C(GB23, "Tichet :", new ComboBox()); MPTichetL3 = Asezare.C(GB23, "Nume tichet :", new TextBox());
            ComboAltaP3 = Asezare.C(GB23, "Alta plata :", new ComboBox()); MPAltaPL3 = Asezare.C(GB23, "Nume alta plata :", new TextBox());
            GB33 = Asezare.Grup(p, "Legatura cu casa de marcat (port COM sau adresa IP)", 60);
            ComboSerieFPRWin3 = Asezare.C(GB33, "BaudRate / Port", new ComboBox()); ComboComFPRWin3 = Asezare.C(GB33, "COM / IP :", new ComboBox());
            // cantar, scanner, afisaj client si note de comanda: aceleasi pentru toate casele
            p = Asezare.Pagina(tab, "Cantar, scanner, afisaj");
            ComboCantar = Asezare.C(p, "Cantar :", new ComboBox()); ComboCantarZec = Asezare.C(p, "Zecimale cantar :", new ComboBox());
            label10 = new Label { Text = "Port cantar :", AutoSize = true };
            ComboCom = Asezare.C(p, label10, new ComboBox()); ComboScannerSerial = Asezare.C(p, "Port scanner :", new ComboBox());
            ComboAf = Asezare.C(p, "Afisaj client :", new ComboBox()); ComboAfSer = Asezare.C(p, "Port afisaj :", new ComboBox());
            p = Asezare.Pagina(tab, "Note de comanda");
            NumeNotaC = Asezare.C(p, "Titlul notei :", new TextBox(), 220);
            CheckTipNC = Asezare.C(p, null, new CheckBox { Text = "Tiparire automata" });
            CheckNCfp = Asezare.C(p, null, new CheckBox { Text = "Nota pe casa de marcat" });
            CheckAdresaL = Asezare.C(p, null, new CheckBox { Text = "Adresa de livrare" });
            CheckSiglaFactura = Asezare.C(p, null, new CheckBox { Text = "Sigla facturii" });
            label23 = new Label { AutoSize = true };
            NoteDeComandaSfarsit = Asezare.C(p, label23, new TextBox { Multiline = true, Height = 60 }, 300);
            pictureBox3 = Asezare.B(this, "Salveaza", pictureBox3_Click);
            button1 = Asezare.B(this, "", button1_Click); button1.Visible = false;
            this.ClientSize = new Size(880, 600);
            this.Text = "Configurare casa de marcat";
            this.Load += ConfCASA_Load;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        // porturile seriale ale calculatorului, COM2 inaintea lui COM10
        private string[] OrderedPortNames()
        {
            return SerialPort.GetPortNames().OrderBy(n => n.Length).ThenBy(n => n).ToArray();
        }

        // vitezele porturilor seriale, crescator
        private string[] OrderedBaudRates()
        {
            return new string[] { "1200", "2400", "4800", "9600", "14400", "19200", "38400", "57600", "115200" };
        }

        #region Metode
        // A handler for the SelectedIndexChanged event.
        void ComboCasa_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboFac.Show();
            ComboDir.Show();
            button5.Show();
            label14.Show();
            ComboSerieFPRWin.Show();
            label13.Show();
            ComboStornare.Show();
            label13.Hide();
            ComboStornare.Hide();
            if ((ComboCasa).Text.IndexOf("DATECS DUDE") == 0)
            {
                button2.Show(); GB2.Show(); GB3.Show();
                button7.Show();
                label14.Text = "BaudRate / Port";
                ComboCash.Text = "0"; ComboCard.Text = "1"; ComboCec.Text = "2"; ComboTichet.Text = "3"; ComboAltaP.Text = "8";
                ComboCota1.Text = "19%"; ComboCota2.Text = "9%"; ComboCota3.Text = "5%"; ComboCota4.Text = "0%"; ComboCota5.Text = "Neplatitor de TVA";
            }
            else if (ComboCasa.Text.IndexOf("TREMOL M20") == 0 || ComboCasa.Text.IndexOf("ADPOS") == 0 ||
                    ComboCasa.Text.ToUpper().IndexOf("ACTIVA G") == 0 || ComboCasa.Text.ToUpper().IndexOf("ATHLOS") == 0)
            {
                button2.Show(); GB2.Show(); GB3.Show();
                ComboFac.Hide(); ComboDir.Hide(); button5.Hide();
                button7.Show();
                label14.Text = "BaudRate / Port";
                ComboCash.Text = "0"; ComboCard.Text = "1"; ComboTichet.Text = "4"; ComboCec.Text = "6"; ComboAltaP.Text = "";
                if (ComboCasa.Text.ToUpper().IndexOf("ATHLOS") == 0)
                {
                    label14.Hide();
                    ComboSerieFPRWin.Hide();
                    ComboCash.Text = "1"; ComboCard.Text = "3"; ComboTichet.Text = "5"; ComboCec.Text = "2"; ComboAltaP.Text = "102";
                }
            }
            else if (ComboCasa.Text.IndexOf("DATECS") == 0 || ComboCasa.Text.IndexOf("DAISY") == 0 || ComboCasa.Text.IndexOf("OPTIMA CR1020") == 0
                 || ComboCasa.Text.IndexOf("Incotex Succes M7") == 0 || ComboCasa.Text.IndexOf("SUCCES M") == 0 || ComboCasa.Text.IndexOf("FiscalNet") >= 0
                || ComboCasa.Text.IndexOf("FISCO") >= 0 || ComboCasa.Text.IndexOf("DATECSOLD") >= 0 || ComboCasa.Text.IndexOf("ServerTremol") >= 0 || ComboCasa.Text.IndexOf("ServerZit") >= 0
                  || ComboCasa.Text.IndexOf("ELTRADE") >= 0)
            {
                button2.Show();
                GB2.Show();
                GB3.Hide();
                if (ComboCasa.Text.IndexOf("ELTRADE") == 0)
                {
                    ComboCash.Text = "1";
                    ComboCard.Text = "2";
                    ComboTichet.Text = "3";
                    ComboCec.Text = "6";
                    ComboAltaP.Text = "";
                    ComboCota1.Text = "Neplatitor de TVA";
                    ComboCota2.Text = "19%";
                    ComboCota3.Text = "9%";
                    ComboCota4.Text = "5%";
                    ComboCota5.Text = "";
                    ComboCota6.Text = "";
                }
                if (ComboCasa.Text.IndexOf("Incotex Succes M7") == 0)
                {
                    ComboCash.Text = "1"; ComboCard.Text = "2"; ComboTichet.Text = "3"; ComboCec.Text = "6"; ComboAltaP.Text = "";
                }
                if (ComboCasa.Text.IndexOf("DAISY eXpert SX") == 0)
                {
                    ComboCash.Text = "3"; ComboCard.Text = "1"; ComboTichet.Text = "4"; ComboCec.Text = "7"; ComboAltaP.Text = "";
                }
                if (ComboCasa.Text.IndexOf("FiscalNet") >= 0)
                {
                    ComboCash.Text = "1"; ComboCard.Text = "2"; ComboTichet.Text = "4"; ComboCec.Text = "3";
                }
                if (ComboCasa.Text.IndexOf("ServerTremol") >= 0 || ComboCasa.Text.IndexOf("ServerZit") >= 0)
                {
                    ComboCash.Text = "0"; ComboCard.Text = "1"; ComboTichet.Text = "3"; ComboCec.Text = "6"; ComboAltaP.Text = "";
                }
            }
            else if (ComboCasa.Text == "ACTIVA" || ComboCasa.Text == "PARTNER" || ComboCasa.Text == "TOTAL")
            {
                GB2.Hide(); GB3.Show(); label14.Text = "Seria casei de marcat"; button7.Hide();
            }
            else if (ComboCasa.Text == "NOVITUS" || ComboCasa.Text == "NOVITUS PC")
            {
                GB2.Hide(); GB3.Show(); label14.Text = "Setari casa"; button7.Hide();
            }
            else if (ComboCasa.Text != "ROLA TERMICA")
            {
                button2.Hide();
                GB2.Hide();
                GB3.Hide();
            }
            if (ComboCasa.Text.ToUpper().IndexOf("ATHLOS") >= 0 || ComboCasa.Text.ToUpper().IndexOf("TREMOL M20") >= 0 ||
                ComboCasa.Text.ToUpper().IndexOf("ADPOS") >= 0 || ComboCasa.Text.ToUpper().IndexOf("DAISY") >= 0 ||
                ComboCasa.Text.ToUpper().IndexOf("DATECS") >= 0 || ComboCasa.Text.ToUpper().IndexOf("ACTIVA") >= 0 ||
                ComboCasa.Text.IndexOf("PARTNER") >= 0 || ComboCasa.Text.ToUpper().IndexOf("FISCALNET") >= 0 ||
                ComboCasa.Text.ToUpper().IndexOf("SEDPRINT") >= 0 || ComboCasa.Text.IndexOf("Incotex Succes M7") == 0)
            {
                button6.Show();
                button4.Show();
            }
            else
            {
                button6.Show();
                if (ComboCasa.Text.IndexOf("ELTRADE") == 0)
                    button4.Show();
                else
                    button4.Hide();
            }
            
        }

        #endregion
    }
}
