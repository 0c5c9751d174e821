using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Configuration;

namespace GeneXus.Programs {
	/// <summary>
	/// Gives the value of a named setting from the program's settings file, the one that the
	/// \config: switch picks; "" when the file has no such setting.
	/// </summary>
	public class prcgetparm : GXProcedure {
		public prcgetparm( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_Nombre ,
		                     out string aP1_Valor )
		{
			this.AV8Nombre = aP0_Nombre;
			this.AV9Valor = "" ;
			initialize();
			executePrivate();
			aP1_Valor=this.AV9Valor;
		}

		void executePrivate( )
		{
			AV9Valor = Config.GetValue( AV8Nombre);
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

		private string AV8Nombre ;
		private string AV9Valor ;
	}

}
