/*
 * Reads and writes text and byte files in the user's personal folder, and stores setting strings
 * in isolated storage scoped to the user and assembly. File names are joined to the personal
 * folder path. The file read methods return null when the file is missing or any exception occurs,
 * and the text and byte writes silently drop exceptions.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;

namespace iCalcu
{
	public class Ficheros
	{
		/// <summary>
		/// Set once when the class is first used; Existe and every file method join their file name
		/// to this path.
		/// </summary>
		static private string DEFAULTPATH = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);

		public Ficheros ()
		{

		}

		public static bool Existe(String fileName){
			return File.Exists (Path.Combine (DEFAULTPATH, fileName));
		}

		public void GuardarTexto(string fileName,string data){
			try{
				string ruta = Path.Combine (DEFAULTPATH, fileName);
				if (File.Exists (ruta)) {
					File.Delete (ruta);
				}
				File.WriteAllText (ruta, data);
			}catch(Exception){
			}
		}

		public string LeerTexto(string fileName){
			try{
				string ruta = Path.Combine (DEFAULTPATH, fileName);

				if (!File.Exists (ruta)) {
					return null;
				}
				return File.ReadAllText (ruta);
			}catch(Exception){
				return null;
			}
		}

		public void GuardarBytes(string fileName, byte[] data){
			try{
				string ruta = Path.Combine (DEFAULTPATH, fileName);

				if (!File.Exists (ruta)) {
					File.Delete (ruta);
				}
				File.WriteAllBytes (ruta, data);
			}catch(Exception){
			}
		}

		public byte[] LeerBytes(String fileName){
			try{
				String path = Path.Combine (DEFAULTPATH, fileName);
				if (!File.Exists(path)) {
					return null;
				}
				return File.ReadAllBytes (path);
			}catch(Exception){
				return null;
			}
		}
			
		public void GuardarSettings(String s, String archivo){
			using IsolatedStorageFile isolatedStorage = 
				IsolatedStorageFile.GetStore(IsolatedStorageScope.User | 
					IsolatedStorageScope.Assembly,
					null, null);
				// FileMode.Create truncates an existing settings file, so each call replaces its
				// whole content; WriteLine also appends a line ending after the string.
				using (IsolatedStorageFileStream isfs = new IsolatedStorageFileStream(archivo, 
					FileMode.Create, 
					isolatedStorage))
					using (StreamWriter output = new StreamWriter(isfs))
						output.WriteLine (s);

		}

		public String LeerSettings(String archivo){
			// Stays empty, not null, when the settings file does not exist, unlike the
			// personal-folder read methods.
			String result = "";
			using var isolatedStorage = IsolatedStorageFile.GetStore (IsolatedStorageScope.User | 
				IsolatedStorageScope.Assembly,
				null, 
				null);

				if (isolatedStorage.FileExists (archivo)) {
					using (var isfs = new IsolatedStorageFileStream (archivo, 
						FileMode.Open, 
						isolatedStorage)) {
						using (var sr = new StreamReader (isfs)) {
							result = sr.ReadToEnd ();
						}
					}						
				}

			return result;
		}
	}
}
