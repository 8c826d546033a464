/*
 * Renders price offers as A4-sized page bitmaps. Oferte takes a list of offer ids and reads each
 * offer's header row and product rows through MidBase. It draws buyer and supplier blocks, an
 * optional logo, a title, a seven-column product table, totals, a closing text and an optional
 * signature image onto Bitmaps, and returns the pages in order. PaginaNouaOferta clears each fresh
 * page and returns the starting y of 40. MasoaraLinieTabel and ScrieLinieTabel measure and draw
 * one table row from a list of [text, width, StringFormat] triples. The constructor builds the
 * fonts, brushes, formats and the DirApp folder once, and later calls share them.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace MimeDor
{
	/// <summary>
    /// Genereaza paginile ofertelor
	/// </summary>
	public class IncarcaDocumente
	{
        /// <summary>
        /// Page size in pixels for every Bitmap that Oferte creates; GetA4Dim sets the same pair
        /// again.
        /// </summary>
        private int WidthA4 = 827;
        private int HeightA4 = 1169;
        /// <summary>
        /// Base folder used to find the logo and signature images under File/; the constructor sets
        /// it.
        /// </summary>
        string DirApp = "";

        private SolidBrush solidWhite = new SolidBrush(Color.White);
        private SolidBrush scris = new SolidBrush(Color.Black);

        private Pen Lin1 = new Pen(new SolidBrush(Color.Black), 1);
        private Pen Lin2 = new Pen(new SolidBrush(Color.Black), 2);

        /// <summary>
        /// The three formats differ only in horizontal alignment (left, right, center). All of them
        /// trim with an ellipsis and show only whole lines, so text too long for a cell rectangle
        /// is cut off rather than spilling into the next cell.
        /// </summary>
        private StringFormat str_near_near = new StringFormat();
        private StringFormat str_far_near = new StringFormat();
        private StringFormat str_center_near = new StringFormat();

        private Font fm7 = new Font("Arial", 7);
        private Font fm9 = new Font("Arial", 9);
        private Font fm9b = new Font("Arial", 9, FontStyle.Bold);
        private Font fm11b = new Font("Arial", 11, FontStyle.Bold);
        private Font fm15b = new Font("Arial", 15, FontStyle.Bold);

		/// <summary>
		/// Constructor pentru clasa IncarcaDocumente
		/// </summary>
		public IncarcaDocumente()
		{
            str_near_near.Trimming = StringTrimming.EllipsisCharacter;
            str_near_near.FormatFlags = StringFormatFlags.LineLimit;
            str_near_near.Alignment = StringAlignment.Near;
            str_near_near.LineAlignment = StringAlignment.Near;
            
            str_far_near.Trimming = StringTrimming.EllipsisCharacter;
            str_far_near.FormatFlags = StringFormatFlags.LineLimit;
            str_far_near.Alignment = StringAlignment.Far;
            str_far_near.LineAlignment = StringAlignment.Near;

            str_center_near.Trimming = StringTrimming.EllipsisCharacter;
            str_center_near.FormatFlags = StringFormatFlags.LineLimit;
            str_center_near.Alignment = StringAlignment.Center;
            str_center_near.LineAlignment = StringAlignment.Near;
           
            // DirApp starts as the working directory plus a slash. If conect.txt exists, its first
            // line with "date.mid" removed replaces that value, so a line "C:\app\date.mid" gives
            // "C:\app\". An empty file, where ReadLine returns null, keeps the working-directory
            // value.
            DirApp = Directory.GetCurrentDirectory() + "/";
            if (File.Exists(DirApp + "\\conect.txt"))
            {
                StreamReader reader = new StreamReader(DirApp + "\\conect.txt");
                string linie = reader.ReadLine();
                if (linie != null)
                {
                    DirApp = linie.Replace("date.mid", "");
                }
                reader.Close();
            }
            // Resets the page size to the values the field initializers already set.
            GetA4Dim();
        }

        private void GetA4Dim()
        {
            WidthA4 = 827;
            HeightA4 = 1169;
        }

        /// <summary>
        /// Genereaza Oferte
        /// </summary>
        /// <param name="IdOferte"></param>
        /// <param name="Conect"></param>
        /// <param name="DF"></param>
        /// <returns></returns>
        public ArrayList Oferte(ArrayList IdOferte, string Conect, DateFirma DF)
        {
            // Pagini collects page Bitmaps across all offer ids. Each id adds at least one page,
            // and adds more when the table or the closing text reaches the bottom limit.
            ArrayList Pagini = new ArrayList();

            for (int inc = 0; inc < IdOferte.Count; inc++)
            {
                string RC = "";
                string CF = "";
                string Sed = "";
                string Jud = "";
                string Cont = "";
                string Banca = "";

                string OfertaNum = "";
                string OfertaData = "";

                string Nume = "";

                string ReducereText = "";
	
                string Moneda2 = "";

                string Val = "";
                string ValT = "";

                string C1 = "";
                string C2 = "";
                string C3 = "";
                string C4 = "";
                string C5 = "";
                string C6 = "";

                string TotalPrice2 = "";

                long IdOferta;
                // A value that does not parse leaves IdOferta at 0, and the query then asks for
                // Id=0.
                long.TryParse(Convert.ToString(IdOferte[inc]), out IdOferta);

                MidBase MD = new MidBase(Conect);
                MD.BDCurenta = "BD";
                // The indexes read below depend on the column order of this select: 0..7 are buyer
                // data and the note, 8..10 are year, month and day, 11 is the number, 12..13 are
                // value and VAT, 14..19 are the custom fields, 20 is the currency and 21 is value
                // plus VAT.
                string Cmd2 = "select NumeCump,CodF,NrReg,Sediu,Judet,Cont,Banca,Obs,An,Luna,Zi,Numar,Val,ValTva,C1,C2,C3,C4,C5,C6,Mon,Val+ValTVA from oferte where Id=" + IdOferta.ToString();
                ArrayList AL2 = MD.ExecSql(Cmd2);
                // Each row overwrites the same variables, so when several rows match, the last one
                // wins. When no row matches, every field stays empty and the page still renders.
                for (int inci = 0; inci < AL2.Count; inci++)
                {
                    Val = ((ArrayList)AL2[inci])[12].ToString();
                    ValT = ((ArrayList)AL2[inci])[13].ToString();

                    TotalPrice2 = ((ArrayList)AL2[inci])[21].ToString();

                    Nume = ((ArrayList)AL2[inci])[0].ToString();
                    RC = ((ArrayList)AL2[inci])[1].ToString();
                    CF = ((ArrayList)AL2[inci])[2].ToString();
                    Sed = ((ArrayList)AL2[inci])[3].ToString();
                    Jud = ((ArrayList)AL2[inci])[4].ToString();
                    Cont = ((ArrayList)AL2[inci])[5].ToString();
                    Banca = ((ArrayList)AL2[inci])[6].ToString();
                    ReducereText = ((ArrayList)AL2[inci])[7].ToString();
                    // The date is built as day-month-year, with day and month padded to two
                    // digits: Zi 5 and Luna 3 give "05-03-" followed by the year as stored.
                    OfertaData = ((ArrayList)AL2[inci])[10].ToString().PadLeft(2,'0') + "-" + ((ArrayList)AL2[inci])[9].ToString().PadLeft(2, '0') + "-" + ((ArrayList)AL2[inci])[8].ToString();
                    OfertaNum = ((ArrayList)AL2[inci])[11].ToString();

                    C1 = ((ArrayList)AL2[inci])[14].ToString();
                    C2 = ((ArrayList)AL2[inci])[15].ToString();
                    C3 = ((ArrayList)AL2[inci])[16].ToString();
                    C4 = ((ArrayList)AL2[inci])[17].ToString();
                    C5 = ((ArrayList)AL2[inci])[18].ToString();
                    C6 = ((ArrayList)AL2[inci])[19].ToString();

                    Moneda2 = ((ArrayList)AL2[inci])[20].ToString();
                }

                // Greaza pagina noua
                Bitmap MyBitmapPage1 = new Bitmap(WidthA4, HeightA4); // new page
                Graphics gPage1 = Graphics.FromImage(MyBitmapPage1);
                // PaginaNouaOferta fills the bitmap white and draws the footer. Its return value
                // is ignored here because the header starts at a fixed y of 40.
                PaginaNouaOferta(gPage1, DF, MyBitmapPage1);

                // Header
                gPage1.DrawString("Cumparator : ", fm9, scris, new Rectangle(520, 40, 267, 20), str_near_near);
                // X is the running y position. The buyer block stacks in the right column (x 520,
                // width 267), and each step adds the measured height of the text just drawn.
                int X = 40 + (int)gPage1.MeasureString("Cumparator : ", fm9, 267).Height;
                
                gPage1.DrawString(Nume, fm9b, scris, new Rectangle(520, X, 267, 200), str_near_near);
                X += (int)gPage1.MeasureString(Nume, fm9b, 267).Height;
                string Adr1 = "C.I.F. : " + RC + "\nNr. reg. : " + CF;
                // Each optional buyer line is added only when its value is neither empty nor a
                // single space.
                if (Sed != " " && Sed != "") Adr1 += "\nSediu : " + Sed;
                if (Jud != " " && Jud != "") Adr1 += "\nJudet : " + Jud;
                if (Cont != " " && Cont != "") Adr1 += "\nCont : " + Cont;
                if (Banca != " " && Banca != "") Adr1 += "\nBanca : " + Banca;
                gPage1.DrawString(Adr1, fm9, scris, new Rectangle(520, X, 267, 400), str_near_near);
                X += (int)gPage1.MeasureString(Adr1, fm9, 267).Height;

                string ImgPath = "";
                // The logo lookup prefers File/oferta_<IdFirma>.jpg and falls back to the file
                // named by DF.Sigla. When neither exists, ImgPath stays empty and only text is
                // drawn.
                if (File.Exists(DirApp + "/File/oferta_" + DF.IdFirma + ".jpg")) ImgPath = DirApp + "/File/oferta_" + DF.IdFirma + ".jpg";
                else if (File.Exists(DirApp + "File/" + DF.Sigla)) ImgPath = DirApp + "File/" + DF.Sigla;
                
                string Adr2 = "Furnizor : " + DF.NumeFirma +
                    "\nC.I.F. : " + DF.Cod +
                    "\nNr. Reg. : " + DF.Reg +
                    "\nSediu : " + DF.Sediul +
                    "\nJudet : " + DF.Judet +
                    "\nCont : " + DF.Cont +
                    "\nBanca : " + DF.Banca;
                
                if(ImgPath.Length>0)
                {
                    try
                    {
                        Image CompressedImg1 = Image.FromFile(ImgPath);
                        // Scaling keeps the proportions. An image wider than 480 px is first
                        // reduced to 480 px wide, then its height is capped at X-40 so the logo is
                        // no taller than the buyer block. For example, 960x600 becomes 480x300,
                        // and with X=200 the cap of 160 gives 256x160.
                        if (CompressedImg1.Width > 480)
                        {
                            CompressedImg1 = CompressedImg1.GetThumbnailImage(480, 480 * CompressedImg1.Height / CompressedImg1.Width, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                        }
                        if (CompressedImg1.Height > X - 40)
                        {
                            CompressedImg1 = CompressedImg1.GetThumbnailImage((X - 40) * CompressedImg1.Width / CompressedImg1.Height, X - 40, new Image.GetThumbnailImageAbort(Err), IntPtr.Zero);
                        }
                        gPage1.DrawImage(CompressedImg1, new Rectangle(40, 40, CompressedImg1.Width, CompressedImg1.Height));
                        // For a logo narrower than 240 px, the supplier text goes beside it in
                        // what remains of the 460 px width. For a wider logo, the text goes 10 px
                        // below it, so in the 256x160 example it starts at y 210.
                        if (CompressedImg1.Width < 240)
                        {
                            gPage1.DrawString(Adr2, fm9, scris, new Rectangle(40 + CompressedImg1.Width + 10, 40, 460 - CompressedImg1.Width - 10, 400), str_near_near);
                            // X takes the lower bottom of the two blocks so later content clears
                            // both columns.
                            X = Math.Max(X, 40 + (int)gPage1.MeasureString(Adr2, fm9, 460 - CompressedImg1.Width - 10).Height);
                        }
                        else
                        {
                            gPage1.DrawString(Adr2, fm9, scris, new Rectangle(40, 40 + CompressedImg1.Height + 10, 460, 400), str_near_near);
                            X = Math.Max(X, 40 + CompressedImg1.Height + 10 + (int)gPage1.MeasureString(Adr2, fm9, 460).Height);
                        }
                    }
                    catch
                    {
                        // If the image cannot be loaded or scaled, the supplier text is drawn as
                        // if there were no logo.
                        gPage1.DrawString(Adr2, fm9, scris, new Rectangle(40, 40, 460, 400), str_near_near);
                        X = Math.Max(X, 40 + (int)gPage1.MeasureString(Adr2, fm9, 460).Height);
                    }
                }
                else
                {
                    gPage1.DrawString(Adr2, fm9, scris, new Rectangle(40, 40, 460, 400), str_near_near);
                    X = Math.Max(X, 40 + (int)gPage1.MeasureString(Adr2, fm9, 460).Height);
                }
                X += 40;

                string text1 = "";
                // A custom field appears only when DF defines a label for it, as a "label value"
                // line; the values C1..C6 come from the offer row in the same order.
                if (DF.OfertaC1.Length > 0)	text1 += DF.OfertaC1 + " " + C1 + "\n";
                if (DF.OfertaC2.Length > 0)	text1 += DF.OfertaC2 + " " + C2 + "\n";
                if (DF.OfertaC3.Length > 0)	text1 += DF.OfertaC3 + " " + C3 + "\n";
                if (DF.OfertaC4.Length > 0)	text1 += DF.OfertaC4 + " " + C4 + "\n";
                if (DF.OfertaC5.Length > 0)	text1 += DF.OfertaC5 + " " + C5 + "\n";
                if (DF.OfertaC6.Length > 0)	text1 += DF.OfertaC6 + " " + C6 + "\n";
                gPage1.DrawString(text1, fm9, scris, new Rectangle(40, X, 500, 500), str_near_near);


                // The title with the offer number, and the date under it, are right-aligned in the
                // column beside the custom fields.
                gPage1.DrawString(DF.OfertaTitlu + "   Nr. : " + OfertaNum, fm15b, scris, new Rectangle(540, X, 247, 30), str_far_near);
                gPage1.DrawString("Data (zi-luna-an) : " + OfertaData, fm9b, scris, new Rectangle(540, X + 30, 247, 30), str_far_near);
                // X advances past whichever is taller: the 60 px taken by the title and date, or
                // the custom-fields block. The next step adds 30 px of space before the table.
                X = Math.Max(X + 60, X + (int)gPage1.MeasureString(text1, fm9, 500).Height);
                
                X += 30;



                // Each column is a three-item list [text, width, StringFormat] read by
                // MasoaraLinieTabel and ScrieLinieTabel. The widths sum to 747, so a table
                // starting at x 40 ends at 787, the same right edge used by the totals and the
                // signature.
                ArrayList Antet2 = new ArrayList();
                ArrayList coloana1 = new ArrayList();
                coloana1.Add("Nr."); coloana1.Add(30); coloana1.Add(str_center_near);
                Antet2.Add(coloana1);
                coloana1 = new ArrayList();
                coloana1.Add("Denumire Produs"); coloana1.Add(377); coloana1.Add(str_center_near);
                Antet2.Add(coloana1);
                coloana1 = new ArrayList();
                coloana1.Add("UM"); coloana1.Add(40); coloana1.Add(str_center_near);
                Antet2.Add(coloana1);
                coloana1 = new ArrayList();
                coloana1.Add("Cant"); coloana1.Add(60); coloana1.Add(str_center_near);
                Antet2.Add(coloana1);
                coloana1 = new ArrayList();
                coloana1.Add("Pret fara TVA\n(" + Moneda2 + ")"); coloana1.Add(80); coloana1.Add(str_center_near);
                Antet2.Add(coloana1);
                coloana1 = new ArrayList();
                coloana1.Add("Valoare\n(" + Moneda2 + ")"); coloana1.Add(80); coloana1.Add(str_center_near);
                Antet2.Add(coloana1);
                coloana1 = new ArrayList();
                coloana1.Add("Valoare TVA\n(" + Moneda2 + ")"); coloana1.Add(80); coloana1.Add(str_center_near);
                Antet2.Add(coloana1);
                // The header row is drawn in bold with cell borders (linii 0).
                X += ScrieLinieTabel(gPage1, Antet2, 40, X, fm9b, scris, Lin1, 0);
                
                // After the header, the same Antet2 lists are reused for the data rows, so the
                // alignments change: the product name goes left, quantity and money go right, and
                // number and UM stay centered.
                try
                {
                    ((ArrayList)Antet2[1])[2] = str_near_near;
                    ((ArrayList)Antet2[3])[2] = str_far_near;
                    ((ArrayList)Antet2[4])[2] = str_far_near;
                    ((ArrayList)Antet2[5])[2] = str_far_near;
		            ((ArrayList)Antet2[6])[2] = str_far_near;
                }
                catch
                {
                }

                // Produse
                Cmd2 = "select NumeProd,CodE,CodP,IdProd,Um,Cant,Pft,Val,ValTva,Tva_text from oferte_prod where IdOferta=" + IdOferta.ToString() + " order by Id";
                // Product rows come in Id order. Index 0 is the name, 1 and 2 are codes, 4 is UM,
                // 5 is quantity, 6 is unit price, 7 is value, 8 is VAT value and 9 is VAT text.
                AL2 = MD.ExecSql(Cmd2);
                for(int inci=0;inci < AL2.Count;inci++)
                {
                    

                    ((ArrayList)Antet2[0])[0] = (inci + 1).ToString() + ".";
                    ((ArrayList)Antet2[1])[0] = ((ArrayList)AL2[inci])[0].ToString();
                    // The four DF code flags prepend or append code 1 and code 2 to the name. With
                    // all four set to "DA", the cell reads "code2 code1 name code1 code2".
                    if (DF.CodProdus == "DA")
                    {
                        ((ArrayList)Antet2[1])[0] = ((ArrayList)AL2[inci])[1].ToString() + " " + ((ArrayList)Antet2[1])[0];
                    }
                    if (DF.CodProdusDupa == "DA")
                    {
                        ((ArrayList)Antet2[1])[0] = ((ArrayList)Antet2[1])[0] + " " + ((ArrayList)AL2[inci])[1].ToString();
                    }
                    if (DF.AltCodProdus == "DA")
                    {
                        ((ArrayList)Antet2[1])[0] = ((ArrayList)AL2[inci])[2].ToString() + " " + ((ArrayList)Antet2[1])[0];
                    }
                    if (DF.AltCodProdusDupa == "DA")
                    {
                        ((ArrayList)Antet2[1])[0] = ((ArrayList)Antet2[1])[0] + " " + ((ArrayList)AL2[inci])[2].ToString();
                    }
                    ((ArrayList)Antet2[2])[0] = ((ArrayList)AL2[inci])[4].ToString();
                    
                    ((ArrayList)Antet2[3])[0] = new Criptare().transf(((ArrayList)AL2[inci])[5].ToString(), DF.nr_zec_cant);
                    ((ArrayList)Antet2[4])[0] = new Criptare().transf(((ArrayList)AL2[inci])[6].ToString(), DF.nr_zec);
                    ((ArrayList)Antet2[5])[0] = new Criptare().transf(((ArrayList)AL2[inci])[7].ToString(),2);
                    // When the VAT text has no percent sign and the VAT value with commas and dots
                    // removed equals "000" (as with "0.00" or "0,00"), the cell shows that text
                    // instead of the amount.
                    if(((ArrayList)AL2[inci])[9].ToString().IndexOf("%") < 0 && ((ArrayList)AL2[inci])[8].ToString().Replace(",","").Replace(".","") == "000")
                        ((ArrayList)Antet2[6])[0] = ((ArrayList)AL2[inci])[9].ToString(); // textul din Tva_text "Nu se aplica Tva"
                    else
					    ((ArrayList)Antet2[6])[0] = new Criptare().transf(((ArrayList)AL2[inci])[8].ToString(),2);

                    // Each row is measured before it is drawn. If the row height plus a 60 px
                    // margin would pass y 1098, the current page is stored and the rows continue
                    // on a new page from y 40. For example, X 1050 with a 20 px row gives 1130 >
                    // 1098, which forces a new page.
                    if (X + MasoaraLinieTabel(gPage1, Antet2, fm9) + 60 > 916 + 182)
                    {
                        Pagini.Add(MyBitmapPage1);
                        MyBitmapPage1 = new Bitmap(WidthA4, HeightA4); // new page
                        gPage1 = Graphics.FromImage(MyBitmapPage1);
                        X = PaginaNouaOferta(gPage1, DF, MyBitmapPage1);
                    }
                    X += ScrieLinieTabel(gPage1, Antet2, 40, X, fm9, scris, Lin1, 0);
                }
                // Totaluri oferta
                try
                {
                    ((ArrayList)Antet2[0])[0] = "";
                    ((ArrayList)Antet2[1])[0] = "TOTAL";
                    ((ArrayList)Antet2[2])[0] = "";
                    ((ArrayList)Antet2[3])[0] = "";
                    ((ArrayList)Antet2[4])[0] = "";
                    ((ArrayList)Antet2[5])[0] = new Criptare().transf(Val,2);
                    ((ArrayList)Antet2[6])[0] = new Criptare().transf(ValT,2);
                }
                catch
                {
                }

                X += 10;
                // The totals row reuses the column widths and formats but passes linii -1, so no
                // borders are drawn. Only the value and VAT columns carry figures: Val and ValT
                // from the offer header.
                X += ScrieLinieTabel(gPage1, Antet2, 40, X, fm9b, scris, Lin1, -1);
                X += 10;
                gPage1.DrawString("TOTAL GENERAL", fm11b, scris, new Rectangle(40, X, 747, 30), str_near_near);
                // The same rectangle is drawn twice, the label left-aligned and the grand total
                // right-aligned, so they sit at the two ends of the 747 px line.
                gPage1.DrawString(new Criptare().transf(TotalPrice2,2), fm11b, scris, new Rectangle(40, X, 747, 30), str_far_near);
                X += 50;

                // The closing text is measured at full width and, if it would pass y 1098, moves
                // whole to a new page.
                int Inalt = (int)gPage1.MeasureString(ReducereText, fm9, 747).Height;
                if (X + Inalt > 916 + 182)
                {
                    Pagini.Add(MyBitmapPage1);
                    MyBitmapPage1 = new Bitmap(WidthA4, HeightA4); // new page
                    gPage1 = Graphics.FromImage(MyBitmapPage1);
                    X = PaginaNouaOferta(gPage1, DF, MyBitmapPage1);
                }
                gPage1.DrawString(ReducereText, fm9, scris, new Rectangle(40, X, 747, 1000), str_near_near);
                X += Inalt;


                // If File/st_<IdFirma>.jpg exists, it is drawn at natural size, right-aligned to x
                // 787, just under the closing text.
                if (File.Exists(DirApp + "File/st_" + DF.IdFirma + ".jpg"))
                {
                    Image Semnatura = Image.FromFile(DirApp + "File/st_" + DF.IdFirma + ".jpg");
                    gPage1.DrawImage(Semnatura, 787 - Semnatura.Width, X, Semnatura.Width, Semnatura.Height);
                }


                // This adds the last page of each offer; earlier pages were added at the page
                // breaks.
                Pagini.Add(MyBitmapPage1);
            }

            return Pagini;
        }

        /// <summary>
        /// Prepares a blank page: it sets high-quality drawing modes, fills the whole bitmap white,
        /// and draws a small right-aligned footer line near the bottom unless the DF flag tested
        /// equals "1". It returns 40, the top margin where content starts.
        /// </summary>
        private int PaginaNouaOferta(Graphics g,
            DateFirma DF,
            Bitmap pg)
        {
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.HighQuality;

            Rectangle Ptz = new Rectangle(0, 0, pg.Width, pg.Height);
            g.FillRectangle(solidWhite, Ptz);

            if (DF.FaraQuadatix != "1")
                g.DrawString("www.invoice-maker.example", fm7, scris, new Rectangle(20, 916 + 182, 735, 20), str_far_near);

            return 40;
        }

        private int MasoaraLinieTabel(Graphics g, ArrayList coloane, Font f)
        {
            // Returns the row height as the tallest column text, each measured wrapped to its
            // column width. If a column entry cannot be read, the loop stops and the maximum found
            // so far is returned, which is 0 if none was measured.
            int maxH = 0;
            try
            {
                for (int inc = 0; inc < coloane.Count; inc++)
                {
                    string CT = ((ArrayList)coloane[inc])[0].ToString();
                    int CW = Convert.ToInt32(((ArrayList)coloane[inc])[1].ToString());

                    maxH = Math.Max(maxH, (int)g.MeasureString(CT, f, CW).Height);
                }
            }
            catch
            {
            }
            return maxH;
        }

        /// <summary>
        /// Draws one row. Every cell uses the height from MasoaraLinieTabel so the borders line up.
        /// Columns are laid out left to right from x by their widths, and borders appear only when
        /// linii is 0. It returns the row height so callers can advance y.
        /// </summary>
        private int ScrieLinieTabel(Graphics g, ArrayList coloane, int x, int y, Font f, Brush b, Pen p, int linii)
        {
            int maxH = MasoaraLinieTabel(g, coloane, f);

            int pozx = x;
            for (int inc = 0; inc < coloane.Count; inc++)
            {
                try
                {
                    string CT = ((ArrayList)coloane[inc])[0].ToString();
                    int CW = Convert.ToInt32(((ArrayList)coloane[inc])[1].ToString());
                    StringFormat ST = (StringFormat)((ArrayList)coloane[inc])[2];
                    
                    if(linii == 0)
                    {
                        g.DrawRectangle(p, new Rectangle(pozx, y, CW, maxH));
                    }

                    g.DrawString(CT, f, b, new Rectangle(pozx, y, CW, maxH), ST);
                    pozx += CW;
                }
                catch
                {
                }
            }
            return maxH;
        }

        /// <summary>
        /// Passed to GetThumbnailImage, which requires an abort callback; it returns true.
        /// </summary>
        private bool Err()
        {
            return true;
        }
	}
}
