/*
 * Edits invoice layouts kept in two tables: models in model_factura, and for each model a list of
 * pairs in model_ex, where text E1 is to be replaced by text E2. On Load, AfisModel fills
 * ListaMod, ComboMod and IdMod in step, and its selection of the first model fires
 * ComboMod_SelectedIndexChanged, which calls AfisEx to show that model's pairs in Lista. The add,
 * rename and delete handlers write to the database through MidBase. Each then logs the action with
 * Jurnal.Adauga and reloads the affected list, so the screen always comes from a fresh query.
 * Rename, model delete and expression delete buttons stay hidden until a row is double-clicked. A
 * right-click on Lista opens an export and print menu.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace MimeDor
{
public class FacturiEx : System.Windows.Forms.Form
{
  // PARTE VISUALA
  private ListaS ss = new ListaS(null, null, "", "");
  private System.Windows.Forms.ContextMenu Meniu;
  public  System.Windows.Forms.ToolTip     ToolTip1;
  private System.Windows.Forms.ListView Lista;
  private System.Windows.Forms.GroupBox groupBox1;
  /// <summary>
  /// Connection string handed to every MidBase this form creates; it is already read during Load,
  /// through AfisModel.
  /// </summary>
  public string Conect="";
  private System.Windows.Forms.GroupBox groupBox2;
  private System.Windows.Forms.TextBox Ex2T;
  private System.Windows.Forms.Label label2;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.ComboBox ComboEx1;
  private System.Windows.Forms.ColumnHeader columnHeader1;
  private System.Windows.Forms.ColumnHeader columnHeader2;
  private System.Windows.Forms.ColumnHeader columnHeader3;
  private System.Windows.Forms.ColumnHeader columnHeader4;
  private System.Windows.Forms.GroupBox groupBox3;
  private System.Windows.Forms.Label label3;
  private System.Windows.Forms.TextBox ModelT;
  private System.Windows.Forms.ListView ListaMod;
  private System.Windows.Forms.ColumnHeader columnHeader5;
  private System.Windows.Forms.ColumnHeader columnHeader6;
  private System.Windows.Forms.ComboBox ComboMod;
  private System.Windows.Forms.Label label5;
  private System.Windows.Forms.Label label4;
  private System.Windows.Forms.Button button7;
  private System.Windows.Forms.Button button8;
  private System.Windows.Forms.Button pictureBox3;
  private System.Windows.Forms.Button button6;
  private System.Windows.Forms.Button button5;
  private System.Windows.Forms.Button button2;
  private System.Windows.Forms.Button button3;
  /// <summary>
  /// Stays hidden and tiny here; the ss helper fills and shows it as a suggestion drop-down under
  /// the combo being typed into.
  /// </summary>
  public  ListView ListaSugestii;
  private ColumnHeader columnHeader17;
  private ColumnHeader columnHeader20;
  private ColumnHeader columnHeader16;
  private ColumnHeader columnHeader18;
  private ColumnHeader columnHeader19;
  private ColumnHeader columnHeader15;
  private ColumnHeader columnHeader21;
  private Label label17;
  /// <summary>
  /// Model Ids as strings, rebuilt by AfisModel in the same order as the ComboMod items and
  /// ListaMod rows. Index i in either control maps to IdMod[i], and AfisEx, pictureBox3_Click,
  /// button3_Click_1 and button5_Click_1 rely on that.
  /// </summary>
  public System.Collections.ArrayList IdMod = new System.Collections.ArrayList();
  /// <summary>
  /// Background for odd-indexed rows, so the second, fourth and later rows of ListaMod and Lista
  /// are shaded.
  /// </summary>
  public Color ListaC = Color.FromArgb(237, 243, 252);
  /// <summary>
  /// Supplies the autocomplete setting (AutoCom), the suggestion setting (SugCom) and the company
  /// Id written with each journal entry.
  /// </summary>
  public DateFirma DF = new DateFirma();

  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;
  /// <summary>
  /// Current user; AccesFer("00") returning true is treated as "export not allowed", and nume is
  /// written into every journal entry.
  /// </summary>
  public UserP uu  = new UserP();

  public FacturiEx()
  {
    // Controls must exist before FindAllControls walks the form, so InitializeComponent has to run
    // first.
    this.InitializeComponent();
    Criptare cc = new Criptare();
    cc.FindAllControls(this);
  }

  private void FacturiEx_Load(object sender, System.EventArgs e)
  {
    // Tooltip setup is wrapped so a failure here cannot stop the rest of Load.
    try
    {
      this.ToolTip1.SetToolTip(this.button3,"Se modifica numele modelului selectat");
      this.ToolTip1.SetToolTip(this.button5,"Se sterge modelul selectat din lista");
      this.ToolTip1.SetToolTip(this.button6,"Se sterge expresia selectata");
      this.ToolTip1.SetToolTip(this.pictureBox3,"Se adauga in lista expresia dorita");
      this.ToolTip1.SetToolTip(this.button8,"Se inchide fereastra curenta \nsi se revine la meniul principal");
      this.ToolTip1.SetToolTip(this.button7,"Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
    }
    catch {}
    // Rename, model delete and expression delete appear only after a double-click on a row.
    this.button3.Hide();
    this.button5.Hide();
    this.button6.Hide();
    // Runs before ComboEx1 is filled. Its selection of the first model already loads that model's
    // expressions into Lista.
    this.AfisModel();
    // Fixed captions offered as the text to replace (E1). The combo keeps its default editable
    // style, so any other text can be typed instead.
    this.ComboEx1.Items.Add("Furnizor");
    this.ComboEx1.Items.Add("C.I.F.");
    this.ComboEx1.Items.Add("Nr ord reg com");
    this.ComboEx1.Items.Add("Cont");
    this.ComboEx1.Items.Add("Banca");
    this.ComboEx1.Items.Add("Sediul");
    this.ComboEx1.Items.Add("Judet");
    this.ComboEx1.Items.Add("Capital Social");
    this.ComboEx1.Items.Add("FACTURA");
    this.ComboEx1.Items.Add("FACTURA FISCALA");
    this.ComboEx1.Items.Add("NR. FACTURII");
    this.ComboEx1.Items.Add("DATA (zi/luna/an)");
    this.ComboEx1.Items.Add("Cumparator");
    this.ComboEx1.Items.Add("A N U L A T");
    this.ComboEx1.Items.Add("Stampila si semnatura");
    this.ComboEx1.Items.Add("Persoana livrare");
    this.ComboEx1.Items.Add("Semnatura de primire");
    this.ComboEx1.Items.Add("CNP");
    this.ComboEx1.Items.Add("C.I.");
    this.ComboEx1.Items.Add("NR. AVIZ");
    this.ComboEx1.Items.Add("AVIZ DE INSOTIRE A MARFII");
    this.ComboEx1.Items.Add("Cota TVA");
	this.ComboEx1.Items.Add("TVA la incasare");
  this.ComboEx1.Items.Add("Nr. crt.");
  this.ComboEx1.Items.Add("Denumirea produselor sau a serviciilor");
  this.ComboEx1.Items.Add("U.M.");
  this.ComboEx1.Items.Add("Cant");
  this.ComboEx1.Items.Add("Pret unitar");
  this.ComboEx1.Items.Add("fara T.V.A");
  this.ComboEx1.Items.Add("Valoarea");
  this.ComboEx1.Items.Add("Valoarea T.V.A.");
  this.ComboEx1.Items.Add("TOTAL");
  this.ComboEx1.Items.Add("TOTAL GENERAL");
  this.ComboEx1.Items.Add("Semnatura si stampila furnizorului");
    this.ComboEx1.Items.Add("Numele Delegatului");
    this.ComboEx1.Items.Add("Act Delegat");
    this.ComboEx1.Items.Add("Semnatura");
    this.ComboEx1.Items.Add("Data Scadenta");
    this.ComboEx1.Items.Add("Modalitate Plata");
	this.ComboEx1.Items.Add("SERIA");
	// Setting Sorted after the adds reorders the items already present alphabetically.
	this.ComboEx1.Sorted=true; // sorteaza lista in ordine alfabetica
    // Item positions 0 to 4 match apartament_Click0 to apartament_Click4, wired just below;
    // reordering the Add calls changes which handler each caption runs.
    this.Meniu = new ContextMenu();
    this.Meniu.MenuItems.Add("Export in fisier Excel");
    this.Meniu.MenuItems.Add("Export in fisier (CSV)");
    this.Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
    this.Meniu.MenuItems.Add("Export in fisier Text");
    this.Meniu.MenuItems.Add("Printeaza");
    this.Meniu.MenuItems[0].Click += new System.EventHandler(this.apartament_Click0);
    this.Meniu.MenuItems[1].Click += new System.EventHandler(this.apartament_Click1);
    this.Meniu.MenuItems[2].Click += new System.EventHandler(this.apartament_Click2);
    this.Meniu.MenuItems[3].Click += new System.EventHandler(this.apartament_Click3);
    this.Meniu.MenuItems[4].Click += new System.EventHandler(this.apartament_Click4);
    // Subscribed here rather than in InitializeComponent; Lista_MouseDown is the only path to the
    // context menu.
    this.Lista.MouseDown += new MouseEventHandler(this.Lista_MouseDown);
  }

  private void Lista_MouseDown(Object sender, MouseEventArgs e)
  {
    if (e.Button == MouseButtons.Right)
    {
      // Opens the menu at the click point, in Lista's own coordinates.
      this.Meniu.Show(this.Lista,new Point(e.X,e.Y));
    }
  }

  // context menu
    private void apartament_Click0(Object sender, EventArgs e)
    {
      ExportFP ef = new ExportFP();
      // ExportFP receives the access flag and decides itself whether to export; an empty result
      // string means nothing to report, so no message box appears.
      ef.NuAcces = uu.AccesFer("00");
      string sResult = ef.ExportExcel(this.Lista);
      if (sResult != "")
        new MessageBoxF(2, sResult, "Mesaj !!!").ShowDialog();      
    }

    private void apartament_Click1(Object sender, EventArgs e)
    {
      ExportFP ef = new ExportFP();
      ef.NuAcces = uu.AccesFer("00");
      // Comma-delimited export. Unlike the Excel export, the result message is shown even when it
      // is empty.
      string sResult = ef.ExportFile(this.Lista,",");
      new MessageBoxF(2, sResult,"Mesaj !!!").ShowDialog();
    }

    private void apartament_Click2(Object sender, EventArgs e)
    {
      ExportFP ef = new ExportFP();
      ef.NuAcces = uu.AccesFer("00");
      string sResult = ef.ExportFile(this.Lista,"|");
      new MessageBoxF(2, sResult,"Mesaj !!!").ShowDialog();
    }

    private void apartament_Click3(Object sender, EventArgs e)
    {
      ExportFP ef = new ExportFP();
      ef.NuAcces = uu.AccesFer("00");
      // An empty delimiter gives the plain text export.
      string sResult = ef.ExportFile(this.Lista,"");
      new MessageBoxF(2, sResult,"Mesaj !!!").ShowDialog();
    }

  private void apartament_Click4(Object sender, EventArgs e)
    {
      ExportFP ef = new ExportFP();
      // Printing checks access here, before ExportFP is called, and the string PrintFile returns
      // is not shown.
      if (uu.AccesFer("00"))
        new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!", "ATENTIE !!!", "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
      else
      {
        string sResult = ef.PrintFile(this.Lista,this.ComboMod.Text);
      }
    }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    // Managed components are released only on an explicit Dispose, not from a finalizer.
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
  /// Lista's fourth column, Id, is zero-width and holds the model_ex row Id that button6_Click_1
  /// reads from SubItems[3]. button3 sits at the same spot as button2 and is added to groupBox3
  /// first, so when shown it draws over the add button.
  /// </summary>
  private void InitializeComponent()
  {
	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacturiEx));
	this.Lista = new System.Windows.Forms.ListView();
	this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
	this.groupBox1 = new System.Windows.Forms.GroupBox();
	this.label17 = new System.Windows.Forms.Label();
	this.ComboMod = new System.Windows.Forms.ComboBox();
	this.groupBox2 = new System.Windows.Forms.GroupBox();
	this.button6 = new System.Windows.Forms.Button();
	this.pictureBox3 = new System.Windows.Forms.Button();
	this.Ex2T = new System.Windows.Forms.TextBox();
	this.label2 = new System.Windows.Forms.Label();
	this.label1 = new System.Windows.Forms.Label();
	this.ComboEx1 = new System.Windows.Forms.ComboBox();
	this.groupBox3 = new System.Windows.Forms.GroupBox();
	this.button3 = new System.Windows.Forms.Button();
	this.button5 = new System.Windows.Forms.Button();
	this.button2 = new System.Windows.Forms.Button();
	this.ModelT = new System.Windows.Forms.TextBox();
	this.label3 = new System.Windows.Forms.Label();
	this.ListaMod = new System.Windows.Forms.ListView();
	this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
	this.label5 = new System.Windows.Forms.Label();
	this.label4 = new System.Windows.Forms.Label();
	this.button7 = new System.Windows.Forms.Button();
	this.button8 = new System.Windows.Forms.Button();
	this.ListaSugestii = new System.Windows.Forms.ListView();
	this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
	this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
	this.groupBox1.SuspendLayout();
	this.groupBox2.SuspendLayout();
	this.groupBox3.SuspendLayout();
	this.SuspendLayout();
	// 
	// Lista
	// 
	this.Lista.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
	this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4});
	this.Lista.FullRowSelect = true;
	this.Lista.GridLines = true;
	this.Lista.Location = new System.Drawing.Point(267, 151);
	this.Lista.Name = "Lista";
	this.Lista.Size = new System.Drawing.Size(516, 362);
	this.Lista.TabIndex = 222;
	this.Lista.UseCompatibleStateImageBehavior = false;
	this.Lista.View = System.Windows.Forms.View.Details;
	this.Lista.SelectedIndexChanged += new System.EventHandler(this.Lista_SelectedIndexChanged);
	this.Lista.DoubleClick += new System.EventHandler(this.Lista_DoubleClick);
	// 
	// columnHeader1
	// 
	this.columnHeader1.Text = "Nr.";
	this.columnHeader1.Width = 30;
	// 
	// columnHeader2
	// 
	this.columnHeader2.Text = "Expresie de Inlocuit";
	this.columnHeader2.Width = 221;
	// 
	// columnHeader3
	// 
	this.columnHeader3.Text = "Expresie Inlocuitoare";
	this.columnHeader3.Width = 240;
	// 
	// columnHeader4
	// 
	this.columnHeader4.Text = "Id";
	this.columnHeader4.Width = 0;
	// 
	// groupBox1
	// 
	this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
	this.groupBox1.Controls.Add(this.label17);
	this.groupBox1.Controls.Add(this.ComboMod);
	this.groupBox1.Location = new System.Drawing.Point(267, 1);
	this.groupBox1.Name = "groupBox1";
	this.groupBox1.Size = new System.Drawing.Size(516, 58);
	this.groupBox1.TabIndex = 223;
	this.groupBox1.TabStop = false;
	this.groupBox1.Text = "Selectie Model";
	// 
	// label17
	// 
	this.label17.ForeColor = System.Drawing.Color.RoyalBlue;
	this.label17.Location = new System.Drawing.Point(94, 14);
	this.label17.Name = "label17";
	this.label17.Size = new System.Drawing.Size(303, 16);
	this.label17.TabIndex = 205;
	this.label17.Text = "Selectati Modelul de Factura Externa";
	this.label17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
	// 
	// ComboMod
	// 
	this.ComboMod.FormattingEnabled = true;
	this.ComboMod.Location = new System.Drawing.Point(97, 31);
	this.ComboMod.MaxDropDownItems = 30;
	this.ComboMod.Name = "ComboMod";
	this.ComboMod.Size = new System.Drawing.Size(300, 21);
	this.ComboMod.TabIndex = 204;
	this.ComboMod.SelectedIndexChanged += new System.EventHandler(this.ComboMod_SelectedIndexChanged);
	this.ComboMod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboMod_KeyPress);
	this.ComboMod.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboMod_KeyUp);
	// 
	// groupBox2
	// 
	this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
	this.groupBox2.Controls.Add(this.button6);
	this.groupBox2.Controls.Add(this.pictureBox3);
	this.groupBox2.Controls.Add(this.Ex2T);
	this.groupBox2.Controls.Add(this.label2);
	this.groupBox2.Controls.Add(this.label1);
	this.groupBox2.Controls.Add(this.ComboEx1);
	this.groupBox2.Location = new System.Drawing.Point(267, 62);
	this.groupBox2.Name = "groupBox2";
	this.groupBox2.Size = new System.Drawing.Size(516, 83);
	this.groupBox2.TabIndex = 224;
	this.groupBox2.TabStop = false;
	this.groupBox2.Text = "Expresii";
	// 
	// button6
	// 
	this.button6.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
	this.button6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button6.BackgroundImage")));
	this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.button6.Cursor = System.Windows.Forms.Cursors.Hand;
	this.button6.FlatAppearance.BorderSize = 0;
	this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	this.button6.Location = new System.Drawing.Point(1, 54);
	this.button6.Name = "button6";
	this.button6.Size = new System.Drawing.Size(130, 25);
	this.button6.TabIndex = 224;
	this.button6.UseVisualStyleBackColor = true;
	this.button6.Click += new System.EventHandler(this.button6_Click_1);
	// 
	// pictureBox3
	// 
	this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
	this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
	this.pictureBox3.FlatAppearance.BorderSize = 0;
	this.pictureBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	this.pictureBox3.Location = new System.Drawing.Point(385, 54);
	this.pictureBox3.Name = "pictureBox3";
	this.pictureBox3.Size = new System.Drawing.Size(130, 25);
	this.pictureBox3.TabIndex = 223;
	this.pictureBox3.UseVisualStyleBackColor = true;
	this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
	// 
	// Ex2T
	// 
	this.Ex2T.Location = new System.Drawing.Point(261, 31);
	this.Ex2T.Name = "Ex2T";
	this.Ex2T.Size = new System.Drawing.Size(250, 20);
	this.Ex2T.TabIndex = 207;
	// 
	// label2
	// 
	this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
	this.label2.Location = new System.Drawing.Point(261, 14);
	this.label2.Name = "label2";
	this.label2.Size = new System.Drawing.Size(253, 16);
	this.label2.TabIndex = 206;
	this.label2.Text = "Expresie inlocuitoare : ";
	this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
	// 
	// label1
	// 
	this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
	this.label1.Location = new System.Drawing.Point(3, 13);
	this.label1.Name = "label1";
	this.label1.Size = new System.Drawing.Size(253, 16);
	this.label1.TabIndex = 205;
	this.label1.Text = "Expresie de inlocuit : ";
	this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
	// 
	// ComboEx1
	// 
	this.ComboEx1.FormattingEnabled = true;
	this.ComboEx1.Location = new System.Drawing.Point(6, 30);
	this.ComboEx1.MaxDropDownItems = 30;
	this.ComboEx1.Name = "ComboEx1";
	this.ComboEx1.Size = new System.Drawing.Size(250, 21);
	this.ComboEx1.TabIndex = 204;
	this.ComboEx1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboEx1_KeyPress);
	this.ComboEx1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboEx1_KeyUp);
	// 
	// groupBox3
	// 
	this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
	this.groupBox3.Controls.Add(this.button3);
	this.groupBox3.Controls.Add(this.button5);
	this.groupBox3.Controls.Add(this.button2);
	this.groupBox3.Controls.Add(this.ModelT);
	this.groupBox3.Controls.Add(this.label3);
	this.groupBox3.Location = new System.Drawing.Point(5, 1);
	this.groupBox3.Name = "groupBox3";
	this.groupBox3.Size = new System.Drawing.Size(256, 144);
	this.groupBox3.TabIndex = 225;
	this.groupBox3.TabStop = false;
	this.groupBox3.Text = "Introducere Model Nou";
	// 
	// button3
	// 
	this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3.BackgroundImage")));
	this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
	this.button3.FlatAppearance.BorderSize = 0;
	this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	this.button3.Location = new System.Drawing.Point(58, 85);
	this.button3.Name = "button3";
	this.button3.Size = new System.Drawing.Size(130, 25);
	this.button3.TabIndex = 244;
	this.button3.UseVisualStyleBackColor = true;
	this.button3.Click += new System.EventHandler(this.button3_Click_1);
	// 
	// button5
	// 
	this.button5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
	this.button5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button5.BackgroundImage")));
	this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
	this.button5.FlatAppearance.BorderSize = 0;
	this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	this.button5.Location = new System.Drawing.Point(58, 113);
	this.button5.Name = "button5";
	this.button5.Size = new System.Drawing.Size(130, 25);
	this.button5.TabIndex = 225;
	this.button5.UseVisualStyleBackColor = true;
	this.button5.Click += new System.EventHandler(this.button5_Click_1);
	// 
	// button2
	// 
	this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
	this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
	this.button2.FlatAppearance.BorderSize = 0;
	this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	this.button2.Location = new System.Drawing.Point(58, 85);
	this.button2.Name = "button2";
	this.button2.Size = new System.Drawing.Size(130, 25);
	this.button2.TabIndex = 225;
	this.button2.UseVisualStyleBackColor = true;
	this.button2.Click += new System.EventHandler(this.button2_Click_1);
	// 
	// ModelT
	// 
	this.ModelT.Location = new System.Drawing.Point(7, 59);
	this.ModelT.Name = "ModelT";
	this.ModelT.Size = new System.Drawing.Size(244, 20);
	this.ModelT.TabIndex = 222;
	// 
	// label3
	// 
	this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
	this.label3.Location = new System.Drawing.Point(7, 40);
	this.label3.Name = "label3";
	this.label3.Size = new System.Drawing.Size(241, 16);
	this.label3.TabIndex = 205;
	this.label3.Text = "Nume Model Nou : ";
	this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
	// 
	// ListaMod
	// 
	this.ListaMod.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
	this.ListaMod.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader5,
			this.columnHeader6});
	this.ListaMod.FullRowSelect = true;
	this.ListaMod.GridLines = true;
	this.ListaMod.Location = new System.Drawing.Point(5, 151);
	this.ListaMod.Name = "ListaMod";
	this.ListaMod.Size = new System.Drawing.Size(256, 362);
	this.ListaMod.TabIndex = 226;
	this.ListaMod.UseCompatibleStateImageBehavior = false;
	this.ListaMod.View = System.Windows.Forms.View.Details;
	this.ListaMod.SelectedIndexChanged += new System.EventHandler(this.ListaMod_SelectedIndexChanged);
	this.ListaMod.DoubleClick += new System.EventHandler(this.ListaMod_DoubleClick);
	// 
	// columnHeader5
	// 
	this.columnHeader5.Text = "Nr.";
	this.columnHeader5.Width = 30;
	// 
	// columnHeader6
	// 
	this.columnHeader6.Text = "Model Factura Externa";
	this.columnHeader6.Width = 221;
	// 
	// label5
	// 
	this.label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
	this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
	this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
	this.label5.Location = new System.Drawing.Point(15, 509);
	this.label5.Name = "label5";
	this.label5.Size = new System.Drawing.Size(229, 35);
	this.label5.TabIndex = 227;
	this.label5.Text = "Cu Dublu Click pe un model din lista  acesta se poate Modifica sau Sterge";
	this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	// 
	// label4
	// 
	this.label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
	this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
	this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
	this.label4.Location = new System.Drawing.Point(274, 509);
	this.label4.Name = "label4";
	this.label4.Size = new System.Drawing.Size(299, 35);
	this.label4.TabIndex = 228;
	this.label4.Text = "Cu Dublu Click pe o expresie din lista  acesta se poate Modifica sau Sterge";
	this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	// 
	// button7
	// 
	this.button7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
	this.button7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button7.BackgroundImage")));
	this.button7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.button7.Cursor = System.Windows.Forms.Cursors.Hand;
	this.button7.FlatAppearance.BorderSize = 0;
	this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	this.button7.Location = new System.Drawing.Point(586, 515);
	this.button7.Name = "button7";
	this.button7.Size = new System.Drawing.Size(100, 25);
	this.button7.TabIndex = 231;
	this.button7.UseVisualStyleBackColor = true;
	this.button7.Click += new System.EventHandler(this.button7_Click);
	// 
	// button8
	// 
	this.button8.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
	this.button8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button8.BackgroundImage")));
	this.button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
	this.button8.Cursor = System.Windows.Forms.Cursors.Hand;
	this.button8.FlatAppearance.BorderSize = 0;
	this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
	this.button8.Location = new System.Drawing.Point(689, 515);
	this.button8.Name = "button8";
	this.button8.Size = new System.Drawing.Size(100, 25);
	this.button8.TabIndex = 230;
	this.button8.UseVisualStyleBackColor = true;
	this.button8.Click += new System.EventHandler(this.button8_Click);
	// 
	// ListaSugestii
	// 
	this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
	this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader17,
			this.columnHeader20,
			this.columnHeader16,
			this.columnHeader18,
			this.columnHeader19,
			this.columnHeader15,
			this.columnHeader21});
	this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	this.ListaSugestii.FullRowSelect = true;
	this.ListaSugestii.GridLines = true;
	this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
	this.ListaSugestii.Location = new System.Drawing.Point(773, 521);
	this.ListaSugestii.Name = "ListaSugestii";
	this.ListaSugestii.Size = new System.Drawing.Size(16, 23);
	this.ListaSugestii.TabIndex = 389;
	this.ListaSugestii.TabStop = false;
	this.ListaSugestii.UseCompatibleStateImageBehavior = false;
	this.ListaSugestii.View = System.Windows.Forms.View.Details;
	this.ListaSugestii.Visible = false;
	// 
	// columnHeader17
	// 
	this.columnHeader17.Width = 0;
	// 
	// columnHeader20
	// 
	this.columnHeader20.Text = "Stoc";
	this.columnHeader20.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	this.columnHeader20.Width = 30;
	// 
	// columnHeader16
	// 
	this.columnHeader16.Text = "Nume";
	this.columnHeader16.Width = 90;
	// 
	// columnHeader18
	// 
	this.columnHeader18.Text = "Pret";
	this.columnHeader18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	this.columnHeader18.Width = 30;
	// 
	// columnHeader19
	// 
	this.columnHeader19.Text = "SI";
	this.columnHeader19.Width = 0;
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
	// FacturiEx
	// 
	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
	this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
	this.ClientSize = new System.Drawing.Size(790, 542);
	this.Controls.Add(this.ListaSugestii);
	this.Controls.Add(this.button7);
	this.Controls.Add(this.button8);
	this.Controls.Add(this.Lista);
	this.Controls.Add(this.label4);
	this.Controls.Add(this.ListaMod);
	this.Controls.Add(this.label5);
	this.Controls.Add(this.groupBox3);
	this.Controls.Add(this.groupBox2);
	this.Controls.Add(this.groupBox1);
	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	this.Name = "FacturiEx";
	this.Text = "Facturi Externe";
	this.Load += new System.EventHandler(this.FacturiEx_Load);
	this.groupBox1.ResumeLayout(false);
	this.groupBox2.ResumeLayout(false);
	this.groupBox2.PerformLayout();
	this.groupBox3.ResumeLayout(false);
	this.groupBox3.PerformLayout();
	this.ResumeLayout(false);

  }
  #endregion

  #region Functii De Interfata GUI Facturi Externe
  private void ButClose_Click(object sender, System.EventArgs e)
  {
  }

  private void button2_Click(object sender, System.EventArgs e)
  {
    
  }

  /// <summary>
  /// Reads every model as [Nume, Id], sorted by name without regard to case. ListaMod, ComboMod and
  /// IdMod are rebuilt in one loop so their indexes stay aligned. For example, rows ("Alfa",7) and
  /// ("beta",3) give ComboMod ["Alfa","beta"], IdMod ["7","3"] and ListaMod rows "1. Alfa" and "2.
  /// beta".
  /// </summary>
  private void AfisModel()
      {
        MidBase MB = new MidBase(Conect);
        string sql="select Nume,Id from model_factura order by Nume collate nocase";
        System.Collections.ArrayList list  = MB.ExecSql(sql);
        this.ListaMod.Items.Clear();
        this.IdMod =new System.Collections.ArrayList();
        this.ComboMod.Items.Clear();
        for (int i=0;i<list.Count;i++)
        {
          int    TT   = i+1;
          string [] rd= {TT.ToString()+".", ((System.Collections.ArrayList)list[i])[0].ToString()};
          this.ComboMod.Items.Add(((System.Collections.ArrayList)list[i])[0].ToString());
          this.IdMod.Add(((System.Collections.ArrayList)list[i])[1].ToString());
          // afisare model in lista
          System.Windows.Forms.ListViewItem itm;
		  itm = new System.Windows.Forms.ListViewItem(rd);
          // Items.Count before the Add equals the new row's index, so rows at odd indexes get
          // ListaC.
          if (this.ListaMod.Items.Count%2 == 1) itm.BackColor=this.ListaC;
          this.ListaMod.Items.Add(itm);
        }
        // Setting SelectedIndex raises ComboMod_SelectedIndexChanged and reloads Lista. With no
        // models, AfisEx is not called and Lista keeps its previous rows.
        if (this.ComboMod.Items.Count>0) this.ComboMod.SelectedIndex=0;
      }

  /// <summary>
  /// Copies the model name into ModelT for editing and reveals rename and delete. With no selected
  /// row, SelectedIndices[0] throws and the empty catch leaves the form unchanged.
  /// </summary>
  private void ListaMod_DoubleClick(object sender, System.EventArgs e)
  {
    try
    {
        int ind = this.ListaMod.SelectedIndices[0];
        if (ind != -1)
        {
          this.ModelT.Text = this.ListaMod.Items[ind].SubItems[1].Text;
          this.button3.Show();
          this.button5.Show();
        }
        else
        {
          this.button3.Hide();
          this.button5.Hide();
          this.ModelT.Text = "";
        }
    }
    catch {}
  }

  /// <summary>
  /// Any selection change resets the edit state. A double-click arrives after the selection change,
  /// so the buttons it reveals stay visible.
  /// </summary>
  private void ListaMod_SelectedIndexChanged(object sender, System.EventArgs e)
  {
    this.button3.Hide();
    this.button5.Hide();
    this.ModelT.Text = "";
  }

  private void button3_Click(object sender, System.EventArgs e)
  {

  }

  private void button5_Click(object sender, System.EventArgs e)
  {
    
  }
  /// <summary>
  /// Loads the pairs for the model selected in ComboMod, sorted by E1; each row is Nr, E1, E2 and
  /// the hidden Id. With no selection, Lista is left untouched. When GlobalClass.GlobalVar is "BD",
  /// the query runs with MidBase.BDCurenta set to "BD"; the write handlers set that value around
  /// their reloads.
  /// </summary>
  private void AfisEx()
      {
        int ind = this.ComboMod.SelectedIndex;
        if (ind != -1)
        {
          MidBase MB = new MidBase(Conect);
          if (GlobalClass.GlobalVar=="BD") MB.BDCurenta="BD";
          // The model Id comes from IdMod at the combo's index, which matches only while ComboMod
          // holds exactly the items AfisModel added, in that order.
          string sql="select E1,E2,Id from model_ex where Idmod="+this.IdMod[ind].ToString()+" order by E1";
          System.Collections.ArrayList list = MB.ExecSql(sql);
          this.Lista.Items.Clear();
          for (int i=0;i<list.Count;i++)
          {
            int    TT   = i+1;
            string [] rd= {TT.ToString()+".", ((System.Collections.ArrayList)list[i])[0].ToString(), ((System.Collections.ArrayList)list[i])[1].ToString(), ((System.Collections.ArrayList)list[i])[2].ToString()};
            // afisare model in lista
			System.Windows.Forms.ListViewItem itm;
			itm = new System.Windows.Forms.ListViewItem(rd);
            if (this.Lista.Items.Count%2 == 1) itm.BackColor=this.ListaC;
            this.Lista.Items.Add(itm);
          }
        }
      }

    private void ComboMod_SelectedIndexChanged(object sender, System.EventArgs e)
    {
       AfisEx();
    }

    private void button1_Click(object sender, System.EventArgs e)
    {
      
    }

    /// <summary>
    /// Hides expression delete until a row is double-clicked again.
    /// </summary>
    private void Lista_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.button6.Hide();
    }

  /// <summary>
  /// Puts the row's E1 and E2 into the edit fields. Saving through pictureBox3_Click then replaces
  /// that pair, since the save first deletes any row with the same E1.
  /// </summary>
  private void Lista_DoubleClick(object sender, System.EventArgs e)
  {
    int ind = this.Lista.SelectedIndices[0];
    if (ind != -1)
    {
      this.ComboEx1.Text = this.Lista.Items[ind].SubItems[1].Text;
      this.Ex2T.Text = this.Lista.Items[ind].SubItems[2].Text;
      this.button6.Show();
    }
    else
    {
      this.button6.Hide();
    }
  }

  private void button6_Click(object sender, System.EventArgs e)
  {

  }

  private void button4_Click(object sender, System.EventArgs e)
  {
    
  }

  /// <summary>
  /// A new AutoCompleteCombo is built on each key press, so the current DF.AutoCom setting is
  /// always used.
  /// </summary>
  private void ComboMod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
  {
    	// autocomplete combo
    AutoCompleteCombo acc = new AutoCompleteCombo(DF.AutoCom);
	acc.AutoComplete(this.ComboMod,e);  
 }

 private void ComboEx1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
 {
    	// autocomplete combo
    AutoCompleteCombo acc = new AutoCompleteCombo(DF.AutoCom);
	acc.AutoComplete(this.ComboEx1,e);   
 }

 #endregion
  private void button8_Click(object sender, EventArgs e)
  {
    	// Disposing the form closes the window.
    	this.Dispose();
  }

  private void button7_Click(object sender, EventArgs e)
  {
	// Opens the user manual at the page for this window.
	ManualUtilizare mu = new ManualUtilizare();
	mu.Show("https://help.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/meniu-configurare/facturi-externe/");
  }

  /// <summary>
  /// Adds or replaces one pair for the selected model. It needs a model plus non-empty E1 and E2
  /// texts. Any existing row of that model with the same E1 is deleted first, so saving an E1 that
  /// already exists overwrites its E2 instead of duplicating it.
  /// </summary>
  private void pictureBox3_Click(object sender, EventArgs e)
      {
        int ind = this.ComboMod.SelectedIndex;
        if (ind==-1)
        {
          new MessageBoxF(1,"Nu ati selectat un model de factura !!!","ATENTIE !!!").ShowDialog();
          return;
        }
        if (this.ComboEx1.Text=="")
        {
          new MessageBoxF(1,"Nu ati introdus expresia de inlocuit !!!","ATENTIE !!!").ShowDialog();
          return;
        }
        if (this.Ex2T.Text=="")
        {
          new MessageBoxF(1,"Nu ati introdus expresia inlocuitoare !!!","ATENTIE !!!").ShowDialog();
          return;
        }
        MidBase MB = new MidBase(Conect);
        // elimin continutul initial din tabela!!!!
        string sql = "delete from model_ex where IdMod="+this.IdMod[ind].ToString()+" and E1='"+this.ComboEx1.Text.Replace("'","''")+"'";
        // The delete result is not checked; when no row matches, nothing is removed and the insert
        // proceeds.
        MB.ExecSqlFara(sql);
        // verific sa nu ajung la limit inserare campuri!!!!
        if (this.ComboEx1.Text.Length>250) this.ComboEx1.Text = this.ComboEx1.Text.Substring(0,250);
        if (this.Ex2T.Text.Length>250) this.Ex2T.Text = this.Ex2T.Text.Substring(0,250);
        // Single quotes are doubled so the texts stay inside their SQL string literals; for
        // example, O'Neil becomes O''Neil.
        sql ="insert into model_ex (E1,E2,IdMod) values ('"+this.ComboEx1.Text.Replace("'","''")+"','"+this.Ex2T.Text.Replace("'","''")+"','"+this.IdMod[ind].ToString()+"')";
        bool Rez = MB.ExecSqlFara(sql);
        if (Rez)
        {
          new MessageBoxF(2,"S-a introdus expresia in baza de date !!!","Mesaj !!!").ShowDialog();
          // scrie in jurnal
          Jurnal.Adauga(DF.IdFirma,uu.nume,"Introducere Expresie Factura Externa",uu.nume+" a introdus o expresie pt. modelul "+this.ComboMod.Text.Replace("'","''")+".",Conect);
          this.ComboEx1.Text="";
          this.Ex2T.Text="";
          // refresh lista
          string Variabila=GlobalClass.GlobalVar;
          GlobalClass.GlobalVar="BD";
          this.AfisEx();
          GlobalClass.GlobalVar=Variabila;
          // The edit fields were just cleared, so there is no selected pair left to delete.
          this.button6.Hide();
        }
        else
        {
          new MessageBoxF(3,"Nu se poate introduce expresia in baza de date !!!","ATENTIE !!!").ShowDialog();
        }
      }

      /// <summary>
      /// Adds a model after checking that no row in model_factura already has exactly the same
      /// name; an empty name is rejected before any query.
      /// </summary>
      private void button2_Click_1(object sender, EventArgs e)
      {
        if (this.ModelT.Text == "")
        {
          new MessageBoxF(1,"Nu ati introdus numele modelului !!!","ATENTIE !!!").ShowDialog();
          return;
        }
        MidBase MB = new MidBase(Conect);
        string sql;
        // se verifica sa nu fie inregistrarea duplicat
        sql="select Id from model_factura where Nume='"+this.ModelT.Text.Replace("'","''")+"'";
        System.Collections.ArrayList list = MB.ExecSql(sql);
        if (list.Count>0)
        {
          new MessageBoxF(1,"Exista deja acest model in baza de date !!!","ATENTIE !!!").ShowDialog();
          return;
        }
		sql="insert into model_factura (Nume) values ('"+this.ModelT.Text.Replace("'","''")+"')";
        bool Rez=MB.ExecSqlFara(sql);
        if (Rez)
        {
          new MessageBoxF(2,"S-a introdus modelul in baza de date !!!","Mesaj !!!").ShowDialog();
          // scrie in jurnal
          Jurnal.Adauga(DF.IdFirma,uu.nume,"Introducere Model Factura Externa",uu.nume+" a introdus modelul "+this.ModelT.Text.Replace("'","''")+".",Conect);
          this.ModelT.Text="";
          // The reload selects the first model again, which also reloads Lista for it.
          this.AfisModel();
        }
        else
        {
          new MessageBoxF(3,"Nu se poate introduce modelul in baza de date !!!","ATENTIE !!!").ShowDialog();
        }
      }

      /// <summary>
      /// Renames the model selected in ListaMod, found through IdMod at the same index, to the text
      /// in ModelT. With no selected row, the exception from SelectedIndices[0] is swallowed and
      /// nothing changes.
      /// </summary>
      private void button3_Click_1(object sender, EventArgs e)
      {
        try
        {
          int ind = this.ListaMod.SelectedIndices[0];
          if (ind != -1)
          {
            MidBase MB = new MidBase(Conect);
            string sql="update model_factura set Nume='"+this.ModelT.Text.Replace("'","''")+"' where Id="+this.IdMod[ind].ToString();
            bool Rez=MB.ExecSqlFara(sql);
            if (Rez)
            {
              new MessageBoxF(2,"S-a modificat modelul in baza de date !!!","Mesaj !!!").ShowDialog();
              // scrie in jurnal
              Jurnal.Adauga(DF.IdFirma,uu.nume,"Modificare Model Factura Externa",uu.nume+" a modificat modelul "+this.ModelT.Text.Replace("'","''")+".",Conect);
              this.button3.Hide();
              this.button5.Hide();
              this.ModelT.Text="";
              this.AfisModel();
            }
            else
            {
              new MessageBoxF(3,"Nu se poate modifica modelul in baza de date !!!","ATENTIE !!!").ShowDialog();
            }
          }
        }
        catch {}
      }

      /// <summary>
      /// Removes the selected model's row from model_factura. This handler issues no delete against
      /// model_ex.
      /// </summary>
      private void button5_Click_1(object sender, EventArgs e)
      {
        // se sterge din lista si tabela !!
        try
        {
          int ind = this.ListaMod.SelectedIndices[0];
          if (ind != -1)
          {
            MidBase MB = new MidBase(Conect);
            string sql="delete from model_factura where Id="+this.IdMod[ind].ToString();
            bool Rez=MB.ExecSqlFara(sql);
            if (Rez)
            {
              new MessageBoxF(2,"S-a sters modelul din baza de date !!!","Mesaj !!!").ShowDialog();
              // scrie in jurnal
              Jurnal.Adauga(DF.IdFirma,uu.nume,"Stergere Model Factura Externa",uu.nume+" a sters modelul "+this.ModelT.Text.Replace("'","''")+".",Conect);
              this.button3.Hide();
              this.button5.Hide();
              this.ModelT.Text="";
              this.AfisModel();
            }
            else
            {
              new MessageBoxF(3,"Nu se poate sterge modelul din baza de date !!!","ATENTIE !!!").ShowDialog();
            }
          }
        }
        catch {}
      }

      /// <summary>
      /// Deletes one pair by the Id kept in Lista's hidden fourth column, then clears the edit
      /// fields and reloads Lista for the model selected in ComboMod.
      /// </summary>
      private void button6_Click_1(object sender, EventArgs e)
      {
        // se sterge din lista si tabela !!
        try
        {
          int ind = this.Lista.SelectedIndices[0];
          if (ind != -1)
          {
            MidBase MB = new MidBase(Conect);
            string sql="delete from model_ex where Id="+this.Lista.Items[ind].SubItems[3].Text.ToString();
            bool Rez=MB.ExecSqlFara(sql);
            if (Rez)
            {
              new MessageBoxF(2,"S-a sters expresia din baza de date !!!","Mesaj !!!").ShowDialog();
              // scrie in jurnal
              Jurnal.Adauga(DF.IdFirma,uu.nume,"Stergere Expresie Factura Externa",uu.nume+" a sters o expresie din modelul "+this.ModelT.Text.Replace("'","''")+".",Conect);
              this.ComboEx1.Text="";
              this.Ex2T.Text="";
              this.button6.Hide();
              // Same temporary GlobalVar swap as in pictureBox3_Click, so this reload also runs
              // with BDCurenta set.
              string Variabila=GlobalClass.GlobalVar;
              GlobalClass.GlobalVar="BD";
              AfisEx();
              GlobalClass.GlobalVar=Variabila;
            }
            else
            {
              new MessageBoxF(3,"Nu se poate sterge expresia din baza de date !!!","ATENTIE !!!").ShowDialog();
            }
          }
        }
        catch {}
      }

      /// <summary>
      /// Rebinds the shared suggestion helper to ComboMod with DF.SugCom, then passes the released
      /// key to it.
      /// </summary>
      private void ComboMod_KeyUp(object sender, KeyEventArgs e)
      {
        // sugestii
        this.ss.ListaSS(this.ComboMod,this.ListaSugestii,"",DF.SugCom);  
        this.ss.Show(e.KeyValue);
      }

      /// <summary>
      /// Same as ComboMod_KeyUp, but binds the helper to ComboEx1, so suggestions follow whichever
      /// combo has focus.
      /// </summary>
      private void ComboEx1_KeyUp(object sender, KeyEventArgs e)
      {
        // sugestii
        this.ss.ListaSS(this.ComboEx1,this.ListaSugestii,"",DF.SugCom);  
        this.ss.Show(e.KeyValue);
      }

  }
}
