/*
 * Covers the BATCHUPLOAD export and upload path through the PhoneDB XML files, the file handshake
 * that fetches the cloud drive's file list, and the Left/Right padding helpers. xUnit builds a new
 * instance of the class for each test and disposes it afterwards. The constructor and Dispose
 * therefore bracket every test: the working directory is switched, a fresh database is created,
 * and everything is deleted again.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Xunit;

// The PhoneDB paths are relative on Linux, so every test runs in a working directory of its own,
// one after another (one class), with intex1.db made from stubs/intex1.sql.
public class BatchUploadTests : IDisposable
{
    /// <summary>
    /// The eighteen tables each export is expected to write and return; the incremental test also
    /// checks that the returned set holds exactly this many tables.
    /// </summary>
    private static readonly string[] Tables = { "KDSTAMM", "VAART", "VAFARBEN", "WBDAT", "GPBST", "VKPOS", "VKKOPF", "WASTAMM", "WAFARBEN",
        "WDECK", "ABAUFM", "ABPOS", "ABFOLGE", "BAAUF", "GAAUF", "GSDAT", "GSCOLOR", "LIEFDAT" };
    /// <summary>
    /// On Linux the backslashes are not separators, so each PhoneDB path is a single file name
    /// inside the current working directory.
    /// </summary>
    private const string PhoneDB = @"C:\IntexReport\PhoneDB\";
    /// <summary>
    /// Read before the constructor changes the working directory, so Dispose can restore it.
    /// </summary>
    private readonly string home = Environment.CurrentDirectory;
    private readonly string work = Directory.CreateTempSubdirectory().FullName;

    public BatchUploadTests()
    {
        // This must come before Execute, because the SQLite connection strings here and in
        // OracleDataAdapter.Fill name their database files relative to the working directory.
        Environment.CurrentDirectory = work;
        Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "intex1.sql")));
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = home;
        // The directory is deleted only after it has stopped being the current one, taking the
        // database and every PhoneDB file with it.
        Directory.Delete(work, true);
    }

    /// <summary>
    /// Runs one SQL statement against intex1.db, binding values[0], values[1] and so on to $0, $1
    /// and so on. With pooling off, the file is released when the connection is disposed.
    /// </summary>
    private static void Execute(string sql, params object[] values)
    {
        using (SqliteConnection connection = new SqliteConnection("Data Source=intex1.db;Pooling=False"))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("$" + i, values[i]);
            }
            command.ExecuteNonQuery();
        }
    }

    private static DataSet ReadPhoneDB(string name)
    {
        DataSet set = new DataSet();
        // With no schema in the file, ReadXml infers the tables and columns from the elements.
        set.ReadXml(PhoneDB + name);
        return set;
    }

    [Fact]
    public void FullExportWritesEachTableWithTheClient00RowsOnceEach()
    {
        // A first full export creates the PhoneDB files, so the second run must replace rows by
        // key rather than add them again.
        BATCHUPLOAD.BatchLoadIntexKeyTable();
        DataSet returned = BATCHUPLOAD.BatchLoadIntexKeyTable("LE");

        DataSet uploaded = ReadPhoneDB("BatchLoadIntexKeyTable.TOSKY");
        foreach (string name in Tables)
        {
            DataTable table = ReadPhoneDB(name + ".xml").Tables[name];
            Assert.Equal(2, table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                Assert.StartsWith("00", (string)row["MAINKEY"]);
            }
            // What was read: WASTAMM's three rows, repeated key and all.
            int read = name == "WASTAMM" ? 3 : 2;
            // The returned set and the uploaded TOSKY file both hold what was read, not what was
            // merged.
            Assert.Equal(read, returned.Tables[name].Rows.Count);
            Assert.Equal(read, uploaded.Tables[name].Rows.Count);
        }
        // WASTAMM's three client '00' rows hold two keys; the later row of the repeated key stays.
        Assert.Equal("Popeline Werk 2", ReadPhoneDB("WASTAMM.xml").Tables[0].Rows[0]["WABEZ"]);
    }

    [Fact]
    public void IncrementalExportReadsTheChangedAndNewRowsAndMergesThemIntoThePhoneDBFiles()
    {
        BATCHUPLOAD.BatchLoadIntexKeyTable();
        // Today's date as an eight-digit yyyyMMdd number, written into KDAEND and KDNEUD so that
        // the EQ run picks up these two rows.
        int today = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
        Execute("UPDATE KDSTAMM SET KDNAME1=$0, KDAEND=$1 WHERE KDMANDANT='00' AND KDKUNDNR=$2", "Mueller & Sohn", today, "00001");
        Execute("INSERT INTO KDSTAMM (KDMANDANT, KDKUNDNR, KDKUNDNA, KDNEUD) VALUES ('00', $0, $1, $2)", "00003", "NEU", today);

        DataSet returned = BATCHUPLOAD.BatchLoadIntexKeyTable("EQ");

        Assert.Equal(Tables.Length, returned.Tables.Count);
        foreach (DataTable table in returned.Tables)
        {
            // KDSTAMM returns the updated and the inserted customer; WDECK is expected to return
            // two rows as well, and every other table none.
            int expected = table.TableName == "KDSTAMM" || table.TableName == "WDECK" ? 2 : 0;
            Assert.Equal(expected, table.Rows.Count);
        }
        Assert.Equal(new[] { "00001", "00003" }, Array.ConvertAll(returned.Tables["KDSTAMM"].Select(), row => (string)row["KDKUNDNR"]));
        DataTable merged = ReadPhoneDB("KDSTAMM.xml").Tables[0];
        // Sorted by KDKUNDNR: 00001 carries the new name, the untouched second row survives the
        // merge, and 00003 has no KDNAME1, so its DBNull prints as "".
        Assert.Equal(new[] { "Mueller & Sohn", "Weber GmbH", "" }, Array.ConvertAll(merged.Select("", "KDKUNDNR"), row => row["KDNAME1"].ToString()));
        Assert.Equal("NEU", merged.Select("KDKUNDNR='00003'")[0]["KDKUNDNA"]);
    }

    [Fact]
    public void TableMissingFromTheDatabaseLeavesTheOtherExports()
    {
        // Without GSCOLOR, that table's query fails.
        Execute("DROP TABLE GSCOLOR");

        BATCHUPLOAD.BatchLoadIntexKeyTable();

        foreach (string name in Tables)
        {
            Assert.Equal(name != "GSCOLOR", File.Exists(PhoneDB + name + ".xml"));
        }
    }

    [Fact]
    public void GetSkyDriveFileListReturnsTheCloudDrivesAnswerToItsRequest()
    {
        // A stale list is written first, so the test fails if the method returns this file without
        // waiting for a fresh answer.
        File.WriteAllText(PhoneDB + "SkyFileList.xml", "<NewDataSet><File><Name>stale.xml</Name></File></NewDataSet>");
        // Acts as the cloud drive: it waits for the ReadSkydrive.TOSKY request, then writes the
        // new list after a delay.
        Task cloudDrive = Task.Run(() =>
        {
            while (File.Exists(PhoneDB + "ReadSkydrive.TOSKY") == false)
            {
                Thread.Sleep(50);
            }
            Thread.Sleep(500);
            File.WriteAllText(PhoneDB + "SkyFileList.xml", "<NewDataSet><File><Name>KDSTAMM.xml</Name><Length>915</Length></File>"
                + "<File><Name>VAART.xml</Name><Length>674</Length></File></NewDataSet>");
        });

        DataSet list = BATCHUPLOAD.GetSkyDriveFileList();

        // Wait rethrows any exception raised inside the task.
        cloudDrive.Wait();
        Assert.Equal(new[] { "KDSTAMM.xml", "VAART.xml" }, Array.ConvertAll(list.Tables["File"].Select(), row => (string)row["Name"]));
    }

    [Fact]
    public void UploadWritesRowsWithoutSchemaAndReplacesTheEarlierFile()
    {
        DataSet first = new DataSet();
        first.Tables.Add("First").Columns.Add("Name");
        first.Tables[0].Rows.Add("one");
        DataSet second = new DataSet();
        second.Tables.Add("Second").Columns.Add("Name");
        second.Tables[0].Rows.Add("two");

        // The second upload must overwrite the first file, not append to it.
        BATCHUPLOAD.Upload(first);
        BATCHUPLOAD.Upload(second);

        string text = File.ReadAllText(PhoneDB + "BatchLoadIntexKeyTable.TOSKY");
        Assert.DoesNotContain("schema", text);
        Assert.DoesNotContain("First", text);
        Assert.Contains("<Second>", text);
        Assert.Contains("<Name>two</Name>", text);
    }

    [Fact]
    public void RightAndLeftCutOrKeepToTheWidth()
    {
        // Right keeps the last n characters and leaves shorter strings as they are; Left pads with
        // spaces on the right or cuts to n.
        Assert.Equal("07", BATCHUPLOAD.Right("007", 2));
        Assert.Equal("7", BATCHUPLOAD.Right("7", 2));
        Assert.Equal("AB  ", BATCHUPLOAD.Left("AB", 4));
        Assert.Equal("ABC", BATCHUPLOAD.Left("ABCDEF", 3));
    }
}
