/*
 * Configures, per firm, two invoice background images and a stamp-and-signature image, and whether
 * each appears on printed and on PDF invoices. Images are kept as jpg files in a File folder keyed
 * by DF.IdFirma; a single underscore in the name ("f1_", "f2_") marks combo option 0 and a double
 * one ("f1__", "f2__") marks option 1. Choosing, removing or switching an option copies, deletes
 * or renames these files, and then UpdateImg reloads the previews. Each Print/PDF checkbox pair is
 * encoded as a one-character code and written to date_firma with MidBase, after which DF is
 * reloaded. Two flags gate the event handlers: mutexNuSelecta stops file renames while Load fills
 * the combos, and mutex stops database writes until Load has set the checkboxes from stored
 * values.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace MimeDor
{
    /// <summary>
    ///     Summary description for ConfImg.
    /// </summary>
    public class ConfImg : Form
    {
        /// <summary>
        /// Source of the connection string, firm id, folder and reloadable firm data used by
        /// Update1, Update2 and Update3. It must be set before the user toggles any checkbox after
        /// Load, or those methods fail when they dereference it.
        /// </summary>
        public DateFF FerDateF;

        /// <summary>
        /// Supplies the user's name (and CNP) that button10_Click puts on the sample invoice and in
        /// the journal entry.
        /// </summary>
        public UserP uu = new UserP();
        /// <summary>
        /// Connection string passed only to Jurnal.Adauga; the settings writes use FerDateF.Conect
        /// instead.
        /// </summary>
        public string Conect = "";

        /// <summary>
        /// Current firm data: its IdFirma builds every image file name, and its Print* fields seed
        /// the checkboxes in Load. Update1, Update2 and Update3 replace it with FerDateF.K.d after
        /// each write.
        /// </summary>
        public DateFirma DF = new DateFirma();

        private Label label2;
        public ComboBox ComboModel;
        private Label label4;
        private PictureBox P1;
        private PictureBox P2;
        private PictureBox P3;
        /// <summary>
        /// Base folder that UpdateImg reads images from directly. The writers start from it, but
        /// swap it for the folder named in DIR\conect.txt when that file exists. The dialogs also
        /// restore the working directory to it.
        /// </summary>
        public string DIR = "";
        private GroupBox groupBox1;
        private CheckBox AF_PDF3;
        private CheckBox AF_Print3;
        private GroupBox groupBox2;
        private CheckBox AF_PDF2;
        private CheckBox AF_Print2;
        private GroupBox groupBox3;
        private CheckBox AF_PDF1;
        private CheckBox AF_Print1;
        private Button button8;
        private Button button2;
        private Button button1;
        private Button pictureBox4;
        private Button button3;
        private Button button6;
        private Button button7;
        private Button button12;
        private Button button10;
        public ComboBox ComboA4;
        private Label label1;
        public ComboBox ComboA5;
        private Label label3;
        private Button button4;
        private Button button5;
        /// <summary>
        /// Stays 0 during Load, so the CheckedChanged events fired while Load sets CheckState do
        /// not write the just-read values back. Load sets it to 1 as its last step.
        /// </summary>
        private int mutex = 0;
        /// <summary>
        /// True while Load fills the combos and picks defaults, so the SelectedIndexChanged
        /// handlers return before renaming any file.
        /// </summary>
        private bool mutexNuSelecta = false;
        public Color ListaC = Color.FromArgb(237, 243, 252);


        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls, then hands the whole form to Criptare.FindAllControls. That call
        /// has to come after InitializeComponent, because the controls exist only once it has run.
        /// </summary>
        public ConfImg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Criptare x = new Criptare();
            x.FindAllControls(this);
        }

        private void ButClose_Click(object sender, EventArgs e)
        {
        }


        private void button5_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs once when the form is shown. It fills the three combos, selects indexes from the
        /// files on disk, and ticks the checkbox pairs from DF, in an order chosen so none of these
        /// steps triggers a file rename or a database write.
        /// </summary>
        private void ConfImg_Load(object sender, EventArgs e)
        {
            mutexNuSelecta = true;

            ComboA4.Items.Add("Tabel produse");
            ComboA4.Items.Add("Pagina");

            ComboA5.Items.Add("Tabel produse");
            ComboA5.Items.Add("Pagina");

            ComboModel.Items.Add("2 facturi si 2 chitante pe un A4");
            ComboModel.Items.Add("2 facturi pe un A4");
            ComboModel.Items.Add("o factura si o chitanta pe un A4");
            ComboModel.Items.Add("o factura pe un A4");
            // UpdateImg selects the index matching the stored file through its "== -1" fallbacks.
            // Index 1 ("Pagina") is the default only when no file was found.
            UpdateImg();
            if (ComboA4.SelectedIndex == -1)
                ComboA4.SelectedIndex = 1;
            if (ComboA5.SelectedIndex == -1)
                ComboA5.SelectedIndex = 1;

            mutexNuSelecta = false;


            // Decodes a stored code into a checkbox pair: "0" ticks both boxes, "1" ticks only
            // Print, "2" ticks only PDF, and any other value, such as "3", leaves both cleared.
            // Update1, Update2 and Update3 produce the same codes, so the state round-trips.
            if (DF.PrintF2A4 == "0" || DF.PrintF2A4 == "1")
                AF_Print1.CheckState = CheckState.Checked;
            if (DF.PrintF2A4 == "0" || DF.PrintF2A4 == "2")
                AF_PDF1.CheckState = CheckState.Checked;

            if (DF.PrintF1A4 == "0" || DF.PrintF1A4 == "1")
                AF_Print2.CheckState = CheckState.Checked;
            if (DF.PrintF1A4 == "0" || DF.PrintF1A4 == "2")
                AF_PDF2.CheckState = CheckState.Checked;

            if (DF.PrintStA4 == "0" || DF.PrintStA4 == "1")
                AF_Print3.CheckState = CheckState.Checked;
            if (DF.PrintStA4 == "0" || DF.PrintStA4 == "2")
                AF_PDF3.CheckState = CheckState.Checked;
            // Only from here on do checkbox changes reach the database.
            mutex = 1;
        }

        /// <summary>
        /// Reloads the three preview boxes from the current firm's files under DIR, without reading
        /// conect.txt. The first file found for each of f1 and f2 fixes the combo index, but only
        /// while that combo is still at -1. Any exception, such as an unreadable image, is
        /// swallowed and leaves the previews partly updated.
        /// </summary>
        private void UpdateImg()
        {
            try
            {
                // n1 and n2 record whether either variant of f1 or f2 was found, so a box is
                // cleared only when neither exists.
                bool n1 = false;
                bool n2 = false;

                if (File.Exists(DIR + "/File/f1_" + DF.IdFirma + ".jpg"))
                {
                    Image imag;
                    FileStream fs = null;
                    try
                    {
                        // The image is read through a stream and copied into a new resized Bitmap.
                        // The copy does not depend on the stream, so closing it in finally leaves
                        // the file unlocked for later delete, copy and rename calls.
                        fs = new FileStream(DIR + "/File/f1_" + DF.IdFirma + ".jpg", FileMode.Open);
                        imag = Image.FromStream(fs);
                        // 100x50 matches the P1 box size set in InitializeComponent.
                        imag = new Bitmap(imag, new Size(100, 50));
                    }
                    finally
                    {
                        fs.Close();
                        fs.Dispose();
                    }

                    P1.Image = imag;
                    n1 = true;
                    if (ComboA5.SelectedIndex == -1)
                        ComboA5.SelectedIndex = 0;
                }
                else
                {
                }

                // When both f1 variants exist, this block runs second: P1 shows the
                // double-underscore image, while ComboA5 keeps the index 0 chosen by the block
                // above.
                if (File.Exists(DIR + "/File/f1__" + DF.IdFirma + ".jpg"))
                {
                    Image imag;
                    FileStream fs = null;
                    try
                    {
                        fs = new FileStream(DIR + "/File/f1__" + DF.IdFirma + ".jpg", FileMode.Open);
                        imag = Image.FromStream(fs);
                        imag = new Bitmap(imag, new Size(100, 50));
                    }
                    finally
                    {
                        fs.Close();
                        fs.Dispose();
                    }

                    P1.Image = imag;
                    n1 = true;
                    if (ComboA5.SelectedIndex == -1)
                        ComboA5.SelectedIndex = 1;
                }
                else
                {
                }

                if (!n1)
                    P1.Image = null;

                if (File.Exists(DIR + "/File/f2_" + DF.IdFirma + ".jpg"))
                {
                    Image imag;
                    FileStream fs = null;
                    try
                    {
                        fs = new FileStream(DIR + "/File/f2_" + DF.IdFirma + ".jpg", FileMode.Open);
                        imag = Image.FromStream(fs);
                        // 100x142 matches P2's box size, which has a portrait shape, unlike the
                        // 100x50 of P1 and P3.
                        imag = new Bitmap(imag, new Size(100, 142));
                    }
                    finally
                    {
                        fs.Close();
                        fs.Dispose();
                    }

                    P2.Image = imag;
                    n2 = true;
                    if (ComboA4.SelectedIndex == -1)
                        ComboA4.SelectedIndex = 0;
                }
                else
                {
                }

                if (File.Exists(DIR + "/File/f2__" + DF.IdFirma + ".jpg"))
                {
                    Image imag;
                    FileStream fs = null;
                    try
                    {
                        fs = new FileStream(DIR + "/File/f2__" + DF.IdFirma + ".jpg", FileMode.Open);
                        imag = Image.FromStream(fs);
                        imag = new Bitmap(imag, new Size(100, 142));
                    }
                    finally
                    {
                        fs.Close();
                        fs.Dispose();
                    }

                    P2.Image = imag;
                    n2 = true;
                    if (ComboA4.SelectedIndex == -1)
                        ComboA4.SelectedIndex = 1;
                }
                else
                {
                }

                if (!n2)
                    P2.Image = null;

                // The stamp image has a single name with no option variant, so it sets no combo.
                if (File.Exists(DIR + "/File/st_" + DF.IdFirma + ".jpg"))
                {
                    Image imag;
                    FileStream fs = null;
                    try
                    {
                        fs = new FileStream(DIR + "/File/st_" + DF.IdFirma + ".jpg", FileMode.Open);
                        imag = Image.FromStream(fs);
                        imag = new Bitmap(imag, new Size(100, 50));
                    }
                    finally
                    {
                        fs.Close();
                        fs.Dispose();
                    }

                    P3.Image = imag;
                }
                else
                {
                    P3.Image = null;
                }
            }
            catch
            {
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void Sterge_Click(object sender, EventArgs e)
        {
        }

        private void button6_Click(object sender, EventArgs e)
        {
        }

        private void button7_Click(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (mutex == 1)
                Update1();
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (mutex == 1)
                Update1();
        }

        /// <summary>
        /// Saves the ComboA5-section checkbox pair (AF_Print1, AF_PDF1) under IdVal 90. Both
        /// checked stays "0", Print only gives "1", PDF only gives "2", and neither gives "3". For
        /// example, ticking only PDF matches the second test and stores "2".
        /// </summary>
        private void Update1()
        {
            string val = "0";
            if (AF_Print1.CheckState == CheckState.Checked && AF_PDF1.CheckState == CheckState.Unchecked)
                val = "1";
            if (AF_Print1.CheckState == CheckState.Unchecked && AF_PDF1.CheckState == CheckState.Checked)
                val = "2";
            if (AF_Print1.CheckState == CheckState.Unchecked && AF_PDF1.CheckState == CheckState.Unchecked)
                val = "3";
            MidBase mid = new MidBase(FerDateF.Conect);
            mid.BDCurenta = "BD";

            string sql = "";

            Criptare x = new Criptare();

            // The delete-then-insert keeps at most one row per IdVal and firm, so repeated toggles
            // do not pile up rows.
            sql = "delete from date_firma where IdVal=90 and IdFirma=" + FerDateF.IdFirma;
            mid.ExecSqlFara(sql);
            sql = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + val + "','90','" + FerDateF.IdFirma +
                  "')";
            mid.ExecSqlFara(sql);
            // Reloads the firm data after the write, so DF, and with it a later Load, sees the new
            // code.
            FerDateF.K.d.GetDate(FerDateF.Conect, FerDateF.IdFirma, FerDateF.DIR);
            DF = FerDateF.K.d;
        }

        /// <summary>
        /// Same encoding and write as Update1, for the ComboA4 section's pair (AF_Print2, AF_PDF2)
        /// under IdVal 91.
        /// </summary>
        private void Update2()
        {
            string val = "0";
            if (AF_Print2.CheckState == CheckState.Checked && AF_PDF2.CheckState == CheckState.Unchecked)
                val = "1";
            if (AF_Print2.CheckState == CheckState.Unchecked && AF_PDF2.CheckState == CheckState.Checked)
                val = "2";
            if (AF_Print2.CheckState == CheckState.Unchecked && AF_PDF2.CheckState == CheckState.Unchecked)
                val = "3";
            MidBase mid = new MidBase(FerDateF.Conect);

            string sql = "";

            Criptare x = new Criptare();

            sql = "delete from date_firma where IdVal=91 and IdFirma=" + FerDateF.IdFirma;
            mid.ExecSqlFara(sql);
            sql = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + val + "','91','" + FerDateF.IdFirma +
                  "')";
            mid.ExecSqlFara(sql);

            FerDateF.K.d.GetDate(FerDateF.Conect, FerDateF.IdFirma, FerDateF.DIR);
            DF = FerDateF.K.d;
        }

        /// <summary>
        /// Same encoding and write as Update1, for the stamp section's pair (AF_Print3, AF_PDF3)
        /// under IdVal 92.
        /// </summary>
        private void Update3()
        {
            string val = "0";
            if (AF_Print3.CheckState == CheckState.Checked && AF_PDF3.CheckState == CheckState.Unchecked)
                val = "1";
            if (AF_Print3.CheckState == CheckState.Unchecked && AF_PDF3.CheckState == CheckState.Checked)
                val = "2";
            if (AF_Print3.CheckState == CheckState.Unchecked && AF_PDF3.CheckState == CheckState.Unchecked)
                val = "3";
            MidBase mid = new MidBase(FerDateF.Conect);

            string sql = "";

            Criptare x = new Criptare();

            sql = "delete from date_firma where IdVal=92 and IdFirma=" + FerDateF.IdFirma;
            mid.ExecSqlFara(sql);
            sql = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + val + "','92','" + FerDateF.IdFirma +
                  "')";
            mid.ExecSqlFara(sql);

            FerDateF.K.d.GetDate(FerDateF.Conect, FerDateF.IdFirma, FerDateF.DIR);
            DF = FerDateF.K.d;
        }

        private void AF_Print2_CheckedChanged(object sender, EventArgs e)
        {
            if (mutex == 1)
                Update2();
        }

        private void AF_PDF2_CheckedChanged(object sender, EventArgs e)
        {
            if (mutex == 1)
                Update2();
        }

        private void AF_Print3_CheckedChanged(object sender, EventArgs e)
        {
            if (mutex == 1)
                Update3();
        }

        private void AF_PDF3_CheckedChanged(object sender, EventArgs e)
        {
            if (mutex == 1)
                Update3();
        }

        private void button4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick a jpg for the ComboA5 section's background. A cancelled dialog leaves
        /// FileName empty, File.Exists returns false for it, and nothing is copied.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "All|*.jpg";
            openFileDialog1.ShowDialog();
            if (File.Exists(openFileDialog1.FileName))
            {
                AlegeImagineA5(openFileDialog1.FileName);
            }
            // The file dialog can change the process working directory, so the directory is set
            // back to DIR whether or not a file was chosen.
            Directory.SetCurrentDirectory(DIR);
        }

        /// <summary>
        /// Installs the given jpg as the ComboA5-section background under the name that encodes the
        /// current option. The destination folder is the first line of DIR\conect.txt with
        /// "date.mid" removed, or DIR when that file is missing or empty. For example,
        /// "D:\Data\date.mid" gives "D:\Data\", and the target becomes "D:\Data\/File/f1_7.jpg" for
        /// firm 7 with option 0.
        /// </summary>
        private void AlegeImagineA5(string file)
        {
            string st = DIR;
            if (File.Exists(DIR + "\\conect.txt"))
            {
                StreamReader f = new StreamReader(DIR + "\\conect.txt");
                string line = f.ReadLine();
                if (line != null)
                {
                    st = line.Replace("date.mid", "");
                }
                f.Close();
            }

            try
            {
                if (!Directory.Exists(st + "/File"))
                    Directory.CreateDirectory(st + "/File");

                // Both variants are deleted first, so at most one f1 file exists afterwards.
                // ComboA5_SelectedIndexChanged depends on this, because its non-overwriting copy
                // needs the target name to be free.
                try
                {
                    File.Delete(st + "/File/f1_" + DF.IdFirma + ".jpg");
                }
                catch
                {
                }

                try
                {
                    File.Delete(st + "/File/f1__" + DF.IdFirma + ".jpg");
                }
                catch
                {
                }

                // Index 0 writes the single-underscore name. Any other index, including -1, writes
                // the double-underscore name.
                if (ComboA5.SelectedIndex == 0)
                    File.Copy(file, st + "/File/f1_" + DF.IdFirma + ".jpg", true);
                else
                    File.Copy(file, st + "/File/f1__" + DF.IdFirma + ".jpg", true);

                new MessageBoxF(2, "S-a selectat cu succes imaginea !!!", "Mesaj !!!").ShowDialog();
                // Errors from creating the folder or copying are swallowed by the outer catch, so
                // on failure no message appears and the preview is not refreshed.
                UpdateImg();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as button8_Click, for the ComboA4 section's background.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "All|*.jpg";
            openFileDialog1.ShowDialog();
            if (File.Exists(openFileDialog1.FileName))
            {
                AlegeImagineA4(openFileDialog1.FileName);
            }
            Directory.SetCurrentDirectory(DIR);
        }

        /// <summary>
        /// Same as AlegeImagineA5, but for the f2 names and ComboA4's index.
        /// </summary>
        private void AlegeImagineA4(string file)
        {
            string st = DIR;
            if (File.Exists(DIR + "\\conect.txt"))
            {
                StreamReader f = new StreamReader(DIR + "\\conect.txt");
                string line = f.ReadLine();
                if (line != null)
                {
                    st = line.Replace("date.mid", "");
                }
                f.Close();
            }

            try
            {
                if (!Directory.Exists(st + "/File"))
                    Directory.CreateDirectory(st + "/File");

                try
                {
                    File.Delete(st + "/File/f2_" + DF.IdFirma + ".jpg");
                }
                catch
                {
                }

                try
                {
                    File.Delete(st + "/File/f2__" + DF.IdFirma + ".jpg");
                }
                catch
                {
                }

                if (ComboA4.SelectedIndex == 0)
                    File.Copy(file, st + "/File/f2_" + DF.IdFirma + ".jpg", true);
                else
                    File.Copy(file, st + "/File/f2__" + DF.IdFirma + ".jpg", true);

                new MessageBoxF(2, "S-a selectat cu succes imaginea !!!", "Mesaj !!!").ShowDialog();
                UpdateImg();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Installs a chosen jpg as the stamp image, overwriting any earlier one, under the single
        /// name st_ plus the firm id.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "All|*.jpg";
            openFileDialog1.ShowDialog();
            if (File.Exists(openFileDialog1.FileName))
            {
                string st = DIR;
                if (File.Exists(DIR + "\\conect.txt"))
                {
                    StreamReader f = new StreamReader(DIR + "\\conect.txt");
                    string line = f.ReadLine();
                    if (line != null)
                    {
                        st = line.Replace("date.mid", "");
                    }
                    f.Close();
                }

                try
                {
                    if (!Directory.Exists(st + "/File"))
                        Directory.CreateDirectory(st + "/File");

                    File.Copy(openFileDialog1.FileName, st + "/File/st_" + DF.IdFirma + ".jpg", true);
                    new MessageBoxF(2, "S-a selectat cu succes imaginea !!!", "Mesaj !!!").ShowDialog();
                    UpdateImg();
                }
                catch
                {
                }
            }
            Directory.SetCurrentDirectory(DIR);
        }

        /// <summary>
        /// Removes the ComboA5-section background: both f1 variants, plus a plain f1.jpg with no
        /// firm id. Errors are shown in a dialog, and the preview is refreshed afterwards in every
        /// case.
        /// </summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            try
            {
                string st = DIR;
                if (File.Exists(DIR + "\\conect.txt"))
                {
                    StreamReader f = new StreamReader(DIR + "\\conect.txt");
                    string line = f.ReadLine();
                    if (line != null)
                    {
                        st = line.Replace("date.mid", "");
                    }
                    f.Close();
                }
                /////////Eliminare vechi
                if (File.Exists(st + "/File/f1.jpg"))
                    File.Delete(st + "/File/f1.jpg");
                if (File.Exists(st + "/File/f1_" + DF.IdFirma + ".jpg"))
                    File.Delete(st + "/File/f1_" + DF.IdFirma + ".jpg");
                if (File.Exists(st + "/File/f1__" + DF.IdFirma + ".jpg"))
                    File.Delete(st + "/File/f1__" + DF.IdFirma + ".jpg");
            }
            catch (Exception er)
            {
                new MessageBoxF(3, er.ToString(), "EROARE !!!").ShowDialog();
            }

            // UpdateImg sits outside the try, so the preview also matches whatever the failed
            // delete left on disk.
            UpdateImg();
        }

        /// <summary>
        /// Removes the ComboA4-section background: both f2 variants and a plain f2.jpg. It handles
        /// errors and refreshes the preview the same way as pictureBox4_Click.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            try
            {
                string st = DIR;
                if (File.Exists(DIR + "\\conect.txt"))
                {
                    StreamReader f = new StreamReader(DIR + "\\conect.txt");
                    string line = f.ReadLine();
                    if (line != null)
                    {
                        st = line.Replace("date.mid", "");
                    }
                    f.Close();
                }
                /////////Eliminare vechi
                if (File.Exists(st + "/File/f2.jpg"))
                    File.Delete(st + "/File/f2.jpg");
                if (File.Exists(st + "/File/f2_" + DF.IdFirma + ".jpg"))
                    File.Delete(st + "/File/f2_" + DF.IdFirma + ".jpg");
                if (File.Exists(st + "/File/f2__" + DF.IdFirma + ".jpg"))
                    File.Delete(st + "/File/f2__" + DF.IdFirma + ".jpg");
            }
            catch (Exception er)
            {
                new MessageBoxF(3, er.ToString(), "EROARE !!!").ShowDialog();
            }

            UpdateImg();
        }

        /// <summary>
        /// Removes the stamp image: st_ plus the firm id, and a plain st.jpg.
        /// </summary>
        private void button6_Click_1(object sender, EventArgs e)
        {
            try
            {
                string st = DIR;
                if (File.Exists(DIR + "\\conect.txt"))
                {
                    StreamReader f = new StreamReader(DIR + "\\conect.txt");
                    string line = f.ReadLine();
                    if (line != null)
                    {
                        st = line.Replace("date.mid", "");
                    }
                    f.Close();
                }
                /////////Eliminare vechi
                if (File.Exists(st + "/File/st.jpg"))
                    File.Delete(st + "/File/st.jpg");
                if (File.Exists(st + "/File/st_" + DF.IdFirma + ".jpg"))
                    File.Delete(st + "/File/st_" + DF.IdFirma + ".jpg");
            }
            catch (Exception er)
            {
                new MessageBoxF(3, er.ToString(), "EROARE !!!").ShowDialog();
            }

            UpdateImg();
        }

        /// <summary>
        /// Opens the user manual page for this settings screen through ManualUtilizare.
        /// </summary>
        private void button7_Click_1(object sender, EventArgs e)
        {
            ManualUtilizare v = new ManualUtilizare();
            v.Show(@"https://manual.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/meniu-configurare/date-firma/configurare-factura/factura/");
        }

        /// <summary>
        /// Disposing the form closes it.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Prints a sample invoice with placeholder data, in the layout chosen in ComboModel, so
        /// the background and stamp settings can be checked on paper. Each row is an ArrayList of
        /// 15 string columns. The item row has quantity 1, price 1.00 and tax 0.24, and the totals
        /// row carries 1.24, which is 1.00 plus 0.24.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            DateFirma df1 = new DateFirma();
            df1.TVA = "Cota TVA : ";
            ArrayList l = new ArrayList();
            ArrayList l0 = new ArrayList();

            l0.Add("1.");
            l0.Add("Test");
            l0.Add("UM");
            l0.Add("1");
            l0.Add("1.00");
            l0.Add("1.00");
            l0.Add("0.24");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l.Add(l0);
            l0 = new ArrayList();
            l.Add(l0);
            l0.Add("");
            l0.Add("TOTAL");
            l0.Add("1.24");
            l0.Add("1.24");
            l0.Add("");
            l0.Add("1.00");
            l0.Add("0.24");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l0.Add("");
            l.Add(l0);

            // These two assignments change the shared DF, not the df1 copy, so the values stay on
            // DF after printing until the next Update reloads it.
            DF.P = "PJ";
            DF.Mon = "RON";
            df1.MP = "               .";
            df1.DP = "               .";
            PrintFactura p = new PrintFactura(DF, df1, l, "-", "-", "-", "-", DateTime.Now, DateTime.Now, uu.nume + " " + uu.CNP);
            p.PrintP = DF.PrintPreview;
            // The index follows the order of the ComboModel items added in Load. When nothing is
            // selected (-1), the first layout, PrintA4_2_2, is used.
            int j = ComboModel.SelectedIndex;
            if (j == -1 || j == 0)
                p.PrintA4_2_2();
            else if (j == 1) p.PrintA4_2_0();
            else if (j == 2) p.PrintA4_1_1();
            else if (j == 3) p.PrintA4_1_0();

            // Records the sample print in the journal under the current firm and user.
            Jurnal.Adauga(DF.IdFirma, uu.nume, "Printare factura blanco", uu.nume + " a printat o factura blanco.", Conect);
        }


        /// <summary>
        /// Renames the existing f2 file so its underscore form matches the newly chosen option: 0
        /// moves f2__ to f2_, and 1 moves f2_ to f2__. If the file already has the right name,
        /// nothing happens. File.Copy without overwrite throws when the target exists, and nothing
        /// here catches it, so the rename depends on only one variant being present.
        /// </summary>
        private void ComboA4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mutexNuSelecta) return;

            int i = ComboA4.SelectedIndex;

            string st = DIR;
            if (File.Exists(DIR + "\\conect.txt"))
            {
                StreamReader f = new StreamReader(DIR + "\\conect.txt");
                string line = f.ReadLine();
                if (line != null)
                {
                    st = line.Replace("date.mid", "");
                }
                f.Close();
            }

            // Copy-then-delete acts as a move. If the delete fails, both names are left on disk.
            if (i == 0)
            {
                if (File.Exists(st + "/File/f2__" + DF.IdFirma + ".jpg"))
                {
                    File.Copy(st + "/File/f2__" + DF.IdFirma + ".jpg", st + "/File/f2_" + DF.IdFirma + ".jpg");
                    File.Delete(st + "/File/f2__" + DF.IdFirma + ".jpg");
                }
            }
            else if (i == 1)
            {
                if (File.Exists(st + "/File/f2_" + DF.IdFirma + ".jpg"))
                {
                    File.Copy(st + "/File/f2_" + DF.IdFirma + ".jpg", st + "/File/f2__" + DF.IdFirma + ".jpg");
                    File.Delete(st + "/File/f2_" + DF.IdFirma + ".jpg");
                }
            }
        }

        /// <summary>
        /// Same rename as ComboA4_SelectedIndexChanged, for the f1 files and ComboA5.
        /// </summary>
        private void ComboA5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mutexNuSelecta) return;

            int i = ComboA5.SelectedIndex;

            string st = DIR;
            if (File.Exists(DIR + "\\conect.txt"))
            {
                StreamReader f = new StreamReader(DIR + "\\conect.txt");
                string line = f.ReadLine();
                if (line != null)
                {
                    st = line.Replace("date.mid", "");
                }
                f.Close();
            }

            if (i == 0)
            {
                if (File.Exists(st + "/File/f1__" + DF.IdFirma + ".jpg"))
                {
                    File.Copy(st + "/File/f1__" + DF.IdFirma + ".jpg", st + "/File/f1_" + DF.IdFirma + ".jpg");
                    File.Delete(st + "/File/f1__" + DF.IdFirma + ".jpg");
                }
            }
            else if (i == 1)
            {
                if (File.Exists(st + "/File/f1_" + DF.IdFirma + ".jpg"))
                {
                    File.Copy(st + "/File/f1_" + DF.IdFirma + ".jpg", st + "/File/f1__" + DF.IdFirma + ".jpg");
                    File.Delete(st + "/File/f1_" + DF.IdFirma + ".jpg");
                }
            }
        }

        /// <summary>
        /// Opens the AlegeFundal picker for the A4 section. The picker returns its choice through
        /// GlobalClass.GlobalVar, which is installed with AlegeImagineA4 and then cleared.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            AlegeFundal a = new AlegeFundal();
            a.AA = "A4";
            a.ShowDialog();
            if (File.Exists(GlobalClass.GlobalVar))
            {
                AlegeImagineA4(GlobalClass.GlobalVar);
                GlobalClass.GlobalVar = "";
            }
        }

        private void button5_Click_1(object sender, EventArgs e)
        {
            // Clearing GlobalVar first means that, if the picker sets nothing, a path left over
            // from an earlier pick is not installed again.
            GlobalClass.GlobalVar = "";
            AlegeFundal a = new AlegeFundal();
            a.AA = "A5";
            a.ShowDialog();
            if (File.Exists(GlobalClass.GlobalVar))
            {
                AlegeImagineA5(GlobalClass.GlobalVar);
                GlobalClass.GlobalVar = "";
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ConfImg));
            label2 = new Label();
            ComboModel = new ComboBox();
            label4 = new Label();
            P1 = new PictureBox();
            P2 = new PictureBox();
            P3 = new PictureBox();
            groupBox1 = new GroupBox();
            button6 = new Button();
            button1 = new Button();
            AF_PDF3 = new CheckBox();
            AF_Print3 = new CheckBox();
            groupBox2 = new GroupBox();
            button4 = new Button();
            ComboA4 = new ComboBox();
            label1 = new Label();
            button3 = new Button();
            button2 = new Button();
            AF_PDF2 = new CheckBox();
            AF_Print2 = new CheckBox();
            groupBox3 = new GroupBox();
            button5 = new Button();
            ComboA5 = new ComboBox();
            label3 = new Label();
            pictureBox4 = new Button();
            button8 = new Button();
            AF_PDF1 = new CheckBox();
            AF_Print1 = new CheckBox();
            button7 = new Button();
            button12 = new Button();
            button10 = new Button();
            ((System.ComponentModel.ISupportInitialize) P1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) P2).BeginInit();
            ((System.ComponentModel.ISupportInitialize) P3).BeginInit();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // label2
            // 
            label2.ForeColor = Color.RoyalBlue;
            label2.Location = new Point(10, 18);
            label2.Name = "label2";
            label2.Size = new Size(113, 59);
            label2.TabIndex = 205;
            label2.Text = "Poza pentru stampila si semnatura";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ComboModel
            // 
            ComboModel.Anchor = AnchorStyles.Top;
            ComboModel.Location = new Point(85, 452);
            ComboModel.Name = "ComboModel";
            ComboModel.Size = new Size(305, 21);
            ComboModel.TabIndex = 207;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Top;
            label4.ForeColor = Color.RoyalBlue;
            label4.Location = new Point(86, 429);
            label4.Name = "label4";
            label4.Size = new Size(113, 20);
            label4.TabIndex = 208;
            label4.Text = "Modelul : ";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // P1
            // 
            P1.Location = new Point(312, 38);
            P1.Name = "P1";
            P1.Size = new Size(100, 50);
            P1.TabIndex = 209;
            P1.TabStop = false;
            // 
            // P2
            // 
            P2.Location = new Point(313, 15);
            P2.Name = "P2";
            P2.Size = new Size(100, 142);
            P2.TabIndex = 210;
            P2.TabStop = false;
            // 
            // P3
            // 
            P3.Location = new Point(315, 41);
            P3.Name = "P3";
            P3.Size = new Size(100, 50);
            P3.TabIndex = 211;
            P3.TabStop = false;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top;
            groupBox1.Controls.Add(button6);
            groupBox1.Controls.Add(button1);
            groupBox1.Controls.Add(AF_PDF3);
            groupBox1.Controls.Add(AF_Print3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(P3);
            groupBox1.Location = new Point(83, 310);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(580, 114);
            groupBox1.TabIndex = 215;
            groupBox1.TabStop = false;
            groupBox1.Text = "Stampila si semnatura";
            // 
            // button6
            // 
            button6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button6.BackgroundImage = (Image) resources.GetObject("button6.BackgroundImage");
            button6.BackgroundImageLayout = ImageLayout.None;
            button6.Cursor = Cursors.Hand;
            button6.FlatAppearance.BorderSize = 0;
            button6.FlatStyle = FlatStyle.Flat;
            button6.Location = new Point(431, 52);
            button6.Name = "button6";
            button6.Size = new Size(130, 25);
            button6.TabIndex = 250;
            button6.UseVisualStyleBackColor = true;
            button6.Click += button6_Click_1;
            // 
            // button1
            // 
            button1.BackgroundImage = (Image) resources.GetObject("button1.BackgroundImage");
            button1.BackgroundImageLayout = ImageLayout.None;
            button1.Cursor = Cursors.Hand;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Location = new Point(131, 39);
            button1.Name = "button1";
            button1.Size = new Size(130, 25);
            button1.TabIndex = 249;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click_1;
            // 
            // AF_PDF3
            // 
            AF_PDF3.AutoSize = true;
            AF_PDF3.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            AF_PDF3.ForeColor = Color.Blue;
            AF_PDF3.Location = new Point(13, 92);
            AF_PDF3.Name = "AF_PDF3";
            AF_PDF3.Size = new Size(228, 20);
            AF_PDF3.TabIndex = 229;
            AF_PDF3.Text = "Apare pe factura salvata in PDF";
            AF_PDF3.UseVisualStyleBackColor = true;
            AF_PDF3.CheckedChanged += AF_PDF3_CheckedChanged;
            // 
            // AF_Print3
            // 
            AF_Print3.AutoSize = true;
            AF_Print3.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            AF_Print3.ForeColor = Color.Blue;
            AF_Print3.Location = new Point(13, 70);
            AF_Print3.Name = "AF_Print3";
            AF_Print3.Size = new Size(186, 20);
            AF_Print3.TabIndex = 228;
            AF_Print3.Text = "Apare pe factura printata";
            AF_Print3.UseVisualStyleBackColor = true;
            AF_Print3.CheckedChanged += AF_Print3_CheckedChanged;
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top;
            groupBox2.Controls.Add(button4);
            groupBox2.Controls.Add(ComboA4);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(button3);
            groupBox2.Controls.Add(button2);
            groupBox2.Controls.Add(AF_PDF2);
            groupBox2.Controls.Add(P2);
            groupBox2.Controls.Add(AF_Print2);
            groupBox2.Location = new Point(83, 12);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(580, 164);
            groupBox2.TabIndex = 216;
            groupBox2.TabStop = false;
            groupBox2.Text = "Fundal factura - model cu o factura pe un A4";
            // 
            // button4
            // 
            button4.BackgroundImage = (Image) resources.GetObject("button4.BackgroundImage");
            button4.BackgroundImageLayout = ImageLayout.None;
            button4.Cursor = Cursors.Hand;
            button4.FlatAppearance.BorderSize = 0;
            button4.FlatStyle = FlatStyle.Flat;
            button4.Location = new Point(13, 27);
            button4.Name = "button4";
            button4.Size = new Size(150, 17);
            button4.TabIndex = 365;
            button4.UseVisualStyleBackColor = true;
            button4.Click += button4_Click_1;
            // 
            // ComboA4
            // 
            ComboA4.Location = new Point(182, 53);
            ComboA4.MaxDropDownItems = 30;
            ComboA4.Name = "ComboA4";
            ComboA4.Size = new Size(121, 21);
            ComboA4.TabIndex = 250;
            ComboA4.SelectedIndexChanged += ComboA4_SelectedIndexChanged;
            // 
            // label1
            // 
            label1.ForeColor = Color.RoyalBlue;
            label1.Location = new Point(58, 49);
            label1.Name = "label1";
            label1.Size = new Size(95, 24);
            label1.TabIndex = 251;
            label1.Text = "Fundal pe :";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button3
            // 
            button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button3.BackgroundImage = (Image) resources.GetObject("button3.BackgroundImage");
            button3.BackgroundImageLayout = ImageLayout.None;
            button3.Cursor = Cursors.Hand;
            button3.FlatAppearance.BorderSize = 0;
            button3.FlatStyle = FlatStyle.Flat;
            button3.Location = new Point(431, 75);
            button3.Name = "button3";
            button3.Size = new Size(130, 25);
            button3.TabIndex = 249;
            button3.UseVisualStyleBackColor = true;
            button3.Click += button3_Click_1;
            // 
            // button2
            // 
            button2.BackgroundImage = (Image) resources.GetObject("button2.BackgroundImage");
            button2.BackgroundImageLayout = ImageLayout.None;
            button2.Cursor = Cursors.Hand;
            button2.FlatAppearance.BorderSize = 0;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Location = new Point(177, 24);
            button2.Name = "button2";
            button2.Size = new Size(130, 25);
            button2.TabIndex = 248;
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click_1;
            // 
            // AF_PDF2
            // 
            AF_PDF2.AutoSize = true;
            AF_PDF2.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            AF_PDF2.ForeColor = Color.Blue;
            AF_PDF2.Location = new Point(6, 102);
            AF_PDF2.Name = "AF_PDF2";
            AF_PDF2.Size = new Size(228, 20);
            AF_PDF2.TabIndex = 231;
            AF_PDF2.Text = "Apare pe factura salvata in PDF";
            AF_PDF2.UseVisualStyleBackColor = true;
            AF_PDF2.CheckedChanged += AF_PDF2_CheckedChanged;
            // 
            // AF_Print2
            // 
            AF_Print2.AutoSize = true;
            AF_Print2.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            AF_Print2.ForeColor = Color.Blue;
            AF_Print2.Location = new Point(6, 80);
            AF_Print2.Name = "AF_Print2";
            AF_Print2.Size = new Size(186, 20);
            AF_Print2.TabIndex = 230;
            AF_Print2.Text = "Apare pe factura printata";
            AF_Print2.UseVisualStyleBackColor = true;
            AF_Print2.CheckedChanged += AF_Print2_CheckedChanged;
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top;
            groupBox3.Controls.Add(button5);
            groupBox3.Controls.Add(ComboA5);
            groupBox3.Controls.Add(label3);
            groupBox3.Controls.Add(pictureBox4);
            groupBox3.Controls.Add(button8);
            groupBox3.Controls.Add(AF_PDF1);
            groupBox3.Controls.Add(AF_Print1);
            groupBox3.Controls.Add(P1);
            groupBox3.Location = new Point(83, 180);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(580, 125);
            groupBox3.TabIndex = 217;
            groupBox3.TabStop = false;
            groupBox3.Text = "Fundal factura - model cu 2 facturi pe un A4";
            // 
            // button5
            // 
            button5.BackgroundImage = (Image) resources.GetObject("button5.BackgroundImage");
            button5.BackgroundImageLayout = ImageLayout.None;
            button5.Cursor = Cursors.Hand;
            button5.FlatAppearance.BorderSize = 0;
            button5.FlatStyle = FlatStyle.Flat;
            button5.Location = new Point(13, 23);
            button5.Name = "button5";
            button5.Size = new Size(150, 17);
            button5.TabIndex = 366;
            button5.UseVisualStyleBackColor = true;
            button5.Click += button5_Click_1;
            // 
            // ComboA5
            // 
            ComboA5.Location = new Point(178, 49);
            ComboA5.MaxDropDownItems = 30;
            ComboA5.Name = "ComboA5";
            ComboA5.Size = new Size(121, 21);
            ComboA5.TabIndex = 252;
            ComboA5.SelectedIndexChanged += ComboA5_SelectedIndexChanged;
            // 
            // label3
            // 
            label3.ForeColor = Color.RoyalBlue;
            label3.Location = new Point(58, 48);
            label3.Name = "label3";
            label3.Size = new Size(65, 24);
            label3.TabIndex = 253;
            label3.Text = "Fundal pe :";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox4
            // 
            pictureBox4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pictureBox4.BackgroundImage = (Image) resources.GetObject("pictureBox4.BackgroundImage");
            pictureBox4.BackgroundImageLayout = ImageLayout.None;
            pictureBox4.Cursor = Cursors.Hand;
            pictureBox4.FlatAppearance.BorderSize = 0;
            pictureBox4.FlatStyle = FlatStyle.Flat;
            pictureBox4.Location = new Point(431, 49);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(130, 25);
            pictureBox4.TabIndex = 248;
            pictureBox4.UseVisualStyleBackColor = true;
            pictureBox4.Click += pictureBox4_Click;
            // 
            // button8
            // 
            button8.BackgroundImage = (Image) resources.GetObject("button8.BackgroundImage");
            button8.BackgroundImageLayout = ImageLayout.None;
            button8.Cursor = Cursors.Hand;
            button8.FlatAppearance.BorderSize = 0;
            button8.FlatStyle = FlatStyle.Flat;
            button8.Location = new Point(173, 19);
            button8.Name = "button8";
            button8.Size = new Size(130, 25);
            button8.TabIndex = 247;
            button8.UseVisualStyleBackColor = true;
            button8.Click += button8_Click;
            // 
            // AF_PDF1
            // 
            AF_PDF1.AutoSize = true;
            AF_PDF1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            AF_PDF1.ForeColor = Color.Blue;
            AF_PDF1.Location = new Point(6, 98);
            AF_PDF1.Name = "AF_PDF1";
            AF_PDF1.Size = new Size(228, 20);
            AF_PDF1.TabIndex = 233;
            AF_PDF1.Text = "Apare pe factura salvata in PDF";
            AF_PDF1.UseVisualStyleBackColor = true;
            AF_PDF1.CheckedChanged += checkBox4_CheckedChanged;
            // 
            // AF_Print1
            // 
            AF_Print1.AutoSize = true;
            AF_Print1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            AF_Print1.ForeColor = Color.Blue;
            AF_Print1.Location = new Point(6, 76);
            AF_Print1.Name = "AF_Print1";
            AF_Print1.Size = new Size(186, 20);
            AF_Print1.TabIndex = 232;
            AF_Print1.Text = "Apare pe factura printata";
            AF_Print1.UseVisualStyleBackColor = true;
            AF_Print1.CheckedChanged += checkBox5_CheckedChanged;
            // 
            // button7
            // 
            button7.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button7.BackgroundImage = (Image) resources.GetObject("button7.BackgroundImage");
            button7.BackgroundImageLayout = ImageLayout.None;
            button7.Cursor = Cursors.Hand;
            button7.FlatAppearance.BorderSize = 0;
            button7.FlatStyle = FlatStyle.Flat;
            button7.Location = new Point(501, 521);
            button7.Name = "button7";
            button7.Size = new Size(100, 25);
            button7.TabIndex = 233;
            button7.UseVisualStyleBackColor = true;
            button7.Click += button7_Click_1;
            // 
            // button12
            // 
            button12.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button12.BackgroundImage = (Image) resources.GetObject("button12.BackgroundImage");
            button12.BackgroundImageLayout = ImageLayout.None;
            button12.Cursor = Cursors.Hand;
            button12.FlatAppearance.BorderSize = 0;
            button12.FlatStyle = FlatStyle.Flat;
            button12.Location = new Point(606, 521);
            button12.Name = "button12";
            button12.Size = new Size(100, 25);
            button12.TabIndex = 232;
            button12.UseVisualStyleBackColor = true;
            button12.Click += button12_Click;
            // 
            // button10
            // 
            button10.Anchor = AnchorStyles.Top;
            button10.BackgroundImage = (Image) resources.GetObject("button10.BackgroundImage");
            button10.BackgroundImageLayout = ImageLayout.None;
            button10.Cursor = Cursors.Hand;
            button10.FlatAppearance.BorderSize = 0;
            button10.FlatStyle = FlatStyle.Flat;
            button10.Location = new Point(413, 450);
            button10.Name = "button10";
            button10.Size = new Size(250, 25);
            button10.TabIndex = 256;
            button10.UseVisualStyleBackColor = true;
            button10.Click += button10_Click;
            // 
            // ConfImg
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(213, 228, 248);
            ClientSize = new Size(710, 549);
            Controls.Add(button10);
            Controls.Add(button7);
            Controls.Add(button12);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(label4);
            Controls.Add(ComboModel);
            Icon = (Icon) resources.GetObject("$this.Icon");
            Name = "ConfImg";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Configurare Imagini Factura (doar imagini *.jpg)";
            Load += ConfImg_Load;
            ((System.ComponentModel.ISupportInitialize) P1).EndInit();
            ((System.ComponentModel.ISupportInitialize) P2).EndInit();
            ((System.ComponentModel.ISupportInitialize) P3).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
