// Stand-in for the GeneXus runtime for .NET, which no registry reached here serves: the context of a
// run and the base class of a procedure, with only the members that the programs call.
using System;
using System.Collections.Generic;
using GeneXus.Data;

namespace GeneXus.Application {
	public interface IGxContext
	{
		short Gx_err { get; set; }
		IGxDataStore GetDataStore( string name );
		void SetDefaultTheme( string theme );
		void SetSubmitInitialConfig( IGxContext context );
		void CloseConnections( );
	}

	/// <summary>
	/// Holds the data stores of a run by name; each opens its connection on first use.
	/// </summary>
	public class GxContext : IGxContext
	{
		private Dictionary<string, IGxDataStore> dataStores = new Dictionary<string, IGxDataStore>();

		public short Gx_err { get; set; }

		public void AddDataStore( IGxDataStore dataStore )
		{
			dataStores[dataStore.Name] = dataStore;
		}

		public IGxDataStore GetDataStore( string name )
		{
			return dataStores[name];
		}

		public void SetDefaultTheme( string theme )
		{
			// A batch procedure shows nothing, so the theme is not kept.
		}

		/// <summary>
		/// Takes the caller's data store settings, each with a connection of its own, so that a
		/// submitted run does not share the caller's connections.
		/// </summary>
		public void SetSubmitInitialConfig( IGxContext context )
		{
			foreach ( IGxDataStore dataStore in ((GxContext)context).dataStores.Values )
			{
				AddDataStore( new GxDataStore( dataStore.Name, dataStore.ConnectionString));
			}
		}

		/// <summary>
		/// Closes the connections that this context's data stores opened.
		/// </summary>
		public void CloseConnections( )
		{
			foreach ( IGxDataStore dataStore in dataStores.Values )
			{
				dataStore.Close();
			}
		}
	}
}

namespace GeneXus.Procedure {
	using GeneXus.Application;

	public abstract class GXProcedure
	{
		protected IGxContext context ;
		/// <summary>
		/// True when the procedure built its own context; a called one leaves the caller's alone.
		/// </summary>
		protected bool IsMain ;

		public abstract void initialize( );

		protected void exitApplication( )
		{
			// A main procedure's cleanup has closed its connections already, and a called one's
			// context belongs to the caller, so nothing is left to end here.
		}
	}
}
