// Stand-in for the Finisar.SQLite ADO.NET provider: hands on to Mono.Data.Sqlite (the system libsqlite3).
// Guids are stored as text.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
	/// <summary>
	/// A connection to one database file.
	/// </summary>
	public class SQLiteConnection
	{
		internal readonly SqliteConnection inner;

		/// <summary>
		/// Takes a Finisar connection string ("Data Source=path; Version=3"); "\" in the path becomes "/".
		/// </summary>
		public SQLiteConnection(string connectionString)
		{
			DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
			csb.ConnectionString = connectionString;
			object dataSource;
			if (csb.TryGetValue("Data Source", out dataSource))
			{
				csb["Data Source"] = ((string)dataSource).Replace('\\', '/');
			}
			inner = new SqliteConnection(csb.ConnectionString);
		}

		public ConnectionState State
		{
			get { return inner.State; }
		}

		public void Open()
		{
			inner.Open();
		}

		public void Close()
		{
			inner.Close();
		}

		public void Dispose()
		{
			inner.Dispose();
		}

		public SQLiteTransaction BeginTransaction()
		{
			return new SQLiteTransaction(inner.BeginTransaction());
		}
	}

	public class SQLiteTransaction
	{
		readonly SqliteTransaction inner;

		internal SQLiteTransaction(SqliteTransaction transaction)
		{
			inner = transaction;
		}

		public void Commit()
		{
			inner.Commit();
		}

		public void Dispose()
		{
			inner.Dispose();
		}
	}

	public class SQLiteCommand
	{
		readonly SqliteCommand inner;
		readonly SQLiteParameterCollection parameters;

		public SQLiteCommand(string commandText, SQLiteConnection connection)
		{
			inner = new SqliteCommand(commandText, connection.inner);
			parameters = new SQLiteParameterCollection(inner.Parameters);
		}

		public SQLiteParameterCollection Parameters
		{
			get { return parameters; }
		}

		public int ExecuteNonQuery()
		{
			return inner.ExecuteNonQuery();
		}

		public SQLiteDataReader ExecuteReader()
		{
			return new SQLiteDataReader(inner.ExecuteReader());
		}

		public void Dispose()
		{
			inner.Dispose();
		}
	}

	public class SQLiteParameterCollection
	{
		readonly SqliteParameterCollection inner;

		internal SQLiteParameterCollection(SqliteParameterCollection parameters)
		{
			inner = parameters;
		}

		public SQLiteParameter Add(string parameterName, object value)
		{
			SqliteParameter sp = new SqliteParameter(parameterName);
			inner.Add(sp);
			SQLiteParameter p = new SQLiteParameter(sp);
			p.Value = value;
			return p;
		}

		public SQLiteParameter Add(string parameterName, DbType dbType)
		{
			return new SQLiteParameter(inner.Add(parameterName, dbType));
		}

		public SQLiteParameter this[string parameterName]
		{
			get { return new SQLiteParameter(inner[parameterName]); }
		}
	}

	public class SQLiteParameter
	{
		readonly SqliteParameter inner;

		internal SQLiteParameter(SqliteParameter parameter)
		{
			inner = parameter;
		}

		/// <summary>
		/// A Guid is bound as its text form.
		/// </summary>
		public object Value
		{
			get { return inner.Value; }
			set { inner.Value = value is Guid ? value.ToString() : value; }
		}
	}

	public class SQLiteDataReader
	{
		readonly SqliteDataReader inner;

		internal SQLiteDataReader(SqliteDataReader reader)
		{
			inner = reader;
		}

		public bool Read()
		{
			return inner.Read();
		}

		public int GetOrdinal(string name)
		{
			return inner.GetOrdinal(name);
		}

		public int GetInt32(int i)
		{
			return inner.GetInt32(i);
		}

		public string GetString(int i)
		{
			return inner.GetString(i);
		}

		public DateTime GetDateTime(int i)
		{
			return inner.GetDateTime(i);
		}

		/// <summary>
		/// Reads a Guid stored as text.
		/// </summary>
		public Guid GetGuid(int i)
		{
			return new Guid(inner.GetString(i));
		}

		public object this[string name]
		{
			get { return inner[name]; }
		}

		public void Close()
		{
			inner.Close();
		}

		public void Dispose()
		{
			inner.Dispose();
		}
	}
}
