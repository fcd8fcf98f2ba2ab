using System;

namespace QualaLor
{
    public struct NumeroComplexo
    {
        public float Real;
        public float Imag;

        public NumeroComplexo(float a, float b)
        {
            Real = a;
            Imag = b;
        }

        // Calcula o conjugado de um numero complexo

        static NumeroComplexo Conjugado(NumeroComplexo c)
        {
            return new NumeroComplexo(c.Real, -c.Imag);
        }
        // Calcula o modulo de um numero complexo
        static double Modulo(NumeroComplexo c)
        {
            return Math.Sqrt(Math.Pow(c.Real, 2) + Math.Pow(c.Imag, 2));
        }

        // Calcula o argumento de um numero complexo
        static double Argumento(NumeroComplexo c)
        {
            return Math.Atan2(c.Imag, c.Real);
        }
        // Converte um numero complexo na forma retangular para polar
        static NumeroComplexo FormaPolar(NumeroComplexo a)
        {
            float mod = (float)Modulo(a);
            return new NumeroComplexo(mod, (float)Argumento(a));

        }
        // Calcula a potencia n de um numero complexo
        static NumeroComplexo Potencia(NumeroComplexo c, int n)
        {
            float a = (float)Math.Pow(Modulo(c), n);
            float x = (float)Math.Cos(n * Argumento(c));
            float y = (float)Math.Sin(n * Argumento(c));
            return new NumeroComplexo(a * x, a * y);
        }



        // Overload para para adicao de dois numeros complexos

        public static NumeroComplexo operator +(NumeroComplexo e, NumeroComplexo d)
        {
            return new NumeroComplexo(
              e.Real + d.Real,
              e.Imag + d.Imag);
        }

        public static NumeroComplexo operator +(NumeroComplexo e, float d)
        {
            return new NumeroComplexo(e.Real + d, e.Imag);
        }

        public static NumeroComplexo operator +(float e, NumeroComplexo d)
        {
            return new NumeroComplexo(e + d.Real, d.Imag);
        }

        // Overload para para subtracao de dois numeros complexos

        public static NumeroComplexo operator -(NumeroComplexo e, NumeroComplexo d)
        {

            return new NumeroComplexo(e.Real - d.Real, e.Imag - d.Imag);
        }


        // Overload para multiplicacao de dois numeros complexos

        public static NumeroComplexo operator *(NumeroComplexo e, NumeroComplexo d)
        {
            float R = e.Real * d.Real - e.Imag * d.Imag;
            float I = e.Imag * d.Real + e.Real * d.Imag;

            return new NumeroComplexo(R, I);
        }


        public static NumeroComplexo operator *(NumeroComplexo e, float d)
        {
            return new NumeroComplexo(e.Real * d, e.Imag * d);
        }
        // Overload para divisao de dois numeros complexos
        public static NumeroComplexo operator /(NumeroComplexo num, NumeroComplexo den)
        {
            float R, I;


            float div = den.Real * den.Real + den.Imag * den.Imag;
            if (div == 0)
                throw (new ArgumentException("Divisão por zero!!!"));
            R = (num.Real * den.Real + num.Imag * den.Imag) / div;
            I = (num.Imag * den.Real - num.Real * den.Imag) / div;


            return new NumeroComplexo(R, I);
        }// op /


        public static NumeroComplexo operator /(NumeroComplexo e, int d)
        {
            if (d == 0)
                throw (new ArgumentException("Divisão por zero!!!"));
            return new NumeroComplexo(e.Real / d, e.Imag / d);
        }

    }// struct
   
}// namespace
