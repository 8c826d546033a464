/*
 * Lets the user clear the stored license value. button1_Click compares the typed number with a
 * code derived from today's date. On a match it blanks the admin row named Data2 through MidBase,
 * using the Conect connection string, and appends an encrypted record of the result to err.txt.
 * Conect must be set before the button is pressed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MimeDor
{
	public class DeInreg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButClose;
		private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox SerialT;
    private System.Windows.Forms.Label label7;
    /// <summary>
    /// Connection string passed to MidBase when the typed code matches. Nothing in this form
    /// assigns it, so whoever opens the form has to set it.
    /// </summary>
    public string Conect;
    private System.Windows.Forms.Label Text1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DeInreg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      // Runs Criptare.FindAllControls over the whole form. It has to stay after
      // InitializeComponent so that every control already exists.
      Criptare c = new Criptare();
      c.FindAllControls(this);
		}

		private void ButClose_Click(object sender, System.EventArgs e)
		{
			// Disposing the form also closes it, and no result is handed back to the caller.
			Dispose();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
      int Cod=0;
      if (SerialT.Text=="")
      {
        MessageBox.Show(this, "Nu ati introdus nici un cod !!!", "ATENTIE !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        try
        {
          // Non-numeric text, or a number outside the Int32 range, throws here, and the handler
          // stops after the warning.
          Cod = Convert.ToInt32(SerialT.Text);
        }
        catch
        {
          MessageBox.Show(this, "Nu ati introdus un cod valid !!!", "ATENTIE !!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        DateTime now = DateTime.Now;
        // Integer arithmetic on today's date, so the expected code changes every day. For 10 March
        // 2020: (10000 + 2020 + 10*3) / 10 = 1205, and 1205 * 5 = 6025.
        int Cod2 = ((10000 + now.Year + now.Day * now.Month) / now.Day) * 5;
        int Sec = now.Second;
        // NewCod and Sec play no part in the check; they only appear in the success message.
        int NewCod = (now.Year + now.Month * now.Day) * Sec;
        if (Cod2 == Cod)
        {
          MidBase db = new MidBase(Conect);
          string Sel1 =
            "update admin set Valoare='' where " +
            "Nume='Data2'";
          // Only a true result from ExecSqlFara counts as success, and only then is the log entry
          // written.
          bool Y1 = db.ExecSqlFara(Sel1);
          if (Y1)
          {
            Text1.Text = "S-a sters cu succes licenta de pe acest calculator !!!\n\n Cod : " + Cod2.ToString() + " " + NewCod.ToString() + " " + Sec.ToString();
            DateTime Azi2 = DateTime.Now;
            // Opened in append mode, so each successful removal adds a blank line and one
            // encrypted line to err.txt in the current directory.
            StreamWriter Scrie = new StreamWriter(Directory.GetCurrentDirectory() + "/err.txt", true);
            Scrie.WriteLine();
            Criptare cc = new Criptare();
            Scrie.WriteLine(cc.Cript(Azi2.Day.ToString() + "-" +
                Azi2.Month.ToString() + "-" +
                Azi2.Year.ToString() + " " +
                Azi2.Hour.ToString() + ":" +
                now.Minute.ToString() + ":" +
                now.Second.ToString()
                + "   : " + Text1.Text));
            Scrie.Close();
          }
          else
          {
            Text1.Text = " Nu se poate sterge licenta !!!";            
          }
        }
        else
        {
          // On a mismatch, the message shows the date the expected code was computed from.
          Text1.Text = "Nu ati introdus un cod valid (" +
          now.Day.ToString() + "-" +
          now.Month.ToString() + "-" +
          now.Year.ToString() + ")";
        }
      }
		}

		private void DeInreg_Load(object sender, System.EventArgs e)
		{
			
		
		}
    #region Componenta Designer generated code
    /// <summary>
    /// Clean up any resources being used.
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
    private void InitializeComponent()
		{
      this.ButClose = new System.Windows.Forms.Button();
      this.button1 = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.SerialT = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.Text1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // ButClose
      // 
      this.ButClose.BackColor = System.Drawing.Color.RoyalBlue;
      this.ButClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
      this.ButClose.ForeColor = System.Drawing.Color.White;
      this.ButClose.Location = new System.Drawing.Point(320, 164);
      this.ButClose.Name = "ButClose";
      this.ButClose.Size = new System.Drawing.Size(120, 23);
      this.ButClose.TabIndex = 121;
      this.ButClose.Text = "Iesire";
      this.ButClose.UseVisualStyleBackColor = false;
      this.ButClose.Click += new System.EventHandler(this.ButClose_Click);
      // 
      // button1
      // 
      this.button1.BackColor = System.Drawing.Color.RoyalBlue;
      this.button1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
      this.button1.ForeColor = System.Drawing.Color.White;
      this.button1.Location = new System.Drawing.Point(320, 50);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(120, 23);
      this.button1.TabIndex = 144;
      this.button1.Text = "Sterge Licenta";
      this.button1.UseVisualStyleBackColor = false;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.ForeColor = System.Drawing.Color.Red;
      this.label1.Location = new System.Drawing.Point(32, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(184, 16);
      this.label1.TabIndex = 143;
      this.label1.Text = "Pasul nr. 1";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // SerialT
      // 
      this.SerialT.Location = new System.Drawing.Point(224, 26);
      this.SerialT.Name = "SerialT";
      this.SerialT.Size = new System.Drawing.Size(216, 20);
      this.SerialT.TabIndex = 142;
      // 
      // label7
      // 
      this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.label7.Location = new System.Drawing.Point(0, 26);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(224, 20);
      this.label7.TabIndex = 141;
      this.label7.Text = "Introduceti serialul de stergere a licentei : ";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // Text1
      // 
      this.Text1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.Text1.Location = new System.Drawing.Point(12, 76);
      this.Text1.Name = "Text1";
      this.Text1.Size = new System.Drawing.Size(428, 75);
      this.Text1.TabIndex = 145;
      this.Text1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // DeInreg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
      this.ClientSize = new System.Drawing.Size(452, 199);
      this.Controls.Add(this.Text1);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.SerialT);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.ButClose);
      this.Name = "DeInreg";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Stergerea lecentei programului QUADATIX";
      this.Load += new System.EventHandler(this.DeInreg_Load);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
