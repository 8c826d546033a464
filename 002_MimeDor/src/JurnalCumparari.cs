/*
 * Shows a purchase journal for a chosen date range and lets the user export or print it. Clicking
 * the show button runs Afiseaza through Program.PeFereastra on a new background thread. Afiseaza
 * reads supplier invoices and fiscal-invoice receipts from the database named by Conect, and works
 * out a VAT rate for each line. It merges each receipt's lines into one row per rate and places
 * those rows by date among the invoice rows. It then fills the list, appends grand and per-rate
 * totals, and the list's context menu passes the filled list to ExportFP, with Us deciding access.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using RKLib.ExportData;
using System.Data.SQLite;
using System.Threading;

namespace MimeDor
{
	public class JurnalCumparari : System.Windows.Forms.Form
	{
		#region Member variables
		/// <summary>
		/// Holds the thread started by the most recent click on the show button; each click
		/// replaces it with a new thread.
		/// </summary>
		private System.Threading.Thread thread;
		private ContextMenu Meniu;
		/// <summary>
		/// Read by every context-menu handler through AccesFer, so it must be assigned before the
		/// user opens that menu.
		/// </summary>
		public UserP Us;
		public DateFirma DF;
		public ToolTip ToolTip1;

		private Button button1;
		private ListView Lista;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		private ColumnHeader columnHeader7;
		private ColumnHeader columnHeader8;
		private ColumnHeader columnHeader9;
		private GroupBox groupBox2;
		private DateTimePicker DP1;
		private DateTimePicker DP2;
		private Label label18;
		private Label label19;
		private Button button4;
		private Button button3;

		/// <summary>
		/// Background for alternate rows: a row gets it when the list already holds an odd number
		/// of items, so rows alternate colours.
		/// </summary>
		public Color ListaC = Color.FromArgb(237, 243, 252);

		/// <summary>
		/// Passed to MidBase on each refresh; the form never changes it, so the caller supplies it.
		/// </summary>
		public string Conect = "";
		private GroupBox GB5;
		private ProgressBar P2;
		private Label LabelNr;
		private Label LabelObs;
		private PictureBox pictureBox1;
		private PictureBox pictureBox17;

		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructors
		public JurnalCumparari()
		{
			#region Windows Form Designer generated code
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			#endregion
			// Runs only after InitializeComponent, because it receives the form with all its
			// controls already created.
			Criptare MCr = new Criptare();
			MCr.FindAllControls(this);



		}

		private void button3_Click(object sender, EventArgs e)
		{
			// Closing the journal disposes the form outright rather than calling Close.
			this.Dispose();
		}

		private void JurnalCumparari_Load(object sender, EventArgs e)
		{
			// Hides the progress panel until a refresh shows it.
			GB5.Hide();

			try
			{
				ToolTip1.SetToolTip(button1, "Se afiseaza jurnalul pentru perioada selectata");
				ToolTip1.SetToolTip(button3, "Se inchide fereastra curenta \nsi se revine la meniul principal");
				ToolTip1.SetToolTip(button4, "Se deschide Manualul de Utilizare al programului \ncu informatii despre fereastra curenta");
				ToolTip1.SetToolTip(Lista, "Cu Click dreapta pe lista se pot salva datele intr-un fisier EXCEL sau se pot printa");
			}
			catch
			{
			}
			// Both pickers start at today, so the first refresh covers a single day unless the
			// user changes the range.
			DP1.Format = DateTimePickerFormat.Custom;
			DP1.CustomFormat = "dd - MM - yyyy";
			DP1.Value = DateTime.Now;

			DP2.Format = DateTimePickerFormat.Custom;
			DP2.CustomFormat = "dd - MM - yyyy";
			DP2.Value = DateTime.Now;

			// The order of the items matters: handlers are attached by index, 0 to 4, matching
			// Excel, CSV, pipe, text and print.
			Meniu = new ContextMenu();
			Meniu.MenuItems.Add("Export in fisier Excel");
			Meniu.MenuItems.Add("Export in fisier (CSV)");
			Meniu.MenuItems.Add("Export in fisier - Delimitat de PIPE (|)");
			Meniu.MenuItems.Add("Export in fisier Text");
			Meniu.MenuItems.Add("Printeaza");
			Meniu.MenuItems[0].Click += new System.EventHandler(apartament_Click0);
			Meniu.MenuItems[1].Click += new System.EventHandler(apartament_Click1);
			Meniu.MenuItems[2].Click += new System.EventHandler(apartament_Click2);
			Meniu.MenuItems[3].Click += new System.EventHandler(apartament_Click3);
			Meniu.MenuItems[4].Click += new System.EventHandler(apartament_Click4);

			// The menu is not assigned as the list's ContextMenu; this handler shows it, and only
			// on a right click.
			Lista.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listaClienti_MouseDown);
		}

		#region Meniu Contextual
		private void listaClienti_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				this.Meniu.Show(this.Lista, new System.Drawing.Point(e.X, e.Y));
			}
		}
		private void apartament_Click0(object sender, EventArgs e)
		{
			ExportFP SP = new ExportFP();
			// Passes the result of AccesFer("00") as NuAcces, leaving the access decision to the
			// exporter; unlike the other exports, a message appears only when the returned text is
			// not empty.
			SP.NuAcces = Us.AccesFer("00");
			string Mesaj = SP.ExportExcel(Lista);
			if (Mesaj != "")
			{
				MessageBoxF V1 = new MessageBoxF(2, Mesaj);
				V1.ShowDialog();
			}
		}
		private void apartament_Click1(object sender, EventArgs e)
		{
			ExportFP SP = new ExportFP();
			SP.NuAcces = Us.AccesFer("00");
			// The CSV, pipe and text exports differ only in the delimiter given to ExportFile, and
			// each always shows the returned text in a dialog.
			string Rez = SP.ExportFile(Lista, ",");
			MessageBoxF f = new MessageBoxF(2, Rez, "Mesaj !!!");
			f.ShowDialog();
		}
		private void apartament_Click2(object sender, EventArgs e)
		{
			ExportFP SP = new ExportFP();
			SP.NuAcces = Us.AccesFer("00");
			string Rez = SP.ExportFile(Lista, "|");
			MessageBoxF f = new MessageBoxF(2, Rez, "Mesaj !!!");
			f.ShowDialog();
		}
		private void apartament_Click3(object sender, EventArgs e)
		{
			ExportFP SP = new ExportFP();
			SP.NuAcces = Us.AccesFer("00");
			// The plain-text export uses the ¥ character as its column delimiter.
			string Rez = SP.ExportFile(Lista, "¥");
			MessageBoxF f = new MessageBoxF(2, Rez, "Mesaj !!!");
			f.ShowDialog();
		}
		private void apartament_Click4(object sender, EventArgs e)
		{
			ExportFP SP = new ExportFP();
			// A true result from AccesFer("00") means export is denied: the warning is shown and
			// nothing is printed.
			if (Us.AccesFer("00")) new MessageBoxF(3, "Nu aveti acces la exportul datelor !!!", "ATENTIE !!!", "Pentru modificare drepturi de acces va rugam accesati meniul de Configurare - Utilizatori Program !!!").ShowDialog();
			else
			{
				string Mesaj = SP.PrintFile(Lista, "Jurnal pentru Cumparari");
			}
		}
		#endregion

		private void button1_Click(object sender, EventArgs e)
		{
			// The thread runs Program.PeFereastra with this form and Afiseaza; the thread is a
			// background thread, so it does not keep the process alive on exit.
			System.Threading.ThreadStart Carn = new System.Threading.ThreadStart(delegate { Program.PeFereastra(this, Afiseaza); });
			thread = new System.Threading.Thread(Carn);
			thread.IsBackground = true;
			thread.Start();
		}
		/// <summary>
		/// Builds the journal in four passes: invoice rows, receipt rows merged per rate, placement
		/// by date, then the list with totals. Each receipt row and each invoice row has ten
		/// fields: document number, date as dd-MM-yyyy, name, code, an empty slot, base, VAT, a
		/// third amount, rate, and the id with an FF or NN prefix.
		/// </summary>
		private void Afiseaza()
		{
			LabelNr.Text = "";
			LabelObs.Text = "";
			// The range controls and the show button stay disabled until the end of the method, so
			// the range cannot change during a refresh.
			groupBox2.Enabled = false;
			button1.Enabled = false;
			P2.Hide();
			GB5.Show();
			Lista.Items.Clear();
			// BeginUpdate is paired with the EndUpdate at the end; an exception in between would
			// leave the list in update mode.
			Lista.BeginUpdate();
			MidBase Ba = new MidBase(Conect);
			ArrayList Iesire = new System.Collections.ArrayList();

			LabelObs.Text = "ASTEPTATI !!! Se citesc facturile de la furnizori !";
			// Column 11 is selected as an empty literal, so every invoice gets its rate computed
			// below. Only invoices with Status 0, 1 or 2 are read.
			string cmd = "select A.Id,B.Nume,B.Cod,A.Val,A.TVA,0,1,A.Val,A.Val,A.Tva,0,'',A.Serie,'',A.Status,A.An,A.Luna,A.Zi from facturi_furnizori A left join furnizori B on A.IdFr=B.Id where A.Status in (0,1,2)";
			// The range test works on separate An, Luna and Zi columns and includes both end days.
			// With a start on day 10 of month 3, a row in month 3 passes from day 10, and any
			// later month or year passes.
			cmd += " and (An>" + DP1.Value.Year.ToString() + " or (An=" + DP1.Value.Year.ToString() + " and Luna>" + DP1.Value.Month.ToString() + ") or (An=" + DP1.Value.Year.ToString() + " and Luna=" + DP1.Value.Month.ToString() + " and Zi>=" + DP1.Value.Day.ToString() + ")) and (An<" + DP2.Value.Year.ToString() + " or (An=" + DP2.Value.Year.ToString() + " and Luna<" + DP2.Value.Month.ToString() + ") or (An=" + DP2.Value.Year.ToString() + " and Luna=" + DP2.Value.Month.ToString() + " and Zi<=" + DP2.Value.Day.ToString() + "))";
			cmd += " order by A.An,A.Luna,A.Zi,A.Serie";

			ArrayList Pt = Ba.ExecSql(cmd);

			for (int ii = 0; ii < Pt.Count; ii++)
			{
				if (((ArrayList)Pt[ii])[11].ToString().Length == 0)
				{
					try
					{
						// The rate is VAT × 100 / base rounded to a whole number with banker's
						// rounding: base 100 and VAT 19 give "19%", and 8.5 rounds to "8%". A zero
						// or unparsable base throws, and the catch leaves the rate empty.
						int T1 = Convert.ToInt32(Math.Round(Convert.ToDecimal(((ArrayList)Pt[ii])[9].ToString()) * 100 / Convert.ToDecimal(((ArrayList)Pt[ii])[8].ToString()), 0));
						((ArrayList)Pt[ii])[11] = T1.ToString() + "%";

					}
					catch
					{ }
				}
			}

			for (int ii = 0; ii < Pt.Count; ii++)
			{
				ArrayList Tp = new ArrayList();
				Tp.Add(((ArrayList)Pt[ii])[12].ToString());
				// The day and month are padded to two digits so that later code can cut the date
				// at fixed positions 0, 3 and 6.
				Tp.Add(((ArrayList)Pt[ii])[17].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Pt[ii])[16].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Pt[ii])[15].ToString());
				Tp.Add(((ArrayList)Pt[ii])[1].ToString());
				Tp.Add(((ArrayList)Pt[ii])[2].ToString());
				Tp.Add("");
				Tp.Add(((ArrayList)Pt[ii])[8].ToString());
				Tp.Add(((ArrayList)Pt[ii])[9].ToString());
				Tp.Add(((ArrayList)Pt[ii])[10].ToString());
				Tp.Add(((ArrayList)Pt[ii])[11].ToString());
				// The FF prefix separates invoice ids from the NN ids given to receipt rows.
				Tp.Add("FF" + ((ArrayList)Pt[ii])[0].ToString());
				Iesire.Add(Tp);
			}


			LabelObs.Text = "ASTEPTATI !!! Se citesc facturile (nir-urile) de la furnizori !";
			// Product lines carry their own rate from CotaTVAI; the base is ValoareUF and the VAT
			// is ValoareUC minus ValoareUF.
			cmd = "select A.Id,A.Furnizor,B.Cod,A.Valoare,A.ValoareTVA-A.Valoare,0,C.CantD,C.PretUF,C.ValoareUF,C.ValoareUC-C.ValoareUF,0,C.CotaTVAI,A.NrDoc,'','',A.An,A.Luna,A.Zi from nir A left join nir_prod C on A.Id=C.IdNir left join furnizori B on A.IdFr=B.Id where A.TipDoc='Factura Fiscala'";
			cmd += " and (An>" + DP1.Value.Year.ToString() + " or (An=" + DP1.Value.Year.ToString() + " and Luna>" + DP1.Value.Month.ToString() + ") or (An=" + DP1.Value.Year.ToString() + " and Luna=" + DP1.Value.Month.ToString() + " and Zi>=" + DP1.Value.Day.ToString() + ")) and (An<" + DP2.Value.Year.ToString() + " or (An=" + DP2.Value.Year.ToString() + " and Luna<" + DP2.Value.Month.ToString() + ") or (An=" + DP2.Value.Year.ToString() + " and Luna=" + DP2.Value.Month.ToString() + " and Zi<=" + DP2.Value.Day.ToString() + "))";
			cmd += " order by A.An,A.Luna,A.Zi,A.NrDoc";

			Pt = Ba.ExecSql(cmd);

			// The nir_op lines carry no rate, so the next loop computes it. They are appended
			// after all nir_prod rows, then each receipt's lines are brought together, in the
			// order the receipts first appear, so its nir_op lines join its nir_prod lines.
			cmd = "select A.Id,A.Furnizor,B.Cod,A.Valoare,A.ValoareTVA-A.Valoare,0,C.CantD,C.PretUF,C.ValoareUF,C.ValoareUC-C.ValoareUF,0,'',A.NrDoc,'','',A.An,A.Luna,A.Zi from nir A left join nir_op C on A.Id=C.IdNir left join furnizori B on A.IdFr=B.Id where A.TipDoc='Factura Fiscala'";
			cmd += " and (An>" + DP1.Value.Year.ToString() + " or (An=" + DP1.Value.Year.ToString() + " and Luna>" + DP1.Value.Month.ToString() + ") or (An=" + DP1.Value.Year.ToString() + " and Luna=" + DP1.Value.Month.ToString() + " and Zi>=" + DP1.Value.Day.ToString() + ")) and (An<" + DP2.Value.Year.ToString() + " or (An=" + DP2.Value.Year.ToString() + " and Luna<" + DP2.Value.Month.ToString() + ") or (An=" + DP2.Value.Year.ToString() + " and Luna=" + DP2.Value.Month.ToString() + " and Zi<=" + DP2.Value.Day.ToString() + "))";
			cmd += " order by A.An,A.Luna,A.Zi,A.NrDoc";

			Pt.AddRange(Ba.ExecSql(cmd));
			// GroupBy keeps groups in the order their keys first appear, and rows within a group
			// in their original order; flattening with SelectMany therefore keeps the date sort of
			// the receipts.
			Pt = new ArrayList(Pt.Cast<ArrayList>().GroupBy(r => r[0].ToString()).SelectMany(g => g).ToArray());


			for (int ii = 0; ii < Pt.Count; ii++)
			{
				// Skips rows whose base and VAT are both empty, such as receipts with no matching
				// line in the joined table.
				if (((ArrayList)Pt[ii])[8].ToString().Length + ((ArrayList)Pt[ii])[9].ToString().Length == 0) continue;
				if (((ArrayList)Pt[ii])[11].ToString().Length == 0)
				{
					try
					{
						int T1 = Convert.ToInt32(Math.Round(Convert.ToDecimal(((ArrayList)Pt[ii])[9].ToString()) * 100 / Convert.ToDecimal(((ArrayList)Pt[ii])[8].ToString()), 0));
						((ArrayList)Pt[ii])[11] = T1.ToString() + "%";

					}
					catch
					{ }
				}
			}

			//centralizeaza cumpararile pe documente si diverse cote de TVA
			string Id1 = "";
			// Collects the merged rows of the current receipt, one for each distinct rate string.
			ArrayList IesireCent = new ArrayList();
			for (int ii = 0; ii < Pt.Count; ii++)
			{
				// Uses the same skip as the rate pass, so empty rows neither start nor extend a
				// group.
				if (((ArrayList)Pt[ii])[8].ToString().Length + ((ArrayList)Pt[ii])[9].ToString().Length == 0) continue;
				// A new group starts only when the Id differs from the previous row. The lines of
				// one receipt are adjacent in Pt, so each receipt forms one group.
				if (Id1 != ((ArrayList)Pt[ii])[0].ToString())
				{
					// Flushes the previous receipt's merged rows into Iesire before starting the
					// next receipt; on the first row the list is empty, so nothing happens.
					for (int i1 = 0; i1 < IesireCent.Count; i1++)
					{
						bool InserateLaPoz = false;
						int i2 = 0;
						while (i2 < Iesire.Count && !InserateLaPoz)
						{
							try
							{
								// Turns dd-MM-yyyy into yyyyMMdd so that an ordinal string
								// comparison follows calendar order.
								string Data1 = ((ArrayList)IesireCent[i1])[1].ToString().Substring(6, 4) + ((ArrayList)IesireCent[i1])[1].ToString().Substring(3, 2) + ((ArrayList)IesireCent[i1])[1].ToString().Substring(0, 2);
								string Data2 = "";
								try
								{
									Data2 = ((ArrayList)Iesire[i2])[1].ToString().Substring(6, 4) + ((ArrayList)Iesire[i2])[1].ToString().Substring(3, 2) + ((ArrayList)Iesire[i2])[1].ToString().Substring(0, 2);
								}
								catch
								{
								}
								// A row is inserted before the first Iesire row whose date sorts
								// after it, so rows with an equal date go after the existing ones.
								// An Iesire date that cannot be cut leaves Data2 empty, and that
								// position is passed over.
								if (string.Compare(Data1, Data2) == -1)
								{
									Iesire.Insert(i2, IesireCent[i1]);
									InserateLaPoz = true;
								}
							}
							catch
							{
							}
							i2++;
						}
						// Rows later than every Iesire row are appended at the end.
						if (!InserateLaPoz) Iesire.Add(IesireCent[i1]);
					}
					IesireCent = new ArrayList();
					Id1 = ((ArrayList)Pt[ii])[0].ToString();
					ArrayList Ld1 = new ArrayList();
					Ld1.Add(((ArrayList)Pt[ii])[12].ToString());
					Ld1.Add(((ArrayList)Pt[ii])[17].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Pt[ii])[16].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Pt[ii])[15].ToString());
					Ld1.Add(((ArrayList)Pt[ii])[1].ToString());
					Ld1.Add(((ArrayList)Pt[ii])[2].ToString());
					Ld1.Add("");
					Ld1.Add(((ArrayList)Pt[ii])[8].ToString());
					Ld1.Add(((ArrayList)Pt[ii])[9].ToString());
					Ld1.Add(((ArrayList)Pt[ii])[10].ToString());
					Ld1.Add(((ArrayList)Pt[ii])[11].ToString());
					// The first line of a receipt becomes its first merged row.
					Ld1.Add("NN" + ((ArrayList)Pt[ii])[0].ToString());
					IesireCent.Add(Ld1);
				}
				else
				{
					bool AB1 = false;
					for (int i1 = 0; i1 < IesireCent.Count; i1++)
					{
						// Rates must match as exact strings, so "9%" and "9" create separate
						// merged rows.
						if (((ArrayList)IesireCent[i1])[8].ToString() == ((ArrayList)Pt[ii])[11].ToString())
						{
							// Base, VAT and the third amount are added and rounded to two decimals
							// away from zero: 100.004 plus 50 gives 150.00. A value that fails to
							// parse leaves that field unchanged.
							try { ((ArrayList)IesireCent[i1])[5] = (Math.Round(Convert.ToDecimal(((ArrayList)IesireCent[i1])[5].ToString()) + Convert.ToDecimal(((ArrayList)Pt[ii])[8].ToString()), 2, MidpointRounding.AwayFromZero)).ToString(); }
							catch { }
							try { ((ArrayList)IesireCent[i1])[6] = (Math.Round(Convert.ToDecimal(((ArrayList)IesireCent[i1])[6].ToString()) + Convert.ToDecimal(((ArrayList)Pt[ii])[9].ToString()), 2, MidpointRounding.AwayFromZero)).ToString(); }
							catch { }
							try { ((ArrayList)IesireCent[i1])[7] = (Math.Round(Convert.ToDecimal(((ArrayList)IesireCent[i1])[7].ToString()) + Convert.ToDecimal(((ArrayList)Pt[ii])[10].ToString()), 2, MidpointRounding.AwayFromZero)).ToString(); }
							catch { }
							AB1 = true;
							i1 = IesireCent.Count;
						}
					}
					// A rate not seen yet in this receipt opens a new merged row.
					if (!AB1)
					{
						ArrayList Ld1 = new ArrayList();
						Ld1.Add(((ArrayList)Pt[ii])[12].ToString());
						Ld1.Add(((ArrayList)Pt[ii])[17].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Pt[ii])[16].ToString().PadLeft(2, '0') + "-" + ((ArrayList)Pt[ii])[15].ToString());
						Ld1.Add(((ArrayList)Pt[ii])[1].ToString());
						Ld1.Add(((ArrayList)Pt[ii])[2].ToString());
						Ld1.Add("");
						Ld1.Add(((ArrayList)Pt[ii])[8].ToString());
						Ld1.Add(((ArrayList)Pt[ii])[9].ToString());
						Ld1.Add(((ArrayList)Pt[ii])[10].ToString());
						Ld1.Add(((ArrayList)Pt[ii])[11].ToString());
						Ld1.Add("NN" + ((ArrayList)Pt[ii])[0].ToString());
						IesireCent.Add(Ld1);
					}
				}
			}

			LabelObs.Text = "ASTEPTATI !!! Se afiseaza jurnalul de cumparari !";

			// Flushes the last receipt, which the loop above never reaches because a flush happens
			// only when a new Id starts.
			for (int ii = 0; ii < IesireCent.Count; ii++)
			{
				bool InserateLaPoz = false;
				int i2 = 0;
				while (i2 < Iesire.Count && !InserateLaPoz)
				{
					try
					{
						string Data1 = ((ArrayList)IesireCent[ii])[1].ToString().Substring(6, 4) + ((ArrayList)IesireCent[ii])[1].ToString().Substring(3, 2) + ((ArrayList)IesireCent[ii])[1].ToString().Substring(0, 2);
						string Data2 = "";
						try
						{
							Data2 = ((ArrayList)Iesire[i2])[1].ToString().Substring(6, 4) + ((ArrayList)Iesire[i2])[1].ToString().Substring(3, 2) + ((ArrayList)Iesire[i2])[1].ToString().Substring(0, 2);
						}
						catch
						{
						}
						if (string.Compare(Data1, Data2) == -1)
						{
							Iesire.Insert(i2, IesireCent[ii]);
							InserateLaPoz = true;
						}
					}
					catch
					{
					}
					i2++;
				}
				if (!InserateLaPoz) Iesire.Add(IesireCent[ii]);
			}
			IesireCent = new ArrayList();
			LabelObs.Text = "";

			//"Jurnal de Cumparari"
			string N2 = "";
			// Rezumal entry 0 is the grand total with an empty rate. Later entries hold per-rate
			// totals in the order the rates first appear, each as rate, total, base and VAT.
			ArrayList Rezumal = new ArrayList();
			ArrayList LinieN1 = new ArrayList();
			LinieN1.Add("");//cota tva
			LinieN1.Add(Convert.ToDecimal(0));//valoare cu TVA
			LinieN1.Add(Convert.ToDecimal(0));//Valoare fara TVA
			LinieN1.Add(Convert.ToDecimal(0));//Valoare TVA
			Rezumal.Add(LinieN1);
			Criptare DV = new Criptare();

			// P2.Maximum equals the row count, so P2.Value, which is at most Count, stays in
			// range.
			P2.Value = 0;
			P2.Maximum = Iesire.Count;
			P2.Show();

			for (int ii = 0; ii < Iesire.Count; ii++)
			{

				// The counter refreshes every tenth row: with 25 rows it shows 1, 11 and 21.
				if (ii % 10 == 0)
				{
					LabelNr.Text = (ii + 1).ToString() + " / " + Iesire.Count.ToString();
					P2.Value = ii + 1;
				}

				// Sized from the list's columns, which the designer sets to nine. Field 4 of the
				// source row, an empty slot, is written into Dt[5] and then replaced by the
				// computed total.
				string[] Dt = new string[Lista.Columns.Count];
				Dt[0] = (Lista.Items.Count + 1).ToString() + ".";
				Dt[1] = ((ArrayList)Iesire[ii])[0].ToString();
				Dt[2] = ((ArrayList)Iesire[ii])[1].ToString();
				Dt[3] = ((ArrayList)Iesire[ii])[2].ToString();
				Dt[4] = ((ArrayList)Iesire[ii])[3].ToString();
				// A 13-character code, a bare "-", or a code rejected by DV.CodFiscalValid is
				// prefixed with "-", which later colours the row red and is also exported.
				if (Dt[4].Length == 13 || Dt[4] == "-") Dt[4] = "-" + Dt[4];
				else if (!DV.CodFiscalValid(Dt[4])) Dt[4] = "-" + Dt[4];

				Dt[5] = ((ArrayList)Iesire[ii])[4].ToString();
				Dt[6] = ((ArrayList)Iesire[ii])[5].ToString();
				Dt[7] = ((ArrayList)Iesire[ii])[6].ToString();
				Dt[8] = ((ArrayList)Iesire[ii])[8].ToString();
				decimal EE;
				decimal EE1;
				decimal EE2;
				EE = 0;
				EE1 = 0;
				EE2 = 0;
				// An empty or non-numeric base or VAT counts as 0 in both the row and the totals.
				try { EE1 = Convert.ToDecimal(Dt[6]); }
				catch { }
				try { EE2 = Convert.ToDecimal(Dt[7]); }
				catch { }
				// The total column is base plus VAT formatted to two decimals; it is not taken
				// from the database.
				EE = EE1 + EE2;
				Dt[5] = EE.ToString("0.00");
				bool AA = false;
				// Entry 0 takes every row; other entries take the row only if their rate matches
				// it once "%" is removed, so "19" and "19%" are totalled together.
				for (int jj = 0; jj < Rezumal.Count; jj++)
				{
					if (jj == 0)
					{
						((ArrayList)Rezumal[jj])[1] = (decimal)((ArrayList)Rezumal[jj])[1] + EE;
						((ArrayList)Rezumal[jj])[2] = (decimal)((ArrayList)Rezumal[jj])[2] + EE1;
						((ArrayList)Rezumal[jj])[3] = (decimal)((ArrayList)Rezumal[jj])[3] + EE2;
					}
					else
					{
						if (((ArrayList)Rezumal[jj])[0].ToString().Replace("%", "") == Dt[8].Replace("%", ""))
						{
							AA = true;
							((ArrayList)Rezumal[jj])[1] = (decimal)((ArrayList)Rezumal[jj])[1] + EE;
							((ArrayList)Rezumal[jj])[2] = (decimal)((ArrayList)Rezumal[jj])[2] + EE1;
							((ArrayList)Rezumal[jj])[3] = (decimal)((ArrayList)Rezumal[jj])[3] + EE2;
						}
					}
				}
				// A row whose rate matches no existing entry starts a new per-rate total.
				if (!AA)
				{
					LinieN1 = new ArrayList();
					LinieN1.Add(Dt[8]);
					LinieN1.Add(EE);
					LinieN1.Add(EE1);
					LinieN1.Add(EE2);
					Rezumal.Add(LinieN1);
				}
				ListViewItem Lv = new ListViewItem(Dt);

				if (this.Lista.Items.Count % 2 == 1) Lv.BackColor = ListaC;
				// Red marks rows whose code got the "-" prefix above.
				if (Dt[4].IndexOf("-") == 0) Lv.ForeColor = Color.Red;
				Lista.Items.Add(Lv);
			}
			// The totals block is added only when at least one row was shown: a blank row, the
			// bold grand total, another blank row, then one "TOTAL : rate" row for each rate.
			if (Lista.Items.Count > 0)
			{
				// Only columns 3, 5, 6 and 7 are filled in the total rows; all other cells stay
				// empty.
				string[] Dtk = new string[Lista.Columns.Count];
				ListViewItem Lv1 = new ListViewItem(Dtk);
				if (this.Lista.Items.Count % 2 == 1) Lv1.BackColor = ListaC;
				Lista.Items.Add(Lv1);

				for (int ii = 0; ii < Rezumal.Count; ii++)
				{
					Dtk[3] = "TOTAL";
					if (((ArrayList)Rezumal[ii])[0].ToString() != "")
						Dtk[3] = Dtk[3] + " : " + ((ArrayList)Rezumal[ii])[0].ToString();
					Dtk[5] = ((decimal)((ArrayList)Rezumal[ii])[1]).ToString("0.00");
					Dtk[6] = ((decimal)((ArrayList)Rezumal[ii])[2]).ToString("0.00");
					Dtk[7] = ((decimal)((ArrayList)Rezumal[ii])[3]).ToString("0.00");
					Lv1 = new ListViewItem(Dtk);
					if (this.Lista.Items.Count % 2 == 1) Lv1.BackColor = ListaC;

					// Only entry 0, the grand total, is bold and followed by a blank separator
					// row.
					if (ii == 0) Lv1.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
					Lista.Items.Add(Lv1);
					if (ii == 0)
					{
						Lv1 = new ListViewItem(new string[Lista.Columns.Count]);


						if (this.Lista.Items.Count % 2 == 1) Lv1.BackColor = ListaC;
						Lista.Items.Add(Lv1);
					}
				}
			}

			// Restores the controls disabled at the start and hides the progress panel.
			P2.Hide();
			Lista.EndUpdate();
			groupBox2.Enabled = true;
			button1.Enabled = true;
			GB5.Hide();
		}

		private void button4_Click(object sender, EventArgs e)
		{
			// Opens the user manual at the page for this form.
			new ManualUtilizare().Show("https://manual.example/manual-de-utilizare/meniuri-program-de-facturare-si-gestiune-stocuri/rapoarte-2/jurnal-cumparari/");
		}
		#endregion Constructors

		#region Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container only on an explicit dispose, not during
			// finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Methods

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JurnalCumparari));
			this.button1 = new System.Windows.Forms.Button();
			this.Lista = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.DP1 = new System.Windows.Forms.DateTimePicker();
			this.DP2 = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.GB5 = new System.Windows.Forms.GroupBox();
			this.P2 = new System.Windows.Forms.ProgressBar();
			this.LabelNr = new System.Windows.Forms.Label();
			this.LabelObs = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox17 = new System.Windows.Forms.PictureBox();
			this.groupBox2.SuspendLayout();
			this.GB5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
			this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(690, 55);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(130, 25);
			this.button1.TabIndex = 389;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Lista
			// 
			this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] 
        {
            this.columnHeader1,
            this.columnHeader4,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader7,
            this.columnHeader6,
            this.columnHeader8,
            this.columnHeader9});
			this.Lista.FullRowSelect = true;
			this.Lista.GridLines = true;
			this.Lista.HideSelection = false;
			this.Lista.Location = new System.Drawing.Point(4, 84);
			this.Lista.Name = "Lista";
			this.Lista.Size = new System.Drawing.Size(812, 503);
			this.Lista.TabIndex = 388;
			this.Lista.UseCompatibleStateImageBehavior = false;
			this.Lista.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Nr.";
			this.columnHeader1.Width = 31;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Nr. Doc";
			this.columnHeader4.Width = 82;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Data";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 91;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Nume Client";
			this.columnHeader3.Width = 220;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Cod TVA";
			this.columnHeader5.Width = 110;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Total inclusiv TVA";
			this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader7.Width = 101;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Baza";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 81;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Valoare TVA";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader8.Width = 81;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Cota TVA";
			this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader9.Width = 120;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.DP1);
			this.groupBox2.Controls.Add(this.DP2);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Location = new System.Drawing.Point(4, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(214, 76);
			this.groupBox2.TabIndex = 387;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Perioada Jurnal";
			// 
			// DP1
			// 
			this.DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP1.Location = new System.Drawing.Point(65, 19);
			this.DP1.Name = "DP1";
			this.DP1.Size = new System.Drawing.Size(128, 20);
			this.DP1.TabIndex = 211;
			this.DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// DP2
			// 
			this.DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP2.Location = new System.Drawing.Point(65, 47);
			this.DP2.Name = "DP2";
			this.DP2.Size = new System.Drawing.Size(128, 20);
			this.DP2.TabIndex = 213;
			this.DP2.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label18.Location = new System.Drawing.Point(24, 19);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(41, 20);
			this.label18.TabIndex = 212;
			this.label18.Text = "De la";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label19.Location = new System.Drawing.Point(14, 46);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(62, 20);
			this.label19.TabIndex = 214;
			this.label19.Text = "pana la";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button4
			// 
			this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button4.BackgroundImage")));
			this.button4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button4.FlatAppearance.BorderSize = 0;
			this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button4.Location = new System.Drawing.Point(618, 591);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(100, 25);
			this.button4.TabIndex = 386;
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3.BackgroundImage")));
			this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button3.FlatAppearance.BorderSize = 0;
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button3.Location = new System.Drawing.Point(721, 591);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(100, 25);
			this.button3.TabIndex = 385;
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// GB5
			// 
			this.GB5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
			this.GB5.Controls.Add(this.P2);
			this.GB5.Controls.Add(this.LabelNr);
			this.GB5.Controls.Add(this.LabelObs);
			this.GB5.Controls.Add(this.pictureBox1);
			this.GB5.Controls.Add(this.pictureBox17);
			this.GB5.Location = new System.Drawing.Point(69, 167);
			this.GB5.Name = "GB5";
			this.GB5.Size = new System.Drawing.Size(660, 220);
			this.GB5.TabIndex = 394;
			this.GB5.TabStop = false;
			// 
			// P2
			// 
			this.P2.ForeColor = System.Drawing.Color.DarkGreen;
			this.P2.Location = new System.Drawing.Point(109, 204);
			this.P2.Name = "P2";
			this.P2.Size = new System.Drawing.Size(545, 10);
			this.P2.TabIndex = 394;
			// 
			// LabelNr
			// 
			this.LabelNr.ForeColor = System.Drawing.Color.RoyalBlue;
			this.LabelNr.Location = new System.Drawing.Point(522, 167);
			this.LabelNr.Name = "LabelNr";
			this.LabelNr.Size = new System.Drawing.Size(126, 34);
			this.LabelNr.TabIndex = 393;
			this.LabelNr.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// LabelObs
			// 
			this.LabelObs.ForeColor = System.Drawing.Color.RoyalBlue;
			this.LabelObs.Location = new System.Drawing.Point(106, 167);
			this.LabelObs.Name = "LabelObs";
			this.LabelObs.Size = new System.Drawing.Size(410, 34);
			this.LabelObs.TabIndex = 392;
			this.LabelObs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImageLocation = "";
			this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
			this.pictureBox1.Location = new System.Drawing.Point(531, 110);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(134, 20);
			this.pictureBox1.TabIndex = 391;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox17
			// 
			this.pictureBox17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
			this.pictureBox17.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox17.BackgroundImage")));
			this.pictureBox17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox17.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox17.ErrorImage")));
			this.pictureBox17.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox17.InitialImage")));
			this.pictureBox17.Location = new System.Drawing.Point(0, 5);
			this.pictureBox17.Name = "pictureBox17";
			this.pictureBox17.Size = new System.Drawing.Size(660, 220);
			this.pictureBox17.TabIndex = 390;
			this.pictureBox17.TabStop = false;
			// 
			// JurnalCumparari
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			this.ClientSize = new System.Drawing.Size(824, 619);
			this.Controls.Add(this.GB5);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.Lista);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "JurnalCumparari";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Jurnal Cumparari";
			this.Load += new System.EventHandler(this.JurnalCumparari_Load);
			this.groupBox2.ResumeLayout(false);
			this.GB5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code
	}
}
