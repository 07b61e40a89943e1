// WARNING
//
// This file has been generated automatically by Visual Studio to store outlets and
// actions made in the UI designer. If it is removed, they will be lost.
// Manual changes to this file may not be handled correctly.
//
using Foundation;
using System.CodeDom.Compiler;

namespace iCalcu
{
	[Register ("ViewController")]
	partial class ViewController
	{
		[Outlet]
		AppKit.NSButton btAbre { get; set; }

		[Outlet]
		AppKit.NSButton btAC { get; set; }

		[Outlet]
		AppKit.NSButton btAlpha { get; set; }

		[Outlet]
		AppKit.NSButton btAns { get; set; }

		[Outlet]
		AppKit.NSButton btAyuda { get; set; }

		[Outlet]
		AppKit.NSButton btCero { get; set; }

		[Outlet]
		AppKit.NSButton btCierra { get; set; }

		[Outlet]
		AppKit.NSButton btCinco { get; set; }

		[Outlet]
		AppKit.NSButton btCos { get; set; }

		[Outlet]
		AppKit.NSButton btCuatro { get; set; }

		[Outlet]
		AppKit.NSButton btDel { get; set; }

		[Outlet]
		AppKit.NSButton btDivision { get; set; }

		[Outlet]
		AppKit.NSButton btDos { get; set; }

		[Outlet]
		AppKit.NSButton btDrg { get; set; }

		[Outlet]
		AppKit.NSButton btExp { get; set; }

		[Outlet]
		AppKit.NSButton btGet { get; set; }

		[Outlet]
		AppKit.NSButton btLn { get; set; }

		[Outlet]
		AppKit.NSButton btLog { get; set; }

		[Outlet]
		AppKit.NSButton btNueve { get; set; }

		[Outlet]
		AppKit.NSButton btOcho { get; set; }

		[Outlet]
		AppKit.NSButton btPotencia { get; set; }

		[Outlet]
		AppKit.NSButton btPre { get; set; }

		[Outlet]
		AppKit.NSButton btProducto { get; set; }

		[Outlet]
		AppKit.NSButton btPunto { get; set; }

		[Outlet]
		AppKit.NSButtonCell btRaiz { get; set; }

		[Outlet]
		AppKit.NSButton btResta { get; set; }

		[Outlet]
		AppKit.NSButton btSeis { get; set; }

		[Outlet]
		AppKit.NSButton btSet { get; set; }

		[Outlet]
		AppKit.NSButton btShift { get; set; }

		[Outlet]
		AppKit.NSButton btSiete { get; set; }

		[Outlet]
		AppKit.NSButton btSin { get; set; }

		[Outlet]
		AppKit.NSButton btSto { get; set; }

		[Outlet]
		AppKit.NSButton btSuma { get; set; }

		[Outlet]
		AppKit.NSButton btTan { get; set; }

		[Outlet]
		AppKit.NSButton btTres { get; set; }

		[Outlet]
		AppKit.NSButton btUno { get; set; }

		[Outlet]
		AppKit.NSImageView Canvas { get; set; }

		[Outlet]
		AppKit.NSTextField Entrada1 { get; set; }

		[Outlet]
		AppKit.NSImageCell Fondo { get; set; }

		[Outlet]
		AppKit.NSButton imgLienzo { get; set; }

		[Outlet]
		AppKit.NSTextField Salida1 { get; set; }

		[Action ("BtAbre:")]
		partial void BtAbre (Foundation.NSObject sender);

		[Action ("BtAC:")]
		partial void BtAC (Foundation.NSObject sender);

		[Action ("BtAlpha:")]
		partial void BtAlpha (AppKit.NSButton sender);

		[Action ("BtAns:")]
		partial void BtAns (Foundation.NSObject sender);

		[Action ("BtAyuda:")]
		partial void BtAyuda (AppKit.NSButton sender);

		[Action ("BtCero:")]
		partial void BtCero (Foundation.NSObject sender);

		[Action ("BtCierra:")]
		partial void BtCierra (Foundation.NSObject sender);

		[Action ("BtCinco:")]
		partial void BtCinco (Foundation.NSObject sender);

		[Action ("BtCos:")]
		partial void BtCos (Foundation.NSObject sender);

		[Action ("BtCuatro:")]
		partial void BtCuatro (Foundation.NSObject sender);

		[Action ("BtDecimal:")]
		partial void BtDecimal (Foundation.NSObject sender);

		[Action ("BtDel:")]
		partial void BtDel (Foundation.NSObject sender);

		[Action ("BtDivision:")]
		partial void BtDivision (Foundation.NSObject sender);

		[Action ("BtDos:")]
		partial void BtDos (Foundation.NSObject sender);

		[Action ("BtDrg:")]
		partial void BtDrg (AppKit.NSButton sender);

		[Action ("BtExp:")]
		partial void BtExp (Foundation.NSObject sender);

		[Action ("BtGet:")]
		partial void BtGet (AppKit.NSButton sender);

		[Action ("BtLn:")]
		partial void BtLn (Foundation.NSObject sender);

		[Action ("BtLog:")]
		partial void BtLog (Foundation.NSObject sender);

		[Action ("BtNueve:")]
		partial void BtNueve (Foundation.NSObject sender);

		[Action ("BtOcho:")]
		partial void BtOcho (Foundation.NSObject sender);

		[Action ("BtPotencia:")]
		partial void BtPotencia (Foundation.NSObject sender);

		[Action ("BtPre:")]
		partial void BtPre (Foundation.NSObject sender);

		[Action ("BtProducto:")]
		partial void BtProducto (Foundation.NSObject sender);

		[Action ("BtRaiz:")]
		partial void BtRaiz (Foundation.NSObject sender);

		[Action ("BtResta:")]
		partial void BtResta (Foundation.NSObject sender);

		[Action ("BtResultado:")]
		partial void BtResultado (AppKit.NSButton sender);

		[Action ("BtSalir:")]
		partial void BtSalir (AppKit.NSButton sender);

		[Action ("BtSeis:")]
		partial void BtSeis (Foundation.NSObject sender);

		[Action ("BtSet:")]
		partial void BtSet (AppKit.NSButton sender);

		[Action ("BtShift:")]
		partial void BtShift (AppKit.NSButton sender);

		[Action ("BtSiete:")]
		partial void BtSiete (Foundation.NSObject sender);

		[Action ("BtSin:")]
		partial void BtSin (Foundation.NSObject sender);

		[Action ("BtSto:")]
		partial void BtSto (AppKit.NSButton sender);

		[Action ("BtSuma:")]
		partial void BtSuma (Foundation.NSObject sender);

		[Action ("BtTan:")]
		partial void BtTan (Foundation.NSObject sender);

		[Action ("BtTres:")]
		partial void BtTres (Foundation.NSObject sender);

		[Action ("BtUno:")]
		partial void BtUno (Foundation.NSObject sender);

		[Action ("Editando:")]
		partial void Editando (AppKit.NSTextField sender);

		[Action ("imgLienzoClick:")]
		partial void imgLienzoClick (AppKit.NSButton sender);
		
		void ReleaseDesignerOutlets ()
		{
			if (imgLienzo != null) {
				imgLienzo.Dispose ();
				imgLienzo = null;
			}

			if (btAbre != null) {
				btAbre.Dispose ();
				btAbre = null;
			}

			if (btAC != null) {
				btAC.Dispose ();
				btAC = null;
			}

			if (btAlpha != null) {
				btAlpha.Dispose ();
				btAlpha = null;
			}

			if (btAns != null) {
				btAns.Dispose ();
				btAns = null;
			}

			if (btAyuda != null) {
				btAyuda.Dispose ();
				btAyuda = null;
			}

			if (btCero != null) {
				btCero.Dispose ();
				btCero = null;
			}

			if (btCierra != null) {
				btCierra.Dispose ();
				btCierra = null;
			}

			if (btCinco != null) {
				btCinco.Dispose ();
				btCinco = null;
			}

			if (btCos != null) {
				btCos.Dispose ();
				btCos = null;
			}

			if (btCuatro != null) {
				btCuatro.Dispose ();
				btCuatro = null;
			}

			if (btDel != null) {
				btDel.Dispose ();
				btDel = null;
			}

			if (btDivision != null) {
				btDivision.Dispose ();
				btDivision = null;
			}

			if (btDos != null) {
				btDos.Dispose ();
				btDos = null;
			}

			if (btDrg != null) {
				btDrg.Dispose ();
				btDrg = null;
			}

			if (btExp != null) {
				btExp.Dispose ();
				btExp = null;
			}

			if (btGet != null) {
				btGet.Dispose ();
				btGet = null;
			}

			if (btLn != null) {
				btLn.Dispose ();
				btLn = null;
			}

			if (btLog != null) {
				btLog.Dispose ();
				btLog = null;
			}

			if (btNueve != null) {
				btNueve.Dispose ();
				btNueve = null;
			}

			if (btOcho != null) {
				btOcho.Dispose ();
				btOcho = null;
			}

			if (btPotencia != null) {
				btPotencia.Dispose ();
				btPotencia = null;
			}

			if (btPre != null) {
				btPre.Dispose ();
				btPre = null;
			}

			if (btProducto != null) {
				btProducto.Dispose ();
				btProducto = null;
			}

			if (btPunto != null) {
				btPunto.Dispose ();
				btPunto = null;
			}

			if (btRaiz != null) {
				btRaiz.Dispose ();
				btRaiz = null;
			}

			if (btResta != null) {
				btResta.Dispose ();
				btResta = null;
			}

			if (btSeis != null) {
				btSeis.Dispose ();
				btSeis = null;
			}

			if (btSet != null) {
				btSet.Dispose ();
				btSet = null;
			}

			if (btShift != null) {
				btShift.Dispose ();
				btShift = null;
			}

			if (btSiete != null) {
				btSiete.Dispose ();
				btSiete = null;
			}

			if (btSin != null) {
				btSin.Dispose ();
				btSin = null;
			}

			if (btSto != null) {
				btSto.Dispose ();
				btSto = null;
			}

			if (btSuma != null) {
				btSuma.Dispose ();
				btSuma = null;
			}

			if (btTan != null) {
				btTan.Dispose ();
				btTan = null;
			}

			if (btTres != null) {
				btTres.Dispose ();
				btTres = null;
			}

			if (btUno != null) {
				btUno.Dispose ();
				btUno = null;
			}

			if (Canvas != null) {
				Canvas.Dispose ();
				Canvas = null;
			}

			if (Entrada1 != null) {
				Entrada1.Dispose ();
				Entrada1 = null;
			}

			if (Fondo != null) {
				Fondo.Dispose ();
				Fondo = null;
			}

			if (Salida1 != null) {
				Salida1.Dispose ();
				Salida1 = null;
			}
		}
	}
}
