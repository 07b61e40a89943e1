/*
 * Evaluates calculator formulas written as text, supporting angle modes, memories named A to Z, a
 * variable x, dates and logical results. codificar rewrites function names into one-character
 * codes. formarNum then splits that text into two parallel lists: Arreglo holds boxed doubles or
 * chars, and operación marks which entries are chars. Resolver reduces those lists in place
 * through a fixed sequence of passes in precedence order, each replacing an operator and its
 * operands by one double, and it solves parentheses by calling itself on the innermost group.
 * Apart from the number, each evaluation reports through excepción (a level from _Grafica to
 * _Matematico) and Mensaje. The string overloads always tokenize before calling Resolver, while
 * devEstructura with resolver(Estructura, x) evaluates one tokenized formula for many x values.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace iCalcu{
    /// <summary>
    /// memorias, modo, digitos, Formula and ans are static and shared by every instance; the token
    /// lists, x, the flags and the status fields belong to one instance and are rewritten by each
    /// evaluation.
    /// </summary>
    public class Matematica{

        /// <summary>
        /// Number of memory slots; the letters A to Z read slots 0 to 25 (symbol code minus 65),
        /// and devMemorias and setMemorias write and read all 27.
        /// </summary>
        public static int letras = 27;
		/// <summary>
		/// Status levels stored in excepción. The resolver overloads call Clear before a new
		/// evaluation only when the level is above _Grafica, so 0 and _Grafica survive between
		/// calls while the higher levels are reset.
		/// </summary>
		public static int _Grafica = 1;
		/// <summary>
		/// _Alerta: the result comes with an informational Mensaje, such as a mode change, the
		/// digit count, an assignment, a fraction, a date or true/false.
		/// </summary>
		public static int _Alerta = 2;
		/// <summary>
		/// _Memoria: set by the ':="' assignment form and by resolver(Estructura, x) when an error
		/// escapes Resolver.
		/// </summary>
		public static int _Memoria = 3;
		/// <summary>
		/// _Sintaxis: parse errors, casts that meet a symbol where a number was expected, and the
		/// domain messages from ln, raizN and the hyperbolic pass.
		/// </summary>
		public static int _Sintaxis = 4;
		/// <summary>
		/// _Matematico: arithmetic exceptions and a negative square root.
		/// </summary>
		public static int _Matematico = 5;
		
		//Variables
		public static ArrayList memorias;
		public static ArrayList Memorias;
        /// <summary>
        /// Decimal places passed to Math.Round for every result; 15 by default, and the "dig="
        /// command keeps it within 0 to maxCifras(), because Math.Round accepts at most 15.
        /// </summary>
        public static int digitos;
        /// <summary>
        /// Current angle mode written by drg(int). It is static, so all instances share it, while
        /// radianes and gradianes belong to each instance.
        /// </summary>
        public static int modo;  
		/// <summary>
		/// Text-length threshold used by round(double), and the largest count cuentaDecimales
		/// returns.
		/// </summary>
		private int máxDecimal = 12;
		/// <summary>
		/// Scale factor of 10^12; round(double) uses it to floor a value to 12 decimal places.
		/// </summary>
		private double infinito = 1000000000000.0;
		/// <summary>
		/// Used as a tolerance: sin and cos results this close to 0 become 0, tan treats a cosine
		/// this small as a pole, and fraccionar accepts a denominator when the product is this
		/// close to an integer.
		/// </summary>
		private double infinitésimo = 0.000000000001;/// mismo valor que infinito pero en decimal
        /// <summary>
        /// Last coded formula text from codificar, stored by formarNum.
        /// </summary>
        private string codif = "";
        public static int idioma;
		public static int estilo;
	    /// <summary>
	    ///    Selecciona el modo de calculo para funciones Trigonométricas..
	    ///    <param name='Modo' >
	    ///     0-'DEG',1-'RAD', 2-'GRAD'
	    ///   </param>
	    /// </summary>
        public void drg(int Modo){
           // Values above 2 fall back to DEG. A negative value matches no case below, so the two
           // factors keep their previous values.
           modo=Modo;
           if(modo>2){
                modo=0;
           }
           // radianes multiplies the argument of sin, cos and tan, and gradianes multiplies the
           // results of the inverse functions: π/180 and 180/π for DEG, π/200 and 200/π for GRAD,
           // and 1 for both in RAD.
           switch(modo){
                 case 0: 
                        radianes = 1.7453292519943295E-2;
                        gradianes = 5.7295779513082321E+1;
                        break;
   
                 case 1: 
                        radianes = 1;
                        gradianes = 1;
                        break;
   
                 case 2: 
                        radianes = 1.5707963267948967E-2;
                        gradianes = 6.3661977236758130E+1;
                        break;
   
           }
		}
	    /// <summary>
	    ///    Devuelve el Modo seleccionado (trigonométrica).
	    ///    <returns>
	    ///     0-'DEG',1-'RAD', 2-'GRAD'
	    ///   </returns>
	    /// </summary>
        public int drg(){
           // Reads the static mode, so it reports the last drg(int) call made on any instance.
           return modo;
		}
        public static string Formula;
		public string Mensaje;	
		public static double ans;
        /// <summary>
        /// Value that the token "ans" (code 'k') reads; inside this class only the constructor sets
        /// it, to 0.
        /// </summary>
        public  double Ans;
		
		/// <summary>
		/// Status level of the last evaluation: 0 or one of the constants above.
		/// </summary>
		public int excepción;
        /// <summary>
        /// Value substituted for the variable x. The overloads that take x set it, and it is kept
        /// between calls, so resolver(string) reuses the last one.
        /// </summary>
        private double x;
        /// <summary>
        /// Set by raizN whenever the root index is even and the radicand is not negative; Clear
        /// does not reset it.
        /// </summary>
        public bool raíz;
        /// <summary>
        /// When true, the nth-root pass negates every root it computes.
        /// </summary>
        public bool Raíz;
		/// <summary>
		/// These four flags are set while evaluating. At the end of Resolver each one that is set
		/// appends a line to Mensaje (fraction, degrees-minutes-seconds, true/false, date) and
		/// raises _Alerta. Clear resets them.
		/// </summary>
		public bool fracción = false;
		public bool grado = false;
		public bool lógica = false;
        public bool fecha = false; 
		/// <summary>
		/// 1-based memory slot chosen by an assignment such as "A:=" ('A' gives 1); reset to 0 at
		/// the start of every Resolver call.
		/// </summary>
		public int mem = 0;
        /// <summary>
        /// Tick count captured the first time '{' is reached while fecha is false, so every '{}' in
        /// one formula reads the same instant.
        /// </summary>
        private double ahora;
	        
		//Variables para trabajar la fórmula
        private IList<bool> operación;
        /// <summary>
        /// Token list being reduced; the passes replace operators and operands with doubles until
        /// Arreglo[0] holds the result.
        /// </summary>
        private ArrayList Arreglo;
        /// <summary>
        /// Working copy of the whole token list while parentheses are reduced. The recursive
        /// Resolver calls never reach the parenthesis step, because each group they receive holds
        /// no ')', so they leave this list intact.
        /// </summary>
        private ArrayList Nuevo;
        private double radianes; //factor Deg a Rad
        private double gradianes; //factor Rad a Deg

	    /// <summary>
	    ///    Crea nueva instancia de Matemática;
	    /// </summary>
        public Matematica(){
            // memorias is static, so creating any instance resets every memory to 0.0 for all
            // instances.
            memorias = new ArrayList();
            for(int x = 0; x < letras; x++){
                memorias.Add(0.0);
    		}
            Memorias = new ArrayList();
            for(int x = 0; x < letras; x++){
                Memorias.Add("");
    		}
			Formula = "";
			ans = 0;
			idioma = 1;
			estilo = 0;
			cero = 0;
			mem = 0;
			excepción = 0;
			Ans = 0.0;
			digitos = 15;
            Arreglo = new ArrayList();
            operación = new List<bool>();
            Nuevo = new ArrayList();
			raíz = false; Raíz = false;
			// Clear resets the flags and status, and drg(0) then sets the DEG factors, which no
			// field initializer provides.
			Clear();
			drg(0);
		}
    #region auxiliares      
		private int maxCifras(){
			// The length of the text of ln 2 is used as the largest digit count that "dig="
			// accepts, within the 15 decimals that Math.Round takes.
			String valor = Convert.ToString(Math.Log(2));
			return Math.Min(valor.Length, 15);
		}
		/// <summary>
		/// Resets only the variable x; status and flags are left alone.
		/// </summary>
		public void clear(){
			x = 0;
		}
		/// <summary>
		/// Resets the result flags and the status so the next evaluation starts without the alerts
		/// of the previous one; x, mem, raíz, the memories and the angle mode are kept.
		/// </summary>
		public void Clear(){
			fracción = false;
			grado = false;
			lógica = false;
            fecha = false; 
			excepción = 0;
			Mensaje = " ";
		}
		/// <summary>
		/// Shows an integer as an alert message and returns it unchanged, so it can wrap a value in
		/// an expression.
		/// </summary>
		public int devMensaje(int valor){
			Mensaje = Convert.ToString(valor) + "\nMensaje";
			excepción = _Alerta;
			return valor;
		}
		/// <summary>
		/// Serialises all 27 memories, each preceded by '¿', plus a closing '¿'; with every memory
		/// at 0 the text is "¿0¿0…¿0¿". Convert.ToString uses the current culture, and setMemorias
		/// reads the text back with the same culture.
		/// </summary>
		public string devMemorias(){
			string val = "";
			for(int x = 0; x<letras; x++){
				val += "¿" + Convert.ToString(memorias[x]);
			}
			val += "¿";
			return val;
		}
		/// <summary>
		/// Reads the format that devMemorias writes. Each field starts with x on a separator: the
		/// inner loop steps past it and collects characters up to the next '¿', and x-- steps back
		/// so that the outer x++ lands on that separator again.
		/// </summary>
		public void setMemorias(string M){
			string val;
			int M_Max = M.Length;
			int cont = 0;
			for(int x=0; x<M_Max;x++){
				// Filling stops after 27 fields, which also ignores the empty field after the
				// closing '¿'.
				if(cont < letras){
					val = "";
					for(x++; x<M_Max && M[x]!='¿' ; x++){
						val += M[x];
					}
					if(val.Length == 0){val = "0";}
					memorias[cont] = Convert.ToDouble(val); cont++;
					// For "¿1.5¿2¿" the first field ends at index 4, x goes back to 3, the outer
					// loop brings it to 4, and the next field reads "2".
					if(x<M_Max){x--;}
				}
			}
		}
    #endregion
    #region Resolver     
	    /// <summary>
	    ///    Resuelve la Fórmula y la devuelve.
	    ///    <param name='formula' >
	    ///       La formula a calcular
		///	  </param>
	    ///	   <returns>
		///	    La solución encontrada.
	    ///	  </returns>
	    /// </summary>
		public double resolver(string formula){
            // An empty formula evaluates as 0.
            if(formula.Length == 0){formula = "0";}
			// Only statuses above _Grafica trigger Clear; 0 and _Grafica are kept.
			if(excepción>_Grafica){Clear();}
			// formarNum catches its own errors and leaves a partial token list, which Resolver
			// still runs on.
			formarNum(formula);
			// Resolver catches its own arithmetic and cast errors. This catch receives what
			// escapes, such as the final cast in Resolver when a symbol is left at Arreglo[0], and
			// returns 0.
			try{
				return Resolver();
            }catch(Exception e){
				excepción = _Sintaxis;
                Mensaje = e.Message + "\nError de Sintaxis";
                return 0;
			}
		}
	    /// <summary>
	    ///    Resuelve la Fórmula con la variable x y la devuelve.
	    ///    <param name='formula' >
	    ///       La formula a calcular.
		///	  </param>
        ///	  <param name='x' >
        ///       valor de la variable x.
        ///	  </param>
	    ///	  <returns>
		///	    La solución encontrada.
	    ///	  </returns>
	    /// </summary>
		public double resolver(string fórmula, double x){
			// Unlike resolver(string), this overload does not replace an empty formula with 0.
			if(excepción>_Grafica){Clear();}
            // x is set before tokenizing; the 'x' pass in Resolver reads it.
            this.x = x;
			formarNum(fórmula);
			try{
				return Resolver();
            }catch(Exception e){
				excepción = _Sintaxis;
                Mensaje = e.Message + "\nError de Sintaxis";
                return 0;
			}
		}
	    /// <summary>
	    ///    Genera una tabla de valores para una gráfica.
	    ///    <param name='fórmula' >
	    ///       La formula a calcular.
		///	  </param>
        ///	  <param name='menor' >
        ///       Desde el punto de partida.
        ///	  </param>
        ///	  <param name='mayor' >
        ///       Hasta el punto final.
        ///	  </param>
        ///	  <param name='intervalo' >
        ///       Diferencia mínima para variable x.
        ///	  </param>
	    ///	  <returns>
		///	    La tabla de valores.
	    ///	  </returns>
	    /// </summary>
		public ArrayList fórmula(string fórmula, double menor, double mayor, double intervalo){
			// One evaluation per step, from menor up to but not including mayor. valor is built by
			// repeated addition, so rounding can add a point: from 0 to 1 by 0.1 the last value is
			// 0.9999999999999999, giving 11 results.
			if(excepción>_Grafica){Clear();}
			ArrayList Tabla = new ArrayList();
            for(double valor = menor; valor < mayor; valor+=intervalo){
				formarNum(fórmula);
                //Buscar la variable x y sustituir valor
                for(int k = Arreglo.Count, i=0; i < k; i++){
                    if(operación[i] == true && símbolo(i) == 'x'){
					    if(i > 0 && !operación[i-1]){
						    Arreglo.Insert(i,'*');
						    operación.Insert(i, true);
						    i++;
					    }
                        Arreglo[i]= valor;
						operación[i]= false;
						i++;
                    }
				}
				//Resolver
                Tabla.Add(resolver(fórmula, valor));
            }
            return Tabla;
        }
    #endregion
    #region Método Resolver     
	    /// <summary>
	    ///    Recibe la formula en ArrayList (interno) y resuelve.
	    ///	  </summary>
	    ///	  <returns>
		///	    El valor de la operación.
	    ///	  </returns>
	    /// </summary>
        private double Resolver(){
			try{
                // Tracks Arreglo.Count by hand. Each pass adjusts it for every entry it inserts or
                // removes, and the loops use it as their bound.
                int fórmula_Largo = Arreglo.Count;
				mem = 0;
                //DEG RAD GRAD solo en la primera posición.
                if(fórmula_Largo > 1 && operación[0] == true && símbolo(0) == 'd'){
                    digitos = (int)número(1);
                    if(digitos > maxCifras()){digitos = maxCifras();}
                    if(digitos < 0){digitos = 0;}
					excepción = _Alerta;
					Mensaje = "dig= " + Convert.ToString(digitos);
					return exp(1,digitos*-1);
                }
                // A leading '[' comes from deg, rad, grad or drg, which codificar turns into '[0'
                // to '[3'. Code 3 re-applies the current mode, so "drg" only reports it. The call
                // returns 1.
                if(fórmula_Largo > 1 && operación[0] == true && símbolo(0) == '['){
                    double nuevoModo = número(1);
					excepción = _Alerta;
                    if(nuevoModo==3){nuevoModo=drg();}
                    if(nuevoModo==0){drg(0);Mensaje = "Modo DEG";}
                    else if(nuevoModo==1){drg(1);Mensaje = "Modo RAD";}
                    else if(nuevoModo==2){drg(2);Mensaje = "Modo GRAD";}
                    return 1;
                }
                //Asignación de variables de A-Z
                if(fórmula_Largo > 1 && operación[1] == true){
                    if(símbolo(1) == 'u'|| símbolo(1) == 'b'){
						if(símbolo(1) == 'u'){excepción = _Alerta;}
						else {excepción = _Memoria;}
						mem = Convert.ToInt16(símbolo(0)) - 64;
                        return 0;
                    }
				}
				
                // ^ y _
                for(int i = 1; i < fórmula_Largo;){
                    if(operación[i]==true && símbolo(i)=='_'){
                        double ValorObtenido = exp(número(i-1),número(i+1));
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else {i++;}
                }
				
                // ( ) // Sacar paréntesis
                int a = 0;
                // Finds the first ')'; the && keeps símbolo from casting a double.
                while(a<fórmula_Largo && !(operación[a]==true && símbolo(a)==')')){a++;}
				//si existe está operación
				if(a<fórmula_Largo)
                {
                    //Declaración
                    IList<bool> Nueva_Operación = new List<bool>(operación);
                    Nuevo = new ArrayList(Arreglo);
					Nuevo.Insert(0,'(');Nueva_Operación.Insert(0,true);
					Nuevo.Add(')');Nueva_Operación.Add(true);
					do{
						//hacer el paréntesis más intero
						int i,j;
						// Arreglo and operación are emptied to receive the group that the
						// recursive call will solve.
						Arreglo.Clear();
                        operación.Clear();
						//Localizar el primer ')'
						for(i=0; i<fórmula_Largo && !(Nueva_Operación[i]==true && (char)Nuevo[i]==')');i++){}
						j=i;
						//encontrar el que abre
						for(; i>=0 && !(Nueva_Operación[i]==true && Nuevo[i].ToString() == "(");i--){}
						int k=i;
						// A number right before '(' means multiplication: "2(3)" gets a '*'
						// inserted, and i, k and j move one place right with it.
						if(i > 0 && Nueva_Operación[i-1]==false){
							Nuevo.Insert(i,'*');
							Nueva_Operación.Insert(i,true);
							i++;k++;j++;
						}
						//Llenar el vector interno
						Nuevo.RemoveAt(j);Nueva_Operación.RemoveAt(j);
						//Hacer el vector final
						for(i=k+1; i<j; i++){
							Arreglo.Add(Nuevo[i]);
							operación.Add(Nueva_Operación[i]);
							
						}
						// Once the contents are gone, Resolver runs on the group alone. The
						// recursive call goes through every pass, including the rounding to
						// digitos and the Mensaje lines, and returns one double.
						for(i=k+1; i<j; i++){
							Nuevo.RemoveAt(k+1);
							Nueva_Operación.RemoveAt(k+1);
						}
						//Resolverlo todo
						double S = Resolver();
                        
						//Dejarlo donde estaba
                        Nuevo[k]=S;
						// The placeholder becomes an ordinary number. When the group was the added
						// outer pair, Nuevo has one entry and the loop stops. The last recursive
						// call has already reduced Arreglo, so the passes below see a bound of 1,
						// and the final lines read Arreglo[0].
						Nueva_Operación[k]=false;
						fórmula_Largo = Nuevo.Count;
					}while(fórmula_Largo > 1);
                    
                }
	
                // p, k, #, A-Z
                int y = 0;
				// Constants and memories become numbers: 'p' is π, 'k' is Ans, '#' is Random(),
				// and 'A'..'Z' read memorias[code − 65]. A number just before any of them gets a
				// '*' inserted, so "2p" is 2·π.
				while(y < fórmula_Largo){
					if(operación[y] == true && (símbolo(y) == 'p' ||  símbolo(y) == 'k' ||  símbolo(y) == '#' || (símbolo(y) > '@' &&  símbolo(y) < '['))){
						if(símbolo(y) == 'k'){
							if(y > 0 && operación[y-1]==false){
								Arreglo.Insert(y,'*');
								operación.Insert(y, true);
								y++;fórmula_Largo++;
							}
                            Arreglo[y] = Ans;
							operación[y]= false;
						}
						else if(símbolo(y) == 'p'){
							if(y > 0 && operación[y-1]==false){
								Arreglo.Insert(y,'*');
								operación.Insert(y, true);
								y++;fórmula_Largo++;
							}
                            Arreglo[y] = Math.PI;
							operación[y]= false;
						}
						else if(símbolo(y) == '#'){
							if(y > 0 && operación[y-1]==false){
								Arreglo.Insert(y,'*');
								operación.Insert(y, true);
								y++;fórmula_Largo++;
							}
							Arreglo[y] = Random();
							operación[y]= false;
						}
						else{
							if(y > 0 && operación[y-1]==false){
								Arreglo.Insert(y,'*');
								operación.Insert(y, true);
								y++;fórmula_Largo++;
							}
                            Arreglo[y] = memorias[símbolo(y)-65];
							operación[y]= false;
						}
					}
					y++;
				}
				
                //Sustituir la x
                int posX = 0;
                // Each 'x' becomes the current x. The value is written before the '*' is inserted,
                // so "3x" goes from 3 x to 3 value to 3 * value, and posX then steps past the
                // value.
                while(posX < fórmula_Largo){
                    if(operación[posX]==true && símbolo(posX)=='x'){
                           Arreglo[posX]= x;
                        operación[posX]= false;
				    if(posX > 0 && operación[posX-1]==false){
					Arreglo.Insert(posX,'*');
					operación.Insert(posX, true);
					posX++;fórmula_Largo++;
				    }
                        posX++;
                    }
                    else {posX++;}
                }
                				
                //Trabajar %
                for(int i = 1; i < fórmula_Largo;)
                {
                    // Postfix percent divides the number before it by 100: "50%" gives 0.5. It
                    // runs before the binary operators, so "200*50%" is 200·0.5.
                    if(operación[i]==true && símbolo(i)=='%'){
                          double ValorObtenido = número(i-1);
                          Arreglo[i-1] = ValorObtenido/100;
                          operación[i-1] = false;
                          Arreglo.RemoveAt(i);
                          operación.RemoveAt(i);
                          fórmula_Largo--;
                    }
				    else i++;
				}
				
                //{ }Calendario
				int dateCont = 0;
			    while(dateCont < fórmula_Largo){
                    // '{' starts a date. '{}' is the captured current time in ticks. Otherwise the
                    // tokens up to '}' are joined into text and read by DateTime.Parse with the
                    // current culture, and a parse failure falls to the general catch.
                    if(operación[dateCont]==true && símbolo(dateCont)=='{'){
                        if(!fecha){
                            ahora = DateTime.Now.Ticks;
                            fecha = true;
                        }
                        if(operación[dateCont+1]==true && símbolo(dateCont+1)=='}'){
                            Arreglo[dateCont] = ahora;
                            operación[dateCont]= false;
                        }
                        else{
                            //hay una fecha-hora
                            string dt = "";
                            // The '{' entry becomes the value slot. Tokens are turned back into
                            // text with Convert.ToString, so numbers appear in their double form.
                            operación[dateCont]= false;
                            int i = dateCont+1;
                            // Each removal moves the next token into place i, numbers and signs alike.
                            while(!(operación[i]==true && símbolo(i)=='}')){
                                dt += Convert.ToString(Arreglo[i]);
                                Arreglo.RemoveAt(i);
                                operación.RemoveAt(i);
                                fórmula_Largo--;
                            }
                            Arreglo[dateCont]= (double)DateTime.Parse(dt).Ticks;
                        }
                        // Removes the '}', which now sits next to the value slot in both forms.
                        Arreglo.RemoveAt(dateCont+1);
                        operación.RemoveAt(dateCont+1);
                        fórmula_Largo--;
				    }
				    dateCont++;
				}

				
				//Segundo for para hacer fracción
				    for(int i = 1; i < fórmula_Largo;){
                        // '\' is a fraction bar: "3\4" gives 0.75 and sets fracción, so the end of
                        // Resolver also shows the value as a fraction through fraccionar.
                        if(operación[i]==true && símbolo(i)=='\\'){
						fracción = true;
                            double ValorObtenido = número(i-1)/número(i+1);
                            Arreglo[i-1] = ValorObtenido;
                            operación[i-1] = false;
                            Arreglo.RemoveAt(i+1);
                            Arreglo.RemoveAt(i);
                            operación.RemoveAt(i+1);
                            operación.RemoveAt(i);
                            fórmula_Largo -= 2;
                        }
                        else i++;
                    }
# region             
                //Funciones con símbolos
                int p=0;
                    //Valor Absoluto ª
					for(; p<fórmula_Largo;){
                        // Prefix functions such as abs (code 'ª') put their result in their own
                        // slot and drop the operand. The operand must already be a number, so
                        // "abs-3" works because formarNum made -3 one number.
                        if(operación[p]==true && símbolo(p)== 'ª'){
                            double Valor = Math.Abs(número(p+1));
                            Arreglo[p] = Valor;
                            operación[p] = false;
                            Arreglo.RemoveAt(p+1);
                            operación.RemoveAt(p+1);
                            fórmula_Largo--;
                            p++;
                        }else p++;
					}
                    //función Int
					for(p=0; p<fórmula_Largo;){
                        // int (code 'ç') truncates toward zero through an int cast: int(-2.7) is
                        // -2, while floor (code 'f') gives -3.
                        if(operación[p]==true && símbolo(p)== 'ç'){
                            int Valor = (int)número(p+1);
                            Arreglo[p] = (double)Valor;
                            operación[p] = false;
                            Arreglo.RemoveAt(p+1);
                            operación.RemoveAt(p+1);
                            fórmula_Largo--;
                            p++;
                        }else p++;
					}
                    //función Floor
					for(p=0; p<fórmula_Largo;){
                        if(operación[p]==true && símbolo(p)== 'f'){
                            double Valor = Math.Floor(número(p+1));
                            Arreglo[p] = Valor;
                            operación[p] = false;
                            Arreglo.RemoveAt(p+1);
                            operación.RemoveAt(p+1);
                            fórmula_Largo--;
                            p++;
                        }else p++;
					}
                    //función Ceil
					for(p=0; p<fórmula_Largo;){
                        if(operación[p]==true && símbolo(p)== 'j'){
                            double Valor= Math.Ceiling(número(p+1));
                            Arreglo[p] = Valor;
                            operación[p] = false;
                            Arreglo.RemoveAt(p+1);
                            operación.RemoveAt(p+1);
                            fórmula_Largo--;
                            p++;
                        }else p++;
					}
                    //función round
					for(p=0; p<fórmula_Largo;){
                        // ';' truncates the value before it to the number of decimals after it, or
                        // to 0 decimals when a symbol follows. round(double,int) truncates rather
                        // than rounds, so "2.567;2" gives 2.56, and negative values come back
                        // unchanged.
                        if(operación[p]==true && símbolo(p)== ';'){
						double cifra;
						if(p+1<fórmula_Largo && operación[p+1]==true){cifra = 0;}
						else {cifra = número(p+1);}						
                        double Valor = round(número(p-1),(int)cifra);
						
                        // The rounded value replaces the value before ';', and ';' and its count go.
                        Arreglo[p-1] = Valor;
                        operación[p-1] = false;
                        if(!operación[p+1]){Arreglo.RemoveAt(p+1);operación.RemoveAt(p+1);fórmula_Largo--;}
                        Arreglo.RemoveAt(p);
                        operación.RemoveAt(p);
                        fórmula_Largo--;
                            p++;
                        }else p++;
					}
					
				//Factorial
			    for(int i = 1; i < fórmula_Largo;){
                    // Postfix factorial on the integer part: "5!" gives 120. A negative operand
                    // makes cero /= cero throw, reported as a math error with +Infinity, so
                    // factorial never receives it. Results from 171! upward exceed the double
                    // range and become infinity.
                    if(operación[i]==true && símbolo(i)=='!'){
						if((int)número(i-1)<0){cero /= cero;}
						double Valor = factorial((int)número(i-1));
                        Arreglo[i-1] = Valor;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i);
                        fórmula_Largo --;
                    }
				    else i++;
				}
				
				//nPr »
			    for(int i = 1; i < fórmula_Largo;){
                    // n»r (from "npr") is n!/(n−r)! on the integer parts: "5npr2" gives 120/6 =
                    // 20. An r greater than n forces the division-by-zero error.
                    if(operación[i]==true && símbolo(i)=='»'){
						if((int)número(i-1)<(int)número(i+1)){cero /= cero;}
						double Valor = nPr((int)número(i-1),(int)número(i+1));
                        Arreglo[i-1] = Valor;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
				    else i++;
				}
				
				//nCr «
			    for(int i = 1; i < fórmula_Largo;){
                    // "ncr" gives n!/(r!·(n−r)!): "5ncr2" gives 120/(2·6) = 10. It uses the same
                    // check that n is not below r.
                    if(operación[i]==true && símbolo(i)=='«'){
						if((int)número(i-1)<(int)número(i+1)){cero /= cero;}
						double Valor = nCr((int)número(i-1),(int)número(i+1));
                        Arreglo[i-1] = Valor;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
				    else i++;
				}
				
				//Grado de angulo °
			    for(int i = 1; i < fórmula_Largo;){
                    // '°' marks degrees, optionally followed by minutes and seconds, each closed
                    // by '°'. "30°15°" gives 30 + 15/60 = 30.25, and "30°15°36°" also adds 36/3600
                    // = 0.01. contador counts the tokens removed after the degrees: 1, 3 or 5.
                    // grado makes the end of Resolver show the result as degrees, minutes and
                    // seconds.
                    if(operación[i]==true && símbolo(i)=='°'){
						grado = true;
						double minutos=0, segundos=0;
						double valor = número(i-1);
						int contador=1;
						if(i+2 <fórmula_Largo && operación[i+2] && símbolo(i+2)=='°'){
							minutos = número(i+1);
							contador=3;
							if(i+4<fórmula_Largo && operación[i+4] && símbolo(i+4)=='°'){
								segundos = número(i+3);
								contador=5;
							}
						}
                        Arreglo[i-1] =  grados(valor,minutos,segundos);
                        operación[i-1] = false;
						for(int jj=0;jj<contador;jj++){
                            Arreglo.RemoveAt(i);
                            operación.RemoveAt(i);
						}
                        fórmula_Largo -= contador;
                    }
				    else i++;
				}
				
				//Euler (e^x)
				p=0; 
                while(p< fórmula_Largo){
					// 'e' followed by a number raises e to it, using the series in euler, rounded
					// up at the tenth decimal and passed through round(double). Otherwise it is
					// Math.E. A number before it gets a '*', so "2e" is 2·e and "e2" is e².
					if(operación[p]==true && símbolo(p)=='e'){
						if(p > 0 && operación[p-1]==false){
							Arreglo.Insert(p,'*');
							operación.Insert(p, true);
							p++;fórmula_Largo++;
						}
						//Probar que el siguiente signo no sea nada
						if(p+1<fórmula_Largo && !operación[p+1]){
							double Valor = round(Math.Ceiling(euler(número(p+1))*10000000000)/10000000000);
							Arreglo[p]=Valor;
							Arreglo.RemoveAt(p+1);
							operación.RemoveAt(p+1);
							fórmula_Largo--;
						}
						else Arreglo[p]=Math.E;
						operación[p]=false;
					}
					p++;
				}
				
                //método para g, inversa de logaritmo 
			    for(int i = 0; i < fórmula_Largo;){
                    // invlog (code 'g') gives 10^y as euler(y·2.302585092994046), the factor ln
                    // uses to turn base-10 logarithms into natural ones, rounded like 'e'.
                    if(operación[i]==true && símbolo(i)=='g'){
						if(i > 0 && operación[i-1]==false){
							Arreglo.Insert(i,'*');
							operación.Insert(i, true);
							i++;fórmula_Largo++;
						}
				    double Valor = round(Math.Ceiling(invLog(número(i+1))*10000000000)/10000000000);
                        Arreglo[i] = Valor;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo --;
                        i++;
                    }
				    else i++;
				}
				//potencias ^     exponenciación
			    for(int i = 1; i < fórmula_Largo;){
                    // Exponents are applied left to right, so "2^3^2" is (2^3)^2 = 64. A whole
                    // exponent uses repeated multiplication in potencia, and a fractional one uses
                    // pot. A leading minus belongs to the number, so "-2^2" gives 4.
                    if(operación[i]==true && símbolo(i)=='^'){
						double valor=número(i-1), exponente=número(i+1);
						double Valor;
						if(exponente-(int)exponente == 0)
                            Valor = potencia(valor,exponente);
						else 
							Valor = pot(valor,exponente);
                        Arreglo[i-1] = Valor;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
				    else i++;
				}
				
				//Cuadrada sqrt()
			    for(int i = 0; i < fórmula_Largo;){
                    // sqrt (code 'v'): a negative operand sets a math error and at once returns
                    // −Infinity from this Resolver call. Inside parentheses, that value carries on
                    // into the enclosing expression.
                    if(operación[i]==true && símbolo(i)=='v'){
						if(i > 0 && operación[i-1]==false){
							Arreglo.Insert(i,'*');
							operación.Insert(i, true);
							i++;fórmula_Largo++;
						}
                        double Valor = número(i+1);
						if(Valor < 0) {
							excepción = _Matematico;
							Mensaje = "NaN: Raíz Par x<0" ;
							return Double.NegativeInfinity;
						}
				    else Valor = Math.Sqrt(Valor);
                        Arreglo[i] = Valor;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo --;i++;
                    }
				    else i++;
				}
				//Raíz cúbica q
			    for(int i = 0; i < fórmula_Largo;){
                    // Cube root has no word in codificar, so it is typed as 'q'; raizCúbica
                    // handles negative operands by symmetry.
                    if(operación[i]==true && símbolo(i)=='q'){
						if(i > 0 && operación[i-1]==false){
							Arreglo.Insert(i,'*');
							operación.Insert(i, true);
							i++;fórmula_Largo++;
						}
                        Arreglo[i] = raizCúbica(número(i+1));
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo --;i++;
                    }
				    else i++;
				}
				//Raiz enesima|n r|
			    for(int i = 1; i < fórmula_Largo;){
                    // "n root x" puts the index first: "3root8" becomes 3 r 8 and gives raizN(8,3)
                    // = 2. An even index with a negative radicand sets a syntax message and
                    // inserts −Infinity, and evaluation goes on.
                    if(operación[i]==true && símbolo(i)== 'r'){
                        double Valor = raizN(número(i+1),(int)número(i-1));
						//metodo después de NaN
						if(Raíz){Valor = -Valor;}
                        Arreglo[i-1] = Valor;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
				    else i++;
				}

                //Logaritmo natural.....
			    for(int i = 0; i < fórmula_Largo;){
                    // ln (code 'n'); ln itself reports x ≤ 0 and returns −Infinity, so evaluation
                    // goes on with that value.
                    if(operación[i]==true && símbolo(i)=='n'){
						if(i > 0 && operación[i-1]==false){
							Arreglo.Insert(i,'*');
							operación.Insert(i, true);
							i++;fórmula_Largo++;
						}
                        double Valor = ln(número(i+1));
                        Arreglo[i] = Valor;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo --;i++;
                    }
				    else i++;
				}
				
                //Logaritmo decimal
			    for(int i = 0; i < fórmula_Largo;){
                    if(operación[i]==true && símbolo(i)=='l'){
						if(i > 0 && operación[i-1]==false){
							Arreglo.Insert(i,'*');
							operación.Insert(i, true);
							i++;fórmula_Largo++;
						}
                        double Valor = log(número(i+1));
                        Arreglo[i] = Valor;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo --;i++;
                    }
                    else i++;
				}
			
			
			
                //Funciones hiperbólicas sinh cosh tanh 
			    for(int i = 1; i < fórmula_Largo;){
                    if(operación[i]==true && símbolo(i)=='h'){
                        char Tipo = símbolo(i-1);
                        double Valor = número(i+1);
                        double ValorObtenido = 0;
                        // 'h' after s, c or t is sinh, cosh or tanh, and an 'a' two places before
                        // makes it the inverse. In the inverse case, the 'a' is removed here so
                        // that the inverse-trig pass below does not consume it. The result is not
                        // an angle, so the angle mode does not apply to it.
                        if(i>1 && operación[i-2]==true && símbolo(i-2)== 'a'){
						if(Tipo =='s'){ValorObtenido = ln(Valor + Math.Sqrt(Valor*Valor + 1));}
						else if(Tipo == 'c'){ValorObtenido = ln(Valor + Math.Sqrt(Valor*Valor - 1));}
						else if(Tipo == 't'){ValorObtenido = (ln(1 + Valor) - ln(1 - Valor))*0.5;}
						else{
							excepción = _Sintaxis;
							Mensaje = "Error de Sintaxis (hyp)";
						}
                            Arreglo.RemoveAt(i-2);
                            operación.RemoveAt(i-2);
                            i--;fórmula_Largo--;
                        }
						else{
						if(Tipo =='s'){ValorObtenido = ((euler(Valor)- 1/euler(Valor))*0.5);}
						else if(Tipo == 'c'){ValorObtenido = ((euler(Valor)+ 1/euler(Valor))*0.5);}
						else if(Tipo == 't'){ValorObtenido = ((euler(Valor)- 1/euler(Valor))*0.5)/((euler(Valor)+ 1/euler(Valor))*0.5);}
						else{
							excepción = _Sintaxis;
							Mensaje = "Error de Sintaxis (hyp)";
						}
                        }
                        // The result replaces the type letter, and 'h' and its operand are
                        // removed. For an unknown type letter the result is 0, with a syntax
                        // message.
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
				    else i++;
				}
				
                //Inversas trigonométricas
			    for(int i = 0; i < fórmula_Largo;){
                    // arcsin, arccos and arctan become 'a' followed by s, c or t, and this pass
                    // runs before the plain s, c and t passes could take the letter. "arcsin0.5"
                    // gives arcsen(0.5)·gradianes, which is 30 in DEG. The 'a', the letter and the
                    // number collapse into one value; any other letter gives 0.
                    if(operación[i]==true && símbolo(i)=='a'){
						if(i > 0 && operación[i-1]==false){
							Arreglo.Insert(i,'*');
							operación.Insert(i, true);
							i++;fórmula_Largo++;
						}
                        double Valor = 0;
                        char Tipo = símbolo(i+1);
                        double Número = número(i+2);
						if(Tipo=='s'){Valor = arcsen(Número);}
						else if(Tipo== 'c'){Valor = arccos(Número);}
						else if(Tipo == 't'){Valor = arctan(Número);}
						Valor *= gradianes;
                        Arreglo[i] = Valor;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo -= 2;i++;
                    }
				    else i++;
				}
				
                //Sin 
			    for(int i = 0; i < fórmula_Largo;){
                    if(operación[i]==true && símbolo(i)=='s'){
					if(i > 0 && operación[i-1]==false){
						Arreglo.Insert(i,'*');
						operación.Insert(i, true);
						i++;fórmula_Largo++;
					}
                        // The argument is converted with radianes, and results within 10^-12 of
                        // zero become exactly 0, so sin 180 in DEG is 0 rather than a tiny
                        // residue.
                        double Valor= Math.Sin(número(i+1)*radianes);
						if(Math.Abs(Valor) <= infinitésimo){Valor = 0;}
                        Arreglo[i] = Valor;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo --;
                        i++;
                    }
				    else i++;
				}
				
				
                //Cos
			    for(int i = 0; i < fórmula_Largo;){
                    if(operación[i]==true && símbolo(i)=='c'){
					if(i > 0 && operación[i-1]==false){
						Arreglo.Insert(i,'*');
						operación.Insert(i, true);
						i++;fórmula_Largo++;
					}
                        // As with sin, cos 90 in DEG gives exactly 0.
                        double Valor= Math.Cos(número(i+1)*radianes);
						if(Math.Abs(Valor) <= infinitésimo){Valor = 0;}
                        Arreglo[i] = Valor;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo --;
                        i++;
                    }
				    else i++;
				}
				
                //Tangente
			    for(int i = 0; i < fórmula_Largo;){
                    if(operación[i]==true && símbolo(i)=='t'){
					if(i > 0 && operación[i-1]==false){
						Arreglo.Insert(i,'*');
						operación.Insert(i, true);
						i++;fórmula_Largo++;
					}
				    double Valor = número(i+1)*radianes;
					// When the cosine vanishes, as for tan 90 in DEG, the integer division 1 /
					// cero throws, and the result is reported as a math error with +Infinity.
					if(Math.Abs(Math.Cos(Valor)) <= infinitésimo){Valor = 1 / cero;}
					Valor = Math.Tan(Valor);
                        Arreglo[i] = Valor;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo --;
                        i++;
                    }
				    else i++;
				}
				
				//residuo o módulo (%) 
			    for(int i = 1; i < fórmula_Largo;){
                    // mod (code 'm') uses the % operator on doubles, whose sign follows the
                    // dividend: "-7mod3" gives -1, and mod 0 gives NaN without an exception.
                    if(operación[i]==true && símbolo(i)=='m'){
						double valor=número(i-1), mod=número(i+1);
						double Valor = valor % mod;
                        Arreglo[i-1] = Valor;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
				    else i++;
				}
# endregion

                //Divición ÷ :
                for(int i = 1; i < fórmula_Largo;)
                {
                    // Division is its own pass before multiplication and accepts ':' and '/'.
                    // Double division by zero yields an infinity or NaN rather than an exception,
                    // so no error status is set.
                    if(operación[i]==true && (símbolo(i)==':' || símbolo(i)=='/')){
                        double Valor1 = número(i-1);
                        double Valor2 = número(i+1);
                        double ValorObtenido = Valor1/Valor2;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
					}
					else i++;
				}
                
                //Multiplicación *
                for(int i = 1; i < fórmula_Largo;)
                {
                    if(operación[i]==true && símbolo(i)=='*'){
                        double Valor1 = número(i-1);
                        double Valor2 = número(i+1);
                        double ValorObtenido = Valor1*Valor2;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
				    else i++;
				}
                
                //Resta -
                for(int i = 1; i < fórmula_Largo;)
                {
                    // Doing subtraction before addition still gives left-to-right results: in
                    // "1+2-3" this pass computes 2−3 = −1, then addition gives 1 + −1 = 0, the
                    // same as (1+2)−3.
                    if(operación[i]==true && símbolo(i)=='-')
                    {
                        double Valor1 = número(i-1);
                        double Valor2 = número(i+1);
                        double ValorObtenido = Valor1-Valor2;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else i++;
                }
                
                //Sumar +
                for(int i = 1; i < fórmula_Largo;)
                {
                    if(operación[i]==true && símbolo(i)=='+')     
                    {
                        double Valor1 = número(i-1);
                        double Valor2 = número(i+1);
                        double ValorObtenido = Valor1+Valor2;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else i++;
                }
		#region Lógicas
#region <<> 
                for(int i = 1; i < fórmula_Largo;)
                {
                    // Comparisons run after all arithmetic, so "1+1=2" compares 2 with 2. '<'
                    // followed by '=' is ≤, and '<' followed by '>' is ≠; the second character is
                    // removed separately. Each result is 1 or 0 and sets lógica, so the end of
                    // Resolver also reports true or false.
                    if(operación[i]==true && símbolo(i)=='<')     
                    {
						lógica = true;
						bool Valor;
						double ValorObtenido;
						if(i+1 < fórmula_Largo && operación[i+1] == true && símbolo(i+1)=='='){
							Valor = (número(i-1) <= número(i+2));
							Arreglo.RemoveAt(i+2);
							operación.RemoveAt(i+2);
							fórmula_Largo--;
						}
						else if(i+1 < fórmula_Largo && operación[i+1] == true && símbolo(i+1)=='>'){
							Valor = (número(i-1) != número(i+2));
							Arreglo.RemoveAt(i+2);
							operación.RemoveAt(i+2);
							fórmula_Largo--;
							
						}
						else Valor = (número(i-1) < número(i+1));
						if(Valor) ValorObtenido = 1;
						else ValorObtenido = 0;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else i++;
                }
#endregion
                //>
                for(int i = 1; i < fórmula_Largo;)
                {
                    // '>=' is handled here; a '>' right after '<' was already taken by the '<'
                    // pass.
                    if(operación[i]==true && símbolo(i)=='>')     
                    {
						lógica = true;
						bool Valor;
						double ValorObtenido;
						if(i+1 < fórmula_Largo && operación[i+1] == true && símbolo(i+1)=='='){
							Valor = (número(i-1) >= número(i+2));
							Arreglo.RemoveAt(i+2);
							operación.RemoveAt(i+2);
							fórmula_Largo--;
						}
						else Valor = (número(i-1) > número(i+1));
						if(Valor) ValorObtenido = 1;
						else ValorObtenido = 0;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i+1);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i+1);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else i++;
                }
                //=
                for(int i = 1; i < fórmula_Largo;)
                {
                    // A single '=' tests exact double equality.
                    if(operación[i]==true && símbolo(i)=='=')     
                    {
						lógica = true;
						double ValorObtenido;
				        double Valor1 = número(i-1);
                        double Valor2 = número(i+1);
						if(Valor1 == Valor2) ValorObtenido = 1;
						else ValorObtenido = 0;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;Arreglo.RemoveAt(i);Arreglo.RemoveAt(i);
                        operación.RemoveAt(i);operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else i++;
                }
                //Not ¤
			    for(int i = 0; i < fórmula_Largo;){
                    // not (code '¤') turns 0 into 1 and any other value into 0.
                    if(operación[i]==true && símbolo(i)=='¤'){
						lógica = true;
						double ValorObtenido;
                        double Valor = número(i+1);
						if(Valor == 0) ValorObtenido = 1; else ValorObtenido = 0;
                        Arreglo[i] = ValorObtenido;
                        operación[i] = false;
                        Arreglo.RemoveAt(i+1);
                        operación.RemoveAt(i+1);
                        fórmula_Largo--;
                    }
				    else i++;
				}
                //&
                for(int i = 1; i < fórmula_Largo;)
                {
                    // '&' runs before '|', so "1|0&0" is 1|(0&0) = 1. Any nonzero value counts as
                    // true.
                    if(operación[i]==true && símbolo(i)=='&')     
                    {
						lógica = true;
						double ValorObtenido;
						double Valor1 = número(i-1);
						double Valor2 = número(i+1);
						if(Valor1!=0 && Valor2!=0) ValorObtenido = 1;
						else ValorObtenido = 0;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else i++;
                }
                //| ó 
                for(int i = 1; i < fórmula_Largo;)
                {
                    if(operación[i]==true && símbolo(i)=='|')     
                    {
						lógica = true;
						double ValorObtenido;
						double Valor1 = número(i-1);
						double Valor2 = número(i+1);
						if(Valor1!=0 || Valor2!=0) ValorObtenido = 1;
						else ValorObtenido = 0;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else i++;
                }
                //o xor
                for(int i = 1; i < fórmula_Largo;)
                {
                    // xor (code 'o') gives 1 when exactly one operand is nonzero.
                    if(operación[i]==true && símbolo(i)=='o')     
                    {
						lógica = true;
						double ValorObtenido;
						double Valor1 = número(i-1);
						double Valor2 = número(i+1);
						if((Valor1==0 && Valor2==0)||(Valor1!=0 && Valor2!=0)) ValorObtenido = 0;
						else ValorObtenido = 1;
                        Arreglo[i-1] = ValorObtenido;
                        operación[i-1] = false;
                        Arreglo.RemoveAt(i);
                        Arreglo.RemoveAt(i);
                        operación.RemoveAt(i);
                        operación.RemoveAt(i);
                        fórmula_Largo -= 2;
                    }
                    else i++;
                }
		#endregion
                
            }catch(DivideByZeroException l){
				// These returns end Resolver before the final rounding. DivideByZeroException,
				// raised by the cero checks, and any other ArithmeticException give +Infinity with
				// a math status. Anything else, mostly a symbol met where a number was expected,
				// gives NaN with a syntax status.
				excepción = _Matematico;
                Mensaje = l.Message + "\nError matemático";
                return double.PositiveInfinity;
            }catch(ArithmeticException l){
				excepción = _Matematico;
                Mensaje = l.Message + "\nError matemático";
                return double.PositiveInfinity;
            }catch(Exception l){
				excepción = _Sintaxis;
                Mensaje = l.Message + "\nError de Sintaxis.";
                return Double.NaN;
            }
			
			//Solución por Decimal a Fracción
			if(grado==true){excepción = _Alerta; Mensaje += "\n" + grados(número(0));}
			// Like the degree line, this appends text and sets _Alerta; for 2.75 it adds "11\4".
			// These final lines are outside the try, so a symbol left at Arreglo[0] throws to the
			// calling resolver overload.
			if(fracción == true){excepción = _Alerta;Mensaje += "\n" + fraccionar(número(0));}
			if(fecha){
                excepción = _Alerta;
                // The result is read as a tick count; a value outside DateTime's range throws
                // here, outside Resolver's catch.
                DateTime dt = new DateTime((long)número(0));
                Mensaje += "\n" + dt.ToLongDateString() + "\n" + dt.ToLongTimeString();
            }
			if(lógica == true){excepción = _Alerta;
				// Any nonzero result counts as true.
				if(número(0) == 0){Mensaje += "\nfalse";}
				else {Mensaje += "\ntrue";}}
            // Only the returned value is rounded to digitos decimals. Math.Round's default rounds
            // halves to even, so with "dig=0" a result of 2.5 returns 2.
            return Math.Round(número(0),digitos);
		}
    #endregion
    #region funciones
		//Método potencia
		private double potencia(double x, int y)
		{
		    // x^y for a whole y by recursion, one call per unit of y; a negative y gives 1/x^|y|,
		    // so potencia(2,-2) = 1/4.
		    if(y > 0) return x * potencia(x,y - 1);
		    if(y == 0) return 1;
		    else return 1 / potencia(x,-1 * y);
		}
		private int potencia(int x, int y)
		{
		    // Integer version, used by log with a positive power; for a negative y the 1/… is
		    // integer division.
		    if(y > 0) return x * potencia(x,y - 1);
		    if(y == 0) return 1;
		    else return 1 / potencia(x,-1 * y);
		}
		private double potencia(double x, double y)
		{
		    // '^' calls this only with a whole exponent, so subtracting 1 reaches 0 exactly.
		    if(y > 0) return x * potencia(x,y - 1);
		    if(y == 0) return 1;
		    else return 1 / potencia(x,-1 * y);
		}
		
		//Método factorial
		private double factorial(int x)
		{
		    // Needs x ≥ 0 to stop; the '!' pass rejects negative operands before calling it.
		    if(x == 0) return 1;
		    else return x * factorial(x - 1 );
		}
		private double factorial(double x)
		{
		    // Same recursion on a double; it stops only when x reaches exactly 0, so x must be a
		    // non-negative whole number.
		    if(x == 0) return 1;
		    else return x * factorial(x - 1 );
		}
		
	    //Exponencia destino = 10*exp(origen,(desplazamientos))
		private double exp(double x, double factor)
		{
		    // x·10^factor by one multiplication by 10 or 0.1 per step, so factor must be whole to
		    // reach 0; exp(1,-4) multiplies by 0.1 four times.
		    if(factor == 0) return x;
		    else if(factor > 0) return 10 * exp(x,factor - 1);
		    else return .1 * exp(x,factor + 1);
		}
			//Arcsen, Arccos
		private double factorial(double x, double y, double sumatoria){
		    // Multiplies sumatoria by every integer from x+1 to y: factorial(2,4,2) = 2·3·4 = 24.
		    // asin passes g, 2g and A = g!, so the result is (2g)!.
		    y++;
			for(double i = x+1; i< y; i++)
			    sumatoria*=i;
			return sumatoria;
		}
		private double asin(double x){
			// ±1 are answered directly with ±π/2.
			if(x == 1) return Math.PI / 2;
			if(x == -1) return -Math.PI / 2;
			// Series of arcsin over 85 terms: term g is (2g)!·x^(2g+1) / ((2^g·g!)²·(2g+1)). A
			// holds g!, i holds 2^g and valor holds x^(2g+1).
			double S = x, A = 1, B = 1, valor = x, i = 1;
			for(double g = 1; g < 86; g++)
			{
			    A *= g;
			    B = factorial(g,2 * g,A);
			    i *= 2;
			    valor *= x * x;
			    S += B * valor / (potencia(i * A,2.0) * (2 * g + 1));
			}
	        return S;
		}
		private double acos(double x){
			return (Math.Sqrt(1 + potencia(Math.Sin(x),2)));
		}
		private double arcsen(double s){
			// Chooses a method by |s|: above 0.89 through π/2 − arccos(s), from 0.7 to 0.89
			// through the asin series, and below that through arctan(s/√(1−s²)).
			if(Math.Abs(s) > .89)return Math.PI/2 - arccos(s);
			if(Math.Abs(s) > .7) return asin(s);
			double c = Math.Sqrt(1 - s*s);
			if(c==0){
				if(s == 1) return Math.PI/2;
				else return -Math.PI/2;
			}
			return arctan(s/c);
		}
		private double arccos(double c){
			// Negative c uses π − arccos(−c), c below 0.7 uses π/2 − asin(c), and larger c uses
			// arctan(√(1−c²)/c).
			if(c == 0) return Math.PI/2;
			if(c<0)return Math.PI - arccos(-c);
			if(c<.7)return (Math.PI / 2 - asin(c));
			double s = Math.Sqrt(1- c*c);
			return arctan(s/c);
		}
		//Ecuaciones para obtener las inversas de las funciones seno y coseno
        private double arctan(double x)
		{
		    // The series only converges quickly for small x: arctan x = 2·arctan(x / (1 + √(1+x²)))
		    // brings any x below 0.5 first.
		    if(Math.Abs(x) > .5) return 2 * arctan(x / (1 + Math.Sqrt(1 + x * x)));
		    //sumatorias
		    double num = x,valor = 1,den = x,pot = 1;   
			// Alternating series x − x³/3 + x⁵/5 − …, 898 terms; den holds the odd power of x and
			// pot its divisor.
			for(int i = 2; i < 900; i++)
			{
			    valor *= -1;
			    pot +=  2;
			    den *=  x * x;
		        num +=  den / pot * valor;
			}
			return num;
		}
        //Convertidores
		
        //Grados minutos segundos
            private string grados(double x)
			{
			    // Splits decimal degrees: the fractional part times 60 gives minutes, and the
			    // remainder times 60 gives seconds, truncated to 3 decimals by round. 30.5 gives
			    // "30º30'0''".
			    double min = (x - (int)x) * 60;
			    int minutos = (int)min;
			    double seg = (min - minutos) * 60;
				seg = round(seg,3);
				if(Math.Abs(seg) < 0.00001)seg=0;
			    return Convert.ToString((int)x) + "º" + Convert.ToString(minutos) + "'" + Convert.ToString(seg) + "''";
			}
            private double grados(double horas,double minutos,double segundos)
			{
			    // Decimal degrees from degrees, minutes and seconds: (30, 15, 36) gives 30.26.
			    return horas + minutos / 60 + segundos / 3600;
			}
		//Función Cotangente arccotg
		private double arccotg(double x)
		{
			// Sums 100 terms of the alternating odd-power series x − x³/3 + x⁵/5 − …, which
			// converges only for |x| ≤ 1.
			double alt = -1,tot = 0;
			for(int i = 0; i < 100; i++)
			{
				alt *= -1;
		        tot += alt * potencia(x,2 * i + 1) / (2 * i + 1);
			}
                return tot;
		}
		//Logoritmo natural de X
		private double ln(double x)
		{
			// For x ≤ 0 it sets a syntax message and returns −Infinity instead of throwing.
			if(x <= 0){excepción = _Sintaxis;Mensaje = "NaN: log(x<=0)";return double.NegativeInfinity;}
			else if(x >= 2.0)
			{
				// For 2 ≤ x < 10, ln x = −ln(1/x) brings the argument into (0.1, 0.5]. From 10
				// upward, the base-10 log is multiplied by 2.302585092994046; log uses its
				// reciprocal, 0.4342944819032518, the other way.
				if(x < 10) return -1*ln (1/x);
				return log(x) * 2.302585092994046;
			}
			// Series ln(1+t) = t − t²/2 + t³/3 − … with t = x − 1 over 199 terms; acum holds t^i.
			// It converges for x in (0, 2).
			double tot = 0,alt=-1,acum=1;
			x--;
		    for(int i = 1; i < 200; i++)
			{
				alt *=-1;
				acum *=x;
		        tot += acum / i * alt;
			}
			return tot;
		}
		//Logaritmo decimal de x
		private double log(double x){
			// Below 10, log is ln(x)·0.4342944819032518. Above that, the number is divided by a
			// power of 10 from cifras and the exponent is added back: log(1000) is log(10) + 2,
			// and log(10) is log(1) + 1 = 1, so the result is 3.
			if(x < 10)
				return ln(x) * 0.4342944819032518;
			int cif = cifras((int)x);
			return log(x / potencia(10,cif)) + cif;
		}
		//inverso del logaritmo
		private double invLog(double y){return euler(y*2.302585092994046);}
		//Cifras
		private int cifras(int x){
			// One more than the number of times x/10 stays above 10 as it is divided down:
			// cifras(1000) is 2 and cifras(100) is 1. log keeps recursing until the quotient falls
			// below 10.
			if(x/10 > 10)return 1 + cifras(x/10);
			return 1;
		}
		//Método euler()
		private double euler(double x){
		    // Taylor series of e^x with 59 terms after 1; poder holds x^i and factorial holds i!.
		    double S = 1,poder=1, factorial=1;
		    for(int i = 1; i < 60; i++){
				poder *= x;
				factorial*=i;
				S += poder/factorial;
			}
			return S;
		}
		//Método implícito que calcula la raiz cúbica
		private double raizCúbica(double a){
			// A negative input uses cbrt(−a) = −cbrt(a). Newton's step x ← (2x³ + a)/(3x²) starts
			// at ⌊√a⌋ + 1, and setting i = 300 ends the loop once a step leaves the value
			// unchanged.
			if(a<0)return -raizCúbica(-a);
			double Xn2 = Math.Sqrt(a);
			Xn2 = (int)Xn2 + 1;
			for(int i=0; i<300;i++){
				double Xn = Xn2;
				Xn2 = (2 * potencia(Xn2,3) + a) / (3 * potencia(Xn2,2));
				if(Xn==Xn2)i=300;
			}
			return Xn2;
		}
		//Función Raiz enesima nX
		private double raizN(double a, int b){
			// An even index needs a non-negative radicand, otherwise it sets a syntax message and
			// returns −Infinity. For an odd index, a negative radicand is handled by symmetry.
			if(b%2==0){
				if(a<0){
					excepción = _Sintaxis;
					Mensaje = "NaN: Raíz Par x<0";
			        return double.NegativeInfinity;
				}else raíz=true;
			}
			if(a<0){
				return -raizN(-a,b);
			}
			double Xn2 = Math.Sqrt(a);
			Xn2 = (int)Xn2 + 1;
			int bm1=b-1;
			for(int i=0; i<300;i++){
				double Xn = Xn2;
				// Newton's step for x^b = a: x ← ((b−1)·x^b + a)/(b·x^(b−1)). For a = 8 and b = 3
				// the start is ⌊√8⌋ + 1 = 3, the first step gives 62/27 ≈ 2.296, and the steps
				// converge to 2.
				Xn2 = ( bm1 * potencia(Xn2,b) + a) / (b * potencia(Xn2, bm1));
				if(Xn==Xn2)i=300;
			}
			return Xn2;
		}
		//Método log(b, a) a: base b: porción
		private double log(int a,int b){
            // ln a / ln b, the logarithm of a in base b.
            return ln(a)/ln(b);
		}
		//Función ResiduoDv mod(a,b)
		private double mod(double a, double b){
			// Remainder after truncated division, cut to an integer: mod(7.5, 2) is (int)(7.5 −
			// 3·2) = 1.
			return (int)(a-(int)(a/b)*b);
		}
		private int mod(int a, int b){
			return a-(a/b)*b;
		}

		//Función Aleatorio random
		private double Random(){
			// Sine of the current tick count, a value in [−1, 1]; calls within the same tick
			// return the same value.
			return Math.Sin(DateTime.Now.Ticks);
		}

		//////////////////////////////  Novatos ///////////////////////////////
		private int EXPO(int x){
			// 10^x in int by recursion; x must be ≥ 0.
			if(x==0) return 1;
			return 10 * EXPO(x-1);
		}
		private double round(double número, int presición){
		// Truncates rather than rounds to presición decimals: round(2.567, 2) gives 2.56. Negative
		// numbers are returned as they are.
		if(número<0){return número;}
			int Presición_aux = 1;
			double número_real = número - (int)número;
			for(int i=0;i<presición;i++){
				Presición_aux*=10;
			}
			número_real = (int)(número_real*Presición_aux) / (double)Presición_aux;
			return número_real + (int)número;
		}
		private double round(double número){
            // Floors to 12 decimals. If the text is then 12 characters or longer, it tries adding
            // and subtracting 10^-12 and returns whichever gives shorter text, trimming a run of
            // trailing 9s or a stray last digit.
            número = Math.Floor(número * infinito)/infinito;
			int Presición = Convert.ToString(número).Length;
			if(Presición >= máxDecimal){
				if(Convert.ToString(número+infinitésimo).Length < Presición){
					return número+infinitésimo;
				}
				if(Convert.ToString(número-infinitésimo).Length < Presición){
					return número-infinitésimo;
				}
			}
			return número;
		}
		private int cuentaDecimales(double número){
			// Counts decimals up to 12 by scaling the fractional part by 10^12 and dropping
			// trailing zero digits. For 0.25, the scaled 250000000000 loses ten zeros before 25
			// shows a nonzero last digit, giving 2.
			número = número - (int)número;
			if(número == 0) return 0;
		    double decimales = infinito;
			número *= decimales;
			for(int i=máxDecimal; i>0; i--){
			   if(número % 10 != 0){
                    return i;
			   }
			   else {
				   número/=10;
			   }
			}
			return máxDecimal;
		}
		public string fraccionar(double x){
		    int entero = (int)x;
		    double fract = x - entero, fraccionario = 0;
			int denominador = 0,numerador;
			// Tries denominators 1 to 1001 and keeps the first that makes the fractional part an
			// integer within 10^-12; den = Max ends the loop. For 2.75 that is 4 (0.75·4 = 3), and
			// the numerator is 3 + 4·2 = 11, giving "11\4"; −2.75 gives "-11\4". With no match,
			// the rounded decimal is shown over 1.
			for(int Max = 1002, den = 1; den < Max; den++){
				fraccionario = fract * den;			
			    if(Math.Abs(fraccionario - (int)fraccionario) < infinitésimo){
					denominador = den;
					den = Max;
			    }
			}
			if(denominador==0)return Convert.ToString(round(x))+"\\1";
			numerador = (int)(fraccionario + denominador * entero);
		    return Convert.ToString(numerador) + "\\" + Convert.ToString(denominador);
		}
		private double pot(double a, double x){
		    if(a < 0)
				return -pot(-a,x);
		    if(x < 0)
			    return pot(1/a,-x);
			// a^x computed as e^(x·ln a) through the series in euler and ln, after a negative
			// exponent is turned into (1/a)^(−x).
			return euler(x * ln(a));
		}
		private int mcd(int num, int den){
			// Euclid's algorithm on absolute values: mcd(12, 18) is 6, and mcd(0, 0) is 0.
			int anum = Math.Abs(num);
			int aden = Math.Abs(den);
			while(aden != 0) {
				int Residuo = anum % aden;
				anum = aden;
				aden = Residuo;
			}
			return anum;
		}
		private int Cuentadec(double x){
		    // Counts decimal places by multiplying by 10 until the value is whole, at most 9: 0.25
		    // gives 2 (0.25, 2.5, then 25).
		    int dec = 0;
			double p= x;
			for(int j=1;j<10;j++){
		    if((int)p!=p){
					dec++;
				}
				else {j=10;}
			    p=p * 10.0;
			}
			return dec;
		}
		private double nPr(int n, int r){
			// The operands are whole numbers; the Resolver passes reject r > n before calling.
			return factorial(n)/factorial(n-r);
		}
		private double nCr(int n, int r){
			return factorial(n)/(factorial(r)*factorial(n-r));
		}
		
		private int cuentadec(double x){
		    // Recursive decimal count, multiplying by 10 until the value is whole: 0.5 gives 1.
		    if((int)x == x) return 0;
		    return 1 + cuentadec(x*10);
		}
		private int CuentaDec(double x){
		    int c = 0;
		    while(c<máxDecimal){
		        if((int)x == x) return c;
		        c++;
		        x*= x*10d;
		    }
		    return c;
		}
		/// <summary>
		/// Always 0: Resolver and formarNum divide integers by it to throw DivideByZeroException
		/// for invalid input, and the catches turn that into an error status.
		/// </summary>
		private int cero=0;
    #endregion
    #region Procesador de texto    
		// descompone un String en double[] y operación[]
		private void formarNum(string S){
			// Valor builds the current number, n keeps the position of its '.', A marks a unary
			// minus, and b records that a number was read.
			double Valor; char C; int n; bool A, b;
			// Function names are coded first, so only single characters are left to scan.
			string s = codificar(S);
			codif=s;int k=s.Length;
			// Fresh lists are created on every call instead of clearing the old ones, so lists
			// passed to an Estructura earlier are not changed by later parsing.
			operación = new List<bool>();
            Arreglo = new ArrayList();
			try{
				for(int j = 0; j < k; j++){
					Valor = 0; n = 0; A = false; b = false;
			        C= s[j];
					// Digits, '.', '-' and '~' continue a number; any other character ends it.
					// "2*-3" gives the tokens 2, '*' and -3.
					while((C > '/' && C< ':') || C == '.' || C == '~' || C =='-'){
						if(C > '/' && C< ':') Valor = Valor*10 + (C - '0');
						// A minus sign at position 0, or one that cannot be binary, is turned into
						// the unary sign '~'. It stays binary when it follows a digit, ')', a
						// constant, x, ans, '!', '%', a degree mark or a memory letter, or when the
						// next character is not a digit.
						if(C == '-'){
							// A '-' at the very start is always unary: "-2^2" becomes the number
							// -2 and so gives 4.
							if(j==0)C='~';
							else{
								if(s[j+1]<'0' || s[j+1]> '9' || s[j-1]==')' || s[j-1]=='p' || s[j-1]=='#' || s[j-1]=='e'
								|| s[j-1]=='x' || s[j-1]=='k'
								|| s[j-1]=='!' || s[j-1]=='%' || s[j-1]=='°' || (s[j-1]>='0' && s[j-1]<='9') || (s[j-1]>='A' && s[j-1]<='Z')) break;
								else C='~';
							}
						}
						// Only now is a number being read: a binary minus after ')', a constant or x
						// breaks out above without adding a number 0.
						b = true;
						if(C == '~'){
						    // A second unary minus inside one number, as in "--2", forces the
						    // division by zero, and the catch below reports a syntax error.
						    if(A || (j>0 && s[j-1]>='0' && s[j-1]<= '9')){
								Mensaje = "Mensaje de Sintaxis en el símbolo negativo.";
								excepción = _Memoria;
								C=(char)(1/cero);
							}
							A = true;
							// A unary minus not followed by a digit, as in "-x" or "-(2)", becomes
							// the number -1, and b is cleared so no 0 is added. The next token
							// relies on implicit multiplication: "-x" becomes -1 and 'x', and the
							// 'x' pass inserts the '*'.
							if(s[j+1] < '0' || s[j+1] > ':'){
								Valor = -1;
								Arreglo.Add(Valor);
							    operación.Add(false);
                                Valor = 0;
							    C='*'; b=false;
							}
						}
						else if(C=='.'){
							// Records where the '.' is, so the decimals can be counted when the
							// number ends.
							n=j;
						}
						j++;
						// At the end of the text j equals k, which the decimal count and the j < k
						// test below rely on.
						if(j>=k)break;
					    C=s[j];

				    }
					if(b){
						// The minus is applied before the decimal shift.
						if(A) Valor *= -1;
						// "2.5" collects Valor 25 with the '.' at 1 and ends with j = 3, so 3 − 1
						// − 1 = 1 decimal and 25/10 = 2.5.
						if(n != 0){
							n=j-n-1;
							Valor /= potencia(10,n);
						}
				        Arreglo.Add(Valor);
			            operación.Add(false);
					}
					// The character that ended the number, or any character that cannot start one,
					// is stored as a symbol token; at the end of the text nothing is added.
					if(j < k){
				        Arreglo.Add(C);
			            operación.Add(true);
					}
				}
		    }catch(Exception e){excepción = _Sintaxis;Mensaje = e.Message + "\nMensaje de sintaxis formando números: ";}
		}
		//Cambia un tipo String por otro y si no detecta el tipo a buscar devuelve el string
		private string cambiar(string s, string b,string c){
		    // Copies s, writing c in place of each occurrence of b and skipping past each match:
		    // cambiar("sinsin", "sin", "s") gives "ss". Text shorter than b is returned as is.
		    int l = s.Length;
		    int m = b.Length;
		    if(l < m) return s;
		    string Envia = "";
			for(int i = 0; i < l; i++)
		    {
			    if(s[i] == b[0])
			    {
				    bool ok = true;
				    int j = 1;
				    for(; j < m && ok; j++)
				    {
					    if(s[i+j] != b[j])
					    {
						    ok = false;
					    }
				    }
				    if(ok)
				    {
					    i += j-1;
					    Envia += c;
				    }
				    else{Envia += Convert.ToString(s[i]);}
			    }
			    else{Envia += Convert.ToString(s[i]);}
		    }
		    return Envia;
		}
		//obtener posición i de arreglo operación y Arreglo double / char
		private string codificar(string s){
			// Spaces are removed first, so "2 sin 30" becomes "2s30". The order of the
			// replacements matters: a word containing a shorter one is coded first, such as random
			// before and, invlog before log, xor and floor before or, and grad before rad. sin,
			// cos and tan are coded before arc, so "arcsin" becomes "as" and "sinh" becomes "sh".
			s = s.Replace(" ",""); //10 preguntar si existe el mismo carácter
			s = s.Replace("random","#");
			s = s.Replace("exp","_");
			s = s.Replace("int","ç");
			s = s.Replace("abs","ª");
			s = s.Replace("ncr","«");
			s = s.Replace("npr","»");
			s = s.Replace("ans","k");
			s = s.Replace("k2","w");
			s = s.Replace("mod","m");
			s = s.Replace("not","¤");
			s = s.Replace("ln","n");
			s = s.Replace("pi","p");
			s = s.Replace("invlog","g");//no se pierde si no esta dentro del extraño log(
			s = s.Replace("log","l");
			s = s.Replace("sin","s");
			s = s.Replace("cos","c");
			s = s.Replace("tan","t");
			s = s.Replace("root","r");
			s = s.Replace("sqrt","v");//Raiz cuadrada
			s = s.Replace("arc","a");
			s = s.Replace("floor","f");
			s = s.Replace("ceil","j");
			s = s.Replace("&&","&");
			s = s.Replace("xor","o");
			// 'º' is normalised to '°', the degree mark the Resolver pass looks for.
			s = s.Replace("º","°");
			s = s.Replace("==","¿");
			s = s.Replace(":=\"","b");//:=
			// The quoted form ':="' is coded before plain ':=' so its quote is not left behind.
			s = s.Replace(":=","u");//:=
			s = s.Replace("f(x)","y");
			s = s.Replace("y=","y");
			s = s.Replace("dig=","d");
			// true and false become 1 and 0, the values the logical passes produce.
			s = s.Replace("true","1");
			s = s.Replace("false","0");
			s = s.Replace("and","&");
			s = s.Replace("or","|");
			// The angle words become '[' plus the mode number 0 to 3, which Resolver only acts on
			// at the start of a formula.
			s = s.Replace("drg","[3");
			s = s.Replace("grad","[2");
			s = s.Replace("rad","[1");
			s = s.Replace("deg","[0");
			return s;
		}
		//Convertidor de ArrayList a double[] por control de excepción (más bajo nivel).
		private double número(int m){return (double)Arreglo[m];}
		//Convertidor de ArrayList a char[] por control de excepción (más bajo nivel).
		private char símbolo(int m){return (char)Arreglo[m];}
		/// <summary>
		/// Número and Símbolo read Nuevo just as número and símbolo read Arreglo: an unboxing cast
		/// that throws InvalidCastException when the entry is of the other kind, which Resolver's
		/// catch reports as a syntax error.
		/// </summary>
		private double Número(int m){return (double)Nuevo[m];}
		private char Símbolo(int m){return (char)Nuevo[m];}
	
    #endregion
    #region propiedades
        /// <summary>
        /// Tokenizes once and hands the token lists to an Estructura, so resolver(Estructura, x)
        /// can evaluate the formula repeatedly without coding and parsing it again.
        /// </summary>
        public Estructura devEstructura(string fórmula){
            formarNum(fórmula);
			return new Estructura(Arreglo,operación);
        }
	    /// <summary>
	    ///    Resuelve la Fórmula con la variable x y la devuelve.
	    ///    <param name='formula' tipo='Estructura' >
	    ///       Fórmula calculada interna, obtenida de devEstructura(string fórmula) para hacerlo más veloz.
		///	  </param>
        ///	  <param name='x' >
        ///       valor de la variable x.
        ///	  </param>
	    ///	  <returns>
		///	    La solución encontrada.
	    ///	  </returns>
	    /// </summary>
        public double resolver(Estructura fórmula, double x){
            if(excepción>_Grafica){Clear();}
            this.x = x;
            // The stored lists are copied into new lists, so Resolver's in-place reduction leaves
            // the Estructura reusable for the next x.
            Arreglo = new ArrayList(fórmula.Lista);
            operación = new List<bool>(fórmula.simbolos);
            try{
                //Resolver
			    return Resolver();
			}catch(Exception e){
				// An error that escapes Resolver is reported here with _Memoria, not with
				// _Sintaxis as in the string overloads.
				excepción = _Memoria;
                Mensaje = e.Message + "\nMensaje de Sintaxis.";
				return 0;
			}
        }
		
    #endregion			
    }
}
