// Stand-in for Xamarin.Mac's Foundation: only the members that Calcu calls, and those that the
// AppKit stand-in needs itself. No Objective-C runtime stands behind these objects.
using System;

namespace Foundation
{
	public class NSObject : IDisposable
	{
		// The outlet name of a control loaded from the storyboard (its id where it has none);
		// the AppKit stand-in prints it beside every property that the program sets.
		internal string Name;

		public NSObject ()
		{
		}

		public void Dispose ()
		{
			GC.SuppressFinalize (this);
		}
	}

	public struct NSRange
	{
		public nint Location;
		public nint Length;

		public NSRange (nint location, nint length)
		{
			Location = location;
			Length = length;
		}
	}

	public class NSNotification : NSObject
	{
	}

	public class NSString : NSObject
	{
		readonly string text;

		public NSString (string text)
		{
			this.text = text;
		}

		public override string ToString ()
		{
			return text;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RegisterAttribute : Attribute
	{
		public string Name { get; }

		public RegisterAttribute (string name)
		{
			Name = name;
		}
	}

	[AttributeUsage (AttributeTargets.Property)]
	public sealed class OutletAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Method)]
	public sealed class ActionAttribute : Attribute
	{
		public string Selector { get; }

		public ActionAttribute (string selector)
		{
			Selector = selector;
		}
	}
}
