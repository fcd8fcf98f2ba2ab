/*
 * Computes radix-2 fast Fourier transforms of complex vectors and builds 2-D and 3-D transforms
 * and log-scaled magnitude spectra on top of them. Each multidimensional routine fills a twiddle
 * table W of powers of e^(∓2πi/N) by repeated complex multiplication. It then runs FFT or IFFT
 * along each axis in turn, copying every line into a fresh VetorComplexo and back. Forward results
 * are shifted so that the zero frequency sits at the half-size index of each axis, and the inverse
 * routines undo that shift. The Real variants pack pairs of real samples into one complex vector
 * of half the length and rebuild the rest of the spectrum by conjugate symmetry.
 */
using System;

namespace QualaLor
{
    /// <summary>
    /// Holds only static methods; an instance carries no state.
    /// </summary>
    public class Fourier
    {
        // construtores vazios
        public Fourier() { }

        // Função que rotaciona os bits de um número n na FFT
        public static int logfourier2(int n)
        {
            // Zero or negative sizes throw here, so Potencia2 throws for them too.
            if (n <= 0) throw new Exception("Em logfourier2(n) n não pode ser <= 0");
            // Counting the bits of n-1 gives the ceiling of log2(n). For example, n = 8 gives 7 =
            // 111b and so 3, n = 5 gives 4 = 100b and so 3, and n = 1 gives 0.
            n--;
            int cont = 0;
            while (n != 0)
            {
                cont++;
                n >>= 1;
            }
            return cont;
        }

        // função que retorna true se n for potência de 2, false caso contrário
        public static bool Potencia2(int n)
        {
            // n is a power of two exactly when rounding its logarithm up changes nothing. So 8
            // gives 2^3 = 8 and true, 6 gives 2^3 = 8 and false, and 1 gives 2^0 = 1 and true.
            double aux = Math.Pow(2, logfourier2(n));
            if (aux == n) return true;
            else return false;
        }

        // Função para calcular a FFT unidimensional real
        public static VetorComplexo FFT(VetorComplexo VtIn, VetorComplexo W)
        {
            // número de elementos do vetor de entrada
            int N = VtIn.Vetor.Length;
            // checagem se o ponteiro de entrada não está vazio
            if (VtIn.Vetor == null) throw new Exception("Vetor de entrada vazio");
            // checagem se o ponteiro de entrada é uma potência-de-dois (pré-requisito do FFT)
            if (!Potencia2(N)) throw new Exception("Vetor de entrada não é potência-de-dois");

            // numbits is the number of butterfly stages, for example 3 for N = 8. N = 1 has no
            // stages and N = 2 has one with no twiddles.
            int numbits = logfourier2(N);

            // Vtr starts as VtIn. The stages rewrite the elements of Vtr.Vetor in place, and Vtr
            // is returned.
            VetorComplexo Vtr = VtIn;
            // diff is the distance between butterfly partners and halves each stage, from N/2 down
            // to 1. slices counts the independent blocks and doubles each stage.
            int diff = N, slices = 1;
            for (int i = 0; i < numbits; i++)
            {
                diff /= 2;
                // Offset 0 of each block needs the twiddle w^0 = 1, so these butterflies skip the
                // multiplication. The sum stays at j and the difference goes to j + diff.
                for (int j = 0; j < N; j += 2 * diff)
                {
                    NumeroComplexo aux = Vtr.Vetor[j] + Vtr.Vetor[j + diff];
                    Vtr.Vetor[j + diff] = Vtr.Vetor[j] - Vtr.Vetor[j + diff];
                    Vtr.Vetor[j] = aux;
                }

                // Offset k in a stage with slices = s needs w^(k*s), and W[m] holds w^(m+1), so
                // the index starts at s-1 and grows by s. With N = 8, the first stage reads W[0],
                // W[1] and W[2], and the second (s = 2) reads only W[1]. W therefore needs N/2 - 1
                // entries.
                int cont = slices - 1;
                for (int k = 1; k < diff; k++)
                {
                    // pre is shared by every block at offset k in this stage, so it is read once
                    // outside the inner loop.
                    NumeroComplexo pre = W.Vetor[cont];
                    for (int j = k; j < N; j += 2 * diff)
                    {
                        NumeroComplexo aux = Vtr.Vetor[j] + Vtr.Vetor[j + diff];
                        NumeroComplexo tmp = Vtr.Vetor[j] - Vtr.Vetor[j + diff];
                        // Decimation in frequency: the pair's difference is multiplied by the
                        // twiddle after the subtraction, and the sum is left unrotated.
                        Vtr.Vetor[j + diff] = tmp * pre;
                        Vtr.Vetor[j] = aux;
                    }
                    cont += slices;
                }
                slices *= 2;
            }

            // The stages leave the results in bit-reversed order. jj steps through the
            // bit-reversed value of k by a reversed binary increment, clearing high bits from the
            // top until it finds a clear one. For N = 8 this swaps positions 1 and 4 and positions
            // 3 and 6.
            int jj = 0;
            for (int k = 1; k < N - 1; k++)
            {
                int aux = N / 2;
                while (aux <= jj) { jj -= aux; aux /= 2; }
                jj += aux;
                // Swapping only when k < jj keeps each pair from being swapped back. 0 and N-1 are
                // their own reversal, which is why k runs from 1 to N-2.
                if (k < jj)
                {
                    NumeroComplexo troca = Vtr.Vetor[jj];
                    Vtr.Vetor[jj] = Vtr.Vetor[k];
                    Vtr.Vetor[k] = troca;
                }
            }

            return Vtr;
        }

        // Função para calcular a FFT inversa UNIDIMENSIONAL
        public static VetorComplexo IFFT(VetorComplexo VtIn, VetorComplexo W)
        {
            // número de elementos do vetor de entrada
            int N = VtIn.Vetor.Length;
            // checagem se o ponteiro de entrada não está vazio
            if (VtIn.Vetor == null) throw new Exception("Vetor de entrada vazio");
            // checagem se o ponteiro de entrada é uma potência-de-dois (pré-requisito do FFT)
            if (!Potencia2(N)) throw new Exception("Vetor de entrada não é potência-de-dois");

            // The butterflies and reordering are identical to FFT. The inverse direction comes
            // only from W, which the inverse callers fill with positive sine, plus the division by
            // N at the end.
            int numbits = logfourier2(N);

            VetorComplexo Vtr = VtIn;
            int diff = N, slices = 1;
            for (int i = 0; i < numbits; i++)
            {
                diff /= 2;
                for (int j = 0; j < N; j += 2 * diff)
                {
                    NumeroComplexo aux = Vtr.Vetor[j] + Vtr.Vetor[j + diff];
                    Vtr.Vetor[j + diff] = Vtr.Vetor[j] - Vtr.Vetor[j + diff];
                    Vtr.Vetor[j] = aux;
                }

                int cont = slices - 1;
                for (int k = 1; k < diff; k++)
                {
                    NumeroComplexo pre = W.Vetor[cont];
                    for (int j = k; j < N; j += 2 * diff)
                    {
                        NumeroComplexo aux = Vtr.Vetor[j] + Vtr.Vetor[j + diff];
                        NumeroComplexo tmp = Vtr.Vetor[j] - Vtr.Vetor[j + diff];
                        Vtr.Vetor[j + diff] = tmp * pre;
                        Vtr.Vetor[j] = aux;
                    }
                    cont += slices;
                }
                slices *= 2;
            }

            int jj = 0;
            for (int k = 1; k < N - 1; k++)
            {
                int aux = N / 2;
                while (aux <= jj) { jj -= aux; aux /= 2; }
                jj += aux;
                if (k < jj)
                {
                    NumeroComplexo troca = Vtr.Vetor[jj];
                    Vtr.Vetor[jj] = Vtr.Vetor[k];
                    Vtr.Vetor[k] = troca;
                }
            }

            // Divide cada elemento do Vetor de entrada por N (tamanho do vetor de entrada)
            // para realmente transformar o vetor de entrada na transformada inversa de Fourier.
            for (int i = 0; i < N; i++)
                Vtr.Vetor[i] = Vtr.Vetor[i] / N;

            return Vtr;
        }

        // Função para calcular a FFT bidimensional
        public static MatrizComplexa FFT2D(mtreal MtIn)
        {
            // número de linhas e colunas das matrizes de entrada
            int numlin = MtIn.MTR.GetLength(0);
            int numcol = MtIn.MTR.GetLength(1);

            // metade do número de linhas e colunas
            int nlin2 = numlin >> 1; // Números de colunas e linhas
            // Half of each size; these set the twiddle angles and the quadrant offset of the final
            // shift.
            int ncol2 = numcol >> 1;

            int i, j;

            // mtout receives the unshifted spectrum: first each column is transformed, then each
            // row.
            MatrizComplexa mtout = new MatrizComplexa(numlin, numcol);
            // Twiddles for the column transforms: nlin2 - 1 entries, the count FFT reads for
            // length numlin.
            VetorComplexo auxvetor = new VetorComplexo(nlin2 - 1);

            // Iteração para criar o conjunto de W (tabela de seno e cosseno)
            double theta = Math.PI / nlin2;
            // The table is built by rotation. wr + i*wi starts at e^(-i*theta) and each step
            // multiplies it by that same value, so entry m holds e^(-i*(m+1)*theta) with theta =
            // 2π/numlin. For numlin = 8 the entries are e^(-iπ/4), e^(-iπ/2) and e^(-i3π/4). The
            // negative sine makes this a forward transform.
            double wr = Math.Cos(theta);
            double wrx = wr;
            double wi = -Math.Sin(theta);
            double wix = wi;
            for (i = 0; i < nlin2 - 1; i++)
            {
                auxvetor.Vetor[i].Real = (float)wr;
                auxvetor.Vetor[i].Imag = (float)wi;
                // The products are kept in double and only the stored copy is rounded to float, so
                // errors along the table grow at double precision.
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            // Iteração para salvar a transformada parcial de Fourier em cada linha
            for (i = 0; i < numcol; i++)
            {
                // Each column's samples become the real parts of a fresh vector, which is
                // transformed and copied back into column i of mtout.
                VetorComplexo auxvetor1 = new VetorComplexo(numlin);
                for (j = 0; j < numlin; j++)
                    auxvetor1.Vetor[j].Real = MtIn.MTR[j, i];

                // Faz a transformada unidimensional de Fourier passando como parâmetro auxvetor que contém a tabela SennCoss
                auxvetor1 = FFT(auxvetor1, auxvetor);

                // Armazena o resultado do fourier parcial
                for (j = 0; j < numlin; j++)
                    mtout.Matriz[j, i] = auxvetor1.Vetor[j];
            }

            // Second table, for the row transforms of length numcol.
            VetorComplexo auxvetor2 = new VetorComplexo(ncol2 - 1);

            // Iteração para criar o conjunto de W (tabela de seno e cosseno)
            theta = Math.PI / ncol2;
            wr = Math.Cos(theta);
            wrx = wr;
            wi = -Math.Sin(theta);
            wix = wi;
            for (i = 0; i < ncol2 - 1; i++)
            {
                auxvetor2.Vetor[i].Real = (float)wr;
                auxvetor2.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            // Rows are transformed after every column is done, so each row already holds column
            // spectra. Together the two passes give the 2-D transform.
            for (i = 0; i < numlin; i++)
            {
                VetorComplexo auxvetor1 = new VetorComplexo(numcol);
                for (j = 0; j < numcol; j++)
                    auxvetor1.Vetor[j] = mtout.Matriz[i, j];

                auxvetor1 = FFT(auxvetor1, auxvetor2);

                for (j = 0; j < numcol; j++)
                    mtout.Matriz[i, j] = auxvetor1.Vetor[j];
            }

            // Swaps diagonal quadrants so that mtout_shift[i, j] = mtout[(i + nlin2) mod numlin,
            // (j + ncol2) mod numcol]. The zero frequency mtout[0, 0] lands at [nlin2, ncol2], for
            // example [4, 4] for an 8 x 8 input.
            MatrizComplexa mtout_shift = new MatrizComplexa(numlin, numcol);
            for (i = 0; i < nlin2; i++)
            {
                for (j = 0; j < ncol2; j++)
                    mtout_shift.Matriz[i, j] = mtout.Matriz[i + nlin2, j + ncol2];
                for (j = ncol2; j < numcol; j++)
                    mtout_shift.Matriz[i, j] = mtout.Matriz[i + nlin2, j - ncol2];
            }

            for (i = nlin2; i < numlin; i++)
            {
                for (j = 0; j < ncol2; j++)
                    mtout_shift.Matriz[i, j] = mtout.Matriz[i - nlin2, j + ncol2];
                for (j = ncol2; j < numcol; j++)
                    mtout_shift.Matriz[i, j] = mtout.Matriz[i - nlin2, j - ncol2];
            }
            return mtout_shift;
        }

        // Função para calcular a IFFT bidimensional
        public static mtreal IFFT2D(MatrizComplexa MtIn)
        {
            int numlin = MtIn.Matriz.GetLength(0);
            int numcol = MtIn.Matriz.GetLength(1);

            // metade do número de linhas e colunas
            int nlin2 = numlin >> 1; // Números de colunas e linhas
            int ncol2 = numcol >> 1;

            int i, j;
            MatrizComplexa mtout = new MatrizComplexa(numlin, numcol);

            VetorComplexo auxvetor = new VetorComplexo(nlin2 - 1);
            // Iteração para criar o conjunto de W (tabela de seno e cosseno)
            double theta = Math.PI / nlin2;
            double wr = Math.Cos(theta);
            double wrx = wr;
            // Positive sine gives e^(+i*(m+1)*theta), the conjugate twiddles that make the
            // butterflies compute the inverse.
            double wi = Math.Sin(theta);
            double wix = wi;
            for (i = 0; i < nlin2 - 1; i++)
            {
                auxvetor.Vetor[i].Real = (float)wr;
                auxvetor.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            // LOOP PARA REORGANIZAR OS DADOS DE ENTRADA
            // trata-se de basicamente inverter os 4 quadrantes da imagem que foi rearranjada na fft2d
            // utiliza-se o nome mtout como transição da imagem rearranjada para a imagem não rearranjada
            for (i = 0; i < nlin2; i++)
            {
                // Together these loops set mtout[(i + nlin2) mod numlin, (j + ncol2) mod numcol] =
                // MtIn[i, j], the inverse of FFT2D's shift, so [nlin2, ncol2] returns to [0, 0].
                for (j = 0; j < ncol2; j++)
                    mtout.Matriz[i + nlin2, j + ncol2] = MtIn.Matriz[i, j];
                for (j = ncol2; j < numcol; j++)
                    mtout.Matriz[i + nlin2, j - ncol2] = MtIn.Matriz[i, j];
            }

            for (i = nlin2; i < numlin; i++)
            {
                for (j = 0; j < ncol2; j++)
                    mtout.Matriz[i - nlin2, j + ncol2] = MtIn.Matriz[i, j];
                for (j = ncol2; j < numcol; j++)
                    mtout.Matriz[i - nlin2, j - ncol2] = MtIn.Matriz[i, j];
            }

            // Columns are transformed first, then rows. Each IFFT divides by its own length, so
            // the overall scale is 1/(numlin*numcol).
            for (i = 0; i < numcol; i++)
            {
                VetorComplexo auxvetor2 = new VetorComplexo(numlin);
                for (j = 0; j < numlin; j++)
                    auxvetor2.Vetor[j] = mtout.Matriz[j, i];

                VetorComplexo auxfft = IFFT(auxvetor2, auxvetor);

                for (j = 0; j < numlin; j++)
                    mtout.Matriz[j, i] = auxfft.Vetor[j];
            }

            // auxvetor is replaced by the row table of ncol2 - 1 entries, because rows have length
            // numcol.
            auxvetor = new VetorComplexo((ncol2) - 1);
            theta = Math.PI / ncol2;
            wr = Math.Cos(theta);
            wrx = wr;
            wi = Math.Sin(theta);
            wix = wi;

            for (i = 0; i < ncol2 - 1; i++)
            {
                auxvetor.Vetor[i].Real = (float)wr;
                auxvetor.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }
            for (i = 0; i < numlin; i++)
            {
                VetorComplexo auxvetor2 = new VetorComplexo(numcol);
                for (j = 0; j < numcol; j++)
                    auxvetor2.Vetor[j] = mtout.Matriz[i, j];
                VetorComplexo auxfft = IFFT(auxvetor2, auxvetor);
                for (j = 0; j < numcol; j++)
                    mtout.Matriz[i, j] = auxfft.Vetor[j];
            }

            // Only the real parts are kept; any imaginary residue is dropped.
            mtreal mtout1 = new mtreal(numlin, numcol);
            for (i = 0; i < numlin; i++)
            {
                for (j = 0; j < numcol; j++)
                    mtout1.MTR[i, j] = mtout.Matriz[i, j].Real;
            }
            return mtout1;
        }

        // Função para calcular a FFT bidimensional de entrada real
        public static MatrizComplexa FFT2DReal(mtreal MtIn)
        {
            // número de linhas e colunas das matrizes de entrada
            int numlin = MtIn.MTR.GetLength(0);
            int numcol = MtIn.MTR.GetLength(1);

            // metade do número de linhas e colunas
            int nlin2 = numlin >> 1; // Número de colunas e linhas
            int ncol2 = numcol >> 1;

            int i, j;

            // mtout holds only rows 0..nlin2 of the column spectra, the nlin2 + 1 frequencies that
            // a real column of length numlin does not repeat.
            MatrizComplexa mtout = new MatrizComplexa(nlin2 + 1, numcol);
            // This table serves a transform of length nlin2, so theta = 2π/nlin2 and the table has
            // nlin2/2 - 1 entries. For numlin = 8 that is one entry, e^(-iπ/2).
            VetorComplexo auxvetor = new VetorComplexo((nlin2 >> 1) - 1);

            // Iteração para criar o conjunto de W (tabela de seno e cosseno)
            double theta = Math.PI / (nlin2 >> 1);
            double wr = Math.Cos(theta);
            double wrx = wr;
            double wi = -Math.Sin(theta);
            double wix = wi;
            for (i = 0; i < (nlin2 >> 1) - 1; i++)
            {
                auxvetor.Vetor[i].Real = (float)wr;
                auxvetor.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            // Primeira parte da FFT bidimensional real: parte real
            for (i = 0; i < numcol; i++)
            {
                VetorComplexo temp = new VetorComplexo(nlin2);
                for (j = 0; j < nlin2; j++)
                {
                    // Even rows become real parts and odd rows imaginary parts, so one complex FFT
                    // of length nlin2 transforms a real column of length numlin. For numlin = 8
                    // the pairs are rows (0,1), (2,3), (4,5) and (6,7).
                    temp.Vetor[j].Real = MtIn.MTR[(j << 1), i];
                    temp.Vetor[j].Imag = MtIn.MTR[(j << 1) + 1, i];
                }

                temp = FFT(temp, auxvetor);

                // With Z the packed transform, frequency 0 is Re Z0 + Im Z0 and frequency nlin2 is
                // Re Z0 - Im Z0. Both are real, so their imaginary parts are set to zero.
                mtout.Matriz[0, i].Real = temp.Vetor[0].Real + temp.Vetor[0].Imag;
                mtout.Matriz[0, i].Imag = 0;

                double xdiv2 = Math.PI / nlin2;
                // laux = nlin2 - j pairs Z[j] with its mirror; for nlin2 = 4 the pairs are (1,3),
                // (2,2) and (3,1).
                int laux = nlin2 - 1;
                for (j = 1; j < nlin2; j++, laux--)
                {
                    theta = xdiv2 * j;
                    // fsin holds cos(theta) and fcos holds sin(theta), where theta = 2πj/numlin.
                    float fsin = (float)Math.Cos(theta);
                    float fcos = (float)Math.Sin(theta);
                    // Splits the packed result. (Z[j] + conj Z[laux])/2 is the even-row spectrum
                    // and (Z[j] - conj Z[laux])/(2i) is the odd-row spectrum; the odd part is
                    // rotated by e^(-i*theta) and added. Expanding these complex products gives
                    // the two real expressions here.
                    mtout.Matriz[j, i].Real = (temp.Vetor[j].Real + temp.Vetor[laux].Real) / 2.0f
                        + fsin * ((temp.Vetor[j].Imag + temp.Vetor[laux].Imag) / 2.0f)
                        - fcos * ((temp.Vetor[j].Real - temp.Vetor[laux].Real) / 2.0f);
                    mtout.Matriz[j, i].Imag = (temp.Vetor[j].Imag - temp.Vetor[laux].Imag) / 2.0f
                        - fcos * ((temp.Vetor[j].Imag + temp.Vetor[laux].Imag) / 2.0f)
                        - fsin * ((temp.Vetor[j].Real - temp.Vetor[laux].Real) / 2.0f);
                }
                mtout.Matriz[nlin2, i].Real = temp.Vetor[0].Real - temp.Vetor[0].Imag;
                mtout.Matriz[nlin2, i].Imag = 0;
            }

            VetorComplexo auxvetor2 = new VetorComplexo(ncol2 - 1);
            // Iteração para criar o conjunto de W (tabela de seno e cosseno)
            theta = Math.PI / ncol2;
            wr = Math.Cos(theta);
            wrx = wr;
            wi = -Math.Sin(theta);
            wix = wi;
            for (i = 0; i < ncol2 - 1; i++)
            {
                auxvetor2.Vetor[i].Real = (float)wr;
                auxvetor2.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }
            // auxvetor1 is declared outside the loop, so when the loop ends it still holds
            // transformed row nlin2, which the shift below reads for output row 0.
            VetorComplexo auxvetor1 = new VetorComplexo(numcol);
            // Segunda parte da FFT bidimensional real: parte imaginária
            for (i = 0; i < nlin2 + 1; i++)
            {
                for (j = 0; j < numcol; j++)
                    auxvetor1.Vetor[j] = mtout.Matriz[i, j];

                auxvetor1 = FFT(auxvetor1, auxvetor2);

                for (j = 0; j < numcol; j++)
                    mtout.Matriz[i, j] = auxvetor1.Vetor[j];
            }

            // Parte final da FFT bidimensional real: mudança dos quadrantes
            MatrizComplexa mtout3 = new MatrizComplexa(numlin, numcol);
            // Output rows nlin2..numlin-1 take rows 0..nlin2-1 of mtout with columns shifted by
            // ncol2, so the zero frequency lands at [nlin2, ncol2]. Row 0 holds frequency nlin2,
            // equal to -nlin2 at this length, and is copied from auxvetor1 during the i == nlin2
            // pass.
            for (i = nlin2; i < numlin; i++)
            {
                for (j = 0; j < ncol2; j++)
                {
                    mtout3.Matriz[i, j] = mtout.Matriz[i - nlin2, j + ncol2];
                    if (i == nlin2)
                    {
                        mtout3.Matriz[0, j] = auxvetor1.Vetor[j + ncol2];
                    }
                }
                for (j = ncol2; j < numcol; j++)
                {
                    mtout3.Matriz[i, j] = mtout.Matriz[i - nlin2, j - ncol2];
                    if (i == nlin2)
                    {
                        mtout3.Matriz[0, j] = auxvetor1.Vetor[j - ncol2];
                    }
                }
            }

            // Rows 1..nlin2-1 are the negative frequencies and are filled from the conjugate
            // symmetry of a real input's spectrum, X(-u, -v) = conj X(u, v). In shifted indices,
            // row i mirrors row numlin - i and column c mirrors numcol - c, with column 0
            // mirroring itself. For 8 x 8, [1, 5] = conj [7, 3].
            for (j = 1; j < numcol; j++)
            {
                for (i = 1; i < nlin2; i++)
                {
                    mtout3.Matriz[i, numcol - j].Real = mtout3.Matriz[numlin - i, j].Real;
                    mtout3.Matriz[i, numcol - j].Imag = -mtout3.Matriz[numlin - i, j].Imag;
                    mtout3.Matriz[i, 0].Real = mtout3.Matriz[numlin - i, 0].Real;
                    mtout3.Matriz[i, 0].Imag = -mtout3.Matriz[numlin - i, 0].Imag;
                }
            }
            return mtout3;
        }

        // Função para calcular o espectro de Fourier
        public static mtreal EspectroFourier(mtreal MtIn)
        {
            MatrizComplexa MtOut;
            // números de linhas e colunas da matriz de entrada
            int numlin = MtIn.MTR.GetLength(0);
            // The output has the input's size because FFT2DReal returns the full shifted numlin x
            // numcol spectrum.
            int numcol = MtIn.MTR.GetLength(1);
            int i, j;

            MtOut = FFT2DReal(MtIn);  // realiza a fft2d, ou seja, calcula o espectro de fourier (transformada direta)

            mtreal imgspectrum = new mtreal(numlin, numcol);

            // valor maximo do espectro de fourier
            float maxVal = 0;  // cria variável que guarda o máximo valor do espectro de fourier.
            // Também será usado para calcular o escalar k, normalizador do espectro de fourier. OBS: usado mais a frente no programa

            for (j = 0; j < numcol; j++)  // colunas
            {
                for (i = 0; i < numlin; i++) // linhas
                {
                    // pega cada elemento de MtOut separadamente, ou seja, para cada elemento de MtOut monta sua real e sua imaginária separadamente
                    float fp1 = MtOut.Matriz[i, j].Real;
                    float fp2 = MtOut.Matriz[i, j].Imag;
                    // faz a somatória para obtenção do módulo: (real^2)+(imaginária^2) e tira a raiz quadrada de tudo
                    float val = (float)Math.Sqrt(fp1 * fp1 + fp2 * fp2);

                    imgspectrum.MTR[i, j] = val; // matriz de saída. perceba que ela guarda os valores calculados aqui no bloco

                    // maxVal is the largest magnitude in the whole spectrum and sets the scale of
                    // the logarithmic mapping below.
                    if (val > maxVal)
                        maxVal = val;
                }
            }

            // Normalizador do espectro de fourier
            float escalar = maxVal > 0 ? (float)(255 / Math.Log10(1 + maxVal)) : 0;

            // bloco para realizar o escalar k, normalizador do espectro de fourier
            for (j = 0; j < numcol; j++)
            {
                // Each value becomes 0.5 + log10(1 + v) * 255 / log10(1 + maxVal), so the largest
                // maps to 255.5 and a zero to 0.5. With maxVal = 99 the scale is 127.5, and v = 9
                // gives 127.5 + 0.5 = 128. If every magnitude is zero the scale is 0 and every
                // output is 0.5.
                for (i = 0; i < numlin; i++)
                {
                    // a matriz de saída será a log desses elementos que compõem a matriz do espectro de fourier sem conversão dos
                    // quadrantes. o programa anterior já se preocupou com isso
                    imgspectrum.MTR[i, j] = (float)(Math.Abs(0.5 + Math.Log10(1 + imgspectrum.MTR[i, j]) * escalar));
                }
            }

            return imgspectrum;
        }


        // Inicio da FFT de volumes de dados

        // Funcao da FFT Real 3D
        public static void FFT3D(mtreal3D MtIn, MatrizComplexa3D MtOut)
        {
            // Coleta as dimensoes da matriz de entrada
            int numlin = MtIn.MTR3D.GetLength(0);
            int numcol = MtIn.MTR3D.GetLength(1);
            // Axis 0 has numlin entries, axis 1 numcol and axis 2 numcor, and each must be a power
            // of two. The caller supplies MtOut, which must have the same three sizes and is
            // filled in place.
            int numcor = MtIn.MTR3D.GetLength(2);

            int i, j, k;
            MatrizComplexa3D tmp = new MatrizComplexa3D(numlin, numcol, numcor);

            // Each axis gets its own forward table of half its length minus one entries, built by
            // the same rotation as in FFT2D.
            VetorComplexo aux1 = new VetorComplexo((numcol >> 1) - 1);
            // Gera W (Seno e Cosseno)
            double theta = Math.PI / (numcol >> 1);
            double wr = (double)Math.Cos(theta);
            double wrx = wr;
            double wi = -(double)Math.Sin((double)theta);
            double wix = wi;
            for (i = 0; i < (numcol >> 1) - 1; i++)
            {
                aux1.Vetor[i].Real = (float)wr;
                aux1.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            VetorComplexo aux2 = new VetorComplexo((numcor >> 1) - 1);
            // Gera W (Seno e Cosseno) Parte2
            theta = Math.PI / (numcor >> 1);
            wr = (double)Math.Cos(theta);
            wrx = wr;
            wi = -(double)Math.Sin((double)theta);
            wix = wi;
            for (i = 0; i < (numcor >> 1) - 1; i++)
            {
                aux2.Vetor[i].Real = (float)wr;
                aux2.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            // For each index i on axis 0, every vector along axis 1 is transformed, then every
            // vector along axis 2. Axis 0 needs its own pass below because it cuts across all i.
            for (i = 0; i < numlin; i++)
            {
                for (k = 0; k < numcor; k++)
                {
                    VetorComplexo vt1 = new VetorComplexo(numcol);
                    for (j = 0; j < numcol; j++)
                        vt1.Vetor[j].Real = MtIn.MTR3D[i, j, k];

                    vt1 = FFT(vt1, aux1);
                    for (j = 0; j < numcol; j++)
                        tmp.Mt3D[i, j, k] = vt1.Vetor[j];
                }
                for (j = 0; j < numcol; j++)
                {
                    VetorComplexo vt2 = new VetorComplexo(numcor);
                    for (k = 0; k < numcor; k++)
                        vt2.Vetor[k] = tmp.Mt3D[i, j, k];

                    vt2 = FFT(vt2, aux2);
                    for (k = 0; k < numcor; k++)
                        tmp.Mt3D[i, j, k] = vt2.Vetor[k];
                }
            }

            // Parte 3 do FFT3D

            VetorComplexo aux3 = new VetorComplexo((numlin >> 1) - 1);
            theta = Math.PI / (numlin >> 1);
            wr = (double)Math.Cos(theta);
            wrx = wr;
            wi = -(double)Math.Sin((double)theta);
            wix = wi;
            for (i = 0; i < (numlin >> 1) - 1; i++)
            {
                aux3.Vetor[i].Real = (float)wr;
                aux3.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            // Transforms along axis 0 complete the 3-D spectrum in tmp.
            for (j = 0; j < numcol; j++)
            {
                for (k = 0; k < numcor; k++)
                {
                    VetorComplexo vt3 = new VetorComplexo(numlin);
                    for (i = 0; i < numlin; i++)
                        vt3.Vetor[i] = tmp.Mt3D[i, j, k];

                    vt3 = FFT(vt3, aux3);
                    for (i = 0; i < numlin; i++)
                        tmp.Mt3D[i, j, k] = vt3.Vetor[i];
                }
            }

            // Organizacao (Shift) do Dominio de Fourier
            int nlin2 = numlin >> 1;
            int ncol2 = numcol >> 1;
            int ncor2 = numcor >> 1;
            // The four blocks together set MtOut[i, j, k] = tmp[(i + nlin2) mod numlin, (j +
            // ncol2) mod numcol, (k + ncor2) mod numcor], moving the zero frequency to [nlin2,
            // ncol2, ncor2].
            for (i = 0; i < nlin2; i++)
                for (j = 0; j < ncol2; j++)
                {
                    for (k = 0; k < ncor2; k++)
                        MtOut.Mt3D[i, j, k] = tmp.Mt3D[i + nlin2, j + ncol2, k + ncor2];

                    for (k = ncor2; k < numcor; k++)
                        MtOut.Mt3D[i, j, k] = tmp.Mt3D[i + nlin2, j + ncol2, k - ncor2];
                }

            for (i = 0; i < nlin2; i++)
                for (j = ncol2; j < numcol; j++)
                {
                    for (k = 0; k < ncor2; k++)
                        MtOut.Mt3D[i, j, k] = tmp.Mt3D[i + nlin2, j - ncol2, k + ncor2];

                    for (k = ncor2; k < numcor; k++)
                        MtOut.Mt3D[i, j, k] = tmp.Mt3D[i + nlin2, j - ncol2, k - ncor2];
                }

            for (i = nlin2; i < numlin; i++)
                for (j = 0; j < ncol2; j++)
                {
                    for (k = 0; k < ncor2; k++)
                        MtOut.Mt3D[i, j, k] = tmp.Mt3D[i - nlin2, j + ncol2, k + ncor2];

                    for (k = ncor2; k < numcor; k++)
                        MtOut.Mt3D[i, j, k] = tmp.Mt3D[i - nlin2, j + ncol2, k - ncor2];
                }

            for (i = nlin2; i < numlin; i++)
                for (j = ncol2; j < numcol; j++)
                {
                    for (k = 0; k < ncor2; k++)
                        MtOut.Mt3D[i, j, k] = tmp.Mt3D[i - nlin2, j - ncol2, k + ncor2];

                    for (k = ncor2; k < numcor; k++)
                        MtOut.Mt3D[i, j, k] = tmp.Mt3D[i - nlin2, j - ncol2, k - ncor2];
                }
        }//end FFT3D

        // Funcao da IFFT Real 3D
        public static void IFFT3D(MatrizComplexa3D MtIn, mtreal3D MtOut)
        {
            // Coleta as dimensoes da matriz de entrada
            int numlin = MtIn.Mt3D.GetLength(0);
            int numcol = MtIn.Mt3D.GetLength(1);
            int numcor = MtIn.Mt3D.GetLength(2);

            int i, j, k;
            MatrizComplexa3D tmp = new MatrizComplexa3D(numlin, numcol, numcor);

            int nlin2 = numlin >> 1;
            int ncol2 = numcol >> 1;
            int ncor2 = numcor >> 1;

            // Undoes FFT3D's shift: each index gains half its axis size modulo that size, so
            // [nlin2, ncol2, ncor2] returns to [0, 0, 0].
            for (i = 0; i < nlin2; i++)
            {
                for (j = 0; j < ncol2; j++)
                {
                    for (k = 0; k < ncor2; k++)
                        tmp.Mt3D[i + nlin2, j + ncol2, k + ncor2] = MtIn.Mt3D[i, j, k];

                    for (k = ncor2; k < numcor; k++)
                        tmp.Mt3D[i + nlin2, j + ncol2, k - ncor2] = MtIn.Mt3D[i, j, k];
                }

                for (j = ncol2; j < numcol; j++)
                {
                    for (k = 0; k < ncor2; k++)
                        tmp.Mt3D[i + nlin2, j - ncol2, k + ncor2] = MtIn.Mt3D[i, j, k];

                    for (k = ncor2; k < numcor; k++)
                        tmp.Mt3D[i + nlin2, j - ncol2, k - ncor2] = MtIn.Mt3D[i, j, k];
                }
            }

            for (i = nlin2; i < numlin; i++)
            {
                for (j = 0; j < ncol2; j++)
                {
                    for (k = 0; k < ncor2; k++)
                        tmp.Mt3D[i - nlin2, j + ncol2, k + ncor2] = MtIn.Mt3D[i, j, k];

                    for (k = ncor2; k < numcor; k++)
                        tmp.Mt3D[i - nlin2, j + ncol2, k - ncor2] = MtIn.Mt3D[i, j, k];
                }

                for (j = ncol2; j < numcol; j++)
                {
                    for (k = 0; k < ncor2; k++)
                        tmp.Mt3D[i - nlin2, j - ncol2, k + ncor2] = MtIn.Mt3D[i, j, k];

                    for (k = ncor2; k < numcor; k++)
                        tmp.Mt3D[i - nlin2, j - ncol2, k - ncor2] = MtIn.Mt3D[i, j, k];
                }

            }

            // Parte 1 do IFFT3D
            VetorComplexo aux1 = new VetorComplexo(ncor2 - 1);
            // Inverse tables use positive sine: aux1 serves axis 2, aux3 serves axis 1, and aux2
            // (below) serves axis 0.
            double theta = Math.PI / ncor2;
            double wr = (double)Math.Cos(theta);
            double wrx = wr;
            double wi = (double)Math.Sin((double)theta);
            double wix = wi;
            for (i = 0; i < ncor2 - 1; i++)
            {
                aux1.Vetor[i].Real = (float)wr;
                aux1.Vetor[i].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            VetorComplexo aux3 = new VetorComplexo(ncol2 - 1);
            theta = Math.PI / ncol2;
            wr = (double)Math.Cos(theta);
            wrx = wr;
            wi = (double)Math.Sin((double)theta);
            wix = wi;
            for (j = 0; j < ncol2 - 1; j++)
            {
                aux3.Vetor[j].Real = (float)wr;
                aux3.Vetor[j].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            // Each IFFT divides by its own length, so after all three axes the data is scaled by
            // 1/(numlin*numcol*numcor).
            for (i = 0; i < numlin; i++)
            {
                for (k = 0; k < numcor; k++)
                {
                    VetorComplexo vt1 = new VetorComplexo(numcol);
                    for (j = 0; j < numcol; j++)
                        vt1.Vetor[j] = tmp.Mt3D[i, j, k];

                    vt1 = IFFT(vt1, aux3);
                    for (j = 0; j < numcol; j++)
                        tmp.Mt3D[i, j, k] = vt1.Vetor[j];
                }
                for (j = 0; j < numcol; j++)
                {
                    VetorComplexo vt2 = new VetorComplexo(numcor);
                    for (k = 0; k < numcor; k++)
                        vt2.Vetor[k] = tmp.Mt3D[i, j, k];

                    vt2 = IFFT(vt2, aux1);
                    for (k = 0; k < numcor; k++)
                        tmp.Mt3D[i, j, k] = vt2.Vetor[k];
                }
            }

            // Parte 2 do IFFT3D
            VetorComplexo aux2 = new VetorComplexo(nlin2 - 1);
            theta = Math.PI / nlin2;
            wr = (double)Math.Cos(theta);
            wrx = wr;
            wi = (double)Math.Sin((double)theta);
            wix = wi;
            for (k = 0; k < nlin2 - 1; k++)
            {
                aux2.Vetor[k].Real = (float)wr;
                aux2.Vetor[k].Imag = (float)wi;
                double aux = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux;
            }

            for (j = 0; j < numcol; j++)
            {
                for (k = 0; k < numcor; k++)
                {
                    VetorComplexo vt3 = new VetorComplexo(numlin);
                    for (i = 0; i < numlin; i++)
                        vt3.Vetor[i] = tmp.Mt3D[i, j, k];

                    vt3 = IFFT(vt3, aux2);
                    for (i = 0; i < numlin; i++)
                        tmp.Mt3D[i, j, k] = vt3.Vetor[i];
                }
            }

            // Parte final do IFFT3D
            j = 0;
            // Only the real parts are copied into MtOut, which must have MtIn's sizes.
            while (j < numcol)
            {
                k = 0;
                while (k < numcor)
                {
                    for (i = 0; i < numlin; i++)
                        MtOut.MTR3D[i, j, k] = tmp.Mt3D[i, j, k].Real;

                    k++;
                }
                j++;
            }
        }


        /* FFT3S sobre dados reais,
       mas saida em componentes ja organizados
       (para facilitar a filtragem) */
        public static void FFT3DReal(mtreal3D MtIn, MatrizComplexa3D MtOut)
        {
            /* Coleta as dimensoes da matriz de entrada */
            int numlin = MtIn.MTR3D.GetLength(0);
            int numcol = MtIn.MTR3D.GetLength(1);
            int numcor = MtIn.MTR3D.GetLength(2);

            /* variaveis auxiliares */
            int i, j, k;

            /* Tamanho do semi-espectro */
            int nlin2 = numlin >> 1;
            int ncol2 = numcol >> 1;
            int ncor2 = numcor >> 1;

            // tmp keeps only bins 0..ncol2 along axis 1, the ncol2 + 1 values that a real line of
            // length numcol does not repeat.
            MatrizComplexa3D tmp = new MatrizComplexa3D(numlin, ncol2 + 1, numcor);

            // This table serves the packed axis-1 transform of length ncol2: theta = 2π/ncol2,
            // with ncol2/2 - 1 entries.
            VetorComplexo aux = new VetorComplexo((ncol2 >> 1) - 1);
            // HALF_LINE_RFFT
            /* FFT de semiLinha */
            /* W : Cria Tabela de Seno e Cosseno */
            double theta = Math.PI / (ncol2 >> 1);
            double wr = (double)Math.Cos((double)theta);
            double wrx = wr;
            double wi = -(double)Math.Sin((double)theta);
            double wix = wi;
            for (i = 0; i < (ncol2 >> 1) - 1; i++)
            {
                aux.Vetor[i].Real = (float)wr;
                aux.Vetor[i].Imag = (float)wi;
                double aux1 = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux1;
            }

            VetorComplexo aux3 = new VetorComplexo(ncor2 - 1);
            /* W : Tabela de Seno e Cosseno das cores */
            theta = Math.PI / ncor2;
            wr = (double)Math.Cos((double)theta);
            wrx = wr;
            wi = -(double)Math.Sin((double)theta);
            wix = wi;
            for (k = 0; k < ncor2 - 1; k++)
            {
                aux3.Vetor[k].Real = (float)wr;
                aux3.Vetor[k].Imag = (float)wi;
                double aux1 = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux1;
            }


            /* Primeira parte da FFT real: parte real */
            for (i = 0; i < numlin; i++)
            {
                for (k = 0; k < numcor; k++)
                {
                    VetorComplexo tptr = new VetorComplexo(ncol2);
                    for (j = 0; j < ncol2; j++)
                    {
                        // Even indices on axis 1 become real parts and odd indices imaginary
                        // parts, as FFT2DReal does with rows. The unpacking below uses the same
                        // formulas, with nauxi = ncol2 - j as the mirror index.
                        tptr.Vetor[j].Real = MtIn.MTR3D[i, j << 1, k];
                        tptr.Vetor[j].Imag = MtIn.MTR3D[i, (j << 1) + 1, k];
                    }

                    tptr = FFT(tptr, aux);

                    tmp.Mt3D[i, 0, k].Real = tptr.Vetor[0].Real + tptr.Vetor[0].Imag;
                    tmp.Mt3D[i, 0, k].Imag = 0;

                    double xdiv2 = Math.PI / ncol2;
                    int nauxi = ncol2 - 1;
                    for (j = 1; j < ncol2; j++, nauxi--)
                    {
                        theta = xdiv2 * j;
                        float fsin = (float)Math.Cos(theta);
                        float fcos = (float)Math.Sin(theta);
                        tmp.Mt3D[i, j, k].Real = (tptr.Vetor[j].Real + tptr.Vetor[nauxi].Real) / 2.0f +
                           fsin * ((tptr.Vetor[j].Imag + tptr.Vetor[nauxi].Imag) / 2.0f) -
                           fcos * ((tptr.Vetor[j].Real - tptr.Vetor[nauxi].Real) / 2.0f);
                        tmp.Mt3D[i, j, k].Imag = (tptr.Vetor[j].Imag - tptr.Vetor[nauxi].Imag) / 2.0f -
                           fcos * ((tptr.Vetor[j].Imag + tptr.Vetor[nauxi].Imag) / 2.0f) -
                           fsin * ((tptr.Vetor[j].Real - tptr.Vetor[nauxi].Real) / 2.0f);
                    }
                    // Bin ncol2 is Re Z0 - Im Z0 and is stored as a real value.
                    tmp.Mt3D[i, ncol2, k].Real = tptr.Vetor[0].Real - tptr.Vetor[0].Imag;
                    tmp.Mt3D[i, ncol2, k].Imag = 0;
                }

                /* fft Real 1D ultima parte, parte imaginaria */
                for (j = 0; j < ncol2 + 1; j++)
                {
                    // Axis 2 is transformed for all ncol2 + 1 bins, including the highest one.
                    VetorComplexo tptr1 = new VetorComplexo(numcor);
                    for (k = 0; k < numcor; k++)
                        tptr1.Vetor[k] = tmp.Mt3D[i, j, k];

                    tptr1 = FFT(tptr1, aux3);
                    for (k = 0; k < numcor; k++)
                        tmp.Mt3D[i, j, k] = tptr1.Vetor[k];
                }
            }

            /* Parte 2 da FFT3D real (com saida com padrao normalizado) */
            VetorComplexo aux2 = new VetorComplexo(nlin2 - 1);
            theta = Math.PI / nlin2;
            wr = (double)Math.Cos((double)theta);
            wrx = wr;
            wi = -(double)Math.Sin((double)theta);
            wix = wi;
            // (nlin2 >> 0) equals nlin2, so this table has nlin2 - 1 entries for length numlin.
            for (i = 0; i < (nlin2 >> 0) - 1; i++)
            {
                aux2.Vetor[i].Real = (float)wr;
                aux2.Vetor[i].Imag = (float)wi;
                double aux1 = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux1;
            }

            // mtaux, indexed [axis 2, axis 0], keeps the fully transformed plane of bin ncol2,
            // because the shift below places that plane in output column 0.
            MatrizComplexa mtaux = new MatrizComplexa(numcor, numlin);
            i = 0;
            // In this pass i walks the axis-1 bins, j walks axis 2 and k walks axis 0.
            while (i < ncol2 + 1)
            {
                for (j = 0; j < numcor; j++)
                {
                    VetorComplexo tptr2 = new VetorComplexo(numlin);
                    for (k = 0; k < numlin; k++)
                        tptr2.Vetor[k] = tmp.Mt3D[k, i, j];

                    tptr2 = FFT(tptr2, aux2);
                    for (k = 0; k < numlin; k++)
                        tmp.Mt3D[k, i, j] = tptr2.Vetor[k];

                    if (i == ncol2)
                    {
                        for (k = 0; k < numlin; k++)
                            mtaux.Matriz[j, k] = tmp.Mt3D[k, i, j];
                    }
                }
                i++;
            }

            /* Parte final da FFT3D real: mudanca dos quadrantes */
            for (i = ncol2; i < numcol; i++)
            {
                // Output columns ncol2..numcol-1 take bins 0..ncol2-1, with axes 0 and 2 shifted
                // by half, so the zero frequency lands at [nlin2, ncol2, ncor2]. Column 0 receives
                // the shifted bin-ncol2 plane from mtaux, written only in the i == ncol2 + 1 pass;
                // for numcol = 8 that is i = 5.
                for (j = 0; j < nlin2; j++)
                {
                    for (k = 0; k < ncor2; k++)
                    {
                        MtOut.Mt3D[j, i, k] = tmp.Mt3D[j + nlin2, i - ncol2, k + ncor2];
                        if (i == ncol2 + 1)
                        {
                            MtOut.Mt3D[j + nlin2, 0, k + ncor2] = mtaux.Matriz[k, j];
                        }
                    }
                    for (k = ncor2; k < numcor; k++)
                    {
                        MtOut.Mt3D[j, i, k] = tmp.Mt3D[j + nlin2, i - ncol2, k - ncor2];
                        if (i == ncol2 + 1)
                        {
                            MtOut.Mt3D[j, 0, k] = mtaux.Matriz[k - ncor2, j + nlin2];
                        }
                    }
                }

                for (j = nlin2; j < numlin; j++)
                {
                    for (k = 0; k < ncor2; k++)
                    {
                        MtOut.Mt3D[j, i, k] = tmp.Mt3D[j - nlin2, i - ncol2, k + ncor2];
                        if (i == ncol2 + 1)
                        {
                            MtOut.Mt3D[j, 0, k] = mtaux.Matriz[k + ncor2, j - nlin2];
                        }
                    }
                    for (k = ncor2; k < numcor; k++)
                    {
                        MtOut.Mt3D[j, i, k] = tmp.Mt3D[j - nlin2, i - ncol2, k - ncor2];
                        if (i == ncol2 + 1)
                        {
                            MtOut.Mt3D[j - nlin2, 0, k - ncor2] = mtaux.Matriz[k, j];
                        }
                    }
                }
            }

            // Columns 1..ncol2-1 hold the negative axis-1 frequencies and are filled by conjugate
            // symmetry. On each axis index s mirrors size - s and index 0 mirrors itself, which is
            // why the extra assignments cover the planes at index 0 on axes 0 and 2.
            for (i = 1; i < numlin; i++)
            {
                for (j = 1; j < ncol2; j++)
                {
                    for (k = 1; k < numcor; k++)
                    {
                        MtOut.Mt3D[numlin - i, j, numcor - k].Real = MtOut.Mt3D[i, numcol - j, k].Real;
                        MtOut.Mt3D[numlin - i, j, numcor - k].Imag = -MtOut.Mt3D[i, numcol - j, k].Imag;
                        MtOut.Mt3D[numlin - i, j, 0].Real = MtOut.Mt3D[i, numcol - j, 0].Real;
                        MtOut.Mt3D[numlin - i, j, 0].Imag = -MtOut.Mt3D[i, numcol - j, 0].Imag;
                        MtOut.Mt3D[0, j, numcor - k].Real = MtOut.Mt3D[0, numcol - j, k].Real;
                        MtOut.Mt3D[0, j, numcor - k].Imag = -MtOut.Mt3D[0, numcol - j, k].Imag;
                        MtOut.Mt3D[0, j, 0].Real = MtOut.Mt3D[0, numcol - j, 0].Real;
                        MtOut.Mt3D[0, j, 0].Imag = -MtOut.Mt3D[0, numcol - j, 0].Imag;
                    }
                }
            }
        } //end FFT3DReal

        // funcao do espectro de Fourier Real 3D (volume de dados)
        public static void EspectroFourier3D(mtreal3D MtIn, mtreal3D MtOut)
        {
            // Coleta as dimensoes da matriz de entrada
            int numlin = MtIn.MTR3D.GetLength(0);
            int numcol = MtIn.MTR3D.GetLength(1);
            int numcor = MtIn.MTR3D.GetLength(2);

            // Variaveis Auxiliares
            int i, j, k;

            // Tamanho do Semi-Espectro
            int nlin2 = numlin >> 1;
            int ncol2 = numcol >> 1;
            int ncor2 = numcor >> 1;
            // The packing and transforms repeat FFT3DReal, but only magnitudes are kept,
            // log-scaled and written to MtOut.
            MatrizComplexa3D tmp = new MatrizComplexa3D(numlin, ncol2 + 1, numcor);
            VetorComplexo aux = new VetorComplexo((ncol2 >> 1) - 1);

            // W : Cria Tabela de Seno e Cosseno */
            double theta = Math.PI / (ncol2 >> 1);
            double wr = (double)Math.Cos((double)theta);
            double wrx = wr;
            double wi = -(double)Math.Sin((double)theta);
            double wix = wi;

            for (i = 0; i < (ncol2 >> 1) - 1; i++)
            {
                aux.Vetor[i].Real = (float)wr;
                aux.Vetor[i].Imag = (float)wi;
                double aux1 = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux1;
            }

            VetorComplexo aux3 = new VetorComplexo(ncor2 - 1);
            // W : Tabela de Seno e Cosseno das cores
            theta = Math.PI / ncor2;
            wr = (double)Math.Cos((double)theta);
            wrx = wr;
            wi = -(double)Math.Sin((double)theta);
            wix = wi;
            for (k = 0; k < ncor2 - 1; k++)
            {
                aux3.Vetor[k].Real = (float)wr;
                aux3.Vetor[k].Imag = (float)wi;
                double aux1 = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux1;
            }

            // Primeira parte da FFT real: parte real
            for (i = 0; i < numlin; i++)
            {
                for (k = 0; k < numcor; k++)
                {
                    VetorComplexo tptr = new VetorComplexo(ncol2);
                    for (j = 0; j < ncol2; j++)
                    {
                        tptr.Vetor[j].Real = MtIn.MTR3D[i, j << 1, k];
                        tptr.Vetor[j].Imag = MtIn.MTR3D[i, (j << 1) + 1, k];
                    }

                    tptr = FFT(tptr, aux);

                    tmp.Mt3D[i, 0, k].Real = tptr.Vetor[0].Real + tptr.Vetor[0].Imag;
                    tmp.Mt3D[i, 0, k].Imag = 0;
                    double xdiv2 = Math.PI / ncol2;
                    int nauxi = ncol2 - 1;
                    for (j = 1; j < ncol2; j++, nauxi--)
                    {
                        theta = xdiv2 * j;
                        float fsin = (float)Math.Cos(theta);
                        float fcos = (float)Math.Sin(theta);
                        tmp.Mt3D[i, j, k].Real = (tptr.Vetor[j].Real + tptr.Vetor[nauxi].Real) / 2.0f +
                            fsin * ((tptr.Vetor[j].Imag + tptr.Vetor[nauxi].Imag) / 2.0f) -
                            fcos * ((tptr.Vetor[j].Real - tptr.Vetor[nauxi].Real) / 2.0f);

                        tmp.Mt3D[i, j, k].Imag = (tptr.Vetor[j].Imag - tptr.Vetor[nauxi].Imag) / 2.0f -
                            fcos * ((tptr.Vetor[j].Imag + tptr.Vetor[nauxi].Imag) / 2.0f) -
                            fsin * ((tptr.Vetor[j].Real - tptr.Vetor[nauxi].Real) / 2.0f);
                    }
                    // Here bin ncol2 is stored as an imaginary value. Every later step along axes
                    // 2 and 0 is linear and only magnitudes are kept, so this factor of i leaves
                    // the output unchanged.
                    tmp.Mt3D[i, ncol2, k].Real = 0;
                    tmp.Mt3D[i, ncol2, k].Imag = tptr.Vetor[0].Real - tptr.Vetor[0].Imag;
                }

                // FFt Real 1D Ultima parte, parte imaginaria
                for (j = 0; j < ncol2 + 1; j++)
                {
                    VetorComplexo tptr1 = new VetorComplexo(numcor);
                    for (k = 0; k < numcor; k++)
                        tptr1.Vetor[k] = tmp.Mt3D[i, j, k];

                    tptr1 = FFT(tptr1, aux3);

                    for (k = 0; k < numcor; k++)
                        tmp.Mt3D[i, j, k] = tptr1.Vetor[k];
                }
            }

            // Parte 2 de FFT3D Real
            // saida com padrao normalizado
            VetorComplexo aux2 = new VetorComplexo(nlin2 - 1);
            theta = Math.PI / nlin2;
            wr = (double)Math.Cos((double)theta);
            wrx = wr;
            wi = -(double)Math.Sin((double)theta);
            wix = wi;
            for (i = 0; i < nlin2 - 1; i++)
            {
                aux2.Vetor[i].Real = (float)wr;
                aux2.Vetor[i].Imag = (float)wi;
                double aux1 = wr * wrx - wi * wix;
                wi = wr * wix + wi * wrx;
                wr = aux1;
            }

            // No copy of the bin-ncol2 plane is taken in this pass; its magnitudes are collected
            // into MtOutaux below.
            i = 0;
            while (i < ncol2 + 1)
            {
                for (j = 0; j < numcor; j++)
                {
                    VetorComplexo tptr2 = new VetorComplexo(numlin);
                    for (k = 0; k < numlin; k++)
                        tptr2.Vetor[k] = tmp.Mt3D[k, i, j];

                    tptr2 = FFT(tptr2, aux2);
                    for (k = 0; k < numlin; k++)
                        tmp.Mt3D[k, i, j] = tptr2.Vetor[k];
                }
                i++;
            }

            // ESPECTRO_3DREAL a partir de tmp que contem a FFT3DREAL apenas
            float maxVal = 0; // maximo da matriz de espectro de fourier - será usado para calcular o escalar k, normalizador da MtOut de saída
            float val;

            // MtOutaux, indexed [axis 2, axis 0], holds the bin-ncol2 magnitudes. Bins 0..ncol2-1
            // go unshifted into MtOut columns 0..ncol2-1, which serve as scratch until the shift
            // below.
            mtreal MtOutaux = new mtreal(numcor, numlin);
            i = 0;
            while (i < numlin)
            {
                j = 0;
                while (j < ncol2 + 1)
                {
                    for (k = 0; k < numcor; k++)
                    {
                        float fp1 = tmp.Mt3D[i, j, k].Real;
                        float fp2 = tmp.Mt3D[i, j, k].Imag;
                        val = (float)Math.Sqrt(fp1 * fp1 + fp2 * fp2);
                        if (j != ncol2)
                            MtOut.MTR3D[i, j, k] = val;

                        // maxVal also covers the bin-ncol2 magnitudes.
                        if (val > maxVal)
                            maxVal = val;

                        if (j == ncol2)
                            MtOutaux.MTR[k, i] = val;
                    }
                    j++;
                }
                i++;
            }

            // Normalizador do espectro de fourier
            float escalar = (float)(255 / Math.Log(1 + maxVal));

            // bloco para realizar o escalar k, normalizador do espectro de fourier
            i = ncol2;
            // The scale is 255 / ln(1 + maxVal), using the natural log, so the largest magnitude
            // again maps to 255.5; maxVal ≈ 6.389 gives ln 7.389 = 2 and a scale of 127.5. Reads
            // come from scratch columns 0..ncol2-1 and writes go to columns ncol2..numcol-1, so no
            // value is overwritten before it is read.
            while (i < numcol)
            {
                j = 0;
                while (j < nlin2)
                {
                    for (k = 0; k < ncor2; k++)
                    {
                        MtOut.MTR3D[j, i, k] = (float)(Math.Abs(0.5 + Math.Log(1 + MtOut.MTR3D[j + nlin2, i - ncol2, k + ncor2]) * escalar));
                        // Column 0 is also scratch and is read during the i == ncol2 pass. Writing
                        // the bin-ncol2 plane there only from i == ncol2 + 1 onward keeps it from
                        // being overwritten before that read.
                        if (i == ncol2 + 1)
                            MtOut.MTR3D[j + nlin2, 0, k + ncor2] = (float)(Math.Abs(0.5 + Math.Log(1 + MtOutaux.MTR[k, j]) * escalar));
                    }

                    for (k = ncor2; k < numcor; k++)
                    {
                        MtOut.MTR3D[j, i, k] = (float)(Math.Abs(0.5 + Math.Log(1 + MtOut.MTR3D[j + nlin2, i - ncol2, k - ncor2]) * escalar));
                        if (i == ncol2 + 1)
                            MtOut.MTR3D[j, 0, k] = (float)(Math.Abs(0.5 + Math.Log(1 + MtOutaux.MTR[k - ncor2, j + nlin2]) * escalar));
                    }
                    j++;
                }

                for (j = nlin2; j < numlin; j++)
                {
                    for (k = 0; k < ncor2; k++)
                    {
                        MtOut.MTR3D[j, i, k] = (float)(Math.Abs(0.5 + Math.Log(1 + MtOut.MTR3D[j - nlin2, i - ncol2, k + ncor2]) * escalar));
                        if (i == ncol2 + 1)
                            MtOut.MTR3D[j, 0, k] = (float)(Math.Abs(0.5 + Math.Log(1 + MtOutaux.MTR[k + ncor2, j - nlin2]) * escalar));
                    }
                    for (k = ncor2; k < numcor; k++)
                    {
                        MtOut.MTR3D[j, i, k] = (float)(Math.Abs(0.5 + Math.Log(1 + MtOut.MTR3D[j - nlin2, i - ncol2, k - ncor2]) * escalar));
                        if (i == ncol2 + 1)
                            MtOut.MTR3D[j - nlin2, 0, k - ncor2] = (float)(Math.Abs(0.5 + Math.Log(1 + MtOutaux.MTR[k, j]) * escalar));
                    }
                }
                i++;
            }
            // Columns 1..ncol2-1, still scratch, are overwritten with mirrored magnitudes.
            // Conjugate pairs have equal magnitude, so no sign change is needed, and on each axis
            // index s mirrors size - s with index 0 mirroring itself.
            i = 1;
            while (i < numlin)
            {
                j = 1;
                while (j < ncol2)
                {
                    k = 1;
                    while (k < numcor)
                    {
                        MtOut.MTR3D[numlin - i, j, numcor - k] = MtOut.MTR3D[i, numcol - j, k];
                        MtOut.MTR3D[numlin - i, j, 0] = MtOut.MTR3D[i, numcol - j, 0];
                        MtOut.MTR3D[0, j, numcor - k] = MtOut.MTR3D[0, numcol - j, k];
                        MtOut.MTR3D[0, j, 0] = MtOut.MTR3D[0, numcol - j, 0];
                        k++;
                    }
                    j++;
                }
                i++;
            }
        } // end EspectroFourier3D
    }
}
