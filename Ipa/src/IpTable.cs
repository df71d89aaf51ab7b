/*
 * Provides cursor-style navigation and typed field access over an in-memory DataTable. First,
 * Next, Last and Prior move a shared index and set the current row, while Bof and Eof mark the two
 * ends. New, Edit, Save, Cancel and Delete act on that current row. The typed getters return a
 * fixed value for each type when a field is null. The setters store DBNull whenever Undef.Is
 * reports the value as undefined.
 */
using System;
using System.Data;
using System.Data.OleDb;

using CydaTo;

namespace Ipa
{
	public class IpTable
	{
		private DataTable			m_Table;
		private DataRow				curr_Row;
		private DataColumn			curr_Col;
		private object				curr_Obj;
		public	IpDb				m_Db;
		private int					curr_Index;
		private bool				bof;
		private bool				eof;

		public IpTable(IpDb db, string tableName)
		{
			m_Db = db;
			m_Table = new DataTable();
		}

		public bool Bof => bof;

		public bool Eof => eof;

		public bool Open()
		{
			// Both flags are true exactly when the table has no rows, and that same flag is
			// returned.
			return bof = eof = (m_Table.Rows.Count == 0);
		}

		public void First()
		{
			eof = (m_Table.Rows.Count == 0);
			curr_Row = !eof ? m_Table.Rows[curr_Index = 0] : null;
		}

		public void Next()
		{
			// Eof becomes true once the index is on the last row. For example, with 3 rows at
			// index 2, Next sets Eof and clears the current row without moving the index.
			eof = (curr_Index >= m_Table.Rows.Count - 1);
			curr_Row = !eof ? m_Table.Rows[++curr_Index] : null;
		}

		public void Last()
		{
			bof = (m_Table.Rows.Count == 0);
			curr_Row = !bof ? m_Table.Rows[curr_Index = m_Table.Rows.Count - 1] : null;
		}

		public void Prior()
		{
			// At index 0, Prior sets Bof and clears the current row without moving the index.
			bof = (curr_Index <= 0);
			curr_Row = !bof ? m_Table.Rows[--curr_Index] : null;
		}

		public void New()
		{
			// The new row stays detached until Save adds it to the table.
			curr_Row = m_Table.NewRow();
		}

		public void Edit()
		{
			if (curr_Row != null)
			{
				curr_Row.BeginEdit();
			}
		}

		public void Save()
		{
			if (curr_Row != null)
			{
				// A detached row from New is added to the table. A row under edit has its proposed
				// values committed by EndEdit.
				if (curr_Row.RowState == DataRowState.Detached)
				{
					m_Table.Rows.Add(curr_Row);
				}
				else if (curr_Row.HasVersion(DataRowVersion.Proposed))
				{
					curr_Row.EndEdit();
				}
			}
		}

		public void Cancel()
		{
			if (curr_Row != null)
			{
				if (curr_Row.HasVersion(DataRowVersion.Proposed))
				{
					curr_Row.CancelEdit();
				}
			}
		}

		public void Delete()
		{
			if (curr_Row != null)
			{
				curr_Row.Delete();
			}
		}

		public void SaveTable()
		{
		}

		public object GetValue(string name)
		{
			curr_Col = m_Table.Columns[name];
			// A current row is required. curr_Obj keeps the value so the typed getters can read
			// it.
			curr_Obj = curr_Row.IsNull(curr_Col) ? null : curr_Row[curr_Col];
			return curr_Obj;
		}

		public void SetValue(string name, object value, bool isUndef)
		{
			curr_Col = m_Table.Columns[name];
			if (isUndef)
				curr_Row[curr_Col] = DBNull.Value;
			else
				curr_Row[curr_Col] = value;
		}

		public bool IsNull(string name)
		{
			curr_Col = m_Table.Columns[name];
			return curr_Row.IsNull(curr_Col);
		}

		public bool GetBool(string name)
		{
			GetValue(name);
			// Each getter casts the stored value directly, so the column must already hold the
			// target type. A null field gives false here.
			return (curr_Obj != null) ? (bool)curr_Obj : false;
		}

		public char GetChar(string name)
		{
			GetValue(name);
			return (curr_Obj != null) ? (char)curr_Obj : '\uFFFF';
		}

		public int GetInt(string name)
		{
			GetValue(name);
			return (curr_Obj != null) ? (int)curr_Obj : int.MaxValue;
		}

		public double GetFloat(string name)
		{
			GetValue(name);
			return (curr_Obj != null) ? (double)curr_Obj : double.MaxValue;
		}

		public string GetStr(string name)
		{
			GetValue(name);
			return (curr_Obj != null) ? (string)curr_Obj : "";
		}

		public DateTime GetDateTime(string name)
		{
			GetValue(name);
			return (curr_Obj != null) ? (DateTime)curr_Obj : Undef.DT;
		}

		public void SetBool(string name, bool value)
		{
			// Every setter asks Undef.Is whether the value counts as undefined, and if so SetValue
			// stores DBNull.
			SetValue(name, value, Undef.Is(value));
		}

		public void SetChar(string name, char value)
		{
			SetValue(name, value, Undef.Is(value));
		}

		public void SetInt(string name, int value)
		{
			SetValue(name, value, Undef.Is(value));
		}

		public void SetFloat(string name, double value)
		{
			SetValue(name, value, Undef.Is(value));
		}

		public void SetStr(string name, string value)
		{
			SetValue(name, value, Undef.Is(value));
		}

		public void SetDateTime(string name, DateTime value)
		{
			SetValue(name, value, Undef.Is(value));
		}
	}
}
