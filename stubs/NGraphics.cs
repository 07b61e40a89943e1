// Stand-in for NGraphics, which no registry here serves: only what Lienzo calls. The drawing is
// handed on to SkiaSharp on a raster canvas of Size x scale pixels.
using System.Collections.Generic;
using AppKit;
using CoreGraphics;
using SkiaSharp;

namespace NGraphics
{
	public struct Size
	{
		public double Width, Height;

		public Size (double width, double height)
		{
			Width = width;
			Height = height;
		}
	}

	public struct Point
	{
		public double X, Y;

		public Point (double x, double y)
		{
			X = x;
			Y = y;
		}

		public static readonly Point Zero = new Point (0, 0);
		public static readonly Point OneY = new Point (0, 1);
	}

	public struct Rect
	{
		public double X, Y, Width, Height;

		public Rect (Size size)
		{
			X = 0;
			Y = 0;
			Width = size.Width;
			Height = size.Height;
		}
	}

	public struct Color
	{
		public byte R, G, B, A;

		public Color (byte r, byte g, byte b, byte a = 255)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}

		internal SKColor Skia {
			get { return new SKColor (R, G, B, A); }
		}
	}

	public static class Colors
	{
		public static readonly Color Black = new Color (0, 0, 0);
		public static readonly Color DarkGray = new Color (64, 64, 64);
		public static readonly Color Blue = new Color (0, 0, 255);
		public static readonly Color Green = new Color (0, 255, 0);
		public static readonly Color Yellow = new Color (255, 255, 0);
		public static readonly Color Orange = new Color (255, 165, 0);
	}

	public abstract class Brush
	{
		internal abstract SKShader Shader (Rect frame);
	}

	// Start and End are relative to the filled frame: (0,0) its top left, (1,1) its bottom right.
	public class LinearGradientBrush : Brush
	{
		readonly Point start, end;
		readonly Color startColor, endColor;

		public LinearGradientBrush (Point start, Point end, Color startColor, Color endColor)
		{
			this.start = start;
			this.end = end;
			this.startColor = startColor;
			this.endColor = endColor;
		}

		internal override SKShader Shader (Rect f)
		{
			return SKShader.CreateLinearGradient (
				new SKPoint ((float)(f.X + start.X * f.Width), (float)(f.Y + start.Y * f.Height)),
				new SKPoint ((float)(f.X + end.X * f.Width), (float)(f.Y + end.Y * f.Height)),
				new [] { startColor.Skia, endColor.Skia }, SKShaderTileMode.Clamp);
		}
	}

	public class Font
	{
		internal readonly string Family;
		internal readonly double Size;

		public Font (string family, double size)
		{
			Family = family;
			Size = size;
		}
	}

	public abstract class PathOp
	{
		// The point that a MoveTo or LineTo goes to.
		internal SKPoint To;

		internal abstract void Add (SKPath path);
	}

	public class MoveTo : PathOp
	{
		public MoveTo (double x, double y)
		{
			To = new SKPoint ((float)x, (float)y);
		}

		internal override void Add (SKPath path)
		{
			path.MoveTo (To);
		}
	}

	public class LineTo : PathOp
	{
		public LineTo (double x, double y)
		{
			To = new SKPoint ((float)x, (float)y);
		}

		internal override void Add (SKPath path)
		{
			path.LineTo (To);
		}
	}

	public class ClosePath : PathOp
	{
		internal override void Add (SKPath path)
		{
			path.Close ();
		}
	}

	public interface IImage
	{
	}

	public interface IImageCanvas
	{
		Size Size { get; }
		void FillRectangle (Rect frame, Brush brush);
		void FillPath (IEnumerable<PathOp> ops, Color color);
		void DrawLine (double x1, double y1, double x2, double y2, Color color, double width);
		void DrawText (string text, Point point, Font font, Color color);
		IImage GetImage ();
	}

	public interface IPlatform
	{
		IImageCanvas CreateImageCanvas (Size size, double scale);
	}

	public static class Platforms
	{
		public static readonly IPlatform Current = new SkiaPlatform ();
	}

	public static class Conversions
	{
		public static NSImage GetNSImage (IImage image)
		{
			var i = (SkiaImage)image;
			return new NSImage (i.Bitmap, new CGSize (i.Size.Width, i.Size.Height));
		}
	}

	class SkiaPlatform : IPlatform
	{
		public IImageCanvas CreateImageCanvas (Size size, double scale)
		{
			return new SkiaCanvas (size, scale);
		}
	}

	class SkiaImage : IImage
	{
		internal SKBitmap Bitmap;
		internal Size Size;
	}

	class SkiaCanvas : IImageCanvas
	{
		readonly SKBitmap bitmap;
		readonly SKCanvas canvas;

		public Size Size { get; }

		internal SkiaCanvas (Size size, double scale)
		{
			Size = size;
			bitmap = new SKBitmap ((int)(size.Width * scale), (int)(size.Height * scale));
			canvas = new SKCanvas (bitmap);
			canvas.Scale ((float)scale);
		}

		public void FillRectangle (Rect frame, Brush brush)
		{
			using (var paint = new SKPaint { Shader = brush.Shader (frame) })
				canvas.DrawRect ((float)frame.X, (float)frame.Y, (float)frame.Width, (float)frame.Height, paint);
		}

		public void FillPath (IEnumerable<PathOp> ops, Color color)
		{
			using (var path = new SKPath ())
			using (var paint = new SKPaint { Color = color.Skia, IsAntialias = true }) {
				foreach (var op in ops)
					op.Add (path);
				canvas.DrawPath (path, paint);
			}
		}

		public void DrawLine (double x1, double y1, double x2, double y2, Color color, double width)
		{
			using (var paint = new SKPaint { Color = color.Skia, StrokeWidth = (float)width, Style = SKPaintStyle.Stroke })
				canvas.DrawLine ((float)x1, (float)y1, (float)x2, (float)y2, paint);
		}

		public void DrawText (string text, Point point, Font font, Color color)
		{
			using (var typeface = SKTypeface.FromFamilyName (font.Family))
			using (var skFont = new SKFont (typeface, (float)font.Size))
			using (var paint = new SKPaint { Color = color.Skia, IsAntialias = true })
				canvas.DrawText (text, (float)point.X, (float)point.Y, skFont, paint);
		}

		public IImage GetImage ()
		{
			canvas.Flush ();
			return new SkiaImage { Bitmap = bitmap.Copy (), Size = Size };
		}
	}
}
