/*
 * Shows a suggestion list, the ListView L, just below the ComboBox C, and fills it with the
 * entries that match the typed text, ranked by where the text occurs. The caller passes each key
 * code to Show. Show then does one of three things: it hides the list, it moves the selection into
 * the list for arrow keys, or it places the list, wires its handlers and refills it. The list
 * handlers copy the chosen row's index, kept in sub-item 4, back into C.SelectedIndex.
 * GlobalClass.GlobalVar set to "-" tells ComboVal_Leave to keep the list open. The stock methods
 * change GlobalClass.GlobalStocProd for a product id found in GlobalIdPro4CL.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MimeDor
{
    public class ListaS
    {
        /// <summary>
        /// C.Text is the filter, and every row's stored index points into C.Items, so C.Items must
        /// be in the same order as the global product lists.
        /// </summary>
        public System.Windows.Forms.ComboBox C;
        /// <summary>
        /// Set only by the ListaSS overload that takes a second combo.
        /// </summary>
        public System.Windows.Forms.ComboBox Cump;
        /// <summary>
        /// L must have at least seven columns, because Show sets widths up to Columns[6] outside
        /// any try block.
        /// </summary>
        public System.Windows.Forms.ListView L;
        /// <summary>
        /// Picks the mode: "Produs", "CodFiscal", "TSP" and "STI" each get their own layout and row
        /// content, and any other value gets the plain text-only layout.
        /// </summary>
        public string TIP;
        /// <summary>
        /// When this is "0", Show returns at once and never opens the list.
        /// </summary>
        public string Acces = "";
        /// <summary>
        /// Caps the number of rows built per refill, whatever the number of matches.
        /// </summary>
        public int MaxItem = 1000;
        /// <summary>
        /// Minimum text length before a key other than an arrow opens or refreshes the list.
        /// </summary>
        public int nrliteretastate = 3;
        /// <summary>
        /// Read in "Produs" mode to choose the price column's source, and replaced by the ListaSS
        /// overload that takes a DateFirma.
        /// </summary>
        public DateFirma DF = new DateFirma();

        //constructor
        public ListaS(System.Windows.Forms.ComboBox c, System.Windows.Forms.ListView l, string tip,string acces)
        {
        }


        /// <summary>
        /// Binds the target controls and the mode, and must run before Show because the constructor
        /// assigns nothing. Cump and DF keep their previous values.
        /// </summary>
        public void ListaSS(System.Windows.Forms.ComboBox c, System.Windows.Forms.ListView l, string tip, string acces)
        {
            if (C!=c) C=c;
            if (L!=l) L=l;
            TIP=tip;
            Acces=acces;
        }
        /// <summary>
        /// Like the four-argument overload, and also stores the second combo in Cump.
        /// </summary>
        public void ListaSS(System.Windows.Forms.ComboBox c, System.Windows.Forms.ListView l, string tip, string acces, System.Windows.Forms.ComboBox cc)
        {
            if (C != c) C = c;
            if (L != l) L = l;
            if (Cump != cc) Cump = cc;
            TIP = tip;
            Acces = acces;
        }
        /// <summary>
        /// Like the four-argument overload, and also replaces the DateFirma settings that drive the
        /// price column.
        /// </summary>
        public void ListaSS(System.Windows.Forms.ComboBox c, System.Windows.Forms.ListView l, string tip, string acces, DateFirma d)
        {
            if (C != c) C = c;
            if (L != l) L = l;
            TIP = tip;
            Acces = acces;
            DF = d;
        }

        /// <summary>
        /// KeyValue is a Keys code from the combo's key event. Arrow keys move into an open list,
        /// and the other keys refilter it.
        /// </summary>
        public void Show(int KeyValue)
        {
            string filter;
             
            // Without both controls bound through ListaSS there is nothing to show.
            if (L == null || C == null) return;
            if (Acces == "0") return;

            
            // The suggestion list is cleared and hidden while the combo's own drop-down is open.
            if (C.DroppedDown)
            {
                L.Items.Clear();
                L.Hide();
                return;
            }

            // Escape, Alt (Menu) and Ctrl close the list, and arrows pass through whatever the
            // text length. Any other key needs at least nrliteretastate characters: with 3, typing
            // "ab" hides the list and "abc" goes on.
            switch (KeyValue)
            {
                case (int)Keys.Escape:
                case (int)Keys.Menu:
                case (int)Keys.ControlKey:
                    L.Items.Clear();
                    L.Hide();
                    return;
                case (int)Keys.Up:
                case (int)Keys.Down:
                case (int)Keys.Right:
                case (int)Keys.Left:
                    break;
                default:
                    if(C.Text.Length < nrliteretastate)
                    {
                        L.Items.Clear();
                        L.Hide();
                        return;
                    }
                    break;
            }

            //retinem doar filtrul as in combobox
            if (C.Text.Length > 0)
            {
                //partea mai simpla; daca incepe cu *,+,/,\ si e doar eticheta, lasam liber !
                if ((C.Text[0] == '*' || C.Text[0] == '+' || C.Text[0] == '/' || C.Text[0] == '-')
                    && C.Text.IndexOf(" ") < 0) { L.Hide(); return; }
            }

            //verificare optimizare
            bool eStringDoarCuNumere = true;
            // Empty text also counts as digits only, so an arrow key on an empty combo returns
            // here for the plain modes.
            for (int i = 0; i < C.Text.Length; i++)
                if (!Char.IsDigit(C.Text[i])) eStringDoarCuNumere = false;

            // Text made only of digits, such as "12345", stops here in "Produs" and plain modes
            // and leaves the list as it was. The code-based modes go on to search it.
            if (eStringDoarCuNumere && TIP != "CodFiscal" && TIP != "TSP" &&  TIP != "STI") return;

            
            //daca sunt functii, nu intram in lista !
            if (KeyValue >= (int)Keys.F1 && KeyValue <= (int)Keys.F12) return;


            //daca tastele up si down pe lista nu afisata, nu afisam deloc
            if (!L.Visible && (KeyValue == (int)Keys.Down || KeyValue == (int)Keys.Up || KeyValue == (int)Keys.Right || KeyValue == (int)Keys.Left)) return;

            //daca tastele up si down se apasa pe lista, selectam
            if (KeyValue == (int)Keys.Down || KeyValue == (int)Keys.Up || KeyValue == (int)Keys.Right || KeyValue == (int)Keys.Left)
            {
                // Arrow keys only act on a list that is already open and has rows, and exceptions
                // here are ignored.
                try
                {
                    if (L.Items.Count > 0)
                    {
                        // The flag is set before L.Focus() because focusing L fires C.Leave, and
                        // ComboVal_Leave keeps the list open when it sees "-".
                        GlobalClass.GlobalVar = "-"; //as putea sa intru in eventul combox.leave
                        L.Focus();//il bag in focus ca sa adopt sagetile

                        //sa deslect toate elementelr
                        foreach (ListViewItem item in L.SelectedItems)
                        {
                            item.Selected = false;
                        }

                        // Down selects the first row and Up the last. Left and Right only move
                        // focus and clear the selection.
                        if (KeyValue == (int)Keys.Down)
                            L.Items[0].Selected = true;
                        else if (KeyValue == (int)Keys.Up)
                            L.Items[L.Items.Count - 1].Selected = true;
                    }
                }
                catch { }
            }
            else
            {
                //---------CALCULEZ POZITIA. E NECESAR MEREU -----------
                if (!L.Visible)//prima oara sa nu rebag in front si sa nu repozitionez, ca se crapa in cativa
                {

                    // Placing, sizing and wiring run only while L is hidden, so a list that is
                    // already open keeps its place while its rows are refilled.
                    L.BringToFront();//ca se vede in fata (altum s-asconde sub opacity form)


                    #region LOCATION
                    // The offset starts at C.Parent's location, clamped at 0, and adds the
                    // grandparent and great-grandparent locations unless the grandparent's type
                    // name starts with "MimeDor.". Example: parent at (10,40) and grandparent at
                    // (5,-3) of another type give x=15, y=40, and more if there is a
                    // great-grandparent.
                    int x = Math.Max(C.Parent.Location.X, 0);
                    int y = Math.Max(C.Parent.Location.Y, 0);
                    try
                    {
                        if (C.Parent.Parent != null)
                        {
                            // IndexOf returning 0 means the full type name begins with "MimeDor.",
                            // and then only the parent's offset is used.
                            if (C.Parent.Parent.GetType().FullName.ToString().IndexOf("MimeDor.") == 0)
                            {
                                //panel modul fct
                                //avem nevoie de procesarile acelea, dincolo de if ...
                            }
                            else
                            {
                                x += Math.Max(C.Parent.Parent.Location.X, 0);
                                y += Math.Max(C.Parent.Parent.Location.Y, 0);
                                if (C.Parent.Parent.Parent != null)
                                {
                                    x += Math.Max(C.Parent.Parent.Parent.Location.X, 0);
                                    y += Math.Max(C.Parent.Parent.Parent.Location.Y, 0);
                                }
                            }
                        }
                    }
                    catch { }

                    // When C and L share a parent their coordinates are in the same space, so the
                    // offset is dropped.
                    if (C.Parent == this.L.Parent) x = y = 0;

                    // Example: C at (20,30), height 21, same parent as L puts L at (20,51), right
                    // under the combo.
                    L.Location = new System.Drawing.Point(C.Location.X + x, C.Location.Y + y + C.Height);

                    // The click, key and selection handlers only act when L.Width is exactly
                    // C.Width+330 or C.Width+130. A width set differently here turns them off.
                    if (TIP == "CodFiscal")
                        L.Width = C.Width + 130;
                    else
                        L.Width = C.Width + 330;

                    // Column 2 takes what the fixed columns leave: C width 200 gives L width 530
                    // and column 2 width 215. Columns 0 and 4 are never sized here.
                    if (TIP == "Produs")
                    {
                        L.Columns[1].Width = 45;
                        L.Columns[2].Width = L.Width - 30 - 105 - 180;
                        L.Columns[3].Width = 60;

                        L.Columns[5].Width = 90;
                        L.Columns[6].Width = 90;
                    }
                    else if (TIP == "CodFiscal")
                    {
                        // Only the code (column 2) and description (column 5) show: C width 150
                        // gives L width 280 and column 5 width 150.
                        L.Columns[1].Width = 0;
                        L.Columns[2].Width = 100;
                        L.Columns[3].Width = 0;

                        L.Columns[5].Width = L.Width - 30 - 100;

                        L.Columns[6].Width = 0;
                    }
                    else if (TIP == "TSP")
                    {
                        // Same layout as "CodFiscal" with a 60-pixel code column. C width 150
                        // gives L width 480 and column 5 width 390.
                        L.Columns[1].Width = 0;
                        L.Columns[2].Width = 60;
                        L.Columns[3].Width = 0;

                        L.Columns[5].Width = L.Width - 30 - 60;

                        L.Columns[6].Width = 0;
                    }
                    else if (TIP == "STI")
                    {
                        // Same layout with a 70-pixel code column.
                        L.Columns[1].Width = 0;
                        L.Columns[2].Width = 70;
                        L.Columns[3].Width = 0;

                        L.Columns[5].Width = L.Width - 30 - 70;

                        L.Columns[6].Width = 0;
                    }
                    else
                    {
                        // Plain mode shows only the text column 2. The rest are zero-width but
                        // still hold data, such as the index in column 4.
                        L.Columns[1].Width = 0;
                        L.Columns[2].Width = L.Width - 30;
                        L.Columns[3].Width = 0;
                        L.Columns[5].Width = 0;
                        L.Columns[6].Width = 0;
                    }

                    // Starting height only. After filling it is recomputed from the row count.
                    L.Height = 250;
                    #endregion



                    #region eventuri -SelectedIndexChanged si Leave
                    try
                    {
                        // Removing before adding keeps exactly one subscription each time the list
                        // is set up again. Otherwise every hide and show cycle would add another
                        // call of the handler.
                        L.SelectedIndexChanged -= new EventHandler(ListaSugestii_SelectedIndexChanged);
                    }
                    catch
                    {
                    }
                    // Arrow navigation inside L changes the selection, and that copies the row
                    // into C without closing the list.
                    L.SelectedIndexChanged += new EventHandler(ListaSugestii_SelectedIndexChanged);


                    //cand apasam [enter], sa ajunga la parinte 
                    try
                    {
                        // Key releases on L reach KeyUp, where Enter commits the row and Escape
                        // returns to C.
                        L.KeyUp -= new KeyEventHandler(ListaSugestii_KeyUp);
                    }
                    catch
                    {
                    }
                    L.KeyUp += new KeyEventHandler(ListaSugestii_KeyUp);

                    //cand facem clik mouse, sa ajunga la parinte 
                    try
                    {
                        // A mouse click commits the clicked row the same way Enter does.
                        L.MouseClick -= new MouseEventHandler(ListaSugestii_MouseClick);
                    }
                    catch
                    {
                    }
                    L.MouseClick += new MouseEventHandler(ListaSugestii_MouseClick);

                    try
                    {
                        // Leaving C hides the list unless focus moved into L on purpose.
                        C.Leave -= new EventHandler(ComboVal_Leave);
                    }
                    catch
                    {
                    }
                    C.Leave += new EventHandler(ComboVal_Leave);
                    #endregion
                }

                // The raw combo text. Ranking and matching lowercase both it and the candidates.
                filter = C.Text;

                // Pairs with EndUpdate below, so L does not repaint while its rows are replaced.
                L.BeginUpdate();

                #region aici ar fi functia de sortare dupa relevanta

                if (TIP == "Produs")
                {
                    #region algoritm de sortare dupa ordine
                    // Each product's name, Cod and CodP are joined with spaces and matched word by
                    // word with ContainsPhrase. The matches are sorted by CalculOrdine rank, and
                    // OrderBy keeps source order for equal ranks. Key is the product's Index into
                    // C.Items and the parallel Global lists.
                    var result = GlobalClass.GlobalListaProduseCombo.Select((c) => new { Text = c.Nume, pCod =c.Cod, pCodP=c.CodP, Key = (int)c.Index, Ordine = CalculOrdine(filter.ToLower(), c.Nume.ToLower() + " " + c.Cod.ToLower() + " " + c.CodP.ToLower()) }).Where((p) => ContainsPhrase(filter.ToLower(), (p.Text +" "+ p.pCod +" "+p.pCodP).ToLower())).OrderBy(x => x.Ordine).ToArray();
                    #endregion

                    // Only the MaxItem best-ranked matches become rows.
                    ListViewItem[] ListViewItemArray = new ListViewItem[Math.Min(result.Count(), MaxItem)];
                    try
                    {
                        for (int i = 0; i < ListViewItemArray.Length; i++)
                        {
                            // The row's index into C.Items and the Global lists. It falls back to
                            // 0 if the key cannot be converted.
                            int intEroare = 0;
                            try
                            {
                                intEroare = System.Convert.ToInt32(result[i].Key);
                            }
                            catch { }

                            #region GlobalVar
                            // Sub-items by column: 1 stock, 2 display text, 3 price, 4 index (read
                            // back by the handlers), 5 and 6 codes. s[0] is left unset.
                            string[] s = new string[7];

                            //ERORI -probabil line-ul 3.Text
                            s[1] = "";

                            try
                            {
                                // Stock is shown only when an entry exists at this index and it is
                                // non-zero. A zero, or a value that fails the decimal cast, leaves
                                // the cell blank.
                                if (GlobalClass.GlobalStocProd.Count > intEroare)
                                {
                                    if ((decimal)GlobalClass.GlobalStocProd[intEroare] != 0)
                                        s[1] = GlobalClass.GlobalStocProd[intEroare].ToString();
                                }
                            }
                            catch
                            {
                            }

                            // The display text comes from C.Items at the product's index, not from
                            // the product's name.
                            s[2] = C.Items[(int)intEroare].ToString();

                            s[3] = "";
                            try
                            {
                                string valprod = "";

                                // When stock is not "DA", or STOCpret is "1", or the product type
                                // is "0", the price is GlobalValTT, or GlobalValProd rounded to 2
                                // places when that is zero. For example 0 and 12.347 give "12.35".
                                // Otherwise the price with VAT from the stock list is used.
                                if(DF.Stoc != "DA" || DF.STOCpret == "1" || GlobalClass.GlobalTipProd[intEroare].ToString() == "0")
                                {
                                    decimal valtva = System.Convert.ToDecimal(GlobalClass.GlobalValTT[intEroare].ToString());
                                    if (valtva == 0)
                                        valtva = Math.Round(System.Convert.ToDecimal(GlobalClass.GlobalValProd[intEroare].ToString()), 2);

                                    // A price still zero leaves the cell blank.
                                    if (valtva != 0)
                                        valprod = valtva.ToString();

                                }
                                else if(DF.Stoc == "DA")
                                {
                                    valprod = GlobalClass.GlobalStocProdPretCuTva[intEroare].ToString();
                                }
                                s[3] = valprod;
                            }
                            catch
                            {
                            }
                            // Column 4 holds the index as text. KeyUp and SelectedIndexChanged
                            // parse it back into C.SelectedIndex.
                            s[4] = intEroare.ToString();
                            // These lookups sit outside the inner try blocks. An exception here
                            // reaches the outer catch, which shows a message box and stops filling
                            // the array.
                            s[5] = GlobalClass.GlobalCodProd[intEroare].ToString();
                            s[6] = GlobalClass.GlobalCodProdP[intEroare].ToString();
                            #endregion

                            try
                            {
                                // A failed item build leaves this slot null and building goes on
                                // with the next row.
                                ListViewItemArray[i] = new ListViewItem(s);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.ToString(), "Eroare !");
                    }

                    // The old rows stay visible until the new array is fully built.
                    L.Items.Clear();

                    try
                    {
                        L.Items.AddRange(ListViewItemArray);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.ToString(), "Eroare lista !");
                    }
                }
                else if (TIP == "TSP" || TIP == "STI")
                {
                    // Matches C.Items' own texts, so every item must be a string for Cast<string>.
                    // Key is the position in C.Items.
                    var result = C.Items.Cast<string>().ToList().Select((c, index) => new { Text = c.ToString(), Key = index, Ordine = CalculOrdine(filter.ToLower(), c.ToString().ToLower()) }).Where((p) => ContainsPhrase(filter.ToLower(), p.Text.ToLower())).OrderBy(x => x.Ordine).ToArray();
                    ListViewItem[] ListViewItemArray = new ListViewItem[Math.Min(result.Count(), MaxItem)];
                    try
                    {
                        for (int i = 0; i < ListViewItemArray.Length; i++)
                        {
                            int intEroare = 0;
                            try
                            {
                                intEroare = System.Convert.ToInt32(result[i].Key);
                            }
                            catch { }
                            string[] s = new string[7];
                            // Both columns default to the combo text, then the code list entry at
                            // this index replaces them: element 0 into column 2 and element 1 into
                            // column 5.
                            string codfiscal = C.Items[(int)intEroare].ToString();
                            string codfiscalS = C.Items[(int)intEroare].ToString();
                            // GlobalListaNC8 serves "TSP" and GlobalListaCPV serves "STI". A
                            // missing or malformed entry keeps the combo text.
                            try{ if (TIP == "TSP") codfiscal = ((System.Collections.ArrayList)GlobalClass.GlobalListaNC8[(int)intEroare])[0].ToString(); else if (TIP == "STI") codfiscal = ((System.Collections.ArrayList)GlobalClass.GlobalListaCPV[(int)intEroare])[0].ToString(); }
                            catch { }
                            try{  if (TIP == "TSP") codfiscalS = ((System.Collections.ArrayList)GlobalClass.GlobalListaNC8[(int)intEroare])[1].ToString(); else if (TIP == "STI") codfiscalS = ((System.Collections.ArrayList)GlobalClass.GlobalListaCPV[(int)intEroare])[1].ToString(); }
                            catch { }

                            //ERORI -probabil line-ul 3.Text
                            s[1] = "";
                            s[2] = codfiscal;
                            s[3] = "";
                            s[4] = intEroare.ToString();
                            s[5] = codfiscalS;
                            s[6] = "";

                            // Unlike "Produs" mode this is not guarded, so a failure reaches the
                            // outer catch and message box.
                            ListViewItemArray[i] = new ListViewItem(s);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.ToString(), "Eroare !");
                    }

                    L.Items.Clear();

                    try
                    {
                        L.Items.AddRange(ListViewItemArray);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.ToString(), "Eroare lista !");
                    }
                }
                else
                {
                    // The plain mode builds rows with only the text and its index.
                    var result = C.Items.Cast<string>().ToList().Select((c, index) => new { Text = c.ToString(), Key = index, Ordine = CalculOrdine(filter.ToLower(), c.ToString().ToLower()) }).Where((p) => ContainsPhrase(filter.ToLower(), p.Text.ToLower())).OrderBy(x => x.Ordine).ToArray();
                    ListViewItem[] ListViewItemArray = new ListViewItem[Math.Min(result.Count(), MaxItem)];
                    try
                    {
                        for (int i = 0; i < ListViewItemArray.Length; i++)
                        {
                            int intEroare = 0;
                            try
                            {
                                intEroare = System.Convert.ToInt32(result[i].Key);
                            }
                            catch { }
                            string[] s = new string[7];

                            //ERORI -probabil line-ul 3.Text
                            s[1] = "";
                            s[2] = C.Items[(int)intEroare].ToString();
                            s[3] = "";
                            s[4] = intEroare.ToString();
                            s[5] = "";
                            s[6] = "";
                            
                            ListViewItemArray[i] = new ListViewItem(s);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.ToString(), "Eroare !");
                    }

                    L.Items.Clear();

                    try
                    {
                        L.Items.AddRange(ListViewItemArray);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.ToString(), "Eroare lista !");
                    }
                }
                

                #endregion

                L.EndUpdate();

                // An empty result hides the list. Otherwise the height is 20 pixels per row,
                // clamped to 50–250: 1 row gives 50, 7 rows give 140 and 20 rows give 250.
                if (L.Items.Count == 0)
                {
                    L.Hide();//un else if sa nu faca optimizarile inutile
                }
                else
                {
                    L.Show();
                    L.Height = Math.Min(250, Math.Max(50, L.Items.Count * 20));
                }

            }//else de la tasta apasata
        }

        /// <summary>
        /// Lower ranks sort first: 0 exact match, 3 prefix, 5 found later in the text, and 9 when
        /// the whole filter is not a substring. With filter "lap": "lap" gives 0, "laptop" 3, "mini
        /// lap" 5. "red lamp" against "lamp red" gives 9, though ContainsPhrase still keeps it.
        /// </summary>
        int CalculOrdine(string filter, string nume)
        {
            int i=9;
            int pos = nume.IndexOf(filter);//0-primu, -1 nu face parte
            if (pos == 0) { if (nume == filter) return 0; else return 3; }
            else if (pos > 0) return 5;
            return i;
        }

        /// <summary>
        /// The phrase is split on spaces, and every non-empty word must occur in result as written
        /// or after Criptare.RemoveDiacritics. Only the result is stripped, so a filter word with
        /// diacritics matches only the original text. An empty or all-space phrase matches
        /// everything.
        /// </summary>
        bool ContainsPhrase(string phrase, string result)
        {
            string[] filterparts = phrase.Split(new char[] { ' ' });

            bool gasit = true;
            foreach (string filtercateva in filterparts)
            {
                if (filtercateva.Length>0)
                if (result.IndexOf(filtercateva) < 0 && new Criptare().RemoveDiacritics(result).IndexOf(filtercateva) < 0)
                {
                    gasit = false;
                }
            }
            return gasit;

        }

        /// <summary>
        /// Finds the first i where GlobalIdPro4CL[i] equals idp and stores GlobalStocProd[i] minus
        /// cant as a decimal. Example: 10 minus 2.5 gives 7.5, and results below zero are stored
        /// too. Nothing happens when the stock list is empty or no id matches.
        /// </summary>
        public void ScadeStocGlobal(string idp, decimal cant)
        {
            try
            {
                if (GlobalClass.GlobalStocProd.Count > 0)
                {
                    for (int i = 0; i < GlobalClass.GlobalIdPro4CL.Count; i++)
                    {
                        if (GlobalClass.GlobalIdPro4CL[i].ToString() == idp)
                        {
                            decimal mm = 0;
                            try
                            {
                                // If the stored stock or cant fails to convert, the stock is left
                                // as it was.
                                mm = System.Convert.ToDecimal(GlobalClass.GlobalStocProd[i].ToString()) - cant;
                                GlobalClass.GlobalStocProd[i] = mm;
                            }
                            catch { }
                            // Only the first matching id is changed. Later duplicates keep their
                            // stock.
                            return;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds cant, given as text, to the stock of the first matching product; a conversion
        /// failure leaves the stock as it was.
        /// </summary>
        public void AdunaStocGlobal(string idp, string cant)
        {
            // An index error, such as when GlobalIdPro4CL is longer than GlobalStocProd, is
            // swallowed here.
            try
            {
                if (GlobalClass.GlobalStocProd.Count > 0)
                {
                    for (int i = 0; i < GlobalClass.GlobalIdPro4CL.Count; i++)
                    {
                        if (GlobalClass.GlobalIdPro4CL[i].ToString() == idp)
                        {
                            decimal mm = 0;
                            try
                            {
                                // Example: stock 4 and cant "3" give 7. Convert.ToDecimal reads
                                // the text with the current culture, so the decimal separator must
                                // match it.
                                mm = System.Convert.ToDecimal(GlobalClass.GlobalStocProd[i].ToString()) + System.Convert.ToDecimal(cant);
                                GlobalClass.GlobalStocProd[i] = mm;
                            }
                            catch { }
                            // Stops at the first matching id.
                            return;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as the decimal version, but cant is text converted first; bad text leaves the stock
        /// as it was.
        /// </summary>
        public void ScadeStocGlobal(string idp, string cant)
        {
            try
            {
                if (GlobalClass.GlobalStocProd.Count > 0)
                {
                    for (int i = 0; i < GlobalClass.GlobalIdPro4CL.Count; i++)
                    {
                        if (GlobalClass.GlobalIdPro4CL[i].ToString() == idp)
                        {
                            decimal mm = 0;
                            try
                            {
                                // Example: stock 7 and cant "2" give 5. Text that is not a number
                                // leaves the stock as it was.
                                mm = System.Convert.ToDecimal(GlobalClass.GlobalStocProd[i].ToString()) - System.Convert.ToDecimal(cant);
                                GlobalClass.GlobalStocProd[i] = mm;
                            }
                            catch { }
                            // Stops at the first matching id, as in the other stock methods.
                            return;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #region functiile pentru iesirea din combo
        /// <summary>
        /// Runs when C loses focus. The "-" flag means focus went into L from an arrow key, so the
        /// list stays open.
        /// </summary>
        private void ComboVal_Leave(object sender, EventArgs e)
        {
            //daca nu s-a ales proprietarul, ascund continutul (noi continuturi pot fi reincarcate)
            if (GlobalClass.GlobalVar != "-") L.Hide();
            // Clearing the flag makes the next leave that is not into L hide the list.
            GlobalClass.GlobalVar = "";

        }

        /// <summary>
        /// Acts only while L has a width set by Show. If C is resized after the list opens, the
        /// widths stop matching and selection no longer reaches C.
        /// </summary>
        private void ListaSugestii_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (L.Width == C.Width + 330 || L.Width == C.Width+130)
                SelectedIndexChanged();
        }

        /// <summary>
        /// Passes the key code on, so Enter and Escape inside the list reach KeyUp.
        /// </summary>
        private void ListaSugestii_KeyUp(object sender, KeyEventArgs e)
        {
            if (L.Width == C.Width + 330 || L.Width == C.Width + 130)
                KeyUp(e.KeyValue);
        }

        /// <summary>
        /// Same width check before a click commits the row.
        /// </summary>
        private void ListaSugestii_MouseClick(object sender, MouseEventArgs e)
        {
            if (L.Width == C.Width + 330 || L.Width == C.Width + 130)
                Click();
        }

        /// <summary>
        /// Escape hides the list and refocuses C, then still copies any selected row into C. With
        /// no selection, SelectedIndices[0] throws and the catch leaves everything as it was.
        /// </summary>
        public void KeyUp(int KeyValue)
        {
            if (KeyValue == (int)Keys.Escape)//esc, sa ajunga la parinte
            {
                L.Hide();
                C.Focus();
            }
            try
            {
                int i = L.SelectedIndices[0];
                if (i > -1)
                {
                    // Column 4 holds the row's index into C.Items, so the combo selects the
                    // matching entry whatever the row's sort position.
                    int j = Convert.ToInt32(L.Items[i].SubItems[4].Text);
                    C.SelectedIndex = j;
                    // Enter also clears the rows, so the next Show starts with an empty list.
                    if (KeyValue == (int)Keys.Enter)//enter, sa ajunga la parinte -- sterg val stand aici
                    {
                        L.Items.Clear();
                        L.Hide();
                        C.Focus();
                    }
                }
            }
            catch { }
        }

        public void Click()
        {
            // 13 is the Enter key code, so a click selects and closes just like Enter.
            KeyUp(13);
        }

        /// <summary>
        /// Copies the selected row into C but leaves the list open, so arrow navigation previews
        /// each choice in the combo.
        /// </summary>
        public void SelectedIndexChanged()
        {
            try
            {
                int i = L.SelectedIndices[0];
                if (i > -1)
                {
                    int j = Convert.ToInt32(L.Items[i].SubItems[4].Text);
                    C.SelectedIndex = j;

                }
            }
            catch { }
        }
        #endregion
    }
}
