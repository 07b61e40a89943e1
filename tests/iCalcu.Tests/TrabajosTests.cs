/*
 * Tests the calculator end to end by replaying key names, typed text and menu actions through the
 * inherited Pasos and Ejecutar, then checking the text each step writes to the display. In every
 * test, p[0] holds what startup writes and p[k] holds what action k writes, so indexes count
 * actions from one. The settings file "calcu.dat" in isolated storage carries state between
 * sessions: EscribirAjustes seeds it before a start, and the exit test reads it back. Both tests
 * fix the same line layout.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Xunit;

namespace iCalcu.Tests
{
	/// <summary>
	/// One test a job of Calcu, each from the start with user actions on the program's input.
	/// </summary>
	public class TrabajosTests : Programa
	{
		/// <summary>
		/// Opens the store scoped to the current user and assembly, so the tests and the calculator
		/// share "calcu.dat".
		/// </summary>
		internal static IsolatedStorageFile Almacen ()
		{
			return IsolatedStorageFile.GetStore (IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
		}

		/// <summary>
		/// Writes one line per argument with WriteLine, so the file ends in a newline and a Split
		/// on '\n' yields one extra empty entry.
		/// </summary>
		internal static void EscribirAjustes (params string [] lineas)
		{
			using (var escritor = new StreamWriter (Almacen ().CreateFile ("calcu.dat")))
				foreach (string linea in lineas)
					escritor.WriteLine (linea);
		}

		/// <summary>
		/// The seeded lines hold, in order: three flags, Ans 7.5, the last entry "2+3", memory A at
		/// 0, memory B at 4, 25 more zeros, the Get 0 text "x^2" at index 32, and 26 empty lines.
		/// That is 59 lines in all, which read back as 60 entries.
		/// </summary>
		[Fact]
		public void Arranque_LeeLoQueGuardoLaUltimaSesion ()
		{
			// Ans plus B traces to 7.5 + 4 = 11.5 at p[7]. The flags 1, 0, 1 give rad mode, the z_
			// images and English help at p[11].
			EscribirAjustes (new [] { "1", "0", "1", "7.5", "2+3", "0", "4" }.Concat (Enumerable.Repeat ("0", 25))
				.Concat (new [] { "x^2" }).Concat (Enumerable.Repeat ("", 26)).ToArray ());
			string [] p = Pasos ("BtPre:", "BtAC:", "BtAlpha:", "BtUno:", "BtSuma:", "BtAns:", "BtResultado:",
				"BtGet:", "BtCero:", "BtAyuda:", "BtUno:");
			Assert.Contains ("btDrg.Title: rad\n", p [0]);
			Assert.Contains ("btUno.Image: z_uno.png\n", p [0]);
			Assert.StartsWith ("Entrada1.StringValue: \nEntrada1.StringValue: 2+3\n", p [1]);
			Assert.Contains ("Salida1.StringValue: 11.5\n", p [7]);
			Assert.Equal ("Entrada1.StringValue: x^2\nbtGet.AlphaValue: 1\n", p [9]);
			Assert.StartsWith ("btAyuda.AlphaValue: 1\nalert: ° sexagesimal degree operator", p [11]);
		}

		[Fact]
		public void Teclas_EscribenEnElCursorConElResultadoEnCurso ()
		{
			// " sin30" in degrees gives 0.5. Typing "+2(1+1)" then gives 0.5 + 4 = 4.5.
			string [] p = Pasos ("BtSin:", "BtTres:", "BtCero:", "+2(1+1)", "BtSuma:");
			Assert.Equal ("Entrada1.StringValue:  sin30\nSalida1.StringValue: 0.5\nSalida1.TextColor: 0,0,255\n", p [3]);
			Assert.StartsWith ("Salida1.StringValue: 4.5\n", p [4]);
			// A formula that ends in an operator has no running result.
			Assert.Equal ("Entrada1.StringValue:  sin30+2(1+1)+\nSalida1.StringValue: \nSalida1.TextColor: 0,0,255\n", p [5]);
		}

		[Fact]
		public void Shift_DaLaSegundaFuncionYSeSuelta ()
		{
			// p[1] shows SHIFT armed at half alpha, and p[2] shows it released after one key. That
			// is why "*" at p[3] is a plain product, and why SHIFT with the root key on 27 gives
			// 3.
			string [] p = Pasos ("BtShift:", "BtTres:", "BtProducto:", "BtAC:", "BtShift:", "BtRaiz:", "BtDos:", "BtSiete:");
			Assert.Equal ("btShift.AlphaValue: 0.5\n", p [1]);
			Assert.StartsWith ("Entrada1.StringValue:  pi\nbtShift.AlphaValue: 1\n", p [2]);
			Assert.StartsWith ("Entrada1.StringValue:  pi*\n", p [3]);
			Assert.StartsWith ("Entrada1.StringValue: q27\nSalida1.StringValue: 3\n", p [8]);
		}

		[Fact]
		public void Igual_MuestraElResultadoConSusNotasYAsigna ()
		{
			// The display joins a result and its notes with a literal backslash-n, as in 0.25 with
			// the note 1\4. Assigning through ALPHA 1 stores into B, which reads back as 6.
			string [] p = Pasos ("BtUno:", "BtShift:", "BtDos:", "BtCuatro:", "BtResultado:", "BtAC:",
				"BtAlpha:", "BtUno:", "BtDivision:", "BtShift:", "BtCinco:", "BtCinco:", "BtSuma:", "BtUno:", "BtResultado:",
				"BtAC:", "BtAlpha:", "BtUno:", "BtResultado:", "BtAns:", "BtResultado:");
			Assert.Equal ("Salida1.StringValue: 0.25\\n \\n1\\4\nSalida1.TextColor: 0,255,0\n", p [5]);
			Assert.StartsWith ("Salida1.StringValue: B:=6\n", p [15]);
			Assert.StartsWith ("Salida1.StringValue: 6\n", p [19]);
			Assert.StartsWith ("Salida1.StringValue: 36\n", p [21]);
		}

		[Fact]
		public void DelYAC_BorranElDisplay ()
		{
			// After AC, a second Del changes nothing, so step 5 writes an empty string.
			string [] p = Pasos ("BtUno:", "BtDos:", "BtDel:", "BtAC:", "BtDel:");
			Assert.StartsWith ("Entrada1.StringValue:  1\nSalida1.StringValue: 1\n", p [3]);
			Assert.StartsWith ("Entrada1.StringValue: \nSalida1.StringValue: 0\n", p [4]);
			Assert.Equal ("", p [5]);
		}

		[Fact]
		public void Pre_MuestraLasEntradasDeLaMasNuevaALaSesionAnterior ()
		{
			// Ejecutar runs a separate earlier session, so " 1+1" reaches history only through the
			// saved file.
			Ejecutar ("1+1", "BtResultado:");
			string [] p = Pasos ("BtAC:", "2+3", "BtResultado:", "BtAC:", "4*5", "BtResultado:", "BtAC:", "2+3", "BtResultado:",
				"BtPre:", "BtPre:", "BtPre:", "BtPre:", "BtShift:", "BtPre:");
			// The second line of each of the four Pre steps is the recalled entry. They cycle over
			// three distinct entries, so the repeated "2+3" is not kept twice.
			string [] mostradas = p.Skip (10).Take (4).Select (s => s.Split ('\n') [1]).ToArray ();
			Assert.Equal (new [] { "Entrada1.StringValue: 4*5", "Entrada1.StringValue: 2+3",
				"Entrada1.StringValue:  1+1", "Entrada1.StringValue: 4*5" }, mostradas);
			Assert.StartsWith ("Entrada1.StringValue: 4*5<>\n", p [15]);
		}

		[Fact]
		public void Pre_ConMasDe27EntradasGuardaLas28UltimasYDaLaVuelta ()
		{
			// Each calculation takes three actions, so 29 of them end at p[87]. The 28th Pre, at
			// p[115], reaches "2+1", the oldest entry kept now that "1+1" has been dropped. The
			// 29th wraps round to "29+1".
			string [] p = Pasos (Enumerable.Range (1, 29).SelectMany (i => new [] { "BtAC:", i + "+1", "BtResultado:" })
				.Concat (Enumerable.Repeat ("BtPre:", 29)).ToArray ());
			Assert.StartsWith ("Entrada1.StringValue: \nEntrada1.StringValue: 2+1\n", p [115]);
			Assert.StartsWith ("Entrada1.StringValue: \nEntrada1.StringValue: 29+1\n", p [116]);
		}

		[Fact]
		public void Memorias_StoAlphaSetYGet ()
		{
			// ALPHA 1 names B and ALPHA 2 names C. Set 7 stores text under N, and Get 0 reads A,
			// the memory that A:="x^2" fills.
			string [] p = Pasos ("7", "BtSto:", "BtUno:", "BtAC:", "BtAlpha:", "BtDos:", "BtResultado:",
				"BtAC:", "BtAlpha:", "BtUno:", "BtResultado:", "BtAlpha:", "BtAlpha:", "BtUno:",
				"BtAC:", "x+1", "BtSet:", "BtSiete:", "BtAC:", "BtGet:", "BtSiete:",
				"BtAC:", "A:=\"x^2\"", "BtResultado:", "BtAC:", "BtGet:", "BtCero:");
			Assert.EndsWith ("Salida1.StringValue: B:=7\nbtSto.AlphaValue: 1\n", p [3]);
			// An unset memory reads 0.
			Assert.Equal ("Entrada1.StringValue: C\nbtAlpha.AlphaValue: 1\nSalida1.StringValue: 0\nSalida1.TextColor: 0,0,255\n", p [6]);
			Assert.StartsWith ("Salida1.StringValue: 7\n", p [11]);
			// ALPHA again cancels: the key then acts as itself.
			Assert.Equal ("btAlpha.AlphaValue: 1\n", p [13]);
			Assert.StartsWith ("Entrada1.StringValue: B1\n", p [14]);
			Assert.Equal ("Salida1.StringValue: N:=\"x+1\"\nbtSet.AlphaValue: 1\n", p [18]);
			Assert.Equal ("Entrada1.StringValue: x+1\nbtGet.AlphaValue: 1\n", p [21]);
			Assert.StartsWith ("Salida1.StringValue: A:=\"x^2\"\n", p [24]);
			Assert.Equal ("Entrada1.StringValue: x^2\nbtGet.AlphaValue: 1\n", p [27]);
		}

		[Fact]
		public void Drg_CambiaElModoYLasFuncionesLoSiguen ()
		{
			// ":" divides, so sin(pi:2) gives 1 in rad. Each later Drg recomputes the same
			// formula, first in grad and then in deg.
			string [] p = Pasos ("BtDrg:", "sin(pi:2)", "BtDrg:", "BtDrg:", "BtAC:", "rad", "BtResultado:");
			Assert.StartsWith ("btDrg.Title: rad\n", p [1]);
			Assert.StartsWith ("Salida1.StringValue: 1\n", p [2]);
			Assert.StartsWith ("btDrg.Title: grad\nSalida1.StringValue: 0.024671507461242\n", p [3]);
			Assert.StartsWith ("btDrg.Title: deg\nSalida1.StringValue: 0.027412133592044\n", p [4]);
			Assert.StartsWith ("Salida1.StringValue: 1\\nModo RAD\n", p [7]);
		}

		[Fact]
		public void Dig_FijaLasCifrasDeLosResultados ()
		{
			// SHIFT with Exp enters "dig=". With 2 digits, 10:3 shows 3.33.
			string [] p = Pasos ("BtShift:", "BtExp:", "BtDos:", "BtResultado:", "BtAC:", "10:3", "BtResultado:");
			Assert.StartsWith ("Entrada1.StringValue: \nEntrada1.StringValue: dig=\n", p [2]);
			Assert.StartsWith ("Salida1.StringValue: 0.010000000000000002\\ndig= 2\n", p [4]);
			Assert.StartsWith ("Salida1.StringValue: 3.33\n", p [7]);
		}

		[Fact]
		public void Graficas_SeDibujanSobreElTecladoYUnClicLasOculta ()
		{
			// SHIFT with either + or - draws the same plot over the keyboard.
			string [] p = Pasos ("sin(x)", "BtShift:", "BtSuma:", "imgLienzoClick:", "BtShift:", "BtResta:");
			Assert.Equal ("btShift.AlphaValue: 1\nimgLienzo.Hidden: False\nimgLienzo.Image: 480x640\n", p [3]);
			Assert.Equal ("imgLienzo.Hidden: True\n", p [4]);
			Assert.Equal (p [3], p [6]);
		}

		[Fact]
		public void Ayuda_MuestraLaDeUnaTeclaSinActuarYShiftAyudaElAcercaDe ()
		{
			// The half alpha at p[1] marks help as armed. The next key then shows its help instead
			// of acting.
			string [] p = Pasos ("BtAyuda:", "BtRaiz:", "BtShift:", "BtAyuda:");
			Assert.Equal ("btAyuda.AlphaValue: 0.5\n", p [1]);
			Assert.Equal ("btAyuda.AlphaValue: 1\nalert: Raíz Cuadrada. |  Raíz Cúbica (Shift).\n", p [2]);
			Assert.StartsWith ("alert: Calcu 3.0 | Calculadora Cientifica Graficadora para MacOS", p [4]);
		}

		[Fact]
		public void Idioma_ShiftDelYElMenuCambianLaAyuda ()
		{
			// SHIFT with Del switches help to English. The menu items also retitle MenuAyuda.
			string [] p = Pasos ("BtShift:", "BtDel:", "BtAyuda:", "BtRaiz:", "Lenguaje_ES:", "BtAyuda:", "BtRaiz:", "Lenguaje_EN:");
			Assert.StartsWith ("alert: Help in English | \n", p [2]);
			Assert.EndsWith ("alert: square root. | Cube root. \n", p [4]);
			Assert.Equal ("MenuAyuda.Title: Ayuda\n", p [5]);
			Assert.EndsWith ("alert: Raíz Cuadrada. |  Raíz Cúbica (Shift).\n", p [7]);
			Assert.Equal ("MenuAyuda.Title: Help\n", p [8]);
		}

		[Fact]
		public void Estilo_ShiftACYElMenuCambianColoresEImagenes ()
		{
			// SHIFT with AC applies the light colors at once. The dark menu style only shows an
			// alert until the next number key.
			string [] p = Pasos ("BtShift:", "BtAC:", "EstiloOscuro:", "BtUno:");
			Assert.Contains ("Entrada1.BackgroundColor: 255,250,250\n", p [2]);
			Assert.Contains ("btUno.Image: z_uno.png\n", p [2]);
			// The menu's style waits for the next key.
			Assert.Equal ("alert: Estilo Oscuro | El nuevo estilo se aplicará luego de pulsar cualquier número de la calculadora\n", p [3]);
			Assert.Contains ("Entrada1.BackgroundColor: 51,51,51\n", p [4]);
			Assert.Contains ("btUno.Image: uno.png\n", p [4]);
		}

		[Fact]
		public void AcercaDe_EnElIdiomaDeLaAyuda ()
		{
			string [] p = Pasos ("btAbout:", "Lenguaje_EN:", "btAbout:");
			Assert.StartsWith ("alert: Calcu 1.0 | Calculadora Cientifica para MacOS", p [1]);
			Assert.StartsWith ("alert: Calcu 1.0 | Scientific  Calculator for MacOS", p [3]);
		}

		[Fact]
		public void Salir_GuardaLosAjustesEnElOrdenQueLeeElArranque ()
		{
			// Twelve actions give only twelve entries, so the BtDrg after BtSalir writes none.
			string [] p = Pasos ("BtDrg:", "Lenguaje_EN:", "BtShift:", "BtAC:", "2+3", "BtResultado:", "BtSto:", "BtUno:",
				"BtSet:", "BtCero:", "BtSalir:", "BtDrg:");
			Assert.Equal (12, p.Length);
			string [] lineas;
			using (var lector = new StreamReader (Almacen ().OpenFile ("calcu.dat", FileMode.Open)))
				lineas = lector.ReadToEnd ().Split ('\n');
			// This is the same layout the startup test seeds. Ans and B are both 5, from 2+3 and
			// Sto 1, and the last entry keeps its leading space.
			Assert.Equal (new [] { "1", "0", "1", "5", " 2+3", "0", "5", "0" }, lineas.Take (8));
			// Index 32 is the Get 0 slot, which Set 0 filled with " 2+3".
			Assert.Equal (" 2+3", lineas [32]);
			Assert.Equal ("", lineas [33]);
			Assert.Equal (60, lineas.Length);
		}
	}
}
