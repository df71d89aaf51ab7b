/*
 * Wraps an OLE DB connection to an Access database file, with one command, one adapter and one
 * DataSet that every call shares. ConnectDb must run first. GetTable then fills a named table from
 * a SELECT, and SaveTable writes that table's changes back through the same adapter. The
 * connection is opened only for each call and closed again afterwards.
 */
using System;
using System.Windows;
using System.Data;
using System.Data.OleDb;

namespace Ipa
{
	public class IpDb
	{
		protected OleDbConnection		m_conn;
		protected OleDbCommand			m_command;
		protected OleDbDataAdapter		m_adapter;
		protected DataSet				m_dataset;

		public void ConnectDb(string dbDir, string dbName, bool isAcc2007)
		{
			// For example, dbDir "d", dbName "pts" and isAcc2007 true give d\pts.accdb with the
			// ACE provider. With false the file is d\pts.mdb and the Jet provider is used.
			string ext = isAcc2007 ? "accdb" : "mdb";
			string connStr = dbDir + "\\" + dbName + "." + ext;
			if (isAcc2007)
			{
				m_conn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;" +
											"Data Source=" + connStr + ";" +
											"Jet OLEDB:Engine Type=6");	// Access 2007
			}
			else
			{
				m_conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" +
											"Data Source=" + connStr + ";" +
											"Jet OLEDB:Engine Type=5");	// Access 2000
			}
			m_command = m_conn.CreateCommand();
			m_adapter = new OleDbDataAdapter(m_command);
			m_dataset = new DataSet();
		}

		/// <summary>
		/// The whole DataSet is cleared on each call, so tables returned earlier are emptied too.
		/// If Fill throws, the connection is still closed.
		/// </summary>
		public DataTable GetTable(string strSelect, string tableName)
		{
			m_dataset.Clear();
			m_conn.Open();
			try
			{
				m_command.CommandText = strSelect;
				m_adapter.Fill(m_dataset, tableName);
			}
			finally
			{
				m_conn.Close();
			}
			return m_dataset.Tables[tableName];
		}

		public void SaveTable(string tableName)
		{
			m_conn.Open();
			try
			{
				// The builder attaches to the adapter and derives insert, update and delete
				// commands from its select command, which holds the text of the last GetTable
				// call.
				OleDbCommandBuilder builder = new OleDbCommandBuilder(m_adapter);
				m_adapter.Update(m_dataset, tableName);
				m_dataset.AcceptChanges();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				// On failure the message is shown and all pending changes in the whole DataSet are
				// discarded. The connection is closed in either case.
				m_dataset.RejectChanges();
			}
			m_conn.Close();
		}
	}
}
