/*
 * Application delegate for a macOS calculator. It saves calculator state, held in static fields of
 * Matematica, to isolated storage when the app terminates, and handles menu actions for the about
 * box, light or dark style, and language. The style and language actions only change those shared
 * static fields, plus the Help menu title; other code reads them later. All messages go through
 * one modal alert helper.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using Foundation;
using AppKit;

namespace iCalcu
{
    [Register("AppDelegate")]
    public class AppDelegate : NSApplicationDelegate
    {
		public AppDelegate()
        {
        }



		public override void DidFinishLaunching(NSNotification notification)
        {
        }

        public override void WillTerminate(NSNotification notification)
        {
            // Settings are saved only here, on a normal termination notification.
            GuardarSettings("calcu.dat");
        }

        /// <summary>
        /// Writes one value per line in a fixed order: modo, idioma, estilo, ans, Formula, then
        /// Matematica.letras entries of memorias, then Matematica.letras entries of Memorias.
        /// Whatever reads the file must use the same order and count.
        /// </summary>
        public void GuardarSettings(string archivo)
        {
            using IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly|IsolatedStorageScope.User, null, null);
            // FileMode.Create overwrites an existing file, so each save replaces the previous one
            // instead of appending.
            using (IsolatedStorageFileStream iStream = new IsolatedStorageFileStream(archivo, FileMode.Create, store))
            {
                using (StreamWriter writer = new StreamWriter(iStream))
                {
                    writer.WriteLine(Matematica.modo.ToString());
                    writer.WriteLine(Matematica.idioma.ToString());
                    writer.WriteLine(Matematica.estilo.ToString());
                    writer.WriteLine(Matematica.ans.ToString());
                    writer.WriteLine(Matematica.Formula);
                    // Both loops need memorias and Memorias to hold at least Matematica.letras
                    // elements each.
                    for (int i = 0; i < Matematica.letras; i++) { writer.WriteLine(Matematica.memorias[i].ToString()); }
                    for (int i = 0; i < Matematica.letras; i++) { writer.WriteLine(Matematica.Memorias[i]); }

                }
            }
        }
        /// <summary>
        /// RunModal blocks until the user dismisses the informational alert.
        /// </summary>
        private void Alerta(string Titulo, string Mensaje)
        {
            NSAlert ALERTA = new NSAlert();
            ALERTA.AlertStyle = NSAlertStyle.Informational;
            ALERTA.MessageText = Titulo;
            ALERTA.InformativeText = Mensaje;
            ALERTA.RunModal();
        }


		[Outlet]
		private AppKit.NSMenuItem MenuArchivo { get; set; }

		[Outlet]
		private AppKit.NSMenuItem MenuAyuda { get; set; }

		[Outlet]
		private AppKit.NSMenuItem MenuEditar { get; set; }

		[Outlet]
		private AppKit.NSMenuItem MenuFormato { get; set; }

		[Outlet]
		private AppKit.NSMenu MenuPrincipal { get; set; }

		[Outlet]
		private AppKit.NSMenuItem MenuVentana { get; set; }

		[Outlet]
		private AppKit.NSMenuItem MenuVer { get; set; }
        [Action("btAbout:")]
        void btAbout(NSObject sender)
        {
            // An idioma of 1 selects Spanish text, as set by Lenguaje_ES. Any other value selects
            // English.
            if (Matematica.idioma == 1)
            {
                Alerta("Calcu 1.0", "Calculadora Cientifica para MacOS\n\nAutor: Juan Ejemplo.\nSanta Fe,Argentina.2019.\nprogramas.example\n");
            }
            else
            {
                Alerta("Calcu 1.0", "Scientific  Calculator for MacOS\n\nAuthor: Juan Ejemplo.\nSanta Fe,Argentina.2019.\nprogramas.example\n");
            }
        }

		[Action("EstiloClaro:")]
		private void EstiloClaro(AppKit.NSMenuItem sender)
		{
            // Alerts only when the style actually changes. The alert says the new style takes
            // effect after any calculator number is pressed.
            if (Matematica.estilo!=1)
            {
                Matematica.estilo = 1;
                Alerta("Estilo Claro", "El nuevo estilo se aplicará luego de pulsar cualquier número de la calculadora");
            }
		}

		[Action("EstiloOscuro:")]
		private void EstiloOscuro(AppKit.NSMenuItem sender)
		{
            // Value 0 is the dark style. Repeated selection is ignored without an alert.
            if (Matematica.estilo != 0)
            {
                Matematica.estilo = 0;
                Alerta("Estilo Oscuro", "El nuevo estilo se aplicará luego de pulsar cualquier número de la calculadora");
            }
        }

        [Action("Lenguaje_EN:")]
        private void Lenguaje_EN(NSMenuItem sender)
        {
            
            // Only the Help menu title is retitled. Other menus keep their titles.
            Matematica.idioma = 0;
            MenuAyuda.Title = "Help";
        }

        [Action("Lenguaje_ES:")]
        private void Lenguaje_ES(NSMenuItem sender)
        {
            Matematica.idioma = 1;
            MenuAyuda.Title = "Ayuda";
        }

        /// <summary>
        /// Disposes each menu outlet and sets it to null, so an outlet is never disposed twice.
        /// </summary>
        void ReleaseDesignerOutlets()
		{
			if (MenuPrincipal != null) {
				MenuPrincipal.Dispose ();
				MenuPrincipal = null;
			}

			if (MenuVer != null) {
				MenuVer.Dispose ();
				MenuVer = null;
			}

			if (MenuArchivo != null) {
				MenuArchivo.Dispose ();
				MenuArchivo = null;
			}

			if (MenuEditar != null) {
				MenuEditar.Dispose ();
				MenuEditar = null;
			}

			if (MenuVentana != null) {
				MenuVentana.Dispose ();
				MenuVentana = null;
			}

			if (MenuFormato != null) {
				MenuFormato.Dispose ();
				MenuFormato = null;
			}

			if (MenuAyuda != null) {
				MenuAyuda.Dispose ();
				MenuAyuda = null;
			}
		}
	}
}
