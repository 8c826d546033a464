using System;
using System.Collections.Generic;

namespace MimeDor
{
    /// <summary>
    /// Orders stock movements by date, then by type, and within one type by NrOrdine.
    /// </summary>
    public class ComparaStoc : System.Collections.IComparer
    {
        public ComparaStoc()
        {
        }
        public int Compare(Object x, Object y)
        {
            ObStoc c1 = (ObStoc)x;
            ObStoc c2 = (ObStoc)y;
            // Equal references return 0 before any field is read.
            if ((object)c1 == (object)c2) return 0;
            try
            {
                if (c1 != null && c2 != null)
                {
                    if (c1.Data == c2.Data)
                    {
                        if(c1.Tip==c2.Tip)
                        {/*
                              'dak def si retur - returul vine dupa def si nude like retur
                                dar si daca am def si retur neluate in considerare si apoi vine un def....ar fi bine sa vina la loc
                            Este o chestie paleativa,,pana le creem in ordinea corecta
                         */
                            return Decimal.Compare(c1.NrOrdine, c2.NrOrdine);
                        }
                        else
                        {
                            /*'Pus si nr ordine pt a merge fifo
                                 doar ca nu realizez ca un def ar trebui sa vina dupa un ret 
                                 chiar daca au data egala*/

                            
                            int tipm1 = c1.Tip;
                            int tipm2 = c2.Tip;
                            // A type 0 movement with negative quantity is moved after the other
                            // types by adding 10, so it sorts after entries on the same date.
                            if(tipm1==0&&c1.Cantitate<0) tipm1+=10;
                            if(tipm2==0&&c2.Cantitate<0) tipm2+=10;

                            return Decimal.Compare(tipm1,tipm2);
                        }
                    }
                    else
                        return string.Compare(c1.Data.ToString(), c2.Data.ToString());
                }
                else
                    return 0;
            }
            catch
            {
                return 0;
            }
        }     
    }
}
