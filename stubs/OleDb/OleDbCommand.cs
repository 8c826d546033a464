// Inlocuitor al furnizorului Visual FoxPro OLE DB: comanda, parametrii ei si tipurile folosite; intelege CREATE TABLE si INSERT INTO pe fisiere .dbf.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// Only four members, valued 0 to 3; in the library Decimal, Numeric and DBDate carry the OLE
    /// DB codes 14, 131 and 133.
    /// </summary>
    internal enum OleDbType { Empty, Decimal, Numeric, DBDate }

    internal class OleDbParameter
    {
        public object Value { get; set; }
        public OleDbType OleDbType { get; set; }

        // Numele e doar o eticheta: furnizorul leaga parametrii de "?" dupa pozitie
        public OleDbParameter(string name, object value)
        {
            Value = value;
        }

        public OleDbParameter(string name, OleDbType dataType)
        {
            OleDbType = dataType;
        }
    }

    internal class OleDbCommand : IDisposable
    {
        OleDbConnection conexiune;
        public string CommandText { get; set; }
        public List<OleDbParameter> Parameters { get; } = new List<OleDbParameter>();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            conexiune = connection;
        }

        /// <summary>
        /// The provider hands any Visual FoxPro SQL to its engine; here only CREATE TABLE and
        /// INSERT INTO ... VALUES are understood, and any other text throws.
        /// </summary>
        public int ExecuteNonQuery()
        {
            RegexOptions o = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            Match m = Regex.Match(CommandText, @"^\s*CREATE\s+TABLE\s+([^\s(]+)\s*\((.*)\)\s*$", o);
            if (m.Success)
            {
                List<Dbf.Camp> campuri = new List<Dbf.Camp>();
                foreach (string c in Desparte(m.Groups[2].Value))
                {
                    // [NUME] Char(n) / Numeric(p,s) / Date, cu NULL sau fara
                    Match d = Regex.Match(c, @"^\[(\w{1,10})\]\s+(?:(Char|Numeric)\s*\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)|Date)(?:\s+NULL)?$", o);
                    if (!d.Success)
                        throw new InvalidOperationException("Syntax error: " + c);
                    campuri.Add(new Dbf.Camp(d.Groups[1].Value, d.Groups[2].Success ? char.ToUpper(d.Groups[2].Value[0]) : 'D',
                        d.Groups[3].Success ? int.Parse(d.Groups[3].Value) : 8, d.Groups[4].Success ? int.Parse(d.Groups[4].Value) : 0));
                }
                Dbf.Creeaza(Fisier(m.Groups[1].Value), campuri);
                return 0;
            }
            m = Regex.Match(CommandText, @"^\s*INSERT\s+INTO\s+([^\s(]+)\s*\(([^)]*)\)\s*VALUES\s*\((.*)\)\s*$", o);
            if (!m.Success)
                throw new InvalidOperationException("Syntax error: " + CommandText);
            List<string> coloane = Desparte(m.Groups[2].Value);
            List<string> scrise = Desparte(m.Groups[3].Value);
            if (coloane.Count != scrise.Count)
                throw new InvalidOperationException("Must specify additional parameters.");
            object[] valori = new object[scrise.Count];
            int p = 0;
            for (int i = 0; i < scrise.Count; i++)
            {
                Match t = Regex.Match(scrise[i], @"^(?:'(.*)'|CTOT\('(.*)'\))$", o);
                DateTime data;
                if (scrise[i] == "?")
                    valori[i] = Parameters[p++].Value;
                else if (t.Groups[1].Success)
                    valori[i] = t.Groups[1].Value;
                else if (t.Groups[2].Success)
                    // CTOT('MM/dd/yyyy'); un text care nu e data da o data goala
                    valori[i] = DateTime.TryParseExact(t.Groups[2].Value, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out data) ? (object)data : null;
                else
                    valori[i] = decimal.Parse(scrise[i], NumberStyles.Float, CultureInfo.InvariantCulture);
                coloane[i] = coloane[i].Trim('[', ']');
            }
            Dbf.Adauga(Fisier(m.Groups[1].Value), coloane, valori);
            return 1;
        }

        // RFactura o cheama pe un INSERT si nu citeste nimic inapoi
        public void ExecuteReader()
        {
            // Returns nothing, where the library returns an OleDbDataReader.
            ExecuteNonQuery();
        }

        public void Dispose()
        {
        }

        // Tabelul e in dosarul conexiunii, daca numele nu are cale; fara extensie primeste .dbf
        string Fisier(string nume)
        {
            nume = nume.Replace('\\', Path.DirectorySeparatorChar);
            return Path.Combine(conexiune.Dosar, Path.HasExtension(nume) ? nume : nume + ".dbf");
        }

        // Desparte la virgulele din afara parantezelor si a textelor intre apostrofuri
        static List<string> Desparte(string s)
        {
            List<string> parti = new List<string>();
            int nivel = 0, inceput = 0;
            bool text = false;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\'')
                    text = !text;
                else if (!text && (s[i] == '(' || s[i] == ')'))
                    nivel += s[i] == '(' ? 1 : -1;
                else if (!text && nivel == 0 && s[i] == ',')
                {
                    parti.Add(s.Substring(inceput, i - inceput).Trim());
                    inceput = i + 1;
                }
            }
            parti.Add(s.Substring(inceput).Trim());
            return parti;
        }
    }
}
