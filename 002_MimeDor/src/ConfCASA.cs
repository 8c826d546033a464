/*
 * Fills a configuration form for up to three cash registers from values under FerDateF.K.d when it
 * loads: model, folder, VAT rate slots, refund mode, payment codes, and a serial or LAN link. It
 * does the same for the scale, barcode scanner, customer display and order-note options. Choice
 * lists are filled first and saved values applied after, so each saved text is set into a combo
 * that already holds its options. For a DATECS DUDE register, two buttons open a link through the
 * TorviTor DUDEService using register 1's port and speed boxes, either to test the connection or
 * to print an X report. Key presses in three combos run an auto-complete helper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using TorviTor;

namespace MimeDor
    {
    public partial class ConfCASA : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs once when the form loads and works in a fixed order: it hides controls, fills every
        /// choice list, then copies saved values into the controls. Register 1 has two sources of
        /// saved values, chosen at the BFCasa1 check. Registers 2 and 3 always read their numbered
        /// fields.
        /// </summary>
        private void ConfCASA_Load(object sender, EventArgs e)
        {
            // The label text is fixed. It shows two sample #...# placeholders for the closing text
            // of an order note, which is loaded into NoteDeComandaSfarsit at the end of this
            // method.
            label23.Text = "Text scris la sfarsitul notei de comanda:\n\nExemple de calcule:   #tips5%#    #total5%#";

            // These two buttons and six group boxes start hidden every time the form loads.
            button4.Hide();
            button2.Hide();
            GB2.Hide();
            GB22.Hide();
            GB23.Hide();
            GB3.Hide();
            GB32.Hide();
            GB33.Hide();
            // The folder is looked up under the process's current directory, not the program's own
            // folder, so starting from another working directory switches lists. When it exists,
            // only three DATECS models and six DATECS folders are offered. The same lists go into
            // all three register combos so each register can choose on its own.
            if (System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + "/File/Sigla"))
            {
                ComboCasa.Items.Add("DATECS DUDE");
                ComboCasa.Items.Add("DATECS (toate modelele)");
                ComboCasa.Items.Add("DATECS (discount)");
                ComboDir.Items.Add("C:/dude");
                ComboDir.Items.Add("C:/temp");
                ComboDir.Items.Add("C:/Casyst");
                ComboDir.Items.Add("C:/DatPrint");
                ComboDir.Items.Add("C:/Program Files/Datecs Applications/FPrint WIN");
                ComboDir.Items.Add("C:/Program Files/Datecs Applications/FPrintWIN");

                // Register 2 gets the same three models and six folders as register 1.
                ComboCasa2.Items.Add("DATECS DUDE");
                ComboCasa2.Items.Add("DATECS (toate modelele)");
                ComboCasa2.Items.Add("DATECS (discount)");
                ComboDir2.Items.Add("C:/dude");
                ComboDir2.Items.Add("C:/temp");
                ComboDir2.Items.Add("C:/Casyst");
                ComboDir2.Items.Add("C:/DatPrint");
                ComboDir2.Items.Add("C:/Program Files/Datecs Applications/FPrint WIN");
                ComboDir2.Items.Add("C:/Program Files/Datecs Applications/FPrintWIN");

                // Register 3 gets the same lists again.
                ComboCasa3.Items.Add("DATECS DUDE");
                ComboCasa3.Items.Add("DATECS (toate modelele)");
                ComboCasa3.Items.Add("DATECS (discount)");
                ComboDir3.Items.Add("C:/dude");
                ComboDir3.Items.Add("C:/temp");
                ComboDir3.Items.Add("C:/Casyst");
                ComboDir3.Items.Add("C:/DatPrint");
                ComboDir3.Items.Add("C:/Program Files/Datecs Applications/FPrint WIN");
                ComboDir3.Items.Add("C:/Program Files/Datecs Applications/FPrintWIN");
            }
            else
            {
                // Full list of fifteen models, offered when the folder above is absent. DATECS
                // DUDE is in both lists, so the DUDE buttons' model check can match in either
                // case.
                ComboCasa.Items.Add("ACTIVA GALAXY PLUS");
                ComboCasa.Items.Add("ADPOS M");
                ComboCasa.Items.Add("ATHLOS");
                ComboCasa.Items.Add("CUSTOM BIG PLUS (FiscalNet)");
                ComboCasa.Items.Add("DATECS DUDE");
                ComboCasa.Items.Add("DAISY eXpert SX");
                ComboCasa.Items.Add("ELTRADE");
                ComboCasa.Items.Add("FISCO");
                ComboCasa.Items.Add("Incotex Succes M7");
                ComboCasa.Items.Add("PARTNER 200-600 (FiscalNet)");
                ComboCasa.Items.Add("SEDPRINT");
                ComboCasa.Items.Add("ServerTremol");
                ComboCasa.Items.Add("ServerZit");
                ComboCasa.Items.Add("TREMOL M20");
                ComboCasa.Items.Add("ROLA TERMICA");
                // Six folder choices for this case; only C:/dude and C:/temp also appear in the
                // DATECS-only list.
                ComboDir.Items.Add("C:/bonuri");
                ComboDir.Items.Add("C:/dude");
                ComboDir.Items.Add("C:/temp");
                ComboDir.Items.Add("C:/FiscalNet/Bonuri");
                ComboDir.Items.Add("C:/ServerTremol/Bonuri");
                ComboDir.Items.Add("C:/ServerTremol/Zit");

                // Register 2 gets the same fifteen models and six folders.
                ComboCasa2.Items.Add("ACTIVA GALAXY PLUS");
                ComboCasa2.Items.Add("ADPOS M");
                ComboCasa2.Items.Add("ATHLOS");
                ComboCasa2.Items.Add("CUSTOM BIG PLUS (FiscalNet)");
                ComboCasa2.Items.Add("DATECS DUDE");
                ComboCasa2.Items.Add("DAISY eXpert SX");
                ComboCasa2.Items.Add("ELTRADE");
                ComboCasa2.Items.Add("FISCO");
                ComboCasa2.Items.Add("Incotex Succes M7");
                ComboCasa2.Items.Add("PARTNER 200-600 (FiscalNet)");
                ComboCasa2.Items.Add("SEDPRINT");
                ComboCasa2.Items.Add("ServerTremol");
                ComboCasa2.Items.Add("ServerZit");
                ComboCasa2.Items.Add("TREMOL M20");
                ComboCasa2.Items.Add("ROLA TERMICA");
                ComboDir2.Items.Add("C:/bonuri");
                ComboDir2.Items.Add("C:/dude");
                ComboDir2.Items.Add("C:/temp");
                ComboDir2.Items.Add("C:/FiscalNet/Bonuri");
                ComboDir2.Items.Add("C:/ServerTremol/Bonuri");
                ComboDir2.Items.Add("C:/ServerTremol/Zit");

                // Register 3 gets the same fifteen models and six folders.
                ComboCasa3.Items.Add("ACTIVA GALAXY PLUS");
                ComboCasa3.Items.Add("ADPOS M");
                ComboCasa3.Items.Add("ATHLOS");
                ComboCasa3.Items.Add("CUSTOM BIG PLUS (FiscalNet)");
                ComboCasa3.Items.Add("DATECS DUDE");
                ComboCasa3.Items.Add("DAISY eXpert SX");
                ComboCasa3.Items.Add("ELTRADE");
                ComboCasa3.Items.Add("FISCO");
                ComboCasa3.Items.Add("Incotex Succes M7");
                ComboCasa3.Items.Add("PARTNER 200-600 (FiscalNet)");
                ComboCasa3.Items.Add("SEDPRINT");
                ComboCasa3.Items.Add("ServerTremol");
                ComboCasa3.Items.Add("ServerZit");
                ComboCasa3.Items.Add("TREMOL M20");
                ComboCasa3.Items.Add("ROLA TERMICA");
                ComboDir3.Items.Add("C:/bonuri");
                ComboDir3.Items.Add("C:/dude");
                ComboDir3.Items.Add("C:/temp");
                ComboDir3.Items.Add("C:/FiscalNet/Bonuri");
                ComboDir3.Items.Add("C:/ServerTremol/Bonuri");
                ComboDir3.Items.Add("C:/ServerTremol/Zit");
            }
                
           

            // i is declared once and reused by the payment-code loop below. Each entry of
            // FerDateF.ComboTVA is copied as text into the seven rate combos of each register, 21
            // combos in all; with 4 entries that is 84 adds. An empty ComboTVA leaves every rate
            // combo without items, but the saved rate texts are still set further down.
            int i;
            for (i = 0; i < FerDateF.ComboTVA.Items.Count; i++)
            {
                ComboCota1.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                ComboCota2.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                ComboCota3.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                ComboCota4.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                ComboCota5.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                ComboCota6.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                ComboCota7.Items.Add(FerDateF.ComboTVA.Items[i].ToString());

                Combo2Cota1.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo2Cota2.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo2Cota3.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo2Cota4.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo2Cota5.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo2Cota6.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo2Cota7.Items.Add(FerDateF.ComboTVA.Items[i].ToString());

                Combo3Cota1.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo3Cota2.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo3Cota3.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo3Cota4.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo3Cota5.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo3Cota6.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
                Combo3Cota7.Items.Add(FerDateF.ComboTVA.Items[i].ToString());
            }
            // The three refund modes are added in this order because the saved codes "0", "1" and
            // "2" become SelectedIndex 0, 1 and 2 below. Reordering these adds would change which
            // mode a saved code shows.
            ComboStornare.Items.Add("ca discount");
            ComboStornare.Items.Add("cu minus la pret");
            ComboStornare.Items.Add("cu minus la cantitate");
            ComboStornare2.Items.Add("ca discount");
            ComboStornare2.Items.Add("cu minus la pret");
            ComboStornare2.Items.Add("cu minus la cantitate");
            ComboStornare3.Items.Add("ca discount");
            ComboStornare3.Items.Add("cu minus la pret");
            ComboStornare3.Items.Add("cu minus la cantitate");

            // Scale decimal choices 0 to 3. The saved value is applied right after the items
            // exist.
            ComboCantarZec.Items.Add("0");
            ComboCantarZec.Items.Add("1");
            ComboCantarZec.Items.Add("2");
            ComboCantarZec.Items.Add("3");
            ComboCantarZec.Text = FerDateF.K.d.CantarZec;

            // NU and DA choices for each register's ComboProd, which receives the saved BFProd
            // texts below.
            ComboProd.Items.Add("NU");
            ComboProd.Items.Add("DA");
            ComboProd2.Items.Add("NU");
            ComboProd2.Items.Add("DA");
            ComboProd3.Items.Add("NU");
            ComboProd3.Items.Add("DA");

            // Each of the fifteen payment combos gets the digits 0 to 9 as text, so a saved value
            // of "3" matches the fourth item.
            for (i = 0; i < 10; i++)
            {
                ComboCash.Items.Add(i.ToString());
                ComboCec.Items.Add(i.ToString());
                ComboCard.Items.Add(i.ToString());
                ComboTichet.Items.Add(i.ToString());
                ComboAltaP.Items.Add(i.ToString());

                ComboCash2.Items.Add(i.ToString());
                ComboCec2.Items.Add(i.ToString());
                ComboCard2.Items.Add(i.ToString());
                ComboTichet2.Items.Add(i.ToString());
                ComboAltaP2.Items.Add(i.ToString());

                ComboCash3.Items.Add(i.ToString());
                ComboCec3.Items.Add(i.ToString());
                ComboCard3.Items.Add(i.ToString());
                ComboTichet3.Items.Add(i.ToString());
                ComboAltaP3.Items.Add(i.ToString());

            }

            // Scale model choices; the saved CantarNume is applied near the end of the method.
            ComboCantar.Items.Add("Aclas");
            ComboCantar.Items.Add("Cas PR Plus");
            ComboCantar.Items.Add("Desis");
            ComboCantar.Items.Add("Dibal");
            ComboCantar.Items.Add("Digi 788");
            ComboCantar.Items.Add("Digi");
            ComboCantar.Items.Add("PC Microsif");
            ComboCantar.Items.Add("SWS");

            // Display protocol choices; the saved AfModel is applied near the end of the method.
            ComboAf.Items.Add("Protocol EPSON");
            ComboAf.Items.Add("Protocol Standard");
            ComboAf.Items.Add("Afisaj client 1 linie");
            ComboAf.Items.Add("Datecs Dude");

            // OrderedPortNames is called once per combo, so each combo gets its own array of port
            // names.
            ComboScannerSerial.Items.AddRange(OrderedPortNames());
            ComboCom.Items.AddRange(OrderedPortNames());
            ComboComFPRWin.Items.AddRange(OrderedPortNames());
            ComboComFPRWin2.Items.AddRange(OrderedPortNames());
            ComboComFPRWin3.Items.AddRange(OrderedPortNames());
            ComboAfSer.Items.AddRange(OrderedPortNames());
            
                       
            // Only the three FPRWin speed combos get baud rates. For a LAN link, ConecteazaDude
            // reads the first of these combos as a port number instead.
            ComboSerieFPRWin.Items.AddRange(OrderedBaudRates());
            ComboSerieFPRWin2.Items.AddRange(OrderedBaudRates());
            ComboSerieFPRWin3.Items.AddRange(OrderedBaudRates());
            // A single detected port is preselected only in these three combos. The saved values
            // are set into the same combos after this.
            if (ComboCom.Items.Count == 1) ComboCom.SelectedIndex = 0;
            if (ComboComFPRWin.Items.Count == 1) ComboComFPRWin.SelectedIndex = 0;
            if (ComboAfSer.Items.Count == 1) ComboAfSer.SelectedIndex = 0;
            // The scale port combo and its label are hidden, yet ComboCom still receives the saved
            // CantarCom value below.
            label10.Hide();
            ComboCom.Hide();

            // Order-note flags count as set only for exactly "1", and the BF flags only for
            // exactly "DA". Any other text, including a different letter case, leaves the box as
            // it was.
            NumeNotaC.Text = FerDateF.K.d.NCTitlu;
            if (FerDateF.K.d.NCTipAut == "1") CheckTipNC.CheckState = CheckState.Checked;
            if (FerDateF.K.d.NCfp == "1") CheckNCfp.CheckState = CheckState.Checked;
            if (FerDateF.K.d.NCAdresaL == "1") CheckAdresaL.CheckState = CheckState.Checked;
            if (FerDateF.K.d.NCSiglaFactura == "1") CheckSiglaFactura.CheckState = CheckState.Checked;
            if (FerDateF.K.d.BFProtocolActivare == "DA") BFProtocol.CheckState = CheckState.Checked;
            if (FerDateF.K.d.BFTiparesteAutBF == "DA") PrinteazaAutBF.CheckState = CheckState.Checked;
            if (FerDateF.K.d.BFRegCasa == "DA") ScadeReg.CheckState = CheckState.Checked;
            if (FerDateF.K.d.BFRegCasaZ == "DA") ScadeZ.CheckState = CheckState.Checked;

            // A non-empty BFCasa1 makes register 1 read the fields ending in 1; otherwise it reads
            // the unsuffixed fields. Both branches fill the same controls, so a new register 1
            // setting has to be added to both.
            if (FerDateF.K.d.BFCasa1.Length > 0)
            {
                ComboCasa.Text = FerDateF.K.d.BFCasa1;
                ComboDir.Text = FerDateF.K.d.BFDir1;
                ComboProd.Text = FerDateF.K.d.BFProd1;
                ComboText.Text = FerDateF.K.d.BFText1;
                // Default rates are used only when the flag is "1" and the per-slot fields for
                // slots 1 to 6 are all empty; slot 7 is not part of the test. Example: flag "1",
                // all six empty and TVA "19%" give slots 1 to 3 the values "19%", "9%" and "0%",
                // and leave slots 4 to 7 untouched.
                if (FerDateF.K.d.BFCoteTva1 == "1" && FerDateF.K.d.BFCoteTva11.Length == 0 && FerDateF.K.d.BFCoteTva21.Length == 0 && FerDateF.K.d.BFCoteTva31.Length == 0 && FerDateF.K.d.BFCoteTva41.Length == 0 && FerDateF.K.d.BFCoteTva51.Length == 0 && FerDateF.K.d.BFCoteTva61.Length == 0)
                {
                    ComboCota1.Text = FerDateF.K.d.TVA;
                    ComboCota2.Text = "9%";
                    ComboCota3.Text = "0%";
                }
                else
                {
                    // Otherwise each of the seven slots shows its saved text, empty ones included.
                    // A register with two rates saved shows blank slots 3 to 7.
                    ComboCota1.Text = FerDateF.K.d.BFCoteTva11.ToString();
                    ComboCota2.Text = FerDateF.K.d.BFCoteTva21.ToString();
                    ComboCota3.Text = FerDateF.K.d.BFCoteTva31.ToString();
                    ComboCota4.Text = FerDateF.K.d.BFCoteTva41.ToString();
                    ComboCota5.Text = FerDateF.K.d.BFCoteTva51.ToString();
                    ComboCota6.Text = FerDateF.K.d.BFCoteTva61.ToString();
                    ComboCota7.Text = FerDateF.K.d.BFCoteTva71.ToString();
                }
                // Saved codes "0", "1" and "2" select the refund mode at that index. Any other
                // code, including an empty one, leaves ComboStornare with no selection, because
                // its items were only just added.
                if (FerDateF.K.d.BFStornareDatecsCaDiscount1 == "0") ComboStornare.SelectedIndex = 0;
                else
                    if (FerDateF.K.d.BFStornareDatecsCaDiscount1 == "1") ComboStornare.SelectedIndex = 1;
                else
                            if (FerDateF.K.d.BFStornareDatecsCaDiscount1 == "2") ComboStornare.SelectedIndex = 2;
                // Payment codes, then the FPRWin speed and port for register 1. These two link
                // boxes are the ones ConecteazaDude reads.
                ComboCash.Text = FerDateF.K.d.BFPlataCash1;
                ComboCec.Text = FerDateF.K.d.BFPlataCec1;
                ComboCard.Text = FerDateF.K.d.BFPlataCard1;
                ComboTichet.Text = FerDateF.K.d.BFPlataTichet1;
                ComboAltaP.Text = FerDateF.K.d.BFPlataAltaPlata1;
                ComboSerieFPRWin.Text = FerDateF.K.d.BFFprWinSerie1;
                ComboComFPRWin.Text = FerDateF.K.d.BFFprWinCom1;
            }
            else
            {
                // Same loading as the branch above, but from the unsuffixed fields.
                ComboCasa.Text = FerDateF.K.d.BFCasa;
                ComboDir.Text = FerDateF.K.d.BFDir;
                ComboProd.Text = FerDateF.K.d.BFProd;
                ComboText.Text = FerDateF.K.d.BFText;
                // Same default-rate rule, tested on BFCoteTva and on slots 1 to 6 of the
                // unsuffixed fields.
                if (FerDateF.K.d.BFCoteTva == "1" && FerDateF.K.d.BFCoteTva1.Length == 0 && FerDateF.K.d.BFCoteTva2.Length == 0 && FerDateF.K.d.BFCoteTva3.Length == 0 && FerDateF.K.d.BFCoteTva4.Length == 0 && FerDateF.K.d.BFCoteTva5.Length == 0 && FerDateF.K.d.BFCoteTva6.Length == 0)
                {
                    ComboCota1.Text = FerDateF.K.d.TVA;
                    ComboCota2.Text = "9%";
                    ComboCota3.Text = "0%";
                }
                else
                {
                    ComboCota1.Text = FerDateF.K.d.BFCoteTva1.ToString();
                    ComboCota2.Text = FerDateF.K.d.BFCoteTva2.ToString();
                    ComboCota3.Text = FerDateF.K.d.BFCoteTva3.ToString();
                    ComboCota4.Text = FerDateF.K.d.BFCoteTva4.ToString();
                    ComboCota5.Text = FerDateF.K.d.BFCoteTva5.ToString();
                    ComboCota6.Text = FerDateF.K.d.BFCoteTva6.ToString();
                    ComboCota7.Text = FerDateF.K.d.BFCoteTva7.ToString();
                }

                // Same code-to-index mapping, for the unsuffixed refund setting.
                if (FerDateF.K.d.BFStornareDatecsCaDiscount == "0") ComboStornare.SelectedIndex = 0;
                else
                    if (FerDateF.K.d.BFStornareDatecsCaDiscount == "1") ComboStornare.SelectedIndex = 1;
                else
                            if (FerDateF.K.d.BFStornareDatecsCaDiscount == "2") ComboStornare.SelectedIndex = 2;
                ComboCash.Text = FerDateF.K.d.BFPlataCash;
                ComboCec.Text = FerDateF.K.d.BFPlataCec;
                ComboCard.Text = FerDateF.K.d.BFPlataCard;
                ComboTichet.Text = FerDateF.K.d.BFPlataTichet;
                ComboAltaP.Text = FerDateF.K.d.BFPlataAltaPlata;
                ComboSerieFPRWin.Text = FerDateF.K.d.BFFprWinSerie;
                ComboComFPRWin.Text = FerDateF.K.d.BFFprWinCom;
            }
            // Register 2 always reads its fields ending in 2. It has no fallback like the one
            // register 1 has.
            ComboCasa2.Text = FerDateF.K.d.BFCasa2;
            ComboDir2.Text = FerDateF.K.d.BFDir2;
            ComboProd2.Text = FerDateF.K.d.BFProd2;
            ComboText2.Text = FerDateF.K.d.BFText2;
            // Register 2 uses the same default-rate rule: flag BFCoteTva2 equal to "1" and the
            // fields for slots 1 to 6 ending in 2 all empty.
            if (FerDateF.K.d.BFCoteTva2 == "1" && FerDateF.K.d.BFCoteTva12.Length == 0 && FerDateF.K.d.BFCoteTva22.Length == 0 && FerDateF.K.d.BFCoteTva32.Length == 0 && FerDateF.K.d.BFCoteTva42.Length == 0 && FerDateF.K.d.BFCoteTva52.Length == 0 && FerDateF.K.d.BFCoteTva62.Length == 0)
            {
                Combo2Cota1.Text = FerDateF.K.d.TVA;
                Combo2Cota2.Text = "9%";
                Combo2Cota3.Text = "0%";
            }
            else
            {
                Combo2Cota1.Text = FerDateF.K.d.BFCoteTva12.ToString();
                Combo2Cota2.Text = FerDateF.K.d.BFCoteTva22.ToString();
                Combo2Cota3.Text = FerDateF.K.d.BFCoteTva32.ToString();
                Combo2Cota4.Text = FerDateF.K.d.BFCoteTva42.ToString();
                Combo2Cota5.Text = FerDateF.K.d.BFCoteTva52.ToString();
                Combo2Cota6.Text = FerDateF.K.d.BFCoteTva62.ToString();
                Combo2Cota7.Text = FerDateF.K.d.BFCoteTva72.ToString();
            }

            // Same mapping of "0", "1" and "2" to the refund-mode index, for register 2.
            if (FerDateF.K.d.BFStornareDatecsCaDiscount2 == "0") ComboStornare2.SelectedIndex = 0;
            else
                if (FerDateF.K.d.BFStornareDatecsCaDiscount2 == "1") ComboStornare2.SelectedIndex = 1;
            else
                        if (FerDateF.K.d.BFStornareDatecsCaDiscount2 == "2") ComboStornare2.SelectedIndex = 2;
            // Register 2's link boxes are loaded, but both DUDE buttons read only register 1's
            // boxes.
            ComboCash2.Text = FerDateF.K.d.BFPlataCash2;
            ComboCec2.Text = FerDateF.K.d.BFPlataCec2;
            ComboCard2.Text = FerDateF.K.d.BFPlataCard2;
            ComboTichet2.Text = FerDateF.K.d.BFPlataTichet2;
            ComboAltaP2.Text = FerDateF.K.d.BFPlataAltaPlata2;
            ComboSerieFPRWin2.Text = FerDateF.K.d.BFFprWinSerie2;
            ComboComFPRWin2.Text = FerDateF.K.d.BFFprWinCom2;


            // Register 3 mirrors register 2, using the fields ending in 3.
            ComboCasa3.Text = FerDateF.K.d.BFCasa3;
            ComboDir3.Text = FerDateF.K.d.BFDir3;
            ComboProd3.Text = FerDateF.K.d.BFProd3;
            ComboText3.Text = FerDateF.K.d.BFText3;
            if (FerDateF.K.d.BFCoteTva3 == "1" && FerDateF.K.d.BFCoteTva13.Length == 0 && FerDateF.K.d.BFCoteTva23.Length == 0 && FerDateF.K.d.BFCoteTva33.Length == 0 && FerDateF.K.d.BFCoteTva43.Length == 0 && FerDateF.K.d.BFCoteTva53.Length == 0 && FerDateF.K.d.BFCoteTva63.Length == 0)
            {
                Combo3Cota1.Text = FerDateF.K.d.TVA;
                Combo3Cota2.Text = "9%";
                Combo3Cota3.Text = "0%";
            }
            else
            {
                Combo3Cota1.Text = FerDateF.K.d.BFCoteTva13.ToString();
                Combo3Cota2.Text = FerDateF.K.d.BFCoteTva23.ToString();
                Combo3Cota3.Text = FerDateF.K.d.BFCoteTva33.ToString();
                Combo3Cota4.Text = FerDateF.K.d.BFCoteTva43.ToString();
                Combo3Cota5.Text = FerDateF.K.d.BFCoteTva53.ToString();
                Combo3Cota6.Text = FerDateF.K.d.BFCoteTva63.ToString();
                Combo3Cota7.Text = FerDateF.K.d.BFCoteTva73.ToString();
            }

            // Same code-to-index mapping, for register 3.
            if (FerDateF.K.d.BFStornareDatecsCaDiscount3 == "0") ComboStornare3.SelectedIndex = 0;
            else
                if (FerDateF.K.d.BFStornareDatecsCaDiscount3 == "1") ComboStornare3.SelectedIndex = 1;
            else
                        if (FerDateF.K.d.BFStornareDatecsCaDiscount3 == "2") ComboStornare3.SelectedIndex = 2;
            ComboCash3.Text = FerDateF.K.d.BFPlataCash3;
            ComboCec3.Text = FerDateF.K.d.BFPlataCec3;
            ComboCard3.Text = FerDateF.K.d.BFPlataCard3;
            ComboTichet3.Text = FerDateF.K.d.BFPlataTichet3;
            ComboAltaP3.Text = FerDateF.K.d.BFPlataAltaPlata3;
            ComboSerieFPRWin3.Text = FerDateF.K.d.BFFprWinSerie3;
            ComboComFPRWin3.Text = FerDateF.K.d.BFFprWinCom3;

            // The three payment-method labels come from single shared fields, not from
            // per-register ones. Register 1's boxes show them editable.
            MPTichetL.Text = FerDateF.K.d.BFPlataTichetLabel;
            MPCecL.Text = FerDateF.K.d.BFPlataCecLabel;
            MPAltaPL.Text = FerDateF.K.d.BFPlataAltaPlataLabel;

            // Register 2 shows the same shared labels but disabled, so they can only be edited
            // through register 1's boxes.
            MPTichetL2.Text = FerDateF.K.d.BFPlataTichetLabel;
            MPCecL2.Text = FerDateF.K.d.BFPlataCecLabel;
            MPAltaPL2.Text = FerDateF.K.d.BFPlataAltaPlataLabel;
            MPTichetL2.Enabled = false;
            MPCecL2.Enabled = false;
            MPAltaPL2.Enabled = false;


            // Register 3 repeats register 2's read-only copy of the shared labels.
            MPTichetL3.Text = FerDateF.K.d.BFPlataTichetLabel;
            MPCecL3.Text = FerDateF.K.d.BFPlataCecLabel;
            MPAltaPL3.Text = FerDateF.K.d.BFPlataAltaPlataLabel;
            MPTichetL3.Enabled = false;
            MPCecL3.Enabled = false;
            MPAltaPL3.Enabled = false;

            // Scale, scanner, display and order-note end text are loaded last, after all their
            // lists exist.
            ComboCantar.Text = FerDateF.K.d.CantarNume;
            ComboCom.Text = FerDateF.K.d.CantarCom;
            ComboScannerSerial.Text = FerDateF.K.d.ScannerSerialCom;
            ComboAf.Text = FerDateF.K.d.AfModel;
            ComboAfSer.Text = FerDateF.K.d.AfCom;
            NoteDeComandaSfarsit.Text = FerDateF.K.d.NCTextSfarsit;

        }



        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The model test runs first, so with any other model no connection is tried. StopCOMServer
        /// runs only after a successful open and the report; if the open fails, nothing further
        /// runs.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // raportul X la DATECS DUDE, prin TorviTor
            if (ComboCasa.Text == "DATECS DUDE" && ConecteazaDude())
            {
                DUDEService.RaportX();
                DUDEService.StopCOMServer();
            }
        }

        // ca la tiparirea bonului (TiparesteBF.DatecsDude): o adresa cu punct se leaga prin LAN, altfel port COM si viteza
        private bool ConecteazaDude()
        {
            // A dot at position 1 or later means the port box holds a network address, so the LAN
            // path is taken. Text with no dot, or with a dot only at the start, goes to the COM
            // path. The method returns what the open call returns, and bad text throws nothing,
            // because each failed parse keeps its default.
            if (ComboComFPRWin.Text.IndexOf(".") > 0)
            {
                // The speed box doubles as the LAN port. Its text "4000" gives port 4000, while
                // text that is not an integer, such as "abc", keeps 3999.
                int port = 3999;
                try { port = Convert.ToInt32(ComboSerieFPRWin.Text); } catch { }
                DUDEService.SetLANAddress(ComboComFPRWin.Text);
                DUDEService.SetLANPort(port);
                return DUDEService.OpenLANConnection();
            }
            // COM 1 and 115200 are the defaults when the boxes do not parse. Example: "com3" is
            // upper-cased to "COM3", stripped to "3" and gives port 3; "USB" fails and keeps port
            // 1.
            int com = 1, viteza = 115200;
            try { com = Convert.ToInt32(ComboComFPRWin.Text.ToUpper().Replace("COM", "")); } catch { }
            try { viteza = Convert.ToInt32(ComboSerieFPRWin.Text); } catch { }
            // Port and speed are set before the open call, so the open uses these values.
            DUDEService.SetCOMPort(com);
            DUDEService.SetBaudRate(viteza);
            return DUDEService.OpenCOMConnection();
        }

        

        /// <summary>
        /// A new AutoCompleteCombo is created for each key press and given this combo and the key
        /// event.
        /// </summary>
        private void ComboCasa_KeyPress(object sender, KeyPressEventArgs e)
        {
            AutoCompleteCombo myAutoComplete = new AutoCompleteCombo("0");
            myAutoComplete.AutoComplete(ComboCasa, e);
        }

        /// <summary>
        /// Same auto-complete as for ComboCasa, applied to the folder combo.
        /// </summary>
        private void ComboDir_KeyPress(object sender, KeyPressEventArgs e)
        {
            AutoCompleteCombo myAutoComplete = new AutoCompleteCombo("0");
            myAutoComplete.AutoComplete(ComboDir, e);
        }

        /// <summary>
        /// Same auto-complete, applied to the NU/DA combo.
        /// </summary>
        private void ComboProd_KeyPress(object sender, KeyPressEventArgs e)
        {
            AutoCompleteCombo myAutoComplete = new AutoCompleteCombo("0");
            myAutoComplete.AutoComplete(ComboProd, e);
        }

        

        private void button2_Click(object sender, EventArgs e)
        {
            // legatura cu DATECS DUDE prin TorviTor; celelalte modele scriu bonurile in folderul din setari
            if (ComboCasa.Text == "DATECS DUDE")
            {
                // The connection is opened only as a test and stopped at once, even when the open
                // failed. The message then reports the open result.
                bool ok = ConecteazaDude();
                DUDEService.StopCOMServer();
                // MessageBoxF is built with 2 for the success text and 3 for the error text. Both
                // are shown modally, so the form waits until the message is closed.
                if (ok) new MessageBoxF(2, "S-a facut legatura cu casa de marcat !!!", "Mesaj !!!").ShowDialog();
                else new MessageBoxF(3, "Nu se poate face legatura cu casa de marcat !!!", "EROARE !!!").ShowDialog();
            }
        }

        private void ComboDir_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
