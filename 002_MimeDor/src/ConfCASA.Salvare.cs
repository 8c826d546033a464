/*
 * Saves the form's register settings for the current firm into the date_firma table, as one row
 * per setting keyed by IdVal and IdFirma. The click handler first snaps typed combo text onto
 * matching list items. It then deletes the firm's rows for a fixed key list and inserts fresh rows
 * from three parallel groups of controls plus a set of shared options, folding every ExecSqlFara
 * result into one success flag. After reporting the outcome, and logging a journal entry only on
 * success, it reloads the firm data through FerDateF. When the user's Casa is Casa2 or Casa3, it
 * copies that group's loaded values over the unsuffixed fields. The delete has to come before the
 * inserts, since each insert is a plain insert that adds a row without looking for an existing
 * one.
 */
namespace MimeDor
{
    public partial class ConfCASA : System.Windows.Forms.Form
    {
        #region METHODS

        /// <summary>
        /// Runs the whole save in one pass with no early exit: a failed statement sets corect to
        /// false, but every later statement still runs, so one rejected value does not stop the
        /// remaining settings from being written. The three register groups use keys formed from a
        /// base key with the group number appended (206 becomes 2061, 2062 and 2063). The first
        /// group's values are also written a second time under the bare base keys, so group one
        /// appears twice in the table.
        /// </summary>
        private void pictureBox3_Click(object sender, System.EventArgs e)
        {
            // For each payment combo, selects the list item whose string equals the typed text, so
            // a value typed by hand counts as a selection in the SelectedIndex checks further
            // down. With items "0", "1", "2" and text "2", SelectedIndex becomes 2. When nothing
            // matches, SelectedIndex is left as it was, not reset to -1. With duplicate items the
            // last match wins, because the loop does not stop at the first hit.
            for (int i = 0; i < this.ComboCash.Items.Count; i++)
            {
                if (this.ComboCash.Text == this.ComboCash.Items[i].ToString()) { this.ComboCash.SelectedIndex = i; }
            }
            // Same text-to-item matching for the first group's card combo, feeding the check
            // before key 208.
            for (int i = 0; i < this.ComboCard.Items.Count; i++)
            {
                if (this.ComboCard.Text == this.ComboCard.Items[i].ToString()) { this.ComboCard.SelectedIndex = i; }
            }
            // Same matching for the first group's cheque combo, feeding the check before key 207.
            for (int i = 0; i < this.ComboCec.Items.Count; i++)
            {
                if (this.ComboCec.Text == this.ComboCec.Items[i].ToString()) { this.ComboCec.SelectedIndex = i; }
            }
            // Same matching for the first group's ticket combo, feeding the check before key 209.
            for (int i = 0; i < this.ComboTichet.Items.Count; i++)
            {
                if (this.ComboTichet.Text == this.ComboTichet.Items[i].ToString()) { this.ComboTichet.SelectedIndex = i; }
            }
            // Same matching for the first group's other-payment combo, feeding the check before
            // key 234.
            for (int i = 0; i < this.ComboAltaP.Items.Count; i++)
            {
                if (this.ComboAltaP.Text == this.ComboAltaP.Items[i].ToString()) { this.ComboAltaP.SelectedIndex = i; }
            }
            // The second group's five payment combos get the same matching, so their SelectedIndex
            // values are settled before keys 2062 to 2092 and 2342 are built.
            for (int i = 0; i < this.ComboCash2.Items.Count; i++)
            {
                if (this.ComboCash2.Text == this.ComboCash2.Items[i].ToString()) { this.ComboCash2.SelectedIndex = i; }
            }
            for (int i = 0; i < this.ComboCard2.Items.Count; i++)
            {
                if (this.ComboCard2.Text == this.ComboCard2.Items[i].ToString()) { this.ComboCard2.SelectedIndex = i; }
            }
            for (int i = 0; i < this.ComboCec2.Items.Count; i++)
            {
                if (this.ComboCec2.Text == this.ComboCec2.Items[i].ToString()) { this.ComboCec2.SelectedIndex = i; }
            }
            for (int i = 0; i < this.ComboTichet2.Items.Count; i++)
            {
                if (this.ComboTichet2.Text == this.ComboTichet2.Items[i].ToString()) { this.ComboTichet2.SelectedIndex = i; }
            }
            for (int i = 0; i < this.ComboAltaP2.Items.Count; i++)
            {
                if (this.ComboAltaP2.Text == this.ComboAltaP2.Items[i].ToString()) { this.ComboAltaP2.SelectedIndex = i; }
            }
            // The third group's five payment combos get the same matching, settling SelectedIndex
            // before keys 2063 to 2093 and 2343 are built.
            for (int i = 0; i < this.ComboCash3.Items.Count; i++)
            {
                if (this.ComboCash3.Text == this.ComboCash3.Items[i].ToString()) { this.ComboCash3.SelectedIndex = i; }
            }
            for (int i = 0; i < this.ComboCard3.Items.Count; i++)
            {
                if (this.ComboCard3.Text == this.ComboCard3.Items[i].ToString()) { this.ComboCard3.SelectedIndex = i; }
            }
            for (int i = 0; i < this.ComboCec3.Items.Count; i++)
            {
                if (this.ComboCec3.Text == this.ComboCec3.Items[i].ToString()) { this.ComboCec3.SelectedIndex = i; }
            }
            for (int i = 0; i < this.ComboTichet3.Items.Count; i++)
            {
                if (this.ComboTichet3.Text == this.ComboTichet3.Items[i].ToString()) { this.ComboTichet3.SelectedIndex = i; }
            }
            for (int i = 0; i < this.ComboAltaP3.Items.Count; i++)
            {
                if (this.ComboAltaP3.Text == this.ComboAltaP3.Items[i].ToString()) { this.ComboAltaP3.SelectedIndex = i; }
            }
            // Every statement below goes through ss, built on the connection in FerDateF.Conect.
            // corect starts true and is only ever set to false, so it ends false if any single
            // call failed.
            MidBase ss = new MidBase(FerDateF.Conect);
            string SQLCom = "";
            bool corect = true;
            Criptare cr = new Criptare();
            // Clears, for the current firm, every key that this handler writes below, so a
            // successful save leaves one row per key instead of adding another copy on each click.
            // Any key added to the inserts must also be added to this list, or repeated saves will
            // pile up rows for it. IdFirma is concatenated unquoted here but inside quotes in the
            // inserts. If the delete fails, corect becomes false but the inserts still run.
            SQLCom = "delete from date_firma where IdVal in (200,2001,2002,2003,201,2011,2012,2013,202,2021,2022,2023,203,2031,2032,2033,204,205,206,207,208,209,2061,2071,2081,2091,2062,2072,2082,2092,2063,2073,2083,2093,210,211,212,213,214,215,2141,2151,2142,2152,2143,2153,216,217,218,2181,2182,2183,221,222,223,224,225,226,2211,2221,2231,2241,2251,2261,2212,2222,2232,2242,2252,2262,2213,2223,2233,2243,2253,2263,228,229,233,234,2341,2342,2343,235,236,237,238,239,240,241,2411,2412,2413,242,247,248) and IdFirma=" + FerDateF.IdFirma;
            bool corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Maps the checkbox to the text "DA" or "NU". Only the Unchecked state gives "NU", so
            // an Indeterminate state is saved as "DA". This DA/NU form differs from the "1"/"0"
            // form used by the check boxes near the end of the method, so each key carries its own
            // encoding.
            string printBF = "DA";
            if (PrinteazaAutBF.CheckState == System.Windows.Forms.CheckState.Unchecked) { printBF = "NU"; }
            // Stored under key 240. The printBF variable is reset and reused for key 247 right
            // after.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + printBF + "','240','" + FerDateF.IdFirma + "')";

            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            printBF = "DA";
            // The same DA/NU rule for BFProtocol, stored under key 247.
            if (BFProtocol.CheckState == System.Windows.Forms.CheckState.Unchecked) { printBF = "NU"; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + printBF + "','247','" + FerDateF.IdFirma + "')";

            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            

            // ScadeReg follows the same DA/NU rule under key 204.
            string reg = "DA";
            if (ScadeReg.CheckState == System.Windows.Forms.CheckState.Unchecked) { reg = "NU"; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + reg + "','204','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // ScadeZ follows the same DA/NU rule under key 216.
            reg = "DA";
            if (ScadeZ.CheckState == System.Windows.Forms.CheckState.Unchecked) { reg = "NU"; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + reg + "','216','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Text is written as typed, with each single quote doubled so it stays inside the SQL
            // string literal: a value Casa 'A' is sent as Casa ''A''. An empty combo stores an
            // empty string, not a missing row. Keys 200 to 203 read the first group's controls,
            // which are written again under 2001 to 2031 further down.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCasa.Text.Replace("'", "''") + "','200','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboDir.Text.Replace("'", "''") + "','201','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboProd.Text.Replace("'", "''") + "','202','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboText.Text.Replace("'", "''") + "','203','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Stores the stornare choice as its index when that index is 0, 1 or 2. Any other
            // index, including -1 when nothing is selected, keeps the starting value "2". For
            // example, SelectedIndex 1 stores "1", and an empty combo stores "2".
            string storn = '2'.ToString();
            if (this.ComboStornare.SelectedIndex == 0) { storn = '0'.ToString(); } else if (this.ComboStornare.SelectedIndex == 1) { storn = '1'.ToString(); } else if (this.ComboStornare.SelectedIndex == 2) { storn = '2'.ToString(); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + storn + "','218','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Seven cota values from the first group, escaped like the other text. The seventh
            // goes to key 241 rather than continuing the 221 to 226 run, so the cota keys are not
            // contiguous.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota1.Text.Replace("'", "''") + "','221','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota2.Text.Replace("'", "''") + "','222','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota3.Text.Replace("'", "''") + "','223','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota4.Text.Replace("'", "''") + "','224','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota5.Text.Replace("'", "''") + "','225','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota6.Text.Replace("'", "''") + "','226','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota7.Text.Replace("'", "''") + "','241','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Each payment key gets "0" when its combo has no selection, and the combo's text
            // otherwise. The loops at the top already selected any item equal to the typed text,
            // so typed text that matches no item, on a combo with no earlier selection, is stored
            // as "0" and not as typed. Keys run Cash 206, Cec 207, Card 208, Tichet 209, AltaP
            // 234.
            string TC = '0'.ToString();
            if (this.ComboCash.SelectedIndex != -1) { TC = this.ComboCash.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','206','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboCec.SelectedIndex != -1) { TC = this.ComboCec.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','207','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboCard.SelectedIndex != -1) { TC = this.ComboCard.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','208','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboTichet.SelectedIndex != -1) { TC = this.ComboTichet.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','209','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboAltaP.SelectedIndex != -1) { TC = this.ComboAltaP.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','234','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The first group's serie text goes to key 214, and the com text, after the adjustment
            // below, goes to key 215.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboSerieFPRWin.Text.Replace("'", "''") + "','214','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            // A value with a dot after its first character gets one trailing space before it is
            // saved: "a.b" is stored as "a.b ". A value with its only dot at index 0, such as
            // ".b", or with no dot at all, is stored unchanged. Quote doubling runs first, so the
            // check sees the escaped text.
            string comfpr = this.ComboComFPRWin.Text.Replace("'", "''");
            if (comfpr.IndexOf(".") > 0) { comfpr = comfpr + " "; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + comfpr + "','215','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Writes the first group again under the suffix-1 keys, reading the same controls as
            // the bare keys above. After a save, each pair such as 200 and 2001 therefore holds
            // the same value, and editing one read without the other would let the pair differ.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCasa.Text.Replace("'", "''") + "','2001','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboDir.Text.Replace("'", "''") + "','2011','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboProd.Text.Replace("'", "''") + "','2021','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboText.Text.Replace("'", "''") + "','2031','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The same stornare index rule, with its default of "2", stored under 2181.
            storn = '2'.ToString();
            if (this.ComboStornare.SelectedIndex == 0) { storn = '0'.ToString(); } else if (this.ComboStornare.SelectedIndex == 1) { storn = '1'.ToString(); } else if (this.ComboStornare.SelectedIndex == 2) { storn = '2'.ToString(); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + storn + "','2181','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // First-group cotas under the suffix-1 keys 2211 to 2261, with the seventh under 2411,
            // mirroring 221 to 226 and 241.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota1.Text.Replace("'", "''") + "','2211','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota2.Text.Replace("'", "''") + "','2221','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota3.Text.Replace("'", "''") + "','2231','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota4.Text.Replace("'", "''") + "','2241','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota5.Text.Replace("'", "''") + "','2251','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota6.Text.Replace("'", "''") + "','2261','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCota7.Text.Replace("'", "''") + "','2411','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The first group's payment values under the suffix-1 keys, with the same "0" fallback
            // when a combo has no selection.
            TC = '0'.ToString();
            if (this.ComboCash.SelectedIndex != -1) { TC = this.ComboCash.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2061','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboCec.SelectedIndex != -1) { TC = this.ComboCec.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2071','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboCard.SelectedIndex != -1) { TC = this.ComboCard.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2081','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboTichet.SelectedIndex != -1) { TC = this.ComboTichet.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2091','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboAltaP.SelectedIndex != -1) { TC = this.ComboAltaP.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2341','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Serie and com under 2141 and 2151, with the same trailing-space rule for a com value
            // that contains a dot.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboSerieFPRWin.Text.Replace("'", "''") + "','2141','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            comfpr = this.ComboComFPRWin.Text.Replace("'", "''");
            if (comfpr.IndexOf(".") > 0) { comfpr = comfpr + " "; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + comfpr + "','2151','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }


            // Second group: reads the controls ending in 2 (and Combo2Cota*) and writes only keys
            // ending in 2. Nothing from this group goes under bare keys, so its settings exist
            // only in these suffixed rows.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCasa2.Text.Replace("'", "''") + "','2002','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboDir2.Text.Replace("'", "''") + "','2012','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboProd2.Text.Replace("'", "''") + "','2022','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboText2.Text.Replace("'", "''") + "','2032','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // ComboStornare2 uses the same index rule, with -1 or any index above 2 stored as "2",
            // under key 2182.
            storn = '2'.ToString();
            if (this.ComboStornare2.SelectedIndex == 0) { storn = '0'.ToString(); } else if (this.ComboStornare2.SelectedIndex == 1) { storn = '1'.ToString(); } else if (this.ComboStornare2.SelectedIndex == 2) { storn = '2'.ToString(); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + storn + "','2182','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Combo2Cota1 to Combo2Cota6 go to 2212 to 2262, and Combo2Cota7 goes to 2412.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo2Cota1.Text.Replace("'", "''") + "','2212','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo2Cota2.Text.Replace("'", "''") + "','2222','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo2Cota3.Text.Replace("'", "''") + "','2232','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo2Cota4.Text.Replace("'", "''") + "','2242','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo2Cota5.Text.Replace("'", "''") + "','2252','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo2Cota6.Text.Replace("'", "''") + "','2262','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo2Cota7.Text.Replace("'", "''") + "','2412','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The second group's payment combos, each "0" unless it has a selection, under 2062,
            // 2072, 2082, 2092 and 2342.
            TC = '0'.ToString();
            if (this.ComboCash2.SelectedIndex != -1) { TC = this.ComboCash2.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2062','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboCec2.SelectedIndex != -1) { TC = this.ComboCec2.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2072','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboCard2.SelectedIndex != -1) { TC = this.ComboCard2.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2082','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboTichet2.SelectedIndex != -1) { TC = this.ComboTichet2.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2092','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboAltaP2.SelectedIndex != -1) { TC = this.ComboAltaP2.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2342','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The second group's serie and com go to 2142 and 2152, with the com value getting a
            // trailing space when it has a dot past index 0.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboSerieFPRWin2.Text.Replace("'", "''") + "','2142','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            comfpr = this.ComboComFPRWin2.Text.Replace("'", "''");
            if (comfpr.IndexOf(".") > 0) { comfpr = comfpr + " "; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + comfpr + "','2152','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The third group mirrors the second, with controls ending in 3 (and Combo3Cota*) and
            // keys ending in 3.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCasa3.Text.Replace("'", "''") + "','2003','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboDir3.Text.Replace("'", "''") + "','2013','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboProd3.Text.Replace("'", "''") + "','2023','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboText3.Text.Replace("'", "''") + "','2033','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // ComboStornare3 uses the same index rule with default "2", under key 2183.
            storn = '2'.ToString();
            if (this.ComboStornare3.SelectedIndex == 0) { storn = '0'.ToString(); } else if (this.ComboStornare3.SelectedIndex == 1) { storn = '1'.ToString(); } else if (this.ComboStornare3.SelectedIndex == 2) { storn = '2'.ToString(); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + storn + "','2183','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Combo3Cota1 to Combo3Cota6 go to 2213 to 2263, and Combo3Cota7 goes to 2413.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo3Cota1.Text.Replace("'", "''") + "','2213','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo3Cota2.Text.Replace("'", "''") + "','2223','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo3Cota3.Text.Replace("'", "''") + "','2233','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo3Cota4.Text.Replace("'", "''") + "','2243','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo3Cota5.Text.Replace("'", "''") + "','2253','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo3Cota6.Text.Replace("'", "''") + "','2263','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.Combo3Cota7.Text.Replace("'", "''") + "','2413','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The third group's payment combos, with the "0" fallback, under 2063, 2073, 2083,
            // 2093 and 2343.
            TC = '0'.ToString();
            if (this.ComboCash3.SelectedIndex != -1) { TC = this.ComboCash3.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2063','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboCec3.SelectedIndex != -1) { TC = this.ComboCec3.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2073','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboCard3.SelectedIndex != -1) { TC = this.ComboCard3.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2083','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboTichet3.SelectedIndex != -1) { TC = this.ComboTichet3.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2093','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            TC = '0'.ToString();
            if (this.ComboAltaP3.SelectedIndex != -1) { TC = this.ComboAltaP3.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + TC + "','2343','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The third group's serie and com go to 2143 and 2153, with the same dot rule on the
            // com value.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboSerieFPRWin3.Text.Replace("'", "''") + "','2143','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            comfpr = this.ComboComFPRWin3.Text.Replace("'", "''");
            if (comfpr.IndexOf(".") > 0) { comfpr = comfpr + " "; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + comfpr + "','2153','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }


            // A single text shared by all groups, escaped and stored under key 242.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.NoteDeComandaSfarsit.Text.Replace("'", "''") + "','242','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // The three payment labels fall back to fixed names when empty: an empty MPTichetL
            // stores "Tichet", MPCecL stores "Cec", and MPAltaPL stores "Alta Plata". Only a
            // zero-length text triggers the fallback, so a label made of spaces is stored as
            // spaces.
            string tmpPlataCard = "Tichet";
            if (this.MPTichetL.Text.Length > 0) { tmpPlataCard = this.MPTichetL.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + tmpPlataCard + "','235','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            tmpPlataCard = "Cec";
            if (this.MPCecL.Text.Length > 0) { tmpPlataCard = this.MPCecL.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + tmpPlataCard + "','236','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            tmpPlataCard = "Alta Plata";
            if (this.MPAltaPL.Text.Length > 0) { tmpPlataCard = this.MPAltaPL.Text.Replace("'", "''"); }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + tmpPlataCard + "','237','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // CantarZec defaults to "3" only when the combo text is empty. Any other text, numeric
            // or not, is stored as typed under key 217.
            string CantarZec = '3'.ToString();
            if (this.ComboCantarZec.Text != "") { CantarZec = this.ComboCantarZec.Text.Replace("'", "''"); }

            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + CantarZec + "','217','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Device settings come from single controls shared by all groups: ComboCantar goes to
            // 210, ComboCom to 211, ComboScannerSerial to 239, ComboAf to 212 and ComboAfSer to
            // 213.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCantar.Text.Replace("'", "''") + "','210','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboCom.Text.Replace("'", "''") + "','211','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboScannerSerial.Text.Replace("'", "''") + "','239','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboAf.Text.Replace("'", "''") + "','212','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.ComboAfSer.Text.Replace("'", "''") + "','213','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // NumeNotaC text is stored under key 228.
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + this.NumeNotaC.Text.Replace("'", "''") + "','228','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }
            // These check boxes are stored as "1" or "0" from Checked. Checked is true for both
            // the Checked and Indeterminate states, so, like the DA/NU boxes, an Indeterminate box
            // saves as on. Keys are 229, 233, 238 and 248.
            string tmpNumeTipNC = "0";
            if (CheckTipNC.Checked) { tmpNumeTipNC = "1"; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + tmpNumeTipNC + "','229','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            string tmpCheckNCfp = "0";
            if (CheckNCfp.Checked) { tmpCheckNCfp = "1"; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + tmpCheckNCfp + "','233','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            string tmpPrintProtocolArtLaAdresa = "0";
            if (CheckAdresaL.Checked) { tmpPrintProtocolArtLaAdresa = "1"; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + tmpPrintProtocolArtLaAdresa + "','238','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            string tmpCheckSigla = "0";
            if (CheckSiglaFactura.Checked) { tmpCheckSigla = "1"; }
            SQLCom = "insert into date_firma (Valoare,IdVal,IdFirma) values ('" + tmpCheckSigla + "','248','" + FerDateF.IdFirma + "')";
            corectQuadatix = ss.ExecSqlFara(SQLCom);
            if (!corectQuadatix) { corect = false; }

            // Only warns when the first group's directory path does not exist. The rows are
            // already written at this point, and the warning leaves corect untouched, so a missing
            // directory can still end with the success message. An empty ComboDir text also shows
            // the warning, since Directory.Exists returns false for an empty path.
            if (!System.IO.Directory.Exists(this.ComboDir.Text)) { new MimeDor.MessageBoxF(1, "Nu exista directorul " + this.ComboDir.Text + " !!!", "ATENTIE !!!").ShowDialog(); }

            // corect is false if the delete or any insert returned false. The message does not say
            // which statement failed, and the statements that succeeded stay applied, so the firm
            // can be left with some keys missing until the next successful save.
            if (!corect)
            {
                new MimeDor.MessageBoxF(3, "Nu s-au introdus datele corect !!!", "EROARE !!!").ShowDialog();
            }
            else
            {
                // The journal entry is written only on the success path. It records the user name
                // and the firm name taken from FerDateF.
                Jurnal.Adauga(FerDateF.IdFirma, FerDateF.Utilizator.nume, "Modificare Date Casa", FerDateF.Utilizator.nume + " a modificat datele firmei " + FerDateF.K.d.NumeFirma + " pt. casa de marcat.", FerDateF.Conect);
                new MimeDor.MessageBoxF(2, "S-au introdus datele firmei in baza de date !!!", "Mesaj !!!").ShowDialog();
            }

            // Reloads the firm data whether or not the save succeeded. It runs before the copy
            // below, so the copy starts from the values present after this call.
            FerDateF.K.d.GetDate(FerDateF.Conect, FerDateF.IdFirma, FerDateF.DIR);

            // For a user whose Casa is exactly "Casa2", the second group's nineteen fields
            // overwrite the unsuffixed ones, so code reading only the unsuffixed fields gets that
            // group's settings. The string comparison is exact and case-sensitive. Any other
            // value, including null, leaves the unsuffixed fields as the reload set them.
            if (FerDateF.K.user.Casa == "Casa2")
            {
                FerDateF.K.d.BFCasa = FerDateF.K.d.BFCasa2;
                FerDateF.K.d.BFDir = FerDateF.K.d.BFDir2;
                FerDateF.K.d.BFProd = FerDateF.K.d.BFProd2;
                FerDateF.K.d.BFText = FerDateF.K.d.BFText2;
                FerDateF.K.d.BFPlataCash = FerDateF.K.d.BFPlataCash2;
                FerDateF.K.d.BFPlataCec = FerDateF.K.d.BFPlataCec2;
                FerDateF.K.d.BFPlataCard = FerDateF.K.d.BFPlataCard2;
                FerDateF.K.d.BFPlataTichet = FerDateF.K.d.BFPlataTichet2;
                FerDateF.K.d.BFPlataAltaPlata = FerDateF.K.d.BFPlataAltaPlata2;
                FerDateF.K.d.BFFprWinSerie = FerDateF.K.d.BFFprWinSerie2;
                FerDateF.K.d.BFFprWinCom = FerDateF.K.d.BFFprWinCom2;
                FerDateF.K.d.BFStornareDatecsCaDiscount = FerDateF.K.d.BFStornareDatecsCaDiscount2;
                FerDateF.K.d.BFCoteTva1 = FerDateF.K.d.BFCoteTva12;
                FerDateF.K.d.BFCoteTva2 = FerDateF.K.d.BFCoteTva22;
                FerDateF.K.d.BFCoteTva3 = FerDateF.K.d.BFCoteTva32;
                FerDateF.K.d.BFCoteTva4 = FerDateF.K.d.BFCoteTva42;
                FerDateF.K.d.BFCoteTva5 = FerDateF.K.d.BFCoteTva52;
                FerDateF.K.d.BFCoteTva6 = FerDateF.K.d.BFCoteTva62;
                FerDateF.K.d.BFCoteTva7 = FerDateF.K.d.BFCoteTva72;
            }
            else if (FerDateF.K.user.Casa == "Casa3")
            {
                // Casa3 copies the third group's nineteen fields in the same way. The Casa2 and
                // Casa3 lists cover the same fields in the same order, so a new per-group setting
                // needs a line in both branches as well as its keys in the delete list and
                // inserts.
                FerDateF.K.d.BFCasa = FerDateF.K.d.BFCasa3;
                FerDateF.K.d.BFDir = FerDateF.K.d.BFDir3;
                FerDateF.K.d.BFProd = FerDateF.K.d.BFProd3;
                FerDateF.K.d.BFText = FerDateF.K.d.BFText3;
                FerDateF.K.d.BFPlataCash = FerDateF.K.d.BFPlataCash3;
                FerDateF.K.d.BFPlataCec = FerDateF.K.d.BFPlataCec3;
                FerDateF.K.d.BFPlataCard = FerDateF.K.d.BFPlataCard3;
                FerDateF.K.d.BFPlataTichet = FerDateF.K.d.BFPlataTichet3;
                FerDateF.K.d.BFPlataAltaPlata = FerDateF.K.d.BFPlataAltaPlata3;
                FerDateF.K.d.BFFprWinSerie = FerDateF.K.d.BFFprWinSerie3;
                FerDateF.K.d.BFFprWinCom = FerDateF.K.d.BFFprWinCom3;
                FerDateF.K.d.BFStornareDatecsCaDiscount = FerDateF.K.d.BFStornareDatecsCaDiscount3;
                FerDateF.K.d.BFCoteTva1 = FerDateF.K.d.BFCoteTva13;
                FerDateF.K.d.BFCoteTva2 = FerDateF.K.d.BFCoteTva23;
                FerDateF.K.d.BFCoteTva3 = FerDateF.K.d.BFCoteTva33;
                FerDateF.K.d.BFCoteTva4 = FerDateF.K.d.BFCoteTva43;
                FerDateF.K.d.BFCoteTva5 = FerDateF.K.d.BFCoteTva53;
                FerDateF.K.d.BFCoteTva6 = FerDateF.K.d.BFCoteTva63;
                FerDateF.K.d.BFCoteTva7 = FerDateF.K.d.BFCoteTva73;
            }

        }

        #endregion METHODS
    }
}
