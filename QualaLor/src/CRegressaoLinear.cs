using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

namespace QualaLor
{
    public class CRegressaoLinear
    {
        public CRegressaoLinear()
        {
        }

        /// <summary>
        /// y=a.x+b
        /// </summary>
        /// <param name="a">Inclinação da reta</param>
        /// <param name="b">Coeficiente linear</param>
        public static float fRL(float a, float b, float x)
        {
            return a * x + b;
        }

        /// <summary>
        /// y=b*EXP(ax)
        /// </summary>
        /// <param name="a">Inclinação da reta</param>
        /// <param name="b">Coeficiente linear</param>
        public static float fRE(float a, float b, float x)
        {
            return (float)(b * Math.Exp(a * x));
        }

        /// <summary>
        /// y=b*X^a
        /// </summary>
        /// <param name="a">Inclinação da reta</param>
        /// <param name="b">Coeficiente linear</param>
        public static float fRP(float a, float b, float x)
        {
            return (float)(b * Math.Pow(x,a));
        }

        /// <summary>
        /// y=a.x+b
        /// </summary>
        /// <param name="ptrAB">Ponto com os valores de a e b</param>
        public static float fRLPT(PointF ptrAB, float x)
        {
            return ptrAB.X * x + ptrAB.Y;
        }

        /// <summary>
        /// y=b*EXP(ax)
        /// </summary>
        /// <param name="ptrAB">Ponto com os valores de a e b</param>
        public static float fREPT(PointF ptrAB, float x)
        {
            return (float)(ptrAB.Y * Math.Exp(ptrAB.X * x));
        }

        /// <summary>
        /// y=b*X^a
        /// </summary>
        /// <param name="ptrAB">Ponto com os valores de a e b</param>
        public static float fRPPT(PointF ptrAB, float x)
        {
            return (float)(ptrAB.Y * Math.Pow(x, ptrAB.X));
        }

        /// <summary>
        /// Cálculo da média(x) = sum(x)/n 
        /// Desvio do valor em relação a média v - media(x)
        /// Quadrado do desvio (v - media(x)) * (y - media(y))
        /// Média da soma dos quadrados do desvio
        /// Cálculo da inclinação da reta
        /// </summary>
        /// <param name="vt">Pontos reais a serem aproximados pela reta</param>
        /// <returns>Inclinação da reta</returns>
        public static float InclinacaoLinear(PointF[] vt)
        {
            int n = vt.Length;
            double x, y;
            double sx = 0, sy = 0, sxy = 0, sx2 = 0;
            for (int i = 0; i < n; i++)
            {
                x = vt[i].X;
                y = vt[i].Y;
                sx += x;
                sy += y;
                sxy += x * y;
                sx2 += x * x;
            }
            float a = (float)((n * sxy - sx * sy) / (n * sx2 - sx * sx));

            return a;
        }

        /// <summary>
        /// Cálculo da média(x) = sum(x)/n 
        /// Desvio do valor em relação a média v - media(x)
        /// Quadrado do desvio (v - media(x)) * (y - media(y))
        /// Média da soma dos quadrados do desvio
        /// Cálculo da inclinação da reta
        /// </summary>
        /// <param name="vt">Pontos reais a serem aproximados pela reta</param>
        /// <returns>Inclinação da reta</returns>
        public static float InclinacaoLinear(vtptreal2D vt)
        {
            return InclinacaoLinear(vt.VTPTR2D);
        }

        /// <summary>
        /// Cálculo das médias 
        /// Cálculo da interceptação da reta
        /// </summary>
        /// <param name="vt">Lista de pontos</param>
        /// <returns>Interceptação da reta</returns>
        public static float IntercepcaoLinear(PointF[] vt)
        {
            float mx = 0, my = 0;

            int n = vt.Length;
            for (int i = 0; i < n; i++)
            {
                mx += vt[i].X;
                my += vt[i].Y;
            }
            mx /= n;
            my /= n;

            float a = CRegressaoLinear.InclinacaoLinear(vt);
            float b = my - a * mx;

            return b;
        }

        /// <summary>
        /// Cálculo das médias 
        /// Cálculo da interceptação da reta
        /// </summary>
        /// <param name="vt">Lista de pontos</param>
        /// <returns>Interceptação da reta</returns>
        public static float IntercepcaoLinear(vtptreal2D vt)
        {
            return IntercepcaoLinear(vt.VTPTR2D);
        }

        /// <summary>
        /// Cálculo das médias 
        /// Desvio do valor em relação a média v - media(x)
        /// Soma dos quadrados do desvio
        /// Cálculo da correlação da reta
        /// </summary>
        /// <param name="vt">Dados para calcular a inclinação da reta</param>
        /// <returns>Correlação da reta</returns>
        public static float CorrelacaoLinear(PointF[] vt)
        {
            float mx = 0, my = 0;
            int i, n;

            n = vt.Length;
            for (i = 0; i < n; i++)
            {
                mx += vt[i].X;
                my += vt[i].Y;
            }
            float x = mx / n;
            float y = my / n;

            mx = my = 0;
            for (i = 0; i < n; i++)
            {
                mx += (float)Math.Pow((vt[i].X - x), 2);
                my += (float)Math.Pow((vt[i].Y - y), 2);
            }
            float a = CRegressaoLinear.InclinacaoLinear(vt);
            float r = (float)(a * Math.Sqrt(mx / my));

            return r;
        }

        /// <summary>
        /// Cálculo das médias 
        /// Desvio do valor em relação a média v - media(x)
        /// Soma dos quadrados do desvio
        /// Cálculo da correlação da reta
        /// </summary>
        /// <param name="vt">Dados para calcular a inclinação da reta</param>
        /// <returns>Correlação da reta</returns>
        public static float CorrelacaoLinear(vtptreal2D vt)
        {
            return CorrelacaoLinear(vt.VTPTR2D);
        }

        /// <summary>
        /// Calcula o desvio dos dados em relação a reta
        /// </summary>
        /// <param name="vt">Lista de pontos</param>
        /// <returns>sigma</returns>
        public static double DesvioPadrao(vtptreal2D vt)
        {
            double soma = 0;

            // Calcula a inclinação e a intercepção da reta
            float a = InclinacaoLinear(vt);
            float b = IntercepcaoLinear(vt);

            for (int i = 0; i < vt.VTPTR2D.Length; i++)
                soma = soma + Math.Pow((vt.VTPTR2D[i].Y - b - a * vt.VTPTR2D[i].X), 2);

            soma = Math.Sqrt((double)(soma / ((double)vt.VTPTR2D.Length - 2)));

            return soma;
        }

        public static double[] AjusteReta(double[] vtrx, double[] vtry)
        {
            vtptreal2D vt = new vtptreal2D(vtrx, vtry);
            double a, b, c, sigma;

            // Calcula a inclinação
            a = InclinacaoLinear(vt);

            // Calcula a interceção
            b = IntercepcaoLinear(vt);

            // Calcula a correlação
            c = CorrelacaoLinear(vt);

            // Cálculo do desvio em relação a reta
            sigma = DesvioPadrao(vt);

            return new double[] { b, a, c, sigma };
        }

        public delegate double FuncaoDeModelagem(double x);

        public static VectorR RegressaoLinear(
            double[] vtrx,
            double[] vtry,
            FuncaoDeModelagem[] vf,
            out double sigma)
        {
            int nfuncoes = vf.Length;
            MatrixR mat = new MatrixR(nfuncoes, nfuncoes);
            VectorR vet = new VectorR(nfuncoes);
            int ndados = vtrx.Length;

            // Zera o vetor
            for (int i = 0; i < nfuncoes; i++)
            {
                vet[i] = 0;
                for (int n = 0; n < ndados; n++)
                    vet[i] = vet[i] + vf[i](vtrx[n]) * vtry[n];
            }

            // Monta a matriz de cálculo
            for (int j = 0; j < nfuncoes; j++)
                for (int i = 0; i < nfuncoes; i++)
                {
                    mat[j, i] = 0;
                    for (int n = 0; n < ndados; n++)
                        mat[j, i] = mat[j, i] + vf[j](vtrx[n]) * vf[i](vtrx[n]);
                }

            LinearSystem sistema = new LinearSystem();
            VectorR a = sistema.GaussJordan(mat, vet);

            // Cálculo do sigma
            double soma = 0;
            for (int n = 0; n < ndados; n++)
            {
                double y = 0;
                for (int i = 0; i < nfuncoes; i++)
                    y = y + a[i] * vf[i](vtrx[n]);
                soma = soma + Math.Pow(vtry[n] - y, 2);
            }
            sigma = Math.Sqrt(soma / (ndados - nfuncoes));

            return a;
        }

        public static VectorR AjustePolinomial(
            double[] vtrx,
            double[] vtry,
            int grauPolinomio,
            out double sigma)
        {
            int nfuncoes = grauPolinomio + 1;
            MatrixR mat = new MatrixR(nfuncoes, nfuncoes);
            VectorR vet = new VectorR(nfuncoes);
            int ndados = vtrx.Length;
            double x;

            // Zera o vetor
            for (int i = 0; i < nfuncoes; i++)
            {
                vet[i] = 0;
                for (int n = 0; n < ndados; n++)
                {
                    x = vtrx[n];
                    vet[i] = vet[i] + Math.Pow(x,i) * vtry[n];
                }
            }

            // Monta a matriz de cálculo
            for (int j = 0; j < nfuncoes; j++)
                for (int i = 0; i < nfuncoes; i++)
                {
                    mat[j, i] = 0;
                    for (int n = 0; n < ndados; n++)
                    {
                        x = vtrx[n];
                        mat[j, i] = mat[j, i] + Math.Pow(x, j + i);
                    }
                }

            LinearSystem sistema = new LinearSystem();
            VectorR a = sistema.GaussJordan(mat, vet);

            // Cálculo do sigma
            double soma = 0;
            double y;
            for (int n = 0; n < ndados; n++)
            {
                y = 0;
                x = vtrx[n];
                for (int i = 0; i < nfuncoes; i++)
                    y = y + a[i] * Math.Pow(x,i);
                soma = soma + Math.Pow(vtry[n] - y, 2);
            }
            sigma = Math.Sqrt(soma / (ndados - nfuncoes));

            return a;
        }
        
        public static VectorR AjustePolinomial(
            PointF []vtptr2dXY,
            int grauPolinomio,
            out double sigma)
        {
            double[] vtrx = new double[vtptr2dXY.Length];
            double[] vtry = new double[vtptr2dXY.Length];
            for (int i = 0; i < vtrx.Length; i++)
            {
                vtrx[i]= vtptr2dXY[i].X;
                vtry[i] = vtptr2dXY[i].Y;
            }
            return AjustePolinomial(vtrx, vtry, grauPolinomio, out sigma);
        }

        public static VectorR AjustePolinomial(
            vtptreal2D vtptr2dXY,
            int grauPolinomio,
            out double sigma)
        {
            return AjustePolinomial(vtptr2dXY.VTPTR2D, grauPolinomio, out sigma);
        }

        /// <summary>
        /// Cálculo da média(x) = sum(x)/n 
        /// Desvio do valor em relação a média v - media(x)
        /// Quadrado do desvio (v - media(x)) * (log(y) - media(log(y)))
        /// Média da soma dos quadrados do desvio
        /// Cálculo da inclinação da reta
        /// </summary>
        /// <param name="vt">Pontos reais a serem aproximados pela reta</param>
        /// <returns>Inclinação da reta</returns>
        public static float InclinacaoExponencial(PointF[] vt)
        {
            int n = vt.Length;
            float x, y;
            float sx = 0, sy = 0, sxy = 0, sx2 = 0;
            for (int i = 0; i < n; i++)
            {
                x = vt[i].X;
                y = (float)Math.Log((double)(vt[i].Y));
                sx += x;
                sy += y;
                sxy += x * y;
                sx2 += x * x;
            }
            float a = (n * sxy - sx * sy) / (n * sx2 - sx * sx);

            return a;
        }

        /// <summary>
        /// Cálculo da média(x) = sum(x)/n 
        /// Desvio do valor em relação a média v - media(x)
        /// Quadrado do desvio (v - media(x)) * (log(y) - media(log(y)))
        /// Média da soma dos quadrados do desvio
        /// Cálculo da inclinação da reta
        /// </summary>
        /// <param name="vt">Pontos reais a serem aproximados pela reta</param>
        /// <returns>Inclinação da reta</returns>
        public static float InclinacaoExponencial(vtptreal2D vt)
        {
            return InclinacaoExponencial(vt.VTPTR2D);
        }

        /// <summary>
        /// Cálculo das médias 
        /// Cálculo da interceptação da reta
        /// </summary>
        /// <param name="vt">Lista de pontos</param>
        /// <returns>Interceptação da reta</returns>
        public static float IntercepcaoExponencial(PointF[] vt)
        {
            float mx = 0, my = 0;

            int n = vt.Length;
            for (int i = 0; i < n; i++)
            {
                mx += vt[i].X;
                my += (float)Math.Log((double)(vt[i].Y));
            }
            mx /= n;
            my /= n;

            float a = CRegressaoLinear.InclinacaoExponencial(vt);
            float b = (float)Math.Exp(my - a * mx);

            return b;
        }

        /// <summary>
        /// Cálculo das médias 
        /// Cálculo da interceptação da reta
        /// </summary>
        /// <param name="vt">Lista de pontos</param>
        /// <returns>Interceptação da reta</returns>
        public static float IntercepcaoExponencial(vtptreal2D vt)
        {
            return IntercepcaoExponencial(vt.VTPTR2D);
        }

        /// <summary>
        /// Cálculo das médias 
        /// Desvio do valor em relação a média (x - mediax) * (log(y) - mediay)
        /// Soma dos quadrados do desvio
        /// Cálculo da correlação da reta
        /// </summary>
        /// <param name="vt">Dados para calcular a inclinação da reta</param>
        /// <returns>Correlação da reta</returns>
        public static float CorrelacaoExponencial(PointF[] vt)
        {
            float mx = 0, my = 0;
            int i, n;
            float x, y;

            n = vt.Length;
            for (i = 0; i < n; i++)
            {
                x = vt[i].X;
                y = (float)Math.Log((double)(vt[i].Y));
                mx += x;
                my += y;
            }
            float xm = mx / n;
            float ym = my / n;

            mx = my = 0;
            for (i = 0; i < n; i++)
            {
                x = vt[i].X;
                y = (float)Math.Log((double)(vt[i].Y));
                mx += (float)Math.Pow((x - xm), 2);
                my += (float)Math.Pow((y - ym), 2);
            }
            float a = CRegressaoLinear.InclinacaoExponencial(vt);
            float r = (float)(a * Math.Sqrt(mx / my));

            return r;
        }

        /// <summary>
        /// Cálculo das médias 
        /// Desvio do valor em relação a média  (x - mediax) * (log(y) - mediay)
        /// Soma dos quadrados do desvio
        /// Cálculo da correlação da reta
        /// </summary>
        /// <param name="vt">Dados para calcular a inclinação da reta</param>
        /// <returns>Correlação da reta</returns>
        public static float CorrelacaoExponencial(vtptreal2D vt)
        {
            return CorrelacaoExponencial(vt.VTPTR2D);
        }

        /// <summary>
        /// Cálculo da média(x) = sum(x)/n 
        /// Desvio do valor em relação a média v - media(x)
        /// Quadrado do desvio (v - media(x)) * (log(y) - media(log(y)))
        /// Média da soma dos quadrados do desvio
        /// Cálculo da inclinação da reta
        /// </summary>
        /// <param name="vt">Pontos reais a serem aproximados pela reta</param>
        /// <returns>Inclinação da reta</returns>
        public static float InclinacaoPotencial(PointF[] vt)
        {
            int n = vt.Length;
            float x, y;
            float sx = 0, sy = 0, sxy = 0, sx2 = 0;
            for (int i = 0; i < n; i++)
            {
                x = (float)Math.Log10((double)(vt[i].X));
                y = (float)Math.Log10((double)(vt[i].Y));
                sx += x;
                sy += y;
                sxy += x * y;
                sx2 += x * x;
            }
            float a = (n * sxy - sx * sy) / (n * sx2 - sx * sx);

            return a;
        }

        /// <summary>
        /// Cálculo da média(x) = sum(x)/n 
        /// Desvio do valor em relação a média v - media(x)
        /// Quadrado do desvio (v - media(x)) * (log(y) - media(log(y)))
        /// Média da soma dos quadrados do desvio
        /// Cálculo da inclinação da reta
        /// </summary>
        /// <param name="vt">Pontos reais a serem aproximados pela reta</param>
        /// <returns>Inclinação da reta</returns>
        public static float InclinacaoPotencial(vtptreal2D vt)
        {
            return InclinacaoPotencial(vt.VTPTR2D);
        }

        /// <summary>
        /// Cálculo das médias 
        /// Cálculo da interceptação da reta
        /// </summary>
        /// <param name="vt">Lista de pontos</param>
        /// <returns>Interceptação da reta</returns>
        public static float IntercepcaoPotencial(PointF[] vt)
        {
            float mx = 0, my = 0;
            float x, y;

            int n = vt.Length;
            for (int i = 0; i < n; i++)
            {
                x = (float)Math.Log10((double)(vt[i].X));
                y = (float)Math.Log10((double)(vt[i].Y));
                mx += x;
                my += y;
            }
            mx /= n;
            my /= n;

            float a = CRegressaoLinear.InclinacaoPotencial(vt);
            float b = (float)Math.Pow(10.0, (my - a * mx));

            return b;
        }

        /// <summary>
        /// Cálculo das médias 
        /// Cálculo da interceptação da reta
        /// </summary>
        /// <param name="vt">Lista de pontos</param>
        /// <returns>Interceptação da reta</returns>
        public static float IntercepcaoPotencial(vtptreal2D vt)
        {
            return IntercepcaoPotencial(vt.VTPTR2D);
        }

        /// <summary>
        /// Cálculo das médias 
        /// Desvio do valor em relação a média  (x - mediax) * (log(y) - mediay)
        /// Soma dos quadrados do desvio
        /// Cálculo da correlação da reta
        /// </summary>
        /// <param name="vt">Dados para calcular a inclinação da reta</param>
        /// <returns>Correlação da reta</returns>
        public static float CorrelacaoPotencial(PointF[] vt)
        {
            float mx = 0, my = 0;
            int i, n;
            float x, y;

            n = vt.Length;
            for (i = 0; i < n; i++)
            {
                x = (float)Math.Log10((double)(vt[i].X));
                y = (float)Math.Log10((double)(vt[i].Y));
                mx += x;
                my += y;
            }
            float xm = mx / n;
            float ym = my / n;

            mx = my = 0;
            for (i = 0; i < n; i++)
            {
                x = (float)Math.Log10((double)(vt[i].X));
                y = (float)Math.Log10((double)(vt[i].Y));
                mx += (float)Math.Pow((x - xm), 2);
                my += (float)Math.Pow((y - ym), 2);
            }
            float a = CRegressaoLinear.InclinacaoPotencial(vt);
            float r = (float)(a * Math.Sqrt(mx / my));

            return r;
        }

        /// <summary>
        /// Cálculo das médias 
        /// Desvio do valor em relação a média  (x - mediax) * (log(y) - mediay)
        /// Soma dos quadrados do desvio
        /// Cálculo da correlação da reta
        /// </summary>
        /// <param name="vt">Dados para calcular a inclinação da reta</param>
        /// <returns>Correlação da reta</returns>
        public static float CorrelacaoPotencial(vtptreal2D vt)
        {
            return CorrelacaoPotencial(vt.VTPTR2D);
        }

    }
}
