namespace MimeDor
{
    partial class MessageBoxF
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxF));
            this.MesajL = new System.Windows.Forms.Label();
            this.picAtentie = new System.Windows.Forms.PictureBox();
            this.ExpL = new System.Windows.Forms.Label();
            this.picConf = new System.Windows.Forms.PictureBox();
            this.picErr = new System.Windows.Forms.PictureBox();
            this.picOk = new System.Windows.Forms.Button();
            this.picExp = new System.Windows.Forms.Button();
            this.buttonDA = new System.Windows.Forms.Button();
            this.buttonNU = new System.Windows.Forms.Button();
            this.picAsk = new System.Windows.Forms.PictureBox();
            this.MesT = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picAtentie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAsk)).BeginInit();
            this.SuspendLayout();
            // 
            // MesajL
            // 
            this.MesajL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MesajL.ForeColor = System.Drawing.Color.RoyalBlue;
            this.MesajL.Location = new System.Drawing.Point(175, 11);
            this.MesajL.Name = "MesajL";
            this.MesajL.Size = new System.Drawing.Size(373, 159);
            this.MesajL.TabIndex = 226;
            this.MesajL.Text = "Aici este mesaj !!!";
            this.MesajL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picAtentie
            // 
            this.picAtentie.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picAtentie.BackgroundImage")));
            this.picAtentie.Location = new System.Drawing.Point(24, 22);
            this.picAtentie.Name = "picAtentie";
            this.picAtentie.Size = new System.Drawing.Size(128, 125);
            this.picAtentie.TabIndex = 227;
            this.picAtentie.TabStop = false;
            this.picAtentie.Visible = false;
            // 
            // ExpL
            // 
            this.ExpL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExpL.ForeColor = System.Drawing.Color.Red;
            this.ExpL.Location = new System.Drawing.Point(12, 206);
            this.ExpL.Name = "ExpL";
            this.ExpL.Size = new System.Drawing.Size(528, 159);
            this.ExpL.TabIndex = 230;
            this.ExpL.Text = "Aici sunt explicatii";
            this.ExpL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picConf
            // 
            this.picConf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picConf.BackgroundImage")));
            this.picConf.Location = new System.Drawing.Point(24, 22);
            this.picConf.Name = "picConf";
            this.picConf.Size = new System.Drawing.Size(128, 125);
            this.picConf.TabIndex = 231;
            this.picConf.TabStop = false;
            this.picConf.Visible = false;
            // 
            // picErr
            // 
            this.picErr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picErr.BackgroundImage")));
            this.picErr.Location = new System.Drawing.Point(24, 22);
            this.picErr.Name = "picErr";
            this.picErr.Size = new System.Drawing.Size(128, 125);
            this.picErr.TabIndex = 232;
            this.picErr.TabStop = false;
            this.picErr.Visible = false;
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
            this.picOk.TabIndex = 1;
            this.picOk.UseVisualStyleBackColor = true;
            this.picOk.Visible = false;
            this.picOk.Click += new System.EventHandler(this.picOk_Click);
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
            this.picExp.TabIndex = 2;
            this.picExp.UseVisualStyleBackColor = true;
            this.picExp.Visible = false;
            this.picExp.Click += new System.EventHandler(this.picExp_Click_1);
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
            this.buttonDA.TabIndex = 233;
            this.buttonDA.UseVisualStyleBackColor = true;
            this.buttonDA.Visible = false;
            this.buttonDA.Click += new System.EventHandler(this.buttonDA_Click);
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
            this.buttonNU.TabIndex = 234;
            this.buttonNU.UseVisualStyleBackColor = true;
            this.buttonNU.Visible = false;
            this.buttonNU.Click += new System.EventHandler(this.buttonNU_Click);
            // 
            // picAsk
            // 
            this.picAsk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picAsk.BackgroundImage")));
            this.picAsk.Location = new System.Drawing.Point(24, 22);
            this.picAsk.Name = "picAsk";
            this.picAsk.Size = new System.Drawing.Size(128, 125);
            this.picAsk.TabIndex = 235;
            this.picAsk.TabStop = false;
            this.picAsk.Visible = false;
            // 
            // MesT
            // 
            this.MesT.Location = new System.Drawing.Point(176, 12);
            this.MesT.Name = "MesT";
            this.MesT.Size = new System.Drawing.Size(364, 156);
            this.MesT.TabIndex = 236;
            this.MesT.Text = "";
            this.MesT.Visible = false;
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MessageBoxF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAtentie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAsk)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label MesajL;
        private System.Windows.Forms.PictureBox picAtentie;
        private System.Windows.Forms.Label ExpL;
        private System.Windows.Forms.PictureBox picConf;
        private System.Windows.Forms.PictureBox picErr;
        private System.Windows.Forms.Button picOk;
        private System.Windows.Forms.Button picExp;
        private System.Windows.Forms.Button buttonDA;
        private System.Windows.Forms.Button buttonNU;
        private System.Windows.Forms.PictureBox picAsk;
        private System.Windows.Forms.RichTextBox MesT;
    }
}
