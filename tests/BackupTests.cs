/*
 * Tests the backup procedure end to end. The constructor empties the four tables and inserts fixed
 * rows. Settings writes a settings file naming the connection and the backup folder. Each test
 * then runs the procedure, either through Main with a \config: switch or on a context it builds
 * itself, and compares the backup folder's listing with Expected.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Data;
using GeneXus.Programs;
using MySqlConnector;
using Xunit;

/// <summary>
/// Runs the backup against the test database that the README creates, writing into a temporary
/// folder. Each test starts from the same rows.
/// </summary>
public class BackupTests : IDisposable
{
	const string Database = "Server=localhost;Database=respaldo_test;User ID=respaldo;Password=respaldo";
	/// <summary>
	/// This uses the same database on port 1, where the tests expect nothing to answer.
	/// </summary>
	const string Unreachable = "Server=localhost;Port=1;Database=respaldo_test;User ID=respaldo;Password=respaldo";
	const string Ruc = "210000000012";

	// One file per row written: the blank CFE (2) and the empty or NULL acknowledgements of SobreEE 10 give none.
	static readonly string[] Expected = {
		"CFE_" + Ruc + "_20260305_111_A_45.xml: <cfe/>",
		"ME_Sob_" + Ruc + "_20260307_9.xml: <ackcfe/>",
		"M_Sob_" + Ruc + "_20260307_9.xml: <acksobre/>",
		"Rep_" + Ruc + "_20260308_1.xml: <rep1/>",
		"Rep_" + Ruc + "_20260308_2.xml: <rep2/>",
		"SobEE_" + Ruc + "_20260307_10.xml: <sobreee10/>",
		"SobEE_" + Ruc + "_20260307_9.xml: <sobreee9/>",
		"Sob_" + Ruc + "_20260306_7.xml: <sobre/>",
	};

	/// <summary>
	/// Field initializers run before the constructor, so the temporary folder exists when the
	/// backup folder is made inside it.
	/// </summary>
	readonly string folder = Directory.CreateTempSubdirectory().FullName;
	readonly string backup;

	public BackupTests()
	{
		backup = Directory.CreateDirectory( Path.Combine( folder, "backup")).FullName;
		foreach ( string table in new[] { "FECab", "Sobre", "SobreEE", "ResumenHistorico" } )
		{
			// Rows left over from an earlier test would add files to the listing, so every table
			// is cleared first.
			Run( "DELETE FROM `" + table + "`");
		}
		Run( "INSERT INTO `FECab` VALUES (1, @p0, '2026-03-05', @p1, 'A', 111, @p2, @p3, '2026-03-05 10:00:00')", 1, 45, Ruc, "<cfe/>");
		Run( "INSERT INTO `FECab` VALUES (1, @p0, '2026-03-05', @p1, 'A', 111, @p2, @p3, '2026-03-05 10:00:00')", 2, 46, Ruc, "   ");
		Run( "INSERT INTO `Sobre` VALUES (1, 7, '2026-03-06 09:30:00', @p0, @p1)", Ruc, "<sobre/>");
		Run( "INSERT INTO `SobreEE` VALUES (1, @p0, '2026-03-07 08:00:00', @p1, @p2, @p3, @p4)", 9, Ruc, "<ackcfe/>", "<acksobre/>", "<sobreee9/>");
		Run( "INSERT INTO `SobreEE` VALUES (1, @p0, '2026-03-07 08:00:00', @p1, @p2, @p3, @p4)", 10, Ruc, "", null, "<sobreee10/>");
		// Two history rows of one pending report (same date and pending sequence 3).
		Run( "INSERT INTO `ResumenHistorico` VALUES (1, @p0, '2026-03-08', 3, @p1, @p2)", 1, Ruc, "<rep1/>");
		// Both rows share pending sequence 3, yet Expected names their files _1 and _2, so each
		// file takes its row's first inserted value.
		Run( "INSERT INTO `ResumenHistorico` VALUES (1, @p0, '2026-03-08', 3, @p1, @p2)", 2, Ruc, "<rep2/>");
	}

	public void Dispose()
	{
		Directory.Delete( folder, true);
	}

	static void Run( string sql, params object[] values )
	{
		using MySqlConnection connection = new MySqlConnection( Database);
		connection.Open();
		using MySqlCommand command = new MySqlCommand( sql, connection);
		for ( int i = 0 ; i < values.Length ; i++ )
		{
			command.Parameters.AddWithValue( "@p" + i, values[i]);
		}
		command.ExecuteNonQuery();
	}

	string Settings( string connection )
	{
		string file = Path.Combine( folder, "test.config");
		// Config.GetValue matches add elements by key, so these two entries give the procedure its
		// connection and its output folder.
		File.WriteAllText( file, "<configuration><appSettings>"
			+ "<add key=\"Connection-Default\" value=\"" + connection + "\"/>"
			+ "<add key=\"DIR_RESPALDO_SOBRESYREPORTES\" value=\"" + backup + "\"/>"
			+ "</appSettings></configuration>");
		return file;
	}

	string[] Backup()
	{
		// Ordinal order keeps the listing independent of culture; for example, SobEE_ sorts before
		// Sob_ because 'E' is below '_'.
		return Directory.GetFileSystemEntries( backup).Order( StringComparer.Ordinal)
			.Select( path => Path.GetFileName( path) + ": " + (File.Exists( path) ? File.ReadAllText( path) : "(folder)")).ToArray();
	}

	[Fact]
	public void MainWritesOneFilePerRowAndExitsZero()
	{
		Assert.Equal( 0, aprocesograbarsobresyreportesadisco.Main( new[] { "\\config:" + Settings( Database) }));
		Assert.Equal( Expected, Backup());
	}

	[Fact]
	public void MainExitsOneWhenTheDatabaseCannotBeReached()
	{
		Assert.Equal( 1, aprocesograbarsobresyreportesadisco.Main( new[] { "\\config:" + Settings( Unreachable) }));
		// A failed connection must leave the folder empty.
		Assert.Empty( Backup());
	}

	[Fact]
	public void AFailedWriteDoesNotStopTheOtherRows()
	{
		// A folder under the envelope's file name makes that one write fail.
		Directory.CreateDirectory( Path.Combine( backup, "Sob_" + Ruc + "_20260306_7.xml"));
		Assert.Equal( 0, aprocesograbarsobresyreportesadisco.Main( new[] { "\\config:" + Settings( Database) }));
		// Main still exits 0, and the blocking folder shows up as (folder) in place of the
		// envelope's file.
		Assert.Equal( Expected.Select( file => file.StartsWith( "Sob_") ? "Sob_" + Ruc + "_20260306_7.xml: (folder)" : file), Backup());
	}

	[Fact]
	public void ACallOnTheCallersContextLeavesItsConnectionOpen()
	{
		Config.ConfigFileName = Settings( Database);
		GxContext context = new GxContext();
		DataStoreUtil.LoadDataStores( context);
		// The connection is taken before the run, so the query afterwards shows whether that same
		// connection is still usable; the count of 1 is the single Sobre row.
		MySqlConnection connection = context.GetDataStore( "Default").Connection;
		new aprocesograbarsobresyreportesadisco( context).execute();
		Assert.Equal( Expected, Backup());
		Assert.Equal( 1L, new MySqlCommand( "SELECT COUNT(*) FROM `Sobre`", connection).ExecuteScalar());
	}

	[Fact]
	public void ASubmittedRunTakesTheCallersDataStoreAndWritesTheFiles()
	{
		// Only the caller's data store reaches the database; the settings file's does not.
		Config.ConfigFileName = Settings( Unreachable);
		GxContext context = new GxContext();
		context.AddDataStore( new GxDataStore( "Default", Database));
		new aprocesograbarsobresyreportesadisco( context).executeSubmit();
		// The test waits for the submitted run by polling every 100 ms, for at most 300 tries
		// (about 30 seconds), before the final check.
		for ( int i = 0 ; i < 300 && !Backup().SequenceEqual( Expected) ; i++ )
		{
			Thread.Sleep( 100);
		}
		Assert.Equal( Expected, Backup());
	}
}
