// Stand-in for Xamarin.Mac's CoreGraphics: ViewController.cs names the namespace, and the AppKit
// stand-in keeps the size of an NSImage in it.
namespace CoreGraphics
{
	public struct CGSize
	{
		public double Width;
		public double Height;

		public CGSize (double width, double height)
		{
			Width = width;
			Height = height;
		}
	}
}
