/*
 * Draws one page of an A4 invoice with rounded seller and buyer boxes and an item table, or a
 * separate receipt page, each time the print document raises its page event. Each call takes one
 * of two paths. If the receipt series and number are set and index equals Lista.Count, it draws
 * the receipt; otherwise it draws an invoice page, starting at item row index. Lista holds
 * ArrayList rows: the item loop stops two entries before the end, and the last entry supplies the
 * totals, the discount and the receipt amount. Paging state is kept in the fields index, pagina
 * and Culoare. A full page stores its first undrawn row in index and requests another page. The
 * last invoice page sets index to Lista.Count when a receipt follows, and the final page resets
 * index and pagina to 0. When coloured copies are on, Culoare advances once per page and is
 * stepped back whenever another page of the same copy follows, so every page of one copy gets the
 * same pen colour and "Ex" number.
 */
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
    /// Every position below is a fixed coordinate on e.Graphics. Content runs from x 40 to 750, the
    /// item table starts at y 386, and the footer band runs from y 986 to 1046, with page totals
    /// and labels below it.
    /// </summary>
    private void Pdoc2222_PrintPageNew(object sender, PrintPageEventArgs e)
    {
      // Called first on every page event, so continuation pages and the receipt page get the same
      // treatment as the first page.
      Program.TiparireMono(sender, e);
      Font FontText = new Font("Arial", 9f);
      Font FontTextTitlu = new Font("Arial", 7f);
      Font FontTextRom = new Font("Arial", 9f, FontStyle.Bold);
      Font FontTextCif = new Font("Arial", 8f, FontStyle.Bold);
      Font FontTextCif1 = new Font("Arial", 8f);
      Font FontTextFactura = new Font("Arial", 15f, FontStyle.Bold);
      Graphics graphics = e.Graphics;
      // Runs once per page event, so a three-page invoice with a receipt calls AdaugaXML four
      // times.
      this.AdaugaXML(null);
      SolidBrush br1 = new SolidBrush(Color.Black);
      // br2 paints the discount column headers, the discount cells and the discount totals. With
      // Accize set to "1" it turns gray, so only that column changes shade while every other text
      // stays black.
      SolidBrush br2 = new SolidBrush(Color.Black);
      if (this.DFe.Accize == "1")
        br2 = new SolidBrush(Color.Gray);
      Pen pen1 = new Pen(br1, 1f);
      // The width works out to 3 / 2 = 1.5. This pen outlines the two rounded header boxes.
      Pen pen2 = new Pen(br1, (float) Convert.ToDecimal(Convert.ToDecimal("3") / Convert.ToDecimal("2")));
      Pen pen3 = new Pen(br1, 2f);
      // With PrintCol set to "1", pen1 takes its colour from Culoare in a repeating cycle. Culoare
      // 0, 1, 4, 7 give blue, 2, 5, 8 give red, and 3, 6, 9 give green. For example, Culoare 5
      // gives (5 - 1) % 3 = 1, so the pen is red and Culoare becomes 6.
      if (this.DFe.PrintCol == "1")
      {
        // The first two tests keep 0 and 1 out of the modulo check, so both of them map to blue,
        // the same as 4.
        if (this.Culoare != 0 && this.Culoare != 1 && (this.Culoare - 1) % 3 != 0)
        {
          if ((this.Culoare - 1) % 3 == 1)
            pen1 = new Pen(new SolidBrush(Color.Red), 1f);
          else if ((this.Culoare - 1) % 3 == 2)
            pen1 = new Pen(new SolidBrush(Color.Green), 1f);
        }
        else
          pen1 = new Pen(new SolidBrush(Color.Blue), 1f);
        // Advanced once per page event. Every path that hands over to another page of the same
        // copy decrements it again, so the next call computes the same colour.
        ++this.Culoare;
      }
      // Every format here trims with an ellipsis. LineLimit lays out only whole lines that fit the
      // rectangle, so text taller than its cell is cut off at the last full line instead of
      // running into the next cell.
      StringFormat strFormat = new StringFormat();
      strFormat.Trimming = StringTrimming.EllipsisCharacter;
      strFormat.FormatFlags = StringFormatFlags.LineLimit;
      strFormat.Alignment = StringAlignment.Near;
      strFormat.LineAlignment = StringAlignment.Near;
      // Right-aligned and top-aligned. Used for the series, number and date labels, the page
      // totals and the receipt title.
      StringFormat strFormatRight = new StringFormat();
      strFormatRight.Trimming = StringTrimming.EllipsisCharacter;
      strFormatRight.FormatFlags = StringFormatFlags.LineLimit;
      strFormatRight.Alignment = StringAlignment.Far;
      strFormatRight.LineAlignment = StringAlignment.Near;
      // Left-aligned horizontally and centred vertically. Used for code and product cells, which
      // are taller when a row spans several lines.
      StringFormat strFormatLeft = new StringFormat();
      strFormatLeft.Trimming = StringTrimming.EllipsisCharacter;
      strFormatLeft.FormatFlags = StringFormatFlags.LineLimit;
      strFormatLeft.Alignment = StringAlignment.Near;
      strFormatLeft.LineAlignment = StringAlignment.Center;
      // Centred both ways. Used for header labels and for most numeric cells.
      StringFormat strFormatCenter = new StringFormat();
      strFormatCenter.Trimming = StringTrimming.EllipsisCharacter;
      strFormatCenter.FormatFlags = StringFormatFlags.LineLimit;
      strFormatCenter.Alignment = StringAlignment.Center;
      strFormatCenter.LineAlignment = StringAlignment.Center;
      StringFormat strFormatVertLeft = new StringFormat();
      strFormatVertLeft.Trimming = StringTrimming.EllipsisCharacter;
      strFormatVertLeft.FormatFlags = StringFormatFlags.DirectionVertical;
      strFormatVertLeft.Alignment = StringAlignment.Near;
      strFormatVertLeft.LineAlignment = StringAlignment.Center;
      StringFormat strFormatVertCenter = new StringFormat();
      strFormatVertCenter.Trimming = StringTrimming.EllipsisCharacter;
      strFormatVertCenter.FormatFlags = StringFormatFlags.DirectionVertical;
      strFormatVertCenter.Alignment = StringAlignment.Center;
      strFormatVertCenter.LineAlignment = StringAlignment.Center;
      StringFormat strFormatVertRight = new StringFormat();
      strFormatVertRight.Trimming = StringTrimming.EllipsisCharacter;
      strFormatVertRight.FormatFlags = StringFormatFlags.DirectionVertical;
      strFormatVertRight.Alignment = StringAlignment.Far;
      strFormatVertRight.LineAlignment = StringAlignment.Center;
      // Left-aligned and bottom-aligned. The observations text uses it so that it sits on the
      // bottom edge of the space left under the last item row.
      StringFormat strFormatBotLeft = new StringFormat();
      strFormatBotLeft.Trimming = StringTrimming.EllipsisCharacter;
      strFormatBotLeft.FormatFlags = StringFormatFlags.LineLimit;
      strFormatBotLeft.Alignment = StringAlignment.Near;
      strFormatBotLeft.LineAlignment = StringAlignment.Far;
      // Right-aligned and vertically centred, whatever the name suggests. In the split discount
      // cell, it puts the amount and currency on the right while strFormatLeft puts the percentage
      // on the left of the same rectangle.
      StringFormat strFormatBotLeft1 = new StringFormat();
      strFormatBotLeft1.Trimming = StringTrimming.EllipsisCharacter;
      strFormatBotLeft1.FormatFlags = StringFormatFlags.LineLimit;
      strFormatBotLeft1.Alignment = StringAlignment.Far;
      strFormatBotLeft1.LineAlignment = StringAlignment.Center;
      // The fill colour for the header band, footer band and striped rows is looked up by name
      // from CulFactura. A name that Color.FromName does not recognise gives a colour with alpha
      // 0, so those fills draw nothing.
      Brush brush = new SolidBrush(Color.FromName(this.DFe.CulFactura));
      // Receipt page. It is only reached after the invoice pages, because the invoice branch ends
      // by setting index to Lista.Count before asking for the extra page.
      if (this.NumarChit != "" && this.SerieChit != "" && this.index == this.Lista.Count)
      {
        // Left at 0 when the text cannot be parsed. The receipt then still prints, with a zero
        // amount.
        Decimal sumaChit = 0;
        try
        {
          // The receipt amount is column 2 of the last Lista row, which the invoice prints as the
          // grand total. Only the text before the first space is kept, so "150.00 RON" is parsed
          // as "150.00" with the current culture's decimal separator.
          string sumaText = ((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString();
          int pozSpatiu = sumaText.IndexOf(' ');
          // A space at position 0 gives pozSpatiu 0, so nothing is cut and the parse is tried on
          // the whole string.
          if (pozSpatiu > 0)
            sumaText = sumaText.Substring(0, pozSpatiu);
          sumaChit = Convert.ToDecimal(sumaText);
        }
        catch
        {
        }
        // Coloured strip from y 200 to 220, behind the row that holds the delivery person and the
        // stamp label.
        Rectangle[] rects = new Rectangle[1]
        {
          new Rectangle(40, 200, 710, 20)
        };
        graphics.FillRectangles(brush, rects);
        try
        {
          // The base folder is the current directory. If conect.txt exists there, its first line
          // replaces the base folder after every "date.mid" is removed from it. A line that ends
          // in a data file name therefore yields that file's folder, and the images are then
          // looked up under its File subfolder.
          string path = Directory.GetCurrentDirectory() + "/";
          if (File.Exists(path + "\\conect.txt"))
          {
            StreamReader streamReader = new StreamReader(path + "\\conect.txt");
            string Linie = streamReader.ReadLine();
            if (Linie != null)
              path = Linie.Replace("date.mid", "");
            streamReader.Close();
          }
          // The stamp image is drawn only when PrintStA4 is "0" or "1". It is drawn at its own
          // pixel size with its top left corner at (560, 97), just below the header band.
          if (File.Exists(path + "File/st_" + this.DFe.IdFirma + ".jpg") && (this.DFe.PrintStA4 == "0" || this.DFe.PrintStA4 == "1"))
          {
            Image image = Image.FromFile(path + "File/st_" + this.DFe.IdFirma + ".jpg");
            graphics.DrawImage(image, 560, 97, image.Width, image.Height);
          }
        }
        catch
        {
        }
        Criptare cript = new Criptare();
        // Steps Culoare back to the value that chose pen1 at the top of this call. That value
        // gives the copy number, which is printed as "Ex N" above the header, and Culoare is
        // advanced again afterwards.
        if (this.DFe.PrintCol == "1")
        {
          --this.Culoare;
          int number = 1;
          if (this.Culoare != 0 && this.Culoare != 1 && (this.Culoare - 1) % 3 != 0)
          {
            if ((this.Culoare - 1) % 3 == 1)
              number = 2;
            else if ((this.Culoare - 1) % 3 == 2)
              number = 3;
          }
          else
            number = 1;
          graphics.DrawString("Ex " + number.ToString(), FontTextTitlu, br1, new Rectangle(40, 15, 70, 15), strFormatLeft);
          ++this.Culoare;
        }
        // The header band fills y 30 to 90, and the four lines frame it and the strip at 200 to
        // 220.
        rects[0] = new Rectangle(40, 30, 710, 60);
        graphics.FillRectangles(brush, rects);
        graphics.DrawLine(pen1, 40, 30, 750, 30);
        graphics.DrawLine(pen1, 40, 90, 750, 90);
        graphics.DrawLine(pen1, 40, 200, 750, 200);
        graphics.DrawLine(pen1, 40, 220, 750, 220);
        // The title is measured first so that the company name and the C.I.F. block can be
        // narrowed to 700 - dimStr. This keeps them from running under the right-aligned title.
        int dimStr = Convert.ToInt32(graphics.MeasureString("Chitanta Nr : " + this.SerieChit + " " + this.NumarChit.PadLeft(this.DFe.NrC, '0'), FontTextFactura).Width);
        graphics.DrawString(this.DFe.NumeFirma, FontTextRom, br1, new Rectangle(40, 30, 700 - dimStr, 20), strFormat);
        string text1 = "C.I.F. : " + this.DFe.Cod + " Nr reg com : " + this.DFe.Reg + " Capital Social : " + this.DFe.Capital + "\nSediul : " + this.DFe.Sediul + " " + this.DFe.Judet;
        graphics.DrawString(text1, FontTextCif1, br1, new Rectangle(40, 50, 700 - dimStr, 40), strFormat);
        // The title box ends at x 740 and starts dimStr + 20 units to its left. With dimStr 250,
        // it is drawn in x 470 to 740.
        graphics.DrawString("Chitanta Nr : " + this.SerieChit + " " + this.NumarChit.PadLeft(this.DFe.NrC, '0'), FontTextFactura, br1, new Rectangle(740 - dimStr - 20, 40, dimStr + 20, 20), strFormatRight);
        graphics.DrawString("Data : " + this.DataC.ToString("dd - MM - yyyy"), FontTextCif1, br1, new Rectangle(500, 70, 240, 20), strFormatRight);
        // Every number is left-padded with zeros to DFe.NrC characters. With NrC 6, "42" prints as
        // "000042", and a number longer than NrC is left as it is. sumaChit is used twice: once
        // through cript.transf and once through TransfSuma with the currency.
        string text3 = "Am incasat de la : " + this.DFc.NumeFirma + " " + this.DFc.Cod + " " + this.DFc.Reg + " cu adresa : " + this.DFc.Sediul + " " + this.DFc.Judet + " suma de : " + cript.transf(sumaChit) + " " + this.DFe.Mon + " " + this.TransfSuma(sumaChit, this.DFe.Mon) + " reprezentand contravaloare factura " + this.SerieFac + " " + this.NumarFac.PadLeft(this.DFe.NrC, '0');
        graphics.DrawString(text3, FontText, br1, new Rectangle(40, 120, 700, 80), strFormat);
        // A UserL made only of spaces counts as empty. A PersL of "0" also turns this line off.
        if (this.UserL.Replace(" ", "") != "" && this.DFe.PersL != "0")
          graphics.DrawString(this.DFe.PersL + " : " + this.UserL, FontText, br1, new Rectangle(40, 200, 700, 20), strFormat);
        // Shares the 200 to 220 row with the delivery line: the delivery text is on the left and
        // this label is on the right.
        if (this.DFe.StampSemn == "DA")
          graphics.DrawString("Stampila si semnatura", FontText, br1, new Rectangle(40, 200, 700, 20), strFormatRight);
        // The receipt is always the last page. Resetting both counters lets the next print job
        // start at row 0, page 0, and HasMorePages stays false so the job ends here.
        this.index = this.pagina = 0;
        // CB.Load(6) runs before PC is tested. When PC is 1, PrinteazaCodDeBareFactura receives
        // the same last-row column 2 text that gave the receipt amount.
        this.CB.Load(6);
        if (this.CB.PC == 1)
          this.PrinteazaCodDeBareFactura(graphics, ((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), 0);
      }
      else
      {
        // Footer band from y 986 to 1046, filled before any image. The full-page background drawn
        // next therefore lands on top of it.
        Rectangle[] rects = new Rectangle[1]
        {
          new Rectangle(40, 986, 710, 60)
        };
        graphics.FillRectangles(brush, rects);
        // inter is a vertical offset that stays 0 here. The header and background positions are
        // written relative to it.
        int inter = 0;
        bool areSigla = false;
        try
        {
          // Same base-folder lookup as on the receipt page. All four images share one try block,
          // so an exception in any of them skips the images after it without any message.
          string path = Directory.GetCurrentDirectory() + "/";
          if (File.Exists(path + "\\conect.txt"))
          {
            StreamReader streamReader = new StreamReader(path + "\\conect.txt");
            string Linie = streamReader.ReadLine();
            if (Linie != null)
              path = Linie.Replace("date.mid", "");
            streamReader.Close();
          }
          // The f2__ image is stretched to the paper size reported by the page settings and drawn
          // at the origin as a full-page background. This happens before any text, so everything
          // else prints over it.
          if (File.Exists(path + "File/f2__" + this.DFe.IdFirma + ".jpg") && (this.DFe.PrintF1A4 == "0" || this.DFe.PrintF1A4 == "1"))
          {
            Image image = Image.FromFile(path + "File/f2__" + this.DFe.IdFirma + ".jpg");
            Bitmap bitmap = new Bitmap(image, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
            graphics.DrawImage(bitmap, 0, 0);
            image.Dispose();
            bitmap.Dispose();
          }
          // The logo file name comes from DFe.Sigla, and unlike the other images it has no
          // PrintF1A4 check.
          if (File.Exists(path + "File/" + this.DFe.Sigla))
          {
            Image image = Image.FromFile(path + "File/" + this.DFe.Sigla);
            // The width is capped at 270 first, then the height at 100, and both steps keep the
            // aspect ratio. For example, 540 x 300 becomes 270 x 150, then 180 x 100.
            if (image.Width > 270)
              image = image.GetThumbnailImage(270, 270 * image.Height / image.Width, new Image.GetThumbnailImageAbort(this.Err), IntPtr.Zero);
            if (image.Height > 100)
              image = image.GetThumbnailImage(100 * image.Width / image.Height, 100, new Image.GetThumbnailImageAbort(this.Err), IntPtr.Zero);
            // The logo is centred vertically in a 100-unit slot that starts at y 180. A
            // 60-unit-tall logo lands at y 180 + 20 = 200.
            graphics.DrawImage(image, new Rectangle(40, 180 + (100 - image.Height) / 2, image.Width, image.Height));
            image.Dispose();
            areSigla = true;
          }
          // The f2_ image is stretched to 682 x 577 and placed at (40, 387), inside the item table
          // area that starts at y 386. The rows drawn later print over it.
          if (File.Exists(path + "File/f2_" + this.DFe.IdFirma + ".jpg") && (this.DFe.PrintF1A4 == "0" || this.DFe.PrintF1A4 == "1"))
          {
            Image image = Image.FromFile(path + "File/f2_" + this.DFe.IdFirma + ".jpg");
            Bitmap bitmap = new Bitmap(image, 682, 577);
            graphics.DrawImage(bitmap, 40, 387);
            image.Dispose();
            bitmap.Dispose();
          }
          // Drawn at its own size at the left end of the footer band. inter is still 0 at this
          // point.
          if (File.Exists(path + "File/st_" + this.DFe.IdFirma + ".jpg") && (this.DFe.PrintStA4 == "0" || this.DFe.PrintStA4 == "1"))
          {
            Image image = Image.FromFile(path + "File/st_" + this.DFe.IdFirma + ".jpg");
            graphics.DrawImage(image, 40, 986 + inter, image.Width, image.Height);
            image.Dispose();
          }
        }
        catch
        {
        }
        // Same copy-number steps as on the receipt page. Here the label goes at y 1098, below the
        // footer totals.
        if (this.DFe.PrintCol == "1")
        {
          --this.Culoare;
          int number = 1;
          if (this.Culoare != 0 && this.Culoare != 1 && (this.Culoare - 1) % 3 != 0)
          {
            if ((this.Culoare - 1) % 3 == 1)
              number = 2;
            else if ((this.Culoare - 1) % 3 == 2)
              number = 3;
          }
          else
            number = 1;
          graphics.DrawString("Ex " + number.ToString(), FontTextTitlu, br1, new Rectangle(40, 38 + inter + 1060, 735, 20), strFormatLeft);
          ++this.Culoare;
        }
        // Footer text right-aligned on the same row as the copy label, unless FaraQuadatix is "1".
        if (this.DFe.FaraQuadatix != "1")
          graphics.DrawString("www.invoice-app.example", FontTextTitlu, br1, new Rectangle(20, 38 + inter + 1060, 735, 20), strFormatRight);
        // With ObsSub set to "A", a large gray text is drawn across the middle of the table area
        // at y 700. The item rows drawn later overlay it.
        if (this.DFc.ObsSub == "A")
        {
          Font FontTextAnul = new Font("Arial", 30f, FontStyle.Bold);
          SolidBrush br3 = new SolidBrush(Color.Gray);
          graphics.DrawString(this.FacturaExterna("A N U L A T"), FontTextAnul, br3, new Rectangle(60, 700 + inter, 750, 80), strFormatCenter);
        }
        // The text returned by AfiseazaCont is inserted as is between the county and the Capital
        // Social line of the seller block.
        string Banci = this.AfiseazaCont();
        string text1b = this.FacturaExterna("C.I.F. : ") + this.DFe.Cod + this.FacturaExterna("   Nr ord reg com : ") + this.DFe.Reg + this.FacturaExterna("\nSediul : ") + this.DFe.Sediul + this.FacturaExterna("   Judet : ") + this.DFe.Judet + Banci + this.FacturaExterna("\nCapital Social : ") + this.DFe.Capital;
        // Each non-empty observation adds one more line to the seller block. Because the block is
        // measured below, this can shrink the font.
        if (this.DFe.Obs1.Length > 0)
          text1b = text1b + "\n" + this.DFe.Obs1;
        if (this.DFe.Obs2.Length > 0)
          text1b = text1b + "\n" + this.DFe.Obs2;
        string cumparator = this.FacturaExterna("Cumparator : ") + this.DFc.NumeFirma;
        // DFe.P set to "PJ" labels the buyer's Cod and Reg as C.I.F. and trade register number;
        // any other value labels the same two fields CNP and C.I.
        string cumparatorCod = !(this.DFe.P == "PJ") ? cumparator + this.FacturaExterna("\nCNP : ") + this.DFc.Cod + this.FacturaExterna("   C.I. : ") + this.DFc.Reg : cumparator + this.FacturaExterna("\nC.I.F. : ") + this.DFc.Cod + this.FacturaExterna("   Nr ord reg com : ") + this.DFc.Reg;
        string text2 = cumparatorCod + this.FacturaExterna("\nSediul : ") + this.DFc.Sediul + this.FacturaExterna("   Judet : ") + this.DFc.Judet + this.FacturaExterna("\nCont : ") + this.DFc.Cont + this.FacturaExterna("\nBanca : ") + this.FacturaExterna(this.DFc.Banca) + this.FacturaExterna("\n" + this.DFc.Obs3);
        // The seller name sits at y 20, and the seller block starts 16 units lower at 36. That
        // offset is why 16 is added to its measured height below.
        graphics.DrawString(this.DFe.NumeFirma.ToString(), FontTextRom, br1, new Rectangle(40, 20 + inter, 700, 20), strFormat);
        // The font starts at 9 points and loses 0.25 points per pass while the seller block,
        // wrapped at 360 units, is taller than 250. It stops at 6 points, after at most 12 passes
        // (9 - 12 × 0.25 = 6).
        float scaleSize = (float) Convert.ToDouble("9");
        Font FontText1 = new Font("Arial", scaleSize);
        for (; graphics.MeasureString(text1b, FontText1, 360).Height > 250.0 && scaleSize > 6.0; FontText1 = new Font("Arial", scaleSize))
          scaleSize -= (float) Convert.ToDouble(1) / (float) Convert.ToDouble(4);
        graphics.DrawString(text1b, FontText1, br1, new Rectangle(40, 36 + inter, 360, 250), strFormat);
        // The buyer block reuses the font sized for the seller block and is not measured itself. A
        // long buyer text is therefore cut by LineLimit at the 250-unit box height.
        graphics.DrawString(text2, FontText1, br1, new Rectangle(420, 20 + inter, 330, 250), strFormat);
        int distY = 0;
        try
        {
          // distY is the taller of the two blocks, counting the 16-unit name offset on the seller
          // side. Both rounded boxes use it, so they always have equal height.
          distY = Math.Max(16 + Convert.ToInt32(graphics.MeasureString(text1b, FontText1, 360).Height), Convert.ToInt32(graphics.MeasureString(text2, FontText1, 330).Height));
          // The seller box spans x 38 to 402 and the buyer box x 418 to 752, each starting at y 18
          // with height distY + 4. They sit 2 units outside the text rectangles on every side.
          DrawRoundRect(graphics, pen2, 38f, 20 + inter - 2, 364f, distY + 4, 10f);
          DrawRoundRect(graphics, pen2, 418f, 20 + inter - 2, 334f, distY + 4, 10f);
        }
        catch
        {
        }
        // If the boxes reach below 180, meaning distY is over 156, the series, number and date move
        // under the boxes on the left instead of the fixed slot at y 180 on the right. inter then
        // holds the new top position.
        if (20 + inter - 2 + distY + 4 + 2 > 180)
        {
          // The new top is 18 + distY + 4 + 6, which is distY + 28. With distY 200, the series
          // prints at 228, the number at 245 and the date at 262, on the left under the seller
          // box. The title at 285 and the table below it keep fixed positions and do not move with
          // inter.
          inter = 20 + inter - 2 + distY + 4 + 6;
          // An empty Lista still prints the labels, only without the series, number and date
          // values.
          if (this.Lista.Count != 0)
          {
            graphics.DrawString(this.FacturaExterna("SERIA :") + this.SerieFac, FontTextRom, br1, new Rectangle(40, inter, 360, 17), strFormatRight);
            // An exact match on the aviz title gives "NR. AVIZ". Otherwise, any title containing
            // "FACTURA" in any letter case gives "NR. FACTURII", and every other title gives
            // "NR.".
            if (this.DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
              graphics.DrawString(this.FacturaExterna("NR. AVIZ : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
            else if (this.DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
              graphics.DrawString(this.FacturaExterna("NR. FACTURII : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
            else
              graphics.DrawString(this.FacturaExterna("NR. : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
            // OraFacturii "DA" adds the time of day to the date.
            if (this.DFe.OraFacturii == "DA")
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) : ") + this.DataF.ToString("dd - MM - yyyy   HH:mm:ss"), FontTextRom, br1, new Rectangle(40, inter + 34, 360, 17), strFormatRight);
            else
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) : ") + this.DataF.ToString("dd - MM - yyyy"), FontTextRom, br1, new Rectangle(40, inter + 34, 360, 17), strFormatRight);
          }
          else
          {
            graphics.DrawString(this.FacturaExterna("SERIA :  "), FontTextRom, br1, new Rectangle(40, inter, 360, 17), strFormatRight);
            if (this.DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
              graphics.DrawString(this.FacturaExterna("NR. AVIZ :   "), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
            else if (this.DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
              graphics.DrawString(this.FacturaExterna("NR. FACTURII :   "), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
            else
              graphics.DrawString(this.FacturaExterna("NR. :   "), FontTextRom, br1, new Rectangle(40, inter + 17, 360, 17), strFormatRight);
            if (this.DFe.OraFacturii == "DA")
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) :   "), FontTextRom, br1, new Rectangle(40, inter + 34, 360, 17), strFormatRight);
            else
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) :   "), FontTextRom, br1, new Rectangle(40, inter + 34, 360, 17), strFormatRight);
          }
          // A NrZileSc of -1 turns off the due-date line. Any other value prints DFc.DP in the
          // right column, level with the series.
          if (this.DFe.NrZileSc != -1)
            graphics.DrawString(this.FacturaExterna("Data Scadenta : ") + this.DFc.DP.ToString(), FontText, br1, new Rectangle(490, inter, 260, 17), strFormatRight);
          // The payment mode prints only when ModPl is "1" and the mode text is not empty.
          if (this.DFe.ModPl == "1" && this.DFc.MP.ToString() != "")
            graphics.DrawString(this.FacturaExterna("Modalitate Plata : ") + this.DFc.MP.ToString(), FontText, br1, new Rectangle(490, inter + 17, 260, 17), strFormatRight);
        }
        else
        {
          // When the boxes end above 180, the labels use a fixed slot on the right, in rows 17
          // units apart: series at 180, number at 197, date at 214, due date at 231 and payment
          // mode at 248.
          if (this.Lista.Count != 0)
          {
            graphics.DrawString(this.FacturaExterna("SERIA :") + this.SerieFac, FontTextRom, br1, new Rectangle(490, 180, 260, 17), strFormatRight);
            if (this.DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
              graphics.DrawString(this.FacturaExterna("NR. AVIZ : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
            else if (this.DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
              graphics.DrawString(this.FacturaExterna("NR. FACTURII : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
            else
              graphics.DrawString(this.FacturaExterna("NR. : ") + this.NumarFac.PadLeft(this.DFe.NrC, '0'), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
            // With the time added, the date rectangle starts at x 440 instead of 490, which gives
            // the longer text 310 units of width.
            if (this.DFe.OraFacturii == "DA")
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) : ") + this.DataF.ToString("dd - MM - yyyy   HH:mm:ss"), FontTextRom, br1, new Rectangle(440, 214, 310, 17), strFormatRight);
            else
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an) : ") + this.DataF.ToString("dd - MM - yyyy"), FontTextRom, br1, new Rectangle(490, 214, 260, 17), strFormatRight);
          }
          else
          {
            graphics.DrawString(this.FacturaExterna("SERIA  :  "), FontTextRom, br1, new Rectangle(490, 180, 260, 17), strFormatRight);
            if (this.DFe.Titlu == "AVIZ DE INSOTIRE A MARFII")
              graphics.DrawString(this.FacturaExterna("NR. AVIZ  :  "), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
            else if (this.DFe.Titlu.ToUpper().IndexOf("FACTURA") >= 0)
              graphics.DrawString(this.FacturaExterna("NR. FACTURII  :  "), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
            else
              graphics.DrawString(this.FacturaExterna("NR. :  "), FontTextRom, br1, new Rectangle(490, 197, 260, 17), strFormatRight);
            if (this.DFe.OraFacturii == "DA")
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an)  :  "), FontTextRom, br1, new Rectangle(490, 214, 260, 17), strFormatRight);
            else
              graphics.DrawString(this.FacturaExterna("DATA (zi/luna/an)  :  "), FontTextRom, br1, new Rectangle(490, 214, 260, 17), strFormatRight);
          }
          if (this.DFe.NrZileSc != -1)
            graphics.DrawString(this.FacturaExterna("Data Scadenta : ") + this.DFc.DP.ToString(), FontText, br1, new Rectangle(490, 231, 260, 17), strFormatRight);
          if (this.DFe.ModPl == "1" && this.DFc.MP.ToString() != "")
            graphics.DrawString(this.FacturaExterna("Modalitate Plata : ") + this.DFc.MP.ToString(), FontText, br1, new Rectangle(490, 248, 260, 17), strFormatRight);
        }
        graphics.DrawString(this.FacturaExterna(this.DFe.Titlu), FontTextFactura, br1, new Rectangle(40, 285, 697, 30), strFormat);
        // distRow pushes the table header 30 units down. The first item row starts at 356 + 30 = 386.
        int distRow = 30;
        // The VAT rate text from ScrieCotaTVA and the text from GetCurs are right-aligned on the
        // same row as the left-aligned title, from y 290 to 320.
        graphics.DrawString(this.ScrieCotaTVA(this.DFc.TVA, this.DFe.TvaIncasare) + "     " + this.GetCurs(this.Lista), FontTextRom, br1, new Rectangle(40, 260 + distRow, 710, 30), strFormatRight);
        // Header band of the item table, from y 309 to 386: labels fill 309 to 374, and column
        // numbers fill the 12-unit strip from 374 to 386.
        Rectangle[] rows = new Rectangle[1]
        {
          new Rectangle(40, 279 + distRow, 710, 77)
        };
        graphics.FillRectangles(brush, rows);
        // The invoice-level discount is column 11 of the last Lista row. If the whole text fails
        // to parse, the part before the first space is tried, so "12.50 RON" gives 12.50. Any
        // other failure leaves 0, which selects the layout without a discount column.
        Decimal DiscFactura = 0;
        try
        {
          DiscFactura = Convert.ToDecimal(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString());
        }
        catch
        {
          try
          {
            if (((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString().IndexOf(' ') > 0)
            {
              try
              {
                DiscFactura = Convert.ToDecimal(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString().Substring(0, ((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString().IndexOf(' ')));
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
        graphics.DrawLine(pen1, 40, 279 + distRow, 750, 279 + distRow);
        graphics.DrawLine(pen1, 40, 279 + distRow + 65, 750, 279 + distRow + 65);
        graphics.DrawLine(pen1, 40, 279 + distRow + 77, 750, 279 + distRow + 77);
        // A non-zero discount drops the EAN column and widens the product name column to 197.
        // Without a discount, there are separate columns for the EAN code, the product code and a
        // narrower name.
        if (DiscFactura != 0)
        {
          graphics.DrawString("0", FontTextTitlu, br1, new Rectangle(40, 344 + distRow, 30, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Nr. crt."), FontTextCif, br1, new Rectangle(40, 279 + distRow, 30, 65), strFormatCenter);
          graphics.DrawString("1", FontTextTitlu, br1, new Rectangle(70, 344 + distRow, 86, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Cod Produs"), FontTextCif, br1, new Rectangle(70, 279 + distRow, 86, 65), strFormatCenter);
          graphics.DrawString("2", FontTextTitlu, br1, new Rectangle(156, 344 + distRow, 197, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Denumirea produselor sau a serviciilor"), FontTextCif, br1, new Rectangle(156, 279 + distRow, 197, 65), strFormatCenter);
          graphics.DrawString("3", FontTextTitlu, br1, new Rectangle(353, 344 + distRow, 50, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("U.M."), FontTextCif, br1, new Rectangle(353, 279 + distRow, 50, 65), strFormatCenter);
          graphics.DrawString("4", FontTextTitlu, br1, new Rectangle(403, 344 + distRow, 50, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Cant"), FontTextCif, br1, new Rectangle(403, 279 + distRow, 50, 65), strFormatCenter);
        }
        else
        {
          graphics.DrawString("0", FontTextTitlu, br1, new Rectangle(40, 344 + distRow, 30, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Nr. crt."), FontTextCif, br1, new Rectangle(40, 279 + distRow, 30, 65), strFormatCenter);
          graphics.DrawString("1", FontTextTitlu, br1, new Rectangle(70, 344 + distRow, 80, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Cod Produs EAN"), FontTextCif, br1, new Rectangle(70, 279 + distRow, 80, 65), strFormatCenter);
          graphics.DrawString("2", FontTextTitlu, br1, new Rectangle(150, 344 + distRow, 80, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Cod Produs"), FontTextCif, br1, new Rectangle(150, 279 + distRow, 80, 65), strFormatCenter);
          graphics.DrawString("3", FontTextTitlu, br1, new Rectangle(230, 344 + distRow, 148, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Denumirea produselor sau a serviciilor"), FontTextCif, br1, new Rectangle(230, 279 + distRow, 148, 65), strFormatCenter);
          graphics.DrawString("4", FontTextTitlu, br1, new Rectangle(378, 344 + distRow, 45, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("U.M."), FontTextCif, br1, new Rectangle(378, 279 + distRow, 45, 65), strFormatCenter);
          graphics.DrawString("5", FontTextTitlu, br1, new Rectangle(423, 344 + distRow, 45, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Cant"), FontTextCif, br1, new Rectangle(423, 279 + distRow, 45, 65), strFormatCenter);
        }
        // Only the exact text "Neplatitor de TVA" removes the VAT value column. In that layout,
        // price and value use the freed width.
        if (this.DFe.TVA == "Neplatitor de TVA")
        {
          if (DiscFactura != 0)
          {
            graphics.DrawString("5", FontTextTitlu, br1, new Rectangle(453, 344 + distRow, 100, 12), strFormatCenter);
            graphics.DrawString(this.FacturaExterna("Pret unitar"), FontTextCif, br1, new Rectangle(453, 279 + distRow, 100, 25), strFormatCenter);
            graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(453, 324 + distRow, 100, 20), strFormatCenter);
            graphics.DrawString("6", FontTextTitlu, br1, new Rectangle(553, 344 + distRow, 100, 12), strFormatCenter);
            graphics.DrawString(this.FacturaExterna("Valoarea"), FontTextCif, br1, new Rectangle(553, 279 + distRow, 100, 45), strFormatCenter);
            graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(553, 324 + distRow, 100, 20), strFormatCenter);
            graphics.DrawString("7", FontTextTitlu, br2, new Rectangle(653, 344 + distRow, 97, 12), strFormatCenter);
            graphics.DrawString(this.FacturaExterna("Discount"), FontTextCif, br2, new Rectangle(653, 279 + distRow, 97, 45), strFormatCenter);
            graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br2, new Rectangle(653, 324 + distRow, 97, 20), strFormatCenter);
          }
          else
          {
            graphics.DrawString("5", FontTextTitlu, br1, new Rectangle(453, 344 + distRow, 148, 12), strFormatCenter);
            graphics.DrawString(this.FacturaExterna("Pret unitar"), FontTextCif, br1, new Rectangle(453, 279 + distRow, 148, 25), strFormatCenter);
            graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(453, 324 + distRow, 148, 20), strFormatCenter);
            graphics.DrawString("6", FontTextTitlu, br1, new Rectangle(601, 344 + distRow, 149, 12), strFormatCenter);
            graphics.DrawString(this.FacturaExterna("Valoarea"), FontTextCif, br1, new Rectangle(601, 279 + distRow, 149, 45), strFormatCenter);
            graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(601, 324 + distRow, 149, 20), strFormatCenter);
          }
        }
        else if (DiscFactura != 0)
        {
          graphics.DrawString("5", FontTextTitlu, br1, new Rectangle(453, 344 + distRow, 75, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Pret unitar"), FontTextCif, br1, new Rectangle(453, 279 + distRow, 75, 25), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("(fara T.V.A.)"), FontTextCif, br1, new Rectangle(453, 299 + distRow, 75, 20), strFormatCenter);
          graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(453, 324 + distRow, 75, 20), strFormatCenter);
          graphics.DrawString("6", FontTextTitlu, br1, new Rectangle(528, 344 + distRow, 60, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Valoarea"), FontTextCif, br1, new Rectangle(528, 279 + distRow, 80, 45), strFormatCenter);
          graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(528, 324 + distRow, 70, 20), strFormatCenter);
          graphics.DrawString("7", FontTextTitlu, br1, new Rectangle(598, 344 + distRow, 70, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Valoarea T.V.A."), FontTextCif, br1, new Rectangle(598, 279 + distRow, 70, 45), strFormatCenter);
          graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(598, 324 + distRow, 70, 20), strFormatCenter);
          // Two column numbers share the discount header strip: " 8" on the left above the
          // percentage and "9" on the right above the amount.
          graphics.DrawString(" 8", FontTextTitlu, br2, new Rectangle(668, 344 + distRow, 82, 12), strFormatLeft);
          graphics.DrawString("9   .", FontTextTitlu, br2, new Rectangle(668, 344 + distRow, 82, 12), strFormatBotLeft1);
          graphics.DrawString(this.FacturaExterna("Discount"), FontTextCif, br2, new Rectangle(668, 279 + distRow, 82, 45), strFormatCenter);
          graphics.DrawString("%", FontTextCif, br1, new Rectangle(668, 324 + distRow, 82, 20), strFormatLeft);
          graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br2, new Rectangle(668, 324 + distRow, 82, 20), strFormatBotLeft1);
        }
        else
        {
          graphics.DrawString("6", FontTextTitlu, br1, new Rectangle(468, 344 + distRow, 95, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Pret unitar"), FontTextCif, br1, new Rectangle(468, 279 + distRow, 95, 25), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("(fara T.V.A.)"), FontTextCif, br1, new Rectangle(468, 299 + distRow, 95, 20), strFormatCenter);
          graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(468, 324 + distRow, 95, 20), strFormatCenter);
          graphics.DrawString("7", FontTextTitlu, br1, new Rectangle(563, 344 + distRow, 95, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Valoarea"), FontTextCif, br1, new Rectangle(563, 279 + distRow, 95, 45), strFormatCenter);
          graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(563, 324 + distRow, 95, 20), strFormatCenter);
          graphics.DrawString("8", FontTextTitlu, br1, new Rectangle(658, 344 + distRow, 92, 12), strFormatCenter);
          graphics.DrawString(this.FacturaExterna("Valoarea T.V.A."), FontTextCif, br1, new Rectangle(658, 279 + distRow, 92, 45), strFormatCenter);
          graphics.DrawString("-" + this.DFe.Mon + "-", FontTextCif, br1, new Rectangle(658, 324 + distRow, 92, 20), strFormatCenter);
        }
        // randuri counts the 20-unit text lines already used on this page, not the number of
        // items. A two-line item adds 2.
        int randuri = 0;
        // cp starts true on every page and stays true only if every item row drawn on this page
        // has "INCLUS" as its VAT text.
        bool cp = true;
        // totalPages is used for the "Pagina x/y" text and, when above 1, to turn on the per-page
        // subtotal sums.
        int totalPages = this.NumarPagini(graphics, FontTextTitlu, FontTextCif1, 30);
        Decimal ss = 0;
        int nro = 0;
        // nro is the number of lines the observations text needs at full width. It is reserved
        // only when the last item is tested, so the observations end up on the same page as the
        // last item.
        if (this.DFe.ObservatiiFactura == "1")
          nro = this.NumarRanduri(graphics, FontTextTitlu, this.DFe.ObsSub, 710, 20);
        Decimal TVATotal = 0;
        Decimal DiscTotal = 0;
        // Starts at the row saved by the previous page, or at 0 for the first page. The last two
        // Lista entries are never drawn as items.
        for (int i = this.index; i < this.Lista.Count - 2; ++i)
        {
          // A row is as tall as the larger of two counts: the product text wrapped at 148 units
          // and the VAT cell wrapped at 92 units, at 20 units per line.
          int maxx = Math.Max(this.NumarRanduri(graphics, FontTextTitlu, this.GetProdus(((ArrayList) this.Lista[i])[0].ToString(), ((ArrayList) this.Lista[i])[1].ToString(), "", "", ((ArrayList) this.Lista[i])[3].ToString(), ((ArrayList) this.Lista[i])[5].ToString(), ((ArrayList) this.Lista[i])[6].ToString()), 148, 20), this.NumarRanduri(graphics, FontTextCif1, ((ArrayList) this.Lista[i])[6].ToString(), 92, 20));
          int maxx2 = 0;
          if (i == this.Lista.Count - 3)
            maxx2 = nro;
          // The table starts at 386, so the test is randuri + maxx + maxx2 > 30. With randuri 29,
          // a one-line row fits (386 + 600 = 986), but a two-line row does not (1006 > 986). A
          // single page holds at most 30 lines of items.
          if (356 + 20 * randuri + distRow + 20 * (maxx + maxx2) > 986)
          {
            // The row that did not fit is saved, so the next page event starts with it.
            this.index = i;
            ++this.pagina;
            // The page subtotals print below the footer band at y 1043. ss, TVATotal and DiscTotal
            // are locals, so they cover only the rows drawn on this page. With Accize "1", the
            // discount sum is labelled "Accize".
            if (this.DFe.Accize == "1")
              graphics.DrawString("Total  Valoare/pagina : " + ss.ToString() + "     TVA : " + TVATotal.ToString() + "     Accize : " + DiscTotal.ToString(), FontText, br1, new Rectangle(20, 1043, 735, 20), strFormatRight);
            else
              graphics.DrawString("Total  Valoare/pagina : " + ss.ToString() + "     TVA : " + TVATotal.ToString() + "     Discount : " + DiscTotal.ToString(), FontText, br1, new Rectangle(20, 1043, 735, 20), strFormatRight);
            // The page total is value plus VAT minus discount. For example, 1000 + 190 - 50 prints
            // as "Total pagina : 1140".
            ss = ss + TVATotal - DiscTotal;
            graphics.DrawString("Total pagina : " + ss.ToString(), FontText, br1, new Rectangle(20, 1063, 735, 20), strFormatRight);
            graphics.DrawString("Pagina " + this.pagina.ToString() + "/" + totalPages.ToString(), FontText, br1, new Rectangle(20, 1083, 735, 20), strFormatRight);
            // Returning here skips the observations and the footer totals, which appear only on
            // the last invoice page. Culoare is stepped back so the next page gets the same colour
            // and copy number.
            e.HasMorePages = true;
            --this.Culoare;
            return;
          }
          // Odd Lista indexes get a filled background as tall as the whole row. The stripes follow
          // the list position, so they stay in sequence across page breaks.
          if (i % 2 == 1)
          {
            rows[0] = new Rectangle(40, 356 + 20 * randuri + distRow, 710, 20 * maxx);
            graphics.FillRectangles(brush, rows);
          }
          // CodProdus or CodProdusDupa set to "DA" takes the code from column 7. Otherwise,
          // AltCodProdus or AltCodProdusDupa set to "DA" takes it from column 13. With none of
          // them set, the cell stays empty.
          string tmpCodPro = "";
          if (this.DFe.CodProdus == "DA" || this.DFe.CodProdusDupa == "DA")
            tmpCodPro = ((ArrayList) this.Lista[i])[7].ToString();
          else if (this.DFe.AltCodProdus == "DA" || this.DFe.AltCodProdusDupa == "DA")
            tmpCodPro = ((ArrayList) this.Lista[i])[13].ToString();
          // Each cell is as tall as the whole row and centred or left-aligned within it, so
          // one-line cells line up in the middle of multi-line rows. Columns 0, 2 and 3 go under
          // "Nr. crt.", "U.M." and "Cant".
          if (DiscFactura != 0)
          {
            graphics.DrawString(((ArrayList) this.Lista[i])[0].ToString(), FontText, br1, new Rectangle(40, 356 + 20 * randuri + distRow, 30, 20 * maxx), strFormatCenter);
            graphics.DrawString(tmpCodPro, FontTextTitlu, br1, new Rectangle(73, 356 + 20 * randuri + distRow, 86, 20 * maxx), strFormatLeft);
            graphics.DrawString(this.GetProdus(((ArrayList) this.Lista[i])[0].ToString(), ((ArrayList) this.Lista[i])[1].ToString(), "", "", ((ArrayList) this.Lista[i])[3].ToString(), ((ArrayList) this.Lista[i])[5].ToString(), ((ArrayList) this.Lista[i])[6].ToString()), FontTextTitlu, br1, new Rectangle(159, 356 + 20 * randuri + distRow, 194, 20 * maxx), strFormatLeft);
            graphics.DrawString(((ArrayList) this.Lista[i])[2].ToString(), FontText, br1, new Rectangle(353, 356 + 20 * randuri + distRow, 50, 20 * maxx), strFormatCenter);
            // A quantity text of six or more characters, such as "12.500", switches to the 7-point
            // font. In this layout it also gets a 60-unit cell moved 5 units left.
            if (((ArrayList) this.Lista[i])[3].ToString().Length >= 6)
              graphics.DrawString(((ArrayList) this.Lista[i])[3].ToString(), FontTextTitlu, br1, new Rectangle(398, 356 + 20 * randuri + distRow, 60, 20 * maxx), strFormatCenter);
            else
              graphics.DrawString(((ArrayList) this.Lista[i])[3].ToString(), FontText, br1, new Rectangle(403, 356 + 20 * randuri + distRow, 50, 20 * maxx), strFormatCenter);
          }
          else
          {
            graphics.DrawString(((ArrayList) this.Lista[i])[0].ToString(), FontText, br1, new Rectangle(40, 356 + 20 * randuri + distRow, 30, 20 * maxx), strFormatCenter);
            graphics.DrawString(tmpCodPro, FontTextTitlu, br1, new Rectangle(73, 356 + 20 * randuri + distRow, 80, 20 * maxx), strFormatLeft);
            // In the layout without discount, column 13 always fills the second code column,
            // whatever tmpCodPro held.
            graphics.DrawString(((ArrayList) this.Lista[i])[13].ToString(), FontTextTitlu, br1, new Rectangle(153, 356 + 20 * randuri + distRow, 80, 20 * maxx), strFormatLeft);
            graphics.DrawString(this.GetProdus(((ArrayList) this.Lista[i])[0].ToString(), ((ArrayList) this.Lista[i])[1].ToString(), "", "", ((ArrayList) this.Lista[i])[3].ToString(), ((ArrayList) this.Lista[i])[5].ToString(), ((ArrayList) this.Lista[i])[6].ToString()), FontTextTitlu, br1, new Rectangle(233, 356 + 20 * randuri + distRow, 148, 20 * maxx), strFormatLeft);
            graphics.DrawString(((ArrayList) this.Lista[i])[2].ToString(), FontText, br1, new Rectangle(378, 356 + 20 * randuri + distRow, 45, 20 * maxx), strFormatCenter);
            if (((ArrayList) this.Lista[i])[3].ToString().Length >= 6)
              graphics.DrawString(((ArrayList) this.Lista[i])[3].ToString(), FontTextTitlu, br1, new Rectangle(423, 356 + 20 * randuri + distRow, 45, 20 * maxx), strFormatCenter);
            else
              graphics.DrawString(((ArrayList) this.Lista[i])[3].ToString(), FontText, br1, new Rectangle(423, 356 + 20 * randuri + distRow, 45, 20 * maxx), strFormatCenter);
          }
          // Columns 4, 5 and 11 go under price, value and discount. Column 11 is painted with br2,
          // so it turns gray with Accize.
          if (this.DFe.TVA == "Neplatitor de TVA")
          {
            if (DiscFactura != 0)
            {
              graphics.DrawString(((ArrayList) this.Lista[i])[4].ToString(), FontTextCif1, br1, new Rectangle(453, 356 + 20 * randuri + distRow, 100, 20 * maxx), strFormatCenter);
              graphics.DrawString(((ArrayList) this.Lista[i])[5].ToString(), FontTextCif1, br1, new Rectangle(553, 356 + 20 * randuri + distRow, 100, 20 * maxx), strFormatCenter);
              graphics.DrawString(((ArrayList) this.Lista[i])[11].ToString(), FontTextCif1, br2, new Rectangle(653, 356 + 20 * randuri + distRow, 97, 20 * maxx), strFormatCenter);
              // A row adds to the page subtotals only when there is more than one page and column
              // 1 of the row is not empty.
              if (totalPages > 1 && ((ArrayList) this.Lista[i])[1].ToString().Length > 0)
              {
                try
                {
                  // If the value parses but the discount does not, ss keeps the value and
                  // DiscTotal skips the row.
                  ss += Convert.ToDecimal(((ArrayList) this.Lista[i])[5].ToString());
                  DiscTotal += Convert.ToDecimal(((ArrayList) this.Lista[i])[11].ToString());
                }
                catch
                {
                }
              }
            }
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[i])[4].ToString(), FontTextCif1, br1, new Rectangle(453, 356 + 20 * randuri + distRow, 148, 20 * maxx), strFormatCenter);
              graphics.DrawString(((ArrayList) this.Lista[i])[5].ToString(), FontTextCif1, br1, new Rectangle(601, 356 + 20 * randuri + distRow, 149, 20 * maxx), strFormatCenter);
              if (totalPages > 1 && ((ArrayList) this.Lista[i])[1].ToString().Length > 0)
              {
                try
                {
                  ss += Convert.ToDecimal(((ArrayList) this.Lista[i])[5].ToString());
                }
                catch
                {
                }
              }
            }
          }
          else if (DiscFactura != 0)
          {
            // A VAT cell "INCLUS" replaces the unit price with "-". Any other row clears cp,
            // which then blocks the "Inclus" label in the totals.
            if (((ArrayList) this.Lista[i])[6].ToString().ToUpper() == "INCLUS")
              graphics.DrawString("-", FontTextCif1, br1, new Rectangle(453, 356 + 20 * randuri + distRow, 75, 20 * maxx), strFormatCenter);
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[i])[4].ToString(), FontTextCif1, br1, new Rectangle(453, 356 + 20 * randuri + distRow, 75, 20 * maxx), strFormatCenter);
              cp = false;
            }
            graphics.DrawString(((ArrayList) this.Lista[i])[5].ToString(), FontTextCif1, br1, new Rectangle(528, 356 + 20 * randuri + distRow, 70, 20 * maxx), strFormatCenter);
            graphics.DrawString(this.FacturaExterna(((ArrayList) this.Lista[i])[6].ToString()), FontTextCif1, br1, new Rectangle(598, 356 + 20 * randuri + distRow, 70, 20 * maxx), strFormatCenter);
            // Column 12 goes on the left of the split discount cell, under "%", and column 11 on
            // the right, under the currency.
            graphics.DrawString(this.FacturaExterna(((ArrayList) this.Lista[i])[12].ToString()), FontTextCif1, br2, new Rectangle(668, 356 + 20 * randuri + distRow, 82, 20 * maxx), strFormatLeft);
            graphics.DrawString(this.FacturaExterna(((ArrayList) this.Lista[i])[11].ToString()), FontTextCif1, br2, new Rectangle(668, 356 + 20 * randuri + distRow, 82, 20 * maxx), strFormatBotLeft1);
            // Within one try block, the value is added first, then the VAT, then the discount. A
            // parse failure on the VAT without a space skips the discount for that row.
            if (totalPages > 1 && ((ArrayList) this.Lista[i])[1].ToString().Length > 0)
            {
              try
              {
                ss += Convert.ToDecimal(((ArrayList) this.Lista[i])[5].ToString());
                // A VAT text containing a space adds only its first token. A failure in that token
                // is swallowed on its own, so the discount is still added.
                if (((ArrayList) this.Lista[i])[6].ToString().IndexOf(" ") > 0)
                {
                  try
                  {
                    TVATotal += Convert.ToDecimal(((ArrayList) this.Lista[i])[6].ToString().Substring(0, ((ArrayList) this.Lista[i])[6].ToString().IndexOf(" ")));
                  }
                  catch
                  {
                  }
                }
                else
                  TVATotal += Convert.ToDecimal(((ArrayList) this.Lista[i])[6].ToString());
                DiscTotal += Convert.ToDecimal(((ArrayList) this.Lista[i])[11].ToString());
              }
              catch
              {
              }
            }
          }
          else
          {
            // Same "INCLUS" rule as in the discount layout, applied to the narrower 95-unit price
            // cell.
            if (((ArrayList) this.Lista[i])[6].ToString().ToUpper() == "INCLUS")
              graphics.DrawString("-", FontTextCif1, br1, new Rectangle(468, 356 + 20 * randuri + distRow, 95, 20 * maxx), strFormatCenter);
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[i])[4].ToString(), FontTextCif1, br1, new Rectangle(468, 356 + 20 * randuri + distRow, 95, 20 * maxx), strFormatCenter);
              cp = false;
            }
            graphics.DrawString(((ArrayList) this.Lista[i])[5].ToString(), FontTextCif1, br1, new Rectangle(563, 356 + 20 * randuri + distRow, 95, 20 * maxx), strFormatCenter);
            graphics.DrawString(this.FacturaExterna(((ArrayList) this.Lista[i])[6].ToString()), FontTextCif1, br1, new Rectangle(658, 356 + 20 * randuri + distRow, 92, 20 * maxx), strFormatCenter);
            if (totalPages > 1 && ((ArrayList) this.Lista[i])[1].ToString().Length > 0)
            {
              try
              {
                ss += Convert.ToDecimal(((ArrayList) this.Lista[i])[5].ToString());
                if (((ArrayList) this.Lista[i])[6].ToString().IndexOf(" ") > 0)
                {
                  try
                  {
                    TVATotal += Convert.ToDecimal(((ArrayList) this.Lista[i])[6].ToString().Substring(0, ((ArrayList) this.Lista[i])[6].ToString().IndexOf(" ")));
                  }
                  catch
                  {
                  }
                }
                else
                  TVATotal += Convert.ToDecimal(((ArrayList) this.Lista[i])[6].ToString());
              }
              catch
              {
              }
            }
          }
          // Moves the next row down by as many lines as this row took.
          randuri += maxx;
        }
        // The observations box runs from the bottom of the last row down to y 986, with height 20
        // × (30 - randuri), and the text is bottom-aligned. With randuri 10, the box runs from 586
        // to 986. The text comes from Obs3P for a proforma title, from Obs3A for an aviz title,
        // and from ObsSub otherwise, and is drawn in the fmo font.
        if (this.DFe.ObservatiiFactura == "1")
        {
          if (this.DFe.Titlu.ToUpper().IndexOf("PROFORMA") >= 0)
            graphics.DrawString(this.DFe.Obs3P, this.fmo, br1, new Rectangle(40, 356 + 20 * randuri + distRow, 710, 20 * (30 - randuri)), strFormatBotLeft);
          else if (this.DFe.Titlu.ToUpper().IndexOf("AVIZ") >= 0)
            graphics.DrawString(this.DFe.Obs3A, this.fmo, br1, new Rectangle(40, 356 + 20 * randuri + distRow, 710, 20 * (30 - randuri)), strFormatBotLeft);
          else
            graphics.DrawString(this.DFe.ObsSub, this.fmo, br1, new Rectangle(40, 356 + 20 * randuri + distRow, 710, 20 * (30 - randuri)), strFormatBotLeft);
        }
        // index is still the first row of this page, so it is non-zero only on continuation pages.
        // A one-page invoice therefore prints no page number.
        if (this.index != 0)
        {
          ++this.pagina;
          graphics.DrawString("Pagina " + this.pagina.ToString() + "/" + totalPages.ToString(), FontText, br1, new Rectangle(20, 1083, 735, 20), strFormatRight);
        }
        // From here the totals are placed with distRow = 510, so 476 + 510 = 986 is the top of the
        // footer band. The stamp and signature lines land at 529 + 510 - 400 + 440 = 1079.
        distRow = 510;
        // Frame of the footer band: the total rows go between these two lines.
        graphics.DrawLine(pen1, 40, 986, 750, 986);
        graphics.DrawLine(pen1, 40, 1046, 750, 1046);
        // Not a VAT payer: a single total. DP "0" puts it in one 20-unit row, and any other DP
        // adds the DPText block and the delegate name and act in a 60-unit-tall area.
        if (this.DFe.TVA == "Neplatitor de TVA")
        {
          if (this.DFe.DP == "0")
          {
            graphics.DrawString(this.FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + distRow, 513, 20), strFormatLeft);
            if (this.DFe.StampSemn == "DA")
              graphics.DrawString(this.FacturaExterna("Stampila si semnatura"), FontText, br1, new Rectangle(40, 529 + distRow - 400 + 440, 220, 20), strFormat);
          }
          else
          {
            graphics.DrawString(this.FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + distRow, 513, 60), strFormatBotLeft1);
            graphics.DrawString(this.FacturaExterna(this.DFe.DPText), FontTextTitlu, br1, new Rectangle(40, 476 + distRow, 100, 60), strFormat);
            graphics.DrawString(this.FacturaExterna("Numele Delegatului : ") + this.DFc.Obs1.ToString(), FontTextTitlu, br1, new Rectangle(143, 476 + distRow, 260, 15), strFormat);
            graphics.DrawString(this.FacturaExterna("Act Delegat : ") + this.DFc.Obs2.ToString() + this.FacturaExterna("\nSemnatura : "), FontTextTitlu, br1, new Rectangle(143, 476 + distRow + 15, 260, 45), strFormat);
          }
        }
        else if (this.DFe.DP == "0")
        {
          // VAT payer with DP "0": TOTAL at 986 and TOTAL GENERAL at 1006. The gray "din care
          // accize" line goes under TOTAL only when there is a discount and Accize is "1".
          if (DiscFactura != 0 && this.DFe.Accize == "1")
          {
            graphics.DrawString(this.FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + distRow, 513, 10), strFormatLeft);
            graphics.DrawString(this.FacturaExterna("din care accize"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(43, 476 + distRow + 10, 513, 10), strFormatLeft);
          }
          else
            graphics.DrawString(this.FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + distRow, 513, 20), strFormatLeft);
          graphics.DrawString(this.FacturaExterna("TOTAL GENERAL"), FontTextRom, br1, new Rectangle(40, 496 + distRow, 513, 20), strFormatLeft);
          if (this.DFe.StampSemn == "DA")
            graphics.DrawString(this.FacturaExterna("Stampila si semnatura"), FontText, br1, new Rectangle(40, 529 + distRow - 400 + 440, 220, 20), strFormat);
        }
        else
        {
          // With DP other than "0", the rows are 30 units tall: TOTAL is right-aligned in 986 to
          // 1016 and TOTAL GENERAL in 1016 to 1046. A divider at 1016 separates them on the right
          // half, and the delegate block fills the left.
          if (DiscFactura != 0 && this.DFe.Accize == "1")
          {
            graphics.DrawString(this.FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + distRow, 503, 15), strFormatBotLeft1);
            graphics.DrawString(this.FacturaExterna("din care accize"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(43, 476 + distRow + 15, 503, 15), strFormatBotLeft1);
          }
          else
            graphics.DrawString(this.FacturaExterna("TOTAL"), FontText, br1, new Rectangle(43, 476 + distRow, 503, 30), strFormatBotLeft1);
          graphics.DrawString(this.FacturaExterna("TOTAL GENERAL"), FontTextRom, br1, new Rectangle(40, 506 + distRow, 503, 30), strFormatBotLeft1);
          graphics.DrawLine(pen1, 403, 1016, 750, 1016);
          graphics.DrawString(this.FacturaExterna(this.DFe.DPText), FontTextTitlu, br1, new Rectangle(40, 476 + distRow, 100, 60), strFormat);
          graphics.DrawString(this.FacturaExterna("Numele Delegatului : ") + this.DFc.Obs1.ToString(), FontTextTitlu, br1, new Rectangle(143, 476 + distRow, 260, 15), strFormat);
          graphics.DrawString(this.FacturaExterna("Act Delegat : ") + this.DFc.Obs2.ToString() + this.FacturaExterna("\nSemnatura : "), FontTextTitlu, br1, new Rectangle(143, 476 + distRow + 15, 260, 45), strFormat);
        }
        // The delivery line uses the fixed "Persoana livrare" label when Ex1 has entries, and the
        // DFe.PersL text as label otherwise. SdP "DA" appends a receipt-signature placeholder,
        // even when no delivery person is printed.
        string livrare = "";
        if (this.UserL.Replace(" ", "") != "" && this.DFe.PersL != "0")
        {
          if (this.Ex1.Count > 0)
            livrare = livrare + this.FacturaExterna("Persoana livrare : ") + this.UserL;
          else
            livrare = livrare + this.DFe.PersL + " : " + this.UserL;
        }
        if (this.DFe.SdP.ToString() == "DA")
          livrare += this.FacturaExterna("                    Semnatura de primire : ..............");
        // y works out to 480 + 510 - 400 + 440 + 20 = 1050, just under the footer band.
        graphics.DrawString(livrare, FontTextTitlu, br1, new Rectangle(40, 480 + distRow - 400 + 440 + 20, 520, 30), strFormat);
        Criptare criptare = new Criptare();
        // Totals are read from the last Lista row: column 2 is the grand total, 5 the value, 6 the
        // VAT and 11 the discount. An empty Lista prints the labels without amounts.
        if (this.Lista.Count != 0)
        {
          if (this.DFe.TVA == "Neplatitor de TVA")
          {
            // For a non-VAT payer, only column 2 prints, in the value column. Its height matches
            // the 20- or 60-unit TOTAL area.
            if (this.DFe.DP == "0")
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), FontText, br1, new Rectangle(601, 476 + distRow, 149, 20), strFormatCenter);
            else
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), FontText, br1, new Rectangle(601, 476 + distRow, 149, 60), strFormatCenter);
          }
          else if (this.DFe.DP == "0")
          {
            if (DiscFactura != 0)
            {
              // CalculeazaDiscount is called right before Total1 and Total2 are read. A non-zero
              // Total1 splits the value cell into two 10-unit lines: the value on top and Total1
              // as "0.00" below, so 12.5 shows as "12.50".
              this.CalculeazaDiscount();
              if (this.Total1 != 0)
              {
                // With Accize "1", the second line is small and gray. Otherwise, the first line
                // uses the small font and the second the normal one.
                if (this.DFe.Accize == "1")
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), FontText, br1, new Rectangle(538, 476 + distRow, 80, 10), strFormatCenter);
                  graphics.DrawString(this.Total1.ToString("0.00"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(538, 476 + distRow + 10, 80, 10), strFormatCenter);
                }
                else
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), FontTextTitlu, br1, new Rectangle(538, 476 + distRow, 80, 10), strFormatCenter);
                  graphics.DrawString(this.Total1.ToString("0.00"), FontText, br1, new Rectangle(538, 476 + distRow + 10, 80, 10), strFormatCenter);
                }
              }
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), FontTextTitlu, br1, new Rectangle(538, 476 + distRow, 80, 20), strFormatCenter);
              // "Inclus" replaces the VAT total only when cp held for the whole page and the VAT
              // text, with commas and dots removed, is exactly "0". "0" or "0." match, but "0.00"
              // becomes "000" and does not.
              if (cp && ((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                graphics.DrawString(this.FacturaExterna("Inclus"), FontText, br1, new Rectangle(618, 476 + distRow, 80, 20), strFormatCenter);
              else if (this.Total2 != 0)
              {
                if (this.DFe.Accize == "1")
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), FontText, br1, new Rectangle(618, 476 + distRow, 80, 10), strFormatCenter);
                  graphics.DrawString(this.Total2.ToString("0.00"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(618, 476 + distRow + 10, 80, 10), strFormatCenter);
                }
                else
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), FontTextTitlu, br1, new Rectangle(618, 476 + distRow, 80, 10), strFormatCenter);
                  graphics.DrawString(this.Total2.ToString("0.00"), FontText, br1, new Rectangle(618, 476 + distRow + 10, 80, 10), strFormatCenter);
                }
              }
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), FontTextTitlu, br1, new Rectangle(618, 476 + distRow, 80, 20), strFormatCenter);
              // When either extra amount is shown, the discount total takes only the top half of
              // its cell, level with the first line of the neighbouring cells.
              if (this.Total1 + this.Total2 != 0)
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString(), FontTextTitlu, br2, new Rectangle(698, 476 + distRow, 52, 10), strFormatCenter);
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString(), FontTextTitlu, br2, new Rectangle(698, 476 + distRow, 52, 20), strFormatCenter);
              // The grand total spans 553 to 750 on the TOTAL GENERAL row.
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), FontTextRom, br1, new Rectangle(553, 496 + distRow, 197, 20), strFormatCenter);
            }
            else
            {
              // Without a discount there is no split: value and VAT print on the TOTAL row and the
              // grand total on the row below.
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), FontText, br1, new Rectangle(553, 476 + distRow, 100, 20), strFormatCenter);
              if (cp && ((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                graphics.DrawString(this.FacturaExterna("Inclus"), FontText, br1, new Rectangle(653, 476 + distRow, 97, 20), strFormatCenter);
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), FontText, br1, new Rectangle(653, 476 + distRow, 97, 20), strFormatCenter);
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), FontTextRom, br1, new Rectangle(553, 496 + distRow, 197, 20), strFormatCenter);
            }
          }
          else
          {
            // The same logic as the DP "0" case, with 30-unit rows and 15-unit half cells,
            // matching the taller footer rows of this layout.
            if (DiscFactura != 0)
            {
              this.CalculeazaDiscount();
              if (this.Total1 != 0)
              {
                if (this.DFe.Accize == "1")
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), FontText, br1, new Rectangle(538, 476 + distRow, 80, 15), strFormatCenter);
                  graphics.DrawString(this.Total1.ToString("0.00"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(538, 476 + distRow + 15, 80, 15), strFormatCenter);
                }
                else
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), FontTextTitlu, br1, new Rectangle(538, 476 + distRow, 80, 15), strFormatCenter);
                  graphics.DrawString(this.Total1.ToString("0.00"), FontText, br1, new Rectangle(538, 476 + distRow + 15, 80, 15), strFormatCenter);
                }
              }
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), FontTextTitlu, br1, new Rectangle(538, 476 + distRow, 80, 30), strFormatCenter);
              if (cp && ((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                graphics.DrawString(this.FacturaExterna("Inclus"), FontText, br1, new Rectangle(618, 476 + distRow, 80, 30), strFormatCenter);
              else if (this.Total2 != 0)
              {
                if (this.DFe.Accize == "1")
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), FontText, br1, new Rectangle(618, 476 + distRow, 80, 15), strFormatCenter);
                  graphics.DrawString(this.Total2.ToString("0.00"), FontTextTitlu, new SolidBrush(Color.Gray), new Rectangle(618, 476 + distRow + 15, 80, 15), strFormatCenter);
                }
                else
                {
                  graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), FontTextTitlu, br1, new Rectangle(618, 476 + distRow, 80, 15), strFormatCenter);
                  graphics.DrawString(this.Total2.ToString("0.00"), FontText, br1, new Rectangle(618, 476 + distRow + 15, 80, 15), strFormatCenter);
                }
              }
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), FontTextTitlu, br1, new Rectangle(618, 476 + distRow, 80, 30), strFormatCenter);
              if (this.Total1 + this.Total2 != 0)
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString(), FontTextTitlu, br2, new Rectangle(698, 476 + distRow, 52, 15), strFormatCenter);
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[11].ToString(), FontTextTitlu, br2, new Rectangle(698, 476 + distRow, 52, 30), strFormatCenter);
              // With DP other than "0", the grand total moves down to 1016, below the divider
              // line.
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), FontTextRom, br1, new Rectangle(553, 506 + distRow, 197, 30), strFormatCenter);
            }
            else
            {
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[5].ToString(), FontText, br1, new Rectangle(553, 476 + distRow, 100, 30), strFormatCenter);
              if (cp && ((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString().Replace(",", "").Replace(".", "") == "0")
                graphics.DrawString(this.FacturaExterna("Inclus"), FontText, br1, new Rectangle(653, 476 + distRow, 97, 30), strFormatCenter);
              else
                graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[6].ToString(), FontText, br1, new Rectangle(653, 476 + distRow, 97, 30), strFormatCenter);
              graphics.DrawString(((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), FontTextRom, br1, new Rectangle(553, 506 + distRow, 197, 30), strFormatCenter);
            }
          }
        }
        // The last invoice page hands over to the receipt page. Setting index to Lista.Count sends
        // the next page event into the receipt branch, and stepping Culoare back makes the receipt
        // show the same copy colour and number.
        if (this.NumarChit != "" && this.SerieChit != "" && this.index != this.Lista.Count)
        {
          this.index = this.Lista.Count;
          e.HasMorePages = true;
          --this.Culoare;
        }
        else
        {
          // No receipt follows, so this is the last page of the job: the counters return to 0 and
          // HasMorePages stays false.
          this.index = this.pagina = 0;
          this.CB.Load(6);
          // After CB.Load(6), PrinteazaCodDeBareFactura is called with the grand-total text, but
          // only when PC is 1 and Lista is not empty.
          if (this.CB.PC == 1 && this.Lista.Count != 0)
            this.PrinteazaCodDeBareFactura(graphics, ((ArrayList) this.Lista[this.Lista.Count - 1])[2].ToString(), 0);
        }
      }
    }
  }
}
