/*
 * Shows a custom message dialog whose icon, buttons and text depend on an integer kind given to
 * the constructor. The constructors only store the texts and kind after building the controls. The
 * Load handler then fills the labels, moves long messages into a text box, and reveals the
 * matching icon and buttons. A Yes/No answer is passed back by writing "DA" or "NU" to
 * GlobalClass.GlobalVar before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UpdateQuadatix
{
	public class MessageBoxF : Form
	{
        /// <summary>
        /// tipf: 0 atentie, 1 atenti, 2 info, 3 err, 4 da nu
        /// </summary>
        string Mesaj = "";
		/// <summary>
		/// Each kind selects a layout in MessageBoxF_Load: 0 and 3 add the explanation button, 1
		/// and 2 show only OK, 4 shows Yes/No, and any other value shows no button.
		/// </summary>
		int tipF = 0;
		string Explicatii = "";
		string Titlu = "";

		private RichTextBox MesT;
		private PictureBox picAsk;
		private Button buttonNU;
		private Button buttonDA;
		private Button picExp;
		private Button picOk;
		private PictureBox picErr;
		private PictureBox picConf;
		private Label ExpL;
		private PictureBox picAtentie;
		private Label MesajL;
		private System.ComponentModel.IContainer components;

		

        public MessageBoxF(string titlu, string mesaj, int tip, string explicatii)
        {
            InitializeComponent();
            this.Mesaj = mesaj; this.tipF = tip; this.Explicatii = explicatii; this.Titlu = titlu;
        }
        public MessageBoxF(int tip, string mesaj, string titlu, string explicatii)
		{
			InitializeComponent();
			this.Mesaj = mesaj; this.tipF = tip; this.Explicatii = explicatii; this.Titlu = titlu;
		}
        public MessageBoxF(int tip, string mesaj, string titlu)
        {
            InitializeComponent();
            this.Mesaj = mesaj; this.tipF = tip; this.Titlu = titlu;
        }
        /// <summary>
        /// Explicatii stays empty with this overload, so kind 3 falls back to its built-in help
        /// text.
        /// </summary>
        public MessageBoxF(int tip,string mesaj)
		{
			InitializeComponent();
			Mesaj = mesaj;tipF = tip;Titlu = "Mesaj";
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{

		}

		private void MessageBoxF_Load(object sender, System.EventArgs e)
		{
			MesajL.Text = Mesaj;
			// A message with 9 lines splits into 9 parts, so it is shown in the RichTextBox
			// instead of the fixed-size label.
			string[] numarat = Mesaj.Split('\n');
			if(numarat.Length > 8){MesT.Text = Mesaj;MesT.Show();MesajL.Hide();}
			ExpL.Text = Explicatii;
			this.Text = Titlu;
			if(tipF == 0){picAtentie.Show();picOk.Show();picExp.Show();picOk.Focus();}
			else if(tipF == 1){picAtentie.Show();picOk.Show();picOk.Focus();}
			else if(tipF == 2){picConf.Show();picOk.Show();picOk.Focus();}
			else if(tipF == 3)
			{
				picErr.Show();picOk.Show();picExp.Show();
				// The built-in help replaces ExpL only when the caller gave no explanation.
				if(Explicatii.Length == 0)ExpL.Text = "Ce puteti face ? \nVerificati daca exista baza de date (date.mid)\nIncercati sa faceti ultimul update chiar daca aveti ultima versiune iar daca eroarea persista va rugam luati legatura cu un angajat la firmei pentru rezolvarea problemei";
				picOk.Focus();
			}
			else if(tipF == 4){buttonDA.Show();buttonNU.Show();picExp.Show();picAsk.Show();buttonDA.Focus();}
		}

		private void picExp_Click(object sender, System.EventArgs e)
		{
		}

		private void picOk_Click(object sender, System.EventArgs e)
		{
		}

		private void picExp_Click_1(object sender, System.EventArgs e)
		{
		}

		private void buttonDA_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonNU_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonDA_Click_1(object sender, System.EventArgs e)
		{
			// The choice reaches the caller only through this shared value.
			GlobalClass.GlobalVar = "DA";this.Close();
		}

		private void buttonNU_Click_1(object sender, System.EventArgs e)
		{
			GlobalClass.GlobalVar = "NU";this.Close();
		}

		private void picOk_Click_1(object sender, EventArgs e)
		{
			this.Close();
		}

		private void picExp_Click_2(object sender, EventArgs e)
		{
			// The form starts at client height 208, which hides ExpL (top 206, height 159).
			// Growing the form to 410 reveals it.
			picExp.Hide();this.Height = 410;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the container is disposed here; base.Dispose disposes the controls added to
			// Controls.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// All four icons share the spot (24,22), and every icon and button starts hidden, so the
		/// Load handler decides what appears.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxF));
			this.MesT = new System.Windows.Forms.RichTextBox();
			this.picAsk = new System.Windows.Forms.PictureBox();
			this.buttonNU = new System.Windows.Forms.Button();
			this.buttonDA = new System.Windows.Forms.Button();
			this.picExp = new System.Windows.Forms.Button();
			this.picOk = new System.Windows.Forms.Button();
			this.picErr = new System.Windows.Forms.PictureBox();
			this.picConf = new System.Windows.Forms.PictureBox();
			this.ExpL = new System.Windows.Forms.Label();
			this.picAtentie = new System.Windows.Forms.PictureBox();
			this.MesajL = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picAsk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picErr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picConf)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picAtentie)).BeginInit();
			this.SuspendLayout();
			// 
			// MesT
			// 
			this.MesT.Location = new System.Drawing.Point(176, 12);
			this.MesT.Name = "MesT";
			this.MesT.Size = new System.Drawing.Size(364, 156);
			this.MesT.TabIndex = 247;
			this.MesT.Text = "";
			this.MesT.Visible = false;
			// 
			// picAsk
			// 
			this.picAsk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picAsk.BackgroundImage")));
			this.picAsk.Location = new System.Drawing.Point(24, 22);
			this.picAsk.Name = "picAsk";
			this.picAsk.Size = new System.Drawing.Size(128, 125);
			this.picAsk.TabIndex = 246;
			this.picAsk.TabStop = false;
			this.picAsk.Visible = false;
			// 
			// buttonNU
			// 
			this.buttonNU.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonNU.BackgroundImage")));
			this.buttonNU.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.buttonNU.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonNU.FlatAppearance.BorderSize = 0;
			this.buttonNU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNU.Location = new System.Drawing.Point(324, 173);
			this.buttonNU.Name = "buttonNU";
			this.buttonNU.Size = new System.Drawing.Size(100, 30);
			this.buttonNU.TabIndex = 245;
			this.buttonNU.UseVisualStyleBackColor = true;
			this.buttonNU.Visible = false;
			this.buttonNU.Click += new System.EventHandler(this.buttonNU_Click_1);
			// 
			// buttonDA
			// 
			this.buttonDA.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDA.BackgroundImage")));
			this.buttonDA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.buttonDA.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonDA.FlatAppearance.BorderSize = 0;
			this.buttonDA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDA.Location = new System.Drawing.Point(431, 173);
			this.buttonDA.Name = "buttonDA";
			this.buttonDA.Size = new System.Drawing.Size(100, 30);
			this.buttonDA.TabIndex = 244;
			this.buttonDA.UseVisualStyleBackColor = true;
			this.buttonDA.Visible = false;
			this.buttonDA.Click += new System.EventHandler(this.buttonDA_Click_1);
			// 
			// picExp
			// 
			this.picExp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picExp.BackgroundImage")));
			this.picExp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.picExp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picExp.FlatAppearance.BorderSize = 0;
			this.picExp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.picExp.Location = new System.Drawing.Point(21, 173);
			this.picExp.Name = "picExp";
			this.picExp.Size = new System.Drawing.Size(160, 30);
			this.picExp.TabIndex = 238;
			this.picExp.UseVisualStyleBackColor = true;
			this.picExp.Visible = false;
			this.picExp.Click += new System.EventHandler(this.picExp_Click_2);
			// 
			// picOk
			// 
			this.picOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picOk.BackgroundImage")));
			this.picOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.picOk.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picOk.FlatAppearance.BorderSize = 0;
			this.picOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.picOk.Location = new System.Drawing.Point(376, 173);
			this.picOk.Name = "picOk";
			this.picOk.Size = new System.Drawing.Size(160, 30);
			this.picOk.TabIndex = 237;
			this.picOk.UseVisualStyleBackColor = true;
			this.picOk.Visible = false;
			this.picOk.Click += new System.EventHandler(this.picOk_Click_1);
			// 
			// picErr
			// 
			this.picErr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picErr.BackgroundImage")));
			this.picErr.Location = new System.Drawing.Point(24, 22);
			this.picErr.Name = "picErr";
			this.picErr.Size = new System.Drawing.Size(128, 125);
			this.picErr.TabIndex = 243;
			this.picErr.TabStop = false;
			this.picErr.Visible = false;
			// 
			// picConf
			// 
			this.picConf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picConf.BackgroundImage")));
			this.picConf.Location = new System.Drawing.Point(24, 22);
			this.picConf.Name = "picConf";
			this.picConf.Size = new System.Drawing.Size(128, 125);
			this.picConf.TabIndex = 242;
			this.picConf.TabStop = false;
			this.picConf.Visible = false;
			// 
			// ExpL
			// 
			this.ExpL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExpL.ForeColor = System.Drawing.Color.Red;
			this.ExpL.Location = new System.Drawing.Point(12, 206);
			this.ExpL.Name = "ExpL";
			this.ExpL.Size = new System.Drawing.Size(528, 159);
			this.ExpL.TabIndex = 241;
			this.ExpL.Text = "Aici sunt explicatii";
			this.ExpL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picAtentie
			// 
			this.picAtentie.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picAtentie.BackgroundImage")));
			this.picAtentie.Location = new System.Drawing.Point(24, 22);
			this.picAtentie.Name = "picAtentie";
			this.picAtentie.Size = new System.Drawing.Size(128, 125);
			this.picAtentie.TabIndex = 240;
			this.picAtentie.TabStop = false;
			this.picAtentie.Visible = false;
			// 
			// MesajL
			// 
			this.MesajL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MesajL.ForeColor = System.Drawing.Color.RoyalBlue;
			this.MesajL.Location = new System.Drawing.Point(175, 11);
			this.MesajL.Name = "MesajL";
			this.MesajL.Size = new System.Drawing.Size(373, 159);
			this.MesajL.TabIndex = 239;
			this.MesajL.Text = "Aici este mesaj !!!";
			this.MesajL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MessageBoxF
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			this.ClientSize = new System.Drawing.Size(552, 208);
			this.Controls.Add(this.MesT);
			this.Controls.Add(this.picAsk);
			this.Controls.Add(this.buttonNU);
			this.Controls.Add(this.buttonDA);
			this.Controls.Add(this.picExp);
			this.Controls.Add(this.picOk);
			this.Controls.Add(this.picErr);
			this.Controls.Add(this.picConf);
			this.Controls.Add(this.ExpL);
			this.Controls.Add(this.picAtentie);
			this.Controls.Add(this.MesajL);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBoxF";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.MessageBoxF_Load);
			((System.ComponentModel.ISupportInitialize)(this.picAsk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picErr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picConf)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picAtentie)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion
	}
}
