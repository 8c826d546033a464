using System.Windows.Forms;

namespace MimeDor
{
    partial class ConfCASA
    {
        #region Metode
        // A handler for the SelectedIndexChanged event.
        void ComboCasa_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboFac.Show();
            ComboDir.Show();
            button5.Show();
            label13.Show();
            ComboStornare.Show();
            label13.Hide();
            ComboStornare.Hide();
            if ((ComboCasa).Text.IndexOf("DATECS DUDE") == 0)
            {
                button2.Show(); GB2.Show(); GB3.Show();
                button7.Show();
                label14.Text = "BaudRate / Port";
                ComboCash.Text = "0"; ComboCard.Text = "1"; ComboCec.Text = "2"; ComboTichet.Text = "3"; ComboAltaP.Text = "8";
                ComboCota1.Text = "19%"; ComboCota2.Text = "9%"; ComboCota3.Text = "5%"; ComboCota4.Text = "0%"; ComboCota5.Text = "Neplatitor de TVA";
            }
            else if (ComboCasa.Text.IndexOf("TREMOL M20") == 0 || ComboCasa.Text.IndexOf("ADPOS") == 0 ||
                    ComboCasa.Text.ToUpper().IndexOf("ACTIVA G") == 0 || ComboCasa.Text.ToUpper().IndexOf("ATHLOS") == 0)
            {
                button2.Show(); GB2.Show(); GB3.Show();
                ComboFac.Hide(); ComboDir.Hide(); button5.Hide();
                button7.Show();
                label14.Text = "BaudRate / Port";
                ComboCash.Text = "0"; ComboCard.Text = "1"; ComboTichet.Text = "4"; ComboCec.Text = "6"; ComboAltaP.Text = "";
                if (ComboCasa.Text.ToUpper().IndexOf("ATHLOS") == 0)
                {
                    label14.Hide();
                    ComboSerieFPRWin.Hide();
                    ComboCash.Text = "1"; ComboCard.Text = "3"; ComboTichet.Text = "5"; ComboCec.Text = "2"; ComboAltaP.Text = "102";
                }
            }
            else if (ComboCasa.Text.IndexOf("DATECS") == 0 || ComboCasa.Text.IndexOf("DAISY") == 0 || ComboCasa.Text.IndexOf("OPTIMA CR1020") == 0
                 || ComboCasa.Text.IndexOf("Incotex Succes M7") == 0 || ComboCasa.Text.IndexOf("SUCCES M") == 0 || ComboCasa.Text.IndexOf("FiscalNet") >= 0
                || ComboCasa.Text.IndexOf("FISCO") >= 0 || ComboCasa.Text.IndexOf("DATECSOLD") >= 0 || ComboCasa.Text.IndexOf("ServerTremol") >= 0 || ComboCasa.Text.IndexOf("ServerZit") >= 0
                  || ComboCasa.Text.IndexOf("ELTRADE") >= 0)
            {
                button2.Show();
                GB2.Show();
                GB3.Hide();
                if (ComboCasa.Text.IndexOf("ELTRADE") == 0)
                {
                    ComboCash.Text = "1";
                    ComboCard.Text = "2";
                    ComboTichet.Text = "3";
                    ComboCec.Text = "6";
                    ComboAltaP.Text = "";
                    ComboCota1.Text = "Neplatitor de TVA";
                    ComboCota2.Text = "19%";
                    ComboCota3.Text = "9%";
                    ComboCota4.Text = "5%";
                    ComboCota5.Text = "";
                    ComboCota6.Text = "";
                }
                if (ComboCasa.Text.IndexOf("Incotex Succes M7") == 0)
                {
                    ComboCash.Text = "1"; ComboCard.Text = "2"; ComboTichet.Text = "3"; ComboCec.Text = "6"; ComboAltaP.Text = "";
                }
                if (ComboCasa.Text.IndexOf("DAISY eXpert SX") == 0)
                {
                    ComboCash.Text = "3"; ComboCard.Text = "1"; ComboTichet.Text = "4"; ComboCec.Text = "7"; ComboAltaP.Text = "";
                }
                if (ComboCasa.Text.IndexOf("FiscalNet") >= 0)
                {
                    ComboCash.Text = "1"; ComboCard.Text = "2"; ComboTichet.Text = "4"; ComboCec.Text = "3";
                }
                if (ComboCasa.Text.IndexOf("ServerTremol") >= 0 || ComboCasa.Text.IndexOf("ServerZit") >= 0)
                {
                    ComboCash.Text = "0"; ComboCard.Text = "1"; ComboTichet.Text = "3"; ComboCec.Text = "6"; ComboAltaP.Text = "";
                }
            }
            else if (ComboCasa.Text == "ACTIVA" || ComboCasa.Text == "PARTNER" || ComboCasa.Text == "TOTAL")
            {
                GB2.Hide(); GB3.Show(); label14.Text = "Seria casei de marcat"; button7.Hide();
            }
            else if (ComboCasa.Text == "NOVITUS" || ComboCasa.Text == "NOVITUS PC")
            {
                GB2.Hide(); GB3.Show(); label14.Text = "Setari casa"; button7.Hide();
            }
            else if (ComboCasa.Text != "ROLA TERMICA")
            {
                button2.Hide();
                GB2.Hide();
                GB3.Hide();
            }
            if (ComboCasa.Text.ToUpper().IndexOf("ATHLOS") >= 0 || ComboCasa.Text.ToUpper().IndexOf("TREMOL M20") >= 0 ||
                ComboCasa.Text.ToUpper().IndexOf("ADPOS") >= 0 || ComboCasa.Text.ToUpper().IndexOf("DAISY") >= 0 ||
                ComboCasa.Text.ToUpper().IndexOf("DATECS") >= 0 || ComboCasa.Text.ToUpper().IndexOf("ACTIVA") >= 0 ||
                ComboCasa.Text.IndexOf("PARTNER") >= 0 || ComboCasa.Text.ToUpper().IndexOf("FISCALNET") >= 0 ||
                ComboCasa.Text.ToUpper().IndexOf("SEDPRINT") >= 0 || ComboCasa.Text.IndexOf("Incotex Succes M7") == 0)
            {
                button6.Show();
                button4.Show();
            }
            else
            {
                button6.Show();
                if (ComboCasa.Text.IndexOf("ELTRADE") == 0)
                    button4.Show();
                else
                    button4.Hide();
            }
            
        }

        #endregion
    }
}
