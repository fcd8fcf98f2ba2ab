/*
 * Holds a two-dimensional array of NumeroComplexo values and combines two such matrices cell by
 * cell. Both operators first require equal row and column counts. They then fill a newly allocated
 * result, so neither operand changes. The op_Assign helpers instead write into the array held by
 * their first argument. Because the struct only holds an array reference, copies of a
 * MatrizComplexa share the same cells.
 */
using System;
using System.Windows.Forms;

namespace QualaLor
{
    public struct MatrizComplexa
    {
        public NumeroComplexo[,] Matriz;
        public MatrizComplexa(int linhas, int colunas)
        {
            Matriz = new NumeroComplexo[linhas, colunas];
        }

        /// <summary>
        /// Allocates an array of M's shape and copies M into it in row-major order, so the new
        /// matrix does not share cells with M. If the copy throws, the message is shown in a dialog
        /// and the matrix keeps its allocated but unfilled cells.
        /// </summary>
        MatrizComplexa(NumeroComplexo[,] M)
        {
            Matriz = new NumeroComplexo[M.GetLength(0), M.GetLength(1)];
            try
            {
                Array.Copy(M, Matriz, M.Length);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        // Overload
        // Soma as matrizes e retorna uma matriz com o resultado
        public static MatrizComplexa operator +(MatrizComplexa e, MatrizComplexa d)
        {
            // Both dimensions must match, so a 2x3 plus a 3x2 throws even though both hold six
            // cells.
            if (e.Matriz.GetLength(0) != d.Matriz.GetLength(0) || e.Matriz.GetLength(1) != d.Matriz.GetLength(1))
                throw new ArgumentException("as matrizes devem ter dimensões iguais!!!");
            MatrizComplexa result = new MatrizComplexa(e.Matriz.GetLength(0), e.Matriz.GetLength(1));
            for (int i = 0; i < result.Matriz.GetLength(0); i++)
            {
                for (int j = 0; j < result.Matriz.GetLength(1); j++)
                    result.Matriz[i, j] = e.Matriz[i, j] + d.Matriz[i, j];
            }
            return result;
        }

        // Multilica as matrizes elemento a elemento e retorna uma matriz com o resultado
        public static MatrizComplexa operator *(MatrizComplexa e, MatrizComplexa d)
        {
            if (e.Matriz.GetLength(0) != d.Matriz.GetLength(0) || e.Matriz.GetLength(1) != d.Matriz.GetLength(1))
                throw new ArgumentException("as matrizes devem ter dimensões iguais!!!");
            MatrizComplexa result = new MatrizComplexa(e.Matriz.GetLength(0), e.Matriz.GetLength(1));
            // Each result cell is the product of the two cells at the same position, using
            // NumeroComplexo's own operator, not the row-by-column matrix product.
            for (int i = 0; i < result.Matriz.GetLength(0); i++)
            {
                for (int j = 0; j < result.Matriz.GetLength(1); j++)
                    result.Matriz[i, j] = e.Matriz[i, j] * d.Matriz[i, j];
            }

            return result;

        }// *

        // Operadores
        // Copia os elementos de uma matriz d na outra matriz e
        static void op_Assign(MatrizComplexa e, MatrizComplexa d)
        {
            if (e.Matriz.GetLength(0) != d.Matriz.GetLength(0) || e.Matriz.GetLength(1) != d.Matriz.GetLength(1))
                throw new ArgumentException("as matrizes devem ter dimensões iguais!!!");
            // e arrives by value, but its Matriz is the same array the caller holds, so copying
            // into it changes the caller's matrix.
            Array.Copy(d.Matriz, e.Matriz, d.Matriz.Length);
        }
        // Atribui o valor de d a todos os elementos da matriz
        static void op_Assign(MatrizComplexa e, int d)
        {
            for (int j = 0; j < e.Matriz.GetLength(0); j++)
            {
                for (int k = 0; k < e.Matriz.GetLength(1); k++)
                {
                    // The real and imaginary parts both get d, so d = 2 makes every cell 2 + 2i
                    // rather than 2.
                    e.Matriz[j, k].Real = d;
                    e.Matriz[j, k].Imag = d;
                }
            }
        }
    }
}
