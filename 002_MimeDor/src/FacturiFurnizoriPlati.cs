/*
 * Shows a company's unpaid or paid supplier invoices, merged from two tables, and lets the user
 * pick some for payment. Rows come from facturi_furnizori and from nir records whose TipDoc is
 * "Factura Fiscala", filtered by supplier, invoice date, due date and status. On Load the pickers
 * are set up, UpdateCombo fills the supplier combo together with the parallel idfur list, and then
 * AfiseazaR builds the list. The caller must set Conect, DF and, if wanted, TotalIncasare and k
 * before the form loads, since Load reads them. Selected rows are summed into TotalL, and button1
 * or a double click copies them into k and closes the form.
 */
using System;
using System.Web;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections;

namespace MimeDor
{
	/// <summary>
	/// Summary description for FacturiFurnizoriPlati.
	/// </summary>
	public class FacturiFurnizoriPlati : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox DSC;
		private System.Windows.Forms.DateTimePicker DP3;
		private System.Windows.Forms.DateTimePicker DP4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox FPP;
		private System.Windows.Forms.CheckBox FE;
		private System.Windows.Forms.CheckBox FP;
		public System.Windows.Forms.ComboBox ComboC;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox DECheck;
		private System.Windows.Forms.DateTimePicker DP1;
		private System.Windows.Forms.DateTimePicker DP2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ListView Lista;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader23;
		private System.Windows.Forms.ColumnHeader columnHeader21;
		private System.Windows.Forms.ColumnHeader columnHeader24;
		private System.Windows.Forms.ColumnHeader columnHeader18;
		private System.Windows.Forms.ColumnHeader aaa;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader31;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		public System.Windows.Forms.ListView ListaSugestii;
		private System.Windows.Forms.ColumnHeader columnHeader17;
		private System.Windows.Forms.ColumnHeader columnHeader20;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader19;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Label TotalL;

		/// <summary>
		/// Helper that ComboC_KeyUp passes ComboC and ListaSugestii to on every key release in the
		/// supplier combo.
		/// </summary>
		private ListaS ss=new ListaS(null,null,"","");
		public DateFirma DF=new DateFirma();
		public string Conect="";
		/// <summary>
		/// Background colour used to shade alternate rows in Lista.
		/// </summary>
		public System.Drawing.Color ListaC=Color.FromArgb(237,243,252);
		public UserP uu=new UserP();
		/// <summary>
		/// Parallel to ComboC.Items, so entry v of the combo has its supplier Id at idfur[v].
		/// UpdateCombo rebuilds both together, and AfiseazaR reads it by SelectedIndex.
		/// </summary>
		private System.Collections.ArrayList idfur=new System.Collections.ArrayList();
		/// <summary>
		/// Target that button1_Click fills with the selected invoices and TotalL_Click fills with
		/// the summed amount. Both check it for null first.
		/// </summary>
		public PlatiFurnizori k=new PlatiFurnizori();
		/// <summary>
		/// When this parses to a positive decimal, AfiseazaR pre-selects rows from the top until
		/// their totals cover it.
		/// </summary>
		public string TotalIncasare="";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FacturiFurnizoriPlati()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
/// <summary>
/// DP1 and DP2 start disabled because DECheck starts unchecked. UpdateCombo must run before
/// AfiseazaR, because the filter indexes idfur by the combo selection.
/// </summary>
private void FacturiFurnizoriPlati_Load(object sender, System.EventArgs e)
{
 DP1.Format=DateTimePickerFormat.Custom;DP1.CustomFormat="dd - MM - yyyy";
 DP1.Value=System.DateTime.Now;
 DP2.Format=DateTimePickerFormat.Custom;DP2.CustomFormat="dd - MM - yyyy";
 DP2.Value=System.DateTime.Now;

 DP3.Format=DateTimePickerFormat.Custom;DP3.CustomFormat="dd - MM - yyyy";
 DP3.Value=System.DateTime.Now;
 DP4.Format=DateTimePickerFormat.Custom;DP4.CustomFormat="dd - MM - yyyy";
 DP4.Value=System.DateTime.Now;DP4.Text="";
 
 DP1.Enabled=false;DP2.Enabled=false;
 UpdateCombo();
 AfiseazaR();
}

/// <summary>
/// Reloads supplier names for DF.IdFirma sorted by name. ExecSql returns one ArrayList per row,
/// with column values in select order (Nume at 0, Id at 1).
/// </summary>
private void UpdateCombo()
{
 MidBase mb=new MidBase(Conect);
 string ss="select Nume,Id from furnizori where IdFirma="+DF.IdFirma+" order by Nume collate nocase";
 System.Collections.ArrayList cevael=mb.ExecSql(ss);
 idfur=new System.Collections.ArrayList();
 ComboC.Items.Clear();
 for(int v=0;v<cevael.Count;v++)
 {
  ComboC.Items.Add(((System.Collections.ArrayList)cevael[v])[0].ToString());idfur.Add(((System.Collections.ArrayList)cevael[v])[1].ToString());
  // If the combo text equals a loaded name, that entry is selected so SelectedIndex points at its
  // Id in idfur.
  if(ComboC.Text==((System.Collections.ArrayList)cevael[v])[0].ToString())ComboC.SelectedIndex=v;
 }
}

private void button8_Click(object sender, System.EventArgs e)
{
 // Closes without writing anything to k.
 this.Dispose();	
}

private void DECheck_CheckedChanged(object sender, System.EventArgs e)
{
 // The invoice-date pickers are editable only while the invoice-date filter is on.
 if(DECheck.CheckState==CheckState.Checked){DP1.Enabled=true;DP2.Enabled=true;}
 else {DP1.Enabled=false;DP2.Enabled=false;}
}

private void groupBox5_Enter(object sender, System.EventArgs e)
{
	
}

/// <summary>
/// Turning the due-date filter on applies a preset. The invoice-date filter is cleared, the range
/// runs from two years ago to today, and only issued and partially paid invoices are shown. The
/// list is not refreshed here; button5 does that.
/// </summary>
private void DSC_CheckedChanged(object sender, System.EventArgs e)
{
 if(DSC.CheckState==CheckState.Checked)
 {
  DECheck.CheckState=CheckState.Unchecked;
  DP4.Value=System.DateTime.Now;DP3.Value=System.DateTime.Now.AddYears(-2);
  FE.CheckState=CheckState.Checked;FPP.CheckState=CheckState.Checked;FP.CheckState=CheckState.Unchecked;
 }
}

private void button5_Click(object sender, System.EventArgs e)
{
 AfiseazaR();
}

/// <summary>
/// Rebuilds Lista from scratch with two queries sharing the same filters, merges and sorts them by
/// date text, and appends a blank row and a TOTAL row. Finally it applies the TotalIncasare
/// auto-selection.
/// </summary>
public void AfiseazaR()
{
 MidBase mb=new MidBase(Conect);
 string ss="select B.Nume,A.An,A.Luna,A.Zi,A.Suma,A.Moneda,A.Val,A.Tva,A.Serie,A.Obs,A.Id,A.Status,A.IdPlata,A.AnS,A.LunaS,A.ZiS from facturi_furnizori A left join furnizori B on A.IdFr=B.Id where A.IdFirma="+DF.IdFirma;
 // Dates are stored as separate year, month and day columns, so the inclusive range is built as a
 // tuple comparison. With DP1 = 15-03-2024, a row matches if An>2024, or An=2024 and Luna>3, or
 // An=2024, Luna=3 and Zi>=15.
 if(DECheck.CheckState==CheckState.Checked)
 ss=ss+" and (An>"+DP1.Value.Year.ToString()+" or (An="+DP1.Value.Year.ToString()+" and Luna>"+DP1.Value.Month.ToString()+") or (An="+DP1.Value.Year.ToString()+" and Luna="+DP1.Value.Month.ToString()+" and Zi>="+DP1.Value.Day.ToString()+")) and (An<"+DP2.Value.Year.ToString()+" or (An="+DP2.Value.Year.ToString()+" and Luna<"+DP2.Value.Month.ToString()+") or (An="+DP2.Value.Year.ToString()+" and Luna="+DP2.Value.Month.ToString()+" and Zi<="+DP2.Value.Day.ToString()+"))";
 // Same inclusive tuple comparison on the due-date columns AnS, LunaS and ZiS, bounded by DP3 and
 // DP4.
 if(DSC.CheckState==CheckState.Checked)
 ss=ss+" and (AnS>"+DP3.Value.Year.ToString()+" or (AnS="+DP3.Value.Year.ToString()+" and LunaS>"+DP3.Value.Month.ToString()+") or (AnS="+DP3.Value.Year.ToString()+" and LunaS="+DP3.Value.Month.ToString()+" and ZiS>="+DP3.Value.Day.ToString()+")) and (AnS<"+DP4.Value.Year.ToString()+" or (AnS="+DP4.Value.Year.ToString()+" and LunaS<"+DP4.Value.Month.ToString()+") or (AnS="+DP4.Value.Year.ToString()+" and LunaS="+DP4.Value.Month.ToString()+" and ZiS<="+DP4.Value.Day.ToString()+"))";
 
 // Supplier filter applies only when the typed text selected a loaded entry. Text that matches no
 // entry leaves SelectedIndex at -1 and no supplier filter.
 if(ComboC.Text!="")
 {int m1=ComboC.SelectedIndex;if(m1!=-1)ss=ss+" and A.IdFr="+idfur[m1].ToString();}
 
 if(FE.CheckState==CheckState.Checked || FPP.CheckState==CheckState.Checked || FP.CheckState==CheckState.Checked)
 {
  // The leading -1 keeps the IN list valid whatever boxes follow. FE, FPP and FP add statuses 0, 1
  // and 2. With none checked there is no status filter, so status 3 rows appear only then.
  ss=ss+" and A.Status in (-1";
  if(FE.CheckState==CheckState.Checked)ss=ss+",0";
  if(FPP.CheckState==CheckState.Checked)ss=ss+",1";
  if(FP.CheckState==CheckState.Checked)ss=ss+",2";
  ss=ss+")";
 }	

 ss=ss+" order by A.An,A.Luna,A.Zi,A.Id";
 Lista.Items.Clear();Lista.BeginUpdate();
 // t1, t2 and t3 accumulate columns 3, 4 and 5 (value, VAT, total) across both queries. Values
 // that fail to parse are skipped.
 System.Collections.ArrayList list=mb.ExecSql(ss);decimal t1,t2,t3;t1=0;t2=0;t3=0; 
 for(int f=0;f<list.Count;f++)
 {string[] t=new string[Lista.Columns.Count];
  t[0]=(f+1).ToString()+".";
  // Date shown as dd-MM-yyyy with zero padding, e.g. Zi=5, Luna=3, An=2024 gives "05-03-2024". The
  // sort below works on this column.
  t[2]=((System.Collections.ArrayList)list[f])[3].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[2].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[1].ToString();
  // Due date is shown only when AnS is non-empty and not "0". Otherwise the column stays empty.
  if(((System.Collections.ArrayList)list[f])[13].ToString().Length>0 && ((System.Collections.ArrayList)list[f])[13].ToString()!="0")t[8]=((System.Collections.ArrayList)list[f])[15].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[14].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[13].ToString();
  t[7]=((System.Collections.ArrayList)list[f])[0].ToString();
  t[5]=((System.Collections.ArrayList)list[f])[4].ToString();
  t[6]=((System.Collections.ArrayList)list[f])[5].ToString();
  t[3]=((System.Collections.ArrayList)list[f])[6].ToString();
  t[4]=((System.Collections.ArrayList)list[f])[7].ToString();
  t[1]=((System.Collections.ArrayList)list[f])[8].ToString();
  t[9]=((System.Collections.ArrayList)list[f])[9].ToString();
  // The hidden id column is prefixed "F" here and "N" for nir rows, so ids from the two tables
  // stay distinct when passed to k.FacturiPlId.
  t[10]="F"+((System.Collections.ArrayList)list[f])[10].ToString();
  
  try{t1=t1+System.Convert.ToDecimal(t[3]);}catch{}
  try{t2=t2+System.Convert.ToDecimal(t[4]);}catch{}
  try{t3=t3+System.Convert.ToDecimal(t[5]);}catch{}
  
  ListViewItem itm = new ListViewItem(t);
  if(Lista.Items.Count%2==1)itm.BackColor=ListaC;
  
  // Text colour follows status: 0 red, 1 gray, 2 black, 3 green, matching the fore colours of the
  // status checkboxes.
  if(((System.Collections.ArrayList)list[f])[11].ToString()=="0")itm.ForeColor=System.Drawing.Color.Red;
  else if(((System.Collections.ArrayList)list[f])[11].ToString()=="1")itm.ForeColor=System.Drawing.Color.Gray;
  else if(((System.Collections.ArrayList)list[f])[11].ToString()=="2")itm.ForeColor=System.Drawing.Color.Black;
  else if(((System.Collections.ArrayList)list[f])[11].ToString()=="3")itm.ForeColor=System.Drawing.Color.Green;
  Lista.Items.Add(itm);
 } 
 
 // Columns are arranged so positions 0 to 11 match the first query. Total with VAT lands at 4,
 // currency is the constant 'RON', and VAT is computed as ValoareTVA-Valoare. Columns 13 to 20
 // carry the extra nir fields.
 ss="select Furnizor,An,Luna,Zi,ValoareTVA,'RON',Valoare,ValoareTVA-Valoare,NrDoc,Obs,Id,Status,IdPlata,Nr,TipDoc,AnS,LunaS,ZiS,AnF,LunaF,ZiF from nir A where A.IdFirma="+DF.IdFirma;
 if(ComboC.Text!="")
 {int m1=ComboC.SelectedIndex;if(m1!=-1)ss=ss+" and A.IdFr="+idfur[m1].ToString();}
 
 if(DECheck.CheckState==CheckState.Checked)
 ss=ss+" and (A.An>"+DP1.Value.Year.ToString()+" or (A.An="+DP1.Value.Year.ToString()+" and A.Luna>"+DP1.Value.Month.ToString()+") or (A.An="+DP1.Value.Year.ToString()+" and A.Luna="+DP1.Value.Month.ToString()+" and A.Zi>="+DP1.Value.Day.ToString()+")) and (A.An<"+DP2.Value.Year.ToString()+" or (A.An="+DP2.Value.Year.ToString()+" and A.Luna<"+DP2.Value.Month.ToString()+") or (A.An="+DP2.Value.Year.ToString()+" and A.Luna="+DP2.Value.Month.ToString()+" and A.Zi<="+DP2.Value.Day.ToString()+"))";
 if(DSC.CheckState==CheckState.Checked)
 ss=ss+" and (AnS>"+DP3.Value.Year.ToString()+" or (AnS="+DP3.Value.Year.ToString()+" and LunaS>"+DP3.Value.Month.ToString()+") or (AnS="+DP3.Value.Year.ToString()+" and LunaS="+DP3.Value.Month.ToString()+" and ZiS>="+DP3.Value.Day.ToString()+")) and (AnS<"+DP4.Value.Year.ToString()+" or (AnS="+DP4.Value.Year.ToString()+" and LunaS<"+DP4.Value.Month.ToString()+") or (AnS="+DP4.Value.Year.ToString()+" and LunaS="+DP4.Value.Month.ToString()+" and ZiS<="+DP4.Value.Day.ToString()+"))";

 if(FE.CheckState==CheckState.Checked || FPP.CheckState==CheckState.Checked || FP.CheckState==CheckState.Checked)
 {
  ss=ss+" and A.Status in (-1";
  if(FE.CheckState==CheckState.Checked)ss=ss+",0";
  if(FPP.CheckState==CheckState.Checked)ss=ss+",1";
  if(FP.CheckState==CheckState.Checked)ss=ss+",2";
  ss=ss+")";
 }	
 ss=ss+" order by An,Luna,Zi";
 list=mb.ExecSql(ss);
 for(int f=0;f<list.Count;f++)
 {
  // Only rows whose TipDoc is "Factura Fiscala" are listed. Skipped rows leave gaps in the f-based
  // numbers, which the renumbering after the sort removes.
  if(((System.Collections.ArrayList)list[f])[14].ToString()=="Factura Fiscala")
  {string[] t=new string[Lista.Columns.Count];
   t[0]=(f+1).ToString()+".";
   // Uses the separate AnF/LunaF/ZiF date when AnF is non-empty and LunaF is not "0". Otherwise it
   // uses the record's own An/Luna/Zi.
   if(((System.Collections.ArrayList)list[f])[18].ToString().Length>0 && ((System.Collections.ArrayList)list[f])[19].ToString()!="0")t[2]=((System.Collections.ArrayList)list[f])[20].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[19].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[18].ToString();
   else t[2]=((System.Collections.ArrayList)list[f])[3].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[2].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[1].ToString();
   if(((System.Collections.ArrayList)list[f])[15].ToString().Length>0 && ((System.Collections.ArrayList)list[f])[15].ToString()!="0")t[8]=((System.Collections.ArrayList)list[f])[17].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[16].ToString().PadLeft(2,'0')+"-"+((System.Collections.ArrayList)list[f])[15].ToString();
   t[7]=((System.Collections.ArrayList)list[f])[0].ToString();
   t[5]=((System.Collections.ArrayList)list[f])[4].ToString();
   t[6]=((System.Collections.ArrayList)list[f])[5].ToString();
   t[3]=((System.Collections.ArrayList)list[f])[6].ToString();
   t[4]=((System.Collections.ArrayList)list[f])[7].ToString();
   t[1]=((System.Collections.ArrayList)list[f])[8].ToString();
   t[10]="N"+((System.Collections.ArrayList)list[f])[10].ToString();
   // Observation combines the record number Nr with its Obs text.
   t[9]="NIR "+((System.Collections.ArrayList)list[f])[13].ToString()+" : "+((System.Collections.ArrayList)list[f])[9].ToString();
   try{t1=t1+System.Convert.ToDecimal(t[3]);}catch{}
   try{t2=t2+System.Convert.ToDecimal(t[4]);}catch{}
   try{t3=t3+System.Convert.ToDecimal(t[5]);}catch{}
   
   ListViewItem itm = new ListViewItem(t);
   if(Lista.Items.Count%2==1)itm.BackColor=ListaC;
   
   if(((System.Collections.ArrayList)list[f])[11].ToString()=="0")itm.ForeColor=System.Drawing.Color.Red;
   else if(((System.Collections.ArrayList)list[f])[11].ToString()=="1")itm.ForeColor=System.Drawing.Color.Gray;
   else if(((System.Collections.ArrayList)list[f])[11].ToString()=="2")itm.ForeColor=System.Drawing.Color.Black;
   else if(((System.Collections.ArrayList)list[f])[11].ToString()=="3")itm.ForeColor=System.Drawing.Color.Green;
   Lista.Items.Add(itm);
  }
 } 
 // Sorts the merged rows on column 2, the date text, then clears the sorter so the blank and TOTAL
 // rows added next stay at the end.
 Lista.ListViewItemSorter = new ListViewItemComparer(2, 0,Lista.Items.Count,true);
 Lista.Sort();Lista.ListViewItemSorter = null;
 // Renumbers column 0 in sorted order, replacing the per-query numbers.
 for(int t=0;t<Lista.Items.Count;t++)
 {Lista.Items[t].SubItems[0].Text=(t+1).ToString()+".";}
 
 // The blank and TOTAL rows exist only when there are data rows. Loops over data rows stop at
 // Count-2 to exclude these two trailing rows.
 if(Lista.Items.Count>0)
 {
  string[] t=new string[Lista.Columns.Count];
  ListViewItem itm = new ListViewItem(t);
  if(Lista.Items.Count%2==1)itm.BackColor=ListaC;
  Lista.Items.Add(itm);
  
  t[1]="TOTAL";t[3]=t1.ToString();t[4]=t2.ToString();t[5]=t3.ToString();itm = new ListViewItem(t);
  if(Lista.Items.Count%2==1)itm.BackColor=ListaC;
  Lista.Items.Add(itm);
 }
 
 // Selects rows top-down and subtracts each column-5 total, stopping after the row that brings the
 // remainder to zero or below. For TotalIncasare 250 and totals 100, 100, 100, the remainder goes
 // 150, 50, -50, so all three rows are selected. Setting t to Count ends the loop.
 if(TotalIncasare.Length>0)
 {
  decimal total;total=0;
  try{total=System.Convert.ToDecimal(TotalIncasare);}catch{}
  
  if(total>0)
  {
   for(int t=0;t<Lista.Items.Count-2;t++)
   {
    decimal factura;factura=0;
    try{factura=System.Convert.ToDecimal(Lista.Items[t].SubItems[5].Text);}catch{}
    Lista.Items[t].Selected=true;total=total-factura;
    if(total<=0)t=Lista.Items.Count;
   }
   RecalculeazaSelectate();
  }
 }
 Lista.EndUpdate();
}

/// <summary>
/// Counts the selected data rows and sums their column-5 totals. The message ends with the total as
/// its last space-separated word, which TotalL_Click relies on.
/// </summary>
private void RecalculeazaSelectate()
{
 decimal total;total=0;int tot=0;
 for(int t=0;t<Lista.Items.Count-2;t++)
 {
  if(Lista.Items[t].Selected)
  {
   tot++;
   try{total=total+System.Convert.ToDecimal(Lista.Items[t].SubItems[5].Text);}catch{}
  }
 }
 if(tot==0)TotalL.Text="";
 else TotalL.Text="Ati selectat "+tot.ToString()+" facturi in valoare de "+total.ToString();
}

/// <summary>
/// Rebuilds k's three lists from scratch. ObsT gets a prefix followed by one "series din date;"
/// entry per selected row.
/// </summary>
private void button1_Click(object sender, System.EventArgs e)
{
 if(k!=null)
 {
  k.ObsT.Text="Reprezentand contravaloare facturi";
  k.FacturiPlSerie=new System.Collections.ArrayList();
  k.FacturiPlSuma=new System.Collections.ArrayList();
  k.FacturiPlId=new System.Collections.ArrayList();
  
  int tot=0;decimal total;total=0;
  for(int t=0;t<Lista.Items.Count-2;t++)
  {
   if(Lista.Items[t].Selected)
   {
    // Removing spaces and taking 10 characters yields the dd-MM-yyyy date. If the text is shorter,
    // Substring throws and the catch appends the date text unchanged.
    try{k.ObsT.Text=k.ObsT.Text+" "+Lista.Items[t].SubItems[1].Text+" din "+Lista.Items[t].SubItems[2].Text.Replace(" ","").Substring(0,10)+";";}
    catch{k.ObsT.Text=k.ObsT.Text+" "+Lista.Items[t].SubItems[1].Text+" din "+Lista.Items[t].SubItems[2].Text+";";}
    
    tot++;
    // Series, id and amount are added together only when column 5 parses, so the three lists stay
    // parallel. tot and ObsT still count a row whose amount fails to parse.
    try{decimal suma=System.Convert.ToDecimal(Lista.Items[t].SubItems[5].Text);
        k.FacturiPlSerie.Add(Lista.Items[t].SubItems[1].Text);k.FacturiPlId.Add(Lista.Items[t].SubItems[10].Text);
        k.FacturiPlSuma.Add(suma);total=total+suma;}
    catch{}
   }
  }k.SumaT.Text=total.ToString();
  // With nothing selected a warning is shown, but the form is still disposed below. With exactly
  // one, the plural prefix is replaced by the singular.
  if(tot==0){MessageBoxF dd=new MessageBoxF(1,"Nu ati selectat nici o factura !!!","ATENTIE !!!");dd.ShowDialog();}
  else if(tot==1)k.ObsT.Text=k.ObsT.Text.Replace("Reprezentand contravaloare facturi","Reprezentand contravaloare factura");
 }
 // Runs whether or not k was null or anything was selected.
 this.Dispose();
}

private void ComboC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
{
 // Passes the combo, the hidden suggestion list and DF.SugCom to ss, then calls Show with the
 // released key's value.
 ss.ListaSS(ComboC,ListaSugestii,"",DF.SugCom);
 ss.Show(e.KeyValue);
}

private void Lista_DoubleClick(object sender, System.EventArgs e)
{
 // A double click behaves like button1, so it also closes the form.
 button1_Click(null,null);
}

/// <summary>
/// Selection changes are summarised on Click, so TotalL is refreshed after each click in the list.
/// </summary>
private void Lista_Click(object sender, System.EventArgs e)
{
 RecalculeazaSelectate();
}

/// <summary>
/// Copies the last word of TotalL, the selected total, into k.SumaT. An empty label does nothing,
/// and any exception is ignored.
/// </summary>
private void TotalL_Click(object sender, System.EventArgs e)
{
 try
 {
  if(TotalL.Text.Length>0)
  {string[] totall=TotalL.Text.Split(' ');
   if(totall.Length>0)
   {if(k!=null)k.SumaT.Text=totall[totall.Length-1];}
  }
 }catch{}
}
		/// <summary>
		/// Disposes the designer components container only when called with disposing true, then
		/// defers to the base Form.
		/// </summary>
		protected override void Dispose( bool disposing )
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacturiFurnizoriPlati));
			this.button1 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.DSC = new System.Windows.Forms.CheckBox();
			this.DP3 = new System.Windows.Forms.DateTimePicker();
			this.DP4 = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.FPP = new System.Windows.Forms.CheckBox();
			this.FE = new System.Windows.Forms.CheckBox();
			this.FP = new System.Windows.Forms.CheckBox();
			this.ComboC = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.DECheck = new System.Windows.Forms.CheckBox();
			this.DP1 = new System.Windows.Forms.DateTimePicker();
			this.DP2 = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.Lista = new System.Windows.Forms.ListView();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
			this.aaa = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.ListaSugestii = new System.Windows.Forms.ListView();
			this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.TotalL = new System.Windows.Forms.Label();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button1.BackgroundImage = (System.Drawing.Image)(resources.GetObject("button1.BackgroundImage"));
			this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(212, 447);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(300, 20);
			this.button1.TabIndex = 397;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button8
			// 
			this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button8.BackgroundImage = (System.Drawing.Image)(resources.GetObject("button8.BackgroundImage"));
			this.button8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button8.FlatAppearance.BorderSize = 0;
			this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button8.Location = new System.Drawing.Point(677, 443);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(100, 25);
			this.button8.TabIndex = 396;
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// button5
			// 
			this.button5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.button5.BackgroundImage = (System.Drawing.Image)(resources.GetObject("button5.BackgroundImage"));
			this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button5.FlatAppearance.BorderSize = 0;
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button5.Location = new System.Drawing.Point(646, 87);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(130, 25);
			this.button5.TabIndex = 395;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox5.Controls.Add(this.DSC);
			this.groupBox5.Controls.Add(this.DP3);
			this.groupBox5.Controls.Add(this.DP4);
			this.groupBox5.Controls.Add(this.label7);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Location = new System.Drawing.Point(249, 33);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(366, 50);
			this.groupBox5.TabIndex = 394;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Data Scadenta";
			this.groupBox5.Enter += new System.EventHandler(this.groupBox5_Enter);
			// 
			// DSC
			// 
			this.DSC.AutoSize = true;
			this.DSC.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DSC.ForeColor = System.Drawing.Color.Red;
			this.DSC.Location = new System.Drawing.Point(7, 23);
			this.DSC.Name = "DSC";
			this.DSC.Size = new System.Drawing.Size(15, 14);
			this.DSC.TabIndex = 231;
			this.DSC.UseVisualStyleBackColor = true;
			this.DSC.CheckedChanged += new System.EventHandler(this.DSC_CheckedChanged);
			// 
			// DP3
			// 
			this.DP3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP3.Location = new System.Drawing.Point(59, 19);
			this.DP3.Name = "DP3";
			this.DP3.Size = new System.Drawing.Size(122, 20);
			this.DP3.TabIndex = 211;
			this.DP3.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// DP4
			// 
			this.DP4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP4.Location = new System.Drawing.Point(238, 19);
			this.DP4.Name = "DP4";
			this.DP4.Size = new System.Drawing.Size(122, 20);
			this.DP4.TabIndex = 213;
			this.DP4.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label7.Location = new System.Drawing.Point(23, 19);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(54, 20);
			this.label7.TabIndex = 212;
			this.label7.Text = "De la";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label8.Location = new System.Drawing.Point(187, 19);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(45, 20);
			this.label8.TabIndex = 214;
			this.label8.Text = "pana la";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox4.Controls.Add(this.FPP);
			this.groupBox4.Controls.Add(this.FE);
			this.groupBox4.Controls.Add(this.FP);
			this.groupBox4.Location = new System.Drawing.Point(621, 6);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(150, 77);
			this.groupBox4.TabIndex = 393;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Tip Factura";
			// 
			// FPP
			// 
			this.FPP.AutoSize = true;
			this.FPP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FPP.ForeColor = System.Drawing.Color.Gray;
			this.FPP.Location = new System.Drawing.Point(12, 54);
			this.FPP.Name = "FPP";
			this.FPP.Size = new System.Drawing.Size(129, 20);
			this.FPP.TabIndex = 230;
			this.FPP.Text = "F. Partial Platite";
			this.FPP.UseVisualStyleBackColor = true;
			// 
			// FE
			// 
			this.FE.AutoSize = true;
			this.FE.Checked = true;
			this.FE.CheckState = System.Windows.Forms.CheckState.Checked;
			this.FE.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FE.ForeColor = System.Drawing.Color.Red;
			this.FE.Location = new System.Drawing.Point(12, 12);
			this.FE.Name = "FE";
			this.FE.Size = new System.Drawing.Size(113, 20);
			this.FE.TabIndex = 226;
			this.FE.Text = "Facturi Emise";
			this.FE.UseVisualStyleBackColor = true;
			// 
			// FP
			// 
			this.FP.AutoSize = true;
			this.FP.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FP.ForeColor = System.Drawing.Color.Black;
			this.FP.Location = new System.Drawing.Point(12, 32);
			this.FP.Name = "FP";
			this.FP.Size = new System.Drawing.Size(116, 20);
			this.FP.TabIndex = 227;
			this.FP.Text = "Facturi Platite";
			this.FP.UseVisualStyleBackColor = true;
			// 
			// ComboC
			// 
			this.ComboC.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.ComboC.Location = new System.Drawing.Point(249, 7);
			this.ComboC.MaxDropDownItems = 30;
			this.ComboC.Name = "ComboC";
			this.ComboC.Size = new System.Drawing.Size(366, 21);
			this.ComboC.TabIndex = 392;
			this.ComboC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboC_KeyUp);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBox2.Controls.Add(this.DECheck);
			this.groupBox2.Controls.Add(this.DP1);
			this.groupBox2.Controls.Add(this.DP2);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Location = new System.Drawing.Point(11, 7);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(232, 76);
			this.groupBox2.TabIndex = 391;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Data Facturii";
			// 
			// DECheck
			// 
			this.DECheck.AutoSize = true;
			this.DECheck.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DECheck.ForeColor = System.Drawing.Color.Red;
			this.DECheck.Location = new System.Drawing.Point(6, 23);
			this.DECheck.Name = "DECheck";
			this.DECheck.Size = new System.Drawing.Size(15, 14);
			this.DECheck.TabIndex = 232;
			this.DECheck.UseVisualStyleBackColor = true;
			this.DECheck.CheckedChanged += new System.EventHandler(this.DECheck_CheckedChanged);
			// 
			// DP1
			// 
			this.DP1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP1.Location = new System.Drawing.Point(73, 19);
			this.DP1.Name = "DP1";
			this.DP1.Size = new System.Drawing.Size(141, 20);
			this.DP1.TabIndex = 211;
			this.DP1.Value = new System.DateTime(2006, 2, 16, 0, 0, 0, 0);
			// 
			// DP2
			// 
			this.DP2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DP2.Location = new System.Drawing.Point(73, 47);
			this.DP2.Name = "DP2";
			this.DP2.Size = new System.Drawing.Size(141, 20);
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
			this.label19.Location = new System.Drawing.Point(11, 47);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(62, 20);
			this.label19.TabIndex = 214;
			this.label19.Text = "pana la";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Lista
			// 
			this.Lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.Lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader23,
            this.columnHeader21,
            this.columnHeader24,
            this.columnHeader18,
            this.aaa,
            this.columnHeader1,
            this.columnHeader10,
            this.columnHeader31,
            this.columnHeader6,
            this.columnHeader2});
			this.Lista.FullRowSelect = true;
			this.Lista.GridLines = true;
			this.Lista.Location = new System.Drawing.Point(11, 116);
			this.Lista.Name = "Lista";
			this.Lista.Size = new System.Drawing.Size(760, 322);
			this.Lista.TabIndex = 390;
			this.Lista.UseCompatibleStateImageBehavior = false;
			this.Lista.View = System.Windows.Forms.View.Details;
			this.Lista.Click += new System.EventHandler(this.Lista_Click);
			this.Lista.DoubleClick += new System.EventHandler(this.Lista_DoubleClick);
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Nr.";
			this.columnHeader8.Width = 29;
			// 
			// columnHeader23
			// 
			this.columnHeader23.Text = "Serie si numar";
			this.columnHeader23.Width = 91;
			// 
			// columnHeader21
			// 
			this.columnHeader21.Text = "Data Facturii";
			this.columnHeader21.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader21.Width = 96;
			// 
			// columnHeader24
			// 
			this.columnHeader24.Text = "Valoare";
			this.columnHeader24.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader24.Width = 90;
			// 
			// columnHeader18
			// 
			this.columnHeader18.Text = "Valoare TVA";
			this.columnHeader18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader18.Width = 90;
			// 
			// aaa
			// 
			this.aaa.Text = "Valoare Totala";
			this.aaa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.aaa.Width = 100;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Mon";
			this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader1.Width = 42;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Furnizor";
			this.columnHeader10.Width = 212;
			// 
			// columnHeader31
			// 
			this.columnHeader31.Text = "Data Scadenta";
			this.columnHeader31.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader31.Width = 96;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Observatii";
			this.columnHeader6.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "id";
			this.columnHeader2.Width = 0;
			// 
			// ListaSugestii
			// 
			this.ListaSugestii.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ListaSugestii.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader17,
            this.columnHeader20,
            this.columnHeader16,
            this.columnHeader3,
            this.columnHeader19,
            this.columnHeader15,
            this.columnHeader4});
			this.ListaSugestii.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ListaSugestii.FullRowSelect = true;
			this.ListaSugestii.GridLines = true;
			this.ListaSugestii.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ListaSugestii.Location = new System.Drawing.Point(761, 447);
			this.ListaSugestii.Name = "ListaSugestii";
			this.ListaSugestii.Size = new System.Drawing.Size(16, 23);
			this.ListaSugestii.TabIndex = 398;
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
			// columnHeader3
			// 
			this.columnHeader3.Text = "Pret";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 30;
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
			// columnHeader4
			// 
			this.columnHeader4.Text = "Cod Produs";
			this.columnHeader4.Width = 90;
			// 
			// TotalL
			// 
			this.TotalL.ForeColor = System.Drawing.Color.RoyalBlue;
			this.TotalL.Location = new System.Drawing.Point(13, 89);
			this.TotalL.Name = "TotalL";
			this.TotalL.Size = new System.Drawing.Size(627, 20);
			this.TotalL.TabIndex = 399;
			this.TotalL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.TotalL.Click += new System.EventHandler(this.TotalL_Click);
			// 
			// FacturiFurnizoriPlati
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
			this.ClientSize = new System.Drawing.Size(784, 472);
			this.Controls.Add(this.TotalL);
			this.Controls.Add(this.ListaSugestii);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button8);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.ComboC);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.Lista);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FacturiFurnizoriPlati";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Selectati facturile de la furnizori pentru plata";
			this.Load += new System.EventHandler(this.FacturiFurnizoriPlati_Load);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
