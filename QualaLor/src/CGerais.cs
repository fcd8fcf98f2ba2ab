/////////////////////////////////////////////////////////////////////////
//  Descrição da Classe: Essa classe contém todas as funções que fazem
//                 cálculos aos quais, às vezes, são atribuídos nomes.
//                 Essas funções ajudam as outras classes a utilizarem 
//                 menos objetos.


using System;
using System.Drawing;
using System.Collections;                   // -> para ArrayList
using System.Collections.Generic;           // -> para List<>
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;      // MS-Chart 

namespace QualaLor
{
    public partial class CGerais
    {
        public CGerais()
        {
        }

        /// <summary>
        /// Centres bmpAdicao inside bmpS and copies its pixels over bmpS, cropping whichever
        /// dimension of the source is larger than the output. Pixels of bmpS outside the pasted
        /// block keep their old colours. Example: bmpS 100x80 and bmpAdicao 60x100 give an offset
        /// of (20,-10). The second branch then fills output columns 20..79 of every row, taking
        /// each output row i from source row i+10, so ten rows are trimmed from the top and ten
        /// from the bottom.
        /// </summary>
        public static void Adicao(Bitmap bmpAdicao, Bitmap bmpS, out Point ptiS)
        {
            // The offset is half the size difference per axis; C# integer division truncates, so
            // an odd difference such as (100-61)/2 = 19 leaves the extra pixel on the right or
            // bottom.
            Point ptiE = new Point((bmpS.Width - bmpAdicao.Width) / 2, (bmpS.Height - bmpAdicao.Height) / 2);
            int i, j;

            // The signs of the two offsets choose the branch. A non-negative axis loops over the
            // source extent and shifts writes by the offset. A negative axis loops over the output
            // extent and shifts reads by minus the offset.
            if (ptiE.X >= 0 && ptiE.Y >= 0)
            {
                // A imagem de entrada tem dimensão menor do que a de saída e será translada em X e Y dentro da
                // imagem de saída.
                for (i = 0; i < bmpAdicao.Height; i++)
                {
                    for (j = 0; j < bmpAdicao.Width; j++)
                    {
                        bmpS.SetPixel(j + ptiE.X, i + ptiE.Y, bmpAdicao.GetPixel(j, i));
                    }
                }
            }
            else if (ptiE.X >= 0 && ptiE.Y < 0)
            {
                // // A imagem de entrada tem dimensão menor do que a de saída e será translada em X dentro da
                // imagem de saída, no Y será cortada.
                for (i = 0; i < bmpS.Height; i++)
                {
                    for (j = 0; j < bmpAdicao.Width; j++)
                    {
                        // ptiE.Y is negative here, so i - ptiE.Y reads further down the source,
                        // taking its central band of rows.
                        bmpS.SetPixel(j + ptiE.X, i, bmpAdicao.GetPixel(j, i - ptiE.Y));
                    }
                }
            }
            else if (ptiE.X < 0 && ptiE.Y >= 0)
            {
                // A imagem de entrada tem dimensão maior do que a de saída e será translada em Y dentro da
                // imagem de saída, no X será cortada.
                for (i = 0; i < bmpAdicao.Height; i++)
                {
                    for (j = 0; j < bmpS.Width; j++)
                    {
                        // ptiE.X is negative here, so j - ptiE.X skips the same number of leftmost
                        // source columns that overhang on the right.
                        bmpS.SetPixel(j, i + ptiE.Y, bmpAdicao.GetPixel(j - ptiE.X, i));
                    }
                }
            }
            else
            {
                // A imagem de entrada terá as dimensões maiores do que as de saída e será cortada em X e Y.
                for (i = 0; i < bmpS.Height; i++)
                {
                    for (j = 0; j < bmpS.Width; j++)
                    {
                        bmpS.SetPixel(j, i, bmpAdicao.GetPixel(j - ptiE.X, i - ptiE.Y));
                    }
                }
            }
            // Returns the offset so the caller can map source coordinates into bmpS; a negative
            // component means that axis was cropped by that many pixels on each side.
            ptiS = ptiE;
        }

        /// <summary>
        /// Same centring and cropping as the overload above, for callers that do not need the
        /// placement offset.
        /// </summary>
        public static void Adicao(Bitmap bmpAdicao, Bitmap bmpS)
        {
            Point ptiE = new Point((bmpS.Width - bmpAdicao.Width) / 2, (bmpS.Height - bmpAdicao.Height) / 2);
            int i, j;

            if (ptiE.X >= 0 && ptiE.Y >= 0)
            {
                // A imagem de entrada tem dimensão menor do que a de saída e será translada em X e Y dentro da
                // imagem de saída.
                for (i = 0; i < bmpAdicao.Height; i++)
                {
                    for (j = 0; j < bmpAdicao.Width; j++)
                    {
                        bmpS.SetPixel(j + ptiE.X, i + ptiE.Y, bmpAdicao.GetPixel(j, i));
                    }
                }
            }
            else if (ptiE.X >= 0 && ptiE.Y < 0)
            {
                // // A imagem de entrada tem dimensão menor do que a de saída e será translada em X dentro da
                // imagem de saída, no Y será cortada.
                for (i = 0; i < bmpS.Height; i++)
                {
                    for (j = 0; j < bmpAdicao.Width; j++)
                    {
                        bmpS.SetPixel(j + ptiE.X, i, bmpAdicao.GetPixel(j, i - ptiE.Y));
                    }
                }
            }
            else if (ptiE.X < 0 && ptiE.Y >= 0)
            {
                // A imagem de entrada tem dimensão maior do que a de saída e será translada em Y dentro da
                // imagem de saída, no X será cortada.
                for (i = 0; i < bmpAdicao.Height; i++)
                {
                    for (j = 0; j < bmpS.Width; j++)
                    {
                        bmpS.SetPixel(j, i + ptiE.Y, bmpAdicao.GetPixel(j - ptiE.X, i));
                    }
                }
            }
            else
            {
                // A imagem de entrada terá as dimensões maiores do que as de saída e será cortada em X e Y.
                for (i = 0; i < bmpS.Height; i++)
                {
                    for (j = 0; j < bmpS.Width; j++)
                    {
                        bmpS.SetPixel(j, i, bmpAdicao.GetPixel(j - ptiE.X, i - ptiE.Y));
                    }
                }
            }
        }

        /// <summary>
        /// Writes a grey copy of bmpE into bmpS, painting every pixel inside retTroca with the grey
        /// level nct. The loops run over bmpS, so bmpE must be at least as large. nct goes straight
        /// into Color.FromArgb, so it must lie in 0..255.
        /// </summary>
        public static void Adicao(Bitmap bmpE, Bitmap bmpS, Rectangle retTroca, int nct)
        {
            int cP;
            for (int i = 0; i < bmpS.Height; i++)
            {
                for (int j = 0; j < bmpS.Width; j++)
                {
                    cP = Converte(bmpE.GetPixel(j, i));
                    // The rectangle test is half-open: a pixel at column retTroca.X +
                    // retTroca.Width is already outside.
                    if ((i >= retTroca.Y && i < retTroca.Y + retTroca.Height) && (j >= retTroca.X && j < retTroca.X + retTroca.Width))
                    {
                        cP = nct;
                    }
                    bmpS.SetPixel(j, i, Color.FromArgb(cP, cP, cP));
                }
            }
        }


        /// <summary>
        /// Copies the volume fanAdicao into the centre of fanS along columns, rows and slices.
        /// Voxels of fanS outside the block keep their values. Unlike the bitmap overloads, a
        /// source larger than the output on any axis is rejected with a message and false; it is
        /// not cropped.
        /// </summary>
        public static bool Adicao(CFantoma fanAdicao, CFantoma fanS)
        {
            // A imagem que será adicionada ao perfil não pode ter as dimensões das colunas, parte,
            // linhas maiores do que as dimensões do fantoma de saída.

            ptint3D ptiE = new ptint3D((int)(fanS.Colunas - fanAdicao.Colunas) / 2, (int)(fanS.Linhas - fanAdicao.Linhas) / 2, (int)(fanS.Fatias - fanAdicao.Fatias) / 2);
            if (ptiE.X < 0)
            {
                MessageBox.Show("A largura da moldura não pode ser menor do que a da imagem a ser ajustada!!!");
                return false;
            }
            else if (ptiE.Y < 0)
            {
                MessageBox.Show("A altura da moldura não pode ser menor do que a da imagem a ser ajustada!!!");
                return false;
            }
            else if (ptiE.Z < 0)
            {
                MessageBox.Show("O nº de fatias da moldura não pode ser menor do que a da imagem a ser ajustada!!!");
                return false;
            }
            else
            {
                uint indiceE, indiceS;
                byte cP;

                for (uint j = 0; j < fanAdicao.Fatias; j++)
                {
                    for (uint i = 0; i < fanAdicao.Linhas; i++)
                    {
                        for (uint y = 0; y < fanAdicao.Colunas; y++)
                        {
                            // VoxelAtual takes (slice, row, column) here. The same loop indices
                            // address both volumes, with the output shifted by the centring
                            // offset.
                            indiceE = fanAdicao.VoxelAtual(j, i, y);
                            cP = fanAdicao.Buf1D[indiceE];
                            indiceS = fanS.VoxelAtual(j + (uint)ptiE.Z, i + (uint)ptiE.Y, y + (uint)ptiE.X);
                            fanS.Buf1D[indiceS] = cP;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Adds two equal-sized images as mtreal matrices and stretches the sum linearly so its
        /// minimum maps to 0 and its maximum to 255. Example: if the sums span 40..400, a sum of
        /// 220 becomes (int)(255*180/360) = 127.
        /// </summary>
        public static void Adicao(Bitmap bmpE, Bitmap bmpE2, Bitmap bmpS)
        {
            try
            {
                if (bmpE.Width == bmpE2.Width && bmpE.Height == bmpE2.Height && bmpS.Width == bmpE2.Width && bmpS.Height == bmpE2.Height)
                {
                    mtreal mtresultado = new mtreal(bmpE) + new mtreal(bmpE2);
                    // Minimum and maximum are taken over the whole summed matrix before any pixel
                    // is written, because every pixel is scaled by the same range.
                    float min = Minimo(mtresultado.MTR);
                    float max = Maximo(mtresultado.MTR);
                    int cP;
                    for (int i = 0; i < bmpS.Height; i++)
                    {
                        for (int j = 0; j < bmpS.Width; j++)
                        {
                            // MTR is indexed [row, column], so i (the y coordinate) comes first
                            // while SetPixel takes x first.
                            cP = (int)((255 * (mtresultado.MTR[i, j] - min)) / (max - min));
                            bmpS.SetPixel(j, i, Color.FromArgb(cP, cP, cP));
                        }
                    }
                }
                else
                    throw new ArgumentException("As imagens devem ter dimensões iguais!!!");
            }
            catch (Exception ex)
            {
                // Any error, including the size mismatch thrown above, is only shown in a message
                // box. The caller gets no return value or exception, and bmpS may be partly
                // written.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stores bmpE as slice fatiaAtual of fanS, turning each pixel into a byte by averaging R,
        /// G and B. The loops use fanS rows and columns, so bmpE must be at least that large. It
        /// returns false without writing anything when the slice index is past the last slice.
        /// </summary>
        public static bool Adicao(uint fatiaAtual, Bitmap bmpE, CFantoma fanS)
        {
            if (fatiaAtual < fanS.Fatias)
            {
                uint indiceS;
                byte cP;
                for (uint i = 0; i < fanS.Linhas; i++)
                {
                    for (uint j = 0; j < fanS.Colunas; j++)
                    {
                        cP = Converte(bmpE.GetPixel((int)j, (int)i));
                        indiceS = fanS.VoxelAtual(fatiaAtual, i, j);
                        fanS.Buf1D[indiceS] = cP;
                    }
                }
                return true;
            }
            else
                return false;
        }

        public static bool Adicao(uint fatiaAtual, Image imagemE, CFantoma fanS)
        {
            if (fatiaAtual < fanS.Fatias)
            {
                // The temporary Bitmap is created at the image's own size and disposed by the
                // using block as soon as the slice has been copied.
                using (Bitmap bmpE = new Bitmap(imagemE, imagemE.Size))
                    Adicao(fatiaAtual, bmpE, fanS);
                // The inner call repeats the same slice check, so reaching here means the copy was
                // made.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same slice copy as the Bitmap overload, but it first sets the form caption to show the
        /// 1-based slice number as progress.
        /// </summary>
        public static bool Adicao(Form forma, uint fatiaAtual, Bitmap bmpE, CFantoma fanS)
        {
            // The caption is updated before the range check, so it also changes when the call then
            // returns false.
            forma.Text = string.Format("Adicionando a {0}a imagem ao CFantoma...",  (fatiaAtual + 1).ToString());
            uint indiceS;
            byte cP;
            if (fatiaAtual < fanS.Fatias)
            {
                for (uint i = 0; i < fanS.Linhas; i++)
                {
                    for (uint j = 0; j < fanS.Colunas; j++)
                    {
                        cP = Converte(bmpE.GetPixel((int)j, (int)i));
                        indiceS = fanS.VoxelAtual(fatiaAtual, i, j);
                        fanS.Buf1D[indiceS] = cP;
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Overwrites slices fatiaAtual .. fatiaAtual+fanE.Fatias-1 of fanS with all slices of
        /// fanE. Only the slice count is checked. Rows and columns are iterated by fanS's sizes and
        /// used directly on fanE, so both volumes are expected to share them. Example: with fanS at
        /// 10 slices and fanE at 3, fatiaAtual 7 fills slices 7..9, while 8 is refused.
        /// </summary>
        public static bool Adicao(uint fatiaAtual, CFantoma fanE, CFantoma fanS)
        {
            // vai inserir fanE dentro de fanS a partir da fatiaAtual de fanS
            if (fatiaAtual + fanE.Fatias > fanS.Fatias)
            {
                MessageBox.Show("Na posição indicada, a pilha de entrada não cabe dentro da de saída");
                return false;
            }
            uint indiceS, indiceE;
            for (uint j = fatiaAtual; j < fatiaAtual + fanE.Fatias; j++)
            {
                for (uint i = 0; i < fanS.Linhas; i++)
                {
                    for (uint y = 0; y < fanS.Colunas; y++)
                    {
                        indiceS = fanS.VoxelAtual(j, i, y);
                        // j - fatiaAtual maps the output slice back to slice 0.. of the input
                        // stack.
                        indiceE = fanE.VoxelAtual(j - fatiaAtual, i, y);
                        fanS.Buf1D[indiceS] = fanE.Buf1D[indiceE];
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies one slice, fatiaAtualE of fanE, into slice fatiaAtualS of fanS, using fanS's row
        /// and column counts for both. Nothing is checked, and it always returns true.
        /// </summary>
        public static bool Adicao(uint fatiaAtualE, CFantoma fanE, uint fatiaAtualS, CFantoma fanS)
        {
            uint indiceS, indiceE;
            for (uint i = 0; i < fanS.Linhas; i++)
            {
                for (uint j = 0; j < fanS.Colunas; j++)
                {
                    indiceS = fanS.VoxelAtual(fatiaAtualS, i, j);
                    indiceE = fanE.VoxelAtual(fatiaAtualE, i, j);
                    fanS.Buf1D[indiceS] = fanE.Buf1D[indiceE];
                }
            }
            return true;
        }
        /// <summary>
        /// Builds fanS as fanE with bmpE inserted as a new slice at position fatiaAtual. Slices
        /// before that position are copied unchanged, and the ones from it onward move up by one.
        /// Example: fanE has 5 slices and fatiaAtual is 2. fanE slices 0–1 go to fanS 0–1, the
        /// bitmap goes to slice 2, and fanE slices 2–4 go to fanS 3–5.
        /// </summary>
        public static bool Adicao(uint fatiaAtual, Bitmap bmpE, CFantoma fanE, CFantoma fanS)
        {
            // l1 e l2: checa se a quantidade de fatias de saída = de entrada + 1
            if (fanE.Fatias + 1 != fanS.Fatias)
            {
                MessageBox.Show("A pilha de saída teve ter o nº de fatias de entrada + 1!!!");
                return false;
            }
            // l3 e l4: checa se a quantidade de colunas do bitmap = da entrada
            else if (bmpE.Width != fanE.Colunas)
            {
                MessageBox.Show("As partes devem ter o mesmo nº de colunas!!!");
                return false;
            }
            // l5 e l6: checa se a quantidade de linhas do bitmap = da entrada
            else if (bmpE.Height != fanE.Linhas)
            {
                MessageBox.Show("As partes devem ter o mesmo nº de linhas!!!");
                return false;
            }
            // l7 - l10: cria a parte 1, ou pilha 1, a partir da fanE
            sizeint3D sizeP1 = new sizeint3D(fanE.Colunas, fanE.Linhas, fatiaAtual);
            // The first box starts at the origin and covers fatiaAtual slices; fatiaAtual 0 makes
            // it zero slices deep.
            paralelepipedo paraP1 = new paralelepipedo(new ptint3D(0, 0, 0), sizeP1);
            CFantoma fanP1 = new CFantoma(sizeP1);
            fanP1.Nome = fanS.Nome;
            // Corta fills fanP1 from the part of fanE described by paraP1; the second part below
            // is built the same way from fatiaAtual to the end.
            Corta(paraP1, fanE, fanP1);
            // adiciona a pilha 1 dentro da saída
            if (!Adicao(0, fanP1, fanS))
                return false;
            // adiciona o bitmap da fatiaAtual dentro da saída
            if (!Adicao(fatiaAtual, bmpE, fanS))
                return false;

            // l 12 - l15: cria a parte 2, ou pilha 2, a partir da fanE
            sizeint3D sizeP2 = new sizeint3D(fanE.Colunas, fanE.Linhas, fanE.Fatias - fatiaAtual);
            // The second box starts at slice fatiaAtual and spans the remaining fanE.Fatias -
            // fatiaAtual slices, so both boxes together cover fanE exactly once.
            paralelepipedo paraP2 = new paralelepipedo(new ptint3D(0, 0, (int)fatiaAtual), sizeP2);
            CFantoma fanP2 = new CFantoma(sizeP2);
            fanP2.Nome = fanS.Nome;
            Corta(paraP2, fanE, fanP2);
            // adiciona a pilha 2 dentro da saída
            return Adicao(fatiaAtual + 1, fanP2, fanS);
        }

        /// <summary>
        /// Joins two volumes along the slice axis into fanS after checking that slice counts add up
        /// and that rows and columns all agree. Part 2's size is only compared with part 1, which
        /// is in turn compared with the output. Data is copied through the flat buffers, with part
        /// 2 starting at offset fanParte1.NVoxels. That equals stacking slices only when Buf1D
        /// keeps each slice as one contiguous block after the previous one.
        /// </summary>
        public static bool Adicao(CFantoma fanParte1, CFantoma fanParte2, CFantoma fanS)
        {
            // l1 - l2: checa a soma das fatias das partes = fatias de saída
            if (fanParte1.Fatias + fanParte2.Fatias != fanS.Fatias)
            {
                MessageBox.Show("A soma das fatias das partes deve ser igual às fatias de saída!!!");
                return false;
            }
            // l3 - l4: checa se a quantidade de colunas da parte 1 = da 2
            else if (fanParte1.Colunas != fanParte2.Colunas)
            {
                MessageBox.Show("As partes devem ter o mesmo nº de colunas!!!");
                return false;
            }
            // l5 - l6: checa a quantidade de linhas da parte 1 = da 2
            else if (fanParte1.Linhas != fanParte2.Linhas)
            {
                MessageBox.Show("As partes devem ter o mesmo nº de linhas!!!");
                return false;
            }
            // l7 - l8: checa se a quantidade de colunas da parte 1 = tamanho fantoma de saída
            else if (fanParte1.Colunas != fanS.Colunas)
            {
                MessageBox.Show("As partes devem ter o mesmo nº de colunas da saída!!!");
                return false;
            }
            // l9 - l10: checa a quantidade de linhas da parte 1 = tamanho fantoma de saída
            else if (fanParte1.Linhas != fanS.Linhas)
            {
                MessageBox.Show("As partes devem ter o mesmo nº de linhas da saída!!!");
                return false;
            }
            // continua de acordo com a checagem anterior
            for (uint i = 0; i < fanS.NVoxels; i++)
            {
                if (i < fanParte1.NVoxels)
                {
                    fanS.Buf1D[i] = fanParte1.Buf1D[i];
                }
                else
                {
                    fanS.Buf1D[i] = fanParte2.Buf1D[i - fanParte1.NVoxels];
                }
            }
            return true;
        }

        /// <summary>
        /// Copies fanE into fanS while skipping the slices listed in vtApaga, packing the remaining
        /// ones into consecutive output slices. A single cursor walks vtApaga, so its entries are
        /// matched in ascending order. Slices with index below fanE.Fatias/2 - 1 are copied as they
        /// are; later kept slices are mirrored left to right. Example: 6 slices and vtApaga {1,4}
        /// keep slices 0, 2, 3 and 5 as output 0–3. The threshold is 6/2-1 = 2, so only slice 0 is
        /// copied unmirrored.
        /// </summary>
        public static void Apaga(int[] vtApaga, CFantoma fanE, CFantoma fanS)
        {
            int indice = 0;
            uint voxelR, voxelS;
            uint voxelP = 0;
            for (uint j = 0; j < fanE.Fatias; ++j)
            {
                if (j != vtApaga[indice])
                {
                    for (uint i = 0; i < fanE.Linhas; ++i)
                    {
                        for (uint y = 0; y < fanE.Colunas; ++y)
                        {
                            voxelR = fanE.VoxelAtual(j, i, y);
                            // voxelP counts kept slices; kept slices beyond fanS.Fatias are
                            // dropped silently.
                            if (voxelP < fanS.Fatias)
                            {
                                if (j < fanE.Fatias / 2 - 1)
                                    voxelS = fanS.VoxelAtual(voxelP, i, y);
                                else
                                    voxelS = fanS.VoxelAtual(voxelP, i, fanE.Colunas - 1 - y);
                                fanS.Buf1D[voxelS] = fanE.Buf1D[voxelR];
                            }
                        }
                    }
                    voxelP++;
                }
                else
                {
                    // The cursor stops on the last listed slice, so after it is reached no further
                    // slices match.
                    if (indice < vtApaga.Length - 1)
                        indice++;
                }
            }
        }

        /// <summary>
        /// Formats x with a fixed number of decimals, rounding as the "F" format does, using the
        /// current UI culture's separator. Example: 3.14159 with 2 gives "3.14" or "3,14" depending
        /// on culture.
        /// </summary>
        public static string ArredondaEConverteParaString(double x, int nCasasDecimais)
        {
            return x.ToString("F" + nCasasDecimais.ToString(), System.Globalization.CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// After culture formatting, the culture's decimal separator is replaced by separador.
        /// Example: "3,14" from a comma culture with '.' becomes "3.14". The "F" format adds no
        /// group separators, so only the decimal mark is affected.
        /// </summary>
        public static string ArredondaEConverteParaString(double x, char separador, int nCasasDecimais)
        {
            string str = x.ToString("F" + nCasasDecimais.ToString(), System.Globalization.CultureInfo.CurrentUICulture);
            str = str.Replace(System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator, separador.ToString());
            return str;
        }

        /// <summary>
        /// Evaluates the polynomial by Horner's rule; element i of vtrCoeficientes is the
        /// coefficient of x to the power i. Example: {1,2,3} at x=2 gives 3, then 3*2+2 = 8, then
        /// 8*2+1 = 17, which equals 1+2*2+3*4.
        /// </summary>
        public static double CalculaPolinomio(double[] vtrCoeficientes, double x)
        {
            int nGrau = vtrCoeficientes.Length - 1;
            double y = vtrCoeficientes[nGrau];
            for ( int i = nGrau-1; i >= 0; --i)
                y = y * x + vtrCoeficientes[i];
            return y;
        }

        /// <summary>
        /// Grabs whatever is shown on screen inside retImagemForma, which must be in screen
        /// coordinates, including any window that overlaps the form. The form's Graphics only
        /// supplies the resolution for the new Bitmap. The caller owns the returned bitmap and must
        /// dispose it.
        /// </summary>
        public static Bitmap CapturaForma(Form forma, Rectangle retImagemForma)
        {
            Graphics myGraphics = forma.CreateGraphics();
            Bitmap bmp = new Bitmap(retImagemForma.Width, retImagemForma.Height, myGraphics);
            Graphics graphs1 = Graphics.FromImage(bmp);
            graphs1.CopyFromScreen(retImagemForma.X, retImagemForma.Y, 0, 0, retImagemForma.Size);
            graphs1.Dispose();
            myGraphics.Dispose();
            return bmp;
        }

        /// <summary>
        /// chart1.Location is relative to the chart's parent, while CopyFromScreen needs screen
        /// coordinates. ptiAjusteLocalizacaoCorte is added to close that gap. The captured area has
        /// the chart's size.
        /// </summary>
        public static Bitmap CapturaChart(Chart chart1, System.Drawing.Point ptiAjusteLocalizacaoCorte)
        {
            Graphics myGraphics = chart1.CreateGraphics();
            Bitmap bmp = new Bitmap(chart1.Width, chart1.Height, myGraphics);
            Graphics graphs1 = Graphics.FromImage(bmp);
            graphs1.CopyFromScreen(chart1.Location.X + ptiAjusteLocalizacaoCorte.X, chart1.Location.Y + ptiAjusteLocalizacaoCorte.Y, 0, 0, bmp.Size);
            graphs1.Dispose();
            myGraphics.Dispose();
            return bmp;
        }

        public static Bitmap CapturaChart(Chart chart1)
        {
            return CapturaChart(chart1, new System.Drawing.Point(0, 0));
        }

        /// <summary>
        /// Moves the part of bmpE that differs from the background into the centre of bmpS and
        /// fills the rest with grey idFundo. The rectangle from ptMinSize2D is used as the part's
        /// size (Width, Height) and its corner in bmpE (X, Y). Example: bmpS 100 wide and a part 40
        /// wide at X=10 give ptiTrans.X = 30, so output column 30 takes source column 10.
        /// </summary>
        public static void Centraliza(int idFundo, Bitmap bmpE, Bitmap bmpS)
        {
            Rectangle retPieza;
            retPieza = ptMinSize2D(idFundo, bmpE);
            System.Drawing.Point ptiTrans = new System.Drawing.Point((bmpS.Width - retPieza.Width) / 2, (bmpS.Height - retPieza.Height) / 2);
            int iE, jE;
            // The loops run over bmpE's size but write bmpS, so bmpS must be at least as large as
            // bmpE.
            for (int i = 0; i < bmpE.Height; i++)
            {
                for (int j = 0; j < bmpE.Width; j++)
                {
                    bmpS.SetPixel(j, i, Color.FromArgb(idFundo, idFundo, idFundo));
                    if (i >= ptiTrans.Y && j >= ptiTrans.X)
                    {
                        iE = i - ptiTrans.Y + retPieza.Y;
                        jE = j - ptiTrans.X + retPieza.X;
                        // Reading is clipped only by bmpE's borders, not by the part's far edge,
                        // so source pixels right of and below the part are also copied.
                        if (iE < bmpE.Height && jE < bmpE.Width)
                            bmpS.SetPixel(j, i, bmpE.GetPixel(jE, iE));
                    }
                }
            }
        }

        /// <summary>
        /// The volume version of the centring above: the box from ptMinMax3D supplies the part's
        /// size (SIZE3D) and corner (PTI3DLocalizacao). Each output voxel is first set to idFundo
        /// and then overwritten from the shifted source position when that position lies inside
        /// fanE.
        /// </summary>
        public static void Centraliza(int idFundo, CFantoma fanE, CFantoma fanS)
        {
            paralelepipedo retPecaFanE;
            retPecaFanE = ptMinMax3D(idFundo, fanE);
            ptint3D ptiTrans = new ptint3D((int)(fanS.Colunas - retPecaFanE.SIZE3D.Colunas) / 2, (int)(fanS.Linhas - retPecaFanE.SIZE3D.Linhas) / 2, (int)(fanS.Fatias - retPecaFanE.SIZE3D.Fatias) / 2);
            uint voxelS, iE, jE, kE, voxelE;

            for (int k = 0; k < fanS.Fatias; k++)
            {
                for (int i = 0; i < fanS.Linhas; i++)
                {
                    for (int j = 0; j < fanS.Colunas; j++)
                    {
                        voxelS = fanS.VoxelAtual(k, i, j);
                        fanS.Buf1D[voxelS] = (byte)idFundo;
                        if (k >= ptiTrans.Z && i >= ptiTrans.Y && j >= ptiTrans.X)
                        {
                            iE = (uint)(i - ptiTrans.Y + retPecaFanE.PTI3DLocalizacao.Y);
                            jE = (uint)(j - ptiTrans.X + retPecaFanE.PTI3DLocalizacao.X);
                            kE = (uint)(k - ptiTrans.Z + retPecaFanE.PTI3DLocalizacao.Z);
                            if (kE < fanE.Fatias && iE < fanE.Linhas && jE < fanE.Colunas)
                            {
                                voxelE = fanE.VoxelAtual(kE, iE, jE);
                                fanS.Buf1D[voxelS] = fanE.Buf1D[voxelE];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any direct child in the collection is a checked RadioButton.
        /// Controls nested inside child containers are not searched.
        /// </summary>
        public static bool ChecaMarcaColecaoRadioButton(Control.ControlCollection controlCollection)
        {
            RadioButton b1;
            bool bAlgumMarcado = false;
            for (int i = 0; i < controlCollection.Count; ++i)
            {
                b1 = controlCollection[i] as RadioButton;
                if (b1 != null)
                {
                    if (b1.Checked)
                    {
                        bAlgumMarcado = true;
                        break;
                    }
                }
            }
            return bAlgumMarcado;
        }

        /// <summary>
        /// Scans the direct children for a TextBox or NumericUpDown whose Text is empty. It moves
        /// focus to the first one found and returns true; other control types are ignored, and
        /// false means every such field has text.
        /// </summary>
        public static bool ChecaLimpezaControlesText(Control.ControlCollection controlCollection)
        {
            TextBox txt;
            NumericUpDown nud;
            bool bLimpo = false;
            for (int i = 0; i < controlCollection.Count; ++i)
            {
                txt = controlCollection[i] as TextBox;
                if (txt != null)
                {
                    if (txt.Text.Equals(""))
                    {
                        txt.Focus();
                        bLimpo = true;
                        break;
                    }
                }
                else
                {
                    nud = controlCollection[i] as NumericUpDown;
                    if (nud != null)
                    {
                        if (nud.Text.Equals(""))
                        {
                            nud.Focus();
                            bLimpo = true;
                            break;
                        }
                    }
                }
            }
            return bLimpo;
        }

        /// <summary>
        /// Slope (y2-y1)/(x2-x1) of the line through the two points. Equal X values show a message
        /// box.
        /// </summary>
        public static float CoefAngular(System.Drawing.PointF pt1, System.Drawing.PointF pt2)
        {
            float m = pt2.Y - pt1.Y;
            try
            {
                if (pt2.X != pt1.X)
                    m /= (pt2.X - pt1.X);
                else
                    throw new System.ArgumentException("Divisão por zero!!!");
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return m;
        }

        /// <summary>
        /// Intercept from y = m*x + c at the second point. Example: (1,3) and (3,7) give m = 2 and
        /// c = 7 - 2*3 = 1.
        /// </summary>
        public static float CoefLinear(System.Drawing.PointF pt1, System.Drawing.PointF pt2)
        {
            float c = pt2.Y - CoefAngular(pt1, pt2) * pt2.X;
            return c;
        }

        public static System.Drawing.PointF CoefAngularLinear(System.Drawing.PointF pt1, System.Drawing.PointF pt2)
        {
            return new System.Drawing.PointF(CoefAngular(pt1, pt2), CoefLinear(pt1, pt2));
        }

        /// <summary>
        /// Least-squares fit over all points, delegated to CRegressaoLinear; the slope is returned
        /// in X and the intercept in Y.
        /// </summary>
        public static System.Drawing.PointF CoefAngularLinear(vtptreal2D vtptr2dStruct)
        {
            return new System.Drawing.PointF(CRegressaoLinear.InclinacaoLinear(vtptr2dStruct), CRegressaoLinear.IntercepcaoLinear(vtptr2dStruct));
        }

        /// <summary>
        /// Appends one CLinha per clipboard line that has at least two tab-separated fields.
        /// Splitting on '\r' and '\n' separately turns each CRLF into an empty entry, which is
        /// skipped because it has fewer than two fields. A line whose CLinha constructor throws is
        /// reported and skipped. The return value is true when the list is still empty and false
        /// when data is present.
        /// </summary>
        public static bool ColarDados(ArrayList listaEntrada, TextBox textBoxFoco)
        {
            //  l1: o código abaixo supõe que a lista em memória seja x,y1 e não xi,yi
            string clip = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.Text);
            string[] linhas = clip.Split(new char[] { '\r', '\n' });
            string linha;
            string[] nums;
            foreach (string l in linhas)
            {
                linha = l;
                nums = linha.Split(new char[] { '\t' });
                try
                {
                    if (nums.Length >= 2)
                    {
                        listaEntrada.Add(new CLinha(nums));
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Erro ao ler a linha: " + l);
                }
            }
            // The list is not cleared first, so this check only fails when it was empty beforehand
            // and no line was accepted.
            if (listaEntrada.Count == 0)
            {
                MessageBox.Show("Não há dados na memória!!!");
                textBoxFoco.Focus();
                return true;
            }
            // Shrinks the capacity to the item count once loading is finished.
            listaEntrada.Capacity = listaEntrada.Count;
            return false;
        }

        /// <summary>
        /// Same parsing as above, then binds the list to dataGridEntrada and returns focus to
        /// textBoxFoco.
        /// </summary>
        public static bool ColarDados(ArrayList listaEntrada, TextBox textBoxFoco, DataGrid dataGridEntrada)
        {
            //  l1: o código abaixo supõe que a lista em memória seja x,y1 e não xi,yi
            string clip = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.Text);
            string[] linhas = clip.Split(new char[] { '\r', '\n' });
            string linha;
            string[] nums;
            foreach (string l in linhas)
            {
                linha = l;
                nums = linha.Split(new char[] { '\t' });
                try
                {
                    if (nums.Length >= 2)
                        listaEntrada.Add(new CLinha(nums));
                }
                catch (Exception)
                {
                    MessageBox.Show("Erro ao ler a linha: " + l);
                }
            }
            if (listaEntrada.Count == 0)
            {
                MessageBox.Show("Não há dados na memória!!!");
                textBoxFoco.Focus();
                return true;
            }
            listaEntrada.Capacity = listaEntrada.Count;
            // DataSource is set to null before the list is assigned again, so the grid rebinds
            // even when the same ArrayList instance was bound before.
            dataGridEntrada.DataSource = null;
            dataGridEntrada.DataSource = listaEntrada;
            textBoxFoco.Focus();
            return false;
        }

        /// <summary>
        /// Same as the DataGrid overload, with bLinguaPortuguesa choosing Portuguese or English
        /// message texts.
        /// </summary>
        public static bool ColarDados(ArrayList listaEntrada, TextBox textBoxFoco, DataGrid dataGridEntrada, bool bLinguaPortuguesa)
        {
            //  l1: o código abaixo supõe que a lista em memória seja x,y1 e não xi,yi
            string clip = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.Text);
            string[] linhas = clip.Split(new char[] { '\r', '\n' });
            string linha;
            string[] nums;
            foreach (string l in linhas)
            {
                linha = l;
                nums = linha.Split(new char[] { '\t' });
                try
                {
                    if (nums.Length >= 2)
                        listaEntrada.Add(new CLinha(nums));
                }
                catch (Exception)
                {
                    MessageBox.Show(bLinguaPortuguesa ? "Erro ao ler a linha: " + l : "Error reading row: " + l);
                }
            }
            if (listaEntrada.Count == 0)
            {
                MessageBox.Show(bLinguaPortuguesa ? "Não há dados na memória!!!" : "There is no data in clipboard Windows!");
                textBoxFoco.Focus();
                return true;
            }
            listaEntrada.Capacity = listaEntrada.Count;
            dataGridEntrada.DataSource = null;
            dataGridEntrada.DataSource = listaEntrada;
            textBoxFoco.Focus();
            return false;
        }

        /// <summary>
        /// Adds every non-empty clipboard line as raw text, without splitting on tabs.
        /// Whitespace-only clipboard contents count as no data and return true; a line of spaces
        /// inside real data is still kept.
        /// </summary>
        public static bool ColarDados(List<string> strsListaEntrada, TextBox textBoxFoco)
        {
            //  l1: o código abaixo supõe que a lista em memória seja x,y1 e não xi,yi
            string clip = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.Text);
            string[] linhas = clip.Split(new char[] { '\r', '\n' });
            if (clip.Trim().Length == 0)
            {
                MessageBox.Show("Não há dados na memória!!!");
                textBoxFoco.Focus();
                return true;
            }
            for (int i = 0; i < linhas.Length; i++)
                if (!linhas[i].Equals(""))
                    strsListaEntrada.Add(linhas[i]);
            strsListaEntrada.Capacity = strsListaEntrada.Count;
            return false;
        }

        /// <summary>
        /// Fills vt with the cumulative grey-level distribution of bmp: Y[i] sums the pixel counts
        /// of levels 0..i, each divided by the pixel total. Example: four pixels at levels
        /// {0,0,1,3} give counts 2,1,0,1 and running sums 2,3,3,4, each over 4. The inner loop
        /// re-adds all earlier levels for every i.
        /// </summary>
        public static void ContaAcumCT(vtptreal2D vt, Bitmap bmp)
        {
            vtptreal2D vt0 = new vtptreal2D(vt.VTPTR2D.Length);
            // vt0 has the same length as vt, so levels at or above that length are not counted.
            ContaCT(vt0, bmp);
            int nPixels = bmp.Height * bmp.Width;
            for (int i = 0; i < vt.VTPTR2D.Length; i++)
            {
                vt.VTPTR2D[i].X = vt0.VTPTR2D[i].X;
                vt.VTPTR2D[i].Y = 0;
                for (int j = 0; j <= i; j++)
                {
                    vt.VTPTR2D[i].Y += vt0.VTPTR2D[j].Y / nPixels;
                }
            }
        }

        public static void ContaAcumCT(vtptreal2D vt, Image imagem)
        {
            ContaAcumCT(vt, new Bitmap(imagem));
        }

        /// <summary>
        /// Same cumulative distribution as the bitmap overload, over all voxels of fan.
        /// </summary>
        public static void ContaAcumCT(vtptreal2D vt, CFantoma fan)
        {
            vtptreal2D vt0 = new vtptreal2D(vt.VTPTR2D.Length);
            ContaCT(vt0, fan);
            uint nVoxels = fan.NVoxels;
            for (int i = 0; i < vt.VTPTR2D.Length; i++)
            {
                vt.VTPTR2D[i].X = vt0.VTPTR2D[i].X;
                vt.VTPTR2D[i].Y = 0;
                for (int j = 0; j <= i; j++)
                {
                    vt.VTPTR2D[i].Y += vt0.VTPTR2D[j].Y / nVoxels;
                }
            }
        }

        /// <summary>
        /// Counts distinct Color values in the image file. A missing file returns 0. A load or read
        /// error is rethrown after the finally block disposes the bitmap.
        /// </summary>
        public static int ContaCoresBMP(string strNomeArquivoBMP)
        {
            int nTotalCores = 0;
            HashSet<Color> mySet = new HashSet<Color>();
            Bitmap bmp = null;
            if (System.IO.File.Exists(strNomeArquivoBMP))
            {
                try
                {
                    bmp = new Bitmap(strNomeArquivoBMP);
                    if (bmp != null)
                    {
                        for (int j = 0; j < bmp.Size.Height; ++j)
                            for (int i = 0; i < bmp.Size.Width; ++i)
                                mySet.Add(bmp.GetPixel(i, j));
                        nTotalCores = mySet.Count;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    mySet.Clear();
                    if (bmp != null)
                        bmp.Dispose();
                }
            }
            return nTotalCores;
        }

        /// <summary>
        /// Counts pixels whose grey level, the truncated R, G, B average, equals nct.
        /// </summary>
        public static int ContaCT(int nct, Bitmap bmp)
        {
            int cP;
            int nVezes = 0;
            for (int i = 0; i < bmp.Height; i++)
            {
                for (int j = 0; j < bmp.Width; j++)
                {
                    cP = Converte(bmp.GetPixel(j, i));
                    if (nct == cP)
                        nVezes++;
                }
            }
            return nVezes;
        }

        /// <summary>
        /// Builds the grey-level histogram of bmp in vt, with X the level and Y its pixel count.
        /// The inner search matches a level only when it is below vt's length, so larger levels are
        /// left out.
        /// </summary>
        public static void ContaCT(vtptreal2D vt, Bitmap bmp)
        {
            int cP;

            for (int i = 0; i < vt.VTPTR2D.Length; i++)
            {
                vt.VTPTR2D[i].X = i;
                vt.VTPTR2D[i].Y = 0;
            }
            for (int i = 0; i < bmp.Height; i++)
            {
                for (int j = 0; j < bmp.Width; j++)
                {
                    cP = Converte(bmp.GetPixel(j, i));
                    for (int k = 0; k < vt.VTPTR2D.Length; ++k)
                        if (cP == k)
                        {
                            vt.VTPTR2D[k].Y += 1;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The same histogram over the bytes of fan.Buf1D.
        /// </summary>
        public static void ContaCT(vtptreal2D vt, CFantoma fan)
        {
            int cP;
            for (int i = 0; i < vt.VTPTR2D.Length; i++)
            {
                vt.VTPTR2D[i].X = i;
                vt.VTPTR2D[i].Y = 0;
            }
            for (uint j = 0; j < fan.NVoxels; j++)
            {
                cP = fan.Buf1D[j];
                for (int k = 0; k < vt.VTPTR2D.Length; ++k)
                    if (cP == k)
                    {
                        vt.VTPTR2D[k].Y += 1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Counts voxels whose byte value equals nct; any nct outside 0..255 gives 0.
        /// </summary>
        public static int ContaCT(int nct, CFantoma fan)
        {
            int nVezes = 0;
            for (uint j = 0; j < fan.NVoxels; j++)
                if (nct == fan.Buf1D[j])
                    nVezes++;
            return nVezes;
        }

        /// <summary>
        /// Integer average of R, G and B, truncated, with alpha ignored. The result is at most 255,
        /// so the byte cast cannot wrap. Example: (255+255+254)/3 = 254.
        /// </summary>
        public static byte Converte(Color corE)
        {
            int cSaida;

            cSaida = (corE.R + corE.G + corE.B) / 3;
            return (byte)cSaida;
        }

        /// <summary>
        /// Repaints the grey version of imagemE through the 256-entry colour table in reverse
        /// order. Level 0 takes VTC[255] and level 255 takes VTC[0]. The loops follow bmpS's size,
        /// so the source must be at least that large.
        /// </summary>
        public static void Converte(vtCores vtcores256, Image imagemE, Bitmap bmpS)
        {
            Bitmap bmpE = new Bitmap(imagemE, imagemE.Size);
            int cP;
            for (int i = 0; i < bmpS.Height; i++)
            {
                for (int j = 0; j < bmpS.Width; j++)
                {
                    cP = Converte(bmpE.GetPixel(j, i));
                    bmpS.SetPixel(j, i, vtcores256.VTC[255 - cP]);
                }
            }
            bmpE.Dispose();
        }

        /// <summary>
        /// Flattens the matrix row by row; element [i,j] goes to i*columns + j, so a 2x3 matrix
        /// puts [1,2] at index 5. vtS needs at least rows*columns entries.
        /// </summary>
        public static void Converte(float[,] mtE, float[] vtS)
        {
            for (int i = 0; i < mtE.GetLength(0); ++i)
            {
                for (int j = 0; j < mtE.GetLength(1); ++j)
                    vtS[i * mtE.GetLength(1) + j] = mtE[i, j];
            }

        }

        /// <summary>
        /// Flattens with the last index varying fastest: [i,j,k] goes to i*d1*d2 + j*d2 + k.
        /// Example: with sizes 2x3x4, [1,2,3] maps to 12+8+3 = 23. An error is shown in a message
        /// box, leaving vtS partly filled.
        /// </summary>
        public static void Converte(float[, ,] bufE, float[] vtS)
        {
            try
            {
                for (int i = 0; i < bufE.GetLength(0); ++i)
                {
                    for (int j = 0; j < bufE.GetLength(1); ++j)
                    {
                        for (int k = 0; k < bufE.GetLength(2); ++k)
                            vtS[i * bufE.GetLength(1) * bufE.GetLength(2) + j * bufE.GetLength(2) + k] = bufE[i, j, k];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Inverse of the row-by-row flattening above; mtS's own sizes decide how many values are
        /// read.
        /// </summary>
        public static void Converte(float[] vtE, float[,] mtS)
        {
            for (int i = 0; i < mtS.GetLength(0); ++i)
            {
                for (int j = 0; j < mtS.GetLength(1); ++j)
                    mtS[i,j] = vtE[i * mtS.GetLength(1) + j];
            }
        }

        /// <summary>
        /// Inverse of the 3-D flattening, with bufS's sizes giving the layout and the number of
        /// values read.
        /// </summary>
        public static void Converte(float[] vtE, float[, ,] bufS)
        {
            try
            {
                for (int i = 0; i < bufS.GetLength(0); ++i)
                {
                    for (int j = 0; j < bufS.GetLength(1); ++j)
                    {
                        for (int k = 0; k < bufS.GetLength(2); ++k)
                            bufS[i, j, k] = vtE[i * bufS.GetLength(1) * bufS.GetLength(2) + j * bufS.GetLength(2) + k];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stretches vtE linearly into bytes of fanS, minimum to 0 and maximum to 255, over
        /// fanS.NVoxels entries. ptMinMax is used as X = minimum and Y = maximum. Example: a range
        /// of -1..3 maps 1 to (int)(2*255/4) = 127. A constant vector throws to the caller, unlike
        /// the overloads here that catch their own errors.
        /// </summary>
        public static void Converte(float[] vtE, CFantoma fanS)
        {
            System.Drawing.PointF ptfMinMax = ptMinMax(vtE);
            if (ptfMinMax.X != ptfMinMax.Y)
            {
                float deltaCinza = ptfMinMax.Y - ptfMinMax.X;
                for (uint i = 0; i < fanS.NVoxels; i++)
                    fanS.Buf1D[i] = (byte)(((vtE[i] - ptfMinMax.X) * 255) / deltaCinza);
            }
            else
                throw new System.DivideByZeroException("Denominador nulo na conversão de vt para fantoma");
        }

        /// <summary>
        /// Fills mtS[row, column] with the grey level of each pixel. When the matrix size differs
        /// from the bitmap size, nothing is written and no error is reported.
        /// </summary>
        public static void Converte(Bitmap bmpE, float[,] mtS)
        {
            try
            {
                if (mtS.GetLength(0) == bmpE.Height && mtS.GetLength(1) == bmpE.Width)
                {
                    for (int i = 0; i < mtS.GetLength(0); i++)
                    {
                        for (int j = 0; j < mtS.GetLength(1); j++)
                            mtS[i, j] = Converte(bmpE.GetPixel(j, i));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
