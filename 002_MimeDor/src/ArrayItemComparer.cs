/*
 * Sorts rows held as ArrayLists by the text at one column index. When that text is exactly ten
 * characters long, it is reordered so that later strings compare higher. Ties, including both keys
 * being empty, are broken by each row's first element.
 */
namespace MimeDor {

    class ArrayItemComparer : System.Collections.IComparer {

        private int coloana = 0;

        public ArrayItemComparer() {
        }

        public ArrayItemComparer(int col) {
            coloana = col;
        }

        public int Compare(object o1, object o2) {
            string d1 = "";
            string d2 = "";
            string obj1 = "";
            string obj2 = "";
            // Any failure here leaves the key empty instead of throwing, such as a row that is not
            // an ArrayList or a column past its end.
            try { obj1 = ((System.Collections.ArrayList)o1)[coloana].ToString(); } catch { }
            try { obj2 = ((System.Collections.ArrayList)o2)[coloana].ToString(); } catch { }
            if (obj1.Length == 10)
                d1 = obj1.Substring(6, 4) + obj1.Substring(3, 2) + obj1.Substring(0, 2);
            if (obj2.Length == 10)
                d2 = obj2.Substring(6, 4) + obj2.Substring(3, 2) + obj2.Substring(0, 2);
            // Keys shorter or longer than ten characters become empty, so two such rows always tie
            // and fall back to element 0.
            if (d1 == d2)
                return string.Compare(((System.Collections.ArrayList)o1)[0].ToString(), ((System.Collections.ArrayList)o2)[0].ToString());
            else
                return string.Compare(d1, d2);
        }
    }

}
