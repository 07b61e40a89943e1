/*
 * Holds an untyped list next to a list of flags; both constructors copy the lists they are given,
 * so later changes to the source lists do not affect this object.
 */
using System.Collections.Generic;


namespace iCalcu
{
	public class Estructura
	{	
		//Lista 1D
		public System.Collections.ArrayList Lista;

		//list inicializado vacio
		public IList<bool> simbolos = new List<bool>(); 

		public Estructura (Estructura e)
		{
			Lista = new System.Collections.ArrayList(e.Lista);
			simbolos = new List<bool> (e.simbolos);
		}

		public Estructura (System.Collections.ArrayList eLista, IList<bool> esimbolos)
		{
			Lista = new System.Collections.ArrayList (eLista);
			simbolos = new List<bool> (esimbolos);
		}
	}
}
