/*
 * Tracks unsaved edits on the DateFF configuration form and carries out its buttons. Most handlers
 * only raise one of the ModTabFactura, ModTabStoc, ModTabPrg or ModTabDate flags when a control on
 * the matching tab changes. button11_Click_1 stores the program settings as rows of date_firma for
 * the current IdFirma, reloads them into the shared K.d object and clears ModTabPrg. Other buttons
 * print blank invoice, delivery-note and receipt forms through PrintFactura, open the image,
 * barcode and cash-register setup windows, pick a new database file, switch the active company, or
 * wipe all stock documents after copying the database file, optionally rebuilding one
 * opening-stock NIR per gestiune from stock read beforehand. Dialog answers come back through
 * GlobalClass.GlobalVar, which each flow clears before asking.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

namespace MimeDor
{
    public partial class DateFF : Form
    {
        /// <summary>
        /// Every handler from here through ComboPTVA_CheckedChanged only sets ModTabFactura,
        /// marking the invoice settings as edited; it is a plain assignment, so repeated events do
        /// no harm.
        /// </summary>
        private void TitluT_TextChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void NrT_TextChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void Obs1T_TextChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;

        }

        private void Obs2T_TextChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;

        }

        private void Obs3T_TextChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void PFA_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void PFT_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void SF_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void ColC_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void DS_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void NrZileS_TextChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void MP_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void DP_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void CodP_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void CodPD_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void SdP_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void SSCh_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void OraC_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void CursC_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void PersLC_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void PersL_TextChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void ObsF_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        private void ComboPTVA_CheckedChanged(object sender, EventArgs e)
        {
            ModTabFactura = true;
        }

        /// <summary>
        /// FS and the stock combos below, up to ComboAviz, only set ModTabStoc, so any change on
        /// those controls marks the stock settings as edited.
        /// </summary>
        private void FS_CheckedChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboST0_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboPret_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboNIR_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboNIRV_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboSer_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboPrintS_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboNirNr_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboFacturare_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        private void ComboAviz_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabStoc = true;
        }

        /// <summary>
        /// From here through ComboCant, and again in ComboAvizTVA_SelectedIndexChanged, handlers
        /// set ModTabPrg; button11_Click_1 resets it to false only after its transaction succeeds,
        /// so a failed save leaves the settings marked as edited.
        /// </summary>
        private void ComboSelTva_CheckedChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void ComboPrint_CheckedChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void GrupC_CheckedChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void AutoComC_CheckedChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void ComboAfis_CheckedChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void ComboExp_CheckedChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void ComboPers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void ComboFac_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void ChitantaC_CheckedChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void ComboZec_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void ComboCant_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
       
        private void button12_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens ConfImg modally, handing it the connection, the shared settings object K.d, the
        /// working folder DIR and the user Us, with FerDateF pointing back to this form; execution
        /// resumes here only after the dialog closes.
        /// </summary>
        private void button13_Click_1(object sender, EventArgs e)
        {
            ConfImg frm = new ConfImg();
            frm.Conect = this.Conect;
            frm.DF = this.K.d;
            frm.DIR = DIR;
            frm.uu = Us;
            frm.FerDateF = this;
            frm.ShowDialog();
        }

        /// <summary>
        /// Same hand-off as button13_Click_1, but for ConfBare, also shown modally.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            ConfBare frm = new ConfBare();
            frm.Conect = this.Conect;
            frm.DF = this.K.d;
            frm.DIR = DIR;
            frm.uu = Us;
            frm.FerDateF = this;
            frm.ShowDialog();
        }

        /// <summary>
        /// ConfCASA is opened with Show, not ShowDialog, so this handler returns at once and both
        /// windows stay usable; only FerDateF is passed, with no connection or settings.
        /// </summary>
        private void button8_Click_1(object sender, EventArgs e)
        {
            ConfCASA frm = new ConfCASA();
            frm.FerDateF = this;
            frm.Show();
        }

        /// <summary>
        /// Lets the user pick a database file anywhere on disk. If the dialog is cancelled,
        /// FileName stays empty, File.Exists returns false and nothing happens.
        /// </summary>
        private void button10_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog dlg2 = new OpenFileDialog();
            dlg2.InitialDirectory = "c:\\";
            dlg2.Filter = "All|*.*";
            dlg2.ShowDialog();
            if (System.IO.File.Exists(dlg2.FileName))
            {
                // VerificaBaza decides whether the chosen file is accepted; on success the user is
                // told a restart is needed, label10 is cleared and GetBaza is called again.
                bool b = VerificaBaza(dlg2.FileName);
                if(b)
                {
                    new MessageBoxF(2, "S-a setat conexiunea la baza de date de pe Server !!!\nTrebuie sa iesiti si sa intrati din nou in program pentru a fi conectat la noua baza de date (la Server) !!!", "Mesaj !!!").ShowDialog();
                    label10.Text = "";
                    this.GetBaza();
                }
                else
                {
                    new MessageBoxF(3, "Nu ati selectat o baza de date valida !!!\nVerificati daca sunt date drepturi de FULL ACCES la baza de date in retea !!!", "Mesaj !!!").ShowDialog();

                }
            }
        }

        private void ComboFirme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only while both the combo and groupBox3 are visible; selection changes made
            // while either is hidden are ignored.
            if (ComboFirme.Visible && groupBox3.Visible)
            {
                // UpdateDate is raised even when the index is -1 or the update below fails.
                UpdateDate = true;
                int idfi = this.ComboFirme.SelectedIndex;
                // SelectedIndex is -1 when nothing is selected; otherwise it indexes IdFirme,
                // which must hold the company ids in the same order as the combo items.
                if (idfi != -1)
                {
                    MidBase bas = new MidBase(Conect);
                    // The chosen company id is written to the admin row named IdFirma, so the
                    // selection is stored in the database and not only in memory.
                    string comanda = "update admin set Valoare='" + IdFirme[idfi].ToString() + "' where Nume='IdFirma'";
                    bool b = bas.ExecSqlFara(comanda);
                    if (b)
                    {
                        // Local state and the main form mm change only after the database update
                        // succeeds. UpdateDateFirma runs before Panel3 is set, so the panel shows
                        // NumeFT as it stands after that call.
                        IdFirma = IdFirme[idfi].ToString();
                        mm.IdFirma = IdFirma;
                        this.UpdateDateFirma();
                        mm.Panel3.Text = NumeFT.Text;
                    }
                    else
                    {
                        new MessageBoxF(3, "Nu se poate schimba firma !!!", "ATENTIE !!!").ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Prints a blank invoice: DateFirma fields hold spaces or dotted placeholders so the
        /// customer boxes print empty, and the empty list LD1_1 is passed as the product lines.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            DateFirma dddd = new DateFirma();
            dddd.TVA = "Cota TVA : ";
            ArrayList LD1_1 = new ArrayList();
            // P and Mon are set on the shared K.d object and are not restored afterwards, unlike
            // Titlu in button16_Click.
            K.d.P = "PJ";
            K.d.Mon = "RON";
            dddd.MP = "                  .";
            dddd.DP = "                  .";
            dddd.Reg = "            ";
            dddd.Cod = "            ";
            dddd.Judet = "             ";
            dddd.Sediul = "                     ";
            PrintFactura PrintF = new PrintFactura(K.d, dddd, LD1_1, "", "", "", "-", DateTime.Now, DateTime.Now, Utilizator.nume + " " + Utilizator.CNP);
            PrintF.PrintP = K.d.PrintPreview;
            // The layout is picked from K.d.MP. A six-character value selects Factura() with PDF
            // turned off. Otherwise 1, 11, 111, 3, 13, 113 and the empty string use PrintA4_2_0,
            // the codes 2, 12, 112, 4, 14, 114 use PrintA4_1_0, and 5, 15, 115 use PrintA4_3_0;
            // e.g. MP "12" prints with PrintA4_1_0. Any other value prints nothing, yet the
            // journal entry below is still written.
            if (K.d.MP.Length == 6)
            {
                PrintF.PDF = false;
                PrintF.Factura();
            }
            else
                if (K.d.MP == "1" || K.d.MP == "11" || K.d.MP == "111" || K.d.MP == "")
                {
                    PrintF.PrintA4_2_0();
                }
                else
                    if (K.d.MP == "2" || K.d.MP == "12" || K.d.MP == "112")
                    {
                        PrintF.PrintA4_1_0();
                    }
                    else
                        if (K.d.MP == "3" || K.d.MP == "13" || K.d.MP == "113")
                        {
                            PrintF.PrintA4_2_0();
                        }
                        else
                            if (K.d.MP == "4" || K.d.MP == "14" || K.d.MP == "114")
                            {
                                PrintF.PrintA4_1_0();
                            }
                            else
                                if (K.d.MP == "5" || K.d.MP == "15" || K.d.MP == "115")
                                {
                                    PrintF.PrintA4_3_0();
                                }
            // Logged under K.d.IdFirma, where most handlers here use this.IdFirma.
            Jurnal.Adauga(K.d.IdFirma, Utilizator.nume, "Printare factura blanco", Utilizator.nume + " a printat o factura blanco.", Conect);
        }

        /// <summary>
        /// Saves the program settings: each one becomes a date_firma row (Valoare, IdVal, IdFirma)
        /// after the existing rows for those IdVal values are deleted for this company.
        /// </summary>
        private void button11_Click_1(object sender, EventArgs e)
        {
            MidBase bas = new MidBase(Conect);
            bas.BDCurenta = "BD";
            string comanda = "";
            Criptare cr = new Criptare();
            bool ba = true;
            // This list names exactly the 24 IdVal values inserted below, so afterwards each
            // setting has a single row per company; a new setting must be added both here and to
            // tr. The delete runs on its own, ahead of the insert transaction.
            comanda = "delete from date_firma where IdVal in (28,30,33,34,35,37,38,39,41,42,43,45,47,48,49,70,71,72,73,74,75,76,77,78) and IdFirma=" + this.IdFirma;
            bool bbb = bas.ExecSqlFara(comanda);
            if (!bbb)
            {
                new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
            }
            else
            {
                // tr collects one three-string list per row, in the order Valoare, IdVal, IdFirma,
                // matching @p0, @p1 and @p2 of this statement.
                comanda = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
                // Decimal places default to "2" when ComboZec has no selection; ComboCant below
                // uses the same default for IdVal 30.
                string s = "2";
                if (this.ComboZec.SelectedIndex != -1)
                    s = ComboZec.Text;
                ArrayList tr = new ArrayList();
                ArrayList g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "28", IdFirma });
                tr.Add(g);
                s = DirAltT.Text;
                g = new ArrayList();
                // Single quotes in the DirAltT text are doubled before it is stored under IdVal
                // 74.
                g.AddRange(new string[] { s.ToString().Replace("'","''"), "74", IdFirma });
                tr.Add(g);
                s = "2";
                if (this.ComboCant.SelectedIndex != -1)
                    s = ComboCant.Text;
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "30", IdFirma });
                tr.Add(g);
                // IdVal 72 gets ComboPFT as an integer, or -1 when nothing is selected or the text
                // is not a whole number, because the conversion error is swallowed.
                int x = -1;
                if (this.ComboPFT.SelectedIndex != -1)
                {
                    try
                    {
                        x = Convert.ToInt32(this.ComboPFT.Text);
                    }
                    catch
                    {
                    }
                }
                g = new ArrayList();
                g.AddRange(new string[] { x.ToString(), "72", IdFirma });
                tr.Add(g);
                s = "NU";
                if (this.GrupC.CheckState == CheckState.Checked)
                    s = "DA";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "41", IdFirma });
                tr.Add(g);
                s = "NU";
                if (this.ComboAfis.CheckState == CheckState.Checked)
                    s = "DA";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "42", IdFirma });
                tr.Add(g);
                // ComboExp also switches K.ToolTip1 on or off right away, before the save is known
                // to succeed.
                s = "NU";
                if (this.ComboExp.CheckState == CheckState.Checked)
                {
                    s = "DA";
                    K.ToolTip1.Active = true;
                }
                else
                    K.ToolTip1.Active = false;
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "43", IdFirma });
                tr.Add(g);
                // Check boxes are stored as "DA"/"NU" for IdVal 41 to 43 and as "1"/"0" for the
                // rest; only CheckState.Checked counts, so an indeterminate box is stored as off.
                s = "0";
                if (this.ComboSelTva.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "38", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.ComboPrint.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "39", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.AutoComC.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s, "35", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.NirCh.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s, "78", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.SugComC.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s, "47", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.SugComStoc.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s, "49", IdFirma });
                tr.Add(g);
                g = new ArrayList();
                // BackupT text is stored under IdVal 48 as typed, with no default.
                g.AddRange(new string[] { BackupT.Text, "48", IdFirma });
                tr.Add(g);

                s = "0";
                // ComboPers stores "1" only for index 1; any other index, including -1, stores
                // "0".
                if (ComboPers.SelectedIndex == 1)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "33", IdFirma });
                tr.Add(g);
                s = "0";
                // ComboFac indexes 1, 2 and 3 map to the same digit; index 0 or no selection
                // stores "0".
                if (ComboFac.SelectedIndex == 1)
                    s = "1";
                else
                    if (ComboFac.SelectedIndex == 2)
                        s = "2";
                    else
                        if (ComboFac.SelectedIndex == 3)
                            s = "3";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "37", IdFirma });
                tr.Add(g);
                s = "0";
                if (ChitantaC.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "34", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.ComboConex.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "73", IdFirma });
                tr.Add(g);
                // FidelT is stored as a whole number with any % removed, e.g. "5%" becomes "5".
                // Text that is not an integer, such as "5.5", makes the conversion throw and
                // leaves "0".
                s = "0";
                try
                {
                    if (this.FidelT.Text.Length > 0)
                    {
                        s = ((decimal)Convert.ToInt32(this.FidelT.Text.ToString().Replace("%",""))).ToString();
                    }
                }
                catch
                {
                }
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "45", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.CheckOpt.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "70", IdFirma });
                tr.Add(g);
                // When CheckOpt is off, optimizare_stoc and optimizare_stoc_prod are emptied at
                // once, with no company filter, before the settings transaction runs.
                if (s == "0")
                {
                    comanda = "delete from optimizare_stoc";
                    bas.ExecSqlFara(comanda);
                    comanda = "delete from optimizare_stoc_prod";
                    bas.ExecSqlFara(comanda);
                }
                s = "0";
                if (this.CheckNom.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "71", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.CheckPretMod.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "75", IdFirma });
                tr.Add(g);
                // SecundeT is read as a decimal in the current culture, multiplied by 1000 and
                // rounded; e.g. "0.3" gives 300 and "1.25" gives 1250. GlobalNrSecundeDelay takes
                // the new value immediately, even if the save later fails. Empty or unreadable
                // text stores "300" and leaves GlobalNrSecundeDelay unchanged.
                s = "300";
                try
                {
                    int secunde = 300;
                    if (this.SecundeT.Text.Length > 0)
                    {
                        GlobalClass.GlobalNrSecundeDelay = secunde = Convert.ToInt32(Math.Round(Convert.ToDecimal(this.SecundeT.Text) * Convert.ToDecimal("1000"), 0));
                        s = secunde.ToString().ToString();
                    }
                }
                catch
                {
                }
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "76", IdFirma });
                tr.Add(g);
                s = "0";
                if (this.OptimizareBD.CheckState == CheckState.Checked)
                    s = "1";
                g = new ArrayList();
                g.AddRange(new string[] { s.ToString(), "77", IdFirma });
                tr.Add(g);

                comanda = "insert into date_firma (Valoare,IdVal,IdFirma) values (@p0,@p1,@p2)";
                // All rows go through one ExecSqlTransaction call with the same statement, and ba
                // carries its outcome into the messages below.
                ba = bas.ExecSqlTransaction(tr, comanda);
                try
                {
                    if (!ba)
                        new MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
                    else
                    {
                        ModTabPrg = false;
                        Jurnal.Adauga(IdFirma, Utilizator.nume, "Modificare Configurare - Functionalitate Program", Utilizator.nume + " a modificat datele de configurare : functionalitate program", Conect);
                        new MessageBoxF(2, "S-au introdus datele de configurare : functionalitate program !!!", "Mesaj !!!").ShowDialog();
                    }
                }
                catch
                {
                }
                // K.d is reloaded from the database whether or not the save succeeded. GlobalVar
                // is set to "BD" only for this GetDate call, and its previous value is put back
                // afterwards.
                string a = GlobalClass.GlobalVar;
                GlobalClass.GlobalVar = "BD";
                this.K.d.GetDate(Conect, this.IdFirma, DIR);
                GlobalClass.GlobalVar = a;
            }
        }

        /// <summary>
        /// Deletes all stock documents of the company after two confirmations. Each answer is read
        /// back from GlobalClass.GlobalVar, which is cleared before the dialog so a stale "DA" is
        /// not taken as consent.
        /// </summary>
        private void button9_Click_2(object sender, EventArgs e)
        {
            MessageBoxF dd = new MessageBoxF("ATENTIE !!!", "Se vor sterge toate stocurile din program. \n\nDoriti stergerea stocurilor ??", 4, "Daca apasati pe 'DA' se vor sterge toate Nirurile si tot ce tine de stoc.\nDaca apasati pe 'NU' se va iesi din fereastra fara a sterge nimic.");
            GlobalClass.GlobalVar = "";
            dd.ShowDialog();
            if (GlobalClass.GlobalVar == "DA")
            {
                GlobalClass.GlobalVar = "";
                // The second answer stays in GlobalVar and decides whether the current stock is
                // carried over as opening NIRs; it is read again after all the deletes.
                dd = new MessageBoxF("ATENTIE !!!", "Doriti pastrarea stocului actual din program ca stoc initial ?", 4, "Daca apasati pe 'NU' stocul va fi 0 la fiecare produs.\nDaca apasati pe 'DA' se va sterge istoricul stocurilor si se va pastra stocul actual.");
                dd.ShowDialog();
                // The database file path defaults to DIR/date.mid and is replaced by the first
                // line of conect.txt when that file exists and has one.
                string pa = DIR + "/date.mid";
                if (File.Exists(DIR + "\\conect.txt"))
                {
                    StreamReader sr = new StreamReader(DIR + "\\conect.txt");
                    string path = sr.ReadLine();
                    if (path != null) { pa = path; }
                }
                try
                {
                    // Before anything is deleted, the file is copied to DIR/Backup and to a Backup
                    // folder beside the database, named with the yyyy_MM_dd__HH_mm_ss timestamp
                    // followed by "del". Any failure in these copies is swallowed and the deletion
                    // goes ahead.
                    string data = System.DateTime.Now.ToString("yyyy_MM_dd__HH_mm_ss");
                    string dr = DIR + "/Backup";
                    if (!Directory.Exists(dr))
                        Directory.CreateDirectory(dr);
                    File.Copy(pa, dr + "/" + data + "del");
                    // The folder beside the database is found by cutting "date.mid" out of the
                    // path, e.g. C:\Data\date.mid gives C:\Data\/Backup.
                    string cpy = pa.Replace("date.mid", "") + "/Backup";

                    if (!Directory.Exists(cpy))
                        Directory.CreateDirectory(cpy);
                    File.Copy(pa, cpy + "/" + data + "del");
                }
                catch
                { }
                MidBase bas = new MidBase(Conect);
                ArrayList Le = new ArrayList();
                Gestiune ge = null;
                // Current stock is captured into Le now, while the stock documents still exist;
                // the deletes below remove them.
                if (GlobalClass.GlobalVar == "DA")
                {
                    ge = new Gestiune(this.IdFirma, this.Conect, this.K.d.nr_zec, this.K.d.nr_zec_cant);
                    Le = ge.GetStoc("-1", "-1", new DateTime(1900, 1, 1), new DateTime(1900, 1, 1), true);
                }
                // NIR lines are deleted one NIR at a time, then the NIR headers of the company.
                string comanda = "select Id from Nir where IdFirma=" + IdFirma;
                ArrayList trec = bas.ExecSql(comanda);
                for (int i = 0; i < trec.Count; i++)
                {
                    comanda = "delete from nir_prod where IdNir=" + ((ArrayList)trec[i])[0].ToString();
                    bas.ExecSqlFara(comanda);
                }
                comanda = "delete from nir where IdFirma=" + IdFirma;
                bas.ExecSqlFara(comanda);

                comanda = "select Id from raport_productie where IdFirma=" + IdFirma;
                trec = bas.ExecSql(comanda);
                // The IN list starts with 0 so it stays valid when the company has no reports: no
                // rows gives IN (0), ids 5 and 9 give IN (0,5,9). Receipts and price-change
                // records below use the same pattern.
                comanda = "delete from raport_productie_prod where IdRaport in (0";
                for (int i = 0; i < trec.Count; i++)
                    comanda += "," + ((ArrayList)trec[i])[0].ToString();
                comanda += ")";
                bas.ExecSqlFara(comanda);
                comanda = "delete from raport_productie where IdFirma=" + IdFirma;
                bas.ExecSqlFara(comanda);

                comanda = "select Id from bon where IdFirma=" + IdFirma;
                trec = bas.ExecSql(comanda);
                comanda = "delete from bon_prod where IdBon in (0";
                for (int i = 0; i < trec.Count; i++)
                    comanda += "," + ((ArrayList)trec[i])[0].ToString();
                comanda += ")";
                bas.ExecSqlFara(comanda);
                comanda = "delete from bon where IdFirma=" + IdFirma;
                bas.ExecSqlFara(comanda);

                comanda = "select Id from pv_modificare_pret where IdFirma=" + IdFirma;
                trec = bas.ExecSql(comanda);
                comanda = "delete from pv_modificare_pret_prod where IdPV in (0";
                for (int i = 0; i < trec.Count; i++)
                    comanda += "," + ((ArrayList)trec[i])[0].ToString();
                comanda += ")";
                bas.ExecSqlFara(comanda);
                comanda = "delete from pv_modificare_pret where IdFirma=" + IdFirma;
                bas.ExecSqlFara(comanda);
                // Invoice lines are kept but unlinked from gestiune and product by setting IdG and
                // IdProd to -1.
                comanda = "update facturi_prod set IdG=-1,IdProd=-1 where IdFirma=" + IdFirma;
                bas.ExecSqlFara(comanda);

                if (GlobalClass.GlobalVar == "DA")
                {
                    try
                    {
                        ArrayList GestiuniV = new ArrayList();
                        ArrayList Nirruri = new ArrayList();
                        ArrayList ValorileT = new ArrayList();
                        ArrayList ValorileTva = new ArrayList();
                        // One opening NIR is created per gestiune of the company, in name order,
                        // numbered 1, dated today, with zero values that are corrected once its
                        // lines are written.
                        comanda = "select Id from nir_gestiune where IdFirma=" + K.d.IdFirma + " order by Nume collate nocase";
                        trec = bas.ExecSql(comanda);
                        for (int i = 0; i < trec.Count; i++)
                        {
                            comanda = "insert into nir (Nr,An,Luna,Zi,Furnizor,Auto,TipDoc,NrDoc,Valoare,IdFirma,IdG,ValoareTva) values ('1','" + DateTime.Now.Year.ToString() + "','" + DateTime.Now.Month.ToString() + "','" + DateTime.Now.Day.ToString() + "','Stoc initial','-','-','-','0','" + K.d.IdFirma + "','" + ((ArrayList)trec[i])[0].ToString() + "','0')";
                            bool v = bas.ExecSqlFara(comanda);
                            if (!v)
                            {
                                new MessageBoxF(3, "S-au sters stocurile dar nu se poate salva stocul initial !!!", "ERAORE").ShowDialog();
                                return;
                            }
                            // The new NIR's Id is looked up by IdG alone; the loop keeps the Id
                            // from the last row returned, and -1 means no row came back.
                            comanda = "select Id from nir where IdG=" + ((ArrayList)trec[i])[0].ToString();
                            ArrayList al = bas.ExecSql(comanda);
                            string nir = "-1";
                            for (int u = 0; u < al.Count; u++)
                                nir = ((ArrayList)al[u])[0].ToString();
                            // Returning here leaves the stocks deleted and skips the journal entry
                            // and the clearing of the optimizare_stoc tables at the end.
                            if (nir == "-1")
                            {
                                new MessageBoxF(3, "S-au sters stocurile dar nu se poate salva stocul initial !!!", "ERAORE").ShowDialog();
                                return;
                            }
                            // GestiuniV, Nirruri, ValorileT and ValorileTva are parallel lists:
                            // index k holds one gestiune, its opening NIR and the running totals
                            // for that NIR.
                            GestiuniV.Add(((ArrayList)trec[i])[0].ToString());
                            Nirruri.Add(nir);
                            ValorileT.Add(Decimal.Zero);
                            ValorileTva.Add(Decimal.Zero);
                        }
                        // Lines are written only when Le has entries, and only for products whose
                        // GlobalTipProd entry is "1"; GlobalIdPro4CL, GlobalTipProd and
                        // GlobalUmProd are read by the same index i.
                        if (Le.Count > 0)
                        {
                            for (int i = 0; i < GlobalClass.GlobalIdPro4CL.Count; i++)
                            {
                                if (GlobalClass.GlobalTipProd[i].ToString() == "1")
                                {
                                    // Each ObStoc returned is matched to an opening NIR by its
                                    // IdG; entries whose gestiune is not in GestiuniV are skipped.
                                    ArrayList SStoc = ge.StocCalculatTotal(GlobalClass.GlobalIdPro4CL[i].ToString(), "-1", new DateTime(1900, 1, 1), false, false, new DateTime(1900, 1, 1), Le, this.K.d.STOCtip);
                                    for (int j = 0; j < SStoc.Count; j++)
                                    {
                                        int poz = -1;
                                        for (int k = 0; k < GestiuniV.Count; k++)
                                            if (GestiuniV[k].ToString() == ((ObStoc)SStoc[j]).IdG.ToString())
                                                poz = k;
                                        if (poz != -1)
                                        {
                                            // The remaining quantity is written as CantD, CantR
                                            // and CantRamasa, and TVAU and TVAV are PUCT minus
                                            // PUFT for the _int and _ies values; e.g. PUFT_int 10
                                            // and PUCT_int 11.9 give TVAU 1.9. The currency is
                                            // fixed to RON.
                                            comanda = "insert into nir_prod (IdNir,IdProd,UM,PretUF,TVAU,PretUC,ValoareUF,ValoareUC,Mon,PretVF,TVAV,PretVC,ValoareVF,ValoareVC,CantD,CantR,CantRamasa) values ('" + Nirruri[poz].ToString() + "','" + GlobalClass.GlobalIdPro4CL[i].ToString() + "','" + GlobalClass.GlobalUmProd[i].ToString() + "','" + ((ObStoc)SStoc[j]).PUFT_int.ToString() + "','" + (((ObStoc)SStoc[j]).PUCT_int - ((ObStoc)SStoc[j]).PUFT_int).ToString() + "','" + ((ObStoc)SStoc[j]).PUCT_int.ToString() + "','" + ((ObStoc)SStoc[j]).VFT_int.ToString() + "','" + ((ObStoc)SStoc[j]).VCT_int.ToString() + "','RON','" + ((ObStoc)SStoc[j]).PUFT_ies.ToString() + "','" + (((ObStoc)SStoc[j]).PUCT_ies - ((ObStoc)SStoc[j]).PUFT_ies).ToString() + "','" + ((ObStoc)SStoc[j]).PUCT_ies.ToString() + "','" + ((ObStoc)SStoc[j]).VFT_ies.ToString() + "','" + ((ObStoc)SStoc[j]).VCT_ies.ToString() + "','" + ((ObStoc)SStoc[j]).CantitateRamasa.ToString() + "','" + ((ObStoc)SStoc[j]).CantitateRamasa.ToString() + "','" + ((ObStoc)SStoc[j]).CantitateRamasa.ToString() + "')";
                                            bas.ExecSqlFara(comanda);
                                            // VFT_int and VCT_int are summed per gestiune into the
                                            // totals written back to each NIR header below.
                                            ValorileT[poz] = (decimal)ValorileT[poz] + ((ObStoc)SStoc[j]).VFT_int;
                                            ValorileTva[poz] = (decimal)ValorileTva[poz] + ((ObStoc)SStoc[j]).VCT_int;
                                        }
                                    }
                                }
                            }
                            for (int i = 0; i < Nirruri.Count; i++)
                            {
                                comanda = "update nir set Valoare='" + ValorileT[i].ToString() + "',ValoareTva='" + ValorileTva[i].ToString() + "' where Id=" + Nirruri[i].ToString();
                                bas.ExecSqlFara(comanda);
                            }
                        }
                    }
                    catch
                    {
                        // Any exception while building the opening stock clears GlobalVar, so the
                        // final message and journal entry report a plain deletion.
                        new MessageBoxF(3, "S-au sters stocurile dar nu se poate salva stocul initial !!!", "ERAORE").ShowDialog();
                        GlobalClass.GlobalVar = "";
                    }
                }
                // GlobalVar still holds the answer to the second dialog here, unless the initial
                // stock could not be saved, so the message matches the outcome.
                if (GlobalClass.GlobalVar == "DA")
                {
                    Jurnal.Adauga(IdFirma, Utilizator.nume, "Stergere Stocuri cu preluare stoc initial", Utilizator.nume + " a sters toate stocurile din program cu preluare stoc initial.", Conect);
                    new MessageBoxF(2, "S-au sters toate stocurile din program si s-a preluat stocul initial !!!", "Mesaj !!!").ShowDialog();
                }
                else
                {
                    Jurnal.Adauga(IdFirma, Utilizator.nume, "Stergere Stocuri", Utilizator.nume + " a sters toate stocurile din program.", Conect);
                    new MessageBoxF(2, "S-au sters toate stocurile din program !!!", "Mesaj !!!").ShowDialog();
                }
                // The optimizare_stoc tables are emptied, with no company filter, after every run
                // that gets this far, whichever answer was given.
                comanda = "delete from optimizare_stoc";
                bas.ExecSqlFara(comanda);
                comanda = "delete from optimizare_stoc_prod";
                bas.ExecSqlFara(comanda);
            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            // Users with tip 1 need the access right "323" from AccesFer; every other tip goes
            // straight to printing.
            if (Utilizator.tip == 1 && !Utilizator.AccesFer("323"))
            {
                new MessageBoxF(0, "Nu aveti acces la aceasta optiune !!!", "ATENTIE  !!!", "Pentru a modifca dreptuile de acces intrati la Configurare - Date Firma - modificare drepturi de acces").ShowDialog();
            }
            else
            {
                // Prints a blank receipt: DateFirma fields hold dotted placeholders where company
                // data would go.
                DateFirma dddd = new DateFirma();
                dddd.NumeFirma = " ............................................................................ ";
                dddd.Cod = " ................................. ";
                dddd.Reg = " ................................. ";
                dddd.Sediul = " .................................................................. ";
                dddd.Judet = " .................... ";
                // The amount passed is 0, and Mon is set to RON on the shared K.d, where it stays.
                decimal dd = 0;
                K.d.Mon = "RON";
                PrintFactura PrintF = new PrintFactura(K.d, dddd, dd, "", "", DateTime.Now, "", Utilizator.nume + " " + Utilizator.CNP, "");
                PrintF.PrintA4_0_2();
                Jurnal.Adauga(IdFirma, Utilizator.nume, "Printare chitanta blanco", Utilizator.nume + " a printat o chitanta blanco.", Conect);
            }
        }

        private void ComboAvizTVA_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabPrg = true;
        }

        /// <summary>
        /// County changes, by selection or by typing, mark the company-data tab through ModTabDate.
        /// </summary>
        private void JudetT_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModTabDate = true;
        }

        private void JudetT_TextChanged_1(object sender, EventArgs e)
        {
            ModTabDate = true;
        }

        /// <summary>
        /// Prints a blank delivery note, choosing the layout from K.d.MP the same way
        /// button4_Click_1 does.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            DateFirma dddd = new DateFirma();
            dddd.TVA = " ";
            ArrayList LD1_1 = new ArrayList();
            K.d.P = "PJ";
            K.d.Mon = "RON";
            dddd.MP = "                  .";
            dddd.DP = "                  .";
            dddd.Reg = "            ";
            dddd.Cod = "            ";
            dddd.Judet = "             ";
            dddd.Sediul = "                     ";
            // Titlu is swapped for the note heading only while printing and restored afterwards,
            // whereas P and Mon stay changed on K.d.
            String s1 = K.d.Titlu;
            K.d.Titlu = "AVIZ DE INSOTIRE A MARFII";
            PrintFactura PrintF = new PrintFactura(K.d, dddd, LD1_1, "          ", "          ", "", "", DateTime.Now, DateTime.Now, Utilizator.nume + " " + Utilizator.CNP);
            PrintF.PrintP = K.d.PrintPreview;
            if (K.d.MP.Length == 6)
            {
                PrintF.PDF = false;
                PrintF.Factura();
            }
            else
                if (K.d.MP == "1" || K.d.MP == "11" || K.d.MP == "111" || K.d.MP == "")
                {
                    PrintF.PrintA4_2_0();
                }
                else
                    if (K.d.MP == "2" || K.d.MP == "12" || K.d.MP == "112")
                    {
                        PrintF.PrintA4_1_0();
                    }
                    else
                        if (K.d.MP == "3" || K.d.MP == "13" || K.d.MP == "113")
                        {
                            PrintF.PrintA4_2_0();
                        }
                        else
                            if (K.d.MP == "4" || K.d.MP == "14" || K.d.MP == "114")
                            {
                                PrintF.PrintA4_1_0();
                            }
                            else
                                if (K.d.MP == "5" || K.d.MP == "15" || K.d.MP == "115")
                                {
                                    PrintF.PrintA4_3_0();
                                }
            K.d.Titlu = s1;
            Jurnal.Adauga(K.d.IdFirma, Utilizator.nume, "Printare aviz blanco", Utilizator.nume + " a printat un aviz blanco.", Conect);
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }
    }
}
