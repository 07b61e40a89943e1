/*
 * Renders a formula as a plotted curve into an NSImage, using NGraphics for drawing and the shared
 * Matematica object to evaluate y for each x. NuevaGrafica paints the background and axes, then
 * samples the formula either once per pixel column or, in mode 1, over x from -180 to 180. Each
 * result is mapped to canvas coordinates with the origin at the screen centre. The calculator's
 * excepción field decides whether a point is drawn and whether the curve is broken there.
 */
using AppKit;
using System;
using NGraphics;

namespace iCalcu
{
public class Lienzo
{
    private static double neutro = double.NegativeInfinity;
    private IImageCanvas canvas;
    private NGraphics.Font fuente;
    private double Xintervalo = 1;
    private Matematica R;

    /// <summary>
    /// The graph is evaluated with the calculator's Matematica, so its memories and angle mode
    /// apply.
    /// </summary>
    public Lienzo(Matematica calculadora)
    {
        fuente = new NGraphics.Font("arial", 14);
        R = calculadora;
    }

    /// <summary>
    /// interv is x units per pixel column, while the vertical scale is fixed at one unit per pixel.
    /// proc picks the mode: 1 sweeps x from -180 to 180, 2 draws dots and 3 joins points; any other
    /// value still evaluates every column but plots nothing.
    /// </summary>
    public NSImage NuevaGrafica(int pantalla_Ancho, int pantalla_Alto, string formula, int proc, double interv = 1)
    {
        // Se calculan los puntos donde empiezan y terminan los ejes coordenados
        double Xorigen = pantalla_Ancho / 2d;
        // Integer division, so an odd height such as 301 puts the horizontal axis at 150.
        double Yorigen = pantalla_Alto / 2;
        // x starts from the left edge of the screen and moves interv a pixel.
        double Xinicial = -Xorigen * interv;
        Xintervalo = interv;

        double Yvalor = Yorigen;
        double Xvalor = Xinicial;

        bool dibujar_ = false;
        double Xanterior = 0, Yanterior = 0;

        canvas = Platforms.Current.CreateImageCanvas(
            new Size(pantalla_Ancho, pantalla_Alto), 2);

        var gradiente = new LinearGradientBrush(
                Point.Zero, Point.OneY,
                Colors.Black, Colors.DarkGray);

        canvas.FillRectangle(new Rect(canvas.Size), gradiente);

        // Dibuja las líneas de los ejes coordenados
        canvas.FillPath(new PathOp[] {
              new MoveTo (40, 60),
              new LineTo (120, 60),
              new LineTo (80, 30),
              new ClosePath (),
        }, Colors.Blue);

        canvas.DrawLine(Xorigen, 0, Xorigen, pantalla_Alto, Colors.Yellow, 1);
        canvas.DrawLine(0, Yorigen, pantalla_Ancho, Yorigen, Colors.Orange, 1);
        canvas.DrawText("y=" + formula, new Point(0, 30), fuente, Colors.Yellow);

        if (proc != 1)
        {
            for (int i = 0; i < pantalla_Ancho; i++)
            {
                // Incrementing before evaluating makes the first sample Xinicial + interv: width
                // 400 and interv 0.5 give Xvalor = -99.5.
                Xvalor += Xintervalo;

                try
                {
                    Yvalor = R.resolver(formula, Xvalor);
                }
                catch (Exception) { R.excepción = Matematica._Sintaxis; }

                if ((double.IsPositiveInfinity(Yvalor)) ||
                    (double.IsNegativeInfinity(Yvalor)))
                { R.excepción = Matematica._Matematico; }

                // Dividing by Xintervalo undoes the scaling, so that first sample lands at X =
                // -199 + 200 = 1, and the columns run from 1 to the width.
                double X = (Xvalor / Xintervalo) + Xorigen;
                double Y = (Yvalor * -1) + Yorigen;
                if (R.excepción <= Matematica._Alerta)
                {
                    if (proc == 2)
                    {
                        canvas.DrawLine(X - 0.5, Y - 0.5, X, Y, Colors.Green, 1.0f);
                    }
                    else if (proc == 3)
                    {
                        // The first valid point only sets dibujar_, so a line never starts from
                        // the zeroed Xanterior and Yanterior.
                        if (dibujar_) canvas.DrawLine(Xanterior, Yanterior, X, Y, Colors.Green, 1.0f);
                        else dibujar_ = true;
                    }

                    Xanterior = X;
                    Yanterior = Y;

                    // When evaluation set raíz, the formula is evaluated again with Raíz on and a
                    // second mark is drawn at the same x; both flags are cleared afterwards so the
                    // next column starts fresh.
                    if (R.raíz)
                    {
                        R.Raíz = true;
                        Yvalor = R.resolver(formula, Xvalor);
                        R.raíz = false;
                        R.Raíz = false;
                        Yvalor *= 57.29577951308232;
                        double XX = (Xvalor / Xintervalo) + Xorigen;
                        double YY = (Yvalor * -1) + Yorigen;
                        canvas.DrawLine(XX, YY, XX + 0.5, YY + 0.5, Colors.Green, 1.0f);
                    }
                }
                else { dibujar_ = false; }
            }
        }
        else
        {
            // The angle mode is saved and set to 0 for the sweep, then restored once the sweep
            // ends.
            int angulo = R.drg();
            R.drg(0);

            // interv must be positive for this loop to end. X = x + Xorigen ignores interv, so one
            // x unit is always one pixel here.
            for (double x = -180; x < 181; x += interv)
            {
                Yvalor = R.resolver(formula, x);
                Yvalor *= 57.29577951308232;

                double X = (x) + Xorigen;
                double Y = (Yvalor * -1) + Yorigen;

                if (R.excepción <= Matematica._Alerta)
                {
                    if (dibujar_)
                    {
                        canvas.DrawLine(Xanterior, Yanterior, X, Y, Colors.Blue, 1.0f);
                    }
                    dibujar_ = true;
                }
                else { dibujar_ = false; }

                // The previous point is updated even after an invalid sample; no line is drawn
                // from it because dibujar_ is false then.
                Xanterior = X;
                Yanterior = Y;

                if (R.raíz)
                {
                    R.Raíz = true;
                    Yvalor = R.resolver(formula, x);
                    R.raíz = false;
                    R.Raíz = false;
                    Yvalor *= 57.29577951308232;
                    X = (x) + Xorigen;
                    Y = (Yvalor * -1) + Yorigen;
                    canvas.DrawLine(X, Y, X + 0.5, Y + 0.5, Colors.Blue, 1.0f);
                }
            }
            R.drg(angulo);
        }
        // The calculator's own formulas read x as 0 again.
        R.clear();


        return Conversions.GetNSImage(canvas.GetImage());
    }
}
}
