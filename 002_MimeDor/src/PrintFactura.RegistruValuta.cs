/*
 * Prints one page of a foreign-currency cash register on each PrintPage event, resuming where the
 * previous page stopped. Registers come from Disp, selected by DispIndex. Each register is an
 * ArrayList of rows, and each row is an ArrayList: four cells for number, cash-document number,
 * annex and explanation, then three cells per currency in ListaMon, then a RON value. State shared
 * across calls is index (first row of the next page), aux_reg (the register being printed) and
 * Rulaj (running receipts and payments per currency, then RON). After a register's last page the
 * handler moves to the next register in Disp, or resets everything once Disp is exhausted.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Management;

namespace MimeDor
{
	public partial class PrintFactura
	{
		private void RegistruPrintValuta_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Program.TiparireMono(sender, e);
			Font f8 = new Font("Arial", 8), f8_7 = new Font("Arial", 7), f10 = new Font("Arial", 10), f20 = new Font("Times New Roman", 17), f11b = new Font("Arial", 11, FontStyle.Bold), f10b = new Font("Arial", 10, FontStyle.Bold), f12 = new Font("Arial", 12), f10i = new Font("Arial", 10, FontStyle.Italic);
			Graphics gfx = e.Graphics;
			SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);
			Pen pen = new Pen(brush, 1F);
			// sf draws top-left, sf1 left-aligned and vertically centred, sf2 right-aligned for
			// amounts, and sf3 centred for headings and short cells.
			StringFormat sf = new StringFormat();
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.FormatFlags = StringFormatFlags.LineLimit;
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Near;
			StringFormat sf1 = new StringFormat();
			sf1.Trimming = StringTrimming.EllipsisCharacter;
			sf1.FormatFlags = StringFormatFlags.LineLimit;
			sf1.Alignment = StringAlignment.Near;
			sf1.LineAlignment = StringAlignment.Center;
			StringFormat sf2 = new StringFormat();
			sf2.Trimming = StringTrimming.EllipsisCharacter;
			sf2.FormatFlags = StringFormatFlags.LineLimit;
			sf2.Alignment = StringAlignment.Far;
			sf2.LineAlignment = StringAlignment.Center;
			StringFormat sf3 = new StringFormat();
			sf3.Trimming = StringTrimming.EllipsisCharacter;
			sf3.FormatFlags = StringFormatFlags.LineLimit;
			sf3.Alignment = StringAlignment.Center;
			sf3.LineAlignment = StringAlignment.Center;
			StringFormat sf4 = new StringFormat();
			sf4.Trimming = StringTrimming.EllipsisCharacter;
			sf4.FormatFlags = StringFormatFlags.DirectionVertical;
			sf4.Alignment = StringAlignment.Center;
			sf4.LineAlignment = StringAlignment.Center;
			// Only a register's first page loads it from Disp. Continuation pages have a nonzero
			// index and keep the aux_reg already loaded.
			if (index == 0)
				aux_reg = (ArrayList)Disp[DispIndex];
			gfx.DrawRectangle(pen, new System.Drawing.Rectangle(40, 120, 1080, 620));
			gfx.DrawRectangle(pen, new System.Drawing.Rectangle(890, 40, 130, 80));
			gfx.DrawRectangle(pen, new System.Drawing.Rectangle(1020, 40, 100, 40));
			gfx.DrawString("Contul", f8, brush, new System.Drawing.Rectangle(1020, 40, 100, 20), sf3);
			gfx.DrawString("casa", f8, brush, new System.Drawing.Rectangle(1020, 60, 100, 20), sf3);
			gfx.DrawRectangle(pen, new System.Drawing.Rectangle(1020, 80, 100, 40));
			gfx.DrawRectangle(pen, new System.Drawing.Rectangle(890, 40, 130, 20));
			gfx.DrawString("Data", f8, brush, new System.Drawing.Rectangle(890, 40, 130, 20), sf3);
			gfx.DrawRectangle(pen, new System.Drawing.Rectangle(933, 60, 43, 60));
			gfx.DrawString("Zi", f8, brush, new System.Drawing.Rectangle(890, 60, 43, 20), sf3);
			gfx.DrawString("Luna", f8, brush, new System.Drawing.Rectangle(933, 60, 43, 20), sf3);
			gfx.DrawString("An", f8, brush, new System.Drawing.Rectangle(976, 60, 44, 20), sf3);
			gfx.DrawString("14-4-7/aA", f8, brush, new System.Drawing.Rectangle(1050, 740, 100, 20), sf);
			// Twenty-two rules from y 230 to y 671 at a 21-unit pitch leave 21 row slots, which
			// matches the 21-row page break below. The 671 to 700 band holds the carried totals.
			for (int i=0;i<22;++i)
			{
				gfx.DrawLine(pen, 40, 230 + i * 21, 1120, 230 + i * 21);
			}
			gfx.DrawLine(pen, 40, 700, 1120, 700);
			// The first three column rules stop at 200 and restart at 230, leaving the opening or
			// carry band open for the label that spans those columns.
			gfx.DrawLine(pen, 70, 120, 70, 200);
			gfx.DrawLine(pen, 70, 230, 70, 671);
			gfx.DrawLine(pen, 115, 120, 115, 200);
			gfx.DrawLine(pen, 115, 230, 115, 671);
			gfx.DrawLine(pen, 195, 120, 195, 200);
			gfx.DrawLine(pen, 195, 230, 195, 671);
			gfx.DrawLine(pen, 500, 120, 500, 700);
			gfx.DrawLine(pen, 775, 120, 775, 700);
			gfx.DrawLine(pen, 1050, 120, 1050, 700);
			gfx.DrawString("Nr. crt.", f11b, brush, new System.Drawing.Rectangle(40, 120, 30, 80), sf3);
			gfx.DrawString("Nr. act casa", f11b, brush, new System.Drawing.Rectangle(70, 120, 45, 80), sf3);
			gfx.DrawString("Nr. anexa", f11b, brush, new System.Drawing.Rectangle(115, 120, 80, 80), sf3);
			gfx.DrawString("Explicatii", f11b, brush, new System.Drawing.Rectangle(195, 120, 305, 80), sf3);
			gfx.DrawString("Incasari", f11b, brush, new System.Drawing.Rectangle(500, 120, 275, 40), sf3);
			gfx.DrawString("Plati", f11b, brush, new System.Drawing.Rectangle(775, 120, 275, 40), sf3);
			gfx.DrawString("Contra- valoare RON", f11b, brush, new System.Drawing.Rectangle(1050, 120, 70, 80), sf3);

			gfx.DrawLine(pen, 40, 200, 1120, 200);
			gfx.DrawString("Report / Sold ziua precedenta", f10, brush, new Rectangle(90, 200, 300, 30), sf1);
			gfx.DrawString("De reportat pagina / TOTAL", f10, brush, new Rectangle(90, 671, 300, 29), sf1);
			gfx.DrawString("CASIER,", f10, brush, new Rectangle(130, 720, 160, 20), sf3);
			gfx.DrawString("COMPARTIMENT FINANCIAR-CONTABIL,", f10, brush, new Rectangle(130, 700, 1000, 20), sf3);
			gfx.DrawString(DFe.NumeFirma, f10, brush, new System.Drawing.Rectangle(90, 40, 500, 20), sf3);
			gfx.DrawString("(UNITATEA)" , f10, brush, new System.Drawing.Rectangle(90, 60, 500, 20), sf3);
			gfx.DrawString("REGISTRU DE CASA (in valuta)" , f20,brush, new System.Drawing.Rectangle(290, 80, 600, 30), sf3);
			// Receipts and payments each get 275 units, split by integer division, so ListaMon
			// must hold at least one currency. With two currencies each column is 137 wide, and
			// the inner dividers fall at x 637 and x 912.
			int columnWidth = 275 / ListaMon.Count;
			gfx.DrawLine(pen, 500, 160, 1050, 160);
			gfx.DrawLine(pen, 500, 180, 1050, 180);
			for (int i = 0; i < ListaMon.Count; ++i)
			{
					gfx.DrawString(ListaMon[i].ToString(), f10, brush, new System.Drawing.Rectangle(500+i*columnWidth, 160, columnWidth, 20), sf3);
                    gfx.DrawString(ListaMon[i].ToString(), f10, brush, new System.Drawing.Rectangle(775 + i * columnWidth, 160, columnWidth, 20), sf3);
                // The last currency gets no divider because its column ends on the block's border.
                if(i != ListaMon.Count - 1)
					{
						gfx.DrawLine(pen, 500+columnWidth + i*columnWidth, 160, 500+columnWidth + i* columnWidth, 700);
                        gfx.DrawLine(pen, 775 + columnWidth + i * columnWidth, 160, 775 + columnWidth + i * columnWidth, 700);
                    }
			}
			// Row Calculis
			for (int i = index; i < aux_reg.Count - 1; ++i)
			{
				// Only row 0 can be the opening balance, and only if its upper-cased explanation
				// begins with that text. Otherwise row 0 falls through to the other branches.
				if (i == 0 && ((ArrayList)aux_reg[i])[3].ToString().ToUpper().IndexOf("SOLD INITIAL") == 0)
				{
					//Sold Initial
					gfx.DrawString("Sold Initial", f11b, brush, new System.Drawing.Rectangle(195, 200, 305, 30), sf3);
					for (int j = 0; j < ListaMon.Count; ++j)
					{
						// Cell 6+3j is drawn under both headings of currency j in the sub-heading
						// band at y 180. Cell 4+3j, the opening amount, goes only into the
						// receipts column.
						gfx.DrawString(((ArrayList)aux_reg[i])[6 + j * 3].ToString(), f10, brush, new System.Drawing.Rectangle(500+j*columnWidth, 180, columnWidth, 20), sf3);
                        gfx.DrawString(((ArrayList)aux_reg[i])[6 + j * 3].ToString(), f10, brush, new System.Drawing.Rectangle(775 + j * columnWidth, 180, columnWidth, 20), sf3);
                        gfx.DrawString(((ArrayList)aux_reg[i])[4 + j * 3].ToString(), f10b, brush, new System.Drawing.Rectangle(500 + j * columnWidth, 200, columnWidth, 30), sf2);
					}
					// The opening row's RON amount follows the last currency's three cells, at 4 +
					// 3·count.
					gfx.DrawString(((ArrayList)aux_reg[i])[4+ListaMon.Count*3].ToString(), f10b, brush, new System.Drawing.Rectangle(1050, 200, 70, 30), sf2);
					// An explanation of at least 27 characters supplies the day, month and year
					// for the date boxes from fixed positions 13, 18 and 23. Shorter text leaves
					// the boxes blank.
					if (((ArrayList)aux_reg[i])[3].ToString().Length >= 27)
					{
						gfx.DrawString(((ArrayList)aux_reg[i])[3].ToString().Substring(13, 2), f10, brush, new System.Drawing.Rectangle(890, 80, 43, 40), sf3);
						gfx.DrawString(((ArrayList)aux_reg[i])[3].ToString().Substring(18, 2), f10, brush, new System.Drawing.Rectangle(933, 80, 43, 40), sf3);
						gfx.DrawString(((ArrayList)aux_reg[i])[3].ToString().Substring(23, 4), f10, brush, new System.Drawing.Rectangle(976, 80, 44, 40), sf3);
					}

				}
				else if (i == aux_reg.Count - 2)
				{
					// x moves continuation pages down one slot so their first row clears the carry
					// band. For example, with index 22, row 22 is drawn at 209 + (0+1)·21 = 230,
					// the first grid slot.
					int x = 0;
					if (index != 0) x = 1;
					gfx.DrawString("SOLD FINAL", f11b, brush, new System.Drawing.Rectangle(290, 209 + (i - index+x) * 21, 470, 21), sf1);
					for (int j = 0; j < ListaMon.Count; ++j)
					{
						// The closing row reads receipts and payments from cells 4+3j and 5+3j.
						// Its RON value is one cell later than on ordinary rows, at 5 + 3·count.
						gfx.DrawString(((ArrayList)aux_reg[i])[4+3*j].ToString(), f10b, brush, new System.Drawing.Rectangle(500+j*columnWidth, 209 + (i - index+x) * 21, columnWidth, 21), sf2);
                        gfx.DrawString(((ArrayList)aux_reg[i])[5+3*j].ToString(), f10b, brush, new System.Drawing.Rectangle(775 + j * columnWidth, 209 + (i - index + x) * 21, columnWidth, 21), sf2);
                    }
					gfx.DrawString(((ArrayList)aux_reg[i])[5 + ListaMon.Count * 3].ToString(), f10b, brush, new System.Drawing.Rectangle(1050, 209 + (i - index+x) * 21, 70, 21), sf2);
					
				

				}
				else
				{
					int x = 0;
					if (index != 0) x = 1;
					// The first row of a continuation page triggers the carry band, which shows
					// Rulaj as summed over all earlier pages of this register. The date boxes are
					// refilled from row 0's explanation.
					if (i != 0 && i == index)
					{
						// Carry
						gfx.DrawString("Report Rulaj", f11b, brush, new System.Drawing.Rectangle(195, 200, 305, 30), sf3);
						for (int j = 0; j < ListaMon.Count; ++j)
						{
							gfx.DrawString(Rulaj[2*j].ToString(), f11b, brush, new System.Drawing.Rectangle(500 + j * columnWidth, 200, columnWidth, 30), sf2);
                            gfx.DrawString(Rulaj[2*j+1].ToString(), f11b, brush, new System.Drawing.Rectangle(775 + j * columnWidth, 200, columnWidth, 30), sf2);
                        }
						gfx.DrawString(Rulaj[Rulaj.Count-1].ToString(), f11b, brush, new System.Drawing.Rectangle(1050, 200, 70, 30), sf2);
						if (((ArrayList)aux_reg[0])[3].ToString().Length >= 27)
						{
							gfx.DrawString(((ArrayList)aux_reg[0])[3].ToString().Substring(13, 2), f10, brush, new System.Drawing.Rectangle(890, 80, 43, 40), sf3);
							gfx.DrawString(((ArrayList)aux_reg[0])[3].ToString().Substring(18, 2), f10, brush, new System.Drawing.Rectangle(933, 80, 43, 40), sf3);
							gfx.DrawString(((ArrayList)aux_reg[0])[3].ToString().Substring(23, 4), f10, brush, new System.Drawing.Rectangle(976, 80, 44, 40), sf3);
						}

					}
					// This branch applies when the last ordinary row falls on a page boundary. It
					// prints the totals and sets index to that row. Rulaj is kept, as at the
					// ordinary break below, so the next page carries it. It returns before drawing
					// the row, so the row is drawn and added only once, on the next page.
					if ((aux_reg.Count - 3) % 21 == 0 && i == aux_reg.Count - 3 && i != index)
					{
						for (int j = 0; j < ListaMon.Count; ++j)
						{
							gfx.DrawString(Rulaj[2 * j].ToString(), f11b, brush, new System.Drawing.Rectangle(500 + j * columnWidth, 671, columnWidth, 29), sf2);
                            gfx.DrawString(Rulaj[2 * j + 1].ToString(), f11b, brush, new System.Drawing.Rectangle(775 + j * columnWidth, 671, columnWidth, 29), sf2);
                        }
						gfx.DrawString(Rulaj[Rulaj.Count-1].ToString(), f11b, brush, new System.Drawing.Rectangle(1050, 671, 70, 29), sf2);
						index = aux_reg.Count-3;
						e.HasMorePages = true;
						return;
					}

					// On an ordinary row, cells 0 to 3 fill the four left columns, and the amounts
					// follow in each currency's receipt and payment columns.
					gfx.DrawString(((ArrayList)aux_reg[i])[0].ToString(), f8, brush, new System.Drawing.Rectangle(40, 209 + (i - index + x) * 21, 30, 21), sf3);
					gfx.DrawString(((ArrayList)aux_reg[i])[1].ToString(), f8, brush, new System.Drawing.Rectangle(70, 209 + (i - index + x) * 21, 45, 21), sf3);
					gfx.DrawString(((ArrayList)aux_reg[i])[2].ToString(), f8, brush, new System.Drawing.Rectangle(115, 209 + (i - index + x) * 21, 80, 21), sf1);
					gfx.DrawString(((ArrayList)aux_reg[i])[3].ToString(), f8, brush, new System.Drawing.Rectangle(195, 209 + (i - index + x) * 21, 305, 21), sf1);
					for (int j = 0; j < ListaMon.Count; ++j)
					{
						gfx.DrawString(((ArrayList)aux_reg[i])[4 + 3 * j].ToString(), f10, brush, new System.Drawing.Rectangle(500 + j * columnWidth, 209 + (i - index + x) * 21, columnWidth, 21), sf2);
                        gfx.DrawString(((ArrayList)aux_reg[i])[5 + 3 * j].ToString(), f10, brush, new System.Drawing.Rectangle(775 + j * columnWidth, 209 + (i - index + x) * 21, columnWidth, 21), sf2);
                        // Amounts that fail to convert, such as blank cells, are skipped and add
                        // nothing to Rulaj. The text already drawn is unaffected.
                        try
						{
							Rulaj[2*j] =(decimal)Rulaj[2*j] + Convert.ToDecimal(((ArrayList)aux_reg[i])[4 + 3 * j].ToString());
						}
						catch
						{
						}
						try
						{
							Rulaj[2*j+1] = (decimal)Rulaj[2*j+1] + Convert.ToDecimal(((ArrayList)aux_reg[i])[5 + 3 * j].ToString());
						}
						catch { }
					}
					gfx.DrawString(((ArrayList)aux_reg[i])[4 + ListaMon.Count * 3].ToString(), f10, brush, new System.Drawing.Rectangle(1050, 209 + (i - index + x) * 21, 70, 21), sf2);
					// The RON total adds the same cell the row displays, 4 + 3·count. This is not
					// the closing row's cell.
					try { Rulaj[Rulaj.Count-1] = (decimal)Rulaj[Rulaj.Count - 1] + Convert.ToDecimal(((ArrayList)aux_reg[i])[4 + ListaMon.Count*3].ToString()); } catch { }
					// After rows 21, 42 and so on the page is full. The cumulative totals go in
					// the bottom band and drawing stops. With index 0, row 21 sits at 209 + 21·21
					// = 650, the last slot. The i != index test keeps a page that starts on a
					// multiple of 21 from breaking at once.
					if (i % 21 == 0 && index != i)
					{
						
						for (int j = 0; j < ListaMon.Count; ++j)
						{
							gfx.DrawString(Rulaj[2 * j].ToString(), f11b, brush, new System.Drawing.Rectangle(500 + j * columnWidth, 671, columnWidth, 29), sf2);
                            gfx.DrawString(Rulaj[2 * j + 1].ToString(), f11b, brush, new System.Drawing.Rectangle(775 + j * columnWidth, 671, columnWidth, 29), sf2);
                        }
						gfx.DrawString(Rulaj[Rulaj.Count - 1].ToString(), f11b, brush, new System.Drawing.Rectangle(1050, 671, 70, 29), sf2);
						// The next page resumes at the following row, so row 22 becomes that
						// page's first slot.
						index = i+1;
						e.HasMorePages = true;
						return;
					}

				}
			}
			// When a register's rows are exhausted, the next register in Disp starts on a fresh
			// page with its own zeroed totals. Rulaj is rebuilt as two zeros per currency plus one
			// for RON, so two currencies give five entries.
			if (Disp.Count > DispIndex + 1)
			{
				e.HasMorePages = true;
				++DispIndex;
				index = 0;
				Rulaj = new ArrayList();
				for (int j = 0; j < ListaMon.Count; ++j)
				{
					Rulaj.Add(0m);
					Rulaj.Add(0m);
				}
				Rulaj.Add(0m);
			}
			else
			{
				// After the last register, all state returns to its starting values, so a new
				// print job begins again at the first register.
				DispIndex = 0;
				index = 0;
				Rulaj = new ArrayList();
				for (int j = 0; j < ListaMon.Count; ++j)
				{
					Rulaj.Add(0m);
					Rulaj.Add(0m);
				}
				Rulaj.Add(0m);
			}
		}
	}
}
