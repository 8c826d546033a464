/*
 * Builds a supplier ledger window that merges four kinds of records into one list. These are
 * per-product receipts (NIR), whole receipts, stock outgoings and other operations. Each kind can
 * be filtered by a date range and by supplier. `EvidentaFur_Load` fills the supplier combo and
 * product caches through `UpdateFur`. `Afiseaza` then queries each ticked source, applies a +1 or
 * -1 sign per source, sorts the merged rows and writes a running balance. The plus/minus checkbox
 * pairs are kept mutually exclusive by their handlers, and a right-click menu on the list exports
 * or prints it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace MimeDor
{
	public class EvidentaFur : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ContextMenu Meniu;
		public System.Windows.Forms.ToolTip ToolTip1;
		public System.Windows.Forms.ListView Lista;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader columnHeader19;		
		private System.Windows.Forms.GroupBox groupBox2;		
		private System.Windows.Forms.DateTimePicker DP1;
		private System.Windows.Forms.DateTimePicker DP2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;		
		private System.Windows.Forms.CheckBox DECheck;
		private System.Windows.Forms.GroupBox groupBox4;		
		private System.Windows.Forms.CheckBox NirP;
		private System.Windows.Forms.CheckBox IeP;		
		private System.Windows.Forms.CheckBox AoM;		
		private System.Windows.Forms.CheckBox IeM;		
		private System.Windows.Forms.CheckBox NirM;		
		private System.Windows.Forms.CheckBox AoP;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox ComboFur;		
		private System.Windows.Forms.CheckBox NirTM;
		private System.Windows.Forms.CheckBox NirTP;
		
		/// <summary>
		/// Suggestion helper driven from `ComboFur_KeyUp`; it pairs the supplier combo with the
		/// hidden `ListaSugestii` list.
		/// </summary>
		private ListaS ss= new ListaS(null, null, "", "");
		private System.Windows.Forms.Button button25;
		private System.Windows.Forms.Button button26;
        private System.Windows.Forms.Button button5;
        public ListView ListaSugestii;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader21;
        //
        public string Conect="";
		/// <summary>
		/// Background applied to every second row added to `Lista`, giving striped rows.
		/// </summary>
		public System.Drawing.Color ListaC=System.Drawing.Color.FromArgb(237,243,252);
		/// <summary>
		/// `Conect`, `DF` and `Us` are read as early as `EvidentaFur_Load` (through `UpdateFur`),
		/// so a caller must assign them before the form is shown.
		/// </summary>
		public DateFirma DF=new DateFirma();
		public UserP Us=new UserP();
		//
		ArrayList IdProd= new ArrayList();
		/// <summary>
		/// `IdProd`, `NumeProd`, `CodProd` and `CodPProd` are parallel lists filled in the same
		/// loop, so one index describes one product row.
		/// </summary>
		ArrayList NumeProd= new ArrayList();
		ArrayList CodProd= new ArrayList();
		ArrayList CodPProd= new ArrayList();
		/// <summary>
		/// Supplier ids in the same order as `ComboFur.Items`, so `ComboFur.SelectedIndex` indexes
		/// straight into this list; the two must be rebuilt together.
		/// </summary>
		ArrayList IdFr = new ArrayList();
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;



		public EvidentaFur()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after `InitializeComponent` so that every designer control already exists when
			// this form is passed in.
			Criptare C = new Criptare();
			C.FindAllControls(this);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvidentaFur));
			this.Lista = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.DECheck = new System.Windows.Forms.CheckBox();
			this.DP1 = new System.Windows.Forms.DateTimePicker();
			this.DP2 = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.NirTM = new System.Windows.Forms.CheckBox();
			this.NirTP = new System.Windows.Forms.CheckBox();
			this.AoM = new System.Windows.Forms.CheckBox();
			this.IeM = new System.Windows.Forms.CheckBox();
			this.NirM = new System.Windows.Forms.CheckBox();
			this.AoP = new System.Windows.Forms.CheckBox();
			this.IeP = new System.Windows.Forms.CheckBox();
			this.NirP = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ComboFur = new System.Windows.Forms.ComboBox();
			this.button25 = new System.Windows.Forms.Button();
			this.button26 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.ListaSugestii = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// Lista
			// 
			this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader11,
			this.columnHeader10,
			this.columnHeader16,
			this.columnHeader17,
			this.columnHeader18,
			this.columnHeader19,
			this.columnHeader13,
			this.columnHeader14});
			this.Lista.FullRowSelect = true;
			this.Lista.GridLines = true;
			this.Lista.Location = new System.Drawing.Point(7, 89);
			this.Lista.Name = "Lista";
			this.Lista.Size = new System.Drawing.Size(820, 448);
			this.Lista.TabIndex = 241;
			this.Lista.UseCompatibleStateImageBehavior = false;
			this.Lista.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Nr.";
			this.columnHeader1.Width = 29;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Data";
			this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader11.Width = 81;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Nume Furnizor";
			this.columnHeader10.Width = 175;
			// 
			// columnHeader16
			// 
			this.columnHeader16.Text = "Val. fara TVA";
			this.columnHeader16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader16.Width = 80;
			// 
			// columnHeader17
			// 
			this.columnHeader17.Text = "Val. cu TVA";
			this.columnHeader17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader17.Width = 80;
			// 
			// columnHeader18
			// 
			this.columnHeader18.Text = "Moneda";
			this.columnHeader18.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// columnHeader19
			// 
			this.columnHeader19.Text = "Sold";
			this.columnHeader19.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader19.Width = 71;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "Document";
			this.columnHeader13.Width = 102;
			// 
			// columnHeader14
			// 
			this.columnHeader14.Text = "Produse";
			this.columnHeader14.Width = 116;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox2.Controls.Add(this.DECheck);
			this.groupBox2.Controls.Add(this.DP1);
			this.groupBox2.Controls.Add(this.DP2);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Location = new System.Drawing.Point(8, 1);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(198, 84);
			this.groupBox2.TabIndex = 242;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Data";
			// 
			// DECheck
			// 
			this.DECheck.AutoSize = true;
			this.DECheck.Checked = true;
			this.DECheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DECheck.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DECheck.ForeColor = System.Drawing.Color.Red;
			this.DECheck.Location = new System.Drawing.Point(12, 30);
			this.DECheck.Name = "DECheck";
			this.DECheck.Size = new System.Drawing.Size(15, 14);
			this.DECheck.TabIndex = 233;
			this.DECheck.UseVisualStyleBackColor = true;
			// 
			// DP1
			// 
			this.DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP1.Location = new System.Drawing.Point(87, 26);
			this.DP1.Name = "DP1";
			this.DP1.Size = new System.Drawing.Size(105, 20);
			this.DP1.TabIndex = 211;
			this.DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// DP2
			// 
			this.DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP2.Location = new System.Drawing.Point(87, 49);
			this.DP2.Name = "DP2";
			this.DP2.Size = new System.Drawing.Size(105, 20);
			this.DP2.TabIndex = 213;
			this.DP2.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label18.Location = new System.Drawing.Point(33, 26);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(54, 20);
			this.label18.TabIndex = 212;
			this.label18.Text = "De la";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label19.Location = new System.Drawing.Point(33, 49);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(62, 20);
			this.label19.TabIndex = 214;
			this.label19.Text = "pana la";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox4.Controls.Add(this.NirTM);
			this.groupBox4.Controls.Add(this.NirTP);
			this.groupBox4.Controls.Add(this.AoM);
			this.groupBox4.Controls.Add(this.IeM);
			this.groupBox4.Controls.Add(this.NirM);
			this.groupBox4.Controls.Add(this.AoP);
			this.groupBox4.Controls.Add(this.IeP);
			this.groupBox4.Controls.Add(this.NirP);
			this.groupBox4.Location = new System.Drawing.Point(212, 1);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(252, 84);
			this.groupBox4.TabIndex = 243;
			this.groupBox4.TabStop = false;
			// 
			// NirTM
			// 
			this.NirTM.AutoSize = true;
			this.NirTM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NirTM.ForeColor = System.Drawing.Color.Gray;
			this.NirTM.Location = new System.Drawing.Point(134, 29);
			this.NirTM.Name = "NirTM";
			this.NirTM.Size = new System.Drawing.Size(89, 20);
			this.NirTM.TabIndex = 237;
			this.NirTM.Text = "- NIR total";
			this.NirTM.UseVisualStyleBackColor = true;
			this.NirTM.CheckedChanged += new System.EventHandler(this.NirTM_CheckedChanged);
			// 
			// NirTP
			// 
			this.NirTP.AutoSize = true;
			this.NirTP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NirTP.ForeColor = System.Drawing.Color.Gray;
			this.NirTP.Location = new System.Drawing.Point(10, 29);
			this.NirTP.Name = "NirTP";
			this.NirTP.Size = new System.Drawing.Size(93, 20);
			this.NirTP.TabIndex = 236;
			this.NirTP.Text = "+ NIR total";
			this.NirTP.UseVisualStyleBackColor = true;
			this.NirTP.CheckedChanged += new System.EventHandler(this.NirTP_CheckedChanged);
			// 
			// AoM
			// 
			this.AoM.AutoSize = true;
			this.AoM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AoM.ForeColor = System.Drawing.Color.Blue;
			this.AoM.Location = new System.Drawing.Point(134, 63);
			this.AoM.Name = "AoM";
			this.AoM.Size = new System.Drawing.Size(92, 20);
			this.AoM.TabIndex = 235;
			this.AoM.Text = "- Plati Fur.";
			this.AoM.UseVisualStyleBackColor = true;
			this.AoM.Click += new System.EventHandler(this.AoM_Click);
			// 
			// IeM
			// 
			this.IeM.AutoSize = true;
			this.IeM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.IeM.ForeColor = System.Drawing.Color.Red;
			this.IeM.Location = new System.Drawing.Point(134, 46);
			this.IeM.Name = "IeM";
			this.IeM.Size = new System.Drawing.Size(66, 20);
			this.IeM.TabIndex = 234;
			this.IeM.Text = "- Iesiri";
			this.IeM.UseVisualStyleBackColor = true;
			this.IeM.Click += new System.EventHandler(this.IeM_Click);
			// 
			// NirM
			// 
			this.NirM.AutoSize = true;
			this.NirM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NirM.ForeColor = System.Drawing.Color.Black;
			this.NirM.Location = new System.Drawing.Point(134, 11);
			this.NirM.Name = "NirM";
			this.NirM.Size = new System.Drawing.Size(112, 20);
			this.NirM.TabIndex = 233;
			this.NirM.Text = "- NIR produse";
			this.NirM.UseVisualStyleBackColor = true;
			this.NirM.Click += new System.EventHandler(this.NirM_Click);
			// 
			// AoP
			// 
			this.AoP.AutoSize = true;
			this.AoP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AoP.ForeColor = System.Drawing.Color.Blue;
			this.AoP.Location = new System.Drawing.Point(10, 63);
			this.AoP.Name = "AoP";
			this.AoP.Size = new System.Drawing.Size(96, 20);
			this.AoP.TabIndex = 232;
			this.AoP.Text = "+ Plati Fur.";
			this.AoP.UseVisualStyleBackColor = true;
			this.AoP.Click += new System.EventHandler(this.AoP_Click);
			// 
			// IeP
			// 
			this.IeP.AutoSize = true;
			this.IeP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.IeP.ForeColor = System.Drawing.Color.Red;
			this.IeP.Location = new System.Drawing.Point(10, 46);
			this.IeP.Name = "IeP";
			this.IeP.Size = new System.Drawing.Size(70, 20);
			this.IeP.TabIndex = 231;
			this.IeP.Text = "+ Iesiri";
			this.IeP.UseVisualStyleBackColor = true;
			this.IeP.Click += new System.EventHandler(this.IeP_Click);
			// 
			// NirP
			// 
			this.NirP.AutoSize = true;
			this.NirP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NirP.ForeColor = System.Drawing.Color.Black;
			this.NirP.Location = new System.Drawing.Point(10, 11);
			this.NirP.Name = "NirP";
			this.NirP.Size = new System.Drawing.Size(116, 20);
			this.NirP.TabIndex = 227;
			this.NirP.Text = "+ NIR produse";
			this.NirP.UseVisualStyleBackColor = true;
			this.NirP.CheckedChanged += new System.EventHandler(this.NirP_CheckedChanged);
			this.NirP.Click += new System.EventHandler(this.NirP_Click);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label1.Location = new System.Drawing.Point(470, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(356, 20);
			this.label1.TabIndex = 245;
			this.label1.Text = "Selectati Furnizorul";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ComboFur
			// 
			this.ComboFur.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.ComboFur.Location = new System.Drawing.Point(470, 23);
			this.ComboFur.MaxDropDownItems = 30;
			this.ComboFur.Name = "ComboFur";
			this.ComboFur.Size = new System.Drawing.Size(356, 21);
			this.ComboFur.TabIndex = 244;
			this.ComboFur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboFur_KeyUp);
			// 
			// button25
			// 
			this.button25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button25.BackgroundImage")));
			this.button25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button25.FlatAppearance.BorderSize = 0;
			this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button25.Location = new System.Drawing.Point(630, 541);
			this.button25.Name = "button25";
			this.button25.Size = new System.Drawing.Size(100, 25);
			this.button25.TabIndex = 383;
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
			this.button26.Location = new System.Drawing.Point(733, 541);
			this.button26.Name = "button26";
			this.button26.Size = new System.Drawing.Size(100, 25);
			this.button26.TabIndex = 382;
			this.button26.UseVisualStyleBackColor = true;
			this.button26.Click += new System.EventHandler(this.button26_Click);
			// 
			// button5
			// 
			this.button5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button5.BackgroundImage")));
			this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button5.FlatAppearance.BorderSize = 0;
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button5.Location = new System.Drawing.Point(701, 58);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(130, 25);
			this.button5.TabIndex = 384;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button2_Click);
			// 
			// ListaSugestii
			// 
			this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader2,
			this.columnHeader20,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5,
			this.columnHeader15,
			this.columnHeader21});
			this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ListaSugestii.FullRowSelect = true;
			this.ListaSugestii.GridLines = true;
			this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ListaSugestii.Location = new System.Drawing.Point(817, 543);
			this.ListaSugestii.Name = "ListaSugestii";
			this.ListaSugestii.Size = new System.Drawing.Size(16, 23);
			this.ListaSugestii.TabIndex = 389;
			this.ListaSugestii.TabStop = false;
			this.ListaSugestii.UseCompatibleStateImageBehavior = false;
			this.ListaSugestii.View = System.Windows.Forms.View.Details;
			this.ListaSugestii.Visible = false;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 0;
			// 
			// columnHeader20
			// 
			this.columnHeader20.Text = "Stoc";
			this.columnHeader20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader20.Width = 30;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Nume";
			this.columnHeader3.Width = 90;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Pret";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 30;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "SI";
			this.columnHeader5.Width = 0;
			// 
			// columnHeader15
			// 
			this.columnHeader15.Text = "Cod Ean";
			this.columnHeader15.Width = 90;
			// 
			// columnHeader21
			// 
			this.columnHeader21.Text = "Cod Produs";
			this.columnHeader21.Width = 90;
			// 
			// EvidentaFur
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			this.ClientSize = new System.Drawing.Size(832, 571);
			this.Controls.Add(this.ListaSugestii);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button25);
			this.Controls.Add(this.button26);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ComboFur);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.Lista);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EvidentaFur";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Evidenta Furnizori";
			this.Load += new System.EventHandler(this.EvidentaFur_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Sets tooltips, builds the list's context menu, sets both date pickers to today and ticks
		/// the default sources. Those defaults are per-product NIR with a + sign and payments with
		/// a - sign. It then loads suppliers and products.
		/// </summary>
		private void EvidentaFur_Load(object sender, System.EventArgs e)
		{		
			
			// Any exception while setting tooltips is swallowed, so the menu, pickers and data
			// load still run.
			try
			{
				ToolTip1.SetToolTip(this.button5, "Se afiseaza raportul dorit");
                ToolTip1.SetToolTip(this.button26, "Se inchide fereastra curenta \nsi se revine la meniul principal");
                ToolTip1.SetToolTip(this.button25, "Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
                ToolTip1.SetToolTip(this.Lista, "Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
                
            }
			catch{}
			
			//IMPLEMENTARE PRINTARE SI EXPORT DATE IN EXCEL
			Meniu = new System.Windows.Forms.ContextMenu();
			this.Meniu.MenuItems.Add("Export in fisier Excel");
			this.Meniu.MenuItems.Add("Export in fisier (CSV)");
			this.Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
			this.Meniu.MenuItems.Add("Export in fisier Text");
			this.Meniu.MenuItems.Add("Printeaza");

			// Menu item positions are fixed by the `Add` order above: 0 Excel, 1 comma, 2 pipe, 3
			// text, 4 print.
			this.Meniu.MenuItems[0].Click += new System.EventHandler(this.apartament_Click0);
			this.Meniu.MenuItems[1].Click += new System.EventHandler(this.apartament_Click1);
			this.Meniu.MenuItems[2].Click += new System.EventHandler(this.apartament_Click2);
			this.Meniu.MenuItems[3].Click += new System.EventHandler(this.apartament_Click3);
			this.Meniu.MenuItems[4].Click += new System.EventHandler(this.apartament_Click4);

			Lista.MouseDown += new MouseEventHandler(this.Lista_MouseDown);
			
			// Format is set again here because `CustomFormat` only takes effect under
			// `DateTimePickerFormat.Custom`.
			DP1.Format=DateTimePickerFormat.Custom;
			DP1.CustomFormat="dd - MM - yyyy";
			DP1.Value=System.DateTime.Now;
			DP2.Format=DateTimePickerFormat.Custom;
			DP2.CustomFormat="dd - MM - yyyy";
			DP2.Value=System.DateTime.Now;

			// Setting `CheckState` in code does not raise `Click`, so `NirP_Click` and `AoM_Click`
			// do not run for these defaults.
			NirP.CheckState=CheckState.Checked;
			AoM.CheckState=CheckState.Checked;

			
			
			UpdateFur();
			
		}


		/// <summary>
		/// Only the right button opens the menu, at the cursor position relative to `Lista`.
		/// </summary>
		private void Lista_MouseDown(Object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				this.Meniu.Show(this.Lista,new Point(e.X,e.Y));
		}

		/// <summary>
		/// Excel export; the flag from `Us.AccesFer("00")` is handed to the exporter, and a message
		/// appears only when the returned text is not empty.
		/// </summary>
		private void apartament_Click0(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();			
			exp.NuAcces=Us.AccesFer("00");
			string tt=exp.ExportExcel(Lista);
			if(tt!="") new MessageBoxF(2, tt, "Mesaj !!!").ShowDialog();
		}


		/// <summary>
		/// Comma-separated export; unlike the Excel handler, the returned text is always shown,
		/// even when empty.
		/// </summary>
		private void apartament_Click1(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			exp.NuAcces=Us.AccesFer("00");
			string tt=exp.ExportFile(Lista, ",");
			new MessageBoxF(2, tt, "Mesaj !!!").ShowDialog();
		}

		private void apartament_Click2(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			exp.NuAcces=Us.AccesFer("00");
			string tt=exp.ExportFile(Lista, "|");
			new MessageBoxF(2, tt, "Mesaj !!!").ShowDialog();
		}

		private void apartament_Click3(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			exp.NuAcces=Us.AccesFer("00");
			// An empty separator string is what selects the plain text variant of `ExportFile`.
			string tt=exp.ExportFile(Lista, "");
			new MessageBoxF(2, tt, "Mesaj !!!").ShowDialog();
		}

		/// <summary>
		/// Here a true result from `AccesFer("00")` blocks printing with a message, matching how
		/// `NuAcces` is set in the export handlers.
		/// </summary>
		private void apartament_Click4(object sender, System.EventArgs e)
		{
			ExportFP exp=new ExportFP();
			if(Us.AccesFer("00"))
				new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!" ,"ATENTIE !!!", "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!" ).ShowDialog();
			else
			{
				string tt=exp.PrintFile(Lista, "Lista de produse : "+DateTime.Now.ToString("dd - MM - yyyy"));
			}
		}


		
		/// <summary>
		/// Loads suppliers of the current firm into `ComboFur` (with their ids into `IdFr`) and
		/// products of type 1 into the product caches.
		/// </summary>
		private void UpdateFur()
		{
			MidBase Mb=new MidBase(Conect);
			string comanda="";
			ArrayList rez=null;
			
			//
			ComboFur.Items.Clear();
			// `IdFr` is replaced in step with the combo being cleared, keeping the index
			// alignment. The product lists are not cleared, so a second call would append
			// duplicates.
			IdFr=new ArrayList();
			//FURNIZORI
			comanda="select Nume,AutoNr,Id from furnizori where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
			rez=Mb.ExecSql(comanda);
			for(int i=0;i<rez.Count;i++)
			{
				// Column 0 (`Nume`) becomes the combo text and column 2 (`Id`) the matching `IdFr`
				// entry.
				ComboFur.Items.Add( ((ArrayList)rez[i])[0].ToString() );				
				
					IdFr.Add( ((ArrayList)rez[i])[2].ToString() );				
				
			}
			//
			comanda="select Nume,Val,Mon,UM,Id,Tip,Obs1,Obs2,Cod,ValTVA,CodP from produse where IdFirma="+DF.IdFirma+" and Tip=1 order by Nume collate nocase";
			rez=Mb.ExecSql(comanda);
			for(int i=0;i<rez.Count;i++)
			{
				// Indices follow the select list: 0 `Nume`, 4 `Id`, 8 `Cod`, 10 `CodP`.
				NumeProd.Add( ((ArrayList)rez[i])[0].ToString() );
				IdProd.Add( ((ArrayList)rez[i])[4].ToString() );
				CodProd.Add( ((ArrayList)rez[i])[8].ToString() );
				CodPProd.Add( ((ArrayList)rez[i])[10].ToString() );
				
			}
			
		}

		

		private void ButClose_Click(object sender, System.EventArgs e)
		{
			
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Clears `Lista` and appends rows from each ticked source in turn. Every row is a
		/// nine-cell array matching the columns: Nr., Data, Nume Furnizor, Val. fara TVA, Val. cu
		/// TVA, Moneda, Sold, Document, Produse. Cells 0 and 6 are filled only at the end.
		/// </summary>
		private void Afiseaza()
		{
			Lista.Items.Clear();
			MidBase Mb=new MidBase(Conect);
			string comanda="";
			ArrayList rez=null;
			
			//
			if(NirM.CheckState==CheckState.Checked || NirP.CheckState==CheckState.Checked)
			{
				// The sign becomes -1 when the minus box is ticked; because the click handlers
				// untick the partner, only one is normally set.
				decimal semn=Convert.ToDecimal("1");
				if(NirM.CheckState==CheckState.Checked) semn=Convert.ToDecimal("-1");
				//
				comanda="select '',A.Furnizor,A.Nr,A.An,A.Luna,A.Zi,C.Nume,B.CantR,B.ValoareUF,B.ValoareUC,B.Mon,A.TipDoc,A.NrDoc,C.Cod,C.CodP from nir A,nir_prod B,produse C where A.Id=B.IdNir and B.IdProd=C.Id and A.IdFirma="+DF.IdFirma;
				//DATA
				if(DECheck.CheckState==CheckState.Checked)	
					comanda=comanda+" and (A.An>"+DP1.Value.Year.ToString()+" or (A.An="+DP1.Value.Year.ToString()+" and A.Luna>"+DP1.Value.Month.ToString()+") or (A.An="+DP1.Value.Year.ToString()+" and A.Luna="+DP1.Value.Month.ToString()+" and A.Zi>="+DP1.Value.Day.ToString()+")) and (A.An<"+DP2.Value.Year.ToString()+" or (A.An="+DP2.Value.Year.ToString()+" and A.Luna<"+DP2.Value.Month.ToString()+") or (A.An="+DP2.Value.Year.ToString()+" and A.Luna="+DP2.Value.Month.ToString()+" and A.Zi<="+DP2.Value.Day.ToString()+"))";
				
				//
				if(ComboFur.Text.Length>0) 	
				{
					// A value of -1 means the typed text matches no combo entry, so only the
					// stored supplier name can be compared. Otherwise rows match the supplier id,
					// or carry id 0 with the same name. Single quotes are doubled so the text
					// stays inside the SQL string literal.
					int poz=ComboFur.SelectedIndex;
					if(poz==-1)
						comanda=comanda+" and A.Furnizor='"+ComboFur.Text.Replace("'","''")+"'";
					else
					{
						comanda=comanda+" and (A.IdFr="+IdFr[poz].ToString()+" or (A.IdFr=0 and A.Furnizor='"+ComboFur.Text.Replace("'","''")+"'))";						
					}
					
				}


				comanda=comanda + " order by A.An,A.Luna,A.Zi,A.Nr,A.Id";
				rez=Mb.ExecSql(comanda);
				for(int i=0;i<rez.Count;i++)				
				{
					string [] v={"","","","","","","","",""};
					v[0]="";
					v[2]=((ArrayList)rez[i])[1].ToString();
					// Builds DD-MM-YYYY: day 5, month 3 gives `05-03-` followed by the year.
					v[1]=((ArrayList)rez[i])[5].ToString().PadLeft(2,'0')+"-"+((ArrayList)rez[i])[4].ToString().PadLeft(2,'0')+"-"+((ArrayList)rez[i])[3].ToString();
					v[7]="NIR nr. "+((ArrayList)rez[i])[2].ToString()+" - "+((ArrayList)rez[i])[11].ToString()+" : "+((ArrayList)rez[i])[12].ToString();
					v[8]=((ArrayList)rez[i])[6].ToString()+" : "+((ArrayList)rez[i])[7].ToString()+" : "+((ArrayList)rez[i])[13].ToString()+" : "+	((ArrayList)rez[i])[14].ToString();

					try{
						// Rounds half away from zero to two places after applying the sign: 12.345
						// with sign -1 gives -12.35. A value that fails to convert leaves the cell
						// empty.
						decimal d=Math.Round(semn*Convert.ToDecimal(((ArrayList)rez[i])[8].ToString()),2, MidpointRounding.AwayFromZero);
						v[3]=d.ToString();
					}
					catch{}
					try{
						decimal d=Math.Round(semn*Convert.ToDecimal(((ArrayList)rez[i])[9].ToString()),2, MidpointRounding.AwayFromZero);
						v[4]=d.ToString();
					}
					catch{}
					
					v[5]=((ArrayList)rez[i])[10].ToString();
					
					ListViewItem it=new ListViewItem(v);
					if(Lista.Items.Count%2==1) it.BackColor=ListaC;

					Lista.Items.Add(it);					
				}

			}
			//............................			
			//............................			
			if(NirTM.CheckState==CheckState.Checked || NirTP.CheckState==CheckState.Checked)
			{
				decimal semn=Convert.ToDecimal("1");
				// Whole-receipt rows use the receipt totals `Valoare` and `ValoareTva`. Empty
				// strings are selected in the product, quantity and currency positions, so those
				// cells stay blank.
				if(NirTM.CheckState==CheckState.Checked) semn=Convert.ToDecimal("-1");
				//
				comanda="select '',A.Furnizor,A.Nr,A.An,A.Luna,A.Zi,'','',A.Valoare,A.ValoareTva,'',A.TipDoc,A.NrDoc from nir A where A.IdFirma="+DF.IdFirma;

				//DATA
				if(DECheck.CheckState==CheckState.Checked)	
					comanda=comanda+" and (A.An>"+DP1.Value.Year.ToString()+" or (A.An="+DP1.Value.Year.ToString()+" and A.Luna>"+DP1.Value.Month.ToString()+") or (A.An="+DP1.Value.Year.ToString()+" and A.Luna="+DP1.Value.Month.ToString()+" and A.Zi>="+DP1.Value.Day.ToString()+")) and (A.An<"+DP2.Value.Year.ToString()+" or (A.An="+DP2.Value.Year.ToString()+" and A.Luna<"+DP2.Value.Month.ToString()+") or (A.An="+DP2.Value.Year.ToString()+" and A.Luna="+DP2.Value.Month.ToString()+" and A.Zi<="+DP2.Value.Day.ToString()+"))";
				
				//
				if(ComboFur.Text.Length>0) 	comanda=comanda+" and A.Furnizor='"+ComboFur.Text.Replace("'","''")+"'";

				comanda=comanda + " order by A.An,A.Luna,A.Zi,A.Nr,A.Id";
				rez=Mb.ExecSql(comanda);
				for(int i=0;i<rez.Count;i++)				
				{
					string [] v={"","","","","","","","",""};
					v[0]="";
					v[2]=((ArrayList)rez[i])[1].ToString();
					v[1]=((ArrayList)rez[i])[5].ToString().PadLeft(2,'0')+"-"+((ArrayList)rez[i])[4].ToString().PadLeft(2,'0')+"-"+((ArrayList)rez[i])[3].ToString();
					v[7]="NIR nr. "+((ArrayList)rez[i])[2].ToString()+" - "+((ArrayList)rez[i])[11].ToString()+" : "+((ArrayList)rez[i])[12].ToString();
					v[8]=((ArrayList)rez[i])[6].ToString()+" "+((ArrayList)rez[i])[7].ToString();

					try{
						decimal d=Math.Round(semn*Convert.ToDecimal(((ArrayList)rez[i])[8].ToString()),2, MidpointRounding.AwayFromZero);
						v[3]=d.ToString();
					}
					catch{}
					try{
						decimal d=Math.Round(semn*Convert.ToDecimal(((ArrayList)rez[i])[9].ToString()),2, MidpointRounding.AwayFromZero);
						v[4]=d.ToString();
					}
					catch{}
					
					v[5]=((ArrayList)rez[i])[10].ToString();
					
					ListViewItem it=new ListViewItem(v);
					if(Lista.Items.Count%2==1) it.BackColor=ListaC;
					Lista.Items.Add(it);					
				}

			}
			//............................			
			//
			//Sold calculat pentru fiecare produs - din miscarile de stoc
			if(IeM.CheckState==CheckState.Checked || IeP.CheckState==CheckState.Checked)
			{
				decimal semn=Convert.ToDecimal("1");
				if(IeM.CheckState==CheckState.Checked) semn=Convert.ToDecimal("-1");
				//
				DateTime de=new DateTime(1900,1,1);
				DateTime pana=new DateTime(1900,1,1);
				// Without the date filter, `de` and `pana` both keep the fixed value set just
				// above.
				if(DECheck.CheckState==CheckState.Checked)
				{
					de=DP1.Value;
					pana=DP2.Value;
				}
				Gestiune G=new Gestiune(DF.IdFirma,Conect, DF.nr_zec, DF.nr_zec_cant);			
				//
				ArrayList Emis = G.GetStoc("-1","-1",new DateTime(1900,1,1),pana,false);
				//

				for(int j=0;j<IdProd.Count;j++)
				{				
					// One call per product id in `IdProd`. It passes the `Emis` result and
					// `DF.STOCtip`, and returns `ObStoc` entries; only those with `Tip` 1, 2 or 3
					// are turned into rows.
					ArrayList ob=G.StocCalculatTotal(IdProd[j].ToString(),"-1",pana,false,true,de,Emis, DF.STOCtip);
					//							
					for(int z=0;z<ob.Count;z++)
					{
						ObStoc o=(ObStoc)(ob[z]);
						if(o.Tip==1 || o.Tip==2 || o.Tip==3)
						{
							for(int i1=0;i1<o.DocInt.Count;i1++)
							{
								ArrayList v1=(ArrayList)o.DocInt[i1];
								bool ada=true;

								// Supplier match here is a case-insensitive comparison of the name
								// in `v1[1]` with the combo text; ids are not used.
								if(ComboFur.Text.Length>0)
								{
									if(v1[1].ToString().ToUpper()==ComboFur.Text.ToUpper())
									{
										//Exista
									}
									else
										ada=false;
								}
								//...pt produs
								if(ada)
								{
									#region Pun data si documentul
									string [] v={"","","","","","","","",""};
									v[0]="";

									// `o.Data` is read as YYYYMMDD, needing at least eight
									// characters, and is reordered to DD-MM-YYYY.
									v[1]=o.Data.Substring(6,2)+"-"+o.Data.Substring(4,2)+"-"+o.Data.Substring(0,4);
									v[2]=v1[1].ToString();

									decimal dd=0;
									try{
										// Values are signed but not rounded, and a failed
										// conversion writes 0 rather than leaving the cell empty.
										dd=Convert.ToDecimal(v1[2].ToString())*semn;
									}
									catch{}
									v[3]=dd.ToString();
									dd=0;
									try{
										dd=Convert.ToDecimal(v1[3].ToString())*semn;
									}
									catch{}
									v[4]=dd.ToString();
									v[5]=o.MON_ies;									

									v[7]=o.Document;

									//Denumire produs
									string np="";
									string pr="";
									// Looks up the name and codes of product `j` by matching its
									// id in the cache, stopping at the first match.
									for(int p=0;p<IdProd.Count;p++)
									{
										if(IdProd[j].ToString()==IdProd[p].ToString())
										{
											np=NumeProd[p].ToString();
											pr=CodProd[p].ToString()+" : "+CodPProd[p].ToString();
											break;
										}
									}
									v[8]=np+" : "+pr;
									
									//

									ListViewItem it=new ListViewItem(v);
									if(Lista.Items.Count%2==1) it.BackColor=ListaC;
									// Outgoing rows are drawn in red, unlike the rows from the
									// other sources.
									it.ForeColor=System.Drawing.Color.Red;
									Lista.Items.Add(it);					
									#endregion
								}
							}
						}
					}			
					//
				}
				//............................
			}
			//............................			
			//............................
			if(AoM.CheckState==CheckState.Checked || AoP.CheckState==CheckState.Checked)
			{
				decimal semn=Convert.ToDecimal("1");
				if(AoM.CheckState==CheckState.Checked) semn=Convert.ToDecimal("-1");
				//
				comanda="select An,Luna,Zi,Val,Moneda,Exp,Nume,Tip,NrDoc from alte_op A where IdFirma="+DF.IdFirma;

				//DATA
				if(DECheck.CheckState==CheckState.Checked)	
					comanda=comanda+" and (A.An>"+DP1.Value.Year.ToString()+" or (A.An="+DP1.Value.Year.ToString()+" and A.Luna>"+DP1.Value.Month.ToString()+") or (A.An="+DP1.Value.Year.ToString()+" and A.Luna="+DP1.Value.Month.ToString()+" and A.Zi>="+DP1.Value.Day.ToString()+")) and (A.An<"+DP2.Value.Year.ToString()+" or (A.An="+DP2.Value.Year.ToString()+" and A.Luna<"+DP2.Value.Month.ToString()+") or (A.An="+DP2.Value.Year.ToString()+" and A.Luna="+DP2.Value.Month.ToString()+" and A.Zi<="+DP2.Value.Day.ToString()+"))";
				
				//
				int poz=ComboFur.SelectedIndex;
				// Same supplier rule as the per-product NIR query, but on the `Nume` column of
				// `alte_op`. The empty-text case adds no filter only when nothing is selected.
				if(poz==-1 && ComboFur.Text.Length>0)
					comanda=comanda+" and A.Nume='"+ComboFur.Text.Replace("'","''")+"'";
				if(poz!=-1)
				{
					comanda=comanda+" and (IdFr="+IdFr[poz].ToString()+" or (IdFr=0 and A.Nume='"+ComboFur.Text.Replace("'","''")+"'))";						
				}
				
				comanda=comanda + " order by A.An,A.Luna,A.Zi,A.Id";
				rez=Mb.ExecSql(comanda);
				for(int i=0;i<rez.Count;i++)				
				{
					string [] v={"","","","","","","","",""};
					v[0]="";
					v[2]=((ArrayList)rez[i])[6].ToString();
					v[1]=((ArrayList)rez[i])[2].ToString().PadLeft(2,'0')+"-"+((ArrayList)rez[i])[1].ToString().PadLeft(2,'0')+"-"+((ArrayList)rez[i])[0].ToString();
					// The document cell joins `NrDoc`, `Tip` and `Exp` with spaces.
					v[7]=((ArrayList)rez[i])[8].ToString()+" "+((ArrayList)rez[i])[7].ToString()+" "+((ArrayList)rez[i])[5].ToString();
					
					// Operations have no value before VAT, so the cell shows a dash and only
					// column 4 is signed and rounded.
					v[3]="-";
					//
					try{
						decimal d=Math.Round(semn*Convert.ToDecimal(((ArrayList)rez[i])[3].ToString()),2, MidpointRounding.AwayFromZero);
						v[4]=d.ToString();
					}
					catch{}
					v[5]=((ArrayList)rez[i])[4].ToString();
					
					ListViewItem it=new ListViewItem(v);
					if(Lista.Items.Count%2==1) it.BackColor=ListaC;
					Lista.Items.Add(it);					
				}

			}
			//............................
			Lista.ListViewItemSorter =new ListViewItemComparer();
			// Sorts the merged rows once, then removes the comparer so rows added later are not
			// re-sorted automatically.
			Lista.Sort();
			Lista.ListViewItemSorter=null;
				
			//
			if(Lista.Items.Count>0)
			{
				decimal stoc=0;
				// Numbers rows as "1.", "2." and accumulates column 4 into the Sold column in
				// sorted order. With values 100, -40 and -60, Sold reads 100, 60, 0. A cell that
				// does not parse (empty or "-") leaves the total unchanged.
				for(int i=0;i<Lista.Items.Count;i++)
				{
					int j=i+1;
					Lista.Items[i].SubItems[0].Text=j.ToString()+".";					
					try{
						stoc+=Convert.ToDecimal(Lista.Items[i].SubItems[4].Text.ToString());
					}
					catch{}
					//
					Lista.Items[i].SubItems[6].Text=stoc.ToString();					
				}
			}
		}

		private void NirP_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}


		/// <summary>
		/// Unticking the partner on a user click keeps at most one sign selected for per-product
		/// NIR.
		/// </summary>
		private void NirP_Click(object sender, System.EventArgs e)
		{
			if(NirP.CheckState==CheckState.Checked)
				NirM.CheckState=CheckState.Unchecked;
		}


		private void NirM_Click(object sender, System.EventArgs e)
		{
			if(NirM.CheckState==CheckState.Checked)
				NirP.CheckState=CheckState.Unchecked;
		}


		private void IeP_Click(object sender, System.EventArgs e)
		{
			if(IeP.CheckState==CheckState.Checked)
				IeM.CheckState=CheckState.Unchecked;
		}

		private void IeM_Click(object sender, System.EventArgs e)
		{
			if(IeM.CheckState==CheckState.Checked)
				IeP.CheckState=CheckState.Unchecked;
		}

		private void AoP_Click(object sender, System.EventArgs e)
		{
			if(AoP.CheckState==CheckState.Checked)
				AoM.CheckState=CheckState.Unchecked;
		}

		private void AoM_Click(object sender, System.EventArgs e)
		{
			if(AoM.CheckState==CheckState.Checked)
				AoP.CheckState=CheckState.Unchecked;
		}

		

		private void button1_Click(object sender, System.EventArgs e)
		{
					
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Uses `CheckedChanged`, so exclusivity also holds when the state is set in code.
		/// Unticking the partner raises its handler, but that handler does nothing when the box is
		/// unchecked.
		/// </summary>
		private void NirTP_CheckedChanged(object sender, System.EventArgs e)
		{
			if(NirTP.CheckState==CheckState.Checked)
				NirTM.CheckState=CheckState.Unchecked;
		}

		private void NirTM_CheckedChanged(object sender, System.EventArgs e)
		{
			if(NirTM.CheckState==CheckState.Checked)
				NirTP.CheckState=CheckState.Unchecked;
		}

		

		
		/// <summary>
		/// Disposing the form closes the window.
		/// </summary>
		private void button26_Click(object sender, System.EventArgs e)
		{
			Dispose();
		}

		private void button25_Click(object sender, System.EventArgs e)
		{
            ManualUtilizare QH = new ManualUtilizare();
            QH.Show("https://software-producer.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/stoc/evidenta-furnizori-marfa/");
		}

		/// <summary>
		/// Wired to `button5` in `InitializeComponent`; this is the only path that runs `Afiseaza`.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			Afiseaza();
		}

		

		private void button27_Click(object sender, EventArgs e)
		{
			// Passes the connection, user and firm data to the payments dialog before showing it
			// modally.
			PlatiFurnizori plati = new PlatiFurnizori();
			
			plati.Conect = Conect;
			plati.uu = Us;
			plati.DF = DF;
			plati.ShowDialog();
		}
		private void ComboFur_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{            
            // On every key release, hands the combo, the suggestion list and `DF.SugCom` to `ss`,
            // then passes it the released key.
            ss.ListaSS(ComboFur, ListaSugestii, "", DF.SugCom);
            ss.Show(e.KeyValue);
		}
	}  
}
