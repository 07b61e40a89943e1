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
		static readonly BindingFlags Miembros = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;

		public static NSApplication SharedApplication { get; private set; }

		public NSApplicationDelegate Delegate { get; set; }

		bool terminado;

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
			if (terminado)
				return;
			terminado = true;
			Delegate?.WillTerminate (new NSNotification ());
		}

		public static void Main (string [] args)
		{
			var app = SharedApplication;
			var plist = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "Info.plist"));
			var clave = plist.Descendants ("key").First (k => k.Value == "NSMainStoryboardFile");
			var storyboard = new Storyboard (XDocument.Load (((XElement)clave.NextNode).Value + ".storyboard"), app);

			Display.Loaded = true;
			foreach (var controlador in storyboard.Objetos.OfType<NSViewController> ())
				controlador.ViewDidLoad ();
			app.Delegate?.DidFinishLaunching (new NSNotification ());

			string linea;
			while (!app.terminado && (linea = Console.In.ReadLine ()) != null) {
				Console.WriteLine ("> " + linea);
				if (storyboard.Acciones.TryGetValue (linea, out var accion))
					Enviar (linea, accion.emisor, accion.destino);
				else if (storyboard.PrimerRespondedor is NSTextField campo) {
					campo.Type (linea);
					var retorno = storyboard.Acciones.FirstOrDefault (a => a.Value.emisor == campo);
					if (retorno.Key != null)
						Enviar (retorno.Key, campo, retorno.Value.destino);
				}
			}
			app.Terminate (app);
		}

		// Calls the target's [Action] method of that selector with the control as sender.
		static void Enviar (string selector, NSObject emisor, object destino)
		{
			try {
				Storyboard.Accion (destino.GetType (), selector).Invoke (destino, new object [] { emisor });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		// The objects of an Interface Builder storyboard, created and connected.
		class Storyboard
		{
			internal readonly List<object> Objetos = new List<object> ();
			internal readonly Dictionary<string, (NSObject emisor, object destino)> Acciones = new Dictionary<string, (NSObject, object)> ();
			internal object PrimerRespondedor;
			readonly Dictionary<string, object> porId = new Dictionary<string, object> ();
			readonly Dictionary<string, XElement> elementos;
			readonly NSApplication app;

			static readonly Dictionary<string, Type> controles = new Dictionary<string, Type> {
				["button"] = typeof (NSButton), ["buttonCell"] = typeof (NSButtonCell),
				["textField"] = typeof (NSTextField), ["imageView"] = typeof (NSImageView),
				["imageCell"] = typeof (NSImageCell), ["menu"] = typeof (NSMenu),
				["menuItem"] = typeof (NSMenuItem),
			};

			internal Storyboard (XDocument documento, NSApplication app)
			{
				this.app = app;
				elementos = documento.Descendants ().Where (e => e.Attribute ("id") != null).ToDictionary (e => (string)e.Attribute ("id"));
				var outlets = documento.Descendants ("outlet").ToList ();
				var acciones = documento.Descendants ("action").ToList ();
				foreach (var outlet in outlets.OrderBy (o => (string)o.Attribute ("property") == "initialFirstResponder"))
					Objeto ((string)outlet.Attribute ("destination"), (string)outlet.Attribute ("property"));
				foreach (var accion in acciones)
					Objeto (Duenio (accion), null);

				foreach (var outlet in outlets) {
					object duenio = Objeto (Duenio (outlet), null), destino = porId [(string)outlet.Attribute ("destination")];
					string propiedad = (string)outlet.Attribute ("property");
					if (propiedad == "initialFirstResponder")
						PrimerRespondedor = destino;
					else
						duenio?.GetType ().GetProperty (propiedad, Miembros).SetValue (duenio, destino);
				}
				foreach (var accion in acciones) {
					string selector = (string)accion.Attribute ("selector");
					object destino = Objeto ((string)accion.Attribute ("target"), null);
					if (destino == null)
						destino = Objetos.FirstOrDefault (o => o is NSViewController && Accion (o.GetType (), selector) != null)
							?? Objetos.FirstOrDefault (o => o is NSApplicationDelegate && Accion (o.GetType (), selector) != null)
							?? app;
					Acciones [selector] = ((NSObject)porId [Duenio (accion)], destino);
				}
			}

			static string Duenio (XElement conexion)
			{
				return (string)conexion.Parent.Parent.Attribute ("id");
			}

			internal static MethodInfo Accion (Type tipo, string selector)
			{
				return tipo.GetMethods (Miembros).FirstOrDefault (m => m.GetCustomAttribute<ActionAttribute> ()?.Selector == selector);
			}

			// The object of a storyboard element, made the first time it is asked for: the
			// application, a registered class of the program, or the stand-in of a control.
			// First Responder and elements with no stand-in give null.
			object Objeto (string id, string outlet)
			{
				if (porId.TryGetValue (id, out var hecho))
					return hecho;
				var elemento = elementos [id];
				string clase = (string)elemento.Attribute ("customClass");
				Type tipo = clase == null ? null : AppDomain.CurrentDomain.GetAssemblies ()
					.Where (a => a.GetReferencedAssemblies ().Any (r => r.Name == "Stubs")).SelectMany (a => a.GetTypes ())
					.FirstOrDefault (t => t.GetCustomAttribute<RegisterAttribute> ()?.Name == clase);
				object objeto;
				if (elemento.Name.LocalName == "application")
					objeto = app;
				else if (tipo != null)
					objeto = tipo.GetConstructor (new [] { typeof (IntPtr) }) != null
						? Activator.CreateInstance (tipo, IntPtr.Zero) : Activator.CreateInstance (tipo, true);
				else if (controles.TryGetValue (elemento.Name.LocalName, out tipo)) {
					var control = (NSObject)Activator.CreateInstance (tipo);
					control.Name = outlet ?? id;
					string titulo = (string)(elemento.Element ("buttonCell") ?? elemento.Element ("textFieldCell") ?? elemento).Attribute ("title");
					if (control is NSButton boton) {
						boton.Title = titulo ?? "";
						boton.Hidden = (string)elemento.Attribute ("hidden") == "YES";
					} else if (control is NSMenuItem item)
						item.Title = titulo ?? "";
					else if (control is NSTextField campo)
						campo.StringValue = titulo ?? "";
					objeto = control;
				} else
					return null;
				porId [id] = objeto;
				Objetos.Add (objeto);
				return objeto;
			}
		}
	}
}
