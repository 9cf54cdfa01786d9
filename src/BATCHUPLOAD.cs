/*
 * Reads rows of eighteen Oracle tables, limited to rows whose MANDANT column is '00', into one
 * DataSet. Each table goes to DataToXml.Convert2XML under "PhoneDB", and the combined set is
 * written to an XML drop file. A separate pair of drop files requests and reads back a file list.
 * BatchLoadIntexKeyTable drives the batch: it sets the shared today string, builds one
 * OracleCommand on one connection and calls the Read methods in turn; each overwrites the command
 * text, fills a fresh DataSet, renames its table and returns it. Readers swallow their own errors,
 * so a failed table drops out while the rest carry on, and today must be set before any EQ query
 * runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using INTEX.DataBase.Oracle2xml;

public static class BATCHUPLOAD
{
    /// <summary>
    /// Static field initializers run once, when the class is first touched, so tomorrow and
    /// yesterday keep that moment's local time for the life of the process instead of following the
    /// clock.
    /// </summary>
    public static System.DateTime tomorrow = DateTime.Now.AddDays(1);

    public static System.DateTime yesterday = DateTime.Now.AddDays(-1);

    /// <summary>
    /// Stays empty until BatchLoadIntexKeyTable stores yesterday in it as yyyyMMdd; every reader
    /// that honours the EQ option splices this string into its WHERE clause.
    /// </summary>
    public static string today = "";

    /// <summary>
    /// Returns the last num characters, found by starting num places from the end. Example:
    /// Right("003", 2) runs Substring(1, 2) and gives "03". If num is negative or larger than the
    /// length, or str is null, the exception is swallowed and str comes back as it was.
    /// </summary>
    public static string Right(string str, int num)
    {

        try
        {
            str = str.Substring(str.Length - num, num);
        }
        catch (System.Exception ex)
        {

        }
        return str;

    }
    /// <summary>
    /// Pads before cutting, so a short input still yields exactly num characters. Example:
    /// Left("AB", 4) becomes "AB" plus spaces, and Substring(0, 4) gives "AB  ". A null str
    /// concatenates as empty, so Left(null, 3) gives three spaces.
    /// </summary>
    public static string Left(string str, int num)
    {
        try
        {

            str = str + "                                                                                ";
            // Throws, and so returns the padded string uncut, only when num is negative or larger
            // than the padded length.
            str = str.Substring(0, num);

        }
        catch (System.Exception ex)
        {

        }
        return str;
    }

    /// <summary>
    /// Serializes the whole merged set to a fixed path as data only. Because the schema is left
    /// out, whatever reads the file must infer column types. WriteXml with a path replaces any file
    /// from an earlier run.
    /// </summary>
    public static void Upload(DataSet setnotify)
    {
        string filename = @"C:\IntexReport\PhoneDB\BatchLoadIntexKeyTable.TOSKY";
        // Any IO failure here is not caught, so it reaches BatchLoadIntexKeyTable and is rethrown
        // to its caller.
        setnotify.WriteXml(filename, System.Data.XmlWriteMode.IgnoreSchema);
    }

    /// <summary>
    /// Deletes the old list first so that a stale file cannot be read back, asks the cloud drive
    /// through ReadSkydrive and waits up to 30 seconds for its new list. If none comes, ReadXml
    /// throws, the exception is swallowed, and an empty DataSet comes back.
    /// </summary>
    public static DataSet GetSkyDriveFileList()
    {
        DataSet ds = new DataSet();
        DataSet setlist = new DataSet();
        try
        {
            string filename = @"C:\IntexReport\PhoneDB\SkyFileList.xml";

            if (System.IO.File.Exists(filename) == true)
            {
                System.IO.File.Delete(filename);
            }

            //Call My Local Directory
            ReadSkydrive();
            // The existence check runs before each sleep, so a file that is already there when
            // ReadSkydrive returns ends the wait with no delay at all.
            for (int wait = 0; wait < 300 && System.IO.File.Exists(filename) == false; wait++)
            {
                System.Threading.Thread.Sleep(100);
            }

            ds.ReadXml(filename);
            // The merge runs only after ReadXml has finished, so a read that fails leaves setlist
            // empty rather than half filled.
            setlist.Merge(ds);

        }
        catch (System.Exception ex)
        {

        }

        return setlist;
    }

    /// <summary>
    /// Writes an empty DataSet, which still produces a file holding just the DataSet's root
    /// element; the presence of this file under its fixed name is the request. A failure to write
    /// is swallowed, and GetSkyDriveFileList then simply waits out its poll.
    /// </summary>
    private static void ReadSkydrive()
    {
        try
        {
            DataSet mytable = new DataSet();
            string filename = @"C:\IntexReport\PhoneDB\ReadSkydrive.TOSKY";
            mytable.WriteXml(filename, System.Data.XmlWriteMode.IgnoreSchema);

        }
        catch (System.Exception ex)
        {

        }

    }

    /// <summary>
    /// The option is passed on to every reader: "LE" reads all rows, "EQ" only the rows created or
    /// changed since today. The rows of every table are gathered, uploaded and returned. A failed
    /// upload is passed on to the caller.
    /// </summary>
    public static DataSet BatchLoadIntexKeyTable(string option = "LE")
    {
        // Builds yyyyMMdd from yesterday by left padding month and day with "00" and keeping the
        // last two digits. Example: month 3 gives "003", and Right keeps "03"; day 15 gives
        // "0015", and Right keeps "15". Because yesterday is fixed when the type is initialized,
        // later calls in the same process reuse the same date.
        today = yesterday.Year.ToString() + Right("00" + yesterday.Month.ToString(), 2) + Right("00" + yesterday.Day.ToString(), 2);
        OracleCommand cmd = new OracleCommand();
        cmd.CommandType = CommandType.Text;
        // The connection is never opened here. OracleDataAdapter.Fill opens a closed connection
        // itself and closes it again afterwards, so each reader opens and closes this one
        // connection object in turn.
        cmd.Connection = new OracleConnection("user id=intex;data source=intex1;password=<password>;Unicode=True;Persist Security Info=True;");
        DataSet setnotify = new DataSet();
        try
        {
             

            //Call Data

            setnotify.Merge(ReadKDSTAMM(cmd, option));
            // The calls must run one after another because they all rewrite the same cmd. Each
            // returns a DataSet holding at most one renamed table, and Merge adds it under that
            // name, so setnotify ends with one table for each reader that succeeded. A reader that
            // failed adds nothing.
            setnotify.Merge(ReadVAART(cmd, option));
            setnotify.Merge(ReadVAFARBEN(cmd, option));
            setnotify.Merge(ReadWBDAT(cmd, option));
            setnotify.Merge(ReadGPBST(cmd, option));
            setnotify.Merge(ReadVKPOS(cmd, option));
            setnotify.Merge(ReadVKKOPF(cmd, option));
            setnotify.Merge(ReadWASTAMM(cmd, option));
            setnotify.Merge(ReadWAFARBEN(cmd, option));
            setnotify.Merge(ReadWDECK(cmd, option));
            setnotify.Merge(ReadABAUFM(cmd, option));
            setnotify.Merge(ReadABPOS(cmd, option));
            setnotify.Merge(ReadABFOLGE(cmd, option));
            setnotify.Merge(ReadBAAUF(cmd, option));
            setnotify.Merge(ReadGAAUF(cmd, option));
            setnotify.Merge(ReadGSDAT(cmd, option));
            setnotify.Merge(ReadGSCOLOR(cmd, option));
            setnotify.Merge(ReadLIEFDAT(cmd, option));

            // Upload runs only after all eighteen merges. The readers catch their own exceptions,
            // so the file is written even when some tables are missing from the set.
            Upload(setnotify);

        }
        catch (System.Exception ex)
        {
            // A bare throw rethrows the original exception with its stack trace intact.
            throw;
        }

        return setnotify;
    }

    /// <summary>
    /// Reads ABAUFM. The query builds MAINKEY by joining six key columns, and adds a Photo column;
    /// because Replace strips spaces from the constant 'YES', Photo is the literal YES on every
    /// row. The filled table is renamed, passed to Convert2XML with its key column names, and
    /// merged into a fresh set that is returned. Any failure returns that set empty.
    /// </summary>
    private static DataSet ReadABAUFM(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "ABAUFM";

        try
        {

            // Oracle's || joins values with no separator and treats NULL as an empty string.
            // Example: ABAMANDANT '00', ABAAUFTYP 'A' and ABAAUFKRS '7' begin MAINKEY as '00A7'.
            cmd.CommandText = "SELECT ABAMANDANT||ABAAUFTYP||ABAAUFKRS||ABAAUFLFD||ABAAUFPOS||ABAAPOS AS MAINKEY, " +
    "ABAMANDANT,ABAAUFTYP,ABAAUFKRS,ABAAUFLFD,ABAAUFPOS,ABAAPOS,ABAVKAUFTYP,ABAVKAUFKRS,ABAVKAUFLFD,ABAVKAUFPOS," +
    "ABAVKUPOS,ABAKUNDNR,Replace('YES',' ','') AS Photo "+
    "FROM ABAUFM WHERE ABAMANDANT='00'";

            if (option == "EQ")
            {
                // The date goes in without quotes, as an eight-digit yyyyMMdd literal. The
                // parentheses keep the OR inside the EQ condition, so the MANDANT='00' filter
                // still applies to both branches.
                cmd.CommandText = cmd.CommandText + " AND (ABAAENDDAT>=" + today + " OR ABANEUDAT>=" + today + ")";
            }


            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                // Renaming matters because Fill names its table "Table", and every reader would
                // otherwise merge into that same name in the caller's set.
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("ABAMANDANT");
            keylist.Add("ABAAUFTYP");
            keylist.Add("ABAAUFKRS");
            keylist.Add("ABAAUFLFD");
            keylist.Add("ABAAUFPOS");
            keylist.Add("ABAAPOS");
            // Tables[0] is read even when the guard above found no table; in that case the index
            // throws, the catch takes over, and the method returns an empty set.
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            // setnotify starts empty, so after this merge it holds just the renamed ABAUFM table.
            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads ABFOLGE the same way as ABAUFM. MAINKEY and keylist use the same five columns, and
    /// Photo is again the literal YES.
    /// </summary>
    private static DataSet ReadABFOLGE(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "ABFOLGE";

        try
        {

            cmd.CommandText = "SELECT ABFMANDANT||ABFAUFKRS||ABFAUFLFD||ABFAUFPOS||ABFAFOLGE AS MAINKEY, ABFMANDANT,ABFAUFKRS,ABFAUFLFD,ABFAUFPOS,ABFAFOLGE,ABFAGANG,ABFBZAGANG,ABFSOLLSTART,ABFSOLLDAT "+
    ",Replace('YES',' ','') AS Photo "+
    "FROM ABFOLGE WHERE ABFMANDANT='00'";

            if (option == "EQ")
            {
                // In EQ mode, keeps rows whose ABFAENDDAT or ABFNEUDAT is on or after the date
                // held in today.
                cmd.CommandText = cmd.CommandText + " AND (ABFAENDDAT>=" + today + " OR ABFNEUDAT>=" + today + ")";
            }


            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("ABFMANDANT");
            keylist.Add("ABFAUFKRS");
            keylist.Add("ABFAUFLFD");
            keylist.Add("ABFAUFPOS");
            keylist.Add("ABFAFOLGE");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads ABPOS with a four-column key. It includes the eight ABPSOLLMENGE columns and
    /// ABPNEUDAT, which also appears in the EQ filter.
    /// </summary>
    private static DataSet ReadABPOS(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "ABPOS";

        try
        {

            cmd.CommandText = "SELECT ABPMANDANT||ABPAUFKRS||ABPAUFLFD||ABPAUFPOS AS MAINKEY,ABPMANDANT,ABPAUFKRS,ABPAUFLFD,ABPAUFPOS,ABPWAKZ,ABPART,ABPVAR,ABPFARBE" +
    ",ABPSOLLMENGE1,ABPSOLLMENGE2,ABPSOLLMENGE3,ABPSOLLMENGE4,ABPSOLLMENGE5,ABPSOLLMENGE6,ABPSOLLMENGE7,ABPSOLLMENGE8,ABPLIEFDAT,ABPSTARTDAT" +
    ", ABPNEUDAT ,Replace('YES',' ','') AS Photo "+
    "FROM ABPOS WHERE ABPMANDANT='00'";

            if (option == "EQ")
            {
                // Either change column or creation column on or after today is enough for a row to
                // pass, since the two tests are joined by OR.
                cmd.CommandText = cmd.CommandText + " AND (ABPAENDDAT>=" + today + " OR ABPNEUDAT>=" + today + ")";
            }


            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("ABPMANDANT");
            keylist.Add("ABPAUFKRS");
            keylist.Add("ABPAUFLFD");
            keylist.Add("ABPAUFPOS");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads BAAUF. MAINKEY and keylist share the same six columns; BAAUFTYP is selected only as
    /// data, next to the seven BAMTR and BAANZ column pairs.
    /// </summary>
    private static DataSet ReadBAAUF(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "BAAUF";

        try
        {

            cmd.CommandText = "SELECT BAMANDANT||BAAUFKRS||BAAUFLFD||BAAUFPOS||BASA||BAPOS AS MAINKEY,  BAMANDANT,BAAUFTYP,BAAUFKRS,BAAUFLFD,BAAUFPOS,BASA,BAPOS"+
    ",BAAFOLGE,BADATVON,BAKART,BAKVAR,BAKFARBE,BAMTR1,BAANZ1,BAMTR2,BAANZ2" +
    ",BAMTR3,BAANZ3,BAMTR4,BAANZ4,BAMTR5,BAANZ5,BAMTR6,BAANZ6 ,BAMTR7,BAANZ7 ,Replace('YES',' ','') AS Photo "+
    "FROM BAAUF WHERE BAMANDANT='00'";

            if (option == "EQ")
            {
                // Same EQ rule, using BAAENDDAT and BANEUDAT.
                cmd.CommandText = cmd.CommandText + " AND (BAAENDDAT>=" + today + " OR BANEUDAT>=" + today + ")";
            }


            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("BAMANDANT");
            keylist.Add("BAAUFKRS");
            keylist.Add("BAAUFLFD");
            keylist.Add("BAAUFPOS");
            keylist.Add("BASA");
            keylist.Add("BAPOS");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads GAAUF, keyed by six columns, with article, variant, colour and the seven GAKG columns;
    /// Photo is the literal YES.
    /// </summary>
    private static DataSet ReadGAAUF(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "GAAUF";

        try
        {

            cmd.CommandText = "SELECT GAMANDANT||GAAUFKRS||GAAUFLFD||GAAUFPOS||GASA||GAPOS AS MAINKEY, GAMANDANT,GAAUFKRS,GAAUFLFD,GAAUFPOS,GASA,GAPOS,GAART,GAVAR,GAFARBE,GAKG1,GAKG2,GAKG3,GAKG4,GAKG5,GAKG6,GAKG7" +
    ",Replace('YES',' ','') AS Photo "+
    " FROM GAAUF WHERE GAMANDANT='00'";

            if (option == "EQ")
            {
                // EQ uses GAAENDDAT and GANEUDAT, compared against today.
                cmd.CommandText = cmd.CommandText + " AND (GAAENDDAT>=" + today + " OR GANEUDAT>=" + today + ")";
            }


            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("GAMANDANT");
            keylist.Add("GAAUFKRS");
            keylist.Add("GAAUFLFD");
            keylist.Add("GAAUFPOS");
            keylist.Add("GASA");
            keylist.Add("GAPOS");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads GSCOLOR, keyed by mandant, article, variant and colour column, plus GSCBEZ; Photo is
    /// the literal YES.
    /// </summary>
    private static DataSet ReadGSCOLOR(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "GSCOLOR";

        try
        {

            cmd.CommandText = "SELECT GSCMANDANT||GSCART||GSCVAR||GSCFARBE AS MAINKEY, " +
    "GSCMANDANT,GSCART,GSCVAR,GSCFARBE, GSCBEZ ,Replace('YES',' ','') AS Photo " +
    "FROM GSCOLOR WHERE GSCMANDANT='00'";

            if (option == "EQ")
            {
                // In EQ mode the filter uses the GSC-prefixed change and creation columns.
                cmd.CommandText = cmd.CommandText + " AND (GSCAENDDAT>=" + today + " OR GSCNEUDAT>=" + today + ")";
            }


            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("GSCMANDANT");
            keylist.Add("GSCART");
            keylist.Add("GSCVAR");
            keylist.Add("GSCFARBE");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads GSDAT, keyed by three columns. Photo sits in the middle of the select list; DataSet
    /// columns keep the order of that list.
    /// </summary>
    private static DataSet ReadGSDAT(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "GSDAT";

        try
        {

            cmd.CommandText = "SELECT GSMANDANT||GSART||GSVAR AS MAINKEY, " +
    "GSMANDANT,GSART,GSVAR,GSHANDLNR,GSGARNBEZ,GSNUMART,Replace('YES',' ','') AS Photo,GSGARNNR,GSFACH,GSRECHNUM,GSRECHNR " +
    "FROM GSDAT WHERE GSMANDANT='00'";

            if (option == "EQ")
            {
                // EQ filter on GSAENDDAT and GSNEUDAT.
                cmd.CommandText = cmd.CommandText + " AND (GSAENDDAT>=" + today + " OR GSNEUDAT>=" + today + ")";
            }


            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("GSMANDANT");
            keylist.Add("GSART");
            keylist.Add("GSVAR");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads GPBST, keyed by five columns, including GPBPARTIE and GPBPARTIEKZ, and returns
    /// GPBBSTKGG with article, variant and colour.
    /// </summary>
    private static DataSet ReadGPBST(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "GPBST";

        try
        {

            cmd.CommandText = "SELECT GPBMANDANT||GPBPARTIE||GPBPARTIEKZ||GPBLO||GPBLB AS MAINKEY,GPBMANDANT,GPBPARTIE,GPBPARTIEKZ,GPBLO,GPBLB,GPBART,GPBVAR,GPBFARBE,GPBBSTKGG" +
    ",Replace('YES',' ','') AS Photo "+
    "FROM GPBST WHERE GPBMANDANT='00'";


            if (option == "EQ")
            {
                // The creation date is tested first here, but with OR the order does not change
                // which rows pass.
                cmd.CommandText = cmd.CommandText + " AND (GPBNEUDAT>=" + today + " OR GPBAENDDAT>=" + today + ")";
            }


            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("GPBMANDANT");
            keylist.Add("GPBPARTIE");
            keylist.Add("GPBPARTIEKZ");
            keylist.Add("GPBLO");
            keylist.Add("GPBLB");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads KDSTAMM, keyed by KDMANDANT and KDKUNDNR. Unlike most readers, Photo is derived from
    /// data: KDKUNDNA with every space removed, so 'AB C ' becomes 'ABC'.
    /// </summary>
    private static DataSet ReadKDSTAMM(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "KDSTAMM";

        try
        {


            cmd.CommandText = "SELECT KDMANDANT||KDKUNDNR AS MAINKEY,KDMANDANT,KDKUNDNR,KDKUNDNA,KDABCKL,KDNAME1,KDKNAME,KDNAME2,KDSTRASSE1,KDSTRASSE2,KDTEL,KDMAILADR" +
                ",Replace(KDKUNDNA,' ','') AS Photo FROM KDSTAMM WHERE KDMANDANT='00'";

            if (option == "EQ")
            {
                // This table's date columns are named KDAEND and KDNEUD rather than the ...AENDDAT
                // and ...NEUDAT pattern.
                cmd.CommandText = cmd.CommandText + " AND (KDAEND>=" + today + " OR KDNEUD>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("KDMANDANT");
            keylist.Add("KDKUNDNR");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads LIEFDAT, keyed by LSMANDANT and LSLIEFNR. It returns names, address, country,
    /// postcode, place, telex and mail columns; Photo is the literal YES.
    /// </summary>
    private static DataSet ReadLIEFDAT(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "LIEFDAT";

        try
        {

            cmd.CommandText = "SELECT LSMANDANT||LSLIEFNR AS MAINKEY,  LSMANDANT,LSLIEFNR,LSLIEFNA,LSNAME1,LSNAME2,LSSTRASSE1,LSLAND,LSPLZ,LSORT,LSTELEX,LSMAILADR " +
    ",Replace('YES',' ','') AS Photo "+
    "FROM LIEFDAT WHERE LSMANDANT='00'";

            if (option == "EQ")
            {
                // EQ uses LSAEND and LSNEUD.
                cmd.CommandText = cmd.CommandText + " AND (LSAEND>=" + today + " OR LSNEUD>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("LSMANDANT");
            keylist.Add("LSLIEFNR");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads VAART, keyed by three columns. Photo is VAAART with its spaces removed, so 'X 12'
    /// gives 'X12'.
    /// </summary>
    private static DataSet ReadVAART(OracleCommand cmd, string option = "LE")
    {

        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "VAART";

        try
        {

            cmd.CommandText = "SELECT VAAMANDANT||VAAKOLL||VAAART AS MAINKEY,VAAMANDANT,VAAKOLL,VAAART,VAABEZ,VAABRTVON,VAAMEBRT,VAADART,VAADVAR,Replace(VAAART,' ','') AS Photo FROM VAART WHERE VAAMANDANT='00'";

            if (option == "EQ")
            {
                // EQ filter on VAAAENDDAT and VAANEUDAT.
                cmd.CommandText = cmd.CommandText + " AND (VAAAENDDAT>=" + today + " OR VAANEUDAT>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("VAAMANDANT");
            keylist.Add("VAAKOLL");
            keylist.Add("VAAART");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads VAFARBEN, keyed by four columns. Photo joins VAFART and VAFFARBE with a hyphen and
    /// then strips spaces from the whole result, so 'X 1' and ' R' give 'X1-R'.
    /// </summary>
    private static DataSet ReadVAFARBEN(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "VAFARBEN";

        try
        {

            cmd.CommandText = "SELECT VAFMANDANT||VAFKOLL||VAFART||VAFFARBE AS MAINKEY,VAFMANDANT,VAFKOLL,VAFART,VAFFARBE,VAFBEZ,VAFFFARBE,VAFCOLORIT,VAFBESCHICH" +
    ",Replace(VAFART||'-'||VAFFARBE,' ','') AS Photo "+
    "FROM VAFARBEN WHERE VAFMANDANT='00'";

            if (option == "EQ")
            {
                // EQ filter on VAFAENDDAT and VAFNEUDAT.
                cmd.CommandText = cmd.CommandText + " AND (VAFAENDDAT>=" + today + " OR VAFNEUDAT>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("VAFMANDANT");
            keylist.Add("VAFKOLL");
            keylist.Add("VAFART");
            keylist.Add("VAFFARBE");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads VKKOPF, keyed by three columns. Besides the MANDANT filter, rows with VKKSA equal to
    /// 'AJ' are left out; under SQL null rules, rows whose VKKSA is NULL also fail the &lt;&gt;
    /// test and are left out. Photo is VKKKUNDNR without spaces.
    /// </summary>
    private static DataSet ReadVKKOPF(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "VKKOPF";

        try
        {


            cmd.CommandText = "SELECT VKKMANDANT||VKKAUFKRS||VKKAUFLFD AS MAINKEY, VKKMANDANT,VKKAUFKRS,VKKAUFLFD,VKKNEUDAT,VKKKUNDNR,VKKSACHBE " +
    ",Replace(VKKKUNDNR,' ','') AS Photo "+
    "FROM VKKOPF WHERE   VKKMANDANT='00'  AND VKKSA<>'AJ' ";

            if (option == "EQ")
            {
                // The base text ends in a space, so the appended AND clause still parses.
                cmd.CommandText = cmd.CommandText + " AND (VKKAENDDAT>=" + today + " OR VKKNEUDAT>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;

            }
            ArrayList keylist = new ArrayList();
            keylist.Add("VKKMANDANT");
            keylist.Add("VKKAUFKRS");
            keylist.Add("VKKAUFLFD");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads VKPOS, keyed by four columns, with the same VKPSA&lt;&gt;'AJ' exclusion as VKKOPF.
    /// Photo is VKPART and VKPFARBE joined by a hyphen, with spaces stripped.
    /// </summary>
    private static DataSet ReadVKPOS(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "VKPOS";

        try
        {

            cmd.CommandText = "SELECT VKPMANDANT||VKPAUFKRS||VKPAUFLFD||VKPAUFPOS AS MAINKEY, VKPMANDANT,VKPAUFKRS, VKPAUFLFD,VKPAUFPOS,VKPNEUDAT,VKPKUNDNR,VKPKOLL" +
    ",VKPARTST,VKPART,VKPFARBE,VKPMENGE1,VKPMENGE2,VKPRESERV,VKPZUGET,VKPFREIGE,VKPGAUFBEST" +
    ",VKPKOMMISS,VKPFAKT,VKPVERS,VKPEINGET,VKPOFFEN,VKPMEEH, VKPLIEFTERM" +
    ",Replace(VKPART||'-'||VKPFARBE,' ','') AS Photo "+
    "FROM VKPOS WHERE VKPMANDANT='00' AND VKPSA<>'AJ' ";

            if (option == "EQ")
            {
                // EQ compares VKPNEUDAT and VKPPAENDDAT against today.
                cmd.CommandText = cmd.CommandText + " AND (VKPNEUDAT>=" + today + " OR VKPPAENDDAT>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("VKPMANDANT");
            keylist.Add("VKPAUFKRS");
            keylist.Add("VKPAUFLFD");
            keylist.Add("VKPAUFPOS");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads WAFARBEN with a seven-column key that matches MAINKEY column for column. Photo is
    /// WAFART and WAFVAR joined by a hyphen, with spaces stripped.
    /// </summary>
    private static DataSet ReadWAFARBEN(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "WAFARBEN";

        try
        {

            cmd.CommandText = "SELECT WAFMANDANT||WAFKUNDNR||WAFART||WAFVAR||WAFZUART||WAFZUSATZ||WAFCOLORIT AS MAINKEY, WAFMANDANT,WAFKUNDNR,WAFART,WAFVAR"+
    ",WAFZUART,WAFZUSATZ,WAFCOLORIT,WAFBEZ ,Replace(WAFART||'-'||WAFVAR,' ','') AS Photo "+
    "FROM WAFARBEN WHERE WAFMANDANT='00'";

            if (option == "EQ")
            {
                // EQ filter on WAFAENDDAT and WAFNEUDAT.
                cmd.CommandText = cmd.CommandText + " AND (WAFAENDDAT>=" + today + " OR WAFNEUDAT>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("WAFMANDANT");
            keylist.Add("WAFKUNDNR");
            keylist.Add("WAFART");
            keylist.Add("WAFVAR");
            keylist.Add("WAFZUART");
            keylist.Add("WAFZUSATZ");
            keylist.Add("WAFCOLORIT");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads WASTAMM. Photo is WAART and WAVAR joined by a hyphen, with spaces stripped. The
    /// keylist passed to Convert2XML names WAMANDANT, WAART and WAVAR.
    /// </summary>
    private static DataSet ReadWASTAMM(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "WASTAMM";

        try
        {


            cmd.CommandText = "SELECT WAMANDANT||WAWERK||WAABT||WAKUNDNR||WAART||WAVAR AS MAINKEY, WAMANDANT,WAART,WAVAR,WANEUB,WANEUD,WABEZ,WAFDDIM,WARWBRT,WARGRQM" +
    ",WARFDDIK,WARFDDIS,WABIND,WAFGRLFD,WAFFDDIK,WAFFDDIS,WAFDDIM,WAFBRTL,WAFGRQM,WABEZ" +
    ",WAFBEM,WAFILLER2, WADART,WADVAR ,Replace(WAART||'-'||WAVAR,' ','') AS Photo " +
    "FROM WASTAMM WHERE WAMANDANT='00'";


            if (option == "EQ")
            {
                // EQ uses WAAEND and WANEUD.
                cmd.CommandText = cmd.CommandText + " AND (WAAEND>=" + today + " OR WANEUD>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("WAMANDANT");
            keylist.Add("WAART");
            keylist.Add("WAVAR");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads WBDAT, keyed by three columns. Photo joins article, colour and variant with hyphens in
    /// that order, so 'A', 'B' and 'C' give 'A-B-C'.
    /// </summary>
    private static DataSet ReadWBDAT(OracleCommand cmd, string option = "LE")
    {
        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "WBDAT";

        try
        {

            cmd.CommandText = "SELECT WBMANDANT||WBRWKRS||WBRWLFD AS MAINKEY,WBMANDANT,WBRWKRS,WBRWLFD,WBWAKZ,WBART,WBVAR,WBCOLORIT,WBFARBE,WBBESCHICH,WBEINLO,WBZUSTAND,WBSTK,WBMTR " +
    ",Replace(WBART||'-'||WBFARBE||'-'||WBVAR,' ','') AS Photo "+
    "FROM WBDAT WHERE WBMANDANT='00'";


            if (option == "EQ")
            {
                // EQ filter on WBAENDDAT and WBNEUDAT.
                cmd.CommandText = cmd.CommandText + " AND (WBAENDDAT>=" + today + " OR WBNEUDAT>=" + today + ")";
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("WBMANDANT");
            keylist.Add("WBRWKRS");
            keylist.Add("WBRWLFD");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            setnotify.Merge(datasource);

        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    /// <summary>
    /// Reads WDECK with a seven-column key that matches MAINKEY. Photo joins WDART, WDFARBE and
    /// WDVAR with hyphens and strips spaces.
    /// </summary>
    private static DataSet ReadWDECK(OracleCommand cmd, string option = "LE")
    {

        DataSet datasource = new DataSet();
        DataSet setnotify = new DataSet();
        string TableName = "WDECK";

        try
        {


            cmd.CommandText = "SELECT WDMANDANT||WDSA||WDAUFKRS||WDAUFLFD||WDAUFPOS||WDTYP||WDUPOS AS MAINKEY, WDMANDANT,WDSA,WDAUFKRS,WDAUFLFD,WDAUFPOS,WDTYP,WDUPOS" +
    ",WDWAKZ,WDART,WDDESS,WDCOLORIT,WDFARBE,WDBESCHICH,WDVAR,WDDAT,WDPRART,WDPRVAR,WDBEDARF,WDZUGET,WDRESERV,WDLO" +
    ",Replace(WDART||'-'||WDFARBE||'-'||WDVAR,' ','') AS Photo "+
    "FROM WDECK WHERE WDMANDANT='00'";

            if (option == "EQ")
            {
            }

            OracleDataAdapter adapter = new OracleDataAdapter(cmd);
            adapter.Fill(datasource);
            if (datasource.Tables.Count > 0)
            {
                // As in the other readers, renaming to WDECK keeps this table separate when the
                // caller merges all results.
                datasource.Tables[0].TableName = TableName;
            }
            ArrayList keylist = new ArrayList();
            keylist.Add("WDMANDANT");
            keylist.Add("WDSA");
            keylist.Add("WDAUFKRS");
            keylist.Add("WDAUFLFD");
            keylist.Add("WDAUFPOS");
            keylist.Add("WDTYP");
            keylist.Add("WDUPOS");
            DataToXml.Convert2XML("PhoneDB", datasource.Tables[0], TableName, keylist, true, false);

            // This is the last table in the caller's merge order, so its result is added just
            // before ABAUFM's.
            setnotify.Merge(datasource);


        }
        catch (System.Exception ex)
        {

        }
        return setnotify;
    }

    private static void StartUpload()
    {
        try
        {

        }
        catch (System.Exception ex)
        {

        }
    }
}
