/*
 * Edits the company configuration values stored as IdVal/Valoare rows in the date_firma table for
 * the current IdFirma, one group per tab: email notifications, cost estimates, SMS, delivery notes
 * and pro formas, and offers. Field change handlers only set the tab's ModTab flag, and each save
 * handler clears its own flag after a successful save. Every save handler follows the same order:
 * delete that group's IdVal rows for the company, build one parameter row per control, pass them
 * to MidBase.ExecSqlTransaction, log through Jurnal, and then call K.d.GetDate with
 * GlobalClass.GlobalVar temporarily set to "BD". The same GlobalVar string is also read as a
 * dialog answer ("DA") and as an SMS lookup counter, which is why it is saved and restored around
 * each reload. The file also manages the offer image file, SMS length counters and balance lookup,
 * stock deduction for earlier invoices, and refreshing the "Fundal" MDI child on close.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace MimeDor
{
    public partial class DateFF : System.Windows.Forms.Form
    {
        /// <summary>
        /// A right click opens a non-modal PrintFacturaEx window with k set to null, AAA set to
        /// "0", and this form's connection and K.d passed in. Any other mouse button does nothing
        /// here.
        /// </summary>
        private void button4_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                PrintFacturaEx fnp = new PrintFacturaEx();
                fnp.k = null;
                fnp.AAA = "0";
                fnp.DF = K.d;
                fnp.Conect = this.Conect;
                fnp.Show();
            }
        }

        /// <summary>
        /// Same as button4_MouseDown, except that AAA is set to "1".
        /// </summary>
        private void button16_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                PrintFacturaEx fnp = new PrintFacturaEx();
                fnp.k = null;
                fnp.AAA = "1";
                fnp.DF = K.d;
                fnp.Conect = this.Conect;
                fnp.Show();
            }
        }

        /// <summary>
        /// Change handlers only mark a tab as modified. ModTabPrg and ModTabStoc are not cleared
        /// anywhere in this part of the class.
        /// </summary>
        private void FidelT_TextChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }
        private void ComboBonFiscal_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }
        /// <summary>
        /// Saves the email notification group, IdVal 500 to 509, for the current company.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            MidBase M = new MidBase(Conect);
            M.BDCurenta = "BD";
            string sql = "";
            Criptare Cr = new Criptare();
            bool Ok = true;

            // Removing the whole group first means a re-save replaces the rows instead of adding a
            // second row per IdVal. The delete result is kept in Ok, but Ok is reassigned from the
            // transaction result further down.
            sql = "delete from date_firma where IdVal in (500,501,502,503,504,505,506,507,508,509) and IdFirma=" + IdFirma;
            bool Ok1 = M.ExecSqlFara(sql);
            if (!Ok1) Ok = false;

            // Each Reg list holds three strings in the order of the placeholders: Valoare for @p0,
            // IdVal for @p1 and IdFirma for @p2. Lista holds one such list per row to insert.
            sql = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
            ArrayList Lista = new ArrayList();
            ArrayList Reg = new ArrayList();
            Reg.AddRange(new string[] { EmailS.Text.ToString(), "500", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { EmailA.Text.ToString(), "501", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { EmailPass.Text.ToString(), "502", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { EmailPort.Text.ToString(), "503", IdFirma.ToString() });
            Lista.Add(Reg);
            string cod = "0";
            // Only CheckState.Checked stores "1". Unchecked and Indeterminate both store "0".
            if (ChSSL.CheckState == System.Windows.Forms.CheckState.Checked) cod = "1";
            Reg = new ArrayList();
            Reg.AddRange(new string[] { cod, "504", IdFirma.ToString() });
            Lista.Add(Reg);
            cod = "0";
            if (ConfL.CheckState == System.Windows.Forms.CheckState.Checked) cod = "1";
            Reg = new ArrayList();
            Reg.AddRange(new string[] { cod, "505", IdFirma.ToString() });
            Lista.Add(Reg);
            cod = "0";
            if (ConfP.CheckState == System.Windows.Forms.CheckState.Checked) cod = "1";
            Reg = new ArrayList();
            Reg.AddRange(new string[] { cod, "506", IdFirma.ToString() });
            Lista.Add(Reg);

            // Empty or non-numeric text such as "abc", or a value outside the int range, makes
            // Convert.ToInt32 throw. The empty catch then leaves zili at 0, so "0" is stored under
            // 507.
            int zili=0;
            try
            {
                zili = Convert.ToInt32(ZileS.Text);
            }
            catch { }

            Reg = new ArrayList();
            Reg.AddRange(new string[] { zili.ToString(), "507", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { TextN.Text, "508", IdFirma.ToString() });
            Lista.Add(Reg);

            Reg = new ArrayList();
            Reg.AddRange(new string[] { TitluE.Text, "509", IdFirma.ToString() });
            Lista.Add(Reg);


            // The message, the clearing of ModTabEm and the Jurnal entry all depend only on this
            // transaction result.
            Ok = M.ExecSqlTransaction(Lista, sql);
            // Exceptions raised by the dialogs or by Jurnal.Adauga are swallowed, so the reload
            // below still runs.
            try
            {
                if (Ok==false) new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                else
                {
                    ModTabEm = false;
                    Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - Email Notificari", Utilizator.nume + " a modificat datele de configurare : Email - Notificari", Conect);
                    new MessageBoxF(2, "S-au introdus datele de configurare : Email - Notificari !!!", "Mesaj !!!").ShowDialog();
                }
            }
            catch { }
            // GetDate runs with GlobalVar set to "BD", and the previous value is put back
            // afterwards. This matters because button21_Click keeps a counter in GlobalVar and
            // FS_Click reads a dialog answer from it. The reload runs whether or not the save
            // succeeded.
            string GV1 = GlobalClass.GlobalVar;
            GlobalClass.GlobalVar = "BD";
            K.d.GetDate(Conect, IdFirma, DIR);
            GlobalClass.GlobalVar = GV1;
        }

        private void tabPage5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any edit to an email tab field marks that tab as modified. button17_Click clears the
        /// flag on a successful save.
        /// </summary>
        private void EmailS_TextChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void EmailA_TextChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void EmailPass_TextChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void EmailPort_TextChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void ChSSL_CheckedChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void ConfL_CheckedChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void ConfP_CheckedChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void ZileS_TextChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void TextN_TextChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        private void TitluE_TextChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        /// <summary>
        /// Edits on the estimate fields mark ModTabDeviz. button18_Click clears it on a successful
        /// save.
        /// </summary>
        private void DevizT_TextChanged(object sender, EventArgs e)
        {
            ModTabDeviz = true;
        }

        private void CD1_TextChanged(object sender, EventArgs e)
        {
            ModTabDeviz = true;
        }

        /// <summary>
        /// Saves the estimate group: IdVal 600 to 606, 611 to 616 and 621 to 627. That is 20 rows
        /// for the current company.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            MidBase M = new MidBase(Conect);
            M.BDCurenta = "BD";
            string sql = "";
            Criptare Cr = new Criptare();
            bool Ok = true;

            sql = "delete from date_firma where IdVal in (600,601,602,603,604,605,606,611,612,613,614,615,616,621,622,623,624,625,626,627) and IdFirma=" + IdFirma;
            bool Ok1 = M.ExecSqlFara(sql);
            // If the delete fails, the handler shows an error and stops. Nothing is inserted,
            // nothing is logged, and there is no reload.
            if (!Ok1)
            {
                new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
            }
            else
            {
                sql = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
                ArrayList Lista = new ArrayList();
                ArrayList Reg = new ArrayList();
                Reg.AddRange(new string[] { DevizT.Text.ToString(), "600", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CP1.Text.ToString(), "601", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CP2.Text.ToString(), "602", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CP3.Text.ToString(), "603", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CP4.Text.ToString(), "604", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CP5.Text.ToString(), "605", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CP6.Text.ToString(), "606", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CD1.Text.ToString(), "611", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CD2.Text.ToString(), "612", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CD3.Text.ToString(), "613", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CD4.Text.ToString(), "614", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CD5.Text.ToString(), "615", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CD6.Text.ToString(), "616", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CJ1.Text.ToString(), "621", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CJ2.Text.ToString(), "622", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CJ3.Text.ToString(), "623", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { CJ4.Text.ToString(), "624", IdFirma.ToString() });
                Lista.Add(Reg);
                // checkDevizFTVA.Checked stores "1" under 625 and otherwise stores "0".
                // CheckCodProdus works the same way for 627.
                string cod2="0";
                if (checkDevizFTVA.Checked) cod2="1";
                Reg = new ArrayList();
                Reg.AddRange(new string[] { cod2.ToString(), "625", IdFirma.ToString() });
                Lista.Add(Reg);

                Reg = new ArrayList();
                // Single quotes in DateProdus are doubled before the value is put into the
                // parameter row. For example, O'Neil is stored as O''Neil.
                Reg.AddRange(new string[] { DateProdus.Text.ToString().Replace("'", "''"), "626", IdFirma.ToString() });
                Lista.Add(Reg);
                string cod3 = "0";
                if (CheckCodProdus.Checked) cod3 = "1";
                Reg = new ArrayList();
                Reg.AddRange(new string[] { cod3.ToString(), "627", IdFirma.ToString() });
                Lista.Add(Reg);

                Ok = M.ExecSqlTransaction(Lista, sql);
                try
                {
                    if (Ok==false) new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                    else
                    {
                        ModTabDeviz = false;
                        Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - Devize", Utilizator.nume + " a modificat datele de configurare : Devize", Conect);
                        new MessageBoxF(2, "S-au introdus datele de configurare : Devize !!!", "Mesaj !!!").ShowDialog();
                    }
                }
                catch { }
                // GlobalVar is saved, set to "BD" for GetDate and then restored. In this handler
                // that happens only when the delete succeeded.
                string GV1 = GlobalClass.GlobalVar;
                GlobalClass.GlobalVar = "BD";
                K.d.GetDate(Conect, IdFirma, DIR);
                GlobalClass.GlobalVar = GV1;
            }
        }

        /// <summary>
        /// Opens ConfPlicuri as a modal dialog. It receives the connection, K.d, DIR, Us, and this
        /// form as FerDateF, so it can refer back to this window.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            ConfPlicuri fnp = new ConfPlicuri();
            fnp.Conect = Conect;
            fnp.DF = K.d;
            fnp.DIR = DIR;
            fnp.uu = Us;
            fnp.FerDateF = this;
            fnp.ShowDialog();
        }

        /// <summary>
        /// Together with AutoComC_Click, this keeps the two check boxes mutually exclusive.
        /// Checking one unchecks the other, while unchecking one leaves the other alone, so both
        /// can end up unchecked.
        /// </summary>
        private void SugComC_Click(object sender, EventArgs e)
        {
            if (SugComC.CheckState == CheckState.Checked) AutoComC.CheckState = CheckState.Unchecked;
        }

        private void AutoComC_Click(object sender, EventArgs e)
        {
            if (AutoComC.CheckState == CheckState.Checked) SugComC.CheckState = CheckState.Unchecked;
        }

        /// <summary>
        /// A change to SugComC marks ModTabEm as modified.
        /// </summary>
        private void SugComC_CheckedChanged(object sender, EventArgs e)
        {
            ModTabEm = true;
        }

        /// <summary>
        /// When UpdateDate is set, closing flags GlobalClass.GlobalUpdateDate as "Update" and asks
        /// any MDI sibling named "Fundal" to reload through IncarcaDateProces.
        /// </summary>
        private void DateFF_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (UpdateDate)
            {
                GlobalClass.GlobalUpdateDate = "Update";

                try
                {
                    // If this form has no MDI parent, MdiParent is null and this line throws. The
                    // empty catch swallows that, so no refresh happens and the close continues.
                    if (this.MdiParent.MdiChildren.Length > 0)
                    {
                        foreach (Form child in this.MdiParent.MdiChildren)
                        {
                            // Children are matched by their Name. If a form of another type had
                            // that Name, the cast would throw and the catch would stop the loop.
                            if (child.Name == "Fundal")
                            {
                                Fundal Fun = ((Fundal)child);
                                Fun.IncarcaDateProces();
                            }
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Saves the SMS group, IdVal 700 to 703. If the delete fails it stops with an error
        /// message, the same way button18_Click does.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            MidBase M = new MidBase(Conect);
            M.BDCurenta = "BD";
            string sql = "";
            Criptare Cr = new Criptare();
            bool Ok = true;

            sql = "delete from date_firma where IdVal in (700,701,702,703) and IdFirma=" + IdFirma;
            bool Ok1 = M.ExecSqlFara(sql);
            if (!Ok1)
            {
                new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
            }
            else
            {

                sql = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
                ArrayList Lista = new ArrayList();
                ArrayList Reg = new ArrayList();

                Reg.AddRange(new string[] { SMST.Text.ToString(), "700", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { SMS1.Text.ToString(), "701", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { SMS2.Text.ToString(), "702", IdFirma.ToString() });
                Lista.Add(Reg);
                Reg = new ArrayList();
                Reg.AddRange(new string[] { SMS3.Text.ToString(), "703", IdFirma.ToString() });
                Lista.Add(Reg);


                Ok = M.ExecSqlTransaction(Lista, sql);
                try
                {
                    if (Ok == false) new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                    else
                    {
                        ModTabSMS = false;
                        Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - SMS", Utilizator.nume + " a modificat datele de configurare : SMS", Conect);
                        new MessageBoxF(2, "S-au introdus datele de configurare : SMS !!!", "Mesaj !!!").ShowDialog();
                    }
                }
                catch { }
                string GV1 = GlobalClass.GlobalVar;
                GlobalClass.GlobalVar = "BD";
                K.d.GetDate(Conect, IdFirma, DIR);
                GlobalClass.GlobalVar = GV1;
            }

        }

        private void SMST_TextChanged(object sender, EventArgs e)
        {
            ModTabSMS = true;
        }

        private void SMST_MouseUp(object sender, MouseEventArgs e)
        {
           
        }

        /// <summary>
        /// Pressing Enter in SMST runs the balance lookup. The null sender and args are fine
        /// because button21_Click does not use them.
        /// </summary>
        private void SMST_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter) button21_Click(null, null);
        }

        /// <summary>
        /// Looks up the remaining SMS count for the code typed in SMST, then shows it in a dialog
        /// and in NrML. An empty code only produces a warning.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            if (SMST.Text == "")
            {
                new MessageBoxF(1, "Nu ati introdus nici un Cod !!!", "ATENTIE !!!").ShowDialog();
            }
            else
            {
                // g is a failed-lookup counter kept as a string in GlobalClass.GlobalVar. If
                // GlobalVar holds non-numeric text such as "BD" or "DA", the conversion throws and
                // g starts at 0.
                int g = 0;
                try
                {
                    g = Convert.ToInt32(GlobalClass.GlobalVar);
                }
                catch
                { }
                int sms = 0;
                // The query runs only while fewer than five lookups have returned zero. Once the
                // limit is reached, every later lookup reports 0 without querying.
                if (g < 5)
                {
                    PO po = new PO();
                    ArrayList Da = new ArrayList();
                    // Single quotes in the code are doubled because the code is placed inside a
                    // quoted SQL literal.
                    Da = po.DataInterogare("select Ramase from codurisms where cod='" + SMST.Text.Replace("'", "''") + "'", 1);
                    try
                    {
                        // If several rows come back, the value from the last row wins. A
                        // non-numeric Ramase throws, and the catch leaves sms at the value it had
                        // before.
                        for (int j = 0; j < Da.Count; j++)
                            sms = Convert.ToInt32(((ArrayList)Da[j])[0].ToString());
                    }
                    catch(Exception)
                    { }
                }
                if (sms == 0)
                {
                    g++;
                    GlobalClass.GlobalVar = g.ToString();
                    sms = 0;
                }
                // The dialog and the NrML label always show the result, including 0 when the query
                // was skipped.
                new MessageBoxF(2, "Mai aveti " + sms.ToString() + " mesaje SMS de trimis !!!", "Mesaj !!!").ShowDialog();
                NrML.Text = sms.ToString();
            }

           
        }

        /// <summary>
        /// Shows the message length without the six placeholders, and adds "+" when at least one
        /// placeholder was present. For example, "Plata &lt;#SumaFactura#&gt;" shows "6+": the text
        /// "Plata " is 6 characters and the expanded value adds more. SMS2 and SMS3 work the same
        /// way with SMSL2 and SMSL3.
        /// </summary>
        private void SMS1_TextChanged(object sender, EventArgs e)
        {
            string text = SMS1.Text;
            string Ortext = text.Replace("<#NumeFirma#>", "").Replace("<#DataScadenta#>", "").Replace("<#SerieFactura#>", "").Replace("<#NumarFactura#>", "").Replace("<#DataFactura#>", "").Replace("<#SumaFactura#>", "");
            SMSL1.Text = Ortext.Length.ToString();
            if (Ortext.Length != text.Length)
                SMSL1.Text = SMSL1.Text + "+";
        }

        private void SMS2_TextChanged(object sender, EventArgs e)
        {
            string text = SMS2.Text;
            string Ortext = text.Replace("<#NumeFirma#>", "").Replace("<#DataScadenta#>", "").Replace("<#SerieFactura#>", "").Replace("<#NumarFactura#>", "").Replace("<#DataFactura#>", "").Replace("<#SumaFactura#>", "");
            SMSL2.Text = Ortext.Length.ToString();
            if (Ortext.Length != text.Length)
                SMSL2.Text = SMSL2.Text + "+";
        }

        private void SMS3_TextChanged(object sender, EventArgs e)
        {
            string text = SMS3.Text;
            string Ortext = text.Replace("<#NumeFirma#>", "").Replace("<#DataScadenta#>", "").Replace("<#SerieFactura#>", "").Replace("<#NumarFactura#>", "").Replace("<#DataFactura#>", "").Replace("<#SumaFactura#>", "");
            SMSL3.Text = Ortext.Length.ToString();
            if (Ortext.Length != text.Length)
                SMSL3.Text = SMSL3.Text + "+";
        }

        private void ComboNirPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        /// <summary>
        /// Percent-encodes a value for a URL query string, and turns null into "". For example, "A
        /// &amp; B" becomes "A%20%26%20B".
        /// </summary>
        private static string Esc(object v)
        {
            if (v == null) return "";
            return Uri.EscapeDataString(v.ToString());
        }

        /// <summary>
        /// Opens a web page in the default browser. Company name, code, registration number,
        /// address with county, account and bank are passed as escaped query parameters.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process OpenIt = new System.Diagnostics.Process();
            // The Mono.Runtime type exists only when running under Mono. In that case xdg-open is
            // used instead of explorer.exe.
            OpenIt.StartInfo.FileName = Type.GetType("Mono.Runtime") == null ? "explorer.exe" : "xdg-open";
            OpenIt.StartInfo.Arguments = "\"https://www.invoicing-vendor.example/default.aspx?page=sms&nume=" + Esc(K.d.NumeFirma) + "&cod=" + Esc(K.d.Cod) + "&nrreg=" + Esc(K.d.Reg) + "&adresa=" + Esc(K.d.Sediul + " " + K.d.Judet) + "&cont=" + Esc(K.d.Cont) + "&banca=" + Esc(K.d.Banca) + "&tel=-\"";
            OpenIt.Start();
        }

        private void ComboLot_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboNeg_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboAct_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        /// <summary>
        /// Saves the delivery note and pro forma group: IdVal 44, 801, 802 and 908 to 911.
        /// </summary>
        private void button23_Click(object sender, EventArgs e)
        {
            MidBase M = new MidBase(Conect);
            M.BDCurenta = "BD";
            string sql = "";
            Criptare Cr = new Criptare();
            bool Ok = true;

            sql = "delete from date_firma where IdVal in (44,801,802,908,909,910,911) and IdFirma=" + IdFirma;
            bool Ok1 = M.ExecSqlFara(sql);
            // Unlike button18_Click, a failed delete only shows the error. Execution then
            // continues with the insert, the result message and the reload.
            if (!Ok1)
            {
                new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
            }

            sql = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
            ArrayList Lista = new ArrayList();
            ArrayList Reg = new ArrayList();

            Reg.AddRange(new string[] { ObsAT.Text.ToString(), "801", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { ObsPT.Text.ToString(), "802", IdFirma.ToString() });
            Lista.Add(Reg);
            string cod = "0";
            // Only SelectedIndex 1 stores "1". Index 0, any higher index, or no selection (-1) all
            // store "0".
            if (ComboAvizTVA.SelectedIndex == 1) cod = "1";
            Reg = new ArrayList();
            Reg.AddRange(new string[] { cod.ToString(), "44", IdFirma.ToString() });
            Lista.Add(Reg);

            cod = "0";
            if (CantitateTAviz.Checked) cod = "1";
            Reg = new ArrayList();
            Reg.AddRange(new string[] { cod.ToString(), "908", IdFirma.ToString() });
            Lista.Add(Reg);
            
            cod = "0";
            if (GreutateTAviz.Checked) cod = "1";
            Reg = new ArrayList();
            Reg.AddRange(new string[] { cod.ToString(), "909", IdFirma.ToString() });
            Lista.Add(Reg);

            cod = "0";
            if (CantitateTPrf.Checked) cod = "1";
            Reg = new ArrayList();
            Reg.AddRange(new string[] { cod.ToString(), "910", IdFirma.ToString() });
            Lista.Add(Reg);

            cod = "0";
            if (GreutateTPrf.Checked) cod = "1";
            Reg = new ArrayList();
            Reg.AddRange(new string[] { cod.ToString(), "911", IdFirma.ToString() });
            Lista.Add(Reg);

            Ok = M.ExecSqlTransaction(Lista, sql);
            try
            {
                if (Ok == false) new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                else
                {
                    ModTabAP = false;
                    Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - Avize - Proforme", Utilizator.nume + " a modificat datele de configurare : Avize - Proforme", Conect);
                    new MessageBoxF(2, "S-au introdus datele de configurare : Avize - Proforme !!!", "Mesaj !!!").ShowDialog();
                }
            }
            catch { }
            string GV1 = GlobalClass.GlobalVar;
            GlobalClass.GlobalVar = "BD";
            K.d.GetDate(Conect, IdFirma, DIR);
            GlobalClass.GlobalVar = GV1;

        }

        private void ObsAT_TextChanged(object sender, EventArgs e)
        {
            ModTabAP = true;
        }

        private void ObsPT_TextChanged(object sender, EventArgs e)
        {
            ModTabAP = true;
        }

        private void ComboAvizTVA_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            ModTabAP = true;
        }

        /// <summary>
        /// Reuses button23_Click, so both buttons save the same group.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {
            button23_Click(sender, e);
        }
        /// <summary>
        /// Saves the offer group, IdVal 900 to 907, with one row for each of the eight offer text
        /// fields.
        /// </summary>
        private void button23_Click_1(object sender, EventArgs e)
        {
            MidBase M = new MidBase(Conect);
            M.BDCurenta = "BD";
            string sql = "";
            Criptare Cr = new Criptare();
            bool Ok = true;

            sql = "delete from date_firma where IdVal in (900,901,902,903,904,905,906,907) and IdFirma=" + IdFirma;
            bool Ok1 = M.ExecSqlFara(sql);
            if (!Ok1)
            {
                new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                // Returning here skips the insert, the Jurnal entry and the reload, and leaves
                // ModTabOF as it was.
                return;
            }

            sql = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
            ArrayList Lista = new ArrayList();
            ArrayList Reg = new ArrayList();

            Reg.AddRange(new string[] { OfertaT.Text.ToString(), "900", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { CO1.Text.ToString(), "901", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { CO2.Text.ToString(), "902", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { CO3.Text.ToString(), "903", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { CO4.Text.ToString(), "904", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { CO5.Text.ToString(), "905", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { CO6.Text.ToString(), "906", IdFirma.ToString() });
            Lista.Add(Reg);
            Reg = new ArrayList();
            Reg.AddRange(new string[] { ObsOfertaT.Text.ToString(), "907", IdFirma.ToString() });
            Lista.Add(Reg);

            Ok = M.ExecSqlTransaction(Lista, sql);
            try
            {
                if (Ok == false) new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                else
                {
                    ModTabOF = false;
                    Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - Oferte", Utilizator.nume + " a modificat datele de configurare : Oferte", Conect);
                    new MessageBoxF(2, "S-au introdus datele de configurare : Oferte !!!", "Mesaj !!!").ShowDialog();
                }
            }
            catch { }
            string GV1 = GlobalClass.GlobalVar;
            GlobalClass.GlobalVar = "BD";
            K.d.GetDate(Conect, IdFirma, DIR);
            GlobalClass.GlobalVar = GV1;
        }

        private void OfertaT_TextChanged(object sender, EventArgs e)
        {
            ModTabOF = true;
        }

        private void CO1_TextChanged(object sender, EventArgs e)
        {
            ModTabOF = true;
        }

        private void CO4_TextChanged(object sender, EventArgs e)
        {
            ModTabOF = true;
        }

        private void CO2_TextChanged(object sender, EventArgs e)
        {
            ModTabOF = true;
        }

        private void CO5_TextChanged(object sender, EventArgs e)
        {
            ModTabOF = true;
        }

        private void CO3_TextChanged(object sender, EventArgs e)
        {
            ModTabOF = true;
        }

        private void CO6_TextChanged(object sender, EventArgs e)
        {
            ModTabOF = true;
        }

        private void ObsOfertaT_TextChanged(object sender, EventArgs e)
        {
            ModTabOF = true;
        }

        /// <summary>
        /// Loads DIR/File/oferta_&lt;IdFirma&gt;.jpg into P1 as a 100 by 50 thumbnail. P1 is
        /// cleared when the file is missing, and also when it cannot be opened or decoded.
        /// </summary>
        private void UpdateImg()
        {
            if (System.IO.File.Exists(DIR + "/File/oferta_" + K.d.IdFirma + ".jpg"))
            {
                Image img;
                FileStream fs = null;
                try
                {
                    fs = new FileStream(DIR + "/File/oferta_" + K.d.IdFirma + ".jpg", FileMode.Open);
                    img = Image.FromStream(fs);
                    // The new Bitmap is an independent copy of the image. Because the thumbnail no
                    // longer depends on the stream, the stream can be closed in finally without
                    // breaking what P1 shows.
                    img = new Bitmap(img, new Size(100, 50));
                }
                catch
                {
                    img = null;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }

                // img is null if the load threw, so a damaged file clears the picture box.
                P1.Image = img;
            }
            else P1.Image = null;
        }

        /// <summary>
        /// Lets the user pick a .jpg file and copies it as this company's offer image, overwriting
        /// any earlier one.
        /// </summary>
        private void button26_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "All|*.jpg";
            openFileDialog1.ShowDialog();

            // If the dialog is cancelled, FileName is empty, File.Exists returns false, and
            // nothing is copied.
            if (System.IO.File.Exists(openFileDialog1.FileName))
            {
                string DIR1 = DIR;
                // When DIR contains conect.txt, its first line, with "date.mid" removed, is used
                // as the base folder for the image. Otherwise DIR itself is used.
                if (System.IO.File.Exists(DIR + "\\conect.txt"))
                {
                    System.IO.StreamReader t = new System.IO.StreamReader(DIR + "\\conect.txt");

                    string txt = t.ReadLine();
                    if (txt != null)
                    {
                        DIR1 = txt.Replace("date.mid", "");
                    }
                    t.Close();
                }

                try
                {
                    // Creates the File subfolder if needed, because File.Copy does not create
                    // directories. Any copy error is swallowed and no message is shown.
                    if (!System.IO.Directory.Exists(DIR1 + "/File")) System.IO.Directory.CreateDirectory(DIR1 + "/File");
                    System.IO.File.Copy(openFileDialog1.FileName, DIR1 + "/File/oferta_" + K.d.IdFirma + ".jpg", true);
                    new MessageBoxF(2, "S-a selectat cu succes imaginea !!!", "Mesaj !!!").ShowDialog();
                    UpdateImg();
                }
                catch { }
            }
            // Restores the process working directory to DIR, since the file dialog can change it.
            System.IO.Directory.SetCurrentDirectory(DIR);

        }

        /// <summary>
        /// Deletes this company's offer image from the folder chosen through conect.txt, the same
        /// way button26_Click chooses it, and then refreshes P1.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            try
            {
                string DIR1 = DIR;
                if (System.IO.File.Exists(DIR + "\\conect.txt"))
                {
                    System.IO.StreamReader t = new System.IO.StreamReader(DIR + "\\conect.txt");

                    string txt = t.ReadLine();
                    if (txt != null)
                    {
                        DIR1 = txt.Replace("date.mid", "");
                    }
                    t.Close();
                }

                if (System.IO.File.Exists(DIR1 + "/File/oferta_" + K.d.IdFirma + ".jpg")) System.IO.File.Delete(DIR1 + "/File/oferta_" + K.d.IdFirma + ".jpg");
            }
            catch (Exception ex)
            {
                // Shows the full exception text in an error dialog. UpdateImg still runs
                // afterwards.
                new MessageBoxF(3, ex.ToString(), "EROARE !!!", "").ShowDialog();
            }
            UpdateImg();
        }

        /// <summary>
        /// Opens the user manual page for this form in a ManualUtilizare window.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            string url = "https://invoicing-vendor.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/meniu-configurare/date-firma/";
            ManualUtilizare Man = new ManualUtilizare();
            Man.Show(url);
        }

        private void groupBox6_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When FS is checked, finds earlier invoice lines that were never deducted from stock and,
        /// if the user agrees, links them to products and a warehouse.
        /// </summary>
        private void FS_Click(object sender, EventArgs e)
        {
            if (FS.CheckState == CheckState.Checked)
            {
                MidBase Mb = new MidBase(Conect);

                // Selects invoice lines with IdProd -1 whose NumeProd matches a Tip 1 product by
                // name, on invoices with Status 0, 1, 4 or 7. Each result row holds the line Id
                // and the product Id.
                string sql = "select A.Id,B.Id from facturi_prod A, produse B,facturi C  where A.IdProd=-1 and B.Tip=1 and A.NumeProd=B.Nume and  A.NrFac=C.NrFac and A.SerieFac=C.SerieFac and C.Status in (0,1,4,7)";
                ArrayList Lista=Mb.ExecSql(sql);
                if (Lista.Count > 0)
                {
                    // A type 4 MessageBoxF leaves the user's answer in GlobalClass.GlobalVar, and
                    // only "DA" goes on to update the lines.
                    new MessageBoxF(4, "S-au detectat din urma produse care nu s-au scazut din stoc !!!\n\nDoriti sa se scada din stoc ce s-a facturat pana acum ?", "Quadatix").ShowDialog();
                    if (GlobalClass.GlobalVar == "DA")
                    {
                        sql = "select Id,Fact,Nume from nir_gestiune where IdFirma=" + K.d.IdFirma;
                        ArrayList l1 = Mb.ExecSql(sql);
                        string gest = "";
                        // Picks the warehouse (gestiune) for the updates. The last row with Fact
                        // "1" wins; if no row has it, the first row's Id is used. For example,
                        // Fact values 0, 1, 0, 1 on rows A, B, C, D select D, and 0, 0 on A, B
                        // select A.
                        for (int i = 0; i < l1.Count; i++)
                        {
                            if (((ArrayList)l1[i])[1].ToString() == "1")
                            {
                                gest = ((ArrayList)l1[i])[0].ToString();
                            }
                            if (gest == "") gest = ((ArrayList)l1[i])[0].ToString();
                        }

                        int k=0;
                        for (int i = 0; i < Lista.Count; i++)
                        {
                            // Rows where either Id is empty are skipped, but they still count in
                            // the total shown below.
                            if (((ArrayList)Lista[i])[0].ToString().Length > 0 && ((ArrayList)Lista[i])[1].ToString().Length > 0)
                            {
                                sql = "update facturi_prod set IdG=" + gest + ",IdProd=" + ((ArrayList)Lista[i])[1].ToString() + " where Id=" + ((ArrayList)Lista[i])[0].ToString();
                                // k counts only updates that MidBase reports as successful, so the
                                // message can show fewer deducted lines than were found.
                                if (Mb.ExecSqlFara(sql)) k++;
                            }
                        }
                        new MessageBoxF(2, "S-au scazut din stoc " + k.ToString() + " pozitii din " + Lista.Count.ToString() + " !", "Mesaj !!!").ShowDialog();

                        // After the updates, button5_Click_1 is called with null arguments.
                        button5_Click_1(null, null);
                    }
                }
            }

        }

        /// <summary>
        /// ComboAccizaTva is visible only while ComboAccize is checked.
        /// </summary>
        private void ComboAccize_CheckedChanged(object sender, EventArgs e)
        {
            if (ComboAccize.Checked)
                ComboAccizaTva.Show();
            else
                ComboAccizaTva.Hide();
        }

        private void CodFiscalT_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void CIFT_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking label79 is the only code in this part of the class that makes CIFT enabled.
        /// </summary>
        private void label79_Click(object sender, EventArgs e)
        {
            CIFT.Enabled = true;
        }
    }
}
