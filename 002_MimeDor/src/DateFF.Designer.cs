using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MimeDor
{
	public partial class DateFF
	{
		// setate de fereastra principala inainte de Show (Meniu.menuItem5_Click)
		public string Conect = "", IdFirma = "", DIR = "";
		public Meniu K, mm;
		public UserP Us = new UserP(), Utilizator = new UserP();
		// varianta programului (Meniu.STOC)
		public string STOC = "";
		// licenta pe firma din firma.mid: codul fiscal nu se schimba
		public bool firmamid = false;
		// datele firmei s-au schimbat: la inchidere se reincarca fundalul
		private bool UpdateDate = false;
		// pagini modificate si nesalvate (intrebarea de la inchidere)
		private bool ModTabDate, ModTabFactura, ModTabStoc, ModTabPrg, ModTabEm, ModTabDeviz, ModTabSMS, ModTabAP, ModTabOF;
		private string numeF = "";
		// IdFirma al fiecarui rand din ComboFirme
		private ArrayList IdFirme = new ArrayList();

		private System.ComponentModel.IContainer components;
		private ToolTip ToolTip1;
		private TabPage tabPage1, tabPage3, tabPage5;
		private GroupBox groupBox3, groupBox6;
		public ComboBox ComboTVA;
		private TextBox NumeFT, NrRegT, CodFiscalT, CIFT, SediuT, OrasT, CapT, FileT, ContT, BancaT, ContT1, BancaT1, ContT2, BancaT2, ContT3, BancaT3,
			ContactNumeT, ContactTelefonT, ContactEmailT, IdFurnizorT, SchemeIdT, IntNumeF, TitluT, NrT, MonNT, DPText, Obs1T, Obs2T, Obs3T, NrZileS, PersL,
			FontObsT, BackupT, DirAltT, FidelT, SecundeT, EmailS, EmailA, EmailPass, EmailPort, ZileS, TextN, TitluE, DevizT, CP1, CP2, CP3, CP4, CP5, CP6,
			CD1, CD2, CD3, CD4, CD5, CD6, CJ1, CJ2, CJ3, CJ4, DateProdus, SMST, SMS1, SMS2, SMS3, ObsAT, ObsPT, OfertaT, CO1, CO2, CO3, CO4, CO5, CO6,
			ObsOfertaT, CObs1T, CObs2T, CObs3T, CObs4T, NrMinEFacturaT, textBox1, CursBNRProcT;
		private ComboBox JudetT, ComboFirme, ComboFF, ComboCC, ComboCursFactura, ComboSalvProd, ComboAccizaTva, ComboGes, ComboST0, ComboPret, ComboNIR,
			ComboNIRV, ComboSer, ComboPrintS, ComboNirNr, ComboFacturare, ComboBonFiscal, ComboAviz, ComboNeg, ComboNirPrint, ComboEx, ComboLot, ComboAct,
			ComboNirSub, ComboPret23, ComboRetetar, ComboZec, ComboCant, ComboPFT, ComboPers, ComboFac, ComboAvizTVA, ComboObs1, ComboObs2, ComboObs3,
			ComboObs4, ComboCodEAN, ComboCodProdus, ListaObs11, ListaObs22, ListaObs33, ListaObs44, ListaCodEANN, ListaCodProduss;
		private CheckBox ChecTVA, CheckCTvaSplit, ComboF, DS, MP, DP, CodP, CodPD, AltCodP, AltCodPD, SdP, SSCh, OraC, CursC, PersLC, ChQuadatix, ObsF,
			ComboAccize, ComboPTVA, ColC, SF, GreutateC, CantitateC, IndexIncarcareC, PFA, PFT, FS, GrupC, ComboAfis, ComboExp, ComboSelTva, ComboPrint,
			AutoComC, SugComC, SugComStoc, NirCh, ChitantaC, ComboConex, OptimizareBD, CheckOpt, CheckNom, CheckPretMod, ChSSL, ConfL, ConfP,
			checkDevizFTVA, CheckCodProdus, CantitateTAviz, GreutateTAviz, CantitateTPrf, GreutateTPrf, ComboTest, CheckApiSemnatura, CursBNRC;
		private Label label10, label18, label21, label79, label87, label91, label92, label97, ExL, EXSMS, NrML, SMSL1, SMSL2, SMSL3;
		private PictureBox pictureBox1, P1;
		private Button pictureBox3, pictureBox4, IesireP, button1, button2, button3, button4, button5, button6, button7, button8, button9, button10,
			button11, button12, button13, button14, button15, button16, button17, button18, button19, button20, button21, button22, button23, button24,
			button25, button26, button27, button28, button29, button30, button31, button32, button33, button34, button35, button36, button37, button38;

		public DateFF()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolTip1 = new ToolTip(this.components);
			TabControl tab = new TabControl { Dock = DockStyle.Fill };
			this.Controls.Add(tab);

			// date firma
			TabPage p = this.tabPage1 = Asezare.Pagina(tab, "Date firma");
			NumeFT = Asezare.C(p, "Nume firma :", new TextBox(), 300); NumeFT.TextChanged += NumeFT_TextChanged;
			NrRegT = Asezare.C(p, "Nr. Reg. Com. :", new TextBox()); NrRegT.TextChanged += NrRegT_TextChanged;
			CodFiscalT = Asezare.C(p, "Cod fiscal :", new TextBox()); CodFiscalT.TextChanged += CodFiscalT_TextChanged; CodFiscalT.KeyUp += CodFiscalT_KeyUp;
			label79 = new Label { Text = "CIF (clic pentru modificare) :", AutoSize = true }; label79.Click += label79_Click;
			CIFT = Asezare.C(p, label79, new TextBox { Enabled = false }); CIFT.Click += CIFT_Click;
			SediuT = Asezare.C(p, "Sediul :", new TextBox(), 300); SediuT.TextChanged += SediuT_TextChanged;
			OrasT = Asezare.C(p, "Oras :", new TextBox());
			JudetT = Asezare.C(p, "Judet :", new ComboBox()); JudetT.TextChanged += JudetT_TextChanged; JudetT.TextChanged += JudetT_TextChanged_1; JudetT.SelectedIndexChanged += JudetT_SelectedIndexChanged;
			CapT = Asezare.C(p, "Capital social :", new TextBox()); CapT.TextChanged += CapT_TextChanged;
			ComboTVA = Asezare.C(p, "Cota TVA :", new ComboBox()); ComboTVA.SelectedIndexChanged += ComboTVA_SelectedIndexChanged;
			ChecTVA = Asezare.C(p, null, new CheckBox { Text = "TVA la incasare" });
			CheckCTvaSplit = Asezare.C(p, null, new CheckBox { Text = "TVA defalcat (split)" });
			FileT = Asezare.C(p, "Sigla (fisier din File) :", new TextBox()); FileT.TextChanged += FileT_TextChanged;
			button2 = Asezare.C(p, null, new Button { Text = "Alege sigla" }); button2.Click += button2_Click_1;
			ContT = Asezare.C(p, "Cont :", new TextBox()); ContT.TextChanged += ContT_TextChanged;
			BancaT = Asezare.C(p, "Banca :", new TextBox()); BancaT.TextChanged += BancaT_TextChanged;
			ContT1 = Asezare.C(p, "Cont 2 :", new TextBox()); ContT1.TextChanged += ContT1_TextChanged;
			BancaT1 = Asezare.C(p, "Banca 2 :", new TextBox()); BancaT1.TextChanged += BancaT1_TextChanged;
			ContT2 = Asezare.C(p, "Cont 3 :", new TextBox()); ContT2.TextChanged += ContT2_TextChanged;
			BancaT2 = Asezare.C(p, "Banca 3 :", new TextBox()); BancaT2.TextChanged += BancaT2_TextChanged;
			ContT3 = Asezare.C(p, "Cont 4 :", new TextBox()); ContT3.TextChanged += ContT3_TextChanged;
			BancaT3 = Asezare.C(p, "Banca 4 :", new TextBox()); BancaT3.TextChanged += BancaT3_TextChanged;
			ComboF = Asezare.C(p, null, new CheckBox { Text = "Apar pe factura toate conturile" }); ComboF.CheckedChanged += ComboF_CheckedChanged;
			ContactNumeT = Asezare.C(p, "Persoana de contact :", new TextBox());
			ContactTelefonT = Asezare.C(p, "Telefon contact :", new TextBox());
			ContactEmailT = Asezare.C(p, "Email contact :", new TextBox());
			IdFurnizorT = Asezare.C(p, "Id furnizor (e-Factura) :", new TextBox());
			SchemeIdT = Asezare.C(p, "Scheme Id (e-Factura) :", new TextBox());
			pictureBox1 = Asezare.C(p, null, new PictureBox { Height = 1 }); pictureBox1.Click += pictureBox1_Click;
			groupBox3 = Asezare.Grup(p, "Firme din baza de date", 60);
			ComboFirme = Asezare.C(groupBox3, "Firma curenta :", new ComboBox()); ComboFirme.SelectedIndexChanged += ComboFirme_SelectedIndexChanged;
			pictureBox4 = Asezare.C(groupBox3, null, new Button { Text = "Sterge firma curenta" }); pictureBox4.Click += pictureBox4_Click;
			IntNumeF = Asezare.C(groupBox3, "Firma noua :", new TextBox());
			// adaugarea firmei (button7_Click_1)
			button3 = Asezare.C(groupBox3, null, new Button { Text = "Adauga firma" }); button3.Click += button7_Click_1;
			pictureBox3 = Asezare.B(p, "Salveaza", pictureBox3_Click);
			button7 = Asezare.B(p, "Sterge firma", button7_Click);
			p.Click += tabPage1_Click;

			// factura
			p = Asezare.Pagina(tab, "Factura");
			label21 = new Label { Text = "Titlu factura :", AutoSize = true };
			TitluT = Asezare.C(p, label21, new TextBox()); TitluT.TextChanged += TitluT_TextChanged;
			label18 = new Label { Text = "Numar de cifre :", AutoSize = true };
			NrT = Asezare.C(p, label18, new TextBox()); NrT.TextChanged += NrT_TextChanged;
			MonNT = Asezare.C(p, "Moneda nationala :", new TextBox());
			ComboCursFactura = Asezare.C(p, "Curs valutar pe factura :", new ComboBox());
			CursBNRC = Asezare.C(p, null, new CheckBox { Text = "Actualizare automata curs BNR" });
			CursBNRProcT = Asezare.C(p, "Procent la cursul BNR :", new TextBox());
			ComboFF = Asezare.C(p, "Tiparire factura :", new ComboBox());
			ComboCC = Asezare.C(p, "Tiparire chitanta :", new ComboBox());
			Obs1T = Asezare.C(p, "Text dupa datele furnizorului :", new TextBox { Multiline = true, Height = 45 }, 300); Obs1T.TextChanged += Obs1T_TextChanged;
			Obs2T = Asezare.C(p, "Text dupa datele clientului :", new TextBox { Multiline = true, Height = 45 }, 300); Obs2T.TextChanged += Obs2T_TextChanged;
			Obs3T = Asezare.C(p, "Text sub produse :", new TextBox { Multiline = true, Height = 45 }, 300); Obs3T.TextChanged += Obs3T_TextChanged;
			FontObsT = Asezare.C(p, "Font observatii :", new TextBox());
			ComboSalvProd = Asezare.C(p, "Salveaza produsul nou :", new ComboBox());
			DPText = Asezare.C(p, "Text date privind expeditia :", new TextBox());
			DS = Asezare.C(p, null, new CheckBox { Text = "Data scadenta (zile)" }); DS.CheckedChanged += DS_CheckedChanged;
			NrZileS = Asezare.C(p, "Zile scadenta :", new TextBox()); NrZileS.TextChanged += NrZileS_TextChanged;
			MP = Asezare.C(p, null, new CheckBox { Text = "Modalitate de plata" }); MP.CheckedChanged += MP_CheckedChanged;
			DP = Asezare.C(p, null, new CheckBox { Text = "Date privind expeditia" }); DP.CheckedChanged += DP_CheckedChanged;
			CodP = Asezare.C(p, null, new CheckBox { Text = "Cod produs" }); CodP.CheckedChanged += CodP_CheckedChanged;
			CodPD = Asezare.C(p, null, new CheckBox { Text = "Cod produs dupa denumire" }); CodPD.CheckedChanged += CodPD_CheckedChanged;
			AltCodP = Asezare.C(p, null, new CheckBox { Text = "Alt cod produs" });
			AltCodPD = Asezare.C(p, null, new CheckBox { Text = "Alt cod dupa denumire" });
			SdP = Asezare.C(p, null, new CheckBox { Text = "Semnatura de primire" }); SdP.CheckedChanged += SdP_CheckedChanged;
			SSCh = Asezare.C(p, null, new CheckBox { Text = "Stampila si semnatura" }); SSCh.CheckedChanged += SSCh_CheckedChanged;
			OraC = Asezare.C(p, null, new CheckBox { Text = "Ora facturii" }); OraC.CheckedChanged += OraC_CheckedChanged;
			CursC = Asezare.C(p, null, new CheckBox { Text = "Curs pe produs" }); CursC.CheckedChanged += CursC_CheckedChanged;
			PersLC = Asezare.C(p, null, new CheckBox { Text = "Persoana care livreaza" }); PersLC.CheckedChanged += PersLC_CheckedChanged;
			PersL = Asezare.C(p, "Persoana :", new TextBox()); PersL.TextChanged += PersL_TextChanged;
			ObsF = Asezare.C(p, null, new CheckBox { Text = "Observatii pe factura" }); ObsF.CheckedChanged += ObsF_CheckedChanged;
			ComboPTVA = Asezare.C(p, null, new CheckBox { Text = "Pret cu TVA" }); ComboPTVA.CheckedChanged += ComboPTVA_CheckedChanged;
			ComboAccize = Asezare.C(p, null, new CheckBox { Text = "Accize" }); ComboAccize.CheckedChanged += ComboAccize_CheckedChanged;
			ComboAccizaTva = Asezare.C(p, "Accize :", new ComboBox());
			ColC = Asezare.C(p, null, new CheckBox { Text = "Factura color" }); ColC.CheckedChanged += ColC_CheckedChanged;
			SF = Asezare.C(p, null, new CheckBox { Text = "PDF semnat DigiSign" }); SF.CheckedChanged += SF_CheckedChanged;
			GreutateC = Asezare.C(p, null, new CheckBox { Text = "Greutatea totala" });
			CantitateC = Asezare.C(p, null, new CheckBox { Text = "Cantitatea totala" });
			IndexIncarcareC = Asezare.C(p, null, new CheckBox { Text = "Index de incarcare" });
			ChQuadatix = Asezare.C(p, null, new CheckBox { Text = "Mentiunea Quadatix" });
			PFA = Asezare.C(p, null, new CheckBox { Visible = false }); PFA.Click += PFA_Click; PFA.CheckedChanged += PFA_CheckedChanged;
			PFT = Asezare.C(p, null, new CheckBox { Visible = false }); PFT.Click += PFT_Click; PFT.CheckedChanged += PFT_CheckedChanged;
			button6 = Asezare.B(p, "Salveaza", button6_Click_1); button6.Click += button6_Click;
			button13 = Asezare.B(p, "Imagini factura", button13_Click_1);
			button14 = Asezare.B(p, "Cod de bare", button14_Click);
			button19 = Asezare.B(p, "Plicuri", button19_Click);
			button4 = Asezare.B(p, "Factura blanco", button4_Click_1); button4.Click += button4_Click; button4.MouseDown += button4_MouseDown;
			button15 = Asezare.B(p, "Chitanta blanco", button15_Click);
			button16 = Asezare.B(p, "Aviz blanco", button16_Click); button16.MouseDown += button16_MouseDown;

			// stoc
			p = this.tabPage3 = Asezare.Pagina(tab, "Stoc");
			FS = Asezare.C(p, null, new CheckBox { Text = "Se scad din stoc produsele facturate" }); FS.CheckedChanged += FS_CheckedChanged; FS.Click += FS_Click;
			ComboGes = Asezare.C(p, "Calculul stocului :", new ComboBox());
			ComboST0 = Asezare.C(p, "Toate produsele in stoc :", new ComboBox()); ComboST0.SelectedIndexChanged += ComboST0_SelectedIndexChanged;
			ComboPret = Asezare.C(p, "Pretul de vanzare din :", new ComboBox()); ComboPret.SelectedIndexChanged += ComboPret_SelectedIndexChanged;
			ComboNIR = Asezare.C(p, "TVA pe NIR :", new ComboBox()); ComboNIR.SelectedIndexChanged += ComboNIR_SelectedIndexChanged;
			ComboNIRV = Asezare.C(p, "TVA vanzare pe NIR :", new ComboBox()); ComboNIRV.SelectedIndexChanged += ComboNIRV_SelectedIndexChanged;
			ComboSer = Asezare.C(p, "Serii produse :", new ComboBox()); ComboSer.SelectedIndexChanged += ComboSer_SelectedIndexChanged;
			ComboPrintS = Asezare.C(p, "Seriile pe factura :", new ComboBox()); ComboPrintS.SelectedIndexChanged += ComboPrintS_SelectedIndexChanged;
			ComboNirNr = Asezare.C(p, "Numerotare NIR :", new ComboBox()); ComboNirNr.SelectedIndexChanged += ComboNirNr_SelectedIndexChanged;
			ComboFacturare = Asezare.C(p, "Stoc la facturare :", new ComboBox()); ComboFacturare.SelectedIndexChanged += ComboFacturare_SelectedIndexChanged;
			ComboBonFiscal = Asezare.C(p, "Stoc la bon fiscal :", new ComboBox()); ComboBonFiscal.SelectedIndexChanged += ComboBonFiscal_SelectedIndexChanged;
			ComboAviz = Asezare.C(p, "Scade stocul la aviz :", new ComboBox()); ComboAviz.SelectedIndexChanged += ComboAviz_SelectedIndexChanged;
			ComboNeg = Asezare.C(p, "Stoc negativ :", new ComboBox()); ComboNeg.SelectedIndexChanged += ComboNeg_SelectedIndexChanged;
			ComboNirPrint = Asezare.C(p, "Cod pe NIR :", new ComboBox()); ComboNirPrint.SelectedIndexChanged += ComboNirPrint_SelectedIndexChanged;
			ComboEx = Asezare.C(p, "Data expirarii :", new ComboBox()); ComboEx.SelectedIndexChanged += ComboEx_SelectedIndexChanged;
			ComboLot = Asezare.C(p, "Lot produse :", new ComboBox()); ComboLot.SelectedIndexChanged += ComboLot_SelectedIndexChanged;
			ComboAct = Asezare.C(p, "Actualizeaza pretul la NIR :", new ComboBox()); ComboAct.SelectedIndexChanged += ComboAct_SelectedIndexChanged;
			ComboNirSub = Asezare.C(p, "Subtotaluri NIR :", new ComboBox());
			ComboPret23 = Asezare.C(p, "Preturile 2 si 3 :", new ComboBox());
			ComboRetetar = Asezare.C(p, "Mesaj retetar :", new ComboBox()); ComboRetetar.SelectedIndexChanged += ComboRetetar_SelectedIndexChanged;
			button5 = Asezare.B(p, "Salveaza", button5_Click_1);
			button9 = Asezare.B(p, "Sterge stocurile", button9_Click_2); button9.Click += button9_Click; button9.Click += button9_Click_1;
			p.Click += tabPage3_Click;

			// functionalitate program
			p = Asezare.Pagina(tab, "Program");
			ComboZec = Asezare.C(p, "Zecimale pret :", new ComboBox()); ComboZec.SelectedIndexChanged += ComboZec_SelectedIndexChanged;
			ComboCant = Asezare.C(p, "Zecimale cantitate :", new ComboBox()); ComboCant.SelectedIndexChanged += ComboCant_SelectedIndexChanged;
			ComboPFT = Asezare.C(p, "Rotunjire pret fara TVA :", new ComboBox());
			ComboPers = Asezare.C(p, "Client implicit :", new ComboBox()); ComboPers.SelectedIndexChanged += ComboPers_SelectedIndexChanged;
			ComboFac = Asezare.C(p, "Document implicit :", new ComboBox()); ComboFac.SelectedIndexChanged += ComboFac_SelectedIndexChanged;
			FidelT = Asezare.C(p, "Procent fidelizare :", new TextBox()); FidelT.TextChanged += FidelT_TextChanged;
			SecundeT = Asezare.C(p, "Intarziere liste (secunde) :", new TextBox());
			BackupT = Asezare.C(p, "Backup (MB) :", new TextBox());
			DirAltT = Asezare.C(p, "Folder backup alternativ :", new TextBox(), 300);
			button27 = Asezare.C(p, null, new Button { Text = "Alege folderul" }); button27.Click += button27_Click;
			GrupC = Asezare.C(p, null, new CheckBox { Text = "Grupeaza produsele" }); GrupC.CheckedChanged += GrupC_CheckedChanged;
			ComboAfis = Asezare.C(p, null, new CheckBox { Text = "Afisare pe ecran" }); ComboAfis.CheckedChanged += ComboAfis_CheckedChanged;
			ComboExp = Asezare.C(p, null, new CheckBox { Text = "Explicatii" }); ComboExp.CheckedChanged += ComboExp_CheckedChanged;
			ComboSelTva = Asezare.C(p, null, new CheckBox { Text = "Selectie TVA" }); ComboSelTva.CheckedChanged += ComboSelTva_CheckedChanged;
			ComboPrint = Asezare.C(p, null, new CheckBox { Text = "Previzualizare la tiparire" }); ComboPrint.CheckedChanged += ComboPrint_CheckedChanged;
			ChitantaC = Asezare.C(p, null, new CheckBox { Text = "Chitanta la factura" }); ChitantaC.CheckedChanged += ChitantaC_CheckedChanged;
			AutoComC = Asezare.C(p, null, new CheckBox { Text = "Autocompletare" }); AutoComC.CheckedChanged += AutoComC_CheckedChanged; AutoComC.Click += AutoComC_Click;
			SugComC = Asezare.C(p, null, new CheckBox { Text = "Sugestii" }); SugComC.CheckedChanged += SugComC_CheckedChanged; SugComC.Click += SugComC_Click;
			SugComStoc = Asezare.C(p, null, new CheckBox { Text = "Sugestii cu stoc" });
			NirCh = Asezare.C(p, null, new CheckBox { Text = "NIR cu valoarea facturii" });
			ComboConex = Asezare.C(p, null, new CheckBox { Text = "Conexiune permanenta" });
			OptimizareBD = Asezare.C(p, null, new CheckBox { Text = "Baza de date in memorie" });
			CheckOpt = Asezare.C(p, null, new CheckBox { Text = "Optimizare stoc" });
			CheckNom = Asezare.C(p, null, new CheckBox { Text = "Vanzare din nomenclator" });
			CheckPretMod = Asezare.C(p, null, new CheckBox { Text = "Vanzare fara modificare pret" });
			label10 = Asezare.C(p, null, new Label { AutoSize = true }, 800);
			button11 = Asezare.B(p, "Salveaza", button11_Click_1); button11.Click += button11_Click;
			button10 = Asezare.B(p, "Baza de date din retea", button10_Click_1); button10.Click += button10_Click;
			button8 = Asezare.B(p, "Casa de marcat", button8_Click_1);
			button28 = Asezare.B(p, "Sterge documentele", button28_Click);

			// email
			p = this.tabPage5 = Asezare.Pagina(tab, "Email");
			EmailS = Asezare.C(p, "Server SMTP :", new TextBox()); EmailS.TextChanged += EmailS_TextChanged;
			EmailPort = Asezare.C(p, "Port :", new TextBox()); EmailPort.TextChanged += EmailPort_TextChanged;
			EmailA = Asezare.C(p, "Adresa email :", new TextBox()); EmailA.TextChanged += EmailA_TextChanged;
			EmailPass = Asezare.C(p, "Parola :", new TextBox { UseSystemPasswordChar = true }); EmailPass.TextChanged += EmailPass_TextChanged;
			ChSSL = Asezare.C(p, null, new CheckBox { Text = "SSL" }); ChSSL.CheckedChanged += ChSSL_CheckedChanged;
			ConfL = Asezare.C(p, null, new CheckBox { Text = "Confirmare de livrare" }); ConfL.CheckedChanged += ConfL_CheckedChanged;
			ConfP = Asezare.C(p, null, new CheckBox { Text = "Confirmare de citire" }); ConfP.CheckedChanged += ConfP_CheckedChanged;
			ZileS = Asezare.C(p, "Zile pana la scadenta :", new TextBox()); ZileS.TextChanged += ZileS_TextChanged;
			TitluE = Asezare.C(p, "Subiect :", new TextBox(), 300); TitluE.TextChanged += TitluE_TextChanged;
			TextN = Asezare.C(p, "Text :", new TextBox { Multiline = true, Height = 80 }, 300); TextN.TextChanged += TextN_TextChanged;
			ExL = Asezare.C(p, null, new Label { AutoSize = true }, 800);
			button17 = Asezare.B(p, "Salveaza", button17_Click);
			p.Click += tabPage5_Click;

			// devize
			p = Asezare.Pagina(tab, "Devize");
			DevizT = Asezare.C(p, "Titlu deviz :", new TextBox()); DevizT.TextChanged += DevizT_TextChanged;
			DateProdus = Asezare.C(p, "Text date produs :", new TextBox());
			CP1 = Asezare.C(p, "Coloana produse 1 :", new TextBox()); CP2 = Asezare.C(p, "Coloana produse 2 :", new TextBox());
			CP3 = Asezare.C(p, "Coloana produse 3 :", new TextBox()); CP4 = Asezare.C(p, "Coloana produse 4 :", new TextBox());
			CP5 = Asezare.C(p, "Coloana produse 5 :", new TextBox()); CP6 = Asezare.C(p, "Coloana produse 6 :", new TextBox());
			CD1 = Asezare.C(p, "Coloana deviz 1 :", new TextBox()); CD1.TextChanged += CD1_TextChanged; CD2 = Asezare.C(p, "Coloana deviz 2 :", new TextBox());
			CD3 = Asezare.C(p, "Coloana deviz 3 :", new TextBox()); CD4 = Asezare.C(p, "Coloana deviz 4 :", new TextBox());
			CD5 = Asezare.C(p, "Coloana deviz 5 :", new TextBox()); CD6 = Asezare.C(p, "Coloana deviz 6 :", new TextBox());
			CJ1 = Asezare.C(p, "Coloana manopera 1 :", new TextBox()); CJ2 = Asezare.C(p, "Coloana manopera 2 :", new TextBox());
			CJ3 = Asezare.C(p, "Coloana manopera 3 :", new TextBox()); CJ4 = Asezare.C(p, "Coloana manopera 4 :", new TextBox());
			checkDevizFTVA = Asezare.C(p, null, new CheckBox { Text = "Deviz fara TVA" });
			CheckCodProdus = Asezare.C(p, null, new CheckBox { Text = "Cod produs pe deviz" });
			button18 = Asezare.B(p, "Salveaza", button18_Click);

			// SMS
			p = Asezare.Pagina(tab, "SMS");
			SMST = Asezare.C(p, "Cod SMS :", new TextBox()); SMST.TextChanged += SMST_TextChanged; SMST.KeyUp += SMST_KeyUp; SMST.MouseUp += SMST_MouseUp;
			NrML = Asezare.C(p, "Mesaje ramase :", new Label { AutoSize = true });
			SMS1 = Asezare.C(p, "Text SMS 1 :", new TextBox { Multiline = true, Height = 45 }, 300); SMS1.TextChanged += SMS1_TextChanged;
			SMSL1 = Asezare.C(p, "Caractere :", new Label { AutoSize = true });
			SMS2 = Asezare.C(p, "Text SMS 2 :", new TextBox { Multiline = true, Height = 45 }, 300); SMS2.TextChanged += SMS2_TextChanged;
			SMSL2 = Asezare.C(p, "Caractere :", new Label { AutoSize = true });
			SMS3 = Asezare.C(p, "Text SMS 3 :", new TextBox { Multiline = true, Height = 45 }, 300); SMS3.TextChanged += SMS3_TextChanged;
			SMSL3 = Asezare.C(p, "Caractere :", new Label { AutoSize = true });
			EXSMS = Asezare.C(p, null, new Label { AutoSize = true }, 800);
			button20 = Asezare.B(p, "Salveaza", button20_Click);
			button21 = Asezare.B(p, "Verifica mesajele ramase", button21_Click);
			button22 = Asezare.B(p, "Cumpara mesaje", button22_Click);

			// avize - proforme
			p = Asezare.Pagina(tab, "Avize - Proforme");
			ObsAT = Asezare.C(p, "Text sub produse aviz :", new TextBox { Multiline = true, Height = 45 }, 300); ObsAT.TextChanged += ObsAT_TextChanged;
			ObsPT = Asezare.C(p, "Text sub produse proforma :", new TextBox { Multiline = true, Height = 45 }, 300); ObsPT.TextChanged += ObsPT_TextChanged;
			ComboAvizTVA = Asezare.C(p, "Avizul :", new ComboBox());
			ComboAvizTVA.SelectedIndexChanged += ComboAvizTVA_SelectedIndexChanged; ComboAvizTVA.SelectedIndexChanged += ComboAvizTVA_SelectedIndexChanged_1;
			CantitateTAviz = Asezare.C(p, null, new CheckBox { Text = "Cantitatea totala pe aviz" });
			GreutateTAviz = Asezare.C(p, null, new CheckBox { Text = "Greutatea totala pe aviz" });
			CantitateTPrf = Asezare.C(p, null, new CheckBox { Text = "Cantitatea totala pe proforma" });
			GreutateTPrf = Asezare.C(p, null, new CheckBox { Text = "Greutatea totala pe proforma" });
			// salvarea avizelor (button23_Click, prin button24_Click)
			button24 = Asezare.B(p, "Salveaza", button24_Click);

			// oferte
			p = Asezare.Pagina(tab, "Oferte");
			OfertaT = Asezare.C(p, "Titlu oferta :", new TextBox()); OfertaT.TextChanged += OfertaT_TextChanged;
			CO1 = Asezare.C(p, "Coloana 1 :", new TextBox()); CO1.TextChanged += CO1_TextChanged;
			CO2 = Asezare.C(p, "Coloana 2 :", new TextBox()); CO2.TextChanged += CO2_TextChanged;
			CO3 = Asezare.C(p, "Coloana 3 :", new TextBox()); CO3.TextChanged += CO3_TextChanged;
			CO4 = Asezare.C(p, "Coloana 4 :", new TextBox()); CO4.TextChanged += CO4_TextChanged;
			CO5 = Asezare.C(p, "Coloana 5 :", new TextBox()); CO5.TextChanged += CO5_TextChanged;
			CO6 = Asezare.C(p, "Coloana 6 :", new TextBox()); CO6.TextChanged += CO6_TextChanged;
			ObsOfertaT = Asezare.C(p, "Observatii :", new TextBox { Multiline = true, Height = 45 }, 300); ObsOfertaT.TextChanged += ObsOfertaT_TextChanged;
			P1 = Asezare.C(p, "Imagine oferta :", new PictureBox { Height = 50 }, 100);
			button23 = Asezare.B(p, "Salveaza", button23_Click_1);
			button26 = Asezare.B(p, "Alege imaginea", button26_Click);
			button25 = Asezare.B(p, "Sterge imaginea", button25_Click);

			// e-Factura
			p = Asezare.Pagina(tab, "e-Factura");
			ComboTest = Asezare.C(p, null, new CheckBox { Text = "Sistemul de test" });
			CheckApiSemnatura = Asezare.C(p, null, new CheckBox { Text = "Semnatura prin certificat" }); CheckApiSemnatura.CheckedChanged += CheckApiSemnatura_CheckedChanged;
			button29 = Asezare.C(p, null, new Button { Text = "Alege certificatul" }); button29.Click += button29_Click;
			button30 = Asezare.C(p, null, new Button { Text = "Sterge certificatul" }); button30.Click += button30_Click;
			label87 = Asezare.C(p, null, new Label { AutoSize = true }, 800);
			NrMinEFacturaT = Asezare.C(p, "Nr. minim verificare :", new TextBox());
			CObs1T = Asezare.C(p, "Camp observatii 1 :", new TextBox()); CObs1T.MouseClick += CObs1T_MouseClick;
			CObs2T = Asezare.C(p, "Camp observatii 2 :", new TextBox());
			CObs3T = Asezare.C(p, "Camp observatii 3 :", new TextBox());
			CObs4T = Asezare.C(p, "Camp observatii 4 :", new TextBox());
			label91 = Asezare.C(p, null, new Label { Text = "Elementele XML si lista de coduri (CommodityClassification) :", AutoSize = true }, 800);
			ComboObs1 = Asezare.C(p, "Observatii 1 :", new ComboBox()); ComboObs1.SelectedIndexChanged += ComboObs1_SelectedIndexChanged;
			ListaObs11 = Asezare.C(p, "", new ComboBox());
			ComboObs2 = Asezare.C(p, "Observatii 2 :", new ComboBox()); ComboObs2.SelectedIndexChanged += ComboObs2_SelectedIndexChanged;
			ListaObs22 = Asezare.C(p, "", new ComboBox());
			ComboObs3 = Asezare.C(p, "Observatii 3 :", new ComboBox()); ComboObs3.SelectedIndexChanged += ComboObs3_SelectedIndexChanged;
			ListaObs33 = Asezare.C(p, "", new ComboBox());
			ComboObs4 = Asezare.C(p, "Observatii 4 :", new ComboBox()); ComboObs4.SelectedIndexChanged += ComboObs4_SelectedIndexChanged;
			ListaObs44 = Asezare.C(p, "", new ComboBox());
			ComboCodEAN = Asezare.C(p, "Cod EAN :", new ComboBox()); ComboCodEAN.SelectedIndexChanged += ComboCodEAN_SelectedIndexChanged;
			ListaCodEANN = Asezare.C(p, "", new ComboBox());
			ComboCodProdus = Asezare.C(p, "Cod produs :", new ComboBox()); ComboCodProdus.SelectedIndexChanged += ComboCodProdus_SelectedIndexChanged;
			ListaCodProduss = Asezare.C(p, "", new ComboBox());
			groupBox6 = Asezare.Grup(p, "Autorizarea in SPV", 90); groupBox6.Enter += groupBox6_Enter;
			label92 = Asezare.C(groupBox6, null, new Label { Height = 30 }, 800);
			button33 = Asezare.C(groupBox6, null, new Button { Text = "Autorizeaza aplicatia" }); button33.Click += button33_Click;
			button34 = Asezare.C(groupBox6, null, new Button { Text = "Autorizeaza din nou" }); button34.Click += button34_Click;
			button35 = Asezare.C(groupBox6, null, new Button { Text = "Verifica autorizarea" }); button35.Click += button35_Click;
			button37 = Asezare.C(groupBox6, null, new Button { Text = "Sterge autorizarea" }); button37.Click += button37_Click;
			button36 = Asezare.C(groupBox6, null, new Button { Visible = false }); button36.Click += button36_Click;
			button31 = Asezare.B(p, "Salveaza", button31_Click);
			button38 = Asezare.B(p, "Unitati de masura", button38_Click);
			button32 = Asezare.B(p, "", button32_Click); button32.Visible = false;
			label97 = Asezare.C(p, null, new Label()); label97.Click += label97_Click;
			textBox1 = Asezare.C(p, null, new TextBox { Visible = false }); textBox1.TextChanged += textBox1_TextChanged;

			button12 = Asezare.B(this, "Inchide", button12_Click_1); button12.Click += button12_Click;
			button1 = Asezare.B(this, "Manual", button1_Click_1); button1.Click += button1_Click;
			IesireP = Asezare.B(this, "", IesireP_Click); IesireP.Visible = false;
			this.ClientSize = new Size(880, 600);
			this.Text = "Date firma";
			this.Load += DateFF_Load;
			this.FormClosing += DateFF_FormClosing;
		}

		/// <summary>
		/// Arata baza de date folosita: prima linie din conect.txt (baza din retea), altfel date.mid din DIR.
		/// </summary>
		private void GetBaza()
		{
			string baza = DIR + "/date.mid";
			if (File.Exists(DIR + "\\conect.txt"))
			{
				string[] l = File.ReadAllLines(DIR + "\\conect.txt");
				if (l.Length > 0) baza = l[0];
			}
			label10.Text = "Baza de date : " + baza;
		}

		/// <summary>
		/// Firmele din baza (numele, IdVal 1) in ComboFirme, cu IdFirma pe acelasi index in IdFirme; alege firma curenta.
		/// </summary>
		private void UpdateFirme()
		{
			ComboFirme.Items.Clear();
			IdFirme.Clear();
			foreach (ArrayList r in new MidBase(Conect).ExecSql("select IdFirma,Valoare from date_firma where IdVal=1 order by Valoare collate nocase"))
			{
				IdFirme.Add(r[0].ToString());
				ComboFirme.Items.Add(r[1].ToString());
			}
			ComboFirme.SelectedIndex = IdFirme.IndexOf(IdFirma);
		}

		/// <summary>
		/// Cotele de TVA (cote_tva) in ComboTVA; ConfCASA le ia de aici.
		/// </summary>
		private void UpdateTVA()
		{
			ComboTVA.Items.Clear();
			foreach (ArrayList r in new MidBase(Conect).ExecSql("select TVA from cote_tva order by TVA"))
				ComboTVA.Items.Add(r[0].ToString());
		}
	}

	/// <summary>
	/// Asezarea ferestrelor de configurare (DateFF, ConfCASA): pe pagini si in grupuri, perechi eticheta - camp
	/// pe doua coloane, randurile de sus in jos; butoanele paginii in randul de jos.
	/// </summary>
	static class Asezare
	{
		public static TabPage Pagina(TabControl t, string text)
		{
			TabPage p = new TabPage(text);
			p.Controls.Add(new Panel { Dock = DockStyle.Fill, AutoScroll = true });
			t.TabPages.Add(p);
			return p;
		}

		// un grup pe un rand intreg, de inaltimea data
		public static GroupBox Grup(Control p, string text, int inaltime)
		{
			GroupBox g = new GroupBox { Text = text, Size = new Size(840, inaltime), Tag = new int[] { 0, 18, 0 } };
			Pune(p, null, g, true);
			return g;
		}

		// eticheta (text sau Label) si campul in urmatoarea coloana; un camp lat ia tot randul
		public static T C<T>(Control p, object eticheta, T c, int latime = 180) where T : Control
		{
			if (eticheta is string) eticheta = new Label { Text = (string)eticheta };
			if (eticheta != null) ((Label)eticheta).Size = new Size(185, 26);
			else if (latime < 300 && !(c is Button)) latime = 300;
			if (!(c is Label) || !c.AutoSize) c.Width = latime;
			Pune(p, (Label)eticheta, c, (eticheta != null ? 190 : 0) + latime > 415);
			return c;
		}

		// cursorul containerului (in Tag): coloana, y-ul randului, inaltimea randului
		private static void Pune(Control p, Label e, Control c, bool rand)
		{
			if (p is TabPage) p = p.Controls[0];
			int[] k = (int[])(p.Tag ?? (p.Tag = new int[] { 0, 8, 0 }));
			if (rand && k[0] == 1) { k[0] = 0; k[1] += k[2] + 6; k[2] = 0; }
			int x = 10 + 420 * k[0];
			if (e != null) { e.Location = new Point(x, k[1] + 3); p.Controls.Add(e); x += 190; }
			c.Location = new Point(x, k[1]);
			p.Controls.Add(c);
			k[2] = Math.Max(k[2], c.Height);
			if (rand || ++k[0] == 2) { k[0] = 0; k[1] += k[2] + 6; k[2] = 0; }
		}

		// un buton in randul de jos al paginii (sau al ferestrei)
		public static Button B(Control p, string text, EventHandler clic)
		{
			FlowLayoutPanel jos = null;
			foreach (Control c in p.Controls) if (c is FlowLayoutPanel) jos = (FlowLayoutPanel)c;
			if (jos == null) p.Controls.Add(jos = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 });
			Button b = new Button { Text = text, AutoSize = true };
			b.Click += clic;
			jos.Controls.Add(b);
			return b;
		}
	}
}
