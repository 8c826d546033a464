/*
 * Shows a message dialog whose icon and buttons are chosen by a numeric type code. Each
 * constructor builds the designer controls and passes the form to Criptare.FindAllControls before
 * storing the title, message, type and explanation in fields. MessageBoxF_Load then reads those
 * fields to fill the labels and reveal the matching controls. The DA and NU buttons write their
 * answer to GlobalClass.GlobalVar before closing, so the answer outlives the form.
 */
using System;
using System.Windows.Forms;

namespace MimeDor
{
    public partial class MessageBoxF : Form
    {
        string Mesaj = "";
        /// <summary>
        /// Selects the layout in MessageBoxF_Load: 0 is a warning with a details button, 1 a plain
        /// warning, 2 a confirmation, 3 an error with details, and 4 a yes/no question; any other
        /// value shows the text with no icon or button.
        /// </summary>
        int tipF = 0;
        string Explicatii = "";
        string Titlu = "";

        public MessageBoxF(string titlu, string mesaj, int tip, string explicatii)
        {
            InitializeComponent();
            Criptare c = new Criptare();
            c.FindAllControls(this);
            Mesaj = mesaj;
            tipF = tip;
            Explicatii = explicatii;
            Titlu = titlu;
        }

        /// <summary>
        /// The arguments come in a different order from the first constructor: the type comes
        /// first, and the optional last argument becomes the explanation text.
        /// </summary>
        public MessageBoxF(int numar, string text, string title, string mesaj = "")
        {
            InitializeComponent();
            Criptare c = new Criptare();
            c.FindAllControls(this);
            Mesaj = text;
            tipF = numar;
            Explicatii = mesaj;
            Titlu = title;
        }

        /// <summary>
        /// Explicatii stays "" here, so type 3 falls back to the built-in help text.
        /// </summary>
        public MessageBoxF(int tip, string mesaj, string titlu)
        {
            InitializeComponent();
            Criptare c = new Criptare();
            c.FindAllControls(this);
            Mesaj = mesaj;
            tipF = tip;
            Titlu = titlu;
        }

        public MessageBoxF(int tip, string mesaj)
        {
            InitializeComponent();
            Criptare c = new Criptare();
            c.FindAllControls(this);
            Mesaj = mesaj;
            tipF = tip;
            Titlu = "Mesaj";
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }


        private void MessageBoxF_Load(object sender, EventArgs e)
        {
            MesajL.Text = Mesaj;
            // A message that splits into more than 8 pieces (that is, 8 or more '\n' characters)
            // is shown in the rich text box instead of the label.
            string[] lines = Mesaj.Split('\n');
            if (lines.Length > 8)
            {
                MesT.Text = Mesaj;
                MesT.Show();
                MesajL.Hide();
            }
            ExpL.Text = Explicatii;
            this.Text = Titlu;
            if (tipF == 0)
            {
                picAtentie.Show();
                picOk.Show();
                picExp.Show();
                picOk.Focus();
            }
            else if (tipF == 1)
            {
                picAtentie.Show();
                picOk.Show();
                picOk.Focus();
            }
            else if (tipF == 2)
            {
                picConf.Show();
                picOk.Show();
                picOk.Focus();
            }
            else if (tipF == 3)
            {
                picErr.Show();
                picOk.Show();
                picExp.Show();
                // The default help text is used only when no explanation was supplied.
                if (Explicatii.Length == 0) ExpL.Text = "Ce puteti face ? \nVerificati daca exista baza de date (date.mid)\nIncercati sa faceti ultimul update chiar daca aveti ultima versiune iar daca eroarea persista va rugam luati legatura cu un angajat la firmei pentru rezolvarea problemei";
                picOk.Focus();
            }
            else if (tipF == 4)
            {
                buttonDA.Show();
                buttonNU.Show();
                picExp.Show();
                picAsk.Show();
                buttonDA.Focus();
            }
        }

        private void picExp_Click(object sender, EventArgs e)
        {

        }

        private void picOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void picExp_Click_1(object sender, EventArgs e)
        {
            picExp.Hide();
            // A height of 410 uncovers ExpL, which starts at y 206, just below the 208-pixel
            // client area; the details button hides itself, so it works once.
            this.Height = 410;
        }

        private void buttonDA_Click(object sender, EventArgs e)
        {
            // The answer is written to the shared static field before the form closes, and
            // buttonNU_Click does the same with "NU".
            GlobalClass.GlobalVar = "DA";
            this.Close();
        }

        private void buttonNU_Click(object sender, EventArgs e)
        {
            GlobalClass.GlobalVar = "NU";
            this.Close();
        }
    }
}
