using System;
using System.Collections;
using System.Windows.Forms;

namespace MimeDor
{
    partial class TiparesteBF
    {
        private void InitializeComponent()
        {
            this.label20 = new EtichetaPeFereastra();
            this.label1 = new System.Windows.Forms.Label();
            this.LogT = new System.Windows.Forms.RichTextBox();
            this.ComboPlata = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CashT = new System.Windows.Forms.TextBox();
            this.CardT = new System.Windows.Forms.TextBox();
            this.TichetT = new System.Windows.Forms.TextBox();
            this.CecT = new System.Windows.Forms.TextBox();
            this.AltaPT = new System.Windows.Forms.TextBox();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BFL = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.BFT = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.RestL = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button44 = new System.Windows.Forms.Button();
            this.button45 = new System.Windows.Forms.Button();
            this.button46 = new System.Windows.Forms.Button();
            this.button41 = new System.Windows.Forms.Button();
            this.button42 = new System.Windows.Forms.Button();
            this.button43 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.button21 = new System.Windows.Forms.Button();
            this.button31 = new System.Windows.Forms.Button();
            this.button32 = new System.Windows.Forms.Button();
            this.button47 = new System.Windows.Forms.Button();
            this.button54 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.CodTCombo = new System.Windows.Forms.ComboBox();
            this.CodT = new System.Windows.Forms.Label();
            this.ListaSugestii = new System.Windows.Forms.ListView();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader38 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button63 = new System.Windows.Forms.Button();
            this.ButClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1: modul de plata si sumele pe fiecare modalitate
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] { this.ComboPlata, this.button5, this.CashT, this.button11, this.CardT,
                this.button7, this.TichetT, this.button8, this.CecT, this.button9, this.AltaPT, this.button10 });
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 250);
            this.groupBox1.Text = "Plata";
            this.ComboPlata.Location = new System.Drawing.Point(10, 20);
            this.ComboPlata.Name = "ComboPlata";
            this.ComboPlata.Size = new System.Drawing.Size(310, 21);
            this.ComboPlata.TabIndex = 0;
            this.ComboPlata.SelectedIndexChanged += new System.EventHandler(this.ComboPlata_SelectedIndexChanged);
            this.ComboPlata.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboPlata_KeyUp);
            // butoanele modalitatilor de plata, cu campul sumei alaturi
            Button[] butoane = { this.button5, this.button11, this.button7, this.button8, this.button9 };
            TextBox[] sume = { this.CashT, this.CardT, this.TichetT, this.CecT, this.AltaPT };
            for (int i = 0; i < 5; i++)
            {
                butoane[i].Location = new System.Drawing.Point(10, 50 + i * 32);
                butoane[i].Size = new System.Drawing.Size(150, 26);
                sume[i].Location = new System.Drawing.Point(170, 53 + i * 32);
                sume[i].Size = new System.Drawing.Size(150, 20);
                sume[i].TabIndex = 1 + i;
                sume[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            }
            this.button5.Name = "button5";
            this.button5.Text = "Numerar";
            this.button7.Name = "button7";
            this.button8.Name = "button8";
            this.button9.Name = "button9";
            this.button10.Location = new System.Drawing.Point(10, 212);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(150, 26);
            this.button10.Text = "Protocol";
            this.button11.Name = "button11";
            this.button11.Text = "Card";
            this.CashT.Name = "CashT";
            this.CashT.TextChanged += new System.EventHandler(this.CashT_TextChanged);
            this.CashT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CashT_KeyUp);
            this.CashT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CashT_MouseClick);
            this.CardT.Name = "CardT";
            this.CardT.TextChanged += new System.EventHandler(this.CardT_TextChanged);
            this.CardT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CardT_KeyUp);
            this.CardT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CardT_MouseClick);
            this.TichetT.Name = "TichetT";
            this.TichetT.TextChanged += new System.EventHandler(this.TichetT_TextChanged);
            this.TichetT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TichetT_KeyUp);
            this.TichetT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TichetT_MouseClick);
            this.CecT.Name = "CecT";
            this.CecT.TextChanged += new System.EventHandler(this.CecT_TextChanged);
            this.CecT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CecT_KeyUp);
            this.CecT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CecT_MouseClick);
            this.AltaPT.Name = "AltaPT";
            // 
            // groupBox2: numerarul de plata, suma primita si restul
            // 
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] { this.BFL, this.label3, this.BFT, this.label7, this.RestL, this.button2, this.button3 });
            this.groupBox2.Location = new System.Drawing.Point(350, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 150);
            this.groupBox2.Text = "Numerar";
            this.BFL.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.BFL.Location = new System.Drawing.Point(10, 20);
            this.BFL.Name = "BFL";
            this.BFL.Size = new System.Drawing.Size(220, 22);
            this.BFL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(10, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.Text = "Suma primita";
            this.BFT.Location = new System.Drawing.Point(110, 50);
            this.BFT.Name = "BFT";
            this.BFT.Size = new System.Drawing.Size(120, 20);
            this.BFT.TabIndex = 6;
            this.BFT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BFT.TextChanged += new System.EventHandler(this.BFT_TextChanged);
            this.BFT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BFT_KeyUp);
            this.BFT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BFT_MouseClick);
            this.label7.Location = new System.Drawing.Point(10, 82);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 20);
            this.label7.Text = "Rest";
            this.RestL.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.RestL.Location = new System.Drawing.Point(110, 80);
            this.RestL.Name = "RestL";
            this.RestL.Size = new System.Drawing.Size(120, 22);
            this.RestL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.Location = new System.Drawing.Point(10, 112);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(105, 26);
            this.button2.Text = "Calculeaza rest";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button3.Location = new System.Drawing.Point(125, 112);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(105, 26);
            this.button3.Text = "Rest";
            // 
            // tastatura numerica (button20 ... button54)
            // 
            Button[] taste = { this.button20, this.button21, this.button31, this.button32, this.button41, this.button42,
                this.button43, this.button44, this.button45, this.button46, this.button47, this.button54 };
            for (int i = 0; i < taste.Length; i++)
            {
                taste[i].Location = new System.Drawing.Point(600 + i % 3 * 42, 10 + i / 3 * 38);
                taste[i].Size = new System.Drawing.Size(38, 34);
                taste[i].TabStop = false;
            }
            // 
            // clientul bonului: codul fiscal si lista de sugestii
            // 
            this.label9.Location = new System.Drawing.Point(350, 170);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 20);
            this.label9.Text = "Client";
            this.CodTCombo.Location = new System.Drawing.Point(410, 168);
            this.CodTCombo.Name = "CodTCombo";
            this.CodTCombo.Size = new System.Drawing.Size(316, 21);
            this.CodTCombo.TabIndex = 7;
            this.CodT.Location = new System.Drawing.Point(410, 194);
            this.CodT.Name = "CodT";
            this.CodT.Size = new System.Drawing.Size(316, 20);
            this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader32, this.columnHeader33, this.columnHeader34,
                this.columnHeader35, this.columnHeader36, this.columnHeader37, this.columnHeader38 });
            this.ListaSugestii.FullRowSelect = true;
            this.ListaSugestii.Location = new System.Drawing.Point(410, 190);
            this.ListaSugestii.Name = "ListaSugestii";
            this.ListaSugestii.Size = new System.Drawing.Size(316, 150);
            this.ListaSugestii.View = System.Windows.Forms.View.Details;
            this.ListaSugestii.Visible = false;
            // 
            // butoanele ferestrei
            // 
            this.button1.Location = new System.Drawing.Point(350, 224);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 36);
            this.button1.TabIndex = 8;
            this.button1.Text = "Tipareste";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button1_KeyUp);
            this.button1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button1_KeyUp_1);
            this.button6.Location = new System.Drawing.Point(350, 270);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(248, 36);
            this.button6.Text = "Tipareste (F5)";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.button4.Location = new System.Drawing.Point(478, 224);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(120, 36);
            this.button4.Text = "Nota de comanda";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button63.Location = new System.Drawing.Point(606, 224);
            this.button63.Name = "button63";
            this.button63.Size = new System.Drawing.Size(120, 36);
            this.button63.Text = "Comenzi casa";
            this.button63.Visible = false;
            this.ButClose.Location = new System.Drawing.Point(606, 270);
            this.ButClose.Name = "ButClose";
            this.ButClose.Size = new System.Drawing.Size(120, 36);
            this.ButClose.Text = "Inchide";
            this.ButClose.Click += new System.EventHandler(this.ButClose_Click);
            // 
            // starea tiparirii si jurnalul casei
            // 
            this.label20.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(10, 270);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(330, 36);
            this.label1.Location = new System.Drawing.Point(10, 310);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(716, 20);
            this.LogT.Location = new System.Drawing.Point(10, 334);
            this.LogT.Name = "LogT";
            this.LogT.ReadOnly = true;
            this.LogT.Size = new System.Drawing.Size(716, 150);
            this.LogT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LogT_KeyUp);
            // 
            // TiparesteBF
            // 
            this.ClientSize = new System.Drawing.Size(736, 494);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBox1, this.groupBox2, this.label9, this.CodTCombo, this.ListaSugestii, this.CodT,
                this.button1, this.button6, this.button4, this.button63, this.ButClose, this.label20, this.label1, this.LogT });
            this.Controls.AddRange(taste);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TiparesteBF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bon fiscal";
            this.Load += new System.EventHandler(this.TiparesteBF_Load);
            this.Shown += delegate { afisata.Set(); };
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TiparesteBF_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Nota de comanda a bonului (randurile din Lista), tiparita pe rola la imprimanta implicita
        /// (PrintFactura.RolaPrintPageNC, cu titlul si textul de sfarsit din setarile casei); button6_Click
        /// o cere singur inaintea bonului fiscal cand DF.NCTipAut este "1".
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            ArrayList randuri = new ArrayList();
            foreach (ListViewItem r in Lista.Items)
            {
                ArrayList l = new ArrayList();
                foreach (ListViewItem.ListViewSubItem c in r.SubItems) l.Add(c.Text);
                randuri.Add(l);
            }
            try
            {
                new PrintFactura(DF, DF, randuri, "", "", "", "", DateTime.Now, DateTime.Now, Us.nume).PrintRolaTermicaNCFara();
            }
            catch (Exception ex)
            {
                AfiseazaLog("Nota de comanda nu s-a tiparit : " + ex.Message);
            }
        }
    }
}
