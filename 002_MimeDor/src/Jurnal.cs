using System;
using System.Threading;

namespace MimeDor
{
    public class Jurnal
    {
        Thread thread;
        public static void Adauga(string IdFirma,string User,string op,string obs,string conect)
        {
               DateTime Zi = DateTime.Now;
            MidBase Baza = new MidBase(conect);
            // Single quotes are doubled to keep values inside SQL literals; a null company or user
            // becomes empty, but op and obs must be non-null.
            string sqlI = "insert into jurnal " +
    "(IdFirma,Utilizator,Zi,Luna,An,Ora,Tip,Obs) values " +
    "('" + (IdFirma ?? "").Replace("'", "''") + "','" + (User ?? "").Replace("'", "''") + "'," + Zi.Day + "," + Zi.Month + "," + Zi.Year + ",'" + Zi.ToString("HH:mm:ss") + "','" + op.Replace("'", "''") + "','" + obs.Replace("'", "''") + "')";

                 Baza.ExecSqlFara(sqlI);


        }
    }
}
