/*
 * Draws layout rows from DFe.Tipizat onto printed pages. Tipizat11_PrintPage handles rows marked
 * "2" over an optional background image and can add a footer link, while Tipizat2_PrintPage
 * handles rows marked "1". In each row, column 1 is a field code and columns 2 to 10 fill the
 * Coord fields x, y, lung, lat, FontNume, asez, FontSize, FontStil and PrintD; codes with no
 * branch of their own are looked up by negated value in DFe.TipizatFix. Code 34 in
 * Tipizat11_PrintPage is the only place here that writes Val_Chit, and the amount codes of both
 * handlers read it. The four PrintTipizat methods build A4 portrait or A5 landscape documents
 * wired to Tipizat2_PrintPage, and NumarRanduri and NumarRanduriPDF estimate how many lines of
 * height lat a text needs.
 */
using System;
using System.Collections;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using Newtonsoft.Json;
using System.IO;

namespace MimeDor
{
    public partial class PrintFactura
    {
        /// <summary>
        /// Page handler for rows marked "2". Each row passes through two code chains in turn, the
        /// first covering codes 0 to 38 and the second codes 40 to 63, so the printed text is
        /// whatever the second chain leaves. The footer link at the end is drawn unless a row with
        /// code 38 or 63 set NuArie.
        /// </summary>
        private void Tipizat11_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Program.TiparireMono gets the same sender and event args before anything is drawn on
            // g.
            Program.TiparireMono(sender, e);
            System.Drawing.Graphics g = e.Graphics;
            // Only codes 38 and 63 set NuArie, and only on rows that pass the x and y check; it
            // alone decides whether the fixed footer at the end is drawn.
            bool NuArie = false;

            // The image path is built from the current working directory, so the background is
            // found only when the process runs from the folder that holds File/.
            string root = System.IO.Directory.GetCurrentDirectory() + "/";
            // The background file name includes DFe.IdFirma, so each IdFirma value has its own
            // image; a missing file just means no background.
            if (System.IO.File.Exists(root + "File/f2__" + DFe.IdFirma + ".jpg"))
            {
                // Any PrintF1A4 value other than "0" or "1" skips the background even when the
                // file exists.
                if (DFe.PrintF1A4 == "0" || DFe.PrintF1A4 == "1")
                {
                    System.Drawing.Image Poza = System.Drawing.Image.FromFile(root + "File/f2__" + DFe.IdFirma + ".jpg");
                    // PaperSize.Width and Height are in hundredths of an inch; here they become
                    // the pixel size of a resized copy of the image, which is then drawn at the
                    // page origin.
                    System.Drawing.Bitmap PozaNoua = new System.Drawing.Bitmap(Poza, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                    g.DrawImage(PozaNoua, 0, 0);
                    // Image.FromFile keeps the file locked until the image is disposed, so both
                    // bitmaps are released right after drawing.
                    Poza.Dispose();
                    PozaNoua.Dispose();
                }
            }

            // Every layout row is visited; rows whose column 0 is not "2" are ignored by this
            // handler.
            for (int i = 0; i < DFe.Tipizat.Count; i++)
            {
                // Each entry of DFe.Tipizat is cast to an ArrayList, so an entry of any other type
                // throws here.
                ArrayList Casuta = (ArrayList)DFe.Tipizat[i];
                if (Casuta[0].ToString() == "2")
                {
                    Coord c = new Coord();
                    try
                    {
                        // A parse failure in this block is swallowed: fields assigned before the
                        // failing column keep their values and the rest stay at the values new
                        // Coord() gave them.
                        c.x = Convert.ToInt32(Casuta[2].ToString());
                        c.y = Convert.ToInt32(Casuta[3].ToString());
                        c.lung = Convert.ToInt32(Casuta[4].ToString());
                        c.lat = Convert.ToInt32(Casuta[5].ToString());
                        c.FontNume = Casuta[6].ToString();
                        c.asez = Convert.ToInt32(Casuta[7].ToString());
                        c.FontSize = Convert.ToInt32(Casuta[8].ToString());
                        c.FontStil = Convert.ToInt32(Casuta[9].ToString());
                        c.PrintD = Casuta[10].ToString();
                    }
                    catch { }
                    // A row is skipped entirely when x or y is 0, which is also the outcome when
                    // either failed to parse and Coord leaves it at 0.
                    if (c.x != 0 && c.y != 0)
                    {
                        // While DaSauNu stays true the single ScrieCamp call at the end draws
                        // text; codes 25 to 31 clear it because they draw their own lines.
                        bool DaSauNu = true;
                        string text = "";

                        // First chain: codes 0 to 10 read DFe, 11 to 19 read DFc, 20 to 22 give
                        // SerieFac, NumarFac and DataF with spaced dashes, 23 and 24 call
                        // ScrieCotaTVA and GetCurs, 25 to 31 draw Lista columns, 32 to 34 read the
                        // last Lista row, 35 to 37 build labels, and 38 is the link.
                        if (Casuta[1].ToString() == "0")
                        { text = DFe.NumeFirma.ToString(); }
                        else
                            if (Casuta[1].ToString() == "1")
                        { text = DFe.Reg.ToString(); }
                        else
                                if (Casuta[1].ToString() == "2")
                        { text = DFe.Cod.ToString(); }
                        else
                                    if (Casuta[1].ToString() == "3")
                        { text = DFe.Sediul.ToString(); }
                        else
                                        if (Casuta[1].ToString() == "4")
                        { text = DFe.Judet.ToString(); }
                        else
                                            if (Casuta[1].ToString() == "5")
                        { text = DFe.Cont.ToString(); }
                        else
                                                if (Casuta[1].ToString() == "6")
                        { text = DFe.Banca.ToString(); }
                        else
                                                    if (Casuta[1].ToString() == "7")
                        { text = DFe.Capital.ToString(); }
                        else
                                                        if (Casuta[1].ToString() == "8")
                        { text = DFe.Obs1.ToString(); }
                        else
                                                            if (Casuta[1].ToString() == "9")
                        { text = DFe.Obs2.ToString(); }
                        else
                                                                if (Casuta[1].ToString() == "10")
                        { text = DFe.ObsSub.ToString(); }
                        else
                                                                    if (Casuta[1].ToString() == "11")
                        { text = DFc.NumeFirma.ToString(); }
                        else
                                                                        if (Casuta[1].ToString() == "12")
                        { text = DFc.Reg.ToString(); }
                        else
                                                                            if (Casuta[1].ToString() == "13")
                        { text = DFc.Cod.ToString(); }
                        else
                                                                                if (Casuta[1].ToString() == "14")
                        { text = DFc.Sediul.ToString(); }
                        else
                                                                                    if (Casuta[1].ToString() == "15")
                        { text = DFc.Judet.ToString(); }
                        else
                                                                                        if (Casuta[1].ToString() == "16")
                        { text = DFc.Cont.ToString(); }
                        else
                                                                                            if (Casuta[1].ToString() == "17")
                        { text = DFc.Banca.ToString(); }
                        else
                                                                                                if (Casuta[1].ToString() == "18")
                        { text = DFc.Obs1.ToString(); }
                        else
                                                                                                    if (Casuta[1].ToString() == "19")
                        { text = DFc.Obs2.ToString(); }
                        else
                                                                                                        if (Casuta[1].ToString() == "20")
                        { text = SerieFac.ToString(); }
                        else
                                                                                                            if (Casuta[1].ToString() == "21")
                        { text = NumarFac.ToString(); }
                        else
                                                                                                                if (Casuta[1].ToString() == "22")
                        { text = DataF.ToString("dd - MM - yyyy"); }
                        else
                                                                                                                    if (Casuta[1].ToString() == "23")
                        { text = ScrieCotaTVA(DFc.TVA, DFe.TvaIncasare); }
                        else
                                                                                                                        if (Casuta[1].ToString() == "24")
                        { text = GetCurs(Lista); }
                        else
                                                                                                                            if (Casuta[1].ToString() == "25")
                        {
                            // Codes 25 to 31 draw column (code − 25) of every Lista row except the
                            // last two, one under another. With c.y 100 and c.lat 12, rows 0, 1
                            // and 2 land at y 100, 112 and 124. If Lista has two entries or fewer
                            // the loop never runs and DaSauNu stays true.
                            for (int j = 0; j < Lista.Count - 2; j++)
                            {
                                DaSauNu = false;
                                // d is built from c and only its y is changed, so each line keeps
                                // the row's x, width, font and PrintD.
                                Coord d = new Coord(c);
                                d.y = c.y + j * c.lat;
                                ScrieCamp(((ArrayList)Lista[j])[0].ToString(), d, g);
                            }
                        }
                        else
                                                                                                                                if (Casuta[1].ToString() == "26")
                        {
                            // Code 26 reads column 1 of each Lista row; codes 27 to 31 below
                            // repeat the pattern with columns 2 to 6.
                            for (int j = 0; j < Lista.Count - 2; j++)
                            {
                                DaSauNu = false;
                                Coord d = new Coord(c);
                                d.y = c.y + j * c.lat;
                                ScrieCamp(((ArrayList)Lista[j])[1].ToString(), d, g);
                            }
                        }
                        else
                                                                                                                                    if (Casuta[1].ToString() == "27")
                        {
                            for (int j = 0; j < Lista.Count - 2; j++)
                            {
                                DaSauNu = false;
                                Coord d = new Coord(c);
                                d.y = c.y + j * c.lat;
                                ScrieCamp(((ArrayList)Lista[j])[2].ToString(), d, g);
                            }
                        }
                        else
                                                                                                                                        if (Casuta[1].ToString() == "28")
                        {
                            // Code 28 uses column 3, so each drawn Lista row must have at least
                            // four entries or the cast row index throws.
                            for (int j = 0; j < Lista.Count - 2; j++)
                            {
                                DaSauNu = false;
                                Coord d = new Coord(c);
                                d.y = c.y + j * c.lat;
                                ScrieCamp(((ArrayList)Lista[j])[3].ToString(), d, g);
                            }
                        }
                        else
                                                                                                                                            if (Casuta[1].ToString() == "29")
                        {
                            for (int j = 0; j < Lista.Count - 2; j++)
                            {
                                DaSauNu = false;
                                Coord d = new Coord(c);
                                d.y = c.y + j * c.lat;
                                ScrieCamp(((ArrayList)Lista[j])[4].ToString(), d, g);
                            }
                        }
                        else
                                                                                                                                                if (Casuta[1].ToString() == "30")
                        {
                            for (int j = 0; j < Lista.Count - 2; j++)
                            {
                                DaSauNu = false;
                                Coord d = new Coord(c);
                                d.y = c.y + j * c.lat;
                                ScrieCamp(((ArrayList)Lista[j])[5].ToString(), d, g);
                            }
                        }
                        else
                                                                                                                                                    if (Casuta[1].ToString() == "31")
                        {
                            // Code 31 reads column 6, the highest index used by the list codes.
                            for (int j = 0; j < Lista.Count - 2; j++)
                            {
                                DaSauNu = false;
                                Coord d = new Coord(c);
                                d.y = c.y + j * c.lat;
                                ScrieCamp(((ArrayList)Lista[j])[6].ToString(), d, g);
                            }
                        }
                        else
                                                                                                                                                        if (Casuta[1].ToString() == "32")
                        { text = ((ArrayList)Lista[Lista.Count - 1])[5].ToString(); }
                        else
                                                                                                                                                            if (Casuta[1].ToString() == "33")
                        { text = ((ArrayList)Lista[Lista.Count - 1])[6].ToString(); }
                        else
                                                                                                                                                                if (Casuta[1].ToString() == "34")
                        {
                            // Code 34 adds columns 5 and 6 of the last Lista row, the same values
                            // codes 32 and 33 print alone; for example "100" and "19" give 119.
                            decimal ss = 0;
                            try
                            {
                                // Convert.ToDecimal parses with the current culture, so the
                                // decimal separator in Lista has to match it.
                                ss += Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[5].ToString());
                                ss += Convert.ToDecimal(((ArrayList)Lista[Lista.Count - 1])[6].ToString());
                                text = ss.ToString();
                                // Val_Chit changes only when both parses succeed; otherwise text
                                // stays empty and Val_Chit keeps its earlier value. Codes 60 and
                                // 61 on this page read Val_Chit, so they show the new sum only if
                                // the code 34 row comes before them in DFe.Tipizat.
                                Val_Chit = ss;
                            }
                            catch { }
                        }
                        else
                                                                                                                                                                    if (Casuta[1].ToString() == "35")
                        { text = DFe.PersL + UserL; }
                        else
                                                                                                                                                                        if (Casuta[1].ToString() == "36")
                        { text = "Data Scadenta : " + DFc.DP.ToString(); }
                        else
                                                                                                                                                                            if (Casuta[1].ToString() == "37")
                        { text = "Modalitate Plata : " + DFc.MP.ToString(); }
                        else
                                                                                                                                                                                if (Casuta[1].ToString() == "38")
                        {
                            // When FaraQuadatix is "1", the field prints empty. It still sets
                            // NuArie, so the bottom footer is left out in both cases.
                            if (DFe.FaraQuadatix != "1")
                                text = "www.invoice-software.example";
                            NuArie = true;
                        }
                        else
                        {
                            // Codes with no branch above are matched against DFe.TipizatFix by
                            // their negated value, so code "-4" looks for key 4 and code "70" for
                            // key -70. A code that is not an integer leaves val at 0 and matches a
                            // key of 0.
                            int val = 0;
                            try
                            {
                                val = -Convert.ToInt32(Casuta[1].ToString());
                            }
                            catch { }

                            // The loop does not stop at the first match, so when keys repeat, the
                            // last matching TipizatFix row supplies the text.
                            for (int j = 0; j < DFe.TipizatFix.Count; j++)
                            {
                                try
                                {
                                    // TipizatFix rows with a non-numeric key or fewer than two
                                    // columns are skipped by the catch below.
                                    int val2 = Convert.ToInt32(((ArrayList)DFe.TipizatFix[j])[0].ToString());
                                    if (val == val2)
                                    {
                                        text = ((ArrayList)DFe.TipizatFix[j])[1].ToString();
                                    }
                                }
                                catch { }
                            }
                        }

                        // The Criptare instance is used only by code 60 in the second chain.
                        Criptare y = new Criptare();

                        // The second chain runs for every row, whatever the first chain did. Codes
                        // 40 to 47 read DFe, 48 to 56 DFc, 57 to 59 give SerieChit, NumarChit and
                        // DataC, 60 and 61 format Val_Chit with DFe.Mon, 62 is Repr and 63 is the
                        // link. A code the first chain already handled, such as "5", falls into
                        // this chain's else, so its text stays unless TipizatFix has the key -5.
                        if (Casuta[1].ToString() == "40")
                        { text = DFe.NumeFirma.ToString(); }
                        else
                            if (Casuta[1].ToString() == "41")
                        { text = DFe.Reg.ToString(); }
                        else
                                if (Casuta[1].ToString() == "42")
                        { text = DFe.Cod.ToString(); }
                        else
                                    if (Casuta[1].ToString() == "43")
                        { text = DFe.Sediul.ToString(); }
                        else
                                        if (Casuta[1].ToString() == "44")
                        { text = DFe.Judet.ToString(); }
                        else
                                            if (Casuta[1].ToString() == "45")
                        { text = DFe.Cont.ToString(); }
                        else
                                                if (Casuta[1].ToString() == "46")
                        { text = DFe.Banca.ToString(); }
                        else
                                                    if (Casuta[1].ToString() == "47")
                        { text = DFe.Capital.ToString(); }
                        else
                                                        if (Casuta[1].ToString() == "48")
                        { text = DFc.NumeFirma.ToString(); }
                        else
                                                            if (Casuta[1].ToString() == "49")
                        { text = DFc.Reg.ToString(); }
                        else
                                                                if (Casuta[1].ToString() == "50")
                        { text = DFc.Cod.ToString(); }
                        else
                                                                    if (Casuta[1].ToString() == "51")
                        { text = DFc.Sediul.ToString(); }
                        else
                                                                        if (Casuta[1].ToString() == "52")
                        { text = DFc.Judet.ToString(); }
                        else
                                                                            if (Casuta[1].ToString() == "53")
                        { text = DFc.Cont.ToString(); }
                        else
                                                                                if (Casuta[1].ToString() == "54")
                        { text = DFc.Banca.ToString(); }
                        else
                                                                                    if (Casuta[1].ToString() == "55")
                        { text = DFc.Obs1.ToString(); }
                        else
                                                                                        if (Casuta[1].ToString() == "56")
                        { text = DFc.Obs2.ToString(); }
                        else
                                                                                            if (Casuta[1].ToString() == "57")
                        { text = SerieChit.ToString(); }
                        else
                                                                                                if (Casuta[1].ToString() == "58")
                        { text = NumarChit.ToString(); }
                        else
                                                                                                    if (Casuta[1].ToString() == "59")
                        { text = DataC.ToString("dd - MM - yyyy"); }
                        else
                                                                                                        if (Casuta[1].ToString() == "60")
                        { text = y.transf(Val_Chit) + " " + DFe.Mon; }
                        else
                                                                                                            if (Casuta[1].ToString() == "61")
                        { text = TransfSuma(Val_Chit, DFe.Mon); }
                        else
                                                                                                                if (Casuta[1].ToString() == "62")
                        { text = Repr; }
                        else
                                                                                                                    if (Casuta[1].ToString() == "63")
                        {
                            // Code 63 acts here as code 38 does in the first chain: the link only
                            // when FaraQuadatix is not "1", and the footer suppressed either way.
                            if (DFe.FaraQuadatix != "1")
                                text = "www.invoice-software.example";
                            NuArie = true;
                        }
                        else
                        {
                            // Same negated-key lookup as in the first chain. Codes 40 to 63 reach
                            // that earlier lookup too, but whatever it found is replaced here.
                            int val = 0;
                            try
                            {
                                val = -Convert.ToInt32(Casuta[1].ToString());
                            }
                            catch { }

                            for (int j = 0; j < DFe.TipizatFix.Count; j++)
                            {
                                try
                                {
                                    int val2 = Convert.ToInt32(((ArrayList)DFe.TipizatFix[j])[0].ToString());
                                    if (val == val2)
                                    {
                                        text = ((ArrayList)DFe.TipizatFix[j])[1].ToString();
                                    }
                                }
                                catch { }
                            }
                        }

                        // Rows with codes 25 to 31 and at least three Lista entries skip this
                        // call, having already drawn their lines; every other valid row draws text
                        // here, even when it is empty.
                        if (DaSauNu)
                            ScrieCamp(text, c, g);
                    }
                }
            }

            // The footer is drawn at a fixed place unless a code 38 or 63 row set NuArie.
            if (!NuArie)
            {
                // These values are fixed and do not come from any layout row, so moving the footer
                // means changing x and y here.
                Coord c = new Coord();
                c.asez = 0;
                c.FontNume = "Arial";
                c.FontSize = 10;
                c.FontStil = 1;
                c.lat = 10;
                c.lung = 50;
                c.PrintD = "0";
                c.x = 170;
                c.y = 275;
                ScrieCamp("www.invoice-software.example", c, g);
            }
        }


        /// <summary>
        /// Builds an A4 portrait document wired to Tipizat2_PrintPage, so it draws the rows marked
        /// "1"; Tipizat11_PrintPage is not attached by any of the four PrintTipizat methods.
        /// </summary>
        public void PrintTipizat_0_1()
        {
            System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument(); ;
            // Landscape is set on the printer's default page settings and again on the document's
            // own DefaultPageSettings, which the document uses for its pages.
            document.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            // The printer's paper list is searched by enum name; if no A4 size is found, the
            // printer's default paper size stays.
            for (int i = 0; i < document.PrinterSettings.PaperSizes.Count; i++)
                if (document.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    document.DefaultPageSettings.PaperSize = document.PrinterSettings.PaperSizes[i];
                    break;
                }

            document.DefaultPageSettings.Landscape = false;
            // The preview dialog is made before printing so that afterwards it can be either shown
            // or disposed.
            System.Windows.Forms.PrintPreviewDialog PD = new System.Windows.Forms.PrintPreviewDialog();
            // The same handler serves the printed copy and the preview; each Print call and each
            // preview render raises PrintPage again, so the layout is drawn afresh each time.
            document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Tipizat2_PrintPage);
            try
            {
                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                printDialog.Document = document;
                // Printing happens only on OK; on Cancel the code still goes on to the preview
                // step.
                if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        document.Print();
                    }
                    catch
                    {
                        // A failed Print shows a MessageBoxF dialog and execution continues to the
                        // preview; the outer catch shows the same dialog for failures in the
                        // dialog or preview setup.
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }

                // PrintPreviewDialog is itself a Form, so FindForm returns the dialog and the
                // title and maximized state apply to the preview window.
                PD.FindForm().Text = "Printare Chitanta";
                PD.FindForm().WindowState = System.Windows.Forms.FormWindowState.Maximized;
                PD.Document = document;
                // The preview opens only when PrintP is "1"; any other value disposes it unseen.
                if (PrintP == "1")
                    PD.ShowDialog();
                else PD.Dispose();
            }
            catch
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
            }
        }
        /// <summary>
        /// A4 portrait variant with no print dialog, preview or try/catch: it prints at once to the
        /// document's printer and any exception reaches the caller.
        /// </summary>
        public void PrintTipizat_0_1Fara()
        {
            System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument(); ;
            document.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = false;
            for (int i = 0; i < document.PrinterSettings.PaperSizes.Count; i++)
                if (document.PrinterSettings.PaperSizes[i].Kind.ToString() == "A4")
                {
                    document.DefaultPageSettings.PaperSize = document.PrinterSettings.PaperSizes[i];
                    break;
                }

            document.DefaultPageSettings.Landscape = false;
            document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Tipizat2_PrintPage);
            document.Print();
        }

        /// <summary>
        /// Same flow as PrintTipizat_0_1, but on A5 paper in landscape.
        /// </summary>
        public void PrintTipizat_0_1A5()
        {
            System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument(); ;
            document.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = true;
            // If the printer lists no A5 size, its default paper size is kept while landscape is
            // still set.
            for (int i = 0; i < document.PrinterSettings.PaperSizes.Count; i++)
                if (document.PrinterSettings.PaperSizes[i].Kind.ToString() == "A5")
                {
                    document.DefaultPageSettings.PaperSize = document.PrinterSettings.PaperSizes[i];
                    break;
                }

            document.DefaultPageSettings.Landscape = true;
            System.Windows.Forms.PrintPreviewDialog PD = new System.Windows.Forms.PrintPreviewDialog();
            document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Tipizat2_PrintPage);
            try
            {
                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                printDialog.Document = document;
                if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        document.Print();
                    }
                    catch
                    {
                        new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
                    }
                }

                PD.FindForm().Text = "Printare Chitanta";
                PD.FindForm().WindowState = System.Windows.Forms.FormWindowState.Maximized;
                PD.Document = document;
                if (PrintP == "1")
                    PD.ShowDialog();
                else PD.Dispose();
            }
            catch
            {
                new MessageBoxF(3, "A intervenit o eroare cand s-a incercat printarea unui document. Asigurati-va ca aveti acces la o imprimanta. Imprimanta trebuie sa fie accesibila pentru Print Preview.", "").ShowDialog();
            }
        }
        /// <summary>
        /// A5 landscape variant that prints at once, with no dialog, preview or exception handling.
        /// </summary>
        public void PrintTipizat_0_1A5Fara()
        {
            System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument(); ;
            document.DefaultPageSettings.PrinterSettings.DefaultPageSettings.Landscape = true;
            for (int i = 0; i < document.PrinterSettings.PaperSizes.Count; i++)
                if (document.PrinterSettings.PaperSizes[i].Kind.ToString() == "A5")
                {
                    document.DefaultPageSettings.PaperSize = document.PrinterSettings.PaperSizes[i];
                    break;
                }

            document.DefaultPageSettings.Landscape = true;
            document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Tipizat2_PrintPage);
            document.Print();
        }

        /// <summary>
        /// Estimates how many lines of height lat the text takes when wrapped to width lung on
        /// screen graphics.
        /// </summary>
        private int NumarRanduri(System.Drawing.Graphics g, System.Drawing.Font F, string text, int lung, int lat)
        {
            // When both the text and DFe.TVA are exactly "Neplatitor de TVA", the answer is fixed
            // at 1 without measuring.
            if (text == "Neplatitor de TVA" && DFe.TVA == "Neplatitor de TVA")
                return 1;
            else
            {
                // MeasureString with a width of lung wraps the text, so Height covers every
                // wrapped line.
                System.Drawing.SizeF X = g.MeasureString(text, F, lung);
                // The height is rounded to an int, divided by lat and one is added: with height 35
                // and lat 10 the result is 3 + 1 = 4, and an exact 30 still gives 4.
                int X1 = Convert.ToInt32(X.Height) / lat + 1;
                return X1;

            }
        }

        /// <summary>
        /// PDF counterpart of NumarRanduri; XGraphics.MeasureString does not wrap, so the wrapping
        /// is estimated by hand.
        /// </summary>
        private int NumarRanduriPDF(XGraphics g, XFont F, string text, int lung, int lat)
        {
            if (text == "Neplatitor de TVA" && DFe.TVA == "Neplatitor de TVA")
                return 1;
            else
            {
                // The text is split on line feed (char 10), so each explicit line is measured on
                // its own.
                char[] s = new char[1];
                s[0] = Convert.ToChar(10);
                int NumarRanduri = 0;
                int peste = 0;
                string[] ceva = text.Split(s);
                for (int i = 0; i < ceva.Length; i++)
                {
                    XSize mas = g.MeasureString(ceva[i], F);
                    // Each segment's width plus 10 is divided by lung to estimate its wrapped
                    // lines, plus one: width 190 with lung 100 gives 200 / 100 + 1 = 3.
                    int aux = (Convert.ToInt32(mas.Width) + 10) / lung + 1;
                    peste = peste + Convert.ToInt32(mas.Height) * aux + 5; //pentru liniile albe intre siruri
                }
                // The summed height is converted to lines of lat: a segment 12 high with aux 3
                // adds 36 + 5 = 41, and with lat 10 that gives 41 / 10 + 1 = 5.
                NumarRanduri = peste / lat + 1;
                return NumarRanduri;
            }
        }


        /// <summary>
        /// Draws the layout rows whose first column is "1", using the receipt codes 0 to 23. The
        /// amount fields 20 and 21 use Val_Chit as it stands. This page draws no footer, and code
        /// 23 prints the link only when FaraQuadatix is not "1".
        /// </summary>
        private void Tipizat2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Program.TiparireMono(sender, e);
            System.Drawing.Graphics g = e.Graphics;
            // The Criptare instance is used only by code 20.
            Criptare y = new Criptare();
            for (int i = 0; i < DFe.Tipizat.Count; i++)
            {
                ArrayList Casuta = (ArrayList)DFe.Tipizat[i];
                // Only rows whose column 0 is "1" are handled; rows marked "2" belong to
                // Tipizat11_PrintPage.
                if (Casuta[0].ToString() == "1")
                {
                    Coord c = new Coord();
                    try
                    {
                        // As in the other handler, a parse failure keeps earlier fields and leaves
                        // the rest at their defaults, and the row is dropped when x or y ends up
                        // 0.
                        c.x = Convert.ToInt32(Casuta[2].ToString());
                        c.y = Convert.ToInt32(Casuta[3].ToString());
                        c.lung = Convert.ToInt32(Casuta[4].ToString());
                        c.lat = Convert.ToInt32(Casuta[5].ToString());
                        c.FontNume = Casuta[6].ToString();
                        c.asez = Convert.ToInt32(Casuta[7].ToString());
                        c.FontSize = Convert.ToInt32(Casuta[8].ToString());
                        c.FontStil = Convert.ToInt32(Casuta[9].ToString());
                        c.PrintD = Casuta[10].ToString();
                    }
                    catch { }
                    if (c.x != 0 && c.y != 0)
                    {
                        string text = "";
                        // Codes 0 to 7 read DFe, 8 to 16 read DFc, and 17 to 19 give SerieChit,
                        // NumarChit and DataC. Val_Chit, used by codes 20 and 21, is written in
                        // this file only by code 34 of Tipizat11_PrintPage.
                        if (Casuta[1].ToString() == "0")
                        { text = DFe.NumeFirma.ToString(); }
                        else
                            if (Casuta[1].ToString() == "1")
                        { text = DFe.Reg.ToString(); }
                        else
                                if (Casuta[1].ToString() == "2")
                        { text = DFe.Cod.ToString(); }
                        else
                                    if (Casuta[1].ToString() == "3")
                        { text = DFe.Sediul.ToString(); }
                        else
                                        if (Casuta[1].ToString() == "4")
                        { text = DFe.Judet.ToString(); }
                        else
                                            if (Casuta[1].ToString() == "5")
                        { text = DFe.Cont.ToString(); }
                        else
                                                if (Casuta[1].ToString() == "6")
                        { text = DFe.Banca.ToString(); }
                        else
                                                    if (Casuta[1].ToString() == "7")
                        { text = DFe.Capital.ToString(); }
                        else
                                                        if (Casuta[1].ToString() == "8")
                        { text = DFc.NumeFirma.ToString(); }
                        else
                                                            if (Casuta[1].ToString() == "9")
                        { text = DFc.Reg.ToString(); }
                        else
                                                                if (Casuta[1].ToString() == "10")
                        { text = DFc.Cod.ToString(); }
                        else
                                                                    if (Casuta[1].ToString() == "11")
                        { text = DFc.Sediul.ToString(); }
                        else
                                                                        if (Casuta[1].ToString() == "12")
                        { text = DFc.Judet.ToString(); }
                        else
                                                                            if (Casuta[1].ToString() == "13")
                        { text = DFc.Cont.ToString(); }
                        else
                                                                                if (Casuta[1].ToString() == "14")
                        { text = DFc.Banca.ToString(); }
                        else
                                                                                    if (Casuta[1].ToString() == "15")
                        { text = DFc.Obs1.ToString(); }
                        else
                                                                                        if (Casuta[1].ToString() == "16")
                        { text = DFc.Obs2.ToString(); }
                        else
                                                                                            if (Casuta[1].ToString() == "17")
                        { text = SerieChit.ToString(); }
                        else
                                                                                                if (Casuta[1].ToString() == "18")
                        { text = NumarChit.ToString(); }
                        else
                                                                                                    if (Casuta[1].ToString() == "19")
                        { text = DataC.ToString("dd - MM - yyyy"); }
                        else
                                                                                                        if (Casuta[1].ToString() == "20")
                        { text = y.transf(Val_Chit) + " " + DFe.Mon; }
                        else
                                                                                                            if (Casuta[1].ToString() == "21")
                        { text = TransfSuma(Val_Chit, DFe.Mon); }
                        else
                                                                                                                if (Casuta[1].ToString() == "22")
                        { text = Repr; }
                        else
                                                                                                                    if (Casuta[1].ToString() == "23")
                        {
                            // Unlike codes 38 and 63 on the other page, nothing here affects a
                            // footer; with FaraQuadatix "1" the field prints empty.
                            if (DFe.FaraQuadatix != "1")
                                text = "www.invoice-software.example";
                        }
                        else
                        {
                            // Codes with no branch above use the negated-key lookup in
                            // DFe.TipizatFix: code "-4" finds key 4. Non-integer codes match key
                            // 0, and the last matching row wins.
                            int val = 0;
                            try
                            {
                                val = -Convert.ToInt32(Casuta[1].ToString());
                            }
                            catch { }

                            for (int j = 0; j < DFe.TipizatFix.Count; j++)
                            {
                                try
                                {
                                    int val2 = Convert.ToInt32(((ArrayList)DFe.TipizatFix[j])[0].ToString());
                                    if (val == val2)
                                    {
                                        text = ((ArrayList)DFe.TipizatFix[j])[1].ToString();
                                    }
                                }
                                catch { }
                            }
                        }
                        // There is no DaSauNu check here, so every valid row is drawn, including
                        // rows whose text stayed empty.
                        ScrieCamp(text, c, g);
                    }
                }
            }
        }
    }
}
