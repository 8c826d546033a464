// Inlocuitor al furnizorului Visual FoxPro OLE DB (VFPOLEDB.1), care pe Mono lipseste: conexiunea tine dosarul tabelelor din "Data Source=".
using System.IO;

namespace System.Data.OleDb
{
    internal class OleDbConnection : IDisposable
    {
        string sir;
        internal string Dosar;

        public OleDbConnection(string connectionString)
        {
            sir = connectionString;
        }

        // |DataDirectory| vine din datele AppDomain-ului (SetPath); nesetat, e dosarul programului
        public void Open()
        {
            string date = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
            if (string.IsNullOrEmpty(date))
                date = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string parte in sir.Split(';'))
                if (parte.Trim().StartsWith("Data Source=", StringComparison.OrdinalIgnoreCase))
                    Dosar = parte.Substring(parte.IndexOf('=') + 1).Trim().Replace("|DataDirectory|", date).Replace('\\', Path.DirectorySeparatorChar);
        }

        public void Close()
        {
            Dosar = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
