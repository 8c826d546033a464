/*
 * Shows and edits a firm's employees (name, identity document, job title) in a Windows form,
 * reading and writing the angajati table through MidBase. The caller sets Conect and DF before the
 * form loads. On Load, Afiseaza fills the ListView and rebuilds IdAg, which holds each row's
 * database Id at the same index as the row. Adding, deleting and importing from a tab- or
 * pipe-delimited text file each write to the table, record the change through Jurnal.Adauga, and
 * call Afiseaza again so rows and Ids stay in step. A right-click menu on the list hands its rows
 * to ExportFP to export them to a file or print them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MimeDor
{
	public class Angajati : System.Windows.Forms.Form
	{
        /// <summary>
        /// Supplies the user name recorded with each change and the AccesFer check used by the
        /// export handlers.
        /// </summary>
        public UserP uu = new UserP();
        /// <summary>
        /// Connection string passed to every MidBase and Jurnal call, so it must be set before the
        /// form loads.
        /// </summary>
        public string Conect;
        /// <summary>
        /// Firm whose IdFirma limits every query, insert and journal entry; Afiseaza reads it on
        /// Load, so it must be assigned before the form is shown.
        /// </summary>
        public DateFirma DF;
        /// <summary>
        /// Database Id of each displayed employee, at the same index as its row in Lista;
        /// button31_Click maps selected rows to Ids through it, so it only matches the rows built
        /// by the last Afiseaza.
        /// </summary>
        private readonly ArrayList IdAg = new ArrayList();
        /// <summary>
        /// Background tint for every other row in Lista.
        /// </summary>
        public Color ListaC = Color.FromArgb(237, 243, 252);
        /// <summary>
        /// Right-click export and print menu, built in Angajati_Load.
        /// </summary>
        private ContextMenu Meniu;
        public ToolTip ToolTip1;
        private ListView Lista;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private GroupBox groupBox1;
        public TextBox FunctieT;
        private Label label3;
        public TextBox BiT;
        private Label label2;
        public TextBox NumeT;
        private Label label1;
        private Button button2;
        private Button button1;
        private Label label8;
        private Button button25;
        private Button button26;
        private Button button12;

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public Angajati()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Runs after InitializeComponent so that FindAllControls sees the controls already
            // created.
            Criptare cript = new Criptare();
            cript.FindAllControls(this);
        }

        private void ButClose_Click(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void apartament_Click0(object sender, EventArgs e)
        {
            var export = new ExportFP();
            // ExportFP receives the access flag and the whole ListView; an empty returned string
            // means there is nothing to report, so no message is shown.
            export.NuAcces = uu.AccesFer("00");
            string fisier = export.ExportExcel(Lista);
            if( fisier != "")
              new MessageBoxF(2, fisier, "Mesaj !!!").ShowDialog();
        }
        private void apartament_Click1(object sender, EventArgs e)
        {
            ExportFP export = new ExportFP();
            export.NuAcces = uu.AccesFer("00");
            // A comma gives CSV; the pipe and text handlers differ only in the delimiter they
            // pass, and each shows the string ExportFP returns.
            var str = export.ExportFile(Lista, ",");
            new MessageBoxF(2, str, "Mesaj !!!").ShowDialog();
        }
        private void apartament_Click2(object sender, EventArgs e)
        {
            ExportFP export = new ExportFP();
            export.NuAcces = uu.AccesFer("00");
            var str = export.ExportFile(Lista, "|");
            new MessageBoxF(2, str, "Mesaj !!!").ShowDialog();
        }
        private void apartament_Click3(object sender, EventArgs e)
        {
            ExportFP export = new ExportFP();
            export.NuAcces = uu.AccesFer("00");
            var str = export.ExportFile(Lista, "");
            new MessageBoxF(2, str, "Mesaj !!!").ShowDialog();
        }
        private void apartament_Click4(object sender, EventArgs e)
        {
            ExportFP export = new ExportFP();
            // AccesFer returning true means the user has no export rights, so printing is refused
            // before ExportFP is used.
            if (uu.AccesFer("00"))
            {
                new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!", "ATENTIE !!!", "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
                return;
            }
            // The print title carries the current time as dd-MM-yyyy HH:mm:ss.
            var str = export.PrintFile(Lista, "Angajati : " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"));
        }
        /// <summary>
        /// Reloads Lista from the database for the current firm. When bdmemory is false, MidBase is
        /// switched to "BD" before the query; when it is true, MidBase keeps its default. Load
        /// passes true and every edit passes false.
        /// </summary>
        private void Afiseaza(bool bdmemory)
        {
            // Both are cleared together so that IdAg and the rows restart from index 0 in step.
            IdAg.Clear();
            Lista.Items.Clear();
            MidBase cm = new MidBase(Conect);
            if (!bdmemory)
                cm.BDCurenta = "BD";
            // Sorts by name ignoring case; the column order Nume, Bi, Functie, Id matches the
            // indexes 0 to 3 read below.
            string sql = "select Nume,Bi,Functie,Id from angajati where IdFirma=" + (DF.IdFirma) + " order by Nume collate nocase";
            ArrayList xList = cm.ExecSql(sql);
            // BeginUpdate and EndUpdate hold back redrawing while the rows are added.
            Lista.BeginUpdate();
            for (int i = 0; i < xList.Count; i++)
            {
                // Display numbers start at 1, so the row at index 0 shows "1.".
                var ij = i + 1;
                var lvi = new string[] {
                    ij + ".",
                    ((ArrayList) xList[i])[0].ToString(),
                    ((ArrayList) xList[i])[1].ToString(),
                    ((ArrayList) xList[i])[2].ToString()
                };
                // Added in the same pass as its row, which keeps IdAg[i] matched to
                // Lista.Items[i].
                IdAg.Add(((ArrayList)xList[i])[3].ToString());
                var lvi1 = new ListViewItem(lvi);
                // Count is read before the add, so the rows at index 1, 3, 5 and so on get ListaC.
                // For example, the second row is added when Count is 1 and gets the tint, while
                // the first is added when Count is 0 and keeps the default colour.
                if (Lista.Items.Count % 2 == 1) lvi1.BackColor = ListaC;
                Lista.Items.Add(lvi1);
            }
            Lista.EndUpdate();
        }

        private void Angajati_Load(object sender, EventArgs e)
        {
            // Exceptions while setting tooltips are swallowed so that the menu and the list are
            // still set up.
            try
            {
                ToolTip1.SetToolTip(button26, "Se inchide fereastra curenta \nsi se revine la meniul principal");
                ToolTip1.SetToolTip(button25, "Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
                ToolTip1.SetToolTip(Lista, "Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
                ToolTip1.SetToolTip(button2, "Se sterg angajati selectati");
                ToolTip1.SetToolTip(button1, "Se adauga un nou angajat in baza de date\ndupa ce se completeaza campurile respective");
                ToolTip1.SetToolTip(button12, "Se importa angajatii dintr-un fisier text\ncu o anumita structura.\nClick pe Detalii pentru structura.");
                ToolTip1.SetToolTip(label8, "Se afiseaza detaliile fisierului de import");
            }
            catch (Exception)
            {

            }
            Meniu = new ContextMenu();
            Meniu.MenuItems.Add("Export in fisier Excel");
            Meniu.MenuItems.Add("Export in fisier (CSV)");
            Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
            Meniu.MenuItems.Add("Export in fisier Text");
            Meniu.MenuItems.Add("Printeaza");
            // Handlers are bound by menu index, so the order of the Add calls above must match
            // Click0 to Click4.
            Meniu.MenuItems[0].Click += apartament_Click0;
            Meniu.MenuItems[1].Click += apartament_Click1;
            Meniu.MenuItems[2].Click += apartament_Click2;
            Meniu.MenuItems[3].Click += apartament_Click3;
            Meniu.MenuItems[4].Click += apartament_Click4;

            // The first load reads without switching MidBase to "BD".
            Afiseaza(true);
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void NumeT_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter moves focus from name to document to job title and then to button1, which runs
            // button30_Click, so keyboard entry ends on the add button.
            if (e.KeyValue == (int)Keys.Enter)
                BiT.Focus();
        }

        private void BiT_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
                FunctieT.Focus();
        }

        private void FunctieT_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
                button1.Focus();
        }

        /// <summary>
        /// Only a right click opens the menu, at the cursor position relative to Lista.
        /// </summary>
        private void Lista_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Meniu.Show(Lista, new Point(e.X, e.Y));
            }
        }

        private void label8_MouseHover(object sender, EventArgs e)
        {
            label8.ForeColor = Color.Black;
        }

        private void label8_MouseLeave(object sender, EventArgs e)
        {
            label8.ForeColor = Color.RoyalBlue;
        }

        /// <summary>
        /// Describes the file format that button12_Click accepts.
        /// </summary>
        private void label8_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Fisierul trebuie sa fie TEXT - TAB Delimited sau PIPE Delimited (|)." + "\n\n" +
                "Structura fisierului : 3 coloane" + "\n" +
                "- nume si prenume angajat" + "\n" +
                "- bi/ci" + "\n" +
                "- functie" + "\n\n" +
                "Un model de astfel de fisier gasiti in directorul unde este instalat programul (in directorul 'Modele')",
                "Detalii Fisier Import");
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void button4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds one employee from the three text boxes. It checks name, then document, then job
        /// title, and the first empty one shows a message and stops.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            if (NumeT.Text == "")
            {
                new MessageBoxF(3, "Nu ati introdus numele angajatului !!!", "ATENTIE !!!", "Pentru a putea introduce un angajat in baza de date trebuie sa introduceti numele in campul respectiv !!!").ShowDialog();
                return;
            }
            if (BiT.Text == "")
            {
                new MessageBoxF(3, "Nu ati introdus actul de identificare al angajatului !!!", "ATENTIE !!!", "Pentru a putea introduce un angajat in baza de date trebuie sa introduceti actul de identitate in campul respectiv !!!").ShowDialog();
                return;
            }
            if (FunctieT.Text == "")
            {
                new MessageBoxF(3, "Nu ati introdus functia angajatului !!!", "ATENTIE !!!", "Pentru a putea introduce un angajat in baza de date trebuie sa introduceti functia in campul respectiv !!!").ShowDialog();
                return;
            }
            // Values longer than 250 characters are cut and written back into the boxes, so the
            // user sees what is stored.
            if (NumeT.Text.Length > 250)
                NumeT.Text = NumeT.Text.Substring(0, 250);
            if (FunctieT.Text.Length > 250)
                FunctieT.Text = FunctieT.Text.Substring(0, 250);
            if (BiT.Text.Length > 250)
                BiT.Text = BiT.Text.Substring(0, 250);
            MidBase cm = new MidBase(Conect);
            cm.BDCurenta = "BD";
            // The duplicate test is by exact name within the current firm only; document and title
            // are ignored. Single quotes are doubled to stay inside the SQL literal, e.g. O'Neil
            // becomes O''Neil.
            string sql = "select Id from angajati where IdFirma=" + (DF.IdFirma) + " and Nume='" + NumeT.Text.Replace("'", "''") + "'";
            ArrayList xList = cm.ExecSql(sql);
            if (xList.Count > 0)
            {
                new MessageBoxF(3, "Exista acest angajat in baza de date !!!", "ATENTIE !!!", "Exista deja in baza de date acest nume de angajat !!!" + "\n" + "Introduceti alt nume !!!").ShowDialog();
                return;
            }
            sql = "insert into angajati (Nume,Bi,Functie,IdFirma) values ('" + NumeT.Text.Replace("'", "''") + "','" + BiT.Text.Replace("'", "''") + "','" + FunctieT.Text.Replace("'", "''") + "','" + (DF.IdFirma) + "')";
            bool gasit = cm.ExecSqlFara(sql);
            if (gasit)
            {
                new MessageBoxF(2, "S-a introdus angajatul in baza de date !!!", "Mesaj !!!").ShowDialog();
                // The journal entry is written before the boxes are cleared, because its text
                // reads NumeT. After clearing, Afiseaza(false) reloads the list.
                Jurnal.Adauga(DF.IdFirma, uu.nume, "Introdus Angajat", uu.nume + " a introdus angajatul " + NumeT.Text.Replace("'", "''"), Conect);
                NumeT.Text = "";
                BiT.Text = "";
                FunctieT.Text = "";
                Afiseaza(false);
            }
            else
            {
                new MessageBoxF(3, "Nu se poate introduce angajatul in baza de date !!!", "EROARE !!!").ShowDialog();
            }
        }

        /// <summary>
        /// Deletes each selected row using the Id at the same index in IdAg, counting only the
        /// statements ExecSqlFara reports as successful.
        /// </summary>
        private void button31_Click(object sender, EventArgs e)
        {
            var cm = new MidBase(Conect);
            int sters = 0;
            for (int i = 0; i < Lista.Items.Count; i++)
            {
                if (Lista.Items[i].Selected)
                {
                    string sql = "delete from angajati where Id=" + IdAg[i];
                    bool gasit = cm.ExecSqlFara(sql);
                    if (gasit)
                        sters++;
                }
            }
            // The count is shown even when it is zero, but a journal entry is written only when at
            // least one row was removed.
            new MessageBoxF(2, "S-au sters " + sters + " angajati din lista !!!", "Mesaj !!!").ShowDialog();
            if (sters > 0)
                Jurnal.Adauga(DF.IdFirma, uu.nume, "Stergere angajati", uu.nume + " a sters " + sters + " angajati din baza de date.", Conect);
            // Reloading rebuilds IdAg, which would otherwise still hold the deleted Ids.
            Afiseaza(false);
        }

        private void button26_Click(object sender, EventArgs e)
        {
            // Disposing the form closes the window.
            Dispose();
        }

        private void button25_Click(object sender, EventArgs e)
        {
            // Opens the user manual page for this window.
            new ManualUtilizare().Show("https://docs.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/rapoarte-2/registru-de-casa/nomenclator-angajati/");
        }

        /// <summary>
        /// Imports employees from a text file, one per line.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            string path = Directory.GetCurrentDirectory();
            var openFileDialog1 = new OpenFileDialog();
            string direc = Directory.GetCurrentDirectory();
            openFileDialog1.Filter = "Text |*.*";
            openFileDialog1.Title = "Selectati fisierul Text - Tab Delimited sau Pipe Delimited";
            openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
            openFileDialog1.Filter = "";
            // Each line is split on tabs and pipes alike, so either format is accepted, even both
            // in one line.
            char[] sep = {'\t', '|'};
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var cm = new MidBase(Conect);
                string sql;
                using (StreamReader sr = new StreamReader(openFileDialog1.FileName))
                {
                // Restores the working directory captured before the dialog, which can change it.
                Directory.SetCurrentDirectory(path);
                int importat = 0;
                string linie = sr.ReadLine();
                while (linie != null)
                {
                    // Double quotes are removed before splitting, so "Ion Pop" becomes Ion Pop.
                    linie = linie.Replace("\"", "");
                    string[] inf = linie.Split(sep);
                    // Only lines with exactly three fields are imported; all others are skipped
                    // without a message. For example, Ion Pop<TAB>AB123456<TAB>Sofer gives three
                    // fields and is imported, while a line with a tab inside the name gives four
                    // and is skipped.
                    if (inf.Length == 3)
                    {
                        for (int i = 0; i < 3; i++)
                            if (inf[i].Length > 250)
                                inf[i] = inf[i].Substring(0, 250);
                        // Uses the same per-firm name check as a manual add; each duplicate shows
                        // its own dialog and the import goes on with the next line.
                        sql = "select Id from angajati where Nume='" + inf[0].Replace("'", "''") + "' and IdFirma=" + DF.IdFirma;
                        var xList = cm.ExecSql(sql);
                        if (xList.Count != 0)
                        {
                            new MessageBoxF(3, inf[0] + " : Exista acest angajat in baza de date !!!", "ATENTIE !!!", "Nu se va introduce acest angajat deoarece el deja exista in baza de date !!!").ShowDialog();
                        }
                        else
                        {
                            sql = "insert into angajati (Nume,Bi,Functie,IdFirma) values ('" + inf[0].Replace("'", "''") + "','" + inf[1].Replace("'", "''") + "','" + inf[2].Replace("'", "''") + "','" + DF.IdFirma + "')";
                            bool gasit = cm.ExecSqlFara(sql);
                            if (gasit)
                            {
                                Jurnal.Adauga(DF.IdFirma, uu.nume, "Introducere angajat (din fisier)", uu.nume + " a introdus angajatul (din fiser)" + inf[0].Replace("'", "''") + " in baza de date.", Conect);
                                // Counts only successful inserts, and each one gets its own
                                // journal entry.
                                importat++;
                            }
                        }
                    }
                    linie = sr.ReadLine();
                }
                new MessageBoxF(2, "S-au adaugat " + importat + " clienti in baza de date !!!", "Mesaj !!!").ShowDialog();
                }
            }
            // Runs even when the dialog is cancelled, so the list is always reloaded.
            Afiseaza(false);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Angajati));
            this.Lista = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.FunctieT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.BiT = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.NumeT = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.button25 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lista
            // 
            this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.Lista.FullRowSelect = true;
            this.Lista.GridLines = true;
            this.Lista.Location = new System.Drawing.Point(12, 74);
            this.Lista.Name = "Lista";
            this.Lista.Size = new System.Drawing.Size(808, 392);
            this.Lista.TabIndex = 222;
            this.Lista.UseCompatibleStateImageBehavior = false;
            this.Lista.View = System.Windows.Forms.View.Details;
            this.Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lista_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nr.";
            this.columnHeader1.Width = 32;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nume si Prenume";
            this.columnHeader2.Width = 352;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "BI / CI";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 163;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Functia";
            this.columnHeader4.Width = 231;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.FunctieT);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.BiT);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.NumeT);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(808, 66);
            this.groupBox1.TabIndex = 223;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Introducere Date Angajat";
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(610, 39);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 20);
            this.button2.TabIndex = 367;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button31_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(706, 39);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 20);
            this.button1.TabIndex = 366;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button30_Click);
            // 
            // FunctieT
            // 
            this.FunctieT.Location = new System.Drawing.Point(396, 38);
            this.FunctieT.Name = "FunctieT";
            this.FunctieT.Size = new System.Drawing.Size(154, 20);
            this.FunctieT.TabIndex = 189;
            this.FunctieT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FunctieT_KeyUp);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Location = new System.Drawing.Point(396, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(154, 24);
            this.label3.TabIndex = 190;
            this.label3.Text = "Functia";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BiT
            // 
            this.BiT.Location = new System.Drawing.Point(278, 38);
            this.BiT.Name = "BiT";
            this.BiT.Size = new System.Drawing.Size(112, 20);
            this.BiT.TabIndex = 187;
            this.BiT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BiT_KeyUp);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(278, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 24);
            this.label2.TabIndex = 188;
            this.label2.Text = "BI / CI";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NumeT
            // 
            this.NumeT.Location = new System.Drawing.Point(9, 38);
            this.NumeT.Name = "NumeT";
            this.NumeT.Size = new System.Drawing.Size(263, 20);
            this.NumeT.TabIndex = 185;
            this.NumeT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NumeT_KeyUp);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(263, 24);
            this.label1.TabIndex = 186;
            this.label1.Text = "Nume si Prenume";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label8.Location = new System.Drawing.Point(88, 471);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 24);
            this.label8.TabIndex = 226;
            this.label8.Text = "Detalii Fisier";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Click += new System.EventHandler(this.label8_Click);
            this.label8.MouseLeave += new System.EventHandler(this.label8_MouseLeave);
            this.label8.MouseHover += new System.EventHandler(this.label8_MouseHover);
            // 
            // button25
            // 
            this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
            this.button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button25.FlatAppearance.BorderSize = 0;
            this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button25.Location = new System.Drawing.Point(623, 471);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(100, 25);
            this.button25.TabIndex = 354;
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // button26
            // 
            this.button26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button26.BackgroundImage")));
            this.button26.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button26.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button26.FlatAppearance.BorderSize = 0;
            this.button26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button26.Location = new System.Drawing.Point(726, 471);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(100, 25);
            this.button26.TabIndex = 353;
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // button12
            // 
            this.button12.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button12.BackgroundImage")));
            this.button12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button12.FlatAppearance.BorderSize = 0;
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button12.Location = new System.Drawing.Point(12, 473);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(70, 20);
            this.button12.TabIndex = 365;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // Angajati
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(832, 502);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.button25);
            this.Controls.Add(this.button26);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Lista);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "Angajati";
            this.Text = "Nomenclator Angajati";
            this.Load += new System.EventHandler(this.Angajati_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
