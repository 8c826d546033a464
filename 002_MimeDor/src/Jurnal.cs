using System;
using System.Threading;

namespace MimeDor
{
    public class Jurnal
    {
        Thread thread;
        public static void Adauga(string idf,string user,string actiune,string mesaj,string mysql)
        {
               DateTime Zi = DateTime.Now;
            MidBase Baza = new MidBase(mysql);
            // Single quotes are doubled to keep values inside SQL literals; a null company or user
            // becomes empty, but actiune and mesaj must be non-null.
            string sqlI = "insert into jurnal " +
    "(IdFirma,Utilizator,Zi,Luna,An,Ora,Tip,Obs) values " +
    "('" + (idf ?? "").Replace("'", "''") + "','" + (user ?? "").Replace("'", "''") + "'," + Zi.Day + "," + Zi.Month + "," + Zi.Year + ",'" + Zi.ToString("HH:mm:ss") + "','" + actiune.Replace("'", "''") + "','" + mesaj.Replace("'", "''") + "')";

                 Baza.ExecSqlFara(sqlI);


        }
    }
}
