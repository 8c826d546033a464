/*
 * Wraps SQLite access for the program. The constructor turns an OLE DB style connection string
 * into a database file path and prepares a Backup/Log folder beside it. DeschideBD and
 * DeschideBDMemory open connections shared through GlobalClass, and the second one copies the file
 * database into an in-memory connection. The Exec methods choose the in-memory or the file
 * connection from GlobalClass flags and BDCurenta, rewrite numbers to dot-decimal form, and run
 * the SQL. Write statements on the file database are appended, with a SQLite-made timestamp, to a
 * daily log through ScrieLogSQL. "database is locked" errors are retried recursively using the
 * shared counter IncercariLocked, and other errors go to err3.txt through ScrieLog.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;

namespace MimeDor
{
    public class MidBase
    {

        /// <summary>
        /// Despite the name, this holds the path of the database file itself: it is the SQLite data
        /// source and the source of File.Copy.
        /// </summary>
        private string DB_Dir;
        /// <summary>
        /// Folder for the per-day SQL write logs, the Backup/Log folder next to the database file.
        /// </summary>
        private string LOG_Dir;

        /// <summary>
        /// Retry limit for "database is locked" errors. IncercariLocked is shared by all Exec
        /// methods and is set back to 0 only in the final-failure branches of ExecSqlFaraID,
        /// ExecSqlFara and ExecSqlTransaction.
        /// </summary>
        private int NrMaxIncercariLocked = 10;
        private int IncercariLocked = 0;

        /// <summary>
        /// Set to false when the log folder cannot be created or when ScrieLogSQL fails eight times
        /// in a row; ScrieLogSQL then returns at once.
        /// </summary>
        public bool ScrieLoguri = true;

        /// <summary>
        /// Replaces the single LastDate row with the current time in milliseconds and today's date
        /// as yyyyMMdd, then selects them. The milliseconds come from whole seconds minus the
        /// integer seconds-of-minute plus the fractional seconds-of-minute: with %s=1000012, %S=12
        /// and %f=12.345 this gives 1000012.345, times 1000 = 1000012345.
        /// </summary>
        private string lastmod = "delete from LastDate;insert into LastDate (LastModifiedTime,DayLastModified) values ((strftime('%s', 'now') - strftime('%S', 'now') + strftime('%f', 'now')) * 1000,strftime('%Y%m%d'));select LastModifiedTime,DayLastModified from LastDate;";

        /// <summary>
        /// "Memory" forces the in-memory connection and "BD" forces the file connection. Any other
        /// value lets the GlobalClass flags decide in ExecSql and ExecSqlFara, while the other
        /// methods then use the file connection.
        /// </summary>
        public string BDCurenta = "";

        /// <summary>
        /// When true, both separator rewriters return their input unchanged.
        /// </summary>
        public bool NuSchimbaValori = false;
        public MidBase(string Con)
        {
            // Removing the OLE DB prefix and suffix leaves only the file path, e.g.
            // "C:/app/date.mid".
            DB_Dir = Con.Replace("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=", "")
                .Replace(";Persist Security Info=True;Jet OLEDB:Database Password=<JET_PASSWORD>;", "");
            // Every "date.mid" is removed from the path, so "C:/app/date.mid" gives
            // "C:/app/Backup" and then "C:/app/Backup/Log".
            LOG_Dir = DB_Dir.Replace("date.mid", "") + "Backup";
            try
            {
                if(!Directory.Exists(LOG_Dir)) Directory.CreateDirectory(LOG_Dir);
                LOG_Dir = LOG_Dir + "/Log";
                if(!Directory.Exists(LOG_Dir)) Directory.CreateDirectory(LOG_Dir);
            }
            catch (Exception ex) {
                // The error text replaces the "1" in GlobalConexiune_Memory_citire, so
                // DeschideBDMemory skips every later load and the program stays on the file
                // connection.
                ScrieLoguri = false;
                GlobalClass.GlobalConexiune_Memory_citire = "Nu se poate citi/creea director de loguri : " + ex.ToString();
                GlobalClass.GlobalSqliteMemory = null;
            }
        }

        public void DeschideBD()
        {
            // Cleared first so a non-empty GlobalErr afterwards comes from ScrieLog during this
            // call or a later one.
            GlobalClass.GlobalErr = "";
            // The file connection is created once and then reused by every instance through
            // GlobalClass; later calls only reopen it if it is not open.
            if(GlobalClass.GlobalSqlite == null)
   			{
                try
                {
                    GlobalClass.GlobalSqlite = new SQLiteConnection("Data Source=" + DB_Dir + ";Version=3;cache=shared;PRAGMA journal_mode=WAL;PRAGMA synchronous=normal;PRAGMA threads = 10;Foreign Keys=False;Password=<DB_PASSWORD>;", true);

                } catch (Exception ex) {
                    ex.GetBaseException();
                    ScrieLog("Locatie : " + DB_Dir, ex.ToString());
                }
                
			}

            if (GlobalClass.GlobalSqlite.State != ConnectionState.Open)
            {
                try
                {
                    GlobalClass.GlobalSqlite.Open();
                }
                catch (Exception ex) {
                    ex.GetBaseException();
                    ScrieLog("Locatie Open : " + DB_Dir, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Runs only while both GlobalConexiune_Memory and GlobalConexiune_Memory_citire are "1".
        /// It copies the database file to a temporary file, opens that copy and uses the SQLite
        /// backup API to load it into GlobalSqliteMemory. Any failure stores an error text in
        /// GlobalConexiune_Memory_citire and nulls the connection, which stops further load
        /// attempts.
        /// </summary>
        public void DeschideBDMemory()
        {
            string rez = "";
            if (GlobalClass.GlobalConexiune_Memory == "1" && GlobalClass.GlobalConexiune_Memory_citire=="1")
            {
                try
                {
                    if (GlobalClass.GlobalSqliteMemory == null)
                    {
                        GlobalClass.GlobalSqliteMemory = new SQLiteConnection("Data Source=:memory:", true);
                    }
                    // The load happens only when the memory connection is not yet open. Once it is
                    // loaded, later calls do nothing, so the memory copy is not refreshed from the
                    // file here.
                    if (GlobalClass.GlobalSqliteMemory.State != ConnectionState.Open)
                    {

                        DeschideBD();
                        DateTime d1 = DateTime.Now;
                        GlobalClass.GlobalSqliteMemory.Open();
                        string NumeBD = "";

                        string errs = "";

                        try
                        {
                            // The temporary copy goes under the process's current directory, not
                            // under the database folder.
                            string nummedir = Directory.GetCurrentDirectory() + "/Backup/AuxBD";
                            try
                            {
                                if (!Directory.Exists(nummedir)) Directory.CreateDirectory(nummedir);
                                // The name is a second-resolution timestamp, an underscore and a
                                // random number below 10000, so two copies made in the same second
                                // rarely collide.
                                NumeBD = nummedir + "/" + DateTime.Now.ToString("yyyyMMddHHmmss_") + new Random().Next(10000).ToString();
                                File.Copy(DB_Dir, NumeBD);
                                
                                    
                                    

                            }
                            catch (Exception ex)
                            {
                                errs = errs + "\n" + ex.ToString();
                                try
                                {
                                    // A single retry after 100 ms, with a freshly generated name.
                                    System.Threading.Thread.Sleep(100);
                                    if (!Directory.Exists(nummedir)) Directory.CreateDirectory(nummedir);
                                    NumeBD = nummedir + "/" + DateTime.Now.ToString("yyyyMMddHHmmss_") + new Random().Next(10000).ToString();
                                    File.Copy(DB_Dir, NumeBD);
                                    
                                        
                                }
                                catch (Exception ex2)
                                {
                                    errs = errs + "\n" + ex2.ToString();
                                    try
                                    {
                                        // As a last resort, a file in Backup whose name starts
                                        // with today's date as yyyy_MM_dd_ and ends in "aut" is
                                        // used instead of a fresh copy.
                                        DirectoryInfo dir = new DirectoryInfo(System.IO.Directory.GetCurrentDirectory() + "/Backup/");

                                        System.IO.FileInfo[] files = dir.GetFiles(DateTime.Now.ToString("yyyy_MM_dd_") + "*aut");
                                        NumeBD = "";
                                        // The loop keeps the last match in the order GetFiles
                                        // returns. With no match, NumeBD stays empty.
                                        for (int i = 0; i < files.Length; i++)
                                        {
                                            NumeBD = files[i].FullName;
                                        }

                                    }
                                    catch (Exception ex1) {
                                        errs = errs + "\n" + ex1.ToString();
                                        NumeBD = "";
                                    }
                                    
                                }

                            }
                           

                        }
                        catch (Exception ex3)
                        {
                            errs += ex3.ToString();
                            NumeBD = "";
                        }
                        // An empty name means no source file was obtained, so loading is
                        // abandoned.
                        if (NumeBD == "")
                        {
                            GlobalClass.GlobalConexiune_Memory_citire = "Nu se poate creea directorul de backupMemory : " + errs.ToString();
                            GlobalClass.GlobalSqliteMemory = null;
                        }
                        else
                        {
                            try
                            {
                                SQLiteConnection ConT = new SQLiteConnection("Data Source=" + NumeBD + ";Version=3;cache=shared;PRAGMA journal_mode=WAL;Foreign Keys=False;Password=<DB_PASSWORD>;", true);
                                ConT.Open();
                                // Copies the whole "main" database of the copy into "main" of the
                                // memory connection in one step, because -1 asks for all pages at
                                // once.
                                ConT.BackupDatabase(GlobalClass.GlobalSqliteMemory, "main", "main", -1, null, 0);

                                ConT.Close();
                                ConT.Dispose();
                                
                                try
                                {
                                    // Names ending in "aut" come from the Backup fallback and are
                                    // kept; only the temporary copy is deleted. A name shorter
                                    // than three characters makes Substring throw, which the empty
                                    // catch absorbs.
                                    if (NumeBD.Substring(NumeBD.Length - 3, 3) != "aut")
                                    {
                                        File.Delete(NumeBD);
                                    }
                                }
                                catch { }


                            }
                            catch (Exception ex) {

                                try
                                {
                                    if (NumeBD.Substring(NumeBD.Length - 3, 3) != "aut")
                                    {
                                        File.Delete(NumeBD);
                                    }
                                }
                                catch { }

                                GlobalClass.GlobalConexiune_Memory_citire = "Nu se poate incarca baza de date in memorie : " + ex.ToString();
                                GlobalClass.GlobalSqliteMemory = null;
                            }

                        }

                        // Runs the collection step of InchideBD unless the connection is marked
                        // permanent.
                        InchideBD(false);
                        

                    }

                }
                catch (Exception ex) {
                    ex.GetBaseException();
                    ScrieLog("Open Memory : " + DB_Dir, ex.ToString());
                    GlobalClass.GlobalConexiune_Memory_citire = "Eroare incarcare bd in memorie : " + ex.ToString();
                    GlobalClass.GlobalSqliteMemory = null;
                }
            }

        }

        /// <summary>
        /// Nothing is closed here. When fortat is true or GlobalConexiune_Permanenta is not "1", a
        /// full garbage collection runs and pending finalizers are awaited, so undisposed commands
        /// and readers left by the Exec methods get finalized.
        /// </summary>
        public void InchideBD(bool fortat)
        {

            if (fortat || GlobalClass.GlobalConexiune_Permanenta != "1")
            {
                try
                {
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                }
                catch { }

            }
        }


        /// <summary>
        /// Runs a query and returns its rows as an ArrayList of ArrayLists in column order. Values
        /// are strings, except blob columns of the "select fisier from raspunsuri_eFactura" query,
        /// which stay byte arrays. A failed query returns the rows read so far, or an empty list.
        /// </summary>
        public ArrayList ExecSql(string str)
        {
            DateTime dcomand = DateTime.Now;
            ArrayList ArVal = new ArrayList();
            DateTime dcite = DateTime.Now;
            try
            {
                SQLiteCommand comand = null;
                // && binds tighter than ||, so this reads as (memory on and not a write and memory
                // loaded) or BDCurenta is "Memory", all overridden when BDCurenta is "BD". For
                // example, a select with memory mode on goes to memory, and an update goes to the
                // file.
                if ((GlobalClass.GlobalConexiune_Memory == "1" && TipInterogare(str) != "insert" && GlobalClass.GlobalSqliteMemory!=null || BDCurenta=="Memory") && BDCurenta!="BD")
                {

                    DeschideBDMemory();

                    // If loading into memory failed, the query falls back to the file connection.
                    if (GlobalClass.GlobalSqliteMemory == null) { DeschideBD(); comand = GlobalClass.GlobalSqlite.CreateCommand(); }
                    else comand = GlobalClass.GlobalSqliteMemory.CreateCommand();
                }
                else
                {
                    DeschideBD();

                    comand = GlobalClass.GlobalSqlite.CreateCommand();
                }

                // The rewritten text is kept in str, so the SQL log and any retry use the
                // rewritten form.
                str = comand.CommandText = scoateSeparatorDinStr(str);

                SQLiteDataReader citire = comand.ExecuteReader();

                dcite = DateTime.Now;

                while (citire.Read())
                {

                    // A row whose conversion throws is skipped without error, and the following
                    // rows are still read.
                    try
                    {

                        ArrayList ar = new ArrayList();
                        for (int cnt = 0; cnt < citire.FieldCount; cnt++)
                        {
                            // A blob is detected by its ToString giving "System.Byte[]". Blobs are
                            // decoded as UTF-8 text unless the query text contains the eFactura
                            // file select.
                            if (citire[cnt].ToString() == "System.Byte[]") { if (str.IndexOf("select fisier from raspunsuri_eFactura") >= 0) { ar.Add((byte[])citire[cnt]); } else ar.Add(Encoding.UTF8.GetString((byte[])citire[cnt])); } else
                                if (citire[cnt].ToString() == "System.IO.MemoryStream") ar.Add((byte[])citire[cnt]); else ar.Add(citire[cnt].ToString());
                        };

                        ArVal.Add(ar);

                    }
                    catch { }

                }
                
                citire.Close();
                
                // Only writes on the file connection with memory mode on are logged. The timestamp
                // comes from lastmod on the same command, which also refreshes the LastDate row.
                if (BDCurenta != "Memory")
                    if (GlobalClass.GlobalConexiune_Memory == "1" && TipInterogare(str) == "insert")
                    {
                        string daystring = "";
                        string dticks = "";

                        try
                        {

                            comand.CommandText = lastmod;

                            citire = comand.ExecuteReader();


                            while (citire.Read())
                            {
                                dticks = citire[0].ToString();
                                daystring = citire[1].ToString();
                            }
                        }
                        catch(Exception ex) { }
                      
                        ScrieLogSQL(str, dticks, daystring, null);
                    }
             
            }
            catch (SQLiteException ex) {ex.GetBaseException();
                // Matching is done on the exception text. The retry calls ExecSql again with the
                // already rewritten SQL and returns that call's result, discarding the rows
                // gathered here.
                if (ex.ToString().IndexOf("database is locked") > 0 && IncercariLocked < NrMaxIncercariLocked)
                {
                    IncercariLocked = IncercariLocked + 1;
                    return ExecSql(str); 
                }
                ScrieLog(str, ex.ToString());
            }

            InchideBD(false);
            return ArVal;
        }

        /// <summary>
        /// Runs a statement and returns SQLite's last inserted row id for this connection as a
        /// string, or "NOK" on failure. The row id and a timestamp come from a SELECT appended to
        /// the same command text.
        /// </summary>
        public string ExecSqlFaraID(string str,string table)
        {
        
            string ultimul = "";
            try
            {
                SQLiteCommand comand;

                // Only BDCurenta "Memory" selects the memory connection here; the GlobalClass
                // flags are not consulted.
                if (BDCurenta == "Memory")
                {
                    DeschideBDMemory();
                    comand = GlobalClass.GlobalSqliteMemory.CreateCommand();
                }
                else
                {
                    DeschideBD();
                    comand = GlobalClass.GlobalSqlite.CreateCommand();
                }

                str = comand.CommandText = scoateSeparatorDinStr(str + ";SELECT Last_Insert_Rowid(),(strftime('%s', 'now') - strftime('%S', 'now') + strftime('%f', 'now')) * 1000,strftime('%Y%m%d');");
                
                SQLiteDataReader citire = comand.ExecuteReader();

                string daystring = "";
                string dticks = "";
                // Only the SELECT appended at the end returns rows, so the loop normally reads one
                // row. If the reader has several rows, the last one wins.
                while (citire.Read())
                {
                    try
                    {
                        ultimul = citire[0].ToString();
                        dticks = citire[1].ToString();
                        daystring = citire[2].ToString();
                    }
                    catch(Exception ex) { ultimul = "NOK"; }
                }
                citire.Close();

                if (BDCurenta != "Memory")
                    if (ultimul != "NOK")
                        if (GlobalClass.GlobalConexiune_Memory == "1" && TipInterogare(str.ToString()) == "insert")
                        {
                            // The logged text is the whole command, including the appended SELECT,
                            // with the new row id added right after it.
                            ScrieLogSQL(str + ultimul, dticks, daystring, null);
                        }


            }
            catch (SQLiteException ex) {ex.GetBaseException(); ScrieLog(str, ex.ToString()); 
                // ScrieLog has already run above, so every failed attempt, retried or not, adds an
                // entry to err3.txt.
                if (ex.ToString().IndexOf("database is locked") > 0 && IncercariLocked < NrMaxIncercariLocked)
                {
                    IncercariLocked = IncercariLocked + 1;
                    return ExecSqlFaraID(str, table);
                }
                IncercariLocked = 0;
                ultimul = "NOK";
            }
            
            InchideBD(false);
            return ultimul;
        }


        /// <summary>
        /// Runs a statement without returning rows and gives true on success. Statements on the
        /// file connection are followed by lastmod in the same command and written to the SQL log.
        /// </summary>
        public bool ExecSqlFara(string str)
        {

            bool ok = true;
            
            try
            {
                SQLiteCommand comand;

                // Trimming and lowercasing let "  UPDATE t ..." count as a write. Besides insert,
                // update and delete, statements starting with replace, create or alter are writes.
                string tip = str.TrimStart().ToLower();
                bool scriere = TipInterogare(tip) == "insert" || tip.IndexOf("replace ") == 0 || tip.IndexOf("create ") == 0 || tip.IndexOf("alter ") == 0;
                // Same routing as ExecSql but based on scriere: non-writes go to memory when it is
                // loaded, and writes always go to the file unless BDCurenta is "Memory". The
                // memory branch writes no log.
                if ((GlobalClass.GlobalConexiune_Memory == "1" && !scriere && GlobalClass.GlobalSqliteMemory != null || BDCurenta == "Memory")&& BDCurenta!="BD")
                {
                    DeschideBDMemory();
                    comand = GlobalClass.GlobalSqliteMemory.CreateCommand();

                    comand.CommandText = str = scoateSeparatorDinStr(str);
                    comand.ExecuteNonQuery();



                }
                else
                {
                    DeschideBD();

                    comand = GlobalClass.GlobalSqlite.CreateCommand();

                    // lastmod is appended to every statement sent to the file connection, so reads
                    // run here also replace the LastDate row and are logged.
                    comand.CommandText = str = scoateSeparatorDinStr(str)+";"+lastmod;
                    
                    SQLiteDataReader citire = comand.ExecuteReader();

                    string daystring = "";
                    string dticks = "";
                    while (citire.Read())
                    {
                        try
                        {
                            dticks = citire[0].ToString();
                            daystring=citire[1].ToString();
                            
                        }
                        catch (Exception ex) { }
                    }
                    citire.Close();
                    // If no timestamp came back from the combined command, lastmod is run again
                    // alone to obtain it before logging.
                    if (dticks == "")
                    {
                        comand.CommandText = lastmod;
                        citire = comand.ExecuteReader();
                        while (citire.Read())
                        {
                            try
                            {
                                dticks = citire[0].ToString();
                                daystring = citire[1].ToString();
                            }
                            catch (Exception ex) { }
                        }
                    }
                    ScrieLogSQL(str, dticks, daystring, null);

                }


            }
            catch (SQLiteException ex) {ex.GetBaseException(); ScrieLog(str, ex.ToString());
                if (ex.ToString().IndexOf("database is locked") > 0 && IncercariLocked < NrMaxIncercariLocked)
                {
                    IncercariLocked = IncercariLocked + 1;
                    return ExecSqlFara(str);

                }
                IncercariLocked = 0;
                ok = false;
            }

            InchideBD(false);
            
            return ok;
        }


        public bool ExecSqlTransaction(ArrayList lstr, string comandtext)
        {

            bool ok = true;
            if (comandtext.Length == 0) return true;
            SQLiteTransaction transaction = null;

            try
            {
                SQLiteCommand comand;
                // Only BDCurenta "Memory" selects the memory connection here.
                if (BDCurenta == "Memory")
                {
                    DeschideBDMemory();
                    comand = GlobalClass.GlobalSqliteMemory.CreateCommand();
                    transaction = GlobalClass.GlobalSqliteMemory.BeginTransaction();
                }
                else
                {
                    DeschideBD();
                    comand = GlobalClass.GlobalSqlite.CreateCommand();
                    transaction = GlobalClass.GlobalSqlite.BeginTransaction();
                }
                comand.CommandText = comandtext;

                for (int rnd = 0; rnd < lstr.Count; rnd++)
                {
                    if (rnd == 0)
                    {
                        for (int cnt = 0; cnt < ((ArrayList)lstr[rnd]).Count; cnt++)
                        {
                            if (((ArrayList)lstr[rnd])[cnt].GetType().FullName == "System.Byte[]")
                            {
                                SQLiteParameter bin = new SQLiteParameter("@p" + cnt, System.Data.DbType.Binary) { Value = (byte[])((ArrayList)lstr[rnd])[cnt] };

                                comand.Parameters.Add(bin);
                            }
                            else
                                comand.Parameters.AddWithValue("@p" + cnt, "");
                        }
                    }

                    try
                    {
                        for (int cnt = 0; cnt < ((ArrayList)lstr[rnd]).Count; cnt++)
                        {
                            if (((ArrayList)lstr[rnd])[cnt].GetType().FullName == "System.Byte[]")
                            {

                                // Byte arrays are bound as is. Other values have doubled quotes
                                // collapsed to one, since parameters need no SQL escaping, and
                                // numeric separators normalized, e.g. "1.234,5" becomes "1234.5"
                                // under a comma-decimal culture.
                                comand.Parameters["@p" + cnt].Value = (byte[])((ArrayList)lstr[rnd])[cnt];
                            }
                            else comand.Parameters["@p" + cnt].Value = scoateSeparatorDinNumere(((ArrayList)lstr[rnd])[cnt].ToString().Replace("''","'"));
                        }

                        comand.ExecuteNonQuery();
                    }
                    catch (SQLiteException ex) { ex.GetBaseException(); ScrieLog(comandtext, ex.ToString()); ok = false; throw; }
                }
                
                // Committed only after every row ran. A failing row rethrows to the outer catch,
                // which disposes the transaction without committing and may retry the whole batch.
                transaction.Commit();
             
                if (BDCurenta != "Memory")
                {
                    if (GlobalClass.GlobalConexiune_Memory == "1" && TipInterogare(comandtext) == "insert")
                    {
                        comand.CommandText = lastmod;
                        SQLiteDataReader citire = comand.ExecuteReader();

                        string daystring = "";
                        string dticks = "";

                        while (citire.Read())
                        {
                            try
                            {
                                dticks = citire[0].ToString();
                                daystring = citire[1].ToString();
                            }
                            catch { }
                        }
                        // lstr is passed so each row's values are written to the log before the
                        // statement line.
                        ScrieLogSQL(comandtext, dticks, daystring, lstr);
                    }
                }
                comand.Dispose();

             

            }
            catch (SQLiteException ex) {ex.GetBaseException();
                // Disposing the uncommitted transaction rolls it back before any retry opens a new
                // one.
                try { if (transaction != null) transaction.Dispose(); } catch { }
                ScrieLog(comandtext, ex.ToString());
                if (ex.ToString().IndexOf("database is locked") > 0 && IncercariLocked < NrMaxIncercariLocked)
                {
                    IncercariLocked = IncercariLocked + 1;
                    return ExecSqlTransaction(lstr, comandtext);

                }
                IncercariLocked = 0;
                ok = false;
            }

            InchideBD(false);
            return ok;
        }

        /// <summary>
        /// Returns "insert" when the lowercased text starts with "insert ", "update " or "delete ",
        /// and "" otherwise. There is no trimming, so "Update t set x=1" gives "insert", while "
        /// update t" or an update preceded by a newline gives "".
        /// </summary>
        public string TipInterogare(string str)
        {
            string ret= "";
            string sttr = str.ToLower();
            if (sttr.IndexOf("insert ") == 0 || sttr.IndexOf("update ") == 0 || sttr.IndexOf("delete ") == 0)
                ret = "insert";
            return ret;
        }




        /// <summary>
        /// Appends an entry to LOG_Dir/Log_&lt;day&gt;&lt;suffix&gt;.log. The suffix is an
        /// underscore and a random number, chosen once and kept in GlobalClass for later calls.
        /// With day D and suffix _12, the file is Log_D_12.log.
        /// </summary>
        private void ScrieLogSQL(string str,string dticks,string daystring,ArrayList param)
        {
            if (!ScrieLoguri) return;
            string logdir;
            string continut;

            // When lastmod returned nothing, the local clock is used. dticks then holds .NET ticks
            // rather than milliseconds, so entries can use two different time units.
            if (dticks == "" || daystring == "")
            {
                /*vechea versiune*/            
                DateTime d = DateTime.Now;
                dticks = d.Ticks.ToString();
                daystring = d.ToString("yyyyMMdd");
            }
           
            logdir = LOG_Dir + "/Log_" + daystring + ".log";

            if (GlobalClass.GlobalConexiune_FisierRandom == "") GlobalClass.GlobalConexiune_FisierRandom = "_" + new Random().Next(10000).ToString();
            logdir = logdir.Replace(".log", GlobalClass.GlobalConexiune_FisierRandom + ".log");

            continut = "";
            if (param != null)
            {
                for (int cntr = 0; cntr < param.Count; cntr++)
                {
                    ArrayList ars = new ArrayList();

                    for (int cnts = 0; cnts < ((ArrayList)param[cntr]).Count; cnts++)
                        ars.Add(scoateSeparatorDinNumere(((ArrayList)param[cntr])[cnts].ToString()));

                    // Each parameter row becomes one line like "~|~v1~|~v2", with numeric values
                    // normalized as in ExecSqlTransaction.
                    continut = continut + "~|~" + String.Join("~|~", ars.ToArray()) + "\r\n";
                }
            }
            // The statement line has the form "<dticks>-|-<sql>-|".
            continut = continut + Criptare(dticks + "-|-" + str + "-|");
            

            bool ok = false;
            int cnt2 = 0;
            // Each failure waits 150 ms. From the third failure on, another random suffix is
            // appended, e.g. Log_D_12.log becomes Log_D_12_34.log and then Log_D_12_34_56.log. The
            // eighth failure turns logging off for this instance.
            while(!ok)
            {
                ok = IncearcaScrisFisier(logdir, continut);
                if (!ok)
                    {
                    cnt2++;
                    System.Threading.Thread.Sleep(150);
                    if (cnt2 > 2) logdir = logdir.Replace(".log", "_" + new Random().Next(10000).ToString()+ ".log");
                }
                else return;
                if (cnt2 > 7)
                {
                    //----oprire scriere loguri , deoarece nu ar deveni corupta baza...
                    ScrieLoguri = false;
                    return;
                }
            }
        }
        /// <summary>
        /// Appends one line to the file, creating it if needed. Returns false instead of throwing
        /// when the file cannot be opened or written.
        /// </summary>
        private bool IncearcaScrisFisier(string fis,string line)
        {
            try
            {
                StreamWriter sr = new StreamWriter(fis, true);

                sr.WriteLine(line);
                sr.Close();
            }
            catch (Exception ex) { return false; }

            return true;
        }

        /// <summary>
        /// Returns its input as is; ScrieLogSQL passes every statement line through it.
        /// </summary>
        public string Criptare(string line)
        {
            return line;
        }
        public string DeCriptare(string line)
        {
            return line;
        }

        /// <summary>
        /// Stores the full error in GlobalClass.GlobalErr, then appends to err3.txt in the current
        /// directory. Each entry is a blank line, an unpadded d-M-yyyy H:m:s line holding the
        /// query, and the error text cut to 300 characters, both passed through Criptare.Cript.
        /// Failures while logging are swallowed.
        /// </summary>
        private void ScrieLog(string str, string ex)
        {
            try
            {
                GlobalClass.GlobalErr = ex;
                DateTime d = System.DateTime.Now;

                StreamWriter sr = new StreamWriter(System.IO.Directory.GetCurrentDirectory()+ "/err3.txt",true);
                sr.WriteLine();

                Criptare cr = new Criptare();
                sr.WriteLine(cr.Cript(d.Day.ToString() + "-" + d.Month.ToString() + "-" + d.Year.ToString() + " " + d.Hour.ToString() + ":" + d.Minute.ToString() + ":" + d.Second.ToString() + " Eroare la baza de date. Interogare : " + str));
                if (ex.ToString().Length > 300) sr.WriteLine(cr.Cript(ex.ToString().Substring(0, 300)));
                else sr.WriteLine(cr.Cript(ex.ToString()));
                sr.Close();

            }
            catch { }
        }
        
        /*-scoate separatorul de mii si converteste separatorul zecimal intr-un .*/
        private string scoateSeparatorDinStr(string suma)
        {
            // Rewrites quoted numbers in the SQL text: group separators removed, decimal separator
            // made a dot, e.g. '1.234,56' becomes '1234.56' under a comma-decimal culture. A group
            // separator counts only before three digits and digits follow only the decimal
            // separator, so '12.50' written with a dot there stays as it is.
            if (NuSchimbaValori) return suma;
            CultureInfo ci = CultureInfo.CurrentCulture;
            // The pattern is built from the current culture's separators, each escaped with a
            // backslash so that "." matches literally, and it allows up to three group blocks.
            string methost = @"'(-?)([0-9]+)(\" + ci.NumberFormat.NumberGroupSeparator.ToString() +"[0-9]{3})?" +
                "(\\" + ci.NumberFormat.NumberGroupSeparator.ToString() + "[0-9]{3})?(\\" + ci.NumberFormat.NumberGroupSeparator.ToString() + "[0-9]{3})?" +
                "(\\" + ci.NumberFormat.NumberDecimalSeparator.ToString() + "[0-9]*)?'";

            MatchCollection mc = Regex.Matches(suma, methost);
            foreach (Match mm in mc)
            {

                string sm = mm.Value;
                // Quoted numbers without any separator, such as '42', are left untouched.
                if(sm.IndexOf(ci.NumberFormat.NumberGroupSeparator)>=0 || sm.IndexOf(ci.NumberFormat.NumberDecimalSeparator)>=0)
                {
                    // The characters replaced are always "." and ",", not the culture's own
                    // strings. Under a dot-decimal culture, '1,234.5' becomes '1234.5'.
                    if (ci.NumberFormat.NumberDecimalSeparator.ToString()==".") sm = sm.Replace(",", ""); 
                    else sm = sm.Replace(".", "").Replace(",", ".");


                     if(sm!=mm.Value)
                    {
                        try
                        {
                            // String.Replace changes every occurrence of the matched literal in
                            // the whole SQL, not only the matched position.
                            suma = suma.Replace(mm.Value, sm);
                        }
                        catch { }
                    }
                }

            }
            return suma;

        }

        /// <summary>
        /// Normalizes a single unquoted parameter value. The value must start with a digit, "-" or
        /// "+" and continue with digits or the culture's separators; anything else, such as "12a",
        /// is returned unchanged. An empty string or a value without separators is also returned as
        /// is.
        /// </summary>
        private string scoateSeparatorDinNumere(string suma)
        {
            if (NuSchimbaValori) return suma;
            CultureInfo ci = CultureInfo.CurrentCulture;

            bool gasit = false;

            /*-mai verificam o data*/
            for(int cnt=0;cnt<suma.Length;cnt++)
            {
                if (cnt == 0)
                {
                    if (Char.IsDigit(suma[cnt]) || suma[cnt] == '-' || suma[cnt] == '+')
                    {
                    }
                    else return  suma;
                }
                else
                {
                    if (Char.IsDigit(suma[cnt])) { }
                    else if (suma[cnt].ToString() == ci.NumberFormat.NumberGroupSeparator.ToString() || suma[cnt].ToString() == ci.NumberFormat.NumberDecimalSeparator.ToString())
                    {
                        gasit = true;
                    }
                    else
                    {
             
                        return suma;
                    }
                }

            }

            // The regex allows up to three groups of three digits, so larger grouped numbers stay
            // unchanged. As in scoateSeparatorDinStr, a group separator counts only before three
            // digits, so "12.50" written with a dot under a comma-decimal culture stays as it is.
            if (gasit)
            {
                string methost = @"^(-?)([0-9]+)(\" + ci.NumberFormat.NumberGroupSeparator.ToString() + "[0-9]{3})?" +
                    "(\\" + ci.NumberFormat.NumberGroupSeparator.ToString() + "[0-9]{3})?(\\" + ci.NumberFormat.NumberGroupSeparator.ToString() + "[0-9]{3})?" +
                    "(\\" + ci.NumberFormat.NumberDecimalSeparator.ToString() + "[0-9]*)?$";

                Regex regex = new Regex(methost);


                Match mm = regex.Match(suma);
                // The pattern does not accept a leading "+", so "+5,0" passes the character check
                // but is returned unchanged.
                if (mm.Success)
                {
                    if (ci.NumberFormat.NumberDecimalSeparator.ToString() == ".") suma = suma.Replace(",", "");
                    else suma = suma.Replace(".", "").Replace(",", ".");


                }

            }
            return suma;
        }

    }
}
