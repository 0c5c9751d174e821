// Stand-in for the GeneXus runtime for .NET, which no registry reached here serves: data stores
// read from the settings file, and cursors that run their SQL on MariaDB through MySqlConnector.
using System;
using GeneXus.Application;
using GeneXus.Configuration;
using MySqlConnector;

namespace GeneXus.Data {
	public interface IGxDataStore
	{
		string Name { get; }
		string ConnectionString { get; }
		MySqlConnection Connection { get; }
		void Close( );
	}

	public class GxDataStore : IGxDataStore
	{
		private MySqlConnection connection ;

		public GxDataStore( string name, string connectionString )
		{
			Name = name;
			ConnectionString = connectionString;
		}

		public string Name { get; }

		public string ConnectionString { get; }

		/// <summary>
		/// Opened on first use, and kept open until Close.
		/// </summary>
		public MySqlConnection Connection
		{
			get
			{
				if ( connection == null )
				{
					connection = new MySqlConnection( ConnectionString);
					connection.Open();
				}
				return connection;
			}
		}

		public void Close( )
		{
			if ( connection != null )
			{
				connection.Dispose();
				connection = null;
			}
		}
	}

	public static class DataStoreUtil
	{
		/// <summary>
		/// Gives the context the data store Default, with the connection that the settings file names
		/// under Connection-Default.
		/// </summary>
		public static void LoadDataStores( IGxContext context )
		{
			((GxContext)context).AddDataStore( new GxDataStore( "Default", Config.GetValue( "Connection-Default")));
		}
	}
}

namespace GeneXus.Data.NTier {
	public enum GxErrorMask
	{
		GX_NOMASK
	}

	public class CursorDef
	{
		/// <summary>
		/// The stand-in reads every cursor row by row and masks no error, so only the statement is
		/// kept.
		/// </summary>
		public CursorDef( string name, string stmt, bool readOnly, GxErrorMask errorMask, bool forUpdate, IDataStoreHelper parent, int blockSize, bool cached )
		{
			Stmt = stmt;
		}

		public string Stmt { get; }
	}

	/// <summary>
	/// Reads the current row's columns, numbered from 1. A NULL gives the type's empty value, and
	/// wasNull tells of it for the column read last.
	/// </summary>
	public interface IFieldGetter
	{
		bool wasNull( );
		short getShort( int column );
		int getInt( int column );
		long getLong( int column );
		string getString( int column, int length );
		string getVarchar( int column );
		string getLongVarchar( int column );
		DateTime getGXDate( int column );
		DateTime getGXDateTime( int column );
		DateTime getGXDateTime( int column, bool hasMilliseconds );
	}

	public interface ICursor
	{
		int Status { get; }
		void open( MySqlConnection connection );
		bool readNext( );
		void close( );
	}

	/// <summary>
	/// The rows of one statement, read one at a time; the cursor is also the getter of its current
	/// row.
	/// </summary>
	public class Cursor : ICursor, IFieldGetter
	{
		private CursorDef def ;
		private MySqlDataReader reader ;
		private bool lastWasNull ;

		public Cursor( CursorDef def )
		{
			this.def = def;
		}

		public int Status { get; private set; }

		public void open( MySqlConnection connection )
		{
			close();
			reader = new MySqlCommand( def.Stmt, connection).ExecuteReader();
		}

		/// <summary>
		/// Moves to the next row; status 101 tells that there is none.
		/// </summary>
		public bool readNext( )
		{
			Status = reader.Read() ? 0 : 101;
			return Status == 0;
		}

		public void close( )
		{
			if ( reader != null )
			{
				reader.Dispose();
				reader = null;
			}
		}

		private T read<T>( int column, T empty, Func<int, T> get )
		{
			lastWasNull = reader.IsDBNull( column - 1);
			return lastWasNull ? empty : get( column - 1);
		}

		public bool wasNull( )
		{
			return lastWasNull;
		}

		public short getShort( int column )
		{
			return read( column, (short)0, reader.GetInt16);
		}

		public int getInt( int column )
		{
			return read( column, 0, reader.GetInt32);
		}

		public long getLong( int column )
		{
			return read( column, 0L, reader.GetInt64);
		}

		/// <summary>
		/// A character column's value comes padded with blanks to its length.
		/// </summary>
		public string getString( int column, int length )
		{
			string value = read( column, "", reader.GetString);
			return lastWasNull ? value : value.PadRight( length);
		}

		public string getVarchar( int column )
		{
			return read( column, "", reader.GetString);
		}

		public string getLongVarchar( int column )
		{
			return getVarchar( column);
		}

		public DateTime getGXDate( int column )
		{
			return read( column, DateTime.MinValue, reader.GetDateTime).Date;
		}

		public DateTime getGXDateTime( int column )
		{
			return getGXDateTime( column, false);
		}

		public DateTime getGXDateTime( int column, bool hasMilliseconds )
		{
			DateTime value = read( column, DateTime.MinValue, reader.GetDateTime);
			return hasMilliseconds ? value : value.AddTicks( -(value.Ticks % TimeSpan.TicksPerSecond));
		}
	}

	public class ForEachCursor : Cursor
	{
		public ForEachCursor( CursorDef def ) : base( def)
		{
		}
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors( );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
		string getDataStoreName( );
	}

	public abstract class DataStoreHelperBase
	{
		/// <summary>
		/// The data store whose connection runs the helper's cursors.
		/// </summary>
		public virtual string getDataStoreName( )
		{
			return "Default";
		}
	}

	public interface IDataStoreProvider
	{
		void execute( int cursor );
		int getStatus( int cursor );
		void readNext( int cursor );
		void close( int cursor );
	}

	/// <summary>
	/// Runs a helper's cursors on the context's data store and copies each row into the buffers of
	/// its cursor, given in the cursors' order.
	/// </summary>
	public class DataStoreProvider : IDataStoreProvider
	{
		private IGxContext context ;
		private IDataStoreHelper helper ;
		private Object[][] buffers ;
		private ICursor[] cursors ;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors();
		}

		public void execute( int cursor )
		{
			cursors[cursor].open( context.GetDataStore( helper.getDataStoreName()).Connection);
			readNext( cursor);
		}

		public int getStatus( int cursor )
		{
			return cursors[cursor].Status;
		}

		public void readNext( int cursor )
		{
			if ( cursors[cursor].readNext() )
			{
				helper.getResults( cursor, (IFieldGetter)cursors[cursor], buffers[cursor]);
			}
		}

		public void close( int cursor )
		{
			cursors[cursor].close();
		}
	}
}
