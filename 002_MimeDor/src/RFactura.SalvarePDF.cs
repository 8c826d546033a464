/*
 * Part of the RFactura form: it handles the filter controls and exports the selected invoices to
 * PDF. The key-up handlers call AfiseazaF(true) on Enter, and on other keys they refresh the ss
 * suggestion list. DSC and CheckSc switch groups of check boxes. button13_Click walks the selected
 * ListaFac rows and loads each invoice header and its product lines. It builds the row list handed
 * to PrintFactura: product rows, optional per-rate subtotal rows, a blank row and a totals row. It
 * overwrites several DF fields for the print and restores them afterwards. VerificaRanduri
 * estimates how many text lines a product list of that shape needs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MimeDor
{
	public partial class RFactura : Form
	{
		/// <summary>
		/// Adds up line counts for every product row except the last two, which are the blank and
		/// totals rows built in button13_Click. It then adds the lines needed for the observations
		/// text. Any exception makes it return 0.
		/// </summary>
		private int VerificaRanduri(int lung, ArrayList prod, int lungp)
		{
			try
			{
				int i, n = 0;
				// The form's Graphics is used here only to measure text for NumarRanduri.
				Graphics g = this.CreateGraphics();
				for (i = 0; i < (prod.Count - 2); i++)
				{
					// The taller of the two cells sets the row height. For example, product text
					// wrapping to 3 lines at width lungp and column 6 fitting on 1 line at width
					// lung adds 3.
					n = n + Math.Max(NumarRanduri(g, new Font("Arial", 7), this.GetProdus(((ArrayList)prod[i])[1].ToString(),
						((ArrayList)prod[i])[7].ToString(), ((ArrayList)prod[i])[13].ToString()), lungp, 20),
						NumarRanduri(g, new Font("Arial", 8, FontStyle.Bold), ((ArrayList)prod[i])[6].ToString(), lung, 20));
				}
				// Obs stays empty unless DF.ObservatiiFactura is "1".
				String Obs = "";
				if (DF.ObservatiiFactura == "1")
					Obs = DF.ObsSub;
				// When DF.MP is longer than one character, the observations are measured at width
				// 710 instead of lungp.
				if (DF.MP.Length > 1)
					n = n + NumarRanduri(g, new Font("Arial", 7), Obs, 680 + 30, 20);
				else
					n = n + NumarRanduri(g, new Font("Arial", 7), Obs, lungp, 20);
				return n;
			}
			catch
			{
				return 0;
			}
		}
		private void button11_Click(object sender, EventArgs e)
		{
				   
		}

		/// <summary>
		/// Checking DSC clears every filter combo and text box and turns date filtering off. It
		/// leaves FE and FPP checked and the other six boxes unchecked. Unchecking DSC changes
		/// nothing.
		/// </summary>
		private void DSC_CheckedChanged(object sender, EventArgs e)
		{
			if (DSC.CheckState == CheckState.Checked)
			{
				ComboChit.Text = "";
				// SelectedIndex is set to -1 after Text is cleared so that no item stays selected.
				ComboChit.SelectedIndex = -1;
				ComboVal.Text = "";
				ComboVal.SelectedIndex = -1;
				ComboPers.Text = "";
				ComboPers.SelectedIndex = -1;
				Nr1T.Text = "";
				Nr2T.Text = "";
				Val1T.Text = "";
				Val2T.Text = "";
				ComboC.Text = "";
				ComboC.SelectedIndex = -1;
				DelegT.Text = "";
				// Unchecking DECheck fires DECheck_CheckedChanged, which disables DP1 and DP2.
				DECheck.CheckState = CheckState.Unchecked;
				DP4.Value = DateTime.Now;
				FE.CheckState = CheckState.Checked;
				FPP.CheckState = CheckState.Checked;
				FP.CheckState = CheckState.Unchecked;
				PR.CheckState = CheckState.Unchecked;
				FA.CheckState = CheckState.Unchecked;
				PRT.CheckState = CheckState.Unchecked;
				AVC.CheckState = CheckState.Unchecked;
				BF.CheckState = CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Enter reloads the list; any other key rebuilds the suggestion popup from ComboChit's
		/// current text.
		/// </summary>
		private void ComboChit_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == (int)Keys.Enter)
				this.AfiseazaF(true);
			else
			{
				ss.ListaSS(ComboChit, ListaSugestii, "", DF.SugCom);
				ss.Show(e.KeyValue);
			}

		}

		private void Nr1T_KeyUp(object sender, KeyEventArgs e)
		{
			// Virgula runs on every key release, before the Enter check.
			new Criptare().Virgula((TextBox)sender, e);
			if (e.KeyValue == (int)Keys.Enter)
				this.AfiseazaF(true);
		}

		private void Nr2T_KeyUp(object sender, KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender, e);
			if (e.KeyValue == (int)Keys.Enter)
				this.AfiseazaF(true);
		}

		
		private void Val1T_KeyUp(object sender, KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender, e);
			if (e.KeyValue == (int)Keys.Enter)
				this.AfiseazaF(true);
		}

		private void Val2T_KeyUp(object sender, KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender, e);
			if (e.KeyValue == (int)Keys.Enter)
				this.AfiseazaF(true);
		}

		/// <summary>
		/// On Enter with text present, the text is taken as a CodC and the client name is looked up
		/// for the current firm. The combo item with that name is selected, then the list is
		/// reloaded.
		/// </summary>
		private void ComboC_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == (int)Keys.Enter)
			{
				if (ComboC.Text.Length > 0)
				{

					MidBase db = new MidBase(this.Conect);
					// Single quotes are doubled so the typed code can sit inside the SQL string
					// literal.
					string sql = "select Nume from clienti where CodC='" + ComboC.Text.Replace("'", "''") + "' and IdFirma=" + DF.IdFirma;
					ArrayList dbrec = db.ExecSql(sql);
					string codC = "";
					// If several rows match, the last one wins; with none, codC stays empty and
					// the selection is left as it was.
					for (int i = 0; i < dbrec.Count; i++)
					{
						codC = ((ArrayList)dbrec[i])[0].ToString();
					}
					if (codC != "")
					{
						// The loop does not stop at the first match, so if several items share the
						// text, the last one is selected.
						for (int i = 0; i < ComboC.Items.Count; i++)
							if (ComboC.Items[i].ToString() == codC)
								ComboC.SelectedIndex = i;
					}

					// AfiseazaF runs whether or not a name was found.
					this.AfiseazaF(true);
				}
			}
			else
			{
				ss.ListaSS(ComboC, ListaSugestii, "", DF.SugCom);
				ss.Show(e.KeyValue);
			}

		}

		private void DelegT_KeyUp(object sender, KeyEventArgs e)
		{
			
		}

		private void ComboLiv_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == (int)Keys.Enter)
				this.AfiseazaF(true);
		}

		private void ComboPers_KeyUp(object sender, KeyEventArgs e)
		{
			
			if (e.KeyValue == (int)Keys.Enter)
				this.AfiseazaF(true);
			else
			{
				ss.ListaSS(ComboPers, ListaSugestii, "", DF.SugCom);
				ss.Show(e.KeyValue);
			}

		}

		private void ComboVal_KeyUp(object sender, KeyEventArgs e)
		{
			
			if (e.KeyValue == (int)Keys.Enter)
				this.AfiseazaF(true);
			else
			{
				ss.ListaSS(ComboVal, ListaSugestii, "", DF.SugCom);
				ss.Show(e.KeyValue);
			}

		}

		private void ComboC_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A new AutoCompleteCombo, built with DF.AutoCom, is created on every key press.
			AutoCompleteCombo auto = new AutoCompleteCombo(DF.AutoCom);
			auto.AutoComplete(ComboC, e);
		}

		private void ComboPers_KeyPress(object sender, KeyPressEventArgs e)
		{
			AutoCompleteCombo auto = new AutoCompleteCombo(DF.AutoCom);
			auto.AutoComplete(ComboPers, e);
		}

		private void ComboVal_KeyPress(object sender, KeyPressEventArgs e)
		{
			AutoCompleteCombo auto = new AutoCompleteCombo(DF.AutoCom);
			auto.AutoComplete(ComboVal, e);
		}

		/// <summary>
		/// A right click opens SelModel modally with this form's DF, uu and Conect; other buttons
		/// do nothing here.
		/// </summary>
		private void button11_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				SelModel fs = new SelModel();
				fs.d = this.DF;
				fs.Us = this.uu;
				fs.Conect = this.Conect;
				fs.ShowDialog();
			}
			else
			{
			}
		}

		/// <summary>
		/// DP1 and DP2 are enabled only while DECheck is checked.
		/// </summary>
		private void DECheck_CheckedChanged(object sender, EventArgs e)
		{
			if (DECheck.CheckState == CheckState.Checked)
			{
				DP1.Enabled = true;
				DP2.Enabled = true;
			}
			else
			{
				DP1.Enabled = false;
				DP2.Enabled = false;
			}
		}

		/// <summary>
		/// Checking CheckSc unchecks FP, PR, BF, FA, PRT and AVC; unchecking it leaves them alone.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (CheckSc.CheckState == CheckState.Checked)
			{
				FP.CheckState = CheckState.Unchecked;
				PR.CheckState = CheckState.Unchecked;
				BF.CheckState = CheckState.Unchecked;
				FA.CheckState = CheckState.Unchecked;
				PRT.CheckState = CheckState.Unchecked;
				AVC.CheckState = CheckState.Unchecked;
			}
			else
			{
			}
		}

		/// <summary>
		/// For each selected invoice it saves one PDF. nr counts the header rows processed and
		/// drives the final message. y holds the last path returned by a print method and is passed
		/// on to the next PrintFactura.
		/// </summary>
		private void button13_Click(object sender, EventArgs e)
		{
			MidBase db = new MidBase(this.Conect);
			string sql = "";
			int nr = 0;
			Criptare cr = new Criptare();
			string y = "";
			// The last two ListaFac items are never examined, even if they are selected.
			for (int i = 0; i < (ListaFac.Items.Count - 2); i++)
			{
				if (ListaFac.Items[i].Selected)
				{
					string n = ListaFac.Items[i].SubItems[1].Text.ToString();
					string z = ListaFac.Items[i].SubItems[2].Text.ToString();
					// Rows with an empty SubItems[1] or SubItems[2] are skipped; n and z go to
					// PrintFactura and into the journal text.
					if (n != "" && z != "")
					{
						// The header is read by invoice Id from SubItems[39]. The left join leaves
						// B.Nume and B.Adresa empty when there is no work point. Later indexes
						// follow this select list: 16 Status, 19 PF, 20 Mon, 25 Obs, 26 Plata, 28
						// AlteObs, 29/30 work point, 31 Emisa, 32 Oras.
						sql = "select Cumparator,NrReg,CodFiscal,Sediu,Judet,Cont,Banca,ValTotala,ValTVA,SerieFac,NrFac,An,Luna,Zi,NrChit,SerieChit,Status,Delegat,Act,PF,Mon," +
							"TVA_text,AnS,LunaS,ZiS,Obs,Plata,UserL,AlteObs,B.Nume,B.Adresa,Emisa," +
							"Oras from facturi A left join clienti_puncte_de_lucru B on A.IdPunct=B.Id where IdFirma=" +
							DF.IdFirma + " and A.Id=" + ListaFac.Items[i].SubItems[39].Text.ToString();
						ArrayList dbrec = db.ExecSql(sql);
						for (int s = 0; s < dbrec.Count; s++)
						{
							// nr is incremented before printing, so it counts every header row
							// found.
							nr++;
							// Index order of this select: 0 NumeProd, 2 Cantitate, 3 Pret, 4
							// ValTotal, 5 ValTVA, 7 TVA_text, 10 ValD, 13 CotaTva, 14 IdProd, 15
							// IdG.
							sql = "select NumeProd,UM,Cantitate,Pret,ValTotal,ValTVA,Cod,TVA_text,'','',ValD,NumeDis,CodP,CotaTva,IdProd,IdG from facturi_prod where IdFirma=" +
								DF.IdFirma + " and IdFac=" + ListaFac.Items[i].SubItems[39].Text.ToString();
							ArrayList dbrec2 = db.ExecSql(sql);
							ArrayList produse = new ArrayList();
							int nr2 = 0;
							decimal val1 = 0, val = 0, dsc = 0;
							ArrayList p;
							for (int k = 0; k < dbrec2.Count; k++)
							{
								// A line whose IdProd and IdG are both "-2" becomes an unnumbered
								// 17-cell row that holds only the name, at index 1.
								if (((ArrayList)dbrec2[k])[14].ToString() == "-2" && ((ArrayList)dbrec2[k])[15].ToString() == "-2")
								{
									p = new ArrayList();
									p.Add("");
									p.Add(((ArrayList)dbrec2[k])[0].ToString());
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									p.Add("");
									produse.Add(p);
								}
								else
								{
									// A normal line becomes "1.", "2.", and so on, followed by
									// query columns 0 to 13 shifted one place right, then "0".
									// That puts Cantitate at 3, Pret at 4, ValTotal at 5, ValTVA
									// at 6 and CotaTva at 14.
									nr2++;
									p = new ArrayList();
									p.Add(nr2.ToString() + ".");
									for (int l = 0; l < 14; l++)
									{
										// Quantity and price are parsed and rounded away from zero
										// to DF.nr_zec_cant and DF.nr_zec decimals. With 2
										// decimals, a price of 1.005 becomes 1.01; unparsable text
										// becomes 0.
										if (l == 3 || l == 2)
										{
											decimal i1 = 0;
											try
											{
												i1 = Convert.ToDecimal(((ArrayList)dbrec2[k])[l].ToString());
											}
											catch
											{ }
											if (l == 3)
												i1 = Math.Round(i1, DF.nr_zec, MidpointRounding.AwayFromZero);
											if (l == 2)
												i1 = Math.Round(i1, DF.nr_zec_cant, MidpointRounding.AwayFromZero);
											p.Add(i1.ToString());
										}
										else if (l == 4)
										{
											// val accumulates ValTotal; lines that fail to parse
											// add nothing.
											p.Add(((ArrayList)dbrec2[k])[l].ToString());
											try
											{
												val = val + Convert.ToDecimal(((ArrayList)dbrec2[k])[l].ToString());
											}
											catch
											{ }
										}
										else if (l == 5)//val tva
										{
											// A non-empty TVA_text is shown instead of ValTVA, and
											// that line's ValTVA is then left out of val1.
											if (((ArrayList)dbrec2[k])[7].ToString().Length > 0)
												p.Add(((ArrayList)dbrec2[k])[7].ToString());
											else
											{
												p.Add(((ArrayList)dbrec2[k])[5].ToString());
												try
												{
													val1 = val1 + Convert.ToDecimal(((ArrayList)dbrec2[k])[5].ToString());
												}
												catch
												{ }
											}
										}
										else if (l == 10)
										{
											// dsc accumulates ValD.
											p.Add(((ArrayList)dbrec2[k])[l].ToString());
											try
											{
												dsc = dsc + Convert.ToDecimal(((ArrayList)dbrec2[k])[l].ToString());
											}
											catch
											{ }
										}
										else
											p.Add(((ArrayList)dbrec2[k])[l].ToString());
									}
									p.Add("0");
									produse.Add(p);
								}
							}
							// Blank 18-cell separator row between the lines and the totals.
							p = new ArrayList();
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							produse.Add(p);

							// Totals row: index 2 holds val + val1 - dsc, 5 holds val, 6 holds
							// val1 and 11 holds dsc. For example, 100, 19 and 10 give 109 at index
							// 2.
							p = new ArrayList();
							p.Add("");
							p.Add("");
							p.Add(cr.transf(val + val1 - dsc));
							p.Add("");
							p.Add("");
							p.Add(cr.transf(val));
							p.Add(cr.transf(val1));
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add(cr.transf(dsc));
							p.Add("");
							p.Add("");
							p.Add("");
							p.Add("");

							produse.Add(p);


							// The DF fields changed for this invoice are saved here and restored
							// after printing, so every invoice starts from the same DF values.
							string y1 = "", ObsTVA = DF.TVA;
							DateFirma drr = new DateFirma();
							drr.TVA = "Cota TVA : " + ((ArrayList)dbrec[s])[21].ToString();

							y1 = DF.Titlu;
							// Status "3", "6" or "7" replaces DF.Titlu and status "2" sets
							// drr.ObsSub to "A"; any other status keeps the current title.
							if (((ArrayList)dbrec[s])[16].ToString() == "3")
							{
								y1 = DF.Titlu;
								DF.Titlu = "FACTURA PROFORMA";
							}
							else if (((ArrayList)dbrec[s])[16].ToString() == "6")
							{
								y1 = DF.Titlu;
								DF.Titlu = "AVIZ DE INSOTIRE A MARFII";

								// When DF.AvizTVA is "0", index 6 becomes "0" on every row,
								// including the blank and totals rows. The totals row's index 5 is
								// copied to index 2, so the printed total leaves VAT out.
								if (DF.AvizTVA == "0")
								{
									DF.TVA = "Neplatitor de TVA";
									for (int k1 = 0; k1 < produse.Count; k1++)
									{
										((ArrayList)produse[k1])[6] = "0";
									}
									((ArrayList)produse[produse.Count - 1])[2] =
										((ArrayList)produse[produse.Count - 1])[5];
								}
							}
							else if (((ArrayList)dbrec[s])[16].ToString() == "7")
							{
								y1 = DF.Titlu;
								DF.Titlu = "BON FISCAL";
							}
							else if (((ArrayList)dbrec[s])[16].ToString() == "2")
							{
								drr.ObsSub = "A";
							}
							drr.NumeFirma = ((ArrayList)dbrec[s])[0].ToString();
							drr.Reg = ((ArrayList)dbrec[s])[1].ToString();
							drr.Cod = ((ArrayList)dbrec[s])[2].ToString();
							drr.Sediul = ((ArrayList)dbrec[s])[3].ToString();
							drr.Oras = ((ArrayList)dbrec[s])[32].ToString();
							drr.Judet = ((ArrayList)dbrec[s])[4].ToString();
							drr.Cont = ((ArrayList)dbrec[s])[5].ToString();
							drr.Banca = ((ArrayList)dbrec[s])[6].ToString();
							drr.Obs1 = ((ArrayList)dbrec[s])[17].ToString();
							drr.Obs2 = ((ArrayList)dbrec[s])[18].ToString();
							// Finds the first ClientiDate entry whose column 0 equals the buyer
							// name. If its column 10 is non-empty, it is appended to drr.Banca as
							// a delivery address. Setting k to Count ends the loop.
							for (int k = 0; k < ClientiDate.Count; k++)
							{
								if (((ArrayList)ClientiDate[k])[0].ToString() == drr.NumeFirma)
								{
									if (((ArrayList)ClientiDate[k])[10].ToString().Length > 0)
										drr.Banca = drr.Banca +
											"\nAdresa livrare : " + ((ArrayList)ClientiDate[k])[10].ToString();
									k = ClientiDate.Count;
								}
							}
							// With a work point name, Obs3 holds the name, then the address, then
							// AlteObs if present; otherwise Obs3 is just AlteObs.
							if (((ArrayList)dbrec[s])[29].ToString().Length > 0)
							{
								drr.Obs3 = "Punct de lucru : " + ((ArrayList)dbrec[s])[29].ToString() +
									"\nAdresa : " + ((ArrayList)dbrec[s])[30].ToString();
								if (((ArrayList)dbrec[s])[28].ToString().Length > 0)
									drr.Obs3 = drr.Obs3 +
										"\n" + ((ArrayList)dbrec[s])[28].ToString();
							}
							else
								drr.Obs3 = ((ArrayList)dbrec[s])[28].ToString();

							DF.P = ((ArrayList)dbrec[s])[19].ToString();
							DF.Mon = ((ArrayList)dbrec[s])[20].ToString().Replace("RON", DF.MonedaNationala);
							drr.MP = ((ArrayList)dbrec[s])[26].ToString();
							// Built as day - month - year with day and month padded to two digits;
							// day 5 and month 3 give "05 - 03 - " followed by the year.
							drr.DP = ((ArrayList)dbrec[s])[24].ToString().PadLeft(2, '0') + " - " +
										   ((ArrayList)dbrec[s])[23].ToString().PadLeft(2, '0') + " - " +
										   ((ArrayList)dbrec[s])[22].ToString();

							string SF1 = DF.ObsSub, SF2 = DF.Obs3A, SF3 = DF.Obs3P, cfs = DF.Cod;
							// The invoice's own Obs is appended, after a space, to all three DF
							// observation fields.
							DF.ObsSub = DF.ObsSub + " " + ((ArrayList)dbrec[s])[25].ToString();
							DF.Obs3A = DF.Obs3A + " " + ((ArrayList)dbrec[s])[25].ToString();
							DF.Obs3P = DF.Obs3P + " " + ((ArrayList)dbrec[s])[25].ToString();
							// When Emisa is "CIF", DF.Cod is replaced by DF.CIF for this print.
							if (((ArrayList)dbrec[s])[31].ToString() == "CIF")
								DF.Cod = DF.CIF;

							// If year, month and day do not form a valid date, c stays at
							// DateTime's default value; it is passed twice to PrintFactura.
							DateTime c = new DateTime();
							try
							{
								c = new DateTime(Convert.ToInt32(((ArrayList)dbrec[s])[11].ToString()),
									Convert.ToInt32(((ArrayList)dbrec[s])[12].ToString()),
											Convert.ToInt32(((ArrayList)dbrec[s])[13].ToString()));
							}
							catch
							{ }

							// Per-rate subtotals are built only when every numbered row has a
							// non-empty rate at index 14. ct keeps the distinct rates, compared
							// with "%" removed. sub and sub1 are parallel to ct and sum index 5
							// and index 6.
							if (DF.TVA != "Neplatitor de tva")
							{
								ArrayList ct = new ArrayList();
								ArrayList sub = new ArrayList();
								ArrayList sub1 = new ArrayList();
								bool schimbaTVA = false;
								// Name-only rows, which have an empty index 0, are ignored; any
								// numbered row with an empty rate sets schimbaTVA and no subtotals
								// are built.
								for (int l = 0; l < (produse.Count - 2); l++)
								{
									if (((ArrayList)produse[l])[14].ToString().Length == 0 && ((ArrayList)produse[l])[0].ToString().Length != 0)
										schimbaTVA = true;
								}
								if (!schimbaTVA)
								{
									for (int l = 0; l < (produse.Count - 2); l++)
									{
										if (((ArrayList)produse[l])[0].ToString().Length != 0)
										{
											bool gasit = false;
											for (int l1 = 0; l1 < ct.Count; l1++)
											{
												if (ct[l1].ToString().Replace("%", "") == ((ArrayList)produse[l])[14].ToString().Replace("%", ""))
												{
													gasit = true;
													try
													{
														// On a repeated rate, an unparsable amount is
														// skipped; on a new rate, it starts the sum at 0.
														sub[l1] = (decimal)sub[l1] + Convert.ToDecimal(((ArrayList)produse[l])[5].ToString());
													}
													catch
													{ }
													try
													{
														sub1[l1] = (decimal)sub1[l1] + Convert.ToDecimal(((ArrayList)produse[l])[6].ToString());
													}
													catch
													{ }
												}
											}
											if (!gasit)
											{
												ct.Add(((ArrayList)produse[l])[14].ToString());
												try
												{
													sub1.Add(Convert.ToDecimal(((ArrayList)produse[l])[6].ToString()));
												}
												catch
												{ sub1.Add(0M); }
												try
												{
													sub.Add(Convert.ToDecimal(((ArrayList)produse[l])[5].ToString()));
												}
												catch
												{ sub.Add(0M); }
											}
										}
									}
								}
								// With two or more rates, each row whose index 6 differs from its
								// rate gets the rate appended in parentheses. One subtotal row per
								// rate is then inserted before the blank and totals rows, in order
								// of first appearance: rates 19 then 9 give "Subtotal (19)" and
								// "Subtotal (9)".
								if (ct.Count > 1)
								{
									for (int l = 0; l < (produse.Count - 2); l++)
									{
										if (((ArrayList)produse[l])[6].ToString() != ((ArrayList)produse[l])[14].ToString())
											((ArrayList)produse[l])[6] = ((ArrayList)produse[l])[6] + " (" + ((ArrayList)produse[l])[14] + ")";
									}
									for (int l = 0; l < ct.Count; l++)
									{
										ArrayList subt = new ArrayList();
										subt.Add("");
										subt.Add("");
										subt.Add("");
										subt.Add("");
										subt.Add("Subtotal (" + ct[l].ToString() + ")");
										try
										{
											subt.Add(Convert.ToDecimal(sub[l]).ToString("0.00"));
										}
										catch
										{ subt.Add(""); }
										try
										{
											subt.Add(Convert.ToDecimal(sub1[l]).ToString("0.00"));
										}
										catch
										{ subt.Add(""); }
										subt.Add("");
										subt.Add("");
										subt.Add("");
										subt.Add("");
										subt.Add("");
										subt.Add("");
										subt.Add("");
										subt.Add("");
										subt.Add("");
										produse.Insert(produse.Count - 2, subt);
									}
								}
							}

							// Always true here, because the blank and totals rows were added.
							// DF.Mon is appended to the total unless the total already contains a
							// space.
							if (produse.Count >= 2)
							{
								if (((ArrayList)produse[produse.Count - 1])[2].ToString().IndexOf(' ') >= 0)
								{
								}
								else
									((ArrayList)produse[produse.Count - 1])[2] = ((ArrayList)produse[produse.Count - 1])[2] + "  " + DF.Mon;

								// y here is the path returned for the previous invoice, or empty
								// for the first one.
								PrintFactura print = new PrintFactura(DF, drr, produse, n, z,
									((ArrayList)dbrec[s])[15].ToString(), ((ArrayList)dbrec[s])[14].ToString(),
									c, c, ((ArrayList)dbrec[s])[27].ToString(), y);
								print.PrintP = DF.PrintPreview;
								print.CB.Conect = Conect;
								print.CB.IdFirma = DF.IdFirma;
								print.IdFac = ListaFac.Items[i].SubItems[39].Text.ToString();

								// A six-character DF.MP goes through FacturaFara with PDF on, and
								// y is not updated on this path. chitanta is set only when the
								// invoice has a SerieChit and VerificaChitanta accepts its lines.
								if (DF.MP.Length == 6)
								{
									if (((ArrayList)dbrec[s])[15].ToString().Length > 0)
									{
										if (VerificaChitanta(dbrec2))
											print.chitanta = true;
									}
									print.PDF = true;
									print.FacturaFara();
								}
								else if (DF.MP == "1" || DF.MP == "" || DF.MP == "2" || DF.MP == "11" || DF.MP == "12" || DF.MP == "111" ||
								DF.MP == "112" || DF.MP == "1111" || DF.MP == "1112" || DF.MP == "11111" || DF.MP == "11112" || DF.MP == "111111" || DF.MP == "111112")
								{
									// For the listed DF.MP values, the receipt layout is chosen
									// only when there is a SerieChit and VerificaChitanta passes;
									// any other value always uses PDF_PrintA4_1_0.
									if (((ArrayList)dbrec[s])[15].ToString().Length > 0)
									{
										if (VerificaChitanta(dbrec2))
											y = print.PDF_PrintA4_1_1();
										else
											y = print.PDF_PrintA4_1_0();
									}
									else
										y = print.PDF_PrintA4_1_0();
								}
								else
								{

									y = print.PDF_PrintA4_1_0();
								}
								// One journal entry is written for each invoice sent to print.
								Jurnal.Adauga(DF.IdFirma, uu.nume, "Salvare PDF", uu.nume + " a salvat in PDF factura " + n + " " + z + ".", Conect);
							}
							DF.Titlu = y1;
							DF.ObsSub = SF1;
							DF.Obs3A = SF2;
							DF.Obs3P = SF3;
							DF.TVA = ObsTVA;
							DF.Cod = cfs;

							// When DF.DigiSign is "1" and the file at y exists, SignInvoice is
							// constructed with y and y + ".p7m". Only the constructor is called,
							// and the instance is not kept.
							if (DF.DigiSign == "1")
								if (File.Exists(y))
								{
									SignInvoice.SignInvoice sg = new SignInvoice.SignInvoice(true, y, y + ".p7m");
								}
						}
					}
				}
			}
			// The message reports nr and the folder of the last y; any exception while building or
			// showing it is swallowed. With nr at 0, a warning is shown instead.
			if (nr >= 1)
				try
				{ new MessageBoxF(2,"S-au salvat " + nr.ToString() + " facturi in PDF in directorul\n" + Path.GetDirectoryName(y), "Mesaj !!!").ShowDialog(); }
				catch
				{ }
			else
				new MessageBoxF(1,"Nu ati selectat nici o factura !!!", "ATENTIE !!!").ShowDialog();
		}


	}
}
