/*
 * Shows a window for emailing a document to a client and sends it over SMTP with System.Net.Mail.
 * The caller must set DF, Conect, DIR, Firma, Fis and subiect before the form loads. On load,
 * UpdateServer copies the SMTP settings from conf_mail.txt into DF and the database if DF has
 * none. The form then fills the recipient from the clients table and the body and CC from saved
 * text files. The send button saves the message, checks the inputs and calls TrimiteM_new once per
 * To address, logging each success with Jurnal.Adauga.
 */
using System;
using System.Windows.Forms;

namespace MimeDor
{
    public class Email : System.Windows.Forms.Form
    {
        /// <summary>
        /// The send path reads its EmailSMTP, EmailAdresa, EmailPass, EmailPort, EmailSSL and
        /// IdFirma. It must be non-null when the form loads, because UpdateServer reads
        /// EmailAdresa.Length at once.
        /// </summary>
        public DateFirma DF;
        /// <summary>
        /// Passed unchanged to each MidBase created here and to Jurnal.Adauga.
        /// </summary>
        public string Conect = "";
        public UserP Us = new UserP();
        /// <summary>
        /// Attachment path: AtasCh attaches this file, and AtEl attaches the same path with ".p7m"
        /// appended.
        /// </summary>
        public string Fis = "";
        /// <summary>
        /// Shown in FirmaT and matched against clienti.Nume to find the default recipient.
        /// </summary>
        public string Firma = "";
        /// <summary>
        /// Base folder whose File subfolder holds conf_mail.txt, mail.txt and mailcc.txt.
        /// </summary>
        public string DIR = "";
        public string subiect = "";
        private System.ComponentModel.IContainer components = null;

        public Email()
        {
            InitializeComponent();
            Criptare Cript = new Criptare();
            // Runs after InitializeComponent so that all controls already exist when they are
            // passed to FindAllControls.
            Cript.FindAllControls(this);
        }

        private void ButClose_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs only when DF lacks an address or SMTP host. The file gives the host, address,
        /// password and port, one per line, then an optional line with the SSL flag.
        /// </summary>
        private void UpdateServer()
        {
            if (DF.EmailAdresa.Length == 0 || DF.EmailSMTP.Length == 0)
            {
                if (System.IO.File.Exists(DIR + "/File/conf_mail.txt"))
                {
                    System.IO.StreamReader sr = null;
                    try
                    {
                        sr = new System.IO.StreamReader(DIR + "/File/conf_mail.txt");
                        string smtp = sr.ReadLine();
                        string adresa = sr.ReadLine();
                        string parola = sr.ReadLine();
                        string vssl = "0";
                        string port = sr.ReadLine();
                        // Any of the first four lines missing throws here, before DF is assigned,
                        // so DF keeps its earlier values and the catch shows the warning.
                        if (smtp == null || adresa == null || parola == null || port == null) throw new System.IO.InvalidDataException();
                        DF.EmailSMTP = smtp; DF.EmailAdresa = adresa; DF.EmailPass = parola; DF.EmailPort = port;
                        // The match is exact and case-sensitive. A missing fifth line gives null,
                        // so the SSL value stays "0".
                        if (sr.ReadLine() == "DA") vssl = "1";
                        DF.EmailSSL = vssl;
                        MidBase MyConn = new MidBase(Conect);
                        string SQLCommand = "";
                        Criptare Cript = new Criptare();
                        // Clears ids 500 to 506 for this company first, so the five inserts below
                        // (ids 500 to 504) leave one row per setting.
                        SQLCommand = "delete from date_firma where IdVal in (500,501,502,503,504,505,506) and IdFirma=" + DF.IdFirma;
                        bool Raspuns = MyConn.ExecSqlFara(SQLCommand);

                        // Single quotes are doubled for SQL, so a value o'k is written as 'o''k'.
                        SQLCommand = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + DF.EmailSMTP.ToString().Replace("'", "''") + "','500','" + DF.IdFirma + "')";
                        Raspuns = MyConn.ExecSqlFara(SQLCommand);

                        SQLCommand = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + DF.EmailAdresa.ToString().Replace("'", "''") + "','501','" + DF.IdFirma + "')";
                        Raspuns = MyConn.ExecSqlFara(SQLCommand);

                        SQLCommand = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + DF.EmailPass.ToString().Replace("'", "''") + "','502','" + DF.IdFirma + "')";
                        Raspuns = MyConn.ExecSqlFara(SQLCommand);

                        SQLCommand = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + DF.EmailPort.ToString().Replace("'", "''") + "','503','" + DF.IdFirma + "')";
                        Raspuns = MyConn.ExecSqlFara(SQLCommand);

                        SQLCommand = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + vssl + "','504','" + DF.IdFirma + "')";
                        Raspuns = MyConn.ExecSqlFara(SQLCommand);

                        // The file is deleted only after every insert has run. A short file makes
                        // ReadLine return null, which stops the migration before any row is
                        // deleted, so the file stays for the next load.
                        sr.Close();
                        System.IO.File.Delete(DIR + "/File/conf_mail.txt");
                    }
                    catch
                    {
                        // sr is still null if the StreamReader constructor threw, so Close is
                        // wrapped in its own try.
                        try
                        {
                            sr.Close();
                        }
                        catch
                        {
                        }
                        MessageBoxF Msg = new MessageBoxF(1, "Configurarea serverului de Email nu a putut fi preluata din fisierul conf_mail.txt !!!", "ATENTIE !!!");
                        Msg.ShowDialog();
                    }
                }
                else
                {
                    MessageBoxF Msg = new MessageBoxF(1, "Nu ati configurat serverul de Email !!!" + "\nPentru configurare intrati in meniul : Configurare - Date Firma - Email Notificari.", "ATENTIE !!!");
                    Msg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// UpdateServer runs first so a missing configuration is reported before the form opens. If
        /// several client rows share the name, the loop keeps the last row's Email, and with no
        /// rows EmailT stays empty.
        /// </summary>
        private void Email_Load(object sender, System.EventArgs e)
        {
            UpdateServer();
            FirmaT.Text = Firma;
            MidBase MyConn = new MidBase(Conect);
            string SQLCom = "select Email from clienti where Nume='" + Firma.Replace("'", "''") + "'";
            System.Collections.ArrayList MyArr = MyConn.ExecSql(SQLCom);
            for (int x = 0; x < MyArr.Count; x++)
            {
                EmailT.Text =((System.Collections.ArrayList)MyArr[x])[0].ToString();
            }
            string Fisier = DIR + "/File/mail.txt";
            if (System.IO.File.Exists(Fisier))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(Fisier);
                string Sir = sr.ReadLine();
                while (Sir != null)
                {
                    // Each line gets a "\n" appended. Text "a\nb" saved by VerMes comes back as
                    // "a\nb\n" and then stays stable on later save and load cycles.
                    MailT.Text = MailT.Text + Sir + "\n";
                    Sir = sr.ReadLine();
                }
                sr.Close();
            }
            else MailT.Text = "Buna ziua !" + "\n" + "   Va trimitem atasat documentul." + "\n" + "Va multumim !";
            Fisier = DIR + "/File/mailcc.txt";
            if (System.IO.File.Exists(Fisier))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(Fisier);
                string Sir = sr.ReadLine();
                while (Sir != null)
                {
                    // Only the last line of mailcc.txt is kept.
                    CCT.Text = Sir;
                    Sir = sr.ReadLine();
                }
                sr.Close();
            }
            SubMT.Text = subiect;
        }

        /// <summary>
        /// Returns 1 after a successful Send and 0 after any exception, once it has shown the error
        /// itself.
        /// </summary>
        private int TrimiteM_new(string to, string subj, string body, string dir, string cc)
        {
            int Ret = 0;
            try
            {
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;
                System.Net.Mail.MailMessage email = new System.Net.Mail.MailMessage();
                string user = "", domain = "";
                string[] words = DF.EmailAdresa.Split(' ');
                if (words.Length == 2)
                {
                    domain = words[0];
                    user = words[1];
                }
                else
                {
                    domain = DF.EmailAdresa;
                    user = DF.EmailAdresa;
                }
                if (domain != "") email.From = new System.Net.Mail.MailAddress(domain);
                email.To.Add(new System.Net.Mail.MailAddress(to));
                email.Subject = subj;
                // The body is sent as HTML, so the newlines from the RichTextBox become <br> tags
                // to keep the line breaks.
                email.Body = body.Replace("\n", "<br>");
                email.IsBodyHtml = true;
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                if (DF.EmailSMTP != "") smtp.Host = DF.EmailSMTP;
                // Explicit credentials are used when either the address or the password is
                // non-empty. Only when both are empty do the default credentials apply.
                if (DF.EmailAdresa != "" || DF.EmailPass != "")
                {
                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = new System.Net.NetworkCredential(user, DF.EmailPass);
                }
                else
                {
                    smtp.UseDefaultCredentials = true;
                }
                if (DF.EmailSSL == "1") smtp.EnableSsl = true;
                smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;

                // An empty or non-numeric port makes Convert throw, which is caught here. vport
                // then stays 0 and the client's default port is kept.
                int vport = 0;
                try
                {
                    vport = Convert.ToInt32(DF.EmailPort);
                }
                catch
                {
                }
                if (vport > 0) smtp.Port = vport;
                // A missing file is skipped without a message. The caller checks Fis only for this
                // checkbox.
                if (AtasCh.CheckState == CheckState.Checked)
                {
                    if (System.IO.File.Exists(dir))
                    {
                        System.Net.Mail.Attachment attachment;
                        attachment = new System.Net.Mail.Attachment(dir);
                        email.Attachments.Add(attachment);
                    }
                }
                if (AtEl.CheckState == CheckState.Checked)
                {
                    // For dir "F1.pdf" this looks for "F1.pdf.p7m".
                    if (System.IO.File.Exists(dir + ".p7m"))
                    {
                        System.Net.Mail.Attachment attachment;
                        attachment = new System.Net.Mail.Attachment(dir + ".p7m");
                        email.Attachments.Add(attachment);
                    }
                }

                // Asks for a read receipt sent to DF.EmailAdresa as stored, including in the
                // two-word form.
                if (ConfP.CheckState == CheckState.Checked) email.Headers.Add("Disposition-Notification-To", DF.EmailAdresa);
                if (ConfL.CheckState == CheckState.Checked) email.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnSuccess;
                if (cc.Length > 0)
                {
                    string[] CC = cc.Replace(" ", "").Split(new char[3] { ',', ':', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int utr = 0; utr < CC.Length; utr++)
                    {
                        email.CC.Add(CC[utr]);
                    }
                }
                // The timeout is in milliseconds, so a stalled server fails the send after 7
                // seconds.
                smtp.Timeout = 7000;
                // This callback is process-wide and is set again on every send. It accepts a
                // server certificate only when there are no SSL policy errors.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };
                smtp.Send(email);
                Ret = 1;
            }
            catch (Exception e)
            {
                try
                {
                    // When InnerException is null, its ToString throws a NullReferenceException.
                    // The inner catch then shows the full exception text instead.
                    MessageBoxF Msg = new MessageBoxF(3, e.Message, "EROARE !!!", e.InnerException.ToString());
                    Msg.ShowDialog();
                }
                catch
                {
                    MessageBoxF Msg = new MessageBoxF(3, e.Message, "EROARE !!!", e.ToString());
                    Msg.ShowDialog();
                }
                Ret = 0;
            }
            return Ret;
        }

        /// <summary>
        /// Runs only when TMM is checked. It overwrites mail.txt and mailcc.txt with the current
        /// body and CC, creating the File folder if needed.
        /// </summary>
        private void VerMes()
        {
            if (TMM.CheckState == CheckState.Checked)
            {
                if (!System.IO.Directory.Exists(DIR + "/File")) System.IO.Directory.CreateDirectory(DIR + "/File");
                string Fisier = DIR + "/File/mail.txt";
                System.IO.StreamWriter sw = new System.IO.StreamWriter(Fisier, false);
                sw.Write(MailT.Text);
                sw.Close();
                Fisier = DIR + "/File/mailcc.txt";
                System.IO.StreamWriter swc = new System.IO.StreamWriter(Fisier, false);
                swc.Write(CCT.Text);
                swc.Close();
            }
        }

        #region Open-Close
        private void button1_Click(object sender, System.EventArgs e)
        {
        }
        #endregion
        #region SalvareDate
        private void SalveazaDate()
        {
        }
        private void textBox3_Leave(object sender, System.EventArgs e)
        {
            SalveazaDate();
        }
        private void textBox1_Leave(object sender, System.EventArgs e)
        {
            SalveazaDate();
        }
        private void textBox2_Leave(object sender, System.EventArgs e)
        {
            SalveazaDate();
        }
        private void textBox4_Leave(object sender, System.EventArgs e)
        {
            SalveazaDate();
        }
        private void ChSSL_CheckedChanged(object sender, System.EventArgs e)
        {
            SalveazaDate();
        }
        #endregion
        #region Close
        private void button3_Click(object sender, System.EventArgs e)
        {
            // Disposing the form closes the window.
            Dispose();
        }
        #endregion
        #region Emaileaza
        /// <summary>
        /// Wired to button1's Click. VerMes runs before validation, so the message is saved even
        /// when the send is refused.
        /// </summary>
        private void button14_Click(object sender, System.EventArgs e)
        {
            VerMes();
            if (EmailT.Text == "")
            {
                MessageBoxF Msg = new MessageBoxF(1, "Nu ati introdus nici un mail !!!", "ATENTIE !!!");
                Msg.ShowDialog();
            }
            else if (!System.IO.File.Exists(Fis) && AtasCh.Checked)
            {
                MessageBoxF Msg = new MessageBoxF(1, "Nu ati salvat factura si nu se poate trimite email-ul !!!" + "\n\n" + Fis, "ATENTIE !!!");
                Msg.ShowDialog();
            }
            else
            {
                // Send runs synchronously on the UI thread, so the button stays disabled and red
                // until every recipient has been tried.
                button1.Enabled = false;
                button1.ForeColor = System.Drawing.Color.Red;
                string[] emailuri = EmailT.Text.Replace(" ", "").Split(new char[3] { ',', ':', ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int x = 0; x < emailuri.Length; x++)
                {
                    int vr = TrimiteM_new(emailuri[x], SubMT.Text, MailT.Text, Fis, CCT.Text);
                    if (vr == 1)
                    {
                        // The journal entry is written only for sends that succeeded, one entry
                        // per recipient.
                        Jurnal.Adauga(DF.IdFirma, Us.nume, "Trimis Mail", Us.nume + " a trimis un mail clientului " + FirmaT.Text + ".", Conect);
                        MessageBoxF Msg = new MessageBoxF(2, "S-a trimis mail catre " + emailuri[x] + " !!!", "Mesaj !!!");
                        Msg.ShowDialog();
                    }
                    else
                    {
                        MessageBoxF Msg = new MessageBoxF(1, "Nu s-a putut trimite email-ul !!!", "ATENTIE !!!");
                        Msg.ShowDialog();
                    }
                }
                button1.Enabled = true;
                button1.ForeColor = System.Drawing.Color.White;
            }
        }
        #endregion
        #region Designer Generated Code

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox EmailT;
        private System.Windows.Forms.Label FirmaT;
        private System.Windows.Forms.RichTextBox MailT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox CCT;
        private System.Windows.Forms.CheckBox TMM;
        private System.Windows.Forms.CheckBox ConfP;
        private System.Windows.Forms.CheckBox ConfL;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox SubMT;
        private System.Windows.Forms.CheckBox AtasCh;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox AtEl;
        /// <summary>
        /// Disposes the designer's component container only when called with disposing true, then
        /// defers to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        /// <summary>
        /// Builds the layout. AtasCh starts checked, and button1's Click is routed to
        /// button14_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Email));
            this.label2 = new System.Windows.Forms.Label();
            this.EmailT = new System.Windows.Forms.TextBox();
            this.FirmaT = new System.Windows.Forms.Label();
            this.MailT = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.CCT = new System.Windows.Forms.TextBox();
            this.TMM = new System.Windows.Forms.CheckBox();
            this.ConfP = new System.Windows.Forms.CheckBox();
            this.ConfL = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SubMT = new System.Windows.Forms.TextBox();
            this.AtasCh = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.AtEl = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(12, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 20);
            this.label2.TabIndex = 220;
            this.label2.Text = "To : ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EmailT
            // 
            this.EmailT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.EmailT.Location = new System.Drawing.Point(91, 33);
            this.EmailT.Name = "EmailT";
            this.EmailT.Size = new System.Drawing.Size(226, 20);
            this.EmailT.TabIndex = 219;
            // 
            // FirmaT
            // 
            this.FirmaT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.FirmaT.ForeColor = System.Drawing.Color.RoyalBlue;
            this.FirmaT.Location = new System.Drawing.Point(48, 11);
            this.FirmaT.Name = "FirmaT";
            this.FirmaT.Size = new System.Drawing.Size(273, 20);
            this.FirmaT.TabIndex = 222;
            this.FirmaT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MailT
            // 
            this.MailT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.MailT.Location = new System.Drawing.Point(46, 179);
            this.MailT.Name = "MailT";
            this.MailT.Size = new System.Drawing.Size(270, 168);
            this.MailT.TabIndex = 223;
            this.MailT.Text = "";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(43, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(274, 20);
            this.label1.TabIndex = 224;
            this.label1.Text = "Corp Mail";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label6.Location = new System.Drawing.Point(12, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 20);
            this.label6.TabIndex = 229;
            this.label6.Text = "CC : ";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CCT
            // 
            this.CCT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CCT.Location = new System.Drawing.Point(91, 55);
            this.CCT.Name = "CCT";
            this.CCT.Size = new System.Drawing.Size(226, 20);
            this.CCT.TabIndex = 228;
            // 
            // TMM
            // 
            this.TMM.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.TMM.AutoSize = true;
            this.TMM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TMM.ForeColor = System.Drawing.Color.Red;
            this.TMM.Location = new System.Drawing.Point(87, 385);
            this.TMM.Name = "TMM";
            this.TMM.Size = new System.Drawing.Size(149, 20);
            this.TMM.TabIndex = 233;
            this.TMM.Text = "Tine minte mesajul";
            this.TMM.UseVisualStyleBackColor = true;
            // 
            // ConfP
            // 
            this.ConfP.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ConfP.AutoSize = true;
            this.ConfP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConfP.ForeColor = System.Drawing.Color.Green;
            this.ConfP.Location = new System.Drawing.Point(91, 96);
            this.ConfP.Name = "ConfP";
            this.ConfP.Size = new System.Drawing.Size(207, 20);
            this.ConfP.TabIndex = 234;
            this.ConfP.Text = "Vreau confirmare de primire";
            this.ConfP.UseVisualStyleBackColor = true;
            // 
            // ConfL
            // 
            this.ConfL.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ConfL.AutoSize = true;
            this.ConfL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConfL.ForeColor = System.Drawing.Color.Green;
            this.ConfL.Location = new System.Drawing.Point(91, 77);
            this.ConfL.Name = "ConfL";
            this.ConfL.Size = new System.Drawing.Size(202, 20);
            this.ConfL.TabIndex = 235;
            this.ConfL.Text = "Vreau confirmare de livrare";
            this.ConfL.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label7.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label7.Location = new System.Drawing.Point(46, 117);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(270, 20);
            this.label7.TabIndex = 237;
            this.label7.Text = "Subiect Mail";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SubMT
            // 
            this.SubMT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.SubMT.Location = new System.Drawing.Point(47, 140);
            this.SubMT.Name = "SubMT";
            this.SubMT.Size = new System.Drawing.Size(269, 20);
            this.SubMT.TabIndex = 236;
            // 
            // AtasCh
            // 
            this.AtasCh.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.AtasCh.AutoSize = true;
            this.AtasCh.Checked = true;
            this.AtasCh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AtasCh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AtasCh.ForeColor = System.Drawing.Color.Green;
            this.AtasCh.Location = new System.Drawing.Point(87, 352);
            this.AtasCh.Name = "AtasCh";
            this.AtasCh.Size = new System.Drawing.Size(144, 18);
            this.AtasCh.TabIndex = 238;
            this.AtasCh.Text = "Ataseaza factura in PDF";
            this.AtasCh.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3.BackgroundImage")));
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(257, 438);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 25);
            this.button3.TabIndex = 239;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(131, 409);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 20);
            this.button1.TabIndex = 356;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button14_Click);
            // 
            // AtEl
            // 
            this.AtEl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.AtEl.AutoSize = true;
            this.AtEl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AtEl.ForeColor = System.Drawing.Color.Green;
            this.AtEl.Location = new System.Drawing.Point(87, 369);
            this.AtEl.Name = "AtEl";
            this.AtEl.Size = new System.Drawing.Size(205, 18);
            this.AtEl.TabIndex = 357;
            this.AtEl.Text = "Ataseaza factura semnata electronic";
            this.AtEl.UseVisualStyleBackColor = true;
            // 
            // Email
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(366, 471);
            this.Controls.Add(this.AtEl);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.AtasCh);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.SubMT);
            this.Controls.Add(this.ConfL);
            this.Controls.Add(this.ConfP);
            this.Controls.Add(this.TMM);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.CCT);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MailT);
            this.Controls.Add(this.FirmaT);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.EmailT);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Email";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trimite Email";
            this.Load += new System.EventHandler(this.Email_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
