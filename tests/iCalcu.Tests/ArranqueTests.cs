/*
 * Runs the whole program through Pasos, feeding it clicks and typed lines, and checks what it
 * prints at launch and after each action. The four cases are an unreadable settings file, a graph
 * drawn between calculator steps, dates written in braces, and the help button pressed twice.
 */
using System;
using Xunit;

namespace iCalcu.Tests
{
	/// <summary>
	/// Rules that the jobs rest on, from the start: the settings file, graphs, dates, help mode.
	/// </summary>
	public class ArranqueTests : Programa
	{
		[Fact]
		public void UnAjusteIlegible_DejaLosValoresPorDefecto ()
		{
			TrabajosTests.EscribirAjustes ("1", "ingles", "1");
			string [] p = Pasos ("BtDrg:");
			Assert.StartsWith ("btDrg.Title: deg\n", p [0]);
			Assert.Contains ("btUno.Image: uno.png\n", p [0]);
			Assert.Contains ("No se pudo leer las opciones", p [0]);
			Assert.StartsWith ("btDrg.Title: rad\n", p [1]);
		}

		[Fact]
		public void UnaGrafica_UsaYDejaElEstadoDeLaCalculadora ()
		{
			string [] p = Pasos ("5", "BtResultado:", "BtSto:", "BtCero:", "Lenguaje_EN:", "BtShift:", "BtAC:", "BtDrg:",
				"BtAC:", "A*x", "BtShift:", "BtResta:", "BtAC:", "BtAlpha:", "BtCero:", "BtDrg:", "BtAyuda:", "BtRaiz:");
			// Each p[i] is what the i-th action printed. Here [15] follows the BtCero after
			// BtAlpha, [16] the second BtDrg and [18] BtRaiz in help mode.
			Assert.StartsWith ("Entrada1.StringValue: A\nbtAlpha.AlphaValue: 1\nSalida1.StringValue: 5\n", p [15]);
			Assert.StartsWith ("btDrg.Title: grad\n", p [16]);
			Assert.EndsWith ("alert: square root. | Cube root. \n", p [18]);
			// The slice from [9] covers the second BtAC and every later step; no control may be
			// given uno.png in any of them.
			Assert.DoesNotContain ("Image: uno.png", string.Concat (p [9..]));
		}

		[Fact]
		public void Fechas_AnotanElDiaYLaHora ()
		{
			string [] p = Pasos ("{}", "BtResultado:", "BtAC:", "{2019-1-1}", "BtResultado:");
			Assert.Contains ("\\n \\n" + DateTime.Now.ToLongDateString () + "\\n", p [2]);
			Assert.StartsWith ("Salida1.StringValue: 6.36818976E+17\\n \\n" + new DateTime (2019, 1, 1).ToLongDateString () + "\\n00:00:00\n", p [5]);
		}

		[Fact]
		public void AyudaDosVeces_MuestraElAcercaDe ()
		{
			string [] p = Pasos ("BtAyuda:", "BtAyuda:", "BtUno:");
			Assert.StartsWith ("btAyuda.AlphaValue: 1\nalert: Calcu 3.0 |", p [2]);
			// p[3] is the output of BtUno, pressed after help mode has been entered and left.
			Assert.StartsWith ("Entrada1.StringValue:  1\n", p [3]);
		}
	}
}
