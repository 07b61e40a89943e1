using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using Xunit;

// Matematica keeps its state in static fields: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace iCalcu.Tests
{
	/// <summary>
	/// Each test starts from an empty calcu.dat and runs Calcu as MainClass does.
	/// </summary>
	public abstract class Programa
	{
		protected Programa ()
		{
			var store = IsolatedStorageFile.GetStore (IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
			if (store.FileExists ("calcu.dat"))
				store.DeleteFile ("calcu.dat");
		}

		/// <summary>
		/// Starts the program with these user actions on its input and returns what it prints.
		/// </summary>
		protected static string Ejecutar (params string [] acciones)
		{
			var salida = new StringWriter ();
			TextWriter antes = Console.Out;
			TextReader entrada = Console.In;
			Console.SetOut (salida);
			Console.SetIn (new StringReader (string.Join ("\n", acciones)));
			try {
				typeof (Matematica).Assembly.EntryPoint.Invoke (null, new object [] { new string [0] });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			} finally {
				Console.SetOut (antes);
				Console.SetIn (entrada);
			}
			return salida.ToString ().Replace ("\r", "");
		}

		/// <summary>
		/// What the program printed, cut at each action: [0] is the launch, [i] what the i-th
		/// action printed.
		/// </summary>
		protected static string [] Pasos (params string [] acciones)
		{
			return Regex.Split (Ejecutar (acciones), "^> .*\n", RegexOptions.Multiline);
		}
	}
}
