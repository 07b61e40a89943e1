/*
 * A calculator screen for macOS. Each key inserts a token into the input field, and the field is
 * evaluated through a Matematica instance after every change, giving a live preview. Shift and the
 * alpha-style modes (ALPHA, STO, GET, SET and help) change what the next key does, and most of
 * them clear themselves after one use. The = key runs Respuesta, which evaluates the input,
 * handles root results and memory assignments, and adds the input to a capped history that PRE
 * cycles through. State is shared through Matematica's static fields (formula, ans, angle mode,
 * language, style and the two memory arrays). ViewDidLoad must read the saved settings before it
 * seeds the history and applies the style, because both read those fields.
 */
using System;
using Foundation;
using AppKit;
using CoreGraphics;
using System.Collections;
using System.IO;
using System.IO.IsolatedStorage;


namespace iCalcu
{
    public partial class ViewController : NSViewController
    {
        /// <summary>
        /// Codes compared against m.excepción: 2 and above add an alert message to the result, 3
        /// marks a string memory assignment, and 4 or more hide the live preview. letras is the
        /// count of memory lines read per array from the settings file.
        /// </summary>
        static int
        _Grafica = 1,
        _Alerta = 2,
        _Memoria = 3,
        _Sintaxis = 4,
        _Matematico = 5,
        letras = 27;
        static double neutro = double.NegativeInfinity;
        static int alto_display = 90, bajo_display = 20;
        double Cx = neutro, Cy = neutro, Xintervalo = 1;
        /// <summary>
        /// f3_n is the index of the last entry in F3, and f3_actual is the PRE cursor into it. Both
        /// start at 0, matching the single entry ViewDidLoad adds.
        /// </summary>
        int f3_n, f3_actual, proceso, posic;
        /// <summary>
        /// Input history. Index 0 starts as the saved formula, and Recordar appends only inputs not
        /// already present.
        /// </summary>
        public ArrayList F3 = new ArrayList();
        public ArrayList funciones = new ArrayList();
        Matematica m = new Matematica();
        /// <summary>
        /// Gates the live evaluation in Editando. No code here changes it, so the preview stays on.
        /// </summary>
        bool automatico = true;
        string formula = "";
        double primX;
        bool shift, ayuda;
        /// <summary>
        /// Pending modifier mode: 0 none, 1 ALPHA, 2 STO, 3 GET, 4 SET, 6 help. noAlpha maps each
        /// value back to the button it dimmed.
        /// </summary>
        int alpha;
        bool auto;
        /// <summary>
        /// While true, every key handler shows that key's help instead of acting. MostrarAyuda
        /// clears it, so help covers a single key press.
        /// </summary>
        bool modoAyuda;
        /// <summary>
        /// Style last applied by AplicarEstilo. ActualizarMenu compares it with Matematica.estilo
        /// to decide whether to reapply.
        /// </summary>
        int estilo;
        /// <summary>
        /// Result color is used after =, and formula color is used for the live preview.
        /// AplicarEstilo replaces both for the chosen style.
        /// </summary>
        NSColor colorResultado = NSColor.Green, colorFormula = NSColor.Blue;

        // Called when created from unmanaged code
        public ViewController(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Sets up the screen, restores saved state, then seeds the history and syncs the DRG title
        /// and style from it.
        /// </summary>
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // A fresh Matematica replaces the field initializer's instance, so the settings below
            // load into this one.
            m = new Matematica();
            Title = "Calcu";
            btDrg.Title = "deg";
            estilo = 0;

            // Editing that ends in the field, for example by leaving it or pressing Return,
            // re-runs the live evaluation as well.
            Entrada1.EditingEnded += (s, e) =>
            {
                Editando(Entrada1);
            };
            Entrada1.StringValue = " ";

            // A missing file leaves the defaults. A malformed line throws out of LeerSettings, and
            // the catch replaces m with a new instance. Any static fields already set before the
            // failing line keep their read values.
            try
            {
                LeerSettings("calcu.dat");
            }
            catch (Exception e)
            {
                Console.WriteLine("No se pudo leer las opciones" + e.ToString());
                m = new Matematica();
            }
            // Adds the restored formula only after settings are read, so the first PRE entry is
            // the formula from the last session. Otherwise it is whatever Matematica.Formula held
            // before.
            F3.Add(Matematica.Formula);

            // The angle mode 0, 1 or 2 is shown as deg, rad or grad. Any other value keeps the
            // "deg" title set above.
            if (m.drg() == 1)
            {
                btDrg.Title = "rad";
            }
            else
            {
                if (m.drg() == 2)
                {
                    btDrg.Title = "grad";
                }
            }
            // Always applies the stored style, even when it equals the field's default 0, so the
            // button images and colors get set at least once.
            AplicarEstilo(Matematica.estilo);
        }

        /// <summary>
        /// Clears a pending shift and restores the Shift button's full opacity. Does nothing when
        /// shift is off.
        /// </summary>
        void noShift()
        {
            if (shift) { Ocultar(-1); shift = false; }
        }

        /// <summary>
        /// Ends any alpha-style mode by restoring the button that mode dimmed. For example, alpha 3
        /// (GET) restores btGet through Ocultar(-4). Only the values listed here restore a button,
        /// but alpha always returns to 0.
        /// </summary>
        void noAlpha()
        {
            if (alpha > 0)
            {
                if (alpha == 1) Ocultar(-2);
                if (alpha == 2) Ocultar(-3);
                if (alpha == 3) Ocultar(-4);
                if (alpha == 4) Ocultar(-5);
                if (alpha == 6) Ocultar(-6);
                alpha = 0;
            }
        }

        /// <summary>
        /// Sets a mode button's look. A positive id dims it to half opacity to show the mode is
        /// active, and a negative id restores it to full opacity. Ids 1 to 6 are Shift, Alpha, STO,
        /// GET, SET and help. Any other id falls back to btShift.
        /// </summary>
        void Ocultar(int id)
        {
            bool atenuar = true;
            NSButton b = btShift;

            // The sign only carries dim versus restore. The magnitude picks the button, so
            // Ocultar(-4) and Ocultar(4) both act on btGet.
            if (id < 0) { id *= -1; atenuar = false; }

            switch (id)
            {
                case 1:
                    b = btShift;
                    break;
                case 2:
                    b = btAlpha;
                    break;
                case 3:
                    b = btSto;
                    break;
                case 4:
                    b = btGet;
                    break;
                case 5:
                    b = btSet;
                    break;
                case 6:
                    b = btAyuda;
                    break;
            }

            // Opacity is the only visual cue for modifier state, and it is applied per button. The
            // mode flags themselves live in shift, alpha and modoAyuda.
            b.AlphaValue = atenuar ? 0.5f : 1.0f;
        }



        /// <summary>
        /// Evaluates the input for the = key and builds the multi-line text for the output field.
        /// It also updates the shared formula and Ans, handles root and memory-assignment results,
        /// and finally adds the field's text to the history.
        /// </summary>
        string Respuesta(string entrada)
        {
            string res;
            // Saves the formula in both the shared static and the local field before evaluating,
            // so it is already current when the settings hold the last formula.
            Matematica.Formula = formula = entrada;
            // A single resolver call sets Ans and also fills m.raíz, m.excepción, m.mem and
            // m.Mensaje, which the branches below read.
            m.Ans = m.resolver(entrada);
            res = Convert.ToString(m.Ans);
            Matematica.ans = m.Ans;
            string sale = "";

            // A root result is shown on two lines. The first value comes from the call above, and
            // the second comes from a second evaluation with Raíz set. Both flags are then cleared
            // so the next evaluation starts in normal mode.
            if (m.raíz)
            {
                if (m.excepción != 0) sale = m.Mensaje + "\n";
                sale += res + "\n";
                // Raíz must be set before the second resolver call, or the same first value would
                // come back.
                m.Raíz = true;
                string resRaíz = Convert.ToString(m.resolver(entrada));
                m.raíz = false;
                m.Raíz = false;
                sale += resRaíz;
            }
            else
            if (m.excepción == 0) sale = res;
            else
            if (m.mem > 0)
            {
                // Assignment path. posic points just past ":=", so for "C:=2*3" it is 3 and the
                // right side "2*3" is evaluated on its own.
                int posic = entrada.IndexOf(":=") + 2;
                // Any code other than 3 is a numeric assignment: the right side is evaluated and
                // stored in the double array. Code 3 stores raw text in the string array instead.
                if (m.excepción != _Memoria)
                {
                    int posMem = m.mem;
                    // posMem is copied first because this resolver call overwrites m.mem.
                    double calculo = m.resolver(entrada.Substring(posic));
                    Matematica.memorias[posMem - 1] = calculo;
                    // mem counts A as 1, so the letter is mem + 64 and the slot is mem - 1. For
                    // example, mem 2 is shown as 'B' and stored in slot 1.
                    sale = Convert.ToString((char)(posMem + 64)) + ":=" + Convert.ToString(Matematica.memorias[posMem - 1]);
                }
                else
                {
                    int posMem = m.mem;
                    // Takes the text between the first quote and the next one. If no closing quote
                    // exists, IndexOf returns -1, which is less than posic, so the text runs to
                    // the end. For example, A:="x+1 stores x+1.
                    posic = entrada.IndexOf('\"') + 1;
                    int q = entrada.IndexOf('\"', posic);
                    if (q < posic) q = entrada.Length;
                    Matematica.Memorias[posMem - 1] = entrada.Substring(posic, q - posic);
                    sale = Convert.ToString((char)(posMem + 64)) + ":=\"" + Convert.ToString(Matematica.Memorias[posMem - 1]) + "\"";
                }
            }
            else
            if (m.excepción >= _Alerta) sale = res + "\n" + m.Mensaje;
            // The history records the field's text, not entrada. An empty field is evaluated as
            // "0" but recorded as an empty entry.
            Recordar(Entrada1.StringValue);
            return sale;
        }

        /// <summary>
        /// Keeps the output text intact around a Cut sent to a detached NSText, writing the saved
        /// string back into Salida1 afterwards.
        /// </summary>
        void Copiar()
        {
            var pasteBoard = new NSText();
            var texto = Salida1.StringValue;
            pasteBoard.Cut(Salida1.ObjectValue);
            Salida1.StringValue = texto;
        }

        //guarda las entradas de usuario en texto[] en orden cronologico empezando del anterior dato
        void Recordar(String s)
        {
            // Adds s to the history unless an equal string is already there, then trims the oldest
            // entries so at most 28 remain (indices 0 to 27).
            int c;
            bool existe = false;
            // Linear scan over indices 0 to f3_n, compared ordinally through CompareTo. On a
            // match, c jumps to f3_n so the loop ends after this pass.
            for (c = 0; c <= f3_n; ++c)
            {
                if (s.CompareTo(F3[c]) == 0)
                {
                    c = f3_n;
                    existe = true;
                }
            }
            if (!existe)
            {
                F3.Add(s);
                // c equals f3_n + 1 here, the slot the new entry takes, because the loop ran to
                // the end. f3_actual points one past it, so the first PRE shows the new entry.
                f3_actual = c + 1;
                f3_n++;
            }
            // Each removal shifts every index down by one, so f3_actual is lowered with it to keep
            // the PRE cursor on the same entry.
            while (f3_n > 27)
            {
                F3.RemoveAt(0);
                f3_n = F3.Count - 1;
                f3_actual--;
            }
        }

        //anexa texto a la entrada
        void Completar(String s)
        {
            // Inserts s at the caret, not at the end, then moves the caret just past it. Inserting
            // "sin" at caret 2 of "1+2" gives "1+sin2" with the caret at 5.
            var pos = Entrada1.CurrentEditor.SelectedRange.Location;
            Entrada1.StringValue = Entrada1.StringValue.Insert(Convert.ToInt16(pos), s);
            Entrada1.CurrentEditor.SelectedRange = new Foundation.NSRange(pos + s.Length, 0);
            // Shift and the alpha modes apply to a single key, so any token insertion ends them.
            if (shift) noShift();
            if (alpha > 0) noAlpha();
            // Re-checks the style, then re-evaluates so the live preview follows every insertion.
            ActualizarMenu();
            Editando(Entrada1);
        }

        //verifica y ctualiza cualquier cambio necesario en los menues
        void ActualizarMenu()
        {
            // Reapplies the style only when the shared value differs from the one last applied,
            // which avoids reloading every button image on each key.
            if (estilo != Matematica.estilo)
                AplicarEstilo(Matematica.estilo);
        }

        #region Métodos privados


        //evalua la tecla oprimida y la memoriza apropiadamente
        protected void Memorizar(char c)
        {
            // c is an uppercase letter, so c - 65 maps 'A' to slot 0 and 'Z' to slot 25. The alpha
            // mode picks the action: 1 inserts the letter into the formula, 2 stores the current
            // result in the numeric memory, 3 loads the string memory into the field, and 4 saves
            // the field's text as that string memory.
            switch (alpha)
            {
                case 1:
                    Completar(Convert.ToString(c));
                    break;
                case 2:
                    // Runs the full = evaluation first, so m.Ans holds the value of the current
                    // input before it is copied into the memory.
                    BtResultado(btSto);
                    Matematica.memorias[c - 65] = m.Ans;
                    // Overwrites the output that BtResultado just set with the assignment, for
                    // example "C:=6".
                    Salida1.StringValue = Convert.ToString(c) + ":=" + m.Ans;
                    break;
                case 3:
                    // Replaces the whole input instead of inserting at the caret, and sets no
                    // preview because Editando is not called here.
                    Entrada1.StringValue = Matematica.Memorias[c - 65].ToString();
                    break;
                case 4:
                    Matematica.Memorias[c - 65] = Entrada1.StringValue;
                    Salida1.StringValue = Convert.ToString(c) + ":=\"" + Matematica.Memorias[c - 65] + "\"";
                    break;
            }
            // Always leaves the mode afterwards. For mode 1, Completar has already done this, and
            // a second call has no effect.
            noAlpha();
        }

        /// <summary>
        /// Shows help for one key, identified by a character code. titulo and es describe the key's
        /// main function in English and Spanish, while en and mensaje describe its shifted
        /// function. Codes with an empty case show an alert with empty texts.
        /// </summary>
        void MostrarAyuda(char ayuda)
        {
            string mensaje = "";
            string titulo = "";
            string es = "";
            string en = "";

            switch (ayuda)
            {
                case '$':
                    titulo = "Ans is the value of the last result returned. logical ";
                    en = "Operador& (AND).Returns true if both conditions are true. Remember that & has priority over | ";
                    es = "ANS es el valor del último resultado devuelto.";
                    mensaje = "Operador lógico &(AND): Devuelve verdadero si ambas condiciones son verdaderas. Recuerde que & tiene prioridad sobre |";
                    break;
                case '%':
                break;
                case '&':
                break;
                case '\'':
                break;
                case '(':
                    titulo = "Opening Parenthesis.";
                    en = " < less logical operator";
                    es = "Apertura de Paréntesis..";
                    mensaje = "< Operador lógico menor";
                    break;
                case ')':
                    titulo = "Closing parenthesis.";
                    en = " > most logical operator";
                    es = "Cierre de Paréntesis..";
                    mensaje = "> Operador lógico mayor";
                    break;
                case '*':
                    titulo = "MULTIPLICATION. ";
                    en = "int returns the integer portion of a real";
                    es = "Multiplicación.";
                    mensaje = "INT devuelve la parte entera de un real";
                    break;
                case '+':
                    titulo = "SUM. ";
                    en = "POLAR draws the graph in polar coordinates, advisable for trigonometric operations.";
                    es = "SUMA.";
                    mensaje = "POLAR dibuja la gráfica en coordenadas polares, ideal para operaciones trigonométricas.";
                    break;
                case ',':
                break;
                case '-':
                    titulo = "SUBSTRACTION or negative symbol. ";
                    en = "f(x) draws the graph of the function";
                    es = "RESTA.";
                    mensaje = "f(x) dibuja la gráfica de la función";
                    break;
                case '.':
                    titulo = "comma Decimal...";
                    en = "Percent";
                    es = "Coma Decimal..";
                    mensaje = "Porcentaje";
                    break;
                case '/':
                    titulo = "SET recording function memory";
                    mensaje = "";
                    es = "SET graba una memoria de función";
                    mensaje = "";
                    break;
                case '0':
                    titulo = "# returns a random (Random) number.";
                    es = "# devuelve un número aleatorio (Random).";
                    break;
                case '1':
                    titulo = "° sexagesimal degree operator example: 2°+ 0°1°+2°=3°0'1''";
                    es = "° Operador de grados minutos y segundos Ej: 2°0°1°+2° = 3°0'1''";
                    break;
                case '2':
                    titulo = "fraction.";
                    es = "ab/c Fracción.";
                    break;
                case '3':
                    titulo = "PI Number";
                    es = "Número PI";
                    break;
                case '4':
                    titulo = "MOD remainder of the whole Division (module)";
                    es = "MOD: Resto de la División Entera (Módulo)";
                    break;
                case '5':
                    titulo = "Logical operator of equality";
                    es = "Operador Logico de Igualdad";
                    break;
                case '6':
                    titulo = "Hyperbolic operator";
                    es = "Operador Hiperbólico";
                    break;
                case '7':
                    titulo = "nCr combination";
                    es = "nCr Combinación";
                    break;
                case '8':
                    titulo = "nPr permutation";
                    es = "nPr Permutación";
                    break;
                case '9':
                    titulo = "Factorial of an integer";
                    es = "Factorial de un entero";
                    break;
                case ':':
                    titulo = "DIVISION. ";
                    en = "x is the variable x of a graph function y = f (x)";
                    es = "División.";
                    mensaje = "x es la variable x de una función gráfica y=f(x)";
                    break;
                case ';':
                break;
                case '<':
                break;
                case '=':
                    titulo = "STO recording memory.";
                    en = "A=5+1 Assign 6 to variable A.";
                    es = "STO Guarda una memoria";
                    mensaje = "A=5+1 Guarda en A el valor 6.";
                    break;
                case '^':
                    titulo = "power of two real numbers.";
                    en = "Integer root of a Real Number. If the root is pair, 2 results are returned. ";
                    es = "Potencia de dos Números Reales.";
                    mensaje = " Raiz Entera de un Real (Shift). Si la raíz es par, se devuelven los 2 resultados.";
                    break;
                case '_':
                    titulo = "exponent";
                    en = "DIG sets the significant figures(default is 12)ex. dig=2  10/3 returns 3.33 ";
                    es = "Exponente..";
                    mensaje = "DIG establece las cifras significativas de los resultados(por default 12).ej. dig=2  10/3 devuelve 3.33  ";
                    break;
                case '`':
                break;
                case 'a':
                    titulo = "ALPHA gets the value of a variable (A through Z).";
                    mensaje = "";
                    es = "ALPHA invoca una memoria (A..Z)..";
                    mensaje = "";
                    break;
                case 'b':
                    titulo = "Activate the second function of a button";
                    es = "SHIFT accede a la segunda función de un botón";
                    break;
                case '°':
                    titulo = "DRG Setting the Default Angle Unit";
                    es = "DRG cambia el modo angular entre DEG RAD y GRAD";
                    break;
                case 'c':
                    titulo = "Cosine";
                    es = "Coseno";
                    break;
                case 'd':
                    titulo = "DEL Delete the previous character(Backspace";
                    en = "FLOOR map a real number to the largest previous integer";
                    es = "DEL borra el caracter anterior.";
                    mensaje = "floor(Piso) devueve el entero mas cercano <= del real actual";
                    break;
                case 'e':
                break;
                case 'f':
                    titulo = "GET access to a memory function";
                    en = "<> Logical operator of Inequality";
                    es = "GET accede a una memoria de función";
                    mensaje = "<> Operador de Desigualdad";
                    break;
                case 'g':
                break;
                case 'h':
                    titulo = "Press a button";
                    en = "www.calculadora.example";
                    es = "Pulse un botón";
                    mensaje = "www.calculadora.example";
                    break;
                case 'i':
                break;
                case 'j':
                break;
                case 'k':
                break;
                case 'l':
                    titulo = "Base 10 logarithm";
                    es = "Logaritmo en base 10";
                    break;
                case 'm':
                break;
                case 'n':
                    titulo = "Base e logarithm";
                    es = "Logaritmo en base e";
                    break;
                case 'o':
                break;
                case 'p':
                break;
                case 'q':
                    titulo = "Pre is used to access a function previously entered...";
                    en = "Logical operator |(OR). Returns true if at least one condition is true. Remember that & has priority over | ";
                    es = "PRE se emplea para acceder a una función ingresada previamente..";
                    mensaje = " Operador lógico |(OR): Devuelve verdadero si al menos una condición es verdadera. Recuerde que & tiene prioridad sobre |";
                    break;
                case 'r':
                    titulo = "=";
                    en = "Returns the result";
                    es = "=";
                    mensaje = "Devuelve el resultado.";
                    break;
                case 's':
                    titulo = "Sine";
                    es = "Seno";
                    break;
                case 't':
                    titulo = "Tangent";
                    es = "Tangente";
                    break;
                case 'u':
                break;
                case 'v':
                    titulo = "square root.";
                    en = "Cube root. ";
                    es = "Raíz Cuadrada.";
                    mensaje = " Raíz Cúbica (Shift).";
                    break;
                case 'w':
                    titulo = "PI Number";
                    en = "Polar draw a function with polar coordinates (-pi,pi,1,-1)";
                    es = "Numero PI";
                    mensaje = "Polar grafica una función en coordenadas polares (-pi,pi,1,-1)";
                    break;
                case 'x':
                    titulo = "Variable x of a function ";
                    en = "Table returns the table(x,y) of a function";
                    es = "Variable x de una función.";
                    mensaje = "Tabla(Shift) devuelve la tabla x,y de la función";
                    break;
                case 'y':
                    titulo = "f(x) graph the function";
                    en = " Plot draws the function without uniting the points. ";
                    es = "f(x) grafica la función..";
                    mensaje = " Plot dibuja la función sin unir los puntos.";
                    break;
                case 'z':
                    titulo = "AC clean screen";
                    en = "CEIL map a real number to the smallest following integer";
                    es = "AC limpia la pantalla..";
                    mensaje = "ceil(Techo) devuelve el entero mas cercano >= del real actual";
                    break;
            }
            // With language 1, the Spanish pair replaces the English pair in the same two
            // variables. For '.', this gives the title "Coma Decimal.." and the text "Porcentaje".
            if (Matematica.idioma == 1)
            {
                titulo = es;
                en = mensaje;
            }

            // Clears help mode and restores the help button before the modal alert, so after it
            // closes the calculator is back in normal mode.
            noAlpha();
            modoAyuda = false;
            Alerta(titulo, en);
        }

        /// <summary>
        /// Blocks on a modal informational alert, with the title as the bold message and the second
        /// text below it, until the user dismisses it.
        /// </summary>
        public void Alerta(String Titulo, String Mensaje)
        {

            var alert = new NSAlert();
            alert.AlertStyle = NSAlertStyle.Informational;
            alert.InformativeText = Mensaje;
            alert.MessageText = Titulo;
            alert.RunModal();
        }

        #endregion



        #region porDefecto
        /// <summary>
        /// Passes straight through to the base class with no extra behavior.
        /// </summary>
        public override NSObject RepresentedObject
        {
            get
            {
                return base.RepresentedObject;
            }
            set
            {
                base.RepresentedObject = value;
            }
        }
        #endregion

        /// <summary>
        /// Clears pending modifiers, then renders a 480 by 640 image of the input formula through a
        /// Lienzo built on the shared Matematica. The proceso code chooses the drawing mode, and
        /// the image is shown in imgLienzo until it is clicked.
        /// </summary>
        public void Graficar(int proceso)
        {
            if (shift) noShift();
            if (alpha > 0) noAlpha();
            Lienzo l = new Lienzo(m);

            imgLienzo.Hidden = false;
            // The help texts pair shifted + (proceso 1) with the polar graph and shifted −
            // (proceso 3) with the f(x) graph.
            imgLienzo.Image = l.NuevaGrafica(480, 640, Entrada1.StringValue, proceso, 1);
        }



        /// <summary>
        /// Reads one value per line, in fixed order, from the per-user, per-assembly isolated
        /// store: angle mode, help language, style, Ans, the formula, then 27 numeric memories and
        /// 27 string memories. Does nothing when the file does not exist.
        /// </summary>
        public void LeerSettings(string archivo)
        {
            using IsolatedStorageFile isf = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
            // Without this check, opening with FileMode.Open would throw on first run.
            if (isf.FileExists(archivo))
            {
                using (IsolatedStorageFileStream isfs = new IsolatedStorageFileStream(archivo, FileMode.Open, isf))
                {
                    using (StreamReader sr = new StreamReader(isfs))
                    {
                        m.drg(Convert.ToInt16(sr.ReadLine()));
                        Matematica.modo = m.drg();
                        Matematica.idioma = Convert.ToInt16(sr.ReadLine());
                        Matematica.estilo = Convert.ToInt16(sr.ReadLine());
                        m.Ans = Convert.ToDouble(sr.ReadLine());
                        Matematica.ans = m.Ans;
                        formula = sr.ReadLine();
                        Matematica.Formula = formula;
                        // Both loops index 0 to 26, so each memory array must hold at least 27
                        // slots.
                        for (int i = 0; i < letras; i++) Matematica.memorias[i] = Convert.ToDouble(sr.ReadLine());
                        for (int i = 0; i < letras; i++) Matematica.Memorias[i] = sr.ReadLine();
                    }
                }
            }
        }

        /// <summary>
        /// Every key handler follows the same order: help mode first, then an alpha-style mode
        /// (this key stands for letter V), then shift, which picks the alternate token. Changing
        /// that order would let a key type text while a mode is pending.
        /// </summary>
        partial void BtAbre(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('(');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('V');
                return;
            }
            // Shift selects the comparison operator instead of the parenthesis. Completar then
            // clears shift.
            Completar(shift ? "<" : "(");
        }

        partial void BtAC(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('z');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('R');
                return;
            }
            // Shift+AC swaps the style between 0 and 1 and applies it at once. A plain AC clears
            // the input and re-evaluates, which blanks or resets the preview.
            if (shift)
            {
                Matematica.estilo = Matematica.estilo == 0 ? 1 : 0;
                AplicarEstilo(Matematica.estilo);
                noShift();
            }
            else
            {
                Entrada1.StringValue = "";
                Editando(Entrada1);
            }
        }

        /// <summary>
        /// A second press while any alpha-style mode is active cancels it instead of switching to
        /// ALPHA.
        /// </summary>
        partial void BtAlpha(AppKit.NSButton sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('a');
                return;
            }
            if (alpha > 0) { noAlpha(); return; }
            alpha = 1;
            Ocultar(2);
        }

        partial void BtAns(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('$');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('X');
                return;
            }

            // Shift gives the & logical operator. Without shift, the token ans refers to the last
            // result.
            Completar(shift ? "&" : "ans");
        }

        /// <summary>
        /// Toggles help mode, or shows the about dialog when shift is on. Pressing it again while
        /// in help mode cancels help and forces shift, so that press falls through to the about
        /// dialog.
        /// </summary>
        partial void BtAyuda(AppKit.NSButton sender)
        {
            // Without forcing shift here, the else branch would immediately re-enter help mode.
            if (modoAyuda) { noAlpha(); modoAyuda = false; shift = true; }
            if (shift)
            {
                if (Matematica.idioma == 1)
                    Alerta("Calcu 3.0", "Calculadora Cientifica Graficadora para MacOS\n\nAutor: Pedro Gomez.\nVilla Ejemplo,Argentina.2019.\ncalculadora.example\n");
                else
                    Alerta("Calcu 3.0", "Scientific Graph Calculator for MacOS\n\nAuthor: Pedro Gomez.\nVilla Ejemplo,Argentina.2019.\ncalculadora.example\n");
                noShift();
            }
            else
            {
                // Help mode uses alpha 6 so that noAlpha restores the help button. modoAyuda makes
                // every key show its help text instead of acting.
                modoAyuda = true;
                alpha = 6;
                Ocultar(6);
            }
        }
        /// <summary>
        /// The digit, operator and function keys each stand for one memory letter in an alpha-style
        /// mode. For example, 0 is A, 1 is B, 2 is C, 3 is D, + is E and − is F.
        /// </summary>
        partial void BtCero(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('0');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('A');
                return;
            }
            Completar(shift ? "random" : "0");
        }
        partial void BtCierra(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda(')');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('W');
                return;
            }
            Completar(shift ? ">" : ")");
        }

        partial void BtCinco(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('5');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('I');
                return;
            }
            Completar(shift ? "=" : "5");
        }
        partial void BtCos(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('c');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('T');
                return;
            }
            Completar(shift ? "acos" : "cos");
        }
        partial void BtCuatro(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('4');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('H');
                return;
            }
            Completar(shift ? "mod" : "4");
        }
        partial void BtDecimal(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('.');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('G');
                return;
            }
            Completar(shift ? "%" : ".");
        }

        partial void BtDel(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('d');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('Q');
                return;
            }

            // Plain DEL removes the character before the caret. Shift+DEL switches the help
            // language between English (0) and Spanish (1).
            if (!shift)
            {
                // Nothing is deleted with an empty field or with the caret at position 0, which
                // keeps Remove from getting an index of -1.
                if (Entrada1.StringValue.Length == 0) return;
                var pos = Entrada1.CurrentEditor.SelectedRange.Location;
                if (pos <= 0) return;
                Entrada1.StringValue = Entrada1.StringValue.Remove(Convert.ToInt16(pos - 1), 1);
                // The caret is moved back by one, so repeated presses keep deleting leftward.
                Entrada1.CurrentEditor.SelectedRange = new Foundation.NSRange(pos - 1, 0);
                Editando(Entrada1);
            }
            else
            {
                if (Matematica.idioma == 1)
                {
                    Matematica.idioma = 0;
                    Alerta("Help in English", "");
                }
                else
                {
                    Matematica.idioma = 1;
                    Alerta("Se estableció el Español como Lenguaje de Ayuda", "");
                }
                noShift();
            }
        }

        partial void BtDivision(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda(':');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('L');
                return;
            }
            Completar(shift ? "x" : ":");
        }
        partial void BtDos(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('2');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('C');
                return;
            }
            Completar(shift ? @"\" : "2");
        }
        partial void BtDrg(AppKit.NSButton sender)
        {
            // In help mode this shows help and does not return, so the Editando call below still
            // runs.
            if (modoAyuda)
            {
                MostrarAyuda('°');
            }
            else
            {
                //botón DRG
                int i = m.drg() + 1;
                // Cycles the angle mode 0, 1, 2, 0. From grad (2), i becomes 3 and wraps to 0,
                // giving deg. Shift is neither used nor cleared here.
                if (i > 2) i = 0;
                m.drg(i);
                if (i == 0)
                {
                    btDrg.Title = "deg";
                }
                else
                if (i == 1)
                {
                    btDrg.Title = "rad";
                }
                else
                {
                    btDrg.Title = "grad";
                }
            }
            // Re-evaluates so the live preview reflects the new angle mode at once.
            Editando(Entrada1);
        }
        partial void BtExp(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('_');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('M');
                return;
            }
            else
            if (!shift)
            {
                Completar("exp");
            }
            else
            {
                // Shift+EXP clears the input and starts a "dig=" command, which the help text
                // describes as setting the number of significant digits.
                Entrada1.StringValue = "";
                Completar("dig=");
            }
        }

        /// <summary>
        /// Enters GET mode (alpha 3). The next letter key loads that string memory into the input.
        /// </summary>
        partial void BtGet(AppKit.NSButton sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('f');
                return;
            }
            // Any other pending mode is cancelled first so its button is restored. Only one mode
            // button is dimmed at a time.
            noAlpha();
            alpha = 3;
            Ocultar(4);
        }

        /// <summary>
        /// Unlike the digit keys, this key has no alpha check. In an alpha-style mode it inserts
        /// its token, and Completar then cancels the mode.
        /// </summary>
        partial void BtLn(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('n');
                return;
            }
            Completar(shift ? "e" : "ln");
        }
        partial void BtLog(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('l');
                return;
            }
            Completar(shift ? "invlog" : "log");
        }
        partial void BtNueve(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('9');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('P');
                return;
            }
            Completar(shift ? "!" : "9");
        }
        partial void BtOcho(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('8');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('O');
                return;
            }
            Completar(shift ? "npr" : "8");
        }
        partial void BtPotencia(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('^');
                return;
            }
            Completar(shift ? "root" : "^");
        }

        partial void BtPre(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('q');
                return;
            }

            if(!shift){
                // Steps backward through the history and wraps from index 0 to the last entry.
                // With F3 = [formula, "2+2"] and f3_actual at 0, the next PRE shows index 1,
                // "2+2".
                f3_actual = f3_actual == 0 ? f3_n : f3_actual - 1;
                Entrada1.StringValue = "";
                // The field is emptied first, so Completar's insertion at the caret yields exactly
                // the recalled entry.
                Completar(F3[f3_actual].ToString());
                return;
            }
            Completar("<>");
        }
        partial void BtProducto(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('*');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('K');
                return;
            }
            Completar(shift ? "int" : "*");

        }
        partial void BtRaiz(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('v');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('Z');
                return;
            }
            Completar(shift ? "q" : "sqrt");
        }
        partial void BtResta(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('-');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('F');
                return;
            }

            // Plain − inserts the minus sign, and shifted − draws the graph with proceso 3.
            if (!shift)
            {
                Completar("-");
            }
            else
            {
                //grafica simple
                Graficar(3);
            }
        }

        /// <summary>
        /// The = key. Empty input is evaluated as "0". The result is shown in the result color to
        /// set it apart from the live preview's formula color.
        /// </summary>
        partial void BtResultado(NSButton sender)
        {
            ActualizarMenu();
            if (modoAyuda) {MostrarAyuda('r');return;}
            var t = Entrada1.StringValue.Length > 0 ? Entrada1.StringValue : "0";
            Salida1.StringValue = Respuesta(t);   
            Salida1.TextColor = colorResultado;
        }

        partial void BtSalir(AppKit.NSButton sender)
        {
            NSApplication.SharedApplication.Terminate(sender);
        }

        partial void BtSeis(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('6');

                return;
            }
            if (alpha > 0)
            {
                Memorizar('J');
                return;
            }
            Completar(shift ? "h" : "6");
        }
        /// <summary>
        /// Enters SET mode (alpha 4). The next letter key stores the input's text as that letter's
        /// string memory.
        /// </summary>
        partial void BtSet(AppKit.NSButton sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('/');
                return;
            }
            noAlpha();
            alpha = 4;
            Ocultar(5);
        }

        /// <summary>
        /// Turning shift off goes through noShift, which acts only while shift is true. That is why
        /// shift is set back to true just before the call.
        /// </summary>
        partial void BtShift(AppKit.NSButton sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('b');
                return;
            }
            shift = !shift;
            if (shift)
                Ocultar(1);
            else
            {
                shift = true;
                noShift();
            }
        }

        partial void BtSiete(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('7');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('N');
                return;
            }
            Completar(shift ? "ncr" : "7");
        }
        partial void BtSin(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('s');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('S');
                return;
            }
            Completar(shift ? "asin" : "sin");
        }
        /// <summary>
        /// Enters STO mode (alpha 2). The next letter key evaluates the input and stores the result
        /// in that letter's numeric memory.
        /// </summary>
        partial void BtSto(AppKit.NSButton sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('=');
                return;
            }
            noAlpha();
            alpha = 2;
            Ocultar(3);
        }
        partial void BtSuma(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('+');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('E');
                return;
            }
            // Plain + inserts the plus sign, and shifted + draws the graph with proceso 1.
            if (!shift)
                Completar("+");
            else
                Graficar(1);
        }
        partial void BtTan(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('t');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('U');
                return;
            }
            Completar(shift ? "atan" : "tan");
        }
        partial void BtTres(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('3');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('D');
                return;
            }
            Completar(shift ? "pi" : "3");
        }
        partial void BtUno(Foundation.NSObject sender)
        {
            if (modoAyuda)
            {
                MostrarAyuda('1');
                return;
            }
            if (alpha > 0)
            {
                Memorizar('B');
                return;
            }
            Completar(shift ? "°" : "1");
        }

        //evalua las funciones automaticamente
        partial void Editando(AppKit.NSTextField sender)
        {
            // Live preview. The value is shown only when the error code is below 4, and the output
            // is blanked otherwise. Exceptions from a half-typed formula are swallowed, so typing
            // never stops on a parse error. Ans is not updated here.
            if (automatico)
            {
                try
                {
                    double t = m.resolver(Entrada1.StringValue);
                    if (m.excepción < _Sintaxis)
                        Salida1.StringValue = t.ToString();
                    else
                        Salida1.StringValue = "";
                    // The formula color marks the output as a preview. BtResultado switches it to
                    // the result color.
                    Salida1.TextColor = colorFormula;

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces a button's image with the named image resource.
        /// </summary>
        void CambiarImagen(NSButton sender, string imagen)
        {
            sender.Image = new NSImage(imagen);
        }
        /// <summary>
        /// Style 1 gives a light theme with the "z_" image set. Every other value gives the dark
        /// theme. Both branches also replace the result and preview colors that later outputs use.
        /// </summary>
        void AplicarEstilo(int Estilo)
        {
            if (Estilo == 1)
            {
                Entrada1.BackgroundColor = NSColor.FromRgb(255, 250, 250);
                Entrada1.TextColor = NSColor.Black;
                colorResultado = NSColor.FromRgb(34, 139,34);
                colorFormula = NSColor.Brown;
                Salida1.BackgroundColor = Entrada1.BackgroundColor;
                Salida1.TextColor = colorFormula;
                Fondo.Image = new NSImage("z_fondoOscuroRejilla.jpg");

                btAyuda.Image = new NSImage("z_ayuda.png");
                btAbre.Image = new NSImage("z_abre.png");
                btAC.Image = new NSImage("z_ac.png");
                btAlpha.Image = new NSImage("z_alpha.png");
                btAns.Image = new NSImage("z_ans.png");
                btCero.Image = new NSImage("z_cero.png");
                btCierra.Image = new NSImage("z_cierra.png");
                btCinco.Image = new NSImage("z_cinco.png");
                btCos.Image = new NSImage("z_cos.png");
                btCuatro.Image = new NSImage("z_cuatro.png");
                btDel.Image = new NSImage("z_del.png");
                btDivision.Image = new NSImage("z_dividido.png");
                btDos.Image = new NSImage("z_dos.png");
                btDrg.Image = new NSImage("z_botonClaro.png");
                btExp.Image = new NSImage("z_exp.png");
                btGet.Image = new NSImage("z_get.png");
                btLn.Image = new NSImage("z_ln.png");
                btLog.Image = new NSImage("z_Log.png");
                btSuma.Image = new NSImage("z_mas.png");
                btResta.Image = new NSImage("z_menos.png");
                btNueve.Image = new NSImage("z_nueve.png");
                btOcho.Image = new NSImage("z_ocho.png");
                btProducto.Image = new NSImage("z_por.png");
                btPotencia.Image = new NSImage("z_potencia.png");
                btPre.Image = new NSImage("z_pre.png");
                btPunto.Image = new NSImage("z_punto.png");
                btRaiz.Image = new NSImage("z_raiz.png");
                btSeis.Image = new NSImage("z_seis.png");
                btSet.Image = new NSImage("z_set.png");
                btShift.Image = new NSImage("z_shift.png");
                btSiete.Image = new NSImage("z_siete.png");
                btSin.Image = new NSImage("z_sin.png");
                btSto.Image = new NSImage("z_sto.png");
                btTan.Image = new NSImage("z_tan.png");
                btTres.Image = new NSImage("z_tres.png");
                btUno.Image = new NSImage("z_uno.png");
            }
            else
            {
                Entrada1.BackgroundColor = NSColor.FromHsba(0.0f, 0.0f, 0.2f, 1.0f);
                Entrada1.TextColor = NSColor.White;
                colorResultado = NSColor.Green;
                colorFormula = NSColor.Blue;
                Salida1.BackgroundColor = Entrada1.BackgroundColor;
                Salida1.TextColor = colorFormula;
                Fondo.Image = new NSImage("fondoOscuroRejilla.jpg");

                btAyuda.Image = new NSImage("ayuda.png");
                btAbre.Image = new NSImage("abre.png");
                btAC.Image = new NSImage("ac.png");
                btAlpha.Image = new NSImage("alpha.png");
                btAns.Image = new NSImage("ans.png");
                btCero.Image = new NSImage("cero.png");
                btCierra.Image = new NSImage("cierra.png");
                btCinco.Image = new NSImage("cinco.png");
                btCos.Image = new NSImage("cos.png");
                btCuatro.Image = new NSImage("cuatro.png");
                btDel.Image = new NSImage("del.png");
                btDivision.Image = new NSImage("dividido.png");
                btDos.Image = new NSImage("dos.png");
                btDrg.Image = new NSImage("botonClaro.png");
                btExp.Image = new NSImage("exp.png");
                btGet.Image = new NSImage("get.png");
                btLn.Image = new NSImage("ln.png");
                btLog.Image = new NSImage("Log.png");
                btSuma.Image = new NSImage("mas.png");
                btResta.Image = new NSImage("menos.png");
                btNueve.Image = new NSImage("nueve.png");
                btOcho.Image = new NSImage("ocho.png");
                btProducto.Image = new NSImage("por.png");
                btPotencia.Image = new NSImage("potencia.png");
                btPre.Image = new NSImage("pre.png");
                btPunto.Image = new NSImage("punto.png");
                btRaiz.Image = new NSImage("raiz.png");
                btSeis.Image = new NSImage("seis.png");
                btSet.Image = new NSImage("set.png");
                btShift.Image = new NSImage("shift.png");
                btSiete.Image = new NSImage("siete.png");
                btSin.Image = new NSImage("sin.png");
                btSto.Image = new NSImage("sto.png");
                btTan.Image = new NSImage("tan.png");
                btTres.Image = new NSImage("tres.png");
                btUno.Image = new NSImage("uno.png");
            }
            // Recorded last, so ActualizarMenu skips reapplying until Matematica.estilo changes
            // again.
            estilo = Estilo;
        }

        /// <summary>
        /// Clicking the graph image hides it and reveals the calculator underneath again.
        /// </summary>
        partial void imgLienzoClick(NSButton sender)
        {
            imgLienzo.Hidden = true;
        }

    }
}
