/*
 * Stores a three-dimensional array of NumeroComplexo indexed by slice, row and column, and
 * combines two such arrays cell by cell. The + and * operators check that all three extents agree.
 * They then allocate a new result through the sized constructor and fill it with triple loops,
 * leaving both operands untouched. The public op_Assign helpers write straight into the array held
 * by their first argument, which any copy of that struct shares.
 */
using System;

namespace QualaLor
{
    public struct MatrizComplexa3D
    {
        public NumeroComplexo[, ,] Mt3D;
        public MatrizComplexa3D(int fatias, int linhas, int colunas)
        {
            Mt3D = new NumeroComplexo[fatias, linhas, colunas];
            if (Mt3D == null)
                throw new ArgumentException("Memória insuficiente");
        }
        /// <summary>
        /// Makes an independent copy. Array.Copy walks M in row-major order, last index fastest,
        /// into a new array with the same three extents.
        /// </summary>
        public MatrizComplexa3D(NumeroComplexo[,,] M)
        {
            Mt3D = new NumeroComplexo[M.GetLength(0), M.GetLength(1), M.GetLength(2)];
            if (Mt3D == null) throw new Exception("Memória insuficiente");
            Array.Copy(M, Mt3D, M.Length);
        }

        public static MatrizComplexa3D operator +(MatrizComplexa3D e, MatrizComplexa3D d)
        {
            // All three extents must agree, so a 2x4x4 and a 2x4x5 throw an ArgumentException
            // before anything is allocated.
            if (e.Mt3D.GetLength(0) != d.Mt3D.GetLength(0) || e.Mt3D.GetLength(1) != d.Mt3D.GetLength(1)
                || e.Mt3D.GetLength(2) != d.Mt3D.GetLength(2))
                throw new ArgumentException("as matrizes devem ter dimensões iguais!!!");
            MatrizComplexa3D result = new MatrizComplexa3D(e.Mt3D.GetLength(0), e.Mt3D.GetLength(1), e.Mt3D.GetLength(2));
            for (int i = 0; i < result.Mt3D.GetLength(0); i++)
            {
                for (int j = 0; j < result.Mt3D.GetLength(1); j++)
                {
                    for (int k = 0; k < result.Mt3D.GetLength(2); k++)
                        result.Mt3D[i, j, k] = e.Mt3D[i, j, k] + d.Mt3D[i, j, k];
                }
            }
            return result;
        }//operator +
        public static MatrizComplexa3D operator *(MatrizComplexa3D e, MatrizComplexa3D d)
        {
            if (e.Mt3D.GetLength(0) != d.Mt3D.GetLength(0) || e.Mt3D.GetLength(1) != d.Mt3D.GetLength(1)
                || e.Mt3D.GetLength(2) != d.Mt3D.GetLength(2))
                throw new ArgumentException("as matrizes devem ter dimensões iguais!!!");
            // Uses the same checks and layout as +, but each cell gets the product of the two
            // matching cells, not a tensor or matrix product.
            MatrizComplexa3D result = new MatrizComplexa3D(e.Mt3D.GetLength(0), e.Mt3D.GetLength(1), e.Mt3D.GetLength(2));
            for (int i = 0; i < result.Mt3D.GetLength(0); i++)
            {
                for (int j = 0; j < result.Mt3D.GetLength(1); j++)
                {
                    for (int k = 0; k < result.Mt3D.GetLength(2); k++)
                        result.Mt3D[i, j, k] = e.Mt3D[i, j, k] * d.Mt3D[i, j, k];
                }
            }
            return result;
        }//operator *
        // Operadores

        // Copia os elementos de uma matriz na outra
        public static void op_Assign(MatrizComplexa3D e, MatrizComplexa3D d)
        {
            if (e.Mt3D.GetLength(0) != d.Mt3D.GetLength(0) || e.Mt3D.GetLength(1) != d.Mt3D.GetLength(1)
                || e.Mt3D.GetLength(2) != d.Mt3D.GetLength(2))
                throw new ArgumentException("as matrizes devem ter dimensões iguais!!!");
            // After the check the lengths are equal, so the whole of d replaces e's cells in the
            // same order.
            Array.Copy(d.Mt3D, e.Mt3D, d.Mt3D.Length);
        }

        // Atribui o valor de d a todos os elementos das matriz
        public static void op_Assign(MatrizComplexa3D e, int d)
        {
            for (int j = 0; j < e.Mt3D.GetLength(0); j++)
            {
                for (int k = 0; k < e.Mt3D.GetLength(1); k++)
                {
                    for (int l = 0; l < e.Mt3D.GetLength(2); l++)
                    {
                        // The real and imaginary parts both receive d, so every cell becomes d +
                        // di.
                        e.Mt3D[j, k, l].Real = d;
                        e.Mt3D[j, k, l].Imag = d;
                    }
                }
            }
        }
    }
}
