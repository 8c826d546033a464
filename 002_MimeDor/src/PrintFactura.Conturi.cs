/*
 * Builds the account section of a printed invoice as one string, where each bank account is a
 * "Cont : " line followed by a "Banca : " line, with each label passed through FacturaExterna.
 * Depending on DFe.AparToateConturi, the string holds either every filled account pair or only the
 * pair chosen by selcont.
 */
using System.Drawing.Imaging;
using System.Management;
using System.Windows.Forms;

namespace MimeDor
{
    public partial class PrintFactura
    {

        private string AfiseazaCont()
        {
            // Starts with a newline so the section is set apart from the text before it. If no
            // branch below adds anything, this lone newline is the result.
            string vTotalFactura = "\n";
            // With "1", the first pair is always written, even when empty. Pairs 1 to 3 are added
            // only when their account or bank text is non-empty, so with only Cont2 filled the
            // result has four lines.
            if (DFe.AparToateConturi == "1")
            {
                vTotalFactura = vTotalFactura + this.FacturaExterna("Cont : ") + DFe.Cont;
                vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Banca : ") + DFe.Banca;
                if (DFe.Cont1.Length > 0 || DFe.Banca1.Length > 0)
                {
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Cont : ") + DFe.Cont1;
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Banca : ") + DFe.Banca1;
                }
                if (DFe.Cont2.Length > 0 || DFe.Banca2.Length > 0)
                {
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Cont : ") + DFe.Cont2;
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Banca : ") + DFe.Banca2;
                }
                if (DFe.Cont3.Length > 0 || DFe.Banca3.Length > 0)
                {
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Cont : ") + DFe.Cont3;
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Banca : ") + DFe.Banca3;
                }
            }
            else
            {
                // Only one pair is shown here. A selcont outside 0 to 3 leaves just the leading
                // newline.
                if (selcont == 0)
                {
                    vTotalFactura = vTotalFactura + this.FacturaExterna("Cont : ") + DFe.Cont;
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Banca : ") + DFe.Banca;
                }
                else if (selcont == 1)
                {
                    vTotalFactura = vTotalFactura + this.FacturaExterna("Cont : ") + DFe.Cont1;
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Banca : ") + DFe.Banca1;
                }
                else if (selcont == 2)
                {
                    vTotalFactura = vTotalFactura + this.FacturaExterna("Cont : ") + DFe.Cont2;
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Banca : ") + DFe.Banca2;
                }
                else if (selcont == 3)
                {
                    vTotalFactura = vTotalFactura + this.FacturaExterna("Cont : ") + DFe.Cont3;
                    vTotalFactura = vTotalFactura + "\n" + this.FacturaExterna("Banca : ") + DFe.Banca3;
                }
            }

            return vTotalFactura;
        }
    }
}
