using System.Collections;
using System.Data;
using System.IO;

namespace INTEX.DataBase.Oracle2xml
{
    public static class DataToXml
    {
        /// <summary>
        /// Writes the table's rows to C:\IntexReport\[database]\[tableName].xml, one row for each key
        /// of keylist: a later row replaces an earlier one with the same key. With merge, the rows
        /// already in the file are kept unless a row of the table has their key.
        /// </summary>
        public static void Convert2XML(string database, DataTable table, string tableName, ArrayList keylist, bool merge, bool withSchema)
        {
            string filename = @"C:\IntexReport\" + database + @"\" + tableName + ".xml";
            DataSet set = new DataSet();
            DataTable keyed = table.Clone();
            keyed.TableName = tableName;
            set.Tables.Add(keyed);
            DataColumn[] key = new DataColumn[keylist.Count];
            for (int i = 0; i < keylist.Count; i++)
            {
                key[i] = keyed.Columns[(string)keylist[i]];
            }
            keyed.PrimaryKey = key;

            if (merge == true && File.Exists(filename) == true)
            {
                set.ReadXml(filename, XmlReadMode.IgnoreSchema);
                // LoadDataRow finds a key among the accepted rows only.
                set.AcceptChanges();
            }
            foreach (DataRow row in table.Rows)
            {
                keyed.LoadDataRow(row.ItemArray, true);
            }
            set.WriteXml(filename, withSchema ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
        }
    }
}
