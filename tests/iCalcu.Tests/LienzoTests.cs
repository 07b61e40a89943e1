using AppKit;
using Xunit;

namespace iCalcu.Tests
{
	/// <summary>
	/// The graphs, read back from the drawn image's pixels: proc 3 joins its points in green,
	/// proc 1 in blue.
	/// </summary>
	public class LienzoTests
	{
		readonly Matematica m = new Matematica ();

		// Pixels of the curve's colour in the columns from desde to hasta (in points, of 480),
		// below the caption and off the horizontal axis.
		static int Puntos (NSImage imagen, byte rojo, byte verde, byte azul, int desde, int hasta)
		{
			int cuenta = 0;
			for (int x = desde * 2; x < hasta * 2; x++)
				for (int y = 130; y < imagen.Bitmap.Height; y += y == 629 ? 21 : 1) {
					var color = imagen.Bitmap.GetPixel (x, y);
					if (color.Red == rojo && color.Green == verde && color.Blue == azul)
						cuenta++;
				}
			return cuenta;
		}

		[Fact]
		public void UnaFormulaValida_DibujaSuCurva ()
		{
			NSImage imagen = new Lienzo (m).NuevaGrafica (480, 640, "x:2", 3);
			Assert.Equal (480, imagen.Size.Width);
			Assert.True (Puntos (imagen, 0, 255, 0, 0, 230) > 200);
			Assert.True (Puntos (imagen, 0, 255, 0, 250, 480) > 200);
		}

		[Fact]
		public void OtroIntervalo_DejaElOrigenEnElCentro ()
		{
			var lienzo = new Lienzo (m);
			lienzo.NuevaGrafica (480, 640, "x:2", 3, 2);
			NSImage imagen = lienzo.NuevaGrafica (480, 640, "x:2", 3, 2);
			Assert.Equal (0, Puntos (imagen, 255, 255, 0, 0, 230));
			Assert.True (Puntos (imagen, 0, 255, 0, 0, 55) > 0);
		}

		[Fact]
		public void UnaFormulaInvalida_NoDibujaNada ()
		{
			Assert.Equal (0, Puntos (new Lienzo (m).NuevaGrafica (480, 640, "x+*", 3), 0, 255, 0, 0, 480));
		}

		[Fact]
		public void UnPuntoQueFalla_SeSalta ()
		{
			NSImage imagen = new Lienzo (m).NuevaGrafica (480, 640, "sqrt(x)", 3);
			Assert.Equal (0, Puntos (imagen, 0, 255, 0, 0, 235));
			Assert.True (Puntos (imagen, 0, 255, 0, 245, 480) > 100);
		}

		[Fact]
		public void EnGrados_RecorreDeMenos180A180ConLasMemorias ()
		{
			Matematica.memorias [0] = 1.0;
			m.drg (1);
			NSImage imagen = new Lienzo (m).NuevaGrafica (480, 640, "Asin(x)", 1);
			Assert.True (Puntos (imagen, 0, 0, 255, 60, 420) > 300);
			Assert.Equal (0, Puntos (imagen, 0, 0, 255, 0, 55));
			Assert.Equal (1, m.drg ());
			// The calculator's own formulas read x as 0 again.
			Assert.Equal (0, m.resolver ("x+0"));
		}
	}
}
