/*
 * Drives Ficheros directly against real storage, under a name made fresh from a GUID for each test
 * instance. Dispose removes that name's .txt and .bin files from the Personal folder and its .dat
 * file from the isolated store.
 */
using System;
using System.IO;
using Xunit;

namespace iCalcu.Tests
{
	public class FicherosTests : IDisposable
	{
		readonly Ficheros f = new Ficheros ();
		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so the name is a plain file name.
		/// </summary>
		readonly string nombre = "calcu-prueba-" + Guid.NewGuid ().ToString ("N");

		public void Dispose ()
		{
			foreach (string archivo in new [] { nombre + ".txt", nombre + ".bin" })
				File.Delete (Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Personal), archivo));
			var store = TrabajosTests.Almacen ();
			if (store.FileExists (nombre + ".dat"))
				store.DeleteFile (nombre + ".dat");
		}

		[Fact]
		public void UnLlamador_GuardaYLeeTextoBytesYAjustes ()
		{
			Assert.False (Ficheros.Existe (nombre + ".txt"));
			f.GuardarTexto (nombre + ".txt", "primero");
			// The second write must replace the first, since the read below expects only "2+3".
			f.GuardarTexto (nombre + ".txt", "2+3");
			Assert.True (Ficheros.Existe (nombre + ".txt"));
			Assert.Equal ("2+3", f.LeerTexto (nombre + ".txt"));
			f.GuardarBytes (nombre + ".bin", new byte [] { 1, 0, 255 });
			Assert.Equal (new byte [] { 1, 0, 255 }, f.LeerBytes (nombre + ".bin"));
			f.GuardarSettings ("deg", nombre + ".dat");
			// The settings come back with a line ending added after the saved value.
			Assert.Equal ("deg" + Environment.NewLine, f.LeerSettings (nombre + ".dat"));
		}

		[Fact]
		public void UnArchivoQueNoEsta_DaNuloOVacio ()
		{
			Assert.Null (f.LeerTexto (nombre + ".txt"));
			Assert.Null (f.LeerBytes (nombre + ".bin"));
			// A missing file gives null for text and bytes, but an empty string for settings.
			Assert.Equal ("", f.LeerSettings (nombre + ".dat"));
		}
	}
}
