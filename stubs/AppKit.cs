// Stand-in for Xamarin.Mac's AppKit controls, colours, images and alerts: only the members that
// Calcu calls. Nothing is drawn on a screen: once the storyboard is loaded, every property that
// the program sets on a control is printed to standard output as "name.Property: value".
using System;
using System.Globalization;
using System.IO;
using CoreGraphics;
using Foundation;
using SkiaSharp;

namespace AppKit
{
	static class Display
	{
		// Set by NSApplication.Main once the storyboard's objects are wired.
		internal static bool Loaded;

		internal static void Show (NSObject control, string property, object value)
		{
			if (Loaded)
				Console.WriteLine (control.Name + "." + property + ": " + Convert.ToString (value, CultureInfo.InvariantCulture).Replace ("\n", "\\n"));
		}
	}

	public class NSResponder : NSObject
	{
	}

	public class NSView : NSResponder
	{
		bool hidden;
		double alphaValue = 1;

		public bool Hidden {
			get { return hidden; }
			set { hidden = value; Display.Show (this, "Hidden", value); }
		}

		public double AlphaValue {
			get { return alphaValue; }
			set { alphaValue = value; Display.Show (this, "AlphaValue", value); }
		}
	}

	public class NSControl : NSView
	{
	}

	public class NSButton : NSControl
	{
		string title = "";
		NSImage image;

		public string Title {
			get { return title; }
			set { title = value; Display.Show (this, "Title", value); }
		}

		public NSImage Image {
			get { return image; }
			set { image = value; Display.Show (this, "Image", value); }
		}
	}

	public class NSImageView : NSControl
	{
	}

	public class NSText : NSView
	{
		public NSRange SelectedRange { get; set; }

		// There is no pasteboard here, and an NSText made on its own holds no text: nothing to cut.
		public void Cut (NSObject sender)
		{
		}
	}

	public class NSTextField : NSControl
	{
		string stringValue = "";
		NSColor textColor = NSColor.Black, backgroundColor = NSColor.White;
		// The field is always being edited: its editor's selection is the caret.
		readonly NSText editor = new NSText ();

		public event EventHandler EditingEnded;

		public string StringValue {
			get { return stringValue; }
			set {
				stringValue = value ?? "";
				editor.SelectedRange = new NSRange (stringValue.Length, 0);
				Display.Show (this, "StringValue", stringValue);
			}
		}

		public NSObject ObjectValue {
			get { return new NSString (stringValue); }
		}

		public NSColor TextColor {
			get { return textColor; }
			set { textColor = value; Display.Show (this, "TextColor", value); }
		}

		public NSColor BackgroundColor {
			get { return backgroundColor; }
			set { backgroundColor = value; Display.Show (this, "BackgroundColor", value); }
		}

		public NSText CurrentEditor {
			get { return editor; }
		}

		// What a person typing does: the text goes in at the caret, and Return ends the editing.
		internal void Type (string text)
		{
			int pos = (int)editor.SelectedRange.Location;
			stringValue = stringValue.Insert (pos, text);
			editor.SelectedRange = new NSRange (pos + text.Length, 0);
			EditingEnded?.Invoke (this, EventArgs.Empty);
		}
	}

	public class NSCell : NSObject
	{
		NSImage image;

		public NSImage Image {
			get { return image; }
			set { image = value; Display.Show (this, "Image", value); }
		}
	}

	public class NSButtonCell : NSCell
	{
	}

	public class NSImageCell : NSCell
	{
	}

	public class NSMenu : NSObject
	{
	}

	public class NSMenuItem : NSObject
	{
		string title = "";

		public string Title {
			get { return title; }
			set { title = value; Display.Show (this, "Title", value); }
		}
	}

	public class NSViewController : NSResponder
	{
		protected NSViewController (IntPtr handle)
		{
		}

		public string Title { get; set; }

		public virtual NSObject RepresentedObject { get; set; }

		public virtual void ViewDidLoad ()
		{
		}
	}

	public class NSApplicationDelegate : NSObject
	{
		public virtual void DidFinishLaunching (NSNotification notification)
		{
		}

		public virtual void WillTerminate (NSNotification notification)
		{
		}
	}

	public enum NSAlertStyle
	{
		Informational = 1
	}

	public class NSAlert : NSObject
	{
		public NSAlertStyle AlertStyle { get; set; }
		public string MessageText { get; set; } = "";
		public string InformativeText { get; set; } = "";

		// Shows the alert as a line and answers as if its only button, OK, was clicked.
		public nint RunModal ()
		{
			Console.WriteLine (("alert: " + MessageText + " | " + InformativeText).Replace ("\n", "\\n"));
			return 1000;
		}
	}

	public class NSColor : NSObject
	{
		readonly int red, green, blue;

		NSColor (double r, double g, double b)
		{
			red = (int)Math.Round (r * 255);
			green = (int)Math.Round (g * 255);
			blue = (int)Math.Round (b * 255);
		}

		public static NSColor Black { get { return new NSColor (0, 0, 0); } }
		public static NSColor White { get { return new NSColor (1, 1, 1); } }
		public static NSColor Green { get { return new NSColor (0, 1, 0); } }
		public static NSColor Blue { get { return new NSColor (0, 0, 1); } }
		public static NSColor Brown { get { return new NSColor (0.6, 0.4, 0.2); } }

		public static NSColor FromRgb (int red, int green, int blue)
		{
			return new NSColor (red / 255.0, green / 255.0, blue / 255.0);
		}

		public static NSColor FromHsba (double hue, double saturation, double brightness, double alpha)
		{
			double c = brightness * saturation, h = hue * 6 % 6;
			double x = c * (1 - Math.Abs (h % 2 - 1)), m = brightness - c;
			double[] rgb = (int)h switch {
				0 => new[] { c, x, 0.0 },
				1 => new[] { x, c, 0.0 },
				2 => new[] { 0.0, c, x },
				3 => new[] { 0.0, x, c },
				4 => new[] { x, 0.0, c },
				_ => new[] { c, 0.0, x },
			};
			return new NSColor (rgb [0] + m, rgb [1] + m, rgb [2] + m);
		}

		public override string ToString ()
		{
			return red + "," + green + "," + blue;
		}
	}

	public class NSImage : NSObject
	{
		readonly string description;
		internal readonly SKBitmap Bitmap;

		// Reads the file from the current folder, the bundle's Resources once NSApplication.Init
		// has run; a missing or unreadable file fails, as the real initializer does.
		public NSImage (string fileName)
		{
			Bitmap = File.Exists (fileName) ? SKBitmap.Decode (fileName) : null;
			if (Bitmap == null)
				throw new Exception ("Could not initialize an instance of the type 'AppKit.NSImage' from '" + fileName + "'");
			Size = new CGSize (Bitmap.Width, Bitmap.Height);
			description = fileName;
		}

		// A drawn image: its pixels and its size in points.
		internal NSImage (SKBitmap bitmap, CGSize size)
		{
			Bitmap = bitmap;
			Size = size;
			description = size.Width + "x" + size.Height;
		}

		public CGSize Size { get; }

		public override string ToString ()
		{
			return description;
		}
	}
}
