using System;
using System.Windows.Forms;

namespace QualaLor
{
    public struct VetorComplexo
    {
        public NumeroComplexo[] Vetor;

        // construtores
        public VetorComplexo(int comprimento)
        {
            Vetor = new NumeroComplexo[comprimento];
        }

        VetorComplexo(NumeroComplexo[] V)
        {
            Vetor = new NumeroComplexo[V.Length];
            try
            {
                Array.Copy(V, Vetor, V.Length);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        // Soma os vetores a e b e retorna um vetor com o resultado
        public static VetorComplexo operator +(VetorComplexo e, VetorComplexo d)
        {
            VetorComplexo r = new VetorComplexo(e.Vetor.Length);
            for (int i = 0; i < r.Vetor.Length; i++)
                r.Vetor[i] = e.Vetor[i] + d.Vetor[i];
            return r;
        }

        // Multilica os vetores a e b e retorna um vetor com o resultado
        public static VetorComplexo operator *(VetorComplexo e, VetorComplexo d)
        {
            VetorComplexo r = new VetorComplexo(e.Vetor.Length);
            for (int i = 0; i < r.Vetor.Length; i++)
                r.Vetor[i] = e.Vetor[i] * d.Vetor[i];
            return r;
        }
        // Operadores 

        // Atribiu a cada elemento de um vetor o valor do correspondente de outro vetor
        static void op_Assign(VetorComplexo e, VetorComplexo d)
        {
            Array.Copy(d.Vetor, e.Vetor, d.Vetor.Length);
        }
        // Atribui a cada elemento o valor i
        static void op_Assign(VetorComplexo e, int d)
        {
            for (int i = 0; i < e.Vetor.Length; i++)
            {
                e.Vetor[i].Real = d;
                e.Vetor[i].Imag = d;
            }
        }









    }// struct
}
