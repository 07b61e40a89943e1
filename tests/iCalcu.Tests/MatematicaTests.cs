/*
 * Exercises Matematica on its own, with no window. The first test covers a formula table, a parsed
 * structure evaluated twice, the memories string and fractions. The rest go through resolver:
 * operator order, angle modes, mode words, notes for fractions, degrees and logic, even roots,
 * error codes and the dig setting.
 */
using System;
using System.Collections;
using Xunit;

namespace iCalcu.Tests
{
	/// <summary>
	/// The formula engine as a caller uses it, then the rules that the calculator's jobs rest on.
	/// </summary>
	public class MatematicaTests
	{
		readonly Matematica m = new Matematica ();

		[Fact]
		public void UnLlamador_TablaEstructuraMemoriasYFraccion ()
		{
			// The table starts at 0 and steps by 0.25 while below 1, so x is 0, 0.25, 0.5 and
			// 0.75, and 1 itself is left out.
			Assert.Equal (new ArrayList { 0.0, 0.0625, 0.25, 0.5625 }, m.fórmula ("x^2", 0, 1, 0.25));
			Estructura e = m.devEstructura ("2x+1");
			Assert.Equal (7, m.resolver (e, 3));
			// The parsed formula is copied, so it serves again for another x.
			Assert.Equal (1, m.resolver (e, 0));
			m.setMemorias ("¿1.5¿¿3");
			// The empty slot between the ¿ marks reads as 0. The result then holds 27 values, each
			// led by ¿, with one more ¿ at the end.
			Assert.Equal ("¿1.5¿0¿3" + string.Concat (System.Linq.Enumerable.Repeat ("¿0", 24)) + "¿", m.devMemorias ());
			Assert.Equal ("5\\2", m.fraccionar (2.5));
		}

		[Theory]
		[InlineData ("2+3*4", 14)]
		[InlineData ("(2+3)*4", 20)]
		[InlineData ("2(3+1)", 8)]
		[InlineData ("8-2-1", 5)]
		[InlineData ("10:4", 2.5)]
		[InlineData ("-3+5", 2)]
		[InlineData ("2*-3", -6)]
		[InlineData ("-(2+1)", -3)]
		[InlineData ("(1+2)-1", 2)]
		[InlineData ("x-1", -1)]
		[InlineData ("3.147;2", 3.14)]
		[InlineData ("3.7;+1", 4)]
		[InlineData ("2sqrt4*3sqrt9", 36)]
		[InlineData ("2pi+3pi", 5 * Math.PI)]
		[InlineData ("q(-8)", -2)]
		[InlineData ("2q8", 4)]
		[InlineData ("2^3", 8)]
		[InlineData ("50%", 0.5)]
		[InlineData ("5!", 120)]
		[InlineData ("5npr2", 20)]
		[InlineData ("5ncr2", 10)]
		[InlineData ("7mod3", 1)]
		[InlineData ("int(2.7)", 2)]
		public void Resolver_SigueLasReglasDeLasOperaciones (string formula, double esperado)
		{
			// The values are compared to 12 decimal places, and an excepción of 0 means the
			// formula gave no error.
			Assert.Equal (esperado, m.resolver (formula), 12);
			Assert.Equal (0, m.excepción);
		}

		[Theory]
		[InlineData (0, "sin30", 0.5)]
		[InlineData (1, "cos(pi)", -1)]
		[InlineData (2, "sin100", 1)]
		[InlineData (0, "asin1", 90)]
		[InlineData (0, "asin0.5+1", 31)]
		[InlineData (0, "atan2", 63.43494882292201)]
		[InlineData (0, "sinh1", 1.1752011936438014)]
		[InlineData (0, "atanh0.5", 0.5493061443340549)]
		public void Resolver_TrigonometricasEnElModoAngular (int modo, string formula, double esperado)
		{
			// Mode 0 is degrees (sin30 is 0.5), 1 radians (cos(pi) is -1) and 2 grads (sin100 is
			// 1).
			m.drg (modo);
			Assert.Equal (esperado, m.resolver (formula), 9);
		}

		[Fact]
		public void Resolver_LasPalabrasDeModoCambianOInformanElModo ()
		{
			m.resolver ("rad");
			Assert.Equal (1, m.drg ());
			Assert.Equal ("Modo RAD", m.Mensaje);
			// "drg" reports the mode and does not switch it, so the mode stays radians.
			m.resolver ("drg");
			Assert.Equal (1, m.drg ());
		}

		[Theory]
		[InlineData ("1\\4+1\\4", 0.5, "1\\2")]
		[InlineData ("1°30°", 1.5, "1º30'0''")]
		[InlineData ("3>2", 1, "true")]
		[InlineData ("2<>2", 0, "false")]
		[InlineData ("1&0", 0, "false")]
		public void Resolver_AnotaFraccionGradosYLogica (string formula, double esperado, string nota)
		{
			Assert.Equal (esperado, m.resolver (formula));
			// These results come with _Alerta in excepción, and the fraction, degrees or truth
			// value is on Mensaje's last line.
			Assert.Equal (Matematica._Alerta, m.excepción);
			Assert.EndsWith ("\n" + nota, m.Mensaje);
		}

		[Fact]
		public void Resolver_UnaRaizParDaSusDosResultados ()
		{
			Assert.Equal (3, m.resolver ("2root9"), 12);
			Assert.True (m.raíz);
			m.Raíz = true;
			// With Raíz set, the same even root gives its negative result.
			Assert.Equal (-3, m.resolver ("2root9"), 12);
		}

		/// <summary>
		/// "2+" and "5:=3" give 4, while square roots of negatives, tan(90) and negative factorials
		/// give 5.
		/// </summary>
		[Theory]
		[InlineData ("2+", 4)]
		[InlineData ("sqrt(-4)", 5)]
		[InlineData ("tan(90)", 5)]
		[InlineData ("3!*(-3)!", 5)]
		[InlineData ("5:=3", 4)]
		public void Resolver_SenalaLosErroresDeSintaxisYMatematicos (string formula, int excepcion)
		{
			m.resolver (formula);
			Assert.Equal (excepcion, m.excepción);
		}

		[Fact]
		public void Dig_FijaLosDecimalesHastaQuince ()
		{
			m.resolver ("dig=3");
			Assert.Equal (3.333, m.resolver ("10:3"));
			m.resolver ("dig=20");
			// A value above 15 is cut to 15, and Mensaje shows the setting that was kept.
			Assert.Equal ("dig= 15", m.Mensaje);
			Assert.Equal (3.333333333333333, m.resolver ("10:3"), 14);
			m.resolver ("dig=-1");
			// After dig=-1 the same division gives a whole 3, and it still counts as no error.
			Assert.Equal (3, m.resolver ("10:3"));
			Assert.Equal (0, m.excepción);
		}
	}
}
