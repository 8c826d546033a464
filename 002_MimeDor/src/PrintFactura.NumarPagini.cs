/*
 * Estimates how many pages an invoice needs, in one version for System.Drawing Graphics and one
 * for PdfSharp XGraphics. Both add up the text rows each item needs, using NumarRanduri or
 * NumarRanduriPDF. They then add rows for the observations text when it is enabled. The total is
 * divided by the rows that fit on one page.
 */
using PdfSharp.Drawing;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace MimeDor
{
    public partial class PrintFactura
    {
        public int NumarPagini(Graphics g, Font fm7, Font fm8, int nrranduripagina)
        {
            int nrrd = 0;
            // The last two entries of Lista are not counted; each counted item takes whichever is
            // larger: its GetProdus text at width 280 or field 6 at width 97.
            for (int i = 0; i < Lista.Count - 2; i++)
            {
                nrrd += System.Math.Max(this.NumarRanduri(g, fm7,
                    this.GetProdus(((ArrayList)this.Lista[i])[0].ToString(), ((ArrayList)this.Lista[i])[1].ToString(), ((ArrayList)this.Lista[i])[7].ToString(), ((ArrayList)this.Lista[i])[13].ToString(), ((ArrayList)this.Lista[i])[3].ToString(), ((ArrayList)this.Lista[i])[5].ToString(), ((ArrayList)this.Lista[i])[6].ToString()),
                    280, 20), NumarRanduri(g, fm8, ((ArrayList)this.Lista[i])[6].ToString(), 97, 20));
            }
            // The observations rows are added only when the flag equals "1".
            if (this.DFe.ObservatiiFactura == "1")
                nrrd += this.NumarRanduri(g, fm7, this.DFe.ObsSub, 280, 20);

            int nrP;
            nrP = nrrd / nrranduripagina;
            int rd;

            rd = 0;
            // Rounds up: 45 rows at 20 per page gives 2 plus 1, so 3 pages; 0 rows gives 0 pages.
            if (nrrd % nrranduripagina != 0) rd = 1;

            return nrP + rd;
        }
        public int NumarPaginiPDF(XGraphics g, XFont fm7, XFont fm8, int nrranduripagina)
        {
            int nrrd = 0;
            // Same row counting as NumarPagini, measured with XGraphics.
            for (int i = 0; i < Lista.Count - 2; i++)
            {
                nrrd += System.Math.Max(this.NumarRanduriPDF(g, fm7,
                    this.GetProdus(((ArrayList)this.Lista[i])[0].ToString(), ((ArrayList)this.Lista[i])[1].ToString(), ((ArrayList)this.Lista[i])[7].ToString(), ((ArrayList)this.Lista[i])[13].ToString(), ((ArrayList)this.Lista[i])[3].ToString(), ((ArrayList)this.Lista[i])[5].ToString(), ((ArrayList)this.Lista[i])[6].ToString()),
                    280, 20), NumarRanduriPDF(g, fm8, ((ArrayList)this.Lista[i])[6].ToString(), 97, 20));
            }
            if (this.DFe.ObservatiiFactura == "1")
                nrrd += this.NumarRanduriPDF(g, fm7, this.DFe.ObsSub, 280, 20);

            int nrP;
            nrP = nrrd / nrranduripagina;
            int rd;

            rd = 0;
            if (nrrd % nrranduripagina != 0) rd = 1;

            return nrP + rd;
        }
    }
}
