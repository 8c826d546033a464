/*
 * Builds a rate label from FacturaExterna(tva), appending notes when tvaincasare or DFe.TvaSplit
 * differ from "0", each joined by three spaces.
 */
namespace MimeDor
{
    public partial class PrintFactura
    {
        private string ScrieCotaTVA(string tva, string tvaincasare)
        {
            string aux = DFe.TvaSplit, aux1 = FacturaExterna(tva);

            if (tvaincasare != "0")
                aux1 = aux1 + "   " + FacturaExterna("TVA la incasare");

            if (aux != "0")
                aux1 = aux1 + "   " + FacturaExterna("Split TVA");

            // IndexIncarcare is appended as is, not passed through FacturaExterna, and only when
            // the flag is exactly "1" and the index is non-empty.
            if(DFe.PrinteazaIndexIncarcare=="1" && IndexIncarcare.Length > 0 )
                aux1 = aux1 + "   IndexIncarcare: " + IndexIncarcare;

            return aux1;
        }
    }
}
