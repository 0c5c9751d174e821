using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Procedure;

namespace GeneXus.Programs {
	/// <summary>
	/// Writes a text to a file, replacing it. A backslash in the path separates folders on every
	/// system. A failure is told through the error outputs and is not thrown.
	/// </summary>
	public class prcgrabararchivo : GXProcedure {
		public prcgrabararchivo( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_Archivo ,
		                     string aP1_Texto ,
		                     out string aP2_ErrorDescription ,
		                     out bool aP3_error )
		{
			this.AV8Archivo = aP0_Archivo;
			this.AV9Texto = aP1_Texto;
			this.AV10ErrorDescription = "" ;
			this.AV11error = false ;
			initialize();
			executePrivate();
			aP2_ErrorDescription=this.AV10ErrorDescription;
			aP3_error=this.AV11error;
		}

		void executePrivate( )
		{
			try
			{
				File.WriteAllText( AV8Archivo.Replace( '\\', Path.DirectorySeparatorChar), AV9Texto);
			}
			catch ( Exception e )
			{
				AV10ErrorDescription = e.Message;
				AV11error = true;
			}
			cleanup();
		}

		public void cleanup( )
		{
			exitApplication();
		}

		public override void initialize( )
		{
			context.Gx_err = 0;
		}

		private string AV8Archivo ;
		private string AV9Texto ;
		private string AV10ErrorDescription ;
		private bool AV11error ;
	}

}
