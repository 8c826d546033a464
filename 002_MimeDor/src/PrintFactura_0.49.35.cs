using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using MimeDor;
using static btnQuadatixOnline.RapoarteFacturaOnline;

namespace MimeDor
{
  public partial class PrintFactura
  {
    /// <summary>
    /// Prints one page per call and keeps its state between calls in index, pagina and Culoare. A
    /// page is either the receipt, when a receipt number and series are set and index equals
    /// Lista.Count, or the next invoice page starting at Lista row index. Lista's last row holds
    /// the totals: [2] grand total, [5] value total, [6] VAT total, [11] discount total.
    /// </summary>
    private void Pdoc2222_PrintPageNew(object sender, PrintPageEventArgs e)
    {
      Program.TiparireMono(sender, e);
      Font font1 = new Font("Arial", 9f);
      Font font2 = new Font("Arial", 7f);
      Font font3 = new Font("Arial", 9f, FontStyle.Bold);
      Font font4 = new Font("Arial", 8f, FontStyle.Bold);
      Font font5 = new Font("Arial", 8f);
      Font font6 = new Font("Arial", 15f, FontStyle.Bold);
      Graphics graphics = e.Graphics;
      this.AdaugaXML((PdfSharp.Pdf.PdfDocument) null);
      SolidBrush solidBrush1 = new SolidBrush(Color.Black);
      SolidBrush solidBrush2 = new SolidBrush(Color.Black);
      // With excise duties on, the discount column is drawn in gray because it shows the excise
      // amounts instead; the per-page line and the totals labels change to match.
      if (this.DFe.Accize == "1")
        solidBrush2 = new SolidBrush(Color.Gray);
      Pen pen1 = new Pen((Brush) solidBrush1, 1f);
      // 3 / 2 gives a 1.5 px pen, used for the rounded boxes around the seller and buyer blocks.
      Pen pen2 = new Pen((Brush) solidBrush1, (float) Convert.ToDecimal(Convert.ToDecimal("3") / Convert.ToDecimal("2")));
      Pen pen3 = new Pen((Brush) solidBrush1, 2f);
      // For colour printing each copy gets its own line colour. Culoare 0 or 1 gives blue, then
      // the cycle is (Culoare - 1) % 3: 2 is red, 3 is green, 4 is blue, 5 is red again. Culoare
      // goes up once per page and back down before each continuation, so every page of one copy
      // keeps the same colour.
      if (this.DFe.PrintCol == "1")
      {
        if (this.Culoare != 0 && this.Culoare != 1 && (this.Culoare - 1) % 3 != 0)
        {
          if ((this.Culoare - 1) % 3 == 1)
            pen1 = new Pen((Brush) new SolidBrush(Color.Red), 1f);
          else if ((this.Culoare - 1) % 3 == 2)
            pen1 = new Pen((Brush) new SolidBrush(Color.Green), 1f);
        }
        else
          pen1 = new Pen((Brush) new SolidBrush(Color.Blue), 1f);
        // Every path that asks for another page of the same copy undoes this increment, so the
        // copy number only moves on when a copy is finished.
        ++this.Culoare;
      }
      StringFormat stringFormat1 = new StringFormat();
      stringFormat1.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat1.FormatFlags = StringFormatFlags.LineLimit;
      stringFormat1.Alignment = StringAlignment.Near;
      stringFormat1.LineAlignment = StringAlignment.Near;
      StringFormat stringFormat2 = new StringFormat();
      stringFormat2.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat2.FormatFlags = StringFormatFlags.LineLimit;
      stringFormat2.Alignment = StringAlignment.Far;
      stringFormat2.LineAlignment = StringAlignment.Near;
      StringFormat stringFormat3 = new StringFormat();
      stringFormat3.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat3.FormatFlags = StringFormatFlags.LineLimit;
      stringFormat3.Alignment = StringAlignment.Near;
      stringFormat3.LineAlignment = StringAlignment.Center;
      StringFormat stringFormat4 = new StringFormat();
      stringFormat4.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat4.FormatFlags = StringFormatFlags.LineLimit;
      stringFormat4.Alignment = StringAlignment.Center;
      stringFormat4.LineAlignment = StringAlignment.Center;
      StringFormat stringFormat5 = new StringFormat();
      stringFormat5.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat5.FormatFlags = StringFormatFlags.DirectionVertical;
      stringFormat5.Alignment = StringAlignment.Near;
      stringFormat5.LineAlignment = StringAlignment.Center;
      StringFormat stringFormat6 = new StringFormat();
      stringFormat6.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat6.FormatFlags = StringFormatFlags.DirectionVertical;
      stringFormat6.Alignment = StringAlignment.Center;
      stringFormat6.LineAlignment = StringAlignment.Center;
      StringFormat stringFormat7 = new StringFormat();
      stringFormat7.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat7.FormatFlags = StringFormatFlags.DirectionVertical;
      stringFormat7.Alignment = StringAlignment.Far;
      stringFormat7.LineAlignment = StringAlignment.Center;
      StringFormat stringFormat8 = new StringFormat();
      stringFormat8.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat8.FormatFlags = StringFormatFlags.LineLimit;
      stringFormat8.Alignment = StringAlignment.Near;
      stringFormat8.LineAlignment = StringAlignment.Far;
      StringFormat stringFormat9 = new StringFormat();
      stringFormat9.Trimming = StringTrimming.EllipsisCharacter;
      stringFormat9.FormatFlags = StringFormatFlags.LineLimit;
      stringFormat9.Alignment = StringAlignment.Far;
      stringFormat9.LineAlignment = StringAlignment.Center;
      Brush brush = (Brush) new SolidBrush(Color.FromName(this.DFe.CulFactura));
      // Receipt page. It is only reached after the invoice pages, because line 819 sets index to
      // Lista.Count before asking for the extra page.
      if (this.NumarChit != "" && this.SerieChit != "" && this.index == this.Lista.Count)
      {
        Decimal num1 = new Decimal();
        try
        {
          // The grand total may carry a currency suffix, so only the text before the first space
          // is parsed. For example "1190.00 RON" becomes 1190.00. If parsing fails the amount
          // stays 0 and the receipt still prints.
          string str = ((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString();
          int startIndex = str.IndexOf(' ');
          if (startIndex > 0)
            str = str.Substring(0, startIndex);
          num1 = Convert.ToDecimal(str);
        }
        catch
        {
        }
        Rectangle[] rects = new Rectangle[1]
        {
          new Rectangle(40, 200, 710, 20)
        };
        graphics.FillRectangles(brush, rects);
        try
        {
          // If conect.txt exists, its first line with "date.mid" removed becomes the base folder
          // for images. Otherwise the current directory is used.
          string path = Directory.GetCurrentDirectory() + "/";
          if (File.Exists(path + "\\conect.txt"))
          {
            StreamReader streamReader = new StreamReader(path + "\\conect.txt");
            string str = streamReader.ReadLine();
            if (str != null)
              path = str.Replace("date.mid", "");
            streamReader.Close();
          }
          // The stamp image is drawn at its own pixel size. A missing or unreadable file is
          // ignored by the empty catch so the page still prints.
          if (File.Exists(path + "File/st_" + this.DFe.IdFirma + ".jpg") && (this.DFe.PrintStA4 == "0" || this.DFe.PrintStA4 == "1"))
          {
            Image image = Image.FromFile(path + "File/st_" + this.DFe.IdFirma + ".jpg");
            graphics.DrawImage(image, 560, 97, image.Width, image.Height);
          }
        }
        catch
        {
        }
        Criptare criptare1 = new Criptare();
        if (this.DFe.PrintCol == "1")
        {
          // Steps back to the current copy's Culoare to get the same 1/2/3 number that chose the
          // pen colour, then restores it. Blue maps to 1, red to 2, green to 3.
          --this.Culoare;
          int num2 = 1;
          if (this.Culoare != 0 && this.Culoare != 1 && (this.Culoare - 1) % 3 != 0)
          {
            if ((this.Culoare - 1) % 3 == 1)
              num2 = 2;
            else if ((this.Culoare - 1) % 3 == 2)
              num2 = 3;
          }
          else
            num2 = 1;
          graphics.DrawString("Ex " + num2.ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 15, 70, 15), stringFormat3);
          ++this.Culoare;
        }
        rects[0] = new Rectangle(40, 30, 710, 60);
        graphics.FillRectangles(brush, rects);
        graphics.DrawLine(pen1, 40, 30, 750, 30);
        graphics.DrawLine(pen1, 40, 90, 750, 90);
        graphics.DrawLine(pen1, 40, 200, 750, 200);
        graphics.DrawLine(pen1, 40, 220, 750, 220);
        // The width of the receipt title is measured first so the company name and address boxes
        // can shrink by that much and not run under the title on the right.
        int val1 = Convert.ToInt32(graphics.MeasureString("Chitanta Nr : " + this.SerieChit + " " + this.NumarChit.PadLeft(this.DFe.NrC, '0'), font6).Width);
        graphics.DrawString(this.DFe.NumeFirma, font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 30, 700 - val1, 20), stringFormat1);
        string s1 = "C.I.F. : " + this.DFe.Cod + " Nr reg com : " + this.DFe.Reg + " Capital Social : " + this.DFe.Capital + "\nSediul : " + this.DFe.Sediul + " " + this.DFe.Judet;
        graphics.DrawString(s1, font5, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 50, 700 - val1, 40), stringFormat1);
        graphics.DrawString("Chitanta Nr : " + this.SerieChit + " " + this.NumarChit.PadLeft(this.DFe.NrC, '0'), font6, (Brush) solidBrush1, (RectangleF) new Rectangle(740 - val1 - 20, 40, val1 + 20, 20), stringFormat2);
        graphics.DrawString("Data : " + this.DataC.ToString("dd - MM - yyyy"), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(500, 70, 240, 20), stringFormat2);
        string s2 = "Am incasat de la : " + this.DFc.NumeFirma + " " + this.DFc.Cod + " " + this.DFc.Reg + " cu adresa : " + this.DFc.Sediul + " " + this.DFc.Judet + " suma de : " + criptare1.transf(num1) + " " + this.DFe.Mon + " " + this.TransfSuma(num1, this.DFe.Mon) + " reprezentand contravaloare factura " + this.SerieFac + " " + this.NumarFac.PadLeft(this.DFe.NrC, '0');
        graphics.DrawString(s2, font1, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 120, 700, 80), stringFormat1);
        if (this.UserL.Replace(" ", "") != "" && this.DFe.PersL != "0")
          graphics.DrawString(this.DFe.PersL + " : " + this.UserL, font1, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 200, 700, 20), stringFormat1);
        if (this.DFe.StampSemn == "DA")
          graphics.DrawString("Stampila si semnatura", font1, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 200, 700, 20), stringFormat2);
        // The receipt is the last page of the job, so the paging state is reset here for the next
        // print run.
        this.index = this.pagina = 0;
        this.CB.Load(6);
        // The barcode encodes the grand total text from the totals row.
        if (this.CB.PC == 1)
          this.PrinteazaCodDeBareFactura(graphics, ((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), 0);
      }
      else
      {
        Rectangle[] rects = new Rectangle[1]
        {
          new Rectangle(40, 986, 710, 60)
        };
        // The footer band from 986 to 1046 is filled before anything else so text and lines drawn
        // later sit on top of it.
        graphics.FillRectangles(brush, rects);
        // num1 is a vertical offset that stays 0 here. The header and background positions are
        // written relative to it.
        int num1 = 0;
        bool flag = false;
        try
        {
          string path = Directory.GetCurrentDirectory() + "/";
          if (File.Exists(path + "\\conect.txt"))
          {
            StreamReader streamReader = new StreamReader(path + "\\conect.txt");
            string str = streamReader.ReadLine();
            if (str != null)
              path = str.Replace("date.mid", "");
            streamReader.Close();
          }
          if (File.Exists(path + "File/f2__" + this.DFe.IdFirma + ".jpg") && (this.DFe.PrintF1A4 == "0" || this.DFe.PrintF1A4 == "1"))
          {
            Image image = Image.FromFile(path + "File/f2__" + this.DFe.IdFirma + ".jpg");
            // The full-page background is stretched to the paper size. PaperSize is in hundredths
            // of an inch, which matches the page units used for drawing.
            Bitmap bitmap = new Bitmap(image, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
            graphics.DrawImage((Image) bitmap, 0, 0);
            image.Dispose();
            bitmap.Dispose();
          }
          if (File.Exists(path + "File/" + this.DFe.Sigla))
          {
            Image image = Image.FromFile(path + "File/" + this.DFe.Sigla);
            // The logo is scaled down to at most 270 wide, then to at most 100 high, keeping its
            // proportions. For example 540x300 becomes 270x150, then 180x100. It is centred
            // vertically in the 100-unit band that starts at y 180.
            if (image.Width > 270)
              image = image.GetThumbnailImage(270, 270 * image.Height / image.Width, new Image.GetThumbnailImageAbort(this.Err), IntPtr.Zero);
            if (image.Height > 100)
              image = image.GetThumbnailImage(100 * image.Width / image.Height, 100, new Image.GetThumbnailImageAbort(this.Err), IntPtr.Zero);
            graphics.DrawImage(image, new Rectangle(40, 180 + (100 - image.Height) / 2, image.Width, image.Height));
            image.Dispose();
            flag = true;
          }
          // The middle image is always stretched to 682x577 at (40, 387), so it covers the item
          // table area no matter what its own proportions are.
          if (File.Exists(path + "File/f2_" + this.DFe.IdFirma + ".jpg") && (this.DFe.PrintF1A4 == "0" || this.DFe.PrintF1A4 == "1"))
          {
            Image image = Image.FromFile(path + "File/f2_" + this.DFe.IdFirma + ".jpg");
            Bitmap bitmap = new Bitmap(image, 682, 577);
            graphics.DrawImage((Image) bitmap, 40, 387);
            image.Dispose();
            bitmap.Dispose();
          }
          if (File.Exists(path + "File/st_" + this.DFe.IdFirma + ".jpg") && (this.DFe.PrintStA4 == "0" || this.DFe.PrintStA4 == "1"))
          {
            Image image = Image.FromFile(path + "File/st_" + this.DFe.IdFirma + ".jpg");
            graphics.DrawImage(image, 40, 986 + num1, image.Width, image.Height);
            image.Dispose();
          }
        }
        catch
        {
        }
        // Same copy-number logic as the receipt page: step back, read the number, step forward
        // again.
        if (this.DFe.PrintCol == "1")
        {
          --this.Culoare;
          int num13 = 1;
          if (this.Culoare != 0 && this.Culoare != 1 && (this.Culoare - 1) % 3 != 0)
          {
            if ((this.Culoare - 1) % 3 == 1)
              num13 = 2;
            else if ((this.Culoare - 1) % 3 == 2)
              num13 = 3;
          }
          else
            num13 = 1;
          graphics.DrawString("Ex " + num13.ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 38 + num1 + 1060, 735, 20), stringFormat3);
          ++this.Culoare;
        }
        if (this.DFe.FaraQuadatix != "1")
          graphics.DrawString("www.invoice-app.example", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(20, 38 + num1 + 1060, 735, 20), stringFormat2);
        // ObsSub "A" prints a large gray cancellation mark over the item area.
        if (this.DFc.ObsSub == "A")
        {
          Font font7 = new Font("Arial", 30f, FontStyle.Bold);
          SolidBrush solidBrush3 = new SolidBrush(Color.Gray);
          graphics.DrawString(this.FacturaExterna("A N U L A T"), font7, (Brush) solidBrush3, (RectangleF) new Rectangle(60, 700 + num1, 750, 80), stringFormat4);
        }
        string str1 = this.AfiseazaCont();
        // Every fixed label goes through FacturaExterna. Observation lines are added only when
        // they are not empty.
        string str2 = this.FacturaExterna("C.I.F. : ") + this.DFe.Cod + this.FacturaExterna("   Nr ord reg com : ") + this.DFe.Reg + this.FacturaExterna("\nSediul : ") + this.DFe.Sediul + this.FacturaExterna("   Judet : ") + this.DFe.Judet + str1 + this.FacturaExterna("\nCapital Social : ") + this.DFe.Capital;
        if (this.DFe.Obs1.Length > 0)
          str2 = str2 + "\n" + this.DFe.Obs1;
        if (this.DFe.Obs2.Length > 0)
          str2 = str2 + "\n" + this.DFe.Obs2;
        string str3 = this.FacturaExterna("Cumparator : ") + this.DFc.NumeFirma;
        // "PJ" prints the buyer's tax code and trade register number. Any other value prints
        // personal ID labels for the same two fields.
        string str4 = !(this.DFe.P == "PJ") ? str3 + this.FacturaExterna("\nCNP : ") + this.DFc.Cod + this.FacturaExterna("   C.I. : ") + this.DFc.Reg : str3 + this.FacturaExterna("\nC.I.F. : ") + this.DFc.Cod + this.FacturaExterna("   Nr ord reg com : ") + this.DFc.Reg;
        string s3 = str4 + this.FacturaExterna("\nSediul : ") + this.DFc.Sediul + this.FacturaExterna("   Judet : ") + this.DFc.Judet + this.FacturaExterna("\nCont : ") + this.DFc.Cont + this.FacturaExterna("\nBanca : ") + this.FacturaExterna(this.DFc.Banca) + this.FacturaExterna("\n" + this.DFc.Obs3);
        graphics.DrawString(this.DFe.NumeFirma.ToString(), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 20 + num1, 700, 20), stringFormat1);
        // The seller text starts at 9 pt and shrinks by 0.25 pt steps until it fits in 250 units
        // of height at width 360, but not below 6 pt. The buyer block uses the same font so the
        // two boxes look the same.
        float num3 = (float) Convert.ToDouble("9");
        Font font8 = new Font("Arial", num3);
        for (; (double) graphics.MeasureString(str2, font8, 360).Height > 250.0 && (double) num3 > 6.0; font8 = new Font("Arial", num3))
          num3 -= (float) Convert.ToDouble(1) / (float) Convert.ToDouble(4);
        graphics.DrawString(str2, font8, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 36 + num1, 360, 250), stringFormat1);
        graphics.DrawString(s3, font8, (Brush) solidBrush1, (RectangleF) new Rectangle(420, 20 + num1, 330, 250), stringFormat1);
        int num4 = 0;
        try
        {
          // The box height follows the taller block. The seller block gets 16 extra because it
          // starts 16 units lower, at y 36 instead of 20.
          num4 = Math.Max(16 + Convert.ToInt32(graphics.MeasureString(str2, font8, 360).Height), Convert.ToInt32(graphics.MeasureString(s3, font8, 330).Height));
          DrawRoundRect(graphics, pen2, 38f, (float) (20 + num1 - 2), 364f, (float) (num4 + 4), 10f);
          DrawRoundRect(graphics, pen2, 418f, (float) (20 + num1 - 2), 334f, (float) (num4 + 4), 10f);
        }
        catch
        {
        }
        // If the boxes reach below 180, meaning num4 is over 156, the series, number and date move
        // under the boxes on the left instead of the fixed slot at y 180 on the right. num1 then
        // holds the new top position.
        if (20 + num1 - 2 + num4 + 4 + 2 > 180)
        {
          num1 = 20 + num1 - 2 + num4 + 4 + 6;
          // An empty Lista prints only the labels, with blanks where the values would go.
          if (this.Lista.Count != 0)
          {
            graphics.DrawString(this.FacturaExterna("SERIA :") + this.SerieFac, font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1, 360, 17), stringFormat2);
            // The number label depends on the document title: an exact delivery note title, any
            // title containing "FACTURA", or a general label for everything else.
            if (this.DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
              graphics.DrawString(this.FacturaExterna("NR. AVIZ : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 17, 360, 17), stringFormat2);
            else if (this.DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
              graphics.DrawString(this.FacturaExterna("NR. FACTURII : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 17, 360, 17), stringFormat2);
            else
              graphics.DrawString(this.FacturaExterna("NR. : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 17, 360, 17), stringFormat2);
            if (this.DFe.OraFacturii == "DA")
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) : ") + this.DataF.ToString("dd - MM - yyyy   HH:mm:ss"), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 34, 360, 17), stringFormat2);
            else
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) : ") + this.DataF.ToString("dd - MM - yyyy"), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 34, 360, 17), stringFormat2);
          }
          else
          {
            graphics.DrawString(this.FacturaExterna("SERIA :  "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1, 360, 17), stringFormat2);
            if (this.DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
              graphics.DrawString(this.FacturaExterna("NR. AVIZ :   "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 17, 360, 17), stringFormat2);
            else if (this.DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
              graphics.DrawString(this.FacturaExterna("NR. FACTURII :   "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 17, 360, 17), stringFormat2);
            else
              graphics.DrawString(this.FacturaExterna("NR. :   "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 17, 360, 17), stringFormat2);
            if (this.DFe.OraFacturii == "DA")
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) :   "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 34, 360, 17), stringFormat2);
            else
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) :   "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, num1 + 34, 360, 17), stringFormat2);
          }
          // NrZileSc -1 means no due date is printed.
          if (this.DFe.NrZileSc != -1)
            graphics.DrawString(this.FacturaExterna("Data Scadenta : ") + this.DFc.DP.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(490, num1, 260, 17), stringFormat2);
          if (this.DFe.ModPl == "1" && this.DFc.MP.ToString() != "")
            graphics.DrawString(this.FacturaExterna("Modalitate Plata : ") + this.DFc.MP.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(490, num1 + 17, 260, 17), stringFormat2);
        }
        else
        {
          if (this.Lista.Count != 0)
          {
            graphics.DrawString(this.FacturaExterna("SERIA :") + this.SerieFac, font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 180, 260, 17), stringFormat2);
            if (this.DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
              graphics.DrawString(this.FacturaExterna("NR. AVIZ : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 197, 260, 17), stringFormat2);
            else if (this.DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
              graphics.DrawString(this.FacturaExterna("NR. FACTURII : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 197, 260, 17), stringFormat2);
            else
              graphics.DrawString(this.FacturaExterna("NR. : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 197, 260, 17), stringFormat2);
            if (this.DFe.OraFacturii == "DA")
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) : ") + this.DataF.ToString("dd - MM - yyyy   HH:mm:ss"), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(440, 214, 310, 17), stringFormat2);
            else
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) : ") + this.DataF.ToString("dd - MM - yyyy"), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 214, 260, 17), stringFormat2);
          }
          else
          {
            graphics.DrawString(this.FacturaExterna("SERIA  :  "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 180, 260, 17), stringFormat2);
            if (this.DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
              graphics.DrawString(this.FacturaExterna("NR. AVIZ  :  "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 197, 260, 17), stringFormat2);
            else if (this.DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
              graphics.DrawString(this.FacturaExterna("NR. FACTURII  :  "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 197, 260, 17), stringFormat2);
            else
              graphics.DrawString(this.FacturaExterna("NR. :  "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 197, 260, 17), stringFormat2);
            if (this.DFe.OraFacturii == "DA")
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an)  :  "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 214, 260, 17), stringFormat2);
            else
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an)  :  "), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 214, 260, 17), stringFormat2);
          }
          if (this.DFe.NrZileSc != -1)
            graphics.DrawString(this.FacturaExterna("Data Scadenta : ") + this.DFc.DP.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 231, 260, 17), stringFormat2);
          if (this.DFe.ModPl == "1" && this.DFc.MP.ToString() != "")
            graphics.DrawString(this.FacturaExterna("Modalitate Plata : ") + this.DFc.MP.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(490, 248, 260, 17), stringFormat2);
        }
        graphics.DrawString(this.FacturaExterna(this.DFe.Titlu), font6, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 285, 697, 30), stringFormat1);
        // num5 pushes the table header 30 units down. The first item row starts at 356 + 30 = 386.
        int num5 = 30;
        graphics.DrawString(this.ScrieCotaTVA(this.DFc.TVA, this.DFe.TvaIncasare) + "     " + this.GetCurs(this.Lista), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 260 + num5, 710, 30), stringFormat2);
        Rectangle[] rects1 = new Rectangle[1]
        {
          new Rectangle(40, 279 + num5, 710, 77)
        };
        graphics.FillRectangles(brush, rects1);
        Decimal num6 = new Decimal();
        try
        {
          // The discount total in the totals row chooses the column layout. A value that is not
          // zero gives the layout with a discount column. Zero, or text that cannot be parsed,
          // gives the layout with an EAN code column. Text with a suffix is parsed up to the first
          // space.
          num6 = Convert.ToDecimal(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString());
        }
        catch
        {
          try
          {
            if (((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
            {
              try
              {
                num6 = Convert.ToDecimal(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString().IndexOf(' ')));
              }
              catch
              {
              }
            }
          }
          catch
          {
          }
        }
        graphics.DrawLine(pen1, 40, 279 + num5, 750, 279 + num5);
        graphics.DrawLine(pen1, 40, 279 + num5 + 65, 750, 279 + num5 + 65);
        graphics.DrawLine(pen1, 40, 279 + num5 + 77, 750, 279 + num5 + 77);
        // The small digits under each header are column numbers. They are drawn in a 12-unit strip
        // below the 65-unit header.
        if (num6 != new Decimal())
        {
          graphics.DrawString("0", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 344 + num5, 30, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Nr. crt."), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 279 + num5, 30, 65), stringFormat4);
          graphics.DrawString("1", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(70, 344 + num5, 86, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Cod Produs"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(70, 279 + num5, 86, 65), stringFormat4);
          graphics.DrawString("2", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(156, 344 + num5, 197, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Denumirea produselor sau a serviciilor"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(156, 279 + num5, 197, 65), stringFormat4);
          graphics.DrawString("3", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(353, 344 + num5, 50, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("U.M."), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(353, 279 + num5, 50, 65), stringFormat4);
          graphics.DrawString("4", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(403, 344 + num5, 50, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Cant"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(403, 279 + num5, 50, 65), stringFormat4);
        }
        else
        {
          graphics.DrawString("0", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 344 + num5, 30, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Nr. crt."), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 279 + num5, 30, 65), stringFormat4);
          graphics.DrawString("1", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(70, 344 + num5, 80, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Cod Produs EAN"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(70, 279 + num5, 80, 65), stringFormat4);
          graphics.DrawString("2", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(150, 344 + num5, 80, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Cod Produs"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(150, 279 + num5, 80, 65), stringFormat4);
          graphics.DrawString("3", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(230, 344 + num5, 148, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Denumirea produselor sau a serviciilor"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(230, 279 + num5, 148, 65), stringFormat4);
          graphics.DrawString("4", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(378, 344 + num5, 45, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("U.M."), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(378, 279 + num5, 45, 65), stringFormat4);
          graphics.DrawString("5", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(423, 344 + num5, 45, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Cant"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(423, 279 + num5, 45, 65), stringFormat4);
        }
        // A seller that does not pay VAT has no VAT column. Price, value and discount get wider
        // cells instead.
        if (this.DFe.TVA == "Neplatitor de TVA")
        {
          if (num6 != new Decimal())
          {
            graphics.DrawString("5", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 344 + num5, 100, 12), stringFormat4);
            graphics.DrawString(this.FacturaExterna("Pret unitar"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 279 + num5, 100, 25), stringFormat4);
            graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 324 + num5, 100, 20), stringFormat4);
            graphics.DrawString("6", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 344 + num5, 100, 12), stringFormat4);
            graphics.DrawString(this.FacturaExterna("Valoarea"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 279 + num5, 100, 45), stringFormat4);
            graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 324 + num5, 100, 20), stringFormat4);
            graphics.DrawString("7", font2, (Brush) solidBrush2, (RectangleF) new Rectangle(653, 344 + num5, 97, 12), stringFormat4);
            graphics.DrawString(this.FacturaExterna("Discount"), font4, (Brush) solidBrush2, (RectangleF) new Rectangle(653, 279 + num5, 97, 45), stringFormat4);
            graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush2, (RectangleF) new Rectangle(653, 324 + num5, 97, 20), stringFormat4);
          }
          else
          {
            graphics.DrawString("5", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 344 + num5, 148, 12), stringFormat4);
            graphics.DrawString(this.FacturaExterna("Pret unitar"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 279 + num5, 148, 25), stringFormat4);
            graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 324 + num5, 148, 20), stringFormat4);
            graphics.DrawString("6", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(601, 344 + num5, 149, 12), stringFormat4);
            graphics.DrawString(this.FacturaExterna("Valoarea"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(601, 279 + num5, 149, 45), stringFormat4);
            graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(601, 324 + num5, 149, 20), stringFormat4);
          }
        }
        else if (num6 != new Decimal())
        {
          graphics.DrawString("5", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 344 + num5, 75, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Pret unitar"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 279 + num5, 75, 25), stringFormat4);
          graphics.DrawString(this.FacturaExterna("(fara T.V.A.)"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 299 + num5, 75, 20), stringFormat4);
          graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 324 + num5, 75, 20), stringFormat4);
          graphics.DrawString("6", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(528, 344 + num5, 60, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Valoarea"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(528, 279 + num5, 80, 45), stringFormat4);
          graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(528, 324 + num5, 70, 20), stringFormat4);
          graphics.DrawString("7", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(598, 344 + num5, 70, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Valoarea T.V.A."), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(598, 279 + num5, 70, 45), stringFormat4);
          graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(598, 324 + num5, 70, 20), stringFormat4);
          // " 8" and "9" share one cell. The discount percent is aligned left and the discount
          // amount right, as the row cells do.
          graphics.DrawString(" 8", font2, (Brush) solidBrush2, (RectangleF) new Rectangle(668, 344 + num5, 82, 12), stringFormat3);
          graphics.DrawString("9   .", font2, (Brush) solidBrush2, (RectangleF) new Rectangle(668, 344 + num5, 82, 12), stringFormat9);
          graphics.DrawString(this.FacturaExterna("Discount"), font4, (Brush) solidBrush2, (RectangleF) new Rectangle(668, 279 + num5, 82, 45), stringFormat4);
          graphics.DrawString("%", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(668, 324 + num5, 82, 20), stringFormat3);
          graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush2, (RectangleF) new Rectangle(668, 324 + num5, 82, 20), stringFormat9);
        }
        else
        {
          graphics.DrawString("6", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(468, 344 + num5, 95, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Pret unitar"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(468, 279 + num5, 95, 25), stringFormat4);
          graphics.DrawString(this.FacturaExterna("(fara T.V.A.)"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(468, 299 + num5, 95, 20), stringFormat4);
          graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(468, 324 + num5, 95, 20), stringFormat4);
          graphics.DrawString("7", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(563, 344 + num5, 95, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Valoarea"), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(563, 279 + num5, 95, 45), stringFormat4);
          graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(563, 324 + num5, 95, 20), stringFormat4);
          graphics.DrawString("8", font2, (Brush) solidBrush1, (RectangleF) new Rectangle(658, 344 + num5, 92, 12), stringFormat4);
          graphics.DrawString(this.FacturaExterna("Valoarea T.V.A."), font4, (Brush) solidBrush1, (RectangleF) new Rectangle(658, 279 + num5, 92, 45), stringFormat4);
          graphics.DrawString("-" + this.DFe.Mon + "-", font4, (Brush) solidBrush1, (RectangleF) new Rectangle(658, 324 + num5, 92, 20), stringFormat4);
        }
        int num2 = 0;
        bool flag1 = true;
        // totalPages is worked out before the loop so each page can print "Pagina n/total".
        // Per-page sums are only gathered when there is more than one page.
        int totalPages = this.NumarPagini(graphics, font2, font5, 30);
        Decimal num7 = new Decimal();
        int num8 = 0;
        // When the observations are printed, their line count is kept free under the last item, so
        // a page break can move that item to the next page together with them.
        if (this.DFe.ObservatiiFactura == "1")
          num8 = this.NumarRanduri(graphics, font2, this.DFe.ObsSub, 710, 20);
        Decimal num9 = new Decimal();
        Decimal num10 = new Decimal();
        // Item rows run from the saved index up to Lista.Count - 3. The last two rows are not
        // items, and the last one holds the totals.
        for (int index = this.index; index < this.Lista.Count - 2; ++index)
        {
          // A row is as many 20-unit lines as its longer cell needs: the product text at width 148
          // or the VAT text at width 92.
          int num11 = Math.Max(this.NumarRanduri(graphics, font2, this.GetProdus(((ArrayList) this.Lista[index])[0].ToString(), ((ArrayList) this.Lista[index])[1].ToString(), "", "", ((ArrayList) this.Lista[index])[3].ToString(), ((ArrayList) this.Lista[index])[5].ToString(), ((ArrayList) this.Lista[index])[6].ToString()), 148, 20), this.NumarRanduri(graphics, font5, ((ArrayList) this.Lista[index])[6].ToString(), 92, 20));
          int num12 = 0;
          if (index == this.Lista.Count - 3)
            num12 = num8;
          // A row that would end below 986 starts a new page. For example, 30 single-line rows end
          // exactly at 386 + 20 * 30 = 986 and fit, but a 31st row breaks.
          if (356 + 20 * num2 + num5 + 20 * (num11 + num12) > 986)
          {
            // The next call starts again at this row, so it is printed on the next page and not
            // skipped.
            this.index = index;
            ++this.pagina;
            if (this.DFe.Accize == "1")
              graphics.DrawString("Total  Valoare/pagina : " + num7.ToString() + "     TVA : " + num9.ToString() + "     Accize : " + num10.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(20, 1043, 735, 20), stringFormat2);
            else
              graphics.DrawString("Total  Valoare/pagina : " + num7.ToString() + "     TVA : " + num9.ToString() + "     Discount : " + num10.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(20, 1043, 735, 20), stringFormat2);
            // The page total is value plus VAT minus the discount or excise sum. It is printed
            // under the separate sums.
            num7 = num7 + num9 - num10;
            graphics.DrawString("Total pagina : " + num7.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(20, 1063, 735, 20), stringFormat2);
            graphics.DrawString("Pagina " + this.pagina.ToString() + "/" + totalPages.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(20, 1083, 735, 20), stringFormat2);
            e.HasMorePages = true;
            // Undoes the Culoare increment so the continuation page uses this copy's colour.
            --this.Culoare;
            return;
          }
          // Odd rows get a background band as tall as the row.
          if (index % 2 == 1)
          {
            rects1[0] = new Rectangle(40, 356 + 20 * num2 + num5, 710, 20 * num11);
            graphics.FillRectangles(brush, rects1);
          }
          string s1 = "";
          // The product code cell shows column 7 or column 13 depending on which code options are
          // on, and stays empty if none are.
          if (this.DFe.CodProdus == "DA" || this.DFe.CodProdusDupa == "DA")
            s1 = ((ArrayList) this.Lista[index])[7].ToString();
          else if (this.DFe.AltCodProdus == "DA" || this.DFe.AltCodProdusDupa == "DA")
            s1 = ((ArrayList) this.Lista[index])[13].ToString();
          if (num6 != new Decimal())
          {
            graphics.DrawString(((ArrayList) this.Lista[index])[0].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 356 + 20 * num2 + num5, 30, 20 * num11), stringFormat4);
            graphics.DrawString(s1, font2, (Brush) solidBrush1, (RectangleF) new Rectangle(73, 356 + 20 * num2 + num5, 86, 20 * num11), stringFormat3);
            graphics.DrawString(this.GetProdus(((ArrayList) this.Lista[index])[0].ToString(), ((ArrayList) this.Lista[index])[1].ToString(), "", "", ((ArrayList) this.Lista[index])[3].ToString(), ((ArrayList) this.Lista[index])[5].ToString(), ((ArrayList) this.Lista[index])[6].ToString()), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(159, 356 + 20 * num2 + num5, 194, 20 * num11), stringFormat3);
            graphics.DrawString(((ArrayList) this.Lista[index])[2].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(353, 356 + 20 * num2 + num5, 50, 20 * num11), stringFormat4);
            // Quantities of 6 or more characters use the smaller font so they fit the narrow cell.
            if (((ArrayList) this.Lista[index])[3].ToString().Length >= 6)
              graphics.DrawString(((ArrayList) this.Lista[index])[3].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(398, 356 + 20 * num2 + num5, 60, 20 * num11), stringFormat4);
            else
              graphics.DrawString(((ArrayList) this.Lista[index])[3].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(403, 356 + 20 * num2 + num5, 50, 20 * num11), stringFormat4);
          }
          else
          {
            graphics.DrawString(((ArrayList) this.Lista[index])[0].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 356 + 20 * num2 + num5, 30, 20 * num11), stringFormat4);
            graphics.DrawString(s1, font2, (Brush) solidBrush1, (RectangleF) new Rectangle(73, 356 + 20 * num2 + num5, 80, 20 * num11), stringFormat3);
            graphics.DrawString(((ArrayList) this.Lista[index])[13].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(153, 356 + 20 * num2 + num5, 80, 20 * num11), stringFormat3);
            graphics.DrawString(this.GetProdus(((ArrayList) this.Lista[index])[0].ToString(), ((ArrayList) this.Lista[index])[1].ToString(), "", "", ((ArrayList) this.Lista[index])[3].ToString(), ((ArrayList) this.Lista[index])[5].ToString(), ((ArrayList) this.Lista[index])[6].ToString()), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(233, 356 + 20 * num2 + num5, 148, 20 * num11), stringFormat3);
            graphics.DrawString(((ArrayList) this.Lista[index])[2].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(378, 356 + 20 * num2 + num5, 45, 20 * num11), stringFormat4);
            if (((ArrayList) this.Lista[index])[3].ToString().Length >= 6)
              graphics.DrawString(((ArrayList) this.Lista[index])[3].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(423, 356 + 20 * num2 + num5, 45, 20 * num11), stringFormat4);
            else
              graphics.DrawString(((ArrayList) this.Lista[index])[3].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(423, 356 + 20 * num2 + num5, 45, 20 * num11), stringFormat4);
          }
          if (this.DFe.TVA == "Neplatitor de TVA")
          {
            if (num6 != new Decimal())
            {
              graphics.DrawString(((ArrayList) this.Lista[index])[4].ToString(), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 356 + 20 * num2 + num5, 100, 20 * num11), stringFormat4);
              graphics.DrawString(((ArrayList) this.Lista[index])[5].ToString(), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 356 + 20 * num2 + num5, 100, 20 * num11), stringFormat4);
              graphics.DrawString(((ArrayList) this.Lista[index])[11].ToString(), font5, (Brush) solidBrush2, (RectangleF) new Rectangle(653, 356 + 20 * num2 + num5, 97, 20 * num11), stringFormat4);
              // Rows with an empty column 1 are left out of the page sums. Values that cannot be
              // parsed are skipped.
              if (totalPages > 1 && ((ArrayList) this.Lista[index])[1].ToString().Length > 0)
              {
                try
                {
                  num7 += Convert.ToDecimal(((ArrayList) this.Lista[index])[5].ToString());
                  num10 += Convert.ToDecimal(((ArrayList) this.Lista[index])[11].ToString());
                }
                catch
                {
                }
              }
            }
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[index])[4].ToString(), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 356 + 20 * num2 + num5, 148, 20 * num11), stringFormat4);
              graphics.DrawString(((ArrayList) this.Lista[index])[5].ToString(), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(601, 356 + 20 * num2 + num5, 149, 20 * num11), stringFormat4);
              if (totalPages > 1 && ((ArrayList) this.Lista[index])[1].ToString().Length > 0)
              {
                try
                {
                  num7 += Convert.ToDecimal(((ArrayList) this.Lista[index])[5].ToString());
                }
                catch
                {
                }
              }
            }
          }
          else if (num6 != new Decimal())
          {
            // A VAT cell "INCLUS" replaces the unit price with "-". Any other row clears flag1,
            // which then blocks the "Inclus" label in the totals.
            if (((ArrayList) this.Lista[index])[6].ToString().ToUpper() == "INCLUS")
              graphics.DrawString("-", font5, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 356 + 20 * num2 + num5, 75, 20 * num11), stringFormat4);
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[index])[4].ToString(), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(453, 356 + 20 * num2 + num5, 75, 20 * num11), stringFormat4);
              flag1 = false;
            }
            graphics.DrawString(((ArrayList) this.Lista[index])[5].ToString(), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(528, 356 + 20 * num2 + num5, 70, 20 * num11), stringFormat4);
            graphics.DrawString(this.FacturaExterna(((ArrayList) this.Lista[index])[6].ToString()), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(598, 356 + 20 * num2 + num5, 70, 20 * num11), stringFormat4);
            graphics.DrawString(this.FacturaExterna(((ArrayList) this.Lista[index])[12].ToString()), font5, (Brush) solidBrush2, (RectangleF) new Rectangle(668, 356 + 20 * num2 + num5, 82, 20 * num11), stringFormat3);
            graphics.DrawString(this.FacturaExterna(((ArrayList) this.Lista[index])[11].ToString()), font5, (Brush) solidBrush2, (RectangleF) new Rectangle(668, 356 + 20 * num2 + num5, 82, 20 * num11), stringFormat9);
            if (totalPages > 1 && ((ArrayList) this.Lista[index])[1].ToString().Length > 0)
            {
              try
              {
                num7 += Convert.ToDecimal(((ArrayList) this.Lista[index])[5].ToString());
                // A VAT cell with a suffix adds only the part before the first space. A suffix
                // that cannot be parsed adds nothing, and the discount amount on the next line is
                // still added.
                if (((ArrayList) this.Lista[index])[6].ToString().IndexOf(" ") > 0)
                {
                  try
                  {
                    num9 += Convert.ToDecimal(((ArrayList) this.Lista[index])[6].ToString().Substring(0, ((ArrayList) this.Lista[index])[6].ToString().IndexOf(" ")));
                  }
                  catch
                  {
                  }
                }
                else
                  num9 += Convert.ToDecimal(((ArrayList) this.Lista[index])[6].ToString());
                num10 += Convert.ToDecimal(((ArrayList) this.Lista[index])[11].ToString());
              }
              catch
              {
              }
            }
          }
          else
          {
            if (((ArrayList) this.Lista[index])[6].ToString().ToUpper() == "INCLUS")
              graphics.DrawString("-", font5, (Brush) solidBrush1, (RectangleF) new Rectangle(468, 356 + 20 * num2 + num5, 95, 20 * num11), stringFormat4);
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[index])[4].ToString(), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(468, 356 + 20 * num2 + num5, 95, 20 * num11), stringFormat4);
              flag1 = false;
            }
            graphics.DrawString(((ArrayList) this.Lista[index])[5].ToString(), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(563, 356 + 20 * num2 + num5, 95, 20 * num11), stringFormat4);
            graphics.DrawString(this.FacturaExterna(((ArrayList) this.Lista[index])[6].ToString()), font5, (Brush) solidBrush1, (RectangleF) new Rectangle(658, 356 + 20 * num2 + num5, 92, 20 * num11), stringFormat4);
            if (totalPages > 1 && ((ArrayList) this.Lista[index])[1].ToString().Length > 0)
            {
              try
              {
                num7 += Convert.ToDecimal(((ArrayList) this.Lista[index])[5].ToString());
                if (((ArrayList) this.Lista[index])[6].ToString().IndexOf(" ") > 0)
                {
                  try
                  {
                    num9 += Convert.ToDecimal(((ArrayList) this.Lista[index])[6].ToString().Substring(0, ((ArrayList) this.Lista[index])[6].ToString().IndexOf(" ")));
                  }
                  catch
                  {
                  }
                }
                else
                  num9 += Convert.ToDecimal(((ArrayList) this.Lista[index])[6].ToString());
              }
              catch
              {
              }
            }
          }
          num2 += num11;
        }
        // The observation text is anchored to the bottom of the space left below the items, which
        // is 30 row heights less the rows used.
        if (this.DFe.ObservatiiFactura == "1")
        {
          if (this.DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
            graphics.DrawString(this.DFe.Obs3P, this.fmo, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 356 + 20 * num2 + num5, 710, 20 * (30 - num2)), stringFormat8);
          else if (this.DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
            graphics.DrawString(this.DFe.Obs3A, this.fmo, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 356 + 20 * num2 + num5, 710, 20 * (30 - num2)), stringFormat8);
          else
            graphics.DrawString(this.DFe.ObsSub, this.fmo, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 356 + 20 * num2 + num5, 710, 20 * (30 - num2)), stringFormat8);
        }
        // A page number is only printed on this last page if an earlier page was printed, that is
        // when index was moved off 0.
        if (this.index != 0)
        {
          ++this.pagina;
          graphics.DrawString("Pagina " + this.pagina.ToString() + "/" + totalPages.ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(20, 1083, 735, 20), stringFormat2);
        }
        // From here the totals are placed with num5 = 510, so 476 + 510 = 986 is the top of the
        // footer band. The stamp and signature lines land at 529 + 510 - 400 + 440 = 1079.
        num5 = 510;
        graphics.DrawLine(pen1, 40, 986, 750, 986);
        graphics.DrawLine(pen1, 40, 1046, 750, 1046);
        if (this.DFe.TVA == "Neplatitor de TVA")
        {
          // DP "0" gives the plain totals layout. Any other value adds the shipping text, the
          // delegate name and the delegate ID with a signature line next to the totals.
          if (this.DFe.DP == "0")
          {
            graphics.DrawString(this.FacturaExterna("TOTAL"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(43, 476 + num5, 513, 20), stringFormat3);
            if (this.DFe.StampSemn == "DA")
              graphics.DrawString(this.FacturaExterna("Stampila si semnatura"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 529 + num5 - 400 + 440, 220, 20), stringFormat1);
          }
          else
          {
            graphics.DrawString(this.FacturaExterna("TOTAL"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(43, 476 + num5, 513, 60), stringFormat9);
            graphics.DrawString(this.FacturaExterna(this.DFe.DPText), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 476 + num5, 100, 60), stringFormat1);
            graphics.DrawString(this.FacturaExterna("Numele Delegatului : ") + this.DFc.Obs1.ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(143, 476 + num5, 260, 15), stringFormat1);
            graphics.DrawString(this.FacturaExterna("Act Delegat : ") + this.DFc.Obs2.ToString() + this.FacturaExterna("\nSemnatura : "), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(143, 476 + num5 + 15, 260, 45), stringFormat1);
          }
        }
        else if (this.DFe.DP == "0")
        {
          if (num6 != new Decimal() && this.DFe.Accize == "1")
          {
            graphics.DrawString(this.FacturaExterna("TOTAL"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(43, 476 + num5, 513, 10), stringFormat3);
            graphics.DrawString(this.FacturaExterna("din care accize"), font2, (Brush) new SolidBrush(Color.Gray), (RectangleF) new Rectangle(43, 476 + num5 + 10, 513, 10), stringFormat3);
          }
          else
            graphics.DrawString(this.FacturaExterna("TOTAL"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(43, 476 + num5, 513, 20), stringFormat3);
          graphics.DrawString(this.FacturaExterna("TOTAL GENERAL"), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 496 + num5, 513, 20), stringFormat3);
          if (this.DFe.StampSemn == "DA")
            graphics.DrawString(this.FacturaExterna("Stampila si semnatura"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 529 + num5 - 400 + 440, 220, 20), stringFormat1);
        }
        else
        {
          if (num6 != new Decimal() && this.DFe.Accize == "1")
          {
            graphics.DrawString(this.FacturaExterna("TOTAL"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(43, 476 + num5, 503, 15), stringFormat9);
            graphics.DrawString(this.FacturaExterna("din care accize"), font2, (Brush) new SolidBrush(Color.Gray), (RectangleF) new Rectangle(43, 476 + num5 + 15, 503, 15), stringFormat9);
          }
          else
            graphics.DrawString(this.FacturaExterna("TOTAL"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(43, 476 + num5, 503, 30), stringFormat9);
          graphics.DrawString(this.FacturaExterna("TOTAL GENERAL"), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 506 + num5, 503, 30), stringFormat9);
          graphics.DrawLine(pen1, 403, 1016, 750, 1016);
          graphics.DrawString(this.FacturaExterna(this.DFe.DPText), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 476 + num5, 100, 60), stringFormat1);
          graphics.DrawString(this.FacturaExterna("Numele Delegatului : ") + this.DFc.Obs1.ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(143, 476 + num5, 260, 15), stringFormat1);
          graphics.DrawString(this.FacturaExterna("Act Delegat : ") + this.DFc.Obs2.ToString() + this.FacturaExterna("\nSemnatura : "), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(143, 476 + num5 + 15, 260, 45), stringFormat1);
        }
        string s2 = "";
        if (this.UserL.Replace(" ", "") != "" && this.DFe.PersL != "0")
        {
          // When Ex1 has entries a fixed delivery-person label is used. Otherwise the label comes
          // from PersL.
          if (this.Ex1.Count > 0)
            s2 = s2 + this.FacturaExterna("Persoana livrare : ") + this.UserL;
          else
            s2 = s2 + this.DFe.PersL + " : " + this.UserL;
        }
        if (this.DFe.SdP.ToString() == "DA")
          s2 += this.FacturaExterna("                    Semnatura de primire : ..............");
        graphics.DrawString(s2, font2, (Brush) solidBrush1, (RectangleF) new Rectangle(40, 480 + num5 - 400 + 440 + 20, 520, 30), stringFormat1);
        Criptare criptare = new Criptare();
        if (this.Lista.Count != 0)
        {
          if (this.DFe.TVA == "Neplatitor de TVA")
          {
            if (this.DFe.DP == "0")
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(601, 476 + num5, 149, 20), stringFormat4);
            else
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(601, 476 + num5, 149, 60), stringFormat4);
          }
          else if (this.DFe.DP == "0")
          {
            if (num6 != new Decimal())
            {
              // CalculeazaDiscount fills Total1 and Total2. If they are not zero, each cell shows
              // two lines: the stored total and the computed one below it. With excise on, the
              // computed one is the smaller gray line.
              this.CalculeazaDiscount();
              if (this.Total1 != new Decimal())
              {
                if (this.DFe.Accize == "1")
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(538, 476 + num5, 80, 10), stringFormat4);
                  graphics.DrawString(this.Total1.ToString("0.00"), font2, (Brush) new SolidBrush(Color.Gray), (RectangleF) new Rectangle(538, 476 + num5 + 10, 80, 10), stringFormat4);
                }
                else
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(538, 476 + num5, 80, 10), stringFormat4);
                  graphics.DrawString(this.Total1.ToString("0.00"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(538, 476 + num5 + 10, 80, 10), stringFormat4);
                }
              }
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(538, 476 + num5, 80, 20), stringFormat4);
              // "Inclus" only replaces the VAT total when no row showed a unit price and the VAT
              // total with separators removed is "0", such as "0" or "0.00" shown as "000" would
              // not match, only a single zero does.
              if (flag1 && ((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                graphics.DrawString(this.FacturaExterna("Inclus"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5, 80, 20), stringFormat4);
              else if (this.Total2 != new Decimal())
              {
                if (this.DFe.Accize == "1")
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5, 80, 10), stringFormat4);
                  graphics.DrawString(this.Total2.ToString("0.00"), font2, (Brush) new SolidBrush(Color.Gray), (RectangleF) new Rectangle(618, 476 + num5 + 10, 80, 10), stringFormat4);
                }
                else
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5, 80, 10), stringFormat4);
                  graphics.DrawString(this.Total2.ToString("0.00"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5 + 10, 80, 10), stringFormat4);
                }
              }
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5, 80, 20), stringFormat4);
              // The discount cell takes half height only when the computed totals are shown, so it
              // lines up with the first line of the cells next to it.
              if (this.Total1 + this.Total2 != new Decimal())
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString(), font2, (Brush) solidBrush2, (RectangleF) new Rectangle(698, 476 + num5, 52, 10), stringFormat4);
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString(), font2, (Brush) solidBrush2, (RectangleF) new Rectangle(698, 476 + num5, 52, 20), stringFormat4);
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 496 + num5, 197, 20), stringFormat4);
            }
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 476 + num5, 100, 20), stringFormat4);
              if (flag1 && ((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                graphics.DrawString(this.FacturaExterna("Inclus"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(653, 476 + num5, 97, 20), stringFormat4);
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(653, 476 + num5, 97, 20), stringFormat4);
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 496 + num5, 197, 20), stringFormat4);
            }
          }
          else
          {
            if (num6 != new Decimal())
            {
              this.CalculeazaDiscount();
              if (this.Total1 != new Decimal())
              {
                if (this.DFe.Accize == "1")
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(538, 476 + num5, 80, 15), stringFormat4);
                  graphics.DrawString(this.Total1.ToString("0.00"), font2, (Brush) new SolidBrush(Color.Gray), (RectangleF) new Rectangle(538, 476 + num5 + 15, 80, 15), stringFormat4);
                }
                else
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(538, 476 + num5, 80, 15), stringFormat4);
                  graphics.DrawString(this.Total1.ToString("0.00"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(538, 476 + num5 + 15, 80, 15), stringFormat4);
                }
              }
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(538, 476 + num5, 80, 30), stringFormat4);
              if (flag1 && ((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                graphics.DrawString(this.FacturaExterna("Inclus"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5, 80, 30), stringFormat4);
              else if (this.Total2 != new Decimal())
              {
                if (this.DFe.Accize == "1")
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5, 80, 15), stringFormat4);
                  graphics.DrawString(this.Total2.ToString("0.00"), font2, (Brush) new SolidBrush(Color.Gray), (RectangleF) new Rectangle(618, 476 + num5 + 15, 80, 15), stringFormat4);
                }
                else
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5, 80, 15), stringFormat4);
                  graphics.DrawString(this.Total2.ToString("0.00"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5 + 15, 80, 15), stringFormat4);
                }
              }
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), font2, (Brush) solidBrush1, (RectangleF) new Rectangle(618, 476 + num5, 80, 30), stringFormat4);
              if (this.Total1 + this.Total2 != new Decimal())
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString(), font2, (Brush) solidBrush2, (RectangleF) new Rectangle(698, 476 + num5, 52, 15), stringFormat4);
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString(), font2, (Brush) solidBrush2, (RectangleF) new Rectangle(698, 476 + num5, 52, 30), stringFormat4);
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 506 + num5, 197, 30), stringFormat4);
            }
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 476 + num5, 100, 30), stringFormat4);
              if (flag1 && ((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                graphics.DrawString(this.FacturaExterna("Inclus"), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(653, 476 + num5, 97, 30), stringFormat4);
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), font1, (Brush) solidBrush1, (RectangleF) new Rectangle(653, 476 + num5, 97, 30), stringFormat4);
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), font3, (Brush) solidBrush1, (RectangleF) new Rectangle(553, 506 + num5, 197, 30), stringFormat4);
            }
          }
        }
        // After the last invoice page, a set receipt number asks for one more page. index =
        // Lista.Count sends the next call to the receipt branch, and Culoare is stepped back so
        // the receipt keeps this copy's colour.
        if (this.NumarChit != "" && this.SerieChit != "" && this.index != this.Lista.Count)
        {
          this.index = this.Lista.Count;
          e.HasMorePages = true;
          --this.Culoare;
        }
        else
        {
          // No receipt follows, so the paging state is reset and the optional barcode of the grand
          // total ends the document.
          this.index = this.pagina = 0;
          this.CB.Load(6);
          if (this.CB.PC == 1 && this.Lista.Count != 0)
            this.PrinteazaCodDeBareFactura(graphics, ((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), 0);
        }
      }
    }
  }
}
