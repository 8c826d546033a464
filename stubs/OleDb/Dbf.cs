// Inlocuitor al furnizorului Visual FoxPro OLE DB: scrie fisierele dBase/FoxPro .dbf (antet, campuri, 0x0D, inregistrari, 0x1A).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace System.Data.OleDb
{
    internal static class Dbf
    {
        internal class Camp
        {
            public string Nume;
            public char Tip;
            public int Lat, Zec, Poz;

            public Camp(string nume, char tip, int lat, int zec)
            {
                Nume = nume.ToUpperInvariant(); Tip = tip; Lat = lat; Zec = zec;
            }
        }

        // Textul se scrie in pagina de cod Windows 1250 (marcata 0xC8 in antet)
        static readonly Encoding Cod = Encoding.GetEncoding(1250);

        // Tabel gol: antet de 32 de octeti, cate 32 pe camp, 0x0D, apoi sfarsitul 0x1A
        public static void Creeaza(string fisier, List<Camp> campuri)
        {
            byte[] b = new byte[32 * campuri.Count + 34];
            int lung = 1;
            for (int i = 0; i < campuri.Count; i++)
            {
                int p = 32 + 32 * i;
                Encoding.ASCII.GetBytes(campuri[i].Nume, 0, campuri[i].Nume.Length, b, p);
                b[p + 11] = (byte)campuri[i].Tip;
                BitConverter.GetBytes(lung).CopyTo(b, p + 12);
                b[p + 16] = (byte)campuri[i].Lat;
                b[p + 17] = (byte)campuri[i].Zec;
                lung += campuri[i].Lat;
            }
            // The version byte is 3, a plain dBase III table, and no 263-byte backlink area
            // follows the 0x0D; tables made by the Visual FoxPro provider carry type 0x30 and that
            // area.
            b[0] = 3;
            BitConverter.GetBytes((ushort)(b.Length - 1)).CopyTo(b, 8);
            BitConverter.GetBytes((ushort)lung).CopyTo(b, 10);
            b[29] = 0xC8;
            b[b.Length - 2] = 0x0D;
            b[b.Length - 1] = 0x1A;
            Azi(b);
            File.WriteAllBytes(fisier, b);
        }

        // O inregistrare la sfarsitul tabelului; campurile nenumite raman goale
        public static void Adauga(string fisier, List<string> coloane, object[] valori)
        {
            using (FileStream f = new FileStream(fisier, FileMode.Open, FileAccess.ReadWrite))
            {
                byte[] h = new byte[32];
                f.Read(h, 0, 32);
                int nr = BitConverter.ToInt32(h, 4), antet = BitConverter.ToUInt16(h, 8), lung = BitConverter.ToUInt16(h, 10);
                Array.Resize(ref h, antet);
                f.Read(h, 32, antet - 32);
                byte[] r = new byte[lung];
                for (int i = 0; i < lung; i++)
                    r[i] = 0x20;
                int poz = 1;
                Dictionary<string, Camp> campuri = new Dictionary<string, Camp>();
                for (int p = 32; h[p] != 0x0D; p += 32)
                {
                    Camp c = new Camp(Encoding.ASCII.GetString(h, p, 11).TrimEnd('\0'), (char)h[p + 11], h[p + 16], h[p + 17]);
                    c.Poz = poz;
                    poz += c.Lat;
                    campuri[c.Nume] = c;
                }
                for (int i = 0; i < coloane.Count; i++)
                {
                    string nume = coloane[i].ToUpperInvariant();
                    if (!campuri.ContainsKey(nume))
                        throw new InvalidOperationException("SQL: Column '" + coloane[i] + "' is not found.");
                    Cod.GetBytes(Text(campuri[nume], valori[i])).CopyTo(r, campuri[nume].Poz);
                }
                f.Seek(antet + (long)nr * lung, SeekOrigin.Begin);
                f.Write(r, 0, lung);
                f.WriteByte(0x1A);
                BitConverter.GetBytes(nr + 1).CopyTo(h, 4);
                Azi(h);
                f.Seek(0, SeekOrigin.Begin);
                f.Write(h, 0, 8);
            }
        }

        // Valoarea in latimea campului: text completat cu spatii, numar aliniat la dreapta cu zecimalele campului, data yyyyMMdd
        static string Text(Camp c, object v)
        {
            string s;
            if (c.Tip == 'C')
            {
                s = Convert.ToString(v, CultureInfo.InvariantCulture);
                return s.Length > c.Lat ? s.Substring(0, c.Lat) : s.PadRight(c.Lat);
            }
            if (c.Tip == 'D')
                return v == null ? new string(' ', 8) : ((DateTime)v).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            if (c.Tip != 'N')
                throw new NotSupportedException("Tip de camp: " + c.Tip);
            s = Convert.ToDecimal(v, CultureInfo.InvariantCulture).ToString("F" + c.Zec, CultureInfo.InvariantCulture);
            if (s.Length > c.Lat)
                throw new InvalidOperationException("Numeric overflow. Data was lost.");
            return s.PadLeft(c.Lat);
        }

        // Data ultimei modificari: anul de la 1900, luna, ziua
        static void Azi(byte[] b)
        {
            b[1] = (byte)(DateTime.Today.Year - 1900);
            b[2] = (byte)DateTime.Today.Month;
            b[3] = (byte)DateTime.Today.Day;
        }
    }
}
