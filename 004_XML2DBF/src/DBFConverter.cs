/*
 * Writes lists of rows into new Visual FoxPro tables through the VFPOLEDB provider, with one
 * method per fixed table layout. SetPath stores a folder and publishes it as the DataDirectory
 * value that every connection string below resolves, so it has to run before any CreateAndInsert
 * method. Each CreateAndInsert method opens its own connection, runs a CREATE TABLE for its
 * layout, then prepares one positional INSERT and runs it once per row after loading the
 * parameters from that row's items by index. Numeric and date items are parsed from their text
 * first, and a failed numeric parse stores 0. Every other item is written as its ToString text.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Globalization;


namespace XML2DBF
{
    /// <summary>
    /// Keeps no state apart from the static path. Each method builds and disposes its own
    /// connection and command, so once the data directory is set, calls do not depend on each
    /// other.
    /// </summary>
    public class DBFConverter
    {
        /// <summary>
        /// Folder from the most recent SetPath call, null until SetPath runs. Only GetPath reads
        /// this field; the connections take the folder from the AppDomain data slot instead.
        /// </summary>
        static string path;
        /// <summary>
        /// Replaces both the field and the AppDomain slot. A later call therefore redirects every
        /// connection opened after it, and the setting applies to the whole current AppDomain, not
        /// to one caller.
        /// </summary>
        public static void SetPath(string path)
        {
            DBFConverter.path = path;
            // OleDbConnection expands |DataDirectory| in a connection string from this AppDomain
            // data entry. Without this call, the Data Source in the methods below does not resolve
            // to the chosen folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", path);
        }

        /// <summary>
        /// Returns the folder stored by the last SetPath call, or null if SetPath has not run yet.
        /// </summary>
        public static string GetPath()
        {
            return path;
        }

        /// <summary>
        /// Creates a 17-column table named fileName and inserts one record per element of array.
        /// Each element must be an ArrayList with at least 17 items in column order, from index 0
        /// COD to index 16 IS_TVA. A shorter row throws ArgumentOutOfRangeException and a null item
        /// throws on ToString. No transaction wraps the loop, so rows written before the failing
        /// one stay in the table.
        /// </summary>
        public static void CreateAndInsertFurnizori(ArrayList array, string fileName)
        {
            // |DataDirectory| resolves to the folder last passed to SetPath. The using blocks
            // dispose the command and the connection even when CREATE TABLE or an insert throws.
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // fileName is concatenated verbatim into the statement and becomes the table name
                // inside the data directory. Columns declared with NULL accept nulls; COD,
                // Denumire, COD_FISCAL, ANALITIC, CONT_BANCA, TIP_TERT, TARA and IS_TVA carry no
                // such marker.
                command.CommandText = "CREATE TABLE " + fileName + " ([COD] Char(5), "
                                    + "[Denumire] Char(48), "
                                    + "[COD_FISCAL] Char(13), "
                                    + "[ANALITIC] Char(16), "
                                    + "[ZS] Numeric(3,0) NULL, "
                                    + "[ADRESA] Char(48) NULL, "
                                    + "[BANCA] Char(48) NULL, "
                                    + "[CONT_BANCA] Char(36), "
                                    + "[FILIALA] Char(36) NULL, "
                                    + "[GRUPA] Char(16) NULL, "
                                    + "[AGENT] Char(4) NULL, "
                                    + "[DEN_AGENT] Char(36) NULL, "
                                    + "[TIP_TERT] Char(1), "
                                    + "[TARA] Char(2), "
                                    + "[TEL] Char(20) NULL, "
                                    + "[EMAIL] Char(100) NULL, "
                                    + "[IS_TVA] Numeric(1, 0))";

                // The connection opens only after the CREATE text is ready. The same command
                // object then serves the CREATE and every INSERT.
                connection.Open();

                // Runs once, before any parameter is added, because the CREATE statement has no
                // placeholders.
                command.ExecuteNonQuery();

                // OLE DB binds each ? by position, not by name. The order of the Parameters.Add
                // calls below must therefore match this column list exactly, and the parameter
                // names play no part in binding.
                command.CommandText = "INSERT INTO " + fileName 
                                        + "([COD], [Denumire], [COD_FISCAL], [ANALITIC], [ZS], [ADRESA], [BANCA], [CONT_BANCA], [FILIALA], "
                                        + "[GRUPA], [AGENT], [DEN_AGENT], [TIP_TERT], [TARA], [TEL], [EMAIL], [IS_TVA])"
                                        + " VALUES" 
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, " 
                                        + "?, ?, ?, ?, ?, ?, ?, ?)";


                // Parameters are created once, and only their values change per row. Text
                // parameters start with an empty string as their initial value.
                command.Parameters.Add(new OleDbParameter("COD", ""));
                command.Parameters.Add(new OleDbParameter("Denumire", ""));
                command.Parameters.Add(new OleDbParameter("COD_FISCAL", ""));
                command.Parameters.Add(new OleDbParameter("ANALITIC", ""));
                // ZS and IS_TVA start with type Empty and no value. Inside the loop each is given
                // OleDbType.Numeric before its first value is assigned.
                command.Parameters.Add(new OleDbParameter("ZS", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("ADRESA", ""));
                command.Parameters.Add(new OleDbParameter("BANCA", ""));
                command.Parameters.Add(new OleDbParameter("CONT_BANCA", ""));
                command.Parameters.Add(new OleDbParameter("FILIALA", ""));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));
                command.Parameters.Add(new OleDbParameter("AGENT", ""));
                command.Parameters.Add(new OleDbParameter("DEN_AGENT", ""));
                command.Parameters.Add(new OleDbParameter("TIP_TERT", ""));
                command.Parameters.Add(new OleDbParameter("TARA", ""));
                command.Parameters.Add(new OleDbParameter("TEL", ""));
                command.Parameters.Add(new OleDbParameter("EMAIL", ""));
                command.Parameters.Add(new OleDbParameter("IS_TVA", OleDbType.Empty));

                


                // Rows are written in array order with one ExecuteNonQuery each. An empty array
                // leaves a table with its columns and no records.
                foreach (ArrayList row in array)
                {
                    int zs = 0;
                    // int.TryParse uses the current culture and integer style. "12" gives 12 and "
                    // 7 " gives 7, because surrounding whitespace is allowed. "3.0", an empty item
                    // or a number too large for int fails and leaves zs at 0.
                    int.TryParse(row[4].ToString(), out zs);

                    int is_tva = 0;
                    // IS_TVA is the last item, index 16, and follows the same rules: "1" stores 1
                    // and any unparsable text stores 0.
                    int.TryParse(row[16].ToString(), out is_tva);
                    

                    // Parameter i receives row[i] for text columns. Items pass through ToString,
                    // so a non-string item is written as its text form. This code does not trim or
                    // check lengths against the Char widths.
                    command.Parameters[0].Value = row[0].ToString();
                    command.Parameters[1].Value = row[1].ToString();
                    command.Parameters[2].Value = row[2].ToString();
                    command.Parameters[3].Value = row[3].ToString();
                    // The type is set before the value on every row, so the parameter goes out as
                    // Numeric rather than the Empty type it was created with.
                    command.Parameters[4].OleDbType = OleDbType.Numeric;
                    command.Parameters[4].Value = zs;
                    command.Parameters[5].Value = row[5].ToString();
                    command.Parameters[6].Value = row[6].ToString();
                    command.Parameters[7].Value = row[7].ToString();
                    command.Parameters[8].Value = row[8].ToString();
                    command.Parameters[9].Value = row[9].ToString();
                    command.Parameters[10].Value = row[10].ToString();
                    command.Parameters[11].Value = row[11].ToString();
                    command.Parameters[12].Value = row[12].ToString();
                    command.Parameters[13].Value = row[13].ToString();
                    command.Parameters[14].Value = row[14].ToString();
                    command.Parameters[15].Value = row[15].ToString();
                    command.Parameters[16].OleDbType = OleDbType.Numeric;
                    command.Parameters[16].Value = is_tva;


                    // Runs the prepared INSERT with the current values. Each parameter keeps its
                    // value until the next row overwrites it.
                    command.ExecuteNonQuery();
                }

                // Closes explicitly before the using blocks dispose the objects. On an exception
                // path, disposal closes the connection instead.
                connection.Close();
            }   
        }


        /// <summary>
        /// Follows the same steps as CreateAndInsertFurnizori with a 25-column layout. Each row
        /// needs at least 25 items, from index 0 COD to index 24 IS_TVA. Three items are converted:
        /// ZS (5) and IS_TVA (24) as integers, and DISCOUNT (6) as a decimal.
        /// </summary>
        public static void CreateAndInsertClienti(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // Adds REG_COM, DISCOUNT, JUDET, DELEGAT, the BI_ fields, MASINA and INF_SUPL to
                // the CreateAndInsertFurnizori columns. COD_FISCAL is 16 characters here rather
                // than 13, and only COD, Denumire, COD_FISCAL, REG_COM, ANALITIC, TIP_TERT, TARA
                // and IS_TVA lack the NULL marker.
                command.CommandText = "CREATE TABLE " + fileName + " ([COD] Char(5), "
                                    + "[Denumire] Char(48), "
                                    + "[COD_FISCAL] Char(16), "
                                    + "[REG_COM] Char(16), "
                                    + "[ANALITIC] Char(16), "
                                    + "[ZS] Numeric(3,0) NULL, "
                                    + "[DISCOUNT] Numeric(5,2) NULL, "
                                    + "[ADRESA] Char(48) NULL, " 
                                    + "[JUDET] Char(36) NULL, "
                                    + "[BANCA] Char(36) NULL, "
                                    + "[CONT_BANCA] Char(36) NULL, "
                                    + "[DELEGAT] Char(36) NULL, "
                                    + "[BI_SERIE] Char(2) NULL, "
                                    + "[BI_NUMAR] Char(8) NULL, "
                                    + "[BI_POL] Char(16) NULL, "
                                    + "[MASINA] Char(16) NULL, "
                                    + "[INF_SUPL] Char(100) NULL, "
                                    + "[AGENT] Char(4) NULL, "
                                    + "[DEN_AGENT] Char(36) NULL, "
                                    + "[GRUPA] Char(16) NULL, "
                                    + "[TIP_TERT] Char(1), "
                                    + "[TARA] Char(2), "
                                    + "[TEL] Char(20) NULL, "
                                    + "[EMAIL] Char(100) NULL, "
                                    + "[IS_TVA] Numeric(1, 0))";

                connection.Open();

                // Creates the table before the INSERT text replaces CommandText. Reversing these
                // steps would run the INSERT against a table that does not exist yet.
                command.ExecuteNonQuery();

                // 25 columns and 25 placeholders. Because binding is positional, inserting a
                // column means adding its placeholder and its parameter at the same index.
                command.CommandText = "INSERT INTO " + fileName
                                        + "([COD], [Denumire], [COD_FISCAL], [REG_COM], [ANALITIC], [ZS], [DISCOUNT], " 
                                        + "[ADRESA], [JUDET], [BANCA], [CONT_BANCA], [DELEGAT], [BI_SERIE], [BI_NUMAR], [BI_POL], [MASINA], "
                                        + "[INF_SUPL], [AGENT], [DEN_AGENT], [GRUPA], [TIP_TERT], [TARA], [TEL], [EMAIL], [IS_TVA])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";


                // A parameter's index in this collection equals the row item index used in the
                // loop, which lets parameter i take row[i] throughout.
                command.Parameters.Add(new OleDbParameter("COD", ""));
                command.Parameters.Add(new OleDbParameter("Denumire", ""));
                command.Parameters.Add(new OleDbParameter("COD_FISCAL", ""));
                command.Parameters.Add(new OleDbParameter("REG_COM", ""));
                command.Parameters.Add(new OleDbParameter("ANALITIC", ""));
                command.Parameters.Add(new OleDbParameter("ZS", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("DISCOUNT", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("ADRESA", ""));
                command.Parameters.Add(new OleDbParameter("JUDET", ""));
                command.Parameters.Add(new OleDbParameter("BANCA", ""));
                command.Parameters.Add(new OleDbParameter("CONT_BANCA", ""));
                command.Parameters.Add(new OleDbParameter("DELEGAT", ""));
                command.Parameters.Add(new OleDbParameter("BI_SERIE", ""));
                command.Parameters.Add(new OleDbParameter("BI_NUMAR", ""));
                command.Parameters.Add(new OleDbParameter("BI_POL", ""));
                command.Parameters.Add(new OleDbParameter("MASINA", ""));
                command.Parameters.Add(new OleDbParameter("INF_SUPL", ""));
                command.Parameters.Add(new OleDbParameter("AGENT", ""));
                command.Parameters.Add(new OleDbParameter("DEN_AGENT", ""));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));
                command.Parameters.Add(new OleDbParameter("TIP_TERT", ""));
                command.Parameters.Add(new OleDbParameter("TARA", ""));
                command.Parameters.Add(new OleDbParameter("TEL", ""));
                command.Parameters.Add(new OleDbParameter("EMAIL", ""));
                command.Parameters.Add(new OleDbParameter("IS_TVA", OleDbType.Empty));

                // Each row is read by fixed positions. A row supplied in another order writes
                // values into the wrong columns without any error, as long as each text still
                // converts.
                foreach (ArrayList row in array)
                {
                    int zs = 0;
                    // ZS is at index 5 here, not 4 as in CreateAndInsertFurnizori, because REG_COM
                    // comes before it.
                    int.TryParse(row[5].ToString(), out zs);

                    // DISCOUNT is Numeric(5,2); a dot-decimal value such as "12.5" stores 12.50,
                    // and unparsable text stores 0.
                    decimal discount = 0;
                    // decimal.TryParse uses the invariant culture, so the same text parses the
                    // same way on every machine.
                    decimal.TryParse(row[6].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out discount);

                    int is_tva = 0;
                    // IS_TVA is the 25th item, index 24. "1" stores 1, while "yes" or an empty
                    // item stores 0.
                    int.TryParse(row[24].ToString(), out is_tva);


                    // Items 0 to 4 are copied as text. The parsed values stand in for row[5],
                    // row[6] and row[24] below.
                    command.Parameters[0].Value = row[0].ToString();
                    command.Parameters[1].Value = row[1].ToString();
                    command.Parameters[2].Value = row[2].ToString();
                    command.Parameters[3].Value = row[3].ToString();
                    command.Parameters[4].Value = row[4].ToString();
                    command.Parameters[5].OleDbType = OleDbType.Numeric;
                    command.Parameters[5].Value = zs;
                    // DISCOUNT is sent as Decimal so its fractional part is kept, while the
                    // integer fields use Numeric. Both go to Numeric columns.
                    command.Parameters[6].OleDbType = OleDbType.Decimal;
                    command.Parameters[6].Value = discount;
                    command.Parameters[7].Value = row[7].ToString();
                    command.Parameters[8].Value = row[8].ToString();
                    command.Parameters[9].Value = row[9].ToString();
                    command.Parameters[10].Value = row[10].ToString();
                    command.Parameters[11].Value = row[11].ToString();
                    command.Parameters[12].Value = row[12].ToString();
                    command.Parameters[13].Value = row[13].ToString();
                    command.Parameters[14].Value = row[14].ToString();
                    command.Parameters[15].Value = row[15].ToString();
                    command.Parameters[16].Value = row[16].ToString();
                    command.Parameters[17].Value = row[17].ToString();
                    command.Parameters[18].Value = row[18].ToString();
                    command.Parameters[19].Value = row[19].ToString();
                    command.Parameters[20].Value = row[20].ToString();
                    command.Parameters[21].Value = row[21].ToString();
                    command.Parameters[22].Value = row[22].ToString();
                    command.Parameters[23].Value = row[23].ToString();
                    command.Parameters[24].OleDbType = OleDbType.Numeric;
                    command.Parameters[24].Value = is_tva;

                    // One insert per row. A provider error on any row ends the method, and the
                    // earlier rows stay stored.
                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }


        /// <summary>
        /// Creates the 11-column table and inserts one record per row, so each row needs at least
        /// 11 items. TVA (3), PRET_VANZ (6), PRET_V_TVA (7) and CANT_MIN (9) are parsed as
        /// invariant-culture decimals, and the other seven items are copied as text.
        /// </summary>
        public static void CreateAndInsertArticole(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // COD is 16 characters here, against 5 in the first two layouts. TVA is the only
                // numeric column declared without NULL.
                command.CommandText = "CREATE TABLE " + fileName + " ([COD] Char(16), "
                                    + "[DENUMIRE] Char(60), "
                                    + "[UM] Char(5), "
                                    + "[TVA] Numeric(5,2), "
                                    + "[TIP] Char(2), "
                                    + "[DEN_TIP] CHAR(36), "
                                    + "[PRET_VANZ] Numeric(15,4) NULL, "
                                    + "[PRET_V_TVA] Numeric(15,4) NULL, " 
                                    + "[COD_BARE] Char(16) NULL, "
                                    + "[CANT_MIN] Numeric(14,3) NULL, "
                                    + "[GRUPA] Char(16) NULL)";

                connection.Open();

                command.ExecuteNonQuery();

                // 11 placeholders in the same order as the 11 parameters added below.
                command.CommandText = "INSERT INTO " + fileName
                                        + "([COD], [Denumire], [UM], [TVA], [TIP], [DEN_TIP], [PRET_VANZ], [PRET_V_TVA], [COD_BARE], [CANT_MIN], [GRUPA])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";


                command.Parameters.Add(new OleDbParameter("COD", ""));
                command.Parameters.Add(new OleDbParameter("Denumire", ""));
                command.Parameters.Add(new OleDbParameter("UM", ""));
                // Decimal parameters are created with type Empty and receive OleDbType.Decimal
                // inside the loop before each value is set.
                command.Parameters.Add(new OleDbParameter("TVA", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("TIP", ""));
                command.Parameters.Add(new OleDbParameter("DEN_TIP", ""));
                command.Parameters.Add(new OleDbParameter("PRET_VANZ", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("PRET_V_TVA", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("COD_BARE", ""));
                command.Parameters.Add(new OleDbParameter("CANT_MIN", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));

                foreach (ArrayList row in array)
                {
                    decimal tva = 0;
                    // NumberStyles.Number with the invariant culture accepts a dot as the decimal
                    // point, a comma as the group separator, whitespace and a sign. "19.00" gives
                    // 19.00 and "1,234.5" gives 1234.5. "12,5" gives 125, because the position of
                    // group separators is not checked. On failure tva stays 0.
                    decimal.TryParse(row[3].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tva);

                    decimal pret_vanz = 0;
                    decimal.TryParse(row[6].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out pret_vanz);

                    decimal pret_vanz_tva = 0;
                    // PRET_VANZ and PRET_V_TVA are parsed independently; this code does not derive
                    // either one from the other.
                    decimal.TryParse(row[7].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out pret_vanz_tva);

                    decimal cant_min = 0;
                    // An empty CANT_MIN item stores 0, not null, even though the column allows
                    // null. The same holds for every nullable numeric column in these methods.
                    decimal.TryParse(row[9].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out cant_min);

                    // Parameter i receives row[i] or the value parsed from it, so the row layout
                    // matches the column order one to one.
                    command.Parameters[0].Value = row[0].ToString();
                    command.Parameters[1].Value = row[1].ToString();
                    command.Parameters[2].Value = row[2].ToString();
                    command.Parameters[3].OleDbType = OleDbType.Decimal;
                    command.Parameters[3].Value = tva;
                    command.Parameters[4].Value = row[4].ToString();
                    command.Parameters[5].Value = row[5].ToString();
                    command.Parameters[6].OleDbType = OleDbType.Decimal;
                    command.Parameters[6].Value = pret_vanz;
                    command.Parameters[7].OleDbType = OleDbType.Decimal;
                    command.Parameters[7].Value = pret_vanz_tva;
                    command.Parameters[8].Value = row[8].ToString();
                    command.Parameters[9].OleDbType = OleDbType.Decimal;
                    command.Parameters[9].Value = cant_min;
                    command.Parameters[10].Value = row[10].ToString();

                    // Inserts the current row and leaves all parameter values in place for the
                    // next row to overwrite.
                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Creates a 9-column table and inserts one record per row, so each row needs at least 9
        /// items. SUMA (3), CURS (4) and SUMA_VAL (5) are parsed as invariant-culture decimals,
        /// DATA (6) is parsed as a date with the current culture, and the remaining five items are
        /// copied as text.
        /// </summary>
        public static void CreateAndInsertArticoleContabile(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // DATA is this table's only Date column. SUMA, DATA and EXPLICATIE have no NULL
                // marker, while CURS, SUMA_VAL and GRUPA do.
                command.CommandText = "CREATE TABLE " + fileName + " ([NDP] Char(10), "
                                    + "[CONT_D] Char(20), "
                                    + "[CONT_C] Char(20), "
                                    + "[SUMA] Numeric(15,2), "
                                    + "[CURS] Numeric(15,4) NULL, "
                                    + "[SUMA_VAL] Numeric(14,2) NULL, "
                                    + "[DATA] Date, "
                                    + "[EXPLICATIE] Char(48), "
                                    + "[GRUPA] Char(16) NULL)";

                connection.Open();

                command.ExecuteNonQuery();

                command.CommandText = "INSERT INTO " + fileName
                                        + "([NDP], [CONT_D], [CONT_C], [SUMA], [CURS], [SUMA_VAL], [DATA], [EXPLICATIE], [GRUPA])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?)";


                command.Parameters.Add(new OleDbParameter("NDP", ""));
                command.Parameters.Add(new OleDbParameter("CONT_D", ""));
                command.Parameters.Add(new OleDbParameter("CONT_C", ""));
                command.Parameters.Add(new OleDbParameter("SUMA", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("CURS", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("SUMA_VAL", OleDbType.Empty));
                // The DATA parameter starts with a DateTime value, the date of a default DateTime,
                // and receives type DBDate inside the loop.
                command.Parameters.Add(new OleDbParameter("DATA", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("EXPLICATIE", ""));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));

                foreach (ArrayList row in array)
                {
                    decimal suma = 0;
                    // "1500.25" gives 1500.25. A comma used as a decimal mark, as in "1500,25", is
                    // read as a group separator and gives 150025.
                    decimal.TryParse(row[3].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out suma);

                    decimal curs = 0;
                    decimal.TryParse(row[4].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out curs);

                    decimal suma_val = 0;
                    decimal.TryParse(row[5].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out suma_val);

                    DateTime data = DateTime.Now;
                    // DateTime.TryParse uses the current culture, so text that puts day and month
                    // in different orders can be read differently on machines with different
                    // regional settings.
                    DateTime.TryParse(row[6].ToString(), out data);
                    

                    command.Parameters[0].Value = row[0].ToString();
                    command.Parameters[1].Value = row[1].ToString();
                    command.Parameters[2].Value = row[2].ToString();
                    command.Parameters[3].OleDbType = OleDbType.Decimal;
                    command.Parameters[3].Value = suma;
                    command.Parameters[4].OleDbType = OleDbType.Decimal;
                    command.Parameters[4].Value = curs;
                    command.Parameters[5].OleDbType = OleDbType.Decimal;
                    command.Parameters[5].Value = suma_val;
                    // The .Date property removes the time of day, so only the calendar day from
                    // the parsed text reaches the Date column.
                    command.Parameters[6].OleDbType = OleDbType.DBDate;
                    command.Parameters[6].Value = data.Date;
                    command.Parameters[7].Value = row[7].ToString();
                    command.Parameters[8].Value = row[8].ToString();

                    // Inserts the row. Rows inserted before a failure are not rolled back by this
                    // method.
                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Creates a 20-column table and inserts one record per row, so each row needs at least 20
        /// items. NR_NIR (0), TVAI (8) and TVA_ART (14) are parsed as integers, DATA (5) and
        /// SCADENT (6) as dates, and CANTITATE (12), VALOARE (15), TVA (16) and PRET_VANZ (18) as
        /// invariant-culture decimals. The remaining eleven items are copied as text.
        /// </summary>
        public static void CreateAndInsertIntrari(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // NR_NIR is Numeric(7,0), TVAI Numeric(1,0) and TVA_ART Numeric(2,0), which
                // matches parsing those three as integers. GESTIUNE is 4 characters wide and COD
                // 5.
                command.CommandText = "CREATE TABLE " + fileName + " ([NR_NIR] Numeric(7,0), "
                                    + "[NR_INTRARE] Char(16), "
                                    + "[GESTIUNE] Char(4) NULL, "
                                    + "[DEN_GEST] Char(36) NULL, "
                                    + "[COD] Char(5), "
                                    + "[DATA] Date, "
                                    + "[SCADENT] Date, "
                                    + "[TIP] Char(1), "
                                    + "[TVAI] Numeric(1,0), "
                                    + "[COD_ART] Char(16) NULL, "
                                    + "[DEN_ART] Char(60), "
                                    + "[UM] Char(5) NULL, "
                                    + "[CANTITATE] Numeric(14,3), "
                                    + "[DEN_TIP] Char(36) NULL, "
                                    + "[TVA_ART] Numeric(2,0), "
                                    + "[VALOARE] Numeric(15,2), "
                                    + "[TVA] Numeric(15,2), "
                                    + "[CONT] Char(20), "
                                    + "[PRET_VANZ] Numeric(15,2) NULL, "
                                    + "[GRUPA] Char(16) NULL)";

                connection.Open();

                command.ExecuteNonQuery();

                // 20 placeholders from NR_NIR to GRUPA, matching the parameter collection below
                // one for one.
                command.CommandText = "INSERT INTO " + fileName
                                        + "([NR_NIR], [NR_INTRARE], [GESTIUNE], [DEN_GEST], [COD], [DATA], [SCADENT], [TIP], [TVAI], [COD_ART], [DEN_ART], " 
                                        + "[UM], [CANTITATE], [DEN_TIP], [TVA_ART], [VALOARE], [TVA], [CONT], [PRET_VANZ], [GRUPA])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " 
                                        + "?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";


                // The first parameter is numeric here, unlike the other layouts, whose first
                // column is text. It receives OleDbType.Numeric in the loop.
                command.Parameters.Add(new OleDbParameter("NR_NIR", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("NR_INTRARE", ""));
                command.Parameters.Add(new OleDbParameter("GESTIUNE", ""));
                command.Parameters.Add(new OleDbParameter("DEN_GEST", ""));
                command.Parameters.Add(new OleDbParameter("COD", ""));
                // DATA and SCADENT start as DateTime values and switch to DBDate inside the loop.
                command.Parameters.Add(new OleDbParameter("DATA", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("SCADENT", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("TIP", ""));
                command.Parameters.Add(new OleDbParameter("TVAI", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("COD_ART", ""));
                command.Parameters.Add(new OleDbParameter("DEN_ART", ""));
                command.Parameters.Add(new OleDbParameter("UM", ""));
                command.Parameters.Add(new OleDbParameter("CANTITATE", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("DEN_TIP", ""));
                command.Parameters.Add(new OleDbParameter("TVA_ART", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("VALOARE", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("TVA", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("CONT", ""));
                command.Parameters.Add(new OleDbParameter("PRET_VANZ", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));

                foreach (ArrayList row in array)
                {
                    int nr_nir = 0;
                    // "1024" gives 1024. "NIR-12" or "1024.0" fails and stores 0, since the
                    // integer parse accepts no decimal point.
                    int.TryParse(row[0].ToString(), out nr_nir);

                    DateTime data = DateTime.Now;
                    DateTime.TryParse(row[5].ToString(), out data);

                    DateTime scadent = DateTime.Now;
                    DateTime.TryParse(row[6].ToString(), out scadent);
                   
                    int tvai = 0;
                    // int.TryParse accepts any int, and this code does not check the result
                    // against the single-digit TVAI column.
                    int.TryParse(row[8].ToString(), out tvai);
                    
                    decimal cantitate = 0;
                    decimal.TryParse(row[12].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out cantitate);
                    
                    int tva_art = 0;
                    // TVA_ART is parsed as an integer to match Numeric(2,0). "19" gives 19, while
                    // "9.5" fails and stores 0.
                    int.TryParse(row[14].ToString(), out tva_art);

                    decimal valoare = 0;
                    // VALOARE and TVA are read from their own items. Neither is computed from
                    // CANTITATE or from the other.
                    decimal.TryParse(row[15].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out valoare);

                    decimal tva = 0;
                    decimal.TryParse(row[16].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tva);

                    decimal pret_vanz = 0;
                    decimal.TryParse(row[18].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out pret_vanz);

                    // Integer fields are sent as Numeric and decimal fields as Decimal, with each
                    // type set before its value on every row.
                    command.Parameters[0].OleDbType = OleDbType.Numeric;
                    command.Parameters[0].Value = nr_nir;
                    command.Parameters[1].Value = row[1].ToString();
                    command.Parameters[2].Value = row[2].ToString();
                    command.Parameters[3].Value = row[3].ToString();
                    command.Parameters[4].Value = row[4].ToString();
                    command.Parameters[5].OleDbType = OleDbType.DBDate;
                    command.Parameters[5].Value = data.Date;
                    command.Parameters[6].OleDbType = OleDbType.DBDate;
                    command.Parameters[6].Value = scadent.Date;
                    command.Parameters[7].Value = row[7].ToString();
                    command.Parameters[8].OleDbType = OleDbType.Numeric;
                    command.Parameters[8].Value = tvai;
                    command.Parameters[9].Value = row[9].ToString();
                    command.Parameters[10].Value = row[10].ToString();
                    command.Parameters[11].Value = row[11].ToString();
                    command.Parameters[12].OleDbType = OleDbType.Decimal;
                    command.Parameters[12].Value = cantitate;
                    command.Parameters[13].Value = row[13].ToString();
                    command.Parameters[14].OleDbType = OleDbType.Numeric;
                    command.Parameters[14].Value = tva_art;
                    command.Parameters[15].OleDbType = OleDbType.Decimal;
                    command.Parameters[15].Value = valoare;
                    command.Parameters[16].OleDbType = OleDbType.Decimal;
                    command.Parameters[16].Value = tva;
                    command.Parameters[17].Value = row[17].ToString();
                    command.Parameters[18].OleDbType = OleDbType.Decimal;
                    command.Parameters[18].Value = pret_vanz;
                    command.Parameters[19].Value = row[19].ToString();

                    // One insert per parsed row.
                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }


        /// <summary>
        /// Uses the column set of CreateAndInsertIntrari without NR_NIR, with NR_IESIRE first and
        /// GESTIUNE and DEN_GEST moved after TVAI, so the item indexes differ. DATA is 2, SCADENT
        /// 3, TVAI 5, CANTITATE 11, TVA_ART 13, VALOARE 14, TVA 15 and PRET_VANZ 17. Each row needs
        /// at least 19 items.
        /// </summary>
        public static void CreateAndInsertIesiri(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // PRET_VANZ has no NULL marker here, unlike in the CreateAndInsertIntrari table.
                command.CommandText = "CREATE TABLE " + fileName + " ([NR_IESIRE] Char(16), "
                                    + "[COD] Char(5), "
                                    + "[DATA] Date, "
                                    + "[SCADENT] Date, "
                                    + "[TIP] Char(1), "
                                    + "[TVAI] Numeric(1,0), "
                                    + "[GESTIUNE] Char(4) NULL, "
                                    + "[DEN_GEST] Char(36) NULL, "
                                    + "[COD_ART] Char(16) NULL, "
                                    + "[DEN_ART] Char(60), "
                                    + "[UM] Char(5) NULL, "
                                    + "[CANTITATE] Numeric(14,3), "
                                    + "[DEN_TIP] Char(36) NULL, " 
                                    + "[TVA_ART] Numeric(2,0), "
                                    + "[VALOARE] Numeric(15,2), "
                                    + "[TVA] Numeric(15,2), "
                                    + "[CONT] Char(20), "
                                    + "[PRET_VANZ] Numeric(15,2), " 
                                    + "[GRUPA] Char(16) NULL)";

                connection.Open();

                command.ExecuteNonQuery();

                // 19 placeholders whose order must match the parameters added below.
                command.CommandText = "INSERT INTO " + fileName
                                        + "([NR_IESIRE], [COD], [DATA], [SCADENT], [TIP], [TVAI], [GESTIUNE], [DEN_GEST], [COD_ART], [DEN_ART], "
                                        + "[UM], [CANTITATE], [DEN_TIP], [TVA_ART], [VALOARE], [TVA], [CONT], [PRET_VANZ], [GRUPA])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, "
                                        + "?, ?, ?, ?, ?, ?, ?, ?, ?)";


                command.Parameters.Add(new OleDbParameter("NR_IESIRE", ""));
                command.Parameters.Add(new OleDbParameter("COD", ""));
                command.Parameters.Add(new OleDbParameter("DATA", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("SCADENT", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("TIP", ""));
                command.Parameters.Add(new OleDbParameter("TVAI", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("GESTIUNE", ""));
                command.Parameters.Add(new OleDbParameter("DEN_GEST", ""));
                command.Parameters.Add(new OleDbParameter("COD_ART", ""));
                command.Parameters.Add(new OleDbParameter("DEN_ART", ""));
                command.Parameters.Add(new OleDbParameter("UM", ""));
                command.Parameters.Add(new OleDbParameter("CANTITATE", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("DEN_TIP", ""));
                command.Parameters.Add(new OleDbParameter("TVA_ART", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("VALOARE", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("TVA", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("CONT", ""));
                command.Parameters.Add(new OleDbParameter("PRET_VANZ", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));

                foreach (ArrayList row in array)
                {
                    DateTime data = DateTime.Now;
                    // DATA and SCADENT come from items 2 and 3 and are parsed with the current
                    // culture.
                    DateTime.TryParse(row[2].ToString(), out data);

                    DateTime scadent = DateTime.Now;
                    DateTime.TryParse(row[3].ToString(), out scadent);

                    int tvai = 0;
                    int.TryParse(row[5].ToString(), out tvai);

                    decimal cantitate = 0;
                    decimal.TryParse(row[11].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out cantitate);

                    int tva_art = 0;
                    // TVA_ART is an integer parse again, so a value with a fractional part stores
                    // 0.
                    int.TryParse(row[13].ToString(), out tva_art);

                    decimal valoare = 0;
                    decimal.TryParse(row[14].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out valoare);

                    decimal tva = 0;
                    decimal.TryParse(row[15].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tva);

                    decimal pret_vanz = 0;
                    decimal.TryParse(row[17].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out pret_vanz);
                    
                    // Parameter i receives row[i] or its parsed form, so the item order of the row
                    // must follow the column list.
                    command.Parameters[0].Value = row[0].ToString();
                    command.Parameters[1].Value = row[1].ToString();
                    command.Parameters[2].OleDbType = OleDbType.DBDate;
                    command.Parameters[2].Value = data.Date;
                    command.Parameters[3].OleDbType = OleDbType.DBDate;
                    command.Parameters[3].Value = scadent.Date;
                    command.Parameters[4].Value = row[4].ToString();
                    command.Parameters[5].OleDbType = OleDbType.Numeric;
                    command.Parameters[5].Value = tvai;
                    command.Parameters[6].Value = row[6].ToString();
                    command.Parameters[7].Value = row[7].ToString();
                    command.Parameters[8].Value = row[8].ToString();
                    command.Parameters[9].Value = row[9].ToString();
                    command.Parameters[10].Value = row[10].ToString();
                    command.Parameters[11].OleDbType = OleDbType.Decimal;
                    command.Parameters[11].Value = cantitate;
                    command.Parameters[12].Value = row[12].ToString();
                    command.Parameters[13].OleDbType = OleDbType.Numeric;
                    command.Parameters[13].Value = tva_art;
                    command.Parameters[14].OleDbType = OleDbType.Decimal;
                    command.Parameters[14].Value = valoare;
                    command.Parameters[15].OleDbType = OleDbType.Decimal;
                    command.Parameters[15].Value = tva;
                    command.Parameters[16].Value = row[16].ToString();
                    command.Parameters[17].OleDbType = OleDbType.Decimal;
                    command.Parameters[17].Value = pret_vanz;
                    command.Parameters[18].Value = row[18].ToString();

                    // Inserts the current row.
                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Creates an 11-column table and inserts one record per row, so each row needs at least 11
        /// items. DATA (1) is parsed as a date, CANTITATE (7) and VALOARE (9) as invariant-culture
        /// decimals, and the other eight items are copied as text.
        /// </summary>
        public static void CreateAndInsertBonuriConsum(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // COD is 16 characters and DENUMIRE 60. CANTITATE keeps three decimal places and
                // VALOARE two.
                command.CommandText = "CREATE TABLE " + fileName + " ([NR] Char(10), "
                                    + "[DATA] Date, "
                                    + "[GESTIUNE] Char(4) NULL, "
                                    + "[DEN_GEST] Char(36) NULL, "
                                    + "[COD] Char(16), "
                                    + "[DENUMIRE] Char(60), "
                                    + "[UM] Char(5) NULL, "
                                    + "[CANTITATE] Numeric(14,3), "
                                    + "[DEN_TIP] Char(36) NULL, "
                                    + "[VALOARE] Numeric(15,2), "
                                    + "[GRUPA] Char(16) NULL)";

                connection.Open();

                command.ExecuteNonQuery();

                command.CommandText = "INSERT INTO " + fileName
                                        + "([NR], [DATA], [GESTIUNE], [DEN_GEST], [COD], [DENUMIRE], [UM], [CANTITATE], [DEN_TIP], [VALOARE], [GRUPA])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";


                command.Parameters.Add(new OleDbParameter("NR", ""));
                command.Parameters.Add(new OleDbParameter("DATA", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("GESTIUNE", ""));
                command.Parameters.Add(new OleDbParameter("DEN_GEST", ""));
                command.Parameters.Add(new OleDbParameter("COD", ""));
                command.Parameters.Add(new OleDbParameter("DENUMIRE", ""));
                command.Parameters.Add(new OleDbParameter("UM", ""));
                command.Parameters.Add(new OleDbParameter("CANTITATE", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("DEN_TIP", ""));
                command.Parameters.Add(new OleDbParameter("VALOARE", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));

                foreach (ArrayList row in array)
                {
                    DateTime data = DateTime.Now;
                    DateTime.TryParse(row[1].ToString(), out data);

                    decimal cantitate = 0;
                    decimal.TryParse(row[7].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out cantitate);

                    decimal valoare = 0;
                    decimal.TryParse(row[9].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out valoare);

                    command.Parameters[0].Value = row[0].ToString();
                    command.Parameters[1].OleDbType = OleDbType.DBDate;
                    // Only the day part is sent; the time from the parsed text is dropped by
                    // .Date.
                    command.Parameters[1].Value = data.Date;
                    command.Parameters[2].Value = row[2].ToString();
                    command.Parameters[3].Value = row[3].ToString();
                    command.Parameters[4].Value = row[4].ToString();
                    command.Parameters[5].Value = row[5].ToString();
                    command.Parameters[6].Value = row[6].ToString();
                    command.Parameters[7].OleDbType = OleDbType.Decimal;
                    command.Parameters[7].Value = cantitate;
                    command.Parameters[8].Value = row[8].ToString();
                    command.Parameters[9].OleDbType = OleDbType.Decimal;
                    command.Parameters[9].Value = valoare;
                    command.Parameters[10].Value = row[10].ToString();

                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Same layout, parsing and item indexes as CreateAndInsertBonuriConsum; only fileName
        /// tells the two results apart. A change to one of the two methods does not carry over to
        /// the other.
        /// </summary>
        public static void CreateAndInsertProceseVerbale(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // The same 11 columns as the CreateAndInsertBonuriConsum table, created under the
                // name given in fileName.
                command.CommandText = "CREATE TABLE " + fileName + " ([NR] Char(10), "
                                    + "[DATA] Date, "
                                    + "[GESTIUNE] Char(4) NULL, "
                                    + "[DEN_GEST] Char(36) NULL, "
                                    + "[COD] Char(16), "
                                    + "[DENUMIRE] Char(60), "
                                    + "[UM] Char(5) NULL, "
                                    + "[CANTITATE] Numeric(14,3), "
                                    + "[DEN_TIP] Char(36) NULL, "
                                    + "[VALOARE] Numeric(15,2), "
                                    + "[GRUPA] Char(16) NULL)";

                connection.Open();

                command.ExecuteNonQuery();

                command.CommandText = "INSERT INTO " + fileName
                                        + "([NR], [DATA], [GESTIUNE], [DEN_GEST], [COD], [DENUMIRE], [UM], [CANTITATE], [DEN_TIP], [VALOARE], [GRUPA])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";


                command.Parameters.Add(new OleDbParameter("NR", ""));
                command.Parameters.Add(new OleDbParameter("DATA", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("GESTIUNE", ""));
                command.Parameters.Add(new OleDbParameter("DEN_GEST", ""));
                command.Parameters.Add(new OleDbParameter("COD", ""));
                command.Parameters.Add(new OleDbParameter("DENUMIRE", ""));
                command.Parameters.Add(new OleDbParameter("UM", ""));
                command.Parameters.Add(new OleDbParameter("CANTITATE", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("DEN_TIP", ""));
                command.Parameters.Add(new OleDbParameter("VALOARE", OleDbType.Empty));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));

                foreach (ArrayList row in array)
                {
                    DateTime data = DateTime.Now;
                    // DATA is parsed from item 1 with the current culture.
                    DateTime.TryParse(row[1].ToString(), out data);

                    decimal cantitate = 0;
                    decimal.TryParse(row[7].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out cantitate);

                    decimal valoare = 0;
                    decimal.TryParse(row[9].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out valoare);

                    // Text items 0 and 2 to 6, plus 8 and 10, are copied as given.
                    command.Parameters[0].Value = row[0].ToString();
                    command.Parameters[1].OleDbType = OleDbType.DBDate;
                    command.Parameters[1].Value = data.Date;
                    command.Parameters[2].Value = row[2].ToString();
                    command.Parameters[3].Value = row[3].ToString();
                    command.Parameters[4].Value = row[4].ToString();
                    command.Parameters[5].Value = row[5].ToString();
                    command.Parameters[6].Value = row[6].ToString();
                    command.Parameters[7].OleDbType = OleDbType.Decimal;
                    command.Parameters[7].Value = cantitate;
                    command.Parameters[8].Value = row[8].ToString();
                    command.Parameters[9].OleDbType = OleDbType.Decimal;
                    command.Parameters[9].Value = valoare;
                    command.Parameters[10].Value = row[10].ToString();

                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Creates a 26-column table and inserts one record per row, so each row needs at least 26
        /// items. Every column is declared without NULL and NR_NIR is text. TVAI, CURS, TVA_ART,
        /// CANTITATE, VALOARE, TAXA, COMISION, ACCIZE, TVA, PRET_VANZ and N_NULLFLAG are all parsed
        /// as invariant-culture decimals, including TVAI and TVA_ART, which CreateAndInsertIntrari
        /// parses as integers.
        /// </summary>
        public static void CreateAndInsertIntrariValuta(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // N_NULLFLAG is an ordinary Numeric(4,2) column in this statement and is filled
                // from row item 25 like any other value.
                command.CommandText = "CREATE TABLE " + fileName + " ([NR_NIR] Char(16), "
                                   + "[NR_INTRARE] Char(16), "
                                   + "[GESTIUNE] Char(4), "
                                   + "[DEN_GEST] Char(24), "
                                   + "[COD] Char(8), "
                                   + "[DATA] Date, "
                                   + "[SCADENT] Date, "
                                   + "[TIP] Char(1), "
                                   + "[TVAI] Numeric(19,4), "
                                   + "[COD_VALUTA] Char(3), "
                                   + "[CURS] Numeric(19,4), "
                                   + "[COD_ART] Char(16), "
                                   + "[DEN_TIP] Char(36), "
                                   + "[DEN_ART] Char(60), "
                                   + "[TVA_ART] Numeric(4,2), "
                                   + "[UM] Char(5), "
                                   + "[CANTITATE] Numeric(19,3), "
                                   + "[VALOARE] Numeric(19,2), "
                                   + "[TAXA] Numeric(19,2), "
                                   + "[COMISION] Numeric(19,2), "
                                   + "[ACCIZE] Numeric(19,2), "
                                   + "[TVA] Numeric(19,2), "
                                   + "[CONT] Char(20), "
                                   + "[PRET_VANZ] Numeric(19,4), "
                                   + "[GRUPA] Char(16), "
                                   + "[N_NULLFLAG] Numeric(4,2))";

                connection.Open();

                command.ExecuteNonQuery();

                // 26 placeholders split across two strings, 11 and then 15. Their total must equal
                // the 26 parameters added below.
                command.CommandText = "INSERT INTO " + fileName
                                        + "([NR_NIR], [NR_INTRARE], [GESTIUNE], [DEN_GEST], [COD], [DATA], [SCADENT], [TIP], [TVAI], [COD_VALUTA], [CURS], "
                                        + "[COD_ART], [DEN_TIP], [DEN_ART], [TVA_ART], [UM], [CANTITATE], [VALOARE], [TAXA], [COMISION], [ACCIZE], [TVA], [CONT], [PRET_VANZ], [GRUPA], [N_NULLFLAG])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " 
                                        + "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";


                // All parameters except DATA and SCADENT start as empty strings. The numeric ones
                // receive OleDbType.Decimal inside the loop before their first value.
                command.Parameters.Add(new OleDbParameter("NR_NIR", ""));
                command.Parameters.Add(new OleDbParameter("NR_INTRARE", ""));
                command.Parameters.Add(new OleDbParameter("GESTIUNE", ""));
                command.Parameters.Add(new OleDbParameter("DEN_GEST", ""));
                command.Parameters.Add(new OleDbParameter("COD", ""));
                command.Parameters.Add(new OleDbParameter("DATA", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("SCADENT", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("TIP", ""));
                command.Parameters.Add(new OleDbParameter("TVAI", ""));
                command.Parameters.Add(new OleDbParameter("COD_VALUTA", ""));
                command.Parameters.Add(new OleDbParameter("CURS", ""));
                command.Parameters.Add(new OleDbParameter("COD_ART", ""));
                command.Parameters.Add(new OleDbParameter("DEN_TIP", ""));
                command.Parameters.Add(new OleDbParameter("DEN_ART", ""));
                command.Parameters.Add(new OleDbParameter("TVA_ART", ""));
                command.Parameters.Add(new OleDbParameter("UM", ""));
                command.Parameters.Add(new OleDbParameter("CANTITATE", ""));
                command.Parameters.Add(new OleDbParameter("VALOARE", ""));
                command.Parameters.Add(new OleDbParameter("TAXA", ""));
                command.Parameters.Add(new OleDbParameter("COMISION", ""));
                command.Parameters.Add(new OleDbParameter("ACCIZE", ""));
                command.Parameters.Add(new OleDbParameter("TVA", ""));
                command.Parameters.Add(new OleDbParameter("CONT", ""));
                command.Parameters.Add(new OleDbParameter("PRET_VANZ", ""));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));
                command.Parameters.Add(new OleDbParameter("N_NULLFLAG", ""));

                // Declared once outside the loop and overwritten for every row. TryParse writes
                // its out argument even when parsing fails, so no value carries over from the
                // previous row.
                string nr_nir = "";
                string nr_intrare = "";
                string gestiune = "";
                string den_gest = "";
                string cod = "";
                DateTime data = DateTime.Now;
                DateTime scadent = DateTime.Now;
                string tip = "";
                decimal tvai = 0;
                string cod_valuta = "";
                decimal curs = 0;
                string cod_art = "";
                string den_tip = "";
                string den_art = "";
                decimal tva_art = 0;
                string um = "";
                decimal cantitate = 0;
                decimal valoare = 0;
                decimal taxa = 0;
                decimal comision = 0;
                decimal accize = 0;
                decimal tva = 0;
                string cont = "";
                decimal pret_vanz = 0;
                string grupa = "";
                decimal n_nullflag = 0;

                foreach (ArrayList row in array)
                {
                    nr_nir = row[0].ToString();
                    nr_intrare = row[1].ToString();
                    gestiune = row[2].ToString();
                    den_gest = row[3].ToString();
                    cod = row[4].ToString();
                    
                    // Both dates are parsed with the current culture.
                    DateTime.TryParse(row[5].ToString(), out data);
                    DateTime.TryParse(row[6].ToString(), out scadent);

                    tip = row[7].ToString();
                    // TVAI is parsed as a decimal here, so "1" gives 1 and "0.5" gives 0.5 for the
                    // Numeric(19,4) column.
                    decimal.TryParse(row[8].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tvai);
                    cod_valuta = row[9].ToString();
                    // "4.9750" gives 4.9750, while "4,9750" gives 49750, because the invariant
                    // culture reads the comma as a group separator.
                    decimal.TryParse(row[10].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out curs);
                    cod_art = row[11].ToString();
                    den_tip = row[12].ToString();
                    den_art = row[13].ToString();
                    decimal.TryParse(row[14].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tva_art);
                    um = row[15].ToString();
                    decimal.TryParse(row[16].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out cantitate);
                    decimal.TryParse(row[17].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out valoare);
                    decimal.TryParse(row[18].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out taxa);
                    decimal.TryParse(row[19].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out comision);
                    decimal.TryParse(row[20].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out accize);
                    decimal.TryParse(row[21].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tva);
                    cont = row[22].ToString();
                    decimal.TryParse(row[23].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out pret_vanz);
                    grupa = row[24].ToString();
                    // Item 25 is the last one read. A row with only 25 items throws here, before
                    // any insert for that row.
                    decimal.TryParse(row[25].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out n_nullflag);

                    command.Parameters[0].Value = nr_nir;
                    command.Parameters[1].Value = nr_intrare;
                    command.Parameters[2].Value = gestiune;
                    command.Parameters[3].Value = den_gest;
                    command.Parameters[4].Value = cod;
                    // The parsed DateTime is passed as it is, without .Date, with the parameter
                    // typed DBDate.
                    command.Parameters[5].OleDbType = OleDbType.DBDate;
                    command.Parameters[5].Value = data;
                    command.Parameters[6].OleDbType = OleDbType.DBDate;
                    command.Parameters[6].Value = scadent;
                    command.Parameters[7].Value = tip;
                    command.Parameters[8].OleDbType = OleDbType.Decimal;
                    command.Parameters[8].Value = tvai;
                    command.Parameters[9].Value = cod_valuta;
                    command.Parameters[10].OleDbType = OleDbType.Decimal;
                    command.Parameters[10].Value = curs;
                    command.Parameters[11].Value = cod_art;
                    command.Parameters[12].Value = den_tip;
                    command.Parameters[13].Value = den_art;
                    command.Parameters[14].OleDbType = OleDbType.Decimal;
                    command.Parameters[14].Value = tva_art;
                    command.Parameters[15].Value = um;
                    command.Parameters[16].OleDbType = OleDbType.Decimal;
                    command.Parameters[16].Value = cantitate;
                    command.Parameters[17].OleDbType = OleDbType.Decimal;
                    command.Parameters[17].Value = valoare;
                    command.Parameters[18].OleDbType = OleDbType.Decimal;
                    command.Parameters[18].Value = taxa;
                    command.Parameters[19].OleDbType = OleDbType.Decimal;
                    command.Parameters[19].Value = comision;
                    command.Parameters[20].OleDbType = OleDbType.Decimal;
                    command.Parameters[20].Value = accize;
                    command.Parameters[21].OleDbType = OleDbType.Decimal;
                    command.Parameters[21].Value = tva;
                    command.Parameters[22].Value = cont;
                    command.Parameters[23].OleDbType = OleDbType.Decimal;
                    command.Parameters[23].Value = pret_vanz;
                    command.Parameters[24].Value = grupa;
                    command.Parameters[25].OleDbType = OleDbType.Decimal;
                    command.Parameters[25].Value = n_nullflag;

                    // One insert per row, with all 26 values taken from the current row.
                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Creates a 20-column table and inserts one record per row, so each row needs at least 20
        /// items. DATA (2) and SCADENT (3) are parsed as dates, and TVAI (5), CURS (7), TVA_ART
        /// (13), CANTITATE (15), VALOARE (16) and TVA (17) as invariant-culture decimals. The other
        /// twelve items are copied as text.
        /// </summary>
        public static void CreateAndInsertIesiriValuta(ArrayList array, string fileName)
        {
            using (OleDbConnection connection = new OleDbConnection(@"Provider=VFPOLEDB.1;Data Source=|DataDirectory|"))
            using (OleDbCommand command = new OleDbCommand("", connection))
            {
                // Numeric widths are 14 or 15 digits here instead of the 19 used in
                // CreateAndInsertIntrariValuta. DEN_TIP comes right after CURS, ahead of GESTIUNE.
                command.CommandText = "CREATE TABLE " + fileName + " ([NR_IESIRE] Char(16), "
                                    + "[COD] Char(8), "
                                    + "[DATA] Date, "
                                    + "[SCADENT] Date, "
                                    + "[TIP] Char(1), "
                                    + "[TVAI] Numeric(14,4), "
                                    + "[COD_VALUTA] Char(3), "
                                    + "[CURS] Numeric(15,4), "
                                    + "[DEN_TIP] Char(36), "
                                    + "[GESTIUNE] Char(4), "
                                    + "[DEN_GEST] Char(24), "
                                    + "[COD_ART] Char(16), "
                                    + "[DEN_ART] Char(60), "
                                    + "[TVA_ART] Numeric(4,2), "
                                    + "[UM] Char(5), "
                                    + "[CANTITATE] Numeric(14,3), "
                                    + "[VALOARE] Numeric(14,2), "
                                    + "[TVA] Numeric(14,2), "
                                    + "[CONT] Char(20), "
                                    + "[GRUPA] Char(16))";

                connection.Open();

                command.ExecuteNonQuery();

                // 20 placeholders split 11 and 9, in the same order as the parameters below.
                command.CommandText = "INSERT INTO " + fileName
                                        + "([NR_IESIRE], [COD], [DATA], [SCADENT], [TIP], [TVAI], [COD_VALUTA], [CURS], [DEN_TIP], [GESTIUNE], [DEN_GEST], "
                                        + "[COD_ART], [DEN_ART], [TVA_ART], [UM], [CANTITATE], [VALOARE], [TVA], [CONT], [GRUPA])"
                                        + " VALUES"
                                        + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " 
                                        + "?, ?, ?, ?, ?, ?, ?, ?, ?)";


                command.Parameters.Add(new OleDbParameter("NR_IESIRE", ""));
                command.Parameters.Add(new OleDbParameter("COD", ""));
                command.Parameters.Add(new OleDbParameter("DATA", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("SCADENT", new DateTime().Date));
                command.Parameters.Add(new OleDbParameter("TIP", ""));
                command.Parameters.Add(new OleDbParameter("TVAI", ""));
                command.Parameters.Add(new OleDbParameter("COD_VALUTA", ""));
                command.Parameters.Add(new OleDbParameter("CURS", ""));
                command.Parameters.Add(new OleDbParameter("DEN_TIP", ""));
                command.Parameters.Add(new OleDbParameter("GESTIUNE", ""));
                command.Parameters.Add(new OleDbParameter("DEN_GEST", ""));
                command.Parameters.Add(new OleDbParameter("COD_ART", ""));
                command.Parameters.Add(new OleDbParameter("DEN_ART", ""));
                command.Parameters.Add(new OleDbParameter("TVA_ART", ""));
                command.Parameters.Add(new OleDbParameter("UM", ""));
                command.Parameters.Add(new OleDbParameter("CANTITATE", ""));
                command.Parameters.Add(new OleDbParameter("VALOARE", ""));
                command.Parameters.Add(new OleDbParameter("TVA", ""));
                command.Parameters.Add(new OleDbParameter("CONT", ""));
                command.Parameters.Add(new OleDbParameter("GRUPA", ""));

                // Declared once and reassigned for every row. Failed parses still overwrite the
                // numeric and date variables, so nothing carries over between rows.
                string nr_iesire = "";
                string cod = "";
                DateTime data = DateTime.Now;
                DateTime scadent = DateTime.Now;
                string tip = "";
                decimal tvai = 0;
                string cod_valuta = "";
                decimal curs = 0;
                string den_tip = "";
                string gestiune = "";
                string den_gest = "";
                string cod_art = "";
                string den_art = "";
                decimal tva_art = 0;
                string um = "";
                decimal cantitate = 0;
                decimal valoare = 0;
                decimal tva = 0;
                string cont = "";
                string grupa = "";

                foreach (ArrayList row in array)
                {
                    nr_iesire = row[0].ToString();
                    cod = row[1].ToString();

                    // Items 2 and 3 are parsed as dates with the current culture.
                    DateTime.TryParse(row[2].ToString(), out data);
                    DateTime.TryParse(row[3].ToString(), out scadent);


                    tip = row[4].ToString();
                    decimal.TryParse(row[5].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tvai);
                    cod_valuta = row[6].ToString();
                    decimal.TryParse(row[7].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out curs);
                    den_tip = row[8].ToString();
                    gestiune = row[9].ToString();
                    den_gest = row[10].ToString();
                    cod_art = row[11].ToString();
                    den_art = row[12].ToString();
                    decimal.TryParse(row[13].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tva_art);
                    um = row[14].ToString();
                    decimal.TryParse(row[15].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out cantitate);
                    decimal.TryParse(row[16].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out valoare);
                    decimal.TryParse(row[17].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out tva);
                    cont = row[18].ToString();
                    // GRUPA is the last item, index 19.
                    grupa = row[19].ToString();

                    command.Parameters[0].Value = nr_iesire;
                    command.Parameters[1].Value = cod;
                    command.Parameters[2].OleDbType = OleDbType.DBDate;
                    command.Parameters[2].Value = data;
                    command.Parameters[3].OleDbType = OleDbType.DBDate;
                    command.Parameters[3].Value = scadent;
                    command.Parameters[4].Value = tip;
                    command.Parameters[5].OleDbType = OleDbType.Decimal;
                    command.Parameters[5].Value = tvai;
                    command.Parameters[6].Value = cod_valuta;
                    command.Parameters[7].OleDbType = OleDbType.Decimal;
                    command.Parameters[7].Value = curs;
                    command.Parameters[8].Value = den_tip;
                    command.Parameters[9].Value = gestiune;
                    command.Parameters[10].Value = den_gest;
                    command.Parameters[11].Value = cod_art;
                    command.Parameters[12].Value = den_art;
                    command.Parameters[13].OleDbType = OleDbType.Decimal;
                    command.Parameters[13].Value = tva_art;
                    command.Parameters[14].Value = um;
                    command.Parameters[15].OleDbType = OleDbType.Decimal;
                    command.Parameters[15].Value = cantitate;
                    command.Parameters[16].OleDbType = OleDbType.Decimal;
                    command.Parameters[16].Value = valoare;
                    command.Parameters[17].OleDbType = OleDbType.Decimal;
                    command.Parameters[17].Value = tva;
                    command.Parameters[18].Value = cont;
                    command.Parameters[19].Value = grupa;

                    // Inserts the row with the current parameter values.
                    command.ExecuteNonQuery();
                }

                connection.Close();
            }
        }
    }
}
