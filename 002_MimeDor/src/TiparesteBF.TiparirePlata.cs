/*
 * Collects five payment amounts on a form and sends the sale in Lista to the device chosen by the
 * text of DF.BFCasa. The handlers for edits, clicks and the ComboPlata list call CalculModPlata,
 * which rebalances the amount fields. F5 in most fields calls button6_Click, which runs Tipareste
 * on a background thread. Tipareste parses and checks the amounts, copies them onto FFF, BBB and
 * BBB2 when they exist, and picks a device routine. FunctieBonFiscal is the shared routine for
 * many models: it drives a CasaDeMarcat through connect, open, one call per row, close and send,
 * and records the outcome in ObsBon.
 */
using System;
using System.IO.Ports;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SQLite;
using RKLib.ExportData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace MimeDor
{
	public partial class TiparesteBF : System.Windows.Forms.Form
	{
        private void Tipareste()
        {
            // Blocks for at most 10 seconds on afisata; the return value is ignored, so printing
            // goes ahead whether or not the handle was signalled.
            afisata.WaitOne(10000);
            ApasatClickTipareste = true;
            decimal cash = 0;
            decimal card = 0;
            decimal tichet = 0;
            decimal cec = 0;
            decimal altap = 0;
            // Each field that is empty or cannot be parsed counts as 0 rather than stopping the
            // print; the negative and total checks below catch what remains.
            try { cash = Convert.ToDecimal(CashT.Text); }
            catch { }
            try { card = Convert.ToDecimal(CardT.Text); }
            catch { }
            try { tichet = Convert.ToDecimal(TichetT.Text); }
            catch { }
            try { cec = Convert.ToDecimal(CecT.Text); }
            catch { }
            try { altap = Convert.ToDecimal(AltaPT.Text); }
            catch { }

            // When either bacsis amount is set, the typed fields are ignored and only those two
            // amounts are printed. button6_Click zeroes both, so a print started from the form
            // uses the typed fields.
            if (bacsiscard + bacsiscash > 0)
            {
                cec = 0;
                tichet = 0;
                altap = 0;
                cash = bacsiscash;
                card = bacsiscard;
            }

            if (cash < 0 || tichet < 0 || card < 0 || cec < 0 || altap < 0)
            {
                MessageBox.Show(this, "Unele valori la modalitatile de plata sunt negative. \n\nNu se poate printa bonu fiscal !!!", "ATENTIE !!!");
                return;
            }

            // The sum must equal TB exactly, as decimals. For example, with TB 100, cash 60 and
            // card 40 the print passes, and with cash 60 and card 30 it stops here. The check is
            // skipped for list entries 5 and 6, which print nothing, and when bacsis amounts
            // replaced the fields.
            if (bacsiscard + bacsiscash == 0)
                if (cash + tichet + card + cec + altap != TB && ComboPlata.SelectedIndex != 5 && ComboPlata.SelectedIndex != 6)
                {
                    MessageBox.Show(this, "Totalul valorilor de la modalitatile de plata nu este la fel cu totalul bonului. \n\nNu se poate printa bonul fiscal !!!", "ATENTIE !!!");
                    return;
                }

            // The same amounts go to each of FFF, BBB and BBB2 that is set, and ObsBon gets an
            // initial status that the device routines overwrite later. BBB2 receives no client id.
            if (FFF != null)
            {
                FFF.BonFiscalCash = cash;
                FFF.BonFiscalCard = card;
                FFF.BonFiscalCec = cec;
                FFF.BonFiscalTichet = tichet;
                FFF.BonFiscalAltaP = altap;
                FFF.BonIdClient = IdClient;
                FFF.BonFiscalText = ComboPlata.Text.ToString();
                FFF.ObsBon = "Trimis la casa de marcat";
            }
            if (BBB != null)
            {
                BBB.BonFiscalCash = cash;
                BBB.BonFiscalCard = card;
                BBB.BonFiscalCec = cec;
                BBB.BonFiscalTichet = tichet;
                BBB.BonFiscalAltaP = altap;
                BBB.BonIdClient = IdClient;
                BBB.BonFiscalText = ComboPlata.Text.ToString();
                BBB.ObsBon = "Trimis la casa de marcat";
            }
            if (BBB2 != null)
            {
                BBB2.BonFiscalCash = cash;
                BBB2.BonFiscalCard = card;
                BBB2.BonFiscalCec = cec;
                BBB2.BonFiscalTichet = tichet;
                BBB2.BonFiscalAltaP = altap;
                BBB2.BonFiscalText = ComboPlata.Text.ToString();
                BBB2.ObsBon = "Trimis la casa de marcat";
            }

            // Control changes here go through PeFereastra, because this method runs on the
            // background thread started in button6_Click.
            PeFereastra(delegate
            {
                label20.Show();
                ButClose.Enabled = false;
                button1.Enabled = false;
                button1.Visible = false;
            });

            // For these model names ScoateRotunjiri runs before any printing. In the branch with
            // no Sigla folder, the same list routes to FunctieBonFiscal. The substring tests make
            // the match loose: any name that contains ELTRADE matches, including ELTRADE A100.
            if (DF.BFCasa == "ACTIVA GALAXY PLUS" || DF.BFCasa == "ADPOS M" || DF.BFCasa == "TREMOL M20" ||
                DF.BFCasa.ToUpper().IndexOf("FISCALNET") >= 0 || DF.BFCasa.ToUpper().IndexOf("SEDPRINT") >= 0 || DF.BFCasa.ToUpper().IndexOf("FISCO") >= 0 ||
                DF.BFCasa.ToUpper().IndexOf("DATECSOLD") >= 0 || DF.BFCasa == "DAISY eXpert SX" || DF.BFCasa.ToUpper().IndexOf("SERVERTREMOL") >= 0 ||
                DF.BFCasa.ToUpper().IndexOf("SERVERZIT") >= 0 || DF.BFCasa.ToUpper().IndexOf("INCOTEX") >= 0 || DF.BFCasa.ToUpper().IndexOf("ELTRADE") >= 0 || DF.BFCasa.ToUpper().IndexOf("ATHLOS") >= 0)
                ScoateRotunjiri();

            // List entries 5 and 6 record the amounts and status above, then close the form
            // without talking to any device.
            if (ComboPlata.SelectedIndex == 5 || ComboPlata.SelectedIndex == 6)
            {
                Close();
                return;
            }
            
            // If a Sigla folder exists under the working directory, only the DATECS family can
            // print. Every other name, including those matched for ScoateRotunjiri above, ends in
            // the not-configured message.
            if( System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + "/File/Sigla" ))
            {
                // The first argument to Datecs selects a variant: 0, 1, 2 or 3 by model name here,
                // and 10 for DAISY in the other branch.
                if (DF.BFCasa == "DATECS" || DF.BFCasa == "DATECS (toate modelele)")
                {
                    Datecs(0, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DATECS MP-55B")
                {
                    Datecs(1, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DATECS MP-55 1" || DF.BFCasa == "DATECS (discount)")
                {
                    Datecs(2, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DATECS MP-5000")
                {
                    Datecs(3, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DATECS DUDE")
                {
                     DatecsDude(3, cash, card, tichet, cec, altap);
                }
                else
                {
                    AfiseazaLog("");
					AfiseazaLog("Nu este configurata corect casa de marcat !!!");
					label20.Text = "PRINTARE NEREUSITA !!!";
                }
            }
            
            
            else

            {
                 // Exact names are tested before the substring group near the end, so order
                 // matters. ELTRADE A100 goes to EltradeA100 and DAISY goes to Datecs(10),
                 // although ELTRADE A100 also contains ELTRADE and DAISY eXpert SX reaches
                 // FunctieBonFiscal. "DATECS" does not contain "DATECSOLD", so plain DATECS never
                 // falls into that group.
                 if (DF.BFCasa == "ELTRADE A100")
                {
                    EltradeA100(cash, card, tichet, cec);
                }
                else if (DF.BFCasa == "ACLAS")
                {
                    ACLAS(cash, card, tichet, cec,false);
                }
                else if (DF.BFCasa == "ACLAS ECONMEDIA")
                {
                    ACLAS(cash, card, tichet, cec,true);
                }
                else if (DF.BFCasa == "DATECS" || DF.BFCasa == "DATECS (toate modelele)")
                {
                    Datecs(0, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DATECS MP-55B")
                {
                    Datecs(1, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DATECS MP-55 1" || DF.BFCasa == "DATECS (discount)")
                {
                    Datecs(2, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DATECS MP-5000")
                {
                    Datecs(3, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DATECS DUDE")
                {
                    DatecsDude(3, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "DAISY")
                {
                    Datecs(10, cash, card, tichet, cec, altap);
                }
                else if (DF.BFCasa == "EUROCASH910")
                {
                    EuroCash910(cash, card, tichet, cec);
                }
                else if (DF.BFCasa == "ELKA")
                {
                    ELKA(cash, card, tichet, cec, "");
                }
                else if (DF.BFCasa == "ITHAKI")
                {
                    EuroCash910(cash, card, tichet, cec);
                }
                else if (DF.BFCasa == "ELKA VAL")
                {
                    ELKA(cash, card, tichet, cec, "VAL");
                }
                else if (DF.BFCasa == "TOTAL" || DF.BFCasa == "PARTNER" || DF.BFCasa == "ACTIVA")
                {
                    TOTAL(cash, card, tichet, cec);
                }
                else if (DF.BFCasa == "NOVITUS")
                {
                    NOVITUS(cash, card, tichet, cec, false);
                }
                else if (DF.BFCasa == "NOVITUS PC")
                {
                    NOVITUS(cash, card, tichet, cec, true);
                }
                else if (DF.BFCasa == "PARTNER 500 (vsu)")
                {
                    ORGTECH(1, cash, card, tichet, cec, "PARTNER 500 (vsu)");
                }
                else if (DF.BFCasa == "ORGTECH")
                {
                    ORGTECH(1, cash, card, tichet, cec, "");
                }
                else if (DF.BFCasa == "ORGTECH *100")
                {
                    ORGTECH(100, cash, card, tichet, cec, "");
                }
                else if (DF.BFCasa == "CARAT" || DF.BFCasa == "CARAT FAVOURITE")
                {
                    CARAT(cash, card, tichet, cec);
                }
                else if (DF.BFCasa == "EURO (Comm2A.exe)")
                {
                    Euro(cash, card, tichet, cec, DF.BFCasa);
                }
                else if (DF.BFCasa == "EURO (Comm2A.exe) c*10")
                {
                    Euro(cash, card, tichet, cec, DF.BFCasa);
                }
                else if (DF.BFCasa == "EURO 50T Mini (Elcom.exe)")
                {
                    Euro50T(cash, card, tichet, cec);
                }
                else if (DF.BFCasa == "OPTIMA CR1020" || DF.BFCasa == "SUCCES M")
                {
                    OptimaCR(cash, card, tichet, cec);
                }
                else if (DF.BFCasa == "PARTNER 200-600")
                {
                    Partner200(cash, card, tichet, cec);
                }
                else if (DF.BFCasa == "ACTIVA GALAXY PLUS" || DF.BFCasa == "ADPOS M" || DF.BFCasa == "TREMOL M20" ||
                    DF.BFCasa.ToUpper().IndexOf("FISCALNET") >= 0 || DF.BFCasa.ToUpper().IndexOf("SEDPRINT") >= 0 || DF.BFCasa.ToUpper().IndexOf("FISCO") >= 0 ||
                    DF.BFCasa.ToUpper().IndexOf("DATECSOLD") >= 0 || DF.BFCasa == "DAISY eXpert SX" || DF.BFCasa.ToUpper().IndexOf("SERVERTREMOL") >= 0 ||
                    DF.BFCasa.ToUpper().IndexOf("SERVERZIT") >= 0 || DF.BFCasa.ToUpper().IndexOf("INCOTEX") >= 0 || DF.BFCasa.ToUpper().IndexOf("ELTRADE") >= 0 || DF.BFCasa.ToUpper().IndexOf("ATHLOS") >= 0)
                {
                    FunctieBonFiscal(DF.BFCasa, cash, card, tichet, cec, altap);
                }
                else
                {
                    AfiseazaLog("");
					AfiseazaLog("Nu este configurata corect casa de marcat !!!");
					label20.Text = "PRINTARE NEREUSITA !!!";
                }
            }
           
            // Reached only after a device routine returns. The early returns above come before
            // ButClose is disabled, so nothing is left disabled on those paths.
            PeFereastra(delegate { ButClose.Enabled = true; });
        }

        public void button1_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Fills the field for the chosen method with TB and tells CalculModPlata which field that
        /// is. Index 0 maps to CashT/1, 1 to CardT/2, 2 to TichetT/3, 3 to CecT/4 and 4 to
        /// AltaPT/5. Indices 5 and 6 call CalculModPlata(6), which zeroes every amount.
        /// </summary>
        private void ComboPlata_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int cb = ComboPlata.SelectedIndex;
            if (cb == 0)
            {
                CashT.Text = TB.ToString();
                CalculModPlata(1);
            }
            else if (cb == 3)
            {
                CecT.Text = TB.ToString();
                CalculModPlata(4);
            }
            else if (cb == 1)
            {
                CardT.Text = TB.ToString();
                CalculModPlata(2);
            }
            else if (cb == 2)
            {
                TichetT.Text = TB.ToString();
                CalculModPlata(3);
            }
            else if (cb == 4)
            {
                AltaPT.Text = TB.ToString();
                CalculModPlata(5);
            }
            else if (cb == 5 || cb == 6)
            {
                CalculModPlata(6);
            }
        }

        private void button1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Here both F5 and Escape close the form, while in the field handlers F5
			// prints.
			if( e.KeyValue == (int)Keys.F5 || e.KeyValue == (int)Keys.Escape )		// F5
				Dispose();
		}

		/// <summary>
		/// button4_Click runs first, on this thread and only when DF.NCTipAut is "1". The print
		/// itself then runs on a background thread kept in the thread field. IsBackground means
		/// that thread does not keep the process alive once the form's application exits.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
            if (DF.NCTipAut == "1")
                button4_Click(null, null);

            bacsiscard = bacsiscash = 0;
            ThreadStart ts = new ThreadStart( Tipareste);
            thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
		}

		private void button26_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			CalculRest();
		}

		private void BFT_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		private void CashT_TextChanged(object sender, System.EventArgs e)
		{

		}

        /// <summary>
        /// nr names the field the user just set: 1 cash, 2 card, 3 ticket, 4 cec, 5 other, and 6
        /// means clear all. The other fields are recomputed around it, and that field's own text is
        /// never rewritten, so the user's typing stays as typed.
        /// </summary>
        private void CalculModPlata(int nr)
        {
            // mutex is a plain bool that stops nested calls while the fields are being rewritten
            // below. It is cleared only at the last line.
            if (mutex)
                return;
            decimal cash = 0;
            decimal card = 0;
            decimal tichet = 0;
            decimal cec = 0;
            decimal altap = 0;
            mutex = true;
            try { cash = Convert.ToDecimal(CashT.Text); }
            catch { }
            try { card = Convert.ToDecimal(CardT.Text); }
            catch { }
            try { tichet = Convert.ToDecimal(TichetT.Text); }
            catch { }
            try { cec = Convert.ToDecimal(CecT.Text); }
            catch { }
            try { altap = Convert.ToDecimal(AltaPT.Text); }
            catch { }

            // Cash on its own only caps. For example, with TB 100 and cash 150, the stored cash
            // becomes 100 and the other methods 0. Cash below TB changes nothing.
            if (nr == 1)
                if (cash < TB)
                {
                }
                else
                {
                    cash = TB;
                    altap = card = tichet = cec = 0;
                }

            // For card, ticket, cec and other the rule is the same. Below TB, cash takes the
            // remainder: TB 100, card 30 and ticket 20 give cash 50. Exactly TB zeroes the rest.
            // Above TB, only the local value is capped, and that field is not written back. Cash
            // can go negative here, and Tipareste then refuses to print.
            if (nr == 2)
            {
                if (card < TB)
                {
                    cash = TB - card - tichet - cec - altap;
                }
                else if (card == TB)
                {
                    altap = cash = tichet = cec = 0;
                }
                else
                    card = TB;
                if (ComboPlata.SelectedIndex == 5)
                    altap = card = cash = tichet = cec = 0;
            }

            if (nr == 3)
            {
                if (tichet < TB)
                {
                    cash = TB - tichet - card - cec - altap;
                }
                else if (tichet == TB)
                {
                    altap = 0;
                    cash = card = cec = 0;
                }
                else tichet = TB;
                if (ComboPlata.SelectedIndex == 5)
                    altap = tichet = cash = cash = card = cec = 0;
            }

            if (nr == 4)
            {
                if (cec < TB)
                {
                    cash = TB - tichet - card - cec - altap;
                }
                else if (cec == TB)
                {
                    altap = cash = tichet = card = 0;
                }
                else
                    cec = TB;
                if (ComboPlata.SelectedIndex == 5)
                    altap = tichet = cash = cash = cec = card = 0;
            }

            if (nr == 5)
            {
                if (altap < TB)
                {
                    cash = TB - tichet - card - cec - altap;
                }
                else if (altap == TB)
                {
                    cec = cash = tichet = card = 0;
                }
                else
                    altap = TB;
                if (ComboPlata.SelectedIndex == 5)
                    altap = tichet = cash = cash = cec = card = 0;
            }

            if (nr == 6)
                altap = tichet = cash = cash = cec = card = 0;

            // BFL shows "-" for zero or negative cash, while BFT always gets the raw value.
            if (cash <= 0)
                BFL.Text = "-";
            else
                BFL.Text = cash.ToString();
            BFT.Text = cash.ToString();
            
            CalculRest();

            // Every field except the one named by nr is overwritten with the rebalanced value.
            // With nr 6, all five fields become 0.
            if (nr != 1) CashT.Text = cash.ToString();
            if (nr != 2) CardT.Text = card.ToString();
            if (nr != 3) TichetT.Text = tichet.ToString();
            if (nr != 4) CecT.Text = cec.ToString();
            if (nr != 5) AltaPT.Text = altap.ToString();
            mutex = false;
        }

        private void CardT_TextChanged(object sender, System.EventArgs e)
        {
            
        }

        private void TichetT_TextChanged(object sender, System.EventArgs e)
        {
            
        }

        private void CecT_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Each amount field recomputes on every key release, so F5 prints with amounts rebalanced
		/// by that same keystroke. Escape disposes the form rather than calling Close.
		/// </summary>
		private void CecT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender,e);
            CalculModPlata(4);

            if (e.KeyValue == (int)Keys.F5)		
				button6_Click(null,null);

			else if( e.KeyValue == (int)Keys.Escape )		
				Dispose();
		}

		private void TichetT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender,e);
            CalculModPlata(3);

            if (e.KeyValue == (int)Keys.F5)		
				button6_Click(null,null);

			else if( e.KeyValue == (int)Keys.Escape )		
				Dispose();
		}

		private void CardT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender,e);
            CalculModPlata(2);

            if (e.KeyValue == (int)Keys.F5)		
				button6_Click(null,null);

			else if( e.KeyValue == (int)Keys.Escape )		
				Dispose();
		}

		private void CashT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			new Criptare().Virgula((TextBox)sender,e);
            CalculModPlata(1);

            if (e.KeyValue == (int)Keys.F5)		
				button6_Click(null,null);

			else if( e.KeyValue == (int)Keys.Escape )	
				Dispose();
		}

		/// <summary>
		/// BFT only triggers CalculRest and does not rebalance the amount fields.
		/// </summary>
		private void BFT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            new Criptare().Virgula((TextBox)sender, e);
            CalculRest();
            if (e.KeyValue == (int)Keys.F5)
                button6_Click(null, null);

            else if (e.KeyValue == (int)Keys.Escape)
                Dispose();
		}

		/// <summary>
		/// Setting SelectedIndex raises ComboPlata_SelectedIndexChanged only when the index
		/// actually changes, so clicking the label for the method already selected refills nothing.
		/// </summary>
		private void label2_Click(object sender, System.EventArgs e)
		{
			ComboPlata.SelectedIndex = 0;
		}

		private void label4_Click(object sender, System.EventArgs e)
		{
			ComboPlata.SelectedIndex = 1;
		}

		private void label5_Click(object sender, System.EventArgs e)
		{
			ComboPlata.SelectedIndex = 2;
		}

		private void label6_Click(object sender, System.EventArgs e)
		{
			ComboPlata.SelectedIndex = 3;
		}

		/// <summary>
		/// Clearing a field does not rebalance the others; that waits for the next KeyUp in the
		/// field. AltaPT has no such handler here.
		/// </summary>
		private void CashT_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CashT.Text = "";
		}

		private void CardT_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CardT.Text = "";
		}

		private void TichetT_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TichetT.Text = "";
		}

		private void CecT_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CecT.Text = "";
		}

		private void TiparesteBF_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		private void BFT_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			BFT.Text = "";

		}

		/// <summary>
		/// The list and the log box share the same shortcuts: F5 prints and Escape disposes the
		/// form.
		/// </summary>
		private void ComboPlata_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyValue == (int)Keys.F5 )		
				button6_Click(null,null);

			else if( e.KeyValue == (int)Keys.Escape )		
				Dispose();
		}

		private void LogT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyValue == (int)Keys.F5 )		
				button6_Click(null,null);

			else if( e.KeyValue == (int)Keys.Escape )		
				Dispose();
		}

		/// <summary>
		/// Only Escape is handled here, so F5 on this control does not print.
		/// </summary>
		private void button1_KeyUp_1(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyValue == (int)Keys.Escape )		
				Dispose();
		}

		#region "Functia generala bon fiscal - DATECS FP800 - Orange City 3000 - Eu.i HU"
		/// <summary>
		/// Each device call returns a string, and a step succeeds only when that string starts with
		/// "OK". Any other reply, even one containing OK later on, is a failure. The CasaDeMarcat
		/// is built from DF.BFCasa; modelcasa is used only for the DAISY test below.
		/// </summary>
		private void FunctieBonFiscal(string modelcasa,decimal vcash,decimal vcard,decimal vtichet,decimal vcec,decimal valtap)
		{			
			CasaDeMarcat CM = new CasaDeMarcat(DF.BFCasa);
			string sti = CM.DeschideConexiune(DF.BFFprWinCom,DF.BFFprWinSerie,DF.BFDir);
			// If the connection fails, the device message goes into ObsBon and the log. No cancel
			// or close call is made on this path.
			if( sti.IndexOf("OK") != 0 )
			{
				AfiseazaLog(sti);
				label20.Text = "PRINTARE NEREUSITA !!!";
                
                
                if (FFF != null) FFF.ObsBon = "Netiparit: " + sti;
                if (BBB != null) BBB.ObsBon = "Netiparit: " + sti;
                if (BBB2 != null) BBB2.ObsBon = "Netiparit: " + sti;

                
			}
			else
			{
				AfiseazaLog("Deschide conexiune : " + sti);
				// The client fields are sent only when CodT holds something other than blanks or
				// "-". Columns 2, 4 and 3 of the GlobalClientiDate entry at the combo's index
				// become cui, cif and prenume. If a lookup throws, the fields not yet assigned
				// stay empty.
				if( CodT.Text != "" && CodT.Text != "-" && CodT.Text.Replace(" ","").Length > 0  )
				{
					string nume = "";
					string prenume = "";
					string cui = "";
					string cif = "";
					try
					{
						nume = CodTCombo.Text;
						int ss = CodTCombo.SelectedIndex;
						cui = ((ArrayList)GlobalClass.GlobalClientiDate[ss])[2].ToString();
						cif = ((ArrayList)GlobalClass.GlobalClientiDate[ss])[4].ToString();
						prenume = ((ArrayList)GlobalClass.GlobalClientiDate[ss])[3].ToString();
					}
					catch {	}
					sti = CM.DeschideBonFiscal(nume,CodT.Text,cui,prenume,cif);
				}
				else
					sti = CM.DeschideBonFiscal("","","","","");
				
				AfiseazaLog("Deschide bon fiscal : " + sti);
				if( sti.IndexOf("OK") != 0 )
				{
					// The open receipt is cancelled and the connection closed only when the reply
					// starts with "Eroare : ". Other failure replies leave both as they are.
					if( sti.IndexOf("Eroare : ") == 0 )
					{
						CM.AnuleazaBonDeschis();
						CM.InchideConexiune(DF.BFFprWinCom);
					}
					label20.Text = "PRINTARE NEREUSITA !!! Incercati din nou !!!";
                    if (FFF != null) FFF.ObsBon = "Netiparit";
                    if (BBB != null) BBB.ObsBon = "Netiparit";
                    if (BBB2 != null) BBB2.ObsBon = "Netiparit";
                }
				else
				{
					if( DF.BFText .Length > 0  )
					{
						sti = CM.TiparesteTextPublicitar(DF.BFText);
						AfiseazaLog("Text publicitar : " + sti);
					}

                    // For DAISY models, all negative rows are folded into one when there is more
                    // than one. The loops skip the last two rows of Lista, as the printing loop
                    // does. poz ends as the last row with a negative column 5, and each other row
                    // whose columns 5 and 6 sum below zero is added into it.
                    if (modelcasa.ToUpper().IndexOf("DAISY") >= 0)
                    {
                        int discnr=0;
                        int poz = 0;
                        for (int i = 0; i < Lista.Items.Count - 2; i++)
                        {
                            decimal bb = 0;
                            try { bb = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2,MidpointRounding.AwayFromZero); } catch { }
                            if (bb < 0)
                            {
                                discnr++;
                                poz = i;
                            }
                        }

                        // For example, row 4 has -2 and -0.48 and row 7 has -5 and -1.2, so poz is
                        // 7. Row 7 becomes -7.00 and -1.68 under the total-discount name. Row 4
                        // gets quantity 0, so the printing loop skips it.
                        if (discnr > 1)
                        {
                            for (int i = 0; i < Lista.Items.Count - 2; i++)
                            {
                                if (i != poz)
                                {
                                    decimal bb = 0, cc = 0;
                                    try { bb = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text), 2,MidpointRounding.AwayFromZero); cc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text), 2,MidpointRounding.AwayFromZero); } catch { }
                                    if (bb + cc < 0)
                                    {
                                        try
                                        {
                                            Lista.Items[poz].SubItems[5].Text = (bb + Math.Round(Convert.ToDecimal(Lista.Items[poz].SubItems[5].Text), 2,MidpointRounding.AwayFromZero)).ToString("0.00");
                                            Lista.Items[poz].SubItems[6].Text = (cc + Math.Round(Convert.ToDecimal(Lista.Items[poz].SubItems[6].Text), 2,MidpointRounding.AwayFromZero)).ToString("0.00");
                                            Lista.Items[poz].SubItems[1].Text = "DISCOUNT TOTAL BON";
                                            Lista.Items[i].SubItems[5].Text = "0";
                                            Lista.Items[i].SubItems[9].Text = "0";
                                            Lista.Items[i].SubItems[3].Text = "0";
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }

                    // trst is the running total of the receipt so far, after line discounts, and
                    // is passed to each sale and discount call.
                    decimal trst = 0;
					for( int i = 0 ; i < Lista.Items.Count - 2 ; i++ )
					{
						decimal cant = 0;
						decimal tot = 0;
						decimal disc = 0;
						// A quantity that cannot be parsed cancels the whole receipt. Rows with
						// quantity 0 send no sale but still reach the DF.BFProd text below.
						try { cant = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text),3,MidpointRounding.AwayFromZero); }
						catch 
						{
							AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
							label20.Text = "PRINTARE NEREUSITA !!!";
							CM.AnuleazaBonDeschis();
							CM.InchideConexiune(DF.BFFprWinCom);
                            if (FFF != null) FFF.ObsBon = "Netiparit";
                            if (BBB != null) BBB.ObsBon = "Netiparit";
                            if (BBB2 != null) BBB2.ObsBon = "Netiparit";
			
							return;
						}
						if( cant != 0 )
						{
							decimal pret = 0;
							try
							{
								// tot is column 5 plus the optional column 6. disc is the optional
								// column 11. Both are rounded to 2 decimals, and pret to 4.
								pret = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[9].Text),4,MidpointRounding.AwayFromZero);
								tot = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text),2,MidpointRounding.AwayFromZero);
							}
							catch 
							{
								AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
								label20.Text = "PRINTARE NEREUSITA !!!";
								CM.AnuleazaBonDeschis();
								CM.InchideConexiune(DF.BFFprWinCom);
	                            if (FFF != null) FFF.ObsBon = "Netiparit";
	                            if (BBB != null) BBB.ObsBon = "Netiparit";
	                            if (BBB2 != null) BBB2.ObsBon = "Netiparit";
				
								return;
							}
							try
							{
								tot += Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text),2,MidpointRounding.AwayFromZero );
							}
							catch {	}
							try
							{
								disc = Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text),2,MidpointRounding.AwayFromZero);
							}
							catch {	}
							
							trst += tot - disc;

							// The total must never drop below zero, and must not end at exactly
							// zero on the last printed row, at index Count - 3. For example, rows
							// of 10, -4 and -6 reach 0 on the last row and cancel the receipt.
							if( trst < 0 || trst == 0 && i == Lista.Items.Count - 3)
							{
								AfiseazaLog("Valoarea bonului fiscal trebuie sa fie tot timpul pozitiva (>0)  !!!\nDupa fiecare pozitie din bon valoarea pana la acel moment trebuie sa fie pozitiva.\nStornarile trebuie sa fie ultimele pozitii in bon!");
								label20.Text = "PRINTARE INCOMPLETA !!!";
								AdaugaLog("BF : PRINTARE INCOMPLETA","S-au primit mesaje de eroare de la casa de marcat.");
								CM.AnuleazaBonDeschis();
								CM.InchideConexiune(DF.BFFprWinCom);
	                            if (FFF != null) FFF.ObsBon = "Netiparit";
	                            if (BBB != null) BBB.ObsBon = "Netiparit";
	                            if (BBB2 != null) BBB2.ObsBon = "Netiparit";
				
								return;
							}
							
	                        decimal ppp = 0;
							decimal cotatv = 0;
							try
							{
								// cotatv is used as a percentage added to pret. If the columns
								// cannot be read, it stays 0.
								cotatv= Convert.ToDecimal(new Criptare().GetCTVA(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text),Convert.ToDecimal(Lista.Items[i].SubItems[5].Text)));
							}
							catch {}
	                        // The unit price is derived from pret when that reproduces the line
	                        // total. For example, pret 10.0840 and cotatv 19 give 11.99996,
	                        // rounded to 12.00. With quantity 3 that is 36.00, which matches tot
	                        // 36.00; for tot 35.98 the price becomes 35.98 / 3 = 11.99. The
	                        // comparison uses the default to-even rounding.
	                        if (cant == 1)
	                        {
	                            ppp = Math.Round(tot / cant, 2, MidpointRounding.AwayFromZero);
	                        }
	                        else
	                        {
	                            decimal trr = Math.Round(pret * (100 + cotatv) / 100, 2, MidpointRounding.AwayFromZero);
	                            if (Math.Round(trr * cant, 2) == tot)
	                                ppp = trr;
	                            else
	                                ppp = Math.Round(tot / cant, 2, MidpointRounding.AwayFromZero);
	                        }

	                        cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
							string denprod = Lista.Items[i].SubItems[1].Text;
							// Tabs become spaces and line breaks are removed from the product name
							// before it is sent.
							while( denprod.IndexOf("\t") > -1 )
								denprod = denprod.Replace("\t"," ");
							while( denprod.IndexOf("\r") > -1 )
								denprod = denprod.Replace("\r","");
							while( denprod.IndexOf("\n") > -1 )
								denprod = denprod.Replace("\n","");

	                        string depart = "0";
	                        depart = GetDepartament(Lista.Items[i].SubItems[1].Text.ToString(), "0");

	                        string cotatvaa = GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count -1].Text.ToString(), "1",Lista.Items[i].SubItems[6].Text, Lista.Items[i].SubItems[5].Text);
							
							string uniprod = Lista.Items[i].SubItems[2].Text;
							// An empty unit, or a unit of a single space, is sent as "buc".
							if( uniprod == "" || uniprod == " " ) uniprod ="buc";
							
							string codprod = "";
							char[] sep = new char[1];
							sep[0] = ';';
							try
							{
								// Split always yields at least one element, so codprod is the text
								// of column 8 before the first ';', or the whole text if it has
								// none.
								string[] vect = Lista.Items[i].SubItems[8].Text.Split(sep);
								if( vect.Length != 0 )
									codprod = vect[0];
							}
							catch {}
							
	                        // Any reply not starting with OK cancels the receipt and closes the
	                        // connection, so rows already sent are not kept.
	                        sti = CM.VanzareProdus(denprod, uniprod, ppp, cant, depart, cotatvaa, tot, codprod, trst,Lista.Items[i].SubItems[Lista.Columns.Count - 1].Text.ToString());

	                        AfiseazaLog((i+1).ToString() + " Vanzare : " + sti );
							if( sti.IndexOf("OK") != 0 )
							{
								label20.Text = "PRINTARE INCOMPLETA !!! Bonul s-a anulat !!!";
								AfiseazaLog("Bonul s-a anulat");
								CM.AnuleazaBonDeschis();
								CM.InchideConexiune(DF.BFFprWinCom);
	                            if (FFF != null) FFF.ObsBon = "Netiparit";
	                            if (BBB != null) BBB.ObsBon = "Netiparit";
	                            if (BBB2 != null) BBB2.ObsBon = "Netiparit";
								return;
							}

							// A line discount is sent only after its sale succeeds. If the
							// discount fails, the receipt is cancelled as well.
							if( disc != 0 )
							{
								sti = CM.Discount(disc,cotatvaa,trst);
								AfiseazaLog("Discount : " + sti );
								if( sti.IndexOf("OK") != 0 )
								{
	                                if (FFF != null) FFF.ObsBon = "Netiparit";
	                                if (BBB != null) BBB.ObsBon = "Netiparit";
	                                if (BBB2 != null) BBB2.ObsBon = "Netiparit";
									CM.AnuleazaBonDeschis();
									CM.InchideConexiune(DF.BFFprWinCom);
									return;
								}
							}
						}

						if( DF.BFProd == "DA" )
						{
							CM.TiparesteTextPublicitar(Lista.Items[i].SubItems[1].Text.ToString());
						}
					}
				
					// Each amount is paired with the DF label for its payment method. A non-OK
					// reply leaves ObsBon as "Netiparit".
					sti = CM.InchideBon(vcash,DF.BFPlataCash,vcard,DF.BFPlataCard,vtichet,DF.BFPlataTichet,vcec,DF.BFPlataCec,valtap,DF.BFPlataAltaPlata );
					AfiseazaLog("Inchide Bon : " + sti );
					if( sti.IndexOf("OK") == 0 )
					{
						if( FFF != null ) FFF.ObsBon = "Tiparit";
						if( BBB != null ) BBB.ObsBon = "Tiparit";
						if( BBB2 != null ) BBB2.ObsBon = "Tiparit";
						
						sti = CM.TrimiteBon();
						AfiseazaLog("Trimite bon : " + sti);
						if( sti.IndexOf("OK") == 0 )
						{
							// Polls RapunsCasa up to 30 times, one second apart. The first
							// non-empty reply is added to ObsBon, and setting ii to 30 ends the
							// loop.
							for( int ii = 0 ; ii < 30 ; ii++ )
							{
								Thread.Sleep(1000);
								sti = CM.RapunsCasa();
								AfiseazaLog("Raspuns casa " + (ii+1).ToString() + " : " + sti);
								if( sti.Length > 0 )
								{
	                                if (FFF != null) FFF.ObsBon = "Tiparit " + sti;
	                                if (BBB != null) BBB.ObsBon = "Tiparit " + sti;
	                                if (BBB2 != null) BBB2.ObsBon = "Tiparit " + sti;
									ii = 30;
								}
							}
						}
					}
					else
					{
	                    
	                    if (FFF != null) FFF.ObsBon = "Netiparit";
	                    if (BBB != null) BBB.ObsBon = "Netiparit";
	                    if (BBB2 != null) BBB2.ObsBon = "Netiparit";
	                    
					}

					CM.InchideConexiune(DF.BFFprWinCom);

					// sti holds the last reply: from InchideBon, TrimiteBon or the final poll. The
					// form closes only when that reply starts with OK. An empty reply after 30
					// polls, or a failed send, leads here to "Netiparit", replacing the earlier
					// "Tiparit".
					if( sti.IndexOf("OK") == 0 )
					{
						Close();
					}
					else
					{
						if( FFF != null ) FFF.ObsBon = "Netiparit";
						if( BBB != null ) BBB.ObsBon = "Netiparit";
						if( BBB2 != null ) BBB2.ObsBon = "Netiparit";
						label20.Text = "PRINTARE INCOMPLETA !!! Bonul s-a anulat !!!";
						AfiseazaLog("Bonul s-a anulat");
					}
				}
			}
		}
		#endregion
    }
}
