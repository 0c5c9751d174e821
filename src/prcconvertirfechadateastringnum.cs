/*
 * Formats a date as an eight-digit year-month-day string. execute stores the date, resets the
 * context's error code, formats the date, and then hands the string back through its out
 * parameter.
 */
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Procedure;

namespace GeneXus.Programs {
	/// <summary>
	/// Gives a date as its digits: year, month and day, so 2026-03-05 gives "20260305".
	/// </summary>
	public class prcconvertirfechadateastringnum : GXProcedure {
		public prcconvertirfechadateastringnum( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( DateTime aP0_Fecha ,
		                     out string aP1_FechaStr )
		{
			this.AV8Fecha = aP0_Fecha;
			this.AV9FechaStr = "" ;
			initialize();
			executePrivate();
			aP1_FechaStr=this.AV9FechaStr;
		}

		void executePrivate( )
		{
			// The invariant culture keeps the digits and calendar the same on any machine, and the
			// format leaves out the time of day.
			AV9FechaStr = AV8Fecha.ToString( "yyyyMMdd", CultureInfo.InvariantCulture);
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

		private DateTime AV8Fecha ;
		private string AV9FechaStr ;
	}

}
