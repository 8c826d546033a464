/*
 * Fills the company settings form from stored data and decides which of its controls are visible.
 * UpdateDateFirma loads one DateFirma record through GetDate, using the form's Conect, IdFirma and
 * DIR. It copies the record's text values into boxes and turns its string flags into checkbox
 * states and combo indexes, and each block expects its own codes ("0"/"1", "DA"/"NU" or small
 * index codes). For e-Factura it checks the stored hash, token and validity, may call
 * eFactura.GetTokenDupaHash, and shows or hides the related buttons and status text. UpdateJudete
 * appends a fixed county list to JudetT, and AfiseazaListe shows each classification list only
 * when its paired field holds CommodityClassification, so it matches the loaded settings only when
 * run after UpdateDateFirma has filled those fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MimeDor
{
    public partial class DateFF : Form
    {
        /// <summary>
        /// Citeste datele firmei din baza de date si le afiseaza pe campurile din formular,
        /// inclusiv setarile de printare, stoc, email, SMS, deviz si oferta.
        /// Pentru eFactura afiseaza starea autorizarii si valabilitatea token-ului.
        /// La final reincarca datele prin K.d.GetDate.
        /// </summary>
        private void UpdateDateFirma()
        {
            // A fresh DateFirma is filled by GetDate from the form's Conect, IdFirma and DIR, and
            // every control below is read from this one object.
            DateFirma dateFirma = new DateFirma();
            dateFirma.GetDate(Conect, IdFirma, DIR);
            // The chained assignment puts the company name both in the numeF field and in the
            // NumeFT box, so numeF keeps the name as loaded even after the user edits NumeFT.
            this.numeF = this.NumeFT.Text = dateFirma.NumeFirma;
            this.NrRegT.Text = dateFirma.Reg;
            this.CodFiscalT.Text = dateFirma.Cod;
            // CIFT is enabled and filled only when a CIF is stored; with an empty CIF its enabled
            // state and text stay whatever they were before the call.
            if (dateFirma.CIF.Length > 0)
            {
                this.CIFT.Enabled = true;
                this.CIFT.Text = dateFirma.CIF;
            }
            this.SediuT.Text = dateFirma.Sediul;
            this.JudetT.Text = dateFirma.Judet;
            this.OrasT.Text = dateFirma.Oras;
            this.ContT.Text = dateFirma.Cont;
            this.BancaT.Text = dateFirma.Banca;
            this.CapT.Text = dateFirma.Capital;
            this.ComboTVA.Text = dateFirma.TVA;

            this.ContactNumeT.Text        = dateFirma.ContactNume;
            this.ContactTelefonT.Text     = dateFirma.ContactTelefon;
            this.ContactEmailT.Text       = dateFirma.ContactEmail;
            this.IdFurnizorT.Text         = dateFirma.ContactIdFurnizor;
            this.SchemeIdT.Text           = dateFirma.ContactSchemeId;

            this.FileT.Text = dateFirma.Sigla;
            this.TitluT.Text = dateFirma.Titlu;
            this.NrT.Text = dateFirma.NrC.ToString();
            this.MonNT.Text = dateFirma.MonedaNationala;
            this.Obs1T.Text = dateFirma.Obs1;
            // Obs1 and Obs2 share one box, joined by a newline: Obs1 "A" and Obs2 "B" give "A\nB",
            // and an empty Obs2 adds no trailing newline. Obs3 then goes into Obs2T, so from here
            // on the box numbers are one behind the field numbers.
            if (dateFirma.Obs2.Length > 0)
                this.Obs1T.Text = this.Obs1T.Text + "\n" + dateFirma.Obs2;
            this.Obs2T.Text = dateFirma.Obs3;
            this.Obs3T.Text = dateFirma.ObsSub;
            this.ObsAT.Text = dateFirma.Obs3A;
            this.ObsPT.Text = dateFirma.Obs3P;
            try
            {
                // The stored delay is shown divided by 1000, so 2500 shows as 2.5. If the value
                // cannot be converted, the empty catch swallows the exception and SecundeT keeps
                // its previous text.
                this.SecundeT.Text = (System.Convert.ToDecimal(dateFirma.nrsecundedelay) / System.Convert.ToDecimal("1000")).ToString();
            }
            catch
            {
            }
            // Only the codes "0", "1" and "2" select an item, and any other stored value leaves
            // ComboFF's current selection as it is; ComboCC below works the same way.
            if (dateFirma.PrintF == "0")
                this.ComboFF.SelectedIndex = 0;
            else if (dateFirma.PrintF == "1")
                this.ComboFF.SelectedIndex = 1;
            else if (dateFirma.PrintF == "2")
                this.ComboFF.SelectedIndex = 2;
            if (dateFirma.PrintC == "0")
                this.ComboCC.SelectedIndex = 0;
            else if (dateFirma.PrintC == "1")
                this.ComboCC.SelectedIndex = 1;
            else if (dateFirma.PrintC == "2")
                this.ComboCC.SelectedIndex = 2;
            this.ComboSalvProd.Text = dateFirma.SalveazaProdusFactura;
            // When the API flag is not "1", button29 and button30 are hidden. button30 can still
            // be shown again further down if certificate details are stored.
            if (dateFirma.eFacturaBifaAPi == "1")
                this.CheckApiSemnatura.CheckState = CheckState.Checked;
            else
            {
                this.CheckApiSemnatura.CheckState = CheckState.Unchecked;
                this.button29.Hide();
                this.button30.Hide();
            }
            
            // This test and the ones after it, down to TvaSplit, use != "0", so any stored value
            // other than exactly "0" (such as "1", "2" or an empty value) checks the box. The
            // blocks that compare with "1" or "DA" work the other way and leave the box unchecked
            // for anything unexpected.
            if (dateFirma.eFacturaTest != "0")
                this.ComboTest.CheckState = CheckState.Checked;
            else
                this.ComboTest.CheckState = CheckState.Unchecked;
            if (dateFirma.TvaIncasare != "0")
                this.ChecTVA.CheckState = CheckState.Checked;
            else
                this.ChecTVA.CheckState = CheckState.Unchecked;
            if (dateFirma.AfiseazaGreutate != "0")
                this.GreutateC.CheckState = CheckState.Checked;
            else
                this.GreutateC.CheckState = CheckState.Unchecked;
            if (dateFirma.AfiseazaCantitate != "0")
                this.CantitateC.CheckState = CheckState.Checked;
            else
                this.CantitateC.CheckState = CheckState.Unchecked;
            if (dateFirma.AfiseazaGreutateAviz != "0")
                this.GreutateTAviz.CheckState = CheckState.Checked;
            else
                this.GreutateTAviz.CheckState = CheckState.Unchecked;
            if (dateFirma.AfiseazaCantitateAviz != "0")
                this.CantitateTAviz.CheckState = CheckState.Checked;
            else
                this.CantitateTAviz.CheckState = CheckState.Unchecked;
            if (dateFirma.PrinteazaIndexIncarcare != "0")
                this.IndexIncarcareC.CheckState = CheckState.Checked;
            else
                this.IndexIncarcareC.CheckState = CheckState.Unchecked;
            if (dateFirma.AfiseazaGreutatePrf != "0")
                this.GreutateTPrf.CheckState = CheckState.Checked;
            else
                this.GreutateTPrf.CheckState = CheckState.Unchecked;
            if (dateFirma.AfiseazaCantitatePrf != "0")
                this.CantitateTPrf.CheckState = CheckState.Checked;
            else
                this.CantitateTPrf.CheckState = CheckState.Unchecked;
            if (dateFirma.TvaSplit != "0")
                this.CheckCTvaSplit.CheckState = CheckState.Checked;
            else
                this.CheckCTvaSplit.CheckState = CheckState.Unchecked;
            // Stoc is compared with "DA", not with "1", so a stored "1" leaves FS unchecked.
            if (dateFirma.Stoc == "DA")
                this.FS.CheckState = CheckState.Checked;
            else
                this.FS.CheckState = CheckState.Unchecked;
            if (dateFirma.PrintCol == "1")
                this.ColC.CheckState = CheckState.Checked;
            else
                this.ColC.CheckState = CheckState.Unchecked;
            if (dateFirma.DigiSign == "1")
                this.SF.CheckState = CheckState.Checked;
            else
                this.SF.CheckState = CheckState.Unchecked;
            if (dateFirma.AutoCom == "1")
                this.AutoComC.CheckState = CheckState.Checked;
            else
                this.AutoComC.CheckState = CheckState.Unchecked;
            if (dateFirma.SugCom == "1")
                this.SugComC.CheckState = CheckState.Checked;
            else
                this.SugComC.CheckState = CheckState.Unchecked;
            if (dateFirma.SugComStoc == "1")
                this.SugComStoc.CheckState = CheckState.Checked;
            else
                this.SugComStoc.CheckState = CheckState.Unchecked;
            // This box is checked when QuadatixRO is anything other than "1", the reverse of the
            // checkboxes around it.
            if (dateFirma.QuadatixRO != "1")
                this.ChQuadatix.CheckState = CheckState.Checked;
            else
                this.ChQuadatix.CheckState = CheckState.Unchecked;
            this.BackupT.Text = dateFirma.BackMb;
            this.ComboZec.Text = dateFirma.nr_zec.ToString();
            this.ComboCant.Text = dateFirma.nr_zec_cant.ToString();
            // A value of -1 leaves ComboPFT untouched, so -1 is never shown; any other number is
            // shown as its text.
            if (dateFirma.nr_zec_pft_rotunjire != -1)
                this.ComboPFT.Text = dateFirma.nr_zec_pft_rotunjire.ToString();
            this.ContT1.Text = dateFirma.Cont1;
            this.BancaT1.Text = dateFirma.Banca1;
            this.ContT2.Text = dateFirma.Cont2;
            this.BancaT2.Text = dateFirma.Banca2;
            this.ContT3.Text = dateFirma.Cont3;
            this.BancaT3.Text = dateFirma.Banca3;
            // Only "1" sets ComboF, and there is no else branch, so for any other value the box
            // keeps the state it had before the call.
            if (dateFirma.AparToateConturi == "1")
                this.ComboF.CheckState = CheckState.Checked;
            this.ComboCursFactura.Text = dateFirma.CursPeFactura;
            // CursBNRC is set through Checked from a boolean, so any value other than "1" unchecks
            // it, unlike ComboF just above.
            this.CursBNRC.Checked = dateFirma.AAC == "1";
            this.CursBNRProcT.Text = dateFirma.AAC_Proc.ToString();
            // An NrZileSc of -1 unchecks DS and leaves NrZileS as it was. Any other number, 0
            // included, checks DS and shows that number, so 30 shows as "30".
            if (dateFirma.NrZileSc != -1)
            {
                this.DS.CheckState = CheckState.Checked;
                this.NrZileS.Text = dateFirma.NrZileSc.ToString();
            }
            else
                this.DS.CheckState = CheckState.Unchecked;
            if (dateFirma.ModPl == "1")
                this.MP.CheckState = CheckState.Checked;
            else
                this.MP.CheckState = CheckState.Unchecked;
            if (dateFirma.DP == "1")
                this.DP.CheckState = CheckState.Checked;
            else
                this.DP.CheckState = CheckState.Unchecked;
            this.DPText.Text = dateFirma.DPText.ToString();
            if (dateFirma.CursProdus == "1")
                this.CursC.CheckState = CheckState.Checked;
            else
                this.CursC.CheckState = CheckState.Unchecked;
            // These product-code and display options compare with "DA", while the flags just above
            // compare with "1". A stored "1" therefore leaves CodP, AltCodP, AltCodPD, ComboAfis
            // and ComboExp unchecked.
            if (dateFirma.CodProdus == "DA")
                this.CodP.CheckState = CheckState.Checked;
            else
                this.CodP.CheckState = CheckState.Unchecked;
            if (dateFirma.AltCodProdus == "DA")
                this.AltCodP.CheckState = CheckState.Checked;
            else
                this.AltCodP.CheckState = CheckState.Unchecked;
            if (dateFirma.AltCodProdusDupa == "DA")
                this.AltCodPD.CheckState = CheckState.Checked;
            else
                this.AltCodPD.CheckState = CheckState.Unchecked;
            if (dateFirma.AfisEcran == "DA")
                this.ComboAfis.CheckState = CheckState.Checked;
            else
                this.ComboAfis.CheckState = CheckState.Unchecked;
            if (dateFirma.AfisExplicatii == "DA")
                this.ComboExp.CheckState = CheckState.Checked;
            else
                this.ComboExp.CheckState = CheckState.Unchecked;
            if (dateFirma.NirValoareFactura == "1")
                this.NirCh.CheckState = CheckState.Checked;
            else
                this.NirCh.CheckState = CheckState.Unchecked;
            if (dateFirma.ConexiunePermanenta == "1")
                this.ComboConex.CheckState = CheckState.Checked;
            else
                this.ComboConex.CheckState = CheckState.Unchecked;
            if (dateFirma.ConexiuneOptimizareBDMemory == "1")
                this.OptimizareBD.CheckState = CheckState.Checked;
            else
                this.OptimizareBD.CheckState = CheckState.Unchecked;
            // DataExpirarii maps "0" to "4" directly onto indexes 0 to 4, and other values leave
            // the selection unchanged; LotProduse below follows the same scheme.
            if (dateFirma.DataExpirarii == "0")
                this.ComboEx.SelectedIndex = 0;
            else if (dateFirma.DataExpirarii == "1")
                this.ComboEx.SelectedIndex = 1;
            else if (dateFirma.DataExpirarii == "2")
                this.ComboEx.SelectedIndex = 2;
            else if (dateFirma.DataExpirarii == "3")
                this.ComboEx.SelectedIndex = 3;
            else if (dateFirma.DataExpirarii == "4")
                this.ComboEx.SelectedIndex = 4;

            if (dateFirma.LotProduse == "0")
                this.ComboLot.SelectedIndex = 0;
            else if (dateFirma.LotProduse == "1")
                this.ComboLot.SelectedIndex = 1;
            else if (dateFirma.LotProduse == "2")
                this.ComboLot.SelectedIndex = 2;
            else if (dateFirma.LotProduse == "3")
                this.ComboLot.SelectedIndex = 3;
            else if (dateFirma.LotProduse == "4")
                this.ComboLot.SelectedIndex = 4;
            this.ComboNirSub.Text = dateFirma.STOCPrintareNirSfarsit;
            this.ComboAct.Text = dateFirma.NirActualizeazaPret;
            if (dateFirma.CodProdusDupa == "DA")
                this.CodPD.CheckState = CheckState.Checked;
            else
                this.CodPD.CheckState = CheckState.Unchecked;
            if (dateFirma.SdP == "DA")
                this.SdP.CheckState = CheckState.Checked;
            else
                this.SdP.CheckState = CheckState.Unchecked;
            if (dateFirma.CursProdus == "1")
                this.CursC.CheckState = CheckState.Checked;
            else
                this.CursC.CheckState = CheckState.Unchecked;
            // StampSemn and GrupeazaProdusele are checked for every value except "NU", so an
            // unexpected value checks them. OraFacturii below is checked only for "DA".
            if (dateFirma.StampSemn == "NU")
                this.SSCh.CheckState = CheckState.Unchecked;
            else
                this.SSCh.CheckState = CheckState.Checked;
            if (dateFirma.GrupeazaProdusele == "NU")
                this.GrupC.CheckState = CheckState.Unchecked;
            else
                this.GrupC.CheckState = CheckState.Checked;
            if (dateFirma.OraFacturii == "DA")
                this.OraC.CheckState = CheckState.Checked;
            else
                this.OraC.CheckState = CheckState.Unchecked;
            
            if (dateFirma.ObservatiiFactura == "1")
                this.ObsF.CheckState = CheckState.Checked;
            else
                this.ObsF.CheckState = CheckState.Unchecked;
            this.FontObsT.Text = dateFirma.ObservatiiFont;
            // When Accize is not "1", the box is cleared and ComboAccizaTva is hidden. Its index
            // is still set from AccizeTVA next, so the combo holds the stored choice while hidden.
            if (dateFirma.Accize == "1")
                this.ComboAccize.CheckState = CheckState.Checked;
            else
            {
                this.ComboAccize.CheckState = CheckState.Unchecked;
                this.ComboAccizaTva.Hide();
            }
            // AccizeTVA "0" picks index 0 and every other value picks index 1. BifaPF,
            // STOCretetar_mesaj, STOC0, STOCnegativ and STOCtip below use the same two-way split.
            if (dateFirma.AccizeTVA == "0")
                this.ComboAccizaTva.SelectedIndex = 0;
            else
                this.ComboAccizaTva.SelectedIndex = 1;
            if (dateFirma.BifaChitanta == "1")
                this.ChitantaC.CheckState = CheckState.Checked;
            else
                this.ChitantaC.CheckState = CheckState.Unchecked;
            if (dateFirma.BifaPF == "0")
                this.ComboPers.SelectedIndex = 0;
            else
                this.ComboPers.SelectedIndex = 1;
            // AvizTVA reacts only to "0" and "1". Unlike the two-way splits around it, any other
            // value keeps the previous selection.
            if (dateFirma.AvizTVA == "0")
                this.ComboAvizTVA.SelectedIndex = 0;
            else if (dateFirma.AvizTVA == "1")
                this.ComboAvizTVA.SelectedIndex = 1;
            if (dateFirma.STOCretetar_mesaj == "0")
                this.ComboRetetar.SelectedIndex = 0;
            else
                this.ComboRetetar.SelectedIndex = 1;
            // BifaFactura maps "0" to "3" onto indexes 0 to 3; any other value keeps the current
            // selection.
            if (dateFirma.BifaFactura == "0")
                this.ComboFac.SelectedIndex = 0;
            else if (dateFirma.BifaFactura == "1")
                this.ComboFac.SelectedIndex = 1;
            else if (dateFirma.BifaFactura == "2")
                this.ComboFac.SelectedIndex = 2;
            else if (dateFirma.BifaFactura == "3")
                this.ComboFac.SelectedIndex = 3;
            // PretCuTva, SelectTva and PrintPreview uncheck their boxes only for "0" and check
            // them for any other value.
            if (dateFirma.PretCuTva == "0")
                this.ComboPTVA.CheckState = CheckState.Unchecked;
            else
                this.ComboPTVA.CheckState = CheckState.Checked;
            if (dateFirma.SelectTva == "0")
                this.ComboSelTva.CheckState = CheckState.Unchecked;
            else
                this.ComboSelTva.CheckState = CheckState.Checked;
            if (dateFirma.PrintPreview == "0")
                this.ComboPrint.CheckState = CheckState.Unchecked;
            else
                this.ComboPrint.CheckState = CheckState.Checked;
            // A stored "0" clears PersL and unchecks PersLC. Any other value is written into PersL
            // and checks PersLC, so the text box never shows "0".
            if (dateFirma.PersL == "0")
            {
                this.PersL.Text = "";
                this.PersLC.CheckState = CheckState.Unchecked;
            }
            else
            {
                this.PersL.Text = dateFirma.PersL;
                this.PersLC.CheckState = CheckState.Checked;
            }
            this.DirAltT.Text = dateFirma.BackDirAlt;
            if (dateFirma.STOC0 == "0")
                this.ComboST0.SelectedIndex = 0;
            else
                this.ComboST0.SelectedIndex = 1;
            if (dateFirma.STOCnegativ == "0")
                this.ComboNeg.SelectedIndex = 0;
            else
                this.ComboNeg.SelectedIndex = 1;
            if (dateFirma.STOCtip == "0")
                this.ComboGes.SelectedIndex = 0;
            else
                this.ComboGes.SelectedIndex = 1;
            // STOCpret is not mapped in order: "0" selects index 0, "2" selects index 1 and "1"
            // selects index 2. A stored "1" therefore shows the third item, and any other value
            // keeps the current selection.
            if (dateFirma.STOCpret == "0")
                this.ComboPret.SelectedIndex = 0;
            else if (dateFirma.STOCpret == "2")
                this.ComboPret.SelectedIndex = 1;
            else if (dateFirma.STOCpret == "1")
                this.ComboPret.SelectedIndex = 2;
            // Each STOC flag from here to STOCaviz maps only "0" and "1" to indexes 0 and 1; other
            // values keep the current selection.
            if (dateFirma.STOCnir == "0")
                this.ComboNIR.SelectedIndex = 0;
            else if (dateFirma.STOCnir == "1")
                this.ComboNIR.SelectedIndex = 1;
            if (dateFirma.STOCnirV == "0")
                this.ComboNIRV.SelectedIndex = 0;
            else if (dateFirma.STOCnirV == "1")
                this.ComboNIRV.SelectedIndex = 1;
            if (dateFirma.STOCserii == "0")
                this.ComboSer.SelectedIndex = 0;
            else if (dateFirma.STOCserii == "1")
                this.ComboSer.SelectedIndex = 1;
            if (dateFirma.STOCseriiPrint == "0")
                this.ComboPrintS.SelectedIndex = 0;
            else if (dateFirma.STOCseriiPrint == "1")
                this.ComboPrintS.SelectedIndex = 1;
            if (dateFirma.STOCnirNr == "0")
                this.ComboNirNr.SelectedIndex = 0;
            else if (dateFirma.STOCnirNr == "1")
                this.ComboNirNr.SelectedIndex = 1;
            if (dateFirma.STOCfacturare == "0")
                this.ComboFacturare.SelectedIndex = 0;
            else if (dateFirma.STOCfacturare == "1")
                this.ComboFacturare.SelectedIndex = 1;
            if (dateFirma.STOCbonfiscal == "0")
                this.ComboBonFiscal.SelectedIndex = 0;
            else if (dateFirma.STOCbonfiscal == "1")
                this.ComboBonFiscal.SelectedIndex = 1;
            if (dateFirma.STOCaviz == "0")
                this.ComboAviz.SelectedIndex = 0;
            else if (dateFirma.STOCaviz == "1")
                this.ComboAviz.SelectedIndex = 1;
            this.ComboPret23.Text = dateFirma.STOCpret23;

            // NirPrintCod maps "0", "1" and "2" to indexes 0, 1 and 2, and leaves the selection
            // alone for anything else.
            if (dateFirma.NirPrintCod == "0")
                this.ComboNirPrint.SelectedIndex = 0;
            else if (dateFirma.NirPrintCod == "1")
                this.ComboNirPrint.SelectedIndex = 1;
            else if (dateFirma.NirPrintCod == "2")
                this.ComboNirPrint.SelectedIndex = 2;

            this.FidelT.Text = dateFirma.ProcentFidelizare.ToString();

            // The mail server, address, password and port are copied into the boxes as stored
            // strings, with no conversion or check.
            this.EmailS.Text = dateFirma.EmailSMTP;
            this.EmailA.Text = dateFirma.EmailAdresa;
            this.EmailPass.Text = dateFirma.EmailPass;
            this.EmailPort.Text = dateFirma.EmailPort;

            this.TitluE.Text = dateFirma.EmailTitlu;
            this.TextN.Text = dateFirma.EmailText;
            this.ZileS.Text = dateFirma.EmailZileS.ToString();

            // Only a stored "1" touches these boxes, and then the inner test always yields
            // Checked. Any other value leaves checkDevizFTVA and CheckCodProdus in their previous
            // state rather than clearing them. The e-mail boxes ChSSL, ConfL and ConfP below
            // follow the same pattern.
            if (dateFirma.DevizFTVA == "1")
                this.checkDevizFTVA.CheckState = (dateFirma.DevizFTVA == "1" ? CheckState.Checked : CheckState.Unchecked);
            if (dateFirma.DevizCodProdus == "1")
                this.CheckCodProdus.CheckState = (dateFirma.DevizCodProdus == "1" ? CheckState.Checked : CheckState.Unchecked);
            this.DateProdus.Text = dateFirma.DevizTextDateProdus;
            this.DevizT.Text = dateFirma.DevizTitlu;
            this.CP1.Text = dateFirma.DevizCP1;
            this.CP2.Text = dateFirma.DevizCP2;
            this.CP3.Text = dateFirma.DevizCP3;
            this.CP4.Text = dateFirma.DevizCP4;
            this.CP5.Text = dateFirma.DevizCP5;
            this.CP6.Text = dateFirma.DevizCP6;
            this.CD1.Text = dateFirma.DevizCD1;
            this.CD2.Text = dateFirma.DevizCD2;
            this.CD3.Text = dateFirma.DevizCD3;
            this.CD4.Text = dateFirma.DevizCD4;
            this.CD5.Text = dateFirma.DevizCD5;
            this.CD6.Text = dateFirma.DevizCD6;
            this.CJ1.Text = dateFirma.DevizCJ1;
            this.CJ2.Text = dateFirma.DevizCJ2;
            this.CJ3.Text = dateFirma.DevizCJ3;
            this.CJ4.Text = dateFirma.DevizCJ4;

            if (dateFirma.EmailSSL == "1")
                this.ChSSL.CheckState = (dateFirma.EmailSSL == "1" ? CheckState.Checked : CheckState.Unchecked);
            if (dateFirma.EmailConfLiv == "1")
                this.ConfL.CheckState = (dateFirma.EmailConfLiv == "1" ? CheckState.Checked : CheckState.Unchecked);
            if (dateFirma.EmailConfPr == "1")
                this.ConfP.CheckState = (dateFirma.EmailConfPr == "1" ? CheckState.Checked : CheckState.Unchecked);

            this.SMST.Text = dateFirma.SMScod;
            this.SMS1.Text = dateFirma.SMStext1;
            this.SMS2.Text = dateFirma.SMStext2;
            this.SMS3.Text = dateFirma.SMStext3;

            // In Windows Forms, setting Text to the value it already holds raises no TextChanged.
            // Calling the three handlers directly, with null sender and arguments, runs them for
            // the loaded SMS texts whether or not the assignments raised the event.
            this.SMS1_TextChanged(null, null);
            this.SMS2_TextChanged(null, null);
            this.SMS3_TextChanged(null, null);

            this.OfertaT.Text = dateFirma.OfertaTitlu;
            this.CO1.Text = dateFirma.OfertaC1;
            this.CO2.Text = dateFirma.OfertaC2;
            this.CO3.Text = dateFirma.OfertaC3;
            this.CO4.Text = dateFirma.OfertaC4;
            this.CO5.Text = dateFirma.OfertaC5;
            this.CO6.Text = dateFirma.OfertaC6;
            this.ObsOfertaT.Text = dateFirma.OfertaObs;

            // OptimizareStoc, VanzareNomenclator and VanzareFaraModificarePret are cleared for
            // anything but "1". This differs from the deviz and e-mail boxes above, which react
            // only to "1".
            if (dateFirma.OptimizareStoc == "1")
                this.CheckOpt.CheckState = CheckState.Checked;
            else
                this.CheckOpt.CheckState = CheckState.Unchecked;
            if (dateFirma.VanzareNomenclator == "1")
                this.CheckNom.CheckState = CheckState.Checked;
            else
                this.CheckNom.CheckState = CheckState.Unchecked;

            if (dateFirma.VanzareFaraModificarePret == "1")
                this.CheckPretMod.CheckState = CheckState.Checked;
            else
                this.CheckPretMod.CheckState = CheckState.Unchecked;

            // Certificate details, when present, replace label87's text and show button30 again,
            // even if it was hidden above because the API flag was off. Empty details leave
            // label87 and button30 as they were.
            if (dateFirma.CertificatDetalii.Length > 0)
            {
                this.label87.Text = "Certitifcat selectat:\n\n" + dateFirma.CertificatDetalii;
                this.button30.Show();
            }

            // An empty eFacturaHash hides button35, button36 and button37 and reports that the
            // application is not authorized. Any stored hash hides button33 and shows those three,
            // and then the token decides what follows.
            if (dateFirma.eFacturaHash.Length == 0)
            {
                this.button35.Hide();
                this.button36.Hide();
                this.button37.Hide();
                this.label92.Text = "Aplicatia Quadatix NU este autorizata sa trimita facturi in sistemul RO e-Factura.";
            }
            else
            {
                this.button33.Hide();
                this.button35.Show();
                this.button36.Show();
                this.button37.Show();

                // With a hash but no token, GetTokenDupaHash is asked for one. The reply "NOK"
                // gives the waiting message, and any other reply is shown as is in label92.
                // button35 and button36 are hidden in both cases, so button37 is the only one of
                // these buttons left visible.
                if (dateFirma.eFacturaToken == "")
                {
                    eFactura eF = new eFactura(Conect, dateFirma);
                    string rVal = eF.GetTokenDupaHash(dateFirma.eFacturaHash);
                    
                    this.button35.Hide();
                    this.button36.Hide();

                    if (rVal == "NOK")
                        this.label92.Text = "Inca se asteapta autorizarea aplicatiei cu acel link de autorizare.";
                    else
                        this.label92.Text = rVal;
                }
                else
                {
                    // With a token present, the label first states that the application is
                    // authorized. The steps below can extend it with the validity date or replace
                    // it with the expiry message.
                    this.label92.Text = "Aplicatia Quadatix este autorizata sa trimita facturi in sistemul RO e-Factura.";
                    try
                    {
                        // DateTime.Parse uses the current culture, so the stored validity text
                        // must be in a format it accepts. On any failure the empty catch leaves
                        // label92 with only the authorization message, and button33 stays hidden.
                        DateTime dValabilitate = DateTime.Parse(dateFirma.eFacturaValabilitate);

                        this.label92.Text = this.label92.Text + "\nValabilitate pana la: " + dValabilitate.ToString("dd-MM-yyyy HH:mm:ss");

                        // The refresh runs whenever the validity plus five days is later than now,
                        // which covers every validity later than five days ago. With a validity 10
                        // days ahead, adding 5 gives 15 days ahead, so the refresh is called. With
                        // a validity 7 days ago, adding 5 gives 2 days ago, so there is no refresh
                        // and the expiry branch follows.
                        if (dValabilitate.AddDays(5) > DateTime.Now)
                        {
                            eFactura eF = new eFactura(Conect, dateFirma);
                            // rVal is not read. The validity is then re-parsed from dateFirma, the
                            // same object passed to the eFactura constructor, so the expiry check
                            // uses a new date only if this call changed eFacturaValabilitate. The
                            // date already added to label92 is not updated.
                            string rVal = eF.GetTokenDupaHash(dateFirma.eFacturaHash);

                            // apoi updatam datele
                            dValabilitate = DateTime.Parse(dateFirma.eFacturaValabilitate);
                        }

                        // A validity earlier than now replaces the whole label text, dropping the
                        // authorization line and date, and shows button33. This happens, for
                        // example, when the refresh above left the stored date in the past.
                        if (dValabilitate < DateTime.Now)
                        {
                            this.label92.Text = "Valabilitate expirata de la: " + dateFirma.eFacturaValabilitate.ToString() + "\n Aplicatia necesita reautorizare!";
                            this.button33.Show();
                        }
                    }
                    catch { }

                }
            }

            // The four observation field names and their e-Factura fields are shown as stored.
            // ComboObs1 to ComboObs4, ComboCodEAN and ComboCodProdus are the texts that
            // AfiseazaListe compares with "CommodityClassification".
            this.CObs1T.Text = dateFirma.CampObs1Nume;
            this.CObs2T.Text = dateFirma.CampObs2Nume;
            this.CObs3T.Text = dateFirma.CampObs3Nume;
            this.CObs4T.Text = dateFirma.CampObs4Nume;

            this.ComboObs1.Text = dateFirma.eFacturaObs1;
            this.ComboObs2.Text = dateFirma.eFacturaObs2;
            this.ComboObs3.Text = dateFirma.eFacturaObs3;
            this.ComboObs4.Text = dateFirma.eFacturaObs4;

            this.ComboCodEAN.Text = dateFirma.eFacturaCodEAN;
            this.ComboCodProdus.Text = dateFirma.eFacturaCodProdus;
            this.NrMinEFacturaT.Text = dateFirma.eFacturaNrMinVerificare;

            // Text is assigned first, then the codes "STI", "TSP" and "ZZZ" select items 0, 1 and
            // 2; for any other code only the Text assignment applies. The blocks for ListaObs22,
            // ListaObs33, ListaObs44, ListaCodEANN and ListaCodProduss repeat this mapping.
            this.ListaObs11.Text = dateFirma.eFacturaObs1Lista;
            if (dateFirma.eFacturaObs1Lista == "STI")
                this.ListaObs11.SelectedIndex = 0;
            else
                if (dateFirma.eFacturaObs1Lista == "TSP")
                    this.ListaObs11.SelectedIndex = 1;
                else
                    if (dateFirma.eFacturaObs1Lista == "ZZZ")
                        this.ListaObs11.SelectedIndex = 2;

            this.ListaObs22.Text = dateFirma.eFacturaObs2Lista;
            if (dateFirma.eFacturaObs2Lista == "STI")
                this.ListaObs22.SelectedIndex = 0;
            else
                if (dateFirma.eFacturaObs2Lista == "TSP")
                    this.ListaObs22.SelectedIndex = 1;
                else
                    if (dateFirma.eFacturaObs2Lista == "ZZZ")
                        this.ListaObs22.SelectedIndex = 2;

            this.ListaObs33.Text = dateFirma.eFacturaObs3Lista;
            if (dateFirma.eFacturaObs3Lista == "STI")
                this.ListaObs33.SelectedIndex = 0;
            else
                if (dateFirma.eFacturaObs3Lista == "TSP")
                    this.ListaObs33.SelectedIndex = 1;
                else
                    if (dateFirma.eFacturaObs3Lista == "ZZZ")
                        this.ListaObs33.SelectedIndex = 2;

            this.ListaObs44.Text = dateFirma.eFacturaObs4Lista;
            if (dateFirma.eFacturaObs4Lista == "STI")
                this.ListaObs44.SelectedIndex = 0;
            else
                if (dateFirma.eFacturaObs4Lista == "TSP")
                    this.ListaObs44.SelectedIndex = 1;
                else
                    if (dateFirma.eFacturaObs4Lista == "ZZZ")
                        this.ListaObs44.SelectedIndex = 2;

            this.ListaCodEANN.Text = dateFirma.eFacturaCodEANLista;
            if (dateFirma.eFacturaCodEANLista == "STI")
                this.ListaCodEANN.SelectedIndex = 0;
            else
                if (dateFirma.eFacturaCodEANLista == "TSP")
                    this.ListaCodEANN.SelectedIndex = 1;
                else
                    if (dateFirma.eFacturaCodEANLista == "ZZZ")
                        this.ListaCodEANN.SelectedIndex = 2;

            this.ListaCodProduss.Text = dateFirma.eFacturaCodProdusLista;
            if (dateFirma.eFacturaCodProdusLista == "STI")
                this.ListaCodProduss.SelectedIndex = 0;
            else
                if (dateFirma.eFacturaCodProdusLista == "TSP")
                    this.ListaCodProduss.SelectedIndex = 1;
                else
                    if (dateFirma.eFacturaCodProdusLista == "ZZZ")
                        this.ListaCodProduss.SelectedIndex = 2;

            // Runs last, after every control is filled, and passes K.d.GetDate the same Conect,
            // IdFirma and DIR used for dateFirma.
            this.K.d.GetDate(this.Conect, this.IdFirma, this.DIR);
        }

        /// <summary>
        /// Adauga judetele in combo-ul JudetT.
        /// </summary>
        private void UpdateJudete()
        {
            // The 42 items are appended without clearing JudetT.Items first, so each further call
            // adds another full copy of the list. UpdateDateFirma sets JudetT.Text directly, so
            // the stored county is not looked up in these items.
            this.JudetT.Items.Add((object)"ALBA");
            this.JudetT.Items.Add((object)"ARGES");
            this.JudetT.Items.Add((object)"ARAD");
            this.JudetT.Items.Add((object)"BUCURESTI");
            this.JudetT.Items.Add((object)"BACAU");
            this.JudetT.Items.Add((object)"BIHOR");
            this.JudetT.Items.Add((object)"BISTRITA-NASAUD");
            this.JudetT.Items.Add((object)"BRAILA");
            this.JudetT.Items.Add((object)"BOTOSANI");
            this.JudetT.Items.Add((object)"BRASOV");
            this.JudetT.Items.Add((object)"BUZAU");
            this.JudetT.Items.Add((object)"CLUJ");
            this.JudetT.Items.Add((object)"CALARASI");
            this.JudetT.Items.Add((object)"CARAS-SEVERIN");
            this.JudetT.Items.Add((object)"CONSTANTA");
            this.JudetT.Items.Add((object)"COVASNA");
            this.JudetT.Items.Add((object)"DAMBOVITA");
            this.JudetT.Items.Add((object)"DOLJ");
            this.JudetT.Items.Add((object)"GORJ");
            this.JudetT.Items.Add((object)"GALATI");
            this.JudetT.Items.Add((object)"GIURGIU");
            this.JudetT.Items.Add((object)"HUNEDOARA");
            this.JudetT.Items.Add((object)"HARGHITA");
            this.JudetT.Items.Add((object)"IALOMITA");
            this.JudetT.Items.Add((object)"IASI");
            this.JudetT.Items.Add((object)"ILFOV");
            this.JudetT.Items.Add((object)"MEHEDINTI");
            this.JudetT.Items.Add((object)"MARAMURES");
            this.JudetT.Items.Add((object)"MURES");
            this.JudetT.Items.Add((object)"NEAMT");
            this.JudetT.Items.Add((object)"OLT");
            this.JudetT.Items.Add((object)"PRAHOVA");
            this.JudetT.Items.Add((object)"SIBIU");
            this.JudetT.Items.Add((object)"SALAJ");
            this.JudetT.Items.Add((object)"SATU-MARE");
            this.JudetT.Items.Add((object)"SUCEAVA");
            this.JudetT.Items.Add((object)"TULCEA");
            this.JudetT.Items.Add((object)"TIMIS");
            this.JudetT.Items.Add((object)"TELEORMAN");
            this.JudetT.Items.Add((object)"VALCEA");
            this.JudetT.Items.Add((object)"VRANCEA");
            this.JudetT.Items.Add((object)"VASLUI");
        }

        /// <summary>
        /// Ascunde toate combobox-urile de liste e-Factura (ListaObs11..ListaObs44,
        /// ListaCodEANN, ListaCodProduss) si afiseaza doar cele al caror camp
        /// asociat contine valoarea "CommodityClassification". Daca cel putin unul e
        /// afisat, afiseaza si label91.
        /// </summary>
        private void AfiseazaListe()
        {
            // All six lists and label91 are hidden first, so a list whose field no longer holds
            // the target value disappears on the next call, and the checks below only ever show
            // controls.
            this.ListaObs11.Visible = false;
            this.ListaObs22.Visible = false;
            this.ListaObs33.Visible = false;
            this.ListaObs44.Visible = false;
            this.ListaCodEANN.Visible = false;
            this.ListaCodProduss.Visible = false;

            this.label91.Hide();


            // The comparison is exact and case-sensitive, so "commodityclassification" does not
            // match. Each field controls only its own list, and label91 is shown as soon as any
            // field matches. For example, when ComboObs2 and ComboCodEAN match, ListaObs22,
            // ListaCodEANN and label91 become visible and the other four lists stay hidden.
            if (this.ComboObs1.Text == "CommodityClassification")
            {
                this.ListaObs11.Visible = true;
                this.label91.Show();
            }
            if (this.ComboObs2.Text == "CommodityClassification")
            {
                this.ListaObs22.Visible = true;
                this.label91.Show();
            }
            if (this.ComboObs3.Text == "CommodityClassification")
            {
                this.ListaObs33.Visible = true;
                this.label91.Show();
            }
            if (this.ComboObs4.Text == "CommodityClassification")
            {
                this.ListaObs44.Visible = true;
                this.label91.Show();
            }
            if (this.ComboCodEAN.Text == "CommodityClassification")
            {
                this.ListaCodEANN.Visible = true;
                this.label91.Show();
            }
            if (this.ComboCodProdus.Text == "CommodityClassification")
            {
                this.ListaCodProduss.Visible = true;
                this.label91.Show();
            }
        }
    }
}
