using Xunit;

namespace iCalcu.Tests
{
	public class ArranqueTests : Programa
	{
		[Fact]
		public void LasTeclasDanElResultado ()
		{
			string salida = Ejecutar ("BtUno:", "BtSuma:", "BtDos:", "BtResultado:");
			Assert.Contains ("btDrg.Title: deg\n", salida);
			Assert.Contains ("btUno.Image: uno.png\n", salida);
			Assert.Contains ("Salida1.StringValue: 3\n", Tras (salida, "BtResultado:"));
		}
	}
}
