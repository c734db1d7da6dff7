// Stand-in for the System.Data.OleDb classes that FrmMain.thXlsToTxt calls. Mono has no OLE DB
// and these machines have no Jet engine, so the workbook named by the connection string's
// Data Source is read with the ExcelDataReader package. Only the members that the program
// calls are here: the sheets are listed as "name$" and "select * from [name$]" returns that
// sheet's rows, empty cells as DBNull.
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace System.Data.OleDb {
    public static class OleDbSchemaGuid {
        /// <summary>
        /// Tables gets a new random Guid on each run in this stub, unlike System.Data, where it is
        /// a fixed schema Guid.
        /// </summary>
        public static readonly Guid Tables = Guid.NewGuid();
    }

    public class OleDbConnection {
        private readonly string dataSource;
        private readonly List<string> sheetNames = new List<string>();
        private readonly Dictionary<string, List<object[]>> sheets = new Dictionary<string, List<object[]>>();

        public OleDbConnection(string connectionString) {
            foreach (string part in connectionString.Split(';')) {
                string[] pair = part.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase)) dataSource = pair[1].Trim();
            }
        }

        public void Open() {
            using (FileStream stream = File.OpenRead(dataSource))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream)) {
                do {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read()) {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i) ?? DBNull.Value;
                        rows.Add(row);
                    }
                    sheetNames.Add(reader.Name);
                    sheets[reader.Name] = rows;
                } while (reader.NextResult());
            }
        }

        public void Close() {
            sheetNames.Clear();
            sheets.Clear();
        }

        /// <summary>
        /// Schema and restrictions are ignored and the table has only TABLE_NAME, unlike OLE DB,
        /// which also returns catalog, schema and type columns.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions) {
            DataTable dt = new DataTable();
            dt.Columns.Add("TABLE_NAME");
            foreach (string name in sheetNames) dt.Rows.Add(name + "$");
            return dt;
        }

        //select * from [name$]，"]]" 表示 "]"
        internal List<object[]> Select(string sql) {
            int start = sql.IndexOf('[');
            int end = sql.LastIndexOf(']');
            string table = start < 0 || end <= start ? "" : sql.Substring(start + 1, end - start - 1).Replace("]]", "]");
            List<object[]> rows;
            if (!table.EndsWith("$") || !sheets.TryGetValue(table.Substring(0, table.Length - 1), out rows)) {
                throw new InvalidOperationException("找不到工作表：" + sql);
            }
            return rows;
        }
    }

    public class OleDbCommand : IDisposable {
        private readonly string commandText;
        private readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection) {
            commandText = cmdText;
            this.connection = connection;
        }

        public OleDbDataReader ExecuteReader() {
            return new OleDbDataReader(connection.Select(commandText));
        }

        public void Dispose() {
        }
    }

    public class OleDbDataReader {
        private readonly List<object[]> rows;
        private int index = -1;

        internal OleDbDataReader(List<object[]> rows) {
            this.rows = rows;
        }

        public int FieldCount {
            get { return rows.Count == 0 ? 0 : rows[0].Length; }
        }

        public object this[int ordinal] {
            get { return rows[index][ordinal]; }
        }

        public bool Read() {
            return ++index < rows.Count;
        }
    }

    //程序只创建并释放它
    public class OleDbDataAdapter : IDisposable {
        /// <summary>
        /// Both arguments are ignored here, unlike the real adapter, which builds its select
        /// command and connection from them.
        /// </summary>
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString) {
        }

        public void Dispose() {
        }
    }
}
