/*
 * Keeps one connection per instance, built from a named connection string and its provider factory
 * and reused by every query until Close.
 */
using System;
using System.Configuration;
using System.Data.Common;

namespace Dot.StreamObject
{
	//Web.config 的 connectionStrings 中名為 DbName 的連線, 第一次查詢時才開啟
	public class StreamContext
	{
		private string _DbName;
		private DbConnection _Connection;

		public StreamContext(string DbName)
		{
			_DbName = DbName;
		}

		public DbConnection Connection
		{
			get
			{
				if (_Connection == null)
				{
					ConnectionStringSettings objSetting = ConfigurationManager.ConnectionStrings[_DbName];
					if (objSetting == null)
					{
						// An unknown name fails here, on the first access, not in the constructor.
						throw new ArgumentException("Unknown database [" + _DbName + "]");
					}
					_Connection = DbProviderFactories.GetFactory(objSetting.ProviderName).CreateConnection();
					_Connection.ConnectionString = objSetting.ConnectionString;
					_Connection.Open();
				}
				return _Connection;
			}
		}

		public void Close()
		{
			if (_Connection != null)
			{
				_Connection.Close();
				// Clearing the field makes the next access open a new connection instead of
				// returning the closed one.
				_Connection = null;
			}
		}
	}
}
