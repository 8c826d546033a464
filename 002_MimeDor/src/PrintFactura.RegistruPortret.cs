/*
 * Prints a cash register report one page per PrintPage call, drawing a fixed header, column titles
 * and a signature line, then up to 41 rows from the register list Disp[DispIndex]. Each row is a
 * list whose cells 0 to 6 fill the columns from entry number through balance. The fields index,
 * DispIndex, rulaj_i and rulaj_p hold state between calls: the next row to draw, the current
 * register, and the running receipts and payments. When a register ends and Disp holds another,
 * the next page starts that register with the state reset. After the last register, everything is
 * reset to zero so a later print starts from the beginning.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace MimeDor
{
	public partial class PrintFactura
	{
		private void RegistruPrintE_PrintPage(object sender,PrintPageEventArgs e)
		{ 
			// Called before anything is drawn; the page below is laid out in fixed coordinates
			// spanning x 40 to 750.
			Program.TiparireMono(sender, e);
			Font fontNor = new Font("Arial",8);
			Font fontNorm = new Font("Arial",9);
			Font fontNorMare = new Font("Arial",10,FontStyle.Bold);
			Font fontMare = new Font("Arial",18,FontStyle.Bold);
			Font fontNorMareBold = new Font("Arial",11,FontStyle.Bold);
			Font fontMareNorm = new Font("Arial",12);
			Font fontMareNormItalic = new Font("Arial",10,FontStyle.Italic);

			Graphics docGraphics = e.Graphics;
			SolidBrush solidBrush=new SolidBrush(Color.Black);
			Pen pen = new Pen(solidBrush, 1.0f);
			Brush brush;

			StringFormat formatStanga = new StringFormat(); 
			formatStanga.Trimming=StringTrimming.EllipsisCharacter;
			formatStanga.FormatFlags=StringFormatFlags.LineLimit;
			formatStanga.Alignment=StringAlignment.Near;
			formatStanga.LineAlignment=StringAlignment.Center;

			StringFormat formatCentru = new StringFormat(); 
			formatCentru.Trimming=StringTrimming.EllipsisCharacter;
			formatCentru.FormatFlags=StringFormatFlags.LineLimit;
			formatCentru.Alignment=StringAlignment.Center;
			formatCentru.LineAlignment=StringAlignment.Center;

			StringFormat formatDreapta = new StringFormat(); 
			formatDreapta.Trimming=StringTrimming.EllipsisCharacter;
			formatDreapta.FormatFlags=StringFormatFlags.LineLimit;
			formatDreapta.Alignment=StringAlignment.Far;
			formatDreapta.LineAlignment=StringAlignment.Center;

			// Rows are loaded only on a register's first page; continuation pages reuse aux_reg,
			// and index points at the next row to draw.
			if (index==0)
				aux_reg=(ArrayList)Disp[DispIndex];

			docGraphics.DrawString(DFe.NumeFirma,fontNorMareBold,solidBrush,new Rectangle(40,20,710,20),formatStanga);
			docGraphics.DrawString("C.I.F. : "+DFe.Cod+"  Nr ord reg com : "+DFe.Reg,fontNorm,solidBrush,new Rectangle(40,40,710,20),formatStanga);

			docGraphics.DrawString("REGISTRU DE CASA",fontMare,solidBrush,new Rectangle(40,100,710,30),formatCentru);

			// The shaded header band, alternating row shading and footer band appear only when
			// DFe.MP has length 2, in the colour named by DFe.CulFactura.
			brush=new SolidBrush(Color.FromName(DFe.CulFactura));
			Rectangle [] rectBackground=new Rectangle[1];
			if (DFe.MP.Length==2)
			{
				rectBackground[0]=new Rectangle(40,140,710,60);
				docGraphics.FillRectangle(brush,rectBackground[0]);
			}

			docGraphics.DrawLine(pen,40,140,750,140);
			docGraphics.DrawLine(pen,40,200,750,200);

			docGraphics.DrawString("Nr crt.",fontNorMareBold,solidBrush,new Rectangle(40,140,40,60),formatCentru);
			
			docGraphics.DrawString("Nr act casa",fontNorMareBold,solidBrush,new Rectangle(80,140,60,60),formatCentru);
			docGraphics.DrawString("Nr anexa",fontNorMareBold,solidBrush,new Rectangle(140,140,80,60),formatCentru);
			docGraphics.DrawString("Explicatii",fontNorMareBold,solidBrush,new Rectangle(220,140,310,60),formatCentru);
			docGraphics.DrawString("Incasari",fontNorMareBold,solidBrush,new Rectangle(530,140,70,60),formatDreapta);
			docGraphics.DrawString("Plati",fontNorMareBold,solidBrush,new Rectangle(600,140,70,60),formatDreapta);
			docGraphics.DrawString("Sold",fontNorMareBold,solidBrush,new Rectangle(670,140,80,60),formatDreapta);
			
			// The signature line is drawn at y 1070 on every page, below the footer totals band at
			// 1040.
			docGraphics.DrawString("Casier,",fontNorm,solidBrush,new Rectangle(40,1070,710,20),formatStanga);
			docGraphics.DrawString("Compartiment Financiar-Contabil,",fontNorm,solidBrush,new Rectangle(40,1070,710,20),formatDreapta);
			Rectangle [] rectBackground1=new Rectangle[1];
			// The last element is never drawn, and row Count-2 is treated as the closing row; each
			// row takes a 20-unit slot starting at y 200.
			for (int i=index;i<aux_reg.Count-1;i++)
			{
				// A first row whose explanation starts with "SOLD INITIAL" is shown as the
				// carried-over balance in the y 200 slot, and its amounts are not added to the
				// totals.
				if (i==0 && ((ArrayList)aux_reg[i])[3].ToString().ToUpper().IndexOf("SOLD INITIAL")==0)
				{
					docGraphics.DrawString("Report/Sold Ziua Precedenta",fontNorMare,solidBrush,new Rectangle(40,200,250,20),formatStanga);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[3].ToString(),fontNorMare,solidBrush,new Rectangle(220,200,310,20),formatDreapta);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[6].ToString(),fontNorMare,solidBrush,new Rectangle(600,200,150,20),formatDreapta);
				}
				else if (i==aux_reg.Count-2)
				{
					// On continuation pages podel moves rows down one slot, because the y 200 slot
					// holds the "Report Rulaj" line.
					int podel=0;
					if (index!=0)
						podel=1;
					// The closing rows show the day's totals, then SOLD FINAL taken from the
					// balance cell of row Count-2, each one 20 units lower.
					docGraphics.DrawString("RULAJ ZI",fontNorMare,solidBrush,new Rectangle(200,200+(i-index+podel)*20,310,20),formatCentru);
					docGraphics.DrawString(rulaj_i.ToString("0.00"),fontMareNormItalic,solidBrush,new Rectangle(530,200+(i-index+podel)*20,70,20),formatDreapta);
					docGraphics.DrawString(rulaj_p.ToString("0.00"),fontMareNormItalic,solidBrush,new Rectangle(600,200+(i-index+podel)*20,70,20),formatDreapta);
					
					docGraphics.DrawLine(pen,40,200+(i-index+podel)*20+20,750,200+(i-index+podel)*20+20);
					docGraphics.DrawString("SOLD FINAL",fontNorMare,solidBrush,new Rectangle(200,200+(i-index+podel)*20+20,310,20),formatCentru);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[6].ToString(),fontNorMare,solidBrush,new Rectangle(600,200+(i-index+podel)*20+20,150,20),formatDreapta);
					docGraphics.DrawLine(pen,40,200+(i-index+podel)*20+40,750,200+(i-index+podel)*20+40);
				}
				else
				{
					int podel=0;
					if (index!=0)
						podel=1;

					// The first row of a continuation page is preceded by the totals carried over
					// from earlier pages.
					if (i!=0 && i==index)
					{
						docGraphics.DrawString("Report Rulaj",fontNorMareBold,solidBrush,new Rectangle(220,200,310,20),formatCentru);
						docGraphics.DrawString(rulaj_i.ToString("0.00"),fontMareNorm,solidBrush,new Rectangle(530,200,70,20),formatDreapta);
						docGraphics.DrawString(rulaj_p.ToString("0.00"),fontMareNorm,solidBrush,new Rectangle(600,200,70,20),formatDreapta);
					}

					// If row Count-3 would end a full page, the closing rows would not fit. For
					// example, with Count 44, Count-3 is 41, so the page ends before row 41 is
					// drawn, the footer shows totals without it, and the next page starts at row
					// 41.
					if (((aux_reg.Count-3)%41==0)&&(i==aux_reg.Count-3) && (i!=index))
					{
						docGraphics.DrawString(rulaj_i.ToString("0.00"),fontNorMareBold,solidBrush,new Rectangle(530,1040,70,30),formatDreapta);
						docGraphics.DrawString(rulaj_p.ToString("0.00"),fontNorMareBold,solidBrush,new Rectangle(600,1040,70,30),formatDreapta);
						
						docGraphics.DrawLine(pen,40,1070,750,1070);
						index=aux_reg.Count-3;
						e.HasMorePages=true;
						return;
					}

					if (DFe.MP.Length==2)
					{
						// Every other slot on the page is shaded, counted from the top slot.
						if ((i-index+podel)%2==1)
						{
							rectBackground1[0]=new Rectangle(40,200+(i-index+podel)*20,710,20);
							docGraphics.FillRectangle(brush,rectBackground1[0]);
						}
					}
					docGraphics.DrawString(((ArrayList)aux_reg[i])[0].ToString(),fontNorm,solidBrush,new Rectangle(40,200+(i-index+podel)*20,40,20),formatCentru);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[1].ToString(),fontNorm,solidBrush,new Rectangle(80,200+(i-index+podel)*20,60,20),formatCentru);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[2].ToString(),fontNorm,solidBrush,new Rectangle(140,200+(i-index+podel)*20,80,20),formatCentru);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[3].ToString(),fontNorm,solidBrush,new Rectangle(220,200+(i-index+podel)*20,310,20),formatStanga);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[4].ToString(),fontNorm,solidBrush,new Rectangle(530,200+(i-index+podel)*20,70,20),formatDreapta);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[5].ToString(),fontNorm,solidBrush,new Rectangle(600,200+(i-index+podel)*20,70,20),formatDreapta);
					docGraphics.DrawString(((ArrayList)aux_reg[i])[6].ToString(),fontNorm,solidBrush,new Rectangle(670,200+(i-index+podel)*20,80,20),formatDreapta);

					// A cell that fails to convert, such as an empty one, leaves the totals
					// unchanged.
					try
					{
						rulaj_i+=Convert.ToDecimal(((ArrayList)aux_reg[i])[4].ToString());
					}
					catch{}
					try
					{
						rulaj_p+=Convert.ToDecimal(((ArrayList)aux_reg[i])[5].ToString());
					}
					catch{}

					// The page breaks after row i when i is a multiple of 41. The first page holds
					// rows 1 to 41 at y 220 to 1020, and each later page holds 41 rows, such as
					// rows 42 to 82 with podel shifting them. The footer shows the running totals,
					// and index resumes at i+1.
					if (i%41==0 && index!=i)
					{
						if (DFe.MP.Length==2)
						{
							rectBackground1[0]=new Rectangle(40,1040,710,30);
							docGraphics.FillRectangle(brush,rectBackground1[0]);
						}

						docGraphics.DrawLine(pen,40,1040,750,1040);
						docGraphics.DrawLine(pen,40,1070,750,1070);
						docGraphics.DrawString(rulaj_i.ToString("0.00"),fontNorMareBold,solidBrush,new Rectangle(530,1040,70,30),formatDreapta);
						docGraphics.DrawString(rulaj_p.ToString("0.00"),fontNorMareBold,solidBrush,new Rectangle(600,1040,70,30),formatDreapta);
						docGraphics.DrawLine(pen,40,1070,750,1070);
						index=i+1;
						e.HasMorePages=true;
						return;
					}
				}
			}

			// Reached only after the closing row has been drawn; the next register, if any, starts
			// on a new page with its totals cleared.
			if (Disp.Count>DispIndex+1)
			{
				e.HasMorePages=true;
				DispIndex++;
				index=0;
				rulaj_p=rulaj_i=0;
			}
			else
			{
				// State is reset so the next print job starts at the first register and row.
				DispIndex=0;
				index=0;
				rulaj_p=rulaj_i=0;
			}
		}
	}
}
