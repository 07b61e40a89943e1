// Stand-in for Xamarin.Mac's NSApplication and its run loop. Main loads the storyboard that
// Info.plist names, creates and wires its objects, then takes one user action a line from
// standard input: a selector such as "BtUno:" clicks the control that sends it, any other line
// is typed into the window's first responder and ended with Return. The end of the input quits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Foundation;

namespace AppKit
{
	public class NSApplication : NSResponder
	{
		static readonly BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;

		public static NSApplication SharedApplication { get; private set; }

		public NSApplicationDelegate Delegate { get; set; }

		bool terminated;

		// As the launcher does first: the current folder becomes the bundle's Resources folder.
		public static void Init ()
		{
			SharedApplication = new NSApplication ();
			Display.Loaded = false;
			Directory.SetCurrentDirectory (Path.Combine (AppContext.BaseDirectory, "Resources"));
		}

		[Action ("terminate:")]
		public void Terminate (NSObject sender)
		{
			if (terminated)
				return;
			terminated = true;
			Delegate?.WillTerminate (new NSNotification ());
		}

		public static void Main (string [] args)
		{
			var app = SharedApplication;
			var plist = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "Info.plist"));
			var key = plist.Descendants ("key").First (k => k.Value == "NSMainStoryboardFile");
			var storyboard = new Storyboard (XDocument.Load (((XElement)key.NextNode).Value + ".storyboard"), app);

			Display.Loaded = true;
			foreach (var controller in storyboard.Objects.OfType<NSViewController> ())
				controller.ViewDidLoad ();
			app.Delegate?.DidFinishLaunching (new NSNotification ());

			string line;
			while (!app.terminated && (line = Console.In.ReadLine ()) != null) {
				Console.WriteLine ("> " + line);
				if (storyboard.Actions.TryGetValue (line, out var action))
					Send (line, action.sender, action.target);
				else if (storyboard.FirstResponder is NSTextField field) {
					field.Type (line);
					var returnAction = storyboard.Actions.FirstOrDefault (a => a.Value.sender == field);
					if (returnAction.Key != null)
						Send (returnAction.Key, field, returnAction.Value.target);
				}
			}
			app.Terminate (app);
		}

		// Calls the target's [Action] method of that selector with the control as sender.
		static void Send (string selector, NSObject sender, object target)
		{
			try {
				Storyboard.ActionMethod (target.GetType (), selector).Invoke (target, new object [] { sender });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		// The objects of an Interface Builder storyboard, created and connected.
		class Storyboard
		{
			internal readonly List<object> Objects = new List<object> ();
			internal readonly Dictionary<string, (NSObject sender, object target)> Actions = new Dictionary<string, (NSObject, object)> ();
			internal object FirstResponder;
			readonly Dictionary<string, object> byId = new Dictionary<string, object> ();
			readonly Dictionary<string, XElement> elements;
			readonly NSApplication app;

			static readonly Dictionary<string, Type> controls = new Dictionary<string, Type> {
				["button"] = typeof (NSButton), ["buttonCell"] = typeof (NSButtonCell),
				["textField"] = typeof (NSTextField), ["imageView"] = typeof (NSImageView),
				["imageCell"] = typeof (NSImageCell), ["menu"] = typeof (NSMenu),
				["menuItem"] = typeof (NSMenuItem),
			};

			internal Storyboard (XDocument document, NSApplication app)
			{
				this.app = app;
				elements = document.Descendants ().Where (e => e.Attribute ("id") != null).ToDictionary (e => (string)e.Attribute ("id"));
				var outlets = document.Descendants ("outlet").ToList ();
				var actions = document.Descendants ("action").ToList ();
				foreach (var outlet in outlets.OrderBy (o => (string)o.Attribute ("property") == "initialFirstResponder"))
					ObjectFor ((string)outlet.Attribute ("destination"), (string)outlet.Attribute ("property"));
				foreach (var action in actions)
					ObjectFor (Owner (action), null);

				foreach (var outlet in outlets) {
					object owner = ObjectFor (Owner (outlet), null), target = byId [(string)outlet.Attribute ("destination")];
					string property = (string)outlet.Attribute ("property");
					if (property == "initialFirstResponder")
						FirstResponder = target;
					else
						owner?.GetType ().GetProperty (property, Members).SetValue (owner, target);
				}
				foreach (var action in actions) {
					string selector = (string)action.Attribute ("selector");
					object target = ObjectFor ((string)action.Attribute ("target"), null);
					if (target == null)
						target = Objects.FirstOrDefault (o => o is NSViewController && ActionMethod (o.GetType (), selector) != null)
							?? Objects.FirstOrDefault (o => o is NSApplicationDelegate && ActionMethod (o.GetType (), selector) != null)
							?? app;
					Actions [selector] = ((NSObject)byId [Owner (action)], target);
				}
			}

			static string Owner (XElement connection)
			{
				return (string)connection.Parent.Parent.Attribute ("id");
			}

			internal static MethodInfo ActionMethod (Type type, string selector)
			{
				return type.GetMethods (Members).FirstOrDefault (m => m.GetCustomAttribute<ActionAttribute> ()?.Selector == selector);
			}

			// The object of a storyboard element, made the first time it is asked for: the
			// application, a registered class of the program, or the stand-in of a control.
			// First Responder and elements with no stand-in give null.
			object ObjectFor (string id, string outlet)
			{
				if (byId.TryGetValue (id, out var made))
					return made;
				var element = elements [id];
				string customClass = (string)element.Attribute ("customClass");
				Type type = customClass == null ? null : AppDomain.CurrentDomain.GetAssemblies ()
					.Where (a => a.GetReferencedAssemblies ().Any (r => r.Name == "Stubs")).SelectMany (a => a.GetTypes ())
					.FirstOrDefault (t => t.GetCustomAttribute<RegisterAttribute> ()?.Name == customClass);
				object obj;
				if (element.Name.LocalName == "application")
					obj = app;
				else if (type != null)
					obj = type.GetConstructor (new [] { typeof (IntPtr) }) != null
						? Activator.CreateInstance (type, IntPtr.Zero) : Activator.CreateInstance (type, true);
				else if (controls.TryGetValue (element.Name.LocalName, out type)) {
					var control = (NSObject)Activator.CreateInstance (type);
					control.Name = outlet ?? id;
					string title = (string)(element.Element ("buttonCell") ?? element.Element ("textFieldCell") ?? element).Attribute ("title");
					if (control is NSButton button) {
						button.Title = title ?? "";
						button.Hidden = (string)element.Attribute ("hidden") == "YES";
					} else if (control is NSMenuItem item)
						item.Title = title ?? "";
					else if (control is NSTextField field)
						field.StringValue = title ?? "";
					obj = control;
				} else
					return null;
				byId [id] = obj;
				Objects.Add (obj);
				return obj;
			}
		}
	}
}
