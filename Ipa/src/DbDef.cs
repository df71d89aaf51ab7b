using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ipa
{
    /// <summary>
    /// Column types of DbDef: A the autonumber key, C text of a width, I integer, F double,
    /// S short.
    /// </summary>
    public enum DT
    {
        A,
        C,
        I,
        F,
        S
    }

    /// <summary>
    /// Creates an Access database (ADOX catalog, Windows only) and its tables, one
    /// CreateTable … AddColumn … AddTable at a time.
    /// </summary>
    public class DbDef : IpDb
    {
        private string m_table;
        private List<string> m_columns;

        protected void CreateDatabase(string dbDir, string dbName, bool isAcc2007)
        {
            ConnectDb(dbDir, dbName, isAcc2007);
            object catalog = Activator.CreateInstance(Type.GetTypeFromProgID("ADOX.Catalog"));
            catalog.GetType().InvokeMember("Create", BindingFlags.InvokeMethod, null, catalog, new object[] { m_conn.ConnectionString });
        }

        protected void CreateTable(string name)
        {
            m_table = name;
            m_columns = new List<string>();
        }

        protected void AddColumn(string name, DT type)
        {
            AddColumn(name, type, 0);
        }

        protected void AddColumn(string name, DT type, int width)
        {
            string sqlType = type == DT.A ? "COUNTER PRIMARY KEY" : type == DT.C ? "TEXT(" + width + ")" :
                type == DT.I ? "LONG" : type == DT.F ? "DOUBLE" : "SHORT";
            m_columns.Add("[" + name + "] " + sqlType);
        }

        protected void AddTable()
        {
            m_command.CommandText = "CREATE TABLE [" + m_table + "] (" + string.Join(", ", m_columns) + ")";
            m_conn.Open();
            try
            {
                m_command.ExecuteNonQuery();
            }
            finally
            {
                m_conn.Close();
            }
        }
    }
}
