/*
 * Builds a fiscal receipt from the rows of the Lista list view and sends it to a cash register in
 * one of two ways, reporting progress through AfiseazaLog, label20 and AdaugaLog. DaisyExpert
 * writes semicolon-separated records to DEFEXEC.TXT in DF.BFDir, then polls DEFANSW.TXT through
 * DatecsNumarOK for up to about a minute to learn the outcome. DatecsDude opens a LAN or COM
 * connection through DUDEService, writes a timestamped file whose fields are separated by the
 * three characters '[', tab, ']', passes it to DUDEService.PrintBonFile and then stops the COM
 * server. Both methods read the same columns of each row, leave out the last two rows, stop when
 * the running total goes below zero, and end with payment records built from the amounts passed
 * in. On success they set ObsBon to "Tiparit" on whichever of FFF, BBB and BBB2 are non-null, and
 * they close the form when button3 is hidden.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using System.Net.Mail;
using System.Linq;

using MimeDor;

using TorviTor;

namespace MimeDor
{
	public partial class TiparesteBF : Form
		{
    /// <summary>
    /// Returns early, with label20 showing the failure, in these cases: the folder is missing, a
    /// row's quantity or value doesn't parse, the running total goes negative, the user declines a
    /// rounding difference, or the request file can't be written.
    /// </summary>
    private void DaisyExpert(int B55,decimal vcash,decimal vcard,decimal vtichet,decimal vcec)
    {
            AfiseazaLog("");

            AfiseazaLog("Se verifica existenta directorului ... "+DF.BFDir);
            bool Dir=false;
            Dir=Directory.Exists(DF.BFDir);
            AfiseazaLog("Director - "+Dir.ToString());

            // The folder is the only precondition checked here. An empty DF.BFDir gets an extra
            // warning, because Directory.Exists returns false for an empty path.
            if(!Dir)
            {
              if(DF.BFDir=="") AfiseazaLog("ATENTIE !!! Nu este configurat directorul unde se salveaza fisierul pt. a putea tipari bonul fiscal !!!");
              AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
              label20.Text="PRINTARE NEREUSITA !!!";
              return;
            }

            AfiseazaLog("Se verifica existenta executabilul ... "+DF.BFDir+"\\DPrint.exe");
            bool Exe=File.Exists(DF.BFDir+"\\DPrint.exe");
            AfiseazaLog("Exe - "+Exe.ToString());

            AfiseazaLog("Se creeaza fisierul");

            string Continut="";

            if(DF.BFText.Length>0)
            {
              Continut+=TextPublicitarDaisy(DF.BFText);
            }

            // Record 98 goes before all item lines. It carries CodT with spaces removed and the
            // CodTCombo text. It is written only when CodT holds something other than "-", the
            // same condition that adds record 39 after the discount.
            if(CodT.Text.Length>0 && CodT.Text!="-")
            {
              string Casier="";
              try { Casier=CodTCombo.Text; } catch {}
              Continut+=@"98,1,______,_,__;P;"+CodT.Text.Replace(" ","")+";"+Casier+";;"+@"
";
            }


            decimal TotalBon=0; //Total BON (pozitiv)
            char[] SepS={ Convert.ToChar(";") };

            // TotalNegativ collects the values of negative rows. Those rows print no item line;
            // after the loop they become one percentage discount on the whole receipt.
            decimal TotalNegativ=0; //Valoarea totala a stornarilor
            // DepsDF ends up holding the department of the last non-negative row, and the discount
            // correction line reuses it.
            string DepsDF="1";


            // The loop stops at index Count-3, so the last two rows of Lista are never read as
            // items.
            for(int i=0;i<Lista.Items.Count-2;i++)
              {

                decimal CantD=0; //Cantitatea produsului
                decimal Valoare=0; //Valoarea produsului plus TVA
                decimal ValoareR=0; //Valoarea reducerii

                decimal PretFTVA=0;

                try
                {
                  // Columns read from each row: 3 is quantity, 5 is value, 6 is VAT, 9 is price,
                  // 11 is reduction, 1 is name, 8 is a ';'-separated barcode list, and the last
                  // column feeds GetCotaTVA.
                  CantD=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text),3,MidpointRounding.AwayFromZero); //Citim cantitatea
                }
                catch
                {
                  AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                  label20.Text="PRINTARE NEREUSITA !!!";
                  return;
                }
                // Zero-quantity rows are skipped before any other column is parsed, so their value
                // columns may hold any text.
                if(CantD==0)
                {
                  continue;
                }

                //Citeste valoarea produsului
                try
                {
                  PretFTVA=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[9].Text),4,MidpointRounding.AwayFromZero); //Citim pretul
                  Valoare=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text),2,MidpointRounding.AwayFromZero); //Citim valoarea
                }
                catch
                {
                  AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                  label20.Text="PRINTARE NEREUSITA !!!";
                  return;
                }

                //TVA daca exista
                try { Valoare+=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text),2,MidpointRounding.AwayFromZero); } catch { }
                //Valoarea reducerii daca exista
                try { ValoareR=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text),2,MidpointRounding.AwayFromZero); } catch { }

                //Pret unitar cu TVA
                decimal PretFaraTVA=Math.Round(Valoare/CantD,2,MidpointRounding.AwayFromZero);


                CantD=Math.Round(CantD,3,MidpointRounding.AwayFromZero);

                // ';' is removed because it separates the fields of every record; the name is then
                // cut to 28 characters.
                string Nume=Lista.Items[i].SubItems[1].Text.Replace(";","");
                if(Nume.Length>28) Nume=Nume.Substring(0,28);


                string ValoareRR="";
                // A nonzero reduction is negated here. The E line writes it with the minus sign
                // stripped, while the R line keeps the sign. Adding the negated value to TotalBon
                // later subtracts the reduction.
                if(ValoareR!=0)
                {
                  ValoareR=0-ValoareR;
                  ValoareRR=ValoareR.ToString();
                }


                decimal ValoarePeBon=0;
                // Rows with a value of zero or more print a sale line; negative rows only add to
                // TotalNegativ and TotalBon.
                if(Valoare>=0)
                {

                      // The department comes from GetDepartament by name, with "0" as the
                      // fallback. When it returns "0", GetCotaTVA supplies a department from the
                      // last column together with the VAT and value columns.
                      string DepsD=GetDepartament(Lista.Items[i].SubItems[1].Text.ToString(),"0");
                      if(DepsD=="0")
                      {
                        //Verificam daca e activat tipul de departament dupa cota de TVA

                        string CotaDepartament=GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count-1].Text.ToString(),"1",Lista.Items[i].SubItems[6].Text,Lista.Items[i].SubItems[5].Text);

                        DepsD=CotaDepartament;
                      }

                      DepsDF=DepsD;
                      string BarCode="";
                      try
                      {
                        // The barcode is the first part of column 8 with '-' removed. Any
                        // exception leaves it empty.
                        string[] SCodb=Lista.Items[i].SubItems[8].Text.Split(SepS);
                        if(SCodb.Length>0)
                          BarCode=SCodb[0].Replace("-","");
                      }
                      catch {}



                      // Without a barcode, a single E line sells by unit price and quantity.
                      // Decimal commas become points and minus signs are dropped, so only
                      // magnitudes are sent.
                      if(BarCode=="")
                      {
                        Continut+=@"E,1,______,_,__;;"+PretFaraTVA.ToString().Replace(",",".").Replace("-","")+";"+CantD.ToString().Replace(",",".").Replace("-","")+@";;;"+DepsD+";0;;"+ValoareRR.Replace(",",".").Replace("-","")+@";
";
                      }
                      else
                      {
                        try
                        {
                          // Example: 1234567 % 30000 = 4567. A barcode that doesn't parse as Int32
                          // is kept as it is.
                          BarCode=(Convert.ToInt32(BarCode)%30000).ToString();
                        }
                        catch {}

                        // The G record holds barcode, name, price and department. It is prepended
                        // to Continut, so every G definition ends up ahead of record 98, any
                        // header text and all sale lines, while the matching R sale line is
                        // appended in place.
                        Continut=@"G,1,______,_,__;"+BarCode+";"+Nume+@";;"+PretFaraTVA.ToString().Replace(",",".").Replace("-","")+@";;"+DepsD+@";;
"+Continut;

                        Continut+=@"R,1,______,_,__;"+BarCode+";"+CantD.ToString().Replace(",",".").Replace("-","")+@";0;;"+PretFaraTVA.ToString().Replace(",",".").Replace("-","")+@";"+
ValoareRR.Replace(",",".")+@";
";

                      }
                      // When DF.BFProd is "DA", each sold product's full name is also sent as text
                      // after its sale line.
                      if(DF.BFProd=="DA")
                        Continut+=TextPublicitarDaisy(Lista.Items[i].SubItems[1].Text.Replace(";",""));

                      // ValoarePeBon is quantity times the rounded unit price Valoare/CantD. The
                      // already negated reduction added next lowers the running total.
                      ValoarePeBon=Math.Round(CantD*PretFaraTVA,2,MidpointRounding.AwayFromZero);
                      TotalBon=TotalBon+ValoarePeBon+ValoareR; //- +   + = -
                }
                else
                {
                  TotalNegativ+=Valoare;
                  TotalBon+=Valoare;
                  ValoarePeBon=Valoare;
                }


                // The check runs after every row. A negative row placed before enough positive
                // value stops the whole receipt with a dialog.
                if(TotalBon<0)
                {
                  new MessageBoxF(3,"Nu se poate tipari acest bon fiscal deoarece in ficare moment valoarea pe bon trebuie sa fie pozitiva !\n\nDaca aveti pozitii in bon de retur ar fi bine sa le puneti la sfarsitul bonului !!!","ATENTIE Valoare negativa in bonul fiscal !","Daca aveti pozitii in bon de retur ar fi bine sa le puneti la sfarsitul bonului !!!").ShowDialog();
                  return;
                }

                // Example: a value of 10.00 for quantity 3 gives a unit price of 3.33 and 9.99 on
                // the receipt, so the user is asked about a difference of -0.01. Negative rows
                // never prompt, because ValoarePeBon equals Valoare for them.
                if(Valoare!=ValoarePeBon)
                {
                  decimal DifDif=ValoarePeBon-Valoare;
                  DialogResult BB=MessageBox.Show(this,"Se pare ca pe bonul fiscal va fi o diferenta de "+DifDif.ToString()+@" din cauza rotunjirilor.
Doriti totusi printarea bonului fiscal ???","ATENTIE !!!", MessageBoxButtons.YesNo);
                  if(BB==DialogResult.No)
                  {
                    AfiseazaLog("Printare bon fiscal oprita manual (diferenta total) !!!");
                    label20.Text="PRINTARE NEREUSITA !!!";
                    AdaugaLog("BF : Printare Nereusita","Printare bon fiscal oprita manual (diferenta total) !!!");
                    return;
                  }
                }

          }


          // Example: positive rows of 300.00 and a negative row of -1.00 give TotalBon 299.00 and
          // a percentage of 1/300*100 = 0.33, so DD = -0.99. Since -0.99 - (-1.00) > 0, the
          // percentage rises by 0.01 to 0.34 and DD becomes -1.02. The E line below then sells the
          // 0.02 gap under DepsDF, so the net discount stays 1.00.
          if(TotalNegativ!=0)
          {
              decimal Discount=0;
              //Punem discount in procente
              try
              {
                // TotalBon - TotalNegativ is the sum of the non-negative rows' contributions. If
                // the division throws, Discount stays 0.
                Discount=Math.Round((-TotalNegativ)/(TotalBon-TotalNegativ)*100,2,MidpointRounding.AwayFromZero);
              }
              catch {}
              //Calculam discountul din procentul calculat
              decimal DD=Math.Round((-(TotalBon-TotalNegativ))*Discount/100,2,MidpointRounding.AwayFromZero);
              if((DD-TotalNegativ)>0)
              {
                Discount+=Convert.ToDecimal("1")/Convert.ToDecimal("100");
                DD=Math.Round((-(TotalBon-TotalNegativ))*Discount/100,2,MidpointRounding.AwayFromZero);
              }
              Continut+=TextPublicitarDaisy("Discount total bon");
              // A T record with 0 and empty fields is written before the C record that carries the
              // percentage.
              Continut+=@"T,1,______,_,__;0;;;;"+@"
";

              Continut+=@"C,1,______,_,__;1;"+Discount.ToString().Replace(",",".")+@";;;;
";

              if(TotalNegativ!=DD)
              {
                decimal co=(DD-TotalNegativ);
                Continut+=TextPublicitarDaisy("CORECTIE DISCOUNT");
                Continut+=@"E,1,______,_,__;;"+co.ToString().Replace(",",".").Replace("-","")+";1;;;"+DepsDF+@";0;;0;
";
              }
          }

          if(CodT.Text.Length>0 && CodT.Text!="-")
          {
              Continut+=@"39,1,______,_,__;"+CodT.Text.Replace(" ","")+@";
";
          }

          // Each nonzero amount writes a T record with its configured type. When that amount is
          // the only nonzero one, the amount field is left empty; otherwise the amount is written
          // with a decimal point. The order is card, ticket, cheque, cash.
          if(vcard!=0)
          {
            if((vcash+vtichet+vcec)==0)
              Continut+=@"T,1,______,_,__;"+DF.BFPlataCard+@";;;"+@"
";
            else
              Continut+=@"T,1,______,_,__;"+DF.BFPlataCard+@";"+vcard.ToString().Replace(",",".")+@";;"+@"
";
          }
          if(vtichet!=0)
          {
            if((vcash+vcard+vcec)==0)
              Continut+=@"T,1,______,_,__;"+DF.BFPlataTichet+@";;;"+@"
";
            else
              Continut+=@"T,1,______,_,__;"+DF.BFPlataTichet+@";"+vtichet.ToString().Replace(",",".")+@";;"+@"
";
          }
          if(vcec!=0)
          {
            if((vcash+vcard+vtichet)==0)
              Continut+=@"T,1,______,_,__;"+DF.BFPlataCec+@";;;"+@"
";
            else
              Continut+=@"T,1,______,_,__;"+DF.BFPlataCec+@";"+vcec.ToString().Replace(",",".")+@";;"+@"
";
          }
          if(vcash!=0)
          {
            if((vcard+vtichet+vcec)==0)
              Continut+=@"T,1,______,_,__;"+DF.BFPlataCash+@";;;"+@"
";
            else
              Continut+=@"T,1,______,_,__;"+DF.BFPlataCash+@";"+vcash.ToString().Replace(",",".")+@";;"+@"
";
          }
          // Turns each LF, including those inside the verbatim literals, into CRLF before the text
          // is written.
          Continut=Continut.Replace("\n","\r\n");



          AfiseazaLog("Fisierul creeat : \n\n"+Continut+"\n\n");


          string outPathF="";

          // The previous answer file is deleted first, so DatecsNumarOK only sees an answer
          // written after this request.
          string AnswerDN=DF.BFDir+"\\"+"DEFANSW.TXT";
          try
          {
            File.Delete(AnswerDN);
          }
          catch {}

          //Incercam sa salvam fisierul in director
          try
          {
            // The request always uses the fixed name DEFEXEC.TXT and replaces any earlier file.
            outPathF=DF.BFDir+"/"+"DEFEXEC.TXT";
            try
            {
              File.Delete(outPathF);
            }
            catch {}
            StreamWriter S=new StreamWriter(outPathF);
            S.Write(Continut);
            S.Close();
          }
          catch
          {
            AfiseazaLog("Eroare la salvarea fisierului : "+outPathF);
            AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
            label20.Text="PRINTARE NEREUSITA !!!";
            AdaugaLog("BF : Printare Nereusita","Eroare la salvarea fisierului.");
            return;
          }


          // First wait, up to 30 one-second steps. While the request file remains, a nonzero
          // DatecsNumarOK counts as a response. Once the file is gone, that counts as a response
          // too, except on the first pass, where WM is still 30; a pickup within the first second
          // is therefore recognised on the second pass. Setting WM to 0 followed by WM-- ends the
          // loop.
          int WM=30;
          bool Amgasit=false;
          while(WM>0)
          {
            AfiseazaLog("Se asteapta "+WM.ToString()+" secunde raspunsul de la casa de marcat.");
            Thread.Sleep(1000);
            if(File.Exists(outPathF))
            {
              //Daca a fost luat fisierul continuu pana termina de printat
              int Bf2=DatecsNumarOK(AnswerDN);
              if(Bf2!=0)
              {
                Amgasit=true;
                AfiseazaLog("Raspuns casa de marcat.");
                WM=0;
              }
            }
            else
            {
              if(WM!=30)
              {
                Amgasit=true;
                AfiseazaLog("Raspuns casa de marcat.");
                WM=0;
              }
            }
            WM--;
          }
          // Second wait, up to 30 more seconds, until DatecsNumarOK returns nonzero. A result of 1
          // reports errors and logs the answer file. A result of 0 after the timeout removes the
          // request file and reports no response. Any other value counts as success.
          if(Amgasit)
          {
            AfiseazaLog("Se asteapta tiparirea bonului fiscal !!!");
            int WM2=30;
            int Bf1=-1;
            while(true)
            {
              Thread.Sleep(1000);

              WM2--;
              Bf1=DatecsNumarOK(AnswerDN);
              if(Bf1!=0 || WM2<=0)
              {
                break;
              }
            }
            if(Bf1==1)
            {
              AfiseazaLogFile(AnswerDN);
              AfiseazaLog("S-au primit mesaje de eroare de la casa de marcat. E posibil sa nu se fi printat complet bonul fiscal !!!");
              label20.Text="PRINTARE INCOMPLETA !!!";
              AdaugaLog("BF : PRINTARE INCOMPLETA","S-au primit mesaje de eroare de la casa de marcat.");
            }
            else if(Bf1==0)
            {
              try
              {
                File.Delete(outPathF);
              }
              catch {}

              AfiseazaLog("Casa de marcat nu raspune !!!");
              label20.Text="Casa de marcat nu raspunde !!! Driverul DPrint nu este instalat sau nu este pornit !!!!";
              AdaugaLog("BF : PRINTARE NEREUSITA","Driverul DPrint nu este instalat sau nu este pornit !!!");
            }
            else
            {
              AfiseazaLog("S-a tiparit bonul fiscal !!!");
              label20.Text="Printare reusita !!!";
              AdaugaLog("BF : Printare OK","S-a tiparit bonul fiscal !!!");
              if(FFF!=null) FFF.ObsBon="Tiparit";
              if(BBB!=null) BBB.ObsBon="Tiparit";
              if(BBB2!=null) BBB2.ObsBon="Tiparit";
              // The form closes by itself only when button3 is hidden.
              if(!button3.Visible) Close();
            }
          }
          else
          {
            // When nothing answered in the first wait, the request file is removed. The AdaugaLog
            // entry is added only when FFF is set.
            try
            {
              File.Delete(outPathF);
            }
            catch {}
            AfiseazaLog("Nu s-a putut printa bonul fiscal. Verificati daca este conectata casa de marcat !!!");
            label20.Text="PRINTARE NEREUSITA !!!";
            if(FFF!=null) AdaugaLog("BF : Printare Nereusita","Nu s-a putut printa bonul fiscal.");
          }
    }

    /// <summary>
    /// Sends the receipt through DUDEService; valtap adds a fifth payment type. ObsBon becomes
    /// "Netiparit" when configuration is missing, the connection fails, the file can't be written,
    /// or the print is rejected.
    /// </summary>
    private void DatecsDude(int B55,decimal vcash,decimal vcard,decimal vtichet,decimal vcec,decimal valtap)
    {
            if(DF.BFFprWinCom.Length==0 || DF.BFFprWinSerie.Length==0)
            {
              AfiseazaLog("Nu este configurata corect casa de marcat !!!");
              label20.Text="PRINTARE NEREUSITA !!!";
              if(FFF!=null) FFF.ObsBon="Netiparit";
              if(BBB!=null) BBB.ObsBon="Netiparit";
              if(BBB2!=null) BBB2.ObsBon="Netiparit";
              return;
            }

            AfiseazaLog("");



            AfiseazaLog("Se detecteaza casa de marcat.");
            bool Dude=false;

            StringBuilder Continut;
            decimal TotalBon=0;
            string outPathF;

            try
            {
              // Every running process named "dude" is killed before connecting. Errors while
              // listing or killing processes are ignored.
              Process[]p=Process.GetProcesses();
              foreach (Process pk in p)
              {
                  if(pk.ProcessName=="dude") pk.Kill();
              }
            }
            catch {}

            try
            {
              // A '.' after the first character marks BFFprWinCom as a LAN address, with
              // BFFprWinSerie as the port (3999 if it doesn't parse). Otherwise "COM3" becomes
              // port 3 (1 if it doesn't parse), and BFFprWinSerie becomes the baud rate (115200 if
              // it doesn't parse).
              if(DF.BFFprWinCom.IndexOf(".")>0)
              {
                  //Aici e un IP; conectare Ethernet
              DUDEService.SetLANAddress(DF.BFFprWinCom);
                  int IpPort=3999;
                  try
                  {
                    IpPort=Convert.ToInt32(DF.BFFprWinSerie);
                  }
                  catch {}
                  DUDEService.SetLANPort(IpPort);
                  Dude=DUDEService.OpenLANConnection();
              }
              else
              {
                  int CFF=1;
                  int Serr=115200;
                  try
                  {
                  CFF=Convert.ToInt32(DF.BFFprWinCom.ToUpper().Replace("COM",""));
                  }
                  catch {}
                  try
                  {
                  Serr=Convert.ToInt32(DF.BFFprWinSerie);
                  }
                  catch {}

                  DUDEService.SetCOMPort(CFF);
                  DUDEService.SetBaudRate(Serr);
                  Dude=true;

                  Dude=DUDEService.OpenCOMConnection();
              }
            }
            catch(Exception eee1)
            {
              AfiseazaLog(@"Nu se poate tipari bonul fiscal !!!
Verificati daca driverul este instalat corect !
"+eee1.ToString());
              label20.Text="PRINTARE NEREUSITA !!!";
              if(FFF!=null) FFF.ObsBon="Netiparit";
              if(BBB!=null) BBB.ObsBon="Netiparit";
              if(BBB2!=null) BBB2.ObsBon="Netiparit";
              return;
            }

            // Any exception thrown while connecting has already ended the method above; from here,
            // only the returned flag decides.
            AfiseazaLog("Conexiune - "+Dude.ToString());

            if(!Dude)
            {
              AfiseazaLog(@"Nu se poate tipari bonul fiscal !!!
Verificati conexiunea casei de marcat !");
              label20.Text="PRINTARE NEREUSITA !!!";
              if(FFF!=null) FFF.ObsBon="Netiparit";
              if(BBB!=null) BBB.ObsBon="Netiparit";
              if(BBB2!=null) BBB2.ObsBon="Netiparit";
              return;
            }

            AfiseazaLog("Se creeaza fisierul");
            Continut=new StringBuilder();

            // Record 48 opens the receipt. When CodT holds something other than "-", it adds "I"
            // and CodT with ';' removed; otherwise those fields are left empty.
            if(CodT.Text.Length>0 && CodT.Text!="-")
            {
              Continut.AppendLine("48,1[\t]0001[\t]1[\t]I[\t]"+CodT.Text.Replace(";","")+"[\t]");
            }
            else
            {
              Continut.AppendLine("48,1[\t]0001[\t]1[\t][\t][\t]");
            }
            // The configured header text goes out with true as the second argument, while product
            // names further down use false.
            if(DF.BFText.Length>0)
            {
              Continut.Append(DudeTextNefiscal(DF.BFText,true));
            }

            for(int i=0;i<Lista.Items.Count-2;i++)
              {
                decimal Cant=0;
                decimal Valoare=0;
                decimal ValoareR=0;
                try
                {
                  Cant=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[3].Text),3,MidpointRounding.AwayFromZero); //Citim cantitatea
                }
                catch
                {
                  AfiseazaLog("Nu se pot citi produsele din factura (cantitate invalida) !!!");
                  label20.Text="PRINTARE NEREUSITA !!!";
                  return;
                }
                if(Cant==0)
                {
                  continue;
                }
                decimal PretFTVA=0;
                //Citeste valoarea produsului
                try
                {
                  PretFTVA=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[9].Text),4,MidpointRounding.AwayFromZero); //Citim pretul
                  Valoare=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[5].Text),2,MidpointRounding.AwayFromZero); //Citim valoarea
                }
                catch
                {
                  AfiseazaLog("Nu se pot citi produsele din factura (valoare invalida) !!!");
                  label20.Text="PRINTARE NEREUSITA !!!";
                  return;
                }
                //TVA daca exista
                try { Valoare=Valoare+Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text),2,MidpointRounding.AwayFromZero); } catch { }
                //Valoarea reducerii daca exista
                try { ValoareR=Math.Round(Convert.ToDecimal(Lista.Items[i].SubItems[11].Text),2,MidpointRounding.AwayFromZero); } catch { }




                // This running total subtracts the reduction from the VAT-inclusive value. It must
                // stay above zero after every row, and it may not be exactly zero after the last
                // processed row (index Count-3). The COM server is stopped before returning.
                TotalBon=TotalBon+Valoare-ValoareR;

                if(TotalBon<0 || (TotalBon==0 && i==Lista.Items.Count-3))
                {
                  AfiseazaLog(@"Valoarea bonului fiscal trebuie sa fie tot timpul pozitiva (>0)  !!!
Dupa fiecare pozitie din bon valoarea pana la acel moment trebuie sa fie pozitiva.
Stornarile trebuie sa fie ultimele pozitii in bon!");
                  label20.Text="PRINTARE INCOMPLETA !!!";
                  AdaugaLog("BF : PRINTARE INCOMPLETA","S-au primit mesaje de eroare de la casa de marcat.");
                  try
                  {
                    DUDEService.StopCOMServer();
                  }
                  catch(Exception ee)
                  {
                    MessageBox.Show(this,ee.ToString());
                  }
                  return;
                }



                decimal PTVA=0;

                //Luam procentul de TVA

                try
                {
                  // PTVA is the rate GetCTVA derives from the VAT and value columns. It stays 0 if
                  // parsing or the call throws.
                  PTVA=Convert.ToDecimal(new Criptare().GetCTVA(Convert.ToDecimal(Lista.Items[i].SubItems[6].Text),Convert.ToDecimal(Lista.Items[i].SubItems[5].Text)));
                }
                catch {}

                //Pret ok (cu TVA)
                decimal VIF=0;
                // Example: price 8.4034 with PTVA 19 gives 8.4034*119/100 = 10.000046, rounded to
                // 10.00. For quantity 3 with value 30.00, VIF is 10.00; with any other value, VIF
                // is Valoare/Cant.
                if(Cant==Convert.ToDecimal("1"))
                {
                    VIF=Math.Round(Valoare/Cant,2,MidpointRounding.AwayFromZero);
                }
                else
                {
                  decimal PretFTVAI=0;
                  PretFTVAI=Math.Round(PretFTVA*(100+PTVA)/100,2,MidpointRounding.AwayFromZero);
                  // Math.Round without a mode uses banker's rounding, unlike the AwayFromZero
                  // rounding used elsewhere.
                  if(Math.Round(PretFTVAI*Cant,2)==Valoare)
                    VIF=PretFTVAI;
                  else
                    VIF=Math.Round(Valoare/Cant,2,MidpointRounding.AwayFromZero);
                }

                Cant=Math.Round(Cant,3,MidpointRounding.AwayFromZero);


                // A row with positive quantity, negative price and negative value becomes a record
                // 51 with type 4 and the value's magnitude, instead of an item line.
                if(Cant>0 && VIF<0 && Valoare<0)
                {
                    Continut.AppendLine("51,1[\t]1[\t]4[\t]"+Valoare.ToString("0.00").Replace(",",".").Replace("-","")+"[\t]");
                }
                else
                {
                  // A negative quantity with a positive price has both signs flipped, so the line
                  // is sent with a positive quantity and a negative price.
                  if(Cant<0 && VIF>0)
                  {
                    Cant=0-Cant;
                    VIF=0-VIF;
                  }
                  // The name passes through DudeScoateCaractere and is cut to 72 characters. The
                  // department falls back to "1". An empty or single-space unit defaults to "buc".
                  string Nume=DudeScoateCaractere(Lista.Items[i].SubItems[1].Text);



                  if(Nume.Length>72) Nume=Nume.Substring(0,72);

                  string Depss="1";
                  Depss=GetDepartament(Lista.Items[i].SubItems[1].Text.ToString(),"1");

                  string CodTVADD=GetCotaTVA(Lista.Items[i].SubItems[Lista.Columns.Count-1].Text.ToString(),"1",Lista.Items[i].SubItems[6].Text,Lista.Items[i].SubItems[5].Text);


                  string UMCC=Lista.Items[i].SubItems[2].Text;
                  if(UMCC=="" || UMCC==" ") UMCC="buc";
                  // With a reduction, record 49 carries type 4 and the reduction amount; otherwise
                  // those two fields are empty. Price is written with 2 decimals and quantity with
                  // 3.
                  if(ValoareR!=0)
                  {
                    Continut.AppendLine("49,"+Nume+"[\t]"+CodTVADD+"[\t]"+VIF.ToString("0.00").Replace(",",".")+"[\t]"+Cant.ToString("0.000").Replace(",",".")+"[\t]4[\t]"+ValoareR.ToString("0.00").Replace(",",".")+"[\t]"+Depss+"[\t]"+UMCC+"[\t]");
                  }
                  else
                  {
                    Continut.AppendLine("49,"+Nume+"[\t]"+CodTVADD+"[\t]"+VIF.ToString("0.00").Replace(",",".")+"[\t]"+Cant.ToString("0.000").Replace(",",".")+"[\t][\t][\t]"+Depss+"[\t]"+UMCC+"[\t]");
                  }

                }

                if(DF.BFProd=="DA")
                {
                  Continut.Append(DudeTextNefiscal(Lista.Items[i].SubItems[1].Text.ToString(),false));
                }
          }

            // Payments become record 53 in the order cash, card, ticket, cheque, other, with the
            // amount left empty when it is the only nonzero one. Record 56 ends the receipt.
            if(vcash!=0)
            {
              if((vcard+vtichet+vcec+valtap)==0)
                Continut.AppendLine("53,"+DF.BFPlataCash+"[\t][\t]");
              else
              Continut.AppendLine("53,"+DF.BFPlataCash+"[\t]"+vcash.ToString("0.00").Replace(",",".")+"[\t]");
            }

            if(vcard!=0)
            {
              if((vcash+vtichet+vcec+valtap)==0)
                Continut.AppendLine("53,"+DF.BFPlataCard+"[\t][\t]");
              else
              Continut.AppendLine("53,"+DF.BFPlataCard+"[\t]"+vcard.ToString("0.00").Replace(",",".")+"[\t]");
            }
            if(vtichet!=0)
            {
              if((vcash+vcard+vcec+valtap)==0)
                Continut.AppendLine("53,"+DF.BFPlataTichet+"[\t][\t]");
              else
              Continut.AppendLine("53,"+DF.BFPlataTichet+"[\t]"+vtichet.ToString("0.00").Replace(",",".")+"[\t]");
            }
            if(vcec!=0)
            {
              if((vcash+vcard+vtichet+valtap)==0)
                Continut.AppendLine("53,"+DF.BFPlataCec+"[\t][\t]");
              else
              Continut.AppendLine("53,"+DF.BFPlataCec+"[\t]"+vcec.ToString("0.00").Replace(",",".")+"[\t]");
            }
            if(valtap!=0)
            {
              if((vcash+vcard+vtichet+vcec)==0)
                Continut.AppendLine("53,"+DF.BFPlataAltaPlata+"[\t][\t]");
              else
              Continut.AppendLine("53,"+DF.BFPlataAltaPlata+"[\t]"+valtap.ToString("0.00").Replace(",",".")+"[\t]");
            }

            Continut.AppendLine("56");




          outPathF="";
          try
          {
            // The file name has one-second resolution, so two receipts built in the same second
            // share a name; the older file is deleted first.
            outPathF=DF.BFDir+"/BF"+DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss")+".txt";

            try
            {
              File.Delete(outPathF);
            }
            catch {}

            StreamWriter S=new StreamWriter(outPathF);
            S.Write(Continut);
            S.Close();
          }
          catch
          {
            AfiseazaLog("Eroare la salvarea fisierului : "+outPathF);
            AfiseazaLog("Nu se poate tipari bonul fiscal !!!");
            label20.Text="PRINTARE NEREUSITA !!!";
            AdaugaLog("BF : Printare Nereusita","Eroare la salvarea fisierului.");
            try
            {
              DUDEService.StopCOMServer();
            }
            catch(Exception eee)
            {
              MessageBox.Show(this,eee.ToString());
            }
            if(FFF!=null) FFF.ObsBon="Netiparit";
            if(BBB!=null) BBB.ObsBon="Netiparit";
            if(BBB2!=null) BBB2.ObsBon="Netiparit";
            return;
          }
          AfiseazaLog("Fisierul creeat : \n\n"+Continut.ToString()+"\n\n");
          AfiseazaLog("Se asteapta tiparirea bonului fiscal !!!");

          // The result of PrintBonFile alone decides success. The loop then waits up to 40 steps
          // of 500 ms while IsInCommand is true, and setting ss to 40 exits early.
          Dude=DUDEService.PrintBonFile(outPathF);
          for(int ss=0;ss<40;ss++)
          {
            Thread.Sleep(500);
            if(!DUDEService.IsInCommand()) ss=40;
          }

          // Both branches stop the COM server. Only the failure branch marks ObsBon as
          // "Netiparit".
          if(!Dude)
          {
            AfiseazaLog("S-au primit mesaje de eroare de la casa de marcat. E posibil sa nu se fi printat complet bonul fiscal !!!");
            label20.Text="PRINTARE INCOMPLETA !!!";
            AdaugaLog("BF : PRINTARE INCOMPLETA","S-au primit mesaje de eroare de la casa de marcat.");
            try
            {
              DUDEService.StopCOMServer();
            }
            catch(Exception ee)
            {
              MessageBox.Show(this,ee.ToString());
            }
            if(FFF!=null) FFF.ObsBon="Netiparit";
            if(BBB!=null) BBB.ObsBon="Netiparit";
            if(BBB2!=null) BBB2.ObsBon="Netiparit";
          }
          else
          {
            try
            {
              DUDEService.StopCOMServer();
            }
            catch(Exception ee)
            {
              MessageBox.Show(this,ee.ToString());
            }
            AfiseazaLog("S-a tiparit bonul fiscal !!!");
            label20.Text="Printare reusita !!!";
            AdaugaLog("BF : Printare OK","S-a tiparit bonul fiscal !!!");
            if(FFF!=null) FFF.ObsBon="Tiparit";
            if(BBB!=null) BBB.ObsBon="Tiparit";
            if(BBB2!=null) BBB2.ObsBon="Tiparit";
            if(!button3.Visible) Close();
          }

    }
  }
}
