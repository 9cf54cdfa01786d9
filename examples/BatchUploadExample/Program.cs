using System;
using System.Data;

// Runs the export with the option given on the command line ("LE" or "EQ"), prints what it
// returned, then asks the cloud drive for its file list and prints that.
string option = args.Length > 0 ? args[0] : "LE";
DataSet exported = BATCHUPLOAD.BatchLoadIntexKeyTable(option);
foreach (DataTable table in exported.Tables)
{
    Console.WriteLine(BATCHUPLOAD.Left(table.TableName, 12) + BATCHUPLOAD.Right("      " + table.Rows.Count, 6) + " rows");
}

DataSet list = BATCHUPLOAD.GetSkyDriveFileList();
foreach (DataTable table in list.Tables)
{
    foreach (DataRow row in table.Rows)
    {
        string line = "";
        foreach (object value in row.ItemArray)
        {
            line = line + BATCHUPLOAD.Left(value.ToString(), 30);
        }
        Console.WriteLine(line);
    }
}
