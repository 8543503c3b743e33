using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace SegreChart
{
    /// <summary>
    /// Access to a SQLite nuclide library (.db, .db3) through Mono.Data.Sqlite, and the empty
    /// in-memory target DataSet that both windows fill.
    /// </summary>
    public class Database
    {
        private SqliteConnection conn;

        /// <summary>
        /// Prepares a connection to an existing file. A missing file gives false and is never
        /// created.
        /// </summary>
        public bool CreateConnection(string fileName)
        {
            if (!File.Exists(fileName)) return false;
            SqliteConnectionStringBuilder csb = new SqliteConnectionStringBuilder();
            csb.DataSource = fileName;
            csb.FailIfMissing = true;
            conn = new SqliteConnection(csb.ToString());
            return true;
        }

        public bool OpenConnection()
        {
            try
            {
                conn.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void CloseConnection(bool dispose)
        {
            if (conn == null) return;
            conn.Close();
            if (dispose)
            {
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Runs a query and returns its rows, with the column names of the library. Throws on
        /// error.
        /// </summary>
        public DataTable ExecuteDataReader(string sql)
        {
            DataTable dt = new DataTable();
            using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Fills the table tableName of ds with the rows of sql. Throws on error.
        /// </summary>
        public void AddTable(DataSet ds, string tableName, string sql)
        {
            using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn))
            {
                da.Fill(ds, tableName);
            }
        }

        /// <summary>
        /// True for a master library: its Nuclides table is keyed by iZA.
        /// </summary>
        public bool IsMaster()
        {
            try
            {
                return ExecuteDataReader("SELECT * FROM [Nuclides] LIMIT 0 ;").Columns.Contains("iZA");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// An empty target library: Header with one row, Nuclides, Gammas, Alphas and Betas.
        /// Every column has a default (0, false or ""), so rows that set only some columns still
        /// read and write.
        /// </summary>
        public static DataSet MakeNewTargetDataSet()
        {
            DataSet ds = new DataSet("Target");

            DataTable t = ds.Tables.Add("Header");
            AddColumns(t, typeof(string), "CreationDate", "LastEdit", "Reserved");
            t.Rows.Add(t.NewRow());
            t.AcceptChanges();

            // Isotope, ZA, Z, A, Halflife and HalflifeUnits must stay at positions 0 to 5.
            t = ds.Tables.Add("Nuclides");
            AddColumns(t, typeof(string), "Isotope");
            AddColumns(t, typeof(int), "ZA", "Z", "A");
            AddColumns(t, typeof(float), "Halflife");
            AddColumns(t, typeof(int), "HalflifeUnits");
            AddColumns(t, typeof(float), "Uncertainty");
            AddColumns(t, typeof(int), "Type");
            AddColumns(t, typeof(string), "sType");
            AddColumns(t, typeof(int), "D1");
            AddColumns(t, typeof(float), "BR1");
            AddColumns(t, typeof(int), "D2");
            AddColumns(t, typeof(float), "BR2");
            AddColumns(t, typeof(int), "D3");
            AddColumns(t, typeof(float), "BR3");
            AddColumns(t, typeof(int), "P1", "P2", "P3");
            for (int i = 1; i <= 16; i++) AddColumns(t, typeof(bool), "f" + i);
            AddColumns(t, typeof(float), "DecayFactor");
            AddColumns(t, typeof(string), "Reference");

            foreach (string name in new string[] { "Gammas", "Alphas", "Betas" })
            {
                t = ds.Tables.Add(name);
                AddColumns(t, typeof(int), "ZA");
                AddColumns(t, typeof(float), "Energy", "BranchingRatio");
                if (name == "Betas") AddColumns(t, typeof(float), "AvgEnergy");
                else AddColumns(t, typeof(float), "Ag1", "Ag2");
                for (int i = 1; i <= 8; i++) AddColumns(t, typeof(bool), "f" + i);
                AddColumns(t, typeof(int), "SortIndex", "IsotopeIndex", "EnergyIndex");
                AddColumns(t, typeof(string), "Reference");
                if (name == "Gammas") AddColumns(t, typeof(bool), "mBM");
            }
            return ds;
        }

        private static void AddColumns(DataTable t, Type type, params string[] names)
        {
            foreach (string name in names)
            {
                DataColumn dc = t.Columns.Add(name, type);
                if (type == typeof(string)) dc.DefaultValue = "";
                else if (type == typeof(bool)) dc.DefaultValue = false;
                else dc.DefaultValue = Convert.ChangeType(0, type);
            }
        }
    }
}
