/*
 * Plane geometry on floats: areas and lengths of common figures, lines held either as the general
 * coefficients (a, b, c) of ax + by + c = 0 in a ptreal3D's X, Y and Z or as slope and intercept
 * in a PointF's X and Y, distances and intersection points between lines and points, and equation
 * text for lines and conics. The line routines build on each other: CoeficientesABC turns points
 * or slopes into general coefficients, and the distance and intersection methods consume them. No
 * field holds state, so calls need no order.
 */
namespace QualaLor
{
    using System;
    using System.Drawing;

    public class CGeo
    {
        public CGeo()
        {
        }

        /// <summary>
        /// Apothem = side / (2·tan(half the central angle)). For a square of side 2: central angle
        /// 90°, half 45°, tan 1, apothem 2 / 2 = 1. With narestas 0 the float division yields
        /// infinity and the result is NaN, not an exception.
        /// </summary>
        public static float Apotema(int narestas, float aresta)
        {
            float angulocentral = 360.0f / narestas;  
            float a = angulocentral / 2.0f;
            float anguloConvertidoRad = (float)(a * (Math.PI / 180.0));
            float apotema = (float)(aresta / (2 * Math.Tan(anguloConvertidoRad)));
            return (apotema);
        }

        /// <summary>
        /// The divisor is half the perimeter, since area = perimeter × apothem / 2; a square of
        /// side 2 and area 4 gives 4 / 4 = 1.
        /// </summary>
        public static float Apotema(int narestas, float aresta, float areaPoligonoRegular)
        {
            float perimetroPoligonoRegular = narestas * aresta / 2.0f;
            return (areaPoligonoRegular / perimetroPoligonoRegular);
        }

        public static float AreaCirculo(float raio)
        {
            float a = (float)(System.Math.PI * System.Math.Pow(raio, 2));
            return a;
        }

        public static float AreaTrapezio(float baseMaior, float baseMenor, float altura)
        {
            return (((baseMaior + baseMenor) * altura) / 2.0f);
        }

        /// <summary>
        /// Heron's formula with s the half perimeter: sides 3, 4, 5 give s = 6 and sqrt(6·3·2·1) =
        /// 6. Lengths that cannot close a triangle make the product negative, and the square root
        /// returns NaN.
        /// </summary>
        public static float AreaTriangulo(float lado1, float lado2, float lado3)
        {
            float s = ((lado1 + lado2 + lado3) / 2.0f);
            float area = (float)(Math.Sqrt(s * (s - lado1) * (s - lado2) * (s - lado3)));
            return area;
        }
        /// <summary>
        /// Side lengths from the three points feed Heron's formula, so point order does not change
        /// the area beyond rounding; collinear points give 0, or NaN if float rounding leaves the
        /// product slightly negative.
        /// </summary>
        public static float AreaTriangulo(PointF ptr2dMundo1, PointF ptr2dMundo2, PointF ptr2dMundo3)
        {
            float d1 = DistanciaPontoPonto(ptr2dMundo1, ptr2dMundo2);
            float d2 = DistanciaPontoPonto(ptr2dMundo2, ptr2dMundo3);
            float d3 = DistanciaPontoPonto(ptr2dMundo3, ptr2dMundo1);
            float areaTriangulo = AreaTriangulo(d1, d2, d3);
            return (areaTriangulo);
        }

        public static float AreaLosango(float D, float d)
        {
            return ((D * d) / 2.0f);
        }

        /// <summary>
        /// Computes n·s² / (4·tan(180°/n)) with the angle turned to radians; a square of side 2
        /// gives 4·4 / (4·1) = 4.
        /// </summary>
        public static float AreaPoligonoRegular(int narestas, float aresta)
        {
            return (float)(narestas * Math.Pow(aresta, 2) / (4 * Math.Tan(180.0 / narestas * (Math.PI / 180))));
        }
        /// <summary>
        /// Fans triangles from the first vertex and sums their unsigned areas, which equals the
        /// polygon area when every fan triangle lies inside it, as for a convex polygon with
        /// vertices in order. With fewer than three points the loop does not run and the result is
        /// 0.
        /// </summary>
        public static float AreaPoligono(PointF[] vtptr2dPoligonoMundo)
        {
            float areaPol = 0.0f;
            for (int i = 0; i < vtptr2dPoligonoMundo.Length - 2; i++)
                areaPol += AreaTriangulo(vtptr2dPoligonoMundo[0], vtptr2dPoligonoMundo[i + 1], vtptr2dPoligonoMundo[i + 2]);

            return (areaPol);
        }

        /// <summary>
        /// Half the angle times r²: a half turn (π) of radius 1 gives π/2.
        /// </summary>
        public static float AreaSetorCircular(float raio, float anguloDeAberturaEmRAD)
        {
            float areaSetorCircular = (float)(anguloDeAberturaEmRAD / 2.0f * System.Math.Pow(raio, 2));
            return areaSetorCircular;
        }

        /// <summary>
        /// The raw coefficients satisfy ax + by + c = 0 at both points: for (1, 2) and (3, 5), a =
        /// −3, b = 2, c = −1. Equal points make a and b both 0 and throw.
        /// </summary>
        public static ptreal3D CoeficientesABC(PointF P1, PointF P2)
        {
            float a, b, c, dif_dex_a, dif_dex_b, dif_dex_c;
            int mdc;

            a = P1.Y - P2.Y;
            b = P2.X - P1.X;
            c = P1.X * P2.Y - P2.X * P1.Y;

            if (a == 0 && b == 0)
                throw new System.ArgumentException("Os coeficientes a e b de ax + by + c = 0\nnão podem ser nulos simultaneamente!!!");
            
            // Subtracting the truncated value leaves the fractional part; only when all three are
            // whole numbers are they divided by their CGerais.MDC, otherwise the divisor is 1.
            dif_dex_a = a - (int)a;
            dif_dex_b = b - (int)b;
            dif_dex_c = c - (int)c;

            if (dif_dex_a == 0.0 && dif_dex_b == 0.0 && dif_dex_c == 0.0)
            {
                mdc = CGerais.MDC((int)a, (int)b);
                mdc = CGerais.MDC(mdc, (int)c);
            }
            else
                mdc = 1;

            a = a / mdc;
            b = b / mdc;
            c = c / mdc;

            // Sign normalisation makes a positive, or b positive when a is 0, so a line's
            // coefficients come out with a fixed sign pattern.
            if (a < 0)
            {
                a = -a;
                b = -b;
                c = -c;
            }
            else if (a == 0 && b < 0)
            {
                b = -b;
                c = -c;
            }

            return (new ptreal3D(a, b, c));
        }

        /// <summary>
        /// Writes y = m·x + q as m·x − y + q = 0 with q = P.Y − m·P.X; slope 2 through (1, 3) gives
        /// raw (2, −1, 1). The same whole-number reduction and sign rule as the two-point form
        /// follow.
        /// </summary>
        public static ptreal3D CoeficientesABC(float coefAngular, PointF P)
        {
            float a, b, c, dif_dex_a, dif_dex_b, dif_dex_c;
            int mdc;

            a = coefAngular;
            b = -1.0f;
            c = P.Y - coefAngular * P.X;

            if (a == 0 && b == 0)
                throw new System.ArgumentException("Os coeficientes a e b de ax + by + c = 0\nnão podem ser nulos simultaneamente!!!");

            dif_dex_a = a - (int)a;
            dif_dex_b = b - (int)b;
            dif_dex_c = c - (int)c;

            if (dif_dex_a == 0.0 && dif_dex_b == 0.0 && dif_dex_c == 0.0)
            {
                mdc = CGerais.MDC((int)a, (int)b);
                mdc = CGerais.MDC(mdc, (int)c);
            }
            else
                mdc = 1;

            a = a / mdc;
            b = b / mdc;
            c = c / mdc;

            if (a < 0)
            {
                a = -a;
                b = -b;
                c = -c;
            }
            else if (a == 0 && b < 0)
            {
                b = -b;
                c = -c;
            }

            return (new ptreal3D(a, b, c));
        }

        /// <summary>
        /// The PointF holds slope in X and intercept in Y, giving a·x − y + b = 0 with no divisor
        /// reduction; y = −2x + 3 becomes (−2, −1, 3) and then, after the sign rule, (2, 1, −3).
        /// </summary>
        public static ptreal3D CoeficientesABC(PointF ptr2dAB)
        {
            float a, b, c;

            a = ptr2dAB.X;
            b = -1.0f;
            c = ptr2dAB.Y;

            if (a == 0 && b == 0)
                throw new System.ArgumentException("Os coeficientes a e b de ax + by + c = 0\nnão podem ser nulos simultaneamente!!!");

            if (a < 0)
            {
                a = -a;
                b = -b;
                c = -c;
            }
            else if (a == 0 && b < 0)
            {
                b = -b;
                c = -c;
            }

            return (new ptreal3D(a, b, c));
        }

        /// <summary>
        /// The slope is −a/b, and any common scale factor cancels: (1, 2) and (3, 5) give 3/2 = 1.5
        /// whatever divisor was applied. Equal X values throw before any coefficients are formed.
        /// </summary>
        public static float CoeficienteAngular(PointF P1, PointF P2)
        {
            if (P1.X == P2.X)
                throw new System.ArithmeticException("A reta não tem coeficiente angular!!!");

            ptreal3D coef = CoeficientesABC(P1, P2);

            return (-coef.X / coef.Y);
        }

        /// <summary>
        /// Intercept −c/b with the same vertical-line guard; for (1, 2) and (3, 5) it is 0.5, so
        /// the line is y = 1.5x + 0.5.
        /// </summary>
        public static float CoeficienteLinear(PointF P1, PointF P2)
        {
            if (P1.X == P2.X)
                throw new System.ArithmeticException("A reta não tem coeficiente angular!!!");

            ptreal3D coef = CoeficientesABC(P1, P2);

            return (-coef.Z / coef.Y);
        }

        public static float CoeficienteLinear(float coefAngular, PointF P)
        {
            return (P.Y - coefAngular * P.X);
        }

        public static float ComprimentoArco(float raio, float anguloDeAberturaEmRAD)
        {
            return (anguloDeAberturaEmRAD * raio);
        }

        public static float ComprimentoCircunferencia(float raio)
        {
            float a = (float)(System.Math.PI * 2 * raio);
            return a;
        }

        public static float DistanciaPontoPonto(PointF P1, PointF P2)
        {
            float d = (float)System.Math.Sqrt(System.Math.Pow(P2.X - P1.X, 2) + System.Math.Pow(P2.Y - P1.Y, 2));
            return d;
        }

        /// <summary>
        /// Computes |a·x + b·y + c| / sqrt(a² + b²): the line (3, 4, −5) lies 1 from the origin,
        /// since |−5| / 5 = 1.
        /// </summary>
        public static float DistanciaPontoReta(ptreal3D ptr3dABC, PointF P)
        {
            float d = (float)(System.Math.Abs(ptr3dABC.X * P.X + ptr3dABC.Y * P.Y + ptr3dABC.Z) / System.Math.Sqrt(ptr3dABC.X * ptr3dABC.X + ptr3dABC.Y * ptr3dABC.Y));
            return d;
        }
        /// <summary>
        /// The PointF is slope and intercept, converted to general form first.
        /// </summary>
        public static float DistanciaPontoReta(PointF ptr2dCoefsAB, PointF P)
        {
            ptreal3D ptr3dABC = CoeficientesABC(ptr2dCoefsAB);
            return (DistanciaPontoReta(ptr3dABC, P));
        }
        public static float DistanciaPontoReta(PointF P1, PointF P2, PointF P)
        {
            ptreal3D ptr3dABC = CoeficientesABC(P1, P2);
            return DistanciaPontoReta(ptr3dABC, P);
        }

        /// <summary>
        /// Takes the point (0, b1) on the first line y = a1·x + b1 and measures its distance to the
        /// second; the first slope is never read, so the result is the line gap only for parallel
        /// lines: y = x and y = x + 2 give 2/√2 ≈ 1.414.
        /// </summary>
        public static float DistanciaRetaReta(PointF ptr2dCoefsAB1, PointF ptr2dCoefsAB2)
        {
            PointF P;
            ptreal3D ptr3dCoeficientesABC;

            P = new PointF(0.0f, ptr2dCoefsAB1.Y);
            ptr3dCoeficientesABC = new ptreal3D(ptr2dCoefsAB2.X, -1.0f, ptr2dCoefsAB2.Y);

            return DistanciaPontoReta(ptr3dCoeficientesABC, P); ;
        }

        public static float Hipotenusa(float cateto1, float cateto2)
        {
            return System.Convert.ToSingle(System.Math.Sqrt(System.Math.Pow(cateto1, 2) + System.Math.Pow(cateto2, 2)));
        }

        /// <summary>
        /// Picks a point on the first line, its x-intercept (−c/a, 0) or, when a is 0, its
        /// y-intercept (0, −c/b), and returns its distance to the second line; x − y = 0 and x − y
        /// + 2 = 0 give 2/√2 ≈ 1.414.
        /// </summary>
        public static float DistanciaRetaReta(ptreal3D ptr3dReta1, ptreal3D ptr3dReta2)
        {
            float a, b, c;
            PointF P;

            a = ptr3dReta1.X;
            b = ptr3dReta1.Y;
            c = ptr3dReta1.Z;

            if (a != 0)
                P = new PointF(-c / a, 0.0f);
            else
                P = new PointF(0.0f, -c / b);

            return DistanciaPontoReta(ptr3dReta2, P);
        }

        /// <summary>
        /// Solves both equations by Cramer's rule: x − y = 0 and x + y − 2 = 0 give x = (0 − 2) /
        /// (−1 − 1) = 1, then y = 1 from the first line. Parallel lines make the denominator 0 and,
        /// in float arithmetic, yield infinity or NaN instead of throwing.
        /// </summary>
        public static PointF PontoComumDuasRetas(ptreal3D ptr3dReta1, ptreal3D ptr3dReta2)
        {
            float a, b, c;
            float a2, b2, c2;
            PointF ptPontoComum = new PointF();

            a = ptr3dReta1.X;
            b = ptr3dReta1.Y;
            c = ptr3dReta1.Z;

            a2 = ptr3dReta2.X;
            b2 = ptr3dReta2.Y;
            c2 = ptr3dReta2.Z;

            if (b != 0)
            {
                ptPontoComum.X = (b2 * c - b * c2) / (a2 * b - a * b2);
                ptPontoComum.Y = -(a * ptPontoComum.X + c) / b;
            }
            else
            {
                // A vertical first line fixes x = −c/a, and y comes from the second line, which
                // then needs b2 ≠ 0.
                ptPontoComum.X = -c / a;
                ptPontoComum.Y = -(a2 * ptPontoComum.X + c2) / b2;
            }
            return ptPontoComum;
        }

        /// <summary>
        /// Both lines as slope and intercept: x = (b1 − b2) / (a2 − a1); y = x and y = −x + 2 meet
        /// at x = −2 / −2 = 1, y = 1. Equal slopes divide by zero.
        /// </summary>
        public static PointF PontoComumDuasRetas(PointF ptr2dCoefsAB1, PointF ptr2dCoefsAB2)
        {
            PointF ptPontoComum = new PointF();
            float a, b;
            float a2, b2;

            a = ptr2dCoefsAB1.X;
            b = ptr2dCoefsAB1.Y;

            a2 = ptr2dCoefsAB2.X;
            b2 = ptr2dCoefsAB2.Y;

            ptPontoComum.X = (b - b2) / (a2 - a);
            ptPontoComum.Y = (a * ptPontoComum.X) + b;

            return ptPontoComum;
        }

        /// <summary>
        /// Foot of the perpendicular from the point: the perpendicular slope is −1/a, its intercept
        /// comes from the point, and the two lines are intersected. For y = x and (2, 0) the
        /// perpendicular is y = −x + 2, meeting at (1, 1). A horizontal line (a = 0) gives (x, b)
        /// directly.
        /// </summary>
        public static PointF PontoComum(PointF ptr2dCoefsAB, PointF ptr2dForaDaReta)
        {
            PointF P;
            if (ptr2dCoefsAB.X != 0)
            {
                PointF ptr2dCoef2;
                float a2;
                a2 = -(1 / ptr2dCoefsAB.X);
                ptr2dCoef2 = new PointF(a2, CoeficienteLinear(a2, ptr2dForaDaReta));
                P = PontoComumDuasRetas(ptr2dCoefsAB, ptr2dCoef2);
            }
            else
                P = new PointF(ptr2dForaDaReta.X, ptr2dCoefsAB.Y);
            return P;
        }

        /// <summary>
        /// Same foot-of-perpendicular idea in general form, with b/a as the perpendicular slope to
        /// ax + by + c = 0. For x − y = 0 and (2, 0) the perpendicular is y = −x + 2 and the foot
        /// is (1, 1). Horizontal lines (a = 0) give (x1, −c/b) and vertical ones (b = 0) give
        /// (−c/a, y1).
        /// </summary>
        public static PointF PontoComum(ptreal3D ptr3dABC, PointF ptr2dForaDaReta)
        {
            PointF P1;
            float x1 = ptr2dForaDaReta.X;
            float y1 = ptr2dForaDaReta.Y;
            float a = ptr3dABC.X;
            float b = ptr3dABC.Y;
            float c = ptr3dABC.Z;
            if (b != 0)
            {
                ptreal3D ptr3dABC2;
                if (a != 0)
                {
                    float b2 = b / a;
                    ptr3dABC2 = CoeficientesABC(b2, ptr2dForaDaReta);
                    P1 = PontoComumDuasRetas(ptr3dABC, ptr3dABC2);
                }
                else
                {
                    P1 = new PointF(x1, -c / b);
                }
            }
            else
            {
                P1 = new PointF(-c / a, y1);
            }
            return P1;
        }

        /// <summary>
        /// The sign inside each bracket is opposite to the centre coordinate, which is printed as
        /// its absolute value; a zero coordinate drops its bracket. Centre (2, −3) and radius 2
        /// give "(x - 2)² + (y + 3)² = 4". Numbers use the current culture's ToString.
        /// </summary>
        public static string StrEquacaoCircunferencia(float raio, PointF ptr2dCentro)
        {
            string equacao;
            String[] srtInfo = new String[3];
            srtInfo[0] = System.Math.Abs(ptr2dCentro.X).ToString();
            srtInfo[1] = System.Math.Abs(ptr2dCentro.Y).ToString();
            srtInfo[2] = System.Math.Pow(raio,2).ToString();

            if (ptr2dCentro.X > 0)
            {
                if (ptr2dCentro.Y > 0)
                    equacao = "(x - {0})² + (y - {1})² = {2}";
                else if (ptr2dCentro.Y < 0)
                    equacao = "(x - {0})² + (y + {1})² = {2}";
                else
                    equacao = "(x - {0})² + y² = {2}";
            }
            else if (ptr2dCentro.X < 0)
            {
                if (ptr2dCentro.Y > 0)
                    equacao = "(x + {0})² + (y - {1})² = {2}";
                else if (ptr2dCentro.Y < 0)
                    equacao = "(x + {0})² + (y + {1})² = {2}";
                else
                    equacao = "(x + {0})² + y² = {2}";
            }
            else
            {
                if (ptr2dCentro.Y > 0)
                    equacao = "x² + (y - {1})² = {2}";
                else if (ptr2dCentro.Y < 0)
                    equacao = "x² + (y + {1})² = {2}";
                else
                    equacao = "x² + y² = {2}";
            }

            return String.Format(equacao, srtInfo);
        }

        /// <summary>
        /// Slots {1} and {3} are the squared semi-axes under x and y; semi-axes 3 and 2 at the
        /// origin give "x²/9 + y²/4 = 1".
        /// </summary>
        public static string StrEquacaoElipse(float raioX, float raioY, PointF ptr2dCentro)
        {
            string equacao;
            String[] srtInfo = new String[4];
            srtInfo[0] = System.Math.Abs(ptr2dCentro.X).ToString();
            srtInfo[1] = System.Math.Pow(raioX, 2).ToString();
            srtInfo[2] = System.Math.Abs(ptr2dCentro.Y).ToString();
            srtInfo[3] = System.Math.Pow(raioY, 2).ToString();

            if (ptr2dCentro.X > 0)
            {
                if (ptr2dCentro.Y > 0)
                    equacao = "(x - {0})²/{1} + (y - {2})²/{3} = 1";
                else if (ptr2dCentro.Y < 0)
                    equacao = "(x - {0})²/{1} + (y + {2})²/{3} = 1";
                else
                    equacao = "(x - {0})²/{1} + y²/{3} = 1";
            }
            else if (ptr2dCentro.X < 0)
            {
                if (ptr2dCentro.Y > 0)
                    equacao = "(x + {0})²/{1} + (y - {2})²/{3} = 1";
                else if (ptr2dCentro.Y < 0)
                    equacao = "(x + {0})²/{1} + (y + {2})²/{3} = 1";
                else
                    equacao = "(x + {0})²/{1} + y²/{3} = 1";
            }
            else
            {
                if (ptr2dCentro.Y > 0)
                    equacao = "x²/{1} + (y - {2})²/{3} = 1";
                else if (ptr2dCentro.Y < 0)
                    equacao = "x²/{1} + (y + {2})²/{3} = 1";
                else
                    equacao = "x²/{1} + y²/{3} = 1";
            }

            return String.Format(equacao, srtInfo);
        }

        public static string StrEquacaoElipse(PointF ptr2dSemiEixosXY, PointF ptr2dCentro)
        {
            return StrEquacaoElipse(ptr2dSemiEixosXY.X, ptr2dSemiEixosXY.Y, ptr2dCentro);
        }

        /// <summary>
        /// A true bDirecaoEixoReal puts the positive term on x; false puts it on y, with the first
        /// semi-axis still squared under that positive term, so false with 3 and 2 at the origin
        /// gives "y²/9 - x²/4 = 1".
        /// </summary>
        public static string StrEquacaoHiperbole(bool bDirecaoEixoReal, float raioX, float raioY, PointF ptr2dCentro)
        {
            string equacao;
            String[] srtInfo = new String[4];
            srtInfo[0] = System.Math.Abs(ptr2dCentro.X).ToString();
            srtInfo[1] = System.Math.Pow(raioX, 2).ToString();
            srtInfo[2] = System.Math.Abs(ptr2dCentro.Y).ToString();
            srtInfo[3] = System.Math.Pow(raioY, 2).ToString();

            if (bDirecaoEixoReal)
            {
                if (ptr2dCentro.X > 0)
                {
                    if (ptr2dCentro.Y > 0)
                        equacao = "(x - {0})²/{1} - (y - {2})²/{3} = 1";
                    else if (ptr2dCentro.Y < 0)
                        equacao = "(x - {0})²/{1} - (y + {2})²/{3} = 1";
                    else
                        equacao = "(x - {0})²/{1} - y²/{3} = 1";
                }
                else if (ptr2dCentro.X < 0)
                {
                    if (ptr2dCentro.Y > 0)
                        equacao = "(x + {0})²/{1} - (y - {2})²/{3} = 1";
                    else if (ptr2dCentro.Y < 0)
                        equacao = "(x + {0})²/{1} - (y + {2})²/{3} = 1";
                    else
                        equacao = "(x + {0})²/{1} - y²/{3} = 1";
                }
                else
                {
                    if (ptr2dCentro.Y > 0)
                        equacao = "x²/{1} - (y - {2})²/{3} = 1";
                    else if (ptr2dCentro.Y < 0)
                        equacao = "x²/{1} - (y + {2})²/{3} = 1";
                    else
                        equacao = "x²/{1} - y²/{3} = 1";
                }
            }
            else
            {
                // Swapping the centre slots makes {0} the y coordinate and {2} the x coordinate,
                // matching the y-first templates below.
                srtInfo[0] = System.Math.Abs(ptr2dCentro.Y).ToString();
                srtInfo[2] = System.Math.Abs(ptr2dCentro.X).ToString();
                if (ptr2dCentro.Y > 0)
                {
                    if (ptr2dCentro.X > 0)
                        equacao = "(y - {0})²/{1} - (x - {2})²/{3} = 1";
                    else if (ptr2dCentro.X < 0)
                        equacao = "(y - {0})²/{1} - (x + {2})²/{3} = 1";
                    else
                        equacao = "(y - {0})²/{1} - x²/{3} = 1";
                }
                else if (ptr2dCentro.Y < 0)
                {
                    if (ptr2dCentro.X > 0)
                        equacao = "(y + {0})²/{1} - (x - {2})²/{3} = 1";
                    else if (ptr2dCentro.X < 0)
                        equacao = "(y + {0})²/{1} - (x + {2})²/{3} = 1";
                    else
                        equacao = "(y + {0})²/{1} - x²/{3} = 1";
                }
                else
                {
                    if (ptr2dCentro.X > 0)
                        equacao = "y²/{1} - (x - {2})²/{3} = 1";
                    else if (ptr2dCentro.X < 0)
                        equacao = "y²/{1} - (x + {2})²/{3} = 1";
                    else
                        equacao = "y²/{1} - x²/{3} = 1";
                }
            }

            return String.Format(equacao, srtInfo);
        }

        public static string StrEquacaoHiperbole(bool bDirecaoEixoReal, PointF ptr2dSemiEixosXY, PointF ptr2dCentro)
        {
            return StrEquacaoHiperbole(bDirecaoEixoReal, ptr2dSemiEixosXY.X, ptr2dSemiEixosXY.Y, ptr2dCentro);
        }


        /// <summary>
        /// Zero c terms, and zero b terms when a is nonzero, are left out, and ±1 on x prints as x
        /// or -x. (2, −1, 3) builds "2x", then "2x - y", then "2x - y + 3", then appends " = 0".
        /// </summary>
        public static string StrEquacaoGeralReta(ptreal3D ptr3dCoeficientesABC)
        {
            string equacaoGeral;
            if (ptr3dCoeficientesABC.X != 0)
            {
                if (System.Math.Abs(ptr3dCoeficientesABC.X) != 1)
                    equacaoGeral = String.Format("{0}x", ptr3dCoeficientesABC.X);
                else
                    equacaoGeral = ptr3dCoeficientesABC.X > 0 ? "x" : "-x";
                if (ptr3dCoeficientesABC.Y > 0)
                    if (ptr3dCoeficientesABC.Y != 1)
                        equacaoGeral = String.Format("{0} + {1}y", equacaoGeral, ptr3dCoeficientesABC.Y);
                    else
                        equacaoGeral = String.Format("{0} + y", equacaoGeral);
                else if (ptr3dCoeficientesABC.Y < 0)
                    if (ptr3dCoeficientesABC.Y != -1)
                        equacaoGeral = String.Format("{0} - {1}y", equacaoGeral, System.Math.Abs(ptr3dCoeficientesABC.Y));
                    else
                        equacaoGeral = String.Format("{0} - y", equacaoGeral);
            }
            else
            {
                if (ptr3dCoeficientesABC.Y != 1)
                    equacaoGeral = String.Format("{0}y", ptr3dCoeficientesABC.Y);
                else
                    equacaoGeral = "y";
            }
            if (ptr3dCoeficientesABC.Z > 0)
                equacaoGeral = String.Format("{0} + {1}", equacaoGeral, ptr3dCoeficientesABC.Z);
            else if (ptr3dCoeficientesABC.Z < 0)
                equacaoGeral = String.Format("{0} - {1}", equacaoGeral, System.Math.Abs(ptr3dCoeficientesABC.Z));
            equacaoGeral = equacaoGeral + " = 0";
            return equacaoGeral;
        }

        /// <summary>
        /// The coefficient is 2·p rounded to four decimals, matching y² = 2p·x with the focus p/2
        /// from the vertex: p = 2, vertex (0, 0) and focus (1, 0) give "y² = 4x". The axis is
        /// horizontal when focus and vertex share Y, vertical when they share X.
        /// </summary>
        public static string StrEquacaoParabola(float p, PointF ptr2dFoco, PointF ptr2dVertice)
        {
            string equacao = "";
            String[] srtInfo = new String[3];
            float valor4p = 2 * p;
            srtInfo[0] = System.Math.Abs(ptr2dVertice.Y).ToString();
            srtInfo[1] = System.Math.Round(valor4p, 4).ToString();
            srtInfo[2] = System.Math.Abs(ptr2dVertice.X).ToString();
            // A coefficient of 1 is blanked, so it prints as x, and after the sign prefix below as
            // -x.
            if (srtInfo[1].Equals("1"))
                srtInfo[1] = "";
            // A focus left of the vertex here, or below it in the next branch, prefixes '-'. If
            // focus and vertex share neither coordinate, no branch runs and the empty template
            // yields an empty string.
            if (ptr2dFoco.Y == ptr2dVertice.Y)
            {
                if (ptr2dFoco.X < ptr2dVertice.X)
                    srtInfo[1] = String.Format("-{0}", srtInfo[1]);
                if (ptr2dVertice.X > 0)
                {
                    if (ptr2dVertice.Y > 0)
                        equacao = "(y - {0})² = {1}(x - {2})";
                    else if (ptr2dVertice.Y < 0)
                        equacao = "(y + {0})² = {1}(x - {2})";
                    else
                        equacao = "y² = {1}(x - {2})";
                }
                else if (ptr2dVertice.X < 0)
                {
                    if (ptr2dVertice.Y > 0)
                        equacao = "(y - {0})² = {1}(x + {2})";
                    else if (ptr2dVertice.Y < 0)
                        equacao = "(y + {0})² = {1}(x + {2})";
                    else
                        equacao = "y² = {1}(x + {2})";
                }
                else
                {
                    if (ptr2dVertice.Y > 0)
                        equacao = "(y - {0})² = {1}x";
                    else if (ptr2dVertice.Y < 0)
                        equacao = "(y + {0})² = {1}x";
                    else
                        equacao = "y² = {1}x";
                }
            }
            else if (ptr2dFoco.X == ptr2dVertice.X)
            {
                if (ptr2dFoco.Y < ptr2dVertice.Y)
                    srtInfo[1] = String.Format("-{0}", srtInfo[1]);

                if (ptr2dVertice.X > 0)
                {
                    if (ptr2dVertice.Y > 0)
                        equacao = "(x - {2})² = {1}(y - {0})";
                    else if (ptr2dVertice.Y < 0)
                        equacao = "(x - {2})² = {1}(y + {0})";
                    else
                        equacao = "(x - {2})² = {1}y";
                }
                else if (ptr2dVertice.X < 0)
                {
                    if (ptr2dVertice.Y > 0)
                        equacao = "(x + {2})² = {1}(y - {0})";
                    else if (ptr2dVertice.Y < 0)
                        equacao = "(x + {2})² = {1}(y + {0})";
                    else
                        equacao = "(x + {2})² = {1}y";
                }
                else
                {
                    if (ptr2dVertice.Y > 0)
                        equacao = "x² = {1}(y - {0})";
                    else if (ptr2dVertice.Y < 0)
                        equacao = "x² = {1}(y + {0})";
                    else
                        equacao = "x² = {1}y";
                }
            }

            return String.Format(equacao, srtInfo);
        }

        /// <summary>
        /// Slope ±1 prints as x or -x and a zero intercept is dropped; a zero slope prints just the
        /// intercept, so (0, 0) gives "y = 0" and (−1, 2.5) gives "y = -x + 2.5".
        /// </summary>
        public static string StrEquacaoReduzidaReta(PointF ptr2dCoefsAB)
        {
            float a, b;
            string equacao = "y =";
            a = ptr2dCoefsAB.X;
            b = ptr2dCoefsAB.Y;

            if (a != 0)
            {
                if (System.Math.Abs(a) != 1)
                    equacao = String.Format("{0} {1}x", equacao, a);
                else
                    if (a == 1)
                    equacao = String.Format("{0} x", equacao);
                else
                    equacao = String.Format("{0} -x", equacao);

                if (b > 0)
                    equacao = String.Format("{0} + {1}", equacao, b);
                else if (b < 0)
                    equacao = String.Format("{0} - {1}", equacao, System.Math.Abs(b));
            }
            else
                equacao = String.Format("{0} {1}", equacao, b);

            return equacao;
        }
    }
}
