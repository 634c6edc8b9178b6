/*
 * Forward-only cursor over one SQL query on a StreamContext's connection: set CommandText, then
 * Open runs it and lands on the first row; read with getValue and MoveNext until EOF, then Close.
 */
using System;
using System.Data.Common;

namespace Dot.StreamObject
{
	public class QueryRows
	{
		private StreamContext _Trans;
		private DbDataReader _Reader;

		public string CommandText { get; set; }
		public bool EOF { get; private set; }

		public QueryRows(StreamContext Trans)
		{
			_Trans = Trans;
		}

		public void Open()
		{
			DbCommand objCommand = _Trans.Connection.CreateCommand();
			objCommand.CommandText = CommandText;
			_Reader = objCommand.ExecuteReader();
			MoveNext();
		}

		public void MoveNext()
		{
			EOF = !_Reader.Read();
		}

		public string getValue(string field)
		{
			return Convert.ToString(_Reader[field]);
		}

		public void Close()
		{
			_Reader.Close();
		}
	}
}
