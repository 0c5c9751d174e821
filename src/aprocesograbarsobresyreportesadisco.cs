/*
 * Copies stored XML documents from six database queries into files in one directory, whose path
 * comes from the parameter DIR_RESPALDO_SOBRESYREPORTES. The procedure class runs the six cursors
 * one after another through a shared data-store provider. For each row it builds a file name from
 * a fixed prefix, the company RUC, a date turned into text and a row key, then passes the path and
 * the XML to prcgrabararchivo. The helper class at the end holds the SQL for the cursors and
 * copies each fetched column into one-element buffer arrays, which the procedure reads back into
 * its row fields. initialize must run before executePrivate because it creates those buffers and
 * the provider; execute and executeSubmit both keep that order.
 */
using System;
using System.Collections;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using System.Threading;
using GeneXus.Configuration;
using GeneXus.Utils;

namespace GeneXus.Programs {
	/// <summary>
	/// The A-prefixed fields hold the current row of whichever cursor is open, the AV fields hold
	/// working values, and the P003I arrays are the fetch buffers. The row and working fields are
	/// reused by all six loops, so each loop assigns every field it reads before using it.
	/// </summary>
	public class aprocesograbarsobresyreportesadisco : GXProcedure {
		/// <summary>
		/// Command-line entry point. It returns exit code 0 when the whole run finishes and 1 when
		/// any exception escapes it.
		/// </summary>
		public static int Main( string[] args )
		{
			try
			{
				ArrayList gxargs = new ArrayList();
				for ( int i = 0 ; i < args.Length ; i++ )
				{
					// "\\config:" in C# source is eight characters, so Substring(8) keeps only the
					// text after the colon. For example, the argument \config:app.config sets the
					// configuration file name to app.config. This runs before the instance is
					// created, so the new context sees the chosen file.
					if ( args[i].StartsWith("\\config:") )
					{
						GeneXus.Configuration.Config.ConfigFileName = args[i].Substring(8);
					}
					else
					{
						gxargs.Add(args[i]);
					}
				}
				args = (string[])gxargs.ToArray(typeof(string));
				new aprocesograbarsobresyreportesadisco().execute();
				return 0;
			}
			catch ( Exception e )
			{
				// The exception is written both to the event log under "Design" and to standard
				// output before the non-zero exit code is returned.
				GXUtil.SaveToEventLog("Design", e);
				Console.WriteLine(e.ToString());
				return 1;
			}
		}
		public void executeCmdLine( string[] args)
		{
			execute();
		}

		/// <summary>
		/// Standalone constructor: it creates its own context and loads its data stores. IsMain is
		/// set to true so that cleanup closes the connections this instance opened.
		/// </summary>
		public aprocesograbarsobresyreportesadisco( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Constructor for use inside a caller's context. It shares that context and sets IsMain to
		/// false, so cleanup leaves the shared connections open for the caller.
		/// </summary>
		public aprocesograbarsobresyreportesadisco( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		/// <summary>
		/// Synchronous run. initialize has to come first, since executePrivate reads the buffers
		/// and the pr_default provider that initialize creates.
		/// </summary>
		public void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Asynchronous run. A fresh instance gets its own context, seeded from this one through
		/// SetSubmitInitialConfig, and is initialized on the calling thread. Only executePrivate
		/// then runs on a thread-pool thread, so this method returns before any file is written.
		/// </summary>
		public void executeSubmit( )
		{
			aprocesograbarsobresyreportesadisco objaprocesograbarsobresyreportesadisco;
			objaprocesograbarsobresyreportesadisco = new aprocesograbarsobresyreportesadisco();
			objaprocesograbarsobresyreportesadisco.context.SetSubmitInitialConfig(context);
			objaprocesograbarsobresyreportesadisco.initialize();
			ThreadPool.QueueUserWorkItem(executePrivateCatch,objaprocesograbarsobresyreportesadisco);
		}

		/// <summary>
		/// Runs on the thread pool and works on the instance passed as state, not on this one. Any
		/// exception is logged and printed rather than rethrown, because nothing waits on the
		/// queued work item.
		/// </summary>
		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((aprocesograbarsobresyreportesadisco)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Reads the target directory once, then drains cursors 0 to 5 in order. Each cursor is
		/// closed before the next one opens, and all of them share the same row and name fields.
		/// </summary>
		void executePrivate( )
		{
			/*- Code for the Event: 'Start' (Output) -*/
			// Every target path below is built from this value.
			new prcgetparm(context ).execute(  "DIR_RESPALDO_SOBRESYREPORTES", out  AV14diranexo) ;
			/* Using cursor P003I2 */
			pr_default.execute(0);
			// The loop stops when the cursor status reads 101. readNext at the bottom of the loop
			// advances the cursor and refreshes that status.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P003I2_A1EmpresaId[0];
				A7FEIDDocFchEmis = P003I2_A7FEIDDocFchEmis[0];
				n7FEIDDocFchEmis = P003I2_n7FEIDDocFchEmis[0];
				A6FEIDDocNro = P003I2_A6FEIDDocNro[0];
				n6FEIDDocNro = P003I2_n6FEIDDocNro[0];
				A5FEIDDocSerie = P003I2_A5FEIDDocSerie[0];
				n5FEIDDocSerie = P003I2_n5FEIDDocSerie[0];
				A4FEIDDocTipoCFE = P003I2_A4FEIDDocTipoCFE[0];
				n4FEIDDocTipoCFE = P003I2_n4FEIDDocTipoCFE[0];
				A169EmpresaRUC = P003I2_A169EmpresaRUC[0];
				A156FEXMLFirmadoSinSobre = P003I2_A156FEXMLFirmadoSinSobre[0];
				n156FEXMLFirmadoSinSobre = P003I2_n156FEXMLFirmadoSinSobre[0];
				A2FEFechaAlta = P003I2_A2FEFechaAlta[0];
				A3FECabId = P003I2_A3FECabId[0];
				// The emission date is turned into text by prcconvertirfechadateastringnum. The
				// same call is used for every kind of document, so all file names carry the date
				// in one format.
				new prcconvertirfechadateastringnum(context ).execute(  A7FEIDDocFchEmis, out  AV13FechaStr) ;
				// StringUtil.Str pads each number to the given width, and Trim removes the
				// padding. For example, RUC 123456789012, type 101, series "A" and number 1234
				// give CFE_123456789012_<date text>_101_A_1234.xml.
				AV15archivo = "CFE_" + StringUtil.Trim( StringUtil.Str( A169EmpresaRUC, 12, 0)) + "_" + StringUtil.Trim( AV13FechaStr) + "_" + StringUtil.Trim( StringUtil.Str( A4FEIDDocTipoCFE, 3, 0)) + "_" + StringUtil.Trim( A5FEIDDocSerie) + "_" + StringUtil.Trim( StringUtil.Str( A6FEIDDocNro, 7, 0)) + ".xml";
				// The directory and the name are joined with a backslash. If the parameter already
				// ends in a separator, the result holds a doubled backslash.
				AV19Archivoadjunto = AV14diranexo + "\\" + AV15archivo;
				// The SQL already drops empty values by length. After RTrim, this check also skips
				// XML that holds only trailing spaces, so no file is written for such rows.
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( A156FEXMLFirmadoSinSobre)) )
				{
					new prcgrabararchivo(context ).execute(  AV19Archivoadjunto,  A156FEXMLFirmadoSinSobre, out  AV11ErrorDescription, out  AV12error) ;
				}
				pr_default.readNext(0);
			}
			// Cursor 0 is closed before cursor 1 opens, so only one query is open on the provider
			// at any time.
			pr_default.close(0);
			/* Using cursor P003I3 */
			pr_default.execute(1);
			while ( (pr_default.getStatus(1) != 101) )
			{
				A1EmpresaId = P003I3_A1EmpresaId[0];
				A193SobreFecha = P003I3_A193SobreFecha[0];
				A157SobreId = P003I3_A157SobreId[0];
				A169EmpresaRUC = P003I3_A169EmpresaRUC[0];
				A195SobreXMLGenerado = P003I3_A195SobreXMLGenerado[0];
				new prcconvertirfechadateastringnum(context ).execute(  A193SobreFecha, out  AV13FechaStr) ;
				// Envelope file name. For example, RUC 123456789012 and envelope id 55 give
				// Sob_123456789012_<date text>_55.xml, with the id padded to width 10 before
				// trimming.
				AV15archivo = "Sob_" + StringUtil.Trim( StringUtil.Str( A169EmpresaRUC, 12, 0)) + "_" + StringUtil.Trim( AV13FechaStr) + "_" + StringUtil.Trim( StringUtil.Str( A157SobreId, 10, 0)) + ".xml";
				AV19Archivoadjunto = AV14diranexo + "\\" + AV15archivo;
				// Unlike the CFE loop, this loop has no emptiness check, and its query has no
				// length filter, so every envelope row reaches prcgrabararchivo, even one with
				// empty XML.
				new prcgrabararchivo(context ).execute(  AV19Archivoadjunto,  A195SobreXMLGenerado, out  AV11ErrorDescription, out  AV12error) ;
				pr_default.readNext(1);
			}
			pr_default.close(1);
			/* Using cursor P003I4 */
			pr_default.execute(2);
			// Cursors 2, 3 and 4 all read the SobreEE table and build the same RUC, date and id
			// part of the name. Only the prefix (ME_Sob_, M_Sob_, SobEE_) keeps their three files
			// apart for the same row.
			while ( (pr_default.getStatus(2) != 101) )
			{
				A1EmpresaId = P003I4_A1EmpresaId[0];
				A237SobreEEFecha = P003I4_A237SobreEEFecha[0];
				n237SobreEEFecha = P003I4_n237SobreEEFecha[0];
				A236SobreEEId = P003I4_A236SobreEEId[0];
				A169EmpresaRUC = P003I4_A169EmpresaRUC[0];
				A245SobreEEACKCFE = P003I4_A245SobreEEACKCFE[0];
				n245SobreEEACKCFE = P003I4_n245SobreEEACKCFE[0];
				new prcconvertirfechadateastringnum(context ).execute(  A237SobreEEFecha, out  AV13FechaStr) ;
				// The ME_Sob_ prefix marks the SobreEEACKCFE column. The query returns only rows
				// where that column has length above zero.
				AV15archivo = "ME_Sob_" + StringUtil.Trim( StringUtil.Str( A169EmpresaRUC, 12, 0)) + "_" + StringUtil.Trim( AV13FechaStr) + "_" + StringUtil.Trim( StringUtil.Str( A236SobreEEId, 10, 0)) + ".xml";
				AV19Archivoadjunto = AV14diranexo + "\\" + AV15archivo;
				new prcgrabararchivo(context ).execute(  AV19Archivoadjunto,  A245SobreEEACKCFE, out  AV11ErrorDescription, out  AV12error) ;
				pr_default.readNext(2);
			}
			pr_default.close(2);
			/* Using cursor P003I5 */
			pr_default.execute(3);
			while ( (pr_default.getStatus(3) != 101) )
			{
				A1EmpresaId = P003I5_A1EmpresaId[0];
				A237SobreEEFecha = P003I5_A237SobreEEFecha[0];
				n237SobreEEFecha = P003I5_n237SobreEEFecha[0];
				A236SobreEEId = P003I5_A236SobreEEId[0];
				A169EmpresaRUC = P003I5_A169EmpresaRUC[0];
				A244SobreEEACKSobre = P003I5_A244SobreEEACKSobre[0];
				n244SobreEEACKSobre = P003I5_n244SobreEEACKSobre[0];
				new prcconvertirfechadateastringnum(context ).execute(  A237SobreEEFecha, out  AV13FechaStr) ;
				// The M_Sob_ prefix marks the SobreEEACKSobre column, which is filtered by length
				// in the same way.
				AV15archivo = "M_Sob_" + StringUtil.Trim( StringUtil.Str( A169EmpresaRUC, 12, 0)) + "_" + StringUtil.Trim( AV13FechaStr) + "_" + StringUtil.Trim( StringUtil.Str( A236SobreEEId, 10, 0)) + ".xml";
				AV19Archivoadjunto = AV14diranexo + "\\" + AV15archivo;
				new prcgrabararchivo(context ).execute(  AV19Archivoadjunto,  A244SobreEEACKSobre, out  AV11ErrorDescription, out  AV12error) ;
				pr_default.readNext(3);
			}
			pr_default.close(3);
			/* Using cursor P003I6 */
			pr_default.execute(4);
			while ( (pr_default.getStatus(4) != 101) )
			{
				A1EmpresaId = P003I6_A1EmpresaId[0];
				A237SobreEEFecha = P003I6_A237SobreEEFecha[0];
				n237SobreEEFecha = P003I6_n237SobreEEFecha[0];
				A236SobreEEId = P003I6_A236SobreEEId[0];
				A169EmpresaRUC = P003I6_A169EmpresaRUC[0];
				A196SobreEEXMLGenerado = P003I6_A196SobreEEXMLGenerado[0];
				n196SobreEEXMLGenerado = P003I6_n196SobreEEXMLGenerado[0];
				new prcconvertirfechadateastringnum(context ).execute(  A237SobreEEFecha, out  AV13FechaStr) ;
				// The SobEE_ prefix marks the SobreEEXMLGenerado column. Its query has no length
				// filter, so rows with empty XML are written too.
				AV15archivo = "SobEE_" + StringUtil.Trim( StringUtil.Str( A169EmpresaRUC, 12, 0)) + "_" + StringUtil.Trim( AV13FechaStr) + "_" + StringUtil.Trim( StringUtil.Str( A236SobreEEId, 10, 0)) + ".xml";
				AV19Archivoadjunto = AV14diranexo + "\\" + AV15archivo;
				new prcgrabararchivo(context ).execute(  AV19Archivoadjunto,  A196SobreEEXMLGenerado, out  AV11ErrorDescription, out  AV12error) ;
				pr_default.readNext(4);
			}
			pr_default.close(4);
			/* Using cursor P003I7 */
			pr_default.execute(5);
			// Rows come in history-sequence order, and each file is named by its row's history
			// sequence, so two rows of one pending report give two files.
			while ( (pr_default.getStatus(5) != 101) )
			{
				A1EmpresaId = P003I7_A1EmpresaId[0];
				A212ResumenPendienteFecha = P003I7_A212ResumenPendienteFecha[0];
				A214ResumenPendienteSecuencia = P003I7_A214ResumenPendienteSecuencia[0];
				A169EmpresaRUC = P003I7_A169EmpresaRUC[0];
				A216ResumenHistoricoXML = P003I7_A216ResumenHistoricoXML[0];
				A215ResumenHisoricoSecuencia = P003I7_A215ResumenHisoricoSecuencia[0];
				new prcconvertirfechadateastringnum(context ).execute(  A212ResumenPendienteFecha, out  AV13FechaStr) ;
				// The history sequence is padded to width 4 and then trimmed. For example,
				// sequence 7 gives Rep_123456789012_<date text>_7.xml. The date comes from
				// ResumenPendienteFecha, not from the history row.
				AV15archivo = "Rep_" + StringUtil.Trim( StringUtil.Str( A169EmpresaRUC, 12, 0)) + "_" + StringUtil.Trim( AV13FechaStr) + "_" + StringUtil.Trim( StringUtil.Str( A215ResumenHisoricoSecuencia, 4, 0)) + ".xml";
				AV19Archivoadjunto = AV14diranexo + "\\" + AV15archivo;
				new prcgrabararchivo(context ).execute(  AV19Archivoadjunto,  A216ResumenHistoricoXML, out  AV11ErrorDescription, out  AV12error) ;
				pr_default.readNext(5);
			}
			pr_default.close(5);
			// cleanup is reached only when all six loops finish without an exception.
			cleanup();
		}

		/// <summary>
		/// CloseOpenCursors has an empty body. Connections are closed only for a standalone
		/// instance (IsMain). exitApplication runs in both cases.
		/// </summary>
		public void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Allocates a one-element buffer for every fetched column and resets the strings and dates
		/// that the loops read. It then builds the provider, which links each cursor to its buffer
		/// group.
		/// </summary>
		public override void initialize( )
		{
			AV14diranexo = "";
			P003I2_A1EmpresaId = new long[1] ;
			P003I2_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
			P003I2_n7FEIDDocFchEmis = new bool[] {false} ;
			P003I2_A6FEIDDocNro = new int[1] ;
			P003I2_n6FEIDDocNro = new bool[] {false} ;
			P003I2_A5FEIDDocSerie = new string[] {""} ;
			P003I2_n5FEIDDocSerie = new bool[] {false} ;
			P003I2_A4FEIDDocTipoCFE = new short[1] ;
			P003I2_n4FEIDDocTipoCFE = new bool[] {false} ;
			P003I2_A169EmpresaRUC = new long[1] ;
			P003I2_A156FEXMLFirmadoSinSobre = new string[] {""} ;
			P003I2_n156FEXMLFirmadoSinSobre = new bool[] {false} ;
			P003I2_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			P003I2_A3FECabId = new long[1] ;
			A7FEIDDocFchEmis = DateTime.MinValue;
			A5FEIDDocSerie = "";
			A156FEXMLFirmadoSinSobre = "";
			A2FEFechaAlta = DateTime.MinValue;
			AV13FechaStr = "";
			AV15archivo = "";
			AV19Archivoadjunto = "";
			AV11ErrorDescription = "";
			P003I3_A1EmpresaId = new long[1] ;
			P003I3_A193SobreFecha = new DateTime[] {DateTime.MinValue} ;
			P003I3_A157SobreId = new long[1] ;
			P003I3_A169EmpresaRUC = new long[1] ;
			P003I3_A195SobreXMLGenerado = new string[] {""} ;
			A193SobreFecha = DateTime.MinValue;
			A195SobreXMLGenerado = "";
			P003I4_A1EmpresaId = new long[1] ;
			P003I4_A237SobreEEFecha = new DateTime[] {DateTime.MinValue} ;
			P003I4_n237SobreEEFecha = new bool[] {false} ;
			P003I4_A236SobreEEId = new long[1] ;
			P003I4_A169EmpresaRUC = new long[1] ;
			P003I4_A245SobreEEACKCFE = new string[] {""} ;
			P003I4_n245SobreEEACKCFE = new bool[] {false} ;
			A237SobreEEFecha = DateTime.MinValue;
			A245SobreEEACKCFE = "";
			P003I5_A1EmpresaId = new long[1] ;
			P003I5_A237SobreEEFecha = new DateTime[] {DateTime.MinValue} ;
			P003I5_n237SobreEEFecha = new bool[] {false} ;
			P003I5_A236SobreEEId = new long[1] ;
			P003I5_A169EmpresaRUC = new long[1] ;
			P003I5_A244SobreEEACKSobre = new string[] {""} ;
			P003I5_n244SobreEEACKSobre = new bool[] {false} ;
			A244SobreEEACKSobre = "";
			P003I6_A1EmpresaId = new long[1] ;
			P003I6_A237SobreEEFecha = new DateTime[] {DateTime.MinValue} ;
			P003I6_n237SobreEEFecha = new bool[] {false} ;
			P003I6_A236SobreEEId = new long[1] ;
			P003I6_A169EmpresaRUC = new long[1] ;
			P003I6_A196SobreEEXMLGenerado = new string[] {""} ;
			P003I6_n196SobreEEXMLGenerado = new bool[] {false} ;
			A196SobreEEXMLGenerado = "";
			P003I7_A1EmpresaId = new long[1] ;
			P003I7_A212ResumenPendienteFecha = new DateTime[] {DateTime.MinValue} ;
			P003I7_A214ResumenPendienteSecuencia = new short[1] ;
			P003I7_A169EmpresaRUC = new long[1] ;
			P003I7_A216ResumenHistoricoXML = new string[] {""} ;
			P003I7_A215ResumenHisoricoSecuencia = new short[1] ;
			A212ResumenPendienteFecha = DateTime.MinValue;
			A216ResumenHistoricoXML = "";
			// The position of each array inside its group must match the buf index that getResults
			// writes for that cursor. The order of the groups must match the cursor numbers 0 to 5
			// used in executePrivate.
			pr_default = new DataStoreProvider(context, new aprocesograbarsobresyreportesadisco__default(),
				new Object[][] {
					new Object[] {
					P003I2_A1EmpresaId, P003I2_A7FEIDDocFchEmis, P003I2_n7FEIDDocFchEmis, P003I2_A6FEIDDocNro, P003I2_n6FEIDDocNro, P003I2_A5FEIDDocSerie, P003I2_n5FEIDDocSerie, P003I2_A4FEIDDocTipoCFE, P003I2_n4FEIDDocTipoCFE, P003I2_A169EmpresaRUC,
					P003I2_A156FEXMLFirmadoSinSobre, P003I2_n156FEXMLFirmadoSinSobre, P003I2_A2FEFechaAlta, P003I2_A3FECabId
					}
					, new Object[] {
					P003I3_A1EmpresaId, P003I3_A193SobreFecha, P003I3_A157SobreId, P003I3_A169EmpresaRUC, P003I3_A195SobreXMLGenerado
					}
					, new Object[] {
					P003I4_A1EmpresaId, P003I4_A237SobreEEFecha, P003I4_n237SobreEEFecha, P003I4_A236SobreEEId, P003I4_A169EmpresaRUC, P003I4_A245SobreEEACKCFE, P003I4_n245SobreEEACKCFE
					}
					, new Object[] {
					P003I5_A1EmpresaId, P003I5_A237SobreEEFecha, P003I5_n237SobreEEFecha, P003I5_A236SobreEEId, P003I5_A169EmpresaRUC, P003I5_A244SobreEEACKSobre, P003I5_n244SobreEEACKSobre
					}
					, new Object[] {
					P003I6_A1EmpresaId, P003I6_A237SobreEEFecha, P003I6_n237SobreEEFecha, P003I6_A236SobreEEId, P003I6_A169EmpresaRUC, P003I6_A196SobreEEXMLGenerado, P003I6_n196SobreEEXMLGenerado
					}
					, new Object[] {
					P003I7_A1EmpresaId, P003I7_A212ResumenPendienteFecha, P003I7_A214ResumenPendienteSecuencia, P003I7_A169EmpresaRUC, P003I7_A216ResumenHistoricoXML, P003I7_A215ResumenHisoricoSecuencia
					}
				}
			);
			// The shared context's error code is cleared before any cursor runs.
			context.Gx_err = 0;
		}

		/// <summary>
		/// These fields hold the values of the current row, copied from the fetch buffers at the
		/// top of each loop pass.
		/// </summary>
		private short A4FEIDDocTipoCFE ;
		private short A214ResumenPendienteSecuencia ;
		private short A215ResumenHisoricoSecuencia ;
		private int A6FEIDDocNro ;
		private long A1EmpresaId ;
		private long A169EmpresaRUC ;
		private long A3FECabId ;
		private long A157SobreId ;
		private long A236SobreEEId ;
		private DateTime A7FEIDDocFchEmis ;
		private DateTime A2FEFechaAlta ;
		private DateTime A193SobreFecha ;
		private DateTime A237SobreEEFecha ;
		private DateTime A212ResumenPendienteFecha ;
		/// <summary>
		/// The n-prefixed flags record whether the matching column was SQL NULL in the current row.
		/// They are filled but do not affect the file names.
		/// </summary>
		private bool n7FEIDDocFchEmis ;
		private bool n6FEIDDocNro ;
		private bool n5FEIDDocSerie ;
		private bool n4FEIDDocTipoCFE ;
		private bool n156FEXMLFirmadoSinSobre ;
		/// <summary>
		/// AV12error and AV11ErrorDescription receive the outputs of prcgrabararchivo, and each
		/// call overwrites them.
		/// </summary>
		private bool AV12error ;
		private bool n237SobreEEFecha ;
		private bool n245SobreEEACKCFE ;
		private bool n244SobreEEACKSobre ;
		private bool n196SobreEEXMLGenerado ;
		private string A156FEXMLFirmadoSinSobre ;
		private string A195SobreXMLGenerado ;
		private string A245SobreEEACKCFE ;
		private string A244SobreEEACKSobre ;
		private string A196SobreEEXMLGenerado ;
		private string A216ResumenHistoricoXML ;
		/// <summary>
		/// AV14diranexo is set once per run and is the directory part of every path built in the
		/// six loops.
		/// </summary>
		private string AV14diranexo ;
		private string A5FEIDDocSerie ;
		private string AV13FechaStr ;
		private string AV15archivo ;
		private string AV19Archivoadjunto ;
		private string AV11ErrorDescription ;
		/// <summary>
		/// dsDefault is the "Default" data store taken from the context. pr_default runs the six
		/// cursors defined by the helper class.
		/// </summary>
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// Fetch buffers, one element each. getResults writes into them and the loops copy from
		/// them, so one row is held at a time.
		/// </summary>
		private long[] P003I2_A1EmpresaId ;
		private DateTime[] P003I2_A7FEIDDocFchEmis ;
		private bool[] P003I2_n7FEIDDocFchEmis ;
		private int[] P003I2_A6FEIDDocNro ;
		private bool[] P003I2_n6FEIDDocNro ;
		private string[] P003I2_A5FEIDDocSerie ;
		private bool[] P003I2_n5FEIDDocSerie ;
		private short[] P003I2_A4FEIDDocTipoCFE ;
		private bool[] P003I2_n4FEIDDocTipoCFE ;
		private long[] P003I2_A169EmpresaRUC ;
		private string[] P003I2_A156FEXMLFirmadoSinSobre ;
		private bool[] P003I2_n156FEXMLFirmadoSinSobre ;
		private DateTime[] P003I2_A2FEFechaAlta ;
		private long[] P003I2_A3FECabId ;
		private long[] P003I3_A1EmpresaId ;
		private DateTime[] P003I3_A193SobreFecha ;
		private long[] P003I3_A157SobreId ;
		private long[] P003I3_A169EmpresaRUC ;
		private string[] P003I3_A195SobreXMLGenerado ;
		private long[] P003I4_A1EmpresaId ;
		private DateTime[] P003I4_A237SobreEEFecha ;
		private bool[] P003I4_n237SobreEEFecha ;
		private long[] P003I4_A236SobreEEId ;
		private long[] P003I4_A169EmpresaRUC ;
		private string[] P003I4_A245SobreEEACKCFE ;
		private bool[] P003I4_n245SobreEEACKCFE ;
		private long[] P003I5_A1EmpresaId ;
		private DateTime[] P003I5_A237SobreEEFecha ;
		private bool[] P003I5_n237SobreEEFecha ;
		private long[] P003I5_A236SobreEEId ;
		private long[] P003I5_A169EmpresaRUC ;
		private string[] P003I5_A244SobreEEACKSobre ;
		private bool[] P003I5_n244SobreEEACKSobre ;
		private long[] P003I6_A1EmpresaId ;
		private DateTime[] P003I6_A237SobreEEFecha ;
		private bool[] P003I6_n237SobreEEFecha ;
		private long[] P003I6_A236SobreEEId ;
		private long[] P003I6_A169EmpresaRUC ;
		private string[] P003I6_A196SobreEEXMLGenerado ;
		private bool[] P003I6_n196SobreEEXMLGenerado ;
		private long[] P003I7_A1EmpresaId ;
		private DateTime[] P003I7_A212ResumenPendienteFecha ;
		private short[] P003I7_A214ResumenPendienteSecuencia ;
		private long[] P003I7_A169EmpresaRUC ;
		private string[] P003I7_A216ResumenHistoricoXML ;
		private short[] P003I7_A215ResumenHisoricoSecuencia ;
	}

	/// <summary>
	/// Supplies the cursor definitions and the column mapping that the provider uses for this
	/// procedure.
	/// </summary>
	public class aprocesograbarsobresyreportesadisco__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Builds one for-each cursor per definition. The array index of each cursor is the number
		/// that executePrivate passes to execute, readNext and close.
		/// </summary>
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
				,new ForEachCursor(def[1])
				,new ForEachCursor(def[2])
				,new ForEachCursor(def[3])
				,new ForEachCursor(def[4])
				,new ForEachCursor(def[5])
			};
		}

		/// <summary>
		/// The definitions are static, built on the first call and then reused by every instance in
		/// the process.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 // The queries quote names with backticks. Each one orders rows by company and
				 // then by row key, so files are written company by company. The length filters on
				 // cursors 0, 2, 3 and 5 drop rows whose XML column is empty.
				 def = new CursorDef[] {
					 new CursorDef("P003I2", "SELECT `EmpresaId`, `FEIDDocFchEmis`, `FEIDDocNro`, `FEIDDocSerie`, `FEIDDocTipoCFE`, `EmpresaRUC`, `FEXMLFirmadoSinSobre`, `FEFechaAlta`, `FECabId` FROM `FECab` WHERE length(`FEXMLFirmadoSinSobre`) > 0 ORDER BY `EmpresaId`, `FECabId`  ",true, GxErrorMask.GX_NOMASK, false, this,0,false )
					,new CursorDef("P003I3", "SELECT `EmpresaId`, `SobreFecha`, `SobreId`, `EmpresaRUC`, `SobreXMLGenerado` FROM `Sobre` ORDER BY `EmpresaId`, `SobreId`  ",true, GxErrorMask.GX_NOMASK, false, this,0,false )
					,new CursorDef("P003I4", "SELECT `EmpresaId`, `SobreEEFecha`, `SobreEEId`, `EmpresaRUC`, `SobreEEACKCFE` FROM `SobreEE` WHERE length(`SobreEEACKCFE`) > 0 ORDER BY `EmpresaId`, `SobreEEId`  ",true, GxErrorMask.GX_NOMASK, false, this,0,false )
					,new CursorDef("P003I5", "SELECT `EmpresaId`, `SobreEEFecha`, `SobreEEId`, `EmpresaRUC`, `SobreEEACKSobre` FROM `SobreEE` WHERE length(`SobreEEACKSobre`) > 0 ORDER BY `EmpresaId`, `SobreEEId`  ",true, GxErrorMask.GX_NOMASK, false, this,0,false )
					,new CursorDef("P003I6", "SELECT `EmpresaId`, `SobreEEFecha`, `SobreEEId`, `EmpresaRUC`, `SobreEEXMLGenerado` FROM `SobreEE` ORDER BY `EmpresaId`, `SobreEEId`  ",true, GxErrorMask.GX_NOMASK, false, this,0,false )
					,new CursorDef("P003I7", "SELECT `EmpresaId`, `ResumenPendienteFecha`, `ResumenPendienteSecuencia`, `EmpresaRUC`, `ResumenHistoricoXML`, `ResumenHisoricoSecuencia` FROM `ResumenHistorico` WHERE length(`ResumenHistoricoXML`) > 0 ORDER BY `EmpresaId`, `ResumenHisoricoSecuencia`  ",true, GxErrorMask.GX_NOMASK, false, this,0,false )
				};
			}
		}

		/// <summary>
		/// Copies the current row of the numbered cursor into its buffer group. Column numbers
		/// start at 1, and each wasNull call refers to the column read just before it.
		/// </summary>
		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
					// The series is read as a fixed 13-character string, and the signed XML is
					// read with getLongVarchar. Buffer index 12 receives FEFechaAlta, which the
					// procedure copies but does not use in the file name.
					case 0 :
					((long[]) buf[0])[0] = rslt.getLong(1);
					((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
					((bool[]) buf[2])[0] = rslt.wasNull();
					((int[]) buf[3])[0] = rslt.getInt(3);
					((bool[]) buf[4])[0] = rslt.wasNull();
					((string[]) buf[5])[0] = rslt.getString(4, 13);
					((bool[]) buf[6])[0] = rslt.wasNull();
					((short[]) buf[7])[0] = rslt.getShort(5);
					((bool[]) buf[8])[0] = rslt.wasNull();
					((long[]) buf[9])[0] = rslt.getLong(6);
					((string[]) buf[10])[0] = rslt.getLongVarchar(7);
					((bool[]) buf[11])[0] = rslt.wasNull();
					((DateTime[]) buf[12])[0] = rslt.getGXDateTime(8);
					((long[]) buf[13])[0] = rslt.getLong(9);
					return;
				// Envelope rows have no null flags. The XML arrives through getVarchar straight
				// into buffer index 4.
				case 1 :
					((long[]) buf[0])[0] = rslt.getLong(1);
					((DateTime[]) buf[1])[0] = rslt.getGXDateTime(2, true);
					((long[]) buf[2])[0] = rslt.getLong(3);
					((long[]) buf[3])[0] = rslt.getLong(4);
					((string[]) buf[4])[0] = rslt.getVarchar(5);
					return;
				case 2 :
					((long[]) buf[0])[0] = rslt.getLong(1);
					((DateTime[]) buf[1])[0] = rslt.getGXDateTime(2, true);
					((bool[]) buf[2])[0] = rslt.wasNull();
					((long[]) buf[3])[0] = rslt.getLong(3);
					((long[]) buf[4])[0] = rslt.getLong(4);
					((string[]) buf[5])[0] = rslt.getVarchar(5);
					((bool[]) buf[6])[0] = rslt.wasNull();
					return;
				case 3 :
					((long[]) buf[0])[0] = rslt.getLong(1);
					((DateTime[]) buf[1])[0] = rslt.getGXDateTime(2, true);
					((bool[]) buf[2])[0] = rslt.wasNull();
					((long[]) buf[3])[0] = rslt.getLong(3);
					((long[]) buf[4])[0] = rslt.getLong(4);
					((string[]) buf[5])[0] = rslt.getVarchar(5);
					((bool[]) buf[6])[0] = rslt.wasNull();
					return;
				case 4 :
					((long[]) buf[0])[0] = rslt.getLong(1);
					((DateTime[]) buf[1])[0] = rslt.getGXDateTime(2, true);
					((bool[]) buf[2])[0] = rslt.wasNull();
					((long[]) buf[3])[0] = rslt.getLong(3);
					((long[]) buf[4])[0] = rslt.getLong(4);
					((string[]) buf[5])[0] = rslt.getVarchar(5);
					((bool[]) buf[6])[0] = rslt.wasNull();
					return;
				// Reads both the pending sequence (column 3) and the history sequence (column 6).
				// Only the history sequence goes into the file name.
				case 5 :
					((long[]) buf[0])[0] = rslt.getLong(1);
					((DateTime[]) buf[1])[0] = rslt.getGXDateTime(2, true);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((long[]) buf[3])[0] = rslt.getLong(4);
					((string[]) buf[4])[0] = rslt.getVarchar(5);
					((short[]) buf[5])[0] = rslt.getShort(6);
					return;
			}
		}

	}

}
